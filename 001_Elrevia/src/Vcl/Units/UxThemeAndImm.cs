/*
 * Puts every uxtheme.dll call behind an availability flag so theme code can run where that library
 * is missing, and declares the input-method imports from imm32.dll. InitThemeLibrary probes once
 * for uxtheme.dll by loading and releasing it, stores the outcome in the shared
 * ThemeLibraryAvailable flag, and records that the probe happened in ThemeLibraryChecked. Each
 * public wrapper reads that flag: when it is set, the wrapper forwards its arguments to the
 * matching underscore-prefixed import. Otherwise it returns E_NOTIMPL for HRESULT-style calls,
 * zero or false for colour and boolean queries, and all-zero rectangles for out parameters. Until
 * InitThemeLibrary runs, the flag keeps whatever value it was given elsewhere. UseThemes combines
 * two wrapper calls into one yes/no answer. The Imm class has no such guard and calls straight
 * into its DLLs.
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
	/// <summary>
	/// The underscore-prefixed imports are called here only from the wrappers; calling one directly
	/// skips the availability check, and without uxtheme.dll the runtime would fail to resolve it.
	/// </summary>
	internal sealed class UxTheme
	{   // Class UxTheme
		#region Fields
		/// <summary>
		/// The standard COM "not implemented" HRESULT; unchecked lets this value, whose top bit is
		/// set, be stored in a signed int as a negative number.
		/// </summary>
		internal const int E_NOTIMPL = unchecked((int)0x80004001);
		#endregion Fields
		#region Methods
		/// <summary>
		/// Throughout these imports, theme handles travel as 32-bit ints and window and
		/// device-context handles as 32-bit unsigned values; under CharSet.Auto, the class list
		/// string goes out as a wide string.
		/// </summary>
		[DllImport("uxtheme.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static int _OpenThemeData([MarshalAs(UnmanagedType.U4), In] uint hwnd, [MarshalAs(UnmanagedType.LPTStr), In] string pszClassList);
		[DllImport("uxtheme.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static int _CloseThemeData([MarshalAs(UnmanagedType.I4), In] int hTheme);
		[DllImport("uxtheme.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static int _DrawThemeText([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.U4), In] uint hdc, [MarshalAs(UnmanagedType.I4), In] int iPartId, [MarshalAs(UnmanagedType.I4), In] int iStateId, [MarshalAs(UnmanagedType.LPTStr), In] string pszText, [MarshalAs(UnmanagedType.I4), In] int iCharCount, [MarshalAs(UnmanagedType.U4), In] uint dwTextFlags, [MarshalAs(UnmanagedType.U4), In] uint dwTextFlags2, [In] ref TRect pRect);
		[DllImport("uxtheme.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static int _GetThemeBackgroundContentRect([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.U4), In] uint hdc, [MarshalAs(UnmanagedType.I4), In] int iPartId, [MarshalAs(UnmanagedType.I4), In] int iStateId, [In] ref TRect pBoundingRect, out TRect pContentRect);
		[DllImport("uxtheme.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static int _DrawThemeBackground([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.U4), In] uint hdc, [MarshalAs(UnmanagedType.I4), In] int iPartId, [MarshalAs(UnmanagedType.I4), In] int iStateId, [In] ref TRect pRect, [In] ref TRect pClipRect);
		/// <summary>
		/// IntPtr overload so IntPtr.Zero can stand for a null clip rectangle, which a ref TRect
		/// cannot express.
		/// </summary>
		[DllImport("uxtheme.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static int _DrawThemeBackground([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.U4), In] uint hdc, [MarshalAs(UnmanagedType.I4), In] int iPartId, [MarshalAs(UnmanagedType.I4), In] int iStateId, [In] ref TRect pRect, [In] System.IntPtr pClipRect);
		[DllImport("uxtheme.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static int _DrawThemeIcon([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.U4), In] uint hdc, [MarshalAs(UnmanagedType.I4), In] int iPartId, [MarshalAs(UnmanagedType.I4), In] int iStateId, [In] ref TRect pRect, [MarshalAs(UnmanagedType.I4), In] int himl, [MarshalAs(UnmanagedType.I4), In] int iImageIndex);
		[DllImport("uxtheme.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static Elrevia.Delphi.LongBool _IsThemeBackgroundPartiallyTransparent([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.I4), In] int iPartId, [MarshalAs(UnmanagedType.I4), In] int iStateId);
		[DllImport("uxtheme.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static int _DrawThemeEdge([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.U4), In] uint hdc, [MarshalAs(UnmanagedType.I4), In] int iPartId, [MarshalAs(UnmanagedType.I4), In] int iStateId, [In] ref TRect pDestRect, [MarshalAs(UnmanagedType.U4), In] uint uEdge, [MarshalAs(UnmanagedType.U4), In] uint uFlags, out TRect pContentRect);
		/// <summary>
		/// IntPtr overload so IntPtr.Zero can be passed when the caller does not need the content
		/// rectangle back.
		/// </summary>
		[DllImport("uxtheme.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static int _DrawThemeEdge([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.U4), In] uint hdc, [MarshalAs(UnmanagedType.I4), In] int iPartId, [MarshalAs(UnmanagedType.I4), In] int iStateId, [In] ref TRect pDestRect, [MarshalAs(UnmanagedType.U4), In] uint uEdge, [MarshalAs(UnmanagedType.U4), In] uint uFlags, [In] System.IntPtr pContentRect);
		/// <summary>
		/// Returns a colour value as an unsigned 32-bit int rather than an HRESULT.
		/// </summary>
		[DllImport("uxtheme.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static uint _GetThemeSysColor([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.I4), In] int iColorId);
		[DllImport("uxtheme.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static Elrevia.Delphi.LongBool _GetThemeSysBool([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.I4), In] int iBoolId);
		[DllImport("uxtheme.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static Elrevia.Delphi.LongBool _IsThemeActive();
		[DllImport("uxtheme.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static Elrevia.Delphi.LongBool _IsAppThemed();
		[DllImport("uxtheme.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static int _DrawThemeParentBackground([MarshalAs(UnmanagedType.U4), In] uint hwnd, [MarshalAs(UnmanagedType.U4), In] uint hdc, [In] ref TRect prc);
		/// <summary>
		/// IntPtr overload so the rectangle pointer can be IntPtr.Zero.
		/// </summary>
		[DllImport("uxtheme.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static int _DrawThemeParentBackground([MarshalAs(UnmanagedType.U4), In] uint hwnd, [MarshalAs(UnmanagedType.U4), In] uint hdc, [In] System.IntPtr prc);
		/// <summary>
		/// Forwards the window and the class-list string; without the library the result is
		/// E_NOTIMPL, a nonzero negative value, not 0.
		/// </summary>
		static internal int OpenThemeData([MarshalAs(UnmanagedType.U4), In] uint hwnd, [MarshalAs(UnmanagedType.LPTStr), In] string pszClassList)
		{   // OpenThemeData
			int Result;
			if (Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable)
			{
				Result = _OpenThemeData(hwnd, pszClassList);
			}
			else
			{
				Result = E_NOTIMPL;
			}
			return Result;
		}   // OpenThemeData
		
		static internal int CloseThemeData([MarshalAs(UnmanagedType.I4), In] int hTheme)
		{   // CloseThemeData
			int Result;
			if (Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable)
			{
				Result = _CloseThemeData(hTheme);
			}
			else
			{
				Result = E_NOTIMPL;
			}
			return Result;
		}   // CloseThemeData
		
		/// <summary>
		/// pRect arrives by value and a reference to this local copy is passed on, so the caller's
		/// own rectangle is never changed by the native call.
		/// </summary>
		static internal int DrawThemeText([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.U4), In] uint hdc, [MarshalAs(UnmanagedType.I4), In] int iPartId, [MarshalAs(UnmanagedType.I4), In] int iStateId, [MarshalAs(UnmanagedType.LPTStr), In] string pszText, [MarshalAs(UnmanagedType.I4), In] int iCharCount, [MarshalAs(UnmanagedType.U4), In] uint dwTextFlags, [MarshalAs(UnmanagedType.U4), In] uint dwTextFlags2, [In] TRect pRect)
		{   // DrawThemeText
			int Result;
			if (Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable)
			{
				Result = _DrawThemeText(hTheme, hdc, iPartId, iStateId, pszText, iCharCount, dwTextFlags, dwTextFlags2, ref pRect);
			}
			else
			{
				Result = E_NOTIMPL;
			}
			return Result;
		}   // DrawThemeText
		
		/// <summary>
		/// The out rectangle must be assigned on every path, so the fallback branch sets it to an
		/// all-zero default(TRect) before returning E_NOTIMPL.
		/// </summary>
		static internal int GetThemeBackgroundContentRect([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.U4), In] uint hdc, [MarshalAs(UnmanagedType.I4), In] int iPartId, [MarshalAs(UnmanagedType.I4), In] int iStateId, [In] TRect pBoundingRect, out TRect pContentRect)
		{   // GetThemeBackgroundContentRect
			int Result;
			if (Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable)
			{
				Result = _GetThemeBackgroundContentRect(hTheme, hdc, iPartId, iStateId, ref pBoundingRect, out pContentRect);
			}
			else
			{
				pContentRect = default(TRect);
				Result = E_NOTIMPL;
			}
			return Result;
		}   // GetThemeBackgroundContentRect
		
		/// <summary>
		/// Both rectangles are copied into locals and passed by reference; the clip rectangle
		/// limits where the background is painted.
		/// </summary>
		static internal int DrawThemeBackground([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.U4), In] uint hdc, [MarshalAs(UnmanagedType.I4), In] int iPartId, [MarshalAs(UnmanagedType.I4), In] int iStateId, [In] TRect pRect, [In] TRect pClipRect)
		{   // DrawThemeBackground
			int Result;
			if (Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable)
			{
				Result = _DrawThemeBackground(hTheme, hdc, iPartId, iStateId, ref pRect, ref pClipRect
				);
			}
			else
			{
				Result = E_NOTIMPL;
			}
			return Result;
		}   // DrawThemeBackground
		
		/// <summary>
		/// Same as the overload above, but the clip pointer is passed through unchanged, so
		/// IntPtr.Zero can be given for no clipping.
		/// </summary>
		static internal int DrawThemeBackground([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.U4), In] uint hdc, [MarshalAs(UnmanagedType.I4), In] int iPartId, [MarshalAs(UnmanagedType.I4), In] int iStateId, [In] TRect pRect, [In] System.IntPtr pClipRect)
		{   // DrawThemeBackground
			int Result;
			if (Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable)
			{
				Result = _DrawThemeBackground(hTheme, hdc, iPartId, iStateId, ref pRect, pClipRect
				);
			}
			else
			{
				Result = E_NOTIMPL;
			}
			return Result;
		}   // DrawThemeBackground
		
		/// <summary>
		/// The image-list handle and image index are passed through unchanged, the handle as a
		/// 32-bit int.
		/// </summary>
		static internal int DrawThemeIcon([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.U4), In] uint hdc, [MarshalAs(UnmanagedType.I4), In] int iPartId, [MarshalAs(UnmanagedType.I4), In] int iStateId, [In] TRect pRect, [MarshalAs(UnmanagedType.I4), In] int himl, [MarshalAs(UnmanagedType.I4), In] int iImageIndex)
		{   // DrawThemeIcon
			int Result;
			if (Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable)
			{
				Result = _DrawThemeIcon(hTheme, hdc, iPartId, iStateId, ref pRect, himl, iImageIndex
				);
			}
			else
			{
				Result = E_NOTIMPL;
			}
			return Result;
		}   // DrawThemeIcon
		
		/// <summary>
		/// The fallback is 0, a false LongBool, so without the library every background is reported
		/// as not partially transparent.
		/// </summary>
		static internal Elrevia.Delphi.LongBool IsThemeBackgroundPartiallyTransparent([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.I4), In] int iPartId, [MarshalAs(UnmanagedType.I4), In] int iStateId)
		{   // IsThemeBackgroundPartiallyTransparent
			Elrevia.Delphi.LongBool Result;
			if (Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable)
			{
				Result = _IsThemeBackgroundPartiallyTransparent(hTheme, iPartId, iStateId
					);
			}
			else
			{
				Result = (Elrevia.Delphi.LongBool)0;
			}
			return Result;
		}   // IsThemeBackgroundPartiallyTransparent
		
		/// <summary>
		/// As in GetThemeBackgroundContentRect, the fallback zeroes the out rectangle so that it is
		/// definitely assigned.
		/// </summary>
		static internal int DrawThemeEdge([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.U4), In] uint hdc, [MarshalAs(UnmanagedType.I4), In] int iPartId, [MarshalAs(UnmanagedType.I4), In] int iStateId, [In] TRect pDestRect, [MarshalAs(UnmanagedType.U4), In] uint uEdge, [MarshalAs(UnmanagedType.U4), In] uint uFlags, out TRect pContentRect)
		{   // DrawThemeEdge
			int Result;
			if (Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable)
			{
				Result = _DrawThemeEdge(hTheme, hdc, iPartId, iStateId, ref pDestRect, uEdge, uFlags, out pContentRect
				);
			}
			else
			{
				pContentRect = default(TRect);
				Result = E_NOTIMPL;
			}
			return Result;
		}   // DrawThemeEdge
		
		/// <summary>
		/// IntPtr overload: the content pointer is forwarded as is, so IntPtr.Zero skips returning
		/// the content rectangle.
		/// </summary>
		static internal int DrawThemeEdge([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.U4), In] uint hdc, [MarshalAs(UnmanagedType.I4), In] int iPartId, [MarshalAs(UnmanagedType.I4), In] int iStateId, [In] TRect pDestRect, [MarshalAs(UnmanagedType.U4), In] uint uEdge, [MarshalAs(UnmanagedType.U4), In] uint uFlags, [In] System.IntPtr pContentRect)
		{   // DrawThemeEdge
			int Result;
			if (Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable)
			{
				Result = _DrawThemeEdge(hTheme, hdc, iPartId, iStateId, ref pDestRect, uEdge, uFlags, pContentRect
				);
			}
			else
			{
				Result = E_NOTIMPL;
			}
			return Result;
		}   // DrawThemeEdge
		
		/// <summary>
		/// Without the library 0 is returned, the same value a real colour of 0 would produce.
		/// </summary>
		static internal uint GetThemeSysColor([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.I4), In] int iColorId)
		{   // GetThemeSysColor
			uint Result;
			if (Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable)
			{
				Result = _GetThemeSysColor(hTheme, iColorId);
			}
			else
			{
				Result = 0;
			}
			return Result;
		}   // GetThemeSysColor
		
		static internal Elrevia.Delphi.LongBool GetThemeSysBool([MarshalAs(UnmanagedType.I4), In] int hTheme, [MarshalAs(UnmanagedType.I4), In] int iBoolId)
		{   // GetThemeSysBool
			Elrevia.Delphi.LongBool Result;
			if (Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable)
			{
				Result = _GetThemeSysBool(hTheme, iBoolId);
			}
			else
			{
				Result = (Elrevia.Delphi.LongBool)0;
			}
			return Result;
		}   // GetThemeSysBool
		
		/// <summary>
		/// Without the library this and IsAppThemed both report false; the native call only answers
		/// whether theming is on for the system.
		/// </summary>
		static internal Elrevia.Delphi.LongBool IsThemeActive()
		{   // IsThemeActive
			Elrevia.Delphi.LongBool Result;
			if (Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable)
			{
				Result = _IsThemeActive();
			}
			else
			{
				Result = (Elrevia.Delphi.LongBool)0;
			}
			return Result;
		}   // IsThemeActive
		
		static internal Elrevia.Delphi.LongBool IsAppThemed()
		{   // IsAppThemed
			Elrevia.Delphi.LongBool Result;
			if (Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable)
			{
				Result = _IsAppThemed();
			}
			else
			{
				Result = (Elrevia.Delphi.LongBool)0;
			}
			return Result;
		}   // IsAppThemed
		
		/// <summary>
		/// The rectangle is copied and passed by reference; the IntPtr overload below accepts
		/// IntPtr.Zero instead.
		/// </summary>
		static internal int DrawThemeParentBackground([MarshalAs(UnmanagedType.U4), In] uint hwnd, [MarshalAs(UnmanagedType.U4), In] uint hdc, [In] TRect prc)
		{   // DrawThemeParentBackground
			int Result;
			if (Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable)
			{
				Result = _DrawThemeParentBackground(hwnd, hdc, ref prc);
			}
			else
			{
				Result = E_NOTIMPL;
			}
			return Result;
		}   // DrawThemeParentBackground
		
		static internal int DrawThemeParentBackground([MarshalAs(UnmanagedType.U4), In] uint hwnd, [MarshalAs(UnmanagedType.U4), In] uint hdc, [In] System.IntPtr prc)
		{   // DrawThemeParentBackground
			int Result;
			if (Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable)
			{
				Result = _DrawThemeParentBackground( hwnd, hdc, prc);
			}
			else
			{
				Result = E_NOTIMPL;
			}
			return Result;
		}   // DrawThemeParentBackground
		
		/// <summary>
		/// Runs the probe only while ThemeLibraryChecked is false, then returns
		/// ThemeLibraryAvailable whether or not a probe took place on this call.
		/// </summary>
		static internal bool InitThemeLibrary()
		{   // InitThemeLibrary
			bool Result;
			#region Local Variables
			int Module = 0;
			#endregion Local Variables
			
			// Later calls skip the probe and return the stored flag, including a false result from
			// an earlier failed probe.
			if (!(Elrevia.Vcl.ThemeCheck.Vcl.ApplicationStub.ThemeLibraryChecked))
			{
				// Set before loading, so even if LoadLibrary throws, the probe is not repeated on
				// later calls.
				Elrevia.Vcl.ThemeCheck.Vcl.ApplicationStub.ThemeLibraryChecked = true;
				Module = 0;
				try
				{
					Module = Windows.LoadLibrary(@"uxtheme.dll");
					// A nonzero module handle alone sets the flag; no individual export is looked
					// up.
					Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable = (bool)((Module)!=(0));
				}
				finally
				{
					// The handle is released right after the test, also when it is 0; the imports
					// above load the DLL again on their own at their first call.
					Windows.FreeLibrary(Module);
					
				}
			}
			// Reached on every call, so the return value always equals the shared flag at this
			// moment.
			Result = Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable;
			return Result;
		}   // InitThemeLibrary
		
		/// <summary>
		/// Gives false straight away without the library; otherwise both native checks must return
		/// nonzero.
		/// </summary>
		static internal bool UseThemes()
		{   // UseThemes
			bool Result;
			if (Elrevia.Vcl.ThemeState.Vcl.ApplicationStub.ThemeLibraryAvailable)
			{
				// && stops after IsAppThemed when it returns 0, so IsThemeActive is then not
				// called. Example: IsAppThemed 1 and IsThemeActive 0 give false; 1 and 1 give
				// true.
				Result = (bool)(((int)IsAppThemed())!=(0) && ((int)IsThemeActive())!=(0));
			}
			else
			{
				Result = false;
			}
			return Result;
		}   // UseThemes
		#endregion Methods
	}   // Class UxTheme
	
	/// <summary>
	/// Imports from imm32.dll, plus one from user32.dll, that control the input method editor of a
	/// window.
	/// </summary>
	internal sealed class Imm
	{   // Class Imm
		#region Methods
		/// <summary>
		/// The bool return uses the default 4-byte BOOL marshalling, where any nonzero result is
		/// true.
		/// </summary>
		[DllImport("imm32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static bool ImmIsIME([MarshalAs(UnmanagedType.U4), In] uint hKl);
		/// <summary>
		/// A context obtained here is to be handed back through ImmReleaseContext with the same
		/// window handle once the caller is done with it.
		/// </summary>
		[DllImport("imm32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static int ImmGetContext([MarshalAs(UnmanagedType.U4), In] uint hWnd);
		[DllImport("imm32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static bool ImmReleaseContext([MarshalAs(UnmanagedType.U4), In] uint hWnd, [MarshalAs(UnmanagedType.I4), In] int hImc);
		/// <summary>
		/// Conversion and Sentence receive the current mode flags through out parameters; the same
		/// pair can be passed back to ImmSetConversionStatus.
		/// </summary>
		[DllImport("imm32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static bool ImmGetConversionStatus([MarshalAs(UnmanagedType.I4), In] int hImc, out uint Conversion, out uint Sentence);
		[DllImport("imm32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static bool ImmSetConversionStatus([MarshalAs(UnmanagedType.I4), In] int hImc, [MarshalAs(UnmanagedType.U4), In] uint Conversion, [MarshalAs(UnmanagedType.U4), In] uint Sentence);
		/// <summary>
		/// fOpen is a C# bool, marshalled as a 4-byte BOOL holding 1 or 0.
		/// </summary>
		[DllImport("imm32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static bool ImmSetOpenStatus([MarshalAs(UnmanagedType.I4), In] int hImc, [In] bool fOpen);
		/// <summary>
		/// The only Imm import with CharSet.Auto: the call has narrow and wide entry points and
		/// Auto picks the wide one, so tagLOGFONT's face name has to be laid out as wide characters
		/// to match.
		/// </summary>
		[DllImport("imm32.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static bool ImmSetCompositionFont([MarshalAs(UnmanagedType.I4), In] int hImc, [In] ref tagLOGFONT lpLogfont);
		/// <summary>
		/// The action, index and value arguments are passed through as raw 32-bit values.
		/// </summary>
		[DllImport("imm32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static bool ImmNotifyIME([MarshalAs(UnmanagedType.I4), In] int hImc, [MarshalAs(UnmanagedType.U4), In] uint dwAction, [MarshalAs(UnmanagedType.U4), In] uint dwIndex, [MarshalAs(UnmanagedType.U4), In] uint dwValue);
		[DllImport("imm32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static bool ImmSetCompositionWindow([MarshalAs(UnmanagedType.I4), In] int hImc, [In] ref tagCOMPOSITIONFORM lpCompForm);
		/// <summary>
		/// Comes from user32.dll, not imm32.dll; the enable flag is sent as a LongBool, so any
		/// nonzero value counts as true.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurity]
		extern internal static bool WINNLSEnableIME([MarshalAs(UnmanagedType.U4), In] uint hwnd, [In] Elrevia.Delphi.LongBool @bool);
		#endregion Methods
	}   // Class Imm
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
