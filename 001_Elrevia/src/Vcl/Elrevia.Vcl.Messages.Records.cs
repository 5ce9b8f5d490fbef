/*
 * Each cracker's properties decode fixed parts of the wrapped message: the whole WParam or LParam,
 * their 16-bit halves read signed or unsigned, device-context and window handles, or a string
 * pointer. The record views use Marshal.PtrToStructure, which returns a copy. A change to a field
 * therefore reaches the native record only through a property setter, which writes the whole
 * struct back with Marshal.StructureToPtr; read-only views have no such path. Every class here has
 * a static constructor that runs the class constructor of its unit: Messages, or CommCtrl for the
 * last three. The nested class types create crackers for code that holds only a class reference.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  // Message records of the Messages and CommCtrl units. Each wraps a TMessage and reads
  // its fields out of WParam and LParam; records whose LParam points to a native record read and
  // write that record in place.
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMNoParams : TMessageCracker
  {
    /// <summary>
    /// Runs the Messages unit's class constructor before the first TWMNoParams is used; the other
    /// crackers here do the same for their unit.
    /// </summary>
    static TWMNoParams() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    /// <summary>
    /// The class decodes nothing, so handlers work with the raw Msg, WParam and LParam.
    /// </summary>
    public TWMNoParams() { }
    public TWMNoParams(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMKey : TMessageCracker
  {
    [Browsable(false)]
    public ushort CharCode { get { return GetWParamLo(); } [param: In] set { SetWParamLo(value); } }
    [Browsable(false)]
    public int KeyData { get { return GetLParam(); } [param: In] set { SetLParam(value); } }
    static TWMKey() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMKey() { }
    public TWMKey(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMPosition : TMessageCracker
  {
    [Browsable(false)]
    public short XPos { get { return GetLParamLoSmall(); } [param: In] set { SetLParamLoSmall(value); } }
    [Browsable(false)]
    public short YPos { get { return GetLParamHiSmall(); } [param: In] set { SetLParamHiSmall(value); } }
    [Browsable(false)]
    public TSmallPoint Pos { get { return TSmallPoint.Create(XPos, YPos); } [param: In] set { XPos = value.X; YPos = value.Y; } }
    [ComVisible(false), CLSCompliant(false)]
    public class TWMPositionClass : TMessageCracker.TMessageCrackerClass
    {
      public static new TWMPosition.TWMPositionClass Instance;
      /// <summary>
      /// FClassParent points at the base cracker's class reference, so following the parents from
      /// here walks TWMPosition, then TMessageCracker.
      /// </summary>
      public TWMPositionClass() { FInstanceTypeHandle = typeof(TWMPosition).TypeHandle; FClassParent = TMessageCracker.TMessageCrackerClass.Instance; }
      static TWMPositionClass()
      {
        Instance = new TWMPosition.TWMPositionClass();
        RuntimeHelpers.RunClassConstructor(typeof(TWMPosition).TypeHandle);
      }
      /// <summary>
      /// These overrides let code that holds only TWMPositionClass.Instance make a TWMPosition,
      /// either blank or over a message.
      /// </summary>
      public override object Create() { return new TWMPosition(); }
      public override object Create(TMessage Message) { return new TWMPosition(Message); }
    }
    static TWMPosition() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMPosition() { }
    public TWMPosition(TMessage Message) : base(Message) { }
  }
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Messages")]
    public class TWMMouse : Elrevia.Vcl.TWMPosition
    {
        [System.ComponentModel.BrowsableAttribute(false)]
        public int Keys
        {
            get
            {
                int Result = GetWParam();
                return Result;
            }
            [param: In]
            set
            {
                SetWParam(value);
            }
        }

        static TWMMouse()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
        }

        public TWMMouse()
            :
                base()
        {
        }

        public TWMMouse(Elrevia.Vcl.TMessage Message) :
            base(Message)
        {
        }

        #region Nested type: WMMouseFactory

        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class WMMouseFactory : Elrevia.Vcl.TWMPosition.TWMPositionClass
        {
            public static WMMouseFactory WMMousePrototype;

            public WMMouseFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.TWMMouse).TypeHandle;
                FClassParent = Elrevia.Vcl.TWMPosition.TWMPositionClass.Instance;
            }

            static WMMouseFactory()
            {
                WMMousePrototype = new Elrevia.Vcl.TWMMouse.WMMouseFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TWMMouse).TypeHandle);
            }

            /// <summary>
            /// CreateInstance and CreateInstanceFromMessage are declared as new virtual methods,
            /// not overrides, so a caller has to name them to get a TWMMouse; the inherited Create
            /// methods are a separate path.
            /// </summary>
            public virtual System.Object CreateInstance()
            {
                System.Object Result = new Elrevia.Vcl.TWMMouse();
                return Result;
            }

            public virtual System.Object CreateInstanceFromMessage(Elrevia.Vcl.TMessage Message)
            {
                System.Object Result = new Elrevia.Vcl.TWMMouse(Message);
                return Result;
            }
        }

        #endregion

    }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMMouseWheel : TWMPosition
  {
    static TWMMouseWheel() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMMouseWheel() { }
    public TWMMouseWheel(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMWindowPosMsg : TMessageCracker
  {
    [Browsable(false)]
    public tagWINDOWPOS WindowPos { get { return (tagWINDOWPOS)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagWINDOWPOS)); } }
    static TWMWindowPosMsg() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMWindowPosMsg() { }
    public TWMWindowPosMsg(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMScroll : TMessageCracker
  {
    [Browsable(false)]
    public short ScrollCode { get { return GetWParamLoSmall(); } [param: In] set { SetWParamLoSmall(value); } }
    [Browsable(false)]
    public short Pos { get { return GetWParamHiSmall(); } [param: In] set { SetWParamHiSmall(value); } }
    static TWMScroll() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMScroll() { }
    public TWMScroll(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMActivate : TMessageCracker
  {
    /// <summary>
    /// Decodes nothing; the activation details stay in the raw WParam and LParam.
    /// </summary>
    static TWMActivate() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMActivate() { }
    public TWMActivate(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMActivateApp : TMessageCracker
  {
    [Browsable(false)]
    public LongBool Active { get { return GetWParamBool(); } [param: In] set { SetWParamBool(value); } }
    static TWMActivateApp() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMActivateApp() { }
    public TWMActivateApp(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMCharToItem : TMessageCracker
  {
    static TWMCharToItem() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMCharToItem() { }
    public TWMCharToItem(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMCommand : TMessageCracker
  {
    [Browsable(false)]
    public ushort NotifyCode { get { return GetWParamHi(); } [param: In] set { SetWParamHi(value); } }
    static TWMCommand() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMCommand() { }
    public TWMCommand(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMCompareItem : TMessageCracker
  {
    static TWMCompareItem() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMCompareItem() { }
    public TWMCompareItem(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMCreate : TMessageCracker
  {
    /// <summary>
    /// Unlike TWMWindowPosMsg, this class has no record view; a handler that needs the creation
    /// record reads the LParam pointer itself.
    /// </summary>
    static TWMCreate() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMCreate() { }
    public TWMCreate(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMCtlColor : TMessageCracker
  {
    static TWMCtlColor() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMCtlColor() { }
    public TWMCtlColor(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMDeleteItem : TMessageCracker
  {
    static TWMDeleteItem() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMDeleteItem() { }
    public TWMDeleteItem(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMDrawItem : TMessageCracker
  {
    [Browsable(false)]
    public tagDRAWITEMSTRUCT DrawItemStruct { get { return (tagDRAWITEMSTRUCT)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagDRAWITEMSTRUCT)); } }
    static TWMDrawItem() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMDrawItem() { }
    public TWMDrawItem(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMEnable : TMessageCracker
  {
    /// <summary>
    /// Same LongBool reading of WParam as TWMActivateApp.Active: zero is false, and anything else
    /// is true.
    /// </summary>
    [Browsable(false)]
    public LongBool Enabled { get { return GetWParamBool(); } [param: In] set { SetWParamBool(value); } }
    static TWMEnable() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMEnable() { }
    public TWMEnable(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMEndSession : TMessageCracker
  {
    [Browsable(false)]
    public LongBool EndSession { get { return GetWParamBool(); } [param: In] set { SetWParamBool(value); } }
    static TWMEndSession() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMEndSession() { }
    public TWMEndSession(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMEraseBkgnd : TMessageCracker
  {
    [Browsable(false)]
    [HDC] public uint DC { [return: HDC] get { return GetWParamHDC(); } [param: In, HDC] set { SetWParamHDC(value); } }
    static TWMEraseBkgnd() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMEraseBkgnd() { }
    public TWMEraseBkgnd(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMGetMinMaxInfo : TMessageCracker
  {
    static TWMGetMinMaxInfo() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMGetMinMaxInfo() { }
    public TWMGetMinMaxInfo(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMGetText : TMessageCracker
  {
    [Browsable(false)]
    public int TextMax { get { return GetWParam(); } [param: In] set { SetWParam(value); } }
    [Browsable(false)]
    public string Text { get { return GetLParamLPSTR(); } [param: In] set { SetLParamLPSTR(value); } }
    static TWMGetText() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMGetText() { }
    public TWMGetText(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMInitDialog : TMessageCracker
  {
    static TWMInitDialog() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMInitDialog() { }
    public TWMInitDialog(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMInitMenu : TMessageCracker
  {
    static TWMInitMenu() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMInitMenu() { }
    public TWMInitMenu(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMInitMenuPopup : TMessageCracker
  {
    static TWMInitMenuPopup() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMInitMenuPopup() { }
    public TWMInitMenuPopup(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMKillFocus : TMessageCracker
  {
    static TWMKillFocus() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMKillFocus() { }
    public TWMKillFocus(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMMDIActivate : TMessageCracker
  {
    static TWMMDIActivate() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMMDIActivate() { }
    public TWMMDIActivate(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMMeasureItem : TMessageCracker
  {
    [Browsable(false)]
    public tagMEASUREITEMSTRUCT MeasureItemStruct { get { return (tagMEASUREITEMSTRUCT)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagMEASUREITEMSTRUCT)); } [param: In] set { Marshal.StructureToPtr(value, (IntPtr)LParam, false); } }
    static TWMMeasureItem() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMMeasureItem() { }
    public TWMMeasureItem(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMMenuSelect : TMessageCracker
  {
    static TWMMenuSelect() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMMenuSelect() { }
    public TWMMenuSelect(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMMouseActivate : TMessageCracker
  {
    static TWMMouseActivate() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMMouseActivate() { }
    public TWMMouseActivate(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMNCCalcSize : TMessageCracker
  {
    static TWMNCCalcSize() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMNCCalcSize() { }
    public TWMNCCalcSize(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMNCCreate : TMessageCracker
  {
    static TWMNCCreate() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMNCCreate() { }
    public TWMNCCreate(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMNCHitMessage : TMessageCracker
  {
    [Browsable(false)]
    public int HitTest { get { return GetWParam(); } [param: In] set { SetWParam(value); } }
    static TWMNCHitMessage() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMNCHitMessage() { }
    public TWMNCHitMessage(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMNCPaint : TMessageCracker
  {
    static TWMNCPaint() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMNCPaint() { }
    public TWMNCPaint(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMNextDlgCtl : TMessageCracker
  {
    static TWMNextDlgCtl() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMNextDlgCtl() { }
    public TWMNextDlgCtl(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMNotify : TMessageCracker
  {
    [Browsable(false)]
    public tagNMHDR NMHdr { get { return (tagNMHDR)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMHDR)); } }
    static TWMNotify() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMNotify() { }
    public TWMNotify(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMNotifyFormat : TMessageCracker
  {
    [Browsable(false)]
    [HWND] public uint From { [return: HWND] get { return GetWParamHWND(); } [param: In, HWND] set { SetWParamHWND(value); } }
    [Browsable(false)]
    public int Command { get { return GetLParam(); } [param: In] set { SetLParam(value); } }
    static TWMNotifyFormat() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMNotifyFormat() { }
    public TWMNotifyFormat(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMPaint : TMessageCracker
  {
    [Browsable(false)]
    [HDC] public uint DC { [return: HDC] get { return GetWParamHDC(); } [param: In, HDC] set { SetWParamHDC(value); } }
    static TWMPaint() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMPaint() { }
    public TWMPaint(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMParentNotify : TMessageCracker
  {
    static TWMParentNotify() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMParentNotify() { }
    public TWMParentNotify(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMQueryEndSession : TMessageCracker
  {
    static TWMQueryEndSession() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMQueryEndSession() { }
    public TWMQueryEndSession(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMSetCursor : TMessageCracker
  {
    static TWMSetCursor() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMSetCursor() { }
    public TWMSetCursor(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMSetFocus : TMessageCracker
  {
    static TWMSetFocus() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMSetFocus() { }
    public TWMSetFocus(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMSetFont : TMessageCracker
  {
    static TWMSetFont() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMSetFont() { }
    public TWMSetFont(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMSetText : TMessageCracker
  {
    [Browsable(false)]
    public string Text { get { return GetLParamLPSTR(); } }
    static TWMSetText() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMSetText() { }
    public TWMSetText(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMShowWindow : TMessageCracker
  {
    static TWMShowWindow() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMShowWindow() { }
    public TWMShowWindow(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMSize : TMessageCracker
  {
    /// <summary>
    /// Width and height are not split out; they stay packed in the raw LParam.
    /// </summary>
    static TWMSize() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMSize() { }
    public TWMSize(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMSysCommand : TMessageCracker
  {
    [Browsable(false)]
    public int CmdType { get { return GetWParam(); } [param: In] set { SetWParam(value); } }
    [Browsable(false)]
    public ushort Key { get { return GetLParamLo(); } [param: In] set { SetLParamLo(value); } }
    static TWMSysCommand() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMSysCommand() { }
    public TWMSysCommand(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMWinIniChange : TMessageCracker
  {
    /// <summary>
    /// WM_WININICHANGE and WM_SETTINGCHANGE share one message number. This cracker decodes nothing,
    /// while TWMSettingChange below names the parts.
    /// </summary>
    static TWMWinIniChange() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMWinIniChange() { }
    public TWMWinIniChange(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMSettingChange : TMessageCracker
  {
    [Browsable(false)]
    public int Flag { get { return GetWParam(); } [param: In] set { SetWParam(value); } }
    [Browsable(false)]
    public string Section { get { return GetLParamLPSTR(); } }
    static TWMSettingChange() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMSettingChange() { }
    public TWMSettingChange(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMHelp : TMessageCracker
  {
    static TWMHelp() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMHelp() { }
    public TWMHelp(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMContextMenu : TMessageCracker
  {
    [Browsable(false)]
    public TSmallPoint Pos { get { return TSmallPoint.Create(GetLParamLoSmall(), GetLParamHiSmall()); } [param: In] set { SetLParamLoSmall(value.X); SetLParamHiSmall(value.Y); } }
    static TWMContextMenu() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMContextMenu() { }
    public TWMContextMenu(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMPrint : TMessageCracker
  {
    [Browsable(false)]
    [HDC] public uint DC { [return: HDC] get { return GetWParamHDC(); } [param: In, HDC] set { SetWParamHDC(value); } }
    static TWMPrint() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    public TWMPrint() { }
    public TWMPrint(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.CommCtrl")]
  public class TTCMAdjustRect : TMessageCracker
  {
    /// <summary>
    /// Belongs to the CommCtrl unit, so it runs that unit's class constructor instead of the one
    /// for Messages.
    /// </summary>
    static TTCMAdjustRect() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CommCtrl).TypeHandle); }
    public TTCMAdjustRect() { }
    public TTCMAdjustRect(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.CommCtrl")]
  public class TWMNotifyTLB : TWMNotify
  {
    /// <summary>
    /// NMToolBar and NMTBCustomDraw read the same LParam address as two different records. Only the
    /// one that matches the notification named in NMHdr holds meaningful fields, and each setter
    /// writes its whole record back over that address.
    /// </summary>
    [Browsable(false)]
    public tagNMTOOLBAR NMToolBar { get { return (tagNMTOOLBAR)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMTOOLBAR)); } [param: In] set { Marshal.StructureToPtr(value, (IntPtr)LParam, false); } }
    [Browsable(false)]
    public _NMTBCUSTOMDRAW NMTBCustomDraw { get { return (_NMTBCUSTOMDRAW)Marshal.PtrToStructure((IntPtr)LParam, typeof(_NMTBCUSTOMDRAW)); } [param: In] set { Marshal.StructureToPtr(value, (IntPtr)LParam, false); } }
    static TWMNotifyTLB() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CommCtrl).TypeHandle); }
    public TWMNotifyTLB() { }
    public TWMNotifyTLB(TMessage Message) : base(Message) { }
  }
  [TUnitName("Elrevia.Vcl.CommCtrl")]
  public class TWMNotifyTV : TWMNotify
  {
    /// <summary>
    /// Four views over one LParam address. NMTreeView and NMCustomDraw are read-only copies, while
    /// TVDispInfo and NMTVCustomDraw can be written back for notifications whose handler fills in a
    /// reply.
    /// </summary>
    [Browsable(false)]
    public tagNMTREEVIEW NMTreeView { get { return (tagNMTREEVIEW)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMTREEVIEW)); } }
    [Browsable(false)]
    public tagTVDISPINFO TVDispInfo { get { return (tagTVDISPINFO)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagTVDISPINFO)); } [param: In] set { Marshal.StructureToPtr(value, (IntPtr)LParam, false); } }
    [Browsable(false)]
    public tagNMCUSTOMDRAWINFO NMCustomDraw { get { return (tagNMCUSTOMDRAWINFO)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMCUSTOMDRAWINFO)); } }
    [Browsable(false)]
    public tagNMTVCUSTOMDRAW NMTVCustomDraw { get { return (tagNMTVCUSTOMDRAW)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMTVCUSTOMDRAW)); } [param: In] set { Marshal.StructureToPtr(value, (IntPtr)LParam, false); } }
    static TWMNotifyTV() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CommCtrl).TypeHandle); }
    public TWMNotifyTV() { }
    public TWMNotifyTV(TMessage Message) : base(Message) { }
  }
}
