/*
 * A plain base class that offers the object operations: Free, ClassType, class-name and ancestry
 * queries, member lookup and message Dispatch. Each one forwards to TObjectHelper, passing this
 * instance or a RootObjectMeta reference, and the class holds no state of its own. RootObjectMeta
 * stands for the class itself, with a shared Instance created on first use and a CreateInstance
 * that calls the parameterless constructor.
 */
namespace Elrevia.Delphi {
    internal class RootObject {
        public RootObject() {
        }

        /// <summary>
        /// Does nothing unless the object implements IDisposable. RootObject itself does not, so
        /// Free only has an effect in a subclass that does.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level methods take the meta object as Self in place of an instance, so they can
        /// run without creating a RootObject.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(RootObject.RootObjectMeta Self) {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(RootObject.RootObjectMeta Self, [System.Runtime.InteropServices.In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(RootObject.RootObjectMeta Self) {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(RootObject.RootObjectMeta Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(RootObject.RootObjectMeta Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(RootObject.RootObjectMeta Self, [System.Runtime.InteropServices.In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4u)]
        public static string MethodName(RootObject.RootObjectMeta Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Finds public fields only, by name, and returns a FieldInfo or null.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Looks for a [MessageMethod] handler for the message's ID on the runtime type and its
        /// bases; a subclass's handler wins over a base class's.
        /// </summary>
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static RootObject() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class RootObjectMeta : ClassReference {
            public static RootObject.RootObjectMeta Instance;

            public RootObjectMeta() {
                FInstanceTypeHandle = typeof(RootObject).TypeHandle;
            }

            static RootObjectMeta() {
                Instance = new RootObject.RootObjectMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RootObject).TypeHandle);
            }

            public virtual object CreateInstance() {
                object result = new RootObject();
                return result;
            }
        }
    }
}
