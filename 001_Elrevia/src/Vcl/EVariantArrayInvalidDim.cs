/*
 * An exception for invalid variant array dimensions, derived from EVariantArrayError. A nested
 * metaclass gives it a run-time class object. That object's single Instance records the
 * exception's type handle and links to EVariantArrayErrorClass. Its three CreateInstance overloads
 * construct the exception with no arguments, a message, or a message and an inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.Variants")]
    public class EVariantArrayInvalidDim : EVariantArrayError
    {
        static EVariantArrayInvalidDim()
        {
            // Forces the Variants unit class's static constructor before first use of this
            // exception type.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        }
    
        public EVariantArrayInvalidDim()
        {
        }
        
        public EVariantArrayInvalidDim(string message) : base(message)
        {
        }
        
        public EVariantArrayInvalidDim(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        
        [CLSCompliant(false), ComVisible(false)]
        public class EVariantArrayInvalidDimClass : Elrevia.Vcl.EVariantArrayError.EVariantArrayErrorClass
        {
            /// <summary>
            /// Hides the parent's Instance so that this metaclass has its own singleton, which the
            /// static constructor sets once.
            /// </summary>
            public static new EVariantArrayInvalidDim.EVariantArrayInvalidDimClass Instance;
            
            public EVariantArrayInvalidDimClass()
            {
                this.FInstanceTypeHandle = typeof(EVariantArrayInvalidDim).TypeHandle;
                // The parent is taken from EVariantArrayErrorClass.Instance; reading it runs that
                // class's static setup first when it has not yet happened.
                this.FClassParent = EVariantArrayError.EVariantArrayErrorClass.Instance;
            }
            
            static EVariantArrayInvalidDimClass()
            {
                // Assigns Instance first, then runs the static constructor of
                // EVariantArrayInvalidDim, which in turn initialises the Variants unit.
                Instance = new EVariantArrayInvalidDimClass();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantArrayInvalidDim).TypeHandle);
            }
            
            public virtual object
                CreateInstance()
            {
                // Returns the new exception as object; the caller must cast it or throw it.
                return new EVariantArrayInvalidDim();
            }
            
            public virtual object
                CreateInstance(string message)
            {
                return new EVariantArrayInvalidDim(message);
            }
            
            public virtual object
                CreateInstance(string message, System.Exception innerException)
            {
                return new EVariantArrayInvalidDim(message, innerException);
            }
            
        }

    }

}
