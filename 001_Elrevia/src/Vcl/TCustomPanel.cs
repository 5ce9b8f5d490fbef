using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// A windowed container that draws an outer and an inner bevel (BevelOuter raised by default,
  /// BevelInner none), fills the rest with Color and shows its caption in the middle; its children
  /// are aligned inside the bevels.
  /// </summary>
  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TCustomPanel : TCustomControl
  {
    static TCustomPanel() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle); }

    public TCustomPanel(Component AOwner) : base(AOwner)
    {
      ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents |
        TControlStyle.csSetCaption | TControlStyle.csOpaque | TControlStyle.csDoubleClicks | TControlStyle.csReplicatable;
      SetBounds(0, 0, 185, 41);
      FBevelInner = TBevelCut.bvNone;
      FBevelOuter = TBevelCut.bvRaised;
      Color = (TColor)(-16777201); // clBtnFace
    }

    /// <summary>Both bevels take BevelWidth each; BorderWidth lies between them.</summary>
    protected internal override void AdjustClientRect(ref TRect Rect)
    {
      base.AdjustClientRect(ref Rect);
      int B = ((FBevelOuter != TBevelCut.bvNone ? 1 : 0) + (FBevelInner != TBevelCut.bvNone ? 1 : 0)) * (int)FBevelWidth;
      Rect = TRect.Create(Rect.Left + B, Rect.Top + B, Rect.Right - B, Rect.Bottom - B);
    }

    private void Bevel(ref TRect Rect, TBevelCut Cut)
    {
      if (Cut == TBevelCut.bvNone) return;
      TColor Light = (TColor)(-16777196), Dark = (TColor)(-16777200); // clBtnHighlight, clBtnShadow
      if (Cut == TBevelCut.bvLowered) ExtCtrls.Frame3D(Canvas, ref Rect, Dark, Light, (int)FBevelWidth);
      else ExtCtrls.Frame3D(Canvas, ref Rect, Light, Dark, (int)FBevelWidth);
    }

    protected internal override void Paint()
    {
      TRect Rect = GetClientRect();
      Bevel(ref Rect, FBevelOuter);
      ExtCtrls.Frame3D(Canvas, ref Rect, Color, Color, (int)FBorderWidth);
      Bevel(ref Rect, FBevelInner);
      Canvas.Brush.Color = Color;
      Canvas.Brush.Style = TBrushStyle.bsSolid;
      Canvas.FillRect(Rect);
      Canvas.Brush.Style = TBrushStyle.bsClear;
      Canvas.Font.Assign(Font);
      Windows.DrawText(Canvas.Handle, Caption, -1, ref Rect, 0x25); // DT_CENTER | DT_VCENTER | DT_SINGLELINE
    }
  }

  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TPanel : TCustomPanel
  {
    static TPanel() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle); }
    public TPanel(Component AOwner) : base(AOwner) { }
  }
}
