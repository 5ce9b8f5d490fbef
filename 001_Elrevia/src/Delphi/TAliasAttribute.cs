namespace Elrevia.Delphi {
    /// <summary>
    /// Names the runtime type that a unique type modifier class stands for; the class's static
    /// GetImplType reports the same type.
    /// </summary>
    [System.AttributeUsageAttribute(System.AttributeTargets.Class)]
    [TUnitName("Elrevia.Delphi.System")]
    public class TAliasAttribute : System.Attribute {
        private System.Type FAliasType;

        public TAliasAttribute(System.Type AAliasType) {
            FAliasType = AAliasType;
        }

        public System.Type AliasType {
            get { return FAliasType; }
        }
    }
}
