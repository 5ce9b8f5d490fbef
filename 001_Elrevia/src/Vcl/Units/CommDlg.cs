/*
 * Exposes the common-dialog open-file call from comdlg32.dll to managed code through one
 * platform-invoke declaration, held in a class with no instance members. The caller lays out and
 * fills an unmanaged block, passes its address, and gets the outcome back as the framework's
 * LongBool. Because SetLastError is set, the Win32 error of a failed call can be read right after
 * it through Marshal.GetLastWin32Error.
 */
#pragma warning disable CS0114 // Member hides inherited member
#pragma warning disable CS0435 // Type in assembly is defined identically in another assembly
#pragma warning disable CS1587 // XML comment is not placed on a valid language element
#pragma warning disable CS1574 // XML comment has cref attribute that could not be resolved
#pragma warning disable CS1573 // no matching param tag for parameter
#pragma warning disable CS0109 // The member does not hide an inherited member; new keyword is not required
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#pragma warning disable CS0612 // Type or member is obsolete
#pragma warning disable CS0618 // Type or member is obsolete
#pragma warning disable CS0626 // Method, operator, or accessor is marked external and has no attributes on it
#pragma warning disable CS0649 // Field is never assigned to

using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl.Units
{
	internal sealed class CommDlg
	{   // Class CommDlg
		#region Methods
		/// <summary>
		/// The block is passed as a raw IntPtr, so the marshaller copies and converts nothing: its
		/// memory must stay valid for the whole call, which does not return until the dialog
		/// closes. CharSet.Auto picks the wide entry point, so any string buffers the block points
		/// to must hold wide characters.
		/// </summary>
		[DllImport("comdlg32.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static Elrevia.Delphi.LongBool GetOpenFileName([In] System.IntPtr OpenFile);
		#endregion Methods
	}   // Class CommDlg
}
#pragma warning restore CS0109 // The member does not hide an inherited member; new keyword is not required
#pragma warning restore CS0114 // Member hides inherited member
#pragma warning restore CS0435 // Type in assembly is defined identically in another assembly
#pragma warning restore CS1587 // XML comment is not placed on a valid language element
#pragma warning restore CS1574 // XML comment has cref attribute that could not be resolved
#pragma warning restore CS1573 // no matching param tag for parameter
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
#pragma warning restore CS0612 // Type or member is obsolete
#pragma warning restore CS0618 // Type or member is obsolete
#pragma warning restore CS0626 // Method, operator, or accessor is marked external and has no attributes on it
#pragma warning restore CS0649 // Field is never assigned to
