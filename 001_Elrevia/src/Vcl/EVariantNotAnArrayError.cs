/*
 * An exception for a variant that is not an array where an array is needed, derived from
 * EVariantArrayError. A nested metaclass represents it at run time. Its single Instance holds the
 * type handle and links to EVariantArrayErrorClass. Its CreateInstance overloads build the
 * exception from no arguments, a message, or a message and an inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.Variants")]
    public class EVariantNotAnArrayError : EVariantArrayError
    {
        static EVariantNotAnArrayError()
        {
            // Ensures the Variants unit class is statically initialised before this type is first
            // used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        }
    
        public EVariantNotAnArrayError()
        {
        }
        
        public EVariantNotAnArrayError(string message) : base(message)
        {
        }
        
        public EVariantNotAnArrayError(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        
        [CLSCompliant(false), ComVisible(false)]
        public class EVariantNotAnArrayErrorClass : Elrevia.Vcl.EVariantArrayError.EVariantArrayErrorClass
        {
            /// <summary>
            /// Separate singleton for this metaclass, hiding EVariantArrayErrorClass.Instance; only
            /// the static constructor assigns it.
            /// </summary>
            public static new EVariantNotAnArrayError.EVariantNotAnArrayErrorClass Instance;
            
            public EVariantNotAnArrayErrorClass()
            {
                this.FInstanceTypeHandle = typeof(EVariantNotAnArrayError).TypeHandle;
                // Reading EVariantArrayErrorClass.Instance runs that class's static constructor if
                // needed. The chain then continues to EVariantErrorClass.
                this.FClassParent = EVariantArrayError.EVariantArrayErrorClass.Instance;
            }
            
            static EVariantNotAnArrayErrorClass()
            {
                // Instance is created first, then EVariantNotAnArrayError's static constructor is
                // forced.
                Instance = new EVariantNotAnArrayErrorClass();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantNotAnArrayError).TypeHandle);
            }
            
            public virtual object
                CreateInstance()
            {
                return new EVariantNotAnArrayError();
            }
            
            public virtual object
                CreateInstance(string message)
            {
                return new EVariantNotAnArrayError(message);
            }
            
            public virtual object
                CreateInstance(string message, System.Exception innerException)
            {
                return new EVariantNotAnArrayError(message, innerException);
            }
            
        }

    }

}
