namespace Elrevia.Delphi
{
	/// <summary>Single-byte character; converts to and from byte by cast, and a byte maps to the
	/// char with the same code.</summary>
	public enum AnsiChar : byte
	{
		MinValue = 0,
		MaxValue = 255
	}
}
