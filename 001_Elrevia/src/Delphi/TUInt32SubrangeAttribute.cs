namespace Elrevia.Delphi {
    /// <summary>
    /// Gives the unsigned bounds and base type of a subrange enum that carries TSubrange.
    /// </summary>
    [System.AttributeUsageAttribute(System.AttributeTargets.Enum)]
    [TUnitName("Elrevia.Delphi.System")]
    public class TUInt32SubrangeAttribute : System.Attribute {
        private uint FMinValue;
        private uint FMaxValue;
        private System.Type FBaseType;

        public TUInt32SubrangeAttribute(uint AMinValue, uint AMaxValue, System.Type ABaseType) {
            FMinValue = AMinValue;
            FMaxValue = AMaxValue;
            FBaseType = ABaseType;
        }

        public uint MinValue { get { return FMinValue; } }
        public uint MaxValue { get { return FMaxValue; } }
        public System.Type BaseType { get { return FBaseType; } }
    }
}
