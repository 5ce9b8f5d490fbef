using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// An edit field on the system EDIT window with a caption label of its own (EditLabel), kept
  /// LabelSpacing pixels beside the field on the side LabelPosition names.
  /// </summary>
  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TCustomLabeledEdit : TWinControl
  {
    internal TBoundLabel FEditLabel;
    internal TLabelPosition FLabelPosition;
    internal int FLabelSpacing;

    static TCustomLabeledEdit() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle); }

    public TCustomLabeledEdit(Component AOwner) : base(AOwner)
    {
      TabStop = true;
      FLabelSpacing = 3;
      FEditLabel = new TBoundLabel(this);
      SetLabelPosition(TLabelPosition.lpAbove);
    }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "EDIT");
    }

    /// <summary>The label goes into the same parent as the field.</summary>
    protected internal override void SetParent(TWinControl AParent)
    {
      base.SetParent(AParent);
      if (FEditLabel != null) FEditLabel.Parent = AParent;
    }

    public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
    {
      base.SetBounds(ALeft, ATop, AWidth, AHeight);
      SetLabelPosition(FLabelPosition);
    }

    /// <summary>Places the label beside the field: above and below at its left edge, left and right at its middle.</summary>
    internal void SetLabelPosition(TLabelPosition Value)
    {
      FLabelPosition = Value;
      // The label's own constructor may come here before the field holds it.
      if (FEditLabel == null) return;
      int L = FEditLabel.Left, T = FEditLabel.Top;
      switch (Value)
      {
        case TLabelPosition.lpAbove: L = Left; T = Top - FEditLabel.Height - FLabelSpacing; break;
        case TLabelPosition.lpBelow: L = Left; T = Top + Height + FLabelSpacing; break;
        case TLabelPosition.lpLeft: L = Left - FEditLabel.Width - FLabelSpacing; T = Top + (Height - FEditLabel.Height) / 2; break;
        case TLabelPosition.lpRight: L = Left + Width + FLabelSpacing; T = Top + (Height - FEditLabel.Height) / 2; break;
      }
      ((TControl)FEditLabel).SetBounds(L, T, FEditLabel.Width, FEditLabel.Height);
    }

    public TBoundLabel EditLabel { get { return FEditLabel; } }
    public TLabelPosition LabelPosition { get { return FLabelPosition; } set { SetLabelPosition(value); } }
  }
}
