/*
 * The root exception of the variant error tree, derived from System.Exception. It adds three
 * groups of members. The first is factory methods in the style of SysUtils, which forward to
 * ExceptionHelper. The second is object-style helpers that forward to TObjectHelper. Instance
 * helpers pass `this`; the class-level ones take a metaclass argument named Self. The third group
 * is the nested EVariantErrorClass metaclass. Its shared Instance records this type's handle and
 * serves as the parent link for every subclass metaclass in this tree.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.Variants")]
    public class EVariantError : System.Exception
    {
        #region Sysutils methods

        /// <summary>
        /// Passes the metaclass, format string and arguments to ExceptionHelper.CreateFmt and
        /// returns what it builds; this method contains no throw of its own.
        /// </summary>
        [TMethodAttribute(TMethodKinds.mkClassProcedure)]
        public static System.Exception CreateFmt(EVariantError.EVariantErrorClass Self, [In] string Msg, [In] params object[] Args)
        {
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
        }
        
        /// <summary>
        /// Same forwarding pattern as CreateFmt, but with a help context number instead of format
        /// arguments.
        /// </summary>
        [TMethodAttribute(TMethodKinds.mkClassProcedure)]
        public static System.Exception CreateHelp(EVariantError.EVariantErrorClass Self, [In] string Msg, int AHelpContext)
        {
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }
        
        /// <summary>
        /// Combines both: format arguments and a help context go to ExceptionHelper.CreateFmtHelp
        /// in one call.
        /// </summary>
        [TMethodAttribute(TMethodKinds.mkClassProcedure)]
        public static System.Exception CreateFmtHelp(EVariantError.EVariantErrorClass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
        {
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }

        #endregion

        #region TObject-like access

        /// <summary>
        /// Hands this exception to TObjectHelper.Free; nothing here changes the exception's own
        /// state.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Static methods that take `EVariantErrorClass Self` act as class methods. The caller
        /// passes the metaclass, for example EVariantErrorClass.Instance, and the attribute marks
        /// the method's kind.
        /// </summary>
        [TMethodAttribute(TMethodKinds.mkClassProcedure)]
        public static string ClassName(EVariantErrorClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(TMethodKinds.mkClassProcedure)]
        public static bool ClassNameIs(EVariantErrorClass Self,
            [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(TMethodKinds.mkClassProcedure)]
        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(EVariantErrorClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(TMethodKinds.mkClassProcedure)]
        public static Type ClassInfo(EVariantErrorClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(TMethodKinds.mkClassProcedure)]
        public static bool InheritsFrom(EVariantErrorClass Self,
            ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary>
        /// Returns a reflection MemberInfo from the helper, not a raw code address.
        /// </summary>
        [TMethodAttribute(TMethodKinds.mkClassProcedure)]
        public static System.Reflection.MemberInfo MethodAddress(EVariantErrorClass Self,
            [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(TMethodKinds.mkClassProcedure)]
        public static string MethodName(EVariantErrorClass Self,
            System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// The lookup is by field name on this instance and returns the helper's result as object.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        #endregion TObject-like access
        #region TClass related methods & types

        [CLSCompliant(false), ComVisible(false)]
        public class EVariantErrorClass : ClassReference
        {
            public static EVariantErrorClass Instance;
            
            public EVariantErrorClass()
            {
                // Only the instance type handle is set. FClassParent is left as ClassReference
                // sets it, because this is the top of the variant metaclass chain.
                this.FInstanceTypeHandle = typeof(EVariantError).TypeHandle;
            }
            
            /// <summary>
            /// Instance is assigned before EVariantError's static constructor runs, so subclass
            /// metaclasses can read it as their parent.
            /// </summary>
            static EVariantErrorClass()
            {
                Instance = new EVariantErrorClass();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantError).TypeHandle);
            }
            
            public virtual object
                CreateInstance()
            {
                return new EVariantError();
            }
            
            public virtual object
                CreateInstance(string message)
            {
                return new EVariantError(message);
            }
            
            public virtual object
                CreateInstance(string message, System.Exception innerException)
            {
                return new EVariantError(message, innerException);
            }
            

        }

        #endregion TClass related methods & types

        static EVariantError()
        {
            // Initialises the Variants unit class before first use of any member of this type.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        }

        public EVariantError()
        {
        }
        
        public EVariantError(string message) : base(message)
        {
        }
        
        public EVariantError(string message, System.Exception innerException) : base(message, innerException)
        {
        }

    }

}
