/*
 * Two locale choices in one byte: invariant or the user's.
 */
namespace Elrevia.Vcl
{
    public enum TLocaleOptions : byte
    {
        loInvariantLocale = 0,
        loUserLocale = 1
    }
}
