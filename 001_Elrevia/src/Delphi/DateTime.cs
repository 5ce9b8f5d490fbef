using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi.Units;
using SystemUnit = Elrevia.Delphi.Units.System;

namespace Elrevia.Delphi
{
	/// <summary>
	/// <para>The TDateTime was designed for compatibility with the delphi RTl TDateTime.</para>
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public partial struct TDateTime : IFormattable, IComparable, IConvertible
	{
		/// <summary>
		/// Holds the wrapped value; every operation below reads or replaces it, and no other state
		/// exists per instance.
		/// </summary>
		private DateTime FValue;
		/// <summary>
		/// Bounds match the 100..9999 year range that TryEncodeDateTime and DecodeDate enforce.
		/// </summary>
		private static readonly DateTime FMinValue;
		private static readonly DateTime FMaxValue;

		/// <summary>
		/// Initializes the TDateTime field.
		/// </summary>
		static TDateTime()
		{
			// Forces the System unit's static initialization first, so resource strings and error
			// helpers used by this type are ready before any member runs.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SystemUnit).TypeHandle);

			// Lowest value accepted by the encode routines: the first instant of year 100.
			FMinValue = new DateTime(100, 1, 1, 0, 0, 0, 0);
			// Highest value: the last millisecond of year 9999, which is also the end of the
			// DateTime range at millisecond precision.
			FMaxValue = new DateTime(9999, 12, 31, 23, 59, 59, 999);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TDateTime"/> record with the specified <see cref="AValue"/>.
		/// </summary>
		public TDateTime(double AValue)
		{
			// The double is an OLE Automation date: whole days since 30 Dec 1899 plus the time of
			// day as a fraction, so 1.5 gives 31 Dec 1899 12:00. Values outside the OA range throw
			// ArgumentException.
			FValue = DateTime.FromOADate(AValue);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TDateTime"/> record with the day count.
		/// </summary>
		public TDateTime(int ADays)
		{
			// A day count with no fraction, so the time is always midnight; 2 gives 1 Jan 1900
			// 00:00.
			FValue = DateTime.FromOADate(ADays);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TDateTime"/> record with the specified <see cref="AYear"/>, <see cref="AMonth"/>, <see cref="ADay"/>, <see cref="AHour"/>, <see cref="AMinute"/>, <see cref="ASecond"/>, <see cref="AMilliSecond"/>.
		/// </summary>
		public TDateTime(int AYear, int AMonth, int ADay, int AHour, int AMinute, int ASecond, int AMilliSecond)
		{
			FValue = new DateTime(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond);
		}

		/// <summary>
		/// <para>Returns a string representation of the DateTime in general format.</para>
		/// </summary>
		public override string ToString()
		{
			string result = FValue.ToString();
			return result;
		}

		/// <summary>
		/// Converts string to DateTime
		/// </summary>
		public static TDateTime Parse(string AValue)
		{
			TDateTime result;
			// Uses the current culture; strings it cannot read throw FormatException.
			result.FValue = DateTime.Parse(AValue);
			return result;
		}

		/// <summary>
		/// Converts string to DateTime with provider
		/// </summary>
		public static TDateTime Parse(string AValue, IFormatProvider AProvider)
		{
			TDateTime result;
			result.FValue = DateTime.Parse(AValue, AProvider);
			return result;
		}

		/// <summary>
		/// Converts string to DateTime with provider
		/// </summary>
		public static TDateTime Parse(string AValue, IFormatProvider AProvider, System.Globalization.DateTimeStyles AStyle)
		{
			TDateTime result;
			result.FValue = DateTime.Parse(AValue, AProvider, AStyle);
			return result;
		}

		/// <summary>
		/// <para>Returns an Integer that represents the year of ADate. Valid return values for year are 100 through 9999. </para>
		/// </summary>
		public int Year()
		{
			int result = FValue.Year;
			return result;
		}

		/// <summary>
		/// <para>Returns an Integer that represents the month of ADate. Valid return values for month are 1 through 12.</para>
		/// </summary>
		public int Month()
		{
			int result = FValue.Month;
			return result;
		}

		/// <summary>
		/// <para>Returns an integer that represents the day of ADate. Valid return values for day are 1 through 31.</para>
		/// </summary>
		public int Day()
		{
			int result = FValue.Day;
			return result;
		}

		/// <summary>
		/// <para>Returns an integer that represents the hour of ADate. Valid return values for hour are 0 through 23.</para>
		/// </summary>
		public int Hour()
		{
			int result = FValue.Hour;
			return result;
		}

		/// <summary>
		/// <para>Returns an integer that represents the minute of ADate. Valid return values for minute are 0 through 59.</para>
		/// </summary>
		public int Minute()
		{
			int result = FValue.Minute;
			return result;
		}

		/// <summary>
		/// <para>Returns an integer that represents the second of ADate.Valid return values for second are 0 through 59.</para>
		/// </summary>
		public int Second()
		{
			int result = FValue.Second;
			return result;
		}

		/// <summary>
		/// <para>Returns an integer that represents the millisecond of ADate. Valid return values for millisecond are 0 through 999. </para>
		/// </summary>
		public int MilliSecond()
		{
			int result = FValue.Millisecond;
			return result;
		}

		/// <summary>
		/// <para>Returns an integer that represents the day of the year of ADate. </para>
		/// </summary>
		public int DayOfYear()
		{
			int result = FValue.DayOfYear;
			return result;
		}

		/// <summary>
		/// <para>Returns the day of the week of ADate, from 1 (Sunday) through 7 (Saturday).</para>
		/// </summary>
		public int DayOfWeek()
		{
			int result = (int)FValue.DayOfWeek + 1;
			return result;
		}

		/// <summary>
		/// Returns the time information of the current instance.
		/// </summary>
		public TDateTime Time()
		{
			TDateTime result;
			UInt16 LHour, LMinute, LSecond, LMilli;

			// Decoding and re-encoding moves the time onto 30 Dec 1899, so the OA value of the
			// result is only the fraction; 18:00 gives 0.75.
			DecodeTime(this, out LHour, out LMinute, out LSecond, out LMilli);
			result = EncodeTime(LHour, LMinute, LSecond, LMilli);

			return result;
		}

		/// <summary>
		/// <para>Returns date information from the DateTime value specified in ADate. </para>
		/// </summary>
		public TDateTime Date()
		{
			TDateTime result;
			// Drops the time; the result is midnight of the same day.
			result.FValue = FValue.Date;
			return result;
		}

		/// <summary>
		/// <para>Determines whether the specified year, AYear, is a leap year. </para>
		/// </summary>
		public static bool IsLeapYear(UInt16 AYear)
		{
			bool result = System.DateTime.IsLeapYear(AYear);
			return result;
		}

		/// <summary>
		/// <para>Returns the number of days in one month for the year specified in Year. </para>
		/// </summary>
		public static UInt16 DaysInMonth(UInt16 AYear, UInt16 AMonth)
		{
			UInt16 result;
			int l = System.DateTime.DaysInMonth(AYear, AMonth);
			// Casting to uint also sends negative values over the limit, so one test covers both
			// ends of the UInt16 range. The same pattern is used below.
			if ((uint)l > UInt16.MaxValue) throw SystemUnit.CreateRangeError();
			result = (UInt16)l;
			return result;
		}

		/// <summary>
		/// <para>Returns the current date and time.</para>
		/// </summary>
		public static TDateTime Now()
		{
			TDateTime result;
			result.FValue = System.DateTime.Now;
			return result;
		}

		/// <summary>
		/// <para>Returns the current date.</para>
		/// </summary>
		public static TDateTime TheDate()
		{
			// Both parts come from a single Now() reading, so date and time cannot straddle
			// midnight.
			TDateTime result = Now().Date();
			return result;
		}

		/// <summary>
		/// <para>Returns the current time.</para>
		/// </summary>
		public static TDateTime TheTime()
		{
			TDateTime result = Now().Time();
			return result;
		}

		/// <summary>
		/// <para>Returns the year from the DateTime value specified in ADateTime. Valid return values are 100 through 9999. </para>
		/// </summary>
		public static UInt16 TheYear()
		{
			UInt16 result;
			int l = Now().Year();
			if ((uint)l > UInt16.MaxValue) throw SystemUnit.CreateRangeError();
			result = (UInt16)l;
			return result;
		}

		/// <summary>
		/// <para>Splits a value of type TDateTime into its component year, month, and</para>
		/// <para>day parts. One use of DecodeDate is to display a date in nonstandard form.</para>
		/// </summary>
		public static void DecodeDate(TDateTime AValue, out UInt16 AYear, out UInt16 AMonth, out UInt16 ADay)
		{
			UInt16 LDOW;
			// The leap-year flag returned by the five-argument overload is discarded here.
			DecodeDate(AValue, out AYear, out AMonth, out ADay, out LDOW);
		}

		/// <summary>
		/// <para>Splits a value of type TDateTime into its component year, month, and</para>
		/// <para>day parts. One use of <see cref="DecodeDate"/> is to display a date in nonstandard form.</para>
		/// </summary>
		public static bool DecodeDate(TDateTime AValue, out UInt16 AYear, out UInt16 AMonth, out UInt16 ADay, out UInt16 ADOW)
		{
			bool result;
			int l = AValue.Year();
			if ((uint)l > UInt16.MaxValue) throw SystemUnit.CreateRangeError();
			AYear = (UInt16)l;
			// DateTime years never exceed 9999, so only years below 100 take this branch; every
			// output is then zero and the result is false.
			if ((AYear < 100) || (AYear > 9999))
			{
				AYear = AMonth = ADay = ADOW = 0;
				result = false;
			}
			else
			{
				int n = AValue.Month();
				if ((uint)n > UInt16.MaxValue) throw SystemUnit.CreateRangeError();
				AMonth = (UInt16)n;

				int p = AValue.Day();
				if ((uint)p > UInt16.MaxValue) throw SystemUnit.CreateRangeError();
				ADay = (UInt16)p;

				// The weekday comes from this type's DayOfWeek member and is passed through
				// unchanged.
				int r = AValue.DayOfWeek();
				if ((uint)r > UInt16.MaxValue) throw SystemUnit.CreateRangeError();
				ADOW = (UInt16)r;


				// The return value is the leap-year flag of the decoded year, not a success flag;
				// false can also mean a valid non-leap year.
				result = IsLeapYear(AYear);
			}

			return result;
		}

		/// <summary>
		/// <para>Splits a value of type TDateTime into its component hour, minute, second, and </para>
		/// <para>millisecond parts. </para>
		/// </summary>
		public static void DecodeTime(TDateTime AValue, out UInt16 AHour, out UInt16 AMinute, out UInt16 ASecond, out UInt16 AMilliSecond)
		{
			{
				int n = AValue.Hour();
				if ((uint)n > UInt16.MaxValue) throw SystemUnit.CreateRangeError();
				AHour = (UInt16)n;
			}

			{
				int n = AValue.Minute();
				if ((uint)n > UInt16.MaxValue) throw SystemUnit.CreateRangeError();
				AMinute = (UInt16)n;
			}

			{
				int n = AValue.Second();
				if ((uint)n > UInt16.MaxValue) throw SystemUnit.CreateRangeError();
				ASecond = (UInt16)n;
			}

			{
				int n = AValue.MilliSecond();
				if ((uint)n > UInt16.MaxValue) throw SystemUnit.CreateRangeError();
				AMilliSecond = (UInt16)n;
			}
		}

		/// <summary>
		/// <para>Splits a value of type TDateTime into its component year, month, day, hour, minute,</para>
		/// <para>second, and millisecond parts.</para>
		/// </summary>
		public static void DecodeDateTime(
			TDateTime AValue,
			out UInt16 AYear, out UInt16 AMonth, out UInt16 ADay,
			out UInt16 AHour, out UInt16 AMinute, out UInt16 ASecond, out UInt16 AMilliSecond)
		{
			// Decodes the date and time parts separately from the same value, so they always
			// agree.
			DecodeDate(AValue, out AYear, out AMonth, out ADay);
			DecodeTime(AValue, out AHour, out AMinute, out ASecond, out AMilliSecond);
		}

		/// <summary>
		/// <para>Combines year, month, and day values in the parameters AYear, AMonth, ADay to create</para>
		/// <para>a TDateTime value, which it returns.</para>
		/// </summary>
		public static TDateTime EncodeDate(UInt16 AYear, UInt16 AMonth, UInt16 ADay)
		{
			TDateTime result;
			// If encoding fails, ConvertError is called with the SDateEncodeError resource text.
			if (!TryEncodeDate(AYear, AMonth, ADay, out result))
				SystemUnit.ConvertError(SystemUnit.LoadResString(typeof(SystemUnit), "Elrevia.Delphi.System:SDateEncodeError"));
			return result;
		}

		/// <summary>
		/// <para>Combines hour, minute, second and millisecond values in the parameters AHour,</para>
		/// <para>AMinute, ASecond, and AMilliSecond to create a TDateTime value, which it returns.</para>
		/// </summary>
		public static TDateTime EncodeTime(UInt16 AHour, UInt16 AMinute, UInt16 ASecond, UInt16 AMilliSecond)
		{
			TDateTime result;
			if (!TryEncodeTime(AHour, AMinute, ASecond, AMilliSecond, out result))
				SystemUnit.ConvertError(SystemUnit.LoadResString(typeof(SystemUnit), "Elrevia.Delphi.System:STimeEncodeError"));
			return result;
		}

		/// <summary>
		/// <para>Combines date and time values represented by Year, Month, Day and Hour, Minute,</para>
		/// <para>Second, and MilliSecond parameters to create a TDateTime value, which it returns.</para>
		/// </summary>
		public static TDateTime EncodeDateTime(
			UInt16 AYear, UInt16 AMonth, UInt16 ADay,
			UInt16 AHour, UInt16 AMinute, UInt16 ASecond, UInt16 AMilliSecond)
		{
			TDateTime result;
			if (!TryEncodeDateTime(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond, out result))
				SystemUnit.ConvertError(SystemUnit.LoadResString(typeof(SystemUnit), "Elrevia.Delphi.System:SDateTimeEncodeError"));
			return result;
		}

		/// <summary>
		/// <para>Like <see cref="EncodeDate"/>, combines year, month, and day values in the parameters AYear,</para>
		/// <para>AMonth, ADay to create a TDateTime value, but returns a Boolean value that is True if the</para>
		/// <para>ADate value is successfully created and False if not.</para>
		/// </summary>
		public static bool TryEncodeDate(UInt16 AYear, UInt16 AMonth, UInt16 ADay, out TDateTime ADate)
		{
			bool result = TryEncodeDateTime(AYear, AMonth, ADay, 0, 0, 0, 0, out ADate);
			return result;
		}

		/// <summary>
		/// <para>Like <see cref="EncodeTime"/>, combines hour, minute, second and millisecond values in the parameters</para>
		/// <para>AHour, AMinute, ASecond, and AMilliSecond to create a TDateTime value, but returns a </para>
		/// <para>Boolean value that is True if the ATime value is successfully created and False if not.</para>
		/// </summary>
		public static bool TryEncodeTime(UInt16 AHour, UInt16 AMinute, UInt16 ASecond, UInt16 AMilliSecond, out TDateTime ATime)
		{
			// 30 Dec 1899 is OA day 0, so the result carries only the time fraction; 06:00 gives
			// 0.25.
			bool result = TryEncodeDateTime(1899, 12, 30, AHour, AMinute, ASecond, AMilliSecond, out ATime);
			return result;
		}

		/// <summary>
		/// <para>Like <see cref="EncodeDateTime"/>, combines date and time values represented by Year, Month, Day and</para>
		/// <para>Hour, Minute, Second, and MilliSecond parameters to create a TDateTime value, but returns a </para>
		/// <para>Boolean value that is <see langword="true"/> if the AValue value is successfully created and  <see langword="false"/> if not.</para>
		/// </summary>
		public static bool TryEncodeDateTime(
			UInt16 AYear, UInt16 AMonth, UInt16 ADay,
			UInt16 AHour, UInt16 AMinute, UInt16 ASecond, UInt16 AMilliSecond,
			out TDateTime AValue)
		{
			// Sets the out value before validation, so it is the default value whenever false is
			// returned.
			AValue = default(TDateTime);
			// Month is checked before DaysInMonth, and || stops at the first failing test, so
			// DaysInMonth never sees a month outside 1..12, which it would reject with an
			// exception. Example: 2023-02-29 fails because DaysInMonth gives 28.
			bool result = !((AYear < 100) || (AYear > 9999) || (AMonth < 1) || (AMonth > 12) || (ADay < 1) || (ADay > DaysInMonth(AYear, AMonth)) || (AHour > 23) || (AMinute > 59) || (ASecond > 59) || (AMilliSecond > 999));
			if (result)
				AValue.FValue = new DateTime(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond);
			return result;
		}

		/// <summary>
		/// <para>Given a TDateTime value, replaces the year, month, and day values</para>
		/// <para>of that value with the year, month, and day values from ADate.</para>
		/// </summary>
		public TDateTime ReplaceDate(UInt16 AYear, UInt16 AMonth, UInt16 ADay)
		{
			TDateTime result;
			UInt16 LHour, LMinute, LSecond, LMilli;

			DecodeTime(this, out LHour, out LMinute, out LSecond, out LMilli);
			// Keeps this value's time and replaces only the date; an invalid date goes through
			// EncodeDateTime's conversion error.
			result = EncodeDateTime(AYear, AMonth, ADay, LHour, LMinute, LSecond, LMilli);

			return result;
		}

		/// <summary>
		/// <para>Given a TDateTime value, replaces the year, month, and day values</para>
		/// <para>of that value with the year, month, and day values from ADate.</para>
		/// </summary>
		public TDateTime ReplaceDate(TDateTime ADate)
		{
			TDateTime result;
			UInt16 LYear, LMonth, LDay;

			// Only ADate's year, month and day are used; its time is ignored.
			DecodeDate(ADate, out LYear, out LMonth, out LDay);
			result = ReplaceDate(LYear, LMonth, LDay);

			return result;
		}

		/// <summary>
		/// <para>Given a TDateTime value, replaces the hour, minute, second, and millisecond values</para>
		/// <para>of that value with the hour, minute, second, and millisecond values from ATime.</para>
		/// </summary>
		public TDateTime ReplaceTime(UInt16 AHour, UInt16 AMinute, UInt16 ASecond, UInt16 AMilliSecond)
		{
			TDateTime result;
			UInt16 LYear, LMonth, LDay;

			DecodeDate(this, out LYear, out LMonth, out LDay);
			// Keeps this value's date; an hour over 23 and similar values fail through
			// EncodeDateTime.
			result = EncodeDateTime(LYear, LMonth, LDay, AHour, AMinute, ASecond, AMilliSecond);

			return result;
		}

		/// <summary>
		/// <para>Given a TDateTime value, replaces the hour, minute, second, and millisecond values</para>
		/// <para>of that value with the hour, minute, second, and millisecond values from ATime.</para>
		/// </summary>
		public TDateTime ReplaceTime(TDateTime ATime)
		{
			TDateTime result;
			UInt16 LHour, LMinute, LSecond, LMilli;

			// Only ATime's time fields are used; its date is ignored.
			DecodeTime(ATime, out LHour, out LMinute, out LSecond, out LMilli);
			result = ReplaceTime(LHour, LMinute, LSecond, LMilli);

			return result;
		}

		/// <summary>
		/// Adds the specified number of months.
		/// </summary>
		public TDateTime AddMonth([DefaultParameterValue(1)]int AMonths)
		{
			TDateTime result;
			// AddMonths clamps the day to the length of the target month: 31 Jan plus one month
			// gives 28 or 29 Feb. Negative counts move backward.
			result.FValue = FValue.AddMonths(AMonths);
			return result;
		}

		/// <summary>
		/// <para>Returns the lowest valid Date value possible.</para>
		/// </summary>
		public static TDateTime MinValue()
		{
			TDateTime result;
			result.FValue = FMinValue;
			return result;
		}

		/// <summary>
		/// <para>Returns the greatest valid Date value possible.</para>
		/// </summary>
		public static TDateTime MaxValue()
		{
			TDateTime result;
			result.FValue = FMaxValue;
			return result;
		}

		/// <summary>
		/// <para>Converts an OLE Date/Time value to a TDateTime.</para>
		/// </summary>
		public static TDateTime FromOADate(double AValue)
		{
			TDateTime result;
			result.FValue = DateTime.FromOADate(AValue);
			return result;
		}

		/// <summary>
		/// <para>Converts the value of this instance to the equivalent OLE Automation date.</para>
		/// </summary>
		public double ToOADate()
		{
			double result = FValue.ToOADate();
			return result;
		}

		/// <summary>
		/// Convert eight bytes to TDateTime.
		/// </summary>
		public static TDateTime FromBytes(byte[] AValue)
		{
			// Reads the first eight bytes as a double in the machine's byte order, so ToBytes
			// output only round-trips on a platform with the same byte order. Arrays shorter than
			// eight bytes throw.
			TDateTime result = FromOADate(BitConverter.ToDouble(AValue, 0));
			return result;
		}

		/// <summary>
		/// Convert TDateTime to eight bytes.
		/// </summary>
		public static byte[] ToBytes(TDateTime AValue)
		{
			// Stores the OA double, so precision finer than what that double holds is lost on a
			// round trip.
			byte[] result = BitConverter.GetBytes(AValue.ToOADate());
			return result;
		}

		/// <summary>
		/// Convert value to TDateTime.
		/// </summary>
		public static TDateTime FromObject(Object AObject)
		{
			TDateTime result;
			// TDateTime is tested before DateTime; the order matters only for readability, since a
			// boxed value matches just one of these.
			if (AObject is TDateTime)
			{
				result.FValue = ((TDateTime)AObject).FValue;
			}
			else if (AObject is DateTime)
			{
				result = (TDateTime)(DateTime)AObject;
			}
			else if (AObject is Double)
			{
				result = FromOADate((Double)AObject);
			}
			else if (AObject is Boolean)
			{
				// Boolean maps the same way as in the OA convention: true is -1, which is 29 Dec
				// 1899, and false is 0, which is 30 Dec 1899.
				if (((Boolean)AObject) == true)
					result.FValue = (DateTime)FromOADate(-1);
				else
					result.FValue = (DateTime)FromOADate(0);
			}
			else
			{
				try
				{
					// Numeric conversion is tried first, so a numeric string such as "2.5" is read
					// as a day count rather than being parsed as a date.
					result = FromOADate(Convert.ToDouble(AObject));
				}
				catch (Exception LException)
				{
					// Publishes the numeric-conversion failure as the current exception while the
					// string parse runs, unwrapping non-Exception throws, and clears it once the
					// parse succeeds.
					SystemUnit.ExceptObject = LException is RuntimeWrappedException ? ((RuntimeWrappedException)LException).WrappedException : LException;
					result = Parse(Convert.ToString(AObject));
					SystemUnit.ExceptObject = null;
				}
			}
			return result;
		}

		/// <summary>
		/// SpecialName marks this as the operator method for the language's Trunc on this type.
		/// </summary>
		[SpecialName]
		public static Int64 op_Trunc(TDateTime AValue)
		{
			// Works on the OA day count, so the result is a whole number of days.
			Int64 result = SystemUnit.Trunc(AValue.ToOADate());
			return result;
		}

		[SpecialName]
		public static Int64 op_Round(TDateTime AValue)
		{
			// Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4. The checked cast
			// throws OverflowException when the result does not fit in Int64.
			Int64 result = checked((Int64)System.Math.Round(AValue.ToOADate()));
			return result;
		}

		/// <summary>
		/// Floating-point overflow and division by zero produce Infinity or NaN instead of
		/// throwing; this turns those into OverflowException. Example: dividing by 0.0.
		/// </summary>
		private static Double CheckFloat(Double AValue)
		{
			if (Double.IsInfinity(AValue) || Double.IsNaN(AValue))
				throw new OverflowException();
			return AValue;
		}

		public static Double operator -(TDateTime AValue)
		{ 
			Double result = checked(-AValue.ToOADate());
			return result;
		}

		public static Double operator +(TDateTime AValue)
		{
			Double result = AValue.ToOADate();
			return result;
		}

		public static Double operator +(TDateTime Left, TDateTime Right)
		{
			Double result = checked(Left.ToOADate() + Right.ToOADate());
			return result;
		}

		public static TDateTime operator +(TDateTime Left, Double Right)
		{
			TDateTime result;
			// TimeSpan.FromDays rounds to the nearest millisecond, so 0.25 adds exactly 6 hours. A
			// result outside the DateTime range throws ArgumentOutOfRangeException.
			result.FValue = Left.FValue + System.TimeSpan.FromDays(Right);
			return result;
		}

		public static TDateTime operator +(TDateTime Left, System.TimeSpan Right)
		{
			TDateTime result;
			result.FValue = Left.FValue + Right;
			return result;
		}

		public static Double operator -(TDateTime Left, TDateTime Right)
		{
			// The difference is taken in OA days: 2 Jan 12:00 minus 1 Jan 00:00 gives 1.5. Before
			// 30 Dec 1899 the OA fraction is stored with a positive sign, so differences across
			// that date are not elapsed days.
			Double result = checked(Left.ToOADate() - Right.ToOADate());
			return result;
		}

		public static TDateTime operator -(TDateTime Left, Double Right)
		{
			TDateTime result;
			// Subtracts a day count; the same rounding and range rules apply as for addition.
			result.FValue = Left.FValue - System.TimeSpan.FromDays(Right);
			return result;
		}

		public static TDateTime operator -(TDateTime Left, System.TimeSpan Right)
		{
			TDateTime result;
			result.FValue = Left.FValue - Right;
			return result;
		}

		public static Double operator *(TDateTime Left, TDateTime Right)
		{
			Double result = checked(Left.ToOADate() * Right.ToOADate());
			return result;
		}

		public static Double operator *(TDateTime Left, Double Right)
		{
			Double result = CheckFloat(Left.ToOADate() * Right);
			return result;
		}

		public static Double operator /(TDateTime Left, TDateTime Right)
		{
			Double result = CheckFloat(Left.ToOADate() / Right.ToOADate());
			return result;
		}

		public static Double operator /(TDateTime Left, Double Right)
		{
			Double result = CheckFloat(Left.ToOADate() / Right);
			return result;
		}

		public static Boolean operator ==(TDateTime Left, TDateTime Right)
		{
			// Compares the ticks of the wrapped DateTime; DateTimeKind is not taken into account.
			Boolean result = Left.FValue == Right.FValue;
			return result;
		}

		public static Boolean operator !=(TDateTime Left, TDateTime Right)
		{
			Boolean result = Left.FValue != Right.FValue;
			return result;
		}

		public static Boolean operator <(TDateTime Left, TDateTime Right)
		{
			Boolean result = Left.FValue < Right.FValue;
			return result;
		}

		public static Boolean operator <=(TDateTime Left, TDateTime Right)
		{
			Boolean result = Left.FValue <= Right.FValue;
			return result;
		}

		public static Boolean operator >(TDateTime Left, TDateTime Right)
		{
			Boolean result = Left.FValue > Right.FValue;
			return result;
		}

		public static Boolean operator >=(TDateTime Left, TDateTime Right)
		{
			Boolean result = Left.FValue >= Right.FValue;
			return result;
		}

		public static implicit operator TDateTime(Int32 AValue)
		{
			// An integer is a day count, so the result is midnight of that OA day.
			TDateTime result = FromOADate(AValue);
			return result;
		}

		public static implicit operator TDateTime(Int64 AValue)
		{
			TDateTime result;
			result = FromOADate(checked((Double)AValue));
			return result;
		}

		public static implicit operator TDateTime(Double AValue)
		{
			TDateTime result = FromOADate(AValue);
			return result;
		}

		public static implicit operator Double(TDateTime AValue)
		{
			Double result = AValue.ToOADate();
			return result;
		}

		/// <summary>
		/// Keeps the DateTime unchanged, including its Kind and sub-millisecond ticks; only
		/// conversions that go through OA doubles lose those.
		/// </summary>
		public static implicit operator TDateTime(DateTime aValue)
		{
			TDateTime result;
			result.FValue = aValue;
			return result;
		}

		public static implicit operator DateTime(TDateTime AValue)
		{
			DateTime result = AValue.FValue;
			return result;
		}

		public string ToString(string AFormat, IFormatProvider AProvider)
		{
			string result = FValue.ToString(AFormat, AProvider);
			return result;
		}

		/// <summary>
		/// <para>Compares this instance to a specified object and returns an indication of their relative values.</para>
		/// </summary>
		public int CompareTo(Object AValue)
		{
			int result;
			if (AValue is TDateTime)
			{
				result = FValue.CompareTo(((TDateTime)AValue).FValue);
			}
			else if (AValue is DateTime)
			{
				// The boxed DateTime goes to DateTime.CompareTo(object), which accepts it
				// directly.
				result = FValue.CompareTo(AValue);
			}
			else
			{
				try
				{
					try
					{
						// Convert.ToDateTime handles strings and other convertibles; null becomes
						// DateTime.MinValue, so null sorts below every valid value.
						result = FValue.CompareTo(Convert.ToDateTime(AValue));
					}
					catch (Exception LException)
					{
						SystemUnit.ExceptObject = LException is RuntimeWrappedException ? ((RuntimeWrappedException)LException).WrappedException : LException;
						// The second fallback reads the value as an OA day count, with the first
						// failure exposed as the current exception meanwhile.
						result = FValue.CompareTo(DateTime.FromOADate(Convert.ToDouble(AValue)));
						SystemUnit.ExceptObject = null;
					}
				}
				catch (Exception LException)
				{
					SystemUnit.ExceptObject = LException is RuntimeWrappedException ? ((RuntimeWrappedException)LException).WrappedException : LException;
					// When both conversions fail, the failure is reported through ConvertError
					// with the SObjectToDateError text.
					SystemUnit.ConvertError(SystemUnit.LoadResString(typeof(SystemUnit), "Elrevia.Delphi.System:SObjectToDateError"));
					result = 0;
					SystemUnit.ExceptObject = null;
				}
			}
			return result;
		}

		/// <summary>
		/// <para>Returns the <see cref="TypeCode"/> of this value.</para>
		/// </summary>
		public TypeCode GetTypeCode()
		{
			// Object rather than DateTime, so generic Convert code routes conversions through the
			// IConvertible members below.
			TypeCode result = TypeCode.Object;
			return result;
		}

		/// <summary>
		/// <para>Converts the value of the current <see cref="TDateTime"/> object to an <see cref="Int16"/>.</para>
		/// </summary>
		public Int16 ToInt16(IFormatProvider AProvider)
		{
			Int16 result;
			// Integer conversions use the whole OA day count and throw a range error when it does
			// not fit the target type. Example: ToByte fails for any date after OA day 255.
			Int64 n = SystemUnit.Trunc(this.ToOADate());
			if ((n < Int16.MinValue) || (n > Int16.MaxValue)) throw SystemUnit.CreateRangeError();
			result = (Int16)n;
			return result;
		}

		public Int32 ToInt32(IFormatProvider AProvider)
		{
			Int32 result;
			Int64 n = SystemUnit.Trunc(this.ToOADate());
			if ((n < Int32.MinValue) || (n > Int32.MaxValue)) throw SystemUnit.CreateRangeError();
			result = (Int32)n;
			return result;
		}
		
		public Single ToSingle(IFormatProvider AProvider)
		{
			Single result = checked((Single)ToOADate());
			return result;
		}

		public Double ToDouble(IFormatProvider AProvider)
		{
			Double result = ToOADate();
			return result;
		}

		public DateTime ToDateTime(IFormatProvider AProvider)
		{
			DateTime result = (DateTime)this;
			return result;
		}

		public Boolean ToBoolean(IFormatProvider AProvider)
		{
			// False only at OA 0, which is 30 Dec 1899 00:00.
			bool result = (ToOADate() != 0) ? true : false;
			return result;
		}

		public Decimal ToDecimal(IFormatProvider AProvider)
		{
			Decimal result = Convert.ToDecimal(ToOADate());
			return result;
		}

		public SByte ToSByte(IFormatProvider AProvider)
		{
			SByte result;
			Int64 n = SystemUnit.Trunc(this.ToOADate());
			if ((n < SByte.MinValue) || (n > SByte.MaxValue)) throw SystemUnit.CreateRangeError();
			result = (SByte)n;
			return result;
		}

		public Byte ToByte(IFormatProvider AProvider)
		{
			Byte result;
			Int64 n = SystemUnit.Trunc(this.ToOADate());
			if ((n < Byte.MinValue) || (n > Byte.MaxValue)) throw SystemUnit.CreateRangeError();
			result = (Byte)n;
			return result;
		}

		public UInt16 ToUInt16(IFormatProvider AProvider)
		{
			UInt16 result;
			Int64 n = SystemUnit.Trunc(this.ToOADate());
			if ((n < UInt16.MinValue) || (n > UInt16.MaxValue)) throw SystemUnit.CreateRangeError();
			result = (UInt16)n;
			return result;
		}

		public UInt32 ToUInt32(IFormatProvider AProvider)
		{
			UInt32 result;
			Int64 n = SystemUnit.Trunc(this.ToOADate());
			if ((n < UInt32.MinValue) || (n > UInt32.MaxValue)) throw SystemUnit.CreateRangeError();
			result = (UInt32)n;
			return result;
		}

		public Int64 ToInt64(IFormatProvider AProvider)
		{
			Int64 result = SystemUnit.Trunc(this.ToOADate());
			return result;
		}

		public UInt64 ToUInt64(IFormatProvider AProvider)
		{
			// Convert.ToUInt64 rounds the double to the nearest integer and throws
			// OverflowException for negative counts, unlike the truncating conversions above.
			UInt64 result = Convert.ToUInt64(ToOADate());
			return result;
		}

		public String ToString(IFormatProvider AProvider)
		{
			String result = FValue.ToString(AProvider);
			return result;
		}

		public Char ToChar(IFormatProvider AProvider)
		{
			// Returns the first character of the culture-formatted text.
			Char result = ToString(AProvider)[unchecked(1 - 1)];
			return result;
		}

		public Object ToType(Type AType, IFormatProvider AProvider)
		{
			Object result;
			if (Object.Equals(AType, typeof(TDateTime)))
			{
				result = this;
			}
			else
			{
				TypeCode LTypeCode = Type.GetTypeCode(AType);
				// Type.GetTypeCode returns Empty for a null type, which yields OA day 0 here.
				if (LTypeCode == TypeCode.Empty)
				{
					result = FromOADate(0);
				}
				else
				{
					// Every other target type is handled by DateTime's own IConvertible
					// implementation.
					result = ((IConvertible)FValue).ToType(AType, AProvider);
				}
			}
			return result;
		}

	}

	/// <summary>
	/// Conversion failure exception of the System unit.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class EConvertError : Exception
	{
		static EConvertError()
		{
			// Ensures the System unit is initialized before the exception is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SystemUnit).TypeHandle);
		}

		public EConvertError()
			: base()
		{
		}

		public EConvertError(System.String message)
			: base(message)
		{
		}

		public EConvertError(System.String message, System.Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Class reference for EConvertError, allowing instances to be created through the
		/// metaclass.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class Meta : global::Elrevia.Delphi.ClassReference
		{
			public static global::Elrevia.Delphi.EConvertError.Meta Instance;

			public Meta()
				: base()
			{
				// Records which type this metaclass creates.
				FInstanceTypeHandle = typeof(global::Elrevia.Delphi.EConvertError).TypeHandle;
			}

			static Meta()
			{
				// Shared instance is built first, then EConvertError's own static constructor is
				// forced to run.
				Instance = new global::Elrevia.Delphi.EConvertError.Meta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.EConvertError).TypeHandle);
			}

			public virtual System.Object Create()
			{
				System.Object result = new global::Elrevia.Delphi.EConvertError();
				return result;
			}

			public virtual System.Object Create(System.String message)
			{
				System.Object result = new global::Elrevia.Delphi.EConvertError(message);
				return result;
			}

			public virtual System.Object Create(System.String message, System.Exception innerException)
			{
				System.Object result = new global::Elrevia.Delphi.EConvertError(message, innerException);
				return result;
			}
		}
	}

	/// <summary>
	/// Alias for TDateTime; date-only use is not enforced by the type.
	/// </summary>
	[TAlias(typeof(TDateTime))]
	public class TDate : TUniqueTypeModifier
	{
		/// <summary>
		/// Gets the type of the actual implementation.
		/// </summary>
		public static System.Type GetImplType()
		{
			System.Type result = typeof(TDateTime);
			return result;
		}
	}

	/// <summary>
	/// Alias for TDateTime; time-only use is not enforced by the type.
	/// </summary>
	[TAlias(typeof(TDateTime))]
	public class TTime : TUniqueTypeModifier
	{
		/// <summary>
		/// Gets the type of the actual implementation.
		/// </summary>
		public static System.Type GetImplType()
		{
			System.Type result = typeof(TDateTime);
			return result;
		}
	}
}
