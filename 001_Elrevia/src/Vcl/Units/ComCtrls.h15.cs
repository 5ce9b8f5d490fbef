namespace Elrevia.Vcl.Units
{
    using System;
    using System.Runtime.InteropServices;

    // The part of the ComCtrls unit that the tree view uses (moved here from ComCtrls.cs).
    public sealed partial class ComCtrls
    {
        [DllImport("user32.dll", EntryPoint = "DefWindowProc", CharSet = CharSet.Auto)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal static extern int DefWindowProc([HWND] uint hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Returns true only when InitCommonControlsEx succeeds. On failure it still calls the
        /// older InitCommonControls as a fallback, but it returns false.
        /// </summary>
        public static bool InitCommonControl(int CC)
        {
            bool result;
            tagINITCOMMONCONTROLSEX ICC;

            ICC = new tagINITCOMMONCONTROLSEX();

            // The callee reads dwSize to know which version of the structure it was given, so it
            // must be the marshalled size of the structure.
            ICC.dwSize = (uint)Marshal.SizeOf(typeof(tagINITCOMMONCONTROLSEX));
            ICC.dwICC = (uint)CC;
            result = CommCtrl.InitCommonControlsEx(ref ICC) != 0;
            if (result == false)
            {
                CommCtrl.InitCommonControls();
            }
            return result;
        }

        /// <summary>
        /// Sets or clears the Value bits in the window style. It does nothing when the control has
        /// no handle yet.
        /// </summary>
        internal static void SetComCtlStyle(TWinControl Ctl, int Value, bool UseStyle)
        {
            int style = 0;

            if (Ctl.HandleAllocated())
            {
                style = Windows.GetWindowLong(Ctl.Handle, Windows.GWL_STYLE);
                if (!UseStyle) { style = style & ~Value; }
                else { style = style | Value; }
                Windows.SetWindowLong(Ctl.Handle, Windows.GWL_STYLE, style);
            }
        }

        internal static void TreeViewError([In] string Msg)
        {
            throw new ETreeViewError(Msg);
        }

        internal static void TreeViewErrorFmt([In] string Msg, [In] params object[] Format)
        {
            throw ETreeViewError.CreateFmt(ETreeViewError.uw.ayz, Msg, Format);
        }
    }
}
