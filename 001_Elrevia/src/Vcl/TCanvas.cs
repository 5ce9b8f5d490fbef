/*
 * Most drawing members follow one sequence: raise Changing, call RequiredState with the flags the
 * GDI call needs, make the GDI call on FHandle, then raise Changed. State is a bitset of what is
 * currently set up in the DC. The change events of the font, pen and brush clear their bits, and
 * RequiredState sets bits again by selecting objects. SetHandle swaps the DC and carries the
 * current drawing position over to the new one. Each canvas is in Graphics.CanvasList from
 * construction until Dispose, and its font, pen and brush get FLock as their OwnerLock.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// A drawing surface over a device context. The font, pen and brush are selected into the DC
  /// only when a drawing call needs them (RequiredState), and deselected again when they change,
  /// so the DC never holds a stale GDI object.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TCanvas : MarshalByRefObject, IDisposable
  {
    /// <summary>
    /// Class reference for TCanvas. The static constructor makes Instance once and also runs
    /// TCanvas's own class constructor, so the Graphics unit is initialised before CreateInstance
    /// builds a canvas.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class TCanvasClass : ClassReference
    {
      public static TCanvasClass Instance;

      public TCanvasClass()
      {
        FInstanceTypeHandle = typeof(TCanvas).TypeHandle;
      }

      static TCanvasClass()
      {
        Instance = new TCanvasClass();
        RuntimeHelpers.RunClassConstructor(typeof(TCanvas).TypeHandle);
      }

      public virtual object CreateInstance()
      {
        return new TCanvas();
      }
    }

    /// <summary>
    /// Every flag RequiredState can set. The Handle getter demands all of them, so a caller taking
    /// the raw DC gets it with font, pen and brush already selected.
    /// </summary>
    internal const TCanvasState csAllValid = TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csPenValid | TCanvasState.csBrushValid;
    // R2_ mix modes in TPenMode order.
    internal static readonly int[] PenModes = { 1, 16, 11, 6, 13, 4, 14, 5, 12, 3, 15, 2, 9, 8, 7, 10 };

    /// <summary>
    /// The device context, 0 while the canvas has none; only SetHandle assigns it.
    /// </summary>
    internal uint FHandle;
    /// <summary>
    /// Starts at 0, so the first drawing call selects everything it needs.
    /// </summary>
    internal TCanvasState State;
    internal TFont FFont;
    internal TPen FPen;
    internal TBrush FBrush;
    /// <summary>
    /// Current drawing position, saved from the old DC by SetHandle and moved into the next one.
    /// </summary>
    internal TPoint FPenPos;
    internal int FCopyMode;
    /// <summary>
    /// Passed unchanged as the options argument of ExtTextOut in TextOut.
    /// </summary>
    internal int FTextFlags;
    internal TNotifyEvent FOnChange;
    internal TNotifyEvent FOnChanging;
    internal object FLock;
    /// <summary>
    /// Lock and a successful TryLock add one, and Unlock takes one off.
    /// </summary>
    internal int FLockCount;
    protected internal bool Disposed_;

    /// <summary>
    /// Each of the font, pen and brush is hooked to its own change handler, which deselects it, and
    /// shares FLock as its OwnerLock.
    /// </summary>
    public TCanvas()
    {
      FLock = new object();
      FFont = new TFont();
      FFont.set_OnChange(FontChanged);
      FFont.OwnerLock = FLock;
      FPen = new TPen();
      FPen.set_OnChange(PenChanged);
      FPen.OwnerLock = FLock;
      FBrush = new TBrush();
      FBrush.set_OnChange(BrushChanged);
      FBrush.OwnerLock = FLock;
      FCopyMode = 0xCC0020;
      State = 0;
      Elrevia.Vcl.Units.Graphics.CanvasList.Add(this);
    }

    /// <summary>
    /// Disposed_ makes a second call do nothing. SetHandle(0) runs before the font, pen and brush
    /// are freed, so their GDI objects are deselected from the DC first and the pen position is
    /// saved.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        Elrevia.Vcl.Units.Graphics.CanvasList.Remove(this);
        SetHandle(0);
        FFont.Free();
        FPen.Free();
        FBrush.Free();
        Disposed_ = true;
      }
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    /// <summary>
    /// Does nothing here; an override can supply a DC through SetHandle. If FHandle is still 0
    /// afterwards, RequiredState throws EInvalidOperation.
    /// </summary>
    protected internal virtual void CreateHandle()
    {
    }

    protected internal virtual void Changing()
    {
      if (FOnChanging != null) FOnChanging(this);
    }

    protected internal virtual void Changed()
    {
      if (FOnChange != null) FOnChange(this);
    }

    /// <summary>
    /// Called through the font's OnChange. If the font was selected, the stock font takes its place
    /// and the bit is cleared, so the next text call selects the new font handle. If it was not
    /// selected, there is nothing to undo. PenChanged and BrushChanged do the same for their
    /// objects.
    /// </summary>
    internal void FontChanged(object AFont)
    {
      if ((State & TCanvasState.csFontValid) != 0)
      {
        State &= ~TCanvasState.csFontValid;
        Windows.SelectObject(FHandle, Elrevia.Vcl.Units.Graphics.StockFont);
      }
    }

    internal void PenChanged(object APen)
    {
      if ((State & TCanvasState.csPenValid) != 0)
      {
        State &= ~TCanvasState.csPenValid;
        Windows.SelectObject(FHandle, Elrevia.Vcl.Units.Graphics.StockPen);
      }
    }

    internal void BrushChanged(object ABrush)
    {
      if ((State & TCanvasState.csBrushValid) != 0)
      {
        State &= ~TCanvasState.csBrushValid;
        Windows.SelectObject(FHandle, Elrevia.Vcl.Units.Graphics.StockBrush);
      }
    }

    /// <summary>
    /// Puts the stock objects back into the DC, so the canvas's own font, pen and brush can be
    /// deleted or changed while the DC lives on.
    /// </summary>
    public void DeselectHandles()
    {
      // Acts only when there is a DC and at least one object is selected; all three stock objects
      // go back even if only one bit was set.
      if (FHandle != 0 && (State & (TCanvasState.csPenValid | TCanvasState.csBrushValid | TCanvasState.csFontValid)) != 0)
      {
        Windows.SelectObject(FHandle, Elrevia.Vcl.Units.Graphics.StockPen);
        Windows.SelectObject(FHandle, Elrevia.Vcl.Units.Graphics.StockBrush);
        Windows.SelectObject(FHandle, Elrevia.Vcl.Units.Graphics.StockFont);
        State &= ~(TCanvasState.csPenValid | TCanvasState.csBrushValid | TCanvasState.csFontValid);
      }
    }

    public void RequiredState(TCanvasState ReqState)
    {
      // Only the missing pieces are set up. Example: with State = csHandleValid|csFontValid and
      // ReqState = csHandleValid|csBrushValid, NeededState is csBrushValid, so only the brush is
      // selected.
      TCanvasState NeededState = ReqState & ~State;
      if (NeededState == 0) return;
      // The DC is handled first because every later step selects into FHandle.
      if ((NeededState & TCanvasState.csHandleValid) != 0)
      {
        CreateHandle();
        if (FHandle == 0) throw new EInvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), Consts.SNoCanvasHandle));
      }
      if ((NeededState & TCanvasState.csFontValid) != 0)
      {
        Windows.SelectObject(FHandle, FFont.Handle);
        // Text colour is set together with the font, so text drawn after a font change uses the
        // new colour.
        Windows.SetTextColor(FHandle, (uint) Elrevia.Vcl.Units.Graphics.ColorToRGB(FFont.Color));
      }
      if ((NeededState & TCanvasState.csPenValid) != 0)
      {
        Windows.SelectObject(FHandle, FPen.Handle);
        // The pen's Mode indexes PenModes to pick the mix mode passed to SetROP2.
        Windows.SetROP2(FHandle, PenModes[(int) FPen.Mode]);
      }
      if ((NeededState & TCanvasState.csBrushValid) != 0)
      {
        // UnrealizeObject resets the brush origin before the brush is selected.
        Windows.UnrealizeObject(FBrush.Handle);
        Windows.SelectObject(FHandle, FBrush.Handle);
        // Hatched and clear brushes leave the background alone; a solid brush paints it.
        if (FBrush.Style == TBrushStyle.bsSolid)
        {
          Windows.SetBkColor(FHandle, (uint) Elrevia.Vcl.Units.Graphics.ColorToRGB(FBrush.Color));
          Windows.SetBkMode(FHandle, 2);
        }
        else
        {
          // For a non-solid brush, the background colour becomes the bitwise complement of the
          // brush colour.
          Windows.SetBkColor(FHandle, ~(uint) Elrevia.Vcl.Units.Graphics.ColorToRGB(FBrush.Color));
          Windows.SetBkMode(FHandle, 1);
        }
      }
      // Bits are set only after all selections are done; an exception from the handle step leaves
      // State unchanged.
      State |= NeededState;
    }

    internal void SetHandle(uint Value)
    {
      // Setting the same DC again does nothing. The old DC is first emptied of the canvas's
      // objects, and its position is saved into FPenPos. The new DC gets that position, so a
      // MoveTo on one DC carries over to the next. Font, pen and brush stay unselected until a
      // drawing call needs them.
      if (FHandle != Value)
      {
        if (FHandle != 0)
        {
          DeselectHandles();
          Windows.GetCurrentPositionEx(FHandle, out FPenPos);
          FHandle = 0;
          State &= ~TCanvasState.csHandleValid;
        }
        if (Value != 0)
        {
          State |= TCanvasState.csHandleValid;
          FHandle = Value;
          Windows.MoveToEx(Value, FPenPos.X, FPenPos.Y, IntPtr.Zero);
        }
      }
    }

    public void Lock()
    {
      // Monitor is reentrant, so one thread may call Lock several times; each Lock needs a
      // matching Unlock.
      Monitor.Enter(FLock);
      FLockCount++;
    }

    public bool TryLock()
    {
      // TryEnter returns at once, and the count grows only when the lock was taken.
      bool Result = Monitor.TryEnter(FLock);
      if (Result) FLockCount++;
      return Result;
    }

    public void Unlock()
    {
      FLockCount--;
      // Monitor.Exit throws SynchronizationLockException when the calling thread does not hold
      // FLock.
      Monitor.Exit(FLock);
    }

    public void FillRect([In] TRect Rect)
    {
      Changing();
      // The brush handle is passed to FillRect directly, but RequiredState still selects the brush
      // and sets the background colour and mode.
      RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
      // R is a copy because the GDI call takes the rectangle by ref.
      TRect R = Rect;
      Windows.FillRect(FHandle, ref R, FBrush.Handle);
      Changed();
    }

    /// <summary>
    /// A one-pixel border in the brush's colour around Rect.
    /// </summary>
    public void FrameRect([In] TRect Rect)
    {
      Changing();
      RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
      TRect R = Rect;
      Windows.FrameRect(FHandle, ref R, FBrush.Handle);
      Changed();
    }

    public void MoveTo(int X, int Y)
    {
      Changing();
      RequiredState(TCanvasState.csHandleValid);
      // Only a DC is needed; the position set here is where the next LineTo starts.
      Windows.MoveToEx(FHandle, X, Y, IntPtr.Zero);
      Changed();
    }

    public void LineTo(int X, int Y)
    {
      Changing();
      // The line runs from the current position, which then moves to X, Y.
      RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
      Windows.LineTo(FHandle, X, Y);
      Changed();
    }

    /// <summary>
    /// Draws with the font and the brush's background; the pen position moves past the text.
    /// </summary>
    public void TextOut(int X, int Y, [In] string Text)
    {
      Changing();
      RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csBrushValid);
      Windows.ExtTextOut(FHandle, X, Y, FTextFlags, IntPtr.Zero, Text, Text.Length, null);
      // TextWidth measures with the same DC and font. Example: X = 10 and a text 42 pixels wide
      // leave the position at 52, Y.
      Windows.MoveToEx(FHandle, X + TextWidth(Text), Y, IntPtr.Zero);
      Changed();
    }

    public TSize TextExtent([In] string Text)
    {
      TSize Result;
      // No Changing or Changed here, because measuring does not draw.
      RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid);
      Windows.GetTextExtentPoint32(FHandle, Text, Text.Length, out Result);
      return Result;
    }

    public int TextWidth([In] string Text)
    {
      return TextExtent(Text).cx;
    }

    public int TextHeight([In] string Text)
    {
      return TextExtent(Text).cy;
    }

    /// <summary>
    /// Draws the graphic at its own size with its top left corner at X, Y. Nothing happens for a
    /// null or empty graphic.
    /// </summary>
    public void Draw(int X, int Y, TGraphic Graphic)
    {
      // Example: X = 5, Y = 7 and a 32 by 16 graphic give Rect(5, 7, 37, 23).
      if (Graphic != null && !Graphic.Empty)
        StretchDraw(Elrevia.Vcl.Units.Types.Rect(X, Y, X + Graphic.Width, Y + Graphic.Height), Graphic);
    }

    public void StretchDraw([In] TRect Rect, TGraphic Graphic)
    {
      // A null graphic is skipped without raising Changing or Changed; Graphic.Draw does the
      // drawing onto this canvas.
      if (Graphic != null)
      {
        Changing();
        RequiredState(TCanvasState.csHandleValid);
        // A monochrome bitmap takes its colours from the DC's text and background colours.
        Windows.SetBkColor(FHandle, (uint) Elrevia.Vcl.Units.Graphics.ColorToRGB(FBrush.Color));
        Windows.SetTextColor(FHandle, (uint) Elrevia.Vcl.Units.Graphics.ColorToRGB(FFont.Color));
        Graphic.Draw(this, Rect);
        Changed();
      }
    }

    public void CopyRect([In] TRect Dest, TCanvas Canvas, [In] TRect Source)
    {
      Changing();
      RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csBrushValid);
      // The source canvas must have a DC too, or its RequiredState throws.
      Canvas.RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
      // Sizes are Right minus Left and Bottom minus Top. When they differ, StretchBlt scales, so
      // Dest 0,0,100,50 from Source 0,0,50,25 doubles the image. FCopyMode is the raster
      // operation.
      Windows.StretchBlt(FHandle, Dest.Left, Dest.Top, Dest.Right - Dest.Left, Dest.Bottom - Dest.Top, Canvas.FHandle, Source.Left, Source.Top, Source.Right - Source.Left, Source.Bottom - Source.Top, (uint) FCopyMode);
      Changed();
    }

    /// <summary>
    /// The pixels of the canvas, as in canvas[X, Y].
    /// </summary>
    public TColor this[int X, int Y]
    {
      get
      {
        RequiredState(TCanvasState.csHandleValid);
        // GetPixel's result is cast straight to TColor, while the setter converts through
        // ColorToRGB.
        return (TColor) Windows.GetPixel(FHandle, X, Y);
      }
      set
      {
        Changing();
        // The setter requires the pen as well as the DC.
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid);
        Windows.SetPixel(FHandle, X, Y, (uint) Elrevia.Vcl.Units.Graphics.ColorToRGB(value));
        Changed();
      }
    }

    [Browsable(false)]
    public TRect ClipRect
    {
      get
      {
        TRect Result;
        RequiredState(TCanvasState.csHandleValid);
        // GetClipBox fills in the smallest rectangle around the current clipping region.
        Windows.GetClipBox(FHandle, out Result);
        return Result;
      }
    }

    [HDC]
    [Browsable(false)]
    public uint Handle
    {
      [return: HDC]
      get
      {
        Changing();
        // Changing is raised because the caller may draw on the returned DC directly.
        RequiredState(csAllValid);
        return FHandle;
      }
      [param: HDC]
      set { SetHandle(value); }
    }

    public TFont Font
    {
      get { return FFont; }
      // Assign copies into the canvas's own font, which keeps the OnChange hook and OwnerLock set
      // in the constructor.
      set { FFont.Assign(value); }
    }

    public TPen Pen
    {
      // There is no setter; the pen is changed through its own properties.
      get { return FPen; }
    }

    public TBrush Brush
    {
      get { return FBrush; }
      set { FBrush.Assign(value); }
    }

    [Browsable(false)]
    public event TNotifyEvent OnChange
    {
      // Only one handler is held. Adding replaces it, and removing clears it only when given that
      // same delegate.
      add { FOnChange = value; }
      remove { if ((object) FOnChange == (object) value) FOnChange = null; }
    }

    [Browsable(false)]
    public event TNotifyEvent OnChanging
    {
      add { FOnChanging = value; }
      remove { if ((object) FOnChanging == (object) value) FOnChanging = null; }
    }

    static TCanvas()
    {
      // Runs the Graphics unit's class constructor before any canvas uses CanvasList or the stock
      // objects.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
    }
  }
}
