namespace Elrevia.Vcl.Units
{
	public sealed partial class SysUtils
	{
		/// <summary>
		/// Case-sensitive, by character code: "10" sorts before "9" and "B" before "a".
		/// </summary>
		public static int CompareStr(string S1, string S2)
		{
			return string.CompareOrdinal(S1 ?? "", S2 ?? "");
		}
	}
}
