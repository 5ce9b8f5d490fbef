/*
 * Provides the base window shown while panning with the wheel button, and a class reference whose
 * overridable factory method creates it. A descendant that actually pans overrides both the
 * factory and GetIsPanning.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>
  /// The window the mouse shows while panning with the wheel button. This base never pans;
  /// TMouse creates the class set in Mouse.PanningWindowClass.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TCustomPanningWindow : TCustomControl
  {
    [CLSCompliant(false), ComVisible(false)]
    public class PanningWindowClassRef : TWinControl.TWinControlClass
    {
      public static new TCustomPanningWindow.PanningWindowClassRef Instance;
      public PanningWindowClassRef() { FInstanceTypeHandle = typeof(TCustomPanningWindow).TypeHandle; FClassParent = TWinControl.TWinControlClass.ClassInstance; }
      /// <summary>
      /// Instance is created first, then the window's class constructor runs, which in turn runs
      /// the Controls unit's, so that unit is initialised before the reference is used.
      /// </summary>
      static PanningWindowClassRef()
      {
        Instance = new TCustomPanningWindow.PanningWindowClassRef();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomPanningWindow).TypeHandle);
      }
      public virtual object CreatePanningWindow(Component AOwner) { return new TCustomPanningWindow(AOwner); }
    }

    static TCustomPanningWindow() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); }
    public TCustomPanningWindow(Component AOwner) : base(AOwner) { }

    /// <summary>
    /// The base always reports that no pan is in progress.
    /// </summary>
    protected internal virtual bool GetIsPanning() { return false; }
  }
}
