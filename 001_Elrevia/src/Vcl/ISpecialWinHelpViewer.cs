/*
 * Help viewer that also takes raw WinHelp calls with a handle, help file, command and data, and
 * returns a bool.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>Help viewer that handles WinHelp calls</summary>
	[Guid("1A7B2224-1EAE-4313-BAD6-3C32F8F77085")]
	public interface ISpecialWinHelpViewer : IExtendedHelpViewer, ICustomHelpViewer
	{
		bool CallWinHelp(int Handle, [In] string HelpFile, ushort Command, int Data);
	}
}
