/*
 * Models a window message as a mutable record of four 32-bit fields (TMessage) and a typed view
 * over one such record (TMessageCracker), plus nested metaclass objects that serve as per-type
 * singletons and factories. TMessageCracker keeps a reference to a TMessage, so writes through its
 * properties land in that shared message. The Hi/Lo accessors split the 32-bit WParam and LParam
 * into 16-bit halves and rebuild them. TMessage also implements IConvertible: every scalar
 * conversion throws through Invalid, and ToType succeeds only by building a TMessageCracker
 * subclass around the message through reflection. Each type's static constructor first runs the
 * class constructor of Elrevia.Vcl.Units.Messages.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// TMessageBase supplies the IConvertible-shaped members that TMessage exposes, but it does not
  /// implement IConvertible itself. These members are reached through TMessage's explicit interface
  /// methods.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TMessageBase
  {

    /// <summary>
    /// Metaclass for TMessageBase: one shared Instance stands for the type itself and Create builds
    /// new objects, so code holding a ClassReference can make instances without naming the type.
    /// </summary>
    [ComVisible(false), CLSCompliant(false)]
    public class TMessageBaseClass : ClassReference
    {
      public static TMessageBase.TMessageBaseClass Instance;

      //! Constructors 

      static TMessageBaseClass()
      {
        // Instance is assigned before TMessageBase's class constructor is forced, so that
        // constructor, and anything it starts, already sees a non-null Instance.
        Instance = new TMessageBase.TMessageBaseClass();
        RuntimeHelpers.RunClassConstructor(typeof(TMessageBase).TypeHandle);
      }

      /// <summary>
      /// FInstanceTypeHandle ties this metaclass to TMessageBase; unlike TMessageClass, no
      /// FClassParent is set here.
      /// </summary>
      public TMessageBaseClass() { FInstanceTypeHandle = typeof(TMessageBase).TypeHandle; }

      public virtual object Create() { return new TMessageBase(); }
    }
    #region constructor
    /// <summary>
    /// Forces the Messages unit's class constructor before TMessageBase is first used, so
    /// unit-level setup runs ahead of any message object.
    /// </summary>
    static TMessageBase() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    #endregion
    public TMessageBase() { }
    /// <summary>
    /// Raises the invalid-type-conversion error, with its text loaded from the SysConst resources.
    /// It never returns normally, so every conversion method that calls it ends here.
    /// </summary>
    protected internal void Invalid()
    {
      throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.SysConst), "Elrevia.Vcl.SysConst:SInvalidTypeConversion"));
    }
    /// <summary>
    /// Object is the only type code reported, and this is the only conversion member in the class
    /// that doesn't throw.
    /// </summary>
    protected internal TypeCode GetTypeCode()
    {
      return System.TypeCode.Object;
    }
    /// <summary>
    /// The return after Invalid is never reached and only satisfies the compiler; the same holds
    /// for every To... method below.
    /// </summary>
    protected internal bool ToBoolean(IFormatProvider Provider)
    {
      Invalid();
      return false;
    }
    protected internal Byte ToByte(IFormatProvider Provider)
    {
      Invalid();
      return 0;
    }
    protected internal Char ToChar(IFormatProvider Provider)
    {
      Invalid();
      return '\0';
    }
    protected internal DateTime ToDateTime(IFormatProvider Provider)
    {
      Invalid();
      return default(DateTime);
    }
    protected internal decimal ToDecimal(IFormatProvider Provider)
    {
      Invalid();
      return default(decimal);
    }
    protected internal double ToDouble(IFormatProvider Provider)
    {
      Invalid();
      return 0d;
    }
    protected internal Int16 ToInt16(IFormatProvider Provider)
    {
      Invalid();
      return 0;
    }
    protected internal Int32 ToInt32(IFormatProvider Provider)
    {
      Invalid();
      return 0;
    }
    protected internal Int64 ToInt64(IFormatProvider Provider)
    {
      Invalid();
      return 0L;
    }
    protected internal SByte ToSByte(IFormatProvider Provider)
    {
      Invalid();
      return 0;
    }
    protected internal Single ToSingle(IFormatProvider Provider)
    {
      Invalid();
      return 0f;
    }
    protected internal String ToString(IFormatProvider Provider)
    {
      Invalid();
      return "";
    }
    /// <summary>
    /// The base ToType rejects every target type; TMessage hides it with a version that can build a
    /// cracker.
    /// </summary>
    protected internal Object ToType(Type ToType, IFormatProvider Provider)
    {
      Invalid();
      return null;
    }
    protected internal UInt16 ToUInt16(IFormatProvider Provider)
    {
      Invalid();
      return 0;
    }
    protected internal UInt32 ToUInt32(IFormatProvider Provider)
    {
      Invalid();
      return 0u;
    }
    protected internal UInt64 ToUInt64(IFormatProvider Provider)
    {
      Invalid();
      return 0ul;
    }
    /// <summary>
    /// The object-model helpers from here on forward to TObjectHelper, passing this instance or the
    /// metaclass given as Self.
    /// </summary>
    public void Free() { TObjectHelper.Free(this); }
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
    /// <summary>
    /// Class-level queries take the metaclass object as Self because that nested object stands in
    /// for the type.
    /// </summary>
    [TMethod(4u)]
    public static String ClassName(TMessageBaseClass Self) { return TObjectHelper.ClassName(Self); }
    [TMethod(4u)]
    public static bool ClassNameIs(TMessageBaseClass Self, [In] String Name) { return TObjectHelper.ClassNameIs(Self, Name); }
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TMessageBaseClass Self) { return TObjectHelper.ClassParent(Self); }
    [TMethod(4u)]
    public static System.Type ClassInfo(TMessageBaseClass Self) { return TObjectHelper.ClassInfo(Self); }
    [TMethod(4u)]
    public static bool InheritsFrom(TMessageBaseClass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TMessageBaseClass Self, [In] String AName) { return TObjectHelper.MethodAddress(Self, AName); }
    [TMethod(4u)]
    public static String MethodName(TMessageBaseClass Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
    public object FieldAddress([In] String AName) { return TObjectHelper.FieldAddress(this, AName); }
    /// <summary>
    /// Hands the message object, by reference, to TObjectHelper.Dispatch with this object as the
    /// receiver.
    /// </summary>
    public void Dispatch(ref Object Message) { TObjectHelper.Dispatch(this, ref Message); }
  }
  /// <summary>
  /// Holds one message as four public Int32 fields and exposes the 16-bit halves of WParam and
  /// LParam as properties.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TMessage : TMessageBase, IConvertible
  {

    [ComVisible(false), CLSCompliant(false)]
    public class TMessageClass : TMessageBase.TMessageBaseClass
    {
      /// <summary>
      /// Hides the base Instance, so TMessage.TMessageClass.Instance yields the TMessage metaclass
      /// while TMessageBaseClass.Instance keeps the base one.
      /// </summary>
      public static new TMessage.TMessageClass Instance;

      //! Constructors 
      public TMessageClass() { FInstanceTypeHandle = typeof(TMessage).TypeHandle; FClassParent = TMessageBase.TMessageBaseClass.Instance; }
      #region constructor
      static TMessageClass()
      {
        // Fills the shared metaclass before running TMessage's class constructor. FClassParent in
        // the instance constructor reads TMessageBase.TMessageBaseClass.Instance, which starts TMessageBase.TMessageBaseClass's
        // static constructor if it has not run yet.
        Instance = new TMessage.TMessageClass();
        RuntimeHelpers.RunClassConstructor(typeof(TMessage).TypeHandle);
      }
      #endregion

      public new virtual object Create() { return new TMessage(); }
      /// <summary>
      /// Each Create overload forwards to the matching TMessage constructor and returns the result
      /// as object. The cracker and TMessage overloads copy fields into a new message rather than
      /// sharing one.
      /// </summary>
      public virtual object Create(UInt32 Msg, Int32 WParam, Int32 LParam) { return new TMessage(Msg, WParam, LParam); }
      public virtual object Create(TMessageCracker Message) { return new TMessage(Message); }
      public virtual object Create(TMessage Message) { return new TMessage(Message); }
    }
    /// <summary>
    /// Msg is stored signed; the UInt32 constructor and the cracker's Msg property convert between
    /// the two forms by bit pattern.
    /// </summary>
    public Int32 Msg;
    public Int32 WParam;
    public Int32 LParam;
    /// <summary>
    /// Only the copy constructors or callers set Result; the other constructors leave it at 0.
    /// </summary>
    public Int32 Result;
    #region constructor
    static TMessage() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle); }
    #endregion
    /// <summary>
    /// The cast to UInt32 makes the shift logical, so sign bits don't spread. LParam -1 gives
    /// 65535, and 0x12345678 gives 0x1234.
    /// </summary>
    internal UInt16 GetLParamHi()
    {
      UInt16 GetLParamHi; 
      unchecked { GetLParamHi = (UInt16)((UInt32)LParam >> 16); }
      return GetLParamHi;
    }
    /// <summary>
    /// Masking with 65535 keeps the low 16 bits, so LParam 0x12345678 gives 0x5678.
    /// </summary>
    internal UInt16 GetLParamLo()
    {
      UInt16 GetLParamLo; 
      unchecked { GetLParamLo = (UInt16)((UInt32)LParam & 65535); }
      return GetLParamLo;
    }
    /// <summary>
    /// Same split as GetLParamHi, applied to WParam.
    /// </summary>
    internal UInt16 GetWParamHi()
    {
      UInt16 GetWParamHi; 
      unchecked { GetWParamHi = (UInt16)((UInt32)WParam >> 16); }
      return GetWParamHi;
    }
    internal UInt16 GetWParamLo()
    {
      UInt16 GetWParamLo; 
      unchecked { GetWParamLo = (UInt16)((UInt32)WParam & 65535); }
      return GetWParamLo;
    }
    /// <summary>
    /// Keeps the low half and puts Value in bits 16 to 31. LParam 0x12345678 with Value 0xABCD
    /// becomes 0xABCD5678; unchecked lets the result turn negative when Value's top bit is set.
    /// </summary>
    internal void SetLParamHi([In] UInt16 Value)
    {
      unchecked { LParam = (LParam & 65535) | (Value << 16); }
    }
    internal void SetLParamLo([In] UInt16 Value)
    {
      // The mask -65536 keeps only the high half before Value fills the low 16 bits. LParam
      // 0x12345678 with Value 0xABCD becomes 0x1234ABCD.
      unchecked { LParam = (LParam & ((Int32)(-65536))) | Value; }
    }
    internal void SetWParamHi([In] UInt16 Value)
    {
      // Same rebuild as SetLParamHi, applied to WParam.
      unchecked { WParam = (WParam & 65535) | (Value << 16); }
    }
    internal void SetWParamLo([In] UInt16 Value)
    {
      unchecked { WParam = (WParam & ((Int32)(-65536))) | Value; }
    }
    /// <summary>
    /// Succeeds only for strict subclasses of TMessageCracker, since IsSubclassOf is false for
    /// TMessageCracker itself. The subclass also needs a public constructor that GetConstructor
    /// matches to this object's runtime type, and that constructor receives this message. Any other
    /// target, or a missing constructor, ends in Invalid.
    /// </summary>
    protected internal new Object ToType(Type ToType, IFormatProvider Provider)
    {
      Type[] argtypes = default(Type[]);
      Object[] parameters = default(Object[]);
      System.Reflection.ConstructorInfo constructor;
      if (ToType.IsSubclassOf(typeof(TMessageCracker)))
      {
        argtypes = new Type[1];
        // Uses the runtime type, so for a TMessage subclass the lookup is made with that subclass
        // rather than with TMessage.
        argtypes[0] = GetType();
        constructor = ToType.GetConstructor(argtypes);
        if (null != (Object)(constructor))
        {
          parameters = new Object[1];
          parameters[0] = this;
          return constructor.Invoke(parameters);
        }
      }
      Invalid();
      return null;
    }
    /// <summary>
    /// IConvertible callers reach the cracker-building ToType through this explicit implementation
    /// rather than the throwing base version.
    /// </summary>
    object System.IConvertible.ToType(Type ToType, IFormatProvider Provider)
    {
      return this.ToType(ToType, Provider);
    }
    public TMessage() { }
    /// <summary>
    /// Msg arrives unsigned and is stored as Int32; Result stays 0.
    /// </summary>
    public TMessage(UInt32 Msg, Int32 WParam, Int32 LParam)
    {
      this.Msg = (Int32)Msg;
      this.WParam = WParam;
      this.LParam = LParam;
    }
    /// <summary>
    /// Copies the four fields out of the cracker's wrapped message, so the new TMessage is
    /// independent of that message afterwards.
    /// </summary>
    public TMessage(TMessageCracker Message)
    {
      Msg = Message.OriginalMessage.Msg;
      WParam = Message.OriginalMessage.WParam;
      LParam = Message.OriginalMessage.LParam;
      Result = Message.OriginalMessage.Result;
    }
    /// <summary>
    /// Field-by-field copy; later changes to either message don't affect the other.
    /// </summary>
    public TMessage(TMessage Message)
    {
      Msg = Message.Msg;
      WParam = Message.WParam;
      LParam = Message.LParam;
      Result = Message.Result;
    }
    /// <summary>
    /// The half-word properties go through the Get/Set helpers above, so writing one half never
    /// disturbs the other.
    /// </summary>
    [Browsable(false)]
    public UInt16 WParamLo { get { return GetWParamLo(); } [param: In] set { SetWParamLo(value); } }
    [Browsable(false)]
    public UInt16 WParamHi { get { return GetWParamHi(); } [param: In] set { SetWParamHi(value); } }
    [Browsable(false)]
    public UInt16 LParamLo { get { return GetLParamLo(); } [param: In] set { SetLParamLo(value); } }
    [Browsable(false)]
    public UInt16 LParamHi { get { return GetLParamHi(); } [param: In] set { SetLParamHi(value); } }
    /// <summary>
    /// Each new member in this block forwards to TMessageBase, and the matching explicit
    /// IConvertible member forwards to it. All scalar conversions therefore throw, while
    /// GetTypeCode reports Object.
    /// </summary>
    protected internal new TypeCode GetTypeCode()
    {
      return base.GetTypeCode();
    }
    TypeCode System.IConvertible.GetTypeCode()
    {
      return GetTypeCode();
    }
    protected internal new bool ToBoolean(IFormatProvider Provider)
    {
      return base.ToBoolean(Provider);
    }
    bool System.IConvertible.ToBoolean(IFormatProvider Provider)
    {
      return ToBoolean(Provider);
    }
    protected internal new char ToChar(IFormatProvider Provider)
    {
      return base.ToChar(Provider);
    }
    char System.IConvertible.ToChar(IFormatProvider Provider)
    {
      return ToChar(Provider);
    }
    protected internal new sbyte ToSByte(IFormatProvider Provider)
    {
      return base.ToSByte(Provider);
    }
    sbyte System.IConvertible.ToSByte(IFormatProvider Provider)
    {
      return ToSByte(Provider);
    }
    protected internal new byte ToByte(IFormatProvider Provider)
    {
      return base.ToByte(Provider);
    }
    byte System.IConvertible.ToByte(IFormatProvider Provider)
    {
      return ToByte(Provider);
    }
    protected internal new short ToInt16(IFormatProvider Provider)
    {
      return base.ToInt16(Provider);
    }
    short System.IConvertible.ToInt16(IFormatProvider Provider)
    {
      return ToInt16(Provider);
    }
    protected internal new ushort ToUInt16(IFormatProvider Provider)
    {
      return base.ToUInt16(Provider);
    }
    ushort System.IConvertible.ToUInt16(IFormatProvider Provider)
    {
      return ToUInt16(Provider);
    }
    protected internal new int ToInt32(IFormatProvider Provider)
    {
      return base.ToInt32(Provider);
    }
    Int32 System.IConvertible.ToInt32(IFormatProvider Provider)
    {
      return ToInt32(Provider);
    }
    protected internal new uint ToUInt32(IFormatProvider Provider)
    {
      return base.ToUInt32(Provider);
    }
    uint System.IConvertible.ToUInt32(IFormatProvider Provider)
    {
      return ToUInt32(Provider);
    }
    protected internal new long ToInt64(IFormatProvider Provider)
    {
      return base.ToInt64(Provider);
    }
    Int64 System.IConvertible.ToInt64(IFormatProvider Provider)
    {
      return ToInt64(Provider);
    }
    protected internal new ulong ToUInt64(IFormatProvider Provider)
    {
      return base.ToUInt64(Provider);
    }
    UInt64 System.IConvertible.ToUInt64(IFormatProvider Provider)
    {
      return ToUInt64(Provider);
    }
    protected internal new float ToSingle(IFormatProvider Provider)
    {
      return base.ToSingle(Provider);
    }
    float System.IConvertible.ToSingle(IFormatProvider Provider)
    {
      return ToSingle(Provider);
    }
    protected internal new double ToDouble(IFormatProvider Provider)
    {
      return base.ToDouble(Provider);
    }
    double System.IConvertible.ToDouble(IFormatProvider Provider)
    {
      return ToDouble(Provider);
    }
    protected internal new decimal ToDecimal(IFormatProvider Provider)
    {
      return base.ToDecimal(Provider);
    }
    decimal System.IConvertible.ToDecimal(IFormatProvider Provider)
    {
      return ToDecimal(Provider);
    }
    protected internal new DateTime ToDateTime(IFormatProvider Provider)
    {
      return base.ToDateTime(Provider);
    }
    DateTime System.IConvertible.ToDateTime(IFormatProvider Provider)
    {
      return ToDateTime(Provider);
    }
    protected internal new String ToString(IFormatProvider Provider)
    {
      return base.ToString(Provider);
    }
    /// <summary>
    /// This throwing conversion is distinct from the parameterless Object.ToString, which the class
    /// leaves inherited.
    /// </summary>
    String System.IConvertible.ToString(IFormatProvider Provider)
    {
      return ToString(Provider);
    }
  }
  /// <summary>
  /// A typed view over one TMessage. The constructor taking a TMessage stores that reference, so
  /// getters read the caller's current message and all setters except the LPSTR ones write into it.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TMessageCracker
  {
    /// <summary>
    /// Metaclass with one shared Instance; its Create overloads mirror the two public constructors.
    /// </summary>
    [ComVisible(false), CLSCompliant(false)]
    public class TMessageCrackerClass : ClassReference
    {
      public static TMessageCracker.TMessageCrackerClass Instance;

      //! Constructors 
      public TMessageCrackerClass() { FInstanceTypeHandle = typeof(TMessageCracker).TypeHandle; }
      static TMessageCrackerClass()
      {
        // As in the other metaclasses, Instance is set before TMessageCracker's class constructor
        // is forced.
        Instance = new TMessageCracker.TMessageCrackerClass();
        RuntimeHelpers.RunClassConstructor(typeof(TMessageCracker).TypeHandle);
      }

      public virtual object Create() { return new TMessageCracker(); }
      public virtual object Create(TMessage Message) { return new TMessageCracker(Message); }
    }
    static TMessageCracker()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
    }
    /// <summary>
    /// FMessage is the only state. The parameterless constructor gives it a fresh TMessage, so it
    /// is non-null after either constructor unless null is passed in.
    /// </summary>
    internal TMessage FMessage;
    protected internal int GetLParam()
    {
      return FMessage.LParam;
    }
    /// <summary>
    /// Converts -1 to LongBool for any nonzero LParam and 0 otherwise, so LParam 5 and LParam -7
    /// give the same result.
    /// </summary>
    protected internal LongBool GetLParamBool()
    {
      return (LongBool)(-((LParam != 0)?1:0));
    }
    protected internal int GetLParamHandle()
    {
      return LParam;
    }
    /// <summary>
    /// The handle getters return the Int32 LParam as uint, and the attribute marks which handle
    /// kind the value stands for.
    /// </summary>
    [return: HICON]
    protected internal uint GetLParamHICON()
    {
      return (uint)LParam;
    }
    [return: HMENU]
    protected internal uint GetLParamHMENU()
    {
      return (uint)LParam;
    }
    [return: HWND]
    protected internal uint GetLParamHWND()
    {
      return (uint)LParam;
    }
    /// <summary>
    /// Reads a null-terminated string from the address held in LParam through
    /// Marshal.PtrToStringAuto. LParam must point to such a string at the time of the call.
    /// </summary>
    protected internal String GetLParamLPSTR()
    {
      return Marshal.PtrToStringAuto((IntPtr)LParam);
    }
    protected internal ushort GetLParamHi()
    {
      return FMessage.LParamHi;
    }
    protected internal ushort GetLParamLo()
    {
      return FMessage.LParamLo;
    }
    /// <summary>
    /// Reads the high half as a signed 16-bit value, so without overflow checking 65535 comes back
    /// as -1.
    /// </summary>
    protected internal short GetLParamHiSmall()
    {
      return (short)FMessage.LParamHi;
    }
    protected internal short GetLParamLoSmall()
    {
      return (short)FMessage.LParamLo;
    }
    /// <summary>
    /// Reads through the LParamHi property, which lands on FMessage. It gives the WordBool for -1
    /// when that half is nonzero and for 0 otherwise.
    /// </summary>
    protected internal WordBool GetLParamHiWordBool()
    {
      return (WordBool)(short)(-((LParamHi != 0)?1:0));
    }
    protected internal WordBool GetLParamLoWordBool()
    {
      return (WordBool)(short)(-((LParamLo != 0)?1:0));
    }
    /// <summary>
    /// Msg is stored as Int32 and returned as uint by reinterpreting its bits.
    /// </summary>
    protected internal uint GetMsg()
    {
      return (uint)FMessage.Msg;
    }
    protected internal int GetResult()
    {
      return FMessage.Result;
    }
    protected internal int GetWParam()
    {
      return FMessage.WParam;
    }
    protected internal LongBool GetWParamBool()
    {
      // Same rule as GetLParamBool, applied to WParam.
      return (LongBool)(-((WParam != 0)?1:0));
    }
    /// <summary>
    /// Like the LParam handle getters, these return WParam's bits as uint and tag the handle kind
    /// with an attribute.
    /// </summary>
    [return: HDC]
    protected internal uint GetWParamHDC()
    {
      return (uint)WParam;
    }
    [return: HFONT]
    protected internal uint GetWParamHFONT()
    {
      return (uint)WParam;
    }
    [return: HMENU]
    protected internal uint GetWParamHMENU()
    {
      return (uint)WParam;
    }
    [return: HRGN]
    protected internal uint GetWParamHRGN()
    {
      return (uint)WParam;
    }
    [return: HWND]
    protected internal uint GetWParamHWND()
    {
      return (uint)WParam;
    }
    /// <summary>
    /// Same as GetLParamLPSTR, but reads from the address held in WParam.
    /// </summary>
    protected internal String GetWParamLPSTR()
    {
      return Marshal.PtrToStringAuto((IntPtr)WParam);
    }
    protected internal int GetWParamHandle()
    {
      return WParam;
    }
    protected internal ushort GetWParamHi()
    {
      return FMessage.WParamHi;
    }
    protected internal ushort GetWParamLo()
    {
      return FMessage.WParamLo;
    }
    protected internal short GetWParamHiSmall()
    {
      return (short)FMessage.WParamHi;
    }
    protected internal short GetWParamLoSmall()
    {
      return (short)FMessage.WParamLo;
    }
    protected internal WordBool GetWParamHiWordBool()
    {
      return (WordBool)(short)(-((WParamHi != 0)?1:0));
    }
    protected internal WordBool GetWParamLoWordBool()
    {
      return (WordBool)(short)(-((WParamLo != 0)?1:0));
    }
    /// <summary>
    /// The only write path to LParam: the bool, handle and half setters all end up changing
    /// FMessage.LParam through here or through TMessage's half setters.
    /// </summary>
    protected internal void SetLParam([In] int Value)
    {
      FMessage.LParam = (int)Value;
    }
    /// <summary>
    /// Stores the Int32 conversion of Value unchanged, so the value placed in LParam depends on how
    /// the LongBool converts.
    /// </summary>
    protected internal void SetLParamBool([In] LongBool Value)
    {
      LParam = (int)Value;
    }
    protected internal void SetLParamHandle([In] int Value)
    {
      LParam = Value;
    }
    protected internal void SetLParamHICON([In, HICON] uint Value)
    {
      LParam = (Int32)Value;
    }
    protected internal void SetLParamHMENU([In, HMENU] uint Value)
    {
      LParam = (Int32)Value;
    }
    protected internal void SetLParamHWND([In, HWND] uint Value)
    {
      LParam = (Int32)Value;
    }
    /// <summary>
    /// Writes Value's platform bytes into the memory that LParam points to, copying exactly the
    /// byte count PlatformBytesOf returns. LParam must already hold the address of writable memory
    /// large enough for them.
    /// </summary>
    protected internal void SetLParamLPSTR([In] String Value)
    {
      byte[] buffer = default(byte[]);
      buffer = Elrevia.Delphi.Units.System.PlatformBytesOf(Value);
      Marshal.Copy(buffer, 0, (IntPtr)LParam, buffer != null ? buffer.Length : 0);
    }
    protected internal void SetLParamHi([In] UInt16 Value)
    {
      FMessage.LParamHi = (UInt16)Value;
    }
    protected internal void SetLParamLo([In] UInt16 Value)
    {
      FMessage.LParamLo = (UInt16)Value;
    }
    /// <summary>
    /// The signed half is stored by its bit pattern, so without overflow checking -1 becomes 65535
    /// in bits 16 to 31.
    /// </summary>
    protected internal void SetLParamHiSmall([In] Int16 Value)
    {
      FMessage.LParamHi = (UInt16)Value;
    }
    protected internal void SetLParamLoSmall([In] Int16 Value)
    {
      FMessage.LParamLo = (UInt16)Value;
    }
    /// <summary>
    /// Converts Value through Int16 to an unsigned half, so a WordBool that converts to -1 fills
    /// the high half with 65535.
    /// </summary>
    protected internal void SetLParamHiWordBool([In] WordBool Value)
    {
      LParamHi = (UInt16)(Int16)Value;
    }
    protected internal void SetLParamLoWordBool([In] WordBool Value)
    {
      LParamLo = (UInt16)(Int16)Value;
    }
    /// <summary>
    /// The unsigned message number is stored in the Int32 field by its bits.
    /// </summary>
    protected internal void SetMsg([In] uint Value)
    {
      FMessage.Msg = (int)Value;
    }
    /// <summary>
    /// Result goes straight into the shared TMessage, so whoever holds the original message sees
    /// the value set here.
    /// </summary>
    protected internal void SetResult([In] int Value)
    {
      FMessage.Result = (int)Value;
    }
    protected internal void SetWParam([In] int Value)
    {
      FMessage.WParam = (int)Value;
    }
    protected internal void SetWParamBool([In] LongBool Value)
    {
      WParam = (int)Value;
    }
    protected internal void SetWParamHDC([In, HDC] uint Value)
    {
      WParam = (Int32)Value;
    }
    protected internal void SetWParamHFONT([In, HFONT] uint Value)
    {
      WParam = (Int32)Value;
    }
    protected internal void SetWParamHMENU([In, HMENU] uint Value)
    {
      WParam = (Int32)Value;
    }
    protected internal void SetWParamHRGN([In, HRGN] uint Value)
    {
      WParam = (Int32)Value;
    }
    protected internal void SetWParamHWND([In, HWND] uint Value)
    {
      WParam = (Int32)Value;
    }
    /// <summary>
    /// Same copy as SetLParamLPSTR, aimed at the address held in WParam.
    /// </summary>
    protected internal void SetWParamLPSTR([In] String Value)
    {
      byte[] buffer = default(byte[]);
      buffer = Elrevia.Delphi.Units.System.PlatformBytesOf(Value);
      Marshal.Copy(buffer, 0, (IntPtr)WParam, buffer != null ? buffer.Length : 0);
    }
    protected internal void SetWParamHandle([In] int Value)
    {
      WParam = Value;
    }
    protected internal void SetWParamHi([In] UInt16 Value)
    {
      FMessage.WParamHi = (UInt16)Value;
    }
    protected internal void SetWParamLo([In] UInt16 Value)
    {
      FMessage.WParamLo = (UInt16)Value;
    }
    /// <summary>
    /// The signed low/high WParam setters store bit patterns the same way as their LParam
    /// counterparts.
    /// </summary>
    protected internal void SetWParamHiSmall([In] Int16 Value)
    {
      FMessage.WParamHi = (UInt16)Value;
    }
    protected internal void SetWParamLoSmall([In] Int16 Value)
    {
      FMessage.WParamLo = (UInt16)Value;
    }
    /// <summary>
    /// Same WordBool-to-half conversion as SetLParamHiWordBool, applied to WParam.
    /// </summary>
    protected internal void SetWParamHiWordBool([In] WordBool Value)
    {
      WParamHi = (UInt16)(Int16)Value;
    }
    protected internal void SetWParamLoWordBool([In] WordBool Value)
    {
      WParamLo = (UInt16)(Int16)Value;
    }
    /// <summary>
    /// These properties are the cracker's internal surface, and each one reads or writes FMessage
    /// through the Get/Set methods above.
    /// </summary>
    protected internal uint Msg { get { return GetMsg(); } [param: In] set { SetMsg(value); } }
    protected internal Int32 WParam { get { return GetWParam(); } [param: In] set { SetWParam(value); } }
    protected internal Int32 LParam { get { return GetLParam(); } [param: In] set { SetLParam(value); } }
    protected internal Int32 Result { get { return GetResult(); } [param: In] set { SetResult(value); } }
    protected internal UInt16 WParamLo { get { return GetWParamLo(); } [param: In] set { SetWParamLo(value); } }
    protected internal UInt16 WParamHi { get { return GetWParamHi(); } [param: In] set { SetWParamHi(value); } }
    protected internal UInt16 LParamLo { get { return GetLParamLo(); } [param: In] set { SetLParamLo(value); } }
    protected internal UInt16 LParamHi { get { return GetLParamHi(); } [param: In] set { SetLParamHi(value); } }
    /// <summary>
    /// Gives this cracker its own zeroed TMessage.
    /// </summary>
    public TMessageCracker() { FMessage = new TMessage(); }
    /// <summary>
    /// Stores the reference, not a copy, so Message and this cracker share state from here on.
    /// </summary>
    public TMessageCracker(TMessage Message) { FMessage = Message; }
    /// <summary>
    /// Returns that same shared TMessage, which the TMessage(TMessageCracker) constructor copies
    /// from.
    /// </summary>
    [Browsable(false)]
    public TMessage OriginalMessage { get { return FMessage; } }
    public void Free() { TObjectHelper.Free(this); }
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
    [TMethod(4u)]
    public static String ClassName(TMessageCrackerClass Self) { return TObjectHelper.ClassName(Self); }
    [TMethod(4u)]
    public static bool ClassNameIs(TMessageCrackerClass Self, [In] String Name) { return TObjectHelper.ClassNameIs(Self, Name); }
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TMessageCrackerClass Self) { return TObjectHelper.ClassParent(Self); }
    [TMethod(4u)]
    public static System.Type ClassInfo(TMessageCrackerClass Self) { return TObjectHelper.ClassInfo(Self); }
    [TMethod(4u)]
    public static bool InheritsFrom(TMessageCrackerClass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TMessageCrackerClass Self, [In] String AName) { return TObjectHelper.MethodAddress(Self, AName); }
    [TMethod(4u)]
    public static String MethodName(TMessageCrackerClass Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
    public object FieldAddress([In] String AName) { return TObjectHelper.FieldAddress(this, AName); }
    public void Dispatch(ref Object Message) { TObjectHelper.Dispatch(this, ref Message); }
  }
  /// <summary>
  /// HMENU and HRGN are marker types aliased to uint and applied above as attributes on uint handle
  /// values. GetImplType reports uint as the underlying type.
  /// </summary>
  [TAlias(typeof(uint))]
  public class HMENU : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(uint);
    }
  }
  /// <summary>
  /// Region-handle marker, built the same way as HMENU.
  /// </summary>
  [TAlias(typeof(uint))]
  public class HRGN : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(uint);
    }
  }
}
