/*
 * Typed views over TMessage for Controls messages. TCMObjectMsg lets a message carry a managed
 * object: SetLObject allocates a GCHandle and stores the handle's integer in LParam, and
 * GetLObject on the receiving side turns LParam back into the object. The sending instance owns
 * that handle, which is released by a later SetLObject, by FreeHandles, or by its finalizer. The
 * sender must therefore stay reachable until the receiver has read LParam. TCMCancelMode and
 * TCMDockNotification build on this, and the other crackers either decode WParam and LParam
 * directly or add only constructors.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  // Message records of the Controls unit; they join the build with Elrevia.Vcl.Units.Controls,
  // whose class constructor they run.
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TCMObjectMsg : TMessageCracker
  {
    /// <summary>
    /// Stays unallocated until SetLObject stores an object; IsAllocated is how FreeHandles knows
    /// whether this instance owns anything to release.
    /// </summary>
    private GCHandle FHandle;
    /// <summary>
    /// The object travels in LParam as a GC handle, so a cracker over the same message in the
    /// receiving control reads it back; 0 stands for no object.
    /// </summary>
    protected internal object GetLObject()
    {
      // A nonzero LParam is taken to be a live handle made by SetLObject, and the object it refers
      // to is returned as is.
      return LParam == 0 ? null : GCHandle.FromIntPtr((IntPtr)LParam).Target;
    }
    protected internal void SetLObject(object Value)
    {
      // The old handle is released first, so assigning again never keeps two handles. With Value
      // null, LParam ends as 0 only when this instance owned the previous handle.
      FreeHandles();
      if (Value != null)
      {
        FHandle = GCHandle.Alloc(Value);
        // LParam holds the handle's integer value, not the object; the receiver needs GetLObject
        // to get the object back.
        LParam = (int)GCHandle.ToIntPtr(FHandle);
      }
    }
    /// <summary>
    /// Releases the handle this message allocated and clears LParam; a handle read from another
    /// message is left to its owner.
    /// </summary>
    public void FreeHandles()
    {
      if (FHandle.IsAllocated)
      {
        FHandle.Free();
        LParam = 0;
      }
    }
    /// <summary>
    /// If FreeHandles was never called, the finalizer releases the handle, so the carried object
    /// stays referenced no longer than the message instance itself.
    /// </summary>
    ~TCMObjectMsg() { FreeHandles(); }
    [ComVisible(false), CLSCompliant(false)]
    public class TCMObjectMsgClass : TMessageCracker.TMessageCrackerClass
    {
      /// <summary>
      /// Instance is the one shared class reference, set by the static constructor. FClassParent
      /// links it to the base cracker's reference, so the chain of references follows the
      /// inheritance.
      /// </summary>
      public static new TCMObjectMsg.TCMObjectMsgClass Instance;
      public TCMObjectMsgClass() { FInstanceTypeHandle = typeof(TCMObjectMsg).TypeHandle; FClassParent = TMessageCracker.TMessageCrackerClass.Instance; }
      static TCMObjectMsgClass()
      {
        Instance = new TCMObjectMsg.TCMObjectMsgClass();
        RuntimeHelpers.RunClassConstructor(typeof(TCMObjectMsg).TypeHandle);
      }
      /// <summary>
      /// These Create overrides let code that holds only the class reference build a TCMObjectMsg,
      /// either blank or over an incoming TMessage.
      /// </summary>
      public override object Create() { return new TCMObjectMsg(); }
      public override object Create(TMessage Message) { return new TCMObjectMsg(Message); }
    }
    /// <summary>
    /// Runs the Controls unit's class constructor before the first TCMObjectMsg is used.
    /// </summary>
    static TCMObjectMsg() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); }
    public TCMObjectMsg() { }
    public TCMObjectMsg(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TCMCreatePopup : TMessageCracker
  {
    [Browsable(false)]
    public int PopupID { get { return GetWParam(); } [param: In] set { SetWParam(value); } }
    [Browsable(false)]
    [HWND] public uint OwnerWnd { [return: HWND] get { return GetLParamHWND(); } [param: In, HWND] set { SetLParamHWND(value); } }
    static TCMCreatePopup() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); }
    public TCMCreatePopup() { }
    public TCMCreatePopup(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TCMPopupHWndDestroy : TMessageCracker
  {
    static TCMPopupHWndDestroy() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); }
    public TCMPopupHWndDestroy() { }
    public TCMPopupHWndDestroy(TMessage Message) : base(Message) { }
  }
  /// <summary>CM_CANCELMODE: Sender is the control that cancels, carried as the LParam object.</summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TCMCancelMode : TCMObjectMsg
  {
    [Browsable(false)]
    public TControl Sender { get { return GetLObject() as TControl; } set { SetLObject(value); } }
    static TCMCancelMode() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); }
    public TCMCancelMode() { }
    public TCMCancelMode(TMessage Message) : base(Message) { }
  }
  /// <summary>
  /// CM_DOCKNOTIFICATION, sent to a dock site about one of its clients: the client and the message
  /// the client got travel together as the LParam object.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TCMDockNotification : TCMObjectMsg
  {
    /// <summary>
    /// Client and NotifyRec share one holder object, so both travel in the single LParam.
    /// </summary>
    private sealed class Notification { public TControl Client; public TDockNotifyRec NotifyRec; }
    private Notification Data
    {
      // If LParam holds no Notification, the getter creates one and stores it, overwriting LParam.
      // Even reading Client does this. A receiver therefore sees the sender's values only when
      // LParam already carries the sender's Notification.
      get
      {
        Notification Result = GetLObject() as Notification;
        if (Result == null) { Result = new Notification(); SetLObject(Result); }
        return Result;
      }
    }
    [Browsable(false)]
    public TControl Client { get { return Data.Client; } set { Data.Client = value; } }
    [Browsable(false)]
    public TDockNotifyRec NotifyRec { get { return Data.NotifyRec; } set { Data.NotifyRec = value; } }
    static TCMDockNotification() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); }
    /// <summary>
    /// Sets Msg to the fixed message number, so a newly made instance is ready to send.
    /// </summary>
    public TCMDockNotification() { Msg = 45378; }
    public TCMDockNotification(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TCMChildKey : TMessageCracker
  {
    public TCMChildKey() { }
    public TCMChildKey(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TCMChanged : TMessageCracker
  {
    public TCMChanged() { }
    public TCMChanged(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TCMParentFontChanged : TMessageCracker
  {
    public TCMParentFontChanged() { }
    public TCMParentFontChanged(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TCMControlMsg : TMessageCracker
  {
    public TCMControlMsg() { }
    public TCMControlMsg(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TCMMouseWheel : TMessageCracker
  {
    public TCMMouseWheel() { }
    public TCMMouseWheel(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TCMMouseActivate : TMessageCracker
  {
    public TCMMouseActivate() { }
    public TCMMouseActivate(TMessage Message) : base(Message) { }
  }
  public struct TMouseActivateRec
  {
  }
  /// <summary>
  /// The message that a dock client received, kept as its number and two parameters;
  /// TCMDockNotification.NotifyRec holds one of these.
  /// </summary>
  public struct TDockNotifyRec
  {
    public uint ClientMsg;
    public int MsgWParam;
    public int MsgLParam;
  }
  public struct TPopupFormInfo
  {
    public int PopupID;
    public uint PopupWnd;
    public bool IsPopup;
  }
}
