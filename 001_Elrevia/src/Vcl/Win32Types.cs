/*
 * Declares the Win32 and COM interop types the VCL layer uses. It holds the IStream COM interface,
 * whose methods return raw HRESULTs, and callback delegates whose handle parameters are 32-bit
 * values tagged with handle attributes. It also holds the owner-draw state flag set and two static
 * flags recording whether the theme library was looked for and found.
 */
namespace Elrevia.Vcl;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("0000000C-0000-0000-C000-000000000046")]
public interface IStream
{
	/// <summary>
	/// PreserveSig hands the HRESULT back as the int instead of throwing, so callers must test it,
	/// for example through Module.ThrowHResult. SizeParamIndex = 1 makes the marshaller size pv
	/// from cb, and the byte count read is written through the raw pointer pcbRead.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[return: HRESULT]
	int Read([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pv, int cb, nint pcbRead);
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[return: HRESULT]
	int Write([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pv, int cb, nint pcbWritten);
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[return: HRESULT]
	int Seek(long dlibMove, int dwOrigin, nint libNewPosition);
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[return: HRESULT]
	int SetSize(long libNewSize);
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[return: HRESULT]
	int CopyTo(Elrevia.Vcl.IStream stm, long cb, nint cbRead, nint cbWritten);
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[return: HRESULT]
	int Commit(int grfCommitFlags);
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[return: HRESULT]
	int Revert();
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[return: HRESULT]
	int LockRegion(long libOffset, long cb, int dwLockType);
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[return: HRESULT]
	int UnlockRegion(long libOffset, long cb, int dwLockType);
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[return: HRESULT]
	int Stat(out Elrevia.Vcl.tagSTATSTG statstg, int grfStatFlag);
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[return: HRESULT]
	int Clone(out Elrevia.Vcl.IStream stm);
}

public delegate int PFNTVCOMPARE(int lParam1, int lParam2, int lParamSort);

/// <summary>
/// LongBool matches the 4-byte Win32 BOOL, so the native caller reads a full 32-bit truth value.
/// </summary>
public delegate Elrevia.Delphi.LongBool TFNAbortProc([HDC] uint DC, int p2);

public delegate uint TFNCommDlgHook([HWND] uint Wnd, uint Message, int wParam, int lParam);

public delegate int TFNHookProc(int code, int wparam, int lparam);

public delegate int TFNMsgHookProc(int code, int wparam, nint lparam);

public delegate int TFNOldFontEnumProc(ref Elrevia.Vcl.tagLOGFONT logfont, ref Elrevia.Vcl.tagTEXTMETRIC textmetric, uint dword, int lparam);

public delegate uint TFNThreadStartRoutine(nint lpThreadParameter);

public delegate void TFNTimerProc([HWND] uint p1, uint p2, uint p3, uint p4);

public delegate Elrevia.Delphi.LongBool TFNWndEnumProc([HWND] uint p1, int p2);

public delegate int TFNWndProc([HWND] uint p1, uint p2, int p3, int p4);

/// <summary>
/// A plain bool in a delegate marshals as a 4-byte BOOL by default; returning false ends the
/// enumeration.
/// </summary>
public delegate bool TMonitorEnumProc([HMONITOR] int hm, [HDC] uint dc, ref Elrevia.Vcl.TRect r, int l);

/// <summary>
/// Flag set over OwnerDrawFlags, one bit per element. odComboBoxEdit is 4096 (1
/// &lt;&lt; 12), so the set needs the ushort base because it will not fit in a byte.
/// </summary>
[System.Serializable(), System.Flags(), Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.OwnerDrawFlags))]
public enum TOwnerDrawState : ushort
{
    odSelected = 1,
    odGrayed = 2,
    odDisabled = 4,
    odChecked = 8,
    odFocused = 16,
    odDefault = 32,
    odHotLight = 64,
    odInactive = 128,
    odNoAccel = 256,
    odNoFocusRect = 512,
    /// <summary>
    /// The two reserved bits keep their slots so that odComboBoxEdit stays on bit 12.
    /// </summary>
    odReserved1 = 1024,
    odReserved2 = 2048,
    odComboBoxEdit = 4096,
}

/// <summary>
/// A window procedure bound to an object: it handles the message in place and leaves its answer
/// in Message.Result.
/// </summary>
public delegate void TWndMethod(ref TMessage Message);

/// <summary>
/// Unit state of UxTheme: whether uxtheme.dll was found, and whether InitThemeLibrary has looked
/// for it yet.
/// </summary>
internal static class ThemeState
{
	internal static class Vcl
	{
		internal static class ApplicationStub
		{
			internal static bool ThemeLibraryAvailable;
		}
	}
}

/// <summary>
/// Holds the "looked yet" flag described for ThemeState. ThemeState's ThemeLibraryAvailable only
/// means something once ThemeLibraryChecked is true; before that, a false value does not say the
/// library is missing.
/// </summary>
internal static class ThemeCheck
{
	internal static class Vcl
	{
		internal static class ApplicationStub
		{
			internal static bool ThemeLibraryChecked;
		}
	}
}
