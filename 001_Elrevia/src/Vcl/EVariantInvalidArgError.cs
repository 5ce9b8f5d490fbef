/*
 * An exception for invalid variant arguments, derived directly from EVariantError. A nested
 * metaclass gives it a run-time class object. That object's one Instance records the exception
 * type handle and links to EVariantErrorClass. Its CreateInstance overloads produce the exception
 * from no arguments, a message, or a message and an inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.Variants")]
    public class EVariantInvalidArgError : EVariantError
    {
        static EVariantInvalidArgError()
        {
            // Runs the Variants unit class's static constructor ahead of first use of this type.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        }
    
        public EVariantInvalidArgError()
        {
        }
        
        public EVariantInvalidArgError(string message) : base(message)
        {
        }
        
        public EVariantInvalidArgError(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        
        [CLSCompliant(false), ComVisible(false)]
        public class EVariantInvalidArgErrorClass : Elrevia.Vcl.EVariantError.EVariantErrorClass
        {
            /// <summary>
            /// Shadows EVariantErrorClass.Instance so this metaclass has its own singleton, which
            /// the static constructor sets.
            /// </summary>
            public static new EVariantInvalidArgError.EVariantInvalidArgErrorClass Instance;
            
            public EVariantInvalidArgErrorClass()
            {
                this.FInstanceTypeHandle = typeof(EVariantInvalidArgError).TypeHandle;
                // Reading EVariantErrorClass.Instance triggers that metaclass's static constructor
                // if needed, so the parent is assigned.
                this.FClassParent = EVariantError.EVariantErrorClass.Instance;
            }
            
            static EVariantInvalidArgErrorClass()
            {
                // Builds Instance, then forces EVariantInvalidArgError's static constructor, which
                // initialises the Variants unit in turn.
                Instance = new EVariantInvalidArgErrorClass();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidArgError).TypeHandle);
            }
            
            public virtual object
                CreateInstance()
            {
                return new EVariantInvalidArgError();
            }
            
            public virtual object
                CreateInstance(string message)
            {
                return new EVariantInvalidArgError(message);
            }
            
            public virtual object
                CreateInstance(string message, System.Exception innerException)
            {
                return new EVariantInvalidArgError(message, innerException);
            }
            
        }

    }

}
