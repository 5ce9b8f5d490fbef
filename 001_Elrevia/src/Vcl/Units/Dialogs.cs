using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
	/// <summary>Unit class of the common dialogs.</summary>
	public sealed class Dialogs
	{
		static Dialogs()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
		}

		/// <summary>
		/// Moves the window to the middle of the screen, keeping its size.
		/// </summary>
		public static void CenterWindow([HWND] uint Wnd)
		{
			TRect R;
			Windows.GetWindowRect(Wnd, out R);
			Windows.SetWindowPos(Wnd, 0, (Windows.GetSystemMetrics(0) - (R.Right - R.Left)) / 2, // SM_CXSCREEN
				(Windows.GetSystemMetrics(1) - (R.Bottom - R.Top)) / 2, 0, 0, 0x15); // SM_CYSCREEN; SWP_NOSIZE | SWP_NOZORDER | SWP_NOACTIVATE
		}
	}
}
