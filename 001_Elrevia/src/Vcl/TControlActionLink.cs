/*
 * Connects a control to the action it follows. A TCustomAction passes each new value to its client
 * links before it stores that value. A link therefore compares the control's property with the
 * action's still-old value. It hands the new value on only when the two match, so a property the
 * control changed on its own is left alone. The nested class object makes links for a given
 * client, and TControl.UpdateActionLink forwards to the link's Update when a link exists.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>
  /// The link between an action and a control: a property is linked while the control still
  /// shows the action's value, and only then does a new value of the action reach the control.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TControlActionLink : TActionLink
  {
    /// <summary>
    /// Set by AssignClient with an explicit cast, so a client that is not a TControl makes that
    /// cast throw.
    /// </summary>
    protected internal TControl FClient;

    [CLSCompliant(false), ComVisible(false)]
    public class TControlActionLinkClass : TBasicActionLink.TBasicActionLinkClass
    {
      public static new TControlActionLink.TControlActionLinkClass Instance;
      public TControlActionLinkClass() { FInstanceTypeHandle = typeof(TControlActionLink).TypeHandle; FClassParent = TBasicActionLink.TBasicActionLinkClass.Instance; }
      static TControlActionLinkClass()
      {
        Instance = new TControlActionLink.TControlActionLinkClass();
        // Runs the link's static constructor once the class object exists, so both are set up
        // before the first Create.
        RuntimeHelpers.RunClassConstructor(typeof(TControlActionLink).TypeHandle);
      }
      public override object Create(object AClient) { return new TControlActionLink(AClient); }
    }

    static TControlActionLink() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); }
    public TControlActionLink(object AClient) : base(AClient) { }

    protected internal override void AssignClient(object AClient)
    {
      base.AssignClient(AClient);
      FClient = (TControl)AClient;
    }

    private TCustomAction CustomAction { get { return Action as TCustomAction; } }

    /// <summary>
    /// The base check comes first and ensures Action is a TCustomAction, so CustomAction is not
    /// null when the comparison runs. For example, the control shows "Open" and the action's
    /// caption is "Open", so the caption is linked. If the control shows "Open file" instead, it is
    /// not linked.
    /// </summary>
    protected internal override bool IsCaptionLinked() { return base.IsCaptionLinked() && FClient.Caption == CustomAction.Caption; }
    protected internal override bool IsEnabledLinked() { return base.IsEnabledLinked() && FClient.Enabled == CustomAction.Enabled; }
    protected internal override bool IsHintLinked() { return base.IsHintLinked() && FClient.Hint == CustomAction.Hint; }
    protected internal override bool IsVisibleLinked() { return base.IsVisibleLinked() && FClient.Visible == CustomAction.Visible; }
    /// <summary>
    /// Unlike the four above, these two do not compare values: any TCustomControlAction counts as
    /// linked.
    /// </summary>
    protected internal virtual bool IsDropdownMenuLinked() { return Action is TCustomControlAction; }
    protected internal virtual bool IsEnableDropdownLinked() { return Action is TCustomControlAction; }

    /// <summary>
    /// Called before the action stores the new value, so the IsLinked check sees the old one; the
    /// action changes "Open" to "Load", and the control still showing "Open" gets "Load".
    /// </summary>
    protected internal override void SetCaption([In] string Value) { if (IsCaptionLinked()) FClient.Caption = Value; }
    protected internal override void SetEnabled(bool Value) { if (IsEnabledLinked()) FClient.Enabled = Value; }
    protected internal override void SetHint([In] string Value) { if (IsHintLinked()) FClient.Hint = Value; }
    protected internal override void SetVisible(bool Value) { if (IsVisibleLinked()) FClient.Visible = Value; }
    /// <summary>
    /// TCustomControlAction's DropdownMenu and EnableDropdown call these two on every
    /// TControlActionLink client; at this level they do nothing.
    /// </summary>
    protected internal virtual void SetDropdownMenu(TPopupMenu Value) { }
    protected internal virtual void SetEnableDropdown(bool Value) { }
  }

  public partial class TControl
  {
    internal TControlActionLink FActionLink;

    partial void UpdateActionLink()
    {
      // A control without a link has nothing to update.
      if (FActionLink != null) FActionLink.Update();
    }
  }

  /// <summary>The link between an action and a windowed control.</summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TWinControlActionLink : TControlActionLink
  {
    static TWinControlActionLink() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); }
    public TWinControlActionLink(object AClient) : base(AClient) { }
  }
}
