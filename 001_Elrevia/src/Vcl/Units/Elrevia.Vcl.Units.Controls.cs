/*
 * Keeps the process-wide state and helpers that all controls share: a map from window handles to
 * controls, mouse capture, drag-and-drop and docking, device-context release, and IME control. A
 * window created for a control is bound on its first message by InitWndProc, which reads
 * CreationControl and records the handle in ControlHash. FindControl and every lookup built on it
 * read that map. Drag state (DragControl, DragObject, ActiveDrag, DragMsgRef) is set up by
 * DragInitControl, updated for each position by DragTo, and torn down by DragDone or CancelDrag.
 * The static constructor forces the listed unit classes to initialize, then StaticInit creates the
 * objects that DoneControls frees when the domain unloads.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl.Units
{
  #region Types Declaration
  public sealed partial class Controls
  {
    #region Properties DeclarationS
    // Constants
    internal static readonly TIdentMapEntry[] Cursors;
    /// <summary>
    /// SetImeMode indexes this table by an IME mode's ordinal minus 4, so its eight entries cover
    /// ordinals 4 through 11; the chosen entry is ORed into the conversion flags.
    /// </summary>
    internal static readonly byte[] ImeConversionModes;
    // Notifications a parent reflects to the control that sent them: the message number plus CN_BASE.
    public const int CN_BASE = 0xBC00;
    /// <summary>
    /// For example, CN_KEYDOWN is 0xBC00 + 0x100 = 0xBD00; DoControlMsg produces these numbers by
    /// adding 48128 (0xBC00) to the incoming message number.
    /// </summary>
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

    // Variables
    public static TMouse Mouse;
    /// <summary>
    /// Starts false and is set by InitControls only when USER32 exports AnimateWindow.
    /// </summary>
    public static bool SupportsAnimateWindow;
    /// <summary>
    /// Must point at the control whose window is about to be created, because InitWndProc reads it
    /// when that window receives its first message.
    /// </summary>
    public static TWinControl CreationControl;
    [TAliasType(typeof(TDockTree.TDockTreeClass))]
    public static TDockTree.TDockTreeClass DefaultDockTreeClass;
    /// <summary>
    /// Held in static fields, so these delegates stay reachable for as long as the class is loaded.
    /// </summary>
    public static readonly TFNWndProc InitProcDelegate;
    public static readonly TFNWndProc WindowProcDelegate;
    /// <summary>
    /// Seven anchor combinations, filled once in the static constructor.
    /// </summary>
    public static TAnchors[] AnchorAlign;
    /// <summary>
    /// Created in StaticInit after InitControls has run.
    /// </summary>
    public static TWinControl NullDockSite;
    /// <summary>
    /// Set in StaticInit from the low byte of GetVersion, which holds the major version; it is true
    /// for 4 and above.
    /// </summary>
    public static bool NewStyleControls;
    /// <summary>
    /// Becomes true only after InitIMM32 finds imm32.dll on a Far East locale. Every Imm32 wrapper
    /// below checks it and returns false or 0 while it is false.
    /// </summary>
    internal static bool IMM32DLL;
    internal static bool IMM32DLLChecked;
    /// <summary>
    /// Maps window handles to their controls. It is created lazily by InitWndProc, so it is null
    /// until the first control window exists.
    /// </summary>
    internal static System.Collections.Hashtable ControlHash;
    /// <summary>
    /// The non-windowed control that owns the mouse, recorded by SetCaptureControl while the real
    /// capture sits on its parent's window.
    /// </summary>
    internal static TControl CaptureControl;
    /// <summary>
    /// The control being dragged or docked. Start handlers may clear it, and DragInitControl then
    /// stops early.
    /// </summary>
    internal static TControl DragControl;
    internal static TDragObject DragObject;
    /// <summary>
    /// True when DragInitControl created the drag object itself because the start handler supplied
    /// none.
    /// </summary>
    internal static bool DragInternalObject;
    internal static System.UInt32 DragCapture;
    internal static TPoint DragStartPos;
    /// <summary>
    /// Restored by DragDone when a non-dock drag ends without a drag image list.
    /// </summary>
    internal static System.UInt32 DragSaveCursor;
    /// <summary>
    /// Minimum move on either axis, in pixels, before DragTo starts an inactive drag.
    /// </summary>
    internal static System.Int32 DragThreshold;
    /// <summary>
    /// Stays dopNone until the threshold is crossed. DragTo sets it to dopDrag or dopDock, and
    /// DragDone resets it.
    /// </summary>
    internal static TActiveDragKind ActiveDrag;
    internal static TDragImageList DragImageList;
    /// <summary>
    /// Windows registered through RegisterDockSite; GetDockSiteAtPos scans them in order.
    /// </summary>
    internal static TList DockSiteList;
    /// <summary>
    /// Refilled by each dock-site search and freed and set to null when a drag ends.
    /// </summary>
    internal static Elrevia.Vcl.DockSiteList QualifyingSites;
    /// <summary>
    /// Holds the drag object after DragDone has cleared DragObject, so the final drop or cancel
    /// message and Finished can still reach it.
    /// </summary>
    internal static TDragObject DragSave;
    /// <summary>
    /// The message object from the most recent DragMessage or DragTargetMessage. It is freed when
    /// the next send replaces it and again when the drag ends.
    /// </summary>
    internal static TCMDrag DragMsgRef;
    /// <summary>
    /// A thread-safe list of control canvases. The device-context release routines lock it while
    /// they walk it.
    /// </summary>
    internal static TThreadList CanvasList;
    internal static TControl FlagControl;
    internal static System.Int32 TreeStreamEndFlag;
    #endregion


    #region Methods Declaration
    [DllImport("user32.dll", CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern System.Int32 SendMessage([HWND] System.UInt32 hWnd, System.UInt32 Msg, System.Int32 wParam, System.Int32 lParam);

    [DllImport("user32.dll", CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern System.Int32 DefWindowProc([HWND] System.UInt32 hWnd, System.UInt32 Msg, System.Int32 wParam, 
      System.Int32 lParam);

    /// <summary>
    /// One overload takes a managed TFNWndProc delegate and the other takes a raw native procedure
    /// pointer.
    /// </summary>
    [DllImport("user32.dll", CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern System.Int32 CallWindowProc(TFNWndProc lpPrevWndFunc, [HWND] System.UInt32 hWnd, System.UInt32 Msg, System.Int32 wParam, 
      System.Int32 lParam);

    [DllImport("user32.dll", CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern System.Int32 CallWindowProc(System.IntPtr lpPrevWndFunc, [HWND] System.UInt32 hWnd, System.UInt32 Msg, System.Int32 wParam, 
      System.Int32 lParam);
    #endregion

    #region static region
    //Constant Initializers
    static Controls()
    {
      //Variable Initializers
      SupportsAnimateWindow = false;
      DefaultDockTreeClass = TDockTree.TDockTreeClass.Instance;
      // Window creation routes the first message through InitWndProc, which then hands the window
      // to its control.
      InitProcDelegate = new TFNWndProc(InitWndProc);
      WindowProcDelegate = new TFNWndProc(Windows.DefWindowProc);
      AnchorAlign = new TAnchors[]{TAnchors.akLeft | TAnchors.akTop, TAnchors.akLeft | TAnchors.akTop | 
        TAnchors.akRight, TAnchors.akLeft | TAnchors.akRight | 
        TAnchors.akBottom, TAnchors.akLeft | TAnchors.akTop | 
        TAnchors.akBottom, TAnchors.akTop | TAnchors.akRight | 
        TAnchors.akBottom, TAnchors.akLeft | TAnchors.akTop | 
        TAnchors.akRight | TAnchors.akBottom, TAnchors.akLeft | 
        TAnchors.akTop};
      IMM32DLL = false;
      IMM32DLLChecked = false;
      // crSizeAll and crSize both map to -22, so either name converts to -22, and the reverse
      // lookup for -22 has two candidates.
      Cursors = new TIdentMapEntry[]{new TIdentMapEntry { Value = 0, Name = "crDefault" }, new TIdentMapEntry { Value = -2, Name = "crArrow" }, new TIdentMapEntry { Value = -3, Name = "crCross" }, new TIdentMapEntry { Value = -4, Name = "crIBeam" }, new TIdentMapEntry { Value = -6, Name = "crSizeNESW" }, new TIdentMapEntry { Value = -7, Name = "crSizeNS" }, new TIdentMapEntry { Value = -8, Name = "crSizeNWSE" }, new TIdentMapEntry { Value = -9, Name = "crSizeWE" }, new TIdentMapEntry { Value = -10, Name = "crUpArrow" }, new TIdentMapEntry { Value = -11, Name = "crHourGlass" }, 
        new TIdentMapEntry { Value = -12, Name = "crDrag" }, new TIdentMapEntry { Value = -13, Name = "crNoDrop" }, new TIdentMapEntry { Value = -14, Name = "crHSplit" }, new TIdentMapEntry { Value = -15, Name = "crVSplit" }, new TIdentMapEntry { Value = -16, Name = "crMultiDrag" }, new TIdentMapEntry { Value = -17, Name = "crSQLWait" }, new TIdentMapEntry { Value = -18, Name = "crNo" }, new TIdentMapEntry { Value = -19, Name = "crAppStart" }, new TIdentMapEntry { Value = -20, Name = "crHelp" }, new TIdentMapEntry { Value = -21, Name = "crHandPoint" }, 
        new TIdentMapEntry { Value = -22, Name = "crSizeAll" }, new TIdentMapEntry { Value = -22, Name = "crSize" }};
      TreeStreamEndFlag = -1;
      // Eight entries, one for each IME mode ordinal from 4 to 11 (see SetImeMode).
      ImeConversionModes = new byte[]{0, 8, 9, 3, 
        11, 9, 1, 9};
      // Runs each dependency's type initializer before StaticInit uses them; a type whose
      // initializer has already run is left alone.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Elrevia.Delphi.Units.System).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Messages).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Windows).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(MultiMon).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(WinUtils).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Imm).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(CommCtrl).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Classes).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(SysUtils).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Graphics).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Menus).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(ImgList).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(ActnList).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Types).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Variants).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Forms).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(ActiveX).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Math).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Themes).TypeHandle));
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Consts).TypeHandle));
      // Runs last, once every field above and every dependency class has been initialized.
      StaticInit();
    }
    #endregion

    #region Methods
    /// <summary>
    /// Mirrors left and right justification for right-to-left layouts; any other alignment, such as
    /// centered, is left unchanged.
    /// </summary>
    public static void ChangeBiDiModeAlignment(ref TAlignment Alignment)
    {
      switch (Alignment)
      {
        case TAlignment.taLeftJustify:
          Alignment = TAlignment.taRightJustify;
          break;
        
        case TAlignment.taRightJustify:
          Alignment = TAlignment.taLeftJustify;
          break;
      }
    }


    /// <summary>
    /// Receives the first message of a newly created control window. It binds that window to
    /// CreationControl, then answers the message through the control's own window procedure so
    /// nothing is lost.
    /// </summary>
    public static System.Int32 InitWndProc([HWND] System.UInt32 HWindow, System.UInt32 Msg, System.Int32 WParam, System.Int32 LParam)
    {
      System.Int32 Result;
      CreationControl.WindowHandle = HWindow;
      // Subclasses the window, so every later message goes straight to the control's procedure and
      // InitWndProc is not called again for this window.
      Windows.SetWindowLong(HWindow, Windows.GWL_WNDPROC, CreationControl.FHandle.FObjInstance);
      // A child window whose ID is still 0 gets its own handle value as its ID.
      if ((Windows.GetWindowLong(HWindow, Windows.GWL_STYLE) & Windows.WS_CHILD) != 0 && Windows.GetWindowLong(
        HWindow, Windows.GWL_ID) == 0)
      {
        Windows.SetWindowLong(HWindow, Windows.GWL_ID, (System.Int32)HWindow);
      }
      if (ControlHash == null)
      {
        ControlHash = new System.Collections.Hashtable();
      }
      // Registers the handle so that FindControl, IsVCLControl and the drag routines can map it
      // back to this control.
      ControlHash[HWindow] = CreationControl;
      Result = CreationControl.FHandle.FObjInstance(HWindow, Msg, WParam, LParam);
      return Result;
    }

    /// <summary>
    /// Returns null when the map has not been created yet, when the handle is not in it, or when
    /// the stored object is not a TWinControl.
    /// </summary>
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

    public static System.Boolean IsVCLControl([HWND] System.UInt32 Handle)
    {
      System.Boolean Result = FindControl(Handle) != null;
      return Result;
    }

    /// <summary>
    /// Returns 0 without sending anything while the application window has no handle.
    /// </summary>
    public static System.Int32 SendAppMessage(System.UInt32 Msg, System.Int32 WParam, System.Int32 LParam)
    {
      System.Int32 Result;
      if (Forms.Application.Handle != 0)
      {
        Result = SendMessage(Forms.Application.Handle, Msg, WParam, LParam);
      }
      else
      {
        Result = 0;
      }
      return Result;
    }

    /// <summary>
    /// Converts a cursor value to its name through the Cursors table; the Boolean reports whether a
    /// match was found.
    /// </summary>
    public static System.Boolean CursorToIdent(System.Int32 Cursor, ref System.String Ident)
    {
      System.Boolean Result = Classes.IntToIdent(Cursor, ref Ident, Cursors);
      return Result;
    }

    /// <summary>
    /// Converts a cursor name to its value using the same Cursors table.
    /// </summary>
    public static System.Boolean IdentToCursor([In] System.String Ident, ref System.Int32 Cursor)
    {
      System.Boolean Result = Classes.IdentToInt(Ident, ref Cursor, Cursors);
      return Result;
    }

    /// <summary>
    /// Pos is 1-based and returns 0 when there is no match, so a hint without "|" is returned
    /// whole. For "Save|Saves the file", P is 5 and the result is Substring(0, 4), which is "Save".
    /// </summary>
    public static System.String GetShortHint([In] System.String Hint)
    {
      System.Int32 P;
      System.String Result;
      P = Elrevia.Delphi.Units.System.Pos("|", Hint);
      if (P == 0)
      {
        Result = Hint;
      }
      else
      {
        Result = (Hint).Substring(0, P - 1);
      }
      return Result;
    }

    /// <summary>
    /// Splits only at the first "|". For "Save|Saves the file", P is 5 and Substring(5) returns
    /// "Saves the file"; a hint without "|" is returned whole.
    /// </summary>
    public static System.String GetLongHint([In] System.String Hint)
    {
      System.Int32 P;
      System.String Result;
      P = Elrevia.Delphi.Units.System.Pos("|", Hint);
      if (P == 0)
      {
        Result = Hint;
      }
      else
      {
        Result = (Hint).Substring(P + 1 - 1);
      }
      return Result;
    }

    /// <summary>
    /// Lets the parent paint its background under the control by shifting the DC origin by the
    /// control's Left and Top before sending WM_ERASEBKGND, then restoring the origin.
    /// Control.Parent must not be null.
    /// </summary>
    public static void PerformEraseBackground(TControl Control, [HDC] System.UInt32 DC)
    {
      TPoint P;
      Windows.GetWindowOrgEx(DC, out P);
      Windows.SetWindowOrgEx(DC, P.X + Control.Left, P.Y + Control.Top, System.IntPtr.Zero);
      Control.Parent.Perform(Messages.WM_ERASEBKGND, (System.Int32)DC, (System.Int32)DC);
      Windows.SetWindowOrgEx(DC, P.X, P.Y, System.IntPtr.Zero);
    }

    public static TControl GetCaptureControl()
    {
      TControl Result;
      Result = FindControl(Windows.GetCapture());
      // When the window holding capture is the parent of the recorded non-windowed control, that
      // control is reported instead of the parent.
      if (Result != null && CaptureControl != null && Result.Equals(CaptureControl.Parent))
      {
        Result = CaptureControl;
      }
      return Result;
    }

    /// <summary>
    /// Always releases the current capture first, so passing null simply ends capture.
    /// </summary>
    public static void SetCaptureControl(TControl Control)
    {
      Windows.ReleaseCapture();
      CaptureControl = null;
      if (Control != null)
      {
        // A non-windowed control cannot hold capture itself. Its parent's window takes the capture
        // and CaptureControl remembers the child; a parentless one gets no capture at all.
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
    }

    /// <summary>
    /// Checks whether the target site's top-level window is visible at the mouse position rather
    /// than hidden behind another window of this thread. It returns false only when an overlapping
    /// window is found whose rectangle intersects the site's docking rectangle.
    /// </summary>
    internal static System.Boolean IsDockSiteUncovered([In] ref TGetDockSiteAtPosFrame Params, TWinControl Target)
    {
      TRect R = default(TRect);
      TWinControl LTargetWinControl;
      TIsDockSiteUncoveredFrame F;
      System.Boolean Result = true;
      F = new TIsDockSiteUncoveredFrame();
      F.CurrentWnd = DragFindWindow(Params.MousePos);
      // A window not owned by the application window is replaced by the top-level control that
      // contains it; if it is not a control at all, the site counts as uncovered.
      if (Windows.GetWindow(F.CurrentWnd, Windows.GW_OWNER) != Forms.Application.Handle)
      {
        LTargetWinControl = FindControl(F.CurrentWnd);
        if (LTargetWinControl == null)
        {
          return Result;
        }
        // Walks up to the outermost parent so that top-level windows are compared.
        for (; LTargetWinControl.Parent != null; LTargetWinControl = LTargetWinControl.Parent)
        {
        }
        F.CurrentWnd = LTargetWinControl.Handle;
      }
      if (F.CurrentWnd != 0)
      {
        LTargetWinControl = Target;
        for (; LTargetWinControl.Parent != null; LTargetWinControl = LTargetWinControl.Parent)
        {
        }
        F.TargetWnd = LTargetWinControl.Handle;
        // When the window under the mouse is the target's own top-level window, nothing covers it
        // and the result stays true.
        if (F.CurrentWnd != F.TargetWnd)
        {
          // ClientWnd identifies the dragged client's top-level window, or its own handle, or 0
          // for a parentless non-windowed client, so the enumeration can take it into account.
          if (Params.Client.Parent != null)
          {
            LTargetWinControl = Params.Client.Parent;
            for (; LTargetWinControl.Parent != null; LTargetWinControl = LTargetWinControl.Parent)
            {
            }
            F.ClientWnd = LTargetWinControl.Handle;
          }
          else
          {
            if (Params.Client is TWinControl)
            {
              F.ClientWnd = (Params.Client as TWinControl).Handle;
            }
            else
            {
              F.ClientWnd = 0;
            }
          }
          F.Found = false;
          F.MousePos = Params.MousePos;
          // Enumerates this thread's windows through F.IsBeforeTargetWindow, which sets F.Found.
          Windows.EnumThreadWindows(Windows.GetCurrentThreadId(), new TFNWndEnumProc(F.IsBeforeTargetWindow), 0);
          if (F.Found)
          {
            TRect SourceRect = default(TRect);
            Windows.GetWindowRect(F.CurrentWnd, out SourceRect);
            Target.GetSiteInfo(Params.Client, ref R, Params.MousePos, ref Params.CanDock);
            // When the dragged control is hosted in the window under the mouse, that window does
            // not count as covering the target.
            if (!(DragObject is TDragDockObject) || ((DragObject as TDragDockObject).Control.HostDockSite == 
              null || (DragObject as TDragDockObject).Control.HostDockSite.Handle != F.CurrentWnd))
            {
              // IntersectRect writes the overlap into SourceRect; only the Boolean result is used
              // here.
              if (Types.IntersectRect(out SourceRect, SourceRect, R))
              {
                Result = false;
              }
            }
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// True when the candidate site is a descendant window of the dragged windowed control, which
    /// would mean docking a control inside itself. A non-windowed client never contains a site.
    /// </summary>
    internal static System.Boolean IsSiteInsideClient([In] ref TGetDockSiteAtPosFrame Params)
    {
      System.Boolean Result;
      if (Params.Client is TWinControl)
      {
        Result = (System.Int32)Windows.IsChild((Params.Client as TWinControl).Handle, Params.Site.Handle) != 0;
      }
      else
      {
        Result = false;
      }
      return Result;
    }

    /// <summary>
    /// Returns the dock site under MousePos that accepts Client, or null. Every registered site is
    /// filtered, asked for its docking rectangle, and collected; GetTopSite then picks one, and the
    /// pick is dropped if another window covers it.
    /// </summary>
    internal static TWinControl GetDockSiteAtPos(TPoint MousePos, TControl Client)
    {
      TGetDockSiteAtPosFrame Params = default(TGetDockSiteAtPosFrame);
      Params.Client = Client;
      Params.MousePos = MousePos;
      System.Int32 Index, StopIndex;
      TWinControl Result = null;
      TRect R = default(TRect);
      // Because != binds tighter than ^, this is AutoDragDocking XOR (the high bit of GetKeyState
      // for key 17 is set). The search runs when auto-docking is on and the key is up, or off and
      // the key is held.
      if (DockSiteList != null && Forms.Application.AutoDragDocking ^ (System.Int32)(Windows.GetKeyState(17) & -32768) != 0)
      {
        QualifyingSites.Clear();
        System.Int32 StartIndex = 0;
        StopIndex = DockSiteList.Count - 1;
        Index = StartIndex;
        if (Index <= StopIndex)
        {
          // Together with the loop test Index != StopIndex, this visits indices 0 through Count -
          // 1 and skips an empty list.
          StopIndex++;
          do
          {
            Params.Site = DockSiteList[Index] as TWinControl;
            if (!Params.Site.Equals(Params.Client) && Params.Site.Showing && Params.Site.Enabled && 
              (System.Int32)Windows.IsWindowVisible(Params.Site.Handle) != 0 && !IsSiteInsideClient(ref Params))
            {
              // The client's current host qualifies only if it has more than one visible client,
              // so re-docking has something to rearrange.
              if (!object.Equals(Params.Client.HostDockSite, Params.Site) || Params.Site.VisibleDockClientCount > 1)
              {
                // CanDock is preset to true on each pass; GetSiteInfo may clear it and fills R
                // with the site's docking rectangle in screen terms.
                Params.CanDock = true;
                Params.Site.GetSiteInfo(Params.Client, ref R, Params.MousePos, ref Params.CanDock);
                if (Params.CanDock && Types.PtInRect(R, Params.MousePos))
                {
                  QualifyingSites.AddSite(Params.Site);
                }
              }
            }
            Index++;
          }
          while (Index != StopIndex);
        }
        if (QualifyingSites.Count > 0)
        {
          Result = QualifyingSites.GetTopSite();
        }
        // A chosen site that another window covers at the mouse position is discarded.
        if (Result != null && !IsDockSiteUncovered(ref Params, Result))
        {
          Result = null;
        }
      }
      return Result;
    }

    /// <summary>
    /// Creates the list on first use. Registering twice adds nothing, unregistering an absent site
    /// does nothing, and a null site is ignored.
    /// </summary>
    internal static void RegisterDockSite(TWinControl Site, System.Boolean DoRegister)
    {
      System.Int32 Index;
      if (Site != null)
      {
        if (DockSiteList == null)
        {
          DockSiteList = new TList();
        }
        Index = DockSiteList.IndexOf(Site);
        if (DoRegister)
        {
          if (Index == -1)
          {
            DockSiteList.Add(Site);
          }
        }
        else
        {
          if (Index != -1)
          {
            DockSiteList.Delete(Index);
          }
        }
      }
    }

    /// <summary>
    /// Packs the drag data into a TCMDrag and sends message 45359 synchronously to Handle,
    /// returning the handler's result. A zero handle returns 0 without sending.
    /// </summary>
    internal static System.Int32 DragMessage([HWND] System.UInt32 Handle, TDragMessage Msg, TDragObject Source, System.Object Target, [In] TPoint Pos)
    {
      System.Int32 Result = 0;
      TDragRec DragRec;
      TCMDrag DragMsg;
      if (Handle != 0)
      {
        DragRec = new TDragRec();
        DragRec.Pos = Pos;
        DragRec.Target = Target;
        DragRec.Source = Source;
        DragRec.Docking = ActiveDrag == TActiveDragKind.dopDock;
        DragMsg = new TCMDrag();
        DragMsg.DragMessage = Msg;
        DragMsg.DragRec = DragRec;
        Result = SendMessage(Handle, 45359, DragMsg.OriginalMessage.WParam, 
          DragMsg.OriginalMessage.LParam);
        // The previous message object is freed only after this send has returned, and the new one
        // is kept until the next send or DragDone.
        if (DragMsgRef != null)
        {
          DragMsgRef.Free();
        }
        DragMsgRef = DragMsg;
      }
      return Result;
    }

    /// <summary>
    /// Asks the window at Handle which control should receive the drag. It sends the same message
    /// as DragMessage with Target preset to null, then reads Target back from DragRec, so the
    /// result is whatever the handler stored there.
    /// </summary>
    internal static System.Object DragTargetMessage([HWND] System.UInt32 Handle, TDragMessage Msg, TDragObject Source, [In] TPoint Pos)
    {
      TDragRec DragRec;
      TCMDrag DragMsg;
      System.Object Result = null;
      if (Handle != 0)
      {
        DragRec = new TDragRec();
        DragRec.Pos = Pos;
        DragRec.Target = null;
        DragRec.Source = Source;
        DragRec.Docking = ActiveDrag == TActiveDragKind.dopDock;
        DragMsg = new TCMDrag();
        DragMsg.DragMessage = Msg;
        DragMsg.DragRec = DragRec;
        SendMessage(Handle, 45359, DragMsg.OriginalMessage.WParam, DragMsg.OriginalMessage.LParam
          );
        Result = DragRec.Target;
        if (DragMsgRef != null)
        {
          DragMsgRef.Free();
        }
        DragMsgRef = DragMsg;
      }
      return Result;
    }

    /// <summary>
    /// True only for a non-zero handle owned by the current process and present in ControlHash.
    /// </summary>
    internal static System.Boolean IsDelphiHandle([HWND] System.UInt32 Handle)
    {
      System.Boolean Result = false;
      System.UInt32 ProcessId;
      if (Handle != 0 && Windows.GetWindowThreadProcessId(Handle, out ProcessId) != 0 && ProcessId == Windows.GetCurrentProcessId()
        )
      {
        Result = FindControl(Handle) != null;
      }
      return Result;
    }

    /// <summary>
    /// Starts at the window under Pos and climbs parents until it reaches a window that
    /// IsDelphiHandle accepts. It returns 0 when no ancestor qualifies.
    /// </summary>
    [return: HWND]
    internal static System.UInt32 DragFindWindow([In] TPoint Pos)
    {
      System.UInt32 Result = Windows.WindowFromPoint(Pos);
      if (Result != 0)
      {
        do
        {
          if (IsDelphiHandle(Result))
          {
            break;
          }
          Result = Windows.GetParent(Result);
        }
        while (Result != 0);
      }
      return Result;
    }

    /// <summary>
    /// A plain drag asks the window under the point for its target. A dock drag searches the
    /// registered dock sites instead and updates Handle only when a site is found, so the caller's
    /// value is otherwise left as it was.
    /// </summary>
    internal static System.Object DragFindTarget([In] TPoint Pos, [HWND] ref System.UInt32 Handle, TDragKind DragKind, TControl Client)
    {
      System.Object Result;
      if (DragKind == TDragKind.dkDrag)
      {
        Handle = DragFindWindow(Pos);
        Result = DragTargetMessage(Handle, TDragMessage.dmFindTarget, DragObject, Pos);
      }
      else
      {
        Result = GetDockSiteAtPos(Pos, Client);
        if (Result != null)
        {
          Handle = (Result as TWinControl).Handle;
        }
      }
      return Result;
    }

    /// <summary>
    /// Sends Msg to the current target and reports a non-zero reply as true; with no target it
    /// returns false without sending.
    /// </summary>
    internal static System.Boolean DoDragOver(TDragMessage DragMsg)
    {
      System.Boolean Result = false;
      if (DragObject.DragTarget != null)
      {
        Result = DragMessage(DragObject.DragHandle, DragMsg, DragObject, DragObject.DragTarget, DragObject.DragPos) != 
          0;
      }
      return Result;
    }

    /// <summary>
    /// Finds which of the target site's dock clients the mouse is over. It returns null when the
    /// site uses no dock manager, has no clients, or its only client is the control being dragged.
    /// </summary>
    internal static TControl FindDropOnControl()
    {
      TControl Result = null;
      TWinControl Dock;
      System.Int32 Index;
      TControl P;
      Dock = DragObject.DragTarget as TWinControl;
      if (Dock != null && Dock.UseDockManager && Dock.FDockClients != null && Dock.DockClientCount != 0
        )
      {
        if (Dock.DockClientCount != 1 || !Dock.FDockClients[0].Equals((DragObject as TDragDockObject).Control))
        {
          // Climbs from the control under the mouse toward the site and stops at the first
          // ancestor that is one of the site's dock clients.
          for (P = FindDragTarget(DragObject.DragPos, false); P != null && !P.Equals(Dock); P = P.Parent)
          {
            Index = Dock.FDockClients.IndexOf(P);
            if (Index != -1)
            {
              Result = Dock[Index];
              break;
            }
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// Advances the drag to Pos. It finds the target, sends leave and enter messages on a change,
    /// updates the cursor and drag image, and for docking computes the drop control and edge and
    /// redraws the dock outline.
    /// </summary>
    internal static void DragTo([In] TPoint Pos)
    {
      System.UInt32 Handle = 0;
      TControl Target;
      TCursor CursorShape;
      TDragDockObject Dock;
      TDragDockObject DockObj;
      System.Boolean WasDock;
      // An inactive drag starts only when the move reaches the threshold on either axis. With a
      // threshold of 5 and a start at (100,100), (103,104) does nothing, while (105,100) starts
      // the drag.
      if (ActiveDrag != TActiveDragKind.dopNone || System.Math.Abs(DragStartPos.X - Pos.X) >= DragThreshold || System.Math.Abs(DragStartPos.Y - Pos.Y) >= 
        DragThreshold)
      {
        Target = (TControl) DragFindTarget(Pos, ref Handle, DragControl.DragKind, DragControl);
        // On the first active move, the drag image starts at the original press position, not at
        // the current one.
        if (ActiveDrag == TActiveDragKind.dopNone && DragImageList != null)
        {
          DragImageList.BeginDrag(Windows.GetDesktopWindow(), DragStartPos.X, DragStartPos.Y);
        }
        if (DragControl.DragKind == TDragKind.dkDrag)
        {
          ActiveDrag = TActiveDragKind.dopDrag;
          WasDock = false;
        }
        else
        {
          // WasDock is true only if a dock drag was already running, so the first dock move does
          // not erase an outline that was never drawn.
          WasDock = ActiveDrag != TActiveDragKind.dopNone;
          ActiveDrag = TActiveDragKind.dopDock;
        }
        // Leave goes to the old target before enter goes to the new one. Either handler may end
        // the drag and set DragObject to null, hence the checks after each call.
        if (!object.Equals(Target, DragObject.DragTarget))
        {
          DoDragOver(TDragMessage.dmDragLeave);
          if (DragObject == null)
          {
            return;
          }
          DragObject.DragTarget = Target;
          DragObject.DragHandle = Handle;
          DragObject.DragPos = Pos;
          DoDragOver(TDragMessage.dmDragEnter);
          if (DragObject == null)
          {
            return;
          }
        }
        DragObject.DragPos = Pos;
        if (DragObject.DragTarget != null)
        {
          DragObject.DragTargetPos = (DragObject.DragTarget as TControl).ScreenToClient(Pos);
        }
        // Whether the target accepts the move, from the dmDragMove reply, decides the cursor
        // shape.
        CursorShape = DragObject.GetDragCursor(DoDragOver(TDragMessage.dmDragMove), Pos.X, Pos.Y
          );
        if (DragImageList != null)
        {
          // The image is shown when there is no target, when the target sets csDisplayDragImage,
          // or when the drag object asks for it always; otherwise the image is hidden and only the
          // cursor remains.
          if (Target == null || (Target.ControlStyle & TControlStyle.csDisplayDragImage) != 0 || DragObject.AlwaysShowDragImages
            )
          {
            DragImageList.DragCursor = CursorShape;
            if (!DragImageList.Dragging)
            {
              DragImageList.BeginDrag(Windows.GetDesktopWindow(), Pos.X, Pos.Y);
            }
            else
            {
              DragImageList.DragMove(Pos.X, Pos.Y);
            }
          }
          else
          {
            DragImageList.EndDrag();
            Windows.SetCursor(Forms.Screen.get_Cursors((System.Int16)CursorShape));
          }
        }
        Windows.SetCursor(Forms.Screen.get_Cursors((System.Int16)CursorShape));
        if (ActiveDrag == TActiveDragKind.dopDock)
        {
          Dock = DragObject as TDragDockObject;
          if (Target == null)
          {
            Dock.Control.DockTrackNoTarget(DragObject as TDragDockObject, Pos.X, Pos.Y);
          }
          else
          {
            Dock.FDropOnControl = FindDropOnControl();
            if (Dock.FDropOnControl == null)
            {
              Dock.FDropAlign = (DragObject.DragTarget as TWinControl).GetDockEdge(DragObject.DragTargetPos);
            }
            else
            {
              Dock.FDropAlign = Dock.FDropOnControl.GetDockEdge(Dock.FDropOnControl.ScreenToClient(Pos));
            }
          }
          if (DragObject != null)
          {
            DockObj = DragObject as TDragDockObject;
            // The outline is redrawn only when the dock rectangle has changed; the old one is
            // erased first only if a dock drag was already under way and the object allows erasing
            // while moving.
            if (!DockObj.FDockRect.Equals(DockObj.FEraseDockRect))
            {
              if (WasDock && DockObj.EraseWhenMoving)
              {
                DockObj.EraseDragDockImage();
              }
              DockObj.DrawDragDockImage();
              DockObj.FEraseDockRect = DockObj.FDockRect;
            }
          }
        }
      }
    }

    /// <summary>
    /// Starts a drag or dock of Control, depending on its FDragKind. It lets the start handler
    /// supply a drag object, creates a default one otherwise, records the initial dock rectangle
    /// for docking, and then hands over to DragInit.
    /// </summary>
    internal static void DragInitControl(TControl Control, System.Boolean Immediate, System.Int32 Threshold)
    {
      TDragObject DragObject = null;
      // Set before the start handler runs, so the handler can cancel by clearing it; the checks
      // that follow then return without starting.
      DragControl = Control;
      try
      {
        DragInternalObject = false;
        if (Control.FDragKind == TDragKind.dkDrag)
        {
          Control.DoStartDrag(ref DragObject);
          if (DragControl == null)
          {
            Elrevia.Delphi.Units.System.ExceptObject = null;
            return;
          }
          // When no object was supplied, a default one is created and flagged as internal.
          if (DragObject == null)
          {
            DragObject = new TDragControlObject(Control);
            DragInternalObject = true;
          }
        }
        else
        {
          Control.DoStartDock(ref DragObject);
          if (DragControl == null)
          {
            Elrevia.Delphi.Units.System.ExceptObject = null;
            return;
          }
          if (DragObject == null)
          {
            DragObject = new TDragDockObject(Control);
            DragInternalObject = true;
          }
          TPoint ScreenPos;
          TDragDockObject Dock = DragObject as TDragDockObject;
          // A windowed control's rectangle is its window rectangle. Otherwise the top-left is the
          // cursor position (when there is no parent) or the client origin in screen terms, and
          // the size comes from Width and Height: a control at (50,60) sized 80x20 gives
          // (50,60)-(130,80).
          if (Dock.Control is TWinControl)
          {
            Windows.GetWindowRect((Dock.Control as TWinControl).Handle, out Dock.FDockRect);
          }
          else
          {
            if (Dock.Control.Parent == null && !(Dock.Control is TWinControl))
            {
              Windows.GetCursorPos(out ScreenPos);
              Dock.FDockRect.TopLeft = ScreenPos;
            }
            else
            {
              Dock.FDockRect.TopLeft = Dock.Control.ClientToScreen(Types.Point(0, 0));
            }
            Dock.FDockRect.BottomRight = Types.Point(Dock.FDockRect.Left + Dock.Control.Width, Dock.FDockRect.Top + Dock.Control.
              Height);
          }
          // The erase rectangle starts equal to the dock rectangle, so DragTo draws no outline
          // until the dock rectangle changes.
          Dock.FEraseDockRect = Dock.FDockRect;
        }
        DragInit(DragObject, Immediate, Threshold);
      }
      catch (System.Exception E)
      {
        // A non-Exception object thrown from another language arrives wrapped in
        // RuntimeWrappedException, so the inner object is stored instead. DragControl is cleared
        // before the rethrow so no half-started drag remains.
        object exception_value = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
        Elrevia.Delphi.Units.System.ExceptObject = exception_value;

        DragControl = null;
        throw;
      }
    }

    /// <summary>
    /// Outside a dock drop, the result is simply whether there is a target. For a dock drop, a
    /// floating or unhosted control may always undock; otherwise the current host decides through
    /// DoUnDock.
    /// </summary>
    internal static System.Boolean CanUndockClient([In] ref TDragDoneFrame Params)
    {
      System.Boolean Result = DragObject.DragTarget != null;
      if (Params.Drop && ActiveDrag == TActiveDragKind.dopDock)
      {
        if (DragControl.Floating || DragControl.FHostDockSite == null)
        {
          Result = true;
        }
        else
        {
          if (DragControl.FHostDockSite != null)
          {
            Result = DragControl.FHostDockSite.DoUnDock(DragObject.DragTarget as TWinControl, DragControl);
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// Ends the current drag. It works out whether the drop is accepted, floats a docked control
    /// when needed, clears the shared drag state, sends the drop or cancel message to the last
    /// target, and calls Finished on the drag object.
    /// </summary>
    public static void DragDone(System.Boolean Drop)
    {
      TDragDoneFrame Params = default(TDragDoneFrame);
      Params.Drop = Drop;
      TDragDockObject DockObj = null;
      System.Boolean Accepted = false;
      TDragMessage Msg;
      TPoint P = default(TPoint);
      // Cancelling guards against re-entry: a DragDone triggered from inside this one finds it set
      // and returns immediately.
      if (DragObject != null && !DragObject.Cancelling)
      {
        try
        {
          DragSave = DragObject;
          try
          {
            DragObject.Cancelling = true;
            DragObject.FDropped = Params.Drop;
            // Releases the mouse capture held for the drag, using the DragCapture value.
            DragObject.ReleaseCapture(DragCapture);
            if (ActiveDrag == TActiveDragKind.dopDock)
            {
              DockObj = (TDragDockObject) DragObject;
              DockObj.EraseDragDockImage();
              // A dock drag with no target ends by floating the control.
              DockObj.Floating = DockObj.DragTarget == null;
            }
            // Finished receives target-relative coordinates when the target is a control and
            // screen coordinates otherwise.
            if (DragObject.DragTarget != null && DragObject.DragTarget is TControl)
            {
              P = DragObject.DragTargetPos;
            }
            else
            {
              P = DragObject.DragPos;
            }
            
            // Evaluated left to right with short-circuiting. For a non-floating drag, dmDragLeave
            // is sent even when Drop is false, and the final && Drop then rejects it. For a
            // floating dock drop, no leave message is sent.
            Accepted = CanUndockClient(ref Params) && (ActiveDrag == TActiveDragKind.dopDock && DockObj.Floating || (ActiveDrag != 
              TActiveDragKind.dopNone && DoDragOver(TDragMessage.dmDragLeave))) && Params.Drop;
            if (ActiveDrag == TActiveDragKind.dopDock)
            {
              if (Accepted && DockObj.Floating)
              {
                TCustomForm ParentForm = Forms.GetParentForm(DockObj.Control, true);
                // The control is removed as its form's active control before being floated out of
                // that form.
                if (ParentForm != null && object.Equals(ParentForm.ActiveControl, DockObj.Control))
                {
                  ParentForm.ActiveControl = null;
                }
                DragControl.FloatControl((TDragDockObject) DragObject);
              }
            }
            else
            {
              if (DragImageList != null)
              {
                DragImageList.EndDrag();
              }
              else
              {
                Windows.SetCursor(DragSaveCursor);
              }
            }
            DragControl = null;
            if (DragMsgRef != null)
            {
              DragMsgRef.Free();
              DragMsgRef = null;
            }
            // DragObject is cleared before the final message, so code running in the drop handler
            // sees no active drag; DragSave still holds the object.
            DragObject = null;
            if (DragSave != null && DragSave.DragTarget != null)
            {
              Msg = TDragMessage.dmDragDrop;
              // On cancel, the saved position and the coordinates passed to Finished are both
              // reset to (0,0).
              if (!Accepted)
              {
                Msg = TDragMessage.dmDragCancel;
                DragSave.FDragPos.X = 0;
                DragSave.FDragPos.Y = 0;
                P.X = 0;
                P.Y = 0;
              }
              DragMessage(DragSave.DragHandle, Msg, DragSave, DragSave.DragTarget, DragSave.DragPos);
            }
          }
          finally
          {
            // Runs even if the code above throws, so the site list, the Cancelling flag, the
            // Finished callback and the message object are always dealt with.
            QualifyingSites.Free();
            QualifyingSites = null;
            if (DragSave != null)
            {
              DragSave.Cancelling = false;
              DragSave.Finished(DragSave.DragTarget, P.X, P.Y, Accepted);
            }
            if (DragMsgRef != null)
            {
              DragMsgRef.Free();
              DragMsgRef = null;
            }
            DragObject = null;
          }
        }
        finally
        {
          // The shared globals are reset last, so the next drag starts from dopNone.
          DragControl = null;
          DragSave = null;
          ActiveDrag = TActiveDragKind.dopNone;
        }
      }
    }

    /// <summary>
    /// Clears DragControl even when no drag object exists yet.
    /// </summary>
    public static void CancelDrag()
    {
      if (DragObject != null)
      {
        DragDone(false);
      }
      DragControl = null;
    }

    /// <summary>
    /// Climbs parents from the window under Pos until one maps to a control; returns null when none
    /// does.
    /// </summary>
    public static TWinControl FindVCLWindow([In] TPoint Pos)
    {
      System.UInt32 LWindow = Windows.WindowFromPoint(Pos);
      TWinControl Result = null;
      if (LWindow != 0)
      {
        do
        {
          Result = FindControl(LWindow);
          if (Result != null)
          {
            break;
          }
          LWindow = Windows.GetParent(LWindow);
        }
        while (LWindow != 0);
      }
      return Result;
    }

    /// <summary>
    /// Returns the control under the mouse inside the outermost-found windowed control, or that
    /// windowed control itself when no child is at the point. AllowDisabled decides whether
    /// disabled children count.
    /// </summary>
    public static TControl FindDragTarget([In] TPoint Pos, System.Boolean AllowDisabled)
    {
      TWinControl WinControl;
      TControl Result = null;
      WinControl = FindVCLWindow(Pos);
      if (WinControl != null)
      {
        Result = WinControl;
        TControl ControlAtPos = WinControl.ControlAtPos(WinControl.ScreenToClient(Pos), AllowDisabled, false, false);
        if (ControlAtPos != null)
        {
          Result = ControlAtPos;
        }
      }
      return Result;
    }

    /// <summary>
    /// Creates the list on first use, so callers can hold null until an item is added.
    /// </summary>
    internal static void ListAdd(ref TList List, System.Object Item)
    {
      if (List == null)
      {
        List = new TList();
      }
      List.Add(Item);
    }

    /// <summary>
    /// Sets the list back to null once it becomes empty; List must not be null on entry.
    /// </summary>
    internal static void ListRemove(ref TList List, [In] System.Object Item)
    {
      List.Remove(Item);
      if (List.Count == 0)
      {
        List = null;
      }
    }

    /// <summary>
    /// Moves the logical origin back by (DX, DY). From origin (0,0) with DX = 10, the origin
    /// becomes (-10,0), so logical x 0 draws at device x 10.
    /// </summary>
    public static void MoveWindowOrg([HDC] System.UInt32 DC, System.Int32 DX, System.Int32 DY)
    {
      TPoint P;
      Windows.GetWindowOrgEx(DC, out P);
      Windows.SetWindowOrgEx(DC, P.X - DX, P.Y - DY, System.IntPtr.Zero);
    }

    /// <summary>
    /// Frees the device context of the first canvas, in list order, that can be locked without
    /// waiting, then stops. Canvases that are locked elsewhere are skipped.
    /// </summary>
    internal static void FreeDeviceContext()
    {
      TControlCanvas DrawControl;
      System.Int32 Index, StopIndex;
      TList List = CanvasList.LockList();
      try
      {
        System.Int32 StartIndex = 0;
        StopIndex = List.Count - 1;
        Index = StartIndex;
        if (Index <= StopIndex)
        {
          StopIndex++;
          do
          {
            DrawControl = List[Index] as TControlCanvas;
            if (DrawControl.TryLock())
            {
              try
              {
                DrawControl.FreeHandle();
                Elrevia.Delphi.Units.System.ExceptObject = null;
                // Returning from inside the nested try blocks still runs both finally blocks, so
                // the canvas and the list are unlocked.
                return;
              }
              finally
              {
                DrawControl.Unlock();
              }
            }
            Index++;
          }
          while (Index != StopIndex);
        }
      }
      finally
      {
        CanvasList.UnlockList();
      }
    }

    /// <summary>
    /// Frees the device context of every canvas that can be locked, walking from the end of the
    /// list to the start. Canvases currently locked elsewhere keep theirs.
    /// </summary>
    internal static void FreeDeviceContexts()
    {
      System.Int32 Index;
      TControlCanvas DrawControl;
      TList List = CanvasList.LockList();
      try
      {
        Index = List.Count - 1;
        if (Index >= 0)
        {
          do
          {
            DrawControl = List[Index] as TControlCanvas;
            if (DrawControl.TryLock())
            {
              try
              {
                DrawControl.FreeHandle();
              }
              finally
              {
                DrawControl.Unlock();
              }
            }
            Index--;
          }
          while (Index != -1);
        }
      }
      finally
      {
        CanvasList.UnlockList();
      }
    }

    /// <summary>
    /// Wraps a native window-procedure pointer in a TNativeWndProc, whose WndProc method then
    /// serves as a managed TFNWndProc delegate.
    /// </summary>
    internal static TFNWndProc IntPtrToWndProc(System.IntPtr WndProc)
    {
      TNativeWndProc A = new TNativeWndProc(WndProc);
      TFNWndProc Result = new TFNWndProc(A.WndProc);
      return Result;
    }

    /// <summary>
    /// Copies the class fields one by one, turning the procedure pointer into a delegate and the
    /// two string pointers into managed strings.
    /// </summary>
    internal static tagWNDCLASS WndClassFromWndClassInfo(TWndClassInfo WndClassInfo)
    {
      tagWNDCLASS Result = default(tagWNDCLASS);
      Result.style = WndClassInfo.style;
      Result.lpfnWndProc = IntPtrToWndProc(WndClassInfo.lpfnWndProc);
      Result.cbClsExtra = WndClassInfo.cbClsExtra;
      Result.cbWndExtra = WndClassInfo.cbWndExtra;
      Result.hInstance = WndClassInfo.hInstance;
      Result.hIcon = WndClassInfo.hIcon;
      Result.hCursor = WndClassInfo.hCursor;
      Result.hbrBackground = WndClassInfo.hbrBackground;
      // PtrToStringAuto returns null for a zero pointer.
      Result.lpszMenuName = Marshal.PtrToStringAuto(WndClassInfo.lpszMenuName);
      Result.lpszClassName = Marshal.PtrToStringAuto(WndClassInfo.lpszClassName);
      return Result;
    }

    /// <summary>
    /// Reflects a message to the control that owns ControlHandle, renumbered by adding 48128
    /// (0xBC00, the CN_BASE value). It returns false without sending when the handle belongs to no
    /// control.
    /// </summary>
    internal static System.Boolean DoControlMsg([HWND] System.UInt32 ControlHandle, ref System.Object Message)
    {
      TMessage M;
      TWinControl Control;
      System.Boolean Result = false;
      Control = FindControl(ControlHandle);
      if (Control != null)
      {
        M = Messages.UnwrapMessage(Message);
        M.Result = Control.Perform((System.UInt32)(M.Msg + 48128), M.WParam, M.LParam);
        Result = true;
      }
      return Result;
    }

    /// <summary>
    /// Converts a client-area point to coordinates relative to the window's outer top-left corner.
    /// If client (0,0) lies at screen (108,131) and the window rectangle starts at (100,100), the
    /// result is (8,31).
    /// </summary>
    internal static TPoint ClientToWindow([HWND] System.UInt32 Handle, System.Int32 X, System.Int32 Y)
    {
      TPoint Result;
      TRect R;
      TPoint P;
      P.X = X;
      P.Y = Y;
      Windows.ClientToScreen(Handle, ref P);
      Windows.GetWindowRect(Handle, out R);
      Result.X = P.X - R.Left;
      Result.Y = P.Y - R.Top;
      return Result;
    }

    /// <summary>
    /// Returns StartZone itself when it is visible, otherwise the next visible sibling; returns
    /// null when none remains.
    /// </summary>
    internal static TDockZone NextVisibleZone(TDockZone StartZone)
    {
      TDockZone Result = StartZone;
      for (; Result != null && Result.Visible == false; Result = Result.FNextSibling)
        ;
      return Result;
    }

    /// <summary>
    /// True when the zone's parent has an orientation, or when the zone is its tree's top zone and
    /// has one of its own.
    /// </summary>
    internal static System.Boolean IsOrientationSet(TDockZone Zone)
    {
      System.Boolean Result = ((Zone.FParentZone != null && Zone.FParentZone.FOrientation != TDockOrientation.doNoOrient) || 
        (Zone.Equals(Zone.FTree.FTopZone) && Zone.FOrientation != TDockOrientation.doNoOrient)) ? true : false;
      return Result;
    }

    /// <summary>
    /// Probes for imm32.dll only on Far East locales, and only once. The library is loaded just to
    /// learn whether it exists and is freed straight away.
    /// </summary>
    internal static void InitIMM32()
    {
      System.Int32 OldMode;
      System.Int32 DLL;
      if (SysUtils.SysLocale.FarEast)
      {
        // Suppresses the system's open-file error box during the probe; the previous error mode is
        // restored in the finally block.
        OldMode = (System.Int32)Windows.SetErrorMode(Windows.SEM_NOOPENFILEERRORBOX);
        try
        {
          if (!IMM32DLLChecked)
          {
            IMM32DLLChecked = true;
            DLL = Windows.LoadLibrary("imm32.dll");
            IMM32DLL = DLL != 0;
            if (IMM32DLL)
            {
              Windows.FreeLibrary(DLL);
            }
          }
        }
        finally
        {
          Windows.SetErrorMode((System.UInt32)OldMode);
        }
      }
    }

    /// <summary>
    /// Passes -1 as the LongBool for true. Without imm32.dll the call is skipped and the result is
    /// false.
    /// </summary>
    public static System.Boolean Win32NLSEnableIME([HWND] System.UInt32 hWnd, System.Boolean Enable)
    {
      System.Boolean Result;
      if (IMM32DLL)
      {
        Result = Imm.WINNLSEnableIME(hWnd, (LongBool) (Enable ? -1 : 0));
      }
      else
      {
        Result = false;
      }
      return Result;
    }

    /// <summary>
    /// Does nothing outside Far East locales or for imDontCare. imDisable turns the IME off; every
    /// other mode turns it on and, when a context is available, sets its open status and possibly
    /// its conversion flags.
    /// </summary>
    public static void SetImeMode([HWND] System.UInt32 hWnd, TImeMode Mode)
    {
      System.Int32 hImc;
      System.UInt32 fdwConversion, fdwSentence;
      if (SysUtils.SysLocale.FarEast && Mode != TImeMode.imDontCare)
      {
        if (Mode == TImeMode.imDisable)
        {
          Win32NLSEnableIME(hWnd, false);
        }
        else
        {
          Win32NLSEnableIME(hWnd, true);
          if (IMM32DLL)
          {
            hImc = Imm.ImmGetContext(hWnd);
            if (hImc != 0)
            {
              // The current flags are read first so imClose and imOpen write back unchanged values
              // in the shared call below.
              Imm.ImmGetConversionStatus(hImc, out fdwConversion, out fdwSentence);
              switch (Mode)
              {
                case TImeMode.imClose:
                  Imm.ImmSetOpenStatus(hImc, false);
                  break;
                
                case TImeMode.imOpen:
                  Imm.ImmSetOpenStatus(hImc, true);
                  break;
                
                // Any other mode opens the IME, re-reads the flags, clears the bits of 0xB (mask
                // 0xFFFFFFF4) and ORs in ImeConversionModes[ordinal - 4].
                default:
                  Imm.ImmSetOpenStatus(hImc, true);
                  Imm.ImmGetConversionStatus(hImc, out fdwConversion, out fdwSentence);
                  fdwConversion = fdwConversion & 0xFFFFFFF4 | ImeConversionModes[(System.Int32)Mode - 4];
                  break;
              }
              // Every mode that reached this point writes the conversion status and then releases
              // the context it obtained.
              Imm.ImmSetConversionStatus(hImc, fdwConversion, fdwSentence);
              Imm.ImmReleaseContext(hWnd, hImc);
            }
          }
        }
      }
    }

    /// <summary>
    /// Like the Imm32 wrappers after it, this calls the IMM function only when imm32.dll was found
    /// and otherwise returns 0 or false.
    /// </summary>
    public static System.Int32 Imm32GetContext([HWND] System.UInt32 hWnd)
    {
      System.Int32 Result;
      if (IMM32DLL)
      {
        Result = Imm.ImmGetContext(hWnd);
      }
      else
      {
        Result = 0;
      }
      return Result;
    }

    public static System.Boolean Imm32ReleaseContext([HWND] System.UInt32 hWnd, System.Int32 hImc)
    {
      System.Boolean Result;
      if (IMM32DLL)
      {
        Result = Imm.ImmReleaseContext(hWnd, hImc);
      }
      else
      {
        Result = false;
      }
      return Result;
    }

    public static System.Boolean Imm32SetCompositionWindow(System.Int32 hImc, tagCOMPOSITIONFORM lpCompForm)
    {
      System.Boolean Result;
      if (IMM32DLL)
      {
        Result = Imm.ImmSetCompositionWindow(hImc, ref lpCompForm);
      }
      else
      {
        Result = false;
      }
      return Result;
    }

    public static System.Boolean Imm32SetCompositionFont(System.Int32 hImc, ref tagLOGFONT lpLogfont)
    {
      System.Boolean Result;
      if (IMM32DLL)
      {
        Result = Imm.ImmSetCompositionFont(hImc, ref lpLogfont);
      }
      else
      {
        Result = false;
      }
      return Result;
    }

    public static System.Boolean Imm32IsIME([HKL] System.UInt32 hKl)
    {
      System.Boolean Result;
      if (IMM32DLL)
      {
        Result = Imm.ImmIsIME(hKl);
      }
      else
      {
        Result = false;
      }
      return Result;
    }

    public static System.Boolean Imm32NotifyIME(System.Int32 hImc, System.UInt32 dwAction, System.UInt32 dwIndex, System.UInt32 dwValue)
    {
      System.Boolean Result;
      if (IMM32DLL)
      {
        Result = Imm.ImmNotifyIME(hImc, dwAction, dwIndex, dwValue);
      }
      else
      {
        Result = false;
      }
      return Result;
    }

    /// <summary>
    /// Frees the application, screen, mouse and canvas list, setting each reference to null.
    /// </summary>
    internal static void DoneControls()
    {
      Forms.Application.Free();
      Forms.Application = null;
      Forms.Screen.Free();
      Forms.Screen = null;
      Mouse.Free();
      Mouse = null;
      CanvasList.Free();
      CanvasList = null;
    }

    /// <summary>
    /// Hooked to the current domain's DomainUnload by InitControls.
    /// </summary>
    internal static void AppDomainUnload(object Sender, EventArgs E)
    {
      DoneControls();
    }

    /// <summary>
    /// Creates the canvas list, probes for the IME, creates the mouse, screen and application,
    /// registers cleanup on domain unload, registers the cursor name conversions, and checks for
    /// AnimateWindow.
    /// </summary>
    internal static void InitControls()
    {
      System.Int32 hDLL;
      CanvasList = new TThreadList();
      InitIMM32();
      Mouse = new TMouse();
      Forms.Screen = new TScreen(null);
      Forms.Application = new TApplication(null);
      Forms.Application.ShowHint = true;
      System.AppDomain.CurrentDomain.DomainUnload += new System.EventHandler(AppDomainUnload);
      // Lets TCursor values be converted to and from the names in the Cursors table through
      // Classes.
      Classes.RegisterIntegerConsts(typeof(TCursor), new TIdentToInt(IdentToCursor), new TIntToIdent(CursorToIdent));
      hDLL = Windows.GetModuleHandle("USER32");
      if (hDLL != 0)
      {
        // AnimateWindow support is detected by export name, so it is false when USER32 is not
        // loaded or lacks that export.
        SupportsAnimateWindow = Windows.GetProcAddress(hDLL, "AnimateWindow") != System.IntPtr.Zero;
      }
      FlagControl = new TControl(null);
    }

    /// <summary>
    /// Called once from the static constructor, after all dependency classes have been initialized.
    /// </summary>
    public static void StaticInit()
    {
      NewStyleControls = (System.Byte)Windows.GetVersion() >= 4;
      InitControls();
      NullDockSite = new TWinControl(null);
    }
    #endregion

    private sealed class TypeReferences
      {
        TModalResult TModalResult;
        TCursor TCursor;
        TWMNoParams TCMActivate;
        TWMNoParams TCMDeactivate;
        TWMNoParams TCMGotFocus;
        TWMNoParams TCMLostFocus;
        TWMKey TCMDialogKey;
        TWMKey TCMDialogChar;
        TWMPosition TCMHitTest;
        TWMNoParams TCMEnter;
        TWMNoParams TCMExit;
        TWMMouse TCMDesignHitTest;
        TWMKey TCMWantSpecialKey;
        TCMMouseWheel TCMMouseWheel;
        TCMObjectMsg TCMObjectMsg;
        TCMChildKey TCMChildKey;
        TCMChanged TCMChanged;
        THintInfo THintInfo;
        TCMHintInfo TCMHintInfo;
        TCMHintInfo TCMHintShow;
        TCMParentFontChanged TCMParentFontChanged;
        TCMControlMsg TCMControlMsg;
        TCMCancelMode TCMCancelMode;
        TDragMessage TDragMessage;
        TDragRec TDragRec;
        TCMDrag TCMDrag;
        TDockNotifyRec TDockNotifyRec;
        TCMDockNotification TCMDockNotification;
        TPopupFormInfo TPopupFormInfo;
        TCMPopupHWndDestroy TCMPopupHWndDestroy;
        TCMCreatePopup TCMCreatePopup;
        TAlign TAlign;
        TDragObject TDragObject;
        TBaseDragControlObject TBaseDragControlObject;
        TDragControlObject TDragControlObject;
        TDragDockObject TDragDockObject;
        TFinalizeHWNDNotify TFinalizeHWNDNotify;
        THwndWrapper THwndWrapper;
        TCanvasDC TCanvasDC;
        TControlCanvas TControlCanvas;
        TCustomControlAction TCustomControlAction;
        TControlAction TControlAction;
        TControlActionLink TControlActionLink;
        TControlState TControlState;
        TControlStyle TControlStyle;
        TMouseButton TMouseButton;
        TMouseActivate TMouseActivate;
        TDragMode TDragMode;
        TDragState TDragState;
        TDragKind TDragKind;
        TTabOrder TTabOrder;
        TMouseActivateRec TMouseActivateRec;
        TCMMouseActivate TCMMouseActivate;
        TScalingFlags TScalingFlags;
        TAnchorKind TAnchorKind;
        TAnchors TAnchors;
        TConstraintSize TConstraintSize;
        TSizeConstraints TSizeConstraints;
        TMarginSize TMarginSize;
        TMargins TMargins;
        TPadding TPadding;
        TMouseEvent TMouseEvent;
        TMouseActivateEvent TMouseActivateEvent;
        TMouseMoveEvent TMouseMoveEvent;
        TKeyEvent TKeyEvent;
        TKeyPressEvent TKeyPressEvent;
        TDragOverEvent TDragOverEvent;
        TDragDropEvent TDragDropEvent;
        TStartDragEvent TStartDragEvent;
        TEndDragEvent TEndDragEvent;
        TDockDropEvent TDockDropEvent;
        TDockOverEvent TDockOverEvent;
        TUnDockEvent TUnDockEvent;
        TStartDockEvent TStartDockEvent;
        TGetSiteInfoEvent TGetSiteInfoEvent;
        TCanResizeEvent TCanResizeEvent;
        TConstrainedResizeEvent TConstrainedResizeEvent;
        TMouseWheelEvent TMouseWheelEvent;
        TMouseWheelUpDownEvent TMouseWheelUpDownEvent;
        TContextPopupEvent TContextPopupEvent;
        TDockOrientation TDockOrientation;
        IControl IControl;
        TControl TControl;
        TCreateParams TCreateParams;
        TWinControlActionLink TWinControlActionLink;
        IWinControl IWinControl;
        TImeMode TImeMode;
        TAlignInfo TAlignInfo;
        TBorderWidth TBorderWidth;
        TBevelCut TBevelCut;
        TBevelEdge TBevelEdge;
        TBevelEdges TBevelEdges;
        TBevelKind TBevelKind;
        TBevelWidth TBevelWidth;
        IDockManager IDockManager;
        TAlignInsertBeforeEvent TAlignInsertBeforeEvent;
        TAlignPositionEvent TAlignPositionEvent;
        TWinControl TWinControl;
        TGraphicControl TGraphicControl;
        TCustomControl TCustomControl;
        THintWindow THintWindow;
        TDragImageList TDragImageList;
        TImageList TImageList;
        TDockZone TDockZone;
        TForEachZoneProc TForEachZoneProc;
        TDockTree TDockTree;
        TCustomPanningWindow TCustomPanningWindow;
        TMouse TMouse;
        TCustomListControl TCustomListControl;
        TCustomMultiSelectListControl TCustomMultiSelectListControl;
      }
  }
  #endregion
}
