/*
 * Declares resource key strings for system-level messages, such as invalid booleans, division by
 * zero, exceptions, variant operations, type conversions and OS errors. Each key is a compile-time
 * constant marked with TResourceKeyString, and its value is the key itself rather than message
 * text. The static constructor readies the shared System class before calling the empty
 * InitializeUnit.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// Every key follows the form "Elrevia.Vcl.SysConst:" plus the field name, so a new entry must
    /// keep its value in step with its name.
    /// </summary>
    public sealed class SysConst
    {
        /// <summary>
        /// Because these are const fields, their text is copied into every assembly that references
        /// them. Changing a key therefore means rebuilding those callers as well, or they keep the
        /// old value.
        /// </summary>
        [TResourceKeyString]
        public const String SInvalidBoolean = "Elrevia.Vcl.SysConst:SInvalidBoolean";
        [TResourceKeyString]
        public const String SDivByZero = "Elrevia.Vcl.SysConst:SDivByZero";
        [TResourceKeyString]
        public const String SException = "Elrevia.Vcl.SysConst:SException";
        [TResourceKeyString]
        public const String SExceptTitle = "Elrevia.Vcl.SysConst:SExceptTitle";
        [TResourceKeyString]
        public const String SVariantInvalidOpOn1 = "Elrevia.Vcl.SysConst:SVariantInvalidOpOn1";
        [TResourceKeyString]
        public const String SVariantInvalidOpOn2 = "Elrevia.Vcl.SysConst:SVariantInvalidOpOn2";
        [TResourceKeyString]
        public const String SVariantInvalidOpXOn1 = "Elrevia.Vcl.SysConst:SVariantInvalidOpXOn1";
        [TResourceKeyString]
        public const String SVariantInvalidOpXOn2 = "Elrevia.Vcl.SysConst:SVariantInvalidOpXOn2";
        [TResourceKeyString]
        public const String SVariantInvalidInvoke = "Elrevia.Vcl.SysConst:SVariantInvalidInvoke";
        [TResourceKeyString]
        public const String SVariantInvalidVarType = "Elrevia.Vcl.SysConst:SVariantInvalidVarType";
        [TResourceKeyString]
        public const String SVariantTypeCastOn = "Elrevia.Vcl.SysConst:SVariantTypeCastOn";
        [TResourceKeyString]
        public const String SVariantTypeCastTo = "Elrevia.Vcl.SysConst:SVariantTypeCastTo";
        [TResourceKeyString]
        public const String SVariantArrayCreateErrorIllegalBounds = "Elrevia.Vcl.SysConst:SVariantArrayCreateErrorIllegalBounds";
        [TResourceKeyString]
        public const String SVariantArrayInvalidDim = "Elrevia.Vcl.SysConst:SVariantArrayInvalidDim";
        [TResourceKeyString]
        public const String SInvalidVarCast = "Elrevia.Vcl.SysConst:SInvalidVarCast";
        [TResourceKeyString]
        public const String SInvalidVarOp = "Elrevia.Vcl.SysConst:SInvalidVarOp";
        [TResourceKeyString]
        public const String SInvalidVarNullOp = "Elrevia.Vcl.SysConst:SInvalidVarNullOp";
        [TResourceKeyString]
        public const String SVarTypeTooManyCustomTypes = "Elrevia.Vcl.SysConst:SVarTypeTooManyCustomTypes";
        [TResourceKeyString]
        public const String SVarTypeConvertOverflow1 = "Elrevia.Vcl.SysConst:SVarTypeConvertOverflow1";
        [TResourceKeyString]
        public const String SVarTypeConvertOverflow2 = "Elrevia.Vcl.SysConst:SVarTypeConvertOverflow2";
        [TResourceKeyString]
        public const String SVarInvalid = "Elrevia.Vcl.SysConst:SVarInvalid";
        [TResourceKeyString]
        public const String SVarIsEmpty = "Elrevia.Vcl.SysConst:SVarIsEmpty";
        [TResourceKeyString]
        public const String SOSError = "Elrevia.Vcl.SysConst:SOSError";
        [TResourceKeyString]
        public const String SUnkOSError = "Elrevia.Vcl.SysConst:SUnkOSError";
        [TResourceKeyString]
        public const String SThreadingModel = "Elrevia.Vcl.SysConst:SThreadingModel";
        [TResourceKeyString]
        public const String SNonstandardException = "Elrevia.Vcl.SysConst:SNonstandardException";
        [TResourceKeyString]
        public const String SInvalidTypeConversion = "Elrevia.Vcl.SysConst:SInvalidTypeConversion";


        /// <summary>
        /// Reading one of the const keys does not run this static constructor. It runs only when a
        /// static member such as InitializeUnit is first used, and it initializes System before
        /// anything else here.
        /// </summary>
        static SysConst() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            InitializeUnit();
        }

        /// <summary>
        /// Has no body, so calling it only triggers the static constructor and its System
        /// initialization on first use.
        /// </summary>
        public static void InitializeUnit() {
        }
    }
}
