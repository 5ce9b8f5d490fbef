/*
 * Implements a fixed-point Currency value type that stores an amount as a 64-bit count of
 * ten-thousandths, so sums and differences of the raw integers are exact to four decimal places.
 * Values come in through the constructors, Parse and TryParse, the implicit conversions and
 * FromObject, mostly via Decimal.ToOACurrency. They go out through Decimal.FromOACurrency, through
 * division by the scale, or through the IConvertible methods, which truncate toward zero and check
 * the target range. Errors in double conversion go to the shared Elrevia.Delphi.Units.System
 * helpers, with ExceptObject set only while a handler runs. Each top-level type's static
 * constructor makes Elrevia.Delphi.Units.System initialize first; the attribute and exception
 * types each carry a nested MetaClass singleton that can create instances.
 */
using System;
using System.Globalization;
namespace Elrevia.Delphi{
/// <summary>
/// With a single long field and Pack=1, the struct occupies exactly 8 bytes, matching the raw
/// integer that FromBytes and ToBytes exchange.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct Currency : System.IFormattable, System.IComparable, System.IConvertible{
  /// <summary>
  /// Raw amount times 10000: 1.2345 is stored as 12345, and -2.5 as -25000.
  /// </summary>
  private long FValue;
  private static long FMinValue;
  private static long FMaxValue;
  private static long FScale;
  static Currency(){
    // This forces the static initializer of Elrevia.Delphi.Units.System to run before this type
    // uses its members.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    // Raw bounds of the whole long range, so MinValue and MaxValue are roughly minus and plus
    // 922,337,203,685,477.58.
    FMinValue = long.MinValue;
    FMaxValue = long.MaxValue;
    // Ten thousand raw units per whole unit, giving four decimal places; every scaling and
    // truncating member divides or multiplies by this.
    FScale = 10000;
  }
  public Currency([System.Runtime.InteropServices.In] Double Value){
    // The field must be definitely assigned before the try, so it stays 0 if Round throws and
    // OverflowError returns.
    FValue = 0;
    try{
      // Scales in double arithmetic, unlike the implicit Double conversion, which scales in
      // decimal before rounding.
      FValue = Elrevia.Delphi.Units.System.Round(Value * (Double)FScale);
    }
    catch (Exception  Ex ){
        // Unwraps non-Exception throwables so ExceptObject holds the original thrown object while
        // the handler runs.
        object e = ((Ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? (((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException) : Ex);
      Elrevia.Delphi.Units.System.ExceptObject = e;
      // Any failure in scaling or rounding is reported as an out-of-range currency error, with the
      // message taken from the resource key.
      Elrevia.Delphi.Units.System.OverflowError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Delphi.Units.System), "Elrevia.Delphi.System:SCurrencyOutOfRangeError"));
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }
  }
  public Currency([System.Runtime.InteropServices.In] Decimal Value){
    FValue = Decimal.ToOACurrency(Value);
  }
  public override string  ToString(){
    // Both parameterless and provider-based ToString share GeneralFormatString, so 12.5000 prints
    // as "12.5" and 0 prints as "0".
    string Result = this.ToString(GeneralFormatString(),null);
    return Result;
  }
  public string  GeneralFormatString(){
    string Result;
    if (FValue == 0){
      Result = "0";
    }
    else{
      // Up to four decimal digits with trailing zeros dropped: raw 12340 formats as "1.234".
      Result = "0.####";
    }
    return Result;
  }
  public static Currency  Parse([System.Runtime.InteropServices.In] string AValue){
    Currency Result;
    // Decimal.ToOACurrency scales the parsed decimal by 10000 and throws if the result does not
    // fit in a long.
    Result.FValue = Decimal.ToOACurrency(Decimal.Parse(AValue));
    return Result;
  }
  public static Currency  Parse([System.Runtime.InteropServices.In] string AValue, IFormatProvider  AProvider){
    Currency Result;
    Result.FValue = Decimal.ToOACurrency(Decimal.Parse(AValue, AProvider));
    return Result;
  }
  public static Currency  Parse([System.Runtime.InteropServices.In] string AValue, NumberStyles  AStyle){
    Currency Result;
    Result.FValue = Decimal.ToOACurrency(Decimal.Parse(AValue, AStyle));
    return Result;
  }
  public static Currency  Parse([System.Runtime.InteropServices.In] string AValue, NumberStyles  AStyle, IFormatProvider  AProvider){
    Currency Result;
    Result.FValue = Decimal.ToOACurrency(Decimal.Parse(AValue, AStyle, AProvider));
    return Result;
  }
  public static bool  TryParse([System.Runtime.InteropServices.In] string AValue, NumberStyles  AStyle, IFormatProvider  AProvider, out Currency  AResult){
    bool Result;
    // On failure the out value stays the default, which is zero.
    AResult = default(Currency);
    try{
      AResult.FValue = Decimal.ToOACurrency(Decimal.Parse(AValue, AStyle, AProvider));
      Result = true;
    }
    catch (Exception  Ex ){
        object e = ((Ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? (((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException) : Ex);
      Elrevia.Delphi.Units.System.ExceptObject = e;
      Result = false;
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }
    return Result;
  }
  public static Currency  MinValue(){
    Currency Result;
    Result.FValue = FMinValue;
    return Result;
  }
  public static Currency  MaxValue(){
    Currency Result;
    Result.FValue = FMaxValue;
    return Result;
  }
  /// <summary>
  /// Takes a raw scaled value as is: FromOACurrency(15000) is 1.5, not 15000.
  /// </summary>
  public static Currency  FromOACurrency([System.Runtime.InteropServices.In] long Value){
    Currency Result;
    Result.FValue = Value;
    return Result;
  }
  public long ToOACurrency(){
    long Result = FValue;
    return Result;
  }
  public static Currency  FromBytes([System.Runtime.InteropServices.In] Byte[] AValue){
    Currency Result;
    // Reads eight bytes from offset 0 in the platform's byte order, the same order ToBytes writes,
    // so the two round-trip.
    Result.FValue = BitConverter.ToInt64(AValue, 0);
    return Result;
  }
  public static Byte[]  ToBytes([System.Runtime.InteropServices.In] Currency  Value){
    Byte[] Result = BitConverter.GetBytes(Value.FValue);
    return Result;
  }
  public static Currency  FromObject(object AObject){
    Currency Result;
    // A null object converts to zero rather than throwing.
    if (AObject == null){
      Result.FValue = 0;
    }
    else if ((AObject is Currency)){
      Result.FValue = ((Currency)AObject).FValue;
    }
    else if ((AObject is Decimal)){
      Result.FValue = Decimal.ToOACurrency(((Decimal)AObject));
    }
    else if ((AObject is Boolean)){
      if ((bool)AObject){
        // True maps to -1.0 (raw -10000) and false to zero.
        Result.FValue = checked(0 - FScale);
      }
      else{
        Result.FValue = 0;
      }
    }
    else{
      try{
        // Other objects are first tried through their string form, then through Convert.ToDecimal
        // if parsing fails; an error from that second attempt is not caught here.
        Result = Parse(Convert.ToString(AObject));
      }
      catch (Exception  Ex ){
        object e = ((Ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? (((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException) : Ex);
        Elrevia.Delphi.Units.System.ExceptObject = e;
        Result.FValue = Decimal.ToOACurrency(Convert.ToDecimal(AObject));
        Elrevia.Delphi.Units.System.ExceptObject = null;
      }
    }
    return Result;
  }
  [System.Runtime.CompilerServices.SpecialName]
  public static long  op_Trunc([System.Runtime.InteropServices.In] Currency  Value){
    // Integer division truncates toward zero: raw -25000 gives -2 and raw 25000 gives 2.
    long Result = Value.FValue/FScale;
    return Result;
  }
  [System.Runtime.CompilerServices.SpecialName]
  public static long  op_Round([System.Runtime.InteropServices.In] Currency  Value){
    long Result;
    // Math.Round with no mode rounds halves to even, so 2.5 gives 2 and 3.5 gives 4; the checked
    // cast turns an out-of-range result into OverflowException.
    Result = checked((long)(Math.Round((Double)Value.FValue/(Double)FScale)));
    return Result;
  }
  public static Currency  operator -([System.Runtime.InteropServices.In] Currency  Value){
    Currency Result;
    Result.FValue = checked(0-Value.FValue);
    return Result;
  }
  public static Currency  operator +([System.Runtime.InteropServices.In] Currency  Value){
    Currency Result;
    Result.FValue = Value.FValue;
    return Result;
  }
  public static Currency  operator ++([System.Runtime.InteropServices.In] Currency  Value){
    Currency Result;
    // Steps by one whole unit, not by one raw unit: 1.5 becomes 2.5.
    Result.FValue = checked(Value.FValue+FScale);
    return Result;
  }
  public static Currency  operator --([System.Runtime.InteropServices.In] Currency  Value){
    Currency Result;
    Result.FValue = checked(Value.FValue-FScale);
    return Result;
  }
  public static Currency  operator +([System.Runtime.InteropServices.In] Currency  Left, [System.Runtime.InteropServices.In] Currency  Right){
    Currency Result;
    Result.FValue = checked(Left.FValue+Right.FValue);
    return Result;
  }
  public static Currency  operator -([System.Runtime.InteropServices.In] Currency  Left, [System.Runtime.InteropServices.In] Currency  Right){
    Currency Result;
    Result.FValue = checked(Left.FValue-Right.FValue);
    return Result;
  }
  public static Currency  operator *([System.Runtime.InteropServices.In] Currency  Left, [System.Runtime.InteropServices.In] Currency  Right){
    Currency Result;
    // The raw product is formed before rescaling: 1.5 * 2 is 15000 * 20000 = 300000000, divided by
    // 10000 = 30000, which is 3.0. The intermediate product must fit in a long, or the checked
    // multiply throws OverflowException.
    Result.FValue = checked(Left.FValue*Right.FValue)/FScale;
    return Result;
  }
  public static Double  operator /([System.Runtime.InteropServices.In] Currency  Left, [System.Runtime.InteropServices.In] Currency  Right){
    Double Result;
    // The scale cancels in a raw ratio, so 3 / 2 is 30000 / 20000 = 1.5, returned as a double
    // rather than a Currency.
    Result = (Double)Left.FValue/(Double)Right.FValue;
    // Dividing by zero gives infinity, or NaN for 0 / 0; both are reported as OverflowException.
    if (Double.IsInfinity(Result) || Double.IsNaN(Result)){
      throw new OverflowException();
    }
    return Result;
  }
  public static Double  operator %([System.Runtime.InteropServices.In] Currency  Left, [System.Runtime.InteropServices.In] Currency  Right){
    Double Result;
    // The remainder is taken on raw values, then scaled: 7.5 % 2 is 75000 % 20000 = 15000, which
    // gives 1.5. A zero right operand throws DivideByZeroException from the long remainder.
    Result = (Double)(Left.FValue%Right.FValue)/(Double)FScale;
    return Result;
  }
  public static bool  operator ==([System.Runtime.InteropServices.In] Currency  Left, [System.Runtime.InteropServices.In] Currency  Right){
    bool Result = Left.FValue == Right.FValue;
    return Result;
  }
  public static bool  operator !=([System.Runtime.InteropServices.In] Currency  Left, [System.Runtime.InteropServices.In] Currency  Right){
    bool Result = Left.FValue != Right.FValue;
    return Result;
  }
  public static bool  operator <([System.Runtime.InteropServices.In] Currency  Left, [System.Runtime.InteropServices.In] Currency  Right){
    bool Result = Left.FValue < Right.FValue;
    return Result;
  }
  public static bool  operator <=([System.Runtime.InteropServices.In] Currency  Left, [System.Runtime.InteropServices.In] Currency  Right){
    bool Result = Left.FValue <= Right.FValue;
    return Result;
  }
  public static bool  operator >([System.Runtime.InteropServices.In] Currency  Left, [System.Runtime.InteropServices.In] Currency  Right){
    bool Result = Left.FValue > Right.FValue;
    return Result;
  }
  public static bool  operator >=([System.Runtime.InteropServices.In] Currency  Left, [System.Runtime.InteropServices.In] Currency  Right){
    bool Result = Left.FValue >= Right.FValue;
    return Result;
  }
  public static implicit operator Currency([System.Runtime.InteropServices.In] int Value){
    Currency Result;
    Result.FValue = checked(Value*FScale);
    return Result;
  }
  public static implicit operator Currency([System.Runtime.InteropServices.In] long Value){
    Currency Result;
    Result.FValue = checked(Value*FScale);
    return Result;
  }
  public static implicit operator Currency([System.Runtime.InteropServices.In] Double Value){
    const int S10000 = 10000;
    Currency Result = default(Currency);
    try{
      // Going through decimal keeps a double such as 0.1 at exactly 1000 raw units before
      // rounding; NaN, infinities and values beyond decimal's range throw here and are reported as
      // out of range.
      Result.FValue = Elrevia.Delphi.Units.System.Round((Double)((decimal)Value*(decimal)(short)S10000));
    }
    catch (Exception  Ex ){
        object e = ((Ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? (((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException) : Ex);
      Elrevia.Delphi.Units.System.ExceptObject = e;
      Elrevia.Delphi.Units.System.OverflowError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Delphi.Units.System), "Elrevia.Delphi.System:SCurrencyOutOfRangeError"));
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }
    return Result;
  }
  public static implicit operator Double([System.Runtime.InteropServices.In] Currency  Value){
    Double Result;
    // Exact only while the raw value fits in a double's 53-bit mantissa; larger amounts lose
    // low-order digits.
    Result = (Double)Value.FValue/(Double)FScale;
    return Result;
  }
  public static implicit operator Currency([System.Runtime.InteropServices.In] Decimal Value){
    Currency Result;
    Result.FValue = Decimal.ToOACurrency(Value);
    return Result;
  }
  public static implicit operator Decimal([System.Runtime.InteropServices.In] Currency  Value){
    Decimal Result = Decimal.FromOACurrency(Value.FValue);
    return Result;
  }
  public string  ToString(string AFormat, IFormatProvider  AProvider){
    // FromOACurrency yields a decimal with four decimal places, so the format string alone decides
    // how many digits appear.
    string Result = Decimal.FromOACurrency(FValue).ToString(AFormat, AProvider);
    return Result;
  }
  public int CompareTo(object AValue){
    int Result;
    Currency AsCurrency;
    if ((AValue is Currency)){
      AsCurrency = (Currency)AValue;
    }
    else{
      // Any other value goes through Convert.ToDecimal and is then rounded to four places by
      // ToOACurrency; a null argument converts to zero.
      AsCurrency = FromOACurrency(Decimal.ToOACurrency(Convert.ToDecimal(AValue)));
    }
    if (FValue < AsCurrency.FValue){
      Result = -1;
    }
    else if (FValue > AsCurrency.FValue){
      Result = 1;
    }
    else{
      Result = 0;
    }
    return Result;
  }
  public TypeCode GetTypeCode(){
    // Reporting Object tells Convert to use ToType and the other interface methods, not to treat
    // the value as a built-in primitive.
    TypeCode Result = TypeCode.Object;
    return Result;
  }
  public Int16 ToInt16(IFormatProvider  AProvider){
    Int16 Result;
    long Tmp = FValue/FScale;
    // Adding 32768 moves the legal range -32768..32767 onto 0..65535, so one unsigned compare
    // rejects both ends; Tmp = -32769 becomes -1, which as ulong is huge and fails the check.
    if ((ulong)(Tmp+32768) > (ulong)65535)
    {
      throw (Exception)Elrevia.Delphi.Units.System.RangeError();
    }
    Result = (Int16)Tmp;
    return Result;
  }
  public int ToInt32(IFormatProvider  AProvider){
    int Result;
    long Tmp = FValue/FScale;
    // The same offset trick as ToInt16, using 2^31 to cover -2147483648..2147483647.
    if ((ulong)(Tmp+2147483648L) > (ulong)4294967295L)
    {
      throw (Exception)Elrevia.Delphi.Units.System.RangeError();
    }
    Result = (int)Tmp;
    return Result;
  }
  public float ToSingle(IFormatProvider  AProvider){
    float Result;
    Result = (float)((Double)((double)FValue/(double)FScale));
    return Result;
  }
  public double ToDouble(IFormatProvider  AProvider){
    Double Result;
    Result = (double)FValue/(double)FScale;
    return Result;
  }
  public DateTime ToDateTime(IFormatProvider  AProvider){
    DateTime Result = DateTime.FromOADate(ToDouble(AProvider));
    return Result;
  }
  public bool ToBoolean(IFormatProvider  AProvider){
    bool Result = !(FValue == 0);
    return Result;
  }
  public decimal ToDecimal(IFormatProvider  AProvider){
    decimal Result = Decimal.FromOACurrency(FValue);
    return Result;
  }
  public sbyte ToSByte(IFormatProvider  AProvider){
    sbyte Result;
    long Tmp = FValue/FScale;
    // The same offset trick, using 128 to cover -128..127.
    if ((ulong)(Tmp+(long)128) > (ulong)255)
    {
      throw (Exception)Elrevia.Delphi.Units.System.RangeError();
    }
    Result = (sbyte)Tmp;
    return Result;
  }
  public byte ToByte(IFormatProvider  AProvider){
    byte Result;
    long Tmp = FValue/FScale;
    // A negative Tmp becomes a huge ulong, so this single compare rejects negatives as well as
    // values above 255.
    if ((ulong)Tmp > (ulong)255)
    {
      throw (Exception)Elrevia.Delphi.Units.System.RangeError();
    }
    Result = (byte)Tmp;
    return Result;
  }
  public UInt16 ToUInt16(IFormatProvider  AProvider){
    UInt16 Result;
    long Tmp = FValue/FScale;
    if ((ulong)Tmp > (ulong)65535)
    {
      throw (Exception)Elrevia.Delphi.Units.System.RangeError();
    }
    Result = (UInt16)Tmp;
    return Result;
  }
  public uint ToUInt32(IFormatProvider  AProvider){
    uint Result;
    long Tmp = FValue/FScale;
    if ((ulong)Tmp > (ulong)4294967295L)
    {
      throw (Exception)Elrevia.Delphi.Units.System.RangeError();
    }
    Result = (uint)Tmp;
    return Result;
  }
  public long ToInt64(IFormatProvider  AProvider){
    // No range check is needed, since the truncated raw value always fits in a long.
    long Result = FValue/FScale;
    return Result;
  }
  public ulong ToUInt64(IFormatProvider  AProvider){
    ulong Result;
    long Tmp = FValue/FScale;
    // Only true when Tmp is negative, because any non-negative long is at most long.MaxValue.
    if ((ulong)Tmp > (ulong)9223372036854775807L)
    {
      throw (Exception)Elrevia.Delphi.Units.System.RangeError();
    }
    Result = (ulong)Tmp;
    return Result;
  }
  public string  ToString(IFormatProvider  AProvider){
    string Result = this.ToString(GeneralFormatString(), AProvider);
    return Result;
  }
  public char ToChar(IFormatProvider  AProvider){
    // Takes the first character of the general-format text: 12.5 gives '1' and -3 gives '-'.
    char Result = ToString(AProvider)[0];
    return Result;
  }
  public object ToType(System.Type  AType, IFormatProvider  AProvider){
    object Result;
    if (object.Equals(AType, typeof(Currency)))
    {
      Result = this;
    }
    else
    {
      // Type.GetTypeCode returns Empty only for a null type, so a null target yields null.
      System.TypeCode TmpType = System.Type.GetTypeCode(AType);
      if (TmpType == System.TypeCode.Empty)
      {
        Result = null;
      }
      else
      {
        // Other targets receive the amount as a double, so Convert.ChangeType applies its own
        // rounding and range rules for that type.
        Result = System.Convert.ChangeType((double)FValue/(double)FScale, AType, AProvider);
      }
    }
    return Result;
  }
}
/// <summary>
/// A marker attribute for fields; it has no members beyond its constructors and the MetaClass.
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
[System.AttributeUsage(System.AttributeTargets.Field)]
public class TResourceKeyStringAttribute : System.Attribute{
  static TResourceKeyStringAttribute(){
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  }
  public TResourceKeyStringAttribute(){
  }
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  [System.CLSCompliantAttribute(false)]
  public class MetaClass : ClassReference{
    public static TResourceKeyStringAttribute.MetaClass Instance;
    public MetaClass(){
      FInstanceTypeHandle = typeof(TResourceKeyStringAttribute).TypeHandle;
    }
    static MetaClass(){
      // The singleton is assigned before the outer class constructor is forced to run, so Instance
      // is ready when that code runs.
      Instance = new MetaClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TResourceKeyStringAttribute).TypeHandle);
    }
    public virtual object Create() {
      // Each call returns a new attribute, typed as object.
      object Result = new TResourceKeyStringAttribute();
      return Result;
    }
  }
}
/// <summary> 
/// Exception raised when a range check error is detected. 
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
public class ERangeError : System.ArithmeticException{
  static ERangeError(){
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  }
  public ERangeError(){
  }
  public ERangeError(string message) : base(message)
  {
  }
  public ERangeError(string message, System.Exception innerException) : base(message, innerException)
  {
  }
  [System.CLSCompliantAttribute(false)]
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public class MetaClass : ClassReference{
    public static ERangeError.MetaClass Instance;
    public MetaClass(){
      FInstanceTypeHandle = typeof(ERangeError).TypeHandle;
    }
    static MetaClass(){
      // Creates Instance first, then runs ERangeError's class constructor, which in turn
      // initializes Elrevia.Delphi.Units.System.
      Instance = new MetaClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ERangeError).TypeHandle);
    }
    public virtual object Create() {
      object Result = new ERangeError();
      return Result;
    }
    public virtual object Create(string message) {
      object Result = new ERangeError(message);
      return Result;
    }
    public virtual object Create(string message, System.Exception innerException) {
      // Forwards both arguments to the matching base constructor, so the inner exception is kept.
      object Result = new ERangeError(message, innerException);
      return Result;
    }
  }
}
}
