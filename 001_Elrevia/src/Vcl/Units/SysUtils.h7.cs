namespace Elrevia.Vcl.Units
{
    public sealed partial class SysUtils
    {
        /// <summary>
        /// Open mode for TFileStream: the low nibble is the access (0 read, 1 write, 2 both), the
        /// next one the sharing.
        /// </summary>
        public const ushort fmOpenRead = 0x0000;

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

        public static string IntToStr(int Value)
        {
            return Value.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
