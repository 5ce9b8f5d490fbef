/*
 * An exception for invalid variant operations, derived from EVariantError. It is also the parent
 * of the invoke and null-operation variant exceptions. Its nested metaclass keeps one shared
 * Instance, which records the type handle and links to EVariantErrorClass. Its CreateInstance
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
    public class EVariantInvalidOpError : EVariantError
    {
        static EVariantInvalidOpError()
        {
            // Initialises the Variants unit class before this exception type is first used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        }
    
        public EVariantInvalidOpError()
        {
        }
        
        public EVariantInvalidOpError(string message) : base(message)
        {
        }
        
        public EVariantInvalidOpError(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        
        [CLSCompliant(false), ComVisible(false)]
        public class EVariantInvalidOpErrorClass : Elrevia.Vcl.EVariantError.EVariantErrorClass
        {
            /// <summary>
            /// Separate singleton for this level; the subclass metaclasses use it as their parent.
            /// </summary>
            public static new EVariantInvalidOpError.EVariantInvalidOpErrorClass Instance;
            
            public EVariantInvalidOpErrorClass()
            {
                this.FInstanceTypeHandle = typeof(EVariantInvalidOpError).TypeHandle;
                // Reading EVariantErrorClass.Instance runs that class's static constructor first
                // when needed, so the parent is assigned.
                this.FClassParent = EVariantError.EVariantErrorClass.Instance;
            }
            
            static EVariantInvalidOpErrorClass()
            {
                // Instance is ready before the exception's static constructor runs.
                Instance = new EVariantInvalidOpErrorClass();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidOpError).TypeHandle);
            }
            
            public virtual object
                CreateInstance()
            {
                return new EVariantInvalidOpError();
            }
            
            public virtual object
                CreateInstance(string message)
            {
                return new EVariantInvalidOpError(message);
            }
            
            public virtual object
                CreateInstance(string message, System.Exception innerException)
            {
                return new EVariantInvalidOpError(message, innerException);
            }
            
        }

    }

}
