namespace Elrevia.Delphi {
    /// <summary>
    /// Marks a double that stands for an 80-bit Extended; streams store such values in ten bytes
    /// (see DoubleToExtendedAsBytes).
    /// </summary>
    [System.AttributeUsageAttribute(System.AttributeTargets.Parameter | System.AttributeTargets.ReturnValue | System.AttributeTargets.Property | System.AttributeTargets.Field)]
    [TUnitName("Elrevia.Delphi.System")]
    public class ExtendedAttribute : System.Attribute {
    }
}
