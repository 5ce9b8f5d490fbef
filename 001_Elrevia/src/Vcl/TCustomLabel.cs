/*
 * Draws a caption on its parent's canvas through DrawText, since the label has no window. Paint
 * fills the background when opaque; when Layout is not tlTop it first calls DoDrawText with
 * DT_CALCRECT to measure the text, then calls it again to draw. AdjustBounds measures the same way
 * on a screen DC and resizes the label, and it runs after loading and after AutoSize, caption,
 * font, WordWrap or ShowAccelChar changes. It returns at once while the component is loading or
 * AutoSize is off. TLabel only makes the protected properties public and browsable.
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
  /// A caption without a window of its own, drawn on its parent's canvas. With AutoSize (the
  /// default) the bounds follow the text: a new caption, font or word wrap measures it again.
  /// </summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TCustomLabel : TGraphicControl
  {
    /// <summary>
    /// Vertical placement used by Paint; any value but tlTop needs a measuring pass.
    /// </summary>
    internal TTextLayout FLayout;
    internal bool FWordWrap;
    internal bool FShowAccelChar;
    /// <summary>
    /// True after any write to Transparent, even one that keeps the same value; stored_Transparent
    /// returns it.
    /// </summary>
    internal bool FTransparentSet;

    [CLSCompliant(false), ComVisible(false)]
    public class TCustomLabelClass : TGraphicControl.GraphicControlFactory
    {
      public static new TCustomLabel.TCustomLabelClass Instance;
      public TCustomLabelClass() { FInstanceTypeHandle = typeof(TCustomLabel).TypeHandle; FClassParent = TGraphicControl.GraphicControlFactory.Instance; }
      static TCustomLabelClass()
      {
        Instance = new TCustomLabel.TCustomLabelClass();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomLabel).TypeHandle);
      }
      public override object Create(Component AOwner) { return new TCustomLabel(AOwner); }
    }

    static TCustomLabel() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); }

    public TCustomLabel(Component AOwner) : base(AOwner)
    {
      // Starts opaque: Transparent is simply the absence of csOpaque.
      ControlStyle = ControlStyle | TControlStyle.csOpaque | TControlStyle.csReplicatable;
      Width = 65;
      Height = 17;
      // Set on the field, not through SetAutoSize, so no measuring happens during construction.
      FAutoSize = true;
      FShowAccelChar = true;
    }

    /// <summary>
    /// Draws the caption in Rect with the DrawText flags; an empty caption (or a lone accelerator
    /// mark) still measures one blank so an auto-sized label keeps a line's height.
    /// </summary>
    protected internal virtual void DoDrawText(ref TRect Rect, int Flags)
    {
      string Text = Caption;
      // Only in measuring mode: "" becomes " ", and with ShowAccelChar on "&" becomes "& ". Either
      // way the measured rectangle keeps one line of height instead of collapsing to zero.
      if ((Flags & 0x400) != 0 && (Text == "" || FShowAccelChar && Text == "&")) Text = Text + " "; // DT_CALCRECT
      if (!FShowAccelChar) Flags |= 0x800; // DT_NOPREFIX
      // The font is copied on each call because the canvas may hold the screen DC that
      // AdjustBounds lends it.
      Canvas.Font.Assign(Font);
      // Length -1 makes DrawText take the whole string. With DT_CALCRECT it draws nothing and
      // writes the needed size back into Rect.
      Windows.DrawText(Canvas.Handle, Text, -1, ref Rect, (uint)Flags);
    }

    /// <summary>
    /// Tabs are always expanded; lines break only with WordWrap on.
    /// </summary>
    private int DrawFlags() { return 0x40 | (FWordWrap ? 0x10 : 0); } // DT_EXPANDTABS, DT_WORDBREAK

    /// <summary>Fills the background unless transparent, then draws the text at the layout's height.</summary>
    protected internal override void Paint()
    {
      TRect Rect = TRect.Create(0, 0, Width, Height);
      if (!Transparent)
      {
        Canvas.Brush.Color = Color;
        Canvas.Brush.Style = TBrushStyle.bsSolid;
        Canvas.FillRect(Rect);
      }
      // The text is drawn with a clear brush so it does not paint over the background just filled,
      // or the parent's when transparent.
      Canvas.Brush.Style = TBrushStyle.bsClear;
      if (FLayout != TTextLayout.tlTop)
      {
        TRect CalcRect = Rect;
        // Measuring works on a copy, so Rect keeps the full client size for the final draw.
        DoDrawText(ref CalcRect, DrawFlags() | 0x400);
        // Example: Height 17 and measured bottom 12 give Offset 5, so tlBottom moves the text down
        // 5 and a centred layout moves it 2 (integer halving).
        int Offset = Height - CalcRect.Bottom;
        Rect.Top += FLayout == TTextLayout.tlBottom ? Offset : Offset / 2;
        Rect.Bottom += FLayout == TTextLayout.tlBottom ? Offset : Offset / 2;
      }
      DoDrawText(ref Rect, DrawFlags());
    }

    /// <summary>With AutoSize, measures the caption on a screen DC and takes its size.</summary>
    protected internal virtual void AdjustBounds()
    {
      // Loaded calls this again once loading ends, so sizes set while loading are corrected then.
      if ((ComponentState & TComponentState.csLoading) != 0 || !AutoSize) return;
      TRect Rect = TRect.Create(0, 0, Width, Height);
      // A screen DC stands in for the label's canvas; the finally block detaches it and releases
      // it even if measuring throws.
      uint DC = Windows.GetDC(0);
      Canvas.Handle = DC;
      try { DoDrawText(ref Rect, DrawFlags() | 0x400); }
      finally
      {
        Canvas.Handle = 0;
        Windows.ReleaseDC(0, DC);
      }
      // Measuring starts at origin 0,0, so Right and Bottom are the new width and height: text
      // measured at 40 by 13 gives SetBounds(Left, Top, 40, 13). With WordWrap the lines break at
      // the current Width.
      SetBounds(Left, Top, Rect.Right, Rect.Bottom);
    }

    protected internal override void SetAutoSize(bool Value)
    {
      base.SetAutoSize(Value);
      AdjustBounds();
    }

    protected internal override void Loaded()
    {
      base.Loaded();
      AdjustBounds();
    }

    [MessageMethod(45074)]
    public override void CMTextChanged(ref TMessage Message)
    {
      // The old text area is repainted, then the bounds follow the new caption.
      Invalidate();
      AdjustBounds();
    }

    [MessageMethod(45070)]
    public override void CMFontChanged(ref TMessage Message)
    {
      // The base handler runs first, so measuring sees the new font.
      base.CMFontChanged(ref Message);
      AdjustBounds();
    }

    protected internal TTextLayout Layout { get { return FLayout; } set { if (FLayout != value) { FLayout = value; Invalidate(); } } }
    protected internal bool WordWrap { get { return FWordWrap; } set { if (FWordWrap != value) { FWordWrap = value; AdjustBounds(); Invalidate(); } } }
    protected internal bool ShowAccelChar { get { return FShowAccelChar; } set { if (FShowAccelChar != value) { FShowAccelChar = value; AdjustBounds(); Invalidate(); } } }

    /// <summary>A transparent label leaves the background to its parent (csOpaque is off).</summary>
    protected internal bool Transparent
    {
      get { return (ControlStyle & TControlStyle.csOpaque) == 0; }
      set
      {
        FTransparentSet = true;
        // The style bit and the repaint change only on a real change, but FTransparentSet was
        // already set above.
        if (Transparent != value)
        {
          ControlStyle = value ? ControlStyle & ~TControlStyle.csOpaque : ControlStyle | TControlStyle.csOpaque;
          Invalidate();
        }
      }
    }

    /// <summary>
    /// Transparent is stored only after it has been written at least once.
    /// </summary>
    protected internal bool stored_Transparent() { return FTransparentSet; }
  }

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TLabel : TCustomLabel
  {
    /// <summary>
    /// TLabel makes the protected properties public and browsable and adds nothing else.
    /// </summary>
    static TLabel() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); }
    public TLabel(Component AOwner) : base(AOwner) { }

    [Browsable(true), DefaultValue((short)0)]
    public new TTextLayout Layout { get { return base.Layout; } set { base.Layout = value; } }
    [Browsable(true), DefaultValue((short)0)]
    public new bool WordWrap { get { return base.WordWrap; } set { base.WordWrap = value; } }
    [Browsable(true), DefaultValue((short)-1)]
    public new bool ShowAccelChar { get { return base.ShowAccelChar; } set { base.ShowAccelChar = value; } }
    [Browsable(true)]
    public new bool Transparent { get { return base.Transparent; } set { base.Transparent = value; } }
  }
}
