/*
 * Implements the shared control behaviour: geometry with size constraints, alignment and anchoring
 * inside the parent, parenting and visibility, a font and colour that follow the parent until set,
 * text, and the mouse handling that turns button messages into Click and DblClick. Every bounds
 * change funnels through SetBounds, which clamps the size with CheckNewSize, records anchor rules
 * against the parent's client size, repaints and asks the parent to realign; AnchorControl later
 * replays those rules when the parent is resized. Property changes announce themselves as
 * component messages sent with Perform through FWindowProc, which starts as WndProc and dispatches
 * each message to the handler carrying its number. The left-button handlers share the csClicked
 * state bit to decide on a click. TMargins asks its control to realign when a side changes, and
 * TControlCanvas borrows a device context of the control's window, or of the parent's, until
 * FreeHandle gives it back.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// The base of every control: bounds, alignment and anchors inside the parent, visibility,
  /// enabled state, font, colour and text, the mouse and the drag hooks. Messages reach the
  /// control through Perform, WindowProc (WndProc by default) and Dispatch to the handlers
  /// marked with MessageMethod; what no handler takes ends in DefaultHandler.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public partial class TControl : Component, IDisposable, IComponentHost, IPersistentObject
  {
    /// <summary>
    /// The windowed control holding this one; realigning, anchor rules, invalidation, Update and
    /// z-order all do nothing while it is null, but ClientOrigin and a canvas on a control without
    /// a window need it set.
    /// </summary>
    internal TWinControl FParent;
    internal int FLeft;
    internal int FTop;
    internal int FWidth;
    internal int FHeight;
    internal TAlign FAlign;
    internal TAnchors FAnchors;
    /// <summary>
    /// One value per axis, as AnchorRule computes it: the room left for the control, a distance to
    /// the parent's far edge, a centre, or a plain position, depending on the axis's anchors.
    /// </summary>
    internal TPoint FAnchorRules;
    /// <summary>
    /// The parent's client size when the rules were last taken; 0 by 0 means none were taken, and
    /// AnchorControl then leaves the control alone.
    /// </summary>
    internal TPoint FOriginalParentSize;
    internal bool FVisible;
    internal bool FEnabled;
    internal TFont FFont;
    internal TColor FColor;
    internal bool FParentFont;
    internal bool FParentColor;
    internal string FText;
    internal string FHint;
    internal bool FShowHint;
    internal bool FParentShowHint;
    /// <summary>
    /// Fixed abilities tested by the mouse handlers; the default set comes from the constructor.
    /// </summary>
    internal TControlStyle FControlStyle;
    /// <summary>
    /// Passing flags: csClicked between a left press and its release, csLButtonDown while the left
    /// button is held, csAligning while alignment runs.
    /// </summary>
    internal TControlState FControlState;
    /// <summary>
    /// Every Perform goes through this delegate rather than straight to WndProc, so a replacement
    /// sees each message first; RestoreWndProc puts WndProc back.
    /// </summary>
    internal TWndMethod FWindowProc;
    internal TSizeConstraints FConstraints;
    internal TMargins FMargins;
    internal bool FAlignWithMargins;
    internal bool FAutoSize;
    internal TDragMode FDragMode;
    internal TDragKind FDragKind;
    internal TCursor FDragCursor;
    internal TCursor FCursor;
    internal TWinControl FHostDockSite;
    internal TBiDiMode FBiDiMode;
    internal bool FParentBiDiMode;
    /// <summary>
    /// Read back with as by PopupMenu, which gives null for anything that is not a TPopupMenu.
    /// </summary>
    internal object FPopupMenu;
    /// <summary>
    /// Each handler field holds the delegate set through its set_ accessor below; HookDelegate
    /// finds these fields by F plus the event name and combines handlers into them.
    /// </summary>
    internal TNotifyEvent FOnClick;
    internal TNotifyEvent FOnDblClick;
    internal TNotifyEvent FOnResize;
    internal TMouseEvent FOnMouseDown;
    internal TMouseEvent FOnMouseUp;
    internal TMouseMoveEvent FOnMouseMove;
    internal TNotifyEvent FOnMouseEnter;
    internal TNotifyEvent FOnMouseLeave;
    internal TMouseActivateEvent FOnMouseActivate;
    internal TContextPopupEvent FOnContextPopup;
    internal TDragDropEvent FOnDragDrop;
    internal TDragOverEvent FOnDragOver;
    internal TEndDragEvent FOnEndDock;
    internal TEndDragEvent FOnEndDrag;
    /// <summary>
    /// Set at the end of the first Dispose; later calls see it and skip the teardown.
    /// </summary>
    protected internal bool Disposed_;

    [CLSCompliant(false), ComVisible(false)]
    public class ControlMetaclass : ClassReference
    {
      /// <summary>
      /// The one shared class reference, made by the static constructor below.
      /// </summary>
      public static TControl.ControlMetaclass ControlClassRef;
      public ControlMetaclass() { FInstanceTypeHandle = typeof(TControl).TypeHandle; }
      static ControlMetaclass()
      {
        ControlClassRef = new TControl.ControlMetaclass();
        // Forces TControl's own static constructor, so using the class reference first still
        // initialises the Controls unit.
        RuntimeHelpers.RunClassConstructor(typeof(TControl).TypeHandle);
      }
      /// <summary>
      /// Builds a plain TControl owned by AOwner.
      /// </summary>
      public virtual object Create(Component AOwner) { return new TControl(AOwner); }
    }

    /// <summary>
    /// Runs the Controls unit's class constructor first, so its shared data, such as the
    /// AnchorAlign table the Align setter reads, exists before the first control is made.
    /// </summary>
    static TControl() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); }

    public TControl(Component AOwner) : base()
    {
      // Registration with the owner comes before any field default; FWindowProc must be set before
      // any Perform, and FConstraints before any SetBounds, since CheckNewSize reads it.
      TComponentHelper.Create(this, AOwner);
      FWindowProc = WndProc;
      FControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
      FFont = new TFont();
      // From here on every change the font reports runs FontChanged, which clears FParentFont; the
      // flag is only set true further down.
      FFont.set_OnChange(FontChanged);
      FAnchors = TAnchors.akLeft | TAnchors.akTop;
      FConstraints = new TSizeConstraints(this);
      FMargins = new TMargins(this);
      FColor = (TColor)(-16777211); // clWindow
      FVisible = true;
      FEnabled = true;
      FParentFont = true;
      FParentColor = true;
      FParentShowHint = true;
      FParentBiDiMode = true;
      // Empty strings rather than null, so GetText gives a string before any text is set.
      FText = "";
      FHint = "";
      FDragCursor = (TCursor)(-12); // crDrag
    }

    /// <summary>
    /// Only the first call acts: the control leaves its parent's list first, then the font is
    /// freed, the component is disposed and Disposed_ is set.
    /// </summary>
    public virtual new void Dispose()
    {
      if (!Disposed_)
      {
        if (FParent != null) FParent.RemoveControl(this);
        FFont.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    public void Free() { TObjectHelper.Free(this); }
    public string ClassName() { return GetType().Name; }
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
    [TMethod(4u)] public static string ClassName(TControl.ControlMetaclass Self) { return TObjectHelper.ClassName(Self); }

    #region Component members the controls reach through the helper
    /// <summary>
    /// The setter goes through the virtual SetName, so an override also sees renames made through
    /// IComponentHost.
    /// </summary>
    public string Name { get { return TComponentHelper.GetName(this); } [param: In] set { SetName(value); } }
    protected internal virtual void SetName([In] string NewName) { TComponentHelper.SetName(this, NewName); }
    public TComponentState ComponentState { get { return TComponentHelper.get_ComponentState(this); } }
    public Component Owner { get { return TComponentHelper.get_Owner(this); } }
    protected internal virtual void Loaded() { TComponentHelper.Loaded(this); }
    protected internal virtual void Notification(Component AComponent, TOperation Operation) { TComponentHelper.Notification(this, AComponent, Operation); }
    protected internal virtual void ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
    protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
    protected internal virtual void SetChildOrder(Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order); }
    /// <summary>
    /// Controls always report a parent for streaming; SetParentComponent takes only a TWinControl
    /// and ignores any other value.
    /// </summary>
    public virtual bool HasParent() { return true; }
    public virtual Component GetParentComponent() { return FParent; }
    public virtual void SetParentComponent(Component Value) { if (Value is TWinControl) SetParent((TWinControl)Value); }
    /// <summary>
    /// The explicit interface members call the virtual methods above where there is one, so an
    /// override in a descendant also runs when the component machinery calls through the interface.
    /// </summary>
    void IComponentHost.set_Name([In] string NewName) { SetName(NewName); }
    void IComponentHost.SetName([In] string NewName) { SetName(NewName); }
    bool IComponentHost.UpdateAction(TBasicAction Action) { return TComponentHelper.UpdateAction(this, Action); }
    bool IComponentHost.ExecuteAction(TBasicAction Action) { return TComponentHelper.ExecuteAction(this, Action); }
    void IComponentHost.WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
    void IComponentHost.ValidateInsert(Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
    void IComponentHost.ValidateContainer(Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
    void IComponentHost.ValidateRename(Component AComponent, [In] string CurName, [In] string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
    void IComponentHost.Updated() { TComponentHelper.Updated(this); }
    void IComponentHost.Updating() { TComponentHelper.Updating(this); }
    void IComponentHost.SetChildOrder(Component Child, int Order) { SetChildOrder(Child, Order); }
    void IComponentHost.ReadState(TReader Reader) { ReadState(Reader); }
    void IComponentHost.PaletteCreated() { TComponentHelper.PaletteCreated(this); }
    void IComponentHost.Notification(Component AComponent, TOperation Operation) { Notification(AComponent, Operation); }
    void IComponentHost.Loaded() { Loaded(); }
    Component IComponentHost.GetChildParent() { return TComponentHelper.GetChildParent(this); }
    Component IComponentHost.GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
    void IComponentHost.GetChildren(TGetChildProc Proc, Component Root) { GetChildren(Proc, Root); }
    void IPersistentObject.AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
    void IPersistentObject.Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }
    string IPersistentObject.GetNamePath() { return TComponentHelper.GetNamePath(this); }
    IDesignerNotify IPersistentObject.GetRootDesigner() { return TPersistentHelper.GetRootDesigner(this); }
    void IPersistentObject.DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer); }
    MarshalByRefObject IPersistentObject.GetOwner() { return TComponentHelper.GetOwner(this); }
    #endregion

    #region Bounds, alignment and anchors
    /// <summary>
    /// Each setter passes the other three current values to SetBounds, so constraints, CanResize
    /// and the events apply to a change of one coordinate too.
    /// </summary>
    public int Left { get { return FLeft; } set { SetBounds(value, FTop, FWidth, FHeight); } }
    public int Top { get { return FTop; } set { SetBounds(FLeft, value, FWidth, FHeight); } }
    public int Width { get { return FWidth; } set { SetBounds(FLeft, FTop, value, FHeight); } }
    public int Height { get { return FHeight; } set { SetBounds(FLeft, FTop, FWidth, value); } }

    public TRect BoundsRect
    {
      // Right and bottom are exclusive sums: Left 10, Width 100 gives Right 110; the setter turns
      // a rectangle (10,20,110,70) back into width 100 and height 50.
      get { return TRect.Create(FLeft, FTop, FLeft + FWidth, FTop + FHeight); }
      set { SetBounds(value.Left, value.Top, value.Right - value.Left, value.Bottom - value.Top); }
    }

    /// <summary>
    /// Stores the new bounds after the constraints, then lets the parent realign its children
    /// and tells the control it was resized. Equal bounds change nothing.
    /// </summary>
    public virtual void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
    {
      // CheckNewSize clamps AWidth and AHeight in place; if CanResize refuses, even a pure move is
      // dropped. The test uses the clamped size, so a request clamped back to the current bounds
      // changes nothing.
      if (CheckNewSize(ref AWidth, ref AHeight) && (ALeft != FLeft || ATop != FTop || AWidth != FWidth || AHeight != FHeight))
      {
        // Taken before the fields are overwritten; a move alone raises no Resize.
        bool Sized = AWidth != FWidth || AHeight != FHeight;
        FLeft = ALeft; FTop = ATop; FWidth = AWidth; FHeight = AHeight;
        // The rules are recorded from the bounds just stored; BoundsChanged lets a windowed
        // descendant move its window before the parent realigns.
        UpdateAnchorRules();
        Invalidate();
        BoundsChanged();
        RequestAlign();
        if (Sized) Resize();
      }
    }

    /// <summary>Hook for windowed controls, which move their window here.</summary>
    internal virtual void BoundsChanged() { }

    /// <summary>
    /// Applies the size constraints (a limit of 0 is no limit) and CanResize; false keeps the
    /// old size.
    /// </summary>
    protected internal bool CheckNewSize(ref int NewWidth, ref int NewHeight)
    {
      // Works on copies. A MaxWidth of 0 sets no limit, and Min is applied after Max, so when the
      // minimum exceeds the maximum the minimum wins: MaxWidth 100 and MinWidth 150 turn a request
      // of 120 into 100, then 150.
      int W = NewWidth, H = NewHeight;
      if (FConstraints.MaxWidth > 0 && W > (int)FConstraints.MaxWidth) W = (int)FConstraints.MaxWidth;
      if (W < (int)FConstraints.MinWidth) W = (int)FConstraints.MinWidth;
      if (FConstraints.MaxHeight > 0 && H > (int)FConstraints.MaxHeight) H = (int)FConstraints.MaxHeight;
      if (H < (int)FConstraints.MinHeight) H = (int)FConstraints.MinHeight;
      // CanResize sees the clamped values and may change them further; on false the caller's
      // values stay as passed.
      bool Result = CanResize(ref W, ref H);
      if (Result) { NewWidth = W; NewHeight = H; }
      return Result;
    }

    protected internal virtual bool CanResize(ref int NewWidth, ref int NewHeight) { return true; }
    protected internal virtual bool CanAutoSize(ref int NewWidth, ref int NewHeight) { return true; }

    protected internal virtual void Resize()
    {
      if (FOnResize != null) FOnResize(this);
    }

    public virtual TAlign Align
    {
      get { return FAlign; }
      set
      {
        if (value != FAlign)
        {
          // OldAlign decides whether the size is exchanged: going from alTop or alBottom to alLeft
          // or alRight, or back, swaps width and height, so a 200 by 30 bar at the top becomes 30
          // wide and 200 high on the left; other changes keep the size.
          TAlign OldAlign = FAlign;
          FAlign = value;
          // The anchors are replaced from the table indexed by the TAlign value, so anchors set
          // before are lost; stored_Anchors compares with the same entry.
          FAnchors = Controls.AnchorAlign[(int)value];
          // A control leaving an alignment keeps the size the alignment gave it.
          if (OldAlign == TAlign.alTop || OldAlign == TAlign.alBottom ? value == TAlign.alRight || value == TAlign.alLeft
            : (OldAlign == TAlign.alLeft || OldAlign == TAlign.alRight) && (value == TAlign.alTop || value == TAlign.alBottom))
            SetBounds(FLeft, FTop, FHeight, FWidth);
          // Even an alignment change that keeps the size needs the parent to lay its children out
          // again.
          RequestAlign();
        }
      }
    }

    public TAnchors Anchors
    {
      get { return FAnchors; }
      // New anchors take effect from the current bounds, since the rules are recomputed at once.
      set { if (value != FAnchors) { FAnchors = value; UpdateAnchorRules(); } }
    }

    public bool AlignWithMargins
    {
      get { return FAlignWithMargins; }
      set { if (value != FAlignWithMargins) { FAlignWithMargins = value; RequestAlign(); } }
    }

    /// <summary>
    /// Both setters copy values into the objects made in the constructor instead of replacing them;
    /// TMargins keeps this control to call back when a side changes.
    /// </summary>
    public TMargins Margins { get { return FMargins; } set { FMargins.Assign(value); } }
    public TSizeConstraints Constraints { get { return FConstraints; } set { FConstraints.Assign(value); } }

    /// <summary>
    /// Remembers where the control sits relative to the parent's client size, so that
    /// AnchorControl can move or stretch it when the parent is resized: per axis the offset from
    /// the far edge (anchored far side only), the size (both sides), or the centre (neither).
    /// </summary>
    internal void UpdateAnchorRules()
    {
      // Bounds set while the parent or this control is aligning leave the recorded rules as they
      // were.
      if (FParent == null || (FParent.FControlState & TControlState.csAligning) != 0 || (FControlState & TControlState.csAligning) != 0) return;
      TPoint Size = TPoint.Create(FParent.ClientWidth, FParent.ClientHeight);
      // The parent may adjust the size, passed by reference, before it is kept as the reference
      // size.
      FParent.UpdateControlOriginalParentSize(this, ref Size);
      FOriginalParentSize = Size;
      // Each axis is cut down to its own two anchors before the rule is chosen.
      FAnchorRules.X = AnchorRule(FAnchors & (TAnchors.akLeft | TAnchors.akRight), TAnchors.akLeft, TAnchors.akRight, FLeft, FWidth, Size.X);
      FAnchorRules.Y = AnchorRule(FAnchors & (TAnchors.akTop | TAnchors.akBottom), TAnchors.akTop, TAnchors.akBottom, FTop, FHeight, Size.Y);
    }

    /// <summary>
    /// With a parent client width of 400, Left 50 and Width 100: both sides give 300, the room
    /// beside the control; the far side only gives 350; neither gives 100, the centre; the near
    /// side only gives 50, which Anchor never reads.
    /// </summary>
    private static int AnchorRule(TAnchors Sides, TAnchors Near, TAnchors Far, int Pos, int Size, int ParentSize)
    {
      if (Sides == (Near | Far)) return ParentSize - Size;
      if (Sides == Far) return ParentSize - Pos;
      if (Sides == 0) return Pos + Size / 2;
      return Pos;
    }

    /// <summary>Places an unaligned control for the parent's new client size by its anchor rules.</summary>
    internal void AnchorControl(int ParentWidth, int ParentHeight)
    {
      // Controls anchored only left and top never move, and with no rules taken there is nothing
      // to replay.
      if (FAnchors == (TAnchors.akLeft | TAnchors.akTop) || FOriginalParentSize.X == 0 && FOriginalParentSize.Y == 0) return;
      int L = FLeft, T = FTop, W = FWidth, H = FHeight;
      Anchor(FAnchors & (TAnchors.akLeft | TAnchors.akRight), TAnchors.akLeft, TAnchors.akRight, FAnchorRules.X, FOriginalParentSize.X, ParentWidth, ref L, ref W);
      Anchor(FAnchors & (TAnchors.akTop | TAnchors.akBottom), TAnchors.akTop, TAnchors.akBottom, FAnchorRules.Y, FOriginalParentSize.Y, ParentHeight, ref T, ref H);
      // SetBounds also takes new rules from the bounds it stores, unless the control or its parent
      // is marked as aligning.
      SetBounds(L, T, W, H);
    }

    private static void Anchor(TAnchors Sides, TAnchors Near, TAnchors Far, int Rule, int OldParent, int NewParent, ref int Pos, ref int Size)
    {
      // Continuing with the parent grown to 500: both sides set the width to 500 - 300 = 200,
      // keeping the right margin of 250; the far side only sets Left to 500 - 350 = 150; neither
      // scales the centre, 100 * 500 / 400 - 50 = 75, in integer arithmetic.
      if (Sides == (Near | Far)) Size = NewParent - Rule;
      else if (Sides == Far) Pos = NewParent - Rule;
      else if (Sides == 0 && OldParent != 0) Pos = Rule * NewParent / OldParent - Size / 2;
    }

    /// <summary>Asks the parent to realign its children after this control changed.</summary>
    protected internal virtual void RequestAlign()
    {
      // A control without a parent has nothing to realign.
      if (FParent != null) FParent.AlignControl(this);
    }

    /// <summary>
    /// Local coordinates, always starting at 0,0; here the client size equals the bounds size, and
    /// descendants may override it.
    /// </summary>
    public virtual TRect ClientRect { get { return TRect.Create(0, 0, ClientWidth, ClientHeight); } }
    public virtual int ClientWidth { get { return FWidth; } set { SetClientSize(value, ClientHeight); } }
    public virtual int ClientHeight { get { return FHeight; } set { SetClientSize(ClientWidth, value); } }

    internal void SetClientSize(int AWidth, int AHeight)
    {
      // Keeps the difference between outer and client size: Width 120 with ClientWidth 100 and a
      // client width of 200 asked gives Width 220. In this class the difference is 0.
      SetBounds(FLeft, FTop, FWidth - ClientWidth + AWidth, FHeight - ClientHeight + AHeight);
    }

    /// <summary>Screen position of the client area's top left corner.</summary>
    public virtual TPoint ClientOrigin
    {
      get
      {
        // Needs a parent: the offsets are summed up the chain of parents, each level adding its
        // own Left and Top.
        TPoint Result = FParent.ClientOrigin;
        Result.X += FLeft; Result.Y += FTop;
        return Result;
      }
    }

    /// <summary>
    /// The exact inverse of ScreenToClient: with ClientOrigin (300,200), client point (5,7) is
    /// screen point (305,207).
    /// </summary>
    public TPoint ClientToScreen(TPoint Point)
    {
      TPoint Origin = ClientOrigin;
      return TPoint.Create(Point.X + Origin.X, Point.Y + Origin.Y);
    }

    public TPoint ScreenToClient(TPoint Point)
    {
      TPoint Origin = ClientOrigin;
      return TPoint.Create(Point.X - Origin.X, Point.Y - Origin.Y);
    }
    #endregion

    #region Parent, visibility, enabled state
    public TWinControl Parent { get { return FParent; } set { SetParent(value); } }

    /// <summary>
    /// Moves the control into AParent's child list. A control cannot be its own parent.
    /// </summary>
    protected internal virtual void SetParent(TWinControl AParent)
    {
      // Setting the current parent again, null included, does nothing.
      if (FParent != AParent)
      {
        // The self-parent check comes before the old parent is left, so a failed call changes
        // nothing.
        if (AParent == this) throw new EInvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), Consts.SControlParentSetToSelf));
        // The control leaves the old parent's list before joining the new one; a null AParent only
        // detaches it.
        if (FParent != null) FParent.RemoveControl(this);
        if (AParent != null) AParent.InsertControl(this);
      }
    }

    public bool Visible { get { return FVisible; } set { SetVisible(value); } }

    protected internal virtual void SetVisible(bool Value)
    {
      if (FVisible != Value)
      {
        // VisibleChanging runs while FVisible still holds the old value; CM_VISIBLECHANGED then
        // repaints, and the parent realigns around the new state.
        VisibleChanging();
        FVisible = Value;
        Perform((uint)Messages.CM_VISIBLECHANGED, Value ? 1 : 0, 0);
        RequestAlign();
      }
    }

    protected internal virtual void VisibleChanging() { }
    /// <summary>Shows the control, and lets the parents make it reachable (a page brings itself to the front).</summary>
    public void Show()
    {
      // The parent chain is asked first, then the control itself becomes visible.
      if (FParent != null) FParent.ShowControl(this);
      Visible = true;
    }
    public void Hide() { Visible = false; }

    public virtual bool Enabled { get { return FEnabled; } set { SetEnabled(value); } }

    protected internal virtual void SetEnabled(bool Value)
    {
      if (FEnabled != Value)
      {
        // The base handler for the message only repaints; nothing here touches child controls.
        FEnabled = Value;
        Perform(45068, 0, 0); // CM_ENABLEDCHANGED
      }
    }

    /// <summary>
    /// True only when this control and every parent up the chain are visible; a visible control
    /// without a parent counts as showing.
    /// </summary>
    public bool Showing { get { return FVisible && (FParent == null || FParent.Showing); } }
    #endregion

    #region Font, colour, text, hint
    /// <summary>
    /// Copies into the owned font, so the OnChange hook set in the constructor stays attached.
    /// </summary>
    public TFont Font { get { return FFont; } set { FFont.Assign(value); } }

    protected internal virtual void FontChanged(object Sender)
    {
      // Whatever changed the font, it now counts as the control's own: it is stored (stored_Font)
      // and no longer follows the parent.
      FParentFont = false;
      Perform(45070, 0, 0); // CM_FONTCHANGED
    }

    public bool ParentFont
    {
      get { return FParentFont; }
      // Turning the flag off keeps the current font; turning it on copies the parent's font at
      // once when there is a parent.
      set { if (FParentFont != value) { FParentFont = value; if (value && FParent != null) ParentFontChanged(); } }
    }

    /// <summary>A control with ParentFont takes the parent's font again.</summary>
    internal virtual void ParentFontChanged()
    {
      if (FParentFont && FParent != null)
      {
        FFont.Assign(FParent.Font);
        // Copying the parent's font can run FontChanged, which clears the flag, so it is set back
        // after the copy.
        FParentFont = true;
      }
    }

    public TColor Color { get { return FColor; } set { SetColor(value); } }

    protected internal virtual void SetColor(TColor Value)
    {
      if (FColor != Value)
      {
        // Only a real change clears FParentColor and sends CM_COLORCHANGED; setting the same
        // colour keeps the control following its parent.
        FColor = Value;
        FParentColor = false;
        Perform(45069, 0, 0); // CM_COLORCHANGED
      }
    }

    public bool ParentColor
    {
      get { return FParentColor; }
      set { if (FParentColor != value) { FParentColor = value; if (value && FParent != null) ParentColorChanged(); } }
    }

    internal virtual void ParentColorChanged()
    {
      if (FParentColor && FParent != null)
      {
        SetColor(FParent.Color);
        // SetColor cleared the flag if the colour differed, so it is set back; with equal colours
        // it was never cleared.
        FParentColor = true;
      }
    }

    /// <summary>
    /// Caption and Text are one value, both read and written through GetText and SetText.
    /// </summary>
    public string Caption { get { return GetText(); } [param: In] set { SetText(value); } }
    public string Text { get { return GetText(); } [param: In] set { SetText(value); } }

    /// <summary>A control without a window keeps its text itself; a window answers for its own.</summary>
    protected internal virtual string GetText() { return FText; }

    protected internal virtual void SetText([In] string Value)
    {
      // Compared with GetText, so a descendant that reads its text from a window compares against
      // that; a null Value is stored as an empty string.
      if (GetText() != Value)
      {
        SetTextBuf(Value ?? "");
        Perform(45074, 0, 0); // CM_TEXTCHANGED
      }
    }

    /// <summary>
    /// The one place the stored text changes; a descendant can override it to write elsewhere.
    /// </summary>
    internal virtual void SetTextBuf(string Value) { FText = Value; }

    /// <summary>
    /// The stored_ methods decide whether a property is written when streamed: Anchors only when
    /// they differ from the default for the current Align, the parent-following properties only
    /// when they no longer follow the parent.
    /// </summary>
    public bool stored_Anchors() { return FAnchors != Controls.AnchorAlign[(int)FAlign]; }
    public bool stored_BiDiMode() { return !FParentBiDiMode; }
    public bool stored_Caption() { return true; }
    public bool stored_Color() { return !FParentColor; }
    public bool stored_Enabled() { return true; }
    public bool stored_Font() { return !FParentFont; }
    public bool stored_ShowHint() { return !FParentShowHint; }
    public bool stored_Visible() { return true; }

    /// <summary>
    /// A null hint becomes an empty string.
    /// </summary>
    public string Hint { get { return FHint; } [param: In] set { FHint = value ?? ""; } }

    public bool ShowHint
    {
      get { return FShowHint; }
      // Any assignment, even of the current value, stops the control following the parent's
      // ShowHint.
      set { FShowHint = value; FParentShowHint = false; }
    }

    public bool ParentShowHint { get { return FParentShowHint; } set { FParentShowHint = value; } }
    /// <summary>True while this control holds the mouse capture.</summary>
    public bool MouseCapture
    {
      get { return Controls.GetCaptureControl() == this; }
      // Releasing only acts when this control holds the capture; setting false while another
      // control holds it leaves that control's capture in place.
      set { if (MouseCapture != value) Controls.SetCaptureControl(value ? this : null); }
    }

    public TCursor Cursor { get { return FCursor; } set { FCursor = value; } }
    public TBiDiMode BiDiMode { get { return FBiDiMode; } set { FBiDiMode = value; FParentBiDiMode = false; } }
    public bool ParentBiDiMode { get { return FParentBiDiMode; } set { FParentBiDiMode = value; } }
    /// <summary>
    /// These answer false whatever BiDiMode holds.
    /// </summary>
    public bool UseRightToLeftAlignment() { return false; }
    public bool UseRightToLeftReading() { return false; }
    public bool UseRightToLeftScrollBar() { return false; }
    public TControlStyle ControlStyle { get { return FControlStyle; } set { FControlStyle = value; } }
    public TControlState ControlState { get { return FControlState; } set { FControlState = value; } }

    public bool AutoSize { get { return FAutoSize; } set { SetAutoSize(value); } }

    protected internal virtual void SetAutoSize(bool Value)
    {
      if (FAutoSize != Value)
      {
        FAutoSize = Value;
        // Turning AutoSize on sizes the control once; turning it off keeps the size it has.
        if (Value) AdjustSize();
      }
    }

    /// <summary>With AutoSize, takes the size CanAutoSize proposes.</summary>
    public virtual void AdjustSize()
    {
      // Starts from the current size; the base CanAutoSize returns it unchanged, so SetBounds sees
      // equal bounds and does nothing.
      int W = FWidth, H = FHeight;
      if (FAutoSize && CanAutoSize(ref W, ref H)) SetBounds(FLeft, FTop, W, H);
    }
    #endregion

    #region Messages
    [SpecialName] public TWndMethod get_WindowProc() { return FWindowProc; }

    /// <summary>Sends a message to the control through WindowProc and returns its result.</summary>
    public int Perform(uint Msg, int WParam, int LParam)
    {
      // The answer is whatever the handlers leave in Message.Result; a handler that sets nothing
      // leaves the constructor's value.
      TMessage Message = new TMessage(Msg, WParam, LParam);
      FWindowProc(ref Message);
      return Message.Result;
    }

    /// <summary>Sends a string: LParam points to a copy of it for the length of the call.</summary>
    public int Perform(uint Msg, int WParam, string LParam)
    {
      // The copy is freed in finally, so the receiver may use the pointer only during the call.
      IntPtr Buffer = Marshal.StringToHGlobalAuto(LParam);
      try { return Perform(Msg, WParam, (int)Buffer); }
      finally { Marshal.FreeHGlobal(Buffer); }
    }

    /// <summary>
    /// Sends a record: LParam points to a copy of it, which is read back into Param afterwards,
    /// so the receiver can fill it in.
    /// </summary>
    public int Perform(uint Msg, int WParam, ref object Param)
    {
      // Param must be a structure Marshal can lay out. The buffer is new, so nothing old is
      // deleted when copying in; if Perform throws, Param keeps its old value and the buffer is
      // still freed.
      IntPtr Buffer = Marshal.AllocHGlobal(Marshal.SizeOf(Param));
      try
      {
        Marshal.StructureToPtr(Param, Buffer, false);
        int Result = Perform(Msg, WParam, (int)Buffer);
        Param = Marshal.PtrToStructure(Buffer, Param.GetType());
        return Result;
      }
      finally { Marshal.FreeHGlobal(Buffer); }
    }

    /// <summary>Sends a message record as message Msg; its Result is the answer.</summary>
    public int Perform(uint Msg, TMessageCracker Message)
    {
      // The original record with its number replaced, so a record made for one message can be sent
      // as another.
      TMessage M = Message.OriginalMessage;
      M.Msg = (int)Msg;
      FWindowProc(ref M);
      return M.Result;
    }

    /// <summary>
    /// The mouse messages drive Click and the mouse events before the message map runs.
    /// </summary>
    protected internal virtual void WndProc(ref TMessage Message)
    {
      // Mouse messages get their bookkeeping before dispatch; all others go straight to Dispatch.
      if (Message.Msg >= 0x200 && Message.Msg <= 0x209) // WM_MOUSEFIRST..WM_MOUSELAST
      {
        // The application sees mouse messages for hints except at design time.
        if ((ComponentState & TComponentState.csDesigning) == 0 && Forms.Application != null)
          Forms.Application.HintMouseMessage(this, ref Message);
        if (Message.Msg == 0x201 || Message.Msg == 0x203) // WM_LBUTTONDOWN, WM_LBUTTONDBLCLK
        {
          bool Dragged = false;
          AutoDrag(ref Dragged);
          // A press that started an automatic drag is neither marked nor dispatched, so no
          // MouseDown, capture or click follows it.
          if (Dragged) return;
          // A double click sets the held flag as well, since it arrives with the button down.
          FControlState |= TControlState.csLButtonDown;
        }
        else if (Message.Msg == 0x202) FControlState &= ~TControlState.csLButtonDown; // WM_LBUTTONUP
      }
      // Dispatch takes the message as an object reference, so it is boxed here.
      object Boxed = Message;
      Dispatch(ref Boxed);
    }

    /// <summary>Lets the action linked to the control update it; defined with the action links.</summary>
    partial void UpdateActionLink();

    /// <summary>
    /// Runs UpdateActionLink, so an action linked to the control can update it.
    /// </summary>
    public virtual void InitiateAction() { UpdateActionLink(); }

    /// <summary>Starts the drag of a control with DragMode dmAutomatic; defined with the drag objects.</summary>
    partial void AutoDrag(ref bool Dragged);

    /// <summary>
    /// The handler is chosen by the number in its MessageMethod attribute.
    /// </summary>
    public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }

    /// <summary>What no handler takes ends here; a control without a window answers 0.</summary>
    public virtual void DefaultHandler(ref object Message) { }

    /// <summary>
    /// A press captures the mouse and marks the control clicked; the release inside it makes the
    /// click.
    /// </summary>
    [MessageMethod(0x201)]
    public virtual void WMLButtonDown(ref TWMMouse Message)
    {
      // The default handling runs before the control's own reaction to the press.
      Inherited(Message);
      if ((FControlStyle & TControlStyle.csCaptureMouse) != 0) MouseCapture = true;
      if ((FControlStyle & TControlStyle.csClickEvents) != 0) FControlState |= TControlState.csClicked;
      DoMouseDown(Message, TMouseButton.mbLeft, 0);
    }

    [MessageMethod(0x202)]
    public virtual void WMLButtonUp(ref TWMMouse Message)
    {
      Inherited(Message);
      // The flag is read and cleared before MouseUp, so OnMouseUp handlers already see it cleared;
      // capture is released before them too.
      bool Clicked = (FControlState & TControlState.csClicked) != 0;
      FControlState &= ~TControlState.csClicked;
      if ((FControlStyle & TControlStyle.csCaptureMouse) != 0) MouseCapture = false;
      DoMouseUp(Message, TMouseButton.mbLeft);
      // A release outside the control makes no click: with a client area 80 by 20, a release at
      // (90,5) raises MouseUp only.
      if (Clicked && Types.PtInRect(ClientRect, TPoint.Create(Message.XPos, Message.YPos))) Click();
    }

    [MessageMethod(0x203)]
    public virtual void WMLButtonDblClk(ref TWMMouse Message)
    {
      Inherited(Message);
      // No csClicked is set here, so for a double click the first release gives Click, this
      // message gives DblClick and MouseDown, and the second release gives only MouseUp.
      if ((FControlStyle & TControlStyle.csDoubleClicks) != 0) DblClick();
      DoMouseDown(Message, TMouseButton.mbLeft, 0);
    }

    [MessageMethod(0x200)]
    public virtual void WMMouseMove(ref TWMMouse Message)
    {
      Inherited(Message);
      // Move messages raise MouseMove whatever the control's style.
      MouseMove(KeysToShiftState(Message.Keys), Message.XPos, Message.YPos);
    }

    [MessageMethod(0x204)]
    public virtual void WMRButtonDown(ref TWMMouse Message) { Inherited(Message); DoMouseDown(Message, TMouseButton.mbRight, 0); }

    [MessageMethod(0x205)]
    public virtual void WMRButtonUp(ref TWMMouse Message) { Inherited(Message); DoMouseUp(Message, TMouseButton.mbRight); }

    /// <summary>
    /// The base reaction to each change message is only to repaint; descendants override these for
    /// more.
    /// </summary>
    [MessageMethod(45067)]
    public virtual void CMVisibleChanged(ref TMessage Message) { Invalidate(); }

    [MessageMethod(45068)]
    public virtual void CMEnabledChanged(ref TMessage Message) { Invalidate(); }

    [MessageMethod(45069)]
    public virtual void CMColorChanged(ref TMessage Message) { Invalidate(); }

    [MessageMethod(45070)]
    public virtual void CMFontChanged(ref TMessage Message) { Invalidate(); }

    [MessageMethod(45074)]
    public virtual void CMTextChanged(ref TMessage Message) { Invalidate(); }

    /// <summary>Hands a message to DefaultHandler, so the window's own procedure acts on it too.</summary>
    internal void Inherited(TMessageCracker Message)
    {
      // Boxed like WndProc's message, because DefaultHandler takes an object reference.
      object Boxed = Message;
      DefaultHandler(ref Boxed);
    }

    internal static TShiftState KeysToShiftState(int Keys)
    {
      // Keys 5 (shift and left button) gives ssShift and ssLeft; none of the tested bits gives
      // ssAlt.
      TShiftState Result = 0;
      if ((Keys & 4) != 0) Result |= TShiftState.ssShift;   // MK_SHIFT
      if ((Keys & 8) != 0) Result |= TShiftState.ssCtrl;    // MK_CONTROL
      if ((Keys & 1) != 0) Result |= TShiftState.ssLeft;    // MK_LBUTTON
      if ((Keys & 2) != 0) Result |= TShiftState.ssRight;   // MK_RBUTTON
      if ((Keys & 16) != 0) Result |= TShiftState.ssMiddle; // MK_MBUTTON
      return Result;
    }

    private void DoMouseDown(TWMMouse Message, TMouseButton Button, TShiftState Shift)
    {
      // Shift adds extra flags to those from Keys; every caller in this class passes 0.
      MouseDown(Button, KeysToShiftState(Message.Keys) | Shift, Message.XPos, Message.YPos);
    }

    private void DoMouseUp(TWMMouse Message, TMouseButton Button)
    {
      MouseUp(Button, KeysToShiftState(Message.Keys), Message.XPos, Message.YPos);
    }

    protected internal virtual void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      if (FOnMouseDown != null) FOnMouseDown(this, Button, Shift, X, Y);
    }

    protected internal virtual void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      if (FOnMouseUp != null) FOnMouseUp(this, Button, Shift, X, Y);
    }

    protected internal virtual void MouseMove(TShiftState Shift, int X, int Y)
    {
      if (FOnMouseMove != null) FOnMouseMove(this, Shift, X, Y);
    }

    protected internal virtual void Click()
    {
      if (FOnClick != null) FOnClick(this);
    }

    protected internal virtual void DblClick()
    {
      if (FOnDblClick != null) FOnDblClick(this);
    }
    #endregion

    #region Painting
    /// <summary>A control without a window is painted by its parent, which is invalidated under it.</summary>
    public virtual void Invalidate()
    {
      // Nothing happens for a hidden control or while the parent has no window yet.
      if (FVisible && FParent != null && FParent.HandleAllocated())
      {
        TRect R = BoundsRect;
        // BoundsRect is in the parent's client coordinates; the background is erased under the
        // control unless it is csOpaque.
        Windows.InvalidateRect(FParent.Handle, ref R, (LongBool)((FControlStyle & TControlStyle.csOpaque) == 0 ? -1 : 0));
      }
    }

    /// <summary>
    /// Painting a control without a window means updating the parent.
    /// </summary>
    public virtual void Update() { if (FParent != null) FParent.Update(); }
    public virtual void Repaint() { Invalidate(); Update(); }
    public void Refresh() { Repaint(); }

    public void BringToFront() { SetZOrder(true); }

    /// <summary>Moves the control to the end (top) or the start (bottom) of its parent's list.</summary>
    protected internal virtual void SetZOrder(bool TopMost)
    {
      if (FParent != null)
      {
        // Removed and reinserted, so the control keeps one place in the list; TopMost puts it
        // last, otherwise first.
        FParent.FControls.Remove(this);
        if (TopMost) FParent.FControls.Add(this); else FParent.FControls.Insert(0, this);
        Invalidate();
      }
    }
    #endregion

    #region Drag and dock hooks
    public TDragMode DragMode { get { return FDragMode; } set { SetDragMode(value); } }
    protected internal virtual void SetDragMode(TDragMode Value) { FDragMode = Value; }
    public TDragKind DragKind { get { return FDragKind; } set { FDragKind = value; } }
    public TCursor DragCursor { get { return FDragCursor; } set { FDragCursor = value; } }
    public TWinControl HostDockSite { get { return FHostDockSite; } set { FHostDockSite = value; } }
    /// <summary>
    /// True only with no dock site and no parent.
    /// </summary>
    public bool Floating { get { return FHostDockSite == null && FParent == null; } }

    protected internal virtual void DoEndDrag(object Target, int X, int Y)
    {
      if (FOnEndDrag != null) FOnEndDrag(this, Target, X, Y);
    }

    protected internal virtual void DoEndDock(object Target, int X, int Y)
    {
      if (FOnEndDock != null) FOnEndDock(this, Target, X, Y);
    }

    protected internal virtual void DragCanceled() { }

    /// <summary>Docks the control into NewDockSite, or floats it when that is null.</summary>
    public virtual void Dock(TWinControl NewDockSite, TRect ARect)
    {
      // The dock site is set before reparenting, and ARect is applied after, so the anchor rules
      // are taken against the new parent.
      FHostDockSite = NewDockSite;
      SetParent(NewDockSite);
      BoundsRect = ARect;
    }

    public bool ManualDock(TWinControl NewDockSite, TControl DropControl, TAlign ControlSide)
    {
      Dock(NewDockSite, BoundsRect);
      // The alignment is only applied when docked; the result is true in every case.
      if (NewDockSite != null) Align = ControlSide;
      return true;
    }

    /// <summary>The edge of the control nearest to MousePos.</summary>
    public TAlign GetDockEdge(TPoint MousePos)
    {
      // Distances to the top, bottom, left and right edges. For a 100 by 40 control and MousePos
      // (90,30) they are 30, 10, 90, 10, and the strict < below keeps the first of equal values,
      // so alBottom wins over alRight.
      int[] Distances = { MousePos.Y, FHeight - MousePos.Y, MousePos.X, FWidth - MousePos.X };
      TAlign[] Edges = { TAlign.alTop, TAlign.alBottom, TAlign.alLeft, TAlign.alRight };
      int Best = 0;
      for (int I = 1; I < 4; I++) if (Distances[I] < Distances[Best]) Best = I;
      return Edges[Best];
    }
    #endregion

    #region Events
    /// <summary>
    /// Synchronized accessors lock the instance, so a get and a set of the same handler do not
    /// overlap.
    /// </summary>
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnClick() { return FOnClick; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnClick(TNotifyEvent Value) { FOnClick = Value; }
    /// <summary>
    /// Lets streaming skip OnClick when no handler is set.
    /// </summary>
    public bool stored_OnClick() { return FOnClick != null; }
    /// <summary>
    /// Adding replaces the handler already there, so the event holds one handler at a time;
    /// removing clears it only when the same delegate is given. HookDelegate combines handlers
    /// instead.
    /// </summary>
    public event TNotifyEvent OnClick { add { set_OnClick(value); } remove { if (ReferenceEquals(FOnClick, value)) set_OnClick(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnDblClick() { return FOnDblClick; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnDblClick(TNotifyEvent Value) { FOnDblClick = Value; }
    public event TNotifyEvent OnDblClick { add { set_OnDblClick(value); } remove { if (ReferenceEquals(FOnDblClick, value)) set_OnDblClick(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnResize() { return FOnResize; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnResize(TNotifyEvent Value) { FOnResize = Value; }
    public event TNotifyEvent OnResize { add { set_OnResize(value); } remove { if (ReferenceEquals(FOnResize, value)) set_OnResize(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TMouseEvent get_OnMouseDown() { return FOnMouseDown; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnMouseDown(TMouseEvent Value) { FOnMouseDown = Value; }
    public event TMouseEvent OnMouseDown { add { set_OnMouseDown(value); } remove { if (ReferenceEquals(FOnMouseDown, value)) set_OnMouseDown(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TMouseEvent get_OnMouseUp() { return FOnMouseUp; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnMouseUp(TMouseEvent Value) { FOnMouseUp = Value; }
    public event TMouseEvent OnMouseUp { add { set_OnMouseUp(value); } remove { if (ReferenceEquals(FOnMouseUp, value)) set_OnMouseUp(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TMouseMoveEvent get_OnMouseMove() { return FOnMouseMove; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnMouseMove(TMouseMoveEvent Value) { FOnMouseMove = Value; }
    public event TMouseMoveEvent OnMouseMove { add { set_OnMouseMove(value); } remove { if (ReferenceEquals(FOnMouseMove, value)) set_OnMouseMove(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnMouseEnter() { return FOnMouseEnter; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnMouseEnter(TNotifyEvent Value) { FOnMouseEnter = Value; }
    public event TNotifyEvent OnMouseEnter { add { set_OnMouseEnter(value); } remove { if (ReferenceEquals(FOnMouseEnter, value)) set_OnMouseEnter(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnMouseLeave() { return FOnMouseLeave; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnMouseLeave(TNotifyEvent Value) { FOnMouseLeave = Value; }
    public event TNotifyEvent OnMouseLeave { add { set_OnMouseLeave(value); } remove { if (ReferenceEquals(FOnMouseLeave, value)) set_OnMouseLeave(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TMouseActivateEvent get_OnMouseActivate() { return FOnMouseActivate; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnMouseActivate(TMouseActivateEvent Value) { FOnMouseActivate = Value; }
    public event TMouseActivateEvent OnMouseActivate { add { set_OnMouseActivate(value); } remove { if (ReferenceEquals(FOnMouseActivate, value)) set_OnMouseActivate(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TContextPopupEvent get_OnContextPopup() { return FOnContextPopup; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnContextPopup(TContextPopupEvent Value) { FOnContextPopup = Value; }
    public event TContextPopupEvent OnContextPopup { add { set_OnContextPopup(value); } remove { if (ReferenceEquals(FOnContextPopup, value)) set_OnContextPopup(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TDragDropEvent get_OnDragDrop() { return FOnDragDrop; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnDragDrop(TDragDropEvent Value) { FOnDragDrop = Value; }
    public event TDragDropEvent OnDragDrop { add { set_OnDragDrop(value); } remove { if (ReferenceEquals(FOnDragDrop, value)) set_OnDragDrop(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TDragOverEvent get_OnDragOver() { return FOnDragOver; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnDragOver(TDragOverEvent Value) { FOnDragOver = Value; }
    public event TDragOverEvent OnDragOver { add { set_OnDragOver(value); } remove { if (ReferenceEquals(FOnDragOver, value)) set_OnDragOver(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TEndDragEvent get_OnEndDock() { return FOnEndDock; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnEndDock(TEndDragEvent Value) { FOnEndDock = Value; }
    public event TEndDragEvent OnEndDock { add { set_OnEndDock(value); } remove { if (ReferenceEquals(FOnEndDock, value)) set_OnEndDock(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TEndDragEvent get_OnEndDrag() { return FOnEndDrag; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnEndDrag(TEndDragEvent Value) { FOnEndDrag = Value; }
    public event TEndDragEvent OnEndDrag { add { set_OnEndDrag(value); } remove { if (ReferenceEquals(FOnEndDrag, value)) set_OnEndDrag(null); } }

    #endregion
  }

  /// <summary>
  /// The space kept around a control that is aligned with AlignWithMargins. Each side defaults to
  /// 3 (InitDefaults); a change makes the control realign.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TMargins : MarshalByRefObject
  {
    /// <summary>
    /// May be null; then a change of side triggers no realign.
    /// </summary>
    internal TControl FControl;
    internal TMarginSize FLeft, FTop, FRight, FBottom;

    [CLSCompliant(false), ComVisible(false)]
    public class TMarginsClass : ClassReference
    {
      /// <summary>
      /// The one shared class reference, made by the static constructor below.
      /// </summary>
      public static TMargins.TMarginsClass Instance;
      public TMarginsClass() { FInstanceTypeHandle = typeof(TMargins).TypeHandle; }
      static TMarginsClass()
      {
        Instance = new TMargins.TMarginsClass();
        RuntimeHelpers.RunClassConstructor(typeof(TMargins).TypeHandle);
      }
      protected internal virtual void InitDefaults(TMargins Margins)
      {
        // All four sides are set to 3.
        Margins.FLeft = Margins.FTop = Margins.FRight = Margins.FBottom = (TMarginSize)3;
      }
      public virtual object CreateInstance(TControl Control) { return new TMargins(Control); }
    }

    static TMargins() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); }

    /// <summary>Only TMargins itself takes the defaults; TPadding's metaclass keeps them out.</summary>
    public TMargins(TControl Control)
    {
      FControl = Control;
      // The defaults apply only when the object is exactly a TMargins.
      if (GetType() == typeof(TMargins)) TMarginsClass.Instance.InitDefaults(this);
    }

    /// <summary>
    /// Takes the field by reference, so the four side setters share the change test and the
    /// realign.
    /// </summary>
    private void SetMargin(ref TMarginSize Field, TMarginSize Value)
    {
      if (Field != Value)
      {
        Field = Value;
        if (FControl != null && FControl.FAlignWithMargins) FControl.RequestAlign();
      }
    }

    public TMarginSize Left { get { return FLeft; } set { SetMargin(ref FLeft, value); } }
    public TMarginSize Top { get { return FTop; } set { SetMargin(ref FTop, value); } }
    public TMarginSize Right { get { return FRight; } set { SetMargin(ref FRight, value); } }
    public TMarginSize Bottom { get { return FBottom; } set { SetMargin(ref FBottom, value); } }

    public virtual void Assign(MarshalByRefObject Source)
    {
      // A source that is not TMargins is ignored; the sides are copied straight into the fields,
      // and one realign is asked even when nothing differs.
      TMargins S = Source as TMargins;
      if (S == null) return;
      FLeft = S.FLeft; FTop = S.FTop; FRight = S.FRight; FBottom = S.FBottom;
      if (FControl != null && FControl.FAlignWithMargins) FControl.RequestAlign();
    }

    public void Free() { TObjectHelper.Free(this); }
  }

  /// <summary>
  /// A canvas on a control: its handle is a DC of the control's window (or of the parent's, for a
  /// control without one, moved to the control's origin), taken when drawing needs it and freed
  /// with FreeHandle.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TControlCanvas : TCanvas
  {
    internal TControl FControl;
    /// <summary>
    /// 0 means no DC is held; FWindowHandle keeps the window it came from, since ReleaseDC needs
    /// it.
    /// </summary>
    internal uint FDeviceContext;
    internal uint FWindowHandle;

    static TControlCanvas() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); }
    public TControlCanvas() : base() { }

    public override void Dispose()
    {
      // The DC is released before the canvas is torn down; a canvas already disposed skips that.
      if (!Disposed_) FreeHandle();
      base.Dispose();
    }

    public TControl Control
    {
      get { return FControl; }
      // The DC of the old control is released before switching, so a DC is never kept for the
      // wrong control.
      set { if (FControl != value) { FreeHandle(); FControl = value; } }
    }

    protected internal override void CreateHandle()
    {
      // Without a control the canvas gets its handle as a plain canvas does.
      if (FControl == null) { base.CreateHandle(); return; }
      // A DC already held is reused until FreeHandle.
      if (FDeviceContext == 0)
      {
        TWinControl Win = FControl as TWinControl;
        // A control without a window borrows its parent's window, so it needs a parent here.
        FWindowHandle = Win != null ? Win.Handle : FControl.Parent.Handle;
        FDeviceContext = Windows.GetDC(FWindowHandle);
        // Moves the origin to the control's corner: with Left 10 and Top 20, drawing at (0,0)
        // lands at (10,20) in the parent.
        if (Win == null) Windows.SetWindowOrgEx(FDeviceContext, -FControl.Left, -FControl.Top, IntPtr.Zero);
      }
      Handle = FDeviceContext;
    }

    public void FreeHandle()
    {
      if (FDeviceContext != 0)
      {
        // The canvas lets go of the handle before the DC goes back, and the field is cleared so
        // the next drawing takes a new one.
        Handle = 0;
        Windows.ReleaseDC(FWindowHandle, FDeviceContext);
        FDeviceContext = 0;
      }
    }

    /// <summary>Right-to-left text needs no extra flags on this platform.</summary>
    public void UpdateTextFlags() { }
  }
}
