using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// A control with a window of its own. It keeps the child controls, aligns them in its client
  /// area, and creates its window (and its children's windows) on demand: CreateHandle runs
  /// CreateWnd, which asks CreateParams for the class and styles, registers the class with
  /// Controls.InitWndProc as its procedure and creates the window; InitWndProc binds the window
  /// to MainWndProc, which feeds every message to WindowProc.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public partial class TWinControl : TControl, IWinControl
  {
    internal THwndWrapper FHandle;
    internal IntPtr FDefWndProc;
    internal uint FParentWindow;
    internal List<TControl> FControls;
    internal List<TWinControl> FTabList;
    internal TList FDockClients;
    internal int FAlignLevel;
    internal bool FShowing;
    internal bool FTabStop;
    internal bool FDockSite;
    internal bool FUseDockManager;
    internal bool FCtl3D;
    internal bool FParentCtl3D;
    internal TBrush FBrush;
    internal TBevelEdges FBevelEdges;
    internal TBevelCut FBevelInner;
    internal TBevelCut FBevelOuter;
    internal TBevelKind FBevelKind;
    internal TBevelWidth FBevelWidth;
    internal TBorderWidth FBorderWidth;
    internal TNotifyEvent FOnEnter;
    internal TNotifyEvent FOnExit;
    internal TKeyEvent FOnKeyDown;
    internal TKeyPressEvent FOnKeyPress;
    internal TKeyEvent FOnKeyUp;
    internal TGetSiteInfoEvent FOnGetSiteInfo;
    internal TUnDockEvent FOnUnDock;

    [CLSCompliant(false), ComVisible(false)]
    public class TWinControlClass : TControl.ControlMetaclass
    {
      public static new TWinControl.TWinControlClass ClassInstance;
      public TWinControlClass() { FInstanceTypeHandle = typeof(TWinControl).TypeHandle; FClassParent = TControl.ControlMetaclass.ControlClassRef; }
      static TWinControlClass()
      {
        ClassInstance = new TWinControl.TWinControlClass();
        RuntimeHelpers.RunClassConstructor(typeof(TWinControl).TypeHandle);
      }
      public override object Create(Component AOwner) { return new TWinControl(AOwner); }
    }

    static TWinControl() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); }

    public TWinControl(Component AOwner) : base(AOwner)
    {
      FHandle = new THwndWrapper();
      FHandle.FObjInstance = MainWndProc;
      FControls = new List<TControl>();
      FTabList = new List<TWinControl>();
      FBrush = new TBrush();
      FBrush.Color = FColor;
      FCtl3D = true;
      FParentCtl3D = true;
      FTabStop = false;
      FBevelEdges = TBevelEdges.beLeft | TBevelEdges.beTop | TBevelEdges.beRight | TBevelEdges.beBottom;
      FBevelInner = TBevelCut.bvRaised;
      FBevelOuter = TBevelCut.bvLowered;
      FBevelWidth = (TBevelWidth)1;
    }

    public override void Dispose()
    {
      if (!Disposed_)
      {
        for (int I = FControls.Count - 1; I >= 0; I--) FControls[I].Free();
        DestroyHandle();
        FBrush.Free();
        base.Dispose();
      }
    }

    #region Children
    public int ControlCount { get { return FControls.Count; } }
    public TControl get_Controls(int Index) { return FControls[Index]; }

    /// <summary>The docked clients, by index.</summary>
    [IndexerName("DockClients")]
    public TControl this[int Index] { get { return (TControl)FDockClients[Index]; } }

    /// <summary>
    /// Adds AControl as the last child, takes it into the alignment, and gives a windowed child
    /// its window at once when this control already has one.
    /// </summary>
    public void InsertControl(TControl AControl)
    {
      FControls.Add(AControl);
      if (AControl is TWinControl) FTabList.Add((TWinControl)AControl);
      AControl.FParent = this;
      if (AControl.FParentFont) AControl.ParentFontChanged();
      if (AControl.FParentColor) AControl.ParentColorChanged();
      ControlChange(true, AControl);
      ControlListChange(true, AControl);
      AControl.UpdateAnchorRules();
      if (AControl is TWinControl && HandleAllocated() && AControl.FVisible) ((TWinControl)AControl).UpdateShowing();
      AlignControl(AControl);
      AControl.Invalidate();
    }

    public void RemoveControl(TControl AControl)
    {
      ControlChange(false, AControl);
      ControlListChange(false, AControl);
      AControl.Invalidate();
      if (AControl is TWinControl) ((TWinControl)AControl).DestroyHandle();
      FControls.Remove(AControl);
      if (AControl is TWinControl) FTabList.Remove((TWinControl)AControl);
      AControl.FParent = null;
      Realign();
    }

    protected internal virtual void ControlChange(bool Inserting, TControl Child) { }

    /// <summary>Asked by a child that is shown; the parents pass it up.</summary>
    protected internal virtual void ShowControl(TControl AControl)
    {
      if (FParent != null) FParent.ShowControl(this);
    }
    protected internal virtual void ControlListChange(bool Inserting, TControl Child) { }

    public bool ContainsControl(TControl Control)
    {
      while (Control != null && Control != this) Control = Control.FParent;
      return Control != null;
    }

    /// <summary>
    /// The topmost visible child at Pos that is enabled (or any, with AllowDisabled); windowed
    /// children only with AllowWinControls, and with AllLevels the search goes on inside them.
    /// </summary>
    public TControl ControlAtPos(TPoint Pos, bool AllowDisabled, bool AllowWinControls = false, bool AllLevels = false)
    {
      for (int I = FControls.Count - 1; I >= 0; I--)
      {
        TControl C = FControls[I];
        if ((AllowWinControls || !(C is TWinControl)) && C.FVisible && (C.FEnabled || AllowDisabled) && Types.PtInRect(C.BoundsRect, Pos))
        {
          TWinControl W = C as TWinControl;
          if (AllLevels && W != null)
          {
            TControl Inner = W.ControlAtPos(TPoint.Create(Pos.X - C.FLeft, Pos.Y - C.FTop), AllowDisabled, true, true);
            if (Inner != null) return Inner;
          }
          return C;
        }
      }
      return null;
    }

    /// <summary>Sends the message to every child.</summary>
    public void Broadcast(ref TMessage Message)
    {
      for (int I = 0; I < FControls.Count; I++)
      {
        FControls[I].FWindowProc(ref Message);
        if (Message.Result != 0) return;
      }
    }

    public void NotifyControls(ushort Msg)
    {
      TMessage Message = new TMessage(Msg, 0, 0);
      Broadcast(ref Message);
    }

    protected internal override void GetChildren(TGetChildProc Proc, Component Root)
    {
      foreach (TControl C in FControls.ToArray())
        if (C.Owner == Root) Proc(C);
    }

    public virtual void FlipChildren(bool AllLevels)
    {
      DisableAlign();
      try
      {
        int W = ClientWidth;
        foreach (TControl C in FControls)
        {
          if (C.FAlign == TAlign.alLeft) C.FAlign = TAlign.alRight;
          else if (C.FAlign == TAlign.alRight) C.FAlign = TAlign.alLeft;
          C.SetBounds(W - C.FLeft - C.FWidth, C.FTop, C.FWidth, C.FHeight);
          if (AllLevels && C is TWinControl) ((TWinControl)C).FlipChildren(true);
        }
      }
      finally { EnableAlign(); }
    }

    protected internal virtual void ChangeScale(int M, int D)
    {
      if (M == D) return;
      SetBounds(FLeft * M / D, FTop * M / D, FWidth * M / D, FHeight * M / D);
      foreach (TControl C in FControls.ToArray())
        if (C is TWinControl) ((TWinControl)C).ChangeScale(M, D);
        else C.SetBounds(C.FLeft * M / D, C.FTop * M / D, C.FWidth * M / D, C.FHeight * M / D);
    }
    #endregion

    #region Alignment
    public void DisableAlign() { FAlignLevel++; }

    public void EnableAlign()
    {
      if (--FAlignLevel == 0 && (FControlState & TControlState.csAlignmentNeeded) != 0) Realign();
    }

    public void Realign() { AlignControl(null); }

    /// <summary>Serves the alignment its children asked for while they were read.</summary>
    protected internal override void Loaded()
    {
      base.Loaded();
      if ((FControlState & TControlState.csAlignmentNeeded) != 0) Realign();
    }

    /// <summary>
    /// Realigns the children unless alignment is disabled or a pass is running; a request made
    /// meanwhile is remembered and served by EnableAlign, or by Loaded once the control is read.
    /// </summary>
    internal void AlignControl(TControl AControl)
    {
      if (FAlignLevel != 0 || (FControlState & TControlState.csAligning) != 0 || (ComponentState & TComponentState.csLoading) != 0)
      {
        FControlState |= TControlState.csAlignmentNeeded;
        return;
      }
      DisableAlign();
      FControlState |= TControlState.csAligning;
      try
      {
        TRect Rect = GetClientRect();
        AdjustClientRect(ref Rect);
        AlignControls(AControl, ref Rect);
      }
      finally
      {
        FControlState &= ~(TControlState.csAligning | TControlState.csAlignmentNeeded);
        FAlignLevel--;
      }
    }

    protected internal virtual void AdjustClientRect(ref TRect Rect)
    {
      int B = (int)FBorderWidth;
      Rect = TRect.Create(Rect.Left + B, Rect.Top + B, Rect.Right - B, Rect.Bottom - B);
    }

    /// <summary>
    /// Places the visible children with an alignment in the order top, bottom, left, right,
    /// client, each taking its strip off Rect; within one alignment the children keep their
    /// current order along that side, with AControl first among equals. Unaligned children with
    /// anchors other than left and top follow the new client size.
    /// </summary>
    protected internal virtual void AlignControls(TControl AControl, ref TRect Rect)
    {
      TAlign[] Order = { TAlign.alTop, TAlign.alBottom, TAlign.alLeft, TAlign.alRight, TAlign.alClient };
      foreach (TAlign A in Order)
      {
        List<TControl> List = new List<TControl>();
        foreach (TControl C in FControls)
          if (C.FAlign == A && C.FVisible) List.Add(C);
        TControl[] Sorted = List.ToArray();
        int[] Keys = new int[Sorted.Length];
        for (int I = 0; I < Sorted.Length; I++)
        {
          TControl C = Sorted[I];
          Keys[I] = A == TAlign.alTop ? C.FTop : A == TAlign.alBottom ? -(C.FTop + C.FHeight) : A == TAlign.alLeft ? C.FLeft : A == TAlign.alRight ? -(C.FLeft + C.FWidth) : 0;
        }
        // A stable sort keeps the list order for equal keys; AControl wins a tie.
        List<int> Index = new List<int>();
        for (int I = 0; I < Sorted.Length; I++) Index.Add(I);
        Index.Sort((X, Y) => Keys[X] != Keys[Y] ? Keys[X].CompareTo(Keys[Y])
          : Sorted[X] == AControl ? -1 : Sorted[Y] == AControl ? 1 : X.CompareTo(Y));
        foreach (int I in Index) AlignOne(Sorted[I], A, ref Rect);
      }
      int W = ClientWidth, H = ClientHeight;
      foreach (TControl C in FControls.ToArray())
        if (C.FAlign == TAlign.alNone) C.AnchorControl(W, H);
    }

    private static void AlignOne(TControl C, TAlign A, ref TRect Rect)
    {
      int ML = 0, MT = 0, MR = 0, MB = 0;
      if (C.FAlignWithMargins) { ML = (int)C.FMargins.FLeft; MT = (int)C.FMargins.FTop; MR = (int)C.FMargins.FRight; MB = (int)C.FMargins.FBottom; }
      int L = Rect.Left + ML, T = Rect.Top + MT;
      int W = Rect.Right - Rect.Left - ML - MR, H = Rect.Bottom - Rect.Top - MT - MB;
      switch (A)
      {
        case TAlign.alTop: H = C.FHeight; break;
        case TAlign.alBottom: H = C.FHeight; T = Rect.Bottom - MB - H; break;
        case TAlign.alLeft: W = C.FWidth; break;
        case TAlign.alRight: W = C.FWidth; L = Rect.Right - MR - W; break;
      }
      C.FControlState |= TControlState.csAligning;
      try { C.SetBounds(L, T, W, H); }
      finally { C.FControlState &= ~TControlState.csAligning; }
      // The control may keep another size (constraints); its strip is what it took.
      switch (A)
      {
        case TAlign.alTop: Rect.Top = C.FTop + C.FHeight + MB; break;
        case TAlign.alBottom: Rect.Bottom = C.FTop - MT; break;
        case TAlign.alLeft: Rect.Left = C.FLeft + C.FWidth + MR; break;
        case TAlign.alRight: Rect.Right = C.FLeft - ML; break;
      }
    }

    protected internal virtual void UpdateControlOriginalParentSize(TControl AControl, ref TPoint AOriginalParentSize) { }

    protected internal virtual TRect GetClientRect()
    {
      TRect R;
      if (HandleAllocated()) { Windows.GetClientRect(FHandle.Handle, out R); return R; }
      return TRect.Create(0, 0, FWidth, FHeight);
    }

    public override TRect ClientRect { get { return GetClientRect(); } }
    public override int ClientWidth { get { TRect R = GetClientRect(); return R.Right - R.Left; } set { SetClientSize(value, ClientHeight); } }
    public override int ClientHeight { get { TRect R = GetClientRect(); return R.Bottom - R.Top; } set { SetClientSize(ClientWidth, value); } }

    public override TPoint ClientOrigin
    {
      get
      {
        TPoint P = TPoint.Create(0, 0);
        if (HandleAllocated()) { Windows.ClientToScreen(FHandle.Handle, ref P); return P; }
        return FParent != null ? FParent.ClientToScreen(TPoint.Create(FLeft, FTop)) : TPoint.Create(FLeft, FTop);
      }
    }

    /// <summary>
    /// The window was moved or sized (by SetWindowPos, ShowWindow or the system): the control
    /// takes the window's bounds, in its parent's client coordinates.
    /// </summary>
    [MessageMethod(71)]
    public virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message)
    {
      object Boxed = Message;
      DefaultHandler(ref Boxed);
      if (FHandle.Handle == 0) return;
      TRect R;
      Windows.GetWindowRect(FHandle.Handle, out R);
      uint ParentWnd = Windows.GetParent(FHandle.Handle);
      if (ParentWnd != 0 && (Windows.GetWindowLong(FHandle.Handle, Windows.GWL_STYLE) & Windows.WS_CHILD) != 0)
        Windows.MapWindowPoints(0, ParentWnd, ref R, 2);
      if (R.Left != FLeft || R.Top != FTop || R.Right - R.Left != FWidth || R.Bottom - R.Top != FHeight)
      {
        bool Sized = R.Right - R.Left != FWidth || R.Bottom - R.Top != FHeight;
        FLeft = R.Left; FTop = R.Top; FWidth = R.Right - R.Left; FHeight = R.Bottom - R.Top;
        UpdateAnchorRules();
        if (Sized) { Realign(); Resize(); }
        RequestAlign();
      }
    }

    /// <summary>Moves the window with the control; a resize realigns the children.</summary>
    internal override void BoundsChanged()
    {
      if (HandleAllocated())
        Windows.SetWindowPos(FHandle.Handle, 0, FLeft, FTop, FWidth, FHeight, 0x14); // SWP_NOZORDER | SWP_NOACTIVATE
      Realign();
    }
    #endregion

    #region Handle life cycle
    [HWND] public uint Handle { [return: HWND] get { HandleNeeded(); return FHandle.Handle; } }

    /// <summary>The window bound to this control; InitWndProc sets it when the window is created.</summary>
    [HWND] public uint WindowHandle { [return: HWND] get { return FHandle.Handle; } [param: HWND] set { FHandle.Handle = value; } }

    public bool HandleAllocated() { return FHandle.Handle != 0; }

    public void HandleNeeded()
    {
      if (FHandle.Handle == 0)
      {
        if (FParent != null) FParent.HandleNeeded();
        CreateHandle();
      }
    }

    [HWND] public uint ParentWindow { [return: HWND] get { return FParentWindow; } [param: HWND] set { FParentWindow = value; } }

    /// <summary>Creates the window, then the windows of the visible windowed children.</summary>
    protected internal virtual void CreateHandle()
    {
      if (FHandle.Handle == 0)
      {
        FControlState |= TControlState.csCreating;
        try { CreateWnd(); }
        finally { FControlState &= ~TControlState.csCreating; }
        foreach (TControl C in FControls.ToArray())
          if (C is TWinControl && C.FVisible) ((TWinControl)C).CreateHandle();
        Realign();
        if (FParent == null || FParent.HandleAllocated()) UpdateShowing();
      }
    }

    /// <summary>
    /// Fills Params: a child window of the parent's window (a popup without a parent), at the
    /// control's bounds, visible when the control is, in a class named after the control's class.
    /// </summary>
    protected internal virtual void CreateParams(ref TCreateParams Params)
    {
      Params = default(TCreateParams);
      Params.Caption = FText;
      Params.Style = FParent != null || FParentWindow != 0 ? 0x44000000u : 0x80000000u; // WS_CHILD | WS_CLIPSIBLINGS : WS_POPUP
      if ((FControlStyle & TControlStyle.csAcceptsControls) != 0) Params.Style |= 0x02000000u; // WS_CLIPCHILDREN
      if (FVisible) Params.Style |= 0x10000000u; // WS_VISIBLE
      if (!FEnabled) Params.Style |= 0x08000000u; // WS_DISABLED
      if (FTabStop) Params.Style |= 0x00010000u; // WS_TABSTOP
      Params.X = FLeft; Params.Y = FTop; Params.Width = FWidth; Params.Height = FHeight;
      Params.WndParent = FParent != null ? FParent.Handle : FParentWindow;
      Params.WindowClass.style = 0xB; // CS_VREDRAW | CS_HREDRAW | CS_DBLCLKS
      Params.WindowClass.hInstance = WinUtils.HInstance();
      Params.WinClassName = GetType().Name;
    }

    /// <summary>
    /// Makes the window a subclass of the system class ControlClassName: its procedure becomes
    /// DefaultHandler's target, and its class styles are taken over.
    /// </summary>
    protected internal void CreateSubClass(ref TCreateParams Params, string ControlClassName)
    {
      TWndClassInfo Info;
      if (Windows.GetClassInfo(0, ControlClassName, out Info) != 0 || Windows.GetClassInfo(WinUtils.HInstance(), ControlClassName, out Info) != 0)
      {
        Params.WindowClass = Info;
        Params.WindowClass.hInstance = WinUtils.HInstance();
      }
    }

    /// <summary>
    /// Registers the window class on first use with Controls.InitWndProc as its procedure, then
    /// creates the window with this control as Controls.CreationControl.
    /// </summary>
    protected internal virtual void CreateWnd()
    {
      TCreateParams Params = default(TCreateParams);
      CreateParams(ref Params);
      FDefWndProc = Params.WindowClass.lpfnWndProc;
      TWndClassInfo Existing;
      if (Windows.GetClassInfo(Params.WindowClass.hInstance, Params.WinClassName, out Existing) == 0)
      {
        tagWNDCLASS WndClass = Controls.WndClassFromWndClassInfo(Params.WindowClass);
        WndClass.lpfnWndProc = Controls.InitProcDelegate;
        WndClass.lpszClassName = Params.WinClassName;
        if (Windows.RegisterClass(ref WndClass) == 0) throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), Consts.SWindowClass));
      }
      Controls.CreationControl = this;
      try { CreateWindowHandle(Params); }
      finally { Controls.CreationControl = null; }
      if (FHandle.Handle == 0) throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), Consts.SWindowClass));
    }

    protected internal virtual void CreateWindowHandle(TCreateParams Params)
    {
      Windows.CreateWindowEx(Params.ExStyle, Params.WinClassName, Params.Caption, Params.Style, Params.X, Params.Y, Params.Width,
        Params.Height, Params.WndParent, 0, Params.WindowClass.hInstance, Params.Param);
    }

    [SpecialName] public IntPtr get_DefWndProc() { return FDefWndProc; }

    /// <summary>With a window the text is the window's (WM_GETTEXT reaches WindowProc).</summary>
    protected internal override string GetText()
    {
      if (FHandle.Handle == 0) return base.GetText();
      System.Text.StringBuilder Buffer = new System.Text.StringBuilder(4096);
      Windows.GetWindowText(FHandle.Handle, Buffer, Buffer.Capacity);
      return Buffer.ToString();
    }

    internal override void SetTextBuf(string Value)
    {
      if (FHandle.Handle == 0) base.SetTextBuf(Value); else Windows.SetWindowText(FHandle.Handle, Value);
    }

    /// <summary>Destroys the children's windows, then this one; the text is kept in the control.</summary>
    public void DestroyHandle()
    {
      if (FHandle.Handle != 0)
      {
        foreach (TControl C in FControls.ToArray())
          if (C is TWinControl) ((TWinControl)C).DestroyHandle();
        DestroyWnd();
      }
    }

    protected internal virtual void DestroyWnd()
    {
      FText = GetText();
      DestroyWindowHandle();
    }

    protected internal virtual void DestroyWindowHandle()
    {
      FControlState |= TControlState.csDestroyingHandle;
      try
      {
        uint Wnd = FHandle.Handle;
        Windows.DestroyWindow(Wnd);
        if (Controls.ControlHash != null) Controls.ControlHash.Remove(Wnd);
      }
      finally { FControlState &= ~TControlState.csDestroyingHandle; }
      FHandle.Handle = 0;
    }

    /// <summary>Destroys the window and creates it again with the current parameters.</summary>
    public void RecreateWnd()
    {
      if (HandleAllocated())
      {
        FControlState |= TControlState.csRecreating;
        try { DestroyHandle(); CreateHandle(); }
        finally { FControlState &= ~TControlState.csRecreating; }
      }
    }

    /// <summary>The window procedure that InitWndProc installs: every message goes to WindowProc.</summary>
    /// <summary>
    /// An exception of a handler goes to Application.HandleException here, as it must not run
    /// out into the system's frames.
    /// </summary>
    internal int MainWndProc([HWND] uint hWnd, uint Msg, int WParam, int LParam)
    {
      TMessage Message = new TMessage(Msg, WParam, LParam);
      try { FWindowProc(ref Message); }
      catch (Exception E)
      {
        if (Forms.Application == null) throw;
        Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        Forms.Application.HandleException(this);
        Elrevia.Delphi.Units.System.ExceptObject = null;
      }
      return Message.Result;
    }

    /// <summary>What no handler takes goes to the window's class procedure.</summary>
    public override void DefaultHandler(ref object Message)
    {
      if (FHandle.Handle == 0) { base.DefaultHandler(ref Message); return; }
      TMessage M = Messages.UnwrapMessage(Message);
      M.Result = FDefWndProc != IntPtr.Zero
        ? Windows.CallWindowProc(FDefWndProc, FHandle.Handle, (uint)M.Msg, M.WParam, M.LParam)
        : Windows.DefWindowProc(FHandle.Handle, (uint)M.Msg, M.WParam, M.LParam);
    }

    /// <summary>
    /// Keys and focus are turned into the control's events before the message map runs; a
    /// handled key does not reach the window.
    /// </summary>
    protected internal override void WndProc(ref TMessage Message)
    {
      if (Message.Msg >= 0x200 && Message.Msg <= 0x209) // WM_MOUSEFIRST..WM_MOUSELAST
      {
        TWMMouse Mouse = new TWMMouse(Message);
        if (IsControlMouseMsg(ref Mouse)) return;
      }
      switch (Message.Msg)
      {
        case 7: // WM_SETFOCUS: the form keeps its focused control
          TCustomForm Form = Forms.GetParentForm(this, true);
          if (Form != null && !Form.SetFocusedControl(this)) return;
          DoEnter();
          break;
        case 8: DoExit(); break; // WM_KILLFOCUS
        case 256: case 260: if (DoKeyDown(ref Message)) return; break; // WM_KEYDOWN, WM_SYSKEYDOWN
        case 257: case 261: if (DoKeyUp(ref Message)) return; break; // WM_KEYUP, WM_SYSKEYUP
        case 258: if (DoKeyPress(ref Message)) return; break; // WM_CHAR
      }
      base.WndProc(ref Message);
    }
    #endregion

    /// <summary>
    /// A mouse message over a child without a window is given to that child, with the position
    /// made relative to it; true when a child took it.
    /// </summary>
    public bool IsControlMouseMsg(ref TWMMouse Message)
    {
      TControl Control = Controls.CaptureControl != null && Controls.CaptureControl.FParent == this ? Controls.CaptureControl
        : ControlAtPos(TPoint.Create(Message.XPos, Message.YPos), false);
      if (Control == null) return false;
      TPoint P = TPoint.Create(Message.XPos - Control.FLeft, Message.YPos - Control.FTop);
      Message.Result = Control.Perform((uint)Message.Msg, Message.Keys, (P.Y << 16) | (P.X & 0xFFFF));
      return true;
    }

    /// <summary>A child window's notice goes back to that child control as CN_NOTIFY.</summary>
    [MessageMethod(78)]
    public virtual void WMNotify(ref TWMNotify Message)
    {
      object Boxed = Message;
      if (!Controls.DoControlMsg(Message.NMHdr.hwndFrom, ref Boxed)) DefaultHandler(ref Boxed);
    }

    /// <summary>
    /// An owner-drawn child's WM_DRAWITEM and WM_MEASUREITEM go back to it (CN_DRAWITEM,
    /// CN_MEASUREITEM); its control ID is its window handle.
    /// </summary>
    [MessageMethod(43)]
    public virtual void WMDrawItem(ref TWMDrawItem Message)
    {
      object Boxed = Message;
      if (!Controls.DoControlMsg((uint)Messages.UnwrapMessage(Message).WParam, ref Boxed)) DefaultHandler(ref Boxed);
    }

    [MessageMethod(44)]
    public virtual void WMMeasureItem(ref TWMMeasureItem Message)
    {
      object Boxed = Message;
      if (!Controls.DoControlMsg((uint)Messages.UnwrapMessage(Message).WParam, ref Boxed)) DefaultHandler(ref Boxed);
    }

    [MessageMethod(123)]
    public virtual void WMContextMenu(ref TWMContextMenu Message)
    {
      TPoint P = TPoint.Create(Message.Pos.X, Message.Pos.Y);
      bool Handled = false;
      if (FOnContextPopup != null) FOnContextPopup(this, P, ref Handled);
      if (!Handled) { object Boxed = Message; DefaultHandler(ref Boxed); }
    }

    [MessageMethod(133)]
    public virtual void WMNCPaint(ref TWMNCPaint Message) { object Boxed = Message; DefaultHandler(ref Boxed); }

    /// <summary>WM_PRINTCLIENT paints the client area into the given DC.</summary>
    [MessageMethod(792)]
    public virtual void WMPrintClient(ref TWMPrint Message)
    {
      PaintHandler(Message.DC);
      Message.Result = 1;
    }

    #region Showing and painting
    public new bool Showing { get { return FShowing; } }

    /// <summary>
    /// A visible control in a parent with a window gets its window; Showing follows the control
    /// and its parents (a top-level control shows once it has a window) and is passed on to the
    /// children.
    /// </summary>
    internal void UpdateShowing()
    {
      if (FVisible && FParent != null && FParent.HandleAllocated() && !HandleAllocated()) CreateHandle();
      bool ShowIt = FVisible && (FParent == null ? HandleAllocated() : FParent.FShowing);
      if (FShowing != ShowIt)
      {
        FShowing = ShowIt;
        Perform(45081, 0, 0); // CM_SHOWINGCHANGED
      }
      foreach (TControl C in FControls.ToArray())
        if (C is TWinControl) ((TWinControl)C).UpdateShowing();
    }

    [MessageMethod(45067)]
    public override void CMVisibleChanged(ref TMessage Message)
    {
      if (HandleAllocated() || FParent != null && FParent.HandleAllocated()) UpdateShowing();
      if (HandleAllocated()) Windows.ShowWindow(FHandle.Handle, FVisible ? 8 : 0); // SW_SHOWNA : SW_HIDE
    }

    [MessageMethod(45081)]
    public virtual void CMShowingChanged(ref TMessage Message)
    {
      if (HandleAllocated()) Windows.ShowWindow(FHandle.Handle, FShowing ? 8 : 0);
    }

    [MessageMethod(45068)]
    public override void CMEnabledChanged(ref TMessage Message)
    {
      if (HandleAllocated()) Windows.EnableWindow(FHandle.Handle, (LongBool)(FEnabled ? -1 : 0));
    }

    [MessageMethod(45069)]
    public override void CMColorChanged(ref TMessage Message)
    {
      FBrush.Color = FColor;
      foreach (TControl C in FControls.ToArray()) C.ParentColorChanged();
      Invalidate();
    }

    [MessageMethod(45070)]
    public override void CMFontChanged(ref TMessage Message)
    {
      foreach (TControl C in FControls.ToArray()) C.ParentFontChanged();
      Invalidate();
    }

    [MessageMethod(45074)]
    public override void CMTextChanged(ref TMessage Message) { Invalidate(); }

    public TBrush Brush { get { return FBrush; } }

    public override void Invalidate()
    {
      if (HandleAllocated()) Windows.InvalidateRect(FHandle.Handle, IntPtr.Zero, (LongBool)((FControlStyle & TControlStyle.csOpaque) == 0 ? -1 : 0));
    }

    public override void Update() { if (HandleAllocated()) Windows.UpdateWindow(FHandle.Handle); }

    /// <summary>
    /// Paints the window with BeginPaint and EndPaint unless the message brings its own DC;
    /// PaintWindow draws the control, then each visible control without a window is painted
    /// with the DC moved to its origin.
    /// </summary>
    [MessageMethod(15)]
    public virtual void WMPaint(ref TWMPaint Message)
    {
      if (Message.DC != 0) { PaintHandler(Message.DC); return; }
      tagPAINTSTRUCT PS;
      uint DC = Windows.BeginPaint(FHandle.Handle, out PS);
      try { PaintHandler(DC); }
      finally { Windows.EndPaint(FHandle.Handle, ref PS); }
    }

    private void PaintHandler(uint DC)
    {
      PaintWindow(DC);
      PaintControls(DC);
    }

    protected internal virtual void PaintWindow([HDC] uint DC)
    {
      TMessage Message = new TMessage(15, (int)DC, 0);
      object Boxed = Message;
      DefaultHandler(ref Boxed);
    }

    internal void PaintControls([HDC] uint DC)
    {
      foreach (TControl C in FControls.ToArray())
      {
        if (C is TWinControl || !C.FVisible) continue;
        TPoint Org;
        Windows.GetWindowOrgEx(DC, out Org);
        Windows.SetWindowOrgEx(DC, Org.X - C.FLeft, Org.Y - C.FTop, IntPtr.Zero);
        try { C.Perform(15, (int)DC, 0); }
        finally { Windows.SetWindowOrgEx(DC, Org.X, Org.Y, IntPtr.Zero); }
      }
    }
    #endregion

    #region Focus and keys
    public bool TabStop { get { return FTabStop; } set { FTabStop = value; } }

    /// <summary>The place among the parent's windowed children that Tab follows; -1 without a parent.</summary>
    public TTabOrder TabOrder
    {
      get { return (TTabOrder)(FParent != null ? FParent.FTabList.IndexOf(this) : -1); }
      set
      {
        if (FParent == null) return;
        List<TWinControl> List = FParent.FTabList;
        int Index = global::System.Math.Max(0, global::System.Math.Min((int)value, List.Count - 1));
        List.Remove(this);
        List.Insert(Index, this);
      }
    }

    public bool CanFocus()
    {
      for (TWinControl C = this; C != null; C = C.FParent)
        if (!C.FVisible || !C.FEnabled) return false;
      return true;
    }

    public virtual bool Focused() { return HandleAllocated() && Windows.GetFocus() == FHandle.Handle; }

    public virtual void SetFocus()
    {
      if (CanFocus()) Windows.SetFocus(Handle);
    }

    /// <summary>Focuses the first child that is a tab stop and can take the focus.</summary>
    public bool SelectFirst()
    {
      foreach (TWinControl W in FTabList)
        if (W.FTabStop && W.CanFocus()) { W.SetFocus(); return true; }
      return false;
    }

    public void SelectNext(TWinControl CurControl, bool GoForward, bool CheckTabStop)
    {
      List<TWinControl> List = new List<TWinControl>();
      foreach (TWinControl W in FTabList) if ((!CheckTabStop || W.FTabStop) && W.CanFocus()) List.Add(W);
      if (List.Count == 0) return;
      int I = List.IndexOf(CurControl);
      I = I < 0 ? (GoForward ? 0 : List.Count - 1) : (I + (GoForward ? 1 : List.Count - 1)) % List.Count;
      List[I].SetFocus();
    }

    public void FocusChanged(TWinControl NewFocusControl) { }

    /// <summary>A control may take a queued message before it is dispatched; none is taken here.</summary>
    public virtual bool PreProcessMessage(ref tagMSG Msg) { return false; }
    void IWinControl.CreateParams(ref TCreateParams Params) { CreateParams(ref Params); }

    protected internal virtual void DoEnter() { if (FOnEnter != null) FOnEnter(this); }
    protected internal virtual void DoExit() { if (FOnExit != null) FOnExit(this); }

    private static TShiftState KeyDataToShiftState()
    {
      TShiftState Result = 0;
      if (Windows.GetKeyState(16) < 0) Result |= TShiftState.ssShift; // VK_SHIFT
      if (Windows.GetKeyState(17) < 0) Result |= TShiftState.ssCtrl;  // VK_CONTROL
      if (Windows.GetKeyState(18) < 0) Result |= TShiftState.ssAlt;   // VK_MENU
      return Result;
    }

    /// <summary>True when the handler cleared the key, which then goes no further.</summary>
    protected internal bool DoKeyDown(ref TMessage Message)
    {
      ushort Key = (ushort)Message.WParam;
      KeyDown(ref Key, KeyDataToShiftState());
      Message.WParam = Key;
      return Key == 0;
    }

    protected internal bool DoKeyUp(ref TMessage Message)
    {
      ushort Key = (ushort)Message.WParam;
      KeyUp(ref Key, KeyDataToShiftState());
      Message.WParam = Key;
      return Key == 0;
    }

    protected internal bool DoKeyPress(ref TMessage Message)
    {
      char Key = (char)Message.WParam;
      KeyPress(ref Key);
      Message.WParam = Key;
      return Key == '\0';
    }

    protected internal virtual void KeyDown(ref ushort Key, TShiftState Shift) { if (FOnKeyDown != null) FOnKeyDown(this, ref Key, Shift); }
    protected internal virtual void KeyUp(ref ushort Key, TShiftState Shift) { if (FOnKeyUp != null) FOnKeyUp(this, ref Key, Shift); }
    protected internal virtual void KeyPress(ref char Key) { if (FOnKeyPress != null) FOnKeyPress(this, ref Key); }
    #endregion

    #region Appearance
    public bool Ctl3D
    {
      get { return FCtl3D; }
      set { if (FCtl3D != value) { FCtl3D = value; FParentCtl3D = false; Perform(45072, 0, 0); } } // CM_CTL3DCHANGED
    }

    public bool stored_Ctl3D() { return !FParentCtl3D; }

    [MessageMethod(45072)]
    public virtual void CMCtl3DChanged(ref TMessage Message)
    {
      foreach (TControl C in FControls.ToArray())
      {
        TWinControl W = C as TWinControl;
        if (W != null && W.FParentCtl3D && W.FCtl3D != FCtl3D) { W.FCtl3D = FCtl3D; W.Perform(45072, 0, 0); }
      }
    }

    /// <summary>The system colours changed: the children are told too.</summary>
    [MessageMethod(45092)]
    public virtual void CMSysColorChange(ref TMessage Message)
    {
      TMessage M = new TMessage((uint)Message.Msg, Message.WParam, Message.LParam);
      Broadcast(ref M);
    }
    public bool ParentCtl3D { get { return FParentCtl3D; } set { FParentCtl3D = value; } }
    public TBevelEdges BevelEdges { get { return FBevelEdges; } set { FBevelEdges = value; Invalidate(); } }
    public TBevelCut BevelInner { get { return FBevelInner; } set { FBevelInner = value; Invalidate(); } }
    public TBevelCut BevelOuter { get { return FBevelOuter; } set { FBevelOuter = value; Invalidate(); } }
    public TBevelKind BevelKind { get { return FBevelKind; } set { FBevelKind = value; Invalidate(); } }
    public TBevelWidth BevelWidth { get { return FBevelWidth; } set { FBevelWidth = value; Invalidate(); } }
    public TBorderWidth BorderWidth { get { return FBorderWidth; } set { if (FBorderWidth != value) { FBorderWidth = value; Realign(); } } }
    #endregion

    #region Docking
    public bool DockSite
    {
      get { return FDockSite; }
      set { FDockSite = value; if (value && FDockClients == null) FDockClients = new TList(); }
    }

    public bool UseDockManager { get { return FUseDockManager; } set { FUseDockManager = value; } }
    public int DockClientCount { get { return FDockClients != null ? FDockClients.Count : 0; } }

    public int VisibleDockClientCount
    {
      get
      {
        int Result = 0;
        for (int I = 0; I < DockClientCount; I++) if (((TControl)FDockClients[I]).FVisible) Result++;
        return Result;
      }
    }

    /// <summary>The rectangle a dragged client may drop into: the site's bounds on the screen.</summary>
    protected internal virtual void GetSiteInfo(TControl Client, ref TRect InfluenceRect, TPoint MousePos, ref bool CanDock)
    {
      TPoint P = ClientToScreen(TPoint.Create(0, 0));
      InfluenceRect = TRect.Create(P.X, P.Y, P.X + FWidth, P.Y + FHeight);
      if (FOnGetSiteInfo != null) FOnGetSiteInfo(this, Client, ref InfluenceRect, MousePos, ref CanDock);
    }

    protected internal virtual void DoAddDockClient(TControl Client, [In] TRect ARect)
    {
      Client.Parent = this;
    }

    protected internal virtual void DoRemoveDockClient(TControl Client) { }

    protected internal virtual bool DoUnDock(TWinControl NewTarget, TControl Client)
    {
      bool Result = true;
      if (FOnUnDock != null) FOnUnDock(this, Client, NewTarget, ref Result);
      return Result;
    }

    /// <summary>Lets a docked client go when OnUnDock allows it.</summary>
    protected internal virtual bool UndockClient(TControl NewTarget, TControl Client)
    {
      bool Result = DoUnDock(NewTarget as TWinControl, Client);
      if (Result)
      {
        if (FDockClients != null) FDockClients.Remove(Client);
        DoRemoveDockClient(Client);
        Client.FHostDockSite = null;
      }
      return Result;
    }

    #endregion

    #region Events
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnEnter() { return FOnEnter; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnEnter(TNotifyEvent Value) { FOnEnter = Value; }
    public event TNotifyEvent OnEnter { add { set_OnEnter(value); } remove { if (ReferenceEquals(FOnEnter, value)) set_OnEnter(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnExit() { return FOnExit; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnExit(TNotifyEvent Value) { FOnExit = Value; }
    public event TNotifyEvent OnExit { add { set_OnExit(value); } remove { if (ReferenceEquals(FOnExit, value)) set_OnExit(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TKeyEvent get_OnKeyDown() { return FOnKeyDown; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnKeyDown(TKeyEvent Value) { FOnKeyDown = Value; }
    public event TKeyEvent OnKeyDown { add { set_OnKeyDown(value); } remove { if (ReferenceEquals(FOnKeyDown, value)) set_OnKeyDown(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TKeyPressEvent get_OnKeyPress() { return FOnKeyPress; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnKeyPress(TKeyPressEvent Value) { FOnKeyPress = Value; }
    public event TKeyPressEvent OnKeyPress { add { set_OnKeyPress(value); } remove { if (ReferenceEquals(FOnKeyPress, value)) set_OnKeyPress(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TKeyEvent get_OnKeyUp() { return FOnKeyUp; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnKeyUp(TKeyEvent Value) { FOnKeyUp = Value; }
    public event TKeyEvent OnKeyUp { add { set_OnKeyUp(value); } remove { if (ReferenceEquals(FOnKeyUp, value)) set_OnKeyUp(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TGetSiteInfoEvent get_OnGetSiteInfo() { return FOnGetSiteInfo; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnGetSiteInfo(TGetSiteInfoEvent Value) { FOnGetSiteInfo = Value; }
    public event TGetSiteInfoEvent OnGetSiteInfo { add { set_OnGetSiteInfo(value); } remove { if (ReferenceEquals(FOnGetSiteInfo, value)) set_OnGetSiteInfo(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TUnDockEvent get_OnUnDock() { return FOnUnDock; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnUnDock(TUnDockEvent Value) { FOnUnDock = Value; }
    public event TUnDockEvent OnUnDock { add { set_OnUnDock(value); } remove { if (ReferenceEquals(FOnUnDock, value)) set_OnUnDock(null); } }
    #endregion
  }

  /// <summary>A windowed control that draws itself on Canvas in Paint.</summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TCustomControl : TWinControl
  {
    internal TCanvas FCanvas;

    static TCustomControl() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); }

    public TCustomControl(Component AOwner) : base(AOwner)
    {
      FCanvas = new TControlCanvas();
      ((TControlCanvas)FCanvas).Control = this;
    }

    public override void Dispose()
    {
      if (!Disposed_) FCanvas.Free();
      base.Dispose();
    }

    protected internal TCanvas Canvas { get { return FCanvas; } }

    /// <summary>The canvas borrows the paint DC while Paint runs.</summary>
    protected internal override void PaintWindow([HDC] uint DC)
    {
      FCanvas.Lock();
      try
      {
        FCanvas.Handle = DC;
        try { Paint(); }
        finally { FCanvas.Handle = 0; }
      }
      finally { FCanvas.Unlock(); }
    }

    protected internal virtual void Paint() { }
  }
}
