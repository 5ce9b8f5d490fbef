/*
 * An exception for an empty variant, derived directly from EVariantError. Its nested metaclass
 * keeps one shared Instance, which records the type handle and links to EVariantErrorClass. The
 * CreateInstance overloads construct the exception with no arguments, a message, or a message plus
 * an inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.Variants")]
    public class EVariantIsEmptyError : EVariantError
    {
        static EVariantIsEmptyError()
        {
            // Forces the Variants unit class's static constructor before this exception type is
            // first used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        }
    
        public EVariantIsEmptyError()
        {
        }
        
        public EVariantIsEmptyError(string message) : base(message)
        {
        }
        
        public EVariantIsEmptyError(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        
        [CLSCompliant(false), ComVisible(false)]
        public class EVariantIsEmptyErrorClass : Elrevia.Vcl.EVariantError.EVariantErrorClass
        {
            /// <summary>
            /// Hides the inherited Instance so this metaclass has its own singleton, which the
            /// static constructor sets.
            /// </summary>
            public static new EVariantIsEmptyError.EVariantIsEmptyErrorClass Instance;
            
            public EVariantIsEmptyErrorClass()
            {
                this.FInstanceTypeHandle = typeof(EVariantIsEmptyError).TypeHandle;
                // Reading EVariantErrorClass.Instance runs its static constructor first when
                // needed, so the parent link is assigned.
                this.FClassParent = EVariantError.EVariantErrorClass.Instance;
            }
            
            static EVariantIsEmptyErrorClass()
            {
                // Builds Instance, then runs the exception type's static constructor, which
                // initialises the Variants unit in turn.
                Instance = new EVariantIsEmptyErrorClass();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantIsEmptyError).TypeHandle);
            }
            
            public virtual object
                CreateInstance()
            {
                return new EVariantIsEmptyError();
            }
            
            public virtual object
                CreateInstance(string message)
            {
                return new EVariantIsEmptyError(message);
            }
            
            public virtual object
                CreateInstance(string message, System.Exception innerException)
            {
                return new EVariantIsEmptyError(message, innerException);
            }
            
        }

    }

}
