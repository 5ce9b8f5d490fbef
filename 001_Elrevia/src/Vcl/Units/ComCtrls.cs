/*
 * Holds the process-wide state behind the common-controls layer: rich-edit conversion formats,
 * message numbers that depend on the system character size, and two hooks on the calling thread
 * that drive toolbar menus. The static constructor sets defaults and forces dependent units to
 * initialize. Data_ then builds the conversion format list and lets InitializeMessages swap in the
 * one-byte-character message set. The WH_MSGFILTER hook and GetNextPrevToolButton share
 * MenuToolBar, MenuButtonIndex, LastMenuItem, StillModal, InitDone and LastMousePos, which are set
 * up by InitToolMenuHooks and cleared by ReleaseToolMenuHooks. The WH_GETMESSAGE key hook pairs
 * with MenuToolBar2 in the same way.
 */
namespace Elrevia.Vcl.Units
{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi.Units;

    public sealed class ComCtrls
    {
        /// <summary>
        /// Both formats use the same TConversion class and differ only in extension.
        /// </summary>
        internal static TConversionFormat RTFConversionFormat;
        internal static TConversionFormat TextConversionFormat;
        /// <summary>
        /// Data_ fills this with the text format first, then the RTF format.
        /// </summary>
        internal static TList ConversionFormatList;

        /// <summary>
        /// Zero means not yet read; GetComCtlVersion caches the comctl32.dll file version here.
        /// </summary>
        internal static int ComCtlVersion;

        /// <summary>
        /// These start with the values set in the static constructor. InitializeMessages replaces
        /// them when the default character size is one byte, so read them only after Data_ has run.
        /// </summary>
        internal static int _HDM_INSERTITEM;
        internal static int _HDM_SETITEM;
        internal static int _SB_SETTEXT;
        internal static int _TCM_GETITEM;
        internal static int _TCM_SETITEM;
        internal static int _TCM_INSERTITEM;
        internal static int _TB_SAVERESTORE;
        internal static int _TB_ADDSTRING;
        internal static int _TB_SETBUTTONINFO;
        internal static int _TB_INSERTBUTTON;
        internal static int _CBEM_GETITEM;
        internal static int _CBEM_INSERTITEM;
        internal static int _CBEM_SETITEM;
        internal static int _ACM_OPEN;
        internal static int _RB_INSERTBAND;
        internal static int _RB_SETBANDINFO;
        internal static int _RB_GETBANDINFO;

        internal static bool Painting;
        internal static readonly ushort[] ButtonStates;
        internal static readonly ushort[] ButtonStyles;

        /// <summary>
        /// Handle of the WH_MSGFILTER hook, or zero when it is not installed. ToolMenuKeyMsgHook
        /// also checks for zero to decide whether to redirect keyboard messages.
        /// </summary>
        internal static uint ToolMenuHook;
        /// <summary>
        /// A static field keeps the delegate passed to SetWindowsHookEx reachable for as long as
        /// the native hook may call it. ToolMenuKeyHookProc is held for the same reason.
        /// </summary>
        internal static TFNMsgHookProc ToolMenuHookProc;
        /// <summary>
        /// False until the filter hook first handles a message with Code 2; ReleaseToolMenuHooks
        /// resets it.
        /// </summary>
        internal static bool InitDone;
        internal static TToolBar MenuToolBar;
        internal static TToolBar MenuToolBar2;
        /// <summary>
        /// Index of the toolbar button whose menu is open; ReleaseToolMenuHooks sets it to -1.
        /// </summary>
        internal static int MenuButtonIndex;
        internal static TMenuItem LastMenuItem;
        internal static TPoint LastMousePos;
        /// <summary>
        /// While true, a menu-closed notice does not cancel the toolbar menu. Escape and switching
        /// to another button set it, and each real item selection clears it.
        /// </summary>
        internal static bool StillModal;
        internal static readonly ushort[] LeftRightKeys;
        internal static readonly ushort[] RightLeftKeys;
        internal static uint ToolMenuKeyHook;
        internal static TFNMsgHookProc ToolMenuKeyHookProc;

        internal static readonly int[] ColorIndex;
        internal static readonly uint[] PSOrientationStyle;

        /// <summary>
        /// CharSet.Auto binds the A or W export to match the system character size, the same test
        /// InitializeMessages uses.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal static extern int SendMessage([HWND] uint hWnd, uint Msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "DefWindowProc", CharSet = CharSet.Auto)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        internal static extern int DefWindowProc([HWND] uint hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Fields are filled before the dependent units are forced to initialize. Data_ runs last,
        /// so ConversionFormatList and the message numbers are final once this type is ready.
        /// </summary>
        static ComCtrls()
        {
            TConversionFormat temp;

            temp = new TConversionFormat();
            temp.ConversionClass = TConversion.TConversionClass.Instance;
            temp.Extension = "rtf";
            RTFConversionFormat = temp;

            temp = new TConversionFormat();
            temp.ConversionClass = TConversion.TConversionClass.Instance;
            temp.Extension = "txt";
            TextConversionFormat = temp;

            // Defaults kept unless InitializeMessages finds a one-byte default character size.
            _HDM_INSERTITEM = 4618;
            _HDM_SETITEM = 4620;
            _SB_SETTEXT = 1035;
            _TCM_GETITEM = 4924;
            _TCM_SETITEM = 4925;
            _TCM_INSERTITEM = 4926;
            _TB_SAVERESTORE = 1100;
            _TB_ADDSTRING = 1101;
            _TB_SETBUTTONINFO = 1088;
            _TB_INSERTBUTTON = 1091;
            _CBEM_GETITEM = 1037;
            _CBEM_INSERTITEM = 1035;
            _CBEM_SETITEM = 1036;
            _ACM_OPEN = 1127;
            _RB_INSERTBAND = 1034;
            _RB_SETBANDINFO = 1035;
            _RB_GETBANDINFO = 1052;
            Painting = false;
            ButtonStates = new ushort[] { 0x0001, 0x0002, 0x0004, 0x0008, 0x0010, 0x0020, 0x0040, 0x0080 };
            ButtonStyles = new ushort[] { 0x0000, 0x0002, 0x0008, 0x0001, 0x0001, 0x0040 };
            // Method group conversion creates the delegates that the hook install calls receive.
            ToolMenuHookProc = ToolMenuGetMsgHook;
            InitDone = false;
            LeftRightKeys = new ushort[] { Windows.VK_LEFT, Windows.VK_RIGHT };
            RightLeftKeys = new ushort[] { Windows.VK_RIGHT, Windows.VK_LEFT };
            ToolMenuKeyHookProc = ToolMenuKeyMsgHook;

            ColorIndex = new int[] { 0, 1, 2, 3, 4, 5 };
            PSOrientationStyle = new uint[] { 0x00000001, 0x00000000 };

            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Windows).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Messages).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.CommCtrl).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.RichEdit).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.ActiveX).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Controls).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Forms).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Menus).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Graphics).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.ToolWin).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.ImgList).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.ListActns).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.ShlObj).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.GraphUtil).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Types).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Variants).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.ActnList).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.WinUtils).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.UxTheme).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Printers).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.StdActns).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Themes).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Consts).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.RTLConsts).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.ComStrs).TypeHandle);
            
            Data_();
        }


        /// <summary>
        /// dwSize must equal the marshaled structure size for InitCommonControlsEx to accept the
        /// call. If the Ex call fails, the plain InitCommonControls call is made as well, but the
        /// method still returns false.
        /// </summary>
        public static bool InitCommonControl(int CC)
        {
            bool result;
            tagINITCOMMONCONTROLSEX ICC;

            ICC = new tagINITCOMMONCONTROLSEX();

            ICC.dwSize = (uint)Marshal.SizeOf(typeof(tagINITCOMMONCONTROLSEX));
            ICC.dwICC = (uint)CC;
            result = CommCtrl.InitCommonControlsEx(ref ICC) != 0;
            if (result == false)
            {
                CommCtrl.InitCommonControls();
            }
            return result;
        }

        public static int GetComCtlVersion()
        {
            int result;

            // A zero version is not cached, so if GetFileVersion returns 0 the file is read again
            // on every call.
            if (ComCtlVersion == 0) { ComCtlVersion = (int)SysUtils.GetFileVersion("comctl32.dll"); }
            result = ComCtlVersion;
            return result;
        }

        internal static void SetComCtlStyle(TWinControl Ctl, int Value, bool UseStyle)
        {
            int style = 0;

            // With no window handle nothing happens, and the requested bit is not remembered for
            // later.
            if (Ctl.HandleAllocated())
            {
                style = Windows.GetWindowLong(Ctl.Handle, Windows.GWL_STYLE);
                // With style 0x0F and Value 0x04, clearing gives 0x0B and setting gives 0x0F.
                if (!UseStyle) { style = style & ~Value; }
                else { style = style | Value; }
                Windows.SetWindowLong(Ctl.Handle, Windows.GWL_STYLE, style);
            }
        }
        internal static void TabControlError([In] string S)
        {
            // This always throws, so callers never continue past it; the same holds for both
            // TreeView error helpers.
            throw new EListError(S);
        }

        internal static void TreeViewError([In] string Msg)
        {
            throw new ETreeViewError(Msg);
        }

        internal static void TreeViewErrorFmt([In] string Msg, [In] params object[] Format)
        {
            throw ETreeViewError.CreateFmt(ETreeViewError.ETreeViewErrorClass.Instance, Msg, Format);
        }

        /// <summary>
        /// Walks MenuToolBar's buttons from MenuButtonIndex in one direction, wrapping at the ends.
        /// It returns the first button that is visible, enabled and grouped. The start button is
        /// tested last, and the method returns null when no toolbar is set or no button qualifies.
        /// Example: with Count 4 and index 3 going forward, it checks 0, 1, 2, then 3.
        /// </summary>
        internal static TToolButton GetNextPrevToolButton(bool Forward)
        {
            TToolButton NextButton;
            int NewIndex, Count, I;
            TToolBar ToolBar;

            ToolBar = MenuToolBar;
            if (ToolBar != null)
            {
                I = MenuButtonIndex;
                NewIndex = I;
                Count = ToolBar.ButtonCount;
                if (Forward)
                {
                    do
                    {
                        // Stepping forward from the last index wraps to 0; stepping back from 0
                        // wraps to Count - 1.
                        if (NewIndex == Count - 1) { NewIndex = 0; }
                        else { NewIndex += 1; }
                        NextButton = ToolBar[NewIndex];
                        if (NextButton.Visible && NextButton.Enabled && NextButton.Grouped) { return NextButton; }
                    } while (NewIndex != I);
                }
                else
                {
                    do
                    {
                        if (NewIndex == 0) { NewIndex = Count - 1; }
                        else { NewIndex -= 1; }
                        NextButton = ToolBar[NewIndex];
                        if (NextButton.Visible && NextButton.Enabled && NextButton.Grouped) { return NextButton; }
                    } while (NewIndex != I);
                }
            }

            return null;
        }

        /// <summary>
        /// Filter hook run for each message inside the toolbar's menu loop. It mirrors arrow keys
        /// for right-to-left menus and chains to the next hook. Then it tracks the selected item
        /// and moves the open menu to another grouped toolbar button when arrows or the mouse point
        /// at one.
        /// </summary>
        internal static int ToolMenuGetMsgHook(int Code, int WParam, IntPtr lParam)
        {
            int result;
            tagMSG Msg;
            TControl OverControl;
            int MenuItemIndex;
            TToolButton ToolButton;
            TMenu ParentMenu;
            TPoint P;
            TFindItemKind Kind;

            // Msg is a managed copy; edits reach the native message only when written back to
            // lParam.
            Msg = (tagMSG)Marshal.PtrToStructure(lParam, typeof(tagMSG));

            if (LastMenuItem != null)
            {
                ParentMenu = LastMenuItem.GetParentMenu();

                // In a right-to-left menu, Left and Right are swapped so navigation follows the
                // visual direction.
                if (ParentMenu != null && ParentMenu.IsRightToLeft())
                {
                    if (Msg.wParam == Windows.VK_LEFT)
                    {
                        Msg.wParam = Windows.VK_RIGHT;
                        // Only the wParam field is written back, at its marshaled offset inside
                        // the native structure.
                        Marshal.WriteInt32(lParam, (int)Marshal.OffsetOf(typeof(tagMSG), "wParam"), Msg.wParam);
                    }
                    else if (Msg.wParam == Windows.VK_RIGHT)
                    {
                        Msg.wParam = Windows.VK_LEFT;
                        Marshal.WriteInt32(lParam, (int)Marshal.OffsetOf(typeof(tagMSG), "wParam"), Msg.wParam);
                    }
                }
            }
            // The next hook runs first; the tracking below runs only when it returns 0 and Code is
            // 2.
            result = Windows.CallNextHookEx(ToolMenuHook, Code, WParam, lParam);
            if (result == 0 && Code == 2)
            {
                OverControl = null;
                // Once per hook session, a Down key press is posted to the menu window;
                // ReleaseToolMenuHooks re-arms this.
                if (!InitDone)
                {
                    InitDone = true;
                    Windows.PostMessage(Msg.hwnd, Messages.WM_KEYDOWN, Windows.VK_DOWN, 0);
                }
                switch (Msg.message)
                {
                    case Messages.WM_MENUSELECT:
                        // A high word of 0xFFFF with a zero lParam means the menu closed. It
                        // cancels the toolbar menu unless StillModal marks the close as expected.
                        if ((ushort)((uint)Msg.wParam >> 16) == 0xFFFF && Msg.lParam == 0)
                        {
                            if (!StillModal) { MenuToolBar.CancelMenu(); }
                        }
                        else
                        {
                            StillModal = false;
                            Kind = TFindItemKind.fkCommand;

                            // Bit 0x0010 of the high word picks a lookup by submenu handle. For
                            // example, wParam 0x00100003 takes the submenu at position 3 of the
                            // lParam menu. Otherwise the low word is used as a command id.
                            if ((Msg.wParam >> 16 & 0x0010) != 0) { Kind = TFindItemKind.fkHandle; }
                            if (Kind == TFindItemKind.fkHandle) { MenuItemIndex = (int)Windows.GetSubMenu((uint)Msg.lParam, (ushort)Msg.wParam); }
                            else { MenuItemIndex = (ushort)Msg.wParam; }

                            LastMenuItem = MenuToolBar.FTempMenu.FindItem(MenuItemIndex, Kind);
                        }
                        break;
                    case Messages.WM_SYSKEYDOWN:
                        if (Msg.wParam == Windows.VK_MENU)
                        {
                            MenuToolBar.CancelMenu();
                        }
                        break;
                    case Messages.WM_KEYDOWN:
                        // Enter records a chosen result, and Escape keeps the toolbar modal while
                        // the menu closes.
                        if (Msg.wParam == Windows.VK_RETURN) { MenuToolBar.FMenuResult = true; }
                        else if (Msg.wParam == Windows.VK_ESCAPE) { StillModal = true; }
                        else if (LastMenuItem != null)
                        {
                            // Right moves to the next button only from an item with no subitems.
                            // Left moves back only from an item whose parent is a popup menu.
                            if (Msg.wParam == Windows.VK_RIGHT && LastMenuItem.Count == 0) { OverControl = GetNextPrevToolButton(true); }
                            else if (Msg.wParam == Windows.VK_LEFT && LastMenuItem.GetParentComponent() is TPopupMenu) { OverControl = GetNextPrevToolButton(false); }
                            else { OverControl = null; }
                            if (OverControl != null) { P = OverControl.ClientToScreen(Types.Point(0, 0)); }
                        }
                        break;
                    case Messages.WM_MOUSEMOVE:
                        P = Msg.pt;
                        // Acts only on real movement. LastMousePos starts at the cursor position
                        // recorded by InitToolMenuHooks, so the first move report at that spot
                        // changes nothing.
                        if (P.X != LastMousePos.X || P.Y != LastMousePos.Y)
                        {
                            OverControl = Controls.FindDragTarget(P, false);
                            LastMousePos = P;
                        }
                        break;
                }
                if (OverControl != null && OverControl is TToolButton)
                {
                    ToolButton = OverControl as TToolButton;
                    // Switches only to a different, grouped button whose parent window exists.
                    if (ToolButton.Index != MenuButtonIndex && ToolButton.Grouped && ToolButton.Parent != null && ToolButton.Parent.HandleAllocated()== true)
                    {
                        // StillModal stops the current menu's close notice from cancelling.
                        // FCaptureChangeCancels is cleared before the button is clicked twice.
                        StillModal = true;
                        MenuToolBar.FCaptureChangeCancels = false;
                        MenuToolBar.ClickButton(OverControl as TToolButton);
                        MenuToolBar.ClickButton(OverControl as TToolButton);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Call before a toolbar menu opens. It resets the modal flag and mouse baseline, and
        /// installs the filter hook only if none is active, so repeated calls keep one hook.
        /// </summary>
        internal static void InitToolMenuHooks()
        {
            StillModal = false;
            Windows.GetCursorPos(out LastMousePos);
            if (ToolMenuHook == 0)
            {
                ToolMenuHook = Windows.SetWindowsHookEx(Windows.WH_MSGFILTER, ToolMenuHookProc, 0, Windows.GetCurrentThreadId());
            }
        }

        /// <summary>
        /// Resets all shared tracking state even when no hook was installed.
        /// </summary>
        internal static void ReleaseToolMenuHooks()
        {
            if (ToolMenuHook != 0) { Windows.UnhookWindowsHookEx(ToolMenuHook); }
            ToolMenuHook = 0;
            LastMenuItem = null;
            MenuToolBar = null;
            MenuButtonIndex = -1;
            InitDone = false;
        }

        /// <summary>
        /// Runs for each message the thread retrieves. Only HC_ACTION messages are examined, and
        /// every message is chained on.
        /// </summary>
        internal static int ToolMenuKeyMsgHook(int Code, int WParam, IntPtr lParam)
        {
            int result;
            tagMSG Msg;

            Msg = (tagMSG)Marshal.PtrToStructure(lParam, typeof(tagMSG));

            if (Code == Windows.HC_ACTION)
            {
                // Message 45057 cancels MenuToolBar2's menu; WM_COMMAND removes this hook itself.
                if (Msg.message == 45057) { MenuToolBar2.CancelMenu(); }
                else if (Msg.message == Messages.WM_COMMAND) { ReleaseToolMenuKeyHooks(); }
                else
                {
                    // While no filter hook is active, keyboard messages are sent to MenuToolBar2's
                    // window instead of their own.
                    if (ToolMenuHook == 0)
                    {
                        if (Msg.message == Messages.WM_CHAR || Msg.message == Messages.WM_KEYDOWN || Msg.message == Messages.WM_KEYUP || Msg.message == Messages.WM_SYSKEYDOWN || Msg.message == Messages.WM_SYSKEYUP)
                        {
                            Msg.hwnd = MenuToolBar2.Handle;
                        }
                    }
                    // Writes the possibly changed copy back, so the retrieved message carries the
                    // new target window.
                    Marshal.StructureToPtr(Msg, lParam, false);
                }
            }
            result = Windows.CallNextHookEx(ToolMenuKeyHook, Code, WParam, lParam);
            return result;
        }

        /// <summary>
        /// Installs the key hook for the current thread only if it is not already installed.
        /// </summary>
        internal static void InitToolMenuKeyHooks()
        {
            if (ToolMenuKeyHook == 0)
            {
                ToolMenuKeyHook = Windows.SetWindowsHookEx(Windows.WH_GETMESSAGE, ToolMenuKeyHookProc, 0, Windows.GetCurrentThreadId());
            }
        }

        /// <summary>
        /// Also clears MenuToolBar2, so ToolMenuKeyMsgHook must not run after this without a new
        /// toolbar.
        /// </summary>
        internal static void ReleaseToolMenuKeyHooks()
        {
            if (ToolMenuKeyHook != 0) { Windows.UnhookWindowsHookEx(ToolMenuKeyHook); }
            ToolMenuKeyHook = 0;
            MenuToolBar2 = null;
        }

        /// <summary>
        /// Replaces every default message number when the default character size is one byte;
        /// otherwise the defaults stay.
        /// </summary>
        internal static void InitializeMessages()
        {
            if (Marshal.SystemDefaultCharSize == 1)
            {
                _HDM_INSERTITEM = 4609;
                _HDM_SETITEM = 4612;
                _SB_SETTEXT = 1025;
                _TCM_GETITEM = 4869;
                _TCM_SETITEM = 4870;
                _TCM_INSERTITEM = 4871;
                _TB_SAVERESTORE = 1050;
                _TB_ADDSTRING = 1052;
                _TB_SETBUTTONINFO = 1090;
                _TB_INSERTBUTTON = 1045;
                _CBEM_GETITEM = 1028;
                _CBEM_INSERTITEM = 1025;
                _CBEM_SETITEM = 1029;
                _ACM_OPEN = 1124;
                _RB_INSERTBAND = 1025;
                _RB_SETBANDINFO = 1030;
                _RB_GETBANDINFO = 1053;
            }
        }

        public static void Data_()
        {
            // Each call builds a new list, text format first and RTF second.
            ConversionFormatList = new TList();
            ConversionFormatList.Add(TextConversionFormat);
            ConversionFormatList.Add(RTFConversionFormat);

            // Runs after the defaults have been set, so its values take precedence.
            InitializeMessages();
        }
    }
}
