/*
 * Wraps the system BUTTON window in three controls: a base class that creates the window, a push
 * button, and a check box. Clicks come back from the parent as CN_COMMAND. A push button answers
 * by passing its modal result to its form; a check box answers by stepping its state. The check
 * box keeps its state in the window while a handle exists and in FState otherwise, so CreateWnd
 * copies FState into each new window. Checked on the base class goes through the virtual
 * GetChecked and SetChecked, which only the check box overrides here.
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
  /// A control on the system BUTTON window. The window tells of a click with BN_CLICKED, which
  /// comes back as CN_COMMAND; the mouse alone does not click (no csClickEvents).
  /// </summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TButtonControl : TWinControl
  {
    static TButtonControl() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); }

    public TButtonControl(Component AOwner) : base(AOwner)
    {
      ControlStyle = TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
      TabStop = true;
    }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "BUTTON");
      // Without these class styles, a resize does not force the whole window to repaint.
      Params.WindowClass.style &= ~0x3u; // CS_VREDRAW | CS_HREDRAW
    }

    /// <summary>
    /// The base button has no check state: Checked reads false and ignores writes unless a subclass
    /// overrides these.
    /// </summary>
    protected internal virtual bool GetChecked() { return false; }
    protected internal virtual void SetChecked(bool Value) { }
    protected internal bool Checked { get { return GetChecked(); } set { SetChecked(value); } }
  }

  /// <summary>A push button. Its Click hands ModalResult to the form it sits on.</summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TButton : TButtonControl
  {
    internal TModalResult FModalResult;

    static TButton() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); }

    public TButton(Component AOwner) : base(AOwner)
    {
      Width = 75;
      Height = 25;
    }

    protected internal override void Click()
    {
      TCustomForm Form = Forms.GetParentForm(this, true);
      // With no parent form, the modal result goes nowhere, but base.Click still runs.
      if (Form != null) Form.ModalResult = FModalResult;
      base.Click();
    }

    [MessageMethod(48401)]
    public virtual void CNCommand(ref TWMCommand Message)
    {
      if (Message.NotifyCode == 0) Click(); // BN_CLICKED
    }

    [Browsable(true), DefaultValue(0)]
    public TModalResult ModalResult { get { return FModalResult; } set { FModalResult = value; } }
  }

  /// <summary>
  /// A check box: the state is the window's (BM_GETCHECK / BM_SETCHECK); a click toggles it
  /// (unchecked, checked, and grayed too with AllowGrayed) and raises OnClick.
  /// </summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TCustomCheckBox : TButtonControl
  {
    internal TCheckBoxState FState;
    internal bool FAllowGrayed;

    static TCustomCheckBox() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); }

    public TCustomCheckBox(Component AOwner) : base(AOwner)
    {
      Width = 97;
      Height = 17;
    }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      Params.Style |= 5u; // BS_3STATE: the control, not the window, changes the state
    }

    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      // Pushes the state kept while there was no window into the new one.
      StdCtrls.SendMessage(FHandle.Handle, 0xF1, (int)FState, 0); // BM_SETCHECK
    }

    protected internal TCheckBoxState GetState()
    {
      return HandleAllocated() ? (TCheckBoxState)StdCtrls.SendMessage(FHandle.Handle, 0xF0, 0, 0) : FState; // BM_GETCHECK
    }

    /// <summary>A new state goes to the window and raises OnClick.</summary>
    protected internal virtual void SetState(TCheckBoxState Value)
    {
      // This compares against the window's state, not FState, so setting the same state again
      // raises no OnClick.
      if (GetState() != Value)
      {
        // FState is updated even when a window exists, so a recreated window gets the same state
        // from CreateWnd.
        FState = Value;
        if (HandleAllocated()) StdCtrls.SendMessage(FHandle.Handle, 0xF1, (int)Value, 0); // BM_SETCHECK
        Click();
      }
    }

    /// <summary>
    /// With AllowGrayed, the cycle is unchecked, grayed, checked, then unchecked again. Without it,
    /// unchecked and checked alternate, and a grayed box goes to checked.
    /// </summary>
    protected internal virtual void Toggle()
    {
      switch (GetState())
      {
        case TCheckBoxState.cbUnchecked: SetState(FAllowGrayed ? TCheckBoxState.cbGrayed : TCheckBoxState.cbChecked); break;
        case TCheckBoxState.cbChecked: SetState(TCheckBoxState.cbUnchecked); break;
        case TCheckBoxState.cbGrayed: SetState(TCheckBoxState.cbChecked); break;
      }
    }

    /// <summary>
    /// A grayed box reads as not checked. Setting false gives cbUnchecked, so it also clears a
    /// grayed state.
    /// </summary>
    protected internal override bool GetChecked() { return GetState() == TCheckBoxState.cbChecked; }
    protected internal override void SetChecked(bool Value) { SetState(Value ? TCheckBoxState.cbChecked : TCheckBoxState.cbUnchecked); }

    [MessageMethod(48401)]
    public virtual void CNCommand(ref TWMCommand Message)
    {
      // Toggle reaches OnClick through SetState, so Click is not called here directly, and a click
      // that changes nothing raises no event.
      if (Message.NotifyCode == 0) Toggle(); // BN_CLICKED
    }

    protected internal TCheckBoxState State { get { return GetState(); } set { SetState(value); } }
    protected internal bool AllowGrayed { get { return FAllowGrayed; } set { FAllowGrayed = value; } }
  }

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TCheckBox : TCustomCheckBox
  {
    static TCheckBox() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); }
    public TCheckBox(Component AOwner) : base(AOwner) { }

    /// <summary>
    /// These redeclare the protected members as public and browsable, with no added behaviour.
    /// </summary>
    [Browsable(true), DefaultValue((short)0)]
    public new bool Checked { get { return base.Checked; } set { base.Checked = value; } }
    [Browsable(true), DefaultValue((short)0)]
    public new TCheckBoxState State { get { return base.State; } set { base.State = value; } }
    [Browsable(true), DefaultValue((short)0)]
    public new bool AllowGrayed { get { return base.AllowGrayed; } set { base.AllowGrayed = value; } }
  }
}
