/*
 * Draws an etched frame with a caption and keeps child controls inside it. The caption's height,
 * measured with the control's font, sets both where Paint draws the frame and how far
 * AdjustClientRect pushes the client area down.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// A frame with a caption that holds other controls; the client area starts below the caption
  /// and inside the frame.
  /// </summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TCustomGroupBox : TCustomControl
  {
    static TCustomGroupBox() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); }

    public TCustomGroupBox(Component AOwner) : base(AOwner)
    {
      ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents |
        TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csReplicatable;
      Width = 185;
      Height = 105;
    }

    /// <summary>Measures the caption's height with the control's font.</summary>
    private int CaptionHeight()
    {
      // Measures on the screen's device context, so it works before the control has a window;
      // finally detaches the canvas again.
      uint DC = Windows.GetDC(0);
      Canvas.Handle = DC;
      try
      {
        Canvas.Font.Assign(Font);
        return Canvas.TextHeight("0");
      }
      finally
      {
        Canvas.Handle = 0;
        Windows.ReleaseDC(0, DC);
      }
    }

    protected internal override void AdjustClientRect(ref TRect Rect)
    {
      base.AdjustClientRect(ref Rect);
      // Example: a 0,0,185,105 rectangle with a 13-pixel caption and Ctl3D becomes 2,15,183,103.
      int Inset = Ctl3D ? 2 : 1;
      Rect = TRect.Create(Rect.Left + Inset, Rect.Top + CaptionHeight() + Inset, Rect.Right - Inset, Rect.Bottom - Inset);
    }

    /// <summary>An etched frame from half the caption's height down, the caption on it.</summary>
    protected internal override void Paint()
    {
      Canvas.Font.Assign(Font);
      int H = Canvas.TextHeight("0");
      // The frame's top edge runs through the middle of the caption.
      TRect R = TRect.Create(0, H / 2 - 1, Width, Height);
      Windows.DrawEdge(Canvas.Handle, ref R, 6u, 15u); // EDGE_ETCHED, BF_RECT
      if (Caption != "")
      {
        R = TRect.Create(8, 0, 8, H);
        // With DT_CALCRECT this call only widens R from x 8 to fit the caption; the next call
        // draws it there.
        Windows.DrawText(Canvas.Handle, Caption, -1, ref R, 0x400u | 0x20u); // DT_CALCRECT | DT_SINGLELINE
        Canvas.Brush.Color = Color;
        Canvas.Brush.Style = TBrushStyle.bsSolid;
        Windows.DrawText(Canvas.Handle, Caption, -1, ref R, 0x20u);
      }
    }

    [MessageMethod(45070)]
    public override void CMFontChanged(ref TMessage Message)
    {
      base.CMFontChanged(ref Message);
      // The caption height, and with it the client area, changes with the font, so the children
      // are laid out again.
      Realign();
    }
  }

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TGroupBox : TCustomGroupBox
  {
    static TGroupBox() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); }
    public TGroupBox(Component AOwner) : base(AOwner) { }
  }
}
