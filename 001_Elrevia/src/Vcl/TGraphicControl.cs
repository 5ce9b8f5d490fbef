using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TGraphicControl : TControl
  {
    internal TCanvas FCanvas;

    #region Private to Elrevia.Vcl.TGraphicControl methods
    internal TCanvas GetCanvas()
    {
      TCanvas b = FCanvas;
      return b;
    }

    [MessageMethod(15)]
    public virtual void WMPaint(ref TWMPaint Message)
    {
      // A zero DC means there is nothing to draw into, so Paint is skipped entirely.
      if (Message.DC != 0)
      {
        // The lock is held across the handle swap and Paint. The nested finally blocks reset the
        // handle to 0 first and then unlock, even when Paint throws, so the canvas never keeps the
        // message's DC afterwards.
        Canvas.Lock();
        try
        {
          Canvas.Handle = Message.DC;
          try
          {
            Paint();
          }
          finally
          {
            Canvas.Handle = 0;
          }
        }
        finally
        {
          Canvas.Unlock();
        }
      }
    }
    #endregion
    #region Protected and internal methods in Elrevia.Vcl.TGraphicControl
    /// <summary>
    /// Empty by default. Subclasses override it to draw on Canvas, which WMPaint binds to the
    /// message's DC only for the duration of this call.
    /// </summary>
    protected internal virtual void Paint()
    {
    }
    #endregion
    #region All other methods in TGraphicControl
    protected internal TCanvas Canvas
    {
      get
      {
        TCanvas b = GetCanvas();
        return b;
      }
    }

    public TGraphicControl(System.ComponentModel.Component AOwner)
      : base(AOwner)
    {
      // The canvas is linked back to this control. It lives as long as the control and is freed in
      // Dispose.
      FCanvas = new TControlCanvas();
      ((FCanvas as TControlCanvas) as TControlCanvas).Control = this;
    }

    public override void Dispose()
    {
      // The Disposed_ flag makes repeated Dispose calls do nothing.
      if (Disposed_ == false)
      {
        // If this control holds the capture, the capture control is cleared so it no longer refers
        // to a disposed object.
        if (System.Object.Equals(Elrevia.Vcl.Units.Controls.CaptureControl, this))
        {
          Elrevia.Vcl.Units.Controls.SetCaptureControl(null);
        }
        FCanvas.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    static TGraphicControl()
    {
      // Runs the Controls unit's static initializer before this class is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class GraphicControlFactory : TControl.ControlMetaclass
    {
      #region All other methods in TGraphicControl.GraphicControlFactory
      public GraphicControlFactory()
      {
        FInstanceTypeHandle = typeof(TGraphicControl).TypeHandle;
        // Records TGraphicControl as the type this factory builds, with the TControl class
        // reference as its parent.
        FClassParent = TControl.ControlMetaclass.ControlClassRef;
      }
      #endregion
      #region Overridden methods in TGraphicControl.GraphicControlFactory
      public override object Create(System.ComponentModel.Component AOwner)
      {
        object b = new TGraphicControl(AOwner);
        return b;
      }
      #endregion
      #region Static fields and constants in TGraphicControl.GraphicControlFactory
      public static TGraphicControl.GraphicControlFactory Instance;
      #endregion
      #region Static constructor (class initializer) in TGraphicControl.GraphicControlFactory
      static GraphicControlFactory()
      {
        Instance = new TGraphicControl.GraphicControlFactory();
        // Instance is set before TGraphicControl's own static initializer is run.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGraphicControl).TypeHandle);
      }
      #endregion
    }
    #endregion
  }
}
