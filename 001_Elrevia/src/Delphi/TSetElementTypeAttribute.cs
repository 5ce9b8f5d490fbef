namespace Elrevia.Delphi {
    /// <summary>
    /// Names the element enum of a set type (a flags enum); TypInfo reads it back as ElementType.
    /// </summary>
    [System.AttributeUsageAttribute(System.AttributeTargets.Enum)]
    [TUnitName("Elrevia.Delphi.System")]
    public class TSetElementTypeAttribute : System.Attribute {
        private System.Type FElementType;

        public TSetElementTypeAttribute(System.Type AElementType) {
            FElementType = AElementType;
        }

        public System.Type ElementType {
            get { return FElementType; }
        }
    }
}
