/*
 * Tags a method or constructor with an unsigned value. TObjectHelper and the forwarding classes
 * carry it on their methods, and a TMethodKinds value can be given instead, stored in its numeric
 * form. The meta class stands for the attribute class and has a shared Instance.
 */
namespace Elrevia.Delphi {
    [System.AttributeUsageAttribute(System.AttributeTargets.Constructor | System.AttributeTargets.Method)]
    [TUnitName("Elrevia.Delphi.System")]
    public class TMethodAttribute : System.Attribute {
        private uint FValue;

        public TMethodAttribute(uint AValue) {
            FValue = AValue;
        }

        /// <summary>
        /// Casts the enum to uint and chains to the other constructor, so Value reads the same
        /// whichever form was used.
        /// </summary>
        public TMethodAttribute(TMethodKinds AValue) : this((uint)AValue) {
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public uint Value {
            get {
                uint result = FValue;
                return result;
            }
        }

        static TMethodAttribute() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class MethodAttributeMeta : ClassReference {
            public static TMethodAttribute.MethodAttributeMeta Instance;

            public MethodAttributeMeta() {
                FInstanceTypeHandle = typeof(TMethodAttribute).TypeHandle;
            }

            static MethodAttributeMeta() {
                Instance = new TMethodAttribute.MethodAttributeMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMethodAttribute).TypeHandle);
            }

            /// <summary>
            /// Offers only the uint form.
            /// </summary>
            public virtual object CreateInstance(uint AValue) {
                object result = new TMethodAttribute(AValue);
                return result;
            }
        }
    }
}
