using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  public enum TToolButtonStyle : byte
  {
    tbsButton = 0,
    tbsCheck = 1,
    tbsDropDown = 2,
    tbsSeparator = 3,
    tbsDivider = 4,
    tbsTextButton = 5
  }

  /// <summary>
  /// A button of a TToolBar. The bar's window keeps the button's state (TB_* messages); mouse input
  /// reaches the button through the bar, and a press and release on it is its click.
  /// </summary>
  [TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TToolButton : TGraphicControl
  {
    internal TToolBar FToolBar;
    internal TToolButtonStyle FStyle;
    internal bool FGrouped, FDown, FAllowAllUp, FWrap, FEnableDropdown;
    internal int FImageIndex = -1;
    internal int FUpdateCount;
    internal TPopupMenu FDropdownMenu;
    internal TMenuItem FMenuItem;

    static TToolButton() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle); }
    public TToolButton(Component AOwner) : base(AOwner)
    {
      ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
      Width = 23;
      Height = 22;
    }

    /// <summary>The position in the bar's button list, -1 when the button is on no bar.</summary>
    public int Index { get { return FToolBar != null ? FToolBar.FButtons.IndexOf(this) : -1; } }

    internal void BeginUpdate() { FUpdateCount++; }
    internal void EndUpdate() { FUpdateCount--; }

    /// <summary>Pushes a changed property into the bar's window.</summary>
    internal void UpdateControl()
    {
      if (FToolBar != null && FUpdateCount == 0 && Index >= 0) FToolBar.UpdateButton(Index);
    }

    /// <summary>TBSTATE_CHECKED, _PRESSED, _ENABLED, _HIDDEN, _WRAP as the bar's window keeps them.</summary>
    internal byte GetButtonState()
    {
      byte Result = 0;
      if (FDown) Result |= (byte)(FStyle == TToolButtonStyle.tbsCheck ? 1 : 2);
      if (Enabled && (FToolBar == null || FToolBar.Enabled)) Result |= 4;
      if (!Visible && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) Result |= 8;
      if (FWrap) Result |= 0x20;
      return Result;
    }

    /// <summary>Takes back the checked state of a check button after the window toggled it.</summary>
    internal void SetButtonState(byte State)
    {
      if (FStyle == TToolButtonStyle.tbsCheck) FDown = (State & 1) != 0;
    }

    public bool CheckMenuDropdown()
    {
      return (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && FToolBar != null && FToolBar.CheckMenuDropdown(this);
    }

    public TToolButtonStyle Style { get { return FStyle; } set { if (FStyle != value) { FStyle = value; Invalidate(); UpdateControl(); } } }

    /// <summary>The window keeps the pressed or checked look; a down button of a group without AllowAllUp stays down.</summary>
    public bool Down
    {
      get { return FDown; }
      set
      {
        if (FDown == value || (FDown && FGrouped && !FAllowAllUp && FStyle == TToolButtonStyle.tbsCheck)) return;
        FDown = value;
        Invalidate();
        if (FToolBar != null && FToolBar.HandleAllocated() && Index >= 0) FToolBar.Perform(1041u, Index, GetButtonState()); // TB_SETSTATE
      }
    }

    public bool AllowAllUp { get { return FAllowAllUp; } set { FAllowAllUp = value; } }
    public bool Grouped { get { return FGrouped; } set { if (FGrouped != value) { FGrouped = value; UpdateControl(); } } }
    public bool Wrap { get { return FWrap; } set { if (FWrap != value) { FWrap = value; UpdateControl(); } } }
    public bool EnableDropdown { get { return FEnableDropdown; } set { FEnableDropdown = value; } }
    [TImageIndex] public int ImageIndex { get { return FImageIndex; } set { if (FImageIndex != value) { FImageIndex = value; UpdateControl(); } } }
    public TPopupMenu DropdownMenu { get { return FDropdownMenu; } set { FDropdownMenu = value; } }
    public TMenuItem MenuItem { get { return FMenuItem; } set { FMenuItem = value; if (value != null) Caption = value.get_Caption(); } }
  }

  /// <summary>Walks the buttons of a tool bar in index order.</summary>
  [TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TToolBarEnumerator
  {
    private int FIndex;
    private TToolBar FToolBar;
    public TToolBarEnumerator(TToolBar AToolBar) { FIndex = -1; FToolBar = AToolBar; }
    public TToolButton Current { get { return FToolBar[FIndex]; } }
    public bool MoveNext() { if (FIndex >= FToolBar.ButtonCount - 1) return false; FIndex++; return true; }
  }

  public partial class TToolBar
  {
    /// <summary>The window styles CreateParams adds for Flat, List, Transparent, Customizable and themes.</summary>
    internal static class TCreateParamsStyles
    {
      internal static readonly uint[] FlatStyles = { 0, 0x800 };
      internal static readonly uint[] ListStyles = { 0, 0x1000 };
      internal static readonly uint[] TransparentStyles = { 0, 0x8000 };
      internal static readonly uint[] CustomizeStyles = { 0, 0x20 };
      internal static readonly uint[] FlatOnXp = { 0, 0x800 };
    }

    internal static void CheckMenuBtn(TToolBar Self, TToolButton Button) { Button.CheckMenuDropdown(); }
  }
}
