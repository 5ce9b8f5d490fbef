/*
 * Wraps a byte array as a short string, converting to and from byte[] by sharing the array and to
 * text through helpers on Elrevia.Delphi.Units.System.
 */
namespace Elrevia.Delphi
{
	
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	public struct ShortString : System.IFormattable
		{
		public byte[] Data;
		public ShortString(byte[] Value) {Data = Value;}
		/// <summary>
		/// Wraps the same array, so the caller's later changes show through this value.
		/// </summary>
		public static implicit operator Elrevia.Delphi.ShortString(byte[] Value)
			{
			Elrevia.Delphi.ShortString Result = default(Elrevia.Delphi.ShortString);
			Elrevia.Delphi.ShortString LValue;
			LValue.Data = Value;
			Result = LValue;
			return Result;}
				public static implicit operator byte[](Elrevia.Delphi.ShortString Value)
			{
			byte[] Result = null;
			Result = (byte[])(Value.Data);
			return Result;}
		public override string ToString()
			{
			string Result;
			// Decodes Data with ArrToStr.
			Result = (string)(Elrevia.Delphi.Units.System.ArrToStr(Data)); 
			return Result;
			}
		public string ToString(string AFormat, System.IFormatProvider AProvider)
			{
			string Result;
			// Passes Data, format and provider on to ADynArrayToStr, unlike AnsiString, which
			// formats its decoded text itself.
			Result = (string)(Elrevia.Delphi.Units.System.ADynArrayToStr(Data,AFormat,AProvider)); 
			return Result;
			}
		} // end of type declaration
	
}  // end of namespace Elrevia.Delphi
