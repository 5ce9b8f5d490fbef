/*
 * Declares four spooler imports from winspool.drv: opening and closing printer handles,
 * enumerating installed printers, and reading or editing a printer's device settings. Printer
 * handles travel as 32-bit ints. OpenPrinter hands one out through its out parameter and
 * ClosePrinter takes it back, so each successful open needs a matching close. Buffers for
 * enumeration and device settings are raw IntPtr blocks that the caller allocates and frees.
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
	internal sealed class WinSpool
	{   // Class WinSpool
		#region Methods
		/// <summary>
		/// Releases a handle obtained from OpenPrinter; the result is nonzero on success.
		/// </summary>
		[DllImport("winspool.drv", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static Elrevia.Delphi.LongBool ClosePrinter([MarshalAs(UnmanagedType.I4), In] int hPrinter);
		/// <summary>
		/// fMode picks the work; with 0 the call only returns the size in bytes that a
		/// device-settings block needs, so callers can size pDevModeOutput before a second call.
		/// </summary>
		[DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static int DocumentProperties([MarshalAs(UnmanagedType.U4), In] uint hWnd, [MarshalAs(UnmanagedType.I4), In] int hPrinter, [MarshalAs(UnmanagedType.LPTStr), In] string pDeviceName, [In] System.IntPtr pDevModeOutput, [In] System.IntPtr pDevModeInput, [MarshalAs(UnmanagedType.U4), In] uint fMode);
		/// <summary>
		/// With cbBuf 0 the call fails and pcbNeeded reports the bytes required; a caller allocates
		/// that many bytes and calls again, and pcReturned then gives the number of entries
		/// written. Name as IntPtr lets IntPtr.Zero be passed.
		/// </summary>
		[DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static Elrevia.Delphi.LongBool EnumPrinters([MarshalAs(UnmanagedType.U4), In] uint Flags, [In] System.IntPtr Name, [MarshalAs(UnmanagedType.U4), In] uint Level, [In] System.IntPtr pPrinterEnum, [MarshalAs(UnmanagedType.U4), In] uint cbBuf, out uint pcbNeeded, out uint pcReturned);
		/// <summary>
		/// On a nonzero result phPrinter holds the handle that ClosePrinter later releases;
		/// pDefault may be IntPtr.Zero for default access settings.
		/// </summary>
		[DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static Elrevia.Delphi.LongBool OpenPrinter([MarshalAs(UnmanagedType.LPTStr), In] string pPrinterName, out int phPrinter, [In] System.IntPtr pDefault);
		#endregion Methods
	}   // Class WinSpool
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
