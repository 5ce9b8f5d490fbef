/*
 * An exception for an invalid invoke on a variant, two levels deep under EVariantError, by way of
 * EVariantInvalidOpError. A nested metaclass holds one shared Instance. It records the type handle
 * and links to EVariantInvalidOpErrorClass. Its CreateInstance overloads build the exception with
 * no arguments, a message, or a message plus an inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.Variants")]
    public class EVariantInvalidInvokeError : EVariantInvalidOpError
    {
        static EVariantInvalidInvokeError()
        {
            // Ensures the Variants unit class is statically initialised before this exception type
            // is used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        }
    
        public EVariantInvalidInvokeError()
        {
        }
        
        public EVariantInvalidInvokeError(string message) : base(message)
        {
        }
        
        public EVariantInvalidInvokeError(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        
        [CLSCompliant(false), ComVisible(false)]
        public class EVariantInvalidInvokeErrorClass : Elrevia.Vcl.EVariantInvalidOpError.EVariantInvalidOpErrorClass
        {
            /// <summary>
            /// Its own singleton, hiding the one inherited from EVariantInvalidOpErrorClass; only
            /// the static constructor assigns it.
            /// </summary>
            public static new EVariantInvalidInvokeError.EVariantInvalidInvokeErrorClass Instance;
            
            public EVariantInvalidInvokeErrorClass()
            {
                this.FInstanceTypeHandle = typeof(EVariantInvalidInvokeError).TypeHandle;
                // Reading EVariantInvalidOpErrorClass.Instance first runs that class's static
                // constructor if it has not run. That constructor in turn reads
                // EVariantErrorClass.Instance, so the whole parent chain is filled in.
                this.FClassParent = EVariantInvalidOpError.EVariantInvalidOpErrorClass.Instance;
            }
            
            static EVariantInvalidInvokeErrorClass()
            {
                // Instance is created before EVariantInvalidInvokeError's static constructor is
                // forced.
                Instance = new EVariantInvalidInvokeErrorClass();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidInvokeError).TypeHandle);
            }
            
            public virtual object
                CreateInstance()
            {
                return new EVariantInvalidInvokeError();
            }
            
            public virtual object
                CreateInstance(string message)
            {
                return new EVariantInvalidInvokeError(message);
            }
            
            public virtual object
                CreateInstance(string message, System.Exception innerException)
            {
                return new EVariantInvalidInvokeError(message, innerException);
            }
            
        }

    }

}
