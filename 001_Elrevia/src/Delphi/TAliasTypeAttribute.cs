/*
 * TAliasTypeAttribute tags a field, property, parameter or return value with a type, as on the
 * ClassType methods here that carry typeof(ClassReference). TClass, an empty class over
 * TAliasTypeBase, names ClassReference as its original type; TObjectHelper.ClassName reports
 * ClassReference as "TClass" when traditional names are on. TAliasTypeBase carries the same
 * forwarding object operations as RootObject. Each class here has a meta class whose static
 * Instance stands for the class.
 */
namespace Elrevia.Delphi {
    [TUnitName("Elrevia.Delphi.System")]
    [System.AttributeUsageAttribute(System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Parameter | System.AttributeTargets.ReturnValue)]
    public class TAliasTypeAttribute : System.Attribute {
        /// <summary>
        /// The constructor stores whatever type it is given, null included.
        /// </summary>
        private System.Type FAliasType;

        public TAliasTypeAttribute(System.Type AAliasType) {
            FAliasType = AAliasType;
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Type AliasType {
            get {
                System.Type result = FAliasType;
                return result;
            }
        }

        /// <summary>
        /// Forces the static constructor of Elrevia.Delphi.Units.System to run first, so its
        /// shared state exists before this type is used. Every type in this unit has the same line.
        /// </summary>
        static TAliasTypeAttribute() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class AliasTypeAttributeMeta : ClassReference {
            /// <summary>
            /// Shared meta object for TAliasTypeAttribute, assigned only by the static constructor
            /// below.
            /// </summary>
            public static TAliasTypeAttribute.AliasTypeAttributeMeta Instance;

            public AliasTypeAttributeMeta() {
                FInstanceTypeHandle = typeof(TAliasTypeAttribute).TypeHandle;
            }

            static AliasTypeAttributeMeta() {
                Instance = new TAliasTypeAttribute.AliasTypeAttributeMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAliasTypeAttribute).TypeHandle);
            }

            /// <summary>
            /// Builds the attribute from a Type, the same way as its constructor.
            /// </summary>
            public virtual object CreateInstance(System.Type AAliasType) {
                object result = new TAliasTypeAttribute(AAliasType);
                return result;
            }
        }
    }

    /// <summary>
    /// GetOriginalType always returns typeof(ClassReference), which ties this class to the
    /// class-reference type.
    /// </summary>
    public class TClass : TAliasTypeBase {
        public TClass() {
        }

        public System.Type GetOriginalType() {
            System.Type result = typeof(ClassReference);
            return result;
        }
    }

    [TUnitName("Elrevia.Delphi.System")]
    public class TAliasTypeBase {
        /// <summary>
        /// TAliasTypeBase itself does not implement IDisposable, so Free only has an effect in
        /// subclasses that do.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }

        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level queries take the meta object in place of an instance and pass it to
        /// TObjectHelper as a ClassReference.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(TAliasTypeBase.AliasTypeBaseMeta Self) {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(TAliasTypeBase.AliasTypeBaseMeta Self, [System.Runtime.InteropServices.In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(4u)]
        public static ClassReference ClassParent(TAliasTypeBase.AliasTypeBaseMeta Self) {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(TAliasTypeBase.AliasTypeBaseMeta Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(TAliasTypeBase.AliasTypeBaseMeta Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary>
        /// Looks the name up through TObjectHelper.MethodAddress, which asks the proxy hook before
        /// it falls back to reflection.
        /// </summary>
        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TAliasTypeBase.AliasTypeBaseMeta Self, [System.Runtime.InteropServices.In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4u)]
        public static string MethodName(TAliasTypeBase.AliasTypeBaseMeta Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TAliasTypeBase() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }

        public TAliasTypeBase() {
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class AliasTypeBaseMeta : ClassReference {
            public static TAliasTypeBase.AliasTypeBaseMeta Instance;

            public AliasTypeBaseMeta() {
                FInstanceTypeHandle = typeof(TAliasTypeBase).TypeHandle;
            }

            /// <summary>
            /// Instance is set before the outer static constructor is forced, so reaching the meta
            /// class also readies TAliasTypeBase and, through it, Units.System.
            /// </summary>
            static AliasTypeBaseMeta() {
                Instance = new TAliasTypeBase.AliasTypeBaseMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAliasTypeBase).TypeHandle);
            }

            /// <summary>
            /// Returns a new TAliasTypeBase as object.
            /// </summary>
            public virtual object CreateInstance() {
                object result = new TAliasTypeBase();
                return result;
            }
        }
    }
}
