/*
 * Declares the exception that TTypeData.InvalidTypeInfoError throws when a type-data query does
 * not fit the type's kind. A nested metaclass with one shared Instance stores the exception's type
 * handle and links to EPropertyError's metaclass as parent. It builds instances through virtual
 * Create overloads that mirror the three constructors. The static constructors chain so that using
 * the metaclass first initializes the exception type and then TypInfo.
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
  
  
  [TUnitName("Elrevia.Vcl.TypInfo")]
  public class EPropertyTypeInfoError: EPropertyError
  {
    
    static EPropertyTypeInfoError()
    {
      RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
    }
    
    public EPropertyTypeInfoError()
    {
    }
    
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class EPropertyTypeInfoErrorMeta: EPropertyError.MetaClass
    { public static EPropertyTypeInfoErrorMeta Instance = new EPropertyTypeInfoErrorMeta();
      public EPropertyTypeInfoErrorMeta()
        : 
        base()
      {
        FInstanceTypeHandle = typeof(EPropertyTypeInfoError).TypeHandle;
        // Parent link for this metaclass. EPropertyTypeInfoIndexErrorMeta later replaces it with
        // this class's own Instance.
        FClassParent = EPropertyError.MetaClass.Instance;
      }
      
      static EPropertyTypeInfoErrorMeta()
      {
        RuntimeHelpers.RunClassConstructor(typeof(EPropertyTypeInfoError).TypeHandle);
      }
      
      public virtual object Create()
      {
        object result = new EPropertyTypeInfoError();
        return result;
      }
      
      public virtual object Create(string message)
      {
        object result = new EPropertyTypeInfoError(message);
        return result;
      }
      
      /// <summary>
      /// Keeps the message and the inner exception, passing both on to the matching constructor.
      /// </summary>
      public virtual object Create(string message, Exception innerException)
      {
        object result = new EPropertyTypeInfoError(message, innerException);
        return result;
      }
    }
    
    public EPropertyTypeInfoError(string message)
      : 
      base(message)
    {
    }
    
    public EPropertyTypeInfoError(string message, Exception innerException)
      : 
      base(message, innerException)
    {
    }
  }
}
