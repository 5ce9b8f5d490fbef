using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  // The control members that take the drag and dock objects (Elrevia.Vcl.Controls.cs); the drag
  // itself is run by the Controls unit (DragInitControl, DragTo, DragDone).
  public delegate void TAlignPositionEvent(TWinControl Sender, TControl Control, ref int NewLeft, ref int NewTop, ref int NewWidth, ref int NewHeight, ref TRect AlignRect, TAlignInfo AlignInfo);
  public delegate void TDockDropEvent(object Sender, Elrevia.Vcl.TDragDockObject Source, int X, int Y);
  public delegate void TDockOverEvent(object Sender, Elrevia.Vcl.TDragDockObject Source, int X, int Y, Elrevia.Vcl.TDragState State, ref bool Accept);
  public delegate void TStartDockEvent(object Sender, ref Elrevia.Vcl.TDragDockObject DragObject);
  public delegate void TStartDragEvent(object Sender, ref Elrevia.Vcl.TDragObject DragObject);
  public delegate void TForEachZoneProc(TDockZone Zone);

  /// <summary>The locals of DockSiteList.AddSite shared with its nested GetTopParent.</summary>
  internal struct SiteHolder
  {
    public TWinControl ASite;
  }

  /// <summary>A canvas paired with the device context it draws on (named by the unit's type table).</summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TCanvasDC
  {
  }

  public partial class TControl
  {
    internal TStartDockEvent FOnStartDock;
    internal TStartDragEvent FOnStartDrag;

    partial void AutoDrag(ref bool Dragged)
    {
      if (FDragMode == TDragMode.dmAutomatic && FDragKind == TDragKind.dkDrag)
      {
        BeginDrag(true, -1);
        Dragged = true;
      }
    }

    public bool Dragging() { return Controls.DragControl == this; }

    /// <summary>Starts dragging this control; a threshold below 0 takes the unit's default.</summary>
    public void BeginDrag(bool Immediate, int Threshold)
    {
      if (Controls.DragControl == null) Controls.DragInitControl(this, Immediate, Threshold);
    }

    protected internal virtual void DoStartDrag(ref TDragObject DragObject)
    {
      if (FOnStartDrag != null) FOnStartDrag(this, ref DragObject);
    }

    protected internal virtual void DoStartDock(ref TDragObject DragObject)
    {
      TDragDockObject DockObject = DragObject as TDragDockObject;
      if (FOnStartDock != null) FOnStartDock(this, ref DockObject);
      DragObject = DockObject;
    }

    /// <summary>The images a drag of this control shows; none by default.</summary>
    public virtual TDragImageList GetDragImages() { return null; }

    /// <summary>A dock drag dropped nowhere leaves the control floating at the drop rectangle.</summary>
    protected internal virtual void FloatControl(TDragDockObject DragObject)
    {
      Dock(null, DragObject.DockRect);
    }

    protected internal virtual void DrawDragDockImage(TDragDockObject DragDockObject) { }
    protected internal virtual void EraseDragDockImage(TDragDockObject DragDockObject) { }
    protected internal virtual void DockTrackNoTarget(TDragDockObject Source, int X, int Y) { }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TStartDockEvent get_OnStartDock() { return FOnStartDock; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnStartDock(TStartDockEvent Value) { FOnStartDock = Value; }
    public event TStartDockEvent OnStartDock { add { set_OnStartDock(value); } remove { if (ReferenceEquals(FOnStartDock, value)) set_OnStartDock(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TStartDragEvent get_OnStartDrag() { return FOnStartDrag; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnStartDrag(TStartDragEvent Value) { FOnStartDrag = Value; }
    public event TStartDragEvent OnStartDrag { add { set_OnStartDrag(value); } remove { if (ReferenceEquals(FOnStartDrag, value)) set_OnStartDrag(null); } }
  }

  public partial class TWinControl
  {
    internal TDockDropEvent FOnDockDrop;
    internal TDockOverEvent FOnDockOver;

    protected internal virtual void DockOver(TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept)
    {
      if (FOnDockOver != null) FOnDockOver(this, Source, X, Y, State, ref Accept);
    }

    /// <summary>Takes the dragged control as a docked client.</summary>
    protected internal virtual int DockClient(TDragDockObject DockSource, TPoint MousePos)
    {
      TControl Client = DockSource.Control;
      if (FDockClients == null) FDockClients = new TList();
      if (FDockClients.IndexOf(Client) < 0) FDockClients.Add(Client);
      Client.FHostDockSite = this;
      DoAddDockClient(Client, DockSource.DockRect);
      if (FOnDockDrop != null) FOnDockDrop(this, DockSource, MousePos.X, MousePos.Y);
      return 1;
    }

    /// <summary>
    /// The drag messages: the site answers dmFindTarget with itself, a dock drag over a dock
    /// site asks DockOver, a drop of a dock object docks the client.
    /// </summary>
    [MessageMethod(45359)]
    public virtual void CMDrag(ref TCMDrag Message)
    {
      TDragRec Rec = Message.DragRec;
      if (Rec == null) return;
      TDragDockObject DockObject = Rec.Source as TDragDockObject;
      switch (Message.DragMessage)
      {
        case TDragMessage.dmFindTarget:
          Rec.Target = this;
          break;
        case TDragMessage.dmDragEnter:
        case TDragMessage.dmDragLeave:
        case TDragMessage.dmDragMove:
          if (Rec.Docking && DockObject != null)
          {
            bool Accept = FDockSite;
            TPoint P = ScreenToClient(Rec.Pos);
            DockOver(DockObject, P.X, P.Y, (TDragState)(Message.DragMessage - TDragMessage.dmDragEnter), ref Accept);
            Message.Result = Accept ? 1 : 0;
          }
          break;
        case TDragMessage.dmDragDrop:
          if (Rec.Docking && DockObject != null) Message.Result = DockClient(DockObject, ScreenToClient(Rec.Pos));
          break;
      }
    }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TDockDropEvent get_OnDockDrop() { return FOnDockDrop; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnDockDrop(TDockDropEvent Value) { FOnDockDrop = Value; }
    public event TDockDropEvent OnDockDrop { add { set_OnDockDrop(value); } remove { if (ReferenceEquals(FOnDockDrop, value)) set_OnDockDrop(null); } }

    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public TDockOverEvent get_OnDockOver() { return FOnDockOver; }
    [SpecialName, MethodImpl(MethodImplOptions.Synchronized)] public void set_OnDockOver(TDockOverEvent Value) { FOnDockOver = Value; }
    public event TDockOverEvent OnDockOver { add { set_OnDockOver(value); } remove { if (ReferenceEquals(FOnDockOver, value)) set_OnDockOver(null); } }
  }

  /// <summary>The drag object a control gets when DoStartDrag supplies none.</summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TDragControlObject : TBaseDragControlObject
  {
    static TDragControlObject() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); }
    public TDragControlObject(TControl AControl) : base(AControl) { }
  }

  /// <summary>
  /// The image list a drag shows under the cursor: one image, dragged over LockWnd from
  /// BeginDrag to EndDrag.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TDragImageList : TCustomImageList
  {
    internal TCursor FDragCursor;
    internal bool FDragging;
    internal int FDragIndex;
    internal TPoint FDragHotspot;
    internal uint FLockWnd;

    static TDragImageList() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); }
    public TDragImageList(Component AOwner) : base(AOwner) { }
    public TDragImageList(int AWidth, int AHeight, TAllocBy AllocBy) : base(AWidth, AHeight, AllocBy) { }

    public TCursor DragCursor { get { return FDragCursor; } set { FDragCursor = value; } }
    public bool Dragging { get { return FDragging; } }

    public bool SetDragImage(int Index, int HotSpotX, int HotSpotY)
    {
      FDragIndex = Index;
      FDragHotspot = TPoint.Create(HotSpotX, HotSpotY);
      return HandleAllocated();
    }

    public bool BeginDrag([HWND] uint Window, int X, int Y)
    {
      if (!HandleAllocated()) return false;
      FLockWnd = Window;
      FDragging = (int)CommCtrl.ImageList_BeginDrag(Handle, FDragIndex, FDragHotspot.X, FDragHotspot.Y) != 0
        && (int)CommCtrl.ImageList_DragEnter(Window, X, Y) != 0;
      return FDragging;
    }

    public bool DragMove(int X, int Y) { return FDragging && (int)CommCtrl.ImageList_DragMove(X, Y) != 0; }

    public bool EndDrag()
    {
      if (!FDragging) return false;
      CommCtrl.ImageList_DragLeave(FLockWnd);
      CommCtrl.ImageList_EndDrag();
      FDragging = false;
      return true;
    }
  }

  /// <summary>A zone of a dock tree: one docked control, or children laid out in one orientation.</summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TDockZone
  {
    internal TControl FChildControl;
    internal TDockZone FChildZones;
    internal TDockZone FNextSibling;
    internal TDockOrientation FOrientation;
    internal TDockZone FParentZone;
    internal TDockTree FTree;

    public TDockZone(TDockTree Tree) { FTree = Tree; }

    /// <summary>A zone shows while its control, or any of its child zones, is visible.</summary>
    public bool Visible
    {
      get
      {
        if (FChildControl != null) return FChildControl.Visible;
        for (TDockZone Z = FChildZones; Z != null; Z = Z.FNextSibling) if (Z.Visible) return true;
        return false;
      }
    }
  }

  /// <summary>The default dock manager of a dock site: a tree of zones from FTopZone.</summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TDockTree
  {
    internal TWinControl FDockSite;
    internal TDockZone FTopZone;

    [CLSCompliant(false), ComVisible(false)]
    public class TDockTreeClass : ClassReference
    {
      public static TDockTree.TDockTreeClass Instance;
      public TDockTreeClass() { FInstanceTypeHandle = typeof(TDockTree).TypeHandle; }
      static TDockTreeClass()
      {
        Instance = new TDockTree.TDockTreeClass();
        RuntimeHelpers.RunClassConstructor(typeof(TDockTree).TypeHandle);
      }
      public virtual object CreateInstance(TWinControl DockSite) { return new TDockTree(DockSite); }
    }

    static TDockTree() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); }

    public TDockTree(TWinControl DockSite)
    {
      FDockSite = DockSite;
      FTopZone = new TDockZone(this);
    }
  }
}
