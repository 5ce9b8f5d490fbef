using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Shows the graphic of its Picture: at its own size in the top left corner, or stretched over
  /// the whole control with Stretch. With AutoSize the control takes the picture's size whenever
  /// the picture changes.
  /// </summary>
  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TImage : TGraphicControl
  {
    internal TPicture FPicture;
    internal bool FStretch;

    static TImage() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle); }

    public TImage(Component AOwner) : base(AOwner)
    {
      ControlStyle = ControlStyle | TControlStyle.csReplicatable;
      FPicture = new TPicture();
      FPicture.OnChange += PictureChanged;
      SetBounds(0, 0, 105, 105);
    }

    public override void Dispose()
    {
      if (!Disposed_) FPicture.Free();
      base.Dispose();
    }

    internal void PictureChanged(object Sender)
    {
      if (AutoSize && FPicture.Width > 0 && FPicture.Height > 0) SetBounds(Left, Top, FPicture.Width, FPicture.Height);
      Invalidate();
    }

    protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight)
    {
      if (FPicture.Width > 0 && FPicture.Height > 0)
      {
        NewWidth = FPicture.Width;
        NewHeight = FPicture.Height;
      }
      return true;
    }

    protected internal override void Paint()
    {
      TGraphic Graphic = FPicture.Graphic;
      if (Graphic == null || Graphic.Empty) return;
      if (FStretch) Canvas.StretchDraw(ClientRect, Graphic);
      else Canvas.Draw(0, 0, Graphic);
    }

    [Browsable(true)]
    public TPicture Picture { get { return FPicture; } set { FPicture.Assign(value); } }

    [Browsable(true), DefaultValue(false)]
    public bool Stretch { get { return FStretch; } set { if (FStretch != value) { FStretch = value; Invalidate(); } } }
  }
}
