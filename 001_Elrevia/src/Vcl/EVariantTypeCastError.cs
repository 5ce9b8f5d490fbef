/*
 * An exception for failed variant type casts, derived from EVariantError. It is the parent of the
 * overflow and null-cast variant exceptions. A nested metaclass keeps one shared Instance, which
 * records the type handle and links to EVariantErrorClass. Its CreateInstance overloads return a
 * new exception from no arguments, a message, or a message plus an inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.Variants")]
    public class EVariantTypeCastError : EVariantError
    {
        static EVariantTypeCastError()
        {
            // Runs the Variants unit class's static constructor before first use of this type.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        }
    
        public EVariantTypeCastError()
        {
        }
        
        public EVariantTypeCastError(string message) : base(message)
        {
        }
        
        public EVariantTypeCastError(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        
        [CLSCompliant(false), ComVisible(false)]
        public class EVariantTypeCastErrorClass : Elrevia.Vcl.EVariantError.EVariantErrorClass
        {
            /// <summary>
            /// Singleton for this level; the two subclass metaclasses read it as their parent.
            /// </summary>
            public static new EVariantTypeCastError.EVariantTypeCastErrorClass Instance;
            
            public EVariantTypeCastErrorClass()
            {
                this.FInstanceTypeHandle = typeof(EVariantTypeCastError).TypeHandle;
                // Reading EVariantErrorClass.Instance runs that metaclass's static constructor
                // first if needed, so the parent is set.
                this.FClassParent = EVariantError.EVariantErrorClass.Instance;
            }
            
            static EVariantTypeCastErrorClass()
            {
                // Instance exists before the exception's static constructor is forced.
                Instance = new EVariantTypeCastErrorClass();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantTypeCastError).TypeHandle);
            }
            
            public virtual object
                CreateInstance()
            {
                return new EVariantTypeCastError();
            }
            
            public virtual object
                CreateInstance(string message)
            {
                return new EVariantTypeCastError(message);
            }
            
            public virtual object
                CreateInstance(string message, System.Exception innerException)
            {
                return new EVariantTypeCastError(message, innerException);
            }
            
        }

    }

}
