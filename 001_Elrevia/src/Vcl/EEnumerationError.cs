/*
 * Declares an exception type beneath EPropertyError, together with a nested metaclass that can
 * construct it. The metaclass keeps one shared Instance, records the exception's type handle, and
 * names EPropertyError's metaclass as its parent. Code that holds only a class reference can
 * therefore create the exception through the virtual Create overloads. Touching the metaclass runs
 * the exception's static constructor first, and that constructor runs TypInfo's type initializer.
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
  public class EEnumerationError: EPropertyError
  {
    
    static EEnumerationError()
    {
      RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
    }
    
    public EEnumerationError()
    {
    }
    
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class EEnumerationErrorMeta: EPropertyError.MetaClass
    { public static EEnumerationErrorMeta Instance = new EEnumerationErrorMeta();
      public EEnumerationErrorMeta()
        : 
        base()
      {
        FInstanceTypeHandle = typeof(EEnumerationError).TypeHandle;
        // Links this metaclass to EPropertyError's shared metaclass as its parent. Its Instance
        // thereby sits one step below that one in the class-reference chain.
        FClassParent = EPropertyError.MetaClass.Instance;
      }
      
      static EEnumerationErrorMeta()
      {
        RuntimeHelpers.RunClassConstructor(typeof(EEnumerationError).TypeHandle);
      }
      
      public virtual object Create()
      {
        object result = new EEnumerationError();
        return result;
      }
      
      public virtual object Create(string message)
      {
        object result = new EEnumerationError(message);
        return result;
      }
      
      public virtual object Create(string message, Exception innerException)
      {
        object result = new EEnumerationError(message, innerException);
        return result;
      }
    }
    
    public EEnumerationError(string message)
      : 
      base(message)
    {
    }
    
    public EEnumerationError(string message, Exception innerException)
      : 
      base(message, innerException)
    {
    }
  }
}
