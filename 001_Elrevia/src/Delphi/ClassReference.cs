namespace Elrevia.Delphi {
    /// <summary>
    /// Class reference (metaclass) base; TClass is only its alias name. An instance stands for the
    /// class whose type handle it holds. Nested metaclasses set FInstanceTypeHandle, and FClassParent
    /// when they know their parent, in their constructors; two references to one class are equal.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]
    public class ClassReference {
        protected internal System.RuntimeTypeHandle FInstanceTypeHandle;
        protected internal ClassReference FClassParent;

        static ClassReference() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }

        public ClassReference() {
        }

        public ClassReference(System.RuntimeTypeHandle ATypeHandle) {
            FInstanceTypeHandle = ATypeHandle;
        }

        /// <summary>
        /// Rebinds a parent's metaclass instance to a class without a metaclass of its own.
        /// </summary>
        public void SetInstanceType(System.RuntimeTypeHandle ATypeHandle) {
            FInstanceTypeHandle = ATypeHandle;
            FClassParent = null;
        }

        public System.Type InstanceType() {
            return System.Type.GetTypeFromHandle(FInstanceTypeHandle);
        }

        /// <summary>
        /// Without a parent set by the metaclass, the class of the base type is looked up; object
        /// has no parent and gives null.
        /// </summary>
        public ClassReference ClassParent() {
            if (FClassParent == null && InstanceType() != null && InstanceType().BaseType != null) {
                FClassParent = Elrevia.Delphi.Units.System.ClassTypeInfo(InstanceType().BaseType.TypeHandle);
            }
            return FClassParent;
        }

        public override bool Equals(object AObject) {
            ClassReference other = AObject as ClassReference;
            return other != null && other.FInstanceTypeHandle.Equals(FInstanceTypeHandle);
        }

        public override int GetHashCode() {
            return FInstanceTypeHandle.GetHashCode();
        }
    }
}
