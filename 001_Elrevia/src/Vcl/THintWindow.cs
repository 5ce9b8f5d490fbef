using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// The popup that shows a hint: a bordered top-level window in the hint colour that draws its
  /// Caption. The application keeps one, made through Forms.HintWindowClass; it is shown by
  /// ActivateHintData and hidden, not destroyed, between hints.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class THintWindow : TCustomControl
  {
    [CLSCompliant(false), ComVisible(false)]
    public class HintWindowMetaclass : TWinControl.TWinControlClass
    {
      public HintWindowMetaclass() { FInstanceTypeHandle = typeof(THintWindow).TypeHandle; FClassParent = TWinControl.TWinControlClass.ClassInstance; }
      public virtual object CreateInstance(Component AOwner) { return Create(AOwner); }
      public override object Create(Component AOwner) { return new THintWindow(AOwner); }
    }

    /// <summary>The other name of HintWindowMetaclass; Instance is the one instance.</summary>
    [CLSCompliant(false), ComVisible(false)]
    public class THintWindowClass : HintWindowMetaclass
    {
      public static THintWindow.THintWindowClass Instance;
      static THintWindowClass()
      {
        Instance = new THintWindow.THintWindowClass();
        RuntimeHelpers.RunClassConstructor(typeof(THintWindow).TypeHandle);
      }
    }

    static THintWindow() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); }

    public THintWindow(Component AOwner) : base(AOwner)
    {
      Color = (TColor)(-16777192); // clInfoBk
    }

    /// <summary>A bordered popup that stays off the task bar.</summary>
    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      Params.Style = 0x80800000u; // WS_POPUP | WS_BORDER
      Params.ExStyle |= 0x80u; // WS_EX_TOOLWINDOW
    }

    /// <summary>The text, wrapped at the window's width, inside a two-pixel margin.</summary>
    protected internal override void Paint()
    {
      TRect R = ClientRect;
      Canvas.Brush.Color = Color;
      Canvas.FillRect(R);
      R.Left += 2;
      R.Top += 2;
      Windows.SetBkMode(Canvas.Handle, 1); // TRANSPARENT
      Windows.DrawText(Canvas.Handle, Caption, -1, ref R, 16u | 2048u); // DT_WORDBREAK | DT_NOPREFIX
    }

    /// <summary>
    /// The window rectangle a hint needs at (0,0): the text wrapped at MaxWidth, plus the margin
    /// Paint leaves and the border.
    /// </summary>
    public virtual TRect CalcHintRect(int MaxWidth, [In] string AHint, object AData)
    {
      TRect Result = TRect.Create(0, 0, MaxWidth, 0);
      Windows.DrawText(Canvas.Handle, AHint, -1, ref Result, 1024u | 16u | 2048u); // DT_CALCRECT | DT_WORDBREAK | DT_NOPREFIX
      Result.Right += 6;
      Result.Bottom += 2;
      return Result;
    }

    /// <summary>
    /// Shows AHint at Rect (screen coordinates) on top of all windows, without taking the focus.
    /// </summary>
    public virtual void ActivateHintData(TRect Rect, [In] string AHint, object AData)
    {
      Caption = AHint;
      SetBounds(Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top);
      Windows.SetWindowPos(Handle, uint.MaxValue, Rect.Left, Rect.Top, Width, Height, 80u); // HWND_TOPMOST, SWP_SHOWWINDOW | SWP_NOACTIVATE
      Invalidate();
    }

    /// <summary>
    /// True for what ends a hint: a key, a mouse button (in or outside a client area), an
    /// activation change and a cancelled mode.
    /// </summary>
    public virtual bool IsHintMsg(ref tagMSG Msg)
    {
      uint M = Msg.message;
      return (M >= 256u && M <= 264u) || (M >= 513u && M <= 522u) || (M >= 161u && M <= 169u) || M == 6u || M == 28u || M == 31u;
    }
  }
}
