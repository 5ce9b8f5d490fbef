using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// The SysUtils unit: string and number conversions, Format, platform facts read on first use,
	/// and the OS error check. Number and date texts follow the current culture, which stands for the
	/// user's locale settings.
	/// </summary>
	public sealed class SysUtils
	{
		internal static TSysLocale FSysLocale;
		internal static int FWin32Platform, FWin32MajorVersion, FWin32MinorVersion;
		internal static bool FPlatformRead;

		/// <summary>
		/// Open mode for TFileStream: the low nibble is the access (0 read, 1 write, 2 both), the
		/// next one the sharing.
		/// </summary>
		public const ushort fmOpenRead = 0x0000;

		static SysUtils()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysConst).TypeHandle);
		}

		/// <summary>
		/// The locale and version facts are asked of Windows on first use.
		/// </summary>
		private static void ReadPlatform()
		{
			if (FPlatformRead) return;
			FSysLocale.FarEast = Windows.GetSystemMetrics(42) != 0;		// SM_DBCSENABLED
			FSysLocale.MiddleEast = Windows.GetSystemMetrics(74) != 0;	// SM_MIDEASTENABLED
			_OSVERSIONINFO Info = new _OSVERSIONINFO();
			Info.dwOSVersionInfoSize = (uint)Marshal.SizeOf(typeof(_OSVERSIONINFO));
			if (Windows.GetVersionEx(ref Info) != 0)
			{
				FWin32Platform = (int)Info.dwPlatformId;
				FWin32MajorVersion = (int)Info.dwMajorVersion;
				FWin32MinorVersion = (int)Info.dwMinorVersion;
			}
			FPlatformRead = true;
		}

		public static TSysLocale SysLocale { get { ReadPlatform(); return FSysLocale; } }
		public static int Win32Platform { get { ReadPlatform(); return FWin32Platform; } }
		public static int Win32MajorVersion { get { ReadPlatform(); return FWin32MajorVersion; } }
		public static int Win32MinorVersion { get { ReadPlatform(); return FWin32MinorVersion; } }

		/// <summary>
		/// The variable is cleared before the object is freed, so nothing can reach a half-freed
		/// object through it.
		/// </summary>
		public static void FreeAndNil<T>(ref T Obj) where T : class
		{
			T Temp = Obj;
			Obj = null;
			TObjectHelper.Free(Temp);
		}

		/// <summary>
		/// True when Instance implements the interface IID; Intf is then the instance, else null.
		/// </summary>
		public static bool Supports(object Instance, global::System.RuntimeTypeHandle IID, out object Intf)
		{
			Intf = Instance != null && global::System.Type.GetTypeFromHandle(IID).IsInstanceOfType(Instance) ? Instance : null;
			return Intf != null;
		}

		public static bool CheckWin32Version(int AMajor, int AMinor)
		{
			return Win32MajorVersion > AMajor || (Win32MajorVersion == AMajor && Win32MinorVersion >= AMinor);
		}

		/// <summary>
		/// A false result from the API raises EOSError for the thread's last error.
		/// </summary>
		public static LongBool Win32Check(LongBool RetVal)
		{
			if (RetVal == 0)
			{
				int Code = Marshal.GetLastWin32Error();
				if (Code != 0)
					throw new EOSError(Format(Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst), SysConst.SOSError), Code, new global::System.ComponentModel.Win32Exception(Code).Message)) { ErrorCode = Code };
				throw new EOSError(Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst), SysConst.SUnkOSError));
			}
			return RetVal;
		}

		/// <summary>
		/// The dwFileVersionMS word of the file's fixed version block; uint.MaxValue when the file has
		/// none.
		/// </summary>
		public static uint GetFileVersion(string AFileName)
		{
			uint Result = uint.MaxValue;
			uint Wnd;
			uint InfoSize = Windows.GetFileVersionInfoSize(AFileName, out Wnd);
			if (InfoSize != 0)
			{
				byte[] VerBuf = new byte[InfoSize];
				global::System.IntPtr FI;
				uint VerSize;
				if (Windows.GetFileVersionInfo(AFileName, Wnd, InfoSize, VerBuf) != 0 && Windows.VerQueryValue(VerBuf, "\\", out FI, out VerSize) != 0)
					Result = (uint)Marshal.ReadInt32(FI, 8);
			}
			return Result;
		}

		/// <summary>
		/// Locale settings are read again, after the user changed them.
		/// </summary>
		public static void GetFormatSettings()
		{
			CultureInfo.CurrentCulture.ClearCachedData();
		}

		/// <summary>
		/// An Exception shows its message; any other thrown object is named by its class.
		/// </summary>
		public static void ShowException(object ExceptObject, global::System.IntPtr ExceptAddr)
		{
			string Msg = ExceptObject is global::System.Exception
				? ((global::System.Exception)ExceptObject).Message
				: Format(Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst), SysConst.SNonstandardException), ExceptObject == null ? "nil" : ExceptObject.GetType().Name);
			Windows.MessageBox(0, Msg, Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst), SysConst.SExceptTitle), 0x2010);	// MB_OK | MB_ICONSTOP | MB_TASKMODAL
		}

		#region Strings

		/// <summary>
		/// Case-sensitive, by character code: "10" sorts before "9" and "B" before "a".
		/// </summary>
		public static int CompareStr(string S1, string S2)
		{
			return string.CompareOrdinal(S1 ?? "", S2 ?? "");
		}

		/// <summary>
		/// Ordinal comparison with 'a'..'z' folded to upper case: below zero, zero or above zero.
		/// </summary>
		public static int CompareText(string S1, string S2)
		{
			S1 = S1 ?? "";
			S2 = S2 ?? "";
			for (int I = 0; I < S1.Length && I < S2.Length; I++)
			{
				int C1 = S1[I] >= 'a' && S1[I] <= 'z' ? S1[I] - 32 : S1[I];
				int C2 = S2[I] >= 'a' && S2[I] <= 'z' ? S2[I] - 32 : S2[I];
				if (C1 != C2)
					return C1 - C2;
			}
			return S1.Length - S2.Length;
		}

		public static bool SameText(string S1, string S2, TLocaleOptions LocaleOptions)
		{
			if (LocaleOptions == TLocaleOptions.loUserLocale)
				return string.Compare(S1 ?? "", S2 ?? "", true, CultureInfo.CurrentCulture) == 0;
			return CompareText(S1, S2) == 0;
		}

		public static int WideCompareText(string S1, string S2)
		{
			return string.Compare(S1 ?? "", S2 ?? "", true, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// The invariant form leaves the result independent of the current culture.
		/// </summary>
		public static string UpperCase(string S)
		{
			return UpperCase(S, TLocaleOptions.loInvariantLocale);
		}

		public static string UpperCase(string S, TLocaleOptions LocaleOptions)
		{
			if (S == null)
				return "";
			return LocaleOptions == TLocaleOptions.loUserLocale ? S.ToUpper() : S.ToUpperInvariant();
		}

		/// <summary>
		/// A letter or '_' first, then letters, digits and '_'; with AllowDots a '.' may join two
		/// such parts.
		/// </summary>
		public static bool IsValidIdent(string Ident, bool AllowDots)
		{
			if (string.IsNullOrEmpty(Ident) || !IsAlpha(Ident[0])) return false;
			for (int I = 1; I < Ident.Length; I++)
			{
				char C = Ident[I];
				if (C == '.' && AllowDots)
				{
					if (Ident[I - 1] == '.' || I == Ident.Length - 1) return false;
				}
				else if (!IsAlpha(C) && !(C >= '0' && C <= '9')) return false;
			}
			return true;
		}

		private static bool IsAlpha(char C)
		{
			return (C >= 'A' && C <= 'Z') || (C >= 'a' && C <= 'z') || C == '_';
		}

		/// <summary>
		/// Index counts from 1; an index outside S gives false.
		/// </summary>
		public static bool IsDelimiter(string Delimiters, string S, int Index)
		{
			return S != null && Index > 0 && Index <= S.Length && (Delimiters ?? "").IndexOf(S[Index - 1]) >= 0;
		}

		public static bool IsPathDelimiter(string S, int Index)
		{
			return IsDelimiter(global::System.IO.Path.DirectorySeparatorChar.ToString(), S, Index);
		}

		#endregion

		#region Conversions

		/// <summary>
		/// With UseBoolStrs the words True and False, else the numbers -1 and 0.
		/// </summary>
		public static string BoolToStr(bool B, bool UseBoolStrs)
		{
			return UseBoolStrs ? (B ? "True" : "False") : (B ? "-1" : "0");
		}

		/// <summary>
		/// The words True and False in any case; with AllowNumbers also any number, true unless
		/// zero.
		/// </summary>
		public static bool TryStrToBool(string S, out bool Value, bool AllowNumbers)
		{
			double D;
			Value = false;
			if (CompareText(S, "True") == 0)
				Value = true;
			else if (CompareText(S, "False") != 0)
			{
				if (!AllowNumbers || !TryStrToFloat(S, out D)) return false;
				Value = D != 0;
			}
			return true;
		}

		/// <summary>
		/// Text that is no boolean raises EConvertError when ARaise is set, else it gives false.
		/// </summary>
		public static bool StrToBool(string S, bool ARaise)
		{
			bool Result;
			if (!TryStrToBool(S, out Result, true) && ARaise)
				throw new EConvertError(Format(Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst), SysConst.SInvalidBoolean), S));
			return Result;
		}

		/// <summary>
		/// Integer text as the Pascal Val reads it: leading blanks, a sign, and decimal digits or hex
		/// after '$', 'x' or "0x". Values beyond 64 bits fail.
		/// </summary>
		private static bool TryVal(string S, out decimal Value)
		{
			Value = 0;
			if (S == null) return false;
			int I = 0, N = S.Length, Base = 10;
			while (I < N && S[I] == ' ') I++;
			bool Neg = I < N && S[I] == '-';
			if (I < N && (S[I] == '-' || S[I] == '+')) I++;
			if (I < N && (S[I] == '$' || S[I] == 'x' || S[I] == 'X')) { Base = 16; I++; }
			else if (I + 1 < N && S[I] == '0' && (S[I + 1] == 'x' || S[I + 1] == 'X')) { Base = 16; I += 2; }
			if (I >= N) return false;
			for (; I < N; I++)
			{
				int D = "0123456789ABCDEF".IndexOf(char.ToUpperInvariant(S[I]));
				if (D < 0 || D >= Base) return false;
				Value = Value * Base + D;
				if (Value > ulong.MaxValue) return false;
			}
			if (Neg) Value = -Value;
			return true;
		}

		public static string IntToStr(int Value)
		{
			return Value.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
		}

		public static bool TryStrToInt(string S, out int Value)
		{
			decimal D;
			bool Result = TryVal(S, out D) && D >= int.MinValue && D <= int.MaxValue;
			Value = Result ? (int)D : 0;
			return Result;
		}

		public static bool TryStrToInt64(string S, out long Value)
		{
			decimal D;
			bool Result = TryVal(S, out D) && D >= long.MinValue && D <= long.MaxValue;
			Value = Result ? (long)D : 0;
			return Result;
		}

		public static bool TryStrToLongWord(string S, out uint Value)
		{
			decimal D;
			bool Result = TryVal(S, out D) && D >= 0 && D <= uint.MaxValue;
			Value = Result ? (uint)D : 0;
			return Result;
		}

		public static bool TryStrToUInt64(string S, out ulong Value)
		{
			decimal D;
			bool Result = TryVal(S, out D) && D >= 0 && D <= ulong.MaxValue;
			Value = Result ? (ulong)D : 0;
			return Result;
		}

		/// <summary>
		/// Blanks around, a sign, the locale's decimal separator and an exponent are accepted;
		/// thousands separators are not.
		/// </summary>
		public static bool TryStrToFloat(string S, out double Value)
		{
			return double.TryParse(S, NumberStyles.Float, CultureInfo.CurrentCulture, out Value);
		}

		public static bool TryStrToCurr(string S, out Currency Value)
		{
			decimal D;
			bool Result = decimal.TryParse(S, NumberStyles.Float, CultureInfo.CurrentCulture, out D) && D >= -922337203685477.5808m && D <= 922337203685477.5807m;
			Value = Result ? D : 0m;
			return Result;
		}

		/// <summary>
		/// The short date, then the long time unless the value is exactly midnight.
		/// </summary>
		public static string DateTimeToStr(TDateTime DateTime)
		{
			global::System.DateTime D = global::System.DateTime.FromOADate(DateTime.ToOADate());
			DateTimeFormatInfo F = CultureInfo.CurrentCulture.DateTimeFormat;
			string Result = D.ToString(F.ShortDatePattern, F);
			if (D.TimeOfDay.Ticks != 0)
				Result = Result + " " + D.ToString(F.LongTimePattern, F);
			return Result;
		}

		/// <summary>
		/// Precision counts significant digits. ffGeneral gives the shortest text, fixed while the
		/// value is at least 0.00001 and has no more than Precision integer digits, else scientific
		/// with at least Digits exponent digits; ffExponent always scientific; ffFixed, ffNumber and
		/// ffCurrency give Digits decimals, and fall back to ffGeneral when the integer part is
		/// longer than Precision.
		/// </summary>
		public static string FloatToStrF(double Value, TFloatFormat Format, int Precision, int Digits)
		{
			NumberFormatInfo F = CultureInfo.CurrentCulture.NumberFormat;
			if (double.IsNaN(Value)) return "NAN";
			if (double.IsInfinity(Value)) return Value > 0 ? "INF" : "-INF";
			if (Precision < 2) Precision = 2;
			if (Precision > 18) Precision = 18;
			string E = global::System.Math.Abs(Value).ToString("E" + (Precision - 1), CultureInfo.InvariantCulture);
			string Mant = E.Substring(0, E.IndexOf('E')).Replace(".", "");
			int Exp = int.Parse(E.Substring(E.IndexOf('E') + 1), CultureInfo.InvariantCulture);
			string Sign = Value < 0 ? F.NegativeSign : "";
			if (Format != TFloatFormat.ffGeneral && Format != TFloatFormat.ffExponent && Exp < Precision)
			{
				double Rounded = double.Parse(E, CultureInfo.InvariantCulture) * global::System.Math.Sign(Value);
				return Rounded.ToString((Format == TFloatFormat.ffFixed ? "F" : Format == TFloatFormat.ffNumber ? "N" : "C") + Digits, F);
			}
			if (Format != TFloatFormat.ffExponent)
			{
				Mant = Mant.TrimEnd('0');
				if (Mant.Length == 0) return "0";
				if (Exp >= -5 && Exp < Precision)
				{
					if (Exp < 0) return Sign + "0" + F.NumberDecimalSeparator + new string('0', -Exp - 1) + Mant;
					if (Mant.Length <= Exp + 1) return Sign + Mant + new string('0', Exp + 1 - Mant.Length);
					return Sign + Mant.Substring(0, Exp + 1) + F.NumberDecimalSeparator + Mant.Substring(Exp + 1);
				}
			}
			if (Digits > 4) Digits = 4;
			string Result = Sign + Mant.Substring(0, 1) + (Mant.Length > 1 ? F.NumberDecimalSeparator + Mant.Substring(1) : "");
			return Result + "E" + (Exp < 0 ? "-" : Format == TFloatFormat.ffExponent ? "+" : "") + global::System.Math.Abs(Exp).ToString(new string('0', global::System.Math.Max(Digits, 1)), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// ffGeneral shows every significant decimal of the currency value; the other formats go as
		/// in FloatToStrF with Digits decimals.
		/// </summary>
		public static string CurrToStrF(Currency Value, TFloatFormat Format, int Digits)
		{
			if (Format == TFloatFormat.ffGeneral)
				return ((decimal)Value).ToString("0.####", CultureInfo.CurrentCulture);
			return FloatToStrF(Value, Format, 18, Digits);
		}

		#endregion

		#region Format

		/// <summary>
		/// Pascal format specifiers: "%" [index ":"] ["-"] [width] ["." precision] type, where index,
		/// width and precision may be '*' to take the next argument, and "%%" gives '%'. Types: d, u
		/// (precision = least digits), x (hex), e, f, g, n, m (precision = digits, as FloatToStrF), p
		/// and s (precision = most characters). A wrong specifier or argument raises EConvertError.
		/// </summary>
		public static string Format(string Fmt, params object[] Args)
		{
			if (Fmt == null) return "";
			if (Args == null) Args = new object[0];
			StringBuilder Result = new StringBuilder();
			int I = 0, N = Fmt.Length, ArgIndex = 0;
			while (I < N)
			{
				char C = Fmt[I++];
				if (C != '%') { Result.Append(C); continue; }
				if (I < N && Fmt[I] == '%') { Result.Append('%'); I++; continue; }
				bool Left = false;
				int Width = -1, Prec = -1;
				int Num = FormatNumber(Fmt, ref I, Args, ref ArgIndex);
				if (I < N && Fmt[I] == ':') { ArgIndex = Num < 0 ? 0 : Num; I++; Num = FormatNumber(Fmt, ref I, Args, ref ArgIndex); }
				if (Num < 0 && I < N && Fmt[I] == '-') { Left = true; I++; Num = FormatNumber(Fmt, ref I, Args, ref ArgIndex); }
				Width = Num;
				if (I < N && Fmt[I] == '.') { I++; Prec = FormatNumber(Fmt, ref I, Args, ref ArgIndex); }
				if (I >= N || ArgIndex >= Args.Length) throw new EConvertError(Fmt);
				string S = FormatArg(char.ToLowerInvariant(Fmt[I++]), Args[ArgIndex++], Prec, Fmt);
				if (Width > S.Length) S = Left ? S.PadRight(Width) : S.PadLeft(Width);
				Result.Append(S);
			}
			return Result.ToString();
		}

		private static int FormatNumber(string Fmt, ref int I, object[] Args, ref int ArgIndex)
		{
			if (I < Fmt.Length && Fmt[I] == '*')
			{
				I++;
				if (ArgIndex >= Args.Length || !(Args[ArgIndex] is int)) throw new EConvertError(Fmt);
				return (int)Args[ArgIndex++];
			}
			int Result = -1;
			for (; I < Fmt.Length && Fmt[I] >= '0' && Fmt[I] <= '9'; I++)
				Result = (Result < 0 ? 0 : Result * 10) + (Fmt[I] - '0');
			return Result;
		}

		private static string FormatArg(char Kind, object Arg, int Prec, string Fmt)
		{
			bool IsInt = Arg is int || Arg is long || Arg is short || Arg is sbyte || Arg is byte || Arg is ushort || Arg is uint || Arg is ulong;
			bool IsFloat = Arg is double || Arg is float || Arg is decimal || Arg is Currency;
			string S;
			switch (Kind)
			{
				case 'd':
				case 'u':
					if (!IsInt) throw new EConvertError(Fmt);
					decimal D = global::System.Convert.ToDecimal(Arg);
					if (Kind == 'u' && D < 0) D += (Arg is long ? 18446744073709551616m : 4294967296m);
					S = global::System.Math.Abs(D).ToString(CultureInfo.InvariantCulture);
					if (Prec > S.Length) S = S.PadLeft(Prec, '0');
					return D < 0 ? "-" + S : S;
				case 'x':
					if (!IsInt) throw new EConvertError(Fmt);
					ulong U = Arg is ulong ? (ulong)Arg : unchecked((ulong)global::System.Convert.ToInt64(Arg));
					S = Arg is long || Arg is ulong ? U.ToString("X") : unchecked((uint)U).ToString("X");
					return Prec > S.Length ? S.PadLeft(Prec, '0') : S;
				case 'e':
				case 'f':
				case 'g':
				case 'n':
				case 'm':
					if (!IsFloat) throw new EConvertError(Fmt);
					double V = global::System.Convert.ToDouble(Arg is Currency ? (decimal)(Currency)Arg : Arg);
					if (Kind == 'e') return FloatToStrF(V, TFloatFormat.ffExponent, Prec < 0 ? 15 : Prec, 3);
					if (Kind == 'g') return FloatToStrF(V, TFloatFormat.ffGeneral, Prec < 0 ? 15 : Prec, 3);
					return FloatToStrF(V, Kind == 'f' ? TFloatFormat.ffFixed : Kind == 'n' ? TFloatFormat.ffNumber : TFloatFormat.ffCurrency, 18, Prec < 0 ? (Kind == 'm' ? CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalDigits : 2) : Prec);
				case 'p':
					return (Arg == null ? 0 : global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(Arg)).ToString("X8");
				case 's':
					S = Arg is char ? Arg.ToString() : Arg as string;
					if (S == null && Arg != null) throw new EConvertError(Fmt);
					S = S ?? "";
					return Prec >= 0 && Prec < S.Length ? S.Substring(0, Prec) : S;
			}
			throw new EConvertError(Fmt);
		}

		#endregion
	}
}
