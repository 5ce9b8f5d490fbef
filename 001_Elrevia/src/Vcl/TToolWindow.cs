/*
 * Gives a windowed control an edge frame set by EdgeBorders, EdgeInner and EdgeOuter; changing any
 * of them asks the window to recompute its frame when a handle exists. The message handlers pass
 * each of their messages on to the default handling. Class-reference objects for TToolWindow and
 * for the floating dock form are each created once in a static constructor and can create
 * instances for an owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>A windowed control with an edge frame that tool bars build on.</summary>
  [TUnitName("Elrevia.Vcl.ToolWin")]
  public class TToolWindow : TWinControl
  {
    [CLSCompliant(false), ComVisible(false)]
    public class TToolWindowClass : TWinControl.TWinControlClass
    {
      /// <summary>
      /// The single class-reference object, set by the static constructor below.
      /// </summary>
      public static TToolWindow.TToolWindowClass Instance;
      /// <summary>
      /// FClassParent links this class object to the TWinControl one.
      /// </summary>
      public TToolWindowClass() { FInstanceTypeHandle = typeof(TToolWindow).TypeHandle; FClassParent = TWinControl.TWinControlClass.ClassInstance; }
      static TToolWindowClass()
      {
        Instance = new TToolWindow.TToolWindowClass();
        // Running TToolWindow's static constructor here also runs the ToolWin unit's class
        // constructor, which that static constructor triggers.
        RuntimeHelpers.RunClassConstructor(typeof(TToolWindow).TypeHandle);
      }
      /// <summary>
      /// Lets code holding only the class object create a TToolWindow for an owner.
      /// </summary>
      public override object Create(Component AOwner) { return new TToolWindow(AOwner); }
    }

    static TToolWindow() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ToolWin).TypeHandle); }
    /// <summary>
    /// All four edges are framed by default.
    /// </summary>
    internal TEdgeBorders FEdgeBorders = TEdgeBorders.ebLeft | TEdgeBorders.ebTop | TEdgeBorders.ebRight | TEdgeBorders.ebBottom;
    /// <summary>
    /// By default the inner edge is raised and the outer lowered.
    /// </summary>
    internal TEdgeStyle FEdgeInner = TEdgeStyle.esRaised, FEdgeOuter = TEdgeStyle.esLowered;
    internal TCustomDockForm.DockFormClass FFloatingDockSiteClass;

    public TToolWindow(Component AOwner) : base(AOwner) { }

    /// <summary>The frame is drawn in the non-client area, so a new edge needs a new frame.</summary>
    private void EdgeChanged() { if (HandleAllocated()) Windows.SetWindowPos(Handle, 0, 0, 0, 0, 0, 0x37); } // SWP_FRAMECHANGED|NOACTIVATE|NOZORDER|NOMOVE|NOSIZE

    public TEdgeBorders EdgeBorders { get { return FEdgeBorders; } set { if (FEdgeBorders != value) { FEdgeBorders = value; EdgeChanged(); } } }
    public TEdgeStyle EdgeInner { get { return FEdgeInner; } set { if (FEdgeInner != value) { FEdgeInner = value; EdgeChanged(); } } }
    public TEdgeStyle EdgeOuter { get { return FEdgeOuter; } set { if (FEdgeOuter != value) { FEdgeOuter = value; EdgeChanged(); } } }
    public TCustomDockForm.DockFormClass FloatingDockSiteClass { get { return FFloatingDockSiteClass; } set { FFloatingDockSiteClass = value; } }

    /// <summary>
    /// Converts the boxed message to TMessage, broadcasts it by reference and stores it back, so
    /// receivers' changes reach the caller.
    /// </summary>
    public void Broadcast(ref object Message) { TMessage M = (TMessage)Message; Broadcast(ref M); Message = M; }

    /// <summary>Ends a mouse capture held for Sender's form (WM_CANCELMODE to the capture window).</summary>
    protected internal void SendCancelMode(TControl Sender)
    {
      // The cancel goes to whichever window holds the capture; with no capture GetCapture returns
      // 0 and nothing is sent.
      uint Capture = Windows.GetCapture();
      if (Capture != 0) Windows.SendMessage(Capture, 0x1F, 0, 0);
    }

    /// <summary>
    /// Each handler below hands its message unchanged to DefaultHandler through Default.
    /// </summary>
    [MessageMethod(20)] public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message) { Default(Message); }
    [MessageMethod(256)] public virtual void WMKeyDown(ref TWMKey Message) { Default(Message); }
    [MessageMethod(5)] public virtual void WMSize(ref TWMSize Message) { Default(Message); }
    [MessageMethod(70)] public virtual void WMWindowPosChanging(ref TWMWindowPosMsg Message) { Default(Message); }
    [MessageMethod(45062)] public virtual void CMDialogChar(ref TWMKey Message) { Default(Message); }
    [MessageMethod(48388)] public virtual void CNSysKeyDown(ref TWMKey Message) { Default(Message); }
    [MessageMethod(45109)] public virtual void CMSysFontChanged(ref TMessage Message) { Default(Message); }
    /// <summary>
    /// Boxes the typed message so one DefaultHandler(ref object) serves every handler above.
    /// </summary>
    private void Default(object Message) { DefaultHandler(ref Message); }
  }

  /// <summary>The floating form a tool window is docked into when it is dragged off its site.</summary>
  [TUnitName("Elrevia.Vcl.ToolWin")]
  public class TToolDockForm : TCustomDockForm
  {
    [CLSCompliant(false), ComVisible(false)]
    public class TToolDockFormClass : TCustomDockForm.DockFormClass
    {
      /// <summary>
      /// new hides the inherited DockFormClass.Instance; the constructor below still reads the
      /// inherited one as the class parent.
      /// </summary>
      public static new TToolDockForm.TToolDockFormClass Instance;
      public TToolDockFormClass() { FInstanceTypeHandle = typeof(TToolDockForm).TypeHandle; FClassParent = TCustomDockForm.DockFormClass.Instance; }
      static TToolDockFormClass()
      {
        Instance = new TToolDockForm.TToolDockFormClass();
        RuntimeHelpers.RunClassConstructor(typeof(TToolDockForm).TypeHandle);
      }
      /// <summary>
      /// Lets code holding only the class object create a TToolDockForm for an owner.
      /// </summary>
      public override object Create(Component AOwner) { return new TToolDockForm(AOwner); }
    }

    static TToolDockForm() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ToolWin).TypeHandle); }
    public TToolDockForm(Component AOwner) : base(AOwner) { }
  }
}
