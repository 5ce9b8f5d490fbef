/*
 * Wraps a byte array as a single-byte string so Pascal-style code can index, join, compare and
 * convert it. Each conversion and comparison hands Data to helpers on Elrevia.Delphi.Units.System,
 * and the static constructor runs that class's constructor first. Text conversions go through
 * ToString, and the IConvertible methods parse that text with System.Convert. A default value
 * holds a null Data array.
 */
namespace Elrevia.Delphi
{
	
	/// <summary>
	/// Auto layout lets the runtime arrange the struct, which rules it out for marshaling to native
	/// code.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	public struct AnsiString : System.IFormattable, System.IComparable, System.IConvertible
		{
		/// <summary>
		/// Copying the struct copies only this reference, so copies share one array until one of
		/// them is given a new array.
		/// </summary>
		public byte[] Data;
		/// <summary>
		/// Stores the array itself, so later changes through the caller's reference show in this
		/// string.
		/// </summary>
		public AnsiString(byte[] AData) {Data = AData;}
		/// <summary>
		/// Decodes Data to a .NET string through AnsiStrToStr; the implicit conversion to string
		/// does the same.
		/// </summary>
		public override string ToString()
			{
			string Result;
			Result = (string)(Elrevia.Delphi.Units.System.AnsiStrToStr(Data)); 
			return Result;
			}
		/// <summary>
		/// Indexes are one-based: this[1] reads Data[0] and this[Length()] reads the last byte, so
		/// this[0] falls outside the array.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Chars")]
		public Elrevia.Delphi.AnsiChar this[int At] { get {
			Elrevia.Delphi.AnsiChar Result = default(Elrevia.Delphi.AnsiChar);
			Result = (Elrevia.Delphi.AnsiChar)Data[At - 1]; 
			return Result;} set {
			// Data goes by ref with the zero-based index, so the helper may put a new array into
			// this struct's field; on a copy of the struct only that copy sees it.
			Elrevia.Delphi.Units.System.UniqueCharArr(ref Data,At - 1,value);} }
		public int Length() 
			{
			int Result = 0;
			Result = (int)(Elrevia.Delphi.Units.System.LengthDyn(Data)); 
			return Result;
			}
		/// <summary>
		/// Builds a new value from DynArrayCat of both arrays; the fields of Left and Right are not
		/// reassigned.
		/// </summary>
		public static Elrevia.Delphi.AnsiString operator + ([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Left, [System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Right) 
			{
			Elrevia.Delphi.AnsiString Result = default(Elrevia.Delphi.AnsiString);
			Result.Data = (byte[])(Elrevia.Delphi.Units.System.DynArrayCat(Left.Data,Right.Data));
			return Result;
			}
		/// <summary>
		/// Each operand is cast to byte[] with the implicit operator below, so the test compares
		/// the two Data arrays through DynArrayCmp, where zero means equal.
		/// </summary>
		public static bool operator == ([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Left, [System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Right) 
			{
			bool Result = false;
			Result = (bool)(Elrevia.Delphi.Units.System.DynArrayCmp((byte[])Left,(byte[])Right) == 0);
			return Result;
			}
		public static bool operator != ([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Left, [System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Right) 
			{
			bool Result = false;
			Result = (bool)(Elrevia.Delphi.Units.System.DynArrayCmp((byte[])Left,(byte[])Right) != 0);
			return Result;
			}
		/// <summary>
		/// The ordering operators all test the sign of DynArrayCmp on the two Data arrays: negative
		/// puts Left first, positive puts Right first.
		/// </summary>
		public static bool operator < ([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Left, [System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Right) 
			{
			bool Result = false;
			Result = (bool)(Elrevia.Delphi.Units.System.DynArrayCmp((byte[])Left,(byte[])Right) < 0);
			return Result;
			}
		public static bool operator <= ([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Left, [System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Right) 
			{
			bool Result = false;
			Result = (bool)(Elrevia.Delphi.Units.System.DynArrayCmp((byte[])Left,(byte[])Right) <= 0);
			return Result;
			}
		public static bool operator > ([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Left, [System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Right) 
			{
			bool Result = false;
			Result = (bool)(Elrevia.Delphi.Units.System.DynArrayCmp((byte[])Left,(byte[])Right) > 0);
			return Result;
			}
		public static bool operator >= ([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Left, [System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Right) 
			{
			bool Result = false;
			Result = (bool)(Elrevia.Delphi.Units.System.DynArrayCmp((byte[])Left,(byte[])Right) >= 0);
			return Result;
			}
		/// <summary>
		/// Encodes a .NET string with StrToAnsiStr, so a string literal can be used wherever an
		/// AnsiString is expected.
		/// </summary>
		public static implicit operator Elrevia.Delphi.AnsiString(string Value)
			{
			Elrevia.Delphi.AnsiString Result = default(Elrevia.Delphi.AnsiString);
			Result.Data = (byte[])(Elrevia.Delphi.Units.System.StrToAnsiStr(Value));
			return Result;}
				public static implicit operator Elrevia.Delphi.AnsiString(char Value)
			{
			Elrevia.Delphi.AnsiString Result = default(Elrevia.Delphi.AnsiString);
			Result.Data = (byte[])(Elrevia.Delphi.Units.System.UCharToAnsiStr(Value));
			return Result;}
				public static implicit operator Elrevia.Delphi.AnsiString(Elrevia.Delphi.AnsiChar Value)
			{
			Elrevia.Delphi.AnsiString Result = default(Elrevia.Delphi.AnsiString);
			Result.Data = (byte[])(Elrevia.Delphi.Units.System.AnsiCharToAnsiStr(Value));
			return Result;}
				/// <summary>
				/// Wraps the given array without conversion; the value and the caller share it.
				/// </summary>
				public static implicit operator Elrevia.Delphi.AnsiString(byte[] Value)
			{
			Elrevia.Delphi.AnsiString Result = default(Elrevia.Delphi.AnsiString);
			Result.Data = (byte[])(Value);
			return Result;}
				public static implicit operator string(Elrevia.Delphi.AnsiString Value)
			{
			string Result = null;
			Result = (string)(Elrevia.Delphi.Units.System.AnsiStrToStr(Value.Data));
			return Result;}
				/// <summary>
				/// Hands back Data itself, not a copy, so writes into the result change this
				/// string.
				/// </summary>
				public static implicit operator byte[](Elrevia.Delphi.AnsiString Value)
			{
			byte[] Result = null;
			Result = (byte[])(Value.Data);
			return Result;}
		/// <summary>
		/// The format is a composite format with the text as argument {0}: format "[{0}]" on text
		/// "ab" gives "[ab]", and a format with no placeholder, such as "X", gives just "X". A null
		/// format returns the text.
		/// </summary>
		public string ToString(string AFormat, System.IFormatProvider AProvider)
			{
			string Result;
			Result = ToString(); 
			if (AFormat != null) 
				{
				Result = string.Format(AProvider, AFormat, Result);
				}
			return Result;
			}
		/// <summary>
		/// Orders by DynArrayCmp on the two Data arrays, as the comparison operators do.
		/// </summary>
		public int CompareTo(object AValue)
			{
			int Result;
			if (AValue is Elrevia.Delphi.AnsiString) 
				{
				Result = (int)(Elrevia.Delphi.Units.System.DynArrayCmp(Data,((Elrevia.Delphi.AnsiString)AValue).Data)); 
				}
			else 
				{
				// Any other argument, null included, goes to InvalidCastError with the
				// SInvalidCastString resource text; the 0 result is reached only if that call
				// returns.
				Elrevia.Delphi.Units.System.InvalidCastError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Delphi.Units.System),"Elrevia.Delphi.System:SInvalidCastString"));
				Result = 0;
				}
			return Result;
			}
		public System.TypeCode GetTypeCode()
			{
			System.TypeCode Result = default(System.TypeCode);
			// No built-in TypeCode stands for this struct, so it reports Object.
			Result = System.TypeCode.Object; 
			return Result;
			}
		public short ToInt16(System.IFormatProvider AProvider)
			{
			short Result;
			// Like the other number, date and boolean conversions below, this parses the decoded
			// text with System.Convert, which uses the current culture, not AProvider: text "12"
			// gives 12.
			Result = System.Convert.ToInt16(ToString(AProvider)); 
			return Result;
			}
		public int ToInt32(System.IFormatProvider AProvider)
			{
			int Result;
			Result = System.Convert.ToInt32(ToString(AProvider)); 
			return Result;
			}
		public float ToSingle(System.IFormatProvider AProvider)
			{
			float Result;
			Result = System.Convert.ToSingle(ToString(AProvider)); 
			return Result;
			}
		public double ToDouble(System.IFormatProvider AProvider)
			{
			double Result;
			Result = System.Convert.ToDouble(ToString(AProvider)); 
			return Result;
			}
		public System.DateTime ToDateTime(System.IFormatProvider AProvider)
			{
			System.DateTime Result;
			Result = System.Convert.ToDateTime(ToString(AProvider)); 
			return Result;
			}
		public bool ToBoolean(System.IFormatProvider AProvider)
			{
			bool Result;
			Result = System.Convert.ToBoolean(ToString(AProvider)); 
			return Result;
			}
		public decimal ToDecimal(System.IFormatProvider AProvider)
			{
			decimal Result;
			Result = System.Convert.ToDecimal(ToString(AProvider)); 
			return Result;
			}
		public sbyte ToSByte(System.IFormatProvider AProvider)
			{
			sbyte Result;
			Result = System.Convert.ToSByte(ToString(AProvider)); 
			return Result;
			}
		public byte ToByte(System.IFormatProvider AProvider)
			{
			byte Result;
			Result = System.Convert.ToByte(ToString(AProvider)); 
			return Result;
			}
		public ushort ToUInt16(System.IFormatProvider AProvider)
			{
			ushort Result;
			Result = System.Convert.ToUInt16(ToString(AProvider)); 
			return Result;
			}
		public uint ToUInt32(System.IFormatProvider AProvider)
			{
			uint Result;
			Result = System.Convert.ToUInt32(ToString(AProvider)); 
			return Result;
			}
		public long ToInt64(System.IFormatProvider AProvider)
			{
			long Result;
			Result = System.Convert.ToInt64(ToString(AProvider)); 
			return Result;
			}
		public ulong ToUInt64(System.IFormatProvider AProvider)
			{
			ulong Result;
			Result = System.Convert.ToUInt64(ToString(AProvider)); 
			return Result;
			}
		public string ToString(System.IFormatProvider AProvider)
			{
			string Result;
			// string.ToString(IFormatProvider) returns the same text, so AProvider has no effect
			// here.
			Result = (string)(this.ToString().ToString(AProvider)); 
			return Result;
			}
		public char ToChar(System.IFormatProvider AProvider)
			{
			char Result;
			// Convert.ToChar on a string needs exactly one character, so only text of one
			// character converts.
			Result = System.Convert.ToChar(ToString(AProvider)); 
			return Result;
			}
		public object ToType(System.Type AType, System.IFormatProvider AProvider)
			{
			object Result;
			// Unlike the other conversions, ChangeType receives AProvider, so the parsing into
			// AType can follow it.
			Result = (object)(System.Convert.ChangeType((object)ToString(AProvider), AType, AProvider)); 
			return Result;
			}
		static AnsiString()
			{
			// Runs the class constructor of Elrevia.Delphi.Units.System before this type is first
			// used, so the helpers the members call are set up.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			}
		} // end of type declaration
	
}  // end of namespace Elrevia.Delphi
