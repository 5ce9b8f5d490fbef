/*
 * The middle level of the variant exception tree: it derives from EVariantError and is the base
 * for the array-related variant exceptions. A nested metaclass holds one shared Instance that
 * records this type's handle and the parent metaclass. Its CreateInstance overloads return a new
 * EVariantArrayError from no arguments, a message, or a message plus an inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.Variants")]
    public class EVariantArrayError : EVariantError
    {
        /// <summary>
        /// Makes sure the Variants unit class is statically set up before this exception type is
        /// first used.
        /// </summary>
        static EVariantArrayError()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        }
    
        public EVariantArrayError()
        {
        }
        
        public EVariantArrayError(string message) : base(message)
        {
        }
        
        public EVariantArrayError(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        
        [CLSCompliant(false), ComVisible(false)]
        public class EVariantArrayErrorClass : Elrevia.Vcl.EVariantError.EVariantErrorClass
        {
            /// <summary>
            /// The metaclass singleton for this level; `new` hides EVariantErrorClass.Instance, so
            /// each level answers with its own object.
            /// </summary>
            public static new EVariantArrayError.EVariantArrayErrorClass Instance;
            
            public EVariantArrayErrorClass()
            {
                this.FInstanceTypeHandle = typeof(EVariantArrayError).TypeHandle;
                // Touching EVariantErrorClass.Instance runs that class's static constructor if
                // needed, so the parent link is filled in.
                this.FClassParent = EVariantError.EVariantErrorClass.Instance;
            }
            
            /// <summary>
            /// Instance is created before the exception type's static constructor runs, so the
            /// metaclass exists by the time the unit is initialised.
            /// </summary>
            static EVariantArrayErrorClass()
            {
                Instance = new EVariantArrayErrorClass();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantArrayError).TypeHandle);
            }
            
            public virtual object
                CreateInstance()
            {
                return new EVariantArrayError();
            }
            
            public virtual object
                CreateInstance(string message)
            {
                return new EVariantArrayError(message);
            }
            
            public virtual object
                CreateInstance(string message, System.Exception innerException)
            {
                return new EVariantArrayError(message, innerException);
            }
            
        }

    }

}
