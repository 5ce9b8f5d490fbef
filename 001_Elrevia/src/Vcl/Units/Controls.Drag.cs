using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
  // The drag state of the Controls unit (the frame records of its nested procedures) and DragInit,
  // which starts a drag for DragInitControl.
  public sealed partial class Controls
  {
    /// <summary>What the running drag does: nothing yet, drag, or dock.</summary>
    internal enum TActiveDragKind : byte { dopNone, dopDrag, dopDock }

    /// <summary>The locals of GetDockSiteAtPos, shared with its nested checks.</summary>
    internal struct TGetDockSiteAtPosFrame
    {
      public TControl Client;
      public TPoint MousePos;
      public TWinControl Site;
      public bool CanDock;
    }

    /// <summary>The locals of IsDockSiteUncovered with the window enumeration it runs.</summary>
    internal class TIsDockSiteUncoveredFrame
    {
      public uint CurrentWnd;
      public uint TargetWnd;
      public uint ClientWnd;
      public bool Found;
      public TPoint MousePos;

      /// <summary>
      /// Walks the thread's windows in z-order: meeting the window under the mouse before the
      /// target's window sets Found; the dragged client's own window is passed over.
      /// </summary>
      public LongBool IsBeforeTargetWindow([HWND] uint Window, int Data)
      {
        if (Window == ClientWnd) return (LongBool)(-1);
        if (Window == CurrentWnd) Found = true;
        return (LongBool)(Window == CurrentWnd || Window == TargetWnd ? 0 : -1);
      }
    }

    /// <summary>A window procedure given by its address, called through CallWindowProc.</summary>
    internal class TNativeWndProc
    {
      private IntPtr FProc;
      public TNativeWndProc(IntPtr Proc) { FProc = Proc; }
      public int WndProc([HWND] uint hWnd, uint Msg, int WParam, int LParam) { return CallWindowProc(FProc, hWnd, Msg, WParam, LParam); }
    }

    /// <summary>The locals of DragDone.</summary>
    internal struct TDragDoneFrame
    {
      public bool Drop;
    }

    /// <summary>
    /// Starts the drag of DragObject: the capture window takes the mouse, and the drag shows from
    /// the start (Immediate) or once the mouse moved Threshold pixels (below 0: Mouse.DragThreshold).
    /// </summary>
    internal static void DragInit(TDragObject ADragObject, bool Immediate, int Threshold)
    {
      DragObject = ADragObject;
      DragObject.DragTarget = null;
      Windows.GetCursorPos(out DragStartPos);
      DragObject.DragPos = DragStartPos;
      DragSaveCursor = Windows.GetCursor();
      DragCapture = DragObject.Capture();
      DragThreshold = Immediate ? 0 : Threshold >= 0 ? Threshold : Mouse.DragThreshold;
      DragImageList = DragObject.GetDragImages();
      ActiveDrag = TActiveDragKind.dopNone;
      if (QualifyingSites == null) QualifyingSites = new Elrevia.Vcl.DockSiteList();
      if (Immediate) DragTo(DragStartPos);
    }
  }
}
