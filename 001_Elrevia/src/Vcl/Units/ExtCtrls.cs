using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// Unit class of the panels, splitters, images, timers, tray icons and labelled edits; Frame3D
	/// draws the bevels of panels and tool bars.
	/// </summary>
	public sealed class ExtCtrls
	{
		static ExtCtrls()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
		}

		/// <summary>
		/// Draws a frame of Width rings just inside Rect, TopColor on the top and left edges and
		/// BottomColor on the bottom and right ones; Rect comes back as the area inside the frame.
		/// </summary>
		public static void Frame3D(TCanvas Canvas, ref TRect Rect, TColor TopColor, TColor BottomColor, int Width)
		{
			Canvas.Pen.Width = 1;
			for (; Width > 0; Width--)
			{
				int R = Rect.Right - 1, B = Rect.Bottom - 1;
				Canvas.Pen.Color = TopColor;
				Canvas.MoveTo(Rect.Left, B);
				Canvas.LineTo(Rect.Left, Rect.Top);
				Canvas.LineTo(R, Rect.Top);
				Canvas.Pen.Color = BottomColor;
				Canvas.LineTo(R, B);
				Canvas.LineTo(Rect.Left - 1, B);
				Rect = TRect.Create(Rect.Left + 1, Rect.Top + 1, Rect.Right - 1, Rect.Bottom - 1);
			}
		}
	}
}
