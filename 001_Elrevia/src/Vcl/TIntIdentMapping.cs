#pragma warning disable 1634, 1691

namespace Elrevia.Vcl
{
  using System;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;
  using Elrevia.Vcl;
  using Elrevia.Vcl.Units;
  
  
  /// <summary>
  /// Pairs an integer type with its identifier-to-integer and integer-to-identifier conversion
  /// delegates; the fields are assigned as given, with no null check.
  /// </summary>
  internal class TIntIdentMapping
  {
    
    public Type IntegerType;
    
    public TIdentToInt IdentToInt;
    
    public TIntToIdent IntToIdent;
    
    public TIntIdentMapping(Type AIntegerType, TIdentToInt AIdentToInt, TIntToIdent AIntToIdent)
      : 
      base()
    {
      IntegerType = AIntegerType;
      IdentToInt = AIdentToInt;
      IntToIdent = AIntToIdent;
    }
    
    #region TObject equivalents
    
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    
    ///<summary>
    /// The ClassType function returns the class type (metaclass) of the current 
    ///object.
    ///</summary>
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    
    /// <summary>
    /// Metaclass for TIntIdentMapping; the factory method builds a mapping from the same three
    /// arguments as the constructor.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class TIntIdentMappingMeta: ClassReference
    { public static TIntIdentMappingMeta Instance = new TIntIdentMappingMeta();
      public TIntIdentMappingMeta()
        : 
        base()
      {
        FInstanceTypeHandle = typeof(TIntIdentMapping).TypeHandle;
      }
      
      /// <summary>
      /// Running the mapping's class constructor first ensures the Classes unit is initialized.
      /// </summary>
      static TIntIdentMappingMeta()
      {
        RuntimeHelpers.RunClassConstructor(typeof(TIntIdentMapping).TypeHandle);
      }
      
      public virtual object Create(Type AIntegerType, TIdentToInt AIdentToInt, TIntToIdent AIntToIdent)
      {
        object result = new TIntIdentMapping(AIntegerType, AIdentToInt, AIntToIdent);
        return result;
      }
    }
    
    ///<summary>
    /// The ClassName method returns the name of the class of object Self (Me).
    ///</summary>
    [TMethod(4u)]
    public static string ClassName(TIntIdentMappingMeta Self)
    {
            return TObjectHelper.ClassName(Self);
    }
    
    ///<summary>
    /// The ClassNameIs method returns true if the name of the class of the object 
    ///Self (Me) is the same as the argument in Name.
    ///</summary>
    [TMethod(4u)]
    public static bool ClassNameIs(TIntIdentMappingMeta Self, [In]string Name)
    {
            return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    ///<summary>
    /// The ClassParent method returns the immediate ancestor of the class or 
    ///instance Self (Me).
    ///</summary>
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TIntIdentMappingMeta Self)
    {
            return TObjectHelper.ClassParent(Self);
    }
    
    [TMethod(4u)]
    public static System.Type ClassInfo(TIntIdentMappingMeta Self)
    {
            return TObjectHelper.ClassInfo(Self);
    }
    
    ///<summary>
    /// The InheritsFrom method returns true if the class or object Self (Me) has 
    ///the class given in AClass as an ancestor.
    ///</summary>
    [TMethod(4u)]
    public static bool InheritsFrom(TIntIdentMappingMeta Self, ClassReference AClass)
    {
            return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    [TMethod(4u)]
    public static MemberInfo MethodAddress(TIntIdentMappingMeta Self, [In]string AName)
    {
            return TObjectHelper.MethodAddress(Self, AName);
    }
    
    ///<summary>
    /// The MethodName method returns the name of the method given in ACode.
    ///</summary>
    [TMethod(4u)]
    public static string MethodName(TIntIdentMappingMeta Self, MemberInfo ACode)
    {
            return TObjectHelper.MethodName(Self, ACode);
    }
    
    public object FieldAddress([In]string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    
    #endregion
    
    /// <summary>
    /// Forces the Classes unit's class constructor to run before any mapping is used.
    /// </summary>
    static TIntIdentMapping()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
    }
  }
}
