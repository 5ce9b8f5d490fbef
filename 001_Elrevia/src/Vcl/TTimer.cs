/*
 * Fires OnTimer from a system timer with id 1 bound to a hidden window allocated in the
 * constructor; WM_TIMER reaches WndProc, which calls Timer. Each change to Enabled, Interval or
 * the handler goes through UpdateTimer, which kills the timer and starts it again only when all
 * three allow it. Dispose, once, turns the timer off and then releases the window.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Raises OnTimer every Interval milliseconds while Enabled. The system timer runs on a hidden
  /// window of its own and exists only while the timer is enabled, has an interval and a handler.
  /// </summary>
  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TTimer : Component, IDisposable
  {
    internal uint FInterval;
    internal uint FWindowHandle;
    internal TNotifyEvent FOnTimer;
    internal bool FEnabled;
    protected internal bool Disposed_;

    static TTimer() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle); }

    public TTimer(Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
      FEnabled = true;
      FInterval = 1000;
      // No timer starts here because FOnTimer is still null.
      FWindowHandle = WinUtils.AllocateHWnd(WndProc);
    }

    public virtual new void Dispose()
    {
      if (!Disposed_)
      {
        // Clearing FEnabled first makes UpdateTimer kill the timer without restarting it, before
        // its window is released.
        FEnabled = false;
        UpdateTimer();
        WinUtils.DeallocateHWnd(FWindowHandle);
        base.Dispose();
        Disposed_ = true;
      }
    }

    public void Free() { TObjectHelper.Free(this); }

    internal void WndProc(ref TMessage Msg)
    {
      // Any WM_TIMER calls Timer whatever its timer id; every other message goes to the default
      // window procedure.
      if (Msg.Msg == 0x113) Timer(); // WM_TIMER
      else Msg.Result = Windows.DefWindowProc(FWindowHandle, (uint)Msg.Msg, Msg.WParam, Msg.LParam);
    }

    internal void UpdateTimer()
    {
      // Killing before each start makes a new Interval count from this call.
      Windows.KillTimer(FWindowHandle, 1);
      // An interval of 0 counts as off; SetTimer returning 0 means no timer was created, raised as
      // EOutOfResources.
      if (FInterval != 0 && FEnabled && FOnTimer != null)
        if (Windows.SetTimer(FWindowHandle, 1, FInterval, null) == 0)
          throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), Consts.SNoTimers));
    }

    protected internal virtual void Timer()
    {
      if (FOnTimer != null) FOnTimer(this);
    }

    [Browsable(true), DefaultValue(true)]
    public bool Enabled { get { return FEnabled; } set { if (value != FEnabled) { FEnabled = value; UpdateTimer(); } } }

    [Browsable(true), DefaultValue(1000)]
    public uint Interval { get { return FInterval; } set { if (value != FInterval) { FInterval = value; UpdateTimer(); } } }

    [SpecialName] public TNotifyEvent get_OnTimer() { return FOnTimer; }
    [SpecialName] public void set_OnTimer(TNotifyEvent Value) { FOnTimer = Value; UpdateTimer(); }
    /// <summary>
    /// Holds one handler only: adding replaces the current one, and removing clears it only when
    /// the same delegate is given.
    /// </summary>
    public event TNotifyEvent OnTimer { add { set_OnTimer(value); } remove { if (ReferenceEquals(FOnTimer, value)) set_OnTimer(null); } }
  }
}
