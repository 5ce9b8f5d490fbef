/*
 * Marker attribute for enum types. It carries no data, so only its presence matters. Its meta
 * class provides a shared Instance and a CreateInstance that returns a new marker.
 */
namespace Elrevia.Delphi {
    [System.AttributeUsageAttribute(System.AttributeTargets.Enum)]
    [TUnitName("Elrevia.Delphi.System")]
    public class TSubrangeAttribute : System.Attribute {
        static TSubrangeAttribute() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }

        public TSubrangeAttribute() {
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class SubrangeAttributeMeta : ClassReference {
            public static TSubrangeAttribute.SubrangeAttributeMeta Instance;

            public SubrangeAttributeMeta() {
                FInstanceTypeHandle = typeof(TSubrangeAttribute).TypeHandle;
            }

            /// <summary>
            /// Sets Instance, then forces the attribute's own static constructor, which in turn
            /// readies Units.System.
            /// </summary>
            static SubrangeAttributeMeta() {
                Instance = new TSubrangeAttribute.SubrangeAttributeMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSubrangeAttribute).TypeHandle);
            }

            public virtual object CreateInstance() {
                object result = new TSubrangeAttribute();
                return result;
            }
        }
    }
}
