/*
 * Supplies a Pascal-style runtime library as static helpers: resource-string lookup, Val-style
 * integer parsing that reports a 1-based error position, truncation and rounding, conversions
 * between strings and byte arrays, 80-bit extended float packing, bit-array sets, and
 * length-prefixed short strings and dynamic arrays with 1-based Copy, Delete and Insert. Shared
 * state lives in static fields that the static constructor sets up through InitSystem, so
 * AnsiEncoding and the main-thread reference are ready before any helper runs. The lookup tables
 * for resource managers and metaclasses are replaced as whole clones rather than changed in place.
 * I/O failures travel as a per-thread code that SetInOutRes records and IOResult turns into a
 * typed exception.
 */
using System;
using Elrevia.Delphi;
using System.Reflection;
using System.Threading;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Resources;
using System.Text;
using System.Security;
using type = System.Type;

namespace Elrevia.Delphi.Units {
#region class System
public sealed class System {
  /// <summary>
  /// Days per month, indexed as [leap][month - 1]. Row 0 gives 28 for February and row 1 gives 29,
  /// so MonthDays[1][1] is 29.
  /// </summary>
  public static  readonly ushort[][] MonthDays = new [] {
      new ushort[/*12*/] { 31, 28, 31, 30, 31, /*=5*/ 30, 31, 31, 30, 31, /*10*/ 30, 31 },
      new ushort[/*12*/] { 31, 29, 31, 30, 31, /*=5*/ 30, 31, 31, 30, 31, /*10*/ 30, 31 }
  };

  /// <summary>
  /// Each TResourceKeyString constant is a lookup key, not display text. IOResult, InvalidCast and
  /// RangeError pass these keys to LoadResString(typeof(System), key), which resolves them from
  /// this assembly's _ResourceStrings resources.
  /// </summary>
  [TResourceKeyString]
  public const string SMethodMultiError = "Elrevia.Delphi.System:SMethodMultiError";
  [TResourceKeyString]
  public const string SMethodInvokeError = "Elrevia.Delphi.System:SMethodInvokeError";
  /// <summary>
  /// Every Ansi conversion in this class goes through this encoding, including BytesOf, StringOf,
  /// ArrToStr and StrToAnsiStr. Assigning another encoding changes how bytes map to characters in
  /// all of them.
  /// </summary>
  public static Encoding AnsiEncoding;
  // Text.Mode values: reads need Mode equal to fmInput, writes need the fmOutput bit.
  public const ushort fmInput = 1;
  public const ushort fmOutput = 2;
  [TResourceKeyString]
  public const string SCurrencyOutOfRangeError = "Elrevia.Delphi.System:SCurrencyOutOfRangeError";
  [TResourceKeyString]
  public const string SObjectToDateError = "Elrevia.Delphi.System:SObjectToDateError";
  [TResourceKeyString]
  public const string SDateEncodeError = "Elrevia.Delphi.System:SDateEncodeError";
  [TResourceKeyString]
  public const string STimeEncodeError = "Elrevia.Delphi.System:STimeEncodeError";
  [TResourceKeyString]
  public const string SDateTimeEncodeError = "Elrevia.Delphi.System:SDateTimeEncodeError";
  [TResourceKeyString]
  public const string SRangeError = "Elrevia.Delphi.System:SRangeError";
  [TResourceKeyString]
  public const string SInvalidFormatString = "Elrevia.Delphi.System:SInvalidFormatString";
  [TResourceKeyString]
  public const string SInvalidCastString = "Elrevia.Delphi.System:SInvalidCastString";
  [TResourceKeyString]
  public const string SInvalidCast = "Elrevia.Delphi.System:SInvalidCast";
  [TResourceKeyString]
  public const string sFileNotOpenForInput = "Elrevia.Delphi.System:sFileNotOpenForInput";
  [TResourceKeyString]
  public const string sFileNotOpenForOutput = "Elrevia.Delphi.System:sFileNotOpenForOutput";
  [TResourceKeyString]
  public const string sRuntimeErrorCode = "Elrevia.Delphi.System:sRuntimeErrorCode";
  [TResourceKeyString]
  public const string SFileNotFound = "Elrevia.Delphi.System:SFileNotFound";
  [TResourceKeyString]
  public const string SInvalidFilename = "Elrevia.Delphi.System:SInvalidFilename";
  [TResourceKeyString]
  public const string STooManyOpenFiles = "Elrevia.Delphi.System:STooManyOpenFiles";
  [TResourceKeyString]
  public const string SAccessDenied = "Elrevia.Delphi.System:SAccessDenied";
  [TResourceKeyString]
  public const string SEndOfFile = "Elrevia.Delphi.System:SEndOfFile";
  [TResourceKeyString]
  public const string SDiskFull = "Elrevia.Delphi.System:SDiskFull";
  [TResourceKeyString]
  public const string SInvalidInput = "Elrevia.Delphi.System:SInvalidInput";

  public static object UnitFinalizer;
  /// <summary>
  /// Per-thread, so ExceptObject on one thread never sees an exception stored by another thread.
  /// </summary>
  [ThreadStatic] public static object CurrentException;

  public static int RandSeed = 0;
  public static bool IsConsole;
  public static TVCLFreeNotify VCLFreeNotify;
  public static TVCLGetClassName VCLGetClassName;
  public static TVCLInitLocaleOverride VCLInitLocaleOverride;
  public static bool TraditionalClassNames = false;
  public static IProxySystemSupport ProxySystemSupport = null;
  /// <summary>
  /// Maps each Assembly to its ResourceManager. The table is never modified in place, only replaced
  /// by an updated clone, so a reader holding the old reference still sees a complete table.
  /// </summary>
  internal static Hashtable ResourceManagers;
  internal static Thread LMainThread = null;
  internal static int LastRandSeed = -1;
  /// <summary>
  /// Per-thread I/O error code. SetInOutRes stores it, and IOResult throws for it and resets it to
  /// 0, so each thread reports only its own errors.
  /// </summary>
  [ThreadStatic] internal static int InOutRes;
  /// <summary>
  /// Cache from RuntimeTypeHandle to ClassReference used by ClassTypeInfo. InitMetaTypeMap creates
  /// it lazily and AddtoMetaTypeMap replaces it wholesale.
  /// </summary>
  internal static Hashtable MetaTypeMap = null;
  internal static Hashtable MethodMaps;
  /// <summary>
  /// Built by AddExitProc, which combines each new handler in front of the earlier ones.
  /// </summary>
  internal static _FinalizeHandler OnProcessExit;

  static System() {
    InitSystem();
  }

  /// <summary>
  /// Resolves ID against the "_ResourceStrings" resources of the assembly that called this method.
  /// The first call runs VCLInitLocaleOverride before the table exists, so any locale override is
  /// in place before a ResourceManager is created. One manager is made per assembly, and GetString
  /// returns null for a key it cannot find.
  /// </summary>
  public static string LoadResString(string ID) {
    if (ResourceManagers == null) {
      if (VCLInitLocaleOverride != null) {
        VCLInitLocaleOverride();
      }
      ResourceManagers = new Hashtable();
    }
    Assembly CallingAssembly = Assembly.GetCallingAssembly();
    ResourceManager Manager = ResourceManagers[CallingAssembly] as ResourceManager;
    if (Manager == null) {
      Manager = new ResourceManager("_ResourceStrings", CallingAssembly);
      // Copy-on-write: the new manager goes into a clone, which then replaces the shared
      // reference. The Contains check keeps a manager that another call may already have added.
      Hashtable NewTable = ResourceManagers.Clone() as Hashtable;
      if (!NewTable.Contains(CallingAssembly)) {
        NewTable.Add(CallingAssembly, Manager);
      }
      ResourceManagers = NewTable;
    }
    string Result = Manager.GetString(ID);
    return Result;
  }

  /// <summary>
  /// Same lookup, but keyed by AType's assembly instead of the caller's, so keys owned by this
  /// class resolve from this assembly whoever calls. A SecurityException from the locale override
  /// is swallowed so the lookup still proceeds.
  /// </summary>
  public static string LoadResString(type AType, string ID) {
    if (ResourceManagers == null) {
      if (VCLInitLocaleOverride != null) {
        try {
          VCLInitLocaleOverride();
        }
        catch (SecurityException E) {
          CurrentException = E;
          CurrentException = null;
        }
      }
      ResourceManagers = new Hashtable();
    }
    Assembly TypeAssembly = AType.Assembly;
    ResourceManager Manager = ResourceManagers[TypeAssembly] as ResourceManager;
    if (Manager == null) {
      Manager = new ResourceManager("_ResourceStrings", TypeAssembly);
      Hashtable NewTable = ResourceManagers.Clone() as Hashtable;
      if (!NewTable.Contains(TypeAssembly)) {
        NewTable.Add(TypeAssembly, Manager);
      }
      ResourceManagers = NewTable;
    }
    string Result = Manager.GetString(ID);
    return Result;
  }

  public static void ConvertError(string ACaption) {
    throw new EConvertError(ACaption);
  }

  public static void InvalidCastError(string ACaption) {
    throw new InvalidCastException(ACaption);
  }

  public static void OverflowError(string ACaption) {
    throw new OverflowException(ACaption);
  }

  /// <summary>
  /// Reads and writes the thread-static CurrentException of the calling thread.
  /// </summary>
  public static object ExceptObject {
    get { return CurrentException; }
    set { CurrentException = value; }
  }

  /// <summary>
  /// Returns the thread captured by InitSystem, which is the thread that first triggered this
  /// class's static constructor.
  /// </summary>
  public static Thread MainThread() {
    var Result = LMainThread;
    return Result;
  }

  /// <summary>
  /// Truncates toward zero through Int, then converts: Trunc(-2.7) gives Int(-2.7) = -2.0 and then
  /// -2. The double is already whole, so Convert.ToInt64 does no rounding, but it throws
  /// OverflowException for NaN or values outside the long range.
  /// </summary>
  public static long Trunc(double AValue) {
    long Result = Convert.ToInt64(Int(AValue));
    return Result;
  }

  /// <summary>
  /// Rounds to the nearest whole number with halves to even; NaN or a value outside the long range
  /// throws OverflowException.
  /// </summary>
  public static long Round(double AValue) {
    long Result = checked((long) Math.Round(AValue));
    return Result;
  }

  /// <summary>
  /// Drops the fraction toward zero: positive values use Floor, and zero and negative values use
  /// Ceiling. So Int(2.7) is 2 and Int(-2.7) is -2; NaN fails the test and Ceiling returns it
  /// unchanged.
  /// </summary>
  public static double Int(double AValue) {
    double Result;
    if (AValue > 0) {
      Result = Math.Floor(AValue);
    }
    else {
      Result = Math.Ceiling(AValue);
    }
    return Result;
  }

  /// <summary>
  /// char.ToUpper uses the current culture, so the result can vary with the thread's culture
  /// settings.
  /// </summary>
  public static char UpCase(char Ch) {
    char Result = char.ToUpper(Ch);
    return Result;
  }

  /// <summary>
  /// Core of ValInt32 and ValInt64. Parses an integer that may have leading spaces, a sign, and a
  /// hex prefix ($, X, x or 0x). Code is 0 when the whole string was used; otherwise it is the
  /// 1-based position where parsing stopped, and the value read so far is still returned. Example:
  /// "  12x" skips two spaces, reads 12 and stops at 'x', giving 12 with Code 5. Null or empty
  /// input gives 0 with Code 1.
  /// </summary>
  internal static long ValInt64Cvt(string s, ref int Code, long MinValue, long MaxValue,
      int MaxHexLen) {
    int i = 1, Len;
    long Result;
    bool IsNeg;
    int DigVal = 0;
    Result = 0;
    Len = s == null ? 0 : s.Length;
    if (Len <= 0) {
      Code = i;
      return Result;
    }
    while (i <= Len && s[ i - 1] == ' ') {
      i++;
    }
    // A string of only spaces gives Code Len + 1, for example 4 for "   ".
    if (i > Len) {
      Code = i;
    }
    else {
    bool SyntaxOfs;
    IsNeg = false;
    if (s[ i - 1] == '-') {
      IsNeg = true;
      i++;
    }
    else if (s[ i - 1] == '+') {
      i++;
    }
    // SyntaxOfs stays true until at least one digit is accepted. So a lone sign or prefix such as
    // "-" or "$" gives a nonzero Code even though the string is used up.
    SyntaxOfs = true;
    bool IsHex = false;
    if (i > Len) {
      Code = i;
    }
    else {
    switch (s[ i - 1]) {
      case '$' : case 'X' : case 'x' : 
        IsHex = true;
        i++;
        break;
      case '0' : 
        // "0x" counts as a prefix only when a character follows the 0; a lone "0" is read as a
        // decimal digit.
        IsHex = i < Len && (s[ i + 1 - 1] == 'X' || s[ i + 1 - 1] == 'x');
        if (IsHex) {
          i += 2;
        }
        break;
    }
    if (i > Len) {
      Code = i;
    }
    else {
    // Hex digits accumulate four bits at a time and wrap into [MinValue, MaxValue] instead of
    // failing. With the 32-bit limits, "$FFFFFFFF" reaches 4294967295, which exceeds MaxValue and
    // wraps to -2147483648 - (2147483647 - 4294967295) - 1 = -1.
    if (IsHex) {
      var Save_i = i;
      while (i <= Len) {
        char Ch = s[ i - 1];
        if (Ch >= '0' && Ch <= '9') {
          DigVal = Ch - 0x30;
        }
        else if (Ch >= 'A' && Ch <= 'F') {
          DigVal = Ch - 0x37;
        }
        else if (Ch >= 'a' && Ch <= 'f') {
          DigVal = Ch - 0x57;
        }
        else {
          break;
        }
        Result = (Result << 4) + DigVal;
        if (Result > MaxValue) {
          Result = MinValue - (MaxValue - Result) - 1;
        }
        if (Result < MinValue) {
          Result = MaxValue - (MinValue - Result) + 1;
        }
        i++;
        // Stops after MaxHexLen digits. With limit 8, "$123456789" breaks after the eighth digit
        // with i at 10, so Code is 10, the position of the ninth digit.
        if (i - Save_i >= MaxHexLen) break;
        SyntaxOfs = false;
      }
    }
    else {
      // Decimal digits build the value with its sign already applied, subtracting for negatives,
      // so the most negative value can be reached. A product that moves the wrong way means the
      // long overflowed, and parsing stops before that digit.
      while (i <= Len) {
        if (s[ i - 1] < '0' || s[ i - 1] > '9') break;
        DigVal = s[ i - 1] - 0x30;
        long Test;
        if (IsNeg) {
          Test = Result * 10 - DigVal;
          if (Test > Result) break;
        }
        else {
          Test = Result * 10 + DigVal;
          if (Test < Result) break;
        }
        Result = Test;
        // A value beyond the requested range is wrapped once, and the loop stops without advancing
        // i, so Code points at the digit that broke the range.
        if (Result > MaxValue) {
          Result = MinValue - (MaxValue - Result) - 1;
          break;
        }
        if (Result < MinValue) {
          Result = MaxValue - (MinValue - Result) + 1;
          break;
        }
        i++;
        SyntaxOfs = false;
      }
      // If wrapping left the value's sign different from the parsed sign, i is stepped back one
      // more position before Code is set.
      if (Result != 0 && IsNeg != Result < 0) {
        i--;
      }
    }
    // Non-short-circuit OR: either leftover characters or the absence of any digit make Code the
    // stop position.
    if (i <= Len | SyntaxOfs) {
      Code = i;
    }
    else {
      Code = 0;
    }
    }
    }
    }
    return Result;
  }

  /// <summary>
  /// Unsigned counterpart used by ValUInt32 and ValUInt64, with the same Code rules. Only '+' is
  /// accepted as a sign, so "-1" stops at position 1 with result 0. A digit that pushes the value
  /// past MaxValue stops the loop with Code pointing at that digit, but the over-range value is
  /// already stored and is returned.
  /// </summary>
  internal static ulong ValUInt64Cvt(string s, ref int Code, ulong MaxValue) {
    int i = 1, Len;
    ulong Result;
    int DigVal = 0;
    ulong Test;
    Result = 0;
    Len = s == null ? 0 : s.Length;
    if (Len <= 0) {
      Code = i;
      return Result;
    }
    while (i <= Len && s[ i - 1] == ' ') {
      i++;
    }
    if (i > Len) {
      Code = i;
    }
    else {
    bool SyntaxOfs;
    if (s[ i - 1] == '+') {
      i++;
    }
    SyntaxOfs = true;
    bool IsHex = false;
    if (i > Len) {
      Code = i;
    }
    else {
    switch (s[ i - 1]) {
      case '$' : case 'X' : case 'x' : 
        IsHex = true;
        i++;
        break;
      case '0' : 
        IsHex = i < Len && (s[ i + 1 - 1] == 'X' || s[ i + 1 - 1] == 'x');
        if (IsHex) {
          i += 2;
        }
        break;
    }
    if (i > Len) {
      Code = i;
    }
    else {
    if (IsHex) {
      while (i <= Len) {
        char Ch = s[ i - 1];
        if (Ch >= '0' && Ch <= '9') {
          DigVal = Ch - 0x30;
        }
        else if (Ch >= 'A' && Ch <= 'F') {
          DigVal = Ch - 0x37;
        }
        else if (Ch >= 'a' && Ch <= 'f') {
          DigVal = Ch - 0x57;
        }
        else {
          break;
        }
        Test = (Result << 4) + (uint) DigVal;
        // If the shift would lose high bits, the digit is rejected.
        if ((Result >> 60) != 0) break;
        Result = Test;
        if (Result > MaxValue) break;
        i++;
        SyntaxOfs = false;
      }
    }
    else {
      while (i <= Len) {
        if (s[ i - 1] < '0' || s[ i - 1] > '9') break;
        DigVal = s[ i - 1] - 0x30;
        Test = Result * 10 + (ulong) DigVal;
        if (Test < Result) break;
        Result = Test;
        if (Result > MaxValue) break;
        i++;
        SyntaxOfs = false;
      }
    }
    if (i <= Len | SyntaxOfs) {
      Code = i;
    }
    else {
      Code = 0;
    }
    }
    }
    }
    return Result;
  }

  public static int ValInt32(string s, ref int code)
  {
    // MaxHexLen 8 limits hex input to 32 bits. The long result has already been wrapped into the
    // int range, so the cast loses nothing.
    int Result = (int) ValInt64Cvt(s, ref code,  -2147483648, 2147483647, 8);
    return Result;
  }

  public static uint ValUInt32(string s, ref int code)
  {
    // The cast keeps only the low 32 bits. For "4294967296" the parser returns 4294967296 with
    // code 10, and the cast yields 0, so callers check code before using the value.
    uint Result = (uint) ValUInt64Cvt(s, ref code,  4294967295);
    return Result;
  }

  public static long ValInt64(string s, ref int code)
  {
    // Sixteen hex digits fill all 64 bits. "$FFFFFFFFFFFFFFFF" reaches -1 because the last shift
    // carries into the sign bit, not through the wrap step.
    long Result = ValInt64Cvt(s, ref code, Int64.MinValue, Int64.MaxValue, 16);
    return Result;
  }

  public static ulong ValUInt64(string s, ref int code)
  {
    ulong Result = ValUInt64Cvt(s, ref code, UInt64.MaxValue);
    return Result;
  }

  /// <summary>
  /// Encodes through AnsiEncoding; null gives an empty array, never null.
  /// </summary>
  public static byte[] BytesOf(string Val) {
    byte[] Result = default;
    if (Val != null) {
      Result = (byte[]) AnsiEncoding.GetBytes(Val);
    }
    else {
      Result = new byte[0];
    }
    return Result;
  }

  public static string StringOf(params byte[] Bytes) {
    string Result;
    if (Bytes != null) {
      // The count expression reduces to Bytes.Length, so the whole array is decoded; null gives
      // "".
      Result = (string) AnsiEncoding.GetString((byte[]) Bytes, 0, (Bytes != null ? Bytes.Length : 0) - 1 + 1);
    }
    else {
      Result = "";
    }
    return Result;
  }

  /// <summary>
  /// Picks the encoding by the platform's default character size: AnsiEncoding when it is one byte,
  /// UTF-16 little-endian otherwise. Null gives an empty array, and PlatformStringOf applies the
  /// same choice in reverse.
  /// </summary>
  public static byte[] PlatformBytesOf(string Value) {
    byte[] Result = default;
    if (Value != null) {
      if (Marshal.SystemDefaultCharSize == 1) {
        Result = (byte[]) AnsiEncoding.GetBytes(Value);
      }
      else {
        Result = (byte[]) Encoding.Unicode.GetBytes(Value);
      }
    }
    else {
      Result = new byte[0];
    }
    return Result;
  }

  public static string PlatformStringOf(byte[] Value) {
    string Result;
    if (Value != null) {
      if (Marshal.SystemDefaultCharSize == 1) {
        Result = (string) AnsiEncoding.GetString((byte[]) Value, 0, (Value != null ? Value.Length : 0) - 1 + 1);
      }
      else {
        Result = (string) Encoding.Unicode.GetString((byte[]) Value, 0, (Value != null ? Value.Length : 0) - 1 + 1);
      }
    }
    else {
      Result = "";
    }
    return Result;
  }

  public static string WideStringOf(byte[] Value) {
    string Result;
    if (Value != null) {
      // Decodes the whole array as UTF-16 little-endian; null gives "".
      Result = (string) Encoding.Unicode.GetString((byte[]) Value, 0, (Value != null ? Value.Length : 0) - 1 + 1);
    }
    else {
      Result = "";
    }
    return Result;
  }

  public static byte[] WideBytesOf(string Value) {
    byte[] Result = default;
    if (Value != null) {
      Result = (byte[]) Encoding.Unicode.GetBytes(Value);
    }
    else {
      Result = new byte[0];
    }
    return Result;
  }

  /// <summary>
  /// Example, 1.0: the double exponent 1023 becomes 16383 (0x3FFF) and the fraction is 0. That
  /// gives bytes 0 to 6 zero, byte 7 0x80 for the integer bit, byte 8 0xFF and byte 9 0x3F.
  /// </summary>
  public static byte[] DoubleToExtendedAsBytes(double Value) {
    // Converts a 64-bit (52-bit mantissa) value to an 80-bit (63-bit mantissa)
    // value. Returns Bytes in least-significant order.
    byte[] DoubBytes = BitConverter.GetBytes(Value);
    long DoubMantissa;
    int DoubExpon, DoubSign; int ExtSign;
    byte[] Result = default;
    // The sign stays in bit 7 so it can be ORed straight into byte 9.
    DoubSign = DoubBytes[ 7 ] & 0x80; // isolate the sign
    DoubExpon = ((DoubBytes[ 7 ] & 0x7F) << 4) | ((DoubBytes[ 6 ] & 0xF0) >> 4); // get the exponent
    ExtSign = 0x80; // just set the integer bit
    // Collects the 52 fraction bits: the low nibble of byte 6 followed by bytes 5 down to 0.
    DoubMantissa = ((long) DoubBytes[ 6 ] & 15) << 48
        | ((long) DoubBytes[ 5 ]) << 40
        | ((long) DoubBytes[ 4 ]) << 32
        | ((long) DoubBytes[ 3 ]) << 24
        | ((long) DoubBytes[ 2 ]) << 16
        | ((long) DoubBytes[ 1 ]) << 8
        | ((long) DoubBytes[ 0 ]) << 0;
    DoubMantissa <<= 11; // left align for conversion
    // handle special cases first
    if (DoubExpon == 0x7FF) {
      DoubExpon = 0x7FFF; // infinity or NaN
      // Note: we are not converting sNaN to qNaN in this routine.
    }
    else if (DoubExpon == 0 && DoubMantissa == 0) {
      // zero
      ExtSign = 0;
    }
    else {
      // not a zero or infinity
      // try to normalize Double's unnormalized values & zeros
      if (DoubExpon == 0) {
        // Subnormal input: the fraction is shifted left until its top set bit reaches bit 63 (the
        // loop ends once the long turns negative), lowering the exponent once per shift. The mask
        // then clears bit 63, because the integer bit is added to byte 7 from ExtSign.
        DoubMantissa <<= 1;
        for (
        ; DoubMantissa > 0; DoubMantissa <<= 1) {
          DoubExpon--;
        }DoubMantissa &= 9223372036854775807;
      }
      // 15360 is 16383 - 1023, the difference between the two exponent biases.
      DoubExpon = DoubExpon + 15360; // adjust for the exponent difference between them
    }
    Result = new byte[10];
    // The mantissa fills bytes 0 to 7 little-endian. Bytes 8 and 9 hold the 15-bit exponent, with
    // the sign in the top bit of byte 9.
    BitConverter.GetBytes(DoubMantissa).CopyTo(Result, 0);
    Result[ 9 ] = (byte) ((DoubSign | DoubExpon >> 8) & 255);
    Result[ 8 ] = (byte) (DoubExpon & 255);
    Result[ 7 ] = (byte) (ExtSign | Result[ 7 ]);
    return Result;
  }

  /// <summary>
  /// Inverse of DoubleToExtendedAsBytes; reads at least ten little-endian bytes, with bit 63 of the
  /// mantissa split off as the explicit integer bit. Exponent 0 gives +0 whatever the mantissa or
  /// sign. A clear integer bit with a nonzero exponent throws NotSupportedException, and exponents
  /// too large for a double throw OverflowException.
  /// </summary>
  public static double ExtendedAsBytesToDouble(byte[] Bytes) {
    if ((Bytes != null ? Bytes.Length : 0) < 10) {
      throw new ArgumentException();
    }
    int ExtExponent;
    long ExtMantissa; double Result;
    int ExtSign = Bytes[ 9 ] & 128;
    ExtExponent = ((Bytes[ 9 ] & 0x7F) << 8) | Bytes[ 8 ];
    int ExtInteger = (Bytes[ 7 ] & 0x80) >> 7;
    ExtMantissa = ((long) Bytes[ 7 ] & 127) << 56
        | ((long) Bytes[ 6 ]) << 48
        | ((long) Bytes[ 5 ]) << 40
        | ((long) Bytes[ 4 ]) << 32
        | ((long) Bytes[ 3 ]) << 24
        | ((long) Bytes[ 2 ]) << 16
        | ((long) Bytes[ 1 ]) << 8
        | ((long) Bytes[ 0 ]) << 0;
    // handle special cases first
    if (ExtExponent == 0) {
      // zero (or pseudo-zero)
      Result = 0;
    }
    else if (ExtInteger == 0) {
      // unnormalized extended value
      throw new NotSupportedException();
    }
    else if (ExtExponent == 0x7FFF) {
      // infinity or NaN
      if (ExtMantissa == 0) {
        // infinity
        if (ExtSign == 0) {
          Result = Double.PositiveInfinity;
        }
        else {
          Result = Double.NegativeInfinity;
        }
      }
      else {
        // NaN
        Result = Double.NaN;
      }
    }
    else {
      // some other normalized number
      ExtMantissa >>= 11;
      ExtExponent = ExtExponent - 15360; // adjust for the exponent difference between them
      // Round trip of 1.0: 16383 - 15360 = 1023 with a zero fraction, which rebuilds exactly 1.0.
      if (ExtExponent >= 2047) {
        throw new OverflowException();
      }
      else if (ExtExponent < -51) {
        // some other normalized number too small to be represented as a Double
        Result = 0;
      }
      else {
        if (ExtExponent < 0) {
          // try to create a denormalized Double value
          ExtMantissa = (ExtMantissa | 0x0010000000000000) >> (1 - ExtExponent);
          ExtExponent = 0;
        }
        // ExtSign is 0 or 128, so shifting it left by 56 places it on bit 63, the double's sign
        // bit.
        Result = BitConverter.Int64BitsToDouble(((long) ExtSign << 56)
            | ((long) ExtExponent << 52)
            | ExtMantissa);
      }
    }
    return Result;
  }

  /// <summary>
  /// Index 0 gives the path of the running program: the entry assembly's location, or the process
  /// main module when there is no entry assembly. Other indexes read
  /// Environment.GetCommandLineArgs, whose element 0 is the program, so index 1 is the first
  /// argument. An index past the end gives "".
  /// </summary>
  public static string ParamStr(int Index) {
    string Result;
    if (Index == 0) {
      var a = Assembly.GetEntryAssembly();
      if (a != null) {
        Result = a.Location;
      }
      else {
        Result = Process.GetCurrentProcess().MainModule.FileName;
      }
    }
    else {
      string[] Args = Environment.GetCommandLineArgs();
      if (Index > (Args != null ? Args.Length : 0) - 1) {
        Result = "";
      }
      else {
        Result = Args[Index];
      }
    }
    return Result;
  }

  /// <summary>
  /// Does nothing when the thread's InOutRes is 0. Otherwise it clears the code first, so the same
  /// error is not thrown twice, then throws the exception mapped to that code. Unlisted codes
  /// become ERuntimeError, with the code formatted into the sRuntimeErrorCode text.
  /// </summary>
  public static void IOResult() {
    if (InOutRes != 0) {
      var e = InOutRes;
      InOutRes = 0;
      switch (e) {
        case 2 : 
          throw new EFileNotFound(LoadResString(typeof(System), SFileNotFound));
        case 3 : 
          throw new EInvalidFilename(LoadResString(typeof(System), SInvalidFilename));
        case 4 : 
          throw new ETooManyOpenFiles(LoadResString(typeof(System), STooManyOpenFiles));
        case 5 : 
          throw new EAccessDenied(LoadResString(typeof(System), SAccessDenied));
        case 100 : 
          throw new EEndOfFile(LoadResString(typeof(System), SEndOfFile));
        case 101 : 
          throw new EDiskFull(LoadResString(typeof(System), SDiskFull));
        case 104 : 
          throw new EFileNotOpenForInput(LoadResString(typeof(System), sFileNotOpenForInput));
        case 105 : 
          throw new EFileNotOpenForOutput(LoadResString(typeof(System), sFileNotOpenForOutput));
        case 106 : 
          throw new EInvalidInput(LoadResString(typeof(System), SInvalidInput));
        default : 
          throw new ERuntimeError(String.Format(LoadResString(typeof(System), sRuntimeErrorCode), e));
      }
    }
  }

  public static void SetInOutRes(int NewValue) {
    InOutRes = NewValue;
  }

  /// <summary>
  /// 1-based search: Pos("lo", "hello") is IndexOf 3 plus 1, giving 4, and a miss gives -1 + 1 = 0.
  /// A null or empty argument gives 0. string.IndexOf(string) compares using the current culture.
  /// </summary>
  public static int Pos(string substr, string str)
  {
    int Result;
    if (string.IsNullOrEmpty(str) || string.IsNullOrEmpty(substr)) {
      Result = 0;
    }
    else {
      Result = str.IndexOf(substr) + 1;
    }
    return Result;
  }

  public static string StringOfChar(char ch, int Count)
  {
    // new string throws ArgumentOutOfRangeException for a negative Count.
    string Result = new string(ch, Count);
    return Result;
  }

  public static int GetLastError()
  {
    // Returns the error code saved by the last platform invoke call that was declared with
    // SetLastError.
    int Result = Marshal.GetLastWin32Error();
    return Result;
  }

  internal static void InitMetaTypeMap() {
    if (MetaTypeMap == null) {
      MetaTypeMap = new Hashtable();
    }
  }

  /// <summary>
  /// Copy-on-write, like ResourceManagers: clone, add unless the handle is already present, then
  /// swap the reference. MetaTypeMap must already exist, which ClassTypeInfo ensures by calling
  /// InitMetaTypeMap first.
  /// </summary>
  internal static void AddtoMetaTypeMap(RuntimeTypeHandle ATypeHandle, object AClass) {
    Hashtable NewTable = (Hashtable) MetaTypeMap.Clone();
    if (!NewTable.Contains(ATypeHandle)) {
      NewTable.Add(ATypeHandle, AClass);
    }
    MetaTypeMap = NewTable;
  }

  public static ClassReference ClassTypeInfo(RuntimeTypeHandle ATypeHandle) {
    ClassReference Result;
    InitMetaTypeMap();
    Result = MetaTypeMap[ATypeHandle] as ClassReference;
    if (Result == null) {
      type LTypeInfo;
      type LType = type.GetTypeFromHandle(ATypeHandle);
      // the MetaClass field could be inherited if we don't find it in the type and
      // then we would end up with a duplicate in the metatype for the subclass
      LTypeInfo = LType;
      if (!LTypeInfo.IsSubclassOf(typeof(ClassReference))) {
        LTypeInfo = LTypeInfo.GetNestedType("@Meta" + LTypeInfo.Name, BindingFlags.NonPublic | BindingFlags.Public);
      }
      if (LTypeInfo != null) {
        FieldInfo field = LTypeInfo.GetField("@Instance");
        Result = field.GetValue(null) as ClassReference;
      }
      else {
        LTypeInfo = LType.BaseType;
        if (LTypeInfo != null) {
          ClassReference LParentClass = ClassTypeInfo(LTypeInfo.TypeHandle);
          // get the previous info type
          LTypeInfo = LParentClass.GetType();
          if (LTypeInfo.IsSubclassOf(typeof(ClassReference))) {
            ConstructorInfo Ci = LTypeInfo.GetConstructor(Type.EmptyTypes);
            if (Ci != null) {
              Result = Ci.Invoke(null) as ClassReference;
              // SetInstanceType makes the new object stand for this handle rather than for the
              // parent type.
              Result.SetInstanceType(ATypeHandle);
            }
          }
        }
        if (Result == null) {
          Result = new ClassReference(ATypeHandle);
        }
      }
      AddtoMetaTypeMap(ATypeHandle, Result);
    }
    return Result;
  }

  /// <summary>
  /// Null gives null, and a ClassReference is returned as it is rather than looked up, so a
  /// metaclass passed in stands for itself.
  /// </summary>
  public static ClassReference ClassTypeInfo(object Obj) {
    ClassReference Result;
    if (Obj == null) {
      Result = null;
    }
    else if (Obj is ClassReference) {
      Result = Obj as ClassReference;
    }
    else {
      Result = ClassTypeInfo(type.GetTypeHandle(Obj));
    }
    return Result;
  }

  internal static int GetMessageID(object Obj)
  {
    // Takes the first public field that reflection reports on Obj's type and unboxes it as an int;
    // the cast throws when that field does not hold an int.
    FieldInfo field = Obj.GetType().GetFields()[0];
    int Result = (int) field.GetValue(Obj);
    return Result;
  }

  public static object TypedConversion(object Instance, type HelperType)
  {
    // The first interface HelperType implements is the target. An instance that already implements
    // it is returned unchanged; otherwise a new helper wraps it.
    type TargetType = HelperType.GetInterfaces()[0];
    object Result;
    if (TargetType.IsInstanceOfType(Instance)) {
      Result = Instance;
    }
    else {
      Result = TypedConversionHelper(Instance, HelperType);
    }
    return Result;
  }

  public static object TypedConversionHelper(object Instance, type HelperType)
  {
    object Result;
    object[] Ctor = default;
    Ctor = new object[0];
    // HelperType needs a parameterless constructor and must derive from TClassHelperBase;
    // otherwise the as-cast yields null and the FInstance assignment throws.
    Result = Activator.CreateInstance(HelperType, Ctor);
    (Result as TClassHelperBase).FInstance = Instance;
    return Result;
  }

  public static object InvalidCast(object Obj, type CastType)
  {
    // Builds the exception and returns it without throwing, leaving the throw to the caller. Obj
    // and CastType do not affect the message.
    object Result = new InvalidCastException(LoadResString(typeof(System), SInvalidCast));
    return Result;
  }

  public static object RangeError()
  {
    // Also returns rather than throws; CreateRangeError returns the same kind of object typed as
    // ERangeError.
    object Result = new ERangeError(LoadResString(typeof(System), SRangeError));
    return Result;
  }

  public static ERangeError CreateRangeError()
  {
    ERangeError Result = (ERangeError) RangeError();
    return Result;
  }

  public static void Halt(int Code) {
    // Environment.Exit ends the process with Code as its exit code.
    Environment.Exit(Code);
  }

  public static void Halt() {
    Halt(0);
  }

  // Simple array instantiators
  public static byte[] SetInit(int Size) {
    // A set is a bit array of Size bytes, with element n at bit n % 8 of byte n / 8. A negative
    // size gives an empty array.
    int Index = Size;
    if (Size < 0) {
      Index = 0;
    }
    byte[] Result = new byte[ Index ];
    return Result;
  }

  /// <summary>
  /// Builds a set holding elements aLo to aHi, clamped to the Size * 8 available bits. Example, aLo
  /// 3, aHi 10, aSize 2: bytes 0 and 1 are filled with 0xFF, then byte 0 is masked with 0xFF
  /// &lt;&lt; 3 = 0xF8 and byte 1 with 0xFF &gt;&gt; 5 = 0x07, leaving bits 3 to 10 set. When both
  /// bounds share a byte, both masks apply, so 2..5 gives 0x3C.
  /// </summary>
  public static byte[] SetRange(int aLo, int aHi, int aSize) {
    int LBounds, HBounds, LIndex, HIndex;
    byte[] Result = SetInit(aSize);
    byte[] R = Result;
    if (aHi >= (aSize << 3)) {
      aHi = (aSize << 3) - 1;
    }
    if (aLo < 0) {
      aLo = 0;
    }
    if (aLo <= aHi) {
      byte LMask = (byte) (0xff << (aLo % 8));  // start "below" low bound
      LIndex = aLo / 8;
      byte HMask = (byte) (0xff >> (7 - (aHi % 8))); // start "above" high bound
      HIndex = aHi / 8;
      LBounds = LIndex;
      HBounds = HIndex;
      for (; LBounds <= HBounds; LBounds++) {
        R[ LBounds ] = 0xff;
      }
      R[ LIndex ] &= LMask;
      R[ HIndex ] &= HMask;
    }
    return Result;
  }

  /// <summary>
  /// Moves a set held in a ulong from one byte range to another. Differences are in bytes, and each
  /// is multiplied by 8 for the shifts. The source is cut to sHi - sLo bytes, moved left when sLo
  /// &gt;= dLo and right otherwise, then cut to dHi - dLo bytes. Example: Src 0x1234 with sLo 0,
  /// sHi 2, dLo 0, dHi 1 keeps 0x1234, does not move, and ends as 0x34.
  /// </summary>
  public static ulong SetExtract(ulong Src, int dHi, int dLo, int sHi, int sLo) {
    ulong Result = Src;
    if ((sHi - sLo) < 8) {
      Result &= ~(UInt64.MaxValue << ((sHi - sLo) << 3));
    }
    if (sLo >= dLo) {
      Result <<=  (sLo - dLo) << 3;
    }
    else {
      Result >>=  (dLo - sLo) << 3;
    }
    if ((dHi - dLo) < 8) {
      Result &= ~(UInt64.MaxValue << ((dHi - dLo) << 3));
    }
    return Result;
  }

  public static bool SetIn(byte[] Src, int Elem, int Size) {
    bool Result = false;
    // True only for an element in 0 .. Size * 8 - 1 whose bit is set; null or out-of-range input
    // gives false. The bound comes from Size, not from Src.Length.
    if ((Src != null) && (Elem >= 0) && (Elem < (Size << 3))) {
      Result = (Src[ Elem / 8 ] & (1 << (Elem % 8))) != 0;
    }
    return Result;
  }

  /// <summary>
  /// ORs Size bytes of Src into Dest, creating Dest when it is null; a null Src leaves Dest
  /// untouched.
  /// </summary>
  public static void SetInclOP(ref byte[] Dest, byte[] Src, int Size) {
    if (Src != null) {
      if (Dest == null) {
        Dest = SetInit(Size);
      }
      int Index = 0;
      int i;
      int stop_i = Size - 1;
      for (i = Index; i <= stop_i; i++) {
        Dest[ i ] |= Src[ i ];
      }
    }
  }

  /// <summary>
  /// Adds one element. Dest is created when null even if Elem is out of range and nothing is set.
  /// </summary>
  public static void SetInclOP(ref byte[] Dest, int Elem, int Size) {
    if (Dest == null) {
      Dest = SetInit(Size);
    }
    if ((Elem >= 0) && (Elem < (Size << 3))) {
      Dest[ Elem / 8 ] |= (byte) (1 << (Elem % 8));
    }
  }

  /// <summary>
  /// Short strings are byte arrays with the length in byte 0 and the characters from byte 1 on, so
  /// callers request the maximum length plus one.
  /// </summary>
  internal static byte[] ShortStrInit(int Size) {
    int Index = Size;
    if (Size < 0) {
      Index = 0;
    }
    byte[] Result = new byte[ Index ];
    return Result;
  }

  public static int LengthArr(byte[] Dest) {
    int Result = 0;
    if (Dest != null) {
      // Reads the length byte, so the result is always 0 to 255.
      Result = Dest[ 0 ];
    }
    return Result;
  }

  public static int LengthDyn(byte[] Dest) {
    int Result = 0;
    if (Dest != null) {
      Result = Dest != null ? Dest.Length : 0;
    }
    return Result;
  }

  public static int LengthDyn(string Dest) {
    int Result = 0;
    if (Dest != null) {
      Result = Dest == "" ? 0 : Dest.Length;
    }
    return Result;
  }

  public static void SetLengthArr(ref byte[] Dest, int Len) {
    if (Dest != null) {
      // Stores only the low 8 bits of Len in byte 0; a null Dest is left null.
      Dest[ 0 ] = (byte) Len;
    }
  }

  /// <summary>Performs a Delphi SetLength on the 'Dest' on the Pascal dynamic array.</summary>
  public static void SetLengthDyn(ref byte[] Dest, int Len) {
    // Array.Resize keeps the existing prefix, zero-fills any growth, and creates the array when
    // Dest is null. A negative length gives an empty array, not null.
    Array.Resize(ref Dest, Len < 0 ? 0 : Len);
  }

  public static void DynArrayClear(ref byte[] Dest) {
    // Clears a Pascal dynamic array for later disposal by the .NET garbage collector.
    Dest = null;
  }

  internal static void DynStringClear(ref string Dest) {
    Dest = null;
  }

  /// <summary>Compares two PascalAnsiStrings.
  /// Returns:
  ///  -1 if the first string is "less" than the second one,
  ///   1 if the first string is "greater" than the second one,
  ///   0 if the two strings are "equal"
  ///  A string is "less" than another if either of the following is true:
  ///  (1) The first string has a byte with a lower ordinal value than the
  ///      corresponding byte in the second string
  ///  (2) The second string has more bytes and all the bytes of the first
  ///      string match the bytes of the other.
  /// Using these rules, a null string is "equal" to another null string
  /// and "less" than any non-null string.</summary>
  /// <param name="L">First PascalAnsiString</param>
  /// <param name="R">Second PascalAnsiString</param>
  public static int DynArrayCmp(byte[] L, byte[] R) {
    int Index;
    byte C1, C2;
    int Result;
    // Bytes compare as unsigned values. A null array counts as length 0, so it also equals an
    // empty array. Example: {1,2} against {1,2,3} ends the loop at Index 2 and returns -1.
    int L_lenchars = LengthDyn(L);
    int R_lenchars = LengthDyn(R);

    Index = 0;
    for (
    ; Index < L_lenchars && Index < R_lenchars; Index++) {
      C1 = L[ Index ];
      C2 = R[ Index ];
      if (C1 != C2) {
        if (C1 < C2) {
          Result = -1;
        }
        else {
          Result = 1;
        }
        return Result;
      }
    }
    if (Index < L_lenchars) {
      Result = 1;
    }
    else if (Index < R_lenchars) {
      Result = -1;
    }
    else {
      Result = 0;
    }
    return Result;
  }

  /// <summary>
  /// Same rules for strings with 1-based indexing. Characters compare by UTF-16 code value, not by
  /// culture, and null equals "". "ab" against "b" returns -1 at the first character.
  /// </summary>
  public static int DynStringCmp(string L, string R) {
    int Index;
    char C1, C2;
    int Result;
    int L_lenchars = LengthDyn(L);
    int R_lenchars = LengthDyn(R);

    Index = 1;
    for (
    ; Index <= L_lenchars && Index <= R_lenchars; Index++) {
      C1 = L[ Index - 1];
      C2 = R[ Index - 1];
      if (C1 != C2) {
        if (C1 < C2) {
          Result = -1;
        }
        else {
          Result = 1;
        }
        return Result;
      }
    }
    if (Index <= L_lenchars) {
      Result = 1;
    }
    else if (Index <= R_lenchars) {
      Result = -1;
    }
    else {
      Result = 0;
    }
    return Result;
  }

  /// <summary>
  /// Copies one short string into another: at most Size characters after the length byte, then
  /// writes the new length. Dest is created with Size + 1 bytes only when there is something to
  /// copy, so an empty Src leaves a null Dest null.
  /// </summary>
  public static void AssignArr(ref byte[] Dest, byte[] Src, int Size) {
    int Index = LengthArr(Src);
    if (Index > Size) {
      Index = Size;
    }
    if (Index > 0) {
      if (Dest == null) {
        Dest = ShortStrInit(Size + 1);
      }
      Array.Copy(Src, 1, Dest, 1, Index);
    }
    SetLengthArr(ref Dest, Index);
  }

  public static void AssignStr(ref byte[] Dest, byte[] Src) {
    // 255 is the largest length a single length byte can hold.
    AssignArr(ref Dest, Src, 255);
  }

  /// <summary>Concatenates byte blob C strings. Returns the resulting PAS array.
  /// NOTE: This routine does nothing to insure that the resulting string
  /// is a valid C string</summary>
  public static byte[] DynArrayCat(byte[] L, byte[] R) {
    int Llen, Rlen;
    byte[] Result = default;
    // Result starts as null, so two empty or null inputs return null, not an empty array.
    DynArrayClear(ref Result);
    Llen = LengthDyn(L);
    Rlen = LengthDyn(R);
    if (Llen + Rlen > 0) {
      SetLengthDyn(ref Result, Llen + Rlen);
      if (Llen > 0) {
        Array.Copy(L, 0, Result, 0, Llen);
      }
      if (Rlen > 0) {
        Array.Copy(R, 0, Result, Llen, Rlen);
      }
    }
    return Result;
  }

  /// <summary>
  /// Copy with a 1-based start: a start of 0 or below counts as 1, and Count is clipped to the end.
  /// Example: length 5, Index1 4, Count 10 gives Index 3 and Count 2, the last two bytes. A start
  /// past the end, a Count of 0 or below, or empty input returns null.
  /// </summary>
  public static byte[] DynArraySetCopy(byte[] S, int Index1, int Count) {
    int SLen, Index;
    byte[] Result = null;
    if (Count > 0) {
      SLen = LengthDyn(S);
      if (SLen > 0 && Index1 <= SLen) {
        if (Index1 <= 0) {
          Index = 0;
        }
        else {
          Index = Index1 - 1;
        }
        if (Count > SLen - Index) {
          Count = SLen - Index;
        }
        if (Count > 0) {
          Result = new byte[Count];
          Array.Copy(S, Index, Result, 0, Count);
        }
      }
    }
    return Result;
  }

  /// <summary>
  /// Same clipping as DynArraySetCopy, but returns "" when nothing is copied.
  /// </summary>
  public static string DynStringSetCopy(string S, int Index1, int Count) {
    int SLen, Index;
    string Result = "";
    if (Count > 0) {
      SLen = LengthDyn(S);
      if (SLen > 0 && Index1 <= SLen) {
        if (Index1 <= 0) {
          Index = 0;
        }
        else {
          Index = Index1 - 1;
        }
        if (Count > SLen - Index) {
          Count = SLen - Index;
        }
        if (Count > 0) {
          Result = S.Substring(Index, Count);
        }
      }
    }
    return Result;
  }

  /// <summary>
  /// Delete with a 1-based start and the same clipping. Dest is unchanged when the range is empty
  /// or starts past the end.
  /// </summary>
  public static void DynStringSetRemoveHelper(ref string Dest, int Index1, int Count) {
    int DestLen, Index;
    if (Count > 0) {
      DestLen = LengthDyn(Dest);
      if (DestLen > 0 && Index1 <= DestLen) {
        if (Index1 <= 0) {
          Index = 0;
        }
        else {
          Index = Index1 - 1;
        }
        if (Count > DestLen - Index) {
          Count = DestLen - Index;
        }
        if (Count > 0) {
          Dest = Dest.Remove(Index, Count);
        }
      }
    }
  }

  public static void UniqueCharArr(ref byte[] Dest, int Index, AnsiChar Val)
  {
    if (Dest != null) {
      // Clones before writing, so other holders of the old array keep its content; Index here is
      // 0-based.
      Dest = Dest.Clone() as byte[];
      Dest[ Index ] = (byte) Val;
    }
  }

  public static void UniqueCharStr(ref string Dest, int Index, char Val)
  {
    // Builds a new string with the character at 0-based Index replaced; Index must lie within Dest
    // or Substring throws.
    Dest = Dest.Substring(0, Index) + new string(Val, 1) + Dest.Substring(Index + 1);
  }

  /// <summary>
  /// Insert at a 1-based position: 1 or below inserts at the front, and a position past the end
  /// appends. Example: Src "X" into "abc" at 2 gives DestPos 1, S "a" and S1 "bc", so the result is
  /// "aXbc". Unset parts stay null and concatenate as empty; an empty Src leaves Dest unchanged.
  /// </summary>
  public static void StrInsertHelper(string Src, ref string Dest, int Index1)
  {
    int DestPos;
    int SrcLen = LengthDyn(Src);
    if (SrcLen > 0) {
      int DestLen_chars = LengthDyn(Dest);
      string S = default, S1 = default;
      if (Index1 <= 1) {
        DestPos = 0;
      }
      else {
        DestPos = Index1 - 1;
        if (DestPos > DestLen_chars) {
          DestPos = DestLen_chars;
        }
        if (DestPos > 0) {
          S = Dest.Substring(0, DestPos);
        }
      }
      if (DestPos < DestLen_chars) {
        S1 = Dest.Substring(DestPos);
      }
      Dest = S + Src + S1;
    }
  }

  public static byte[] AnsiCharToAnsiStr(AnsiChar Val)
  {
    byte[] result = default;
    SetLengthDyn(ref result, 1);
    result[ 0 ] = (byte) Val;
    return result;
  }

  public static string AnsiCharToStr(AnsiChar Val)
  {
    // Maps the byte straight to the character with the same code, without going through
    // AnsiEncoding.
    string result = new string((char) (byte) Val, 1);
    return result;
  }

  public static byte[] UCharToAnsiStr(char Val)
  {
    byte[] Result = AnsiEncoding.GetBytes(new string(Val, 1));
    return Result;
  }

  public static string UCharToStr(char Val)
  {
    string Result = new string(Val, 1);
    return Result;
  }

  public static string ArrToStr(byte[] Val)
  {
    string Result = default;
    DynStringClear(ref Result);
    // Decodes the L characters after the length byte; an empty or null short string gives null,
    // not "".
    int L = LengthArr(Val);
    if (L > 0) {
      Result = AnsiEncoding.GetString(Val, 1, L);
    }
    return Result;
  }

  public static byte[] StrToAnsiStr(string Val)
  {
    byte[] Result = default;
    // Null gives null, whereas BytesOf gives an empty array for the same input.
    DynArrayClear(ref Result);
    if (Val != null) {
      Result = AnsiEncoding.GetBytes(Val);
    }
    return Result;
  }

  public static string AnsiStrToStr(byte[] Val)
  {
    string Result = default;
    DynStringClear(ref Result);
    if (Val != null) {
      byte[] bytes = Val;
      Result = AnsiEncoding.GetString(bytes, 0, (bytes != null ? bytes.Length : 0) - 1 + 1);
    }
    return Result;
  }

  /// <summary>
  /// Copies a dynamic array into short-string form, truncated to MaxLen and placed after the length
  /// byte. Dest is created with MaxLen + 1 bytes only when something is copied.
  /// </summary>
  internal static void AssignDynArrayToArray(ref byte[] Dest, int MaxLen, byte[] Src)
  {
    int L = Src != null ? Src.Length : 0;
    if (L > MaxLen) {
      L = MaxLen;
    }
    if (L > 0) {
      if (Dest == null) {
        Dest = ShortStrInit(MaxLen + 1);
      }
      Array.Copy(Src, 0, Dest, 1, L);
    }
    SetLengthArr(ref Dest, L);
  }

  public static void AnsiStrToArr(ref byte[] Dest, int MaxLen, byte[] Src)
  {
    AssignDynArrayToArray(ref Dest, MaxLen, Src);
  }

  public static string ADynArrayToStr(byte[] S, string AFormat, IFormatProvider AProvider)
  {
    string Result = ArrToStr(S);
    // The decoded text is passed as argument {0} to AFormat, so "[{0}]" wraps it in brackets; a
    // null format returns the text unchanged.
    if (AFormat != null) {
      Result = string.Format(AProvider, AFormat, Result);
    }
    return Result;
  }

  public static void AddExitProc(_FinalizeHandler f)
  {
    // Combine puts f before the earlier handlers, so when OnProcessExit is invoked, the handler
    // added last runs first.
    OnProcessExit = Delegate.Combine(f, OnProcessExit) as _FinalizeHandler;
  }

  public static bool IsLibrary() {
    // True when there is no managed entry assembly, as when the code is hosted from unmanaged
    // code.
    bool result = Assembly.GetEntryAssembly() == null;
    return result;
  }

  public static void InitSystem() {
    // A later direct call replaces UnitFinalizer, resets AnsiEncoding and re-captures the calling
    // thread as the main thread.
    UnitFinalizer = new TUnitFinalizer();
    AnsiEncoding = Encoding.Default;
    LMainThread = Thread.CurrentThread;
  }

}
#endregion class System

}
