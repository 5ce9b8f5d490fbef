/*
 * Wraps a native combo box, keeping its style, sort order and character case in fields that
 * CreateParams turns into window style bits, so each of those setters rebuilds the window. When
 * the window is rebuilt, DestroyWnd copies the items and selected index into FSaveItems, and the
 * next CreateWnd restores them and subclasses the child edit and list windows. Message handlers do
 * the erasing, painting, owner drawing and item measuring. KeyPress does incremental
 * auto-complete: it builds a prefix in FFilter and hands it to SelectItem, which finds the item,
 * selects it and fills in the edit text. The nested Meta class is the class reference that creates
 * instances with an owner.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using Elrevia.Vcl.Units;
using StdCtrlsUnit = Elrevia.Vcl.Units.StdCtrls;
using ControlsUnit = Elrevia.Vcl.Units.Controls;
using Elrevia.Delphi.Units;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System;
namespace Elrevia.Vcl {
[Elrevia.Delphi.TUnitName("Elrevia.Vcl.StdCtrls")]
#pragma warning disable 1591
public class TCustomComboBox : TCustomCombo {

  #pragma warning restore 1591

  /// <summary>
  /// When true, KeyPress builds FFilter and calls SelectItem on every key; the constructor turns it
  /// on.
  /// </summary>
  internal bool FAutoComplete;
  internal bool FAutoDropDown;
  /// <summary>
  /// Tick count of the last key press in list-only styles, compared with FAutoCompleteDelay to
  /// decide whether the typed prefix starts over.
  /// </summary>
  internal uint FLastTime;
  /// <summary>
  /// Prefix being matched: the whole edit text in editable styles, or the characters typed so far
  /// in list-only styles.
  /// </summary>
  internal string FFilter;
  internal TEditCharCase FCharCase;
  internal bool FSorted;
  internal TComboBoxStyle FStyle;
  /// <summary>
  /// Non-null only from a DestroyWnd during recreation until the next CreateWnd, which consumes and
  /// frees it.
  /// </summary>
  internal TStringList FSaveItems;
  internal TDrawItemEvent FOnDrawItem;
  internal TMeasureItemEvent FOnMeasureItem;
  internal bool FAutoCloseUp;
  /// <summary>
  /// Milliseconds, since it is compared with a GetTickCount difference; the constructor sets 500.
  /// </summary>
  internal uint FAutoCompleteDelay;

  /// <summary>
  /// Class reference for TCustomComboBox: the single Instance links to the parent class reference,
  /// and Create builds a new control for the given owner.
  /// </summary>
  [System.CLSCompliantAttribute(false)]
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  #pragma warning disable 1591
  public class Meta : TCustomCombo.TCustomComboClass {
    #pragma warning restore 1591

    public static new TCustomComboBox.Meta Instance;

    static Meta() {
      Instance = new TCustomComboBox.Meta();
      // Forces this control's class constructor to run, which in turn runs the StdCtrls unit's
      // class constructor.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomComboBox).TypeHandle);
    }

    public Meta() {
      FInstanceTypeHandle = typeof(TCustomComboBox).TypeHandle;
      FClassParent = TCustomCombo.TCustomComboClass.Instance;
    }

    public override object Create(System.ComponentModel.Component AOwner) {
      object b = new TCustomComboBox(AOwner);
      return b;
    }
  }

  /// <summary>
  /// Character case is part of the window style (ComboCharCases in CreateParams), so a change takes
  /// effect only through RecreateWnd; setting the same value does nothing.
  /// </summary>
  internal void SetCharCase(TEditCharCase Value) {
    if (FCharCase != Value) {
      FCharCase = Value;
      RecreateWnd();
    }
  }

  /// <summary>
  /// Only styles ordered before csDropDownList have an edit child. HandleNeeded makes sure
  /// CreateWnd has already set FEditHandle before EM_REPLACESEL is sent; a null value is sent as an
  /// empty string, which removes the selection.
  /// </summary>
  internal void SetSelText([System.Runtime.InteropServices.In] string Value) {
    if (FStyle < TComboBoxStyle.csDropDownList) {
      HandleNeeded();
      if ((Value != null)) {
        Elrevia.Vcl.Units.Messages.SendTextMessage(FEditHandle, Elrevia.Vcl.Units.Messages.EM_REPLACESEL, 0, Value);
      }
      else {
        Elrevia.Vcl.Units.Messages.SendTextMessage(FEditHandle, Elrevia.Vcl.Units.Messages.EM_REPLACESEL, 0, "");
      }
    }
  }

  /// <summary>
  /// The sort flag comes from the Sorts table in CreateParams, so the window is recreated for a new
  /// value.
  /// </summary>
  internal void SetSorted(bool Value) {
    if (FSorted != Value) {
      FSorted = Value;
      RecreateWnd();
    }
  }
  /// <summary>
  /// In csSimple the whole client area is filled with the parent's brush and Result 1 marks the
  /// erase as done. Other styles go to DefaultHandler, which takes an object by reference, so the
  /// message is passed in and cast back.
  /// </summary>
  [Elrevia.Delphi.MessageMethod(0x0014)]
  #pragma warning disable 1591
  public virtual void WMEraseBkgnd( ref TWMEraseBkgnd Message) {
    #pragma warning restore 1591

    object d;
    uint f;
    TRect b;
    if (Style == TComboBoxStyle.csSimple) {
      f = Message.DC;
      b = ClientRect;
      Elrevia.Vcl.Units.Windows.FillRect(f, ref b, Parent.Brush.Handle);
      Message.Result = 1;
    }
    else {
      TCustomComboBox g = this;
      d = Message;
      ((TWinControl)g).DefaultHandler( ref d);
      Message = d as TWMEraseBkgnd;
    }
  }
  [Elrevia.Delphi.MessageMethod(0xB009)]
  #pragma warning disable 1591
  public virtual void CMParentColorChanged( ref TMessage Message) {
    #pragma warning restore 1591

    // On old-style controls, editable styles are repainted so that WndProc hands out the parent
    // brush again for the colour messages.
    base.CMParentColorChanged(ref Message);
    if (!Elrevia.Vcl.Units.Controls.NewStyleControls && (Style < TComboBoxStyle.csDropDownList)) {
      Invalidate();
    }
  }
  /// <summary>
  /// Turns DRAWITEMSTRUCT.itemState into a TOwnerDrawState: the low bits come through SetExtract,
  /// and two more bits add odComboBoxEdit and odDefault. The canvas is pointed at the supplied DC
  /// only for the length of this message and reset to 0 at the end.
  /// </summary>
  [Elrevia.Delphi.MessageMethod(0xBC2B)]
  #pragma warning disable 1591
  public virtual void CNDrawItem( ref TWMDrawItem Message) {
    #pragma warning restore 1591

    TOwnerDrawState b;
    tagDRAWITEMSTRUCT d = Message.DrawItemStruct;
    b = (TOwnerDrawState)(System.Convert.ToUInt16(Elrevia.Delphi.Units.System.SetExtract(d.itemState & 0xFFFF, 2, 0, 4, 0)));
    if ((d.itemState & 4096) != 0) {
      b |= TOwnerDrawState.odComboBoxEdit;
    }
    if ((d.itemState & 32) != 0) {
      b |= TOwnerDrawState.odDefault;
    }
    FCanvas.Handle = d.hDC;
    FCanvas.Font = Font;
    FCanvas.Brush = Brush;
    // itemID is unsigned, so casting it to int turns the 'no item' value into a negative number;
    // selected real items get fixed highlight colours before DrawItem runs.
    if (((int)d.itemID >= 0) && (b & TOwnerDrawState.odSelected) != 0) {
      FCanvas.Brush.Color = (TColor)(-16777203);
      FCanvas.Font.Color = (TColor)(-16777202);
    }
    if ((int)d.itemID >= 0) {
      DrawItem((int)d.itemID, d.rcItem, b);
    }
    else {
      FCanvas.FillRect(d.rcItem);
    }
    // The focus rectangle is drawn after the item so it stays on top of whatever DrawItem painted.
    if ((b & TOwnerDrawState.odFocused) != 0) {
      Elrevia.Vcl.Units.Windows.DrawFocusRect(d.hDC, ref d.rcItem);
    }
    FCanvas.Handle = 0;
  }
  /// <summary>
  /// Every item starts at FItemHeight; only csOwnerDrawVariable asks MeasureItem for a per-item
  /// height, and the struct is written back into the message at the end.
  /// </summary>
  [Elrevia.Delphi.MessageMethod(0xBC2C)]
  #pragma warning disable 1591
  public virtual void CNMeasureItem( ref TWMMeasureItem Message) {
    #pragma warning restore 1591

    int d;
    tagMEASUREITEMSTRUCT b = Message.MeasureItemStruct;
    b.itemHeight = (uint)FItemHeight;
    if (FStyle == TComboBoxStyle.csOwnerDrawVariable) {
      d = FItemHeight;
      MeasureItem((int)b.itemID, ref d);
      b.itemHeight = (uint)d;
    }
    Message.MeasureItemStruct = b;
  }
  [Elrevia.Delphi.MessageMethod(0x0201)]
  #pragma warning disable 1591
  public virtual void WMLButtonDown( ref TWMMouse Message) {
    #pragma warning restore 1591

    TCustomForm b;
    // When drag mode is automatic in csDropDownList and the click is left of the button (Width
    // minus SM_CXHSCROLL), the control takes focus and starts a drag instead of dropping down.
    if (DragMode == TDragMode.dmAutomatic && Style == TComboBoxStyle.csDropDownList && (System.Convert.ToInt32(Message.XPos) < Width - Elrevia.Vcl.Units.Windows.GetSystemMetrics(Elrevia.Vcl.Units.Windows.SM_CXHSCROLL))) {
      SetFocus();
      BeginDrag(false, -1);
    }
    else {
      base.WMLButtonDown(ref Message);
      // If focus went elsewhere during the click, so the parent form's active control is not this
      // combo, the capture taken by the default handling is released.
      if (MouseCapture) {
        b = Elrevia.Vcl.Units.Forms.GetParentForm(this, true);
        if ((b != null) && !object.Equals(b.ActiveControl, this)) {
          MouseCapture = false;
        }
      }
    }
  }
  [Elrevia.Delphi.MessageMethod(0x000F)]
  #pragma warning disable 1591
  public virtual void WMPaint( ref TWMPaint Message) {
    #pragma warning restore 1591

    int d;
    TRect f;
    // With a DC supplied, the default window procedure renders into it through WM_PRINT; otherwise
    // painting goes through the normal path.
    if (Message.DC != 0) {
      Message.Result = System.Convert.ToInt32(Elrevia.Vcl.Units.Windows.CallWindowProc(get_DefWndProc(), Handle, Elrevia.Vcl.Units.Messages.WM_PRINT, (int)Message.DC, 0x14));
    }
    else {
      base.WMPaint(ref Message);
    }
    // For bevels, two one-pixel frames in Color are drawn over the native border, then DrawEdge
    // draws the bevel.
    if (BevelKind != TBevelKind.bkNone) {
      TControlCanvas b = new TControlCanvas();
      try {
        b.Control = this;
        f = ClientRect;
        b.Brush.Color = Color;
        b.FrameRect(f);
        Elrevia.Vcl.Units.Windows.InflateRect(ref f, -1, -1);
        b.FrameRect(f);
        if (BevelKind != TBevelKind.bkNone) {
          // Total bevel width: BevelWidth is added once for each cut that is not bvNone. For
          // example, a BevelWidth of 2 with both cuts set gives 4, and no cuts gives 0.
          d = 0;
          if (BevelInner != TBevelCut.bvNone) {
            d = d + System.Convert.ToInt32(BevelWidth);
          }
          if (BevelOuter != TBevelCut.bvNone) {
            d = d + System.Convert.ToInt32(BevelWidth);
          }
          if (d == 0) {
            f = ClientRect;
            b.Brush.Color = Color;
            b.FrameRect(f);
            Elrevia.Vcl.Units.Windows.InflateRect(ref f, -1, -1);
            b.FrameRect(f);
          }
          f = ClientRect;
          Elrevia.Vcl.Units.Windows.DrawEdge(b.Handle, ref f, (uint)(ControlsUnit.InnerStyles[((int)BevelInner)] | ControlsUnit.OuterStyles[((int)BevelOuter)]), ((uint)(((uint)BevelEdges) | ControlsUnit.EdgeStyles[((int)BevelKind)] | ControlsUnit.Ctl3DStyles[System.Convert.ToInt32(Ctl3D)] | Elrevia.Vcl.Units.Windows.BF_ADJUST)));
          // BF_ADJUST has shrunk f inside the edge, so the button rectangle, SM_CXHTHUMB wide at
          // the right, sits within the bevel.
          f.Left = f.Right - Elrevia.Vcl.Units.Windows.GetSystemMetrics(Elrevia.Vcl.Units.Windows.SM_CXHTHUMB);
          if (Style != TComboBoxStyle.csSimple) {
            if (DroppedDown) {
              Elrevia.Vcl.Units.Windows.DrawFrameControl(b.Handle, ref f, Elrevia.Vcl.Units.Windows.DFC_SCROLL, Elrevia.Vcl.Units.Windows.DFCS_SCROLLCOMBOBOX | Elrevia.Vcl.Units.Windows.DFCS_FLAT);
            }
            else {
              Elrevia.Vcl.Units.Windows.DrawFrameControl(b.Handle, ref f, Elrevia.Vcl.Units.Windows.DFC_SCROLL, Elrevia.Vcl.Units.Windows.DFCS_SCROLLCOMBOBOX | Elrevia.Vcl.Units.Windows.DFCS_FLAT);
            }
          }
        }
      }
      finally {
        // Freeing the temporary canvas in finally releases it even if a drawing call throws.
        b.Free();
      }
    }
  }

  protected internal override void CreateParams( ref TCreateParams Params) {
    base.CreateParams(ref Params);
    // Subclasses the system COMBOBOX class. The style bits come from lookup tables indexed by
    // FStyle, FSorted (0 or 1) and FCharCase, which is why those setters recreate the window.
    CreateSubClass(ref Params, "COMBOBOX");
    Params.Style = Params.Style | Elrevia.Vcl.Units.Windows.WS_VSCROLL | Elrevia.Vcl.Units.Windows.CBS_HASSTRINGS | Elrevia.Vcl.Units.Windows.CBS_AUTOHSCROLL | StdCtrlsUnit.ComboBoxStyles[((int)FStyle)] | StdCtrlsUnit.Sorts[System.Convert.ToInt32(FSorted)] | StdCtrlsUnit.ComboCharCases[((int)FCharCase)];
  }

  protected internal override void CreateWnd() {
    base.CreateWnd();
    FDropHandle = Handle;
    // Restores the items saved by DestroyWnd, then reselects the saved index, clamped to
    // Items.Count when the list came back shorter.
    if ((FSaveItems != null)) {
      FItems.Assign(FSaveItems);
      FSaveItems.Free();
      FSaveItems = null;
      if (FSaveIndex != -1) {
        if (FItems.Count < FSaveIndex) {
          FSaveIndex = Items.Count;
        }
        Elrevia.Vcl.Units.StdCtrls.SendMessage(Handle, Elrevia.Vcl.Units.Messages.CB_SETCURSEL, FSaveIndex, 0);
      }
    }
    int b;
    TComboBoxStyle d = FStyle;
    // For editable styles the code takes the first child as the list in csSimple, with its next
    // sibling as the edit; otherwise the first child is the edit. Each gets a new window
    // procedure, and the previous one is kept in FDefListProc or FDefEditProc.
    if (d < TComboBoxStyle.csDropDownList) {
      b = System.Convert.ToInt32(Elrevia.Vcl.Units.Windows.GetWindow(Handle, Elrevia.Vcl.Units.Windows.GW_CHILD));
      if (b != 0) {
        if (FStyle == TComboBoxStyle.csSimple) {
          FListHandle = (uint)b;
          FDefListProc = Elrevia.Vcl.Units.Windows.SetWindowLong(FListHandle, Elrevia.Vcl.Units.Windows.GWL_WNDPROC, FListInstance);
          b = System.Convert.ToInt32(Elrevia.Vcl.Units.Windows.GetWindow((uint)b, Elrevia.Vcl.Units.Windows.GW_HWNDNEXT));
        }
        FEditHandle = (uint)b;
        FDefEditProc = Elrevia.Vcl.Units.Windows.SetWindowLong(FEditHandle, Elrevia.Vcl.Units.Windows.GWL_WNDPROC, FEditInstance);
      }
    }
    if (Elrevia.Vcl.Units.Controls.NewStyleControls && (FEditHandle != 0)) {
      // lParam 0 sets both the left and right edit margins to zero.
      Elrevia.Vcl.Units.StdCtrls.SendMessage(FEditHandle, Elrevia.Vcl.Units.Messages.EM_SETMARGINS, Elrevia.Vcl.Units.Messages.EC_LEFTMARGIN | Elrevia.Vcl.Units.Messages.EC_RIGHTMARGIN, 0);
    }
  }

  protected internal override void DestroyWnd() {
    // Only a recreation with items present takes a snapshot, taken before the base class destroys
    // the window, so a normal destroy saves nothing.
    if (FItems.Count > 0 && ((ControlState & TControlState.csRecreating) != 0)) {
      FSaveIndex = ItemIndex;
      FSaveItems = new TStringList();
      FSaveItems.Assign(FItems);
    }
    base.DestroyWnd();
  }

  /// <summary>
  /// UpdateTextFlags runs before either path. An assigned OnDrawItem replaces the default drawing
  /// entirely; the default fills the rectangle and draws the item text 2 pixels in, or only fills
  /// when Index is negative.
  /// </summary>
  protected internal virtual void DrawItem(int Index, TRect Rect, TOwnerDrawState State) {
    ((TControlCanvas)FCanvas).UpdateTextFlags();
    if (FOnDrawItem != null) {
      FOnDrawItem(this, Index, Rect, State);
    }
    else {
      FCanvas.FillRect(Rect);
      if (Index >= 0) {
        FCanvas.TextOut(Rect.Left + 2, Rect.Top, (string)Items[Index]);
      }
    }
  }

  protected internal override int GetItemHt() {
    int b;
    TComboBoxStyle d = FStyle;
    // Owner-draw styles use the stored FItemHeight; other styles ask the control with
    // CB_GETITEMHEIGHT.
    if ((d >= TComboBoxStyle.csOwnerDrawFixed) && (d <= TComboBoxStyle.csOwnerDrawVariable)) {
      b = FItemHeight;
    }
    else {
      b = System.Convert.ToInt32(Perform(Elrevia.Vcl.Units.Messages.CB_GETITEMHEIGHT, 0, 0));
    }
    return b;
  }

  /// <summary>
  /// The constructor calls this to create FItems, so an override can supply a different strings
  /// class.
  /// </summary>
  [return: Elrevia.Delphi.TAliasType( typeof(TCustomComboBoxStrings.TCustomComboBoxStringsClass) )]
  protected internal override TCustomComboBoxStrings.TCustomComboBoxStringsClass GetItemsClass() {
    TCustomComboBoxStrings.TCustomComboBoxStringsClass b = StdCtrlsUnit.TCustomComboBoxStringsClass.Instance;
    return b;
  }

  /// <summary>
  /// Empty for list-only styles. The copy is 1-based: Text "abcdef" with SelStart 2 and SelLength 3
  /// copies from position 3 and gives "cde".
  /// </summary>
  protected internal string GetSelText() {
    string b = "";
    if (FStyle < TComboBoxStyle.csDropDownList) {
      b = Elrevia.Delphi.Units.System.DynStringSetCopy(Text, (GetSelStart() + 1), GetSelLength());
    }
    return b;
  }

  protected internal override void KeyPress( ref char Key) {
    int b;
    string g;
    string i;
    int d = default;
    int f = default;
    // The base handler runs first and may change Key before any matching happens.
    base.KeyPress(ref Key);
    if (AutoComplete) {
      TComboBoxStyle l = Style;
      if (l < TComboBoxStyle.csDropDownList) {
        FFilter = Text;
      }
      else {
        // List styles extend the prefix only while keys arrive quickly. With a delay of 500, keys
        // at 1000 and 1300 keep the filter, but a key at 1900 clears it first.
        if (Elrevia.Vcl.Units.Windows.GetTickCount() - FLastTime >= FAutoCompleteDelay) {
          FFilter = "";
        }
        FLastTime = Elrevia.Vcl.Units.Windows.GetTickCount();
      }
      ushort n = System.Convert.ToUInt16(Key);
      switch (n) {
        case 9:
          if (FAutoDropDown && DroppedDown) {
            DroppedDown = false;
          }
          break;
        // Backspace deletes the selection if there is one. Otherwise, in an editable style, it
        // removes the character before the caret: with Text "abcd" and the caret at 2, g is "a",
        // the rest is "cd", the result is "acd" and the caret goes to 1. List styles drop the last
        // character of FFilter. Key is cleared so the control does not handle the key again.
        case 8:
          if (HasSelectedText(this, ref d, ref f)) {
            DeleteSelectedText(this, (uint)d, (uint)f);
          }
          else {
            TComboBoxStyle p = Style;
            string r = (p < TComboBoxStyle.csDropDownList) ? Text : "";
            if ((r != null ? r.Length : 0) > 0) {
              i = Text;
              b = d;
              g = Elrevia.Delphi.Units.System.DynStringSetCopy(i, 1, b - 1);
              Elrevia.Vcl.Units.StdCtrls.SendMessage(Handle, Elrevia.Vcl.Units.Messages.CB_SETCURSEL, -1, 0);
              Text = g + Elrevia.Delphi.Units.System.DynStringSetCopy(i, (f + 1), int.MaxValue);
              // The low word of CB_SETEDITSEL holds the start and the high word the end; both
              // equal b-1, which leaves a bare caret.
              Elrevia.Vcl.Units.StdCtrls.SendMessage(Handle, Elrevia.Vcl.Units.Messages.CB_SETEDITSEL, 0, (ushort)(b - 1) | (ushort)(b - 1) << 16);
              FFilter = Text;
            }
            else {
              Elrevia.Delphi.Units.System.DynStringSetRemoveHelper(ref FFilter, FFilter != null ? FFilter.Length : 0, 1);
            }
          }
          Key = '\0';
          Change();
          break;
        case 27:
          break;
        // The typed character replaces any selected tail. With FFilter "apple" and "ple" selected
        // (d=2), the candidate is "ap" plus the key. On a match, Key is cleared so the edit does
        // not insert the character itself.
        default:
          if (FAutoDropDown && !DroppedDown) {
            DroppedDown = true;
          }
          if (HasSelectedText(this, ref d, ref f)) {
            i = Elrevia.Delphi.Units.System.DynStringSetCopy(FFilter, 1, d) + Elrevia.Delphi.Units.System.UCharToStr(Key);
          }
          else {
            i = FFilter + Elrevia.Delphi.Units.System.UCharToStr(Key);
          }
          if (SelectItem(i)) {
            Key = '\0';
          }
          break;
      }
    }
  }

  /// <summary>
  /// Height arrives as FItemHeight and stays unchanged when no handler is assigned.
  /// </summary>
  protected internal virtual void MeasureItem(int Index, ref int Height) {
    if (FOnMeasureItem != null) {
      FOnMeasureItem(this, Index, ref Height);
    }
  }

  protected internal bool SelectItem([System.Runtime.InteropServices.In] string AnItem) {
    int b;
    bool d;
    bool f;
    ushort g;
    ushort i;
    int l;
    // An empty prefix clears the selection, fires Change and reports no match.
    if ((AnItem != null ? AnItem.Length : 0) == 0) {
      d = false;
      ItemIndex = -1;
      Change();
    }
    else {
      // CB_FINDSTRING searches the whole list from the start (index -1) for the first item that
      // begins with the prefix; -1 means there is no match.
      b = Elrevia.Vcl.Units.Messages.SendTextMessage(Handle, Elrevia.Vcl.Units.Messages.CB_FINDSTRING, -1, AnItem);
      d = !(b == -1);
      if (d) {
        f = !(b == ItemIndex);
        // The list closes up only for an exact item match, and only when AutoCloseUp is set.
        if (AutoCloseUp && (Items.IndexOf(AnItem) != -1)) {
          Elrevia.Vcl.Units.StdCtrls.SendMessage(Handle, Elrevia.Vcl.Units.Messages.CB_SHOWDROPDOWN, 0, 0);
        }
        Elrevia.Vcl.Units.StdCtrls.SendMessage(Handle, Elrevia.Vcl.Units.Messages.CB_SETCURSEL, b, 0);
        TComboBoxStyle n = Style;
        if (n < TComboBoxStyle.csDropDownList) {
          // The typed prefix is kept and the rest of the matched item is appended, then the
          // appended tail is selected. For "ap" matching "Apple", Text becomes "apple" with 2 to 5
          // selected.
          Text = AnItem + Elrevia.Delphi.Units.System.DynStringSetCopy((string)Items[b], ((AnItem != null ? AnItem.Length : 0) + 1), int.MaxValue);
          g = (ushort)(AnItem != null ? AnItem.Length : 0);
          string p = Text;
          i = (ushort)(p != null ? p.Length : 0);
          l = g | System.Convert.ToInt32(i << 16);
          Elrevia.Vcl.Units.StdCtrls.SendMessage(Handle, Elrevia.Vcl.Units.Messages.CB_SETEDITSEL, 0, l);
        }
        else {
          ItemIndex = b;
          FFilter = AnItem;
        }
        // Click and Select fire only when the match moved the selection to a different index.
        if (f) {
          Click();
          Select();
        }
      }
    }
    return d;
  }

  /// <summary>
  /// Only csSimple may change height, so it drops csFixedHeight; style bits come from
  /// ComboBoxStyles, so the window is recreated.
  /// </summary>
  protected internal virtual void SetStyle(TComboBoxStyle Value) {
    if (FStyle != Value) {
      FStyle = Value;
      if (Value == TComboBoxStyle.csSimple) {
        ControlStyle = ControlStyle & ~TControlStyle.csFixedHeight;
      }
      else {
        ControlStyle = ControlStyle | TControlStyle.csFixedHeight;
      }
      RecreateWnd();
    }
  }

  protected internal bool Sorted {
    get {
      bool b = FSorted;
      return b;
    }
    set {
      SetSorted(value);
    }
  }

  protected internal TComboBoxStyle Style {
    get {
      TComboBoxStyle b = FStyle;
      return b;
    }
    set {
      SetStyle(value);
    }
  }

  protected internal override int GetItemCount() {
    int b = FItems.Count;
    return b;
  }

  /// <summary>
  /// GetItemsClass is virtual, so a subclass override chooses the strings class here; the
  /// back-reference ties the items to this control.
  /// </summary>
  public TCustomComboBox(System.ComponentModel.Component AOwner) : base(AOwner) {
    FItems = GetItemsClass().Create() as TCustomComboBoxStrings;
    ((TCustomComboBoxStrings)FItems).ComboBox = this;
    FItemHeight = 16;
    FStyle = TComboBoxStyle.csDropDown;
    FLastTime = 0;
    FAutoComplete = true;
    FAutoCloseUp = false;
    FAutoCompleteDelay = 500;
  }

  public override void Dispose() {
    // Disposed_ turns a second call into a no-op, and any pending FSaveItems snapshot is freed as
    // well.
    if (!Disposed_) {
      FItems.Free();
      FSaveItems?.Free();
      base.Dispose();
      Disposed_ = true;
    }
  }
  /// <summary>
  /// Only list-only styles use this gap between key presses; editable styles rebuild the prefix
  /// from Text.
  /// </summary>
  [System.ComponentModel.BrowsableAttribute(false)]
  public uint AutoCompleteDelay {
    get {
      uint b = FAutoCompleteDelay;
      return b;
    }
    set {
      FAutoCompleteDelay = value;
    }
  }
  [System.ComponentModel.BrowsableAttribute(false)]
  public bool AutoComplete {
    get {
      bool b = FAutoComplete;
      return b;
    }
    set {
      FAutoComplete = value;
    }
  }
  /// <summary>
  /// Read only by SelectItem, on an exact match.
  /// </summary>
  [System.ComponentModel.BrowsableAttribute(false)]
  public bool AutoCloseUp {
    get {
      bool b = FAutoCloseUp;
      return b;
    }
    set {
      FAutoCloseUp = value;
    }
  }
  /// <summary>
  /// When set, any character key opens the list and Tab closes it.
  /// </summary>
  [System.ComponentModel.BrowsableAttribute(false)]
  public bool AutoDropDown {
    get {
      bool b = FAutoDropDown;
      return b;
    }
    set {
      FAutoDropDown = value;
    }
  }
  [System.ComponentModel.BrowsableAttribute(false)]
  public TEditCharCase CharCase {
    get {
      TEditCharCase b = FCharCase;
      return b;
    }
    set {
      SetCharCase(value);
    }
  }
  [System.ComponentModel.BrowsableAttribute(false)]
  public string SelText {
    get {
      string b = GetSelText();
      return b;
    }
    [param: System.Runtime.InteropServices.In]
    set {
      SetSelText(value);
    }
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal TDrawItemEvent get_OnDrawItem() {
    TDrawItemEvent b = FOnDrawItem;
    return b;
  }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal void set_OnDrawItem(TDrawItemEvent Value) {
    FOnDrawItem = Value;
  }
  /// <summary>
  /// Holds a single handler: add replaces any existing one, and remove clears it only when given
  /// the same delegate.
  /// </summary>
  [System.ComponentModel.BrowsableAttribute(false)]
  protected internal event TDrawItemEvent OnDrawItem {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add {
      set_OnDrawItem(value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove {
      if (object.ReferenceEquals(get_OnDrawItem(), value)) {
        set_OnDrawItem(null);
      }
    }
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal TMeasureItemEvent get_OnMeasureItem() {
    TMeasureItemEvent b = FOnMeasureItem;
    return b;
  }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal void set_OnMeasureItem(TMeasureItemEvent Value) {
    FOnMeasureItem = Value;
  }
  /// <summary>
  /// Same single-handler behaviour as OnDrawItem, for the measure callback.
  /// </summary>
  [System.ComponentModel.BrowsableAttribute(false)]
  protected internal event TMeasureItemEvent OnMeasureItem {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add {
      set_OnMeasureItem(value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove {
      if (object.ReferenceEquals(get_OnMeasureItem(), value)) {
        set_OnMeasureItem(null);
      }
    }
  }

  protected internal override void WndProc( ref TMessage Message) {
    int b = Message.Msg;
    // A single unsigned comparison tests the range CN_CTLCOLORMSGBOX to CN_CTLCOLORSTATIC, since a
    // Msg below the lower bound wraps to a huge value. On old-style controls in editable styles
    // the parent's brush is returned instead.
    if ((((uint)(b - Elrevia.Vcl.Units.Controls.CN_CTLCOLORMSGBOX) <= ((uint)(Elrevia.Vcl.Units.Controls.CN_CTLCOLORSTATIC - Elrevia.Vcl.Units.Controls.CN_CTLCOLORMSGBOX))) && !Elrevia.Vcl.Units.Controls.NewStyleControls && (Style < TComboBoxStyle.csDropDownList))) {
      Message.Result = (int)Parent.Brush.Handle;
    }
    else {
      base.WndProc(ref Message);
    }
  }

  /// <summary>
  /// Reads the edit selection in editable styles and reports true only when the end is past the
  /// start; list styles return false and leave both positions untouched.
  /// </summary>
  private static bool HasSelectedText([In] TCustomComboBox Self,  ref int StartPos,  ref int EndPos) {
    bool b;
    TComboBoxStyle d = Self.Style;
    if (d < TComboBoxStyle.csDropDownList) {
      Self.SendGetEditSel( ref StartPos,  ref EndPos);
      b = EndPos > StartPos;
    }
    else {
      b = false;
    }
    return b;
  }

  private static void DeleteSelectedText([In] TCustomComboBox Self, [In] uint StartPos, [In] uint EndPos) {
    string b = Self.Text;
    // Removes EndPos-StartPos characters from the 1-based position StartPos+1: "abcdef" with 1 and
    // 4 becomes "aef", and the caret is then placed at StartPos.
    Elrevia.Delphi.Units.System.DynStringSetRemoveHelper(ref b, (int)(uint)(StartPos + 1), (int)(uint)(EndPos - StartPos));
    Elrevia.Vcl.Units.StdCtrls.SendMessage(Self.Handle, Elrevia.Vcl.Units.Messages.CB_SETCURSEL, -1, 0);
    Self.Text = b;
    Elrevia.Vcl.Units.StdCtrls.SendMessage(Self.Handle, Elrevia.Vcl.Units.Messages.CB_SETEDITSEL, 0, (ushort)StartPos | (ushort)StartPos << 16);
  }

  /// <summary>
  /// Runs the StdCtrls unit's class constructor, whose tables CreateParams indexes.
  /// </summary>
  static TCustomComboBox() {    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);}
}

}
