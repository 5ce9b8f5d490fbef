using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl.Units
{
  // The part of the Controls unit that binds controls to their windows, with the state the
  // controls use; the rest of the unit is in Elrevia.Vcl.Units.Controls.cs.
  public sealed partial class Controls
  {
    // Notifications a parent reflects to the control that sent them: the message number plus CN_BASE.
    public const int CN_BASE = 0xBC00;
    public const int CN_KEYDOWN = CN_BASE + 0x100;
    public const int CN_CHAR = CN_BASE + 0x102;
    public const int CN_SYSKEYDOWN = CN_BASE + 0x104;
    public const int CN_SYSCHAR = CN_BASE + 0x106;
    public const int CN_CTLCOLORMSGBOX = CN_BASE + 0x132;
    public const int CN_CTLCOLORSTATIC = CN_BASE + 0x138;

    // DrawEdge flags for a control's bevels: by TBevelCut (none, lowered, raised, space) for the
    // inner and the outer edge, by TBevelKind (none, tile, soft, flat), and by Ctl3D (mono when off).
    internal static readonly int[] InnerStyles = { 0, 8, 4, 0 };   // BDR_SUNKENINNER, BDR_RAISEDINNER
    internal static readonly int[] OuterStyles = { 0, 2, 1, 0 };   // BDR_SUNKENOUTER, BDR_RAISEDOUTER
    internal static readonly int[] EdgeStyles = { 0, 0, 0x1000, 0x4000 }; // BF_SOFT, BF_FLAT
    internal static readonly int[] Ctl3DStyles = { 0x8000, 0 };    // BF_MONO
    public static TWinControl CreationControl;
    public static readonly TFNWndProc InitProcDelegate = new TFNWndProc(InitWndProc);
    internal static System.Collections.Hashtable ControlHash;
    internal static TControl CaptureControl;
    public static TAnchors[] AnchorAlign = 
      new TAnchors[]{TAnchors.akLeft | TAnchors.akTop, TAnchors.akLeft | TAnchors.akTop | 
        TAnchors.akRight, TAnchors.akLeft | TAnchors.akRight | 
        TAnchors.akBottom, TAnchors.akLeft | TAnchors.akTop | 
        TAnchors.akBottom, TAnchors.akTop | TAnchors.akRight | 
        TAnchors.akBottom, TAnchors.akLeft | TAnchors.akTop | 
        TAnchors.akRight | TAnchors.akBottom, TAnchors.akLeft | 
        TAnchors.akTop};


    /// <summary>
    /// Runs once per window, as its first message: binds CreationControl to the new handle, swaps
    /// the window procedure to the control's own instance, registers the handle in ControlHash, and
    /// forwards this first message. CreationControl must be set just before the window is created,
    /// or this binds the wrong control.
    /// </summary>
    public static System.Int32 InitWndProc([HWND] System.UInt32 HWindow, System.UInt32 Msg, System.Int32 WParam, System.Int32 LParam)
    {
      System.Int32 Result;
      CreationControl.WindowHandle = HWindow;
      // The procedure is swapped before anything else so that every later message goes straight to
      // the control instead of back through InitWndProc.
      Windows.SetWindowLong(HWindow, Windows.GWL_WNDPROC, CreationControl.FHandle.FObjInstance);
      // A child window whose ID is still 0 gets its own handle as ID, so each child carries a
      // distinct nonzero ID.
      if ((Windows.GetWindowLong(HWindow, Windows.GWL_STYLE) & Windows.WS_CHILD) != 0 && Windows.GetWindowLong(
        HWindow, Windows.GWL_ID) == 0)
      {
        Windows.SetWindowLong(HWindow, Windows.GWL_ID, (System.Int32)HWindow);
      }
      if (ControlHash == null)
      {
        ControlHash = new System.Collections.Hashtable();
      }
      // A handle that is reused overwrites its old entry instead of adding a second one.
      ControlHash[HWindow] = CreationControl;
      // The first message has already arrived here, so it is passed on by hand; otherwise the
      // control would never see it.
      Result = CreationControl.FHandle.FObjInstance(HWindow, Msg, WParam, LParam);
      return Result;
    }

    public static TWinControl FindControl([HWND] System.UInt32 Handle)
    {
      TWinControl Result;
      if (ControlHash != null)
      {
        Result = ControlHash[Handle] as TWinControl;
      }
      else
      {
        Result = null;
      }
      return Result;
    }

    internal static tagWNDCLASS WndClassFromWndClassInfo(TWndClassInfo WndClassInfo)
    {
      tagWNDCLASS Result = default(tagWNDCLASS);
      Result.style = WndClassInfo.style;
      Result.cbClsExtra = WndClassInfo.cbClsExtra;
      Result.cbWndExtra = WndClassInfo.cbWndExtra;
      Result.hInstance = WndClassInfo.hInstance;
      Result.hIcon = WndClassInfo.hIcon;
      Result.hCursor = WndClassInfo.hCursor;
      Result.hbrBackground = WndClassInfo.hbrBackground;
      Result.lpszMenuName = Marshal.PtrToStringAuto(WndClassInfo.lpszMenuName);
      return Result;
    }
    /// <summary>
    /// When a non-windowed control holds the capture, the OS capture sits on its parent. Here the
    /// child is reported instead.
    /// </summary>
    public static TControl GetCaptureControl()
    {
      TControl Result;
      Result = FindControl(Windows.GetCapture());
      if (Result != null && CaptureControl != null && Result.Equals(CaptureControl.Parent))
      {
        Result = CaptureControl;
      }
      return Result;
    }

    /// <summary>
    /// A control without a window captures through its parent, which receives the mouse messages. A
    /// parentless non-windowed control cannot capture, so capture is only released.
    /// </summary>
    public static void SetCaptureControl(TControl Control)
    {
      Windows.ReleaseCapture();
      CaptureControl = null;
      if (Control != null)
      {
        if (!(Control is TWinControl))
        {
          if (Control.Parent == null)
          {
            return;
          }
          CaptureControl = Control;
          Control = Control.Parent;
        }
        Windows.SetCapture((Control as TWinControl).Handle);
      }
    }  }
}
