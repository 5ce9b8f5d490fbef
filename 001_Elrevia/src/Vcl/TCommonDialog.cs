/*
 * Execute leads to TaskModalDialog, which disables the program's other windows and calls the
 * virtual LaunchDialog. Afterwards, whatever happens, it re-enables those windows and sets FHandle
 * back to 0. A nonzero LaunchDialog result means true. The base LaunchDialog returns 0, so an
 * overriding class must supply the actual dialog. Component and persistence interface members all
 * forward to TComponentHelper or TPersistentHelper, passing this dialog.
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
  /// The base of the common dialogs. Execute runs LaunchDialog modally; while the dialog is open
  /// FHandle is its window, whose messages reach WndProc through FObjectInstance and end in the
  /// dialog's own procedure (FDefWndProc).
  /// </summary>
  [TUnitName("Elrevia.Vcl.Dialogs")]
  public class TCommonDialog : Component, IDisposable, IComponentHost, IPersistentObject
  {
    /// <summary>
    /// Set while the dialog runs; TaskModalDialog puts it back to 0.
    /// </summary>
    internal uint FHandle;
    /// <summary>
    /// The procedure WndProc forwards messages to with CallWindowProc.
    /// </summary>
    internal IntPtr FDefWndProc;
    /// <summary>
    /// Window procedure made from WndProc in the constructor, so a window can send its messages to
    /// this object.
    /// </summary>
    internal TFNWndProc FObjectInstance;
    internal TNotifyEvent FOnShow;
    protected internal bool Disposed_;

    /// <summary>
    /// Class reference; the static constructor makes Instance once and runs TCommonDialog's class
    /// constructor before Create builds a dialog.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class TCommonDialogClass : ClassReference
    {
      public static TCommonDialog.TCommonDialogClass Instance;
      public TCommonDialogClass() { FInstanceTypeHandle = typeof(TCommonDialog).TypeHandle; }
      static TCommonDialogClass()
      {
        Instance = new TCommonDialog.TCommonDialogClass();
        RuntimeHelpers.RunClassConstructor(typeof(TCommonDialog).TypeHandle);
      }
      public virtual object Create(Component AOwner) { return new TCommonDialog(AOwner); }
    }

    static TCommonDialog() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle); }

    public TCommonDialog(Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
      // Made once per dialog, before any Execute, so the callback exists whenever a dialog window
      // needs it.
      FObjectInstance = WinUtils.MakeObjectInstance(WndProc);
    }

    public virtual new void Dispose()
    {
      // Disposed_ keeps base.Dispose from running twice.
      if (!Disposed_)
      {
        base.Dispose();
        Disposed_ = true;
      }
    }

    public void Free() { TObjectHelper.Free(this); }

    /// <summary>The dialog's window while it is open, else 0.</summary>
    [HWND] public uint Handle { [return: HWND] get { return FHandle; } }

    /// <summary>Shows the dialog; true when the user confirmed it.</summary>
    public virtual bool Execute() { return TaskModalDialog(IntPtr.Zero); }

    /// <summary>Runs LaunchDialog with the program's other windows disabled until it returns.</summary>
    protected internal bool TaskModalDialog(nint DialogData)
    {
      // WindowList records the windows this call disabled, so EnableTaskWindows can turn those
      // back on.
      object WindowList = Forms.DisableTaskWindows(0);
      // The finally block runs even when LaunchDialog throws, so the windows are re-enabled and
      // Handle reads 0 afterwards.
      try { return LaunchDialog(DialogData) != 0; }
      finally
      {
        Forms.EnableTaskWindows(WindowList);
        FHandle = 0;
      }
    }

    /// <summary>
    /// Returns 0, so Execute on this base class shows nothing and returns false.
    /// </summary>
    protected internal virtual LongBool LaunchDialog(nint DialogData) { return 0; }

    /// <summary>What a dialog does not handle goes to the dialog window's own procedure.</summary>
    protected internal virtual void WndProc(ref TMessage Message)
    {
      // The dialog procedure's return value goes into Message.Result, the value the sender of the
      // message gets back.
      Message.Result = Windows.CallWindowProc(FDefWndProc, FHandle, (uint)Message.Msg, Message.WParam, Message.LParam);
    }

    protected internal virtual void DoShow()
    {
      if (FOnShow != null) FOnShow(this);
    }

    protected internal virtual void DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer); }

    /// <summary>
    /// One handler only: adding replaces it, and removing clears it only for the same delegate.
    /// </summary>
    public event TNotifyEvent OnShow { add { FOnShow = value; } remove { if (ReferenceEquals(FOnShow, value)) FOnShow = null; } }

    #region Component members the reader and the owner reach through the interfaces
    /// <summary>
    /// set_Name and SetName both end in TComponentHelper.SetName.
    /// </summary>
    void IComponentHost.set_Name([In] string NewName) { TComponentHelper.SetName(this, NewName); }
    void IComponentHost.SetName([In] string NewName) { TComponentHelper.SetName(this, NewName); }
    bool IComponentHost.UpdateAction(TBasicAction Action) { return TComponentHelper.UpdateAction(this, Action); }
    void IComponentHost.SetParentComponent(Component Value) { TComponentHelper.SetParentComponent(this, Value); }
    bool IComponentHost.HasParent() { return TComponentHelper.HasParent(this); }
    Component IComponentHost.GetParentComponent() { return TComponentHelper.GetParentComponent(this); }
    bool IComponentHost.ExecuteAction(TBasicAction Action) { return TComponentHelper.ExecuteAction(this, Action); }
    void IComponentHost.WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
    void IComponentHost.ValidateInsert(Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
    void IComponentHost.ValidateContainer(Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
    void IComponentHost.ValidateRename(Component AComponent, [In] string CurName, [In] string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
    void IComponentHost.Updated() { TComponentHelper.Updated(this); }
    void IComponentHost.Updating() { TComponentHelper.Updating(this); }
    void IComponentHost.SetChildOrder(Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order); }
    void IComponentHost.ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
    void IComponentHost.PaletteCreated() { TComponentHelper.PaletteCreated(this); }
    void IComponentHost.Notification(Component AComponent, TOperation Operation) { TComponentHelper.Notification(this, AComponent, Operation); }
    void IComponentHost.Loaded() { TComponentHelper.Loaded(this); }
    Component IComponentHost.GetChildParent() { return TComponentHelper.GetChildParent(this); }
    Component IComponentHost.GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
    void IComponentHost.GetChildren(TGetChildProc Proc, Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
    /// <summary>
    /// Goes through the virtual DefineProperties, so an override applies here too.
    /// </summary>
    void IPersistentObject.DefineProperties(TFiler Filer) { DefineProperties(Filer); }
    void IPersistentObject.AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
    void IPersistentObject.Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }
    string IPersistentObject.GetNamePath() { return TComponentHelper.GetNamePath(this); }
    IDesignerNotify IPersistentObject.GetRootDesigner() { return TPersistentHelper.GetRootDesigner(this); }
    MarshalByRefObject IPersistentObject.GetOwner() { return TComponentHelper.GetOwner(this); }
    #endregion
  }
}
