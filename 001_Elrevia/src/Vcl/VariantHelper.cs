/*
 * Implements the operator overloads that let variant-typed objects take part in bitwise logic,
 * shifts and comparisons. Each binary operator first calls FindSimpleType, which reduces the pair
 * of operands to one TSimpleType category plus an integer code for each side (vL, vR). A switch
 * then routes the pair to a typed helper such as Int64And or LessThanAsDecimal. Null operands are
 * governed by the shared settings NullStrictOperations and NullEqualityRule. Object operands try
 * FindUnifiedCompare and FindBinaryMethodInvoke before a numeric fallback. Fallbacks that run
 * inside catch blocks publish the caught exception through System.ExceptObject and clear it
 * afterwards.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
namespace Elrevia.Vcl {
public partial class VariantHelper : Elrevia.Delphi.TClassHelperBase {
  /// <summary>
  /// Bitwise or logical AND of two variants. The category from FindSimpleType picks the width of
  /// the operation, so Int32-category pairs use Int32And, while the decimal, date, double and
  /// string categories are all combined as 64-bit integers. Null operands follow three-valued logic
  /// unless NullStrictOperations turns them into an error.
  /// </summary>
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  [return: Variant()]
  public static Object op_LogicalAnd([InAttribute()][Variant()] Object ALeft, [InAttribute()][Variant()] Object ARight) {
    object Result = default(object);
    Int32 vL = default(int);
    Int32 vR = default(int);
    // FindSimpleType fills vL and vR; the null branch below treats a code of 1 as marking the null
    // side of the pair.
    TSimpleType st = FindSimpleType(ALeft, ARight, out vL, out vR);
    switch (st) {
    case TSimpleType.stErr:
    // Should VarInvalidOpError return, the operation yields Unassigned.
    VarInvalidOpError("LogicalAnd", vL, vR);
    Result = Unassigned();
    break;
    case TSimpleType.stEmp:
    // The empty category gives Unassigned without looking at either operand's value.
    Result = Unassigned();
    break;
    case TSimpleType.stNul:
    // Strict mode rejects any null operand; otherwise the result follows three-valued AND.
    if (NullStrictOperations) {
      VarInvalidNullOpError("LogicalAnd");
      Result = Unassigned();
    }
    else if (vL == 1) {
      // Null on the left: the result stays Null when the right side is also code 1 or converts to
      // true. A false right operand decides the result on its own and is returned itself. Example:
      // vL=1 with ARight false gives ARight; vL=1 with ARight true gives Null.
      if ((vR == 1) || ToBoolean(ARight)) {
        Result = Null();
      }
      else {
        Result = ARight;
      }
    }
    else if (ToBoolean(ALeft) && vR == 1) {
      Result = Null();
    }
    else {
      Result = ALeft;
    }

    break;
    case TSimpleType.stBoo:
    // A pair in the Boolean category uses a real Boolean AND rather than integer bits.
    Result = BooleanAnd(ALeft, ARight);
    break;
    case TSimpleType.stI32:
    Result = Int32And(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = UInt32And(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = Int64And(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = UInt64And(ALeft, ARight);
    break;
    // The decimal, date, double and string categories have no bitwise form of their own, so each
    // is combined through Int64And, which fixes the result width at 64 bits.
    case TSimpleType.stDec:
    case TSimpleType.stDtm:
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = Int64And(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    // For object operands, FindBinaryMethodInvoke is given both the bitwise and the logical AND
    // operator names and reports through its return value whether it produced Result. When it
    // reports false, the pair is combined as 64-bit integers.
    if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_BitwiseAnd", "op_LogicalAnd"}, out Result)) {
      Result = Int64And(ALeft, ARight);
    }

    break;
    
    }

    return Result;
  }
  /// <summary>
  /// Bitwise or logical OR of two variants, built like op_LogicalAnd but with the null rules
  /// inverted: here a true operand dominates instead of a false one.
  /// </summary>
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  [return: Variant()]
  public static Object op_LogicalOr([InAttribute()][Variant()] Object ALeft, [InAttribute()][Variant()] Object ARight) {
    object Result = default(object);
    Int32 vL = default(int);
    Int32 vR = default(int);
    TSimpleType st = FindSimpleType(ALeft, ARight, out vL, out vR);
    switch (st) {
    case TSimpleType.stErr:
    VarInvalidOpError("LogicalOr", vL, vR);
    Result = Unassigned();
    break;
    case TSimpleType.stEmp:
    Result = Unassigned();
    break;
    case TSimpleType.stNul:
    if (NullStrictOperations) {
      VarInvalidNullOpError("LogicalOr");
      Result = Unassigned();
    }
    else if (vL == 1) {
      // Null on the left: the result is Null when the right side is also code 1 or converts to
      // false. A true right operand decides the result and is returned itself. Example: vL=1 with
      // ARight true gives ARight.
      if ((vR == 1) || !ToBoolean(ARight)) {
        Result = Null();
      }
      else {
        Result = ARight;
      }
    }
    else if (!ToBoolean(ALeft) && vR == 1) {
      Result = Null();
    }
    else {
      Result = ALeft;
    }

    break;
    case TSimpleType.stBoo:
    Result = BooleanOr(ALeft, ARight);
    break;
    case TSimpleType.stI32:
    Result = Int32Or(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = UInt32Or(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = Int64Or(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = UInt64Or(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    case TSimpleType.stDtm:
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = Int64Or(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    // Both the bitwise and the logical OR names are offered for object operands before falling
    // back to Int64Or.
    if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_BitwiseOr", "op_LogicalOr"}, out Result)) {
      Result = Int64Or(ALeft, ARight);
    }

    break;
    
    }

    return Result;
  }
  /// <summary>
  /// Exclusive OR of two variants; its error messages use the name LogicalXor. Unlike AND and OR,
  /// no single operand can decide an XOR, so in non-strict mode a null operand always gives Null,
  /// whatever the other side holds.
  /// </summary>
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  [return: Variant()]
  public static Object op_ExclusiveOr([InAttribute()][Variant()] Object ALeft, [InAttribute()][Variant()] Object ARight) {
    object Result = default(object);
    Int32 vL = default(int);
    Int32 vR = default(int);
    TSimpleType st = FindSimpleType(ALeft, ARight, out vL, out vR);
    switch (st) {
    case TSimpleType.stErr:
    VarInvalidOpError("LogicalXor", vL, vR);
    Result = Unassigned();
    break;
    case TSimpleType.stEmp:
    Result = Unassigned();
    break;
    case TSimpleType.stNul:
    if (NullStrictOperations) {
      VarInvalidNullOpError("LogicalXor");
      Result = Unassigned();
    }
    else {
      Result = Null();
    }

    break;
    case TSimpleType.stBoo:
    // Boolean pairs use BooleanXor, the integer categories use the helper of matching width, and
    // the remaining categories go through Int64Xor.
    Result = BooleanXor(ALeft, ARight);
    break;
    case TSimpleType.stI32:
    Result = Int32Xor(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = UInt32Xor(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = Int64Xor(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = UInt64Xor(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    case TSimpleType.stDtm:
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = Int64Xor(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    // Only the op_ExclusiveOr name is offered for object operands before falling back to Int64Xor.
    if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_ExclusiveOr"}, out Result)) {
      Result = Int64Xor(ALeft, ARight);
    }

    break;
    
    }

    return Result;
  }
  /// <summary>
  /// Left shift of one variant by another. Boolean shares the Int32 path, so a Boolean pair is
  /// shifted as a 32-bit integer, while the decimal, date, double and string categories are shifted
  /// as 64-bit integers. In non-strict mode a null operand gives Null.
  /// </summary>
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  [return: Variant()]
  public static Object op_LeftShift([InAttribute()][Variant()] Object ALeft, [InAttribute()][Variant()] Object ARight) {
    object Result = default(object);
    Int32 vL = default(int);
    Int32 vR = default(int);
    TSimpleType st = FindSimpleType(ALeft, ARight, out vL, out vR);
    switch (st) {
    case TSimpleType.stErr:
    VarInvalidOpError("LeftShift", vL, vR);
    Result = Unassigned();
    break;
    case TSimpleType.stEmp:
    Result = Unassigned();
    break;
    case TSimpleType.stNul:
    if (NullStrictOperations) {
      VarInvalidNullOpError("LeftShift");
      Result = Unassigned();
    }
    else {
      Result = Null();
    }

    break;
    case TSimpleType.stBoo:
    case TSimpleType.stI32:
    // The Boolean and Int32 categories share Int32LeftShift.
    Result = Int32LeftShift(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = UInt32LeftShift(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = Int64LeftShift(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = UInt64LeftShift(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    case TSimpleType.stDtm:
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = Int64LeftShift(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    // For object operands, both op_LeftShift and op_SignedLeftShift are offered to
    // FindBinaryMethodInvoke.
    if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_LeftShift", "op_SignedLeftShift"}, out Result)) {
      Result = Int64LeftShift(ALeft, ARight);
    }

    break;
    
    }

    return Result;
  }
  /// <summary>
  /// Right shift, built the same way as op_LeftShift but with the right-shift helpers, and with
  /// op_RightShift and op_SignedRightShift as the object method names.
  /// </summary>
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  [return: Variant()]
  public static Object op_RightShift([InAttribute()][Variant()] Object ALeft, [InAttribute()][Variant()] Object ARight) {
    object Result = default(object);
    Int32 vL = default(int);
    Int32 vR = default(int);
    TSimpleType st = FindSimpleType(ALeft, ARight, out vL, out vR);
    switch (st) {
    case TSimpleType.stErr:
    VarInvalidOpError("RightShift", vL, vR);
    Result = Unassigned();
    break;
    case TSimpleType.stEmp:
    Result = Unassigned();
    break;
    case TSimpleType.stNul:
    if (NullStrictOperations) {
      VarInvalidNullOpError("RightShift");
      Result = Unassigned();
    }
    else {
      Result = Null();
    }

    break;
    case TSimpleType.stBoo:
    case TSimpleType.stI32:
    Result = Int32RightShift(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = UInt32RightShift(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = Int64RightShift(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = UInt64RightShift(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    case TSimpleType.stDtm:
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = Int64RightShift(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_RightShift", "op_SignedRightShift"}, out Result)) {
      Result = Int64RightShift(ALeft, ARight);
    }

    break;
    
    }

    return Result;
  }
  /// <summary>
  /// Equality test that returns a plain bool rather than a variant, so the null and error cases
  /// have to collapse to true or false. The Boolean and date categories try their natural
  /// comparison first and fall back to a numeric one when conversion throws.
  /// </summary>
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  public static Boolean op_Equality([InAttribute()][Variant()] Object ALeft, [InAttribute()][Variant()] Object ARight) {
    bool Result = default(bool);
    Int32 vL = default(int);
    Int32 vR = default(int);
    TSimpleType st = FindSimpleType(ALeft, ARight, out vL, out vR);
    switch (st) {
    case TSimpleType.stErr:
    VarInvalidOpError("Equal", vL, vR);
    // The false result only matters if VarInvalidOpError returns.
    Result = false;
    break;
    case TSimpleType.stEmp:
    // In the empty category only the codes decide: a pair with both codes 0 compares equal, and
    // any other pair does not. Example: vL=0, vR=0 gives true; vL=0, vR=1 gives false.
    Result = (vL == 0) && (vR == 0);
    break;
    case TSimpleType.stNul:
    // Result starts as false, so any rule other than ncrError or ncrLoose treats a null comparison
    // as unequal, even when both sides are null.
    Result = false;
    switch (NullEqualityRule) {
    case TNullCompareRule.ncrError:
      VarInvalidNullOpError("Equal");
      break;
    case TNullCompareRule.ncrLoose:
      // Under the loose rule the pair is equal only when both codes are 1.
      Result = (vL == 1) && (vR == 1);
      break;
    
    }

    break;
    case TSimpleType.stBoo:
    try {
      // Boolean values are compared after conversion; if either side fails to convert, the pair is
      // compared as Int32 instead.
      Result = ToBoolean(ALeft) == ToBoolean(ARight);
    }
    catch (Exception E) {
      // While the fallback runs, ExceptObject holds the caught exception, unwrapped from
      // RuntimeWrappedException when a non-Exception object was thrown, and it is reset to null
      // afterwards.
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = Int32Equal(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stI32:
    Result = Int32Equal(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = UInt32Equal(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = Int64Equal(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = UInt64Equal(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    Result = DecimalEqual(ALeft, ARight);
    break;
    case TSimpleType.stDtm:
    try {
      // Dates are compared as DateTime, and a conversion failure falls back to comparing them as
      // doubles.
      Result = ToDateTime(ALeft) == ToDateTime(ARight);
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = DoubleEqual(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    // The double and string categories are compared numerically through DoubleEqual.
    Result = DoubleEqual(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    TVariantRelationship vr;
    // For objects, a result from FindUnifiedCompare wins; an op_Equality method is looked up only
    // when it reports false.
    if (FindUnifiedCompare(ALeft, ARight, out vr)) {
      Result = vr == TVariantRelationship.vrEqual;
    }
    else if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_Equality"}, out Result)) {
      // Last-resort chain: numeric equality first, then object.Equals. If that also throws,
      // UnhandledOperationException receives the exception and the comparison reports false.
      try {
        Result = DoubleEqual(ALeft, ARight);
      }
      catch (Exception E) {
        Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        try {
          Result = object.Equals(ALeft, ARight);
        }
        catch (Exception E1) {
          Elrevia.Delphi.Units.System.ExceptObject = E1;
          UnhandledOperationException(E1, "Equal", ALeft, ARight);
          Result = false;
          Elrevia.Delphi.Units.System.ExceptObject = null;
        }

        Elrevia.Delphi.Units.System.ExceptObject = null;
      }

    }

    break;
    
    }

    return Result;
  }
  /// <summary>
  /// Inequality, kept as its own dispatch so each category uses its own NotEqualAs helper rather
  /// than a negated op_Equality. In the null category the two methods are not opposites: under
  /// ncrError, or any rule other than ncrLoose, both return false.
  /// </summary>
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  public static Boolean op_Inequality([InAttribute()][Variant()] Object ALeft, [InAttribute()][Variant()] Object ARight) {
    bool Result = default(bool);
    Int32 vL = default(int);
    Int32 vR = default(int);
    TSimpleType st = FindSimpleType(ALeft, ARight, out vL, out vR);
    switch (st) {
    case TSimpleType.stErr:
    VarInvalidOpError("NotEqual", vL, vR);
    Result = false;
    break;
    case TSimpleType.stEmp:
    // Exact negation of the empty-category test in op_Equality: any nonzero code makes the pair
    // unequal.
    Result = (vL != 0) || (vR != 0);
    break;
    case TSimpleType.stNul:
    Result = false;
    switch (NullEqualityRule) {
    case TNullCompareRule.ncrError:
      VarInvalidNullOpError("NotEqual");
      break;
    case TNullCompareRule.ncrLoose:
      // Under the loose rule the pair is unequal unless both codes are 1, the negation of
      // op_Equality's loose test.
      Result = (vL != 1) || (vR != 1);
      break;
    
    }

    break;
    case TSimpleType.stBoo:
    try {
      Result = ToBoolean(ALeft) != ToBoolean(ARight);
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      // A failed Boolean conversion falls back to comparing both sides as Int32.
      Result = NotEqualAsInt32(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stI32:
    Result = NotEqualAsInt32(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = NotEqualAsUInt32(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = NotEqualAsInt64(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = NotEqualAsUInt64(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    Result = NotEqualAsDecimal(ALeft, ARight);
    break;
    case TSimpleType.stDtm:
    try {
      Result = ToDateTime(ALeft) != ToDateTime(ARight);
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = NotEqualAsFloat(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = NotEqualAsFloat(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    TVariantRelationship vr;
    if (FindUnifiedCompare(ALeft, ARight, out vr)) {
      Result = vr != TVariantRelationship.vrEqual;
    }
    else if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_Inequality"}, out Result)) {
      try {
        Result = NotEqualAsFloat(ALeft, ARight);
      }
      catch (Exception E) {
        Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        try {
          // The final fallback re-enters op_Equality with the same operands, so the whole equality
          // dispatch, including its own error handling, runs again and its result is inverted.
          Result =  !(op_Equality(ALeft, ARight));
        }
        catch (Exception E1) {
          Elrevia.Delphi.Units.System.ExceptObject = E1;
          UnhandledOperationException(E1, "NotEqual", ALeft, ARight);
          Result = false;
          Elrevia.Delphi.Units.System.ExceptObject = null;
        }

        Elrevia.Delphi.Units.System.ExceptObject = null;
      }

    }

    break;
    
    }

    return Result;
  }
  /// <summary>
  /// Less-than comparison. The empty and null categories order by code alone, and Booleans order
  /// false before true. Objects consult FindUnifiedCompare first, then an op_LessThan method, then
  /// a numeric comparison.
  /// </summary>
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  public static Boolean op_LessThan([InAttribute()][Variant()] Object ALeft, [InAttribute()][Variant()] Object ARight) {
    bool Result = default(bool);
    Int32 vL = default(int);
    Int32 vR = default(int);
    TSimpleType st = FindSimpleType(ALeft, ARight, out vL, out vR);
    switch (st) {
    case TSimpleType.stErr:
    VarInvalidOpError("LessThan", vL, vR);
    Result = false;
    break;
    case TSimpleType.stEmp:
    // Code 0 sorts below any nonzero code. Example: vL=0, vR=2 gives true, while vL=2, vR=0 and
    // vL=0, vR=0 both give false.
    Result = (vL == 0) && (vR != 0);
    break;
    case TSimpleType.stNul:
    Result = false;
    switch (NullEqualityRule) {
    case TNullCompareRule.ncrError:
      VarInvalidNullOpError("LessThan");
      break;
    case TNullCompareRule.ncrLoose:
      // Under the loose rule, code 1 sorts below any other code; any other rule leaves the result
      // false.
      Result = (vL == 1) && (vR != 1);
      break;
    
    }

    break;
    case TSimpleType.stBoo:
    try {
      // Booleans become 0 or 1, so false sorts before true. Example: ALeft false and ARight true
      // gives 0 < 1, which is true.
      Result = Convert.ToInt32(ToBoolean(ALeft)) < Convert.ToInt32(ToBoolean(ARight));
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = LessThanAsInt32(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stI32:
    Result = LessThanAsInt32(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = LessThanAsUInt32(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = LessThanAsInt64(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = LessThanAsUInt64(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    Result = LessThanAsDecimal(ALeft, ARight);
    break;
    case TSimpleType.stDtm:
    try {
      Result = ToDateTime(ALeft) < ToDateTime(ARight);
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = LessThanAsFloat(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = LessThanAsFloat(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    TVariantRelationship vr;
    if (FindUnifiedCompare(ALeft, ARight, out vr)) {
      // Only vrLessThan counts; vrEqual and any other relationship give false.
      Result = vr == TVariantRelationship.vrLessThan;
    }
    else if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_LessThan"}, out Result)) {
      // This fallback has no catch of its own, so an exception from LessThanAsFloat propagates to
      // the caller.
      Result = LessThanAsFloat(ALeft, ARight);
    }

    break;
    
    }

    return Result;
  }
  /// <summary>
  /// Less-than-or-equal, with the same structure as op_LessThan but accepting ties.
  /// </summary>
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  public static Boolean op_LessThanOrEqual([InAttribute()][Variant()] Object ALeft, [InAttribute()][Variant()] Object ARight) {
    bool Result = default(bool);
    Int32 vL = default(int);
    Int32 vR = default(int);
    TSimpleType st = FindSimpleType(ALeft, ARight, out vL, out vR);
    switch (st) {
    case TSimpleType.stErr:
    VarInvalidOpError("LessThanOrEqual", vL, vR);
    Result = false;
    break;
    case TSimpleType.stEmp:
    // A left code of 0 is less than or equal to anything, so vR is not consulted. Example: vL=0,
    // vR=5 gives true; vL=5, vR=0 gives false.
    Result = vL == 0;
    break;
    case TSimpleType.stNul:
    Result = false;
    switch (NullEqualityRule) {
    case TNullCompareRule.ncrError:
      VarInvalidNullOpError("LessThanOrEqual");
      break;
    case TNullCompareRule.ncrLoose:
      // Under the loose rule only the left code matters: a left code of 1 gives true.
      Result = vL == 1;
      break;
    
    }

    break;
    case TSimpleType.stBoo:
    try {
      // Example: true against true gives 1 <= 1, which is true.
      Result = Convert.ToInt32(ToBoolean(ALeft)) <= Convert.ToInt32(ToBoolean(ARight));
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = LessThanOrEqualAsInt32(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stI32:
    Result = LessThanOrEqualAsInt32(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = LessThanOrEqualAsUInt32(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = LessThanOrEqualAsInt64(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = LessThanOrEqualAsUInt64(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    Result = LessThanOrEqualAsDecimal(ALeft, ARight);
    break;
    case TSimpleType.stDtm:
    try {
      Result = ToDateTime(ALeft) <= ToDateTime(ARight);
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = LessThanOrEqualAsFloat(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = LessThanOrEqualAsFloat(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    TVariantRelationship vr;
    if (FindUnifiedCompare(ALeft, ARight, out vr)) {
      // Both vrEqual and vrLessThan count as success.
      Result = (vr == TVariantRelationship.vrEqual) || (vr == TVariantRelationship.vrLessThan);
    }
    else if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_LessThanOrEqual"}, out Result)) {
      try {
        Result = LessThanOrEqualAsFloat(ALeft, ARight);
      }
      catch (Exception E) {
        Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        try {
          // If the numeric comparison throws, the result is rebuilt from the full op_LessThan and
          // op_Equality dispatches, and op_Equality runs only when op_LessThan returns false.
          Result = op_LessThan(ALeft, ARight) || op_Equality(ALeft, ARight);
        }
        catch (Exception E1) {
          Elrevia.Delphi.Units.System.ExceptObject = E1;
          UnhandledOperationException(E1, "LessThanOrEqual", ALeft, ARight);
          Result = false;
          Elrevia.Delphi.Units.System.ExceptObject = null;
        }

        Elrevia.Delphi.Units.System.ExceptObject = null;
      }

    }

    break;
    
    }

    return Result;
  }
  /// <summary>
  /// Greater-than, the mirror of op_LessThan: in the empty and loose-null categories the right side
  /// must carry the low code.
  /// </summary>
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  public static Boolean op_GreaterThan([InAttribute()][Variant()] Object ALeft, [InAttribute()][Variant()] Object ARight) {
    bool Result = default(bool);
    Int32 vL = default(int);
    Int32 vR = default(int);
    TSimpleType st = FindSimpleType(ALeft, ARight, out vL, out vR);
    switch (st) {
    case TSimpleType.stErr:
    VarInvalidOpError("GreaterThan", vL, vR);
    Result = false;
    break;
    case TSimpleType.stEmp:
    // Example: vL=3, vR=0 gives true; vL=0, vR=0 gives false.
    Result = (vL != 0) && (vR == 0);
    break;
    case TSimpleType.stNul:
    Result = false;
    switch (NullEqualityRule) {
    case TNullCompareRule.ncrError:
      VarInvalidNullOpError("GreaterThan");
      break;
    case TNullCompareRule.ncrLoose:
      Result = (vL != 1) && (vR == 1);
      break;
    
    }

    break;
    case TSimpleType.stBoo:
    try {
      // Example: ALeft true and ARight false gives 1 > 0, which is true.
      Result = Convert.ToInt32(ToBoolean(ALeft)) > Convert.ToInt32(ToBoolean(ARight));
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = GreaterThanAsInt32(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stI32:
    Result = GreaterThanAsInt32(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = GreaterThanAsUInt32(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = GreaterThanAsInt64(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = GreaterThanAsUInt64(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    Result = GreaterThanAsDecimal(ALeft, ARight);
    break;
    case TSimpleType.stDtm:
    try {
      Result = ToDateTime(ALeft) > ToDateTime(ARight);
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = GreaterThanAsFloat(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = GreaterThanAsFloat(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    TVariantRelationship vr;
    if (FindUnifiedCompare(ALeft, ARight, out vr)) {
      Result = vr == TVariantRelationship.vrGreaterThan;
    }
    else if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_GreaterThan"}, out Result)) {
      // As in op_LessThan, this fallback has no catch of its own, so an exception from
      // GreaterThanAsFloat propagates.
      Result = GreaterThanAsFloat(ALeft, ARight);
    }

    break;
    
    }

    return Result;
  }
  /// <summary>
  /// Greater-than-or-equal, the mirror of op_LessThanOrEqual.
  /// </summary>
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  public static Boolean op_GreaterThanOrEqual([InAttribute()][Variant()] Object ALeft, [InAttribute()][Variant()] Object ARight) {
    bool Result = default(bool);
    Int32 vL = default(int);
    Int32 vR = default(int);
    TSimpleType st = FindSimpleType(ALeft, ARight, out vL, out vR);
    switch (st) {
    case TSimpleType.stErr:
    VarInvalidOpError("GreaterThanOrEqual", vL, vR);
    Result = false;
    break;
    case TSimpleType.stEmp:
    // Only the right code is checked: vR=0 gives true for any left code.
    Result = vR == 0;
    break;
    case TSimpleType.stNul:
    Result = false;
    switch (NullEqualityRule) {
    case TNullCompareRule.ncrError:
      VarInvalidNullOpError("GreaterThanOrEqual");
      break;
    case TNullCompareRule.ncrLoose:
      // Under the loose rule, a right code of 1 gives true whatever the left code.
      Result = vR == 1;
      break;
    
    }

    break;
    case TSimpleType.stBoo:
    try {
      Result = Convert.ToInt32(ToBoolean(ALeft)) >= Convert.ToInt32(ToBoolean(ARight));
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = GreaterThanOrEqualAsInt32(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stI32:
    Result = GreaterThanOrEqualAsInt32(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = GreaterThanOrEqualAsUInt32(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = GreaterThanOrEqualAsInt64(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = GreaterThanOrEqualAsUInt64(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    Result = GreaterThanOrEqualAsDecimal(ALeft, ARight);
    break;
    case TSimpleType.stDtm:
    try {
      Result = ToDateTime(ALeft) >= ToDateTime(ARight);
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = GreaterThanOrEqualAsFloat(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = GreaterThanOrEqualAsFloat(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    TVariantRelationship vr;
    if (FindUnifiedCompare(ALeft, ARight, out vr)) {
      // Both vrEqual and vrGreaterThan count as success.
      Result = (vr == TVariantRelationship.vrEqual) || (vr == TVariantRelationship.vrGreaterThan);
    }
    else if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_GreaterThanOrEqual"}, out Result)) {
      try {
        Result = GreaterThanOrEqualAsFloat(ALeft, ARight);
      }
      catch (Exception E) {
        Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        try {
          // This falls back to the op_GreaterThan and op_Equality dispatches, and op_Equality runs
          // only when op_GreaterThan returns false.
          Result = op_GreaterThan(ALeft, ARight) || op_Equality(ALeft, ARight);
        }
        catch (Exception E1) {
          Elrevia.Delphi.Units.System.ExceptObject = E1;
          UnhandledOperationException(E1, "GreaterThanOrEqual", ALeft, ARight);
          Result = false;
          Elrevia.Delphi.Units.System.ExceptObject = null;
        }

        Elrevia.Delphi.Units.System.ExceptObject = null;
      }

    }

    break;
    
    }

    return Result;
  }
  /// <summary>
  /// Lets a DBNull be used where a variant object is expected; the value is returned unchanged as
  /// an object, and no mapping takes place.
  /// </summary>
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  [return: Variant()]
  public static Object op_Implicit([InAttribute()] DBNull AValue) {
    object Result = default(object);
    Result = AValue;
    return Result;
  }
}

}
