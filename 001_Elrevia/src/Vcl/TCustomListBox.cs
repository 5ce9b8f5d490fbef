/*
 * Wraps the system LISTBOX window: strings, item data and the selection live in the window, and
 * TListBoxStrings reaches them with messages. Properties that exist only as window styles (Style,
 * Sorted, ExtendedSelect, IntegralHeight, BorderStyle, Columns, TabWidth, ItemHeight, MultiSelect)
 * store their field and call RecreateWnd, and CreateParams turns those fields into style bits.
 * When the window is recreated, DestroyWnd copies the strings and the current index into
 * FSaveItems. CreateWnd then sends the item height and column width, assigns the saved strings
 * back, frees the copy and restores the index. TWindowStrings maps TStrings calls onto a table of
 * message numbers and keeps item objects in a dictionary keyed by the integer stored as item data.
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
  /// A list box on the system LISTBOX window. The strings and the selection are kept by the window
  /// (Items sends LB_* messages); when the window is recreated they are saved and put back.
  /// </summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TCustomListBox : TCustomMultiSelectListControl
  {
    internal TStrings FItems;
    /// <summary>
    /// Non-null only between a DestroyWnd that found strings and the next CreateWnd.
    /// </summary>
    internal TStringList FSaveItems;
    /// <summary>
    /// Read only when FSaveItems is restored, so it matters only together with a saved copy.
    /// </summary>
    internal int FSaveItemIndex = -1;
    internal TListBoxStyle FStyle;
    internal TBorderStyle FBorderStyle;
    internal bool FSorted;
    internal bool FExtendedSelect;
    internal bool FIntegralHeight;
    internal bool FAutoComplete;
    internal uint FAutoCompleteDelay;
    /// <summary>
    /// Sent to every new window in CreateWnd; ItemHeight's getter returns it for owner-drawn
    /// styles.
    /// </summary>
    internal int FItemHeight;
    /// <summary>
    /// 0 means one column; any other value turns on multi-column mode and sets the column width.
    /// </summary>
    internal int FColumns;
    internal int FTabWidth;
    internal int FScrollWidth;
    internal TImeMode FImeMode;
    internal string FImeName;
    internal TDrawItemEvent FOnDrawItem;
    internal TMeasureItemEvent FOnMeasureItem;
    internal TLBGetDataEvent FOnData;
    internal TLBFindDataEvent FOnDataFind;
    internal TLBGetDataObjectEvent FOnDataObject;

    [CLSCompliant(false), ComVisible(false)]
    public class TCustomListBoxClass : TCustomListControl.TCustomListControlClass
    {
      public static new TCustomListBox.TCustomListBoxClass Instance;
      public TCustomListBoxClass() { FInstanceTypeHandle = typeof(TCustomListBox).TypeHandle; FClassParent = TCustomListControl.TCustomListControlClass.Instance; }
      static TCustomListBoxClass()
      {
        Instance = new TCustomListBox.TCustomListBoxClass();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomListBox).TypeHandle);
      }
      public override object Create(Component AOwner) { return new TCustomListBox(AOwner); }
    }

    static TCustomListBox() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); }

    public TCustomListBox(Component AOwner) : base(AOwner)
    {
      // The window tells of clicks (LBN_SELCHANGE, LBN_DBLCLK); the mouse alone raises no events.
      ControlStyle = ControlStyle & ~(TControlStyle.csClickEvents | TControlStyle.csDoubleClicks);
      Width = 121;
      Height = 97;
      TabStop = true;
      ParentColor = false;
      // The strings object holds this control and sends every call to its window.
      FItems = new TListBoxStrings(this);
      FItemHeight = 16;
      FBorderStyle = TBorderStyle.bsSingle;
      FExtendedSelect = true;
      FAutoComplete = true;
      FAutoCompleteDelay = 500;
      FImeMode = TImeMode.imDontCare;
      FImeName = "";
    }

    /// <summary>
    /// Frees a saved copy left over when the window was destroyed and not created again.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        base.Dispose();
        if (FSaveItems != null) FSaveItems.Free();
        FSaveItems = null;
      }
    }

    #region Window
    /// <summary>The style bits follow the properties that exist only as creation-time styles.</summary>
    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "LISTBOX");
      // Indexed by the TListBoxStyle ordinal, so its five entries must follow that enum's order.
      uint[] Styles = { 0, 0x10, 0x20, 0x2010, 0x2010 }; // LBS_OWNERDRAWFIXED, LBS_OWNERDRAWVARIABLE, LBS_NODATA
      Params.Style |= Windows.WS_VSCROLL | 0x41u | Styles[(int)FStyle] | StdCtrls.BorderStyles[(int)FBorderStyle]; // LBS_NOTIFY | LBS_HASSTRINGS
      if (FSorted) Params.Style |= 2u; // LBS_SORT
      // ExtendedSelect only picks which multi-select style is used; a single-select list ignores
      // it.
      if (FMultiSelect) Params.Style |= FExtendedSelect ? 0x800u : 8u; // LBS_EXTENDEDSEL, LBS_MULTIPLESEL
      if (!FIntegralHeight) Params.Style |= 0x100u; // LBS_NOINTEGRALHEIGHT
      // Multi-column mode also adds a horizontal scroll bar.
      if (FColumns != 0) Params.Style |= 0x200u | 0x100000u; // LBS_MULTICOLUMN | WS_HSCROLL
      if (FTabWidth != 0) Params.Style |= 0x80u; // LBS_USETABSTOPS
      // A 3D single border is drawn as a client edge in place of WS_BORDER.
      if (Controls.NewStyleControls && Ctl3D && FBorderStyle == TBorderStyle.bsSingle)
      {
        Params.Style &= ~(uint)Windows.WS_BORDER;
        Params.ExStyle |= Windows.WS_EX_CLIENTEDGE;
      }
    }

    /// <summary>The strings and the selection saved by DestroyWnd go back into the new window.</summary>
    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      // A new window holds neither setting, so both are sent on every creation.
      StdCtrls.SendMessage(FHandle.Handle, 0x1A0, 0, FItemHeight); // LB_SETITEMHEIGHT
      // Integer division: Width 121 with 3 columns gives columns 40 pixels wide.
      if (FColumns != 0) StdCtrls.SendMessage(FHandle.Handle, 0x195, Width / FColumns, 0); // LB_SETCOLUMNWIDTH
      // The restore comes after base.CreateWnd because the strings can only go into an existing
      // window, and the index is set after Assign so it points at a restored item.
      if (FSaveItems != null)
      {
        FItems.Assign(FSaveItems);
        FSaveItems.Free();
        FSaveItems = null;
        SetItemIndex(FSaveItemIndex);
      }
    }

    /// <summary>
    /// Only a non-empty list is saved, and before base.DestroyWnd, while the window still holds the
    /// strings; an empty list leaves FSaveItems null and CreateWnd restores nothing.
    /// </summary>
    protected internal override void DestroyWnd()
    {
      if (FItems.Count > 0)
      {
        FSaveItems = new TStringList();
        FSaveItems.Assign(FItems);
        FSaveItemIndex = ItemIndex;
      }
      base.DestroyWnd();
    }

    /// <summary>LBN_SELCHANGE raises OnClick, LBN_DBLCLK OnDblClick.</summary>
    [MessageMethod(48401)]
    public virtual void CNCommand(ref TWMCommand Message)
    {
      // Other notification codes are ignored.
      switch (Message.NotifyCode)
      {
        case 1: Click(); break; // LBN_SELCHANGE
        case 2: DblClick(); break; // LBN_DBLCLK
      }
    }
    #endregion

    #region List control
    protected internal override int GetItemIndex()
    {
      // With MultiSelect the current item is the caret item, which need not be selected.
      return StdCtrls.SendMessage(Handle, FMultiSelect ? 0x19Fu : 0x188u, 0, 0); // LB_GETCARETINDEX, LB_GETCURSEL
    }

    protected internal override void SetItemIndex([In] int Value)
    {
      // Sends only when the index actually changes.
      if (GetItemIndex() != Value)
        StdCtrls.SendMessage(Handle, FMultiSelect ? 0x19Eu : 0x186u, Value, 0); // LB_SETCARETINDEX, LB_SETCURSEL
    }

    public override int GetCount() { return FItems.Count; }
    public override void AddItem(string Item, object AObject) { FItems.AddObject(Item, AObject); }
    public override void Clear() { FItems.Clear(); }

    public override void ClearSelection()
    {
      // A single-select list clears through ItemIndex = -1 instead.
      if (FMultiSelect) StdCtrls.SendMessage(Handle, 0x185, 0, -1); // LB_SETSEL, all off
      else ItemIndex = -1;
    }

    public override void CopySelection(TCustomListControl Destination)
    {
      // Copies in index order, each string with its object, through the destination's own AddItem.
      for (int I = 0; I < FItems.Count; I++)
        if (get_Selected(I)) Destination.AddItem(FItems.get_Strings(I), FItems.get_Objects(I));
    }

    public override void DeleteSelected()
    {
      // Deleting from the end keeps indices still to be checked in place: with items 0 and 1
      // selected, 1 goes first and 0 is unaffected.
      for (int I = FItems.Count - 1; I >= 0; I--)
        if (get_Selected(I)) FItems.Delete(I);
    }

    public override void SelectAll()
    {
      // A single-select list is left unchanged.
      if (FMultiSelect) StdCtrls.SendMessage(Handle, 0x185, 1, -1); // LB_SETSEL, all on
    }

    public bool get_Selected(int Index)
    {
      // LB_GETSEL returns a positive value for a selected item, 0 otherwise and a negative value
      // on error, so an out-of-range index reads as not selected.
      return StdCtrls.SendMessage(Handle, 0x187, Index, 0) > 0; // LB_GETSEL
    }

    protected internal override void SetMultiSelect(bool Value)
    {
      // The selection mode is a creation style, so the window is rebuilt; DestroyWnd and CreateWnd
      // carry the strings across.
      if (FMultiSelect != Value) { FMultiSelect = Value; RecreateWnd(); }
    }
    #endregion

    #region Properties
    /// <summary>Sets a field that is a creation-time style and recreates the window.</summary>
    private void SetStyleField<T>(ref T Field, T Value)
    {
      // An equal value does nothing, so no window is recreated needlessly.
      if (!Field.Equals(Value)) { Field = Value; RecreateWnd(); }
    }

    /// <summary>
    /// The setter copies into the window-backed strings; FItems itself is never replaced.
    /// </summary>
    protected internal TStrings Items { get { return FItems; } set { FItems.Assign(value); } }
    protected internal TListBoxStyle Style { get { return FStyle; } set { SetStyleField(ref FStyle, value); } }
    protected internal bool Sorted { get { return FSorted; } set { SetStyleField(ref FSorted, value); } }
    protected internal bool ExtendedSelect { get { return FExtendedSelect; } set { SetStyleField(ref FExtendedSelect, value); } }
    protected internal bool IntegralHeight { get { return FIntegralHeight; } set { SetStyleField(ref FIntegralHeight, value); } }
    protected internal TBorderStyle BorderStyle { get { return FBorderStyle; } set { SetStyleField(ref FBorderStyle, value); } }
    /// <summary>
    /// Negative values are clamped to 0, which CreateParams reads as a single column.
    /// </summary>
    protected internal int Columns { get { return FColumns; } set { SetStyleField(ref FColumns, value < 0 ? 0 : value); } }
    /// <summary>
    /// Negative values are clamped to 0, which leaves the tab-stop style off.
    /// </summary>
    protected internal int TabWidth { get { return FTabWidth; } set { SetStyleField(ref FTabWidth, value < 0 ? 0 : value); } }
    protected internal bool AutoComplete { get { return FAutoComplete; } set { FAutoComplete = value; } }
    protected internal uint AutoCompleteDelay { get { return FAutoCompleteDelay; } set { FAutoCompleteDelay = value; } }
    protected internal TImeMode ImeMode { get { return FImeMode; } set { FImeMode = value; } }
    /// <summary>
    /// null is stored as "".
    /// </summary>
    protected internal string ImeName { get { return FImeName; } set { FImeName = value ?? ""; } }

    /// <summary>Owner-drawn styles keep their own height; a standard list asks its window.</summary>
    protected internal int ItemHeight
    {
      // With a window and the standard style the height comes from the window; otherwise the
      // stored value is returned.
      get { return HandleAllocated() && FStyle == TListBoxStyle.lbStandard ? StdCtrls.SendMessage(FHandle.Handle, 0x1A1, 0, 0) : FItemHeight; } // LB_GETITEMHEIGHT
      // Values of 0 or less are ignored.
      set { if (value > 0) SetStyleField(ref FItemHeight, value); }
    }

    protected internal int ScrollWidth
    {
      get { return FScrollWidth; }
      set
      {
        FScrollWidth = value;
        // Sent at once only if the window exists; otherwise the value is just stored.
        if (HandleAllocated()) StdCtrls.SendMessage(FHandle.Handle, 0x194, value, 0); // LB_SETHORIZONTALEXTENT
      }
    }
    #endregion

    #region Events
    /// <summary>
    /// The synchronized accessors lock the instance while reading or writing a handler.
    /// </summary>
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] protected internal TDrawItemEvent get_OnDrawItem() { return FOnDrawItem; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_OnDrawItem(TDrawItemEvent Value) { FOnDrawItem = Value; }
    /// <summary>
    /// Only one handler is kept: add replaces it, and remove clears it only when given that same
    /// delegate. The other events below follow the same rule.
    /// </summary>
    protected internal event TDrawItemEvent OnDrawItem { add { set_OnDrawItem(value); } remove { if (ReferenceEquals(FOnDrawItem, value)) set_OnDrawItem(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] protected internal TMeasureItemEvent get_OnMeasureItem() { return FOnMeasureItem; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_OnMeasureItem(TMeasureItemEvent Value) { FOnMeasureItem = Value; }
    protected internal event TMeasureItemEvent OnMeasureItem { add { set_OnMeasureItem(value); } remove { if (ReferenceEquals(FOnMeasureItem, value)) set_OnMeasureItem(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] protected internal TLBGetDataEvent get_OnData() { return FOnData; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_OnData(TLBGetDataEvent Value) { FOnData = Value; }
    protected internal event TLBGetDataEvent OnData { add { set_OnData(value); } remove { if (ReferenceEquals(FOnData, value)) set_OnData(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] protected internal TLBFindDataEvent get_OnDataFind() { return FOnDataFind; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_OnDataFind(TLBFindDataEvent Value) { FOnDataFind = Value; }
    protected internal event TLBFindDataEvent OnDataFind { add { set_OnDataFind(value); } remove { if (ReferenceEquals(FOnDataFind, value)) set_OnDataFind(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] protected internal TLBGetDataObjectEvent get_OnDataObject() { return FOnDataObject; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_OnDataObject(TLBGetDataObjectEvent Value) { FOnDataObject = Value; }
    protected internal event TLBGetDataObjectEvent OnDataObject { add { set_OnDataObject(value); } remove { if (ReferenceEquals(FOnDataObject, value)) set_OnDataObject(null); } }
    #endregion
  }

  /// <summary>
  /// The strings of a list box, kept by its window. The window keeps an integer per item, so the
  /// objects stay in a table here and the item keeps its key.
  /// </summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  internal class TListBoxStrings : TWindowStrings
  {
    /// <summary>
    /// Ten message numbers, in the order TWindowStrings' Send kinds index them.
    /// </summary>
    public TListBoxStrings(TWinControl AControl) : base(AControl, new uint[] { 0x180, 0x181, 0x182, 0x184, 0x18B, 0x189, 0x18A, 0x1A2, 0x199, 0x19A }) { }
  }

  /// <summary>
  /// Strings kept by a list or combo box window, reached through the window's item messages (add,
  /// insert, delete, reset, count, get text, text length, find exact, get and set item data).
  /// </summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TWindowStrings : TStrings
  {
    internal TWinControl FControl;
    internal uint[] FMsg;
    /// <summary>
    /// Maps keys to objects; keys start at 1, so item data 0 means no object.
    /// </summary>
    internal System.Collections.Generic.Dictionary<int, object> FObjects = new System.Collections.Generic.Dictionary<int, object>();
    /// <summary>
    /// Grows by one for each object stored and is never reused.
    /// </summary>
    internal int FNextKey;

    public TWindowStrings(TWinControl AControl, uint[] Msg) { FControl = AControl; FMsg = Msg; }

    /// <summary>
    /// Kind indexes FMsg in the order of the class summary: 0 add, 1 insert, 2 delete, 3 reset, 4
    /// count, 5 get text, 6 text length, 7 find exact, 8 get item data, 9 set item data.
    /// </summary>
    private int Send(int Kind, int WParam, int LParam) { return StdCtrls.SendMessage(FControl.Handle, FMsg[Kind], WParam, LParam); }

    protected internal override int GetCount() { return Send(4, 0, 0); }

    protected internal override string Get(int Index)
    {
      // A negative length marks a bad index and goes to Error with the SListIndexError text.
      int Len = Send(6, Index, 0);
      if (Len < 0) Error(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), RTLConsts.SListIndexError), Index);
      string Result = "";
      Messages.SendGetTextMessage(FControl.Handle, FMsg[5], Index, ref Result, Len);
      return Result;
    }

    protected internal override object GetObject(int Index)
    {
      object Result;
      // The item's data is used as the key; 0 or a key not in the table yields null.
      return FObjects.TryGetValue(Send(8, Index, 0), out Result) ? Result : null;
    }

    protected internal override void PutObject(int Index, object AObject)
    {
      // The old key is dropped before a new one is stored: the first object gets key 1, and
      // replacing it removes 1 and stores 2. A null object leaves key 0 in the item.
      FObjects.Remove(Send(8, Index, 0));
      int Key = 0;
      if (AObject != null) { Key = ++FNextKey; FObjects[Key] = AObject; }
      Send(9, Index, Key);
    }

    public override int Add(string S)
    {
      // Returns the index the window reports for the new string, which in a sorted list may not be
      // the last.
      return Messages.SendTextMessage(FControl.Handle, FMsg[0], 0, S);
    }

    public override void Insert(int Index, string S)
    {
      Messages.SendTextMessage(FControl.Handle, FMsg[1], Index, S);
    }

    public override void Delete(int Index)
    {
      // The key is read before the item is deleted, since it cannot be read once the item is gone.
      FObjects.Remove(Send(8, Index, 0));
      Send(2, Index, 0);
    }

    public override void Clear()
    {
      // The table is emptied along with every item.
      FObjects.Clear();
      Send(3, 0, 0);
    }

    public override int IndexOf(string S)
    {
      // Start index -1 makes the window search the whole list from the top.
      return Messages.SendTextMessage(FControl.Handle, FMsg[7], -1, S);
    }

    protected internal override void SetUpdateState(bool Updating)
    {
      // Starting an update turns redrawing off; ending it turns redrawing on and refreshes the
      // control.
      StdCtrls.SendMessage(FControl.Handle, 11, Updating ? 0 : 1, 0); // WM_SETREDRAW
      if (!Updating) FControl.Refresh();
    }
  }
}
