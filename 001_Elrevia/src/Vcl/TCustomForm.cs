using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// A top-level window. A descendant class reads its stored layout when it is created with one
  /// argument; the three-argument constructor (CreateNew) makes a bare form. The form shows
  /// through its Visible property, modally through ShowModal, and ends through Close with the
  /// action its OnClose handler chooses.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Forms")]
  public partial class TCustomForm : TScrollingWinControl
  {
    internal TWinControl FActiveControl;
    internal TWinControl FFocusedControl;
    internal TBorderIcons FBorderIcons;
    internal TFormBorderStyle FBorderStyle;
    internal TWindowState FWindowState;
    internal TPosition FPosition;
    internal TFormStyle FFormStyle;
    internal TFormState FFormState;
    internal TModalResult FModalResult;
    internal bool FActive;
    internal bool FPositioned;
    internal int FPixelsPerInch;
    internal string FHelpFile;
    internal THelpEvent FOnHelp;
    [HWND] internal uint FInternalPopupParentWnd;
    [HWND] internal uint FClientHandle;
    internal IDesignerHook FDesigner;
    internal TNotifyEvent FOnActivate;
    internal TNotifyEvent FOnDeactivate;
    internal TNotifyEvent FOnCreate;
    internal TNotifyEvent FOnDestroy;
    internal TNotifyEvent FOnShow;
    internal TNotifyEvent FOnHide;
    internal TCloseEvent FOnClose;
    internal TCloseQueryEvent FOnCloseQuery;

    /// <summary>
    /// The create mode CreateNew takes. Every mode builds the same bare form; the argument only
    /// tells that constructor from the others.
    /// </summary>
    public enum TCreateMode
    {
      acDefault = 0,
      fmNormal = 0
    }

    [CLSCompliant(false), ComVisible(false)]
    public class CustomFormClass : TScrollingWinControl.TScrollingWinControlClass
    {
      public static new TCustomForm.CustomFormClass Instance;
      public CustomFormClass() { FInstanceTypeHandle = typeof(TCustomForm).TypeHandle; FClassParent = TScrollingWinControl.TScrollingWinControlClass.Instance; }
      static CustomFormClass()
      {
        Instance = new TCustomForm.CustomFormClass();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomForm).TypeHandle);
      }
      public override object Create(Component AOwner) { return new TCustomForm(AOwner); }
      public virtual object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(TCustomForm.TCreateMode.acDefault)] TCustomForm.TCreateMode ACreateMode)
      {
        return new TCustomForm(AOwner, Dummy, ACreateMode);
      }
    }

    static TCustomForm() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle); }

    /// <summary>
    /// Outside the designer a descendant of TForm reads the layouts stored for its classes; the
    /// Visible read from them takes effect only once the whole layout is in.
    /// </summary>
    public TCustomForm(Component AOwner) : this(AOwner, 0, TCreateMode.acDefault)
    {
      if (!object.Equals(TObjectHelper.ClassType(this), TForm.TFormClass.Instance) && (ComponentState & TComponentState.csDesignInstance) == 0)
      {
        FFormState |= TFormState.fsCreating;
        try
        {
          if (!Classes.InitInheritedComponent(this, TForm.TFormClass.Instance))
            throw EResNotFound.CreateFmt(EResNotFound.EResNotFoundClass.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), RTLConsts.SResNotFound), new object[] { GetType().Name });
        }
        finally { FFormState &= ~TFormState.fsCreating; }
      }
      if (FOnCreate != null) FOnCreate(this);
      if ((FFormState & TFormState.fsVisible) != 0) Visible = true;
    }

    [TIdentifier("CreateNew")]
    public TCustomForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(TCustomForm.TCreateMode.acDefault)] TCustomForm.TCreateMode ACreateMode) : base(AOwner)
    {
      FControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
      FWidth = 320;
      FHeight = 240;
      FVisible = false;
      FParentColor = false;
      Color = (TColor)(-16777201); // clBtnFace
      FBorderIcons = TBorderIcons.biSystemMenu | TBorderIcons.biMinimize | TBorderIcons.biMaximize;
      FBorderStyle = TFormBorderStyle.bsSizeable;
      FPixelsPerInch = 96;
      FHelpFile = "";
      if (Forms.Screen != null) Forms.Screen.AddForm(this);
    }

    public override void Dispose()
    {
      if (!Disposed_)
      {
        if (FOnDestroy != null) FOnDestroy(this);
        if (Forms.Screen != null) Forms.Screen.RemoveForm(this);
        if (Forms.Application != null) Forms.Application.ControlDestroyed(this);
        base.Dispose();
      }
    }

    #region Window
    /// <summary>A window of its own on the desktop, owned by the application window; its frame follows BorderStyle and BorderIcons.</summary>
    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      if (FParent != null || FParentWindow != 0) return;
      uint Style = 0x02000000; // WS_CLIPCHILDREN
      uint ExStyle = 0;
      switch (FBorderStyle)
      {
        case TFormBorderStyle.bsNone: Style |= 0x80000000; break; // WS_POPUP
        case TFormBorderStyle.bsSingle: Style |= 0x00C00000; break; // WS_CAPTION
        case TFormBorderStyle.bsSizeable: Style |= 0x00C40000; break; // WS_CAPTION | WS_THICKFRAME
        case TFormBorderStyle.bsDialog: Style |= 0x80C00000; ExStyle |= 0x1; break; // WS_POPUP | WS_CAPTION, WS_EX_DLGMODALFRAME
        case TFormBorderStyle.bsToolWindow: Style |= 0x00C00000; ExStyle |= 0x80; break; // WS_EX_TOOLWINDOW
        case TFormBorderStyle.bsSizeToolWin: Style |= 0x00C40000; ExStyle |= 0x80; break;
      }
      if (FBorderStyle != TFormBorderStyle.bsNone && (FBorderIcons & TBorderIcons.biSystemMenu) != 0)
      {
        Style |= 0x00080000; // WS_SYSMENU
        if (FBorderStyle == TFormBorderStyle.bsSingle || FBorderStyle == TFormBorderStyle.bsSizeable)
        {
          if ((FBorderIcons & TBorderIcons.biMinimize) != 0) Style |= 0x00020000; // WS_MINIMIZEBOX
          if ((FBorderIcons & TBorderIcons.biMaximize) != 0) Style |= 0x00010000; // WS_MAXIMIZEBOX
        }
      }
      if (FFormStyle == TFormStyle.fsStayOnTop) ExStyle |= 0x8; // WS_EX_TOPMOST
      // The window is shown by CMShowingChanged, after OnShow, never by its creation.
      Params.Style = Style | (Params.Style & 0x08000000); // keeps WS_DISABLED
      Params.ExStyle = ExStyle;
      Params.WndParent = Forms.Application != null && Forms.Application.Handle != 0 && FInternalPopupParentWnd == 0 ? Forms.Application.Handle : FInternalPopupParentWnd;
    }

    /// <summary>Builds the window again as a popup owned by OwnerWnd.</summary>
    public void RecreateAsPopup([HWND] uint AWindowHandle)
    {
      FInternalPopupParentWnd = AWindowHandle;
      RecreateWnd();
    }

    /// <summary>Shows or hides the window as the control state asks.</summary>
    public void UpdateControlState()
    {
      if (HandleAllocated()) UpdateShowing();
    }

    /// <summary>
    /// A form written as the root also writes the components it owns that have no parent control
    /// (menus, dialogs, timers), after its controls.
    /// </summary>
    protected internal override void GetChildren(TGetChildProc Proc, Component Root)
    {
      base.GetChildren(Proc, Root);
      if (object.Equals(Root, this))
        for (int I = 0; I < TComponentHelper.get_ComponentCount(this); I++)
        {
          Component Child = TComponentHelper.get_Components(this, I);
          if (!TReader.Host(Child).HasParent()) Proc(Child);
        }
    }

    public TFormBorderStyle BorderStyle
    {
      get { return FBorderStyle; }
      set { if (FBorderStyle != value) { FBorderStyle = value; RecreateWnd(); } }
    }

    public bool stored_BorderStyle() { return FBorderStyle != TFormBorderStyle.bsSizeable; }

    public TBorderIcons BorderIcons
    {
      get { return FBorderIcons; }
      set { if (FBorderIcons != value) { FBorderIcons = value; RecreateWnd(); } }
    }

    public TFormStyle FormStyle
    {
      get { return FFormStyle; }
      set { if (FFormStyle != value) { FFormStyle = value; RecreateWnd(); } }
    }

    public bool stored_FormStyle() { return FFormStyle != TFormStyle.fsNormal; }

    public int PixelsPerInch { get { return FPixelsPerInch; } set { FPixelsPerInch = value; } }
    public bool stored_PixelsPerInch() { return FPixelsPerInch != 0; }

    public TPosition Position { get { return FPosition; } set { FPosition = value; FPositioned = false; } }

    public TWindowState WindowState
    {
      get { return FWindowState; }
      set
      {
        if (FWindowState != value)
        {
          FWindowState = value;
          if (HandleAllocated() && FShowing) Windows.ShowWindow(Handle, ShowCommand());
        }
      }
    }

    internal int ShowCommand()
    {
      return FWindowState == TWindowState.wsMinimized ? 2 : FWindowState == TWindowState.wsMaximized ? 3 : 1; // SW_SHOWMINIMIZED, SW_SHOWMAXIMIZED, SW_SHOWNORMAL
    }

    [HWND] public uint ClientHandle { [return: HWND] get { return FClientHandle; } }

    public IDesignerHook Designer { get { return FDesigner; } set { FDesigner = value; } }

    public string HelpFile { get { return FHelpFile; } set { FHelpFile = value ?? ""; } }
    #endregion

    #region Showing
    /// <summary>While the layout is read, Visible is only noted; the constructor applies it at the end.</summary>
    protected internal override void SetVisible(bool Value)
    {
      if ((FFormState & TFormState.fsCreating) != 0)
      {
        if (Value) FFormState |= TFormState.fsVisible;
        else FFormState &= ~TFormState.fsVisible;
      }
      else base.SetVisible(Value);
    }

    public new void Show()
    {
      Visible = true;
      BringToFront();
    }

    /// <summary>A form shown for the first time gets its window, then follows Visible.</summary>
    [MessageMethod(45067)]
    public override void CMVisibleChanged(ref TMessage Message)
    {
      if (FVisible && (ComponentState & TComponentState.csLoading) == 0) HandleNeeded();
      if (HandleAllocated()) UpdateShowing();
    }

    /// <summary>OnShow runs before the window appears, at its Position; OnHide after it is gone.</summary>
    [MessageMethod(45081)]
    public override void CMShowingChanged(ref TMessage Message)
    {
      if ((FFormState & TFormState.fsShowing) != 0) return;
      FFormState |= TFormState.fsShowing;
      try
      {
        if (FShowing)
        {
          if (FOnShow != null) FOnShow(this);
          if (!FPositioned) { FPositioned = true; MoveToPosition(); }
          Windows.ShowWindow(Handle, ShowCommand());
        }
        else
        {
          if (FOnHide != null) FOnHide(this);
          Windows.ShowWindow(Handle, 0); // SW_HIDE
        }
      }
      finally { FFormState &= ~TFormState.fsShowing; }
    }

    private void MoveToPosition()
    {
      TControl Center = null;
      int W = Windows.GetSystemMetrics(0), H = Windows.GetSystemMetrics(1); // SM_CXSCREEN, SM_CYSCREEN
      switch (FPosition)
      {
        case TPosition.poScreenCenter:
        case TPosition.poDesktopCenter:
          SetBounds((W - FWidth) / 2, (H - FHeight) / 2, FWidth, FHeight);
          return;
        case TPosition.poMainFormCenter: Center = Forms.Application != null ? Forms.Application.MainForm : null; break;
        case TPosition.poOwnerFormCenter: Center = Owner as TCustomForm; break;
        default: return;
      }
      if (Center == null || Center == this) SetBounds((W - FWidth) / 2, (H - FHeight) / 2, FWidth, FHeight);
      else SetBounds(Center.Left + (Center.Width - FWidth) / 2, Center.Top + (Center.Height - FHeight) / 2, FWidth, FHeight);
    }

    public TModalResult ModalResult { get { return FModalResult; } set { FModalResult = value; } }

    /// <summary>
    /// Shows the form with the application's other windows disabled and handles messages until
    /// ModalResult is set (by code, a button or Close); the form is then hidden and the result
    /// returned. A terminating application ends the loop with mrCancel.
    /// </summary>
    public virtual int ShowModal()
    {
      if (Visible || !Enabled || (FFormState & TFormState.fsModal) != 0 || FFormStyle == TFormStyle.fsMDIChild)
        throw new EInvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), Consts.SCannotShowModal));
      if (Windows.GetCapture() != 0) Windows.SendMessage(Windows.GetCapture(), 31, 0, 0); // WM_CANCELMODE
      Windows.ReleaseCapture();
      FFormState |= TFormState.fsModal;
      uint ActiveWindow = Windows.GetActiveWindow();
      object WindowList = Forms.DisableTaskWindows(0);
      try
      {
        Show();
        try
        {
          Windows.SendMessage(Handle, 45056, 0, 0); // CM_ACTIVATE
          FModalResult = 0;
          do
          {
            if (FModalResult == 0) Forms.Application.HandleMessage();
            if (Forms.Application.Terminated) FModalResult = (TModalResult)2; // mrCancel
            else if (FModalResult != 0) CloseModal();
          } while (FModalResult == 0);
          Windows.SendMessage(Handle, 45057, 0, 0); // CM_DEACTIVATE
        }
        finally { Hide(); }
      }
      finally
      {
        Forms.EnableTaskWindows(WindowList);
        if (ActiveWindow != 0 && Windows.IsWindow(ActiveWindow) != 0) Windows.SetActiveWindow(ActiveWindow);
        FFormState &= ~TFormState.fsModal;
      }
      return (int)FModalResult;
    }

    /// <summary>A refused close, or the action caNone, clears ModalResult so the modal loop goes on.</summary>
    internal void CloseModal()
    {
      TCloseAction CloseAction = TCloseAction.caNone;
      if (CloseQuery())
      {
        CloseAction = TCloseAction.caHide;
        DoClose(ref CloseAction);
      }
      if (CloseAction == TCloseAction.caNone) FModalResult = 0;
      else if (CloseAction == TCloseAction.caFree) Release();
    }
    #endregion

    #region Closing
    /// <summary>
    /// A modal form ends its loop with mrCancel. Any other form closes when OnCloseQuery allows it,
    /// with the action OnClose leaves (caHide unless changed): closing the main form ends the
    /// application, caHide hides the form, caMinimize minimizes it, caFree frees it once the
    /// current message is handled.
    /// </summary>
    public void Close()
    {
      if ((FFormState & TFormState.fsModal) != 0) { FModalResult = (TModalResult)2; return; }
      if (!CloseQuery()) return;
      TCloseAction CloseAction = FFormStyle == TFormStyle.fsMDIChild
        ? ((FBorderIcons & TBorderIcons.biMinimize) != 0 ? TCloseAction.caMinimize : TCloseAction.caNone)
        : TCloseAction.caHide;
      DoClose(ref CloseAction);
      if (CloseAction == TCloseAction.caNone) return;
      if (Forms.Application != null && object.Equals(Forms.Application.MainForm, this)) Forms.Application.Terminate();
      else if (CloseAction == TCloseAction.caHide) Hide();
      else if (CloseAction == TCloseAction.caMinimize) WindowState = TWindowState.wsMinimized;
      else Release();
    }

    public virtual bool CloseQuery()
    {
      bool CanClose = true;
      if (FOnCloseQuery != null) FOnCloseQuery(this, ref CanClose);
      return CanClose;
    }

    protected internal virtual void DoClose(ref TCloseAction Action)
    {
      if (FOnClose != null) FOnClose(this, ref Action);
    }

    /// <summary>Frees the form after the messages already queued, so a handler of the form may call it.</summary>
    public void Release()
    {
      if (HandleAllocated()) Windows.PostMessage(Handle, 45089, 0, 0); // CM_RELEASE
      else Free();
    }

    [MessageMethod(45089)]
    public virtual void CMRelease(ref TMessage Message) { Free(); }

    [MessageMethod(16)]
    public virtual void WMClose(ref TMessage Message) { Close(); }
    #endregion

    #region Activation and focus
    public bool Active { get { return FActive; } }

    [MessageMethod(6)]
    public virtual void WMActivate(ref TMessage Message)
    {
      SetActive((Message.WParam & 0xFFFF) != 0); // WA_INACTIVE is 0
    }

    /// <summary>The active form becomes the screen's active form and gives the focus back to its active control.</summary>
    internal void SetActive(bool Value)
    {
      FActive = Value;
      if (Value)
      {
        if (Forms.Screen != null)
        {
          Forms.Screen.FActiveCustomForm = this;
          Forms.Screen.FActiveForm = this as TForm;
          Forms.Screen.FCustomForms.Remove(this);
          Forms.Screen.FCustomForms.Insert(0, this);
          if (this is TForm) { Forms.Screen.FForms.Remove((TForm)this); Forms.Screen.FForms.Insert(0, (TForm)this); }
        }
        // The form's own window takes the focus when no control of it can.
        Windows.SetFocus(FActiveControl != null && FActiveControl.CanFocus() ? FActiveControl.Handle : Handle);
        if (FOnActivate != null) FOnActivate(this);
      }
      else if (FOnDeactivate != null) FOnDeactivate(this);
      if (Forms.Screen != null) Forms.Screen.UpdateLastActive();
    }

    public TWinControl ActiveControl
    {
      get { return FActiveControl; }
      set
      {
        FActiveControl = value;
        if (value != null && FActive && value.CanFocus()) value.SetFocus();
      }
    }

    /// <summary>Records Control as the focused control of the form and of the screen.</summary>
    public virtual bool SetFocusedControl(TWinControl Control)
    {
      FFocusedControl = Control;
      if (Control != this) FActiveControl = Control;
      if (Forms.Screen != null)
      {
        Forms.Screen.FActiveControl = Control;
        Forms.Screen.FFocusedForm = this;
        Forms.Screen.UpdateLastActive();
      }
      return true;
    }

    /// <summary>A form takes no key from its children unless a descendant wants it.</summary>
    public virtual bool WantChildKey(TControl Child, ref TMessage Message) { return false; }
    #endregion

    #region Actions
    /// <summary>The active control, then the form, then any visible control may take the action; the first that handles it wins.</summary>
    public virtual bool ActionExecute(TBasicAction Action) { return DoAction(Action, true); }

    public virtual bool ActionUpdate(TBasicAction Action) { return DoAction(Action, false); }

    private bool DoAction(TBasicAction Action, bool Execute)
    {
      if (FActiveControl != null && TryTarget(FActiveControl, Action, Execute)) return true;
      if (TryTarget(this, Action, Execute)) return true;
      return TryChildren(this, Action, Execute);
    }

    private static bool TryTarget(TControl Control, TBasicAction Action, bool Execute)
    {
      if (!Control.Visible || !Action.HandlesTarget(Control)) return false;
      if (Execute) Action.ExecuteTarget(Control); else Action.UpdateTarget(Control);
      return true;
    }

    private static bool TryChildren(TWinControl Container, TBasicAction Action, bool Execute)
    {
      for (int I = 0; I < Container.ControlCount; I++)
      {
        TControl C = Container.get_Controls(I);
        if (TryTarget(C, Action, Execute)) return true;
        if (C is TWinControl && C.Visible && TryChildren((TWinControl)C, Action, Execute)) return true;
      }
      return false;
    }

    /// <summary>Lets the form, its menu and every visible control that is an action client update from their actions.</summary>
    public void UpdateActions()
    {
      if ((ComponentState & TComponentState.csDesigning) != 0 || !FShowing) return;
      UpdateMenuActions();
      UpdateClients(this);
    }

    partial void UpdateMenuActions();

    private static void UpdateClients(TWinControl Container)
    {
      for (int I = 0; I < Container.ControlCount; I++)
      {
        TControl C = Container.get_Controls(I);
        if ((C.ControlStyle & TControlStyle.csActionClient) != 0 && C.Visible) C.InitiateAction();
        if (C is TWinControl) UpdateClients((TWinControl)C);
      }
    }
    #endregion

    #region Docking
    /// <summary>A caption click reports the caption so the form can be dragged; the window procedure answers.</summary>
    [MessageMethod(132)]
    public virtual void WMNCHitTest(ref TWMPosition Message)
    {
      object M = Message;
      DefaultHandler(ref M);
    }

    [MessageMethod(161)]
    public virtual void WMNCLButtonDown(ref TWMNCHitMessage Message)
    {
      object M = Message;
      DefaultHandler(ref M);
    }
    #endregion

    #region Events
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnActivate() { return FOnActivate; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnActivate(TNotifyEvent Value) { FOnActivate = Value; }
    public event TNotifyEvent OnActivate { add { set_OnActivate(value); } remove { if (ReferenceEquals(FOnActivate, value)) set_OnActivate(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnDeactivate() { return FOnDeactivate; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnDeactivate(TNotifyEvent Value) { FOnDeactivate = Value; }
    public event TNotifyEvent OnDeactivate { add { set_OnDeactivate(value); } remove { if (ReferenceEquals(FOnDeactivate, value)) set_OnDeactivate(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnCreate() { return FOnCreate; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnCreate(TNotifyEvent Value) { FOnCreate = Value; }
    public event TNotifyEvent OnCreate { add { set_OnCreate(value); } remove { if (ReferenceEquals(FOnCreate, value)) set_OnCreate(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnDestroy() { return FOnDestroy; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnDestroy(TNotifyEvent Value) { FOnDestroy = Value; }
    public event TNotifyEvent OnDestroy { add { set_OnDestroy(value); } remove { if (ReferenceEquals(FOnDestroy, value)) set_OnDestroy(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnShow() { return FOnShow; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnShow(TNotifyEvent Value) { FOnShow = Value; }
    public event TNotifyEvent OnShow { add { set_OnShow(value); } remove { if (ReferenceEquals(FOnShow, value)) set_OnShow(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnHide() { return FOnHide; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnHide(TNotifyEvent Value) { FOnHide = Value; }
    public event TNotifyEvent OnHide { add { set_OnHide(value); } remove { if (ReferenceEquals(FOnHide, value)) set_OnHide(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TCloseEvent get_OnClose() { return FOnClose; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnClose(TCloseEvent Value) { FOnClose = Value; }
    public event TCloseEvent OnClose { add { set_OnClose(value); } remove { if (ReferenceEquals(FOnClose, value)) set_OnClose(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TCloseQueryEvent get_OnCloseQuery() { return FOnCloseQuery; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnCloseQuery(TCloseQueryEvent Value) { FOnCloseQuery = Value; }
    public event TCloseQueryEvent OnCloseQuery { add { set_OnCloseQuery(value); } remove { if (ReferenceEquals(FOnCloseQuery, value)) set_OnCloseQuery(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public THelpEvent get_OnHelp() { return FOnHelp; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnHelp(THelpEvent Value) { FOnHelp = Value; }
    public event THelpEvent OnHelp { add { set_OnHelp(value); } remove { if (ReferenceEquals(FOnHelp, value)) set_OnHelp(null); } }
    #endregion
  }

  /// <summary>The form class the program's forms derive from.</summary>
  [TUnitName("Elrevia.Vcl.Forms")]
  public class TForm : TCustomForm
  {
    [CLSCompliant(false), ComVisible(false)]
    public class TFormClass : TCustomForm.CustomFormClass
    {
      public static new TForm.TFormClass Instance;
      public TFormClass() { FInstanceTypeHandle = typeof(TForm).TypeHandle; FClassParent = TCustomForm.CustomFormClass.Instance; }
      static TFormClass()
      {
        Instance = new TForm.TFormClass();
        RuntimeHelpers.RunClassConstructor(typeof(TForm).TypeHandle);
      }
      public override object Create(Component AOwner) { return new TForm(AOwner); }
      public override object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(TCustomForm.TCreateMode.acDefault)] TCustomForm.TCreateMode ACreateMode)
      {
        return new TForm(AOwner, Dummy, ACreateMode);
      }
    }

    static TForm() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle); }

    public TForm(Component AOwner) : base(AOwner) { }

    [TIdentifier("CreateNew")]
    public TForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(TCustomForm.TCreateMode.acDefault)] TCustomForm.TCreateMode ACreateMode) : base(AOwner, Dummy, ACreateMode) { }
  }

  /// <summary>The frame class that frames designed in the program derive from.</summary>
  [TUnitName("Elrevia.Vcl.Forms")]
  public class TFrame : TCustomFrame
  {
    [CLSCompliant(false), ComVisible(false)]
    public class TFrameClass : TCustomFrame.TCustomFrameClass
    {
      public static new TFrame.TFrameClass Instance;
      public TFrameClass() { FInstanceTypeHandle = typeof(TFrame).TypeHandle; FClassParent = TCustomFrame.TCustomFrameClass.Instance; }
      static TFrameClass()
      {
        Instance = new TFrame.TFrameClass();
        RuntimeHelpers.RunClassConstructor(typeof(TFrame).TypeHandle);
      }
      public override object Create(Component AOwner) { return new TFrame(AOwner); }
    }

    static TFrame() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle); }

    public TFrame(Component AOwner) : base(AOwner) { }
  }
}
