/*
 * Creates hidden utility windows whose messages go to a managed TWndMethod, and adds a few Win32
 * helpers. AllocateHWnd fills the shared UtilWindowClass record and registers the class once per
 * AppDomain. It then creates the window, wraps the method in a TObjectInstance delegate through
 * MakeObjectInstance, keeps that delegate in Instances under the handle, and installs it as the
 * window procedure. DeallocateHWnd destroys the window and clears its entry.
 */
using System;
using System.Security;
using System.Collections;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using System.Drawing;
using System.Resources;
using System.Drawing.Imaging;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl.Units
{
    public sealed class WinUtils
    {
        internal static tagWNDCLASS UtilWindowClass;
        private sealed class TypeReferences
        {
#pragma warning disable 169
            private TWndMethod TWndMethod;
#pragma warning restore 169
        }
        /// <summary>
        /// The native window holds only a function pointer, so this handle-to-delegate reference
        /// keeps the garbage collector from reclaiming a delegate the window still calls.
        /// </summary>
        internal static Hashtable Instances;

        /// <summary>
        /// The object behind a window procedure made by MakeObjectInstance: each call becomes a
        /// TMessage for the method, and the Result it leaves is the answer to the window.
        /// </summary>
        private sealed class TObjectInstance
        {
            private TWndMethod FMethod;

            public TObjectInstance(TWndMethod Method)
            {
                FMethod = Method;
            }

            public int WndProc([HWND] uint Window, uint Msg, int WParam, int LParam)
            {
                TMessage Message = new TMessage(Msg, WParam, LParam);
                FMethod(ref Message);
                return Message.Result;
            }
        }

        /// <summary>
        /// Template reused by every AllocateHWnd call; DefWindowProc handles messages until a
        /// managed procedure replaces it, and each call overwrites hInstance and the class name.
        /// </summary>
        static WinUtils()
        {
            UtilWindowClass.style = 0;
            UtilWindowClass.lpfnWndProc = new TFNWndProc(Windows.DefWindowProc);
            UtilWindowClass.cbClsExtra = 0;
            UtilWindowClass.cbWndExtra = 0;
            UtilWindowClass.hInstance = 0;
            UtilWindowClass.hIcon = 0;
            UtilWindowClass.hCursor = 0;
            UtilWindowClass.hbrBackground = 0;
            UtilWindowClass.lpszMenuName = "";
            UtilWindowClass.lpszClassName = "TPUtilWindow";
        }

        public static TFNWndProc MakeObjectInstance(TWndMethod Method)
        {
            TFNWndProc MakeObjectInstance_result;
            var Instance = new TObjectInstance(Method);
            MakeObjectInstance_result = new TFNWndProc(Instance.WndProc);
            return MakeObjectInstance_result;
        }

        public static void FreeObjectInstance(TFNWndProc ObjectInstance)
        {
        }
        [return: HWND]
        public static uint AllocateHWnd(TWndMethod Method)
        {
            // The class name carries the AppDomain's hash, for example "TPUtilWindow.12345". A
            // nonzero GetClassInfo means that name is already registered, so RegisterClass runs
            // only for the first window.
            UtilWindowClass.hInstance = HInstance();
            UtilWindowClass.lpszClassName = String.Format("{0}.{1}", new object[] {
            "TPUtilWindow",
            (AppDomain.CurrentDomain).GetHashCode()});
            bool windowclasscreated = (uint)(Windows.GetClassInfo(HInstance(), UtilWindowClass.lpszClassName, out TWndClassInfo tmpwc)) != 0;
            if (!windowclasscreated)
                Windows.RegisterClass(ref UtilWindowClass);
            // Creates a zero-size popup with no parent or menu. Messages sent during creation, or
            // all messages when Method is null, go to DefWindowProc.
            uint Result = Windows.CreateWindowEx(Windows.WS_EX_TOOLWINDOW, UtilWindowClass.lpszClassName, "", Windows.WS_POPUP, 0, 0, 0, 0, 0, 0, HInstance(), IntPtr.Zero);
            if (Method != null)
            {
                TFNWndProc mi = MakeObjectInstance(Method);
                if (Instances == null)
                    Instances = new Hashtable();
                Instances[Result] = mi as Object;
                // This replaces the window procedure with the managed handler.
                Windows.SetWindowLong(Result, Windows.GWL_WNDPROC, mi);
            }

            return Result;
        }
        /// <summary>
        /// Destroying first lets messages sent during destruction still reach a referenced
        /// delegate; assigning null keeps the key with a null value.
        /// </summary>
        public static void DeallocateHWnd([HWND] uint Wnd)
        {
            Windows.DestroyWindow(Wnd);
            if (Instances != null)
            {
                Instances[Wnd] = null;
            }

        }
        /// <summary>
        /// X keeps its low 16 bits and Y fills the high word: X=10, Y=20 gives 20&lt;&lt;16 | 10 =
        /// 1310730.
        /// </summary>
        public static int PointToLParam(TPoint P)
        {
            int Result = (P.X & 65535) | (P.Y << 16);
            return Result;
        }
        /// <summary>
        /// Uses wShowWindow only when dwFlags has bit 1 (STARTF_USESHOWWINDOW) set; otherwise
        /// returns 10.
        /// </summary>
        public static int GetCmdShow()
        {
            int Result = 10;
            _STARTUPINFO StartupInfo;
            Windows.GetStartupInfo(out StartupInfo);
            if ((StartupInfo.dwFlags & 1u) != 0u)
            {
                Result = StartupInfo.wShowWindow;
            }

            return Result;
        }
        /// <summary>
        /// Copies exactly Marshal.SizeOf(AType) bytes; Bytes must hold at least that many, and
        /// extra bytes are ignored.
        /// </summary>
        public static object BytesToStructure([In] byte[] Bytes, Type AType)
        {
            object Result;
            int Size = System.Runtime.InteropServices.Marshal.SizeOf(AType);
            IntPtr Ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(Size);
            try
            {
                System.Runtime.InteropServices.Marshal.Copy(Bytes, 0, Ptr, Size);
                Result = System.Runtime.InteropServices.Marshal.PtrToStructure(Ptr, AType);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(Ptr);
            }

            return Result;
        }
        public static byte[] StructureToBytes([In] object Struct)
        {
            byte[] Result;
            IntPtr Ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(Struct.GetType()));
            try
            {
                System.Runtime.InteropServices.Marshal.StructureToPtr(Struct, Ptr, false);
                int Size = System.Runtime.InteropServices.Marshal.SizeOf(Struct.GetType());
                Result = new byte[Size < 0 ? 0 : Size];
                System.Runtime.InteropServices.Marshal.Copy(Ptr, Result, 0, Result.Length);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(Ptr);
            }

            return Result;
        }
        /// <summary>
        /// Takes the first module of the calling assembly, so calls from this class, as in
        /// AllocateHWnd, give this library's module.
        /// </summary>
        [return: HINST]
        public static int HInstance()
        {
            int Result = unchecked((int)((IntPtr)(System.Runtime.InteropServices.Marshal.GetHINSTANCE(System.Reflection.Assembly.GetCallingAssembly().GetModules()[0]))));
            return Result;
        }
        /// <summary>
        /// Returns 0 when IsLibrary reports a library, and otherwise the entry assembly's first
        /// module.
        /// </summary>
        [return: HINST]
        public static int MainInstance()
        {
            int Result;
            if (!(Elrevia.Delphi.Units.System.IsLibrary()))
                Result = unchecked((int)((IntPtr)(System.Runtime.InteropServices.Marshal.GetHINSTANCE(System.Reflection.Assembly.GetEntryAssembly().GetModules()[0]))));
            else
                Result = 0;
            return Result;
        }
    }
}
