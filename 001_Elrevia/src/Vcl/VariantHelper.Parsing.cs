/*
 * Compares two variant values through chains of typed attempts, and turns strings into numbers,
 * booleans and currency through chains of parsers. Each comparison tries its own conversion first.
 * When either operand fails to convert, it hands the same pair to a wider stage: Int32 to Int64,
 * UInt32 to UInt64, both 64-bit forms to Decimal, Decimal to Double, and Double to a text compare
 * with CompareStr. Only the text stage reports a failure, through UnhandledOperationException, and
 * then yields false. While a fallback runs, the caught exception sits in the shared
 * CurrentException slot, and it is cleared to null afterwards. Each Parse method works the same
 * way: a direct Try parse, then other numeric readings, then a date parse, and last StrToBool
 * turned into a number.
 */
#nullable disable

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl;

public partial class VariantHelper : TClassHelperBase
{
	/// <summary>
	/// Last stage of the not-equal chain; every NotEqualAs method ends up here when all numeric
	/// readings of the pair have failed.
	/// </summary>
	private static bool NotEqual([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			// Both operands are rendered with ToString, so 1 and "1.0" differ here even though the
			// Double stage would find them equal.
			return global::Elrevia.Vcl.Units.SysUtils.CompareStr(ToString(ALeft), ToString(ARight)) != 0;
		}
		catch (global::System.Exception ex)
		{
			// Unlike the typed stages, this handler stores the exception as caught, without
			// unwrapping a RuntimeWrappedException.
			global::Elrevia.Delphi.Units.System.CurrentException = ex;
			global::System.Exception ex2 = ex;
			// The operation name and both operands go to UnhandledOperationException; if that call
			// returns, the comparison reports false.
			UnhandledOperationException(ex2, "NotEqual", ALeft, ARight);
			bool result = false;
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Double stage of the not-equal chain, reached from NotEqualAsDecimal; on failure it falls
	/// back to text comparison.
	/// </summary>
	private static bool NotEqualAsFloat([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToDouble(ALeft) != ToDouble(ARight);
		}
		catch (global::System.Exception ex)
		{
			// RuntimeWrappedException carries a thrown object that is not an Exception, so the
			// inner object is what gets stored; the same unwrapping appears in every typed stage
			// and parser below.
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			// The retry runs while CurrentException still holds this failure. Its result, true or
			// false, becomes this method's answer, and the slot is cleared afterwards.
			bool result = NotEqual(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Decimal stage, shared by both the signed and unsigned 64-bit chains; a conversion failure
	/// drops to Double precision.
	/// </summary>
	private static bool NotEqualAsDecimal([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToDecimal(ALeft) != ToDecimal(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			// Decimal can hold values that Double rounds, so this fallback is only reached when
			// ToDecimal throws for either operand.
			bool result = NotEqualAsFloat(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Signed 64-bit stage; a pair such as a value beyond long's range and any other operand moves
	/// on to Decimal.
	/// </summary>
	private static bool NotEqualAsInt64([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToInt64(ALeft) != ToInt64(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			// Falls to Decimal rather than Double, so integral values too large for long still
			// compare exactly.
			bool result = NotEqualAsDecimal(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Unsigned 64-bit stage; it skips the signed Int64 step and goes straight to Decimal, which
	/// also covers negative operands.
	/// </summary>
	private static bool NotEqualAsUInt64([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToUInt64(ALeft) != ToUInt64(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = NotEqualAsDecimal(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Entry point for a 32-bit signed comparison. A pair that ToInt32 rejects climbs Int64,
	/// Decimal, Double and finally text.
	/// </summary>
	private static bool NotEqualAsInt32([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToInt32(ALeft) != ToInt32(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			// Widening one step at a time keeps exact integer comparison for as long as some
			// integer type accepts both values.
			bool result = NotEqualAsInt64(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Entry point for a 32-bit unsigned comparison; it climbs UInt32, UInt64, Decimal, Double and
	/// then text.
	/// </summary>
	private static bool NotEqualAsUInt32([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToUInt32(ALeft) != ToUInt32(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = NotEqualAsUInt64(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Text stage of the less-than chain; it is reached only after the Double reading has failed.
	/// </summary>
	private static bool LessThan([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			// Text ordering is what CompareStr returns, so "10" sorts before "9" when both
			// values reach this stage.
			return global::Elrevia.Vcl.Units.SysUtils.CompareStr(ToString(ALeft), ToString(ARight)) < 0;
		}
		catch (global::System.Exception ex)
		{
			// Same failure path as NotEqual: the raw exception is stored, reported with the name
			// "LessThan", and false is returned.
			global::Elrevia.Delphi.Units.System.CurrentException = ex;
			global::System.Exception ex2 = ex;
			UnhandledOperationException(ex2, "LessThan", ALeft, ARight);
			bool result = false;
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Double stage of less-than; a NaN operand makes the comparison false without throwing, so no
	/// fallback occurs for it.
	/// </summary>
	private static bool LessThanAsFloat([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToDouble(ALeft) < ToDouble(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = LessThan(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Decimal stage of less-than, reached from both Int64 and UInt64 failures.
	/// </summary>
	private static bool LessThanAsDecimal([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToDecimal(ALeft) < ToDecimal(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = LessThanAsFloat(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Signed 64-bit stage of less-than; on failure it continues with Decimal.
	/// </summary>
	private static bool LessThanAsInt64([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToInt64(ALeft) < ToInt64(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = LessThanAsDecimal(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Unsigned 64-bit stage; it shares the Decimal stage with the signed path.
	/// </summary>
	private static bool LessThanAsUInt64([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToUInt64(ALeft) < ToUInt64(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = LessThanAsDecimal(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Entry for signed 32-bit less-than; each failed stage passes the same untouched operands
	/// upward.
	/// </summary>
	private static bool LessThanAsInt32([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToInt32(ALeft) < ToInt32(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = LessThanAsInt64(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Entry for unsigned 32-bit less-than. It goes through UInt64 before Decimal, so two large
	/// unsigned values still compare as integers.
	/// </summary>
	private static bool LessThanAsUInt32([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToUInt32(ALeft) < ToUInt32(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = LessThanAsUInt64(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Text stage of less-than-or-equal. Two strings that CompareStr finds equal give true here,
	/// while LessThan would give false.
	/// </summary>
	private static bool LessThanOrEqual([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return global::Elrevia.Vcl.Units.SysUtils.CompareStr(ToString(ALeft), ToString(ARight)) <= 0;
		}
		catch (global::System.Exception ex)
		{
			global::Elrevia.Delphi.Units.System.CurrentException = ex;
			global::System.Exception ex2 = ex;
			UnhandledOperationException(ex2, "LessThanOrEqual", ALeft, ARight);
			bool result = false;
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Double stage of less-than-or-equal; on failure it defers to the text comparison above.
	/// </summary>
	private static bool LessThanOrEqualAsFloat([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToDouble(ALeft) <= ToDouble(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = LessThanOrEqual(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Decimal stage of less-than-or-equal, reached from both 64-bit stages.
	/// </summary>
	private static bool LessThanOrEqualAsDecimal([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToDecimal(ALeft) <= ToDecimal(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = LessThanOrEqualAsFloat(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Signed 64-bit stage of less-than-or-equal.
	/// </summary>
	private static bool LessThanOrEqualAsInt64([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToInt64(ALeft) <= ToInt64(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = LessThanOrEqualAsDecimal(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Unsigned 64-bit stage of less-than-or-equal; it falls back to Decimal.
	/// </summary>
	private static bool LessThanOrEqualAsUInt64([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToUInt64(ALeft) <= ToUInt64(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = LessThanOrEqualAsDecimal(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Entry for signed 32-bit less-than-or-equal; it widens to Int64 when ToInt32 throws.
	/// </summary>
	private static bool LessThanOrEqualAsInt32([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToInt32(ALeft) <= ToInt32(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = LessThanOrEqualAsInt64(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Entry for unsigned 32-bit less-than-or-equal; it widens to UInt64 when ToUInt32 throws.
	/// </summary>
	private static bool LessThanOrEqualAsUInt32([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToUInt32(ALeft) <= ToUInt32(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = LessThanOrEqualAsUInt64(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Text stage of greater-than; it reports failures under the name "GreaterThan" and then yields
	/// false.
	/// </summary>
	private static bool GreaterThan([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return global::Elrevia.Vcl.Units.SysUtils.CompareStr(ToString(ALeft), ToString(ARight)) > 0;
		}
		catch (global::System.Exception ex)
		{
			global::Elrevia.Delphi.Units.System.CurrentException = ex;
			global::System.Exception ex2 = ex;
			UnhandledOperationException(ex2, "GreaterThan", ALeft, ARight);
			bool result = false;
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Double stage of greater-than; its fallback is the text stage.
	/// </summary>
	private static bool GreaterThanAsFloat([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToDouble(ALeft) > ToDouble(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = GreaterThan(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Decimal stage of greater-than; it retries at Double precision when ToDecimal throws.
	/// </summary>
	private static bool GreaterThanAsDecimal([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToDecimal(ALeft) > ToDecimal(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = GreaterThanAsFloat(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Signed 64-bit stage of greater-than.
	/// </summary>
	private static bool GreaterThanAsInt64([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToInt64(ALeft) > ToInt64(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = GreaterThanAsDecimal(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Unsigned 64-bit stage of greater-than; it shares the Decimal fallback with the signed stage.
	/// </summary>
	private static bool GreaterThanAsUInt64([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToUInt64(ALeft) > ToUInt64(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = GreaterThanAsDecimal(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Entry for signed 32-bit greater-than.
	/// </summary>
	private static bool GreaterThanAsInt32([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToInt32(ALeft) > ToInt32(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = GreaterThanAsInt64(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Entry for unsigned 32-bit greater-than.
	/// </summary>
	private static bool GreaterThanAsUInt32([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToUInt32(ALeft) > ToUInt32(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = GreaterThanAsUInt64(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Text stage of greater-than-or-equal; a CompareStr result of zero counts as true.
	/// </summary>
	private static bool GreaterThanOrEqual([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return global::Elrevia.Vcl.Units.SysUtils.CompareStr(ToString(ALeft), ToString(ARight)) >= 0;
		}
		catch (global::System.Exception ex)
		{
			global::Elrevia.Delphi.Units.System.CurrentException = ex;
			global::System.Exception ex2 = ex;
			UnhandledOperationException(ex2, "GreaterThanOrEqual", ALeft, ARight);
			bool result = false;
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Double stage of greater-than-or-equal; it falls back to the text comparison.
	/// </summary>
	private static bool GreaterThanOrEqualAsFloat([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToDouble(ALeft) >= ToDouble(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = GreaterThanOrEqual(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Decimal stage of greater-than-or-equal.
	/// </summary>
	private static bool GreaterThanOrEqualAsDecimal([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToDecimal(ALeft) >= ToDecimal(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = GreaterThanOrEqualAsFloat(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Signed 64-bit stage of greater-than-or-equal.
	/// </summary>
	private static bool GreaterThanOrEqualAsInt64([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToInt64(ALeft) >= ToInt64(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = GreaterThanOrEqualAsDecimal(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Unsigned 64-bit stage of greater-than-or-equal; it continues at Decimal.
	/// </summary>
	private static bool GreaterThanOrEqualAsUInt64([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToUInt64(ALeft) >= ToUInt64(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = GreaterThanOrEqualAsDecimal(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Entry for signed 32-bit greater-than-or-equal.
	/// </summary>
	private static bool GreaterThanOrEqualAsInt32([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToInt32(ALeft) >= ToInt32(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = GreaterThanOrEqualAsInt64(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Entry for unsigned 32-bit greater-than-or-equal.
	/// </summary>
	private static bool GreaterThanOrEqualAsUInt32([In] [Variant] object ALeft, [In] [Variant] object ARight)
	{
		try
		{
			return ToUInt32(ALeft) >= ToUInt32(ARight);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			bool result = GreaterThanOrEqualAsUInt64(ALeft, ARight);
			global::Elrevia.Delphi.Units.System.CurrentException = null;
			return result;
		}
	}

	/// <summary>
	/// Reads a string as a double by trying, in order, a float, a 64-bit integer, a date value and
	/// a boolean. The first reading that succeeds wins.
	/// </summary>
	private static double ParseFloat([In] string AValue)
	{
		double result;
		if (!global::Elrevia.Vcl.Units.SysUtils.TryStrToFloat(AValue, out result))
		{
			// Reached only when the float parser rejects the text; a plain integer string it did
			// not accept can still be read here.
			if (global::Elrevia.Vcl.Units.SysUtils.TryStrToInt64(AValue, out var Value))
			{
				double num2 = (double)Value;
				// The long is widened to double before the finiteness check, which throws
				// OverflowException if the value is not finite.
				result = (IsFinite(num2) ? num2 : throw new global::System.OverflowException());
			}
			else
			{
				try
				{
					// A date string becomes its numeric TDateTime value through the cast to
					// double.
					result = (double)global::Elrevia.Delphi.TDateTime.Parse(AValue);
				}
				catch (global::System.Exception ex)
				{
					object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
					global::Elrevia.Delphi.Units.System.CurrentException = obj;
					// The last resort. If StrToBool throws as well, that exception leaves the
					// method and CurrentException still holds the date-parse failure.
					result = BooleanAsInteger(global::Elrevia.Vcl.Units.SysUtils.StrToBool(AValue, true));
					global::Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Reads a string as a boolean. It tries a boolean word, then any 64-bit integer, which is true
	/// when nonzero, then a date, which is true when not the zero date.
	/// </summary>
	private static bool ParseBoolean([In] string AValue)
	{
		bool Value;
		if (!global::Elrevia.Vcl.Units.SysUtils.TryStrToBool(AValue, out Value, false))
		{
			if (global::Elrevia.Vcl.Units.SysUtils.TryStrToInt64(AValue, out var Value2))
			{
				// For example, "0" gives false and "-3" gives true, once TryStrToBool has rejected
				// them.
				Value = Value2 != 0;
			}
			else
			{
				// There is no handler around this parse, so text that is neither boolean, integer
				// nor date raises the TDateTime parse error to the caller.
				Value = global::Elrevia.Delphi.TDateTime.Parse(AValue) != (TDateTime)0;
			}
		}
		return Value;
	}

	/// <summary>
	/// Reads a string as a decimal. It starts with decimal.Parse, which uses the current culture,
	/// and then tries float, Int64, date and boolean readings.
	/// </summary>
	private static decimal ParseDecimal([In] string AValue)
	{
		decimal result;
		try
		{
			result = decimal.Parse(AValue);
		}
		catch (global::System.Exception ex)
		{
			object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
			global::Elrevia.Delphi.Units.System.CurrentException = obj;
			// The float reading comes before Int64 here, the reverse of ParseFloat; new
			// decimal(double) keeps only the precision the double had.
			if (global::Elrevia.Vcl.Units.SysUtils.TryStrToFloat(AValue, out var Value))
			{
				result = new decimal(Value);
			}
			else if (global::Elrevia.Vcl.Units.SysUtils.TryStrToInt64(AValue, out var Value2))
			{
				result = Value2;
			}
			else
			{
				try
				{
					// Dates are turned into their double value first and then into a decimal.
					result = new decimal((double)global::Elrevia.Delphi.TDateTime.Parse(AValue));
				}
				catch (global::System.Exception ex2)
				{
					object obj2 = ((!(ex2 is RuntimeWrappedException runtimeWrappedException2)) ? ex2 : runtimeWrappedException2.WrappedException);
					global::Elrevia.Delphi.Units.System.CurrentException = obj2;
					// If StrToBool throws here, the exception escapes and the clear on the next
					// outer line is skipped.
					result = BooleanAsInteger(global::Elrevia.Vcl.Units.SysUtils.StrToBool(AValue, true));
					global::Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
			// Clears the slot set by the decimal.Parse failure after whichever fallback produced
			// the result.
			global::Elrevia.Delphi.Units.System.CurrentException = null;
		}
		return result;
	}

	/// <summary>
	/// Reads a string as a 32-bit int: an integer parse, then a rounded float, then a rounded date,
	/// then a boolean.
	/// </summary>
	private static int ParseInteger([In] string AValue)
	{
		int result;
		if (!global::Elrevia.Vcl.Units.SysUtils.TryStrToInt(AValue, out result))
		{
			if (global::Elrevia.Vcl.Units.SysUtils.TryStrToFloat(AValue, out var Value))
			{
				// Math.Round rounds halves to even, so "2.5" gives 2 and "3.5" gives 4. The
				// checked cast throws OverflowException for NaN or values outside long.
				long num2 = checked((long)global::System.Math.Round(Value));
				// Shifting by 2^31 maps the int range onto 0..uint.MaxValue. For example,
				// -2147483648 becomes 0 and passes, 2147483648 becomes 4294967296 and fails, and
				// -2147483649 wraps to a huge unsigned value and fails.
				if (((ulong)(num2 + 2147483648L)) > uint.MaxValue)
				{
					// This range error is outside any handler, so an out-of-range number is
					// reported to the caller rather than read as a boolean.
					throw (global::System.Exception)global::Elrevia.Delphi.Units.System.CreateRangeError();
				}
				result = (int)num2;
			}
			else
			{
				try
				{
					// The date value is rounded by TDateTime.op_Round before the same int range
					// test.
					long num3 = global::Elrevia.Delphi.TDateTime.op_Round(global::Elrevia.Delphi.TDateTime.Parse(AValue));
					// A range error raised in this try block is caught just below, so an
					// out-of-range date falls through to the boolean step instead of escaping.
					if (((ulong)(num3 + 2147483648L)) > uint.MaxValue)
					{
						throw (global::System.Exception)global::Elrevia.Delphi.Units.System.CreateRangeError();
					}
					result = (int)num3;
				}
				catch (global::System.Exception ex)
				{
					object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
					global::Elrevia.Delphi.Units.System.CurrentException = obj;
					// The final fallback. Failures from StrToBool propagate.
					result = BooleanAsInteger(global::Elrevia.Vcl.Units.SysUtils.StrToBool(AValue, true));
					global::Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Reads a string as a 32-bit unsigned value with the same four steps as ParseInteger, but with
	/// an unsigned range test.
	/// </summary>
	private static uint ParseCardinal([In] string AValue)
	{
		uint result;
		if (!global::Elrevia.Vcl.Units.SysUtils.TryStrToLongWord(AValue, out result))
		{
			if (global::Elrevia.Vcl.Units.SysUtils.TryStrToFloat(AValue, out var Value))
			{
				// Rounds to even, then converts with a checked cast to long, so NaN and values
				// beyond long throw OverflowException.
				long num2 = checked((long)global::System.Math.Round(Value));
				// Casting to ulong makes every negative long huge, so a single test rejects both
				// -1 and 4294967296.
				if (((ulong)num2) > uint.MaxValue)
				{
					throw (global::System.Exception)global::Elrevia.Delphi.Units.System.CreateRangeError();
				}
				result = (uint)num2;
			}
			else
			{
				try
				{
					// As in ParseInteger, a range error from this date branch is caught below and
					// leads to the boolean reading.
					long num3 = global::Elrevia.Delphi.TDateTime.op_Round(global::Elrevia.Delphi.TDateTime.Parse(AValue));
					if (((ulong)num3) > uint.MaxValue)
					{
						throw (global::System.Exception)global::Elrevia.Delphi.Units.System.CreateRangeError();
					}
					result = (uint)num3;
				}
				catch (global::System.Exception ex)
				{
					object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
					global::Elrevia.Delphi.Units.System.CurrentException = obj;
					// The magnitude of BooleanAsInteger's result is taken before the unsigned
					// cast, so a negative integer for true becomes positive.
					int num4 = global::System.Math.Abs(BooleanAsInteger(global::Elrevia.Vcl.Units.SysUtils.StrToBool(AValue, true)));
					if (num4 < 0)
					{
						throw (global::System.Exception)global::Elrevia.Delphi.Units.System.CreateRangeError();
					}
					result = (uint)num4;
					global::Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Reads a string as a 64-bit signed value. Float and date readings are rounded, and there is
	/// no extra range test beyond the checked conversion.
	/// </summary>
	private static long ParseInt64([In] string AValue)
	{
		long result;
		if (!global::Elrevia.Vcl.Units.SysUtils.TryStrToInt64(AValue, out result))
		{
			if (global::Elrevia.Vcl.Units.SysUtils.TryStrToFloat(AValue, out var Value))
			{
				// Out-of-range or NaN floats throw OverflowException from the checked cast; this
				// happens outside any handler, so the error reaches the caller.
				result = checked((long)global::System.Math.Round(Value));
			}
			else
			{
				try
				{
					// op_Round turns the parsed date into a whole number. Any exception from
					// parsing or rounding leads to the boolean step.
					result = global::Elrevia.Delphi.TDateTime.op_Round(global::Elrevia.Delphi.TDateTime.Parse(AValue));
				}
				catch (global::System.Exception ex)
				{
					object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
					global::Elrevia.Delphi.Units.System.CurrentException = obj;
					// The boolean's integer value is widened to long.
					result = BooleanAsInteger(global::Elrevia.Vcl.Units.SysUtils.StrToBool(AValue, true));
					global::Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Rounds half to even with Math.Round, then converts with Convert.ToUInt64. For example, 2.5
	/// gives 2 and -0.4 gives 0, while -1 or NaN throws OverflowException.
	/// </summary>
	private static ulong ConvertToUInt64([In] double AValue)
	{
		return global::System.Convert.ToUInt64(global::System.Math.Round(AValue));
	}

	/// <summary>
	/// Reads a string as a 64-bit unsigned value: an unsigned parse, then a rounded float, then a
	/// rounded date, then a boolean.
	/// </summary>
	private static ulong ParseUInt64([In] string AValue)
	{
		ulong result;
		if (!global::Elrevia.Vcl.Units.SysUtils.TryStrToUInt64(AValue, out result))
		{
			if (global::Elrevia.Vcl.Units.SysUtils.TryStrToFloat(AValue, out var Value))
			{
				// An OverflowException from ConvertToUInt64, for example on "-5.0", is not caught
				// here and reaches the caller.
				result = ConvertToUInt64(Value);
			}
			else
			{
				try
				{
					// Here an overflow from a negative date value is caught below, so the result
					// comes from the boolean reading instead.
					result = ConvertToUInt64((double)global::Elrevia.Delphi.TDateTime.Parse(AValue));
				}
				catch (global::System.Exception ex)
				{
					object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
					global::Elrevia.Delphi.Units.System.CurrentException = obj;
					// Math.Abs works on the int result, which is then widened to long; the
					// magnitude is what becomes the unsigned result.
					long num2 = global::System.Math.Abs(BooleanAsInteger(global::Elrevia.Vcl.Units.SysUtils.StrToBool(AValue, true)));
					if (((ulong)num2) > long.MaxValue)
					{
						throw (global::System.Exception)global::Elrevia.Delphi.Units.System.CreateRangeError();
					}
					result = (ulong)num2;
					global::Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Reads a string as Currency: a currency parse, then an Int64, then a date taken through
	/// ToOADate, then a boolean.
	/// </summary>
	private static Elrevia.Delphi.Currency ParseCurrency([In] string AValue)
	{
		Elrevia.Delphi.Currency result;
		if (!global::Elrevia.Vcl.Units.SysUtils.TryStrToCurr(AValue, out result))
		{
			if (global::Elrevia.Vcl.Units.SysUtils.TryStrToInt64(AValue, out var Value))
			{
				// Integer text that the currency parser rejected is converted through Currency's
				// long conversion.
				result = (Elrevia.Delphi.Currency)Value;
			}
			else
			{
				try
				{
					// A date is turned into its OLE Automation double before conversion, so the
					// value keeps its fractional time of day, subject to Currency's own precision.
					result = (Elrevia.Delphi.Currency)global::Elrevia.Delphi.TDateTime.Parse(AValue).ToOADate();
				}
				catch (global::System.Exception ex)
				{
					object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
					global::Elrevia.Delphi.Units.System.CurrentException = obj;
					// Last step. An exception from StrToBool here leaves the method.
					result = (Elrevia.Delphi.Currency)BooleanAsInteger(global::Elrevia.Vcl.Units.SysUtils.StrToBool(AValue, true));
					global::Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Follows the same four steps as ParseFloat — float, Int64 with a finiteness check, date, then
	/// boolean — and returns the first reading that succeeds.
	/// </summary>
	private static double ParseOAFloat([In] string AValue)
	{
		double result;
		if (!global::Elrevia.Vcl.Units.SysUtils.TryStrToFloat(AValue, out result))
		{
			if (global::Elrevia.Vcl.Units.SysUtils.TryStrToInt64(AValue, out var Value2))
			{
				double num2 = (double)Value2;
				result = (IsFinite(num2) ? num2 : throw new global::System.OverflowException());
			}
			else
			{
				try
				{
					result = (double)global::Elrevia.Delphi.TDateTime.Parse(AValue);
				}
				catch (global::System.Exception ex)
				{
					object obj = ((!(ex is RuntimeWrappedException runtimeWrappedException)) ? ex : runtimeWrappedException.WrappedException);
					global::Elrevia.Delphi.Units.System.CurrentException = obj;
					result = BooleanAsInteger(global::Elrevia.Vcl.Units.SysUtils.StrToBool(AValue, true));
					global::Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
		}
		return result;
	}
}
