/*
 * Provides string helpers that use Delphi-style 1-based positions, and a soundex encoder for
 * matching words by sound. Soundex builds a code from the upper-cased first character followed by
 * digits that SoundexCode looks up in CSoundexTable. SoundexSimilar compares two such codes, and
 * SoundexProc fixes the length so it fits the TCompareTextProc delegates. The static constructor
 * readies System and SysUtils first, because the helpers call into both.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Units
{
    public sealed class StrUtils
    {
        /// <summary>
        /// Both delegates start out pointing at SoundexProc, and they are public and writable, so
        /// callers can swap in another comparison.
        /// </summary>
        public static TCompareTextProc ResemblesProc = new TCompareTextProc(SoundexProc);
        public static TCompareTextProc AnsiResemblesProc = new TCompareTextProc(SoundexProc);
        /// <remarks>
        /// A soundex lookup table that translates an ASCII value to the number of the
        /// bucket it falls into.
        /// </remarks>
        internal static readonly sbyte[] CSoundexTable = new sbyte[] {(sbyte)0, (sbyte)1, (sbyte)2, (sbyte)3, (sbyte)0, (sbyte)1, (sbyte)2, (sbyte)-1, (sbyte)0, (sbyte)2, (sbyte)2, (sbyte)4, (sbyte)5, (sbyte)5, (sbyte)0, (sbyte)1, (sbyte)2, (sbyte)6, (sbyte)2, (sbyte)3, (sbyte)0, (sbyte)1, (sbyte)-1, (sbyte)2, (sbyte)0, (sbyte)2, (sbyte)0, (sbyte)0, (sbyte)0, (sbyte)0, (sbyte)0, (sbyte)0, (sbyte)0, (sbyte)1, (sbyte)2, (sbyte)3, (sbyte)0, (sbyte)1, (sbyte)2, (sbyte)-1, (sbyte)0, (sbyte)2, (sbyte)2, (sbyte)4, (sbyte)5, (sbyte)5, (sbyte)0, (sbyte)1, (sbyte)2, (sbyte)6, (sbyte)2, (sbyte)3, (sbyte)0, (sbyte)1, (sbyte)-1, (sbyte)2, (sbyte)0, (sbyte)2};


        static StrUtils() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            InitializeUnit();
        }

        /// <summary>
        /// Tries an exact prefix match first and only retries with both strings upper-cased through
        /// SysUtils.UpperCase when that fails, so a case-sensitive hit skips the conversion.
        /// </summary>
        public static bool StartsText([In()] String ASubText, [In()] String AText) {
            bool Result = StartsStr(ASubText, AText);
            if (!Result) {
                Result = StartsStr(SysUtils.UpperCase(ASubText), SysUtils.UpperCase(AText));
            }
            return Result;
        }


        public static bool StartsStr([In()] String ASubText, [In()] String AText) {
            // AText is dereferenced only when DynStringCmp reports that it differs from null, so
            // that value yields false without calling StartsWith.
            bool Result = Elrevia.Delphi.Units.System.DynStringCmp(AText, null) != 0 && AText.StartsWith(ASubText);
            return Result;
        }


        public static bool EndsStr([In()] String ASubText, [In()] String AText) {
            bool Result = Elrevia.Delphi.Units.System.DynStringCmp(AText, null) != 0 && AText.EndsWith(ASubText);
            return Result;
        }


        public static String DupeString([In()] String AText, int ACount) {
            // The capacity is set to the final length up front. For example, "ab" with ACount 3
            // reserves 6 and yields "ababab". A zero or negative count gives an empty string.
            System.Text.StringBuilder Tmp = new System.Text.StringBuilder(ACount > 0 ? (AText?.Length ?? 0) * ACount : 0);
            if (ACount > 0) {
                do {
                    Tmp.Append(AText);
                    ACount--;
                } while (ACount > 0);
            }
            String Result = Tmp.ToString();
            return Result;
        }


        public static int PosEx([In()] String SubStr, [In()] String S, [DefaultParameterValue(1)] int Offset) {
            int Result = 0;
            // Offset is 1-based and must lie within S. The 0-based IndexOf result is shifted up by
            // one, so -1 (not found) becomes 0. For example, PosEx("b", "abcb", 3) searches from
            // index 2, finds 3 and returns 4.
            if (Offset > 0 && Elrevia.Delphi.Units.System.DynStringCmp(S, null) != 0 && Offset <= (S?.Length ?? 0)) {
                Result = S.IndexOf(SubStr, Offset - 1) + 1;
            }
            return Result;
        }


        internal static int SoundexCode(int AChar) {
            int Result = 0;
            // Only characters from 'A' through 'z' index the table, at AChar - 'A'; anything else,
            // including digits and non-ASCII letters, gets code 0.
            if ((uint)AChar >= 'A' && (uint)AChar <= 'z') {
                Result = CSoundexTable[AChar - 'A'];
            }
            return Result;
        }


        public static String Soundex([In()] String AText, [DefaultParameterValue(TSoundexLength.slFourChar)] TSoundexLength ALength) {
            int Code;
            int S;
            int L;
            int Last;
            String Result = "";
            if (Elrevia.Delphi.Units.System.DynStringCmp(AText, "") != 0) {
                Result = Elrevia.Delphi.Units.System.UCharToStr(Elrevia.Delphi.Units.System.UpCase(AText[0]));
                Last = SoundexCode(AText[0]);
                var _temp1 = 2;
                L = AText?.Length ?? 0;
                S = _temp1;
                if (L >= S) {
                    L++;
                    do {
                        Code = SoundexCode(AText[S - 1]);
                        // A positive code is appended only when it differs from the previous one.
                        // A -1 leaves Last unchanged, so equal codes on either side of it still
                        // merge. A 0 resets Last, so an equal code after it is appended again.
                        if (Code > 0 && Code != Last) {
                            Result = Result + SysUtils.IntToStr(Code);
                            if ((Result?.Length ?? 0) == (uint)ALength) {
                                break;
                            }
                        }
                        if (Code != -1) {
                            Last = Code;
                        }
                        S++;
                    } while (S != L);
                }
                // A short code is padded with zeros and then cut back to ALength characters from
                // position 1. With ALength 4 and a 2-character code, appending four zeros gives 6
                // characters, which are trimmed to 4.
                if ((Result?.Length ?? 0) < (uint)ALength) {
                    Result = Elrevia.Delphi.Units.System.DynStringSetCopy(Result + DupeString("0", (int)ALength), 1, (int)ALength);
                }
            }
            return Result;
        }


        public static bool SoundexSimilar([In()] String AText, [In()] String AOther, [DefaultParameterValue(TSoundexLength.slFourChar)] TSoundexLength ALength) {
            // Two texts match when their soundex codes of the same length are equal, so two empty
            // inputs also match, since both give an empty code.
            bool Result = Elrevia.Delphi.Units.System.DynStringCmp(Soundex(AText, ALength), Soundex(AOther, ALength)) == 0;
            return Result;
        }


        public static bool SoundexProc([In()] String AText, [In()] String AOther) {
            bool Result = SoundexSimilar(AText, AOther, TSoundexLength.slFourChar);
            return Result;
        }


        public static char[] CharArrayOf([In()] String AText) {
            char[] Result;
            // Returns a new empty array instead of null when AText compares equal to null, so
            // callers can iterate the result without a check.
            if (Elrevia.Delphi.Units.System.DynStringCmp(AText, null) != 0) {
                Result = AText.ToCharArray();
            } else {
                Result = new char[0];
            }
            return Result;
        }


        public static void InitializeUnit() {

        }
        private sealed class UnitTypes
        {
            private TSoundexLength TSoundexLength;
            private TCompareTextProc TCompareTextProc;
            private char[] TCharArray;
        }
    }
}
