/*
 * Implements the typed steps behind variant arithmetic, bitwise, logical, shift and equality
 * operators, each taking dynamically typed operands and returning a variant (or a bool for
 * equality). Each step converts the operands to one numeric type and applies the operator. If
 * anything throws, the step stores the caught exception in the shared static
 * DelphiSystem.CurrentException, passes the original operands to the next step in a fixed chain,
 * and then resets CurrentException to null. The chains mostly move to a wider or more general
 * type, for example Int32 → Int64 → Decimal → Double for integer division. They end in terminal
 * steps that hand the error to UnhandledOperationException with an operation name and return
 * Unassigned, or false for equality.
 */
using DelphiSystem=Elrevia.Delphi.Units.System;
using System.Runtime;
namespace Elrevia.Vcl
{
   public partial class VariantHelper : Elrevia.Delphi.TClassHelperBase
   {
      /// <summary>
      /// Divides two variants as 32-bit integers but returns a floating-point quotient, so 7 / 2
      /// gives 3.5 rather than 3. Widening both operands to double means a zero divisor gives an
      /// infinity or NaN instead of an exception. The check after the division turns those into
      /// OverflowException, so the catch hands the original operands to OP_Divide_Int.
      /// </summary>
      [return:Variant()]
      private static object Int32RealDivide([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         double R = 0;
         try
         {
            // Every Int32 converts to double exactly, so the only rounding is in the quotient
            // itself: 1 / 3 gives 0.333… rather than 0.
            R = (double)ToInt32(ALeft) / (double)ToInt32(ARight);
            // With finite Int32 operands only a zero divisor can get here: 5 / 0 gives positive
            // infinity and 0 / 0 gives NaN, and both are rejected so no non-finite value is
            // returned.
            if (double.IsInfinity(R) || double.IsNaN(R))
            {
               throw new System.OverflowException();
            }
            Result = op_Implicit(R);
         }
         catch(System.Exception exception)
         {
            // Exceptions thrown as non-Exception objects reach managed code wrapped in
            // RuntimeWrappedException; unwrapping stores the thrown object itself in
            // CurrentException.
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            // CurrentException holds the caught error only while the fallback call runs. It is
            // reset once the fallback returns, and that reset is skipped if the fallback itself
            // throws.
            DelphiSystem.CurrentException = E;
            Result = OP_Divide_Int(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Same steps as Int32RealDivide, using UInt32 operands; on failure the operands go to
      /// OP_Divide_UInt32 rather than the signed chain.
      /// </summary>
      [return:Variant()]
      private static object UInt32RealDivide([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         double R = 0;
         try
         {
            // Every UInt32 value fits exactly in a double, so 4294967295 / 2 gives 2147483647.5
            // with no sign wraparound.
            R = (double)ToUInt32(ALeft) / (double)ToUInt32(ARight);
            if (double.IsInfinity(R) || double.IsNaN(R))
            {
               throw new System.OverflowException();
            }
            Result = op_Implicit(R);
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            // OP_Divide_UInt32 receives the original variants, not the converted numbers.
            Result = OP_Divide_UInt32(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Integer division carried out in doubles, the last step of both integer-division chains.
      /// The quotient is truncated to a whole number, so 7.5 / 2 = 3.75 gives 3. Any failure, a
      /// zero divisor included, goes to UnhandledOperationException under the name "IntDivide", and
      /// the result becomes Unassigned.
      /// </summary>
      [return:Variant()]
      private static object DoubleIntDivide([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         double DenormRight = 0;
         try
         {
            // Double division by zero gives an infinity or NaN rather than throwing, so a zero
            // divisor is caught here and sent to VarDivideByZeroError before any division. The
            // converted divisor is kept and reused below.
            if ((DenormRight = ToDouble(ARight)) == 0)
            {
               VarDivideByZeroError();
            }
            // The left operand is converted only after the divisor check, so for a zero divisor
            // its conversion never runs.
            Result = op_Implicit(DelphiSystem.Trunc(ToDouble(ALeft) / DenormRight));
         }
         catch(System.Exception exception)
         {
            // This terminal handler stores the caught exception as is, without the
            // RuntimeWrappedException unwrapping that the chained steps do.
            DelphiSystem.CurrentException = exception;
            UnhandledOperationException(exception, "IntDivide", ALeft, ARight);
            // Unassigned is the result only when UnhandledOperationException returns normally.
            Result = Unassigned();
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Truncating integer division in decimal, reached when a 64-bit division fails. Decimal
      /// division throws on a zero divisor and on overflow, and either one sends the operands to
      /// DoubleIntDivide. decimal.Truncate rounds toward zero, so -7 / 2 = -3.5 gives -3.
      /// </summary>
      [return:Variant()]
      private static object DecimalIntDivide([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            // Decimal carries 96-bit integers, so 64-bit extremes survive: long.MinValue / -1
            // gives 9223372036854775808 here, although that quotient overflows a long.
            Result = op_Implicit(decimal.Truncate(ToDecimal(ALeft) / ToDecimal(ARight)));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = DoubleIntDivide(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// 64-bit integer division, tried after Int32IntDivide fails. C# integer division truncates
      /// toward zero (-7 / 2 gives -3). A zero divisor throws DivideByZeroException, and the
      /// operands then go to DecimalIntDivide.
      /// </summary>
      [return:Variant()]
      private static object Int64IntDivide([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToInt64(ALeft) / ToInt64(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = DecimalIntDivide(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Unsigned 64-bit division, the step after UInt32IntDivide. A failed ToUInt64 conversion or
      /// a zero divisor passes the operands to DecimalIntDivide and then, if needed, to
      /// DoubleIntDivide, which reports the error.
      /// </summary>
      [return:Variant()]
      private static object UInt64IntDivide([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToUInt64(ALeft) / ToUInt64(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = DecimalIntDivide(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Entry to the signed integer-division chain Int32 → Int64 → Decimal → Double. 17 / 5 gives
      /// 3, and int.MinValue / -1 overflows as an int but gives 2147483648 in Int64IntDivide. A
      /// zero divisor fails at every integer step and ends at the divisor check in DoubleIntDivide.
      /// </summary>
      [return:Variant()]
      private static object Int32IntDivide([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToInt32(ALeft) / ToInt32(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = Int64IntDivide(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Entry to the unsigned integer-division chain UInt32 → UInt64 → Decimal → Double. Unsigned
      /// division cannot overflow, so only a zero divisor or a throwing conversion leads to the
      /// fallback. 4294967295 / 2 gives 2147483647.
      /// </summary>
      [return:Variant()]
      private static object UInt32IntDivide([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToUInt32(ALeft) / ToUInt32(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = UInt64IntDivide(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Remainder in doubles, the last step of both modulus chains. Math.IEEERemainder rounds the
      /// quotient to the nearest integer, ties to even, instead of truncating, so its sign can
      /// differ from %: IEEERemainder(7, 4) is 7 − 2·4 = −1, while 7 % 4 is 3. Failures are
      /// reported with the operation name "IntDivide" and give Unassigned.
      /// </summary>
      [return:Variant()]
      private static object DoubleModulus([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         double DenormRight = 0;
         try
         {
            // Same zero check as in DoubleIntDivide, since IEEERemainder returns NaN for a zero
            // divisor rather than throwing.
            if ((DenormRight = ToDouble(ARight)) == 0)
            {
               VarDivideByZeroError();
            }
            Result = op_Implicit(System.Math.IEEERemainder(ToDouble(ALeft), DenormRight));
         }
         catch(System.Exception exception)
         {
            DelphiSystem.CurrentException = exception;
            UnhandledOperationException(exception, "IntDivide", ALeft, ARight);
            Result = Unassigned();
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Remainder in decimal, where the result takes the sign of the dividend, so -7 % 4 gives -3.
      /// A zero divisor throws DivideByZeroException and the operands move on to DoubleModulus, so
      /// the same inputs can end with IEEE rounding there.
      /// </summary>
      [return:Variant()]
      private static object DecimalModulus([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToDecimal(ALeft) % ToDecimal(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = DoubleModulus(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// 64-bit remainder, reached from Int32Modulus: 17 % 5 gives 2 and -17 % 5 gives -2. Any
      /// exception, a zero divisor included, passes the operands to DecimalModulus.
      /// </summary>
      [return:Variant()]
      private static object Int64Modulus([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToInt64(ALeft) % ToInt64(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = DecimalModulus(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Unsigned 64-bit remainder, reached from UInt32Modulus. On failure it joins the signed
      /// chain at DecimalModulus.
      /// </summary>
      [return:Variant()]
      private static object UInt64Modulus([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToUInt64(ALeft) % ToUInt64(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = DecimalModulus(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Entry to the signed remainder chain Int32 → Int64 → Decimal → Double. Each step retries
      /// the original operands with its own conversion, so an operand that ToInt32 cannot convert
      /// may still succeed with ToInt64.
      /// </summary>
      [return:Variant()]
      private static object Int32Modulus([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToInt32(ALeft) % ToInt32(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = Int64Modulus(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Entry to the unsigned remainder chain UInt32 → UInt64 → Decimal → Double. The signed and
      /// unsigned chains meet at DecimalModulus.
      /// </summary>
      [return:Variant()]
      private static object UInt32Modulus([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToUInt32(ALeft) % ToUInt32(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = UInt64Modulus(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Logical negation, the last step of every complement chain, reached when the integer
      /// complements fail. A conversion failure is reported as "LogicalNot" and gives Unassigned.
      /// </summary>
      [return:Variant()]
      private static object BooleanNot([System.Runtime.InteropServices.InAttribute()] [Variant()]object AValue)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(!ToBoolean(AValue));
         }
         catch(System.Exception exception)
         {
            DelphiSystem.CurrentException = exception;
            UnhandledOperationException(exception, "LogicalNot", AValue);
            Result = Unassigned();
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Bitwise complement at 64 bits: ~5 gives -6 and ~0 gives -1. If ToInt64 throws, the value
      /// is negated as a boolean by BooleanNot instead. SignedNot and UInt64Not both fall back
      /// here.
      /// </summary>
      [return:Variant()]
      private static object Int64Not([System.Runtime.InteropServices.InAttribute()] [Variant()]object AValue)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(~ToInt64(AValue));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = BooleanNot(AValue);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Complement whose width comes from the caller's variant type code, so the result keeps the
      /// operand's size. Code 2 uses 16 bits, 3 uses 32, 16 uses 8, and any other code uses
      /// Int64Not. A throwing conversion in any branch retries the original value with Int64Not.
      /// </summary>
      [return:Variant()]
      private static object SignedNot([System.Runtime.InteropServices.InAttribute()] [Variant()]object AValue, System.Int32 AValueVarType)
      {
         object Result = null;
         try
         {
            switch (AValueVarType)
            {
               case 2:  {
                  // The ~ operator promotes a short to int, so the cast turns the result back into
                  // a short and the variant keeps the 16-bit type; ~5 gives -6.
                  Result = op_Implicit((short)~ToInt16(AValue));
                  break;
               }
               case 3:  {
                  // The complement of an int is already an int, so no cast is needed: ~0 gives -1.
                  Result = op_Implicit(~ToInt32(AValue));
                  break;
               }
               default: 
               {
                  if (AValueVarType == 16)
                  {
                     // Casting back to sbyte keeps the complement within 8 bits: ~5 gives -6 as a
                     // shortint.
                     Result = op_Implicit((sbyte)~ToSByte(AValue));
                  }
                  else
                  {
                     // Int64Not catches its own conversion errors, so this branch goes on to
                     // BooleanNot rather than the catch below.
                     Result = Int64Not(AValue);
                  }
                  break;
               }
            }
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            // Any exception from a narrow conversion retries the full 64-bit complement on the
            // original value.
            Result = Int64Not(AValue);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Unsigned 64-bit complement: ~0 gives 18446744073709551615. If ToUInt64 throws, the signed
      /// Int64Not is tried next, and it can fall further to BooleanNot.
      /// </summary>
      [return:Variant()]
      private static object UInt64Not([System.Runtime.InteropServices.InAttribute()] [Variant()]object AValue)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(~ToUInt64(AValue));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = Int64Not(AValue);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Unsigned counterpart of SignedNot: code 17 uses 8 bits, 18 uses 16, 19 uses 32, and any
      /// other code uses UInt64Not. Because the complement is taken at the operand's width, ~0
      /// gives 255, 65535 or 4294967295 depending on the code.
      /// </summary>
      [return:Variant()]
      private static object UnsignedNot([System.Runtime.InteropServices.InAttribute()] [Variant()]object AValue, System.Int32 AValueVarType)
      {
         object Result = null;
         try
         {
            switch (AValueVarType)
            {
               case 17:  {
                  // The cast brings the promoted int result back to 8 bits: ~5 is 250 as a byte.
                  Result = op_Implicit((byte)~ToByte(AValue));
                  break;
               }
               case 18:  {
                  // The cast trims the int produced by ~ back to 16 bits: ~5 gives 65530 rather
                  // than -6.
                  Result = op_Implicit((ushort)~ToUInt16(AValue));
                  break;
               }
               case 19:  {
                  // The complement of a uint stays a uint: ~5 gives 4294967290.
                  Result = op_Implicit(~ToUInt32(AValue));
                  break;
               }
               default: 
               {
                  Result = UInt64Not(AValue);
                  break;
               }
            }
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            // A throwing narrow conversion retries with the 64-bit unsigned complement, then
            // Int64Not, then BooleanNot.
            Result = UInt64Not(AValue);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Logical and, the last step of every And chain. &amp;&amp; short-circuits, so when ALeft
      /// converts to false, ARight is never converted and cannot make the step fail. Failures are
      /// reported as "LogicalAnd" and give Unassigned.
      /// </summary>
      [return:Variant()]
      private static object BooleanAnd([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit((ToBoolean(ALeft)) && (ToBoolean(ARight)));
         }
         catch(System.Exception exception)
         {
            DelphiSystem.CurrentException = exception;
            UnhandledOperationException(exception, "LogicalAnd", ALeft, ARight);
            Result = Unassigned();
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Bitwise and at 64 bits: 12 &amp; 10 gives 8 (1100 &amp; 1010 = 1000). If ToInt64 throws,
      /// the operands are combined as booleans by BooleanAnd.
      /// </summary>
      [return:Variant()]
      private static object Int64And([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToInt64(ALeft) & ToInt64(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = BooleanAnd(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Bitwise and at 32 bits; a throwing conversion widens to Int64And.
      /// </summary>
      [return:Variant()]
      private static object Int32And([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToInt32(ALeft) & ToInt32(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = Int64And(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// On failure this step moves to Int32And rather than to a wider type, so an unsigned
      /// operation that fails goes UInt64 → Int32 → Int64 → Boolean.
      /// </summary>
      [return:Variant()]
      private static object UInt64And([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToUInt64(ALeft) & ToUInt64(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = Int32And(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Entry to the unsigned And chain UInt32 → UInt64 → Int32 → Int64 → Boolean; Or and Xor
      /// follow the same pattern.
      /// </summary>
      [return:Variant()]
      private static object UInt32And([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToUInt32(ALeft) & ToUInt32(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = UInt64And(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Logical or, the last step of every Or chain; || short-circuits, so ARight is not converted
      /// when ALeft converts to true. Failures are reported as "LogicalOr" and give Unassigned.
      /// </summary>
      [return:Variant()]
      private static object BooleanOr([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToBoolean(ALeft) || ToBoolean(ARight));
         }
         catch(System.Exception exception)
         {
            DelphiSystem.CurrentException = exception;
            UnhandledOperationException(exception, "LogicalOr", ALeft, ARight);
            Result = Unassigned();
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Bitwise or at 64 bits: 12 | 10 gives 14 (1100 | 1010 = 1110). A throwing conversion falls
      /// to BooleanOr.
      /// </summary>
      [return:Variant()]
      private static object Int64Or([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToInt64(ALeft) | ToInt64(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = BooleanOr(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Bitwise or at 32 bits, widening to Int64Or on failure.
      /// </summary>
      [return:Variant()]
      private static object Int32Or([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToInt32(ALeft) | ToInt32(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = Int64Or(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Unsigned 64-bit or; like UInt64And, a failure moves to the signed 32-bit step, Int32Or.
      /// </summary>
      [return:Variant()]
      private static object UInt64Or([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToUInt64(ALeft) | ToUInt64(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = Int32Or(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Entry to the unsigned Or chain UInt32 → UInt64 → Int32 → Int64 → Boolean.
      /// </summary>
      [return:Variant()]
      private static object UInt32Or([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToUInt32(ALeft) | ToUInt32(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = UInt64Or(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Logical xor, the last step of every Xor chain. Unlike &amp;&amp; and ||, ^ on bools always
      /// converts both operands, and true ^ true gives false. Failures are reported as "LogicalXor"
      /// and give Unassigned.
      /// </summary>
      [return:Variant()]
      private static object BooleanXor([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToBoolean(ALeft) ^ ToBoolean(ARight));
         }
         catch(System.Exception exception)
         {
            DelphiSystem.CurrentException = exception;
            UnhandledOperationException(exception, "LogicalXor", ALeft, ARight);
            Result = Unassigned();
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Bitwise xor at 64 bits: 12 ^ 10 gives 6 (1100 ^ 1010 = 0110). A throwing conversion falls
      /// to BooleanXor.
      /// </summary>
      [return:Variant()]
      private static object Int64Xor([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToInt64(ALeft) ^ ToInt64(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = BooleanXor(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Bitwise xor at 32 bits, widening to Int64Xor on failure.
      /// </summary>
      [return:Variant()]
      private static object Int32Xor([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToInt32(ALeft) ^ ToInt32(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = Int64Xor(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Unsigned 64-bit xor; a failure moves to Int32Xor, as in the And and Or chains.
      /// </summary>
      [return:Variant()]
      private static object UInt64Xor([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToUInt64(ALeft) ^ ToUInt64(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = Int32Xor(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Entry to the unsigned Xor chain UInt32 → UInt64 → Int32 → Int64 → Boolean.
      /// </summary>
      [return:Variant()]
      private static object UInt32Xor([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToUInt32(ALeft) ^ ToUInt32(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = UInt64Xor(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Left shift at 64 bits, the last step of every left-shift chain. C# masks a long shift
      /// count to its low 6 bits, so a count of 64 shifts by 0 and 65 by 1. Bits pushed past bit 63
      /// are dropped without an exception, so 1 &lt;&lt; 63 gives long.MinValue. Failures are
      /// reported as "LeftShift" and give Unassigned.
      /// </summary>
      [return:Variant()]
      private static object Int64LeftShift([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToInt64(ALeft) << ToInt32(ARight));
         }
         catch(System.Exception exception)
         {
            DelphiSystem.CurrentException = exception;
            UnhandledOperationException(exception, "LeftShift", ALeft, ARight);
            Result = Unassigned();
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Left shift at 32 bits, where the count is masked to its low 5 bits: 1 &lt;&lt; 32 gives 1
      /// and 1 &lt;&lt; 31 gives int.MinValue. Losing bits never throws, so overflow does not send
      /// the operands to Int64LeftShift.
      /// </summary>
      [return:Variant()]
      private static object Int32LeftShift([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToInt32(ALeft) << ToInt32(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = Int64LeftShift(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// The unsigned value is shifted as a long, so the result is signed: 1 shifted by 63 comes
      /// out as long.MinValue. On failure it moves to Int32LeftShift, giving the chain UInt32 →
      /// UInt64 → Int32 → Int64.
      /// </summary>
      [return:Variant()]
      private static object UInt64LeftShift([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit((long)ToUInt64(ALeft) << ToInt32(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = Int32LeftShift(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Left shift of a uint, whose result stays unsigned: 3 &lt;&lt; 31 gives 2147483648, and the
      /// higher of the two set bits drops out.
      /// </summary>
      [return:Variant()]
      private static object UInt32LeftShift([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToUInt32(ALeft) << ToInt32(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = UInt64LeftShift(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Casting to ulong before shifting makes this a logical shift that fills with zeros rather
      /// than copying the sign bit: -8 &gt;&gt; 1 gives 9223372036854775804 instead of -4. The
      /// count is masked to 6 bits. This is the terminal right-shift step, and its failures are
      /// reported as "RightShift".
      /// </summary>
      [return:Variant()]
      private static object Int64RightShift([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit((long)((ulong)ToInt64(ALeft) >> ToInt32(ARight)));
         }
         catch(System.Exception exception)
         {
            DelphiSystem.CurrentException = exception;
            UnhandledOperationException(exception, "RightShift", ALeft, ARight);
            Result = Unassigned();
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Logical right shift at 32 bits through a uint cast: -8 &gt;&gt; 1 gives 2147483644, and
      /// the count is masked to 5 bits. A throwing conversion moves to Int64RightShift.
      /// </summary>
      [return:Variant()]
      private static object Int32RightShift([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit((int)((uint)ToInt32(ALeft) >> ToInt32(ARight)));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = Int64RightShift(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// The unsigned shift result is converted to long. When the masked count is at least 1, bit
      /// 63 is clear and the value stays non-negative: 18446744073709551615 &gt;&gt; 4 gives
      /// 1152921504606846975.
      /// </summary>
      [return:Variant()]
      private static object UInt64RightShift([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit((long)(ToUInt64(ALeft) >> ToInt32(ARight)));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = Int32RightShift(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Entry to the unsigned right-shift chain UInt32 → UInt64 → Int32 → Int64. Every step reads
      /// the shift count with ToInt32.
      /// </summary>
      [return:Variant()]
      private static object UInt32RightShift([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         object Result = null;
         try
         {
            Result = op_Implicit(ToUInt32(ALeft) >> ToInt32(ARight));
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = UInt64RightShift(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Final equality step, which compares the operands' string forms with SysUtils.CompareStr
      /// and treats a result of 0 as equal. A failure is reported as "Equal" and returns false, so
      /// an error reads as not equal. Like the other equality steps it returns a plain bool, not a
      /// variant.
      /// </summary>
      private static bool StringEqual([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         bool Result = false;
         try
         {
            Result = Elrevia.Vcl.Units.SysUtils.CompareStr(ToString(ALeft), ToString(ARight)) == 0;
         }
         catch(System.Exception exception)
         {
            DelphiSystem.CurrentException = exception;
            UnhandledOperationException(exception, "Equal", ALeft, ARight);
            Result = false;
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      private static bool DoubleEqual([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         bool Result = false;
         try
         {
            Result = ToDouble(ALeft) == ToDouble(ARight);
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = StringEqual(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Decimal equality ignores scale, so 1.0 and 1.00 compare equal. If ToDecimal throws, the
      /// operands go to DoubleEqual.
      /// </summary>
      private static bool DecimalEqual([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         bool Result = false;
         try
         {
            Result = ToDecimal(ALeft) == ToDecimal(ARight);
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = DoubleEqual(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// 64-bit equality; a throwing conversion moves to DecimalEqual.
      /// </summary>
      private static bool Int64Equal([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         bool Result = false;
         try
         {
            Result = ToInt64(ALeft) == ToInt64(ARight);
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = DecimalEqual(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Unsigned 64-bit equality. It also falls to DecimalEqual, so both equality chains share the
      /// Decimal → Double → String tail.
      /// </summary>
      private static bool UInt64Equal([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         bool Result = false;
         try
         {
            Result = ToUInt64(ALeft) == ToUInt64(ARight);
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = DecimalEqual(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Entry to the signed equality chain Int32 → Int64 → Decimal → Double → String. A step is
      /// left only when something throws, and an unequal comparison stops the chain at once.
      /// </summary>
      private static bool Int32Equal([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         bool Result = false;
         try
         {
            Result = ToInt32(ALeft) == ToInt32(ARight);
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = Int64Equal(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
      /// <summary>
      /// Entry to the unsigned equality chain UInt32 → UInt64 → Decimal → Double → String.
      /// </summary>
      private static bool UInt32Equal([System.Runtime.InteropServices.InAttribute()] [Variant()]object ALeft, [System.Runtime.InteropServices.InAttribute()] [Variant()]object ARight)
      {
         bool Result = false;
         try
         {
            Result = ToUInt32(ALeft) == ToUInt32(ARight);
         }
         catch(System.Exception exception)
         {
            object E = exception; if (exception is System.Runtime.CompilerServices.RuntimeWrappedException) E = ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException;
            DelphiSystem.CurrentException = E;
            Result = UInt64Equal(ALeft, ARight);
            DelphiSystem.CurrentException = null;
         }
         return Result;
      }
   }
}
