using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// A windowed control whose children can lie beyond its client area; the two scroll bars move
  /// them. With AutoScroll the bars' ranges follow the children whenever they are realigned.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Forms")]
  public class TScrollingWinControl : TWinControl
  {
    internal TControlScrollBar FHorzScrollBar;
    internal TControlScrollBar FVertScrollBar;
    internal bool FAutoScroll;
    internal int FUpdatingScrollBars;

    [CLSCompliant(false), ComVisible(false)]
    public class TScrollingWinControlClass : TWinControl.TWinControlClass
    {
      public static TScrollingWinControl.TScrollingWinControlClass Instance;
      public TScrollingWinControlClass() { FInstanceTypeHandle = typeof(TScrollingWinControl).TypeHandle; FClassParent = TWinControl.TWinControlClass.ClassInstance; }
      static TScrollingWinControlClass()
      {
        Instance = new TScrollingWinControl.TScrollingWinControlClass();
        RuntimeHelpers.RunClassConstructor(typeof(TScrollingWinControl).TypeHandle);
      }
      public override object Create(Component AOwner) { return new TScrollingWinControl(AOwner); }
    }

    static TScrollingWinControl() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle); }

    public TScrollingWinControl(Component AOwner) : base(AOwner)
    {
      FHorzScrollBar = new TControlScrollBar(this, TScrollBarKind.sbHorizontal);
      FVertScrollBar = new TControlScrollBar(this, TScrollBarKind.sbVertical);
      FAutoScroll = true;
    }

    public override void Dispose()
    {
      if (!Disposed_)
      {
        base.Dispose();
        FHorzScrollBar.Free();
        FVertScrollBar.Free();
      }
    }

    public bool AutoScroll
    {
      get { return FAutoScroll; }
      set
      {
        if (FAutoScroll != value)
        {
          FAutoScroll = value;
          if (value) CalcAutoRange();
          else { FHorzScrollBar.Range = 0; FVertScrollBar.Range = 0; }
        }
      }
    }

    public bool stored_AutoScroll() { return !FAutoScroll; }

    /// <summary>The ranges follow the children only while this answers true.</summary>
    protected internal virtual bool AutoScrollEnabled() { return true; }

    internal void CalcAutoRange()
    {
      if (FHorzScrollBar == null || (ComponentState & TComponentState.csLoading) != 0) return;
      FHorzScrollBar.CalcAutoRange();
      FVertScrollBar.CalcAutoRange();
    }

    protected internal override void AlignControls(TControl AControl, ref TRect ARect)
    {
      base.AlignControls(AControl, ref ARect);
      CalcAutoRange();
    }

    /// <summary>
    /// Brings both bars to the window. Each bar's size depends on whether the other is shown, so
    /// the pass is repeated once the vertical bar has settled; nested calls are ignored.
    /// </summary>
    public void UpdateScrollBars()
    {
      if (!HandleAllocated() || FUpdatingScrollBars != 0) return;
      FUpdatingScrollBars++;
      try
      {
        FVertScrollBar.Update(false, true);
        FHorzScrollBar.Update(false, true);
        FVertScrollBar.Update(false, FHorzScrollBar.IsScrollBarVisible());
      }
      finally { FUpdatingScrollBars--; }
    }

    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      FHorzScrollBar.FUpdateNeeded = true;
      FVertScrollBar.FUpdateNeeded = true;
      UpdateScrollBars();
    }

    /// <summary>Moves every child by DeltaX, DeltaY and scrolls the window's picture with them.</summary>
    public void ScrollBy(int DeltaX, int DeltaY)
    {
      DisableAlign();
      try
      {
        if (HandleAllocated()) Windows.ScrollWindow(Handle, DeltaX, DeltaY, IntPtr.Zero, IntPtr.Zero);
        for (int I = 0; I < ControlCount; I++)
        {
          TControl C = get_Controls(I);
          C.FLeft += DeltaX;
          C.FTop += DeltaY;
          C.BoundsChanged();
        }
      }
      finally
      {
        // The children moved on purpose: no realignment may put them back.
        FAlignLevel--;
        FControlState &= ~TControlState.csAlignmentNeeded;
      }
      Invalidate();
    }

    [MessageMethod(276)]
    public virtual void WMHScroll(ref TWMScroll Message)
    {
      if (Messages.UnwrapMessage(Message).LParam == 0 && FHorzScrollBar.Visible) FHorzScrollBar.ScrollMessage(ref Message);
      else { object M = Message; DefaultHandler(ref M); }
    }

    [MessageMethod(277)]
    public virtual void WMVScroll(ref TWMScroll Message)
    {
      if (Messages.UnwrapMessage(Message).LParam == 0 && FVertScrollBar.Visible) FVertScrollBar.ScrollMessage(ref Message);
      else { object M = Message; DefaultHandler(ref M); }
    }

    /// <summary>Set while a descendant takes its window down only to build it again.</summary>
    protected internal void UpdateRecreatingFlag(bool Recreating)
    {
      if (Recreating) FControlState |= TControlState.csRecreating;
      else FControlState &= ~TControlState.csRecreating;
    }
  }
}
