/*
 * Static helpers for a Variant type that classify boxed values, convert them between types,
 * compare them, and call conversion or operator methods found by reflection. Classification chains
 * FindTypeCode, FindSimpleType and the coercion matrix. Conversion and binary operations look up
 * public methods by name on the operands' runtime types, with SafeGetType standing in
 * typeof(object) for null. They invoke the first match and route failures to the
 * exception-translation helpers. The ToInt16, ToInt32 and ToSingle conversions switch on or reuse
 * VarType codes, check ranges themselves, and hand every failure to UnhandledConversionException;
 * null handling reads the static NullStrictConvert flag.
 */
#pragma warning disable 1591
#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 414
#pragma warning disable 109
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
  /// <type>class helper</type>
  [DefaultMemberAttribute("Items")]
  [TUnitName(@"Elrevia.Vcl.Variants")]
  [TClassHelper(typeof(Variant))]  
  [CLSCompliant(false)]
  [ComVisible(false)]
  public partial class VariantHelper : TClassHelperBase
  {
    /// <type>field</type>
    internal static int LastCustomVarType;
    #region Elrevia.Vcl.Variants.pas Fields
    /// <type>class variable</type>
    internal static System.Type[] CustomVarTypes = null;
    /// <type>class variable</type>
    internal static TMultiReadExclusiveWriteSynchronizer CustomVarTypeLocker = new TMultiReadExclusiveWriteSynchronizer ();
    /// <type>class variable</type>
    public static bool NullStrictOperations = false;
    /// <type>class variable</type>
    public static TNullCompareRule NullEqualityRule;
    /// <type>class variable</type>
    public static TNullCompareRule NullMagnitudeRule;
    /// <type>class variable</type>
    public static string NullAsStringValue;
    /// <type>class variable</type>
    public static bool NullStrictConvert = false;
    /// <type>class variable</type>
    public static TBooleanToStringRule BooleanToStringRule;
    /// <type>class variable</type>
    public static int BooleanTrueAsOrdinalValue;
    #endregion

    #region Elrevia.Vcl.Variants.pas Methods
    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static TypeCode FindTypeCode([In, Variant] System.Object AValue)
    {
      // Null maps to TypeCode.Empty. Any other value goes through Convert.GetTypeCode, which
      // returns the IConvertible type code, or TypeCode.Object for values that don't implement
      // IConvertible. So a boxed int gives Int32 and an arbitrary class instance gives Object.
      if (AValue == null) {
        return TypeCode.Empty;
      }
      else {
        return System.Convert.GetTypeCode ((System.Object)(AValue));
      }
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static TSimpleType FindSimpleType([In, Variant] System.Object AValue, out int AVarType)
    {
      TSimpleType Result = TSimpleType.stUnknown;
      // The TypeCode's integer value indexes CTypeCodeToVarTypeArray directly, so that table needs
      // an entry for every TypeCode value, Empty included.
      int tc = (int)FindTypeCode(AValue);
      AVarType = Elrevia.Vcl.Units.Variants.CTypeCodeToVarTypeArray[tc];
      // The type code alone can't set Currency or TDateTime apart from other values mapped to 12,
      // so runtime type checks re-tag those two as 6 and 7 before the simple-type lookup; every
      // other value keeps 12.
      if (AVarType == 12) {
        if (AValue is Currency)
          AVarType = 6;
        else
          if (AValue is TDateTime)
          AVarType = 7;
      }
      // The refined code, not the raw table value, indexes the second table and so decides the
      // simple type.
      Result = Elrevia.Vcl.Units.Variants.CVarTypeToSimpleTypeArray[AVarType];
      return Result;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static TSimpleType FindSimpleType([In, Variant] System.Object ALeft, [In, Variant] System.Object ARight, out int LeftVarType, out int RightVarType)
    {
      TSimpleType Result = TSimpleType.stUnknown;
      byte tleft;
      byte tright;
      // Each operand is classified on its own. The byte casts turn the two simple types into row
      // and column indexes of CCoercionMatrix, whose cell gives the shared type, and both var type
      // codes are passed back to the caller.
      tleft = (byte)FindSimpleType(ALeft, out LeftVarType);
      tright = (byte)FindSimpleType(ARight, out RightVarType);
      Result = Elrevia.Vcl.Units.Variants.CCoercionMatrix[tleft, tright];
      return Result;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static System.Type SafeGetType([In] System.Object AInstance)
    {
      // Null yields typeof(object) instead of a NullReferenceException, so callers building
      // parameter type arrays or comparing operand types can treat null as a plain object.
      if (AInstance == null) {
        return typeof(System.Object);
      }
      else {
        return AInstance.GetType ();
      }
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    [return: Variant]
    public static System.Object ConvertToType([In, Variant] System.Object AValue, [In] System.Type ANewType)
    {
      // Tries a method on the target type taking the value's runtime type, in this order:
      // FromObject, then op_Implicit, then op_Explicit, each invoked with a null target instance.
      // If none matches, Convert.ChangeType with no format provider converts, and its exceptions
      // propagate; e.g. "7" to Int32 finds none of the three names on Int32 and ChangeType returns
      // 7.
      System.Object Result = null;
      bool Found = FindTypeInvoke(ANewType, null, 
        new String[]{"FromObject", "op_Implicit", "op_Explicit"}, new Object[]{AValue}, out Result);
      if (!Found) {
        Result = System.Convert.ChangeType((System.Object)(AValue), ANewType, null);
      }
      return Result;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static bool HandleExceptionTranslation(System.Exception E, [In] int AType)
    {
      bool Result = true;
      // The order of tests matters: System.DivideByZeroException and System.OverflowException
      // derive from System.ArithmeticException, and ArgumentOutOfRangeException from
      // ArgumentException. Testing the broad types first would send them to the plain cast error.
      // Division by zero is rethrown, and a TargetInvocationException is unwrapped and classified
      // again by its inner exception.
      if (E is DivideByZeroException || E is System.DivideByZeroException)
        throw E;
      else
        if (E is OverflowException || E is ERangeError || E is System.OverflowException
        || E is System.ArgumentOutOfRangeException || E is EVariantTypeCastOverflowError) {
          VarTypeCastOverflowError(AType);
        }
        else {
          if (E is FormatException || E is System.FormatException ||
              E is ArithmeticException || E is System.ArithmeticException ||
              E is InvalidCastException || E is System.InvalidCastException ||
              E is EConvertError || E is ArgumentException || E is System.ArgumentException ||
              E is EVariantTypeCastError) {
            VarTypeCastError(AType);
          }
          else {
            if (E is System.Reflection.TargetInvocationException)
              Result = HandleExceptionTranslation(((System.Reflection.TargetInvocationException)E).InnerException, AType);
          }
        }
      ;
      return Result;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static bool HandleExceptionTranslation(System.Exception E, [In] int AFirstType, [In] int ASecondType)
    {
      // Same classification as the single-type overload, but both operand type codes are reported,
      // for failures in binary operations.
      bool Result = true;
      if (E is DivideByZeroException || E is System.DivideByZeroException)
        throw E;
      else
        if (E is OverflowException || E is ERangeError || E is System.OverflowException
        || E is System.ArgumentOutOfRangeException || E is EVariantTypeCastOverflowError) {
          VarTypeCastOverflowError(AFirstType, ASecondType);
        }
        else {
          if (E is FormatException || E is System.FormatException ||
              E is ArithmeticException || E is System.ArithmeticException ||
              E is InvalidCastException || E is System.InvalidCastException ||
              E is EConvertError || E is ArgumentException || E is System.ArgumentException || E is EVariantTypeCastError) {
            VarTypeCastError(AFirstType, ASecondType);
          }
          else {
            if (E is System.Reflection.TargetInvocationException)
              Result = HandleExceptionTranslation(((System.Reflection.TargetInvocationException)E).InnerException, AFirstType,
                ASecondType);
          }
        }
      ;
      return Result;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static bool FindTypeInvoke([In] System.Type AType, [In, Variant] System.Object AValue, [In] string[] ANames, [In] System.Object[] AParams, 
      [Variant] out System.Object AResult)
    {
      // Invokes the first public method on AType that matches a name in ANames and the exact
      // runtime types of the arguments, calling it on AValue. With ANames null or no match it
      // returns false without invoking anything.
      bool Result = false;
      AResult = null;
      MethodInfo m = null;
      // A null AParams counts as no arguments, so GetMethod then looks for parameterless
      // overloads.
      int count = AParams != null ? AParams.Length : 0;
      System.Object[] TempParams = new System.Object[count];
      System.Type[] ParamTypes = new System.Type[count];
      int TempNamesCount = ANames != null ? ANames.Length : 0;
      // Null arguments add typeof(object) to the signature via SafeGetType, so they only match
      // parameters declared as object.
      for (int i = 0; i <= count - 1; i++) {
        TempParams[i] = AParams[i];
        ParamTypes[i] = SafeGetType(TempParams[i]);
      }
      
      // The first name that resolves wins; e.g. a type defining both FromObject and op_Implicit
      // for the argument type gets FromObject when names are given in that order.
      for (int j = 0; j <= TempNamesCount - 1; j++) {
        m = AType.GetMethod(ANames[j], ParamTypes);
        if (m != null)
          break;
      }
      
      if (m != null) {
        try
        {
          AResult = m.Invoke(AValue, TempParams);
          Result = true;
        }
        catch (System.Exception E)
        {
          // Invocation failures go to UnhandledInvokeException with the first argument, plus
          // AValue when there is a target. With no arguments there is nothing to report, so the
          // exception is rethrown unchanged. If the handler returns, the method reports false.
          if (count > 0)
          {
            if (AValue != null)
              UnhandledInvokeException(E, m.Name, AValue, AParams[0]);
            else
              UnhandledInvokeException(E, m.Name, AParams[0]);
          }
          else
            throw;
        }
        
      }
      ;
      return Result;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static bool FindAndInvoke([In, Variant] System.Object AReference, [In, Variant] System.Object AValue, [In] string[] ANames, [In] System.Object[] AParams, 
      [Variant] out System.Object AResult)
    {
      // The method is searched on AReference's runtime type while AValue is the invocation target;
      // the overloads below differ only in the target they pass.
      bool Result = FindTypeInvoke(SafeGetType(AReference), AValue, ANames, AParams, out AResult);
      return Result;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static bool FindClassInvoke([In, Variant] System.Object AReference, [In] string[] ANames, [In] System.Object[] AParams, 
      [Variant] out System.Object AResult)
    {
      // AReference supplies only the type to search; the target passed is Unassigned() rather than
      // AReference itself.
      bool Result = FindAndInvoke(AReference, Unassigned(), ANames, AParams, out AResult);
      return Result;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static bool FindClassInvoke([In, Variant] System.Object AReference, [In] string[] ANames, [In] System.Object[] AParams, 
      out bool AResult)
    {
      // AResult stays false when no method is found; otherwise op_Implicit turns the returned
      // object into a bool.
      AResult = false;
      bool Result = FindAndInvoke(AReference, Unassigned(), ANames, AParams, out System.Object TempResult);
      if (Result) {
        AResult = op_Implicit(TempResult);
      }
      ;
      return Result;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static bool FindObjectInvoke([In, Variant] System.Object AValue, [In] string[] ANames, [In] System.Object[] AParams, 
      [Variant] out System.Object AResult)
    {
      // AValue is both the type source and the target, so instance methods of the value itself can
      // be called.
      bool Result = FindAndInvoke(AValue, AValue, ANames, AParams, out AResult);
      return Result;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static bool FindObjectInvoke([In, Variant] System.Object AValue, [In] string[] ANames, [In] System.Object[] AParams, 
      out bool AResult)
    {
      AResult = false;
      // Same as the object overload, with the result turned into a bool by op_Implicit only on
      // success.
      bool Result = FindAndInvoke(AValue, AValue, ANames, AParams, out System.Object TempResult);
      if (Result) {
        AResult = op_Implicit(TempResult);
      }
      ;
      return Result;
    }

    #region helpers
    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static bool FindUnifiedType([In, Variant] System.Object ALeft, [In, Variant] System.Object ARight, out System.Type AUnifiedType, 
      [Variant] out System.Object ANewLeft, [Variant] out System.Object ANewRight)
    {
      // Coerces two operands to one shared type. Outputs start as the inputs unchanged, so
      // same-typed operands pass through with no conversion.
      bool Result = false;
      ANewLeft = ALeft;
      ANewRight = ARight;
      Type LType = SafeGetType(ANewLeft);
      Type RType = SafeGetType(ANewRight);
      if (LType.Equals(RType)) {
        AUnifiedType = LType;
      }
      else {
        try
        {
          // Converting right to left's type is tried first, so left wins when both directions
          // work. Left 5 with right "7" unifies as Int32 with right becoming 7, while left "7"
          // with right 5 unifies as String with right becoming "5".
          ANewRight = ConvertToType(ANewRight, LType);
          AUnifiedType = LType;
        }
        catch (System.Exception)
        {
          try
          {
            // Left is converted to right's type only when converting right to left's type has
            // thrown.
            ANewLeft = ConvertToType(ANewLeft, RType);
            AUnifiedType = RType;
          }
          catch (System.Exception)
          {
            // Both directions failed: outputs are cleared, and the null AUnifiedType makes the
            // method return false.
            ANewLeft = null;
            ANewRight = null;
            AUnifiedType = null;
          }
          
        }
        
      }
      ;
      // Two null operands share typeof(object), so they count as unified without conversion.
      Result = AUnifiedType != null;
      return Result;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static bool FindUnifiedCompare([In, Variant] System.Object ALeft, [In, Variant] System.Object ARight, out TVariantRelationship ARelationship)
    {
      bool Result = false;
      // vrNotEqual is what ARelationship holds whenever the method returns false.
      ARelationship = TVariantRelationship.vrNotEqual;
      if (FindUnifiedType(ALeft, ARight, out System.Type unifiedType, out System.Object newLeft, out System.Object newRight)) {
        // Only the unified left value's IComparable is used; a null left, as when both operands
        // are null, isn't IComparable and yields false.
        if (newLeft is IComparable) {
          try
          {
            // The sign of CompareTo is mapped to the relationship; e.g. 5 against "7" unifies to 5
            // and 7, CompareTo is negative and the result is vrLessThan. A CompareTo that throws
            // yields false instead of an exception.
            int r = ((IComparable)(newLeft)).CompareTo(newRight);
            if (r < 0)
              ARelationship = TVariantRelationship.vrLessThan;
            else
              if (r > 0)
              ARelationship = TVariantRelationship.vrGreaterThan;
            else
              ARelationship = TVariantRelationship.vrEqual;
            Result = true;
          }
          catch (System.Exception)
          {
            Result = false;
          }
          
        }
        else
          Result = false;
      }
      ;
      return Result;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static MethodInfo FindBinaryMethodCast([In, Variant] System.Object ALeft, [In, Variant] System.Object ARight, bool AUseLeft, [In] string[] ANames, 
      [Variant] out System.Object AResult)
    {
      MethodInfo Result = null;
      AResult = null;
      int i, j;
      MethodInfo m;
      ParameterInfo[] List;
      MethodInfo[] TempMethods;
      // Scans every public method of the anchor operand's type (left when AUseLeft, else right)
      // whose name matches an entry in ANames by CompareText. A candidate needs exactly two
      // parameters: the anchor must fit its own position, and CopyAsSystemType must convert the
      // other operand to the other parameter type. Both loops stop once Result is set.
      if (AUseLeft)
        TempMethods = SafeGetType(ALeft).GetMethods();
      else
        TempMethods = SafeGetType(ARight).GetMethods();
      for (i = 0; Result == null && i <= (TempMethods != null ? TempMethods.Length : 0) - 1; i++) {
        m = TempMethods[i];
        for (j = 0; Result == null && j <= (ANames != null ? ANames.Length : 0) - 1; j++) {
          if (Elrevia.Vcl.Units.SysUtils.CompareText(((MemberInfo)(m)).Name, ANames[j]) == 0) {
            List = m.GetParameters();
            if ((List != null ? List.Length : 0) == 2) {
              if (AUseLeft) {
                // IsInstanceOfType is false for null, so a null anchor never matches.
                if (List[0].ParameterType.IsInstanceOfType(ALeft)) {
                  try
                  {
                    // A conversion that throws skips only this candidate; the scan continues with
                    // the remaining names and methods.
                    AResult = CopyAsSystemType(ARight, List[1].ParameterType, true);
                    Result = m;
                  }
                  catch (System.Exception)
                  {
                    // not convertible, go on with the next name
                  }
                }
              }
              else {
                // Mirror case: the right operand must fit the second parameter, and the left one
                // is converted to the first.
                if (List[1].ParameterType.IsInstanceOfType(ARight)) {
                  try
                  {
                    AResult = CopyAsSystemType(ALeft, List[0].ParameterType, true);
                    Result = m;
                  }
                  catch (System.Exception)
                  {
                    // not convertible, go on with the next name
                  }
                }
              }
            }
          }
        }
      }
      
      // Null when nothing matched; AResult then stays null.
      return Result;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static bool FindBinaryMethodInvoke([In, Variant] System.Object ALeft, [In, Variant] System.Object ARight, [In] string[] ANames, 
      [Variant] out System.Object AResult)
    {
      // Resolves a two-argument method for a binary operation in three stages: an exact match on
      // both runtime types, then a match that converts the right operand, then one that converts
      // the left operand.
      bool Result = false;
      AResult = null;
      MethodInfo m = null;
      System.Object[] Params = new System.Object[]{ALeft, ARight};
      System.Object Instance = ALeft;
      System.Type[] ParamTypes = new System.Type[]{SafeGetType(Params[0]), SafeGetType(Params[1])};
      // For each name, the left type is searched before the right type. The instance becomes
      // ARight only when the method came from the right type; for static operator methods
      // reflection ignores the instance.
      for (int i = 0; i <= (ANames != null ? ANames.Length : 0) - 1; i++) {
        m = SafeGetType(ALeft).GetMethod(ANames[i], ParamTypes);
        if (m != null)
          break;
        m = SafeGetType(ARight).GetMethod(ANames[i], ParamTypes);
        if (m != null) {
          Instance = ARight;
          break;
        }
      }
      if (m == null) {
        // Left-anchored fallback: the converted right operand replaces Params[1], and ALeft stays
        // the instance.
        m = FindBinaryMethodCast(ALeft, ARight, true, ANames, out System.Object TempResult);
        if (m != null) {
          Params[1] = TempResult;
        }
        else {
          // Right-anchored fallback, tried only when the left-anchored one finds nothing: the
          // converted left operand replaces Params[0], and ARight becomes the instance.
          m = FindBinaryMethodCast(ALeft, ARight, false, ANames, out TempResult);
          if (m != null) {
            Instance = ARight;
            Params[0] = TempResult;
          }
        }
      }
      ;
      if (m != null) {
        try
        {
          // Failures go to UnhandledInvokeException with the original, unconverted operands; if
          // that returns, the method reports false.
          AResult = m.Invoke(Instance, Params);
          Result = true;
        }
        catch (System.Exception E)
        {
          UnhandledInvokeException(E, m.Name, ALeft, ARight);
        }
        
      }
      ;
      return Result;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static bool FindBinaryMethodInvoke([In, Variant] System.Object ALeft, [In, Variant] System.Object ARight, [In] string[] ANames, 
      out bool AResult)
    {
      AResult = false;
      // Same resolution as the object overload; op_Implicit turns the result into a bool only on
      // success.
      bool Result = FindBinaryMethodInvoke(ALeft, ARight, ANames, out System.Object TempResult);
      if (Result) {
        AResult = op_Implicit(TempResult);
      }
      ;
      return Result;
    }
    #endregion

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static int BooleanAsInteger([In] bool Value)
    {
      // False always gives 0, while true gives BooleanTrueAsOrdinalValue, so ToInt32 of true
      // depends on that setting.
      if (Value)
        return BooleanTrueAsOrdinalValue;
      else
        return 0;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static System.DBNull ToDBNull([In] System.Object AObject)
    {
      // The result is DBNull.Value for every input. A non-DBNull input only has an effect when
      // NullStrictConvert is set, through the VarTypeNullCastError(5) call.
      System.DBNull Result = null;
      Result = System.DBNull.Value;
      if (!(AObject is System.DBNull) && NullStrictConvert) {
        VarTypeNullCastError(5);
      }
      return Result;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static Int16 ToInt16([In] System.Object AObject)
    {
      Int16 Result = 0;
      try
      {
        // Narrowing goes through ToInt32, so its rules and error reports apply first. The range
        // check then rejects, e.g., 40000, which is above Int16.MaxValue 32767.
        int r = ToInt32(AObject);
        if (r < Int16.MinValue || r > Int16.MaxValue) {
          throw new System.OverflowException();
        }
        Result = (Int16)r;
      }
      catch (System.Exception E)
      {
        // Any failure, the range check included, goes to UnhandledConversionException with the
        // input's VarType and target code 2; if the handler returns, the result is 0.
        System.Exception LocalExceptObject = E;
        UnhandledConversionException(LocalExceptObject, VarType(AObject), 2);
        Result = 0;
      }
      
      return Result;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static int ToInt32([In] System.Object AObject)
    {
      int Result = 0;
      try
      {
        // Each case unboxes the exact CLR type paired with its code here. A boxed value that
        // doesn't match its code raises InvalidCastException, which lands in the catch.
        switch (VarType(AObject))
          {
          // Code 0 leaves the result 0 without error.
          case 0:
          break;
          
          case 1:
          // Code 1 also gives 0, unless NullStrictConvert turns it into a VarTypeNullCastError.
          if (NullStrictConvert) {
            VarTypeNullCastError(3);
          }
          break;
          
          case 2:
          Result = (Int32)(System.Int16)AObject;
          break;
          
          case 3:
          Result = (Int32)AObject;
          break;
          
          case 4:
          // Math.Round uses its default to-even midpoint rule, so 2.5 gives 2 and 3.5 gives 4. The
          // checked cast throws OverflowException for NaN or values outside Int64, and the
          // explicit test rejects values that fit Int64 but not Int32.
          Int64 TempResult = checked((Int64)System.Math.Round((double)(System.Single)AObject));
          if (TempResult < System.Int32.MinValue || TempResult > System.Int32.MaxValue) {
            throw new System.OverflowException();
          }
          Result = (Int32)TempResult;
          break;
          
          case 5:
          // Same rounding and checks as the Single case; e.g. 2147483647.6 rounds to 2147483648,
          // which exceeds Int32.MaxValue and is rejected.
          Int64 TempResult1 = checked((Int64)System.Math.Round((System.Double)AObject));
          if (TempResult1 < System.Int32.MinValue || TempResult1 > System.Int32.MaxValue) {
            throw new System.OverflowException();
          }
          Result = (Int32)TempResult1;
          break;
          
          case 6:
          // Currency rounds itself to Int64 through op_Round; only the Int32 range check is done
          // here, as in the TDateTime case below.
          Int64 TempResult2 = Currency.op_Round((Currency)AObject);
          if (TempResult2 < System.Int32.MinValue || TempResult2 > System.Int32.MaxValue) {
            throw new System.OverflowException();
          }
          Result = (Int32)TempResult2;
          break;
          
          case 7:
          Int64 TempResult3 = TDateTime.op_Round((TDateTime)AObject);
          if (TempResult3 < System.Int32.MinValue || TempResult3 > System.Int32.MaxValue) {
            throw new System.OverflowException();
          }
          Result = (Int32)TempResult3;
          break;
          
          case 8:
          // The value is parsed by ParseInteger; the as cast passes null if the boxed value isn't
          // a string.
          Result = ParseInteger(AObject as string);
          break;
          
          case 11:
          Result = BooleanAsInteger((bool)AObject);
          break;
          
          case 12:
          // Convert.ToInt32 handles whatever IConvertible value got code 12; an object that isn't
          // IConvertible throws InvalidCastException.
          Result = Convert.ToInt32(AObject);
          break;
          
          case 14:
          // Unlike the floating cases, Decimal.ToInt32 truncates toward zero, so 2.7m gives 2
          // where the double 2.7 gives 3; out-of-range values throw OverflowException.
          Result = System.Decimal.ToInt32((System.Decimal)AObject);
          break;
          
          case 16:
          Result = (Int32)(System.SByte)AObject;
          break;
          
          case 17:
          Result = (Int32)(System.Byte)AObject;
          break;
          
          case 18:
          Result = (Int32)(System.UInt16)AObject;
          break;
          
          case 19:
          uint tempAValue = (System.UInt32)AObject;
          // A set top bit means the UInt32 exceeds Int32.MaxValue, e.g. 2147483648, so the value
          // is rejected instead of wrapping to a negative number.
          if (tempAValue >> 31 == 1) {
            throw new System.OverflowException();
          }
          Result = (Int32)tempAValue;
          break;
          
          case 20:
          Int64 TempResult4 = (System.Int64)AObject;
          if (TempResult4 < System.Int32.MinValue || TempResult4 > System.Int32.MaxValue) {
            throw new System.OverflowException();
          }
          Result = (Int32)TempResult4;
          break;
          
          case 21:
          // Convert.ToInt32 throws OverflowException for UInt64 values above Int32.MaxValue.
          Result = Convert.ToInt32(Convert.ToUInt64(AObject));
          break;
          
          case 22:
          // The character is parsed as a one-character string, so '7' is handed to ParseInteger as
          // "7".
          Result = ParseInteger(((System.Char)AObject).ToString());
          break;
          
          case 23:
          // The DateTime becomes its OLE Automation date, a day count with the time as a fraction,
          // and is then rounded and range-checked like the floating cases.
          Int64 TempResult5 = checked((Int64)System.Math.Round(((System.DateTime)AObject).ToOADate()));
          if (TempResult5 < System.Int32.MinValue || TempResult5 > System.Int32.MaxValue) {
            throw new System.OverflowException();
          }
          Result = (Int32)TempResult5;
          break;
          
          default:
          Result = Convert.ToInt32(AObject);
          break;
          }
        ;
      }
      catch (System.Exception E)
      {
        // Failures go to UnhandledConversionException with target code 3. Each case assigns Result
        // only after succeeding, so 0 is returned if the handler returns.
        System.Exception LocalExceptObject = E;
        UnhandledConversionException(LocalExceptObject, VarType(AObject), 3);
      }
      
      return Result;
    }

    /// <type>class method</type>
    [TMethodAttribute(38u)]    
    public static float ToSingle([In] System.Object AObject)
    {
      float Result = 0f;
      float TempResult;
      try
      {
        Result = !float.IsInfinity(TempResult = (float)ToDouble(AObject)) && !float.IsNaN(TempResult) ? TempResult : throw new OverflowException();
      }
      catch (System.Exception E)
      {
        System.Exception LocalExceptObject = E;
        // Failures go to UnhandledConversionException with target code 4, and 0f is returned if
        // the handler returns.
        UnhandledConversionException(LocalExceptObject, VarType(AObject), 4);
        Result = 0f;
      }
      
      return Result;
    }

    #endregion
  }
}
