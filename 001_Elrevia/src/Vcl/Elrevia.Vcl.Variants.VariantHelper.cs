/*
 * Gives the helper implicit conversions between boxed variant objects and CLR or Delphi-style
 * value types. It also provides indexed property access on FInstance and the arithmetic behind
 * negation, addition, subtraction, multiplication and division. Conversions into a variant box the
 * value, or turn an AnsiString into a string first. Conversions out of a variant forward to the
 * matching To* method. The add, subtract and multiply helpers start with a checked Int32 or UInt32
 * step and, on any exception, retry wider: Int64 or UInt64, then Decimal, then Double, with
 * addition finally trying string concatenation. The divide helpers start with a double division of
 * Int64 or UInt64 values, then try Decimal and then Double; during each retry the caught exception
 * is held in the Delphi unit's CurrentException.
 */
namespace Elrevia.Vcl
{
    public partial class VariantHelper : Elrevia.Delphi.TClassHelperBase
    {
        /// <summary>
        /// Boxes the Int16 with no widening, so a type test such as `is System.Int16` on the result
        /// still succeeds and `is System.Int32` does not.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] System.Int16 AValue)
        {
            // Boxing copies the value into a new object, so nothing else shares state with the
            // returned variant.
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Boxes an Int32 as-is; OP_Add, OP_Subtract and OP_Multiply return through this overload
        /// when their checked Int32 step succeeds, so 2 + 3 comes back as a boxed Int32 holding 5.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] System.Int32 AValue)
        {
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Boxes the Single without turning it into a Double, so a Single variant stays four-byte
        /// precision until a Double helper converts it.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] System.Single AValue)
        {
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Boxes a Double; every result from the *_Double helpers, OP_Neg and the divide helpers
        /// comes through here, so 7 divided by 2 yields a boxed Double 3.5 even though both
        /// operands were whole numbers.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] System.Double AValue)
        {
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Boxes the System.DateTime unchanged; it is not converted into a TDateTime, and the two
        /// keep distinct runtime types inside the variant.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] System.DateTime AValue)
        {
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Boxes the string reference; a null string gives a null object rather than an empty
        /// string. OP_Add_String hands its concatenated text to this overload.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] System.String AValue)
        {
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Boxes the Boolean as-is; OP_Neg reads it back through ToBoolean when its Double attempt
        /// fails.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] System.Boolean AValue)
        {
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Boxes a Decimal; the Decimal tiers of the add, subtract, multiply and divide chains
        /// return through this overload, so 1 divided by 4 at that tier gives a boxed 0.25m.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] System.Decimal AValue)
        {
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Boxes a signed byte without widening, so the runtime type stays SByte.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] System.SByte AValue)
        {
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Boxes a Byte; OP_Neg's Boolean fallback returns its negated value through this overload.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] System.Byte AValue)
        {
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Boxes a UInt16 without widening it to a larger integer type.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] System.UInt16 AValue)
        {
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Boxes a UInt32; OP_Add_32, OP_Subtract_32 and OP_Multiply_32 return through here when
        /// their checked unsigned step succeeds.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] System.UInt32 AValue)
        {
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Boxes an Int64; OP_Neg_64 also uses it to box Int64.MaxValue as the bound it compares
        /// against, and the Int64 tiers return through it.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] System.Int64 AValue)
        {
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Boxes a UInt64; the UInt64 tiers of the unsigned chains return through here, for example
        /// 4294967295 + 1 yields a boxed UInt64 4294967296.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] System.UInt64 AValue)
        {
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Boxes the Char as a Char, not as a one-character string.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] System.Char AValue)
        {
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Boxes the Currency struct itself, so its runtime type inside the variant is Currency,
        /// not Decimal or Double.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] Elrevia.Delphi.Currency AValue)
        {
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Boxes the TDateTime struct, keeping it separate from System.DateTime.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] Elrevia.Delphi.TDateTime AValue)
        {
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Stores the array reference, not a copy, so later writes to the array are visible through
        /// the returned variant.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] System.Byte[] AValue)
        {
            global::System.Object Result = AValue;
            return Result;
        }

        /// <summary>
        /// Decodes the AnsiString's Data through AnsiStrToStr and then reuses the String overload,
        /// so the variant ends up holding a System.String and never an AnsiString;
        /// op_ImplicitToAnsiString performs the reverse step.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static global::System.Object op_Implicit([global::System.Runtime.InteropServices.In()] Elrevia.Delphi.AnsiString AValue)
        {
            global::System.Object Result = Elrevia.Vcl.VariantHelper.op_Implicit(global::Elrevia.Delphi.Units.System.AnsiStrToStr(AValue.Data));
            return Result;
        }

        /// <summary>
        /// Each conversion out of a variant forwards to the matching To* method, so handling of
        /// null, Unassigned or out-of-range input is decided there. Each name carries a suffix
        /// because C# cannot declare two methods with one name and the same single object parameter
        /// that differ only in return type.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static System.DBNull op_ImplicitToDBNull([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            System.DBNull Result = Elrevia.Vcl.VariantHelper.ToDBNull(AValue);
            return Result;
        }

        /// <summary>
        /// Forwards to ToInt16; any range check on narrowing a wider value is left to that method.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static System.Int16 op_ImplicitToInt16([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            System.Int16 Result = Elrevia.Vcl.VariantHelper.ToInt16(AValue);
            return Result;
        }

        /// <summary>
        /// Forwards to ToInt32, the same conversion the add, subtract and multiply entry points use
        /// for their first checked attempt.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static System.Int32 op_ImplicitToInt32([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            System.Int32 Result = Elrevia.Vcl.VariantHelper.ToInt32(AValue);
            return Result;
        }

        /// <summary>
        /// Forwards to ToSingle; precision lost when narrowing from Double is decided there.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static System.Single op_ImplicitToSingle([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            System.Single Result = Elrevia.Vcl.VariantHelper.ToSingle(AValue);
            return Result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static System.Double op_ImplicitToDouble([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            System.Double Result = Elrevia.Vcl.VariantHelper.ToDouble(AValue);
            return Result;
        }

        /// <summary>
        /// Forwards to ToDateTime, producing a System.DateTime rather than a TDateTime.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static System.DateTime op_ImplicitToDateTime([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            System.DateTime Result = Elrevia.Vcl.VariantHelper.ToDateTime(AValue);
            return Result;
        }

        /// <summary>
        /// Forwards to ToString, which OP_Add_String and op_ImplicitToAnsiString also use to read
        /// text out of a variant.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static System.String op_ImplicitToString([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            System.String Result = Elrevia.Vcl.VariantHelper.ToString(AValue);
            return Result;
        }

        /// <summary>
        /// The only conversion out of a variant that keeps the plain name op_Implicit; that is
        /// legal because no other op_Implicit overload here takes an object parameter.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static System.Boolean op_Implicit([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            System.Boolean Result = Elrevia.Vcl.VariantHelper.ToBoolean(AValue);
            return Result;
        }

        /// <summary>
        /// Forwards to ToDecimal, the conversion the Decimal tiers use.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static System.Decimal op_ImplicitToDecimal([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            System.Decimal Result = Elrevia.Vcl.VariantHelper.ToDecimal(AValue);
            return Result;
        }

        /// <summary>
        /// Forwards to ToSByte.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static System.SByte op_ImplicitToSByte([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            System.SByte Result = Elrevia.Vcl.VariantHelper.ToSByte(AValue);
            return Result;
        }

        /// <summary>
        /// Forwards to ToByte.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static System.Byte op_ImplicitToByte([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            System.Byte Result = Elrevia.Vcl.VariantHelper.ToByte(AValue);
            return Result;
        }

        /// <summary>
        /// Forwards to ToUInt16.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static System.UInt16 op_ImplicitToUInt16([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            System.UInt16 Result = Elrevia.Vcl.VariantHelper.ToUInt16(AValue);
            return Result;
        }

        /// <summary>
        /// Forwards to ToUInt32, the conversion OP_Add_32, OP_Subtract_32 and OP_Multiply_32 use
        /// first.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static System.UInt32 op_ImplicitToUInt32([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            System.UInt32 Result = Elrevia.Vcl.VariantHelper.ToUInt32(AValue);
            return Result;
        }

        /// <summary>
        /// Forwards to ToInt64, which the Int64 tiers and the integer divide helper use.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static System.Int64 op_ImplicitToInt64([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            System.Int64 Result = Elrevia.Vcl.VariantHelper.ToInt64(AValue);
            return Result;
        }

        /// <summary>
        /// Forwards to ToUInt64, used by the UInt64 tiers and by OP_Divide_UInt32.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static System.UInt64 op_ImplicitToUInt64([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            System.UInt64 Result = Elrevia.Vcl.VariantHelper.ToUInt64(AValue);
            return Result;
        }

        /// <summary>
        /// Forwards to ToChar.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static System.Char op_ImplicitToChar([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            System.Char Result = Elrevia.Vcl.VariantHelper.ToChar(AValue);
            return Result;
        }

        /// <summary>
        /// Forwards to ToCurrency.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static Elrevia.Delphi.Currency op_ImplicitToCurrency([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            Elrevia.Delphi.Currency Result = Elrevia.Vcl.VariantHelper.ToCurrency(AValue);
            return Result;
        }

        /// <summary>
        /// Forwards to ToTDateTime.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static Elrevia.Delphi.TDateTime op_ImplicitToTDateTime([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            Elrevia.Delphi.TDateTime Result = Elrevia.Vcl.VariantHelper.ToTDateTime(AValue);
            return Result;
        }

        /// <summary>
        /// Forwards to ToBytes; whether the array comes back shared or copied is decided there.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static System.Byte[] op_ImplicitToBytes([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            System.Byte[] Result = Elrevia.Vcl.VariantHelper.ToBytes(AValue);
            return Result;
        }

        /// <summary>
        /// Reads the variant as text through ToString and encodes it with StrToAnsiStr, mirroring
        /// the AnsiString-to-variant overload above.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static Elrevia.Delphi.AnsiString op_ImplicitToAnsiString([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            Elrevia.Delphi.AnsiString Result;
            // Only Data is filled in here; the struct gets all of its contents from the encoded
            // string.
            Result.Data = global::Elrevia.Delphi.Units.System.StrToAnsiStr(Elrevia.Vcl.VariantHelper.ToString(AValue));
            return Result;
        }

        /// <summary>
        /// Maps the Boolean reading of the variant to the 16-bit form: true becomes -1, which sets
        /// every bit (0xFFFF), and false becomes 0.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static Elrevia.Delphi.WordBool op_ImplicitToWordBool([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            // The Int16 cast comes before the WordBool cast, so the -1 or 0 is narrowed to 16 bits
            // first.
            Elrevia.Delphi.WordBool Result = (Elrevia.Delphi.WordBool)(System.Int16)(Elrevia.Vcl.VariantHelper.ToBoolean(AValue) ? -1 : 0);
            return Result;
        }

        /// <summary>
        /// Maps the Boolean reading to the 32-bit form: true becomes Int32 -1, which sets all 32
        /// bits, and false becomes 0.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [Elrevia.Delphi.TMethodAttribute(32u)]
        public static Elrevia.Delphi.LongBool op_ImplicitToLongBool([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            Elrevia.Delphi.LongBool Result = (Elrevia.Delphi.LongBool)(Elrevia.Vcl.VariantHelper.ToBoolean(AValue) ? -1 : 0);
            return Result;
        }

        /// <summary>
        /// The constructor sets no state of its own.
        /// </summary>
        public VariantHelper()
        {
            return;
        }

        /// <summary>
        /// Writes an indexed element of FInstance by passing the index array and value to
        /// set_Items. The array cannot be params here because the value parameter follows it, and
        /// C# requires params to be last.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(129u)]
        public void SetProperty([global::System.Runtime.InteropServices.In()] System.Int32[] AIndices, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            Elrevia.Vcl.VariantHelper.set_Items(FInstance, AIndices, AValue);
            return;
        }

        /// <summary>
        /// Reads an indexed element of FInstance through get_Items. Because the indices are params,
        /// callers can write GetProperty(1, 2), and a call with no arguments passes an empty array
        /// rather than null.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        [Elrevia.Delphi.TMethodAttribute(129u)]
        public global::System.Object GetProperty([global::System.Runtime.InteropServices.In()] params System.Int32[] AIndices)
        {
            global::System.Object Result = Elrevia.Vcl.VariantHelper.get_Items(FInstance, AIndices);
            return Result;
        }

        /// <summary>
        /// Converts a variant to ASystemType by way of text. An input that is already a string is
        /// reported as a failed cast from its VarType to the target type's VarType; any other input
        /// is first copied as a string and then from that string to ASystemType.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object UnaryOP_From_String([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue, [global::System.Runtime.InteropServices.In()] global::System.Type ASystemType)
        {
            global::System.Object Result;
            if (AValue is System.String)
            {
                // Both VarType calls supply type codes for the error report; if VarTypeCastError
                // returns instead of throwing, the string input yields Unassigned below.
                Elrevia.Vcl.VariantHelper.VarTypeCastError(Elrevia.Vcl.VariantHelper.VarType(AValue), Elrevia.Vcl.VariantHelper.VarType(ASystemType));
                Result = Elrevia.Vcl.VariantHelper.Unassigned();
            }
            else
            {
                // The non-string value is first turned into its string form with CopyAsSystemType,
                // passing false for its flag.
                Result = Elrevia.Vcl.VariantHelper.CopyAsSystemType(AValue, typeof(System.String), (global::System.Boolean)false);
                // The second copy reuses Result, so the final value is converted from the
                // intermediate string and not from the original input.
                Result = Elrevia.Vcl.VariantHelper.CopyAsSystemType(Result, ASystemType, (global::System.Boolean)false);
            }
            return Result;
        }

        /// <summary>
        /// Converts a variant to ASystemType by way of a Double, falling back to the text route in
        /// UnaryOP_From_String when the Double route fails or the input is already a Double.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object UnaryOP_From_Other([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue, [global::System.Runtime.InteropServices.In()] global::System.Type ASystemType)
        {
            global::System.Object Result;
            if (AValue is System.Double)
            {
                // A value that is already a Double skips the Double copy and goes straight to the
                // string route.
                Result = Elrevia.Vcl.VariantHelper.UnaryOP_From_String(AValue, ASystemType);
            }
            else
            {
                try
                {
                    // Two copies run in order: first to Double, then from that Double to
                    // ASystemType; an exception from either one moves control to the catch.
                    Result = Elrevia.Vcl.VariantHelper.CopyAsSystemType(AValue, typeof(System.Double), (global::System.Boolean)false);
                    Result = Elrevia.Vcl.VariantHelper.CopyAsSystemType(Result, ASystemType, (global::System.Boolean)false);
                }
                catch (System.Exception E1)
                {
                    // A non-CLS exception arrives wrapped in RuntimeWrappedException, and the
                    // wrapped object is stored instead so CurrentException holds what was actually
                    // raised.
                    global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                    global::Elrevia.Delphi.Units.System.CurrentException = E;
                    // The text route receives the original AValue, not the half-converted Result
                    // from the failed attempt.
                    Result = Elrevia.Vcl.VariantHelper.UnaryOP_From_String(AValue, ASystemType);
                    global::Elrevia.Delphi.Units.System.CurrentException = null;
                }

            }

            return Result;
        }

        /// <summary>
        /// Negates a variant as a Double, so even an integer input comes back as a Double: Int32 5
        /// yields Double -5.0. When that fails, the variant is read as a Boolean, turned into an
        /// integer with BooleanAsInteger and negated, and only if that also fails is the operation
        /// reported as unhandled.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Neg([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            global::System.Object Result;
            System.Double Neg;
            try
            {
                // Neg is assigned inside the condition so the same negated value is both tested by
                // IsFinite and returned; a value IsFinite rejects throws OverflowException and
                // goes to the Boolean fallback.
                Result = Elrevia.Vcl.VariantHelper.op_Implicit((IsFinite(Neg = -Elrevia.Vcl.VariantHelper.ToDouble(AValue)) ? Neg : throw new System.OverflowException()));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                try
                {
                    // The checked context covers only the negation; the Byte cast sits outside it
                    // and follows the project's default overflow context.
                    Result = Elrevia.Vcl.VariantHelper.op_Implicit((System.Byte)checked(-Elrevia.Vcl.VariantHelper.BooleanAsInteger(Elrevia.Vcl.VariantHelper.ToBoolean(AValue))));
                }
                catch (System.Exception E2)
                {
                    // This inner catch stores E2 itself without unwrapping a
                    // RuntimeWrappedException, unlike the outer catch.
                    global::Elrevia.Delphi.Units.System.CurrentException = E2;
                    System.Exception E3 = E2;
                    // The operation name passed here, "Negative", is what the unhandled-operation
                    // report carries along with the operand.
                    Elrevia.Vcl.VariantHelper.UnhandledOperationException(E3, @"Negative", AValue);
                    Result = Elrevia.Vcl.VariantHelper.Unassigned();
                    global::Elrevia.Delphi.Units.System.CurrentException = null;
                }

                // Runs after either the Boolean result or the Unassigned result has been set,
                // clearing the exception from the Double attempt.
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Negates a variant that may hold a 64-bit value. Inputs above Int64.MaxValue cannot be
        /// negated as Int64, so they are negated as a Double; every other input is negated as a
        /// checked Int64. Nothing is caught here, so failures go to the caller.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Neg_64([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object AValue)
        {
            global::System.Object Result;
            System.Double Neg;
            // The comparison uses the variant op_GreaterThan against a boxed Int64.MaxValue; for
            // example UInt64.MaxValue passes this test and comes back as a Double near -1.8e19.
            if (Elrevia.Vcl.VariantHelper.op_GreaterThan(AValue, Elrevia.Vcl.VariantHelper.op_Implicit(global::System.Int64.MaxValue)))
            {
                Result = Elrevia.Vcl.VariantHelper.op_Implicit((IsFinite(Neg = -Elrevia.Vcl.VariantHelper.ToDouble(AValue)) ? Neg : throw new System.OverflowException()));
            }
            else
            {
                // Checked negation keeps the result as Int64, so 7 gives -7; Int64.MinValue has no
                // positive counterpart and raises OverflowException, which is not caught in this
                // method.
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(checked(-Elrevia.Vcl.VariantHelper.ToInt64(AValue)));
            }

            return Result;
        }

        /// <summary>
        /// Concatenates both operands as text. It is the final tier of the add chain and is reached
        /// only from OP_Add_Double when one operand has VarType 8 or 22.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Add_String([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            try
            {
                // Each operand goes through ToString before concatenation, so a numeric operand
                // joins as its text form; String.Concat treats a null part as empty.
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(global::System.String.Concat(Elrevia.Vcl.VariantHelper.ToString(ALeft), Elrevia.Vcl.VariantHelper.ToString(ARight)));
            }
            catch (System.Exception E1)
            {
                // This catch stores E1 directly without unwrapping, because it ends the chain and
                // only reports the failure.
                global::Elrevia.Delphi.Units.System.CurrentException = E1;
                System.Exception E = E1;
                // "Add" names the operation in the report, and both original operands are passed
                // so the report can describe them.
                Elrevia.Vcl.VariantHelper.UnhandledOperationException(E, @"Add", ALeft, ARight);
                Result = Elrevia.Vcl.VariantHelper.Unassigned();
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Adds as Doubles. When that fails, the VarType codes of the operands decide between
        /// string concatenation and reporting the addition as unhandled, with the left operand
        /// checked before the right.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Add_Double([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            System.Double Sum;
            try
            {
                Result = Elrevia.Vcl.VariantHelper.op_Implicit((IsFinite(Sum = Elrevia.Vcl.VariantHelper.ToDouble(ALeft) + Elrevia.Vcl.VariantHelper.ToDouble(ARight)) ? Sum : throw new System.OverflowException()));
            }
            catch (System.Exception E1)
            {
                global::Elrevia.Delphi.Units.System.CurrentException = E1;
                System.Exception E = E1;
                // VarType is read only after the Double attempt fails, so numeric additions never
                // pay for the type lookup.
                global::System.Int32 LTypeLeft = Elrevia.Vcl.VariantHelper.VarType(ALeft);
                // Only the codes 8 and 22 on the left send the addition to string concatenation;
                // any other left code falls through to the right-hand check.
                if ((LTypeLeft == 8) || (LTypeLeft == 22))
                {
                    Result = Elrevia.Vcl.VariantHelper.OP_Add_String(ALeft, ARight);
                }
                else
                {
                    global::System.Int32 LTypeRight = Elrevia.Vcl.VariantHelper.VarType(ARight);
                    // The same two codes on the right also lead to concatenation, so the string
                    // route is taken when either side carries one of them.
                    if ((LTypeRight == 8) || (LTypeRight == 22))
                    {
                        Result = Elrevia.Vcl.VariantHelper.OP_Add_String(ALeft, ARight);
                    }
                    else
                    {
                        // With neither operand carrying code 8 or 22, the Double failure is
                        // reported and Unassigned becomes the result.
                        Elrevia.Vcl.VariantHelper.UnhandledOperationException(E, @"Add", ALeft, ARight);
                        Result = Elrevia.Vcl.VariantHelper.Unassigned();
                    }
                }

                // Cleared on every path through the catch, whichever branch produced Result.
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Adds as Decimals and falls back to OP_Add_Double on any exception. Decimal addition
        /// raises OverflowException past decimal.MaxValue, so decimal.MaxValue + 1 is retried in
        /// Double arithmetic.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Add_Decimal([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            try
            {
                // Decimal keeps exact base-ten digits, so 0.1 + 0.2 gives exactly 0.3 here, unlike
                // the Double tier.
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(Elrevia.Vcl.VariantHelper.ToDecimal(ALeft) + Elrevia.Vcl.VariantHelper.ToDecimal(ARight));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                // The Double tier receives the original operands, not any partial Decimal result.
                Result = Elrevia.Vcl.VariantHelper.OP_Add_Double(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Adds as a checked Int64 and widens to OP_Add_Decimal on overflow or any conversion
        /// failure. For example Int64.MaxValue + 1 overflows here and becomes the Decimal
        /// 9223372036854775808.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Add_Int64([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            try
            {
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(checked(Elrevia.Vcl.VariantHelper.ToInt64(ALeft) + Elrevia.Vcl.VariantHelper.ToInt64(ARight)));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                // When the Decimal tier itself fails and catches, it clears CurrentException to
                // null on the way out, so this tier's stored exception is not restored afterward.
                // The reset here is not in a finally block, so an exception thrown by the retry
                // leaves CurrentException set.
                Result = Elrevia.Vcl.VariantHelper.OP_Add_Decimal(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Adds as a checked UInt64 and widens to OP_Add_Decimal on failure. For example
        /// UInt64.MaxValue + 1 overflows and comes back as the Decimal 18446744073709551616.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Add_UInt64([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            try
            {
                // The checked context makes an unsigned overflow throw instead of wrapping around
                // to a small value.
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(checked(Elrevia.Vcl.VariantHelper.ToUInt64(ALeft) + Elrevia.Vcl.VariantHelper.ToUInt64(ARight)));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                Result = Elrevia.Vcl.VariantHelper.OP_Add_Decimal(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Entry point for signed addition: tries a checked Int32 sum first and widens to
        /// OP_Add_Int64 on any exception. For example Int32.MaxValue + 1 overflows here and returns
        /// the Int64 2147483648.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Add([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            try
            {
                // Both operands must convert with ToInt32; an exception from either conversion
                // also leads to the Int64 retry, not only an overflow of the sum.
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(checked(Elrevia.Vcl.VariantHelper.ToInt32(ALeft) + Elrevia.Vcl.VariantHelper.ToInt32(ARight)));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                // The exception from the narrower attempt is kept in CurrentException while the
                // wider attempt runs, and is cleared afterwards.
                Result = Elrevia.Vcl.VariantHelper.OP_Add_Int64(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Entry point for unsigned addition: tries a checked UInt32 sum and widens to
        /// OP_Add_UInt64, so the chain runs UInt32, UInt64, Decimal, Double, then string. For
        /// example 4294967295 + 1 gives the UInt64 4294967296.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Add_32([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            try
            {
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(checked(Elrevia.Vcl.VariantHelper.ToUInt32(ALeft) + Elrevia.Vcl.VariantHelper.ToUInt32(ARight)));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                Result = Elrevia.Vcl.VariantHelper.OP_Add_UInt64(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Subtracts as Doubles and is the last tier of both subtraction chains; unlike addition it
        /// has no string fallback, so a failure is always reported as unhandled and yields
        /// Unassigned.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Subtract_Double([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            System.Double Difference;
            try
            {
                // The difference is passed through IsFinite before boxing; a value IsFinite
                // rejects throws OverflowException into the catch below.
                Result = Elrevia.Vcl.VariantHelper.op_Implicit((IsFinite(Difference = Elrevia.Vcl.VariantHelper.ToDouble(ALeft) - Elrevia.Vcl.VariantHelper.ToDouble(ARight)) ? Difference : throw new System.OverflowException()));
            }
            catch (System.Exception E1)
            {
                global::Elrevia.Delphi.Units.System.CurrentException = E1;
                System.Exception E = E1;
                Elrevia.Vcl.VariantHelper.UnhandledOperationException(E, @"Subtract", ALeft, ARight);
                Result = Elrevia.Vcl.VariantHelper.Unassigned();
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Subtracts as Decimals and falls back to OP_Subtract_Double on any exception, such as the
        /// OverflowException from decimal.MinValue - 1.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Subtract_Decimal([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            try
            {
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(Elrevia.Vcl.VariantHelper.ToDecimal(ALeft) - Elrevia.Vcl.VariantHelper.ToDecimal(ARight));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                Result = Elrevia.Vcl.VariantHelper.OP_Subtract_Double(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Subtracts as a checked Int64 and widens to OP_Subtract_Decimal on failure;
        /// Int64.MinValue - 1 overflows here and becomes the Decimal -9223372036854775809.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Subtract_Int64([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            try
            {
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(checked(Elrevia.Vcl.VariantHelper.ToInt64(ALeft) - Elrevia.Vcl.VariantHelper.ToInt64(ARight)));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                Result = Elrevia.Vcl.VariantHelper.OP_Subtract_Decimal(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Subtracts as a checked UInt64. Any result below zero overflows and widens to
        /// OP_Subtract_Decimal, so 3 - 5 comes back as the Decimal -2.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Subtract_UInt64([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            try
            {
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(checked(Elrevia.Vcl.VariantHelper.ToUInt64(ALeft) - Elrevia.Vcl.VariantHelper.ToUInt64(ARight)));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                Result = Elrevia.Vcl.VariantHelper.OP_Subtract_Decimal(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Entry point for signed subtraction: a checked Int32 difference, widening to
        /// OP_Subtract_Int64 on any exception. For example Int32.MinValue - 1 returns the Int64
        /// -2147483649.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Subtract([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            try
            {
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(checked(Elrevia.Vcl.VariantHelper.ToInt32(ALeft) - Elrevia.Vcl.VariantHelper.ToInt32(ARight)));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                Result = Elrevia.Vcl.VariantHelper.OP_Subtract_Int64(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Entry point for unsigned subtraction. Tracing 1 - 2: the checked UInt32 difference
        /// overflows, OP_Subtract_UInt64 overflows as well, and OP_Subtract_Decimal returns -1 as a
        /// Decimal.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Subtract_32([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            try
            {
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(checked(Elrevia.Vcl.VariantHelper.ToUInt32(ALeft) - Elrevia.Vcl.VariantHelper.ToUInt32(ARight)));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                Result = Elrevia.Vcl.VariantHelper.OP_Subtract_UInt64(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Multiplies as Doubles and ends both multiplication chains; a failure is reported as an
        /// unhandled "Multiply" and yields Unassigned.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Multiply_Double([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            System.Double Product;
            try
            {
                // The product is tested with IsFinite before boxing, so a product IsFinite rejects
                // is treated like any other failure of this tier.
                Result = Elrevia.Vcl.VariantHelper.op_Implicit((IsFinite(Product = Elrevia.Vcl.VariantHelper.ToDouble(ALeft) * Elrevia.Vcl.VariantHelper.ToDouble(ARight)) ? Product : throw new System.OverflowException()));
            }
            catch (System.Exception E1)
            {
                global::Elrevia.Delphi.Units.System.CurrentException = E1;
                System.Exception E = E1;
                Elrevia.Vcl.VariantHelper.UnhandledOperationException(E, @"Multiply", ALeft, ARight);
                Result = Elrevia.Vcl.VariantHelper.Unassigned();
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Multiplies as Decimals and falls back to OP_Multiply_Double on any exception, such as an
        /// OverflowException from a product beyond decimal range.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Multiply_Decimal([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            try
            {
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(Elrevia.Vcl.VariantHelper.ToDecimal(ALeft) * Elrevia.Vcl.VariantHelper.ToDecimal(ARight));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                Result = Elrevia.Vcl.VariantHelper.OP_Multiply_Double(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Multiplies as a checked Int64 and widens to OP_Multiply_Decimal on failure; 4294967296 *
        /// 4294967296 overflows here and becomes the Decimal 18446744073709551616.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Multiply_Int64([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            try
            {
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(checked(Elrevia.Vcl.VariantHelper.ToInt64(ALeft) * Elrevia.Vcl.VariantHelper.ToInt64(ARight)));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                Result = Elrevia.Vcl.VariantHelper.OP_Multiply_Decimal(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Multiplies as a checked UInt64 and widens to OP_Multiply_Decimal on overflow or
        /// conversion failure.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Multiply_UInt64([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            try
            {
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(checked(Elrevia.Vcl.VariantHelper.ToUInt64(ALeft) * Elrevia.Vcl.VariantHelper.ToUInt64(ARight)));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                Result = Elrevia.Vcl.VariantHelper.OP_Multiply_Decimal(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Entry point for signed multiplication: checked Int32 first, widening to
        /// OP_Multiply_Int64. For example 65536 * 65536 overflows Int32 and returns the Int64
        /// 4294967296.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Multiply([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            try
            {
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(checked(Elrevia.Vcl.VariantHelper.ToInt32(ALeft) * Elrevia.Vcl.VariantHelper.ToInt32(ARight)));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                Result = Elrevia.Vcl.VariantHelper.OP_Multiply_Int64(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Entry point for unsigned multiplication: checked UInt32 first, then OP_Multiply_UInt64;
        /// 65536 * 65536 overflows UInt32 and returns the UInt64 4294967296.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Multiply_32([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            try
            {
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(checked(Elrevia.Vcl.VariantHelper.ToUInt32(ALeft) * Elrevia.Vcl.VariantHelper.ToUInt32(ARight)));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                Result = Elrevia.Vcl.VariantHelper.OP_Multiply_UInt64(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Divides as Doubles and is the last tier of both division chains. A zero divisor is
        /// checked explicitly before dividing, and any failure is reported as an unhandled "Divide"
        /// yielding Unassigned.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Divide_Double([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            System.Double Operand;
            System.Double Quotient;
            try
            {
                // The divisor is converted before the dividend so the zero check can run before
                // any division happens.
                Operand = Elrevia.Vcl.VariantHelper.ToDouble(ARight);
                if (Operand == 0.0)
                {
                    // If VarDivideByZeroError throws, the catch below receives that exception and
                    // reports it like any other failure of this tier.
                    Elrevia.Vcl.VariantHelper.VarDivideByZeroError();
                }

                // The quotient is tested with IsFinite, so a quotient it rejects, such as one that
                // overflows Double range, throws OverflowException into the catch.
                Result = Elrevia.Vcl.VariantHelper.op_Implicit((IsFinite(Quotient = Elrevia.Vcl.VariantHelper.ToDouble(ALeft) / Operand) ? Quotient : throw new System.OverflowException()));
            }
            catch (System.Exception E1)
            {
                global::Elrevia.Delphi.Units.System.CurrentException = E1;
                System.Exception E = E1;
                Elrevia.Vcl.VariantHelper.UnhandledOperationException(E, @"Divide", ALeft, ARight);
                Result = Elrevia.Vcl.VariantHelper.Unassigned();
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Divides as Decimals and falls back to OP_Divide_Double on any exception. Decimal
        /// division by zero raises DivideByZeroException, so a zero divisor always reaches the
        /// Double tier's explicit check.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Divide_Decimal([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            try
            {
                // The quotient is a Decimal even for whole operands: 1 / 4 gives 0.25m.
                Result = Elrevia.Vcl.VariantHelper.op_Implicit(Elrevia.Vcl.VariantHelper.ToDecimal(ALeft) / Elrevia.Vcl.VariantHelper.ToDecimal(ARight));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                Result = Elrevia.Vcl.VariantHelper.OP_Divide_Double(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Entry point for signed division. Both operands are read as Int64 and then divided as
        /// Doubles, so the result is always a Double when this step succeeds, never an integer.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Divide_Int([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            System.Double OperandLeft, OperandRight, Div;
            try
            {
                // Each operand and the quotient pass through IsFinite. Tracing 7 / 2: 7.0 / 2.0
                // gives the Double 3.5. Tracing 7 / 0: 7.0 / 0.0 is positive infinity in double
                // arithmetic; where IsFinite rejects it, the OverflowException leads to
                // OP_Divide_Decimal, where 7m / 0m throws and OP_Divide_Double reaches its zero
                // check.
                Result = Elrevia.Vcl.VariantHelper.op_Implicit((IsFinite(Div = (IsFinite(OperandLeft = (System.Double)Elrevia.Vcl.VariantHelper.ToInt64(ALeft)) ? OperandLeft : throw new System.OverflowException()) / (IsFinite(OperandRight = (System.Double)Elrevia.Vcl.VariantHelper.ToInt64(ARight)) ? OperandRight : throw new System.OverflowException())) ? Div : throw new System.OverflowException()));
            }
            catch (System.Exception E1)
            {
                // Unwraps a non-CLS exception so CurrentException holds the raised object and not
                // its wrapper.
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                Result = Elrevia.Vcl.VariantHelper.OP_Divide_Decimal(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Entry point for unsigned division. Despite its name it reads both operands through
        /// ToUInt64, divides them as Doubles and falls back to OP_Divide_Decimal, then
        /// OP_Divide_Double.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        static global::System.Object OP_Divide_UInt32([global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ALeft, [global::System.Runtime.InteropServices.In()] [Variant] global::System.Object ARight)
        {
            global::System.Object Result;
            System.Double OperandLeft, OperandRight, Div;
            try
            {
                // The same nested IsFinite checks as OP_Divide_Int apply, so 9 / 4 gives the
                // Double 2.25, and a zero divisor goes through the Decimal tier to the Double
                // tier's zero check.
                Result = Elrevia.Vcl.VariantHelper.op_Implicit((IsFinite(Div = (IsFinite(OperandLeft = (System.Double)Elrevia.Vcl.VariantHelper.ToUInt64(ALeft)) ? OperandLeft : throw new System.OverflowException()) / (IsFinite(OperandRight = (System.Double)Elrevia.Vcl.VariantHelper.ToUInt64(ARight)) ? OperandRight : throw new System.OverflowException())) ? Div : throw new System.OverflowException()));
            }
            catch (System.Exception E1)
            {
                global::System.Object E = E1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                global::Elrevia.Delphi.Units.System.CurrentException = E;
                Result = Elrevia.Vcl.VariantHelper.OP_Divide_Decimal(ALeft, ARight);
                global::Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

    }

}
