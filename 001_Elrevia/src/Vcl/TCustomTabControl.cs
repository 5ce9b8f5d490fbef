/*
 * Wraps the native tab control. CreateParams turns the style fields into window style bits, and
 * TTabStrings reads and writes captions by sending item messages to the window, keeping a parallel
 * list for the objects attached to tabs. Captions and the selection exist only in the window, so
 * DestroyWnd copies them into FSaveTabs and FSaveTabIndex and CreateWnd puts them back, and a
 * property that calls RecreateWnd does not lose them. Selection changes come from the window as
 * notifications through CNNotify to CanChange and Change, which raise OnChanging and OnChange.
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
  /// A windowed control showing a row of tabs (the SysTabControl32 window class). The tabs and the
  /// selected tab live in the window; DestroyWnd keeps them until the next window is made.
  /// </summary>
  [TUnitName("Elrevia.Vcl.ComCtrls")]
  public abstract class TCustomTabControl : TWinControl
  {
    [CLSCompliant(false), ComVisible(false)]
    public class TCustomTabControlClass : TWinControl.TWinControlClass
    {
      public static TCustomTabControl.TCustomTabControlClass Instance;
      public TCustomTabControlClass() { FInstanceTypeHandle = typeof(TCustomTabControl).TypeHandle; FClassParent = TWinControl.TWinControlClass.ClassInstance; }
      /// <summary>
      /// Creating Instance and then running the control's class constructor makes the ComCtrls unit
      /// initialise before the reference is used.
      /// </summary>
      static TCustomTabControlClass()
      {
        Instance = new TCustomTabControl.TCustomTabControlClass();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomTabControl).TypeHandle);
      }
      public override object Create(Component AOwner) { return Activator.CreateInstance(typeof(TCustomTabControl), AOwner); }
    }

    internal TStrings FTabs;
    /// <summary>
    /// Non-null only between DestroyWnd and the next CreateWnd, and only when the window had at
    /// least one tab.
    /// </summary>
    internal TStringList FSaveTabs;
    /// <summary>
    /// Carries the selection across window recreation; -1 means none, and it is refreshed only when
    /// there were tabs to save.
    /// </summary>
    internal int FSaveTabIndex = -1;
    internal bool FHotTrack, FMultiLine, FOwnerDraw, FRaggedRight, FScrollOpposite, FParentBackground;
    internal TCustomImageList FImages;
    internal TTabStyle FStyle;
    internal short FTabHeight, FTabWidth;
    internal TTabPosition FTabPosition;
    internal TNotifyEvent FOnChange;
    internal TTabChangingEvent FOnChanging;
    internal TDrawTabEvent FOnDrawTab;
    internal TTabGetImageEvent FOnGetImageIndex;

    static TCustomTabControl() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle); }
    public TCustomTabControl(Component AOwner) : base(AOwner)
    {
      Width = 289;
      Height = 193;
      TabStop = true;
      ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csDoubleClicks;
      // The tab list stores no captions itself; every read or change is a message to this
      // control's window.
      FTabs = new TTabStrings(this);
    }

    protected internal int Send(uint Msg, int WParam, int LParam) { return ComCtrls.SendMessage(Handle, Msg, WParam, LParam); }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "SysTabControl32");
      // TCS_MULTILINE, TCS_RAGGEDRIGHT, TCS_SCROLLOPPOSITE, TCS_HOTTRACK, TCS_OWNERDRAWFIXED, TCS_BOTTOM
      if (FMultiLine) Params.Style |= 0x200;
      if (FRaggedRight) Params.Style |= 0x800;
      if (FScrollOpposite) Params.Style |= 0x1;
      if (FHotTrack) Params.Style |= 0x40;
      if (FOwnerDraw) Params.Style |= 0x2000;
      // tpBottom and tpRight set the same bit; the vertical bit decides which side it means.
      if (FTabPosition == TTabPosition.tpBottom || FTabPosition == TTabPosition.tpRight) Params.Style |= 0x2; // TCS_BOTTOM, TCS_RIGHT
      // Relies on the enum order: tpLeft and every value after it get the vertical style, and
      // tpTop and tpBottom do not.
      if (FTabPosition >= TTabPosition.tpLeft) Params.Style |= 0x80; // TCS_VERTICAL
      // Example: tsButtons gives 0x100, tsFlatButtons gives 0x100 | 0x8, and tsTabs neither.
      if (FStyle != TTabStyle.tsTabs) Params.Style |= 0x100; // TCS_BUTTONS
      if (FStyle == TTabStyle.tsFlatButtons) Params.Style |= 0x8; // TCS_FLATBUTTONS
    }

    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      // Children are realigned only once the new handle exists, because AdjustClientRect falls
      // back to the whole client area when there is no handle.
      Realign();
      if (FSaveTabs != null)
      {
        // The copy is freed and set to null after restoring, so a later CreateWnd does not restore
        // it twice; the selection is applied only after the tabs are back, so the index refers to
        // existing tabs.
        FTabs.Assign(FSaveTabs);
        FSaveTabs.Free();
        FSaveTabs = null;
        SetTabIndex(FSaveTabIndex);
      }
    }

    protected internal override void DestroyWnd()
    {
      // The captions must be copied before base.DestroyWnd, because GetCount and Get read them
      // from the window that is about to go; with no tabs nothing is saved.
      if (FTabs.Count > 0)
      {
        FSaveTabs = new TStringList();
        FSaveTabs.Assign(FTabs);
        FSaveTabIndex = GetTabIndex();
      }
      base.DestroyWnd();
    }

    /// <summary>The pages use what is left of the client area beside the tabs.</summary>
    protected internal override void AdjustClientRect(ref TRect Rect)
    {
      Rect = ClientRect;
      if (!HandleAllocated()) return;
      object R = Rect;
      // With wParam 0, TCM_ADJUSTRECT shrinks the rectangle in place from the window area to the
      // display area beside the tabs. The struct is boxed because SendGetStructMessage takes it as
      // an object, and the result is read back from the box.
      Messages.SendGetStructMessage(Handle, 0x1328, 0, ref R, true); // TCM_ADJUSTRECT
      Rect = (TRect)R;
    }

    protected internal virtual bool CanChange()
    {
      // Changing is allowed unless an OnChanging handler sets the flag to false; with no handler
      // the answer is always true.
      bool Result = true;
      if (FOnChanging != null) FOnChanging(this, ref Result);
      return Result;
    }

    protected internal virtual bool CanShowTab(int TabIndex) { return true; }

    protected internal virtual void Change() { if (FOnChange != null) FOnChange(this); }

    protected internal virtual int GetImageIndex(int TabIndex)
    {
      // Defaults to the tab's own index, so tab 2 uses image 2 unless an OnGetImageIndex handler
      // replaces the value.
      int Result = TabIndex;
      if (FOnGetImageIndex != null) FOnGetImageIndex(this, TabIndex, ref Result);
      return Result;
    }

    protected internal int GetTabIndex() { return Send(0x130B, 0, 0); } // TCM_GETCURSEL

    /// <summary>
    /// Selecting by message sends no selection notifications, so neither OnChanging nor OnChange
    /// fires here.
    /// </summary>
    protected internal virtual void SetTabIndex(int Value) { Send(0x130C, Value, 0); } // TCM_SETCURSEL

    /// <summary>The window asks before a click moves the selection and tells after it did.</summary>
    [MessageMethod(48206)]
    public virtual void CNNotify(ref TWMNotify Message)
    {
      switch (Message.NMHdr.code)
      {
        case -551: Change(); break;                        // TCN_SELCHANGE
        // A nonzero result tells the window to keep the current tab, so a handler that answers
        // false cancels the click and Change never runs.
        case -552: Message.Result = CanChange() ? 0 : 1; break; // TCN_SELCHANGING
      }
    }

    protected internal void DoDockOver(TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept)
    {
      if (FOnDockOver != null) FOnDockOver(this, Source, X, Y, State, ref Accept);
    }

    [MessageMethod(45061)]
    public virtual void CMDialogKey(ref TWMKey Message) { object Boxed = Message; DefaultHandler(ref Boxed); }

    [MessageMethod(20)]
    public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message) { object Boxed = Message; DefaultHandler(ref Boxed); }

    [Browsable(false)]
    public int TabIndex { get { return GetTabIndex(); } set { SetTabIndex(value); } }
    public TStrings Tabs { get { return FTabs; } set { FTabs.Assign(value); } }
    /// <summary>
    /// Each property that maps to a window style recreates the window only when its value really
    /// changes.
    /// </summary>
    public bool HotTrack { get { return FHotTrack; } set { if (FHotTrack != value) { FHotTrack = value; RecreateWnd(); } } }
    public TCustomImageList Images { get { return FImages; } set { FImages = value; } }
    public bool MultiLine { get { return FMultiLine; } set { if (FMultiLine != value) { FMultiLine = value; RecreateWnd(); } } }
    public bool OwnerDraw { get { return FOwnerDraw; } set { if (FOwnerDraw != value) { FOwnerDraw = value; RecreateWnd(); } } }
    public bool ParentBackground { get { return FParentBackground; } set { FParentBackground = value; } }
    public bool RaggedRight { get { return FRaggedRight; } set { if (FRaggedRight != value) { FRaggedRight = value; RecreateWnd(); } } }
    public bool ScrollOpposite { get { return FScrollOpposite; } set { if (FScrollOpposite != value) { FScrollOpposite = value; RecreateWnd(); } } }
    public TTabStyle Style { get { return FStyle; } set { if (FStyle != value) { FStyle = value; RecreateWnd(); } } }
    /// <summary>
    /// TabHeight, TabWidth, Images and ParentBackground only store their value; nothing in this
    /// class sends them to the window or redraws.
    /// </summary>
    public short TabHeight { get { return FTabHeight; } set { FTabHeight = value; } }
    public short TabWidth { get { return FTabWidth; } set { FTabWidth = value; } }
    public TTabPosition TabPosition { get { return FTabPosition; } set { if (FTabPosition != value) { FTabPosition = value; RecreateWnd(); } } }

    /// <summary>
    /// Synchronized accessors lock on the instance, so reads and writes of the handler field from
    /// several threads do not interleave.
    /// </summary>
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnChange() { return FOnChange; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnChange(TNotifyEvent Value) { FOnChange = Value; }
    /// <summary>
    /// The event holds a single handler. Adding a handler replaces any earlier one, and removing
    /// clears the field only when the same delegate instance is passed.
    /// </summary>
    public event TNotifyEvent OnChange { add { set_OnChange(value); } remove { if (ReferenceEquals(FOnChange, value)) set_OnChange(null); } }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TTabChangingEvent get_OnChanging() { return FOnChanging; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnChanging(TTabChangingEvent Value) { FOnChanging = Value; }
    public event TTabChangingEvent OnChanging { add { set_OnChanging(value); } remove { if (ReferenceEquals(FOnChanging, value)) set_OnChanging(null); } }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TDrawTabEvent get_OnDrawTab() { return FOnDrawTab; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnDrawTab(TDrawTabEvent Value) { FOnDrawTab = Value; }
    public event TDrawTabEvent OnDrawTab { add { set_OnDrawTab(value); } remove { if (ReferenceEquals(FOnDrawTab, value)) set_OnDrawTab(null); } }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TTabGetImageEvent get_OnGetImageIndex() { return FOnGetImageIndex; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnGetImageIndex(TTabGetImageEvent Value) { FOnGetImageIndex = Value; }
    public event TTabGetImageEvent OnGetImageIndex { add { set_OnGetImageIndex(value); } remove { if (ReferenceEquals(FOnGetImageIndex, value)) set_OnGetImageIndex(null); } }
  }

  /// <summary>
  /// The tabs of a tab control, kept by its window (TCM_* item messages). The window keeps an
  /// integer per tab, so the objects stay in a list here in tab order.
  /// </summary>
  [TUnitName("Elrevia.Vcl.ComCtrls")]
  internal class TTabStrings : TStrings
  {
    internal TCustomTabControl FTabControl;
    /// <summary>
    /// Insert, Delete and Clear keep this list the same length as the window's item count; Put
    /// changes only the caption, so each object stays with its position.
    /// </summary>
    internal System.Collections.Generic.List<object> FObjects = new System.Collections.Generic.List<object>();

    public TTabStrings(TCustomTabControl ATabControl) { FTabControl = ATabControl; }

    /// <summary>
    /// Copies S to unmanaged memory for TCIF_TEXT; each caller must free pszText, which Put and
    /// Insert do in finally blocks.
    /// </summary>
    private tagTCITEM TextItem(string S) { tagTCITEM Item = new tagTCITEM(); Item.mask = 1; Item.pszText = Marshal.StringToHGlobalAuto(S); return Item; } // TCIF_TEXT

    protected internal override int GetCount() { return FTabControl.Send(0x1304, 0, 0); } // TCM_GETITEMCOUNT

    protected internal override string Get(int Index)
    {
      tagTCITEM Item = new tagTCITEM();
      Item.mask = 1;
      Item.cchTextMax = 4096;
      Item.pszText = Marshal.AllocHGlobal(Item.cchTextMax);
      try
      {
        object Boxed = Item;
        // A zero return means the item could not be read and is reported through TabControlError;
        // the finally block frees the buffer whether or not the call succeeds.
        if (Messages.SendGetStructMessage(FTabControl.Handle, (uint)ComCtrls._TCM_GETITEM, Index, ref Boxed, true) == 0)
          ComCtrls.TabControlError(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ComStrs), ComStrs.sTabFailRetrieve), new object[] { Index }));
        return Marshal.PtrToStringAuto(Item.pszText);
      }
      finally { Marshal.FreeHGlobal(Item.pszText); }
    }

    protected internal override object GetObject(int Index) { return FObjects[Index]; }

    protected internal override void PutObject(int Index, object AObject) { FObjects[Index] = AObject; }

    protected internal override void Put(int Index, string S)
    {
      tagTCITEM Item = TextItem(S);
      try
      {
        if (Messages.SendStructMessage(FTabControl.Handle, (uint)ComCtrls._TCM_SETITEM, Index, Item) == 0)
          ComCtrls.TabControlError(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ComStrs), ComStrs.sTabFailSet), new object[] { S, Index }));
      }
      finally { Marshal.FreeHGlobal(Item.pszText); }
      FTabControl.Invalidate();
    }

    public override void Insert(int Index, string S)
    {
      tagTCITEM Item = TextItem(S);
      try
      {
        // TCM_INSERTITEM returns the new index or -1, hence the signed test rather than the zero
        // test used for set and delete.
        if (Messages.SendStructMessage(FTabControl.Handle, (uint)ComCtrls._TCM_INSERTITEM, Index, Item) < 0)
          ComCtrls.TabControlError(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ComStrs), ComStrs.sTabFailSet), new object[] { S, Index }));
      }
      finally { Marshal.FreeHGlobal(Item.pszText); }
      // A null slot is inserted at the same index so later tabs keep their objects. Example:
      // inserting at 1 into tabs A and B moves B's object to slot 2 along with B.
      FObjects.Insert(Index, null);
      FTabControl.Invalidate();
    }

    public override void Delete(int Index)
    {
      if (FTabControl.Send(0x1308, Index, 0) == 0) // TCM_DELETEITEM
        ComCtrls.TabControlError(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ComStrs), ComStrs.sTabFailDelete), new object[] { Index }));
      // Removing the slot at the same index keeps the objects lined up with the remaining tabs.
      FObjects.RemoveAt(Index);
      FTabControl.Invalidate();
    }

    public override void Clear()
    {
      // TCM_DELETEALLITEMS returns zero on failure; the object list is then emptied so both sides
      // hold zero tabs.
      if (FTabControl.Send(0x1309, 0, 0) == 0) // TCM_DELETEALLITEMS
        ComCtrls.TabControlError(Elrevia.Delphi.Units.System.LoadResString(typeof(ComStrs), ComStrs.sTabFailClear));
      FObjects.Clear();
      FTabControl.Invalidate();
    }
  }
}
