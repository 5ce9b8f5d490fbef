namespace Elrevia.Vcl.Units
{
	/// <summary>The unit of the shell's objects; the program calls none of them, so the unit has nothing but its name.</summary>
	public sealed class ShlObj
	{
	}
}
