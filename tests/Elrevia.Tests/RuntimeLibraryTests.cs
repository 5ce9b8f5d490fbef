/*
 * Checks the runtime library's value types and helpers directly, without any windows. The areas
 * are date encoding and arithmetic, method pointers, class references, byte-packed sets, one-based
 * string helpers, single-byte strings, fixed-point currency, text reading and writing, and pending
 * I/O errors. Base and Derived give the class reference helpers a known two-level hierarchy. The
 * I/O tests share one pending error code: SetInOutRes sets it, and IOResult raises its exception
 * and clears it.
 */
using System;
using System.IO;
using Elrevia.Delphi;
using Xunit;
using SystemUnit = Elrevia.Delphi.Units.System;

namespace Elrevia.Tests
{
    public class RuntimeLibraryTests
    {
        /// <summary>
        /// Derived adds nothing to Base, so its parent class is exactly Base.
        /// </summary>
        public class Base { public int Twice(int A) { return 2 * A; } }
        public class Derived : Base { }

        [Fact]
        public void DateEncodeDecodeFollowsCalendarRules()
        {
            // 2024 is a leap year, so 29 February encodes; the same date in 2023 is rejected
            // below.
            TDateTime d = TDateTime.EncodeDateTime(2024, 2, 29, 18, 30, 15, 250);
            ushort y, m, day, dow, h, mi, s, ms;
            Assert.True(TDateTime.DecodeDate(d, out y, out m, out day, out dow)); // leap year
            // The day of week counts Sunday as 1, which makes Thursday 5.
            Assert.Equal(new ushort[] { 2024, 2, 29, 5 }, new[] { y, m, day, dow }); // Thursday = 5
            TDateTime.DecodeTime(d, out h, out mi, out s, out ms);
            Assert.Equal(new ushort[] { 18, 30, 15, 250 }, new[] { h, mi, s, ms });
            TDateTime bad;
            Assert.False(TDateTime.TryEncodeDate(2023, 2, 29, out bad));
            // A year of 99 is out of range rather than read as a two-digit year.
            Assert.False(TDateTime.TryEncodeDate(99, 1, 1, out bad));
            // Hour 24 is outside the valid range of 0 to 23.
            Assert.False(TDateTime.TryEncodeTime(24, 0, 0, 0, out bad));
            // A time is a fraction of a day, so 6:00 is 6 / 24 = 0.25 and 18:00 is 0.75.
            Assert.Equal(0.25, TDateTime.EncodeTime(6, 0, 0, 0).ToOADate());
            Assert.Equal(0.75, TDateTime.EncodeDateTime(2000, 1, 1, 18, 0, 0, 0).Time().ToOADate());
        }

        [Fact]
        public void DateArithmeticWorksInDays()
        {
            TDateTime jan31 = TDateTime.EncodeDate(2023, 1, 31);
            // Adding 0.25 of a day to midnight gives 6 o'clock.
            Assert.Equal(6, (jan31 + 0.25).Hour());
            // From 31 January 00:00 to 1 February 12:00 is one and a half days, so the subtraction
            // gives 1.5.
            Assert.Equal(1.5, TDateTime.EncodeDateTime(2023, 2, 1, 12, 0, 0, 0) - jan31);
            // AddMonth clamps to the last day of the shorter month, so 31 January 2023 plus one
            // month is 28 February.
            Assert.Equal(28, jan31.AddMonth(1).Day());
            Assert.True(jan31 < jan31 + 0.001);
            // Day 0 is 30 December 1899, so 1.5 is noon on 31 December 1899.
            Assert.Equal(new[] { 1899, 12, 31, 12 }, new[] { ((TDateTime)1.5).Year(), ((TDateTime)1.5).Month(), ((TDateTime)1.5).Day(), ((TDateTime)1.5).Hour() });
        }

        [Fact]
        public void MethodPointerComparesBindsAndInvokes()
        {
            Base obj = new Base();
            // A delegate converts implicitly to a method pointer with the same target and method.
            TMethod fromDelegate = (Func<int, int>)obj.Twice;
            TMethod byName = new TMethod(obj, "Twice");
            // Equality needs both the same object and the same method, so the same method on
            // another Base instance differs.
            Assert.True(fromDelegate == byName);
            Assert.True(fromDelegate != new TMethod(new Base(), "Twice"));
            // Invoke passes its arguments to the bound method, so Twice(7) gives 14.
            Assert.Equal(14, byName.Invoke(7));
            Assert.False(TMethod.Empty().CanInvoke());
            Assert.True(TMethod.Empty().IsEmpty());
        }

        [Fact]
        public void ClassReferencesAnswerForTheirClass()
        {
            // ClassType answers with the runtime class of the object, Derived.
            ClassReference cls = TObjectHelper.ClassType(new Derived());
            Assert.Equal(typeof(Derived), cls.InstanceType());
            Assert.Equal("Derived", TObjectHelper.ClassName(cls));
            Assert.Equal(typeof(Base), TObjectHelper.ClassParent(cls).InstanceType());
            Assert.True(TObjectHelper.InheritsFrom(cls, TObjectHelper.ClassParent(cls)));
            Assert.False(TObjectHelper.InheritsFrom(TObjectHelper.ClassParent(cls), cls));
            // object is the root class, so ClassParent returns null for it.
            Assert.Null(TObjectHelper.ClassParent(SystemUnit.ClassTypeInfo(typeof(object).TypeHandle)));
        }

        [Fact]
        public void SetHelpersPackBitsPerByte()
        {
            // Element n is bit n mod 8 of byte n / 8. Setting 10 to 13 in a 4 byte set sets bits 2
            // to 5 of byte 1, which is 0x3C.
            byte[] set = SystemUnit.SetRange(10, 13, 4);
            Assert.Equal(new byte[] { 0, 0x3C, 0, 0 }, set);
            Assert.True(SystemUnit.SetIn(set, 13, 4));
            Assert.False(SystemUnit.SetIn(set, 14, 4));
            // Element 31 is bit 7 of byte 3, giving 0x80. Element 32 would need a fifth byte.
            SystemUnit.SetInclOP(ref set, 31, 4);
            SystemUnit.SetInclOP(ref set, 32, 4); // out of range, ignored
            Assert.Equal(new byte[] { 0, 0x3C, 0, 0x80 }, set);
            // With these arguments the two low bytes 0x01 and 0x02 are kept and the third byte is
            // dropped.
            Assert.Equal(0x0201UL, SystemUnit.SetExtract(0x030201UL, 2, 0, 2, 0));
        }

        [Fact]
        public void StringHelpersAreOneBasedAndClamp()
        {
            // Copy is one-based, so index 2 with count 3 gives "ell". An index below 1 starts at
            // the first character, and an index past the end gives an empty string.
            Assert.Equal("ell", SystemUnit.DynStringSetCopy("Hello", 2, 3));
            Assert.Equal("He", SystemUnit.DynStringSetCopy("Hello", 0, 2));
            Assert.Equal("", SystemUnit.DynStringSetCopy("Hello", 6, 1));
            string s = "Hello";
            // Removing from index 4 with a count past the end leaves "Hel". Inserting at 99 clamps
            // to the end, so "&" is appended.
            SystemUnit.DynStringSetRemoveHelper(ref s, 4, 10);
            SystemUnit.StrInsertHelper("&", ref s, 99);
            Assert.Equal("Hel&", s);
            int code = 0;
            // A "$" prefix reads hex, and $FFFFFFFF wraps to -1 in 32 bits. Code 0 means the whole
            // string was used.
            Assert.Equal(-1, SystemUnit.ValInt32("$FFFFFFFF", ref code));
            Assert.Equal(0, code);
            // Leading spaces are skipped and reading stops at "a". Code then holds that
            // character's one-based position, 4.
            Assert.Equal(12, SystemUnit.ValInt32(" 12a", ref code));
            Assert.Equal(4, code);
            // 4294967296 is one past the 32-bit range, so code points at position 10, its last
            // digit.
            SystemUnit.ValUInt32("4294967296", ref code);
            Assert.Equal(10, code);
        }

        [Fact]
        public void AnsiStringIndexesFromOneAndComparesBytes()
        {
            AnsiString a = "abc";
            AnsiString shared = a;
            // One-based: index 2 is the second byte.
            a[2] = (AnsiChar)(byte)'X';
            Assert.Equal("aXc", (string)a);
            Assert.Equal("abc", (string)shared); // the write copied the bytes
            Assert.Equal((AnsiChar)(byte)'c', a[3]);
            // Comparison is byte by byte, and a prefix sorts before the longer string.
            Assert.True((AnsiString)"ab" < (AnsiString)"abc");
            Assert.Equal("abcd", ((AnsiString)"ab" + (AnsiString)"cd").ToString());
            Assert.Equal(4, ((AnsiString)"abcd").Length());
        }

        [Fact]
        public void CurrencyKeepsFourDecimalsAndRoundsHalfToEven()
        {
            // The value is kept to four decimals, so 1.23456 rounds up to 1.2346.
            Currency c = 1.23456;
            Assert.Equal(1.2346m, (decimal)c);
            Assert.Equal(7.5, (double)((Currency)2.5 * (Currency)3));
            // The remainder keeps the fraction: 5.5 - 2 * 2 = 1.5.
            Assert.Equal(1.5, (Currency)5.5 % (Currency)2);
            // Round sends the tie 2.5 to the even value 2, while Trunc drops the fraction toward
            // zero, giving -2.
            Assert.Equal(2L, Currency.op_Round((Currency)2.5));
            Assert.Equal(-2L, Currency.op_Trunc((Currency)(-2.5)));
        }

        [Fact]
        public void TextReadsTokensAndPadsWrites()
        {
            // The reader holds two lines, and fmInput marks the Text as open for reading.
            Text t = new Text { Mode = SystemUnit.fmInput, Reader = new StringReader("  42\r\n-7 $0F x") };
            Assert.Equal(42, t.ReadInteger());
            Assert.Equal(-7L, t.ReadInt64());
            Assert.Equal(15UL, t.ReadUInt64()); // a leading hex zero is a digit
            // A space and "x" remain after the hex number, so the line has not ended yet.
            Assert.False(t.SeekEoln());
            Assert.Equal('x', t.ReadWideChar());
            Assert.True(t.SeekEoln()); // the end of the stream ends the line
            StringWriter w = new StringWriter();
            Text o = new Text { Mode = SystemUnit.fmOutput, Writer = w };
            // Each write pads on the left to its width. 5 in width 3 gives "  5" and "z" in width
            // 2 gives " z". "long" is longer than 2, so it is written whole.
            o.WriteInteger(5, 3).WriteWideChar('z', 2).WriteWideString("long", 2);
            Assert.Equal("  5 zlong", w.ToString());
            Assert.Equal((char)26, o.ReadWideChar()); // wrong mode reads as end of file
            // A read in the wrong mode gives 0 and leaves an error pending, which IOResult raises
            // as EFileNotOpenForInput.
            Assert.Equal(0, o.ReadInteger());
            Assert.Throws<EFileNotOpenForInput>(() => SystemUnit.IOResult());
        }

        [Fact]
        public void PendingIOErrorRaisesItsOwnExceptionOnce()
        {
            // Code 2 maps to EFileNotFound and code 100 to EEndOfFile.
            SystemUnit.SetInOutRes(2);
            Assert.Throws<EFileNotFound>(() => SystemUnit.IOResult());
            SystemUnit.IOResult(); // cleared: nothing is raised twice
            SystemUnit.SetInOutRes(100);
            Assert.Throws<EEndOfFile>(() => SystemUnit.IOResult());
        }
    }
}
