/*
 * Answers Delphi-style type-data questions about a .NET type: its ordinal or float kind, a set's
 * element type, a class and its parent, a method type's parameters and result, an interface GUID,
 * and a unit name. The constructor keeps the type as passed, resolves a second type through
 * FindImplType, and caches that type's kind and TypeCode once. A query that does not fit the type
 * throws EPropertyTypeInfoError. The parameter queries first require GetMethodParams to return
 * true, then read FParamsMethod and FParams.
 */
#pragma warning disable 1634, 1691

namespace Elrevia.Vcl
{
  using System;
  using System.ComponentModel;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;
  using Elrevia.Vcl.Units;
  
  
  [TUnitName("Elrevia.Vcl.TypInfo")]
  public partial class TTypeData
  {
    
    /// <summary>
    /// The type exactly as given to the constructor. UnitName reads its attributes and namespace
    /// from this one, not from FTypeInfo.
    /// </summary>
    internal System.Type FUniqueTypeInfo;
    
    /// <summary>
    /// Type returned by FindImplType for the constructor argument. The cached kind and TypeCode,
    /// the GUID, the short-string length and the set element type all come from it.
    /// </summary>
    internal System.Type FTypeInfo;
    
    internal TTypeKind FTypeKind;
    
    internal TypeCode FTypeCode;
    
    internal TCachedDataBits FCachedDataBits;
    
    internal long FMinValue;
    
    internal long FMaxValue;
    
    /// <summary>
    /// Method whose return type ResultType reports. It and FParams are read only after
    /// GetMethodParams has returned true.
    /// </summary>
    internal MethodInfo FParamsMethod;
    
    internal ParameterInfo[] FParams;
    
    /// <summary>
    /// Throws with the SInvalidTypeInfoType resource text. The queries below call it when a kind or
    /// TypeCode does not fit, so the placeholder results they assign after the call are never
    /// reached.
    /// </summary>
    internal void InvalidTypeInfoError()
    {
      throw new EPropertyTypeInfoError(
              Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SInvalidTypeInfoType"));
    }
    
    /// <summary>
    /// Builds the exception through the EPropertyTypeInfoIndexError metaclass, so the thrown object
    /// is of that subtype. The bad index is the one argument for the SListIndexError format string.
    /// </summary>
    internal void InvalidIndexError(int Index)
    {
      EPropertyTypeInfoIndexError.EPropertyTypeInfoIndexErrorMeta metaClassLocal = EPropertyTypeInfoIndexError.EPropertyTypeInfoIndexErrorMeta.Instance;
      string messageFormatLocal = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError");
      object[] argsLocal = new object[1];
      argsLocal[0] = Index;
      throw EPropertyError.CreateFmt(metaClassLocal, messageFormatLocal, argsLocal);
    }
    
    public TTypeData(Type ATypeInfo)
      : 
      base()
    {
      FUniqueTypeInfo = ATypeInfo;
      // Kind and TypeCode are cached here once; the queries below branch on these cached values.
      FTypeInfo = Elrevia.Vcl.Units.TypInfo.FindImplType(ATypeInfo);
      FTypeKind = TTypeInfoHelper.TypeKind(FTypeInfo);
      FTypeCode = Type.GetTypeCode(FTypeInfo);
    }
    
    public TTypeKind TypeKind()
    {
      TTypeKind result = FTypeKind;
      return result;
    }
    
    /// <summary>
    /// Maps the cached TypeCode to a size and sign. GetTypeCode reports an enum by its underlying
    /// integer type, so an enum based on int gives otSLong. Int64, UInt64, Char, Boolean and every
    /// other code fall to the error branch.
    /// </summary>
    public TOrdType OrdType()
    {
      TOrdType result;
      switch (FTypeCode)
      {
        case TypeCode.Int16:
        {
          result = TOrdType.otSWord;
          break;
        }
        case TypeCode.Int32:
        {
          result = TOrdType.otSLong;
          break;
        }
        case TypeCode.SByte:
        {
          result = TOrdType.otSByte;
          break;
        }
        case TypeCode.Byte:
        {
          result = TOrdType.otUByte;
          break;
        }
        case TypeCode.UInt16:
        {
          result = TOrdType.otUWord;
          break;
        }
        case TypeCode.UInt32:
        {
          result = TOrdType.otULong;
          break;
        }
        default:
        {
          this.InvalidTypeInfoError();
          result = TOrdType.otSByte;
          break;
        }
      }
      return result;
    }
    
    /// <summary>
    /// Same answer as UnitName, as are IntfUnit and DynUnitName.
    /// </summary>
    public string EnumUnitName()
    {
      string result = UnitName();
      return result;
    }
    
    /// <summary>
    /// Single and Double map directly. Only when the TypeCode is neither are TDateTime and Currency
    /// matched by exact type: TDateTime is reported as ftDouble and Currency as ftCurr.
    /// </summary>
    public TFloatType FloatType()
    {
      TFloatType result;
      switch (FTypeCode)
      {
        case TypeCode.Single:
        {
          result = TFloatType.ftSingle;
          break;
        }
        case TypeCode.Double:
        {
          result = TFloatType.ftDouble;
          break;
        }
        default:
        {
          if (FTypeInfo.Equals(typeof(global::Elrevia.Delphi.TDateTime)))
          {
            result = TFloatType.ftDouble;
          }
          else
          {
            if (FTypeInfo.Equals(typeof(global::Elrevia.Delphi.Currency)))
            {
              result = TFloatType.ftCurr;
            }
            else
            {
              this.InvalidTypeInfoError();
              result = TFloatType.ftSingle;
            }
          }
          break;
        }
      }
      return result;
    }
    
    public long MinInt64Value()
    {
      long result = this.MinValue();
      return result;
    }
    
    public long MaxInt64Value()
    {
      long result = this.MaxValue();
      return result;
    }
    
    /// <summary>
    /// Starts at 255 and is replaced by the Size of a non-inherited TShortStringAttribute on
    /// FTypeInfo when one is present. For example, an attribute with Size 40 yields 40.
    /// </summary>
    public byte MaxLength()
    {
      byte result = (byte)(255);
      object[] attrs1Local = ((System.Reflection.MemberInfo)(FTypeInfo)).GetCustomAttributes(
              typeof(global::Elrevia.Delphi.TShortStringAttribute), false);
      if ((attrs1Local != null ? attrs1Local.Length : 0) > 0)
      {
  global::Elrevia.Delphi.TShortStringAttribute attrLocal = (TShortStringAttribute)attrs1Local[0];
        result = attrLocal.Size;
      }
      return result;
    }
    
    /// <summary>
    /// Only a tkSet kind has an element type; any other kind throws.
    /// </summary>
    public System.Type CompType()
    {
      System.Type result;
      TTypeKind kindLocal = FTypeKind;
      if (kindLocal == TTypeKind.tkSet)
      {
        result = Elrevia.Vcl.Units.TypInfo.GetSetEnumType(FTypeInfo);
      }
      else
      {
        this.InvalidTypeInfoError();
        result = null;
      }
      return result;
    }
    
    [return: Elrevia.Delphi.TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      ClassReference result;
      TTypeKind kindLocal = FTypeKind;
      if (kindLocal == TTypeKind.tkClass)
      {
        result = Elrevia.Delphi.Units.System.ClassTypeInfo(FTypeInfo.TypeHandle);
      }
      else
      {
        this.InvalidTypeInfoError();
        result = null;
      }
      return result;
    }
    
    /// <summary>
    /// Steps one level up from ClassType and returns the parent's class info. The result is null
    /// when the class has no parent, and non-class kinds throw.
    /// </summary>
    public System.Type ParentInfo()
    {
      System.Type result;
      TTypeKind kindLocal = FTypeKind;
      if (kindLocal == TTypeKind.tkClass)
      {
        if (TObjectHelper.ClassParent(this.ClassType()) != null)
        {
          result = TObjectHelper.ClassInfo(TObjectHelper.ClassParent(this.ClassType()));
        }
        else
        {
          result = null;
        }
      }
      else
      {
        this.InvalidTypeInfoError();
        result = null;
      }
      return result;
    }
    
    /// <summary>
    /// Counts the browsable properties listed for FTypeInfo and narrows the count to short. No kind
    /// check is made here.
    /// </summary>
    public short PropCount()
    {
      short result = (short)(Elrevia.Vcl.Units.TypInfo.GetArrayListOfBrowsableProps(FTypeInfo).Count);
      return result;
    }
    
    /// <summary>
    /// Tries three sources in order. First comes ProxyTypInfoSupport, when it is set and reports
    /// success; then a non-inherited TUnitNameAttribute on FUniqueTypeInfo; then the type's
    /// namespace. If the proxy returns false, its out value is overwritten by the later steps.
    /// </summary>
    public string UnitName()
    {
      Attribute attrLocal;
      string result;
      if (Elrevia.Vcl.Units.TypInfo.ProxyTypInfoSupport == null || 
          !Elrevia.Vcl.Units.TypInfo.ProxyTypInfoSupport.GetUnitName(
            FUniqueTypeInfo, out result))
      {
    attrLocal = System.Attribute.GetCustomAttribute(
          (System.Reflection.MemberInfo)(FUniqueTypeInfo), typeof(global::Elrevia.Delphi.TUnitNameAttribute), false);
        if ((object)attrLocal != null)
      {
      result = ((object)attrLocal as global::Elrevia.Delphi.TUnitNameAttribute).UnitName;
        }
        else
        {
          result = FUniqueTypeInfo.Namespace;
        }
      }
      return result;
    }
    
    /// <summary>
    /// ResultType maps a void return to null, so such a method type is a procedure and any other is
    /// a function.
    /// </summary>
    public TMethodKind MethodKind()
    {
      TMethodKind result;
      if (GetMethodParams())
      {
        if ((object)ResultType() == null)
        {
          result = TMethodKind.mkProcedure;
        }
        else
        {
          result = TMethodKind.mkFunction;
        }
      }
      else
      {
        this.InvalidTypeInfoError();
        result = TMethodKind.mkProcedure;
      }
      return result;
    }
    
    /// <summary>
    /// A null parameter array counts as zero parameters.
    /// </summary>
    public int ParamCount()
    {
      int result;
      if (GetMethodParams())
      {
        ParameterInfo[] paramsLocal = FParams;
        result = (paramsLocal != null ? paramsLocal.Length : 0);
      }
      else
      {
        this.InvalidTypeInfoError();
        result = 0;
      }
      return result;
    }
    
    /// <summary>
    /// Valid indexes run from 0 to ParamCount minus one. With three parameters, an Index of 3 or -1
    /// raises the index error instead of reaching the array.
    /// </summary>
    public ParameterInfo get_Param(int Index)
    {
      ParameterInfo result = null;
      if (GetMethodParams())
      {
        if (Index >= 0 && Index < ParamCount())
        {
          result = FParams[Index];
        }
        else
        {
          this.InvalidIndexError(Index);
        }
      }
      else
      {
        this.InvalidTypeInfoError();
      }
      return result;
    }
    
    /// <summary>
    /// Seen from C# as an indexer, but its metadata name is Params, and it is hidden from
    /// design-time browsing.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    [System.Runtime.CompilerServices.IndexerName("Params")]
    public ParameterInfo this[int Index]
    {
      get
      {
        ParameterInfo result = this.get_Param(Index);
        return result;
      }
    }
    
    /// <summary>
    /// The direction flags are checked in order and only one is chosen. Out comes first, because
    /// .NET out parameters also have by-ref types; then by-ref gives pfVar; then
    /// TConstantParamAttribute gives pfConst; otherwise no flag is set. pfArray is then added for
    /// an array or a by-ref array, so ref int[] yields pfVar plus pfArray.
    /// </summary>
    public TParamFlags ParamFlags(int Index)
    {
      TParamFlags result;
      Type typeLocal;
      // Reading through the indexer applies the method-type and range checks before any parameter
      // is touched.
      ParameterInfo paramLocal = this[Index];
      if (paramLocal.IsOut)
      {
        result = TParamFlags.pfOut;
      }
      else
      {
        if (paramLocal.ParameterType.IsByRef)
        {
          result = TParamFlags.pfVar;
        }
        else
        {
          Attribute dummyObjLocal;
          dummyObjLocal = System.Attribute.GetCustomAttribute(paramLocal, 
                typeof(global::Elrevia.Delphi.TConstantParamAttribute), false);
          if ((object)dummyObjLocal != null)
          {
            result = TParamFlags.pfConst;
          }
          else
          {
            result = 0;
          }
        }
      }
      typeLocal = paramLocal.ParameterType;
      if (typeLocal.IsArray || typeLocal.IsByRef && typeLocal.HasElementType && 
            typeLocal.GetElementType().IsArray)
      {
        result |= TParamFlags.pfArray;
      }
      return result;
    }
    
    public string ParamName(int Index)
    {
      ParameterInfo paramLocal = this[Index];
      string result = paramLocal.Name;
      return result;
    }
    
    public System.Type ParamType(int Index)
    {
      ParameterInfo paramLocal = this[Index];
      // Passes the parameter itself along with its type, just as ResultType passes the return
      // value's attribute provider.
      System.Type result = Elrevia.Vcl.Units.TypInfo.FindUniqueType(paramLocal.ParameterType, paramLocal);
      return result;
    }
    
    public string ParamTypeName(int Index)
    {
      string result = Elrevia.Vcl.Units.TypInfo.TypeToName(ParamType(Index));
      return result;
    }
    
    /// <summary>
    /// Returns null for a void return, which is how MethodKind tells procedures from functions. Any
    /// other return type goes to FindUniqueType together with the return value's custom attributes.
    /// </summary>
    public System.Type ResultType()
    {
      System.Type result = null;
      if (GetMethodParams())
      {
        result = FParamsMethod.ReturnType;
        if (result.Equals(typeof(void)))
        {
          result = null;
        }
        else
        {
          result = Elrevia.Vcl.Units.TypInfo.FindUniqueType(result, FParamsMethod.ReturnTypeCustomAttributes);
        }
      }
      else
      {
        this.InvalidTypeInfoError();
      }
      return result;
    }
    
    public string ResultTypeName()
    {
      string result = Elrevia.Vcl.Units.TypInfo.TypeToName(ResultType());
      return result;
    }
    
    public string IntfUnit()
    {
      string result = UnitName();
      return result;
    }
    
    /// <summary>
    /// Reads the GUID from FTypeInfo, and only for interfaces. Other types throw, so the default
    /// empty Guid is never returned.
    /// </summary>
    public System.Guid Guid()
    {
      System.Guid result = default(System.Guid);
      if (FTypeInfo.IsInterface)
      {
        result = this.FTypeInfo.GUID;
      }
      else
      {
        this.InvalidTypeInfoError();
      }
      return result;
    }
    
    public string DynUnitName()
    {
      string result = UnitName();
      return result;
    }
    
    #region TObject equivalents
    
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    
    /// <summary>
    /// Metaclass for TTypeData with one shared Instance. Its static constructor runs TTypeData's
    /// type initializer, which in turn runs TypInfo's.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class TTypeDataMeta: ClassReference
    { public static TTypeDataMeta Instance = new TTypeDataMeta();
      public TTypeDataMeta()
        : 
        base()
      {
        FInstanceTypeHandle = typeof(TTypeData).TypeHandle;
      }
      
      static TTypeDataMeta()
      {
        RuntimeHelpers.RunClassConstructor(typeof(TTypeData).TypeHandle);
      }
      
      public virtual object Create(Type ATypeInfo)
      {
        object result = new TTypeData(ATypeInfo);
        return result;
      }
    }
    
    ///<summary>
    /// The ClassName method returns the name of the class of object Self (Me).
    ///</summary>
    [TMethod(4u)]
    public static string ClassName(TTypeDataMeta Self)
    {
            return TObjectHelper.ClassName(Self);
    }
    
    ///<summary>
    /// The ClassNameIs method returns true if the name of the class of the object 
    ///Self (Me) is the same as the argument in Name.
    ///</summary>
    [TMethod(4u)]
    public static bool ClassNameIs(TTypeDataMeta Self, [In]string Name)
    {
            return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    ///<summary>
    /// The ClassParent method returns the immediate ancestor of the class or 
    ///instance Self (Me).
    ///</summary>
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TTypeDataMeta Self)
    {
            return TObjectHelper.ClassParent(Self);
    }
    
    /// <summary>
    /// Like the other static members here, ClassInfo forwards to TObjectHelper with the metaclass
    /// passed as Self.
    /// </summary>
    [TMethod(4u)]
    public static System.Type ClassInfo(TTypeDataMeta Self)
    {
            return TObjectHelper.ClassInfo(Self);
    }
    
    ///<summary>
    /// The InheritsFrom method returns true if the class or object Self (Me) has 
    ///the class given in AClass as an ancestor.
    ///</summary>
    [TMethod(4u)]
    public static bool InheritsFrom(TTypeDataMeta Self, ClassReference AClass)
    {
            return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    [TMethod(4u)]
    public static MemberInfo MethodAddress(TTypeDataMeta Self, [In]string AName)
    {
            return TObjectHelper.MethodAddress(Self, AName);
    }
    
    ///<summary>
    /// The MethodName method returns the name of the method given in ACode.
    ///</summary>
    [TMethod(4u)]
    public static string MethodName(TTypeDataMeta Self, MemberInfo ACode)
    {
            return TObjectHelper.MethodName(Self, ACode);
    }
    
    #endregion
    
    /// <summary>
    /// These instance-level helpers pass this object, not a metaclass, to TObjectHelper.
    /// </summary>
    public object FieldAddress([In]string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    
    /// <summary>
    /// Runs TypInfo's type initializer before any TTypeData member is used, since the queries above
    /// call into TypInfo.
    /// </summary>
    static TTypeData()
    {
      RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
    }
  }
}
