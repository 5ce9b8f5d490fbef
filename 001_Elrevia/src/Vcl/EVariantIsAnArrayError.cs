/*
 * An exception for a variant that is an array where that is not allowed, derived from
 * EVariantArrayError. A nested metaclass gives it a run-time class object. That object's single
 * Instance records the type handle and links to EVariantArrayErrorClass. Its CreateInstance
 * overloads return a new exception from no arguments, a message, or a message plus an inner
 * exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.Variants")]
    public class EVariantIsAnArrayError : EVariantArrayError
    {
        static EVariantIsAnArrayError()
        {
            // Makes sure the Variants unit class's static setup runs before this type is used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        }
    
        public EVariantIsAnArrayError()
        {
        }
        
        public EVariantIsAnArrayError(string message) : base(message)
        {
        }
        
        public EVariantIsAnArrayError(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        
        [CLSCompliant(false), ComVisible(false)]
        public class EVariantIsAnArrayErrorClass : Elrevia.Vcl.EVariantArrayError.EVariantArrayErrorClass
        {
            /// <summary>
            /// Its own singleton, hiding the one on EVariantArrayErrorClass; only the static
            /// constructor sets it.
            /// </summary>
            public static new EVariantIsAnArrayError.EVariantIsAnArrayErrorClass Instance;
            
            public EVariantIsAnArrayErrorClass()
            {
                this.FInstanceTypeHandle = typeof(EVariantIsAnArrayError).TypeHandle;
                // Reading EVariantArrayErrorClass.Instance runs that class's static constructor
                // first if needed. That constructor links upward to EVariantErrorClass.
                this.FClassParent = EVariantArrayError.EVariantArrayErrorClass.Instance;
            }
            
            static EVariantIsAnArrayErrorClass()
            {
                // Assigns Instance before forcing EVariantIsAnArrayError's static constructor.
                Instance = new EVariantIsAnArrayErrorClass();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantIsAnArrayError).TypeHandle);
            }
            
            public virtual object
                CreateInstance()
            {
                return new EVariantIsAnArrayError();
            }
            
            public virtual object
                CreateInstance(string message)
            {
                return new EVariantIsAnArrayError(message);
            }
            
            public virtual object
                CreateInstance(string message, System.Exception innerException)
            {
                return new EVariantIsAnArrayError(message, innerException);
            }
            
        }

    }

}
