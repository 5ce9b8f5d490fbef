namespace Elrevia.Vcl.Units
{
	/// <summary>The unit of the standard actions; the program uses none of them, so the unit has nothing but its name.</summary>
	public sealed class StdActns
	{
	}
}
