/*
 * Records a unit name string on a class; here it carries "Elrevia.Delphi.System" on the attribute
 * and helper classes. It is limited to classes, one per class, and the meta class mirrors the
 * constructor through CreateInstance.
 */
namespace Elrevia.Delphi {
    [System.AttributeUsageAttribute(System.AttributeTargets.Class, AllowMultiple = false)]
    [TUnitName("Elrevia.Delphi.System")]
    public class TUnitNameAttribute : System.Attribute {
        /// <summary>
        /// Kept internal so assembly code can read it directly. The constructor stores the name as
        /// given, null included.
        /// </summary>
        internal string FUnitName;

        /// <summary>
        /// Initializes a new instance of the <see cref="TUnitNameAttribute"/> class.
        /// </summary>
        /// <param name="AName">The name of the unit that this attribute assigns.</param>
        public TUnitNameAttribute(string AName) {
            FUnitName = AName;
        }

        /// <summary>
        /// Gets the unit name.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public string UnitName {
            get {
                string result = FUnitName;
                return result;
            }
        }

        static TUnitNameAttribute() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class UnitNameAttributeMeta : ClassReference {
            public static TUnitNameAttribute.UnitNameAttributeMeta Instance;

            public UnitNameAttributeMeta() {
                FInstanceTypeHandle = typeof(TUnitNameAttribute).TypeHandle;
            }

            /// <summary>
            /// Instance is set first, and then the attribute's static constructor is forced, which
            /// readies Units.System before anything else.
            /// </summary>
            static UnitNameAttributeMeta() {
                Instance = new TUnitNameAttribute.UnitNameAttributeMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUnitNameAttribute).TypeHandle);
            }

            /// <summary>
            /// Same result as the constructor, returned as object for callers working through the
            /// class reference.
            /// </summary>
            public virtual object CreateInstance(string AName) {
                object result = new TUnitNameAttribute(AName);
                return result;
            }
        }
    }
}
