/*
 * An exception for an invalid variant type, derived directly from EVariantError. A nested
 * metaclass represents the type at run time. Its shared Instance records the type handle and links
 * to EVariantErrorClass. Its three CreateInstance overloads build the exception from no arguments,
 * a message, or a message and an inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.Variants")]
    public class EVariantInvalidVarTypeError : EVariantError
    {
        static EVariantInvalidVarTypeError()
        {
            // Runs the Variants unit class's static constructor before first use of this
            // exception.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        }
    
        public EVariantInvalidVarTypeError()
        {
        }
        
        public EVariantInvalidVarTypeError(string message) : base(message)
        {
        }
        
        public EVariantInvalidVarTypeError(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        
        [CLSCompliant(false), ComVisible(false)]
        public class EVariantInvalidVarTypeErrorClass : Elrevia.Vcl.EVariantError.EVariantErrorClass
        {
            /// <summary>
            /// Hides EVariantErrorClass.Instance, so this metaclass keeps its own singleton,
            /// assigned once in the static constructor.
            /// </summary>
            public static new EVariantInvalidVarTypeError.EVariantInvalidVarTypeErrorClass Instance;
            
            public EVariantInvalidVarTypeErrorClass()
            {
                this.FInstanceTypeHandle = typeof(EVariantInvalidVarTypeError).TypeHandle;
                // Reading EVariantErrorClass.Instance triggers that metaclass's static constructor
                // if it has not run, so the parent link is set.
                this.FClassParent = EVariantError.EVariantErrorClass.Instance;
            }
            
            static EVariantInvalidVarTypeErrorClass()
            {
                // Creates Instance, then runs the static constructor of
                // EVariantInvalidVarTypeError and, through it, the Variants unit's.
                Instance = new EVariantInvalidVarTypeErrorClass();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidVarTypeError).TypeHandle);
            }
            
            public virtual object
                CreateInstance()
            {
                return new EVariantInvalidVarTypeError();
            }
            
            public virtual object
                CreateInstance(string message)
            {
                return new EVariantInvalidVarTypeError(message);
            }
            
            public virtual object
                CreateInstance(string message, System.Exception innerException)
            {
                return new EVariantInvalidVarTypeError(message, innerException);
            }
            
        }

    }

}
