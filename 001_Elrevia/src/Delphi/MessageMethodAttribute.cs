/*
 * Marks a one-parameter instance method as the handler for an integer message ID.
 * TObjectHelper.Dispatch, through MethodTable, reads that ID and routes matching messages to the
 * method. The nested meta class stands for the attribute class itself, with a single shared
 * Instance built on first use.
 */
namespace Elrevia.Delphi {
    [TUnitName("Elrevia.Delphi.System")]
    [System.AttributeUsageAttribute(System.AttributeTargets.Method, AllowMultiple = false)]
    public class MessageMethodAttribute : System.Attribute {
        /// <summary>
        /// The ID passed to the constructor, kept internal so code in this assembly can read it
        /// without going through the property.
        /// </summary>
        internal int FID;

        public MessageMethodAttribute(int AID) {
            FID = AID;
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public int ID {
            get {
                int result = FID;
                return result;
            }
        }

        static MessageMethodAttribute() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class MessageMethodAttributeMeta : ClassReference {
            public static MessageMethodAttribute.MessageMethodAttributeMeta Instance;

            public MessageMethodAttributeMeta() {
                FInstanceTypeHandle = typeof(MessageMethodAttribute).TypeHandle;
            }

            static MessageMethodAttributeMeta() {
                Instance = new MessageMethodAttribute.MessageMethodAttributeMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MessageMethodAttribute).TypeHandle);
            }

            /// <summary>
            /// Builds the same attribute as the constructor, so callers can create it through the
            /// class reference.
            /// </summary>
            public virtual object CreateInstance(int AID) {
                object result = new MessageMethodAttribute(AID);
                return result;
            }
        }
    }
}
