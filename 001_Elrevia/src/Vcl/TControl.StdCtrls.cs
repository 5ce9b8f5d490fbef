using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>An IME name property (a string) carries this attribute.</summary>
  [AttributeUsage(AttributeTargets.All)]
  public class TImeNameAttribute : Attribute { }

  // Members of the Controls unit that the standard and extra controls call.
  public partial class TControl
  {
    /// <summary>The text kept by the control itself, which a new window takes as its own.</summary>
    public string WindowText { get { return FText; } set { FText = value ?? ""; } }

    /// <summary>Tells the parent that the control changed (CM_CHANGED).</summary>
    protected internal void Changed() { Perform(45111, 0, 0); }

    [MessageMethod(45065)]
    public virtual void CMParentColorChanged(ref TMessage Message) { ParentColorChanged(); }

    /// <summary>Marks the control as a part of its owner, stored with it (a labelled edit's label).</summary>
    public void SetSubComponent(bool IsSubComponent) { TComponentHelper.SetSubComponent(this, IsSubComponent); }
  }

  public partial class TWinControl
  {
    /// <summary>Input method editors take no per-control state on this platform.</summary>
    protected internal void SetIme() { }
    protected internal void ResetIme() { }

    protected internal bool DoKeyDown(ref TWMKey Message) { TMessage M = Messages.UnwrapMessage(Message); return DoKeyDown(ref M); }
    protected internal bool DoKeyUp(ref TWMKey Message) { TMessage M = Messages.UnwrapMessage(Message); return DoKeyUp(ref M); }
    protected internal bool DoKeyPress(ref TWMKey Message) { TMessage M = Messages.UnwrapMessage(Message); return DoKeyPress(ref M); }

    /// <summary>A child window's notification goes back to that child control as CN_COMMAND.</summary>
    [MessageMethod(273)]
    public virtual void WMCommand(ref TWMCommand Message)
    {
      object M = Message;
      if (!Controls.DoControlMsg((uint)Messages.UnwrapMessage(Message).LParam, ref M)) DefaultHandler(ref M);
    }
  }
}
