namespace Elrevia.Delphi {
    /// <summary>
    /// Gives the signed bounds and base type of a subrange enum that carries TSubrange.
    /// </summary>
    [System.AttributeUsageAttribute(System.AttributeTargets.Enum)]
    [TUnitName("Elrevia.Delphi.System")]
    public class TInt32SubrangeAttribute : System.Attribute {
        private int FMinValue;
        private int FMaxValue;
        private System.Type FBaseType;

        public TInt32SubrangeAttribute(int AMinValue, int AMaxValue, System.Type ABaseType) {
            FMinValue = AMinValue;
            FMaxValue = AMaxValue;
            FBaseType = ABaseType;
        }

        public int MinValue { get { return FMinValue; } }
        public int MaxValue { get { return FMaxValue; } }
        public System.Type BaseType { get { return FBaseType; } }
    }
}
