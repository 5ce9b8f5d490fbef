/*
 * An exception for casting a null variant, placed under EVariantTypeCastError. A nested metaclass
 * gives the type a run-time class object. That object's single Instance holds the type handle and
 * a parent link to EVariantTypeCastErrorClass. Its CreateInstance overloads return new exceptions
 * from no arguments, a message, or a message and an inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.Variants")]
    public class EVariantTypeNullCastError : EVariantTypeCastError
    {
        static EVariantTypeNullCastError()
        {
            // Makes sure the Variants unit class's static setup has run before this type is first
            // used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        }
    
        public EVariantTypeNullCastError()
        {
        }
        
        public EVariantTypeNullCastError(string message) : base(message)
        {
        }
        
        public EVariantTypeNullCastError(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        
        [CLSCompliant(false), ComVisible(false)]
        public class EVariantTypeNullCastErrorClass : Elrevia.Vcl.EVariantTypeCastError.EVariantTypeCastErrorClass
        {
            /// <summary>
            /// Its own singleton, hiding the inherited Instance; the static constructor assigns it
            /// once.
            /// </summary>
            public static new EVariantTypeNullCastError.EVariantTypeNullCastErrorClass Instance;
            
            public EVariantTypeNullCastErrorClass()
            {
                this.FInstanceTypeHandle = typeof(EVariantTypeNullCastError).TypeHandle;
                // Reading the parent's Instance runs EVariantTypeCastErrorClass's static
                // constructor first if needed, so this link and the one above it are both set.
                this.FClassParent = EVariantTypeCastError.EVariantTypeCastErrorClass.Instance;
            }
            
            static EVariantTypeNullCastErrorClass()
            {
                // Sets Instance, then forces the exception type's static constructor and, through
                // it, the Variants unit's.
                Instance = new EVariantTypeNullCastErrorClass();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantTypeNullCastError).TypeHandle);
            }
            
            public virtual object
                CreateInstance()
            {
                return new EVariantTypeNullCastError();
            }
            
            public virtual object
                CreateInstance(string message)
            {
                return new EVariantTypeNullCastError(message);
            }
            
            public virtual object
                CreateInstance(string message, System.Exception innerException)
            {
                return new EVariantTypeNullCastError(message, innerException);
            }
            
        }

    }

}
