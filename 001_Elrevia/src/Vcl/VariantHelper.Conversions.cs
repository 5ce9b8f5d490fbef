/*
 * Converts a loosely typed value to one target .NET or Delphi-style type per public method,
 * choosing each branch from the type code that VarType reports for the value. Each switch-based
 * converter starts from a zero or empty result and leaves it unchanged for varEmpty. For varNull
 * it calls VarTypeNullCastError when NullStrictConvert is set; otherwise it casts, widens, rounds
 * or parses the boxed value. Any exception is stored in ExceptObject and passed, with the source
 * and target type codes, to UnhandledConversionException, so all failures go through one shared
 * routine. ToSByte, ToByte and ToUInt16 narrow the results of ToInt32 and ToUInt32, and ToDateTime
 * reuses ToTDateTime.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl{
public partial class VariantHelper : TClassHelperBase{
	/// <summary>
	/// Extra type codes that every switch below checks for boxed .NET char and DateTime values,
	/// alongside the Variants codes.
	/// </summary>
	private const int VarTypeChar=22;
	private const int VarTypeDateTime=23;

	/// <summary>Does a cast to Double, returns 0 if it cannot convert it</summary>
	[TMethod(38u)]
	public static double ToDouble([In] object AObject){
		// Starts at 0, so varEmpty, and a lax varNull, return 0. Each case assigns Result only
		// after its cast succeeds, so a failed conversion also leaves 0 if
		// UnhandledConversionException returns.
		double Result=0;
		try
		{int T=VarType(AObject);
		switch(T){
		case Variants.varEmpty:
			break;
		case Variants.varNull:
			// NullStrictConvert is true by default (see the static constructor), so a null value
			// goes to VarTypeNullCastError unless that rule has been relaxed.
			if(NullStrictConvert)
				VarTypeNullCastError(Variants.varDouble);
			break;

		case Variants.varSmallint:
			Result=(short)AObject;
			break;
		case Variants.varInteger:
			Result=(int)AObject;
			break;
		case Variants.varSingle:
			Result=(float)AObject;
			break;
		case Variants.varDouble:
			Result=(double)AObject;
			break;
		case Variants.varCurrency:
			Result=(double)(Currency)AObject;
			break;
		case Variants.varDate:
			// A TDateTime is read as its serial number: whole days plus a fraction of a day, so 6
			// p.m. adds 0.75.
			Result=(double)(TDateTime)AObject;
			break;
		// Strings go through ParseFloat, so how the text is read is decided there and not
		// by the caller's culture settings.
		case Variants.varOleStr:
			Result=(double)ParseFloat(AObject as string);
			break;
		case Variants.varBoolean:
			Result=BooleanAsInteger((bool)AObject);
			break;
		case Variants.varVariant:
			Result=Convert.ToDouble(AObject);
			break;
		case Variants.varDecimal:
			Result=Decimal.ToDouble((Decimal)AObject);
			break;

		case Variants.varShortInt:
			Result=(sbyte)AObject;
			break;
		case Variants.varByte:
			Result=(byte)AObject;
			break;
		case Variants.varWord:
			Result=(ushort)AObject;
			break;
		case Variants.varLongWord:
			Result=(uint)AObject;
			break;
		case Variants.varInt64:
			{double d=(double)(long)AObject;
			if(double.IsNaN(d) || double.IsInfinity(d))
				throw new OverflowException();
			Result=d;
			};
			break;
		case Variants.varUInt64:
			{double d=(double)(ulong)AObject;
			if(double.IsNaN(d) || double.IsInfinity(d))
				throw new OverflowException();
			Result=d;
			};
			break;
		case VarTypeChar:
			// The char is turned into a one-character string so it follows the same ParseFloat
			// path as text.
			Result=ParseFloat(Elrevia.Delphi.Units.System.UCharToStr((char)AObject));
			break;
		case VarTypeDateTime:
			// ToOADate gives the same day-plus-fraction scale as TDateTime, so a DateTime and a
			// varDate value for the same moment give the same double.
			Result=((DateTime)AObject).ToOADate();
			break;

		default:
			Result=Convert.ToDouble(AObject);
			break;
		}
		}catch(Exception E){
			// ExceptObject holds E while UnhandledConversionException runs and is cleared
			// afterwards. The clearing line runs only when that call returns rather than throwing.
			// VarType is called again here so the handler receives the source type code.
			Elrevia.Delphi.Units.System.ExceptObject=E;
			UnhandledConversionException(E,VarType(AObject),Variants.varDouble);
			Elrevia.Delphi.Units.System.ExceptObject=null;
		}
		return Result;}

	/// <summary>Does a cast to DateTime, returns 0 if it cannot convert it</summary>
	[TMethod(38u)]
	public static DateTime ToDateTime([In] object AObject){
		// A boxed DateTime is returned as is. Every other value, including null, goes through
		// ToTDateTime and is cast to DateTime.
		if(AObject as DateTime?!=null) return(DateTime)AObject;
		return (DateTime)ToTDateTime(AObject);
		}

	/// <summary>Does a cast to String, returns "" if it cannot convert it</summary>
	[TMethod(38u)]
	public static string ToString([In] object AObject){
		// An empty string is the result for varEmpty and a lax varNull, and also after a failure
		// if the handler returns.
		string Result="";
		try
		{int T=VarType(AObject);
		switch(T){
		case Variants.varEmpty:
			break;
		case Variants.varNull:
			if(NullStrictConvert)
				VarTypeNullCastError(Variants.varOleStr);
			break;
		
		case Variants.varSmallint:
			Result=Convert.ToString((int)(short)AObject);
			break;
		case Variants.varInteger:
			Result=Convert.ToString((int)AObject);
			break;
		case Variants.varSingle:
			// The float is widened to double before 15-digit formatting, so 0.1f prints as
			// 0.100000001490116, not 0.1.
			Result=SysUtils.FloatToStrF((double)(float)AObject,TFloatFormat.ffGeneral,15,0);
			break;
		case Variants.varDouble:
			Result=SysUtils.FloatToStrF((double)AObject,TFloatFormat.ffGeneral,15,0);
			break;
		case Variants.varCurrency:
			Result=SysUtils.CurrToStrF((Currency)AObject,TFloatFormat.ffGeneral,0);
			break;
		case Variants.varDate:
			Result=SysUtils.DateTimeToStr((TDateTime)AObject);
			break;
		case Variants.varOleStr:
			Result=AObject as string;
			break;
		case Variants.varBoolean:
		{string S=SysUtils.BoolToStr((bool)AObject,true);
		// BoolToStr is asked for its text form; then BooleanToStringRule may fold the case. The
		// default bsrAsIs leaves the text as BoolToStr produced it.
		switch(BooleanToStringRule){
			case TBooleanToStringRule.bsrLower:
				S=string.IsNullOrEmpty(S)?"":S.ToLower();
				break;
			case TBooleanToStringRule.bsrUpper:
				S=string.IsNullOrEmpty(S)?"":S.ToUpper();
				break;
			}
		Result=S;
		};
		break;
		case Variants.varVariant:
			Result=Convert.ToString(AObject);
			break;
		case Variants.varDecimal:
			// Decimal.ToString uses the current culture's decimal separator, not the formatting
			// routines used for Single and Double.
			Result=((Decimal)AObject).ToString();
			break;
		
		case Variants.varShortInt:
			Result=Convert.ToString((int)(sbyte)AObject);
			break;
		case Variants.varByte:
			// Unsigned sources are widened to uint so Convert.ToString prints them without a sign.
			Result=Convert.ToString((uint)(byte)AObject);
			break;
		case Variants.varWord:
			Result=Convert.ToString((uint)(ushort)AObject);
			break;
		case Variants.varLongWord:
			Result=Convert.ToString((uint)AObject);
			break;
		case Variants.varInt64:
			Result=Convert.ToString((long)AObject);
			break;
		case Variants.varUInt64:
			Result=Convert.ToString((ulong)AObject);
			break;
		case VarTypeChar:
			Result=Elrevia.Delphi.Units.System.UCharToStr((char)AObject);
			break;
		case VarTypeDateTime:
			// The DateTime is converted to TDateTime first, so it is formatted by the same
			// DateTimeToStr as a varDate value.
			Result=SysUtils.DateTimeToStr((TDateTime)(DateTime)AObject);
			break;

		default:
			Result=Convert.ToString(AObject);
			break;
		}
		}catch(Exception E){
			Elrevia.Delphi.Units.System.ExceptObject=E;
			UnhandledConversionException(E,VarType(AObject),Variants.varOleStr);
			Elrevia.Delphi.Units.System.ExceptObject=null;
		}
		return Result;}

	/// <summary>Does a cast to Boolean, returns false if cannot convert</summary>
	[TMethod(38u)]
	public static bool ToBoolean([In] object AObject){
		// False is the result for varEmpty, a lax varNull, and a failure whose handler returns.
		bool Result=false;
		try
		{var T=VarType(AObject);switch(T){
		case Variants.varEmpty:
			break;
		case Variants.varNull:
			if(NullStrictConvert)
				VarTypeNullCastError(Variants.varBoolean);
			break;
		
		case Variants.varSmallint:
			// Every numeric case treats any nonzero value as true. For Single and Double this
			// includes NaN, because NaN != 0 is true.
			Result=(short)AObject!=0;
			break;
		case Variants.varInteger:
			Result=(int)AObject!=0;
			break;
		case Variants.varSingle:
			Result=(float)AObject!=0;
			break;
		case Variants.varDouble:
			Result=(double)AObject!=0;
			break;
		case Variants.varCurrency:
			Result=(Currency)AObject!=(Currency)0;
			break;
		case Variants.varDate:
			Result=(TDateTime)AObject!=(TDateTime)0;
			break;
		case Variants.varOleStr:
			// Text goes through ParseBoolean, which decides which words count as true.
			Result=ParseBoolean(AObject as string);
			break;
		case Variants.varBoolean:
			Result=(bool)AObject;
			break;
		case Variants.varVariant:
			// Convert.ToBoolean accepts strings only if they read "True" or "False" (ignoring
			// case); other text throws FormatException into the handler.
			Result=Convert.ToBoolean(AObject);
			break;
		case Variants.varDecimal:
			Result=(decimal)AObject!=0;
			break;
		
		case Variants.varShortInt:
			Result=(sbyte)AObject!=0;
			break;
		case Variants.varByte:
			Result=(byte)AObject!=0;
			break;
		case Variants.varWord:
			Result=(ushort)AObject!=0;
			break;
		case Variants.varLongWord:
			Result=(uint)AObject!=0;
			break;
		case Variants.varInt64:
			Result=(long)AObject!=0;
			break;
		case Variants.varUInt64:
			Result=(ulong)AObject!=0;
			break;
		case VarTypeChar:
			Result=ParseBoolean(Elrevia.Delphi.Units.System.UCharToStr((char)AObject));
			break;
		case VarTypeDateTime:
			// DateTime.MinValue converts to 0 through ToOADate, so a default DateTime gives false.
			Result=((DateTime)AObject).ToOADate()!=0;
			break;

		default:
			Result=Convert.ToBoolean(AObject);
			break;}
		}catch(Exception E){
			Elrevia.Delphi.Units.System.ExceptObject=E;
			UnhandledConversionException(E,VarType(AObject),Variants.varBoolean);
			Elrevia.Delphi.Units.System.ExceptObject=null;
		}
		return Result;}

	/// <summary>Does a cast to Decimal, returns 0 if cannot convert</summary>
	[TMethod(38u)]
	public static decimal ToDecimal([In] object AObject){
		decimal Result=0;
		try
		{int T=VarType(AObject);
		switch(T){
		case Variants.varEmpty:
			break;
		case Variants.varNull:
			if(NullStrictConvert)
				VarTypeNullCastError(Variants.varDecimal);
			break;
		
		case Variants.varSmallint:
			Result=(short)AObject;
			break;
		case Variants.varInteger:
			Result=(int)AObject;
			break;
		case Variants.varSingle:
			// Floating-point sources use the decimal constructor, which throws OverflowException
			// for NaN, infinity or values beyond the decimal range.
			Result=new decimal((float)AObject);
			break;
		case Variants.varDouble:
			Result=new decimal((double)AObject);
			break;
		case Variants.varCurrency:
			Result=(decimal)(Currency)AObject;
			break;
		case Variants.varDate:
			// The TDateTime serial number is stored as a decimal, so the time of day remains as a
			// fraction.
			Result=new decimal((double)(TDateTime)AObject);
			break;
		case Variants.varOleStr:
			Result=ParseDecimal(AObject as string);
			break;
		case Variants.varBoolean:
			Result=BooleanAsInteger((bool)AObject);
			break;
		case Variants.varVariant:
			Result=Convert.ToDecimal(AObject);
			break;
		case Variants.varDecimal:
			Result=(decimal)AObject;
			break;
		
		case Variants.varShortInt:
			Result=(sbyte)AObject;
			break;
		case Variants.varByte:
			Result=(byte)AObject;
			break;
		case Variants.varWord:
			Result=(ushort)AObject;
			break;
		case Variants.varLongWord:
			Result=(uint)AObject;
			break;
		case Variants.varInt64:
			Result=(long)AObject;
			break;
		case Variants.varUInt64:
			Result=(ulong)AObject;
			break;
		case VarTypeChar:
			Result=ParseDecimal(Elrevia.Delphi.Units.System.UCharToStr((char)AObject));
			break;
		case VarTypeDateTime:
			Result=new decimal(((DateTime)AObject).ToOADate());
			break;

		default:
			Result=Convert.ToDecimal(AObject);
			break;
		}
		}catch(Exception E){
			Elrevia.Delphi.Units.System.ExceptObject=E;
			UnhandledConversionException(E,VarType(AObject),Variants.varDecimal);
			Elrevia.Delphi.Units.System.ExceptObject=null;
		}
		return Result;}

	/// <summary>Does a cast to SByte, returns 0 if cannot convert</summary>
	[TMethod(38u)]
	public static sbyte ToSByte([In] object AObject){
		sbyte Result;
		try
		{int T=ToInt32(AObject);
		// ToInt32 does the type dispatch; this check narrows its result, for example 200 > 127
		// raises the range error, and -128..127 pass.
		if(T<sbyte.MinValue || T>sbyte.MaxValue)
			throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
		Result=(sbyte)T;}catch(Exception E){
			Elrevia.Delphi.Units.System.ExceptObject=E;
			UnhandledConversionException(E,VarType(AObject),Variants.varShortInt);
			// Result must be assigned on this path because it has no initial value; 0 is what the
			// caller gets if the handler returns.
			Result=0;
			Elrevia.Delphi.Units.System.ExceptObject=null;
		}
		return Result;
		}// ToSByte
		
	/// <summary>Does a cast to Byte, returns 0 if cannot convert</summary>
	[TMethod(38u)]
	public static byte ToByte([In] object AObject){
		byte Result;
		try
		{uint T=ToUInt32(AObject);
		if(T>(uint)byte.MaxValue)
			throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
		Result=(byte)T;}catch(Exception E){
			Elrevia.Delphi.Units.System.ExceptObject=E;
			UnhandledConversionException(E,VarType(AObject),Variants.varByte);
			Result=0;
			Elrevia.Delphi.Units.System.ExceptObject=null;
			}
		return Result;
		}// ToByte

	/// <summary>Does a cast to UInt16, returns 0 if cannot convert</summary>
	[TMethod(38u)]
	public static ushort ToUInt16([In] object AObject){
		ushort Result;
		try
		{uint T=ToUInt32(AObject);
		// Same pattern as ToByte with a limit of 65535: 65536 raises the range error here, while
		// negatives are rejected inside ToUInt32.
		if(T>(uint)ushort.MaxValue)
			throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();
		Result=(ushort)T;}catch(Exception E){
			Elrevia.Delphi.Units.System.ExceptObject=E;
			UnhandledConversionException(E,VarType(AObject),Variants.varWord);
			Result=0;
			Elrevia.Delphi.Units.System.ExceptObject=null;
			}
		return Result;
		}// ToUInt16

	/// <summary>Does a cast to UInt32, returns 0 if cannot convert</summary>
	[TMethod(38u)]
	public static uint ToUInt32([In] object AObject){
		uint Result=0;
		try
		{int T=VarType(AObject);
		switch(T){
		case Variants.varEmpty:
			break;
		case Variants.varNull:
			if(NullStrictConvert)
				VarTypeNullCastError(Variants.varLongWord);
			break;
		
		case Variants.varSmallint:
			{short S=(short)AObject;if(S<0)throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();Result=(uint)S;
			};
			break;
		case Variants.varInteger:
			{int I=(int)AObject;if(I<0)throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();Result=(uint)I;
			};
			break;
		case Variants.varSingle:
			{long L=Convert.ToInt64((double)(float)AObject);if((ulong)L>uint.MaxValue)throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();Result=(uint)L;
			};
			break;
		case Variants.varDouble:
			{long L=Convert.ToInt64((double)AObject);if((ulong)L>uint.MaxValue)throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();Result=(uint)L;
			};
			break;
		case Variants.varCurrency:
			{long L=Currency.op_Round((Currency)AObject);if((ulong)L>uint.MaxValue)throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();Result=(uint)L;
			};
			break;
		case Variants.varDate:
			{long L=TDateTime.op_Round((TDateTime)AObject);if((ulong)L>uint.MaxValue)throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();Result=(uint)L;
			};
			break;
		case Variants.varOleStr:
			Result=ParseCardinal(AObject as string);
			break;
		case Variants.varBoolean:
			{int I=global::System.Math.Abs(BooleanAsInteger((bool)AObject));if(I<0)throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();Result=(uint)I;
			};
			break;
		case Variants.varVariant:
			Result=Convert.ToUInt32(AObject);
			break;
		case Variants.varDecimal:
			// Decimal.ToUInt32 drops the fraction toward zero and throws OverflowException outside
			// 0..4294967295.
			Result=Decimal.ToUInt32((Decimal)AObject);
			break;
		
		case Variants.varShortInt:
			{sbyte S=(sbyte)AObject;if(S<0)throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();Result=(uint)S;
			};
			break;
		case Variants.varByte:
			Result=(byte)AObject;// cannot be negative
			break;
		case Variants.varWord:
			Result=(ushort)AObject;											// cannot be negative by design
			break;
		case Variants.varLongWord:
			Result=(uint)AObject;
			break;
		case Variants.varInt64:
			{long L=(long)AObject;if((ulong)L>uint.MaxValue)throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();Result=(uint)L;
			};
			break;
		case Variants.varUInt64:
			// Convert.ToUInt32 throws OverflowException for UInt64 values above 4294967295.
			Result=Convert.ToUInt32((ulong)AObject);
			break;
		case VarTypeChar:
			Result=ParseCardinal(Elrevia.Delphi.Units.System.UCharToStr((char)AObject));
			break;
		case VarTypeDateTime:
			{long L=Convert.ToInt64(((DateTime)AObject).ToOADate());if((ulong)L>uint.MaxValue)throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();Result=(uint)L;
			};
			break;

		default:
			Result=Convert.ToUInt32(AObject);
			break;
		}
		}catch(Exception E){
			Elrevia.Delphi.Units.System.ExceptObject=E;
			UnhandledConversionException(E,VarType(AObject),Variants.varLongWord);
			Elrevia.Delphi.Units.System.ExceptObject=null;
		}
		return Result;}

	/// <summary>Does a cast to Int64, returns 0 if cannot convert</summary>
	[TMethod(38u)]
	public static long ToInt64([In] object AObject){
		long Result=0;
		try
		{int T=VarType(AObject);
		switch(T){
		case Variants.varEmpty:
			break;
		case Variants.varNull:
			if(NullStrictConvert)
				VarTypeNullCastError(Variants.varInt64);
			break;
		
		case Variants.varSmallint:
			Result=(short)AObject;
			break;
		case Variants.varInteger:
			Result=(int)AObject;
			break;
		case Variants.varSingle:
			// Convert.ToInt64 rounds halves to even: 2.5 gives 2, 3.5 gives 4, and -2.5 gives -2.
			Result=Convert.ToInt64((double)(float)AObject);
			break;
		case Variants.varDouble:
			Result=Convert.ToInt64((double)AObject);
			break;
		case Variants.varCurrency:
			Result=Currency.op_Round((Currency)AObject);
			break;
		case Variants.varDate:
			Result=TDateTime.op_Round((TDateTime)AObject);
			break;
		case Variants.varOleStr:
			Result=ParseInt64(AObject as string);
			break;
		case Variants.varBoolean:
			Result=BooleanAsInteger((bool)AObject);
			break;
		case Variants.varVariant:
			Result=Convert.ToInt64(AObject);
			break;
		case Variants.varDecimal:
			// Decimal.ToInt64 truncates toward zero, so 2.9m gives 2, unlike the rounding used for
			// Double.
			Result=Decimal.ToInt64((Decimal)AObject);
			break;
		
		case Variants.varShortInt:
			Result=(sbyte)AObject;
			break;
		case Variants.varByte:
			Result=(byte)AObject;
			break;
		case Variants.varWord:
			Result=(ushort)AObject;
			break;
		case Variants.varLongWord:
			Result=(uint)AObject;
			break;
		case Variants.varInt64:
			Result=(long)AObject;
			break;
		case Variants.varUInt64:
			// Values above long.MaxValue, for example 2^63, make Convert.ToInt64 throw
			// OverflowException into the handler.
			Result=Convert.ToInt64(Convert.ToUInt64(AObject));
			break;
		case VarTypeChar:
			Result=ParseInt64(Elrevia.Delphi.Units.System.UCharToStr((char)AObject));
			break;
		case VarTypeDateTime:
			Result=Convert.ToInt64(((DateTime)AObject).ToOADate());
			break;

		default:
			Result=Convert.ToInt64(AObject);
			break;
		}
		}catch(Exception E){
			Elrevia.Delphi.Units.System.ExceptObject=E;
			UnhandledConversionException(E,VarType(AObject),Variants.varInt64);
			Elrevia.Delphi.Units.System.ExceptObject=null;
		}
		return Result;}

	/// <summary>Does a cast to UInt64, returns 0 if cannot convert</summary>
	[TMethod(38u)]
	public static ulong ToUInt64([In] object AObject){
		ulong Result=0;
		try
		{int T=VarType(AObject);
		switch(T){
		case Variants.varEmpty:
			break;
		case Variants.varNull:
			if(NullStrictConvert)
				VarTypeNullCastError(Variants.varUInt64);
			break;
		
		case Variants.varSmallint:
			// Convert.ToUInt64 throws OverflowException for any negative signed source, such as
			// -1.
			Result=Convert.ToUInt64((short)AObject);
			break;
		case Variants.varInteger:
			Result=Convert.ToUInt64((int)AObject);
			break;
		case Variants.varSingle:
			// ConvertToUInt64 handles the range and rounding for all floating-point, currency and
			// date sources.
			Result=ConvertToUInt64((float)AObject);
			break;
		case Variants.varDouble:
			Result=ConvertToUInt64((double)AObject);
			break;
		case Variants.varCurrency:
			Result=ConvertToUInt64((double)(Currency)AObject);
			break;
		case Variants.varDate:
			Result=ConvertToUInt64((double)(TDateTime)AObject);
			break;
		case Variants.varOleStr:
			Result=ParseUInt64(AObject as string);
			break;
		case Variants.varBoolean:
			{long l=global::System.Math.Abs(BooleanAsInteger((bool)AObject));if((ulong)l>long.MaxValue)throw (Exception)Elrevia.Delphi.Units.System.CreateRangeError();Result=(ulong)l;
			};
			break;
		case Variants.varVariant:
			Result=Convert.ToUInt64(AObject);
			break;
		case Variants.varDecimal:
			Result=Decimal.ToUInt64((Decimal)AObject);
			break;
		
		case Variants.varShortInt:
			Result=Convert.ToUInt64((sbyte)AObject);
			break;
		case Variants.varByte:
			Result=(byte)AObject;
			break;
		case Variants.varWord:
			Result=(ushort)AObject;
			break;
		case Variants.varLongWord:
			Result=(uint)AObject;
			break;
		case Variants.varInt64:
			Result=Convert.ToUInt64((long)AObject);
			break;
		case Variants.varUInt64:
			Result=(ulong)AObject;
			break;
		case VarTypeChar:
			Result=ParseUInt64(Elrevia.Delphi.Units.System.UCharToStr((char)AObject));
			break;
		case VarTypeDateTime:
			Result=ConvertToUInt64(((DateTime)AObject).ToOADate());
			break;

		default:
			Result=Convert.ToUInt64(AObject);
			break;
		}
		}catch(Exception E){
			Elrevia.Delphi.Units.System.ExceptObject=E;
			UnhandledConversionException(E,VarType(AObject),Variants.varUInt64);
			Elrevia.Delphi.Units.System.ExceptObject=null;
		}
		return Result;}

	/// <summary>Does a cast to Char, returns first char of string if it cannot convert it</summary>
	[TMethod(38u)]
	public static char ToChar([In] object AObject){
		char Result;
		// A boxed char is returned directly. Every other value is first rendered by ToString.
		if(AObject as char?!=null) return(char)AObject;
		// Index 0 of the string; an empty result, for example from varEmpty, throws
		// IndexOutOfRangeException, and no catch surrounds this line.
		Result=ToString(AObject)[1-1];// will raise an exception
		return Result;}

	/// <summary>Does a cast to Currency, returns 0 if cannot convert</summary>
	[TMethod(38u)]
	public static Currency ToCurrency([In] object AObject){
		Currency Result=(Currency)0;
		try
		{int T=VarType(AObject);
		switch(T){
		case Variants.varEmpty:
			break;
		case Variants.varNull:
			if(NullStrictConvert)
				VarTypeNullCastError(Variants.varCurrency);
			break;
		
		case Variants.varSmallint:
			Result=(Currency)((int)(short)AObject);
			break;
		case Variants.varInteger:
			Result=(Currency)((int)AObject);
			break;
		case Variants.varSingle:
			Result=(Currency)((double)(float)AObject);
			break;
		case Variants.varDouble:
			Result=(Currency)((double)AObject);
			break;
		case Variants.varCurrency:
			Result=(Currency)AObject;
			break;
		case Variants.varDate:
			Result=(Currency)((double)(TDateTime)AObject);
			break;
		case Variants.varOleStr:
			Result=ParseCurrency(AObject as string);
			break;
		case Variants.varBoolean:
			Result=(Currency)BooleanAsInteger((bool)AObject);
			break;
		case Variants.varVariant:
			// Variants of other types and the default case go through Convert.ToDecimal, so only
			// IConvertible values succeed.
			Result=(Currency)Convert.ToDecimal(AObject);
			break;
		case Variants.varDecimal:
			Result=(Currency)((decimal)AObject);
			break;
		
		case Variants.varShortInt:
			Result=(Currency)((int)(sbyte)AObject);
			break;
		case Variants.varByte:
			Result=(Currency)((int)(byte)AObject);
			break;
		case Variants.varWord:
			Result=(Currency)((int)(ushort)AObject);
			break;
		case Variants.varLongWord:
			// The uint is widened to long first, so values above int.MaxValue, such as 4000000000,
			// keep their sign and size.
			Result=(Currency)((long)(uint)AObject);
			break;
		case Variants.varInt64:
			Result=(Currency)((long)AObject);
			break;
		case Variants.varUInt64:
			{double d=(double)(ulong)AObject;
			if(double.IsNaN(d) || double.IsInfinity(d))
				throw new OverflowException();
			Result=(Currency)d;
			};
			break;
		case VarTypeChar:
			Result=ParseCurrency(Elrevia.Delphi.Units.System.UCharToStr((char)AObject));
			break;
		case VarTypeDateTime:
			Result=(Currency)((DateTime)AObject).ToOADate();
			break;

		default:
			Result=(Currency)Convert.ToDecimal(AObject);
			break;
		}
		}catch(Exception E){
			Elrevia.Delphi.Units.System.ExceptObject=E;
			UnhandledConversionException(E,VarType(AObject),Variants.varCurrency);
			Elrevia.Delphi.Units.System.ExceptObject=null;
		}
		return Result;}

	/// <summary>Does a cast to double based DateTime, returns MinDate if it cannot convert it</summary>
	[TMethod(38u)]
	public static TDateTime ToTDateTime([In] object AObject){
		// A varEmpty or lax varNull input yields serial 0.
		TDateTime Result=(TDateTime)0;
		try
		{int T=VarType(AObject);
		switch(T){
		case Variants.varEmpty:
			break;
		case Variants.varNull:
			if(NullStrictConvert)
				VarTypeNullCastError(Variants.varDate);
			break;
		
		case Variants.varSmallint:
			Result=(TDateTime)((int)(short)AObject);
			break;
		case Variants.varInteger:
			Result=(TDateTime)((int)AObject);
			break;
		case Variants.varSingle:
			Result=(TDateTime)((double)(float)AObject);
			break;
		case Variants.varDouble:
			Result=(TDateTime)((double)AObject);
			break;
		case Variants.varCurrency:
			Result=(TDateTime)((double)(Currency)AObject);
			break;
		case Variants.varDate:
			Result=(TDateTime)AObject;
			break;
		case Variants.varOleStr:
			// Text is read as a number with ParseOAFloat, not as a formatted date, so the string
			// gives the serial day value directly.
			Result=(TDateTime)ParseOAFloat(AObject as string);
			break;
		case Variants.varBoolean:
			Result=(TDateTime)BooleanAsInteger((bool)AObject);
			break;
		case Variants.varVariant:
			Result=(TDateTime)Convert.ToDouble(AObject);
			break;
		case Variants.varDecimal:
			Result=(TDateTime)Decimal.ToDouble((Decimal)AObject);
			break;
		
		case Variants.varShortInt:
			Result=(TDateTime)((int)(sbyte)AObject);
			break;
		case Variants.varByte:
			Result=(TDateTime)((int)(byte)AObject);
			break;
		case Variants.varWord:
			Result=(TDateTime)((int)(ushort)AObject);
			break;
		case Variants.varLongWord:
			Result=(TDateTime)((long)(uint)AObject);
			break;
		case Variants.varInt64:
			Result=(TDateTime)((long)AObject);
			break;
		case Variants.varUInt64:
			{double d=(double)(ulong)AObject;
			if(double.IsNaN(d) || double.IsInfinity(d))
				throw new OverflowException();
			Result=(TDateTime)d;
			};
			break;
		case VarTypeChar:
			Result=(TDateTime)ParseOAFloat(Elrevia.Delphi.Units.System.UCharToStr((char)AObject));
			break;
		case VarTypeDateTime:
			Result=(TDateTime)(DateTime)AObject;
			break;

		default:
			// Unlisted types go through Convert.ToDateTime; a type without an IConvertible date
			// conversion throws into the handler.
			Result=(TDateTime)Convert.ToDateTime(AObject);
			break;
		}
		}catch(Exception E){
			Elrevia.Delphi.Units.System.ExceptObject=E;
			UnhandledConversionException(E,VarType(AObject),Variants.varDate);
			Elrevia.Delphi.Units.System.ExceptObject=null;
		}
		return Result;}

	/// <summary>Does a cast to Byte[], if it cannot convert it you'll get an exception</summary>
	[TMethod(38u)]
	public static byte[] ToBytes([In] object AObject){
		byte[] Result=null;
		// Only the exact code for an array of bytes is accepted. Any other type, including a
		// single byte, goes to VarTypeCastError, and Result stays null if that call returns.
		if(VarType(AObject)==(Variants.varArray|Variants.varByte))
			Result=(AObject as byte[]);
		else
			VarTypeCastError(VarType(AObject),Variants.varArray|Variants.varByte);// will raise an exception
		return Result;}

	/// <summary>
	/// Sets the defaults for the shared rules that the conversions and comparisons read, before any
	/// member of the class runs.
	/// </summary>
	[TMethod(128u)]
	static VariantHelper(){
	// Runs the static constructor of Variants before these fields are assigned.
	RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
	NullStrictOperations=false;
	NullEqualityRule=TNullCompareRule.ncrLoose;
	NullMagnitudeRule=TNullCompareRule.ncrLoose;
	NullAsStringValue="";
	// This default is why a null value sent to any To... converter reaches VarTypeNullCastError.
	NullStrictConvert=true;
	BooleanToStringRule=TBooleanToStringRule.bsrAsIs;
	// The ordinal used for true is -1 by default; the unsigned converters apply Abs to negative
	// ordinals.
	BooleanTrueAsOrdinalValue=-1;
	LastCustomVarType=-1;
	// One multi-read, exclusive-write lock is shared for access to the custom variant type
	// registry.
	CustomVarTypeLocker=new TMultiReadExclusiveWriteSynchronizer();
	}

	/// <summary>
	/// Raises EVariantInvalidOpError with the SInvalidVarOp resource text and no type details.
	/// </summary>
	[TMethod(38u)]
	public static void VarInvalidOpError(){
		throw new EVariantInvalidOpError(Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst),"Elrevia.Vcl.SysConst:SInvalidVarOp"));
	}

	/// <summary>
	/// The overloads below load a format string from SysConst and fill it with the operation name
	/// and the type codes rendered by VarTypeAsText. Every overload throws and never returns.
	/// </summary>
	[TMethod(38u)]
	public static void VarInvalidOpError([In] int ASourceType){
		throw EVariantError.CreateFmt(EVariantInvalidOpError.EVariantInvalidOpErrorClass.Instance,Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst),"Elrevia.Vcl.SysConst:SVariantInvalidOpOn1"),new object[] {VarTypeAsText(ASourceType)});
	}

	[TMethod(38u)]
	public static void VarInvalidOpError([In] int ASourceType,[In] int ADestType){
		throw EVariantError.CreateFmt(EVariantInvalidOpError.EVariantInvalidOpErrorClass.Instance,Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst),"Elrevia.Vcl.SysConst:SVariantInvalidOpOn2"),new object[] {VarTypeAsText(ASourceType),VarTypeAsText(ADestType)});
	}

	[TMethod(38u)]
	public static void VarInvalidOpError([In] string AOperation,[In] int ASourceType){
		throw EVariantError.CreateFmt(EVariantInvalidOpError.EVariantInvalidOpErrorClass.Instance,Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst),"Elrevia.Vcl.SysConst:SVariantInvalidOpXOn1"),new object[] {AOperation,VarTypeAsText(ASourceType)});
	}

	[TMethod(38u)]
	public static void VarInvalidOpError([In] string AOperation,[In] int ASourceType,[In] int ADestType){
		throw EVariantError.CreateFmt(EVariantInvalidOpError.EVariantInvalidOpErrorClass.Instance,Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst),"Elrevia.Vcl.SysConst:SVariantInvalidOpXOn2"),new object[] {AOperation,VarTypeAsText(ASourceType),VarTypeAsText(ADestType)});
	}

	/// <summary>
	/// Raises EVariantInvalidNullOpError, naming the operation that was attempted on a null
	/// variant.
	/// </summary>
	[TMethod(38u)]
	public static void VarInvalidNullOpError([In] string AOperation){
		throw EVariantError.CreateFmt(EVariantInvalidNullOpError.EVariantInvalidNullOpErrorClass.Instance,Elrevia.Delphi.Units.System.LoadResString(typeof(SysConst),"Elrevia.Vcl.SysConst:SInvalidVarNullOp"),new object[] {AOperation});
	}
	}
}
