namespace Elrevia.Vcl.Units
{
    public sealed partial class Classes
    {
        internal static TRegGroups RegGroups = new TRegGroups();
    }
}
