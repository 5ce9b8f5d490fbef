using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>
  /// A stream over a byte array. Size counts the bytes in use; Memory may be longer. Seek does not
  /// clamp, so the position may lie past the end: Read there gives 0 bytes.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public abstract class TCustomMemoryStream : TStream
  {
    internal byte[] FMemory = new byte[0];
    internal long FSize;
    internal long FPosition;
    public override int Read(ref byte[] Buffer, int Offset, int Count)
    {
      long N = FSize - FPosition;
      if (N > Count) N = Count;
      if (N <= 0 || FPosition < 0) return 0;
      Array.Copy(FMemory, FPosition, Buffer, Offset, N);
      FPosition = FPosition + N;
      return (int)N;
    }
    public override long Seek([In] long Offset, TSeekOrigin Origin)
    {
      switch (Origin)
      {
        case TSeekOrigin.soBeginning: FPosition = Offset; break;
        case TSeekOrigin.soCurrent: FPosition = FPosition + Offset; break;
        case TSeekOrigin.soEnd: FPosition = FSize + Offset; break;
      }
      return FPosition;
    }
    public byte[] Memory { get { return FMemory; } }
  }

  /// <summary>
  /// Growing past the capacity at least doubles it, so many small writes copy the data only a
  /// logarithmic number of times. Shrinking keeps the capacity; bytes that come back into use
  /// are zeroed, as is the gap left by a write past the end.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class TMemoryStream : TCustomMemoryStream
  {
    internal void Grow(long NewSize)
    {
      if (NewSize > FMemory.Length)
      {
        byte[] NewMemory = new byte[Math.Max(NewSize, 2L * FMemory.Length)];
        Array.Copy(FMemory, NewMemory, FSize);
        FMemory = NewMemory;
      }
      else
        Array.Clear(FMemory, (int)FSize, (int)(NewSize - FSize));
      FSize = NewSize;
    }
    protected internal override void SetSize(long NewSize)
    {
      if (NewSize > FSize) Grow(NewSize);
      else FSize = NewSize;
    }
    public override int Write([In] byte[] Buffer, int Offset, int Count)
    {
      if (Count <= 0 || FPosition < 0) return 0;
      long Pos = FPosition + Count;
      if (Pos > FSize) Grow(Pos);
      Array.Copy(Buffer, Offset, FMemory, FPosition, Count);
      FPosition = Pos;
      return Count;
    }
  }
}
