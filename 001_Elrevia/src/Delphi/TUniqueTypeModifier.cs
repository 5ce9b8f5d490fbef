/*
 * Data-free attribute with no AttributeUsage of its own, so it takes the default: any target, one
 * per target, inherited. VclTypeModifier derives from it. The meta class gives a shared Instance
 * and builds new instances on request.
 */
namespace Elrevia.Delphi {
    [TUnitName("Elrevia.Delphi.System")]
    public class TUniqueTypeModifier : System.Attribute {
        static TUniqueTypeModifier() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }

        public TUniqueTypeModifier() {
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class UniqueTypeModifierMeta : ClassReference {
            public static TUniqueTypeModifier.UniqueTypeModifierMeta Instance;

            public UniqueTypeModifierMeta() {
                FInstanceTypeHandle = typeof(TUniqueTypeModifier).TypeHandle;
            }

            /// <summary>
            /// Instance is created before the outer class constructor is forced to run.
            /// </summary>
            static UniqueTypeModifierMeta() {
                Instance = new TUniqueTypeModifier.UniqueTypeModifierMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUniqueTypeModifier).TypeHandle);
            }

            public virtual object CreateInstance() {
                object result = new TUniqueTypeModifier();
                return result;
            }
        }
    }
}
