/*
 * Wraps the user32 SendMessage call so that strings and marshaled structures can travel as the
 * lParam of a window message, and defines Win32 message codes and one custom code. Every Send
 * helper takes the same path: allocate unmanaged memory, fill it, pass its address as a 32-bit
 * lParam, copy any reply back, and free the block in a finally so it is released even when the
 * call throws. SendMessage returns only after the target window has handled the message, so each
 * block has to live only for that one call. UnwrapMessage reduces a TMessageCracker or a TMessage
 * to the underlying TMessage.
 */
using System;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using System.Drawing;
using System.Resources;
using System.Drawing.Imaging;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl.Units
{
    public sealed class Messages
    {
        /// <summary>
        /// CharSet.Auto binds to the wide or ANSI export using the same platform default as the
        /// Auto string marshaling in the text helpers, so the characters they write have the width
        /// the receiving function expects. wParam and lParam are 32-bit, so every address is passed
        /// through an int.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int SendMessage([HWND] uint hWnd, uint Msg, int wParam, int lParam);
        /// <summary>
        /// Standard Win32 message codes; the text messages suit SendTextMessage and
        /// SendGetTextMessage, which manage the string buffer in lParam.
        /// </summary>
        public const int WM_SETTEXT = 0x000C;
        public const int WM_GETTEXT = 0x000D;
        public const int WM_ERASEBKGND = 0x0014;
        public const int WM_SYSCOLORCHANGE = 0x0015;
        public const int WM_CONTEXTMENU = 0x007B;
        public const int WM_NCLBUTTONUP = 0x00A2;
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_KEYUP = 0x0101;
        public const int WM_CHAR = 0x0102;
        public const int WM_SYSKEYDOWN = 0x0104;
        public const int WM_SYSKEYUP = 0x0105;
        public const int WM_COMMAND = 0x0111;
        public const int WM_MENUSELECT = 0x011F;
        public const int WM_MOUSEMOVE = 0x0200;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONUP = 0x0202;
        public const int WM_LBUTTONDBLCLK = 0x0203;
        public const int WM_PRINT = 0x0317;
        public const int EM_REPLACESEL = 0x00C2;
        public const int EM_SETMARGINS = 0x00D3;
        /// <summary>
        /// Flags for the wParam of EM_SETMARGINS; they can be OR-ed, so 3 sets both margins at
        /// once.
        /// </summary>
        public const int EC_LEFTMARGIN = 1;
        public const int EC_RIGHTMARGIN = 2;
        public const int CB_SETEDITSEL = 0x0142;
        public const int CB_FINDSTRING = 0x014C;
        public const int CB_SETCURSEL = 0x014E;
        public const int CB_SHOWDROPDOWN = 0x014F;
        public const int CB_GETITEMHEIGHT = 0x0154;
        /// <summary>
        /// Base for the custom CM_ codes; 0xB000 lies in the Win32 application range from WM_APP
        /// (0x8000) to 0xBFFF, so these codes stay clear of system messages. Example:
        /// CM_VISIBLECHANGED is 0xB000 + 11 = 0xB00B.
        /// </summary>
        public const int CM_BASE = 0xB000;
        public const int CM_VISIBLECHANGED = CM_BASE + 11;

        /// <summary>
        /// Holds one unread field per message record type, with several types used under more than
        /// one name, such as TWMNoParams for TWMClose, TWMCopy, TWMDestroy and others, and
        /// TWMNCHitMessage for the non-client mouse names.
        /// </summary>
        private sealed class TypeReferences
        {
            private TMessageBase TMessageBase;
            private TMessage TMessage;
            private TMessageCracker TMessageCracker;
            private TWMNoParams TWMNoParams;
            private TWMKey TWMKey;
            private TWMPosition TWMPosition;
            private TWMMouse TWMMouse;
            private TWMMouseWheel TWMMouseWheel;
            private TWMWindowPosMsg TWMWindowPosMsg;
            private TWMScroll TWMScroll;
            private TWMActivate TWMActivate;
            private TWMActivateApp TWMActivateApp;
            private TWMNoParams TWMCancelMode;
            private TWMKey TWMChar;
            private TWMCharToItem TWMCharToItem;
            private TWMNoParams TWMChildActivate;
            private TWMNoParams TWMClear;
            private TWMNoParams TWMClose;
            private TWMCommand TWMCommand;
            private TWMCompareItem TWMCompareItem;
            private TWMNoParams TWMCopy;
            private TWMCreate TWMCreate;
            private TWMCtlColor TWMCtlColor;
            private TWMCtlColor TWMCtlColorBtn;
            private TWMCtlColor TWMCtlColorDlg;
            private TWMCtlColor TWMCtlColorEdit;
            private TWMCtlColor TWMCtlColorListbox;
            private TWMCtlColor TWMCtlColorMsgbox;
            private TWMCtlColor TWMCtlColorScrollbar;
            private TWMCtlColor TWMCtlColorStatic;
            private TWMNoParams TWMCut;
            private TWMKey TWMDeadChar;
            private TWMDeleteItem TWMDeleteItem;
            private TWMNoParams TWMDestroy;
            private TWMNoParams TWMDestroyClipboard;
            private TWMNoParams TWMDrawClipboard;
            private TWMDrawItem TWMDrawItem;
            private TWMEnable TWMEnable;
            private TWMEndSession TWMEndSession;
            private TWMEraseBkgnd TWMEraseBkgnd;
            private TWMNoParams TWMFontChange;
            private TWMNoParams TWMGetDlgCode;
            private TWMNoParams TWMGetFont;
            private TWMNoParams TWMGetHotKey;
            private TWMGetMinMaxInfo TWMGetMinMaxInfo;
            private TWMGetText TWMGetText;
            private TWMNoParams TWMGetTextLength;
            private TWMScroll TWMHScroll;
            private TWMEraseBkgnd TWMIconEraseBkgnd;
            private TWMInitDialog TWMInitDialog;
            private TWMInitMenu TWMInitMenu;
            private TWMInitMenuPopup TWMInitMenuPopup;
            private TWMKey TWMKeyDown;
            private TWMKey TWMKeyUp;
            private TWMKillFocus TWMKillFocus;
            private TWMMouse TWMLButtonDblClk;
            private TWMMouse TWMLButtonDown;
            private TWMMouse TWMLButtonUp;
            private TWMMouse TWMMButtonDblClk;
            private TWMMouse TWMMButtonDown;
            private TWMMouse TWMMButtonUp;
            private TWMMDIActivate TWMMDIActivate;
            private TWMNoParams TWMMDIGetActive;
            private TWMNoParams TWMMDIIconArrange;
            private TWMNoParams TWMMDIRefreshMenu;
            private TWMMeasureItem TWMMeasureItem;
            private TWMMenuChar TWMMenuChar;
            private TWMMenuSelect TWMMenuSelect;
            private TWMMouseActivate TWMMouseActivate;
            private TWMMouse TWMMouseMove;
            private TWMPosition TWMMove;
            private TWMNCCalcSize TWMNCCalcSize;
            private TWMNCCreate TWMNCCreate;
            private TWMNoParams TWMNCDestroy;
            private TWMPosition TWMNCHitTest;
            private TWMNCHitMessage TWMNCHitMessage;
            private TWMNCHitMessage TWMNCLButtonDblClk;
            private TWMNCHitMessage TWMNCLButtonDown;
            private TWMNCHitMessage TWMNCLButtonUp;
            private TWMNCHitMessage TWMNCMButtonDblClk;
            private TWMNCHitMessage TWMNCMButtonDown;
            private TWMNCHitMessage TWMNCMButtonUp;
            private TWMNCHitMessage TWMNCMouseMove;
            private TWMNCPaint TWMNCPaint;
            private TWMNCHitMessage TWMNCRButtonDblClk;
            private TWMNCHitMessage TWMNCRButtonDown;
            private TWMNCHitMessage TWMNCRButtonUp;
            private TWMNextDlgCtl TWMNextDlgCtl;
            private TWMNotify TWMNotify;
            private TWMNotifyFormat TWMNotifyFormat;
            private TWMPaint TWMPaint;
            private TWMNoParams TWMPaintIcon;
            private TWMParentNotify TWMParentNotify;
            private TWMNoParams TWMPaste;
            private TWMNoParams TWMQueryDragIcon;
            private TWMQueryEndSession TWMQueryEndSession;
            private TWMNoParams TWMQueryNewPalette;
            private TWMNoParams TWMQueryOpen;
            private TWMNoParams TWMQueueSync;
            private TWMMouse TWMRButtonDblClk;
            private TWMMouse TWMRButtonDown;
            private TWMMouse TWMRButtonUp;
            private TWMNoParams TWMRenderAllFormats;
            private TWMSetCursor TWMSetCursor;
            private TWMSetFocus TWMSetFocus;
            private TWMSetFont TWMSetFont;
            private TWMSetText TWMSetText;
            private TWMShowWindow TWMShowWindow;
            private TWMSize TWMSize;
            private TWMKey TWMSysChar;
            private TWMNoParams TWMSysColorChange;
            private TWMSysCommand TWMSysCommand;
            private TWMKey TWMSysKeyDown;
            private TWMKey TWMSysKeyUp;
            private TWMNoParams TWMTimeChange;
            private TWMNoParams TWMQueryUIState;
            private TWMNoParams TWMUndo;
            private TWMCharToItem TWMVKeyToItem;
            private TWMScroll TWMVScroll;
            private TWMWindowPosMsg TWMWindowPosChanged;
            private TWMWindowPosMsg TWMWindowPosChanging;
            private TWMWinIniChange TWMWinIniChange;
            private TWMSettingChange TWMSettingChange;
            private TWMHelp TWMHelp;
            private TWMContextMenu TWMContextMenu;
            private TWMPrint TWMPrint;
            private TWMPrint TWMPrintClient;
        }

        /// <summary>
        /// A TMessageCracker yields the TMessage it wraps through OriginalMessage; anything else
        /// goes through the as cast, so a null or unrelated object gives null instead of throwing.
        /// </summary>
        public static TMessage UnwrapMessage(object Message)
        {
            TMessage UnwrapMessage_result;
            if (Message is TMessageCracker)
                UnwrapMessage_result = (Message as TMessageCracker).OriginalMessage;
            else
                UnwrapMessage_result = Message as TMessage;
            return UnwrapMessage_result;
        }
        /// <summary>
        /// Copies lParam into unmanaged memory as a null-terminated string of platform-default
        /// characters and sends its address, so a message such as WM_SETTEXT gets a pointer it can
        /// read during the call. The window's reply is returned unchanged.
        /// </summary>
        public static int SendTextMessage([HWND] uint hWnd, uint Msg, int wParam, String lParam)
        {
            int SendTextMessage_result;
            IntPtr lParamP = Marshal.StringToHGlobalAuto(lParam);
            try
            {
                SendTextMessage_result = SendMessage(hWnd, Msg, wParam, unchecked((int)(lParamP)));
            }
            finally
            {
                Marshal.FreeHGlobal(lParamP);
            }
            return SendTextMessage_result;
        }
        /// <summary>
        /// Allocates room for BufferSize characters plus one for the terminator; with the default
        /// 1024 and two-byte characters that is 2050 bytes. The incoming value of lParam is never
        /// read; on return it holds the text the window wrote.
        /// </summary>
        public static int SendGetTextMessage([HWND] uint hWnd, uint Msg, int wParam, ref String lParam, [Optional, DefaultParameterValue(1024)] int BufferSize, [Optional, DefaultParameterValue(true)] bool ResultIsLen)
        {
            int SendGetTextMessage_result;
            IntPtr lParamP = Marshal.AllocHGlobal((BufferSize + 1) * Marshal.SystemDefaultCharSize);
            try
            {
                // store the buffer size into the first short
                Marshal.WriteInt16(lParamP, 0, (short)BufferSize);
                // With the size in the first word, messages such as EM_GETLINE, which read their
                // capacity from there, know how much to fill; the cast to short means sizes above
                // 32767 do not survive intact.
                SendGetTextMessage_result = SendMessage(hWnd, Msg, wParam, unchecked((int)(lParamP)));
                // With ResultIsLen the return value is the character count, so WM_GETTEXT
                // returning 5 yields a five-character string; otherwise exactly BufferSize
                // characters are read, including the terminator and whatever follows it.
                if (ResultIsLen)
                    BufferSize = SendGetTextMessage_result;
                lParam = Marshal.PtrToStringAuto(lParamP, BufferSize);
            }
            finally
            {
                Marshal.FreeHGlobal(lParamP);
            }
            return SendGetTextMessage_result;
        }
        /// <summary>
        /// Marshals LParam into a fresh block sized for its runtime type and sends the address.
        /// This is one-way, so anything the window writes into the block is discarded. LParam must
        /// be non-null and have a marshalable layout, because GetType and SizeOf run before any
        /// allocation.
        /// </summary>
        public static int SendStructMessage([HWND] uint Handle, uint Msg, int WParam, [In] object LParam)
        {
            int SendStructMessage_result;
            IntPtr LParamP = Marshal.AllocHGlobal(Marshal.SizeOf(LParam.GetType()));
            try
            {
                Marshal.StructureToPtr(LParam, LParamP, false);
                SendStructMessage_result = SendMessage(Handle, Msg, WParam, unchecked((int)(LParamP)));
            }
            finally
            {
                // DestroyStructure releases memory that marshaled fields such as strings own
                // inside the block; it must run before FreeHGlobal, which frees only the block
                // itself.
                Marshal.DestroyStructure(LParamP, LParam.GetType());
                Marshal.FreeHGlobal(LParamP);
            }
            return SendStructMessage_result;
        }
        /// <summary>
        /// Sends a block that the window fills in, then reads it back into LParam. With
        /// InitFromLParam the block starts as a marshaled copy of LParam, so the receiver can read
        /// its input fields; otherwise every byte is zeroed, so the receiver never sees leftover
        /// memory.
        /// </summary>
        public static int SendGetStructMessage([HWND] uint Handle, uint Msg, int WParam, ref object LParam, [Optional, DefaultParameterValue(false)] bool InitFromLParam)
        {
            int SendGetStructMessage_result;
            int Size = Marshal.SizeOf(LParam.GetType());
            IntPtr LParamP = Marshal.AllocHGlobal(Size);
            try
            {
                if (InitFromLParam)
                    Marshal.StructureToPtr(LParam, LParamP, false);
                else
                    for (int i = 0; i < Size; i++)
                        Marshal.WriteByte(LParamP, i, 0);
                SendGetStructMessage_result = SendMessage(Handle, Msg, WParam, unchecked((int)(LParamP)));
                // PtrToStructure builds a new object and assigns it to LParam, so the caller's
                // variable ends up pointing at a fresh object rather than an updated original.
                LParam = Marshal.PtrToStructure(LParamP, LParam.GetType());
            }
            finally
            {
                Marshal.DestroyStructure(LParamP, LParam.GetType());
                Marshal.FreeHGlobal(LParamP);
            }
            return SendGetStructMessage_result;
        }
    }
}
