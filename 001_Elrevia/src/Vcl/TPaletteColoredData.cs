namespace Elrevia.Vcl
{
  using System;
  using Elrevia.Delphi;

  /// <summary>
  /// Shared data of a pen or brush. Its colour may be a system colour, whose handle the Graphics
  /// unit deletes when the palette changes.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public abstract class TPaletteColoredData : TResData
  {
    public TColor Color;
  }

  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TPenData : TPaletteColoredData
  {
    /// <summary>
    /// 0 until TPen.GetHandle creates the pen.
    /// </summary>
    public uint PenHandle;
    public int Width;
    public TPenStyle Style;

    protected internal override void ClearHandle()
    {
      PenHandle = 0;
    }

    protected internal override int GetHandle()
    {
      return (int) PenHandle;
    }

    public new TPenData Clone()
    {
      return (TPenData) base.Clone();
    }

    public override int GetHashCode()
    {
      return (int) Color ^ Width << 24 ^ (byte) Style << 28;
    }

    /// <summary>
    /// Handle and RefCount are ignored, like TFontData.Equals.
    /// </summary>
    public override bool Equals(object Value)
    {
      TPenData pen = Value as TPenData;
      return pen != null && Color == pen.Color && Width == pen.Width && Style == pen.Style;
    }
  }

  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TBrushData : TPaletteColoredData
  {
    /// <summary>
    /// 0 until TBrush.GetHandle creates the brush.
    /// </summary>
    public uint BrushHandle;
    public TBrushStyle Style;
    public TBitmap Bitmap;

    protected internal override void ClearHandle()
    {
      BrushHandle = 0;
    }

    protected internal override int GetHandle()
    {
      return (int) BrushHandle;
    }

    public new TBrushData Clone()
    {
      return (TBrushData) base.Clone();
    }

    public override int GetHashCode()
    {
      return (int) Color ^ (byte) Style << 28 ^ (Bitmap == null ? 0 : Bitmap.GetHashCode());
    }

    /// <summary>
    /// A pattern bitmap compares by identity: two brushes share data only with the same bitmap.
    /// </summary>
    public override bool Equals(object Value)
    {
      TBrushData brush = Value as TBrushData;
      return brush != null && Color == brush.Color && Style == brush.Style && Bitmap == brush.Bitmap;
    }
  }
}
