using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

namespace Win32StandIn.Tests
{
    public delegate int TFNWndProc(uint hWnd, uint Msg, int wParam, int lParam);

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct tagWNDCLASS
    {
        public uint style;
        public TFNWndProc lpfnWndProc;
        public int cbClsExtra, cbWndExtra, hInstance;
        public uint hIcon, hCursor, hbrBackground;
        public string lpszMenuName, lpszClassName;
    }

    public struct TPoint { public int X, Y; }

    public struct tagMSG
    {
        public uint hwnd, message;
        public int wParam, lParam;
        public uint time;
        public TPoint pt;
    }

    internal static class Win
    {
        [DllImport("USER32.DLL", EntryPoint = "RegisterClass", CharSet = CharSet.Auto)]
        internal static extern ushort RegisterClass([In] ref tagWNDCLASS lpWndClass);
        [DllImport("USER32.DLL", EntryPoint = "CreateWindowEx", CharSet = CharSet.Auto)]
        internal static extern uint CreateWindowEx(uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, uint hWndParent, uint hMenu, int hInstance, IntPtr lpParam);
        [DllImport("USER32.DLL", EntryPoint = "DefWindowProc", CharSet = CharSet.Auto)]
        internal static extern int DefWindowProc(uint hWnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        internal static extern int SendMessage(uint hWnd, uint Msg, int wParam, int lParam);
        [DllImport("USER32.DLL", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
        internal static extern int PostMessage(uint hWnd, uint Msg, int wParam, int lParam);
        [DllImport("USER32.DLL", EntryPoint = "PeekMessage", CharSet = CharSet.Auto)]
        internal static extern int PeekMessage(out tagMSG lpMsg, uint hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);
        [DllImport("USER32.DLL", EntryPoint = "DispatchMessage", CharSet = CharSet.Auto)]
        internal static extern int DispatchMessage([In] ref tagMSG lpMsg);
        [DllImport("USER32.DLL", EntryPoint = "WaitMessage")]
        internal static extern int WaitMessage();
        [DllImport("USER32.DLL", EntryPoint = "ShowWindow")]
        internal static extern int ShowWindow(uint hWnd, int nCmdShow);
        [DllImport("USER32.DLL", EntryPoint = "CreateMenu")]
        internal static extern uint CreateMenu();
        [DllImport("USER32.DLL", EntryPoint = "CreatePopupMenu")]
        internal static extern uint CreatePopupMenu();
        [DllImport("USER32.DLL", EntryPoint = "InsertMenu", CharSet = CharSet.Auto)]
        internal static extern int InsertMenu(uint hMenu, uint uPosition, uint uFlags, uint uIDNewItem, string lpNewItem);
        [DllImport("USER32.DLL", EntryPoint = "SetMenu")]
        internal static extern int SetMenu(uint hWnd, uint hMenu);
        [DllImport("libc")]
        internal static extern int dup(int fd);
        [DllImport("libc")]
        internal static extern int dup2(int fd, int fd2);
        [DllImport("libc")]
        internal static extern int creat(string path, int mode);
        [DllImport("libc")]
        internal static extern int close(int fd);
    }

    public class StandInTests
    {
        const uint WS_VISIBLE = 0x10000000, WS_CHILD = 0x40000000, WS_OVERLAPPEDWINDOW = 0x00CF0000;
        static readonly List<uint> Log = new List<uint>();
        static readonly List<int> Commands = new List<int>();
        static readonly TFNWndProc Proc = WndProc;

        static int WndProc(uint hWnd, uint Msg, int wParam, int lParam)
        {
            Log.Add(Msg);
            if (Msg == 0x111) Commands.Add(wParam);
            if (Msg == 0x400) return wParam + 1;
            return Win.DefWindowProc(hWnd, Msg, wParam, lParam);
        }

        static uint NewWindow(string text, uint style)
        {
            var cls = new tagWNDCLASS { lpfnWndProc = Proc, lpszMenuName = "", lpszClassName = "TestForm" };
            Win.RegisterClass(ref cls);
            Log.Clear();
            return Win.CreateWindowEx(0, "TestForm", text, style, 10, 20, 300, 200, 0, 0, 0, IntPtr.Zero);
        }

        [Fact]
        public void CreateWindowExSendsTheCreationMessagesInOrder()
        {
            uint h = NewWindow("Order", WS_OVERLAPPEDWINDOW);
            Assert.NotEqual(0u, h);
            // WM_GETMINMAXINFO, WM_NCCREATE, WM_NCCALCSIZE, WM_CREATE, WM_SIZE, WM_MOVE
            Assert.Equal(new uint[] { 0x24, 0x81, 0x83, 0x01, 0x05, 0x03 }, Log);
        }

        [Fact]
        public void SentAndPostedMessagesReachTheWindowProcedure()
        {
            uint h = NewWindow("Queue", 0);
            Assert.Equal(42, Win.SendMessage(h, 0x400, 41, 0));
            Win.PostMessage(h, 0x401, 7, 0);
            Assert.DoesNotContain(0x401u, Log);
            tagMSG msg;
            Assert.NotEqual(0, Win.PeekMessage(out msg, 0, 0x401, 0x401, 1));
            Assert.Equal(7, msg.wParam);
            Win.DispatchMessage(ref msg);
            Assert.Contains(0x401u, Log);
            Assert.Equal(0, Win.PeekMessage(out msg, 0, 0x401, 0x401, 1));
        }

        [Fact]
        public void ListBoxStringsAreReadBack()
        {
            uint list = Win.CreateWindowEx(0, "LISTBOX", "", 0, 0, 0, 100, 100, 0, 0, 0, IntPtr.Zero);
            foreach (string s in new[] { "alpha", "beta" })
            {
                // the framework passes the string through the 32-bit lParam, as SendTextMessage does
                IntPtr p = Marshal.StringToHGlobalAuto(s);
                Win.SendMessage(list, 0x180, 0, unchecked((int)p));   // LB_ADDSTRING
                Marshal.FreeHGlobal(p);
            }
            Assert.Equal(2, Win.SendMessage(list, 0x18B, 0, 0));       // LB_GETCOUNT
            IntPtr buf = Marshal.AllocHGlobal(64);
            Assert.Equal(4, Win.SendMessage(list, 0x189, 1, unchecked((int)buf)));   // LB_GETTEXT
            Assert.Equal("beta", Marshal.PtrToStringAuto(buf));
            Marshal.FreeHGlobal(buf);
        }

        [Fact]
        public void ScriptChoosesAMenuItemAndDumpsTheWindows()
        {
            string script = Path.GetTempFileName(), output = Path.GetTempFileName();
            File.WriteAllText(script, "menu File|Open\ndump\n");
            Environment.SetEnvironmentVariable("W32_SCRIPT", script);
            uint h = NewWindow("Main", WS_OVERLAPPEDWINDOW);
            uint bar = Win.CreateMenu(), file = Win.CreatePopupMenu();
            Win.InsertMenu(file, uint.MaxValue, 0x400, 101, "&Open\tCtrl+O");
            Win.InsertMenu(bar, uint.MaxValue, 0x410, file, "&File");
            Win.SetMenu(h, bar);
            Win.CreateWindowEx(0, "BUTTON", "OK", WS_CHILD | WS_VISIBLE, 8, 8, 75, 25, h, 1, 0, IntPtr.Zero);
            Win.ShowWindow(h, 5);
            int saved = Win.dup(1), fd = Win.creat(output, 420);
            Win.dup2(fd, 1);
            try
            {
                tagMSG msg;
                for (;;)
                    if (Win.PeekMessage(out msg, 0, 0, 0, 1) == 0) Win.WaitMessage();
                    else if (msg.message == 0x12) break;
                    else Win.DispatchMessage(ref msg);
            }
            finally
            {
                Win.dup2(saved, 1);
                Win.close(fd);
                Win.close(saved);
            }
            Assert.Equal(new[] { 101 }, Commands);
            string dump = File.ReadAllText(output);
            Assert.Contains("TestForm \"Main\" at 10,20 size 300x200", dump);
            Assert.Contains("menu: [File]", dump);
            Assert.Contains("  BUTTON \"OK\" at 8,8 size 75x25", dump);
        }
    }
}
