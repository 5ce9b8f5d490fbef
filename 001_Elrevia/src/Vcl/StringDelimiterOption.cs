using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>
	///	Defines the parts of a delimited string.
	/// </summary>
  public enum StringDelimiterOption : byte
  {
		/// <summary>
		/// Ordinals 0 to 4, not bit masks, so OR-ing members gives a different member.
		/// </summary>
		sdDelimiter,
		sdQuoteChar,
		sdNameValueSeparator,
		sdLineBreak,
		sdStrictDelimiter
  }
}
