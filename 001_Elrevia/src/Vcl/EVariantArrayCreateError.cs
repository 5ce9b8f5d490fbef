/*
 * An exception class for one particular variant array failure, placed under EVariantArrayError,
 * with a nested metaclass that stands for the type at run time. The metaclass keeps one shared
 * Instance. That Instance records the exception's type handle and points to the parent metaclass.
 * Its CreateInstance overloads build new exceptions from no arguments, from a message, or from a
 * message plus an inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.Variants")]
    public class EVariantArrayCreateError : EVariantArrayError
    {
        /// <summary>
        /// Runs the Variants unit class's static constructor before this type is first used, so
        /// that unit's static setup is already done.
        /// </summary>
        static EVariantArrayCreateError()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        }
    
        public EVariantArrayCreateError()
        {
        }
        
        public EVariantArrayCreateError(string message) : base(message)
        {
        }
        
        public EVariantArrayCreateError(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        
        [CLSCompliant(false), ComVisible(false)]
        public class EVariantArrayCreateErrorClass : Elrevia.Vcl.EVariantArrayError.EVariantArrayErrorClass
        {
            /// <summary>
            /// Hides the parent metaclass's Instance, so each metaclass keeps its own singleton;
            /// only the static constructor below assigns it.
            /// </summary>
            public static new EVariantArrayCreateError.EVariantArrayCreateErrorClass Instance;
            
            public EVariantArrayCreateErrorClass()
            {
                this.FInstanceTypeHandle = typeof(EVariantArrayCreateError).TypeHandle;
                // Reading the parent's Instance runs EVariantArrayErrorClass's static constructor
                // first if it has not run yet, so the parent link is set.
                this.FClassParent = EVariantArrayError.EVariantArrayErrorClass.Instance;
            }
            
            /// <summary>
            /// Builds the shared Instance, then forces EVariantArrayCreateError's static
            /// constructor, which in turn runs the Variants unit's.
            /// </summary>
            static EVariantArrayCreateErrorClass()
            {
                Instance = new EVariantArrayCreateErrorClass();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantArrayCreateError).TypeHandle);
            }
            
            public virtual object
                CreateInstance()
            {
                return new EVariantArrayCreateError();
            }
            
            public virtual object
                CreateInstance(string message)
            {
                return new EVariantArrayCreateError(message);
            }
            
            public virtual object
                CreateInstance(string message, System.Exception innerException)
            {
                return new EVariantArrayCreateError(message, innerException);
            }
            
        }

    }

}
