namespace Elrevia.Delphi {
    /// <summary>
    /// Marks an object parameter, result or property that holds an interface reference.
    /// </summary>
    [System.AttributeUsageAttribute(System.AttributeTargets.Parameter | System.AttributeTargets.ReturnValue | System.AttributeTargets.Property | System.AttributeTargets.Field)]
    [TUnitName("Elrevia.Delphi.System")]
    public class IInterfaceAttribute : System.Attribute {
    }
}
