/*
 * Declares the index-specific subtype of EPropertyTypeInfoError that TTypeData raises when a
 * parameter index is out of range. Its metaclass derives from the parent exception's metaclass.
 * Through its Instance, TTypeData.InvalidIndexError builds the formatted exception. Static
 * constructors chain so that the metaclass, the exception and TypInfo are initialized in that
 * order of dependency.
 */
#pragma warning disable 1634, 1691

namespace Elrevia.Vcl
{
  using System;
  using System.Resources;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;
  using Elrevia.Delphi.Units;
  using Elrevia.Vcl;
  using Elrevia.Vcl.Units;
  
  
  /// <summary>
  /// The exception with this type is raised when an invalid index is passed to a 
  ///method or property of the TypInfo unit.
  ///</summary>
  [TUnitName("Elrevia.Vcl.TypInfo")]
  public class EPropertyTypeInfoIndexError: EPropertyTypeInfoError
  {
    
    static EPropertyTypeInfoIndexError()
    {
      RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
    }
    
    public EPropertyTypeInfoIndexError()
    {
    }
    
    /// <summary>
    /// Derives from EPropertyTypeInfoErrorMeta, so Instance is declared new to hide the inherited
    /// one. Code that reads Instance through this class gets a metaclass for the index error.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class EPropertyTypeInfoIndexErrorMeta: EPropertyTypeInfoError.EPropertyTypeInfoErrorMeta
    { public new static EPropertyTypeInfoIndexErrorMeta Instance = new EPropertyTypeInfoIndexErrorMeta();
      /// <summary>
      /// The base constructor first stores the parent exception's type handle and parent link. Both
      /// are then overwritten here, so this Instance describes EPropertyTypeInfoIndexError with
      /// EPropertyTypeInfoError's metaclass as its parent.
      /// </summary>
      public EPropertyTypeInfoIndexErrorMeta()
        : 
        base()
      {
        FInstanceTypeHandle = typeof(EPropertyTypeInfoIndexError).TypeHandle;
        FClassParent = EPropertyTypeInfoError.EPropertyTypeInfoErrorMeta.Instance;
      }
      
      static EPropertyTypeInfoIndexErrorMeta()
      {
        RuntimeHelpers.RunClassConstructor(typeof(EPropertyTypeInfoIndexError).TypeHandle);
      }
      
      public virtual object Create()
      {
        object result = new EPropertyTypeInfoIndexError();
        return result;
      }
      
      public virtual object Create(string message)
      {
        object result = new EPropertyTypeInfoIndexError(message);
        return result;
      }
      
      public virtual object Create(string message, Exception innerException)
      {
        object result = new EPropertyTypeInfoIndexError(message, innerException);
        return result;
      }
    }
    
    public EPropertyTypeInfoIndexError(string message)
      : 
      base(message)
    {
    }
    
    public EPropertyTypeInfoIndexError(string message, Exception innerException)
      : 
      base(message, innerException)
    {
    }
  }
}
