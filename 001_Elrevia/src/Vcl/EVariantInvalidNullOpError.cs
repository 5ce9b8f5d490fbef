/*
 * An exception for an invalid operation on a null variant, placed under EVariantInvalidOpError. A
 * nested metaclass gives the type a run-time class object. That object's single Instance holds the
 * type handle and a parent link to EVariantInvalidOpErrorClass. The CreateInstance overloads
 * return new exceptions from no arguments, a message, or a message and an inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.Variants")]
    public class EVariantInvalidNullOpError : EVariantInvalidOpError
    {
        static EVariantInvalidNullOpError()
        {
            // Forces the Variants unit class's static constructor before the first use of this
            // type.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        }
    
        public EVariantInvalidNullOpError()
        {
        }
        
        public EVariantInvalidNullOpError(string message) : base(message)
        {
        }
        
        public EVariantInvalidNullOpError(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        
        [CLSCompliant(false), ComVisible(false)]
        public class EVariantInvalidNullOpErrorClass : Elrevia.Vcl.EVariantInvalidOpError.EVariantInvalidOpErrorClass
        {
            /// <summary>
            /// Hides the inherited Instance so that EVariantInvalidNullOpErrorClass answers with
            /// its own singleton.
            /// </summary>
            public static new EVariantInvalidNullOpError.EVariantInvalidNullOpErrorClass Instance;
            
            public EVariantInvalidNullOpErrorClass()
            {
                this.FInstanceTypeHandle = typeof(EVariantInvalidNullOpError).TypeHandle;
                // Reading the parent's Instance runs EVariantInvalidOpErrorClass's static setup
                // first if needed, so this link and the link above it are both set.
                this.FClassParent = EVariantInvalidOpError.EVariantInvalidOpErrorClass.Instance;
            }
            
            static EVariantInvalidNullOpErrorClass()
            {
                // Sets Instance, then runs the exception type's static constructor, which in turn
                // initialises the Variants unit.
                Instance = new EVariantInvalidNullOpErrorClass();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidNullOpError).TypeHandle);
            }
            
            public virtual object
                CreateInstance()
            {
                return new EVariantInvalidNullOpError();
            }
            
            public virtual object
                CreateInstance(string message)
            {
                return new EVariantInvalidNullOpError(message);
            }
            
            public virtual object
                CreateInstance(string message, System.Exception innerException)
            {
                return new EVariantInvalidNullOpError(message, innerException);
            }
            
        }

    }

}
