/*
 * Wraps the USER32 multi-monitor functions and gives single-screen answers when they are missing.
 * MMAvailable looks once for a MonitorFromWindow export in the loaded USER32 module and caches the
 * answer in two static flags. Each wrapper then either calls the native import or works out a
 * result from screen metrics. In the fallback path every monitor query returns the same fixed
 * handle value, GetMonitorInfo accepts only that value, and EnumDisplayMonitors calls its callback
 * at most once with it. MonitorFromWindow turns a window into a rectangle and passes it to
 * MonitorFromRect.
 */
namespace Elrevia.Vcl.Units
{
    using System;
    using System.Runtime.InteropServices;

    internal sealed class MultiMon
    {
        #region _GetSystemMetrics

        /// <summary>
        /// The wrappers below call these raw imports only after MMAvailable has returned true.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "GetSystemMetrics", CharSet = CharSet.Ansi, SetLastError = true)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        internal static extern int _GetSystemMetrics(int nIndex);

        #endregion

        #region _MonitorFromWindow

        [DllImport("USER32.DLL", EntryPoint = "MonitorFromWindow", CharSet = CharSet.Ansi, SetLastError = true)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        [return: HMONITOR()]
        internal static extern int _MonitorFromWindow([HWND()] uint hWnd, uint dwFlags);

        #endregion

        #region _MonitorFromRect

        [DllImport("USER32.DLL", EntryPoint = "MonitorFromRect", CharSet = CharSet.Ansi, SetLastError = true)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        [return: HMONITOR()]
        internal static extern int _MonitorFromRect([In() ] ref TRect lprcScreenCoords, uint dwFlags);

        #endregion

        #region _MonitorFromPoint

        [DllImport("USER32.DLL", EntryPoint = "MonitorFromPoint", CharSet = CharSet.Ansi, SetLastError = true)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        [return: HMONITOR()]
        internal static extern int _MonitorFromPoint(TPoint ptScreenCoords, uint dwFlags);

        #endregion

        #region _GetMonitorInfo

        [DllImport("USER32.DLL", EntryPoint = "GetMonitorInfo", CharSet = CharSet.Auto, SetLastError = true)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        internal static extern bool _GetMonitorInfo([HMONITOR()] int hMonitor, ref tagMONITORINFO lpMonitorInfo);

        #endregion

        #region _EnumDisplayMonitors

        /// <summary>
        /// lprcIntersect is a raw pointer so that IntPtr.Zero can mean no caller rectangle, which
        /// is how the fallback below reads it.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "EnumDisplayMonitors", CharSet = CharSet.Ansi, SetLastError = true)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        internal static extern bool _EnumDisplayMonitors([HDC()] uint hdc, IntPtr lprcIntersect, TMonitorEnumProc lpfnEnumProc, int lData);

        #endregion

        static MultiMon()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            Initialize();
        }

        /// <summary>
        /// The cached probe result; it only has meaning once _MMAvailableChecked is true.
        /// </summary>
        internal static bool _MMAvailable;

        /// <summary>
        /// When this is true, MMAvailable returns the cached flag and does not probe again.
        /// </summary>
        internal static bool _MMAvailableChecked;

        internal static void CheckMMAvailability()
        {
            int Handle = 0;

            // GetModuleHandle finds only a module that is already loaded; a MonitorFromWindow
            // export found there is taken to mean all the native imports can be used.
            Handle = Windows.GetModuleHandle("USER32.DLL");
            _MMAvailable = Windows.GetProcAddress(Handle, "MonitorFromWindow") != System.IntPtr.Zero;
            _MMAvailableChecked = true;
        }

        internal static bool MMAvailable()
        {
            if (_MMAvailableChecked)
            {
                return _MMAvailable;
            }

            CheckMMAvailability();
            return _MMAvailable;
        }

        internal static int GetSystemMetrics(int nIndex)
        {
            int Result = 0;
            if (MMAvailable())
            {
                return _GetSystemMetrics(nIndex);
            }

            // -1 means the index still has to be looked up in Windows; the branches that supply a
            // fixed answer replace it. So 76 and 77 give 0, 80 and 81 give 1, and any other index
            // is looked up unchanged.
            Result = -1;

            if (nIndex == 76 || nIndex == 77)
            {
                Result = 0;
            }
            else
            if (nIndex == 78)
            {
                // The index is rewritten and Result is left at -1, so index 78 gets the native
                // value for index 0; in the same way 79 gets the value for index 1.
                nIndex = 0;
            }
            else
            if (nIndex == 79)
            {
                nIndex = 1;
            }
            else
            if (nIndex == 80 || nIndex == 81)
            {
                Result = 1;
            }

            if (Result == -1)
            {
                Result = Windows.GetSystemMetrics(nIndex);
            }

            return Result;
        }

        [return: HMONITOR()]
        internal static int MonitorFromRect([In() ] TRect lprcScreenCoords, uint dwFlags)
        {
            int Result = 0;

            if (MMAvailable())
            {
                return _MonitorFromRect(ref lprcScreenCoords, dwFlags);
            }

            Result = 0;

            // In the fallback, any set bit in dwFlags & 3 returns the fixed handle whatever the
            // position. Otherwise the rectangle must overlap the area from the origin to the sizes
            // from GetSystemMetrics(0) and (1). Example: with 1920 for index 0, Left 1919 and
            // Right 2000 overlap and get the handle, while Left 1920 returns 0.
            if ((dwFlags & 3) != 0 || lprcScreenCoords.Right > 0 && lprcScreenCoords.Bottom > 0 && lprcScreenCoords.Left < GetSystemMetrics(0) && lprcScreenCoords.Top < GetSystemMetrics(1))
            {
                Result = 305397826;
            }

            return Result;
        }

        [return: HMONITOR()]
        internal static int MonitorFromWindow([HWND()] uint hWnd, uint dwFlags)
        {
            int Result = 0;
            tagWINDOWPLACEMENT WndPlacement = default;

            if (MMAvailable())
            {
                return _MonitorFromWindow(hWnd, dwFlags);
            }

            // The flag bits are checked before the window is looked at, so in that case no window
            // call is made.
            if ((dwFlags & 3) != 0)
            {
                Result = 305397826;
                return Result;
            }

            // A minimized window is placed by the normal-position rectangle of its placement; any
            // other window by its current rectangle, written into the same field so that the
            // single call below serves both cases.
            if (Windows.IsIconic(hWnd) != 0)
            {
                Windows.GetWindowPlacement(hWnd, out WndPlacement);
            }
            else
            {
                Windows.GetWindowRect(hWnd, out WndPlacement.rcNormalPosition);
            }

            // Flag bits 1 and 2 are known to be clear here, so MonitorFromRect decides on overlap
            // alone.
            Result = MonitorFromRect(WndPlacement.rcNormalPosition, dwFlags);
            return Result;
        }

        [return: HMONITOR()]
        internal static int MonitorFromPoint(TPoint ptScreenCoords, uint dwFlags)
        {
            int Result = 0;

            if (MMAvailable())
            {
                return _MonitorFromPoint(ptScreenCoords, dwFlags);
            }

            Result = 0;

            // A point counts as on screen when 0 <= X < width and 0 <= Y < height. With a width of
            // 1920, X = 1920 is outside and returns 0 unless a bit of dwFlags & 3 is set.
            if ((dwFlags & 3) != 0 || ptScreenCoords.X >= 0 && ptScreenCoords.X < GetSystemMetrics(0) && ptScreenCoords.Y >= 0 && ptScreenCoords.Y < GetSystemMetrics(1))
            {
                Result = 305397826;
            }

            return Result;
        }

        internal static unsafe bool GetMonitorInfo([HMONITOR()] int hMonitor, ref tagMONITORINFO lpMonitorInfo)
        {
            bool Result = false;
            TRect Rect = default;

            if (MMAvailable())
            {
                return _GetMonitorInfo(hMonitor, ref lpMonitorInfo);
            }

            Result = false;

            // The fallback describes only the one handle the other fallbacks return, and the
            // caller must set cbSize to at least the structure size first.
            if (hMonitor != 305397826 || lpMonitorInfo.cbSize < sizeof(tagMONITORINFO))
            {
                return Result;
            }

            // If this query fails the method returns false and lpMonitorInfo is left unchanged,
            // because nothing has been written to it yet.
            if (!(Windows.SystemParametersInfo(48, 0, ref Rect, 0) != 0))
            {
                return Result;
            }

            // The monitor rectangle covers the whole screen from the origin, and the work area
            // comes from the query above.
            lpMonitorInfo.rcMonitor.Left = 0;
            lpMonitorInfo.rcMonitor.Top = 0;
            lpMonitorInfo.rcMonitor.Right = GetSystemMetrics(0);
            lpMonitorInfo.rcMonitor.Bottom = GetSystemMetrics(1);
            lpMonitorInfo.rcWork = Rect;
            lpMonitorInfo.dwFlags = 1;
            Result = true;
            return Result;
        }

        internal static bool EnumDisplayMonitors([HDC()] uint hdc, IntPtr lprcIntersect, TMonitorEnumProc lpfnEnumProc, int lData)
        {
            bool Result = false;
            TRect rcVirtual = default;

            if (MMAvailable())
            {
                return _EnumDisplayMonitors(hdc, lprcIntersect, lpfnEnumProc, lData);
            }

            Result = false;
            // Without a callback there is nothing to call, so the result is false.
            if (lpfnEnumProc == null)
            {
                return Result;
            }

            // Starts with the full screen rectangle at the origin, which is then cut down by the
            // device context's clip box and the caller's rectangle.
            rcVirtual.Left = 0;
            rcVirtual.Top = 0;
            rcVirtual.Right = GetSystemMetrics(0);
            rcVirtual.Bottom = GetSystemMetrics(1);

            if (hdc != 0)
            {
                TRect rcClip = default;

                int RegResult = 0;

                // The clip box return code is kept because it decides below whether an empty
                // intersection still counts as success.
                RegResult = Windows.GetClipBox(hdc, out rcClip);

                TPoint ptOrg = default;

                if (!(Windows.GetDCOrgEx(hdc, out ptOrg) != 0))
                {
                    return Result;
                }

                // Shifting by the negated DC origin puts the screen rectangle in the same
                // coordinates as the clip box before the two are intersected.
                Windows.OffsetRect(ref rcVirtual, -ptOrg.X, -ptOrg.Y);
                // Continuing needs a non-empty clip intersection and, when a caller rectangle is
                // given, a non-empty intersection with the caller rectangle.
                if (!(Windows.IntersectRect(out rcVirtual, ref rcVirtual, ref rcClip) != 0 && (lprcIntersect == System.IntPtr.Zero || Windows.IntersectRect(out rcVirtual, ref rcVirtual, lprcIntersect) != 0)))
                {
                    // An empty intersection returns true only when GetClipBox returned 1; any
                    // other code returns false, and the callback is not run.
                    if (RegResult == 1)
                    {
                        Result = true;
                    }

                    return Result;
                }
            }
            else if (lprcIntersect != System.IntPtr.Zero && Windows.IntersectRect(out rcVirtual, ref rcVirtual, lprcIntersect) == 0)
            {
                // With no device context, no overlap with the caller's rectangle still counts as
                // success, and the callback is not run.
                Result = true;
                return Result;
            }

            // The callback runs once with the fixed handle and the reduced rectangle, and whatever
            // it returns becomes the result.
            Result = lpfnEnumProc(305397826, hdc, ref rcVirtual, lData);
            return Result;
        }

        private static class THISMODULE
        {
            public static tagMONITORINFO tagMONITORINFO;
            public static tagMONITORINFO MONITORINFO;
            public static tagMONITORINFO TMonitorInfo;
            public static TMonitorEnumProc TMonitorEnumProc;
        }

        internal static void Initialize()
        {
        }
    }
}
