namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    /// <summary>
    /// Subrange 1..2147483647 in a uint, so the upper bound is int.MaxValue and zero is excluded.
    /// slFourChar is the length StrUtils uses by default.
    /// </summary>
    [TUInt32Subrange(1, 2147483647, typeof(uint)), TSubrange()]
    public enum TSoundexLength : uint
    {
        MinValue = 1,
        slFourChar = 4,
        MaxValue = 2147483647,
    }

    public delegate bool TCompareTextProc(string AText, string AOther);
}
