/*
 * Declares Win32 P/Invoke bindings for the registry, kernel, version-resource, GDI, gradient and
 * window-manager functions as static members of one sealed class that callers use directly.
 * Handles travel as 32-bit unsigned or signed integers marked with handle-kind attributes. Many
 * entry points have several overloads, so a caller can pass a filled structure or IntPtr.Zero, and
 * a managed array or a raw pointer, to the same native function. Alongside these sit flag and
 * index constants for the calls, three managed helpers built on the bindings (COLORREF packing, a
 * CreateWindow shorthand and a wheel-support probe), and a private catalogue of alias names for
 * the interop types. The static constructor runs the System and Types unit initializers before
 * this class's own InitializeUnit, so those units are ready before this one finishes initializing.
 */
namespace Elrevia.Vcl.Units
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
    using System;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Text;

    /// <remarks>
    /// Maps to unit Windows, defined in Windows.pas
    /// </remarks>
	internal sealed class Windows
	{
        /// <summary>
        /// Closes a key handle from RegOpenKeyEx. Like every registry binding here, it returns a
        /// Win32 error code, 0 on success, not a boolean, so callers test the result against zero
        /// rather than reading Marshal.GetLastWin32Error. Each successful open needs exactly one
        /// close.
        /// </summary>
        [DllImport("ADVAPI32.DLL", EntryPoint="RegCloseKey", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int RegCloseKey([HKEY] uint hKey);

        /// <summary>
        /// phkResult holds a usable key only when the result is 0; on any other code it must be
        /// neither used nor closed. samDesired is the access mask the key is opened with. With
        /// CharSet.Auto the runtime binds the wide export on Unicode systems, so lpSubKey is
        /// marshaled as UTF-16.
        /// </summary>
        [DllImport("ADVAPI32.DLL", EntryPoint="RegOpenKeyEx", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int RegOpenKeyEx([HKEY] uint hKey, string lpSubKey, uint ulOptions, uint samDesired, [HKEY] out uint phkResult);

        /// <summary>
        /// lpcbData counts bytes, not characters: a StringBuilder with capacity 128, bound to the
        /// wide export, needs lpcbData = 256 going in, and on return it holds the bytes written
        /// including the terminator. If the buffer is too small the result is nonzero and lpcbData
        /// reports the size needed. lpType as IntPtr.Zero skips the type query, and lpReserved must
        /// be IntPtr.Zero.
        /// </summary>
        [DllImport("ADVAPI32.DLL", EntryPoint="RegQueryValueEx", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int RegQueryValueEx([HKEY] uint hKey, string lpValueName, IntPtr lpReserved, IntPtr lpType, [In, Out] StringBuilder lpData, ref int lpcbData);

        /// <summary>
        /// Releases kernel handles such as the event handles from CreateEvent and the thread
        /// handles from CreateThread. The handle is an int here, and the result is nonzero on
        /// success.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="CloseHandle", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool CloseHandle(int hObject);

        /// <summary>
        /// Returns the event handle as an int, or 0 on failure. IntPtr.Zero attributes give default
        /// security and a handle that child processes do not inherit. With bManualReset false the
        /// event resets itself after releasing one waiter. A null lpName makes an unnamed event.
        /// The handle must later go to CloseHandle.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="CreateEvent", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int CreateEvent(IntPtr lpEventAttributes, LongBool bManualReset, LongBool bInitialState, string lpName);

        /// <summary>
        /// The runtime passes a native thunk for the lpStartAddress delegate, and that thunk is
        /// valid only while the delegate object is reachable, so the caller has to hold a reference
        /// until the thread has exited. The thread id comes back through lpThreadId and the handle
        /// as the result; the handle still needs CloseHandle after the thread ends.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="CreateThread", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int CreateThread(IntPtr lpThreadAttributes, uint dwStackSize, TFNThreadStartRoutine lpStartAddress, IntPtr lpParameter, uint dwCreationFlags, out uint lpThreadId);

        /// <summary>
        /// Without the allocate-buffer flag, nSize is the buffer length in characters, so the
        /// StringBuilder's capacity must be at least nSize. The result is the count of characters
        /// stored excluding the terminator, or 0 on failure. Arguments as IntPtr.Zero suits calls
        /// that ignore insert sequences.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="FormatMessage", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint FormatMessage(uint dwFlags, IntPtr lpSource, uint dwMessageId, uint dwLanguageId, [In, Out] StringBuilder lpBuffer, uint nSize, IntPtr Arguments);

        /// <summary>
        /// Drops one reference to a module taken by LoadLibrary. The module unloads only when its
        /// count reaches zero; after that, pointers obtained from GetProcAddress for it are no
        /// longer valid.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="FreeLibrary", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool FreeLibrary([HMODULE] int hLibModule);

        /// <summary>
        /// Returns the system's current ANSI code page identifier, in the form GetCPInfo accepts as
        /// its CodePage.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="GetACP", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetACP();

        /// <summary>
        /// Fills the code-page structure for CodePage; a maximum character size above 1 marks a
        /// multibyte code page. The result is zero when the code page is not installed, and the
        /// structure is then not meaningful.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="GetCPInfo", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GetCPInfo(uint CodePage, out _cpinfo lpCPInfo);

        /// <summary>
        /// The id is unique only while the process runs. Comparing it with the process id from
        /// GetWindowThreadProcessId tells whether a window belongs to this process.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="GetCurrentProcessId", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetCurrentProcessId();

        /// <summary>
        /// This id is what EnumThreadWindows and the thread-local form of SetWindowsHookEx expect,
        /// and it matches the result of GetWindowThreadProcessId for windows this thread created.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="GetCurrentThreadId", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetCurrentThreadId();

        /// <summary>
        /// cchData counts characters. The result is the number of characters copied including the
        /// terminator, or 0 on failure. Passing 0 for cchData returns the length needed without
        /// writing, so callers can size the StringBuilder first.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="GetLocaleInfo", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetLocaleInfo(uint Locale, uint LCType, [In, Out] StringBuilder lpLCData, int cchData);

        /// <summary>
        /// hModule 0 yields the path of the process executable. The result counts characters copied
        /// without the terminator; a result equal to nSize means the path was cut short and a
        /// larger buffer is needed.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="GetModuleFileName", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetModuleFileName([HINST] int hModule, [In, Out] StringBuilder lpFilename, uint nSize);

        /// <summary>
        /// Finds an already loaded module without adding a reference, so the handle must not be
        /// passed to FreeLibrary. A null name returns the executable's own module; 0 means the
        /// module is not loaded.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="GetModuleHandle", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HMODULE]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetModuleHandle(string lpModuleName);

        /// <summary>
        /// No CharSet is given, so lpProcName is marshaled with the C# default ANSI encoding, which
        /// is the only form the native function accepts. IntPtr.Zero means the export does not
        /// exist; a nonzero pointer can be wrapped with Marshal.GetDelegateForFunctionPointer.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="GetProcAddress", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new IntPtr GetProcAddress([HMODULE] int hModule, string lpProcName);

        /// <summary>
        /// Fills the startup structure with how the parent started this process, including the
        /// show-window value the parent asked for. It has no failure result.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="GetStartupInfo", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new void GetStartupInfo(out _STARTUPINFO lpStartupInfo);

        /// <summary>
        /// Milliseconds since system start in a uint that wraps after about 49.7 days. Elapsed time
        /// taken as unchecked(now - start) stays right across a wrap: start 0xFFFFFF00 and now
        /// 0x00000100 give 0x200, that is 512 ms.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="GetTickCount", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetTickCount();

        /// <summary>
        /// The low byte holds the major version and the next byte the minor; on NT platforms the
        /// high word is the build. For 0x23F00206 the major version is 6, the minor 2 and the build
        /// 0x23F0.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="GetVersion", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetVersion();

        /// <summary>
        /// Passed by ref because the structure's size member must already hold its marshaled size,
        /// for example from Marshal.SizeOf, when the call starts; the function then fills in the
        /// rest. With a wrong size the call fails and returns zero.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="GetVersionEx", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GetVersionEx(ref _OSVERSIONINFO lpVersionInformation);

        /// <summary>
        /// Adds a reference to the module and returns its handle, or 0 with the reason in
        /// Marshal.GetLastWin32Error. Each success needs one FreeLibrary. Wrapping the call in
        /// SetErrorMode with SEM_NOOPENFILEERRORBOX, restoring the old mode afterwards, keeps the
        /// system from showing its own error box for a missing file.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="LoadLibrary", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HMODULE]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int LoadLibrary(string lpLibFileName);

        /// <summary>
        /// Computes nNumber * nNumerator / nDenominator with a 64-bit intermediate and rounds to
        /// the nearest integer, with halves away from zero. MulDiv(8, 96, 72) gives 11, since 768 /
        /// 72 = 10.67. A zero denominator or a result outside int range returns -1, which cannot be
        /// told apart from a real -1.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="MulDiv", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int MulDiv(int nNumber, int nNumerator, int nDenominator);

        /// <summary>
        /// Returns the previous error mode, which the caller keeps and passes back in a second call
        /// to restore it once the guarded operation is done.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="SetErrorMode", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SetErrorMode(uint uMode);

        /// <summary>
        /// Signals the event. For an auto-reset event exactly one waiting thread is released and
        /// the event resets itself; a manual-reset event stays signaled until reset.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="SetEvent", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SetEvent(int hEvent);

        /// <summary>
        /// Changes the locale of the calling thread only; other threads keep theirs.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="SetThreadLocale", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SetThreadLocale(uint Locale);

        /// <summary>
        /// dwMilliseconds 0xFFFFFFFF waits without a limit and 0 only tests the state. The result
        /// is 0 when the object was signaled, 0x102 on timeout and 0xFFFFFFFF on failure, so
        /// callers compare the result with these codes, not with a boolean.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="WaitForSingleObject", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint WaitForSingleObject(int hHandle, uint dwMilliseconds);

        /// <summary>
        /// dwLen must be the size that GetFileVersionInfoSize returned, and lpData must be at least
        /// that long. dwHandle is ignored and is passed as 0. The filled array is the block that
        /// VerQueryValue reads.
        /// </summary>
        [DllImport("VERSION.DLL", EntryPoint="GetFileVersionInfo", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GetFileVersionInfo(string lptstrFilename, uint dwHandle, uint dwLen, [Out] byte[] lpData);

        /// <summary>
        /// The first step of a version read: a result of 0 means the file has no version resource
        /// or could not be read. Otherwise, allocate a byte array of this size, fill it with
        /// GetFileVersionInfo, then query it with VerQueryValue.
        /// </summary>
        [DllImport("VERSION.DLL", EntryPoint="GetFileVersionInfoSize", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetFileVersionInfoSize(string lptstrFilename, out uint lpdwHandle);

        /// <summary>
        /// lpSubBlock "\\" selects the fixed file information at the root of the block. lplpBuffer
        /// points inside pBlock, not at a separate allocation, so nothing is freed, and puLen gives
        /// the length of what it points to. A false result means the sub-block is not present.
        /// </summary>
        [DllImport("VERSION.DLL", EntryPoint="VerQueryValue", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool VerQueryValue([In] byte[] pBlock, string lpSubBlock, out IntPtr lplpBuffer, out uint puLen);

        /// <summary>
        /// Ends a print job begun with StartDoc and discards everything spooled since then; it is
        /// used instead of EndDoc.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="AbortDoc", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int AbortDoc([HDC] uint DC);

        /// <summary>
        /// Draws with the current pen along the ellipse inside the bounding rectangle, from the
        /// radial through the start point to the radial through the end point, counterclockwise by
        /// default. The current position is neither used nor changed.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="Arc", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool Arc([HDC] uint hDC, int left, int top, int right, int bottom, int startX, int startY, int endX, int endY);

        /// <summary>
        /// Copies a Width by Height block from the source DC to the destination using the raster
        /// operation in Rop, for example 0x00CC0020 for a plain copy. The result is nonzero on
        /// success.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="BitBlt", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool BitBlt([HDC] uint DestDC, int X, int Y, int Width, int Height, [HDC] uint SrcDC, int XSrc, int YSrc, uint Rop);

        /// <summary>
        /// Like Arc, but the curve is closed by a line between its two radial endpoints and filled
        /// with the current brush.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="Chord", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool Chord([HDC] uint DC, int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4);

        /// <summary>
        /// The first handle is the destination and must already be a region, for example from
        /// CreateRectRgn; the next two are the sources. The last argument is the mode: 1 AND, 2 OR,
        /// 3 XOR, 4 DIFF, 5 COPY. The result is 0 on error, 1 for an empty region, 2 for a single
        /// rectangle and 3 for anything more complex.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="CombineRgn", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int CombineRgn([HRGN] uint p1, [HRGN] uint p2, [HRGN] uint p3, int p4);

        /// <summary>
        /// IntPtr.Zero for the file name makes an in-memory copy. The returned metafile is
        /// independent of the source, and each copy needs its own DeleteEnhMetaFile.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="CopyEnhMetaFile", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HENHMETAFILE]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CopyEnhMetaFile([HENHMETAFILE] uint Handle, IntPtr p2);

        /// <summary>
        /// With IntPtr.Zero bits the contents are undefined. Planes 1 and BitCount 1 make a
        /// monochrome bitmap, the kind MaskBlt takes as its mask.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="CreateBitmap", SetLastError=true)]
        [return: HBITMAP]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreateBitmap(int Width, int Height, int Planes, int BitCount, IntPtr Bits);

        /// <summary>
        /// The structure's style takes the BS_ constants below; BS_NULL gives a hollow brush that
        /// paints nothing. The brush must be deleted with DeleteObject once it is no longer
        /// selected into a DC.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="CreateBrushIndirect", SetLastError=true)]
        [return: HBRUSH]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreateBrushIndirect([In] ref tagLOGBRUSH p1);

        /// <summary>
        /// Pass the screen DC or the window's DC, not a freshly made memory DC: a new memory DC
        /// holds a 1×1 monochrome bitmap, so a bitmap made from it is monochrome as well.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="CreateCompatibleBitmap", SetLastError=true)]
        [return: HBITMAP]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreateCompatibleBitmap([HDC] uint DC, int Width, int Height);

        /// <summary>
        /// DC 0 makes a DC compatible with the screen. The usual order is: create the DC,
        /// SelectObject a bitmap and keep the returned old one, draw, select the old bitmap back,
        /// then DeleteDC, never ReleaseDC.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="CreateCompatibleDC", SetLastError=true)]
        [return: HDC]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreateCompatibleDC([HDC] uint DC);

        /// <summary>
        /// Both CreateDC overloads bind one entry point. This one passes a filled device-mode
        /// structure so the DC starts with those settings.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="CreateDC", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HDC]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreateDC(string lpszDriver, string lpszDevice, IntPtr lpszOutput, [In] ref _devicemode lpdvmInit);

        /// <summary>
        /// IntPtr lets the caller pass IntPtr.Zero, so the device starts with the driver's default
        /// settings.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="CreateDC", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HDC]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreateDC(string lpszDriver, string lpszDevice, IntPtr lpszOutput, IntPtr lpdvmInit);

        /// <summary>
        /// The pointer returned through the out parameter addresses the bitmap's own pixel memory
        /// and stays valid until DeleteObject. Passing 0 for the section handle and offset lets the
        /// system allocate the memory. After GDI draws on the bitmap, GdiFlush must run before the
        /// pixel memory is read.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="CreateDIBSection", SetLastError=true)]
        [return: HBITMAP]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreateDIBSection([HDC] uint DC, [In] ref tagBITMAPINFO p2, uint p3, out IntPtr p4, int p5, uint p6);

        /// <summary>
        /// The returned font must be deleted with DeleteObject once it is no longer selected into
        /// any DC. The structure's height field follows the usual rule: negative values give
        /// character height, positive values cell height.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="CreateFontIndirect", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HFONT]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreateFontIndirect([In] ref tagLOGFONT p1);

        /// <summary>
        /// Makes a palette for palette-based displays, for use with SetStretchBltMode in halftone
        /// mode (4). It is deleted with DeleteObject.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="CreateHalftonePalette", SetLastError=true)]
        [return: HPALETTE]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreateHalftonePalette([HDC] uint DC);

        /// <summary>
        /// An information context answers queries such as GetDeviceCaps and GetTextMetrics but
        /// cannot be drawn on. This overload passes explicit device settings.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="CreateIC", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HDC]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreateIC(string lpszDriver, string lpszDevice, IntPtr lpszOutput, [In] ref _devicemode lpdvmInit);

        /// <summary>
        /// Same as the overload above, with IntPtr.Zero allowed for default device settings; the
        /// context is freed with DeleteDC.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="CreateIC", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HDC]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreateIC(string lpszDriver, string lpszDevice, IntPtr lpszOutput, IntPtr lpdvmInit);

        /// <summary>
        /// GDI reads only as many palette entries as the structure's count member says, so the
        /// fixed maximum-size structure serves palettes of any smaller size.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="CreatePalette", SetLastError=true)]
        [return: HPALETTE]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreatePalette([In] ref TMaxLogPalette LogPalette);

        /// <summary>
        /// Builds a pen from the structure; like brushes and fonts, it needs DeleteObject once no
        /// DC holds it.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="CreatePenIndirect", SetLastError=true)]
        [return: HPEN]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreatePenIndirect([In] ref tagLOGPEN LogPen);

        /// <summary>
        /// The four ints are left, top, right and bottom, with right and bottom exclusive, so (0,
        /// 0, 10, 10) covers 10 by 10 pixels.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="CreateRectRgn", SetLastError=true)]
        [return: HRGN]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreateRectRgn(int p1, int p2, int p3, int p4);

        /// <summary>
        /// The argument is a COLORREF such as RGB(255, 0, 0), which is 0x000000FF.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="CreateSolidBrush", SetLastError=true)]
        [return: HBRUSH]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreateSolidBrush(uint p1);

        /// <summary>
        /// Only DCs from CreateDC, CreateIC and CreateCompatibleDC are deleted here. DCs from
        /// GetDC, GetWindowDC or GetDCEx go to ReleaseDC, and BeginPaint's DC is handed back with
        /// EndPaint.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="DeleteDC", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool DeleteDC([HDC] uint DC);

        /// <summary>
        /// Frees a metafile handle from CopyEnhMetaFile, SetEnhMetaFileBits or SetWinMetaFileBits.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="DeleteEnhMetaFile", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool DeleteEnhMetaFile([HENHMETAFILE] uint Handle);

        /// <summary>
        /// Fails while the object is still selected into a DC. Stock objects from GetStockObject
        /// and brushes from GetSysColorBrush are not deleted.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="DeleteObject", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool DeleteObject([HGDIOBJ] uint p1);

        /// <summary>
        /// Outlines the ellipse inside the bounding rectangle with the current pen and fills it
        /// with the current brush.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="Ellipse", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool Ellipse([HDC] uint DC, int X1, int Y1, int X2, int Y2);

        /// <summary>
        /// Finishes a print job. Both this and EndPage return a value above 0 on success and 0 or
        /// less on error. The job order is StartDoc, then for each page StartPage, drawing and
        /// EndPage, then EndDoc.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="EndDoc", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int EndDoc([HDC] uint DC);

        /// <summary>
        /// Closes the page opened by StartPage; the device advances to a new sheet for the next
        /// one.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="EndPage", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int EndPage([HDC] uint DC);

        /// <summary>
        /// The callback runs synchronously inside this call, once for each matching font; the
        /// charset and face name in the font structure choose which fonts are listed. The second
        /// int is handed back to each callback unchanged, the flags must be 0, and the result is
        /// the last value the callback returned.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="EnumFontFamiliesEx", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool EnumFontFamiliesEx([HDC] uint DC, [In] ref tagLOGFONT p2, TFNOldFontEnumProc p3, int p4, uint p5);

        /// <summary>
        /// IntPtr.Zero as the face enumerates one font for each typeface; LParam is passed back to
        /// each callback. The result is the callback's last return value.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="EnumFonts", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int EnumFonts([HDC] uint DC, IntPtr lpszFace, TFNOldFontEnumProc fntenmprc, int LParam);

        /// <summary>
        /// Removes the rectangle, in logical coordinates, from the clip region. The result uses the
        /// region codes described at CombineRgn.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="ExcludeClipRect", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int ExcludeClipRect([HDC] uint DC, int LeftRect, int TopRect, int RightRect, int BottomRect);

        /// <summary>
        /// FillType 0 fills outward until it meets a border of Color; 1 fills the connected area
        /// that has Color. The fill uses the current brush.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="ExtFloodFill", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool ExtFloodFill([HDC] uint DC, int X, int Y, uint Color, uint FillType);

        /// <summary>
        /// Count is the number of characters drawn from Str. Dx may be null for normal spacing;
        /// otherwise it needs at least Count advance values. This overload passes the rectangle
        /// used for clipping or opaque filling.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="ExtTextOut", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool ExtTextOut([HDC] uint DC, int X, int Y, int Options, [In] ref TRect Rect, string Str, int Count, [In] int[] Dx);

        /// <summary>
        /// IntPtr for the rectangle allows IntPtr.Zero when neither clipping nor opaque filling is
        /// asked for in Options.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="ExtTextOut", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool ExtTextOut([HDC] uint DC, int X, int Y, int Options, IntPtr Rect, string Str, int Count, [In] int[] Dx);

        /// <summary>
        /// Pushes out GDI calls the thread has batched. It is needed before reading pixels that GDI
        /// has just drawn into the memory of a DIB section.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GdiFlush", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GdiFlush();

        /// <summary>
        /// Returns the DC's brush origin, the point that patterned brushes are aligned to.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetBrushOrgEx", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GetBrushOrgEx([HDC] uint DC, out TPoint lppt);

        /// <summary>
        /// Gives the smallest rectangle around the visible clip area, in logical coordinates; the
        /// result uses the region codes described at CombineRgn.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetClipBox", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetClipBox([HDC] uint DC, out TRect Rect);

        /// <summary>
        /// Reads the position that MoveToEx, LineTo and PolyBezierTo maintain.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetCurrentPositionEx", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GetCurrentPositionEx([HDC] uint DC, out TPoint Point);

        /// <summary>
        /// Gives the DC's final translation origin in screen coordinates.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetDCOrgEx", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GetDCOrgEx([HDC] uint DC, out TPoint Origin);

        /// <summary>
        /// The two uints are the start index and the count, and the array needs at least that many
        /// elements. Each uint is an RGBQUAD, blue in the low byte, then green and red, so pure red
        /// is 0x00FF0000, the reverse byte order of RGB(255, 0, 0) = 0x000000FF. The DC must have a
        /// DIB section selected; the result is the number of entries read.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetDIBColorTable", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetDIBColorTable([HDC] uint DC, uint p2, uint p3, [Out] params uint[] RGBQuadStructs);

        /// <summary>
        /// Bits receives the scan lines, and BitInfo points to an unmanaged BITMAPINFO that has
        /// room for a color table and already holds the wanted format. The bitmap must not be
        /// selected into a DC during the call. The result is the number of scan lines copied, and
        /// Usage 0 means RGB color-table entries.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetDIBits", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetDIBits([HDC] uint DC, [HBITMAP] uint Bitmap, uint StartScan, uint NumScans, [Out] byte[] Bits, IntPtr BitInfo, uint Usage);

        /// <summary>
        /// With IntPtr.Zero for Bits and the header's size member set, the call fills in the
        /// header's dimensions, bit count and image size without copying pixels. This is the usual
        /// first step before allocating the buffer for the byte-array overload.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetDIBits", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetDIBits([HDC] uint DC, [HBITMAP] uint Bitmap, uint StartScan, uint NumScans, IntPtr Bits, ref tagBITMAPINFO BitInfo, uint Usage);

        /// <summary>
        /// Index selects the capability; 90 (LOGPIXELSY) gives vertical dots per inch.
        /// MulDiv(-points, dpi, 72) then gives a font height in pixels: -8 points at 96 dpi gives
        /// -11.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetDeviceCaps", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetDeviceCaps([HDC] uint DC, int Index);

        /// <summary>
        /// Size 0 with the IntPtr overload below returns the byte count, so the array can be
        /// allocated. This array overload is then called with that size to copy the data.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetEnhMetaFileBits", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetEnhMetaFileBits([HENHMETAFILE] uint Handle, uint Size, [Out] params byte[] p3);

        /// <summary>
        /// IntPtr.Zero here returns the size in bytes without copying anything.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetEnhMetaFileBits", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetEnhMetaFileBits([HENHMETAFILE] uint Handle, uint Size, IntPtr p3);

        /// <summary>
        /// The description is the application name and the picture title, each ended by a null,
        /// with an extra null at the end. Size counts characters of the wide export, so the array
        /// must hold twice Size bytes; unlike the StringBuilder overload below, it keeps both
        /// strings.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetEnhMetaFileDescription", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetEnhMetaFileDescription([HENHMETAFILE] uint Handle, uint Size, [Out] byte[] p3);

        /// <summary>
        /// The marshaler reads the StringBuilder only up to the first null, so this overload
        /// returns just the first of the description's two strings.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetEnhMetaFileDescription", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetEnhMetaFileDescription([HENHMETAFILE] uint Handle, uint Size, [In, Out] StringBuilder p3);

        /// <summary>
        /// Size is the byte size of the header structure, for example Marshal.SizeOf of it. The
        /// result is the number of bytes copied, 0 on failure.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetEnhMetaFileHeader", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetEnhMetaFileHeader([HENHMETAFILE] uint Handle, uint Size, out tagENHMETAHEADER p3);

        /// <summary>
        /// Each uint is a palette entry with red in the low byte, then green, blue and flags. Size
        /// is the number of entries to read, and the array must hold at least that many.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetEnhMetaFilePaletteEntries", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetEnhMetaFilePaletteEntries([HENHMETAFILE] uint Handle, uint Size, [Out] params uint[] p3);

        /// <summary>
        /// IntPtr.Zero returns the number of palette entries in the metafile, so the array for the
        /// overload above can be sized.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetEnhMetaFilePaletteEntries", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetEnhMetaFilePaletteEntries([HENHMETAFILE] uint Handle, uint Size, IntPtr p3);

        /// <summary>
        /// In every GetObject overload cbBuffer must be the marshaled size of the receiving
        /// structure, and the structure must match the object's kind: a font here, a pen, a DIB
        /// section or a brush below. The result is the number of bytes written, 0 on failure.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetObject", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetObject([HGDIOBJ] uint Handle, int cbBuffer, out tagLOGFONT lpvObject);

        /// <summary>
        /// Filled only for bitmaps made by CreateDIBSection; for those it also gives the pixel
        /// memory pointer and the header.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetObject", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetObject([HGDIOBJ] uint Handle, int cbBuffer, out tagDIBSECTION lpvObject);

        /// <summary>
        /// Receives at most four bytes. For a palette handle the function writes a two-byte entry
        /// count, so cbBuffer must match what the object writes.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetObject", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetObject([HGDIOBJ] uint Handle, int cbBuffer, out int lpvObject);

        /// <summary>
        /// Filled for pens made with the basic logical-pen structure, such as those from
        /// CreatePenIndirect.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetObject", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetObject([HGDIOBJ] uint Handle, int cbBuffer, out tagLOGPEN lpvObject);

        /// <summary>
        /// Used for pens described by the extended structure, which also carries end-cap, join and
        /// style-array details.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetObject", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetObject([HGDIOBJ] uint Handle, int cbBuffer, out tagEXTLOGPEN lpvObject);

        /// <summary>
        /// Receives the logical brush description for a brush handle.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetObject", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetObject([HGDIOBJ] uint Handle, int cbBuffer, out tagLOGBRUSH lpvObject);

        /// <summary>
        /// IntPtr.Zero returns the size of the object's description, so the buffer can be sized
        /// before a second call.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetObject", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetObject([HGDIOBJ] uint Handle, int cbBuffer, IntPtr lpvObject);

        /// <summary>
        /// Reads NumEntries entries starting at StartIndex, and the array must be at least that
        /// long. The layout is as for the metafile palette entries above. The result is the number
        /// of entries read.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetPaletteEntries", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetPaletteEntries([HPALETTE] uint Palette, uint StartIndex, uint NumEntries, [Out] params uint[] PaletteEntries);

        /// <summary>
        /// Returns a COLORREF laid out as RGB builds it, or 0xFFFFFFFF when the point lies outside
        /// the clip region.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetPixel", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetPixel([HDC] uint DC, int X, int Y);

        /// <summary>
        /// Gives the region's bounding rectangle; the result uses the codes described at
        /// CombineRgn.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetRgnBox", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetRgnBox([HRGN] uint RGN, out TRect p2);

        /// <summary>
        /// Index is a stock object number such as SYSTEM_FONT below. Stock objects are shared, and
        /// DeleteObject is neither needed nor effective on them.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetStockObject", SetLastError=true)]
        [return: HGDIOBJ]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetStockObject(int Index);

        /// <summary>
        /// Reads entries of the system palette; it only has meaning on palette-based devices.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetSystemPaletteEntries", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetSystemPaletteEntries([HDC] uint DC, uint StartIndex, uint NumEntries, [Out] params uint[] PaletteEntries);

        /// <summary>
        /// Measures the first Count characters of Str in the font selected into the DC, in logical
        /// units. It does not wrap lines or expand tabs.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetTextExtentPoint32", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GetTextExtentPoint32([HDC] uint DC, string Str, int Count, out TSize Size);

        /// <summary>
        /// Describes the font currently selected into the DC, in logical units.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetTextMetrics", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GetTextMetrics([HDC] uint DC, out tagTEXTMETRIC TM);

        /// <summary>
        /// Converts an enhanced metafile to the older format. The int is the mapping mode, for
        /// example 8 for anisotropic, and the last handle is a reference DC. As with
        /// GetEnhMetaFileBits, size the array with the IntPtr overload first.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetWinMetaFileBits", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetWinMetaFileBits([HENHMETAFILE] uint Handle, uint Size, [Out] byte[] p3, int p4, [HDC] uint p5);

        /// <summary>
        /// IntPtr.Zero returns the number of bytes the converted metafile needs.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetWinMetaFileBits", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetWinMetaFileBits([HENHMETAFILE] uint Handle, uint Size, IntPtr p3, int p4, [HDC] uint p5);

        /// <summary>
        /// Returns the window origin that SetWindowOrgEx sets.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="GetWindowOrgEx", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GetWindowOrgEx([HDC] uint DC, out TPoint Point);

        /// <summary>
        /// Comes from MSIMG32 rather than GDI32. Vertex holds NumVertex points, and because the
        /// mesh is a single ref structure NumMesh is 1. Mode 0 fills horizontally and 1 vertically.
        /// Each vertex color channel is 16-bit, so a byte value 0xAB is passed as 0xAB00.
        /// </summary>
        [DllImport("MSIMG32.DLL", EntryPoint="GradientFill", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GradientFill([HDC] uint DC, [In] _TRIVERTEX[] Vertex, uint NumVertex, [In] ref _GRADIENT_RECT Mesh, uint NumMesh, uint Mode);

        /// <summary>
        /// Narrows the clip region to the intersection with the rectangle. The result uses the
        /// codes described at CombineRgn.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="IntersectClipRect", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int IntersectClipRect([HDC] uint DC, int X1, int Y1, int X2, int Y2);

        /// <summary>
        /// Draws from the current position up to, but not including, (X, Y), then moves the current
        /// position to (X, Y).
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="LineTo", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool LineTo([HDC] uint DC, int X, int Y);

        /// <summary>
        /// Mask is a monochrome bitmap choosing between two raster operations per pixel; Rop packs
        /// the foreground and background operations into one value.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="MaskBlt", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool MaskBlt([HDC] uint DestDC, int XDest, int YDest, int Width, int Height, [HDC] uint SrcDC, int XScr, int YScr, [HBITMAP] uint Mask, int xMask, int yMask, uint Rop);

        /// <summary>
        /// Sets the current position. IntPtr.Zero for lpPoint skips returning the old one.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="MoveToEx", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool MoveToEx([HDC] uint DC, int X, int Y, IntPtr lpPoint);

        /// <summary>
        /// Paints the rectangle using the selected brush and Rop; it does not read a source DC.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="PatBlt", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool PatBlt([HDC] uint DC, int X, int Y, int Width, int Height, uint Rop);

        /// <summary>
        /// Like Chord, but the closing lines run from each radial endpoint to the ellipse's center.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="Pie", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool Pie([HDC] uint DC, int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4);

        /// <summary>
        /// Plays the metafile scaled to fit the rectangle, in logical coordinates of the DC.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="PlayEnhMetaFile", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool PlayEnhMetaFile([HDC] uint DC, [HENHMETAFILE] uint p2, [In] ref TRect p3);

        /// <summary>
        /// Count must be 3n + 1: one curve takes 4 points, two curves take 7, each following curve
        /// reusing the previous end point. The current position is neither used nor changed.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="PolyBezier", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool PolyBezier([HDC] uint DC, [In] TPoint[] Points, uint Count);

        /// <summary>
        /// Starts at the current position, so Count is 3n, and leaves the current position at the
        /// last point. Count here is uint while Polygon and Polyline take int.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="PolyBezierTo", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool PolyBezierTo([HDC] uint DC, [In] TPoint[] Points, uint Count);

        /// <summary>
        /// Closes the shape by itself and fills it with the current brush, following the DC's
        /// polygon fill mode.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="Polygon", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool Polygon([HDC] uint DC, [In] TPoint[] Points, int Count);

        /// <summary>
        /// Draws the connected segments without closing or filling them, and without using the
        /// current position.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="Polyline", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool Polyline([HDC] uint DC, [In] TPoint[] Points, int Count);

        /// <summary>
        /// Maps the logical palette selected into the DC onto the system palette and returns how
        /// many entries changed. SelectPalette has to come first.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="RealizePalette", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint RealizePalette([HDC] uint DC);

        /// <summary>
        /// Tells whether any part of the rectangle lies inside the DC's clip region.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="RectVisible", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool RectVisible([HDC] uint DC, [In] ref TRect Rect);

        /// <summary>
        /// Outlines with the current pen and fills with the current brush. The current position is
        /// neither used nor changed.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="Rectangle", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool Rectangle([HDC] uint DC, int X1, int Y1, int X2, int Y2);

        /// <summary>
        /// SavedDC is a value returned by SaveDC, or -1 for the most recent save. Restoring also
        /// discards every state saved after it: saves returning 1 and 2, then RestoreDC(dc, 1),
        /// leave nothing saved.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="RestoreDC", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool RestoreDC([HDC] uint DC, int SavedDC);

        /// <summary>
        /// The last two ints give the width and height of the ellipse used for the rounded corners.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="RoundRect", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool RoundRect([HDC] uint DC, int X1, int Y1, int X2, int Y2, int X3, int Y3);

        /// <summary>
        /// Pushes the DC's state and returns a positive id for RestoreDC, or 0 on failure.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="SaveDC", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int SaveDC([HDC] uint DC);

        /// <summary>
        /// The DC keeps its own copy of the region, so the caller still owns Region and deletes it.
        /// Region 0 removes the clip region.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="SelectClipRgn", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int SelectClipRgn([HDC] uint DC, [HRGN] uint Region);

        /// <summary>
        /// Returns the object of the same kind that was selected before. Selecting that object back
        /// before deleting the new one is needed, because DeleteObject fails on a selected object.
        /// For a region the result is a region code instead of a handle.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="SelectObject", SetLastError=true)]
        [return: HGDIOBJ]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SelectObject([HDC] uint DC, [HGDIOBJ] uint p2);

        /// <summary>
        /// ForceBackground true selects the palette as a background palette, so it does not take
        /// the foreground's claim on the system palette.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="SelectPalette", SetLastError=true)]
        [return: HPALETTE]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SelectPalette([HDC] uint DC, [HPALETTE] uint Palette, LongBool ForceBackground);

        /// <summary>
        /// GDI calls the abort delegate repeatedly during spooling, long after this call returns,
        /// so the delegate must stay reachable until EndDoc or AbortDoc.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="SetAbortProc", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int SetAbortProc([HDC] uint DC, TFNAbortProc lpAbortProc);

        /// <summary>
        /// Returns the previous background color, used for opaque text and hatch gaps.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="SetBkColor", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SetBkColor([HDC] uint DC, uint Color);

        /// <summary>
        /// BkMode 1 is transparent and 2 opaque. The result is the previous mode, or 0 on failure.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="SetBkMode", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int SetBkMode([HDC] uint DC, int BkMode);

        /// <summary>
        /// The previous origin comes back through PrevPt; since it is an out parameter, no null can
        /// be given for it here.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="SetBrushOrgEx", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SetBrushOrgEx([HDC] uint DC, int X, int Y, out TPoint PrevPt);

        /// <summary>
        /// The same RGBQUAD layout as GetDIBColorTable, blue in the low byte. The result is the
        /// number of entries set.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="SetDIBColorTable", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SetDIBColorTable([HDC] uint DC, uint p2, uint p3, [In] params uint[] RGBQuadStructs);

        /// <summary>
        /// The first argument is the byte count of the data and must not exceed the array length.
        /// The function copies the data, so the array may be reused afterwards.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="SetEnhMetaFileBits", SetLastError=true)]
        [return: HENHMETAFILE]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SetEnhMetaFileBits(uint p1, [In] byte[] p2);

        /// <summary>
        /// Returns the color actually set, which may be the nearest the device can show, or
        /// 0xFFFFFFFF on failure.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="SetPixel", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SetPixel([HDC] uint DC, int X, int Y, uint Color);

        /// <summary>
        /// Sets how pen and brush colors mix with the screen. With mode 7 (XOR pen), drawing the
        /// same line twice restores the pixels, which makes it useful for rubber-band outlines.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="SetROP2", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int SetROP2([HDC] uint DC, int p2);

        /// <summary>
        /// Halftone mode 4 also needs SetBrushOrgEx afterwards so the brush origin matches. The
        /// result is the previous mode.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="SetStretchBltMode", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int SetStretchBltMode([HDC] uint DC, int StretchMode);

        /// <summary>
        /// Returns the previous text color as a COLORREF.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="SetTextColor", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SetTextColor([HDC] uint DC, uint Color);

        /// <summary>
        /// IntPtr.Zero skips returning the previous viewport origin.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="SetViewportOrgEx", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SetViewportOrgEx([HDC] uint DC, int X, int Y, IntPtr Point);

        /// <summary>
        /// Builds an enhanced metafile from old-format bytes. The first argument is the byte count,
        /// the handle is a reference DC, and the picture structure supplies the mapping mode and
        /// size.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="SetWinMetaFileBits", SetLastError=true)]
        [return: HENHMETAFILE]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SetWinMetaFileBits(uint p1, [In] byte[] p2, [HDC] uint p3, [In] ref tagMETAFILEPICT p4);

        /// <summary>
        /// IntPtr.Zero skips returning the previous window origin.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="SetWindowOrgEx", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SetWindowOrgEx([HDC] uint DC, int X, int Y, IntPtr Point);

        /// <summary>
        /// The document structure's size member must be set before the call. A positive result is
        /// the print job id; 0 or less means failure.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="StartDoc", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int StartDoc([HDC] uint DC, [In] ref _DOCINFO p2);

        /// <summary>
        /// Prepares the driver for a page. Drawing on the printer DC belongs between this and
        /// EndPage.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="StartPage", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int StartPage([HDC] uint DC);

        /// <summary>
        /// A negative width or height mirrors the image. How shrunk pixels are combined follows
        /// SetStretchBltMode.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="StretchBlt", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool StretchBlt([HDC] uint DestDC, int X, int Y, int Width, int Height, [HDC] uint SrcDC, int XSrc, int YSrc, int SrcWidth, int SrcHeight, uint Rop);

        /// <summary>
        /// BitsInfo points to an unmanaged BITMAPINFO describing Bits. The result is the number of
        /// scan lines copied, and 0 means failure.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="StretchDIBits", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int StretchDIBits([HDC] uint DC, int DestX, int DestY, int DestWidth, int DestHeight, int SrcX, int SrcY, int SrcWidth, int SrcHeight, [In] byte[] Bits, IntPtr BitsInfo, uint Usage, uint Rop);

        /// <summary>
        /// For a logical palette, makes the next RealizePalette map it from scratch.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint="UnrealizeObject", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool UnrealizeObject([HGDIOBJ] uint hGDIObj);

        /// <summary>
        /// hkl comes from GetKeyboardLayoutList or LoadKeyboardLayout. The result is the previous
        /// layout, or 0 on failure.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="ActivateKeyboardLayout", SetLastError=true)]
        [return: HKL]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint ActivateKeyboardLayout([HKL] uint hkl, uint Flags);

        /// <summary>
        /// Grows the client rectangle in place into the window rectangle that holds it for the
        /// given styles. bMenu true adds one row of menu bar height.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="AdjustWindowRectEx", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool AdjustWindowRectEx(ref TRect lpRect, uint dwStyle, LongBool bMenu, uint dwExStyle);

        /// <summary>
        /// Belongs only in WM_PAINT handling and must be paired with EndPaint, using the same
        /// structure. The DC is clipped to the update region, and the call validates that region.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="BeginPaint", SetLastError=true)]
        [return: HDC]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint BeginPaint([HWND] uint hWnd, [Out] out tagPAINTSTRUCT lpPaint);

        /// <summary>
        /// Passes a hook event to the next hook; the hook procedure returns this result. This
        /// overload is for hooks whose lParam is a plain value.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="CallNextHookEx", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int CallNextHookEx([HHOOK] uint hhk, int nCode, int wParam, int lParam);

        /// <summary>
        /// The IntPtr lParam carries pointer-valued arguments, such as the message pointer of the
        /// message-filter and get-message hooks.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="CallNextHookEx", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int CallNextHookEx([HHOOK] uint hhk, int nCode, int wParam, IntPtr lParam);

        /// <summary>
        /// Calls a window procedure held as a delegate.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="CallWindowProc", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int CallWindowProc(TFNWndProc lpPrevWndFunc, [HWND] uint hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Calls a window procedure given as a raw address, such as the one GetWindowLong returns
        /// for GWL_WNDPROC or the IntPtr that the delegate overload of SetWindowLong returns.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="CallWindowProc", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int CallWindowProc(IntPtr lpPrevWndFunc, [HWND] uint hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// uCheck combines a by-command or by-position flag with the checked state. The result is
        /// the previous check state, or 0xFFFFFFFF when the item does not exist.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="CheckMenuItem", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CheckMenuItem([HMENU] uint hMenu, uint uIDCheckItem, uint uCheck);

        /// <summary>
        /// Converts the point in place from client to screen coordinates.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="ClientToScreen", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool ClientToScreen([HWND] uint hWnd, ref TPoint lpPoint);

        /// <summary>
        /// Returns a separate icon handle with the same image, so the source may be freed on its
        /// own.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="CopyIcon", SetLastError=true)]
        [return: HICON]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CopyIcon([HICON] uint hIcon);

        /// <summary>
        /// Count must not exceed the array length. The result is the table handle, or 0 on failure.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="CreateAcceleratorTable", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HACCEL]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreateAcceleratorTable([In] tagACCEL[] Accel, int Count);

        /// <summary>
        /// A menu attached to a window with SetMenu is destroyed along with the window; other menus
        /// need DestroyMenu.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="CreateMenu", SetLastError=true)]
        [return: HMENU]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreateMenu();

        /// <summary>
        /// Popup menus are filled with InsertMenu or InsertMenuItem and shown with TrackPopupMenu.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="CreatePopupMenu", SetLastError=true)]
        [return: HMENU]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreatePopupMenu();

        /// <summary>
        /// The client-create structure is passed through lpParam when creating an MDI client
        /// window, which reads it during creation. The result is the window handle, or 0 on
        /// failure.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="CreateWindowEx", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreateWindowEx(uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [HWND] uint hWndParent, [HMENU] uint hMenu, [HINST] int hInstance, [In] ref tagCLIENTCREATESTRUCT lpParam);

        /// <summary>
        /// IntPtr lpParam carries any other creation data, or IntPtr.Zero.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="CreateWindowEx", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint CreateWindowEx(uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [HWND] uint hWndParent, [HMENU] uint hMenu, [HINST] int hInstance, IntPtr lpParam);

        /// <summary>
        /// Default handling for an MDI frame; messages the frame does not handle go here, with
        /// hWndMDIClient as the client window.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="DefFrameProc", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int DefFrameProc([HWND] uint hWnd, [HWND] uint hWndMDIClient, uint uMsg, int wParam, int lParam);

        /// <summary>
        /// Default handling for MDI child windows, used in place of DefWindowProc for them.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="DefMDIChildProc", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int DefMDIChildProc([HWND] uint hWnd, uint uMsg, int wParam, int lParam);

        /// <summary>
        /// Default handling for messages a window procedure does not process; its result is
        /// returned from the procedure.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="DefWindowProc", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int DefWindowProc([HWND] uint hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Also destroys a submenu attached to the item, unlike RemoveMenu further down.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="DeleteMenu", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool DeleteMenu([HMENU] uint hMenu, uint uPosition, uint uFlags);

        /// <summary>
        /// Only for cursors the caller created; shared cursors from LoadCursor are not destroyed.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="DestroyCursor", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool DestroyCursor([HICON] uint hCursor);

        /// <summary>
        /// For menus not attached to a window.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="DestroyMenu", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool DestroyMenu([HMENU] uint hMenu);

        /// <summary>
        /// Only the thread that created the window can destroy it; child and owned windows are
        /// destroyed with it.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="DestroyWindow", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool DestroyWindow([HWND] uint hWnd);

        /// <summary>
        /// Returns the window procedure's result. In a message loop the order is PeekMessage, then
        /// IsDialogMessage or TranslateMDISysAccel if they apply, then TranslateMessage and
        /// DispatchMessage.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="DispatchMessage", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int DispatchMessage([In] ref tagMSG lpMsg);

        /// <summary>
        /// The rectangle is passed by ref because with BF_ADJUST the call shrinks it by the edge
        /// width, leaving the interior for further drawing.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="DrawEdge", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool DrawEdge([HDC] uint hdc, ref TRect qrc, uint edge, uint grfFlags);

        /// <summary>
        /// Drawn with XOR, so a second call with the same rectangle erases it.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="DrawFocusRect", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool DrawFocusRect([HDC] uint hDC, [In] ref TRect lprc);

        /// <summary>
        /// With DFC_SCROLL and DFCS_SCROLLCOMBOBOX it draws a combo box drop-down button; adding
        /// DFCS_FLAT gives the flat look.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="DrawFrameControl", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool DrawFrameControl([HDC] uint DC, [In] ref TRect Rect, uint uType, uint uState);

        /// <summary>
        /// Draws at the default icon size, SM_CXICON by SM_CYICON.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="DrawIcon", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool DrawIcon([HDC] uint hDC, int X, int Y, [HICON] uint hIcon);

        /// <summary>
        /// cxWidth and cyWidth of 0 draw at the image's own size. A nonzero flicker-free brush
        /// makes the call draw into an off-screen bitmap first.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="DrawIconEx", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool DrawIconEx([HDC] uint hdc, int xLeft, int yTop, [HICON] uint hIcon, int cxWidth, int cyWidth, uint istepIfAniCur, [HBRUSH] uint hbrFlickerFreeDraw, uint diFlags);

        /// <summary>
        /// Needed after a window's menu bar has changed, so the new menu appears.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="DrawMenuBar", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool DrawMenuBar([HWND] uint hWnd);

        /// <summary>
        /// nCount -1 draws the whole string. With the calculate-rectangle flag nothing is drawn and
        /// the rectangle is adjusted to fit the text, which is why it is passed by ref. The result
        /// is the height of the text.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="DrawText", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int DrawText([HDC] uint hDC, string lpString, int nCount, ref TRect lpRect, uint uFormat);

        /// <summary>
        /// The string overload, for formats that do not write back into the text; IntPtr.Zero for
        /// DTParams uses no margins or tab settings.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="DrawTextEx", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int DrawTextEx([HDC] uint DC, string lpchText, int cchText, ref TRect p4, uint dwDTFormat, IntPtr DTParams);

        /// <summary>
        /// For formats that modify the string, such as shortening it with an ellipsis, the text is
        /// written back into the StringBuilder, which needs capacity for cchText plus four more
        /// characters.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="DrawTextEx", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int DrawTextEx([HDC] uint DC, [In, Out] StringBuilder lpchText, int cchText, ref TRect p4, uint dwDTFormat, [In] IntPtr DTParams);

        /// <summary>
        /// The uEnable flags say whether uIDEnableItem is a command id or a position and whether
        /// the item is enabled, disabled or grayed.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="EnableMenuItem", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool EnableMenuItem([HMENU] uint hMenu, uint uIDEnableItem, uint uEnable);

        /// <summary>
        /// The result says whether the window was disabled before the call, not whether the call
        /// worked.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="EnableWindow", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool EnableWindow([HWND] uint hWnd, LongBool bEnable);

        /// <summary>
        /// Pairs with BeginPaint, using the same window and structure.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="EndPaint", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool EndPaint([HWND] uint hWnd, [In] ref tagPAINTSTRUCT lpPaint);

        /// <summary>
        /// Calls the delegate synchronously for every descendant window, not only direct children;
        /// lParam reaches each call. The delegate returns false to stop early.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="EnumChildWindows", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool EnumChildWindows([HWND] uint hWndParent, TFNWndEnumProc lpEnumFunc, int lParam);

        /// <summary>
        /// Enumerates the top-level windows of the thread with id dwThreadId.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="EnumThreadWindows", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool EnumThreadWindows(uint dwThreadId, TFNWndEnumProc lpfn, int lParam);

        /// <summary>
        /// Enumerates all top-level windows on the screen.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="EnumWindows", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool EnumWindows(TFNWndEnumProc lpEnumFunc, int lParam);

        /// <summary>
        /// Fills the rectangle without its right and bottom edges. hbr may also be a system color
        /// index plus one instead of a brush handle.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="FillRect", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int FillRect([HDC] uint hDC, [In] ref TRect lprc, [HBRUSH] uint hbr);

        /// <summary>
        /// A null argument matches any class or title. The result is 0 when no top-level window
        /// matches.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="FindWindow", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Child 0 starts the search at the first child of Parent; Parent 0 searches top-level
        /// windows. IntPtr.Zero for the title matches any title.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="FindWindowEx", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint FindWindowEx([HWND] uint Parent, [HWND] uint Child, string ClassName, IntPtr WindowName);

        /// <summary>
        /// Draws a one-unit border around the rectangle with the brush.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="FrameRect", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int FrameRect([HDC] uint hDC, [In] ref TRect lprc, [HBRUSH] uint hbr);

        /// <summary>
        /// Only windows attached to the calling thread's message queue are returned.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetActiveWindow", SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetActiveWindow();

        /// <summary>
        /// Returns the window with mouse capture on the calling thread, or 0.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetCapture", SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetCapture();

        /// <summary>
        /// A false result means the class is not registered for that instance, a check that can
        /// come before RegisterClass. System classes use hInstance 0.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetClassInfo", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GetClassInfo([HINST] int hInstance, string lpClassName, out TWndClassInfo lpWndClass);

        /// <summary>
        /// Reads a 32-bit value from the window's class data at nIndex.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetClassLong", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetClassLong([HWND] uint hWnd, int nIndex);

        /// <summary>
        /// The client rectangle always has its top-left at (0, 0), so right and bottom are the
        /// width and height.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetClientRect", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GetClientRect([HWND] uint hWnd, out TRect lpRect);

        /// <summary>
        /// The clipboard must be open. The handle stays owned by the clipboard and is not freed by
        /// the caller.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetClipboardData", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetClipboardData(uint uFormat);

        /// <summary>
        /// Returns the current cursor handle, or 0 when there is none.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetCursor", SetLastError=true)]
        [return: HICON]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetCursor();

        /// <summary>
        /// The position is in screen coordinates.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetCursorPos", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GetCursorPos(out TPoint lpPoint);

        /// <summary>
        /// hWnd 0 gives a DC for the whole screen. Every DC from this call must go back through
        /// ReleaseDC, not DeleteDC.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetDC", SetLastError=true)]
        [return: HDC]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetDC([HWND] uint hWnd);

        /// <summary>
        /// flags choose the kind of DC and its clipping; the region argument limits drawing when
        /// the flags ask for it. Released with ReleaseDC.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetDCEx", SetLastError=true)]
        [return: HDC]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetDCEx([HWND] uint hWnd, [HRGN] uint hrgnClip, uint flags);

        /// <summary>
        /// Returns the desktop window, the root of all top-level windows.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetDesktopWindow", SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetDesktopWindow();

        /// <summary>
        /// Finds the child window with the control id nIDDlgItem; 0 if none.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetDlgItem", SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetDlgItem([HWND] uint hDlg, int nIDDlgItem);

        /// <summary>
        /// Only reports the focus window of the calling thread's queue.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetFocus", SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetFocus();

        /// <summary>
        /// Reports the window the user is working with, across all threads.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetForegroundWindow", SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetForegroundWindow();

        /// <summary>
        /// lParam has the layout of a key message's lParam, with the scan code in bits 16 to 23.
        /// nSize counts characters.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetKeyNameText", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetKeyNameText(int lParam, [In, Out] StringBuilder lpString, int nSize);

        /// <summary>
        /// The short is negative when the key is down, and its low bit shows toggle state, so
        /// GetKeyState(VK_MENU) &lt; 0 means Alt is held. The state is as of the message being
        /// processed, not the live hardware.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetKeyState", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new short GetKeyState(int nVirtKey);

        /// <summary>
        /// dwLayout is a thread id; 0 gives the calling thread's layout.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetKeyboardLayout", SetLastError=true)]
        [return: HKL]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetKeyboardLayout(uint dwLayout);

        /// <summary>
        /// With nBuff 0 and no array, params passes an empty array and the result is the number of
        /// layouts installed, so the caller can size a second call.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetKeyboardLayoutList", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetKeyboardLayoutList(int nBuff, [Out] params uint[] List);

        /// <summary>
        /// KeyState must be 256 bytes, one per virtual key; a byte's high bit marks a key that is
        /// down.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetKeyboardState", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GetKeyboardState([Out] byte[] KeyState);

        /// <summary>
        /// Returns hWnd itself when it has no active popup.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetLastActivePopup", SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetLastActivePopup([HWND] uint hWnd);

        /// <summary>
        /// Returns the window's menu bar, or 0 if none.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetMenu", SetLastError=true)]
        [return: HMENU]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetMenu([HWND] uint hWnd);

        /// <summary>
        /// Returns -1 on failure.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetMenuItemCount", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetMenuItemCount([HMENU] uint hMenu);

        /// <summary>
        /// Returns 0xFFFFFFFF for items that open a submenu and for positions that do not exist.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetMenuItemID", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetMenuItemID([HMENU] uint hMenu, int nPos);

        /// <summary>
        /// The structure's size and mask members must be set first. The bool argument true means
        /// the uint is a position, not a command id.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetMenuItemInfo", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GetMenuItemInfo([HMENU] uint p1, uint p2, LongBool p3, ref tagMENUITEMINFO p4);

        /// <summary>
        /// Returns 0xFFFFFFFF when the item does not exist.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetMenuState", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetMenuState([HMENU] uint hMenu, uint uId, uint uFlags);

        /// <summary>
        /// nMaxCount counts characters including the terminator.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetMenuString", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetMenuString([HMENU] uint hMenu, uint uIDItem, [In, Out] StringBuilder lpString, int nMaxCount, uint uFlag);

        /// <summary>
        /// Packs the cursor position of the last message: x in the low word and y in the high word,
        /// each a signed 16-bit value. For 0x00C8FFF6, x is (short)0xFFF6 = -10 and y is 200, so
        /// each word is cast to short before widening.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetMessagePos", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetMessagePos();

        /// <summary>
        /// Binds the GetWindow export under this name; uCmd GW_HWNDNEXT walks to the next window in
        /// z-order.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetWindow", SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetNextWindow([HWND] uint hWnd, uint uCmd);

        /// <summary>
        /// For an owned top-level window the owner is returned, not a parent.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetParent", SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetParent([HWND] uint hWnd);

        /// <summary>
        /// The structure's size and mask members must be set before the call.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetScrollInfo", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GetScrollInfo([HWND] uint hWnd, int BarFlag, ref tagSCROLLINFO ScrollInfo);

        /// <summary>
        /// Returns the current thumb position of scroll bar nBar.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetScrollPos", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetScrollPos([HWND] uint hWnd, int nBar);

        /// <summary>
        /// Returns 0 when the item at nPos does not open a submenu.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetSubMenu", SetLastError=true)]
        [return: HMENU]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetSubMenu([HMENU] uint hMenu, int nPos);

        /// <summary>
        /// Returns the system color as a COLORREF.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetSysColor", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetSysColor(int nIndex);

        /// <summary>
        /// The brush belongs to the system and is not deleted.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetSysColorBrush", SetLastError=true)]
        [return: HBRUSH]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetSysColorBrush(int nIndex);

        /// <summary>
        /// bRevert false returns the menu for changes; true restores the default system menu.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetSystemMenu", SetLastError=true)]
        [return: HMENU]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetSystemMenu([HWND] uint hWnd, LongBool bRevert);

        /// <summary>
        /// nIndex takes the SM_ constants below.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetSystemMetrics", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetSystemMetrics(int nIndex);

        /// <summary>
        /// hWnd 0 returns the top-level window at the top of the z-order.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetTopWindow", SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetTopWindow([HWND] uint hWnd);

        /// <summary>
        /// GW_CHILD gives the first child, and repeated GW_HWNDNEXT walks the rest top to bottom
        /// until the result is 0.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetWindow", SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetWindow([HWND] uint hWnd, uint uCmd);

        /// <summary>
        /// Unlike GetDC, the DC covers the whole window, including caption and borders; released
        /// with ReleaseDC.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetWindowDC", SetLastError=true)]
        [return: HDC]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetWindowDC([HWND] uint hWnd);

        /// <summary>
        /// nIndex takes the GWL_ constants. Since 0 is also a valid stored value, a 0 result is
        /// only a failure if Marshal.GetLastWin32Error says so.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetWindowLong", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetWindowLong([HWND] uint hWnd, int nIndex);

        /// <summary>
        /// Fills the placement structure with show state and normal-position rectangle, the latter
        /// in workspace coordinates.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetWindowPlacement", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GetWindowPlacement([HWND] uint hWnd, [Out] out tagWINDOWPLACEMENT WindowPlacement);

        /// <summary>
        /// The rectangle is in screen coordinates and includes the non-client area.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetWindowRect", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool GetWindowRect([HWND] uint hWnd, out TRect lpRect);

        /// <summary>
        /// nMaxCount includes the terminator. The result is the number of characters copied without
        /// it.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetWindowText", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int GetWindowText([HWND] uint hWnd, [In, Out] StringBuilder lpString, int nMaxCount);

        /// <summary>
        /// IntPtr.Zero skips the process id; only the thread id is returned.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetWindowThreadProcessId", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetWindowThreadProcessId([HWND] uint hWnd, IntPtr lpdwProcessId);

        /// <summary>
        /// Also returns the owning process id, which can be compared with GetCurrentProcessId.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="GetWindowThreadProcessId", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint GetWindowThreadProcessId([HWND] uint hWnd, out uint dwProcessId);

        /// <summary>
        /// Grows the rectangle in place on every side; negative values shrink it. (10, 10, 50, 50)
        /// with dx 2 and dy -3 becomes (8, 13, 52, 47).
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="InflateRect", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool InflateRect(ref TRect lprc, int dx, int dy);

        /// <summary>
        /// uFlags says whether uPosition is a position or command id and what kind of item
        /// lpNewItem describes.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="InsertMenu", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool InsertMenu([HMENU] uint hMenu, uint uPosition, uint uFlags, uint uIDNewItem, string lpNewItem);

        /// <summary>
        /// The bool argument true makes the uint a position. The structure's size and mask members
        /// must be set first.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="InsertMenuItem", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool InsertMenuItem([HMENU] uint p1, uint p2, LongBool p3, [In] ref tagMENUITEMINFO p4);

        /// <summary>
        /// With no overlap the result is false and the destination is empty.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="IntersectRect", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool IntersectRect(out TRect lprcDst, [In] ref TRect lprcSrc1, [In] ref TRect lprcSrc2);

        /// <summary>
        /// Same as above with the second rectangle given as a raw pointer.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="IntersectRect", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool IntersectRect(out TRect lprcDst, [In] ref TRect lprcSrc1, IntPtr lprcSrc2);

        /// <summary>
        /// Adds the rectangle to the window's update region; bErase asks for the background to be
        /// erased when painting.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="InvalidateRect", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool InvalidateRect([HWND] uint hWnd, [In] ref TRect lpRect, LongBool bErase);

        /// <summary>
        /// IntPtr.Zero invalidates the whole client area.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="InvalidateRect", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool InvalidateRect([HWND] uint hWnd, IntPtr lpRect, LongBool bErase);

        /// <summary>
        /// True for any descendant, not only direct children.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="IsChild", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool IsChild([HWND] uint hWndParent, [HWND] uint hWnd);

        /// <summary>
        /// A true result means the message was handled as dialog navigation and must not go on to
        /// TranslateMessage or DispatchMessage.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="IsDialogMessage", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool IsDialogMessage([HWND] uint hDlg, [In] ref tagMSG lpMsg);

        /// <summary>
        /// True when the window is minimized.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="IsIconic", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool IsIconic([HWND] uint hWnd);

        /// <summary>
        /// Only says the handle names a window now; a handle may be reused later.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="IsWindow", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool IsWindow([HWND] uint hWnd);

        /// <summary>
        /// Reports whether the window accepts mouse and keyboard input.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="IsWindowEnabled", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool IsWindowEnabled([HWND] uint hWnd);

        /// <summary>
        /// Checks the visible style of the window and its parents, not whether it is covered.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="IsWindowVisible", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool IsWindowVisible([HWND] uint hWnd);

        /// <summary>
        /// True when the window is maximized.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="IsZoomed", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool IsZoomed([HWND] uint hWnd);

        /// <summary>
        /// hWnd and uIDEvent must match those given to SetTimer.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="KillTimer", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool KillTimer([HWND] uint hWnd, uint uIDEvent);

        /// <summary>
        /// lpBitmapID is an integer resource id; hInstance 0 selects the system's predefined
        /// bitmaps.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="LoadBitmap", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HBITMAP]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint LoadBitmap([HINST] int hInstance, int lpBitmapID);

        /// <summary>
        /// hInstance 0 with a system id such as 32512 loads a shared system cursor, which is not
        /// destroyed.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="LoadCursor", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HICON]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint LoadCursor([HINST] int hInstance, int lpCursorId);

        /// <summary>
        /// Loads an icon by resource name.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="LoadIcon", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HICON]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint LoadIcon([HINST] int hInstance, string lpIconName);

        /// <summary>
        /// Loads an icon by integer id; hInstance 0 selects system icons.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="LoadIcon", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HICON]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint LoadIcon([HINST] int hInstance, int lpIconId);

        /// <summary>
        /// ImageType is 0 for a bitmap, 1 for an icon and 2 for a cursor. X and Y of 0 take the
        /// size chosen by Flags. Unlike most loaders here, the handle comes back as int.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="LoadImage", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int LoadImage([HINST] int hInst, string ImageName, uint ImageType, int X, int Y, uint Flags);

        /// <summary>
        /// The same call with an integer resource id in place of a name.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="LoadImage", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int LoadImage([HINST] int hInst, int ImageName, uint ImageType, int X, int Y, uint Flags);

        /// <summary>
        /// pwszKLID is the layout id as eight hexadecimal digits, such as "00000409". The result is
        /// the layout handle, or 0 on failure.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="LoadKeyboardLayout", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HKL]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint LoadKeyboardLayout(string pwszKLID, uint Flags);

        /// <summary>
        /// uMapType 0 turns a virtual key into a scan code, and 2 turns it into an unshifted
        /// character.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="MapVirtualKey", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint MapVirtualKey(uint uCode, uint uMapType);

        /// <summary>
        /// The rectangle is treated as two points, so cPoints is 2. The result packs the horizontal
        /// shift in its low word and the vertical in its high word, and a window of 0 means screen
        /// coordinates.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="MapWindowPoints", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int MapWindowPoints([HWND] uint hWndFrom, [HWND] uint hWndTo, ref TRect lpPoints, uint cPoints);

        /// <summary>
        /// For a single point cPoints is 1.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="MapWindowPoints", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int MapWindowPoints([HWND] uint hWndFrom, [HWND] uint hWndTo, ref TPoint lpPoints, uint cPoints);

        /// <summary>
        /// The owner window is disabled while the box shows. The result is the button pressed, 1
        /// for OK or 2 for Cancel, or 0 on failure.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="MessageBox", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int MessageBox([HWND] uint hWnd, string lpText, string lpCaption, uint uType);

        /// <summary>
        /// Moves the rectangle in place by dx and dy.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="OffsetRect", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool OffsetRect(ref TRect lprc, int dx, int dy);

        /// <summary>
        /// Does not wait: the result is false when no message matches. wRemoveMsg 1 takes the
        /// message off the queue and 0 leaves it. Filters 0 and 0 accept every message, and hWnd 0
        /// any window of the thread.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="PeekMessage", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool PeekMessage(out tagMSG lpMsg, [HWND] uint hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

        /// <summary>
        /// Queues the message and returns at once; the result says only whether it was queued.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="PostMessage", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool PostMessage([HWND] uint hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Posts WM_QUIT with the exit code; the message loop ends when it takes that message from
        /// the queue.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="PostQuitMessage", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new void PostQuitMessage(int nExitCode);

        /// <summary>
        /// flags say whether to invalidate, validate, erase or paint at once, for the given
        /// rectangle.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="RedrawWindow", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool RedrawWindow([HWND] uint hWnd, [In] ref TRect lprcUpdate, [HRGN] uint hrgnUpdate, uint flags);

        /// <summary>
        /// IntPtr.Zero with region 0 applies the flags to the whole window.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="RedrawWindow", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool RedrawWindow([HWND] uint hWnd, IntPtr lprcUpdate, [HRGN] uint hrgnUpdate, uint flags);

        /// <summary>
        /// Returns the class atom, or 0 on failure, for example when the class already exists for
        /// that instance.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="RegisterClass", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new ushort RegisterClass([In] ref tagWNDCLASS lpWndClass);

        /// <summary>
        /// The same string gives the same id in every process, so windows can agree on a message
        /// without a shared constant. The result is 0 on failure; HwndMSWheel relies on this.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="RegisterWindowMessage", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// Ends mouse capture held by the calling thread.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="ReleaseCapture", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool ReleaseCapture();

        /// <summary>
        /// Returns 1 when the DC was released and 0 otherwise, for example for DCs that DeleteDC
        /// owns.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="ReleaseDC", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int ReleaseDC([HWND] uint hWnd, [HDC] uint hDC);

        /// <summary>
        /// Detaches an item without destroying its submenu, so the submenu can be reused.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="RemoveMenu", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool RemoveMenu([HMENU] uint hMenu, uint uPosition, uint uFlags);

        /// <summary>
        /// Converts the point in place from screen to client coordinates.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="ScreenToClient", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool ScreenToClient([HWND] uint hWnd, ref TPoint lpPoint);

        /// <summary>
        /// IntPtr.Zero for both rectangles scrolls the whole client area; the part uncovered is
        /// invalidated for repainting.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="ScrollWindow", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool ScrollWindow([HWND] uint hWnd, int XAmount, int YAmount, IntPtr Rect, IntPtr ClipRect);

        /// <summary>
        /// Waits until the target window has processed the message and returns its result; for a
        /// window on another thread it blocks until that thread handles it.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SendMessage", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int SendMessage([HWND] uint hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Returns the previously active window.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetActiveWindow", SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SetActiveWindow([HWND] uint hWnd);

        /// <summary>
        /// Returns the window that held capture before, or 0.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetCapture", SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SetCapture([HWND] uint hWnd);

        /// <summary>
        /// Changes class data for every window of the class, not one window.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetClassLong", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SetClassLong([HWND] uint hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Returns the previous cursor; 0 removes the cursor from the screen.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetCursor", SetLastError=true)]
        [return: HICON]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SetCursor([HICON] uint hCursor);

        /// <summary>
        /// X and Y are screen coordinates.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetCursorPos", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SetCursorPos(int X, int Y);

        /// <summary>
        /// Returns the window that had focus before, or 0 if hWnd is not valid.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetFocus", SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SetFocus([HWND] uint hWnd);

        /// <summary>
        /// The system may refuse to change the foreground window, in which case the result is
        /// false.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetForegroundWindow", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SetForegroundWindow([HWND] uint hWnd);

        /// <summary>
        /// Returns a C# bool, marshaled as a four-byte BOOL, and takes the window as int. The
        /// window needs the layered extended style. dwFlags 1 uses crKey, a COLORREF from RGB, as
        /// the transparent color, and 2 applies bAlpha, where 0 is fully clear and 255 opaque.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetLayeredWindowAttributes", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new bool SetLayeredWindowAttributes(int Hwnd, uint crKey, byte bAlpha, uint dwFlags);

        /// <summary>
        /// After changing a visible menu bar, DrawMenuBar is not needed here because SetMenu
        /// redraws; menu 0 removes the bar.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetMenu", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SetMenu([HWND] uint hWnd, [HMENU] uint hMenu);

        /// <summary>
        /// The bool argument true makes the uint a position. The structure's size and mask members
        /// must be set.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetMenuItemInfo", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SetMenuItemInfo([HMENU] uint p1, uint p2, LongBool p3, [In] ref tagMENUITEMINFO p4);

        /// <summary>
        /// Returns the previous parent, or 0 on failure.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetParent", SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SetParent([HWND] uint hWndChild, [HWND] uint hWndNewParent);

        /// <summary>
        /// Fills the rectangle with the four coordinates.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetRect", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SetRect(out TRect lprc, int xLeft, int yTop, int xRight, int yBottom);

        /// <summary>
        /// Returns the current thumb position after the change.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetScrollInfo", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int SetScrollInfo([HWND] uint hWnd, int BarFlag, [In] ref tagSCROLLINFO ScrollInfo, LongBool Redraw);

        /// <summary>
        /// Returns the previous position.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetScrollPos", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int SetScrollPos([HWND] uint hWnd, int nBar, int nPos, LongBool bRedraw);

        /// <summary>
        /// The delegate, if given, is called from the message loop for as long as the timer runs,
        /// so it must stay reachable until KillTimer. With a null delegate the window gets WM_TIMER
        /// carrying nIDEvent. With hWnd 0 the result is a new id, and it is 0 on failure.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetTimer", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SetTimer([HWND] uint hWnd, uint nIDEvent, uint uElapse, TFNTimerProc lpTimerFunc);

        /// <summary>
        /// Sets values such as the style or control id through the GWL_ indexes and returns the
        /// previous value.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetWindowLong", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new int SetWindowLong([HWND] uint hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Installs a window procedure delegate with GWL_WNDPROC and returns the previous one as a
        /// raw address for CallWindowProc. The delegate must stay reachable while installed.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetWindowLong", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new IntPtr SetWindowLong([HWND] uint hWnd, int nIndex, TFNWndProc dwNewLong);

        /// <summary>
        /// Restores a placement from GetWindowPlacement, including the normal position for a
        /// minimized or maximized window.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetWindowPlacement", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SetWindowPlacement([HWND] uint hWnd, [In] ref tagWINDOWPLACEMENT WindowPlacement);

        /// <summary>
        /// SWP_NOSIZE, SWP_NOMOVE and SWP_NOZORDER make the call ignore cx and cy, X and Y, and
        /// hWndInsertAfter. SWP_NOSIZE | SWP_NOZORDER = 5 only moves the window to (X, Y).
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetWindowPos", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SetWindowPos([HWND] uint hWnd, [HWND] uint hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        /// <summary>
        /// Changes the caption of a window, or the text of a control.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetWindowText", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SetWindowText([HWND] uint hWnd, string lpString);

        /// <summary>
        /// With hmod 0 and dwThreadId from GetCurrentThreadId the hook covers only the calling
        /// thread. The delegate must stay reachable until UnhookWindowsHookEx. The result is 0 on
        /// failure.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetWindowsHookEx", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HHOOK]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SetWindowsHookEx(int idHook, TFNHookProc lpfn, [HINST] int hmod, uint dwThreadId);

        /// <summary>
        /// The same call for hook delegates whose lParam carries a message pointer, such as those
        /// for WH_GETMESSAGE or WH_MSGFILTER.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetWindowsHookEx", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HHOOK]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint SetWindowsHookEx(int idHook, TFNMsgHookProc lpfn, [HINST] int hmod, uint dwThreadId);

        /// <summary>
        /// Shows or hides every popup owned by hWnd.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="ShowOwnedPopups", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool ShowOwnedPopups([HWND] uint hWnd, LongBool fShow);

        /// <summary>
        /// The result says whether the window was visible before, not whether the call succeeded.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="ShowWindow", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool ShowWindow([HWND] uint hWnd, int nCmdShow);

        /// <summary>
        /// dwTime is the length of the animation in milliseconds; dwFlags choose the effect and
        /// whether it shows or hides.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="AnimateWindow", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool AnimateWindow([HWND] uint hWnd, uint dwTime, uint dwFlags);

        /// <summary>
        /// The overloads differ only in how pvParam is passed, chosen by what uiAction reads or
        /// writes. This one passes a raw pointer; fWinIni 0 fits queries.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SystemParametersInfo", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SystemParametersInfo(uint uiAction, uint uiParam, IntPtr pvParam, uint fWinIni);

        /// <summary>
        /// For actions that read or write a rectangle, such as the work area.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SystemParametersInfo", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref TRect pvParam, uint fWinIni);

        /// <summary>
        /// For actions that read or write a font, such as the icon title font.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SystemParametersInfo", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref tagLOGFONT pvParam, uint fWinIni);

        /// <summary>
        /// For the animation settings; the structure's size member, and uiParam, must equal its
        /// size.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SystemParametersInfo", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref tagANIMATIONINFO pvParam, uint fWinIni);

        /// <summary>
        /// For actions that return an integer, such as the wheel scroll-line count.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SystemParametersInfo", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref int pvParam, uint fWinIni);

        /// <summary>
        /// The structure's size, flags and window must be set. The leave notification is sent once,
        /// so tracking has to be asked for again after each one.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="TrackMouseEvent", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool TrackMouseEvent(ref tagTRACKMOUSEEVENT EventTrack);

        /// <summary>
        /// nReserved must be 0, and prcRect is ignored, so IntPtr.Zero fits. The menu's choice is
        /// sent to hWnd as WM_COMMAND unless flags ask for the command id as the result.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="TrackPopupMenu", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool TrackPopupMenu([HMENU] uint hMenu, uint uFlags, int x, int y, int nReserved, [HWND] uint hWnd, IntPtr prcRect);

        /// <summary>
        /// When this returns true the message was a system-menu shortcut for an MDI child and needs
        /// no further processing.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="TranslateMDISysAccel", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool TranslateMDISysAccel([HWND] uint hWndClient, [In] ref tagMSG lpMsg);

        /// <summary>
        /// Generates character messages from key messages; DispatchMessage comes after.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="TranslateMessage", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool TranslateMessage([In] ref tagMSG lpMsg);

        /// <summary>
        /// Removes a hook from SetWindowsHookEx; after this its delegate may be released.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="UnhookWindowsHookEx", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool UnhookWindowsHookEx([HHOOK] uint hhk);

        /// <summary>
        /// Fails while windows of the class still exist.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="UnregisterClass", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool UnregisterClass(string lpClassName, [HINST] int hInstance);

        /// <summary>
        /// Sends WM_PAINT at once if the update region is not empty, without waiting for the queue.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="UpdateWindow", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool UpdateWindow([HWND] uint hWnd);

        /// <summary>
        /// Blocks until a new message is in the calling thread's queue.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="WaitMessage", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new LongBool WaitMessage();

        /// <summary>
        /// The point is passed by value, as two ints. The result is 0 when no window is at the
        /// point.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="WindowFromPoint", SetLastError=true)]
        [return: HWND]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        internal extern static new uint WindowFromPoint(TPoint Point);

        // Constants are int like the untyped Pascal ones, so they fit case labels over int and
        // uint alike; only values above int.MaxValue are uint.
        internal const int BF_ADJUST = 0x2000;
        /// <summary>
        /// Brush styles for the logical brush structure used by CreateBrushIndirect.
        /// </summary>
        internal const int BS_SOLID = 0;
        internal const int BS_NULL = 1;
        internal const int BS_HATCHED = 2;
        internal const int BS_PATTERN = 3;
        /// <summary>
        /// Combo box styles for the dwStyle of CreateWindowEx.
        /// </summary>
        internal const int CBS_AUTOHSCROLL = 0x40;
        internal const int CBS_HASSTRINGS = 0x200;
        /// <summary>
        /// Font precision values for the logical font structure.
        /// </summary>
        internal const int CLIP_DEFAULT_PRECIS = 0;
        /// <summary>
        /// Class styles that redraw the whole window after a vertical or horizontal resize;
        /// together they give 3.
        /// </summary>
        internal const int CS_VREDRAW = 1;
        internal const int CS_HREDRAW = 2;
        /// <summary>
        /// Pitch values for the logical font structure.
        /// </summary>
        internal const int DEFAULT_PITCH = 0;
        internal const int FIXED_PITCH = 1;
        internal const int VARIABLE_PITCH = 2;
        /// <summary>
        /// Type and state values for DrawFrameControl; state flags combine with OR.
        /// </summary>
        internal const int DFC_SCROLL = 3;
        internal const int DFCS_SCROLLCOMBOBOX = 5;
        internal const int DFCS_FLAT = 0x4000;
        /// <summary>
        /// Negative indexes for GetWindowLong and SetWindowLong; GWL_WNDPROC pairs with the
        /// delegate overload of SetWindowLong.
        /// </summary>
        internal const int GWL_WNDPROC = -4;
        internal const int GWL_ID = -12;
        internal const int GWL_STYLE = -16;
        /// <summary>
        /// Commands for GetWindow and GetNextWindow. Non-negative int constants convert implicitly
        /// to the uint uCmd.
        /// </summary>
        internal const int GW_HWNDNEXT = 2;
        internal const int GW_OWNER = 4;
        internal const int GW_CHILD = 5;
        /// <summary>
        /// A hook's nCode of HC_ACTION means the event is to be handled; negative codes go straight
        /// to CallNextHookEx.
        /// </summary>
        internal const int HC_ACTION = 0;
        /// <summary>
        /// Hit-test results for the non-client hit-test message; answering HTCAPTION lets a drag in
        /// the client area move the window.
        /// </summary>
        internal const int HTCLIENT = 1;
        internal const int HTCAPTION = 2;
        /// <summary>
        /// Output precision values for the logical font structure; OUT_TT_ONLY_PRECIS limits
        /// matching to TrueType fonts.
        /// </summary>
        internal const int OUT_DEFAULT_PRECIS = 0;
        internal const int OUT_TT_ONLY_PRECIS = 7;
        /// <summary>
        /// Error mode flag for SetErrorMode that suppresses the system's file-not-found box.
        /// </summary>
        internal const int SEM_NOOPENFILEERRORBOX = 0x8000;
        /// <summary>
        /// Indexes for GetSystemMetrics.
        /// </summary>
        internal const int SM_CXHTHUMB = 10;
        internal const int SM_CXICON = 11;
        internal const int SM_CYICON = 12;
        internal const int SM_CXHSCROLL = 21;
        /// <summary>
        /// Flags for SetWindowPos; all three together give 7.
        /// </summary>
        internal const int SWP_NOSIZE = 1;
        internal const int SWP_NOMOVE = 2;
        internal const int SWP_NOZORDER = 4;
        /// <summary>
        /// Index for GetStockObject.
        /// </summary>
        internal const int SYSTEM_FONT = 13;
        /// <summary>
        /// Compared with the platform id that GetVersionEx reports.
        /// </summary>
        internal const int VER_PLATFORM_WIN32_WINDOWS = 1;
        /// <summary>
        /// Virtual key codes for GetKeyState and key messages.
        /// </summary>
        internal const int VK_RETURN = 0x0D;
        internal const int VK_MENU = 0x12;
        internal const int VK_ESCAPE = 0x1B;
        internal const int VK_LEFT = 0x25;
        internal const int VK_RIGHT = 0x27;
        internal const int VK_DOWN = 0x28;
        /// <summary>
        /// Hook kinds for SetWindowsHookEx; WH_MSGFILTER is negative, which fits the int idHook.
        /// </summary>
        internal const int WH_MSGFILTER = -1;
        internal const int WH_GETMESSAGE = 3;
        /// <summary>
        /// These take their values from the Messages class so both names always agree.
        /// </summary>
        internal const int WM_SYSCOLORCHANGE = Messages.WM_SYSCOLORCHANGE;
        internal const int WM_CONTEXTMENU = Messages.WM_CONTEXTMENU;
        internal const int WM_KEYDOWN = Messages.WM_KEYDOWN;
        internal const int WM_KEYUP = Messages.WM_KEYUP;
        internal const int WM_CHAR = Messages.WM_CHAR;
        internal const int WM_SYSKEYDOWN = Messages.WM_SYSKEYDOWN;
        internal const int WM_SYSKEYUP = Messages.WM_SYSKEYUP;
        internal const int WM_LBUTTONDOWN = Messages.WM_LBUTTONDOWN;
        internal const int WM_LBUTTONUP = Messages.WM_LBUTTONUP;
        internal const int WM_LBUTTONDBLCLK = Messages.WM_LBUTTONDBLCLK;
        /// <summary>
        /// Extended window styles for the dwExStyle of CreateWindowEx.
        /// </summary>
        internal const int WS_EX_TOOLWINDOW = 0x80;
        internal const int WS_EX_CLIENTEDGE = 0x200;
        /// <summary>
        /// Window styles for dwStyle. WS_CHILD | WS_BORDER | WS_VSCROLL is 0x40A00000. WS_POPUP |
        /// WS_BORDER stays uint, 0x80800000, since the positive int constant converts to uint.
        /// </summary>
        internal const int WS_VSCROLL = 0x200000;
        internal const int WS_BORDER = 0x800000;
        internal const int WS_CHILD = 0x40000000;
        internal const uint WS_POPUP = 0x80000000u;

        /// <summary>
        /// Type initializer that ties this unit's setup to the units it depends on.
        /// </summary>
        static Windows()
        {
            // RunClassConstructor runs a type's static constructor if it has not yet run, and does
            // nothing otherwise, so the System unit is initialized first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            // Forces the Types unit's initialization next, before this unit's own.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
            // Runs last, after both other units are initialized.
            InitializeUnit();
        }

        /// <summary>
        /// Packs three bytes into a COLORREF with red in the low byte, green next and blue above:
        /// RGB(0x12, 0x34, 0x56) gives 0x00563412. The top byte is always 0.
        /// </summary>
        internal static uint RGB(byte r, byte g, byte b)
        {
            // Each channel is a byte, so the largest shift leaves at most 24 bits and the
            // unchecked block never changes a value.
            var Result = unchecked(r | ((uint)(g) << 8) | ((uint)(b) << 16));
            return Result;
        }

        /// <summary>
        /// Works like the Win32 CreateWindow macro, calling CreateWindowEx with no extended style.
        /// </summary>
        [return: HWND]
        internal static uint CreateWindow(string lpClassName, string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [HWND] uint hWndParent, [HMENU] uint hMenu, [HINST] int hInstance, IntPtr lpParam)
        {
            // lpParam is IntPtr, so this binds to the IntPtr overload of CreateWindowEx.
            var Result = CreateWindowEx(0, lpClassName, lpWindowName, dwStyle, X, Y, nWidth, nHeight, hWndParent, hMenu, hInstance, lpParam);
            return Result;
        }

        /// <summary>
        /// Probes a wheel-support helper window and fills all five ref arguments, whatever they
        /// held before. The three message ids are registered even when no window is found, so
        /// callers always receive them. It returns the helper window, or 0.
        /// </summary>
        [return: HWND]
        internal static uint HwndMSWheel(ref uint puiMsh_MsgMouseWheel, ref uint puiMsh_Msg3DSupport, ref uint puiMsh_MsgScrollLines, ref LongBool pf3DSupport, ref int piScrollLines)
        {
            // Looks for the helper window by the class and title given; 0 means none is running.
            var Result = FindWindow("MouseZ", "Magellan MSWHEEL");
            // RegisterWindowMessage returns the same id for the same string in every process, so
            // these ids match the ones the helper window uses; 0 means registration failed.
            puiMsh_MsgMouseWheel = RegisterWindowMessage("MSWHEEL_ROLLMSG");
            puiMsh_Msg3DSupport = RegisterWindowMessage("MSH_WHEELSUPPORT_MSG");
            puiMsh_MsgScrollLines = RegisterWindowMessage("MSH_SCROLL_LINES_MSG");
            // Asks the helper only when both the message id and the window exist.
            if ((puiMsh_Msg3DSupport != 0) && (Result != 0))
            {
                // The cast makes -1 when the helper answers nonzero and 0 otherwise, so
                // pf3DSupport holds all bits set for true.
                pf3DSupport = (LongBool)(-((SendMessage(Result, puiMsh_Msg3DSupport, 0, 0) != 0)?1:0));
            }
            else
            {
                // Without the helper or message, 3D support is reported as false.
                pf3DSupport = (LongBool)(0);
            }
            // The same guard for the scroll-line query.
            if ((puiMsh_MsgScrollLines != 0) && (Result != 0))
            {
                // The helper's answer becomes the scroll line count as sent.
                piScrollLines = SendMessage(Result, puiMsh_MsgScrollLines, 0, 0);
            }
            else
            {
                // Without the helper, 3 lines per wheel step is reported.
                piScrollLines = 3;
            }
            return Result;
        }

        /// <summary>
        /// Called once from the static constructor; it has no statements, so this unit adds no
        /// setup of its own.
        /// </summary>
        internal static void InitializeUnit()
        {
        }

        /// <summary>
        /// A catalogue of alias names: each field's name is an alias and its type the C# type that
        /// stands for it, so one type serves several names. Nothing in this class is read by the
        /// code here.
        /// </summary>
        private sealed class TypeAliases
        {
            // Alias-declarations
            private LongBool BOOL;
            /// <summary>
            /// Pointer-like aliases map to IntPtr, the same type the bindings use for raw pointers
            /// and procedure addresses.
            /// </summary>
            private IntPtr PSID;
            private IntPtr PSECURITY_DESCRIPTOR;
            private IntPtr FARPROC;
            private IntPtr TFarProc;
            private IntPtr PROC_22;
            /// <summary>
            /// A field may share its type's name in C#. TPoint, tagPoint, _POINTL and TPointL all
            /// map to TPoint.
            /// </summary>
            private TPoint TPoint;
            private TRect TRect;
            private TSize TSize;
            private TPoint tagPoint;
            private TPoint _POINTL;
            private TPoint TPointL;
            private TSize tagSIZE;
            private TSize SIZE;
            private _FILETIME _FILETIME;
            private _FILETIME TFileTime;
            private _FILETIME FILETIME;
            private TFNThreadStartRoutine TFNThreadStartRoutine;
            private _STARTUPINFO _STARTUPINFO;
            private _STARTUPINFO TStartupInfo;
            private _STARTUPINFO STARTUPINFO;
            private IntPtr ENUMRESTYPEPROC;
            private IntPtr ENUMRESNAMEPROC;
            private IntPtr ENUMRESLANGPROC;
            private _OSVERSIONINFO _OSVERSIONINFO;
            private _OSVERSIONINFO TOSVersionInfo;
            private _OSVERSIONINFO OSVERSIONINFO;
            private IntPtr TWinTrustSubject;
            private tagBITMAP tagBITMAP;
            private tagBITMAP TBitmap;
            private tagBITMAP BITMAP;
            private tagRGBQUAD tagRGBQUAD;
            private tagRGBQUAD TRGBQuad;
            private tagRGBQUAD RGBQUAD;
            private tagBITMAPINFOHEADER tagBITMAPINFOHEADER;
            private tagBITMAPINFOHEADER TBitmapInfoHeader;
            private tagBITMAPINFOHEADER BITMAPINFOHEADER;
            private tagBITMAPINFO tagBITMAPINFO;
            private tagBITMAPINFO TBitmapInfo;
            private tagBITMAPINFO BITMAPINFO;
            private tagMETAFILEPICT tagMETAFILEPICT;
            private tagMETAFILEPICT TMetafilePict;
            private tagMETAFILEPICT METAFILEPICT;
            private tagENHMETAHEADER tagENHMETAHEADER;
            private tagENHMETAHEADER TEnhMetaHeader;
            private tagENHMETAHEADER ENHMETAHEADER;
            private tagTEXTMETRIC tagTEXTMETRIC;
            private tagTEXTMETRIC TTextMetric;
            private tagTEXTMETRIC TEXTMETRIC;
            private tagLOGBRUSH tagLOGBRUSH;
            private tagLOGBRUSH TLogBrush;
            private tagLOGBRUSH LOGBRUSH;
            /// <summary>
            /// TPattern maps to the same logical brush structure as TLogBrush.
            /// </summary>
            private tagLOGBRUSH TPattern;
            private tagLOGPEN tagLOGPEN;
            private tagLOGPEN TLogPen;
            private tagLOGPEN LOGPEN;
            private tagEXTLOGPEN tagEXTLOGPEN;
            private tagEXTLOGPEN TExtLogPen;
            private tagEXTLOGPEN EXTLOGPEN;
            private TMaxLogPalette TMaxLogPalette;
            private tagLOGFONT tagLOGFONT;
            private tagLOGFONT TLogFont;
            private tagLOGFONT LOGFONT;
            private _devicemode _devicemode;
            private _devicemode TDeviceMode;
            private _devicemode DEVMODE;
            private _devicemode TDevMode;
            private TFNOldFontEnumProc TFNOldFontEnumProc;
            /// <summary>
            /// TFNFontEnumProc maps to the same delegate type as TFNOldFontEnumProc, the callback
            /// type that EnumFonts and EnumFontFamiliesEx take.
            /// </summary>
            private TFNOldFontEnumProc TFNFontEnumProc;
            private _TRIVERTEX _TRIVERTEX;
            private _TRIVERTEX TTriVertex;
            private _TRIVERTEX TRIVERTEX;
            private _GRADIENT_RECT _GRADIENT_RECT;
            private _GRADIENT_RECT TGradientRect;
            private _GRADIENT_RECT GRADIENT_RECT;
            private tagDIBSECTION tagDIBSECTION;
            private tagDIBSECTION TDIBSection;
            private tagDIBSECTION DIBSECTION;
            private TFNAbortProc TFNAbortProc;
            private _DOCINFO _DOCINFO;
            private _DOCINFO TDocInfo;
            private _DOCINFO DOCINFO;
            private TFNWndProc TFNWndProc;
            private TFNTimerProc TFNTimerProc;
            private TFNWndEnumProc TFNWndEnumProc;
            private TFNHookProc TFNHookProc;
            private TFNMsgHookProc TFNMsgHookProc;
            private tagCREATESTRUCT tagCREATESTRUCT;
            private tagCREATESTRUCT TCreateStruct;
            private tagCREATESTRUCT CREATESTRUCT;
            /// <summary>
            /// TKeyboardState maps to byte[], the array GetKeyboardState fills with 256 entries.
            /// </summary>
            private byte[] TKeyboardState;
            private tagWNDCLASS tagWNDCLASS;
            private tagWNDCLASS TWndClass;
            private tagWNDCLASS WNDCLASS;
            private tagMSG tagMSG;
            private tagMSG TMsg;
            private tagMSG MSG;
            private tagMINMAXINFO tagMINMAXINFO;
            private tagMINMAXINFO TMinMaxInfo;
            private tagMINMAXINFO MINMAXINFO;
            private tagWINDOWPOS tagWINDOWPOS;
            private tagWINDOWPOS TWindowPos;
            private tagWINDOWPOS WINDOWPOS;
            private tagNCCALCSIZE_PARAMS tagNCCALCSIZE_PARAMS;
            private tagNCCALCSIZE_PARAMS TNCCalcSizeParams;
            private tagNCCALCSIZE_PARAMS NCCALCSIZE_PARAMS;
            private tagTRACKMOUSEEVENT tagTRACKMOUSEEVENT;
            private tagTRACKMOUSEEVENT TTrackMouseEvent;
            private tagACCEL tagACCEL;
            private tagACCEL TAccel;
            private tagACCEL ACCEL;
            private tagPAINTSTRUCT tagPAINTSTRUCT;
            private tagPAINTSTRUCT TPaintStruct;
            private tagPAINTSTRUCT PAINTSTRUCT;
            private tagWINDOWPLACEMENT tagWINDOWPLACEMENT;
            private tagWINDOWPLACEMENT TWindowPlacement;
            private tagWINDOWPLACEMENT WINDOWPLACEMENT;
            private tagNMHDR tagNMHDR;
            private tagNMHDR TNMHdr;
            private tagNMHDR NMHDR;
            private TOwnerDrawState TOwnerDrawState;
            private tagMEASUREITEMSTRUCT tagMEASUREITEMSTRUCT;
            private tagMEASUREITEMSTRUCT TMeasureItemStruct;
            private tagMEASUREITEMSTRUCT MEASUREITEMSTRUCT;
            private tagDRAWITEMSTRUCT tagDRAWITEMSTRUCT;
            private tagDRAWITEMSTRUCT TDrawItemStruct;
            private tagDRAWITEMSTRUCT DRAWITEMSTRUCT;
            private tagDELETEITEMSTRUCT tagDELETEITEMSTRUCT;
            private tagDELETEITEMSTRUCT TDeleteItemStruct;
            private tagDELETEITEMSTRUCT DELETEITEMSTRUCT;
            private tagCOMPAREITEMSTRUCT tagCOMPAREITEMSTRUCT;
            private tagCOMPAREITEMSTRUCT TCompareItemStruct;
            private tagCOMPAREITEMSTRUCT COMPAREITEMSTRUCT;
            /// <summary>
            /// A device notification handle is kept as IntPtr, like other pointer-sized values.
            /// </summary>
            private IntPtr HDEVNOTIFY;
            private TWndClassInfo TWndClassInfo;
            private tagCLIENTCREATESTRUCT tagCLIENTCREATESTRUCT;
            private tagCLIENTCREATESTRUCT TClientCreateStruct;
            private tagCLIENTCREATESTRUCT CLIENTCREATESTRUCT;
            private tagMENUITEMINFO tagMENUITEMINFO;
            private tagMENUITEMINFO TMenuItemInfo;
            private tagMENUITEMINFO MENUITEMINFO;
            private tagHELPINFO tagHELPINFO;
            private tagHELPINFO THelpInfo;
            private tagHELPINFO HELPINFO;
            private tagSCROLLINFO tagSCROLLINFO;
            private tagSCROLLINFO TScrollInfo;
            private tagSCROLLINFO SCROLLINFO;
            private tagMDICREATESTRUCT tagMDICREATESTRUCT;
            private tagMDICREATESTRUCT TMDICreateStruct;
            private tagMDICREATESTRUCT MDICREATESTRUCT;
            private tagNONCLIENTMETRICS tagNONCLIENTMETRICS;
            private tagNONCLIENTMETRICS TNonClientMetrics;
            private tagNONCLIENTMETRICS NONCLIENTMETRICS;
            private tagANIMATIONINFO tagANIMATIONINFO;
            private tagANIMATIONINFO TAnimationInfo;
            private tagANIMATIONINFO ANIMATIONINFO;
            private _cpinfo _cpinfo;
            private _cpinfo TCPInfo;
            private _cpinfo CPINFO;
            private _SMALL_RECT _SMALL_RECT;
            private _SMALL_RECT TSmallRect;
            private _SMALL_RECT SMALL_RECT;
            private tagVS_FIXEDFILEINFO tagVS_FIXEDFILEINFO;
            private tagVS_FIXEDFILEINFO TVSFixedFileInfo;
            private tagVS_FIXEDFILEINFO VS_FIXEDFILEINFO;
        }
    }
}
