/*
 * Keeps one shared printer object for the process and the small helpers around it. Printer creates
 * FPrinter on first use and returns that same instance afterwards. AbortProc reads FPrinter
 * without creating it, so Printer must have run before the callback fires. FetchStr walks a
 * comma-separated string one field per call, and RaiseError wraps a message in EPrinter and throws
 * it.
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
	public sealed class Printers
	{   // Class Printers
		#region Fields
		internal static TPrinter FPrinter;
		/// <summary>
		/// Built once when the class is initialised; holding the delegate in a static field keeps
		/// it reachable for as long as the class is loaded.
		/// </summary>
		internal static TFNAbortProc AbortProcDelegate = new TFNAbortProc(AbortProc);
		#endregion Fields
		#region Methods
		/// <summary>
		/// Reads one field starting at the 1-based CurPos: leading spaces are skipped, the field
		/// runs up to the next comma or the end, and trailing spaces stay in it. The return value
		/// is the position just past that comma, to be passed back as the next CurPos. Example with
		/// "A, B": CurPos 1 yields "A" and 3, CurPos 3 yields "B" and 6, CurPos 6 yields 0.
		/// </summary>
		static internal int FetchStr([In] string Str, int CurPos, out string OutStr)
		{   // FetchStr
			int Result;
			#region Local Variables
			int strLen;
			#endregion Local Variables
			
			OutStr = null;
			strLen = Str!=null ? Str.Length : 0;
			Result = 0;
			// A null string, a CurPos of zero or less, or a CurPos past the end returns 0 with
			// OutStr null, so 0 marks that no field was read.
			if ((bool)((CurPos)>(0)) && (bool)((CurPos)<=(strLen)))
			{
				while ((bool)((CurPos)<=(strLen)) && (bool)((Str[CurPos - 1])==(' ')))
					CurPos += 1;
				Result = CurPos;
				while ((bool)((Result)<=(strLen)) && (bool)((Str[Result - 1])!=(',')))
					Result += 1;
				OutStr = Elrevia.Delphi.Units.System.DynStringSetCopy(Str, CurPos, Result - CurPos);
				// Steps over the comma; when the field ends at the string's end, Result goes from
				// length+1 to length+2, which fails the range check on the next call.
				Result += 1;
			}
			return Result;
		}   // FetchStr
		
		/// <summary>
		/// Never returns normally, so code after a call to it does not run.
		/// </summary>
		static internal void RaiseError([In] string Msg)
		{   // RaiseError
			throw new EPrinter(Msg);
		}   // RaiseError
		
		static internal Elrevia.Delphi.LongBool AbortProc([MarshalAs(UnmanagedType.U4), In] uint Prn, [MarshalAs(UnmanagedType.I4), In] int Error)
		{   // AbortProc
			Elrevia.Delphi.LongBool Result;
			
			// Handles pending window messages first, so anything they trigger that sets Aborted is
			// seen by the check below.
			Forms.Application.ProcessMessages();
			// 0 means stop the job; -1, a nonzero true, means continue.
			Result = (Elrevia.Delphi.LongBool)(FPrinter.Aborted ? 0 : -1);
			return Result;
		}   // AbortProc
		
		static public TPrinter Printer()
		{   // Printer
			TPrinter Result;
			
			if (FPrinter == null)
			{
				FPrinter = new TPrinter();
			}
			Result = FPrinter;
			return Result;
		}   // Printer
		#endregion Methods
	}   // Class Printers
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
