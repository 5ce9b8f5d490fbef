/*
 * An exception for a variant cast that overflows, two levels under EVariantError, by way of
 * EVariantTypeCastError. Its nested metaclass holds one shared Instance. That Instance records the
 * type handle and links to EVariantTypeCastErrorClass. Its CreateInstance overloads build the
 * exception with no arguments, a message, or a message plus an inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.Variants")]
    public class EVariantTypeCastOverflowError : EVariantTypeCastError
    {
        static EVariantTypeCastOverflowError()
        {
            // Forces the Variants unit class's static constructor before this exception type is
            // used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        }
    
        public EVariantTypeCastOverflowError()
        {
        }
        
        public EVariantTypeCastOverflowError(string message) : base(message)
        {
        }
        
        public EVariantTypeCastOverflowError(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        
        [CLSCompliant(false), ComVisible(false)]
        public class EVariantTypeCastOverflowErrorClass : Elrevia.Vcl.EVariantTypeCastError.EVariantTypeCastErrorClass
        {
            /// <summary>
            /// Hides EVariantTypeCastErrorClass.Instance so this metaclass answers with its own
            /// singleton, which only the static constructor sets.
            /// </summary>
            public static new EVariantTypeCastOverflowError.EVariantTypeCastOverflowErrorClass Instance;
            
            public EVariantTypeCastOverflowErrorClass()
            {
                this.FInstanceTypeHandle = typeof(EVariantTypeCastOverflowError).TypeHandle;
                // Reading EVariantTypeCastErrorClass.Instance first runs that class's static
                // constructor if it has not run. That constructor in turn links to
                // EVariantErrorClass, so the full parent chain is in place.
                this.FClassParent = EVariantTypeCastError.EVariantTypeCastErrorClass.Instance;
            }
            
            static EVariantTypeCastOverflowErrorClass()
            {
                // Builds Instance, then runs EVariantTypeCastOverflowError's static constructor,
                // which initialises the Variants unit in turn.
                Instance = new EVariantTypeCastOverflowErrorClass();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantTypeCastOverflowError).TypeHandle);
            }
            
            public virtual object
                CreateInstance()
            {
                return new EVariantTypeCastOverflowError();
            }
            
            public virtual object
                CreateInstance(string message)
            {
                return new EVariantTypeCastOverflowError(message);
            }
            
            public virtual object
                CreateInstance(string message, System.Exception innerException)
            {
                return new EVariantTypeCastOverflowError(message, innerException);
            }
            
        }

    }

}
