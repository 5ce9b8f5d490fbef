using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
namespace Elrevia.Vcl {
public partial class VariantHelper : Elrevia.Delphi.TClassHelperBase {
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  [return: VariantAttribute()]
  public static Object op_LogicalAnd([InAttribute()][VariantAttribute()] Object ALeft, [InAttribute()][VariantAttribute()] Object ARight) {
    object Result = default(object);
    Int32 vL = default(int);
    Int32 vR = default(int);
    TSimpleType st = FindSimpleType(ALeft, ARight, out vL, out vR);
    switch (st) {
    case TSimpleType.stErr:
    // VarInvalidOpError receives both type codes so the error can name the operand kinds.
    // Unassigned is returned only if that call does not throw.
    VarInvalidOpError("LogicalAnd", vL, vR);
    Result = Unassigned();
    break;
    case TSimpleType.stEmp:
    // Any empty operand makes the whole result Unassigned for the logical, bitwise and shift
    // operators.
    Result = Unassigned();
    break;
    case TSimpleType.stNul:
    // Under strict null rules the error is raised first. Unassigned is only returned if
    // VarInvalidNullOpError comes back without throwing.
    if (NullStrictOperations) {
      VarInvalidNullOpError("LogicalAnd");
      Result = Unassigned();
    }
    else if (vL == 1) {
      // Three-valued AND with a null operand: when the left code is 1, the result is Null unless
      // the right side is false, in which case the right operand itself is returned. For example,
      // a left code of 1 with a right operand of False gives False.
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
    Result = oper_And_Bool(ALeft, ARight);
    break;
    case TSimpleType.stI32:
    Result = oper_And_I32(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = oper_And_U32(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = oper_And_I64(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = oper_And_U64(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    case TSimpleType.stDtm:
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    // These non-integral kinds, including strings, are combined through the 64-bit integer path,
    // so the operands must convert to Int64 there.
    Result = oper_And_I64(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    // Object operands first try a user-defined operator method, looking up the names in array
    // order. Only when none applies does the code fall back to the Int64 path.
    if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_BitwiseAnd", "op_LogicalAnd"}, out Result)) {
      Result = oper_And_I64(ALeft, ARight);
    }

    break;
    
    }

    return Result;
  }
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  [return: VariantAttribute()]
  public static Object op_LogicalOr([InAttribute()][VariantAttribute()] Object ALeft, [InAttribute()][VariantAttribute()] Object ARight) {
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
      // OR is the dual of the AND rule: with a left code of 1, the result is Null unless the right
      // side is true, in which case the right operand is returned. For example, a left code of 1
      // with True gives True.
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
    Result = oper_Or_Bool(ALeft, ARight);
    break;
    case TSimpleType.stI32:
    Result = oper_Or_I32(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = oper_Or_U32(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = oper_Or_I64(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = oper_Or_U64(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    case TSimpleType.stDtm:
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = oper_Or_I64(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_BitwiseOr", "op_LogicalOr"}, out Result)) {
      Result = oper_Or_I64(ALeft, ARight);
    }

    break;
    
    }

    return Result;
  }
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  [return: VariantAttribute()]
  public static Object op_ExclusiveOr([InAttribute()][VariantAttribute()] Object ALeft, [InAttribute()][VariantAttribute()] Object ARight) {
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
    Result = oper_Xor_Bool(ALeft, ARight);
    break;
    case TSimpleType.stI32:
    Result = oper_Xor_I32(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = oper_Xor_U32(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = oper_Xor_I64(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = oper_Xor_U64(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    case TSimpleType.stDtm:
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = oper_Xor_I64(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_ExclusiveOr"}, out Result)) {
      Result = oper_Xor_I64(ALeft, ARight);
    }

    break;
    
    }

    return Result;
  }
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  [return: VariantAttribute()]
  public static Object op_LeftShift([InAttribute()][VariantAttribute()] Object ALeft, [InAttribute()][VariantAttribute()] Object ARight) {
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
    // Booleans are shifted on the 32-bit signed path.
    case TSimpleType.stBoo:
    case TSimpleType.stI32:
    Result = oper_LeftShift_I32(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = oper_LeftShift_U32(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = oper_LeftShift_I64(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = oper_LeftShift_U64(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    case TSimpleType.stDtm:
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = oper_LeftShift_I64(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    // The names are looked up in array order, so op_LeftShift is preferred over
    // op_SignedLeftShift.
    if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_LeftShift", "op_SignedLeftShift"}, out Result)) {
      Result = oper_LeftShift_I64(ALeft, ARight);
    }

    break;
    
    }

    return Result;
  }
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  [return: VariantAttribute()]
  public static Object op_RightShift([InAttribute()][VariantAttribute()] Object ALeft, [InAttribute()][VariantAttribute()] Object ARight) {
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
    Result = oper_RightShift_I32(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = oper_RightShift_U32(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = oper_RightShift_I64(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = oper_RightShift_U64(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    case TSimpleType.stDtm:
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = oper_RightShift_I64(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    // The names are looked up in array order, so op_RightShift is preferred over
    // op_SignedRightShift.
    if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_RightShift", "op_SignedRightShift"}, out Result)) {
      Result = oper_RightShift_I64(ALeft, ARight);
    }

    break;
    
    }

    return Result;
  }
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  public static Boolean op_Equality([InAttribute()][VariantAttribute()] Object ALeft, [InAttribute()][VariantAttribute()] Object ARight) {
    bool Result = default(bool);
    Int32 vL = default(int);
    Int32 vR = default(int);
    TSimpleType st = FindSimpleType(ALeft, ARight, out vL, out vR);
    switch (st) {
    case TSimpleType.stErr:
    VarInvalidOpError("Equal", vL, vR);
    // For comparisons, an invalid type pairing yields false if the error call returns.
    Result = false;
    break;
    case TSimpleType.stEmp:
    // Empty operands are equal only when both codes are 0. Inequality, ordering and the other
    // relational operators all read the same codes, so a change here must be matched there.
    Result = (vL == 0) && (vR == 0);
    break;
    case TSimpleType.stNul:
    Result = false;
    // Rules other than ncrError and ncrLoose leave the result false, so every comparison involving
    // null is false under them.
    switch (NullEqualityRule) {
    case Elrevia.Vcl.Variants.TNullCompareRule.ncrError:
      VarInvalidNullOpError("Equal");
      break;
    case Elrevia.Vcl.Variants.TNullCompareRule.ncrLoose:
      // Under the loose rule, codes of 1 on both sides compare equal. For example, codes 1 and 1
      // give true, and 1 and 0 give false.
      Result = (vL == 1) && (vR == 1);
      break;
    
    }

    break;
    case TSimpleType.stBoo:
    try {
      Result = ToBoolean(ALeft) == ToBoolean(ARight);
    }
    catch (Exception E) {
      // Keep the fallback ordered: ExceptObject holds the unwrapped failure while the I32
      // comparison runs and is cleared afterwards, so code reached from that comparison can see
      // what made ToBoolean fail.
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = oper_IsEqualTo_I32(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stI32:
    Result = oper_IsEqualTo_I32(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = oper_IsEqualTo_U32(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = oper_IsEqualTo_I64(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = oper_IsEqualTo_U64(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    Result = oper_IsEqualTo_Dec(ALeft, ARight);
    break;
    case TSimpleType.stDtm:
    try {
      // DateTime values are compared first. If conversion throws, the double comparison is used
      // while ExceptObject holds the cause.
      Result = ToDateTime(ALeft) == ToDateTime(ARight);
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = oper_IsEqualTo_Dbl(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = oper_IsEqualTo_Dbl(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    TVariantRelationship vr;
    // A unified compare, when available, takes precedence over any op_Equality the object defines.
    if (FindUnifiedCompare(ALeft, ARight, out vr)) {
      Result = vr == TVariantRelationship.vrEqual;
    }
    else if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_Equality"}, out Result)) {
      // When neither a unified compare nor an operator method applies, the operands are compared
      // as doubles. Object.Equals is tried only if that conversion throws.
      try {
        Result = oper_IsEqualTo_Dbl(ALeft, ARight);
      }
      catch (Exception E) {
        Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        try {
          Result = object.Equals(ALeft, ARight);
        }
        catch (Exception E1) {
          // The second failure is reported through UnhandledOperationException. If that call
          // returns, the result becomes false.
          Elrevia.Delphi.Units.System.ExceptObject = E1;
          UnhandledOperationException(E1, "Equal", ALeft, ARight);
          Result = false;
          Elrevia.Delphi.Units.System.ExceptObject = null;
        }

        // The outer exception context is cleared here whichever inner branch ran.
        Elrevia.Delphi.Units.System.ExceptObject = null;
      }

    }

    break;
    
    }

    return Result;
  }
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  public static Boolean op_Inequality([InAttribute()][VariantAttribute()] Object ALeft, [InAttribute()][VariantAttribute()] Object ARight) {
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
    Result = (vL != 0) || (vR != 0);
    break;
    case TSimpleType.stNul:
    Result = false;
    switch (NullEqualityRule) {
    case Elrevia.Vcl.Variants.TNullCompareRule.ncrError:
      VarInvalidNullOpError("NotEqual");
      break;
    case Elrevia.Vcl.Variants.TNullCompareRule.ncrLoose:
      // This is the exact negation of the loose equality rule, so that Equal and NotEqual never
      // both hold.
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
      Result = oper_IsNotEqualTo_I32(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stI32:
    Result = oper_IsNotEqualTo_I32(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = oper_IsNotEqualTo_U32(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = oper_IsNotEqualTo_I64(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = oper_IsNotEqualTo_U64(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    Result = oper_IsNotEqualTo_Dec(ALeft, ARight);
    break;
    case TSimpleType.stDtm:
    try {
      Result = ToDateTime(ALeft) != ToDateTime(ARight);
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = oper_IsNotEqualTo_Dbl(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = oper_IsNotEqualTo_Dbl(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    TVariantRelationship vr;
    if (FindUnifiedCompare(ALeft, ARight, out vr)) {
      Result = vr != TVariantRelationship.vrEqual;
    }
    else if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_Inequality"}, out Result)) {
      try {
        Result = oper_IsNotEqualTo_Dbl(ALeft, ARight);
      }
      catch (Exception E) {
        Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        try {
          // The last resort negates the full op_Equality, which repeats the type classification
          // and its own fallbacks.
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
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  public static Boolean op_LessThan([InAttribute()][VariantAttribute()] Object ALeft, [InAttribute()][VariantAttribute()] Object ARight) {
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
    // With empty operands, a code of 0 orders below any other code. LessThanOrEqual, GreaterThan
    // and GreaterThanOrEqual rely on the same convention.
    Result = (vL == 0) && (vR != 0);
    break;
    case TSimpleType.stNul:
    Result = false;
    switch (NullEqualityRule) {
    case Elrevia.Vcl.Variants.TNullCompareRule.ncrError:
      VarInvalidNullOpError("LessThan");
      break;
    case Elrevia.Vcl.Variants.TNullCompareRule.ncrLoose:
      // Under the loose rule, a code of 1 orders below anything else, in the same way that the
      // empty code 0 does.
      Result = (vL == 1) && (vR != 1);
      break;
    
    }

    break;
    case TSimpleType.stBoo:
    try {
      // Booleans are ordered through their integer form, so False (0) is less than True (1).
      Result = Convert.ToInt32(ToBoolean(ALeft)) < Convert.ToInt32(ToBoolean(ARight));
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = oper_IsLessThan_I32(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stI32:
    Result = oper_IsLessThan_I32(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = oper_IsLessThan_U32(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = oper_IsLessThan_I64(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = oper_IsLessThan_U64(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    Result = oper_IsLessThan_Dec(ALeft, ARight);
    break;
    case TSimpleType.stDtm:
    try {
      Result = ToDateTime(ALeft) < ToDateTime(ARight);
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = oper_IsLessThan_Dbl(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = oper_IsLessThan_Dbl(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    TVariantRelationship vr;
    if (FindUnifiedCompare(ALeft, ARight, out vr)) {
      Result = vr == TVariantRelationship.vrLessThan;
    }
    else if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_LessThan"}, out Result)) {
      // Unlike equality, this fallback has no further catch: a failure in the double comparison
      // propagates to the caller.
      Result = oper_IsLessThan_Dbl(ALeft, ARight);
    }

    break;
    
    }

    return Result;
  }
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  public static Boolean op_LessThanOrEqual([InAttribute()][VariantAttribute()] Object ALeft, [InAttribute()][VariantAttribute()] Object ARight) {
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
    // Only the left code matters here: a left code of 0 is at or below any right code.
    Result = vL == 0;
    break;
    case TSimpleType.stNul:
    Result = false;
    switch (NullEqualityRule) {
    case Elrevia.Vcl.Variants.TNullCompareRule.ncrError:
      VarInvalidNullOpError("LessThanOrEqual");
      break;
    case Elrevia.Vcl.Variants.TNullCompareRule.ncrLoose:
      Result = vL == 1;
      break;
    
    }

    break;
    case TSimpleType.stBoo:
    try {
      Result = Convert.ToInt32(ToBoolean(ALeft)) <= Convert.ToInt32(ToBoolean(ARight));
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = oper_IsLessThanOrEqualTo_I32(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stI32:
    Result = oper_IsLessThanOrEqualTo_I32(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = oper_IsLessThanOrEqualTo_U32(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = oper_IsLessThanOrEqualTo_I64(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = oper_IsLessThanOrEqualTo_U64(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    Result = oper_IsLessThanOrEqualTo_Dec(ALeft, ARight);
    break;
    case TSimpleType.stDtm:
    try {
      Result = ToDateTime(ALeft) <= ToDateTime(ARight);
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = oper_IsLessThanOrEqualTo_Dbl(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = oper_IsLessThanOrEqualTo_Dbl(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    TVariantRelationship vr;
    if (FindUnifiedCompare(ALeft, ARight, out vr)) {
      // From the unified compare, the operands satisfy this operator when they are equal or less
      // than.
      Result = (vr == TVariantRelationship.vrEqual) || (vr == TVariantRelationship.vrLessThan);
    }
    else if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_LessThanOrEqual"}, out Result)) {
      try {
        Result = oper_IsLessThanOrEqualTo_Dbl(ALeft, ARight);
      }
      catch (Exception E) {
        Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        try {
          // If the double conversion throws, the result is built from LessThan and Equality.
          // Either of those may itself raise an error, and that is handled by the inner catch.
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
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  public static Boolean op_GreaterThan([InAttribute()][VariantAttribute()] Object ALeft, [InAttribute()][VariantAttribute()] Object ARight) {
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
    Result = (vL != 0) && (vR == 0);
    break;
    case TSimpleType.stNul:
    Result = false;
    switch (NullEqualityRule) {
    case Elrevia.Vcl.Variants.TNullCompareRule.ncrError:
      VarInvalidNullOpError("GreaterThan");
      break;
    case Elrevia.Vcl.Variants.TNullCompareRule.ncrLoose:
      Result = (vL != 1) && (vR == 1);
      break;
    
    }

    break;
    case TSimpleType.stBoo:
    try {
      Result = Convert.ToInt32(ToBoolean(ALeft)) > Convert.ToInt32(ToBoolean(ARight));
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = oper_IsGreaterThan_I32(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stI32:
    Result = oper_IsGreaterThan_I32(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = oper_IsGreaterThan_U32(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = oper_IsGreaterThan_I64(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = oper_IsGreaterThan_U64(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    Result = oper_IsGreaterThan_Dec(ALeft, ARight);
    break;
    case TSimpleType.stDtm:
    try {
      Result = ToDateTime(ALeft) > ToDateTime(ARight);
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = oper_IsGreaterThan_Dbl(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = oper_IsGreaterThan_Dbl(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    TVariantRelationship vr;
    if (FindUnifiedCompare(ALeft, ARight, out vr)) {
      Result = vr == TVariantRelationship.vrGreaterThan;
    }
    else if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_GreaterThan"}, out Result)) {
      // Like LessThan, this fallback has no catch, so a conversion failure propagates.
      Result = oper_IsGreaterThan_Dbl(ALeft, ARight);
    }

    break;
    
    }

    return Result;
  }
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  public static Boolean op_GreaterThanOrEqual([InAttribute()][VariantAttribute()] Object ALeft, [InAttribute()][VariantAttribute()] Object ARight) {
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
    // Only the right code matters here: the right side is at or below the left side whenever its
    // code is 0.
    Result = vR == 0;
    break;
    case TSimpleType.stNul:
    Result = false;
    switch (NullEqualityRule) {
    case Elrevia.Vcl.Variants.TNullCompareRule.ncrError:
      VarInvalidNullOpError("GreaterThanOrEqual");
      break;
    case Elrevia.Vcl.Variants.TNullCompareRule.ncrLoose:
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
      Result = oper_IsGreaterThanOrEqualTo_I32(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stI32:
    Result = oper_IsGreaterThanOrEqualTo_I32(ALeft, ARight);
    break;
    case TSimpleType.stU32:
    Result = oper_IsGreaterThanOrEqualTo_U32(ALeft, ARight);
    break;
    case TSimpleType.stI64:
    Result = oper_IsGreaterThanOrEqualTo_I64(ALeft, ARight);
    break;
    case TSimpleType.stU64:
    Result = oper_IsGreaterThanOrEqualTo_U64(ALeft, ARight);
    break;
    case TSimpleType.stDec:
    Result = oper_IsGreaterThanOrEqualTo_Dec(ALeft, ARight);
    break;
    case TSimpleType.stDtm:
    try {
      Result = ToDateTime(ALeft) >= ToDateTime(ARight);
    }
    catch (Exception E) {
      Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      Result = oper_IsGreaterThanOrEqualTo_Dbl(ALeft, ARight);
      Elrevia.Delphi.Units.System.ExceptObject = null;
    }

    break;
    case TSimpleType.stDbl:
    case TSimpleType.stStr:
    Result = oper_IsGreaterThanOrEqualTo_Dbl(ALeft, ARight);
    break;
    case TSimpleType.stObj:
    TVariantRelationship vr;
    if (FindUnifiedCompare(ALeft, ARight, out vr)) {
      Result = (vr == TVariantRelationship.vrEqual) || (vr == TVariantRelationship.vrGreaterThan);
    }
    else if (!FindBinaryMethodInvoke(ALeft, ARight, new String[] {"op_GreaterThanOrEqual"}, out Result)) {
      try {
        Result = oper_IsGreaterThanOrEqualTo_Dbl(ALeft, ARight);
      }
      catch (Exception E) {
        Elrevia.Delphi.Units.System.ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        try {
          // If the double conversion throws, the result is built from GreaterThan or Equality,
          // which mirrors LessThanOrEqual.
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
  [TMethodAttribute(0x0020)]
  [SpecialNameAttribute()]
  [return: VariantAttribute()]
  public static Object op_Implicit([InAttribute()] DBNull AValue) {
    object Result = default(object);
    // DBNull is passed through unchanged as the variant value. No conversion takes place.
    Result = AValue;
    return Result;
  }
}

}
