/*
 * Byte-sized enum naming three seek origins: beginning, current, end.
 */
namespace Elrevia.Vcl
{
    public enum TSeekOrigin : byte
    {
        soBeginning = (byte) 0,
        soCurrent = (byte) 1,
        soEnd = (byte) 2,
    }
}
