using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// A bar between aligned controls. Dragging it with the left button resizes its neighbour, the
  /// control aligned on the same side whose edge touches the splitter; the neighbour keeps at least
  /// MinSize pixels and leaves at least as much to the rest of the parent.
  /// </summary>
  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TSplitter : TGraphicControl
  {
    internal TControl FControl;
    internal TPoint FDownPos;
    internal int FMinSize;

    static TSplitter() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle); }

    public TSplitter(Component AOwner) : base(AOwner)
    {
      Align = TAlign.alLeft;
      Width = 3;
      Cursor = (TCursor)(-14); // crHSplit
      FMinSize = 30;
    }

    private bool Vertical { get { return Align == TAlign.alLeft || Align == TAlign.alRight; } }

    /// <summary>The visible sibling with the splitter's alignment that ends where the splitter starts.</summary>
    private TControl FindControl()
    {
      for (int I = 0; Parent != null && I < Parent.ControlCount; I++)
      {
        TControl C = Parent.get_Controls(I);
        if (C == this || !C.Visible || C.Align != Align) continue;
        if (Align == TAlign.alLeft && C.Left + C.Width == Left || Align == TAlign.alRight && C.Left == Left + Width ||
          Align == TAlign.alTop && C.Top + C.Height == Top || Align == TAlign.alBottom && C.Top == Top + Height)
          return C;
      }
      return null;
    }

    /// <summary>What the parent's client area has left beyond the controls aligned along the splitter's axis.</summary>
    private int Room()
    {
      int Result = Vertical ? Parent.ClientWidth : Parent.ClientHeight;
      for (int I = 0; I < Parent.ControlCount; I++)
      {
        TControl C = Parent.get_Controls(I);
        if (!C.Visible) continue;
        if (Vertical && (C.Align == TAlign.alLeft || C.Align == TAlign.alRight)) Result -= C.Width;
        else if (!Vertical && (C.Align == TAlign.alTop || C.Align == TAlign.alBottom)) Result -= C.Height;
      }
      return Result;
    }

    protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      base.MouseDown(Button, Shift, X, Y);
      if (Button == TMouseButton.mbLeft)
      {
        FControl = FindControl();
        FDownPos = TPoint.Create(X, Y);
      }
    }

    /// <summary>
    /// The splitter moves with the neighbour's edge, so the distance from the press point is the
    /// change of size each time.
    /// </summary>
    protected internal override void MouseMove(TShiftState Shift, int X, int Y)
    {
      base.MouseMove(Shift, X, Y);
      if (FControl == null) return;
      int Delta = Vertical ? X - FDownPos.X : Y - FDownPos.Y;
      if (Align == TAlign.alRight || Align == TAlign.alBottom) Delta = -Delta;
      int Size = Vertical ? FControl.Width : FControl.Height;
      int NewSize = global::System.Math.Max(FMinSize, global::System.Math.Min(Size + Delta, Size + global::System.Math.Max(0, Room() - FMinSize)));
      if (NewSize == Size) return;
      if (Vertical) FControl.Width = NewSize; else FControl.Height = NewSize;
    }

    protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      base.MouseUp(Button, Shift, X, Y);
      FControl = null;
    }

    protected internal override void Paint()
    {
      Canvas.Brush.Color = Color;
      Canvas.FillRect(ClientRect);
    }
  }
}
