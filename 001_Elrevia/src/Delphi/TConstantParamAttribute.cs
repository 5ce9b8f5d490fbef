#pragma warning disable 1634, 1691

namespace Elrevia.Delphi
{
  using System;
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  /// In Pascal you can specify a constant parameter by using the directive const. 
  ///Since the concept of a parameter list modifier does not exist in .NET, a new 
  ///custom attribute type has been created to solve this issue.
  ///</summary>
  [TUnitName("Elrevia.Delphi.System")]
  public class TConstantParamAttribute: System.Attribute
  {
    
    /// <summary>
    /// Initializes the Elrevia.Delphi.System unit before the attribute is first used.
    /// </summary>
    static TConstantParamAttribute()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    }
    
    public TConstantParamAttribute()
    {
    }
    
    /// <summary>
    /// Metaclass giving class-reference access to the attribute; its single Instance stands for the
    /// class.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class TConstantParamAttributeMeta: ClassReference
    { public static TConstantParamAttributeMeta Instance = new TConstantParamAttributeMeta();
      public TConstantParamAttributeMeta()
        : 
        base()
      {
        FInstanceTypeHandle = typeof(TConstantParamAttribute).TypeHandle;
      }
      
      static TConstantParamAttributeMeta()
      {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TConstantParamAttribute).TypeHandle);
      }
      
      public virtual object Create()
      {
        object result = new TConstantParamAttribute();
        return result;
      }
    }
  }
}
