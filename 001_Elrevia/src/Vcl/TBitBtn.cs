using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// A push button that draws its Glyph left of its caption. The BUTTON window is owner-drawn:
  /// its parent hands the drawing back as CN_DRAWITEM. Kind gives the button the stock glyph and
  /// modal result of its kind; a close button closes its form when clicked.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Buttons")]
  public class TBitBtn : TButton
  {
    internal TBitmap FGlyph;
    internal TBitBtnKind FKind;
    internal TCanvas FCanvas;
    internal int FSpacing;

    static TBitBtn() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle); }

    public TBitBtn(Component AOwner) : base(AOwner)
    {
      FGlyph = new TBitmap();
      FGlyph.set_OnChange(GlyphChanged);
      FCanvas = new TCanvas();
      FSpacing = 4;
    }

    public override void Dispose()
    {
      if (!Disposed_)
      {
        FGlyph.Free();
        FCanvas.Free();
      }
      base.Dispose();
    }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      Params.Style |= 0xB; // BS_OWNERDRAW
    }

    protected internal override void Click()
    {
      if (FKind == TBitBtnKind.bkClose)
      {
        TCustomForm Form = Forms.GetParentForm(this, true);
        if (Form != null) Form.Close();
      }
      base.Click();
    }

    internal void GlyphChanged(object Sender) { Invalidate(); }

    /// <summary>Takes image Index of ImageList as the glyph.</summary>
    internal void CopyImage(TCustomImageList ImageList, int Index)
    {
      FGlyph.SetSize(ImageList.Width, ImageList.Height);
      FGlyph.Canvas.Brush.Color = (TColor)(-16777201); // clBtnFace
      FGlyph.Canvas.FillRect(TRect.Create(0, 0, ImageList.Width, ImageList.Height));
      ImageList.Draw(FGlyph.Canvas, 0, 0, Index);
    }

    /// <summary>
    /// Draws the face (sunken while pressed), then the glyph and the caption side by side in the
    /// middle.
    /// </summary>
    [MessageMethod(48171)] // CN_DRAWITEM
    public virtual void CNDrawItem(ref TMessage Message)
    {
      tagDRAWITEMSTRUCT DIS = (tagDRAWITEMSTRUCT)Marshal.PtrToStructure((IntPtr)Message.LParam, typeof(tagDRAWITEMSTRUCT));
      bool Down = (DIS.itemState & 1) != 0; // ODS_SELECTED
      TRect R = DIS.rcItem;
      FCanvas.Handle = DIS.hDC;
      try
      {
        TColor Light = (TColor)(-16777196), Dark = (TColor)(-16777200); // clBtnHighlight, clBtnShadow
        ExtCtrls.Frame3D(FCanvas, ref R, Down ? Dark : Light, Down ? Light : Dark, 1);
        FCanvas.Brush.Color = (TColor)(-16777201); // clBtnFace
        FCanvas.FillRect(R);
        FCanvas.Font.Assign(Font);
        TRect T = TRect.Create(0, 0, 0, 0);
        Windows.DrawText(FCanvas.Handle, Caption, -1, ref T, 0x420); // DT_CALCRECT | DT_SINGLELINE
        int GW = FGlyph.Empty ? 0 : FGlyph.Width, GH = FGlyph.Empty ? 0 : FGlyph.Height;
        int Gap = GW > 0 && T.Right > 0 ? FSpacing : 0;
        int X = R.Left + (R.Right - R.Left - GW - Gap - T.Right) / 2 + (Down ? 1 : 0), Y = R.Top + (Down ? 1 : 0);
        if (GW > 0) FCanvas.Draw(X, Y + (R.Bottom - R.Top - GH) / 2, FGlyph);
        T = TRect.Create(X + GW + Gap, Y, R.Right, R.Bottom + (Down ? 1 : 0));
        FCanvas.Brush.Style = TBrushStyle.bsClear;
        Windows.DrawText(FCanvas.Handle, Caption, -1, ref T, 0x24); // DT_VCENTER | DT_SINGLELINE
      }
      finally { FCanvas.Handle = 0; }
    }

    [Browsable(true)]
    public TBitmap Glyph { get { return FGlyph; } set { FGlyph.Assign(value); } }

    /// <summary>
    /// A stock kind brings its modal result and its glyph; the glyphs ship as resources of the
    /// Buttons unit, and without them the button keeps the glyph it has.
    /// </summary>
    [Browsable(true), DefaultValue(TBitBtnKind.bkCustom)]
    public TBitBtnKind Kind
    {
      get { return FKind; }
      set
      {
        if (FKind == value) return;
        FKind = value;
        if (value != TBitBtnKind.bkCustom)
        {
          ModalResult = Buttons.BitBtnModalResults[(int)value];
          try { FGlyph.Assign(Buttons.GetBitBtnGlyph(value)); }
          catch (global::System.Resources.MissingManifestResourceException) { }
        }
        Invalidate();
      }
    }
  }

  /// <summary>The cache of the glyph lists that bit buttons and speed buttons share.</summary>
  [TUnitName("Elrevia.Vcl.Buttons")]
  public class TGlyphCache
  {
  }
}
