
namespace Elrevia.Delphi
{
	/// <summary>Indicates whether to use LineFeed or CRLF for writing line breaks to text files</summary>
	public enum TTextLineBreakStyle : byte
	{
		/// <summary>Use a single linefeed for newline</summary>
		tlbsLF,
		/// <summary>Use CarriageReturn/Linefeed for newlines</summary>
		tlbsCRLF
	}
}
