/*
 * Provides an abstract byte stream with typed reads and writes, built entirely on four abstract
 * primitives: Read, Write, Seek and SetSize. Position and Size are worked out through Seek, and
 * integer values move as little-endian bytes. Each typed overload that takes a Count pads or
 * truncates the value to that many bytes and seeks past the rest. ReadBuffer and WriteBuffer wrap
 * these overloads and throw when fewer bytes move than asked for. On top of this sit component
 * streaming through TReader and TWriter, a resource header whose size field is patched after the
 * data is written, and implicit conversions to and from System.IO.Stream.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;
using System.Drawing;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using consts =  Elrevia.Vcl.Units.RTLConsts;
using DelphiSystem = Elrevia.Delphi.Units.System;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
  /// <summary>
  /// Every other member here reaches the data only through the four abstract members below. A
  /// subclass's Seek must return the new absolute position, because Position, Size and Skip are
  /// computed from that returned value.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public abstract class TStream
  {
    /// <summary>
    /// Within this class it is called only from the Size property setter.
    /// </summary>
    protected internal abstract void SetSize(long NewSize);
    /// <summary>
    /// Must read up to Count bytes into Buffer starting at Offset and return how many were read.
    /// The typed overloads pass that count through unchanged, and ReadBuffer turns any shortfall
    /// into EReadError.
    /// </summary>
    public abstract int Read(ref byte[] Buffer, int Offset, int Count);
    /// <summary>
    /// Must write Count bytes from Buffer starting at Offset and return how many were written.
    /// WriteBuffer raises EWriteError when this returns less than requested.
    /// </summary>
    public abstract int Write([In] byte[] Buffer, int Offset, int Count);
    /// <summary>
    /// The return value must be the resulting absolute position; GetPosition, GetSize and Skip use
    /// it directly.
    /// </summary>
    public abstract long Seek([In] long Offset, TSeekOrigin Origin);
    /// <summary>
    /// Seeking zero bytes from the current position moves nothing and only reports where the stream
    /// is.
    /// </summary>
    internal long GetPosition()
    {
      long result = Seek(0, TSeekOrigin.soCurrent);
      return result;
    }
    internal void SetPosition([In] long Pos)
    {
      Seek(Pos, TSeekOrigin.soBeginning);
    }
    /// <summary>
    /// The three seeks must stay in this order: save the position, jump to the end to learn the
    /// size, then return to the saved spot. This way reading Size leaves Position where it was.
    /// </summary>
    internal long GetSize()
    {
      long result;
      long Pos;
      Pos = Seek(0, TSeekOrigin.soCurrent);
      result = Seek(0, TSeekOrigin.soEnd);
      Seek(Pos, TSeekOrigin.soBeginning);
      return result;
    }
    /// <summary>
    /// Returns the distance actually moved (new position minus old), so a subclass whose Seek stops
    /// short reports fewer bytes. Example: at position 10, Skip(5) seeks to 15 and returns 5. Both
    /// positions are truncated to int.
    /// </summary>
    internal int Skip(int Amount)
    {
      int result;
      int Pos;
      Pos = (int)Position;
      result = (int)((Seek(Amount, TSeekOrigin.soCurrent) - Pos));
      return result;
    }
    /// <summary>
    /// Fills Buffer from index 0.
    /// </summary>
    public int Read(ref byte[] Buffer, int Count)
    {
      int result = Read(ref Buffer, 0, Count);
      return result;
    }
    /// <summary>
    /// The primitive needs an array, so a one-byte temporary is used. If nothing is read, Buffer
    /// gets 0 from the freshly allocated array, and the return value is 0.
    /// </summary>
    public int Read(ref byte Buffer)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[1];
      result = Read(ref Tmp, 1);
      Buffer = Tmp[0];
      return result;
    }
    /// <summary>
    /// This pattern is shared by the one-byte Count overloads: read the first byte, then skip the
    /// remaining Count-1 bytes, and return the sum of both. Example: Count 3 reads 1 byte and skips
    /// 2, returning 3 on success. Count 0 reads nothing, leaves Buffer unchanged and returns 0.
    /// </summary>
    public int Read(ref byte Buffer, int Count)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[1];
      if (Count != 0)
      {
        result = Read(ref Tmp, 1);
        if (Count > 1) result = result + Skip(Count - 1);
        Buffer = Tmp[0];
      }
      else
        result = 0;
      return result;
    }
    public int Read(ref bool Buffer)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[1];
      result = Read(ref Tmp, 1);
      // Any nonzero byte becomes true; only 0 gives false.
      Buffer = Tmp[0] != 0;
      return result;
    }
    public int Read(ref bool Buffer, int Count)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[1];
      if (Count != 0)
      {
        result = Read(ref Tmp, 1);
        if (Count > 1) result = result + Skip(Count - 1);
        Buffer = Tmp[0] != 0;
      }
      else
        result = 0;
      return result;
    }
    /// <summary>
    /// Assembles a UTF-16 code unit from two bytes, low byte first. Bytes 0x34, 0x12 give 0x1234.
    /// </summary>
    public int Read(ref char Buffer)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[2];
      result = Read(ref Tmp, 2);
      Buffer = (char)((Tmp[0] | (Tmp[1] << 8)));
      return result;
    }
    /// <summary>
    /// Reads at most 2 bytes and skips the rest of Count. With Count 1 only the low byte is read
    /// and the high byte stays 0. Example: Count 5 reads 2, sets Strip to 3 and skips it, returning
    /// 5 when both steps succeed.
    /// </summary>
    public int Read(ref char Buffer, int Count)
    {
      int result;
      int Strip;
      byte[] Tmp;
      Tmp = new byte[2];
      Strip = 0;
      if (Count > 2)
      {
        Strip = Count - 2;
        Count = 2;
      }
      if (Count != 0)
      {
        Tmp[1] = 0;
        result = Read(ref Tmp, Count);
        Buffer = (char)((Tmp[0] | (Tmp[1] << 8)));
        if (Strip != 0) result = result + Skip(Strip);
      }
      else
        result = 0;
      return result;
    }
    public int Read(ref AnsiChar Buffer)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[1];
      result = Read(ref Tmp, 1);
      Buffer = (AnsiChar)(Tmp[0]);
      return result;
    }
    public int Read(ref AnsiChar Buffer, int Count)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[1];
      if (Count != 0)
      {
        result = Read(ref Tmp, 1);
        if (Count > 1) result = result + Skip(Count - 1);
        Buffer = (AnsiChar)(Tmp[0]);
      }
      else
        result = 0;
      return result;
    }
    public int Read(ref sbyte Buffer)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[1];
      result = Read(ref Tmp, 1);
      Buffer = (sbyte)(Tmp[0]);
      return result;
    }
    public int Read(ref sbyte Buffer, int Count)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[1];
      if (Count != 0)
      {
        result = Read(ref Tmp, 1);
        if (Count > 1) result = result + Skip(Count - 1);
        Buffer = (sbyte)(Tmp[0]);
      }
      else
        result = 0;
      return result;
    }
    /// <summary>
    /// The int built from the bytes is cast to short, which restores the sign: bytes 0xFF, 0xFF
    /// give 0xFFFF, and the cast turns that into -1.
    /// </summary>
    public int Read(ref short Buffer)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[2];
      result = Read(ref Tmp, 2);
      Buffer = (short)((Tmp[0] | (Tmp[1] << 8)));
      return result;
    }
    public int Read(ref short Buffer, int Count)
    {
      int result;
      int Strip;
      byte[] Tmp;
      Tmp = new byte[2];
      Strip = 0;
      if (Count > 2)
      {
        Strip = Count - 2;
        Count = 2;
      }
      if (Count != 0)
      {
        Tmp[1] = 0;
        result = Read(ref Tmp, Count);
        Buffer = (short)((Tmp[0] | (Tmp[1] << 8)));
        if (Strip != 0) result = result + Skip(Strip);
      }
      else
        result = 0;
      return result;
    }
    public int Read(ref ushort Buffer)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[2];
      result = Read(ref Tmp, 2);
      Buffer = (ushort)((Tmp[0] | (Tmp[1] << 8)));
      return result;
    }
    public int Read(ref ushort Buffer, int Count)
    {
      int result;
      int Strip;
      byte[] Tmp;
      Tmp = new byte[2];
      Strip = 0;
      if (Count > 2)
      {
        Strip = Count - 2;
        Count = 2;
      }
      if (Count != 0)
      {
        Tmp[1] = 0;
        result = Read(ref Tmp, Count);
        Buffer = (ushort)((Tmp[0] | (Tmp[1] << 8)));
        if (Strip != 0) result = result + Skip(Strip);
      }
      else
        result = 0;
      return result;
    }
    /// <summary>
    /// Shifting byte 3 left by 24 can set the int's sign bit, so negative values come out directly.
    /// Bytes FE FF FF FF give -2.
    /// </summary>
    public int Read(ref int Buffer)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[4];
      result = Read(ref Tmp, 4);
      Buffer = (int)((Tmp[0] | (Tmp[1] << 8) | (Tmp[2] << 16) | (Tmp[3] << 24)));
      return result;
    }
    /// <summary>
    /// Count 1 to 3 fills only the low bytes and leaves the upper bytes zero, so there is no sign
    /// extension. Count 2 with bytes FF FF yields 65535, not -1. A Count above 4 reads 4 bytes and
    /// skips the rest.
    /// </summary>
    public int Read(ref int Buffer, int Count)
    {
      int result;
      int Strip;
      byte[] Tmp;
      Tmp = new byte[4];
      Strip = 0;
      if (Count > 4)
      {
        Strip = Count - 4;
        Count = 4;
      }
      if (Count != 0)
      {
        Tmp[1] = 0;
        Tmp[2] = 0;
        Tmp[3] = 0;
        result = Read(ref Tmp, Count);
        Buffer = (int)((Tmp[0] | (Tmp[1] << 8) | (Tmp[2] << 16) | (Tmp[3] << 24)));
        if (Strip != 0) result = result + Skip(Strip);
      }
      else
        result = 0;
      return result;
    }
    public int Read(ref uint Buffer)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[4];
      result = Read(ref Tmp, 4);
      Buffer = (uint)((Tmp[0] | (Tmp[1] << 8) | (Tmp[2] << 16) | (Tmp[3] << 24)));
      return result;
    }
    public int Read(ref uint Buffer, int Count)
    {
      int result;
      int Strip;
      byte[] Tmp;
      Tmp = new byte[4];
      Strip = 0;
      if (Count > 4)
      {
        Strip = Count - 4;
        Count = 4;
      }
      if (Count != 0)
      {
        Tmp[1] = 0;
        Tmp[2] = 0;
        Tmp[3] = 0;
        result = Read(ref Tmp, Count);
        Buffer = (uint)((Tmp[0] | (Tmp[1] << 8) | (Tmp[2] << 16) | (Tmp[3] << 24)));
        if (Strip != 0) result = result + Skip(Strip);
      }
      else
        result = 0;
      return result;
    }
    /// <summary>
    /// Each byte is widened to long before it is shifted. C# masks an int shift count to five bits,
    /// so shifting an int by 32 or more would wrap around instead of reaching the high bytes.
    /// </summary>
    public int Read(ref long Buffer)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[8];
      result = Read(ref Tmp, 8);
      Buffer = (long)Tmp[0] | ((long)Tmp[1] << 8) | ((long)Tmp[2] << 16) | ((long)Tmp[3] << 24) | ((long)Tmp[4] << 32) | ((long)Tmp[5] << 40) | ((long)Tmp[6] << 48) | ((long)Tmp[7] << 56);
      return result;
    }
    public int Read(ref long Buffer, int Count)
    {
      int result;
      int Strip;
      byte[] Tmp;
      Tmp = new byte[8];
      Strip = 0;
      if (Count > 8)
      {
        Strip = Count - 8;
        Count = 8;
      }
      if (Count != 0)
      {
        Tmp[1] = 0;
        Tmp[2] = 0;
        Tmp[3] = 0;
        Tmp[4] = 0;
        Tmp[5] = 0;
        Tmp[6] = 0;
        Tmp[7] = 0;
        result = Read(ref Tmp, Count);
        Buffer = (long)Tmp[0] | ((long)Tmp[1] << 8) | ((long)Tmp[2] << 16) | ((long)Tmp[3] << 24) | ((long)Tmp[4] << 32) | ((long)Tmp[5] << 40) | ((long)Tmp[6] << 48) | ((long)Tmp[7] << 56);
        if (Strip != 0) result = result + Skip(Strip);
      }
      else
        result = 0;
      return result;
    }
    public int Read(ref ulong Buffer)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[8];
      result = Read(ref Tmp, 8);
      Buffer = (ulong)Tmp[0] | ((ulong)Tmp[1] << 8) | ((ulong)Tmp[2] << 16) | ((ulong)Tmp[3] << 24) | ((ulong)Tmp[4] << 32) | ((ulong)Tmp[5] << 40) | ((ulong)Tmp[6] << 48) | ((ulong)Tmp[7] << 56);
      return result;
    }
    public int Read(ref ulong Buffer, int Count)
    {
      int result;
      int Strip;
      byte[] Tmp;
      Tmp = new byte[8];
      Strip = 0;
      if (Count > 8)
      {
        Strip = Count - 8;
        Count = 8;
      }
      if (Count != 0)
      {
        Tmp[1] = 0;
        Tmp[2] = 0;
        Tmp[3] = 0;
        Tmp[4] = 0;
        Tmp[5] = 0;
        Tmp[6] = 0;
        Tmp[7] = 0;
        result = Read(ref Tmp, Count);
        Buffer = (ulong)Tmp[0] | ((ulong)Tmp[1] << 8) | ((ulong)Tmp[2] << 16) | ((ulong)Tmp[3] << 24) | ((ulong)Tmp[4] << 32) | ((ulong)Tmp[5] << 40) | ((ulong)Tmp[6] << 48) | ((ulong)Tmp[7] << 56);
        if (Strip != 0) result = result + Skip(Strip);
      }
      else
        result = 0;
      return result;
    }
    /// <summary>
    /// BitConverter.ToSingle interprets the bytes in the machine's byte order, unlike the integer
    /// overloads, which assemble little-endian values explicitly.
    /// </summary>
    public int Read(ref float Buffer)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[4];
      result = Read(ref Tmp, 4);
      Buffer = BitConverter.ToSingle(Tmp,0);
      return result;
    }
    /// <summary>
    /// Only a Count of exactly 4 reads a value. Any other Count sets Buffer to 0 and skips Count
    /// bytes, returning the distance skipped. Count 8, for example, gives 0.0f and moves the
    /// position 8 bytes.
    /// </summary>
    public int Read(ref float Buffer, int Count)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[4];
      if (Count != 4)
      {
        Buffer = 0.0f;
        result = Skip(Count);
      }
      else
      {
        result = Read(ref Tmp, 4);
        Buffer = BitConverter.ToSingle(Tmp,0);
      }
      return result;
    }
    public int Read(ref double Buffer)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[8];
      result = Read(ref Tmp, 8);
      Buffer = BitConverter.ToDouble(Tmp,0);
      return result;
    }
    /// <summary>
    /// Same rule as the float version with 8 bytes: only Count 8 reads, and any other Count zeroes
    /// Buffer and skips.
    /// </summary>
    public int Read(ref double Buffer, int Count)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[8];
      if (Count == 8)
      {
        result = Read(ref Tmp, 8);
        Buffer = BitConverter.ToDouble(Tmp,0);
      }
      else
      {
        Buffer = 0.0;
        result = Skip(Count);
      }
      return result;
    }
    /// <summary>
    /// Reads a 10-byte extended-format value and has DelphiSystem.ExtendedAsBytesToDouble turn it
    /// into a double.
    /// </summary>
    public int ReadExtended([Extended]ref double Buffer)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[10];
      result = Read(ref Tmp, 10);
      Buffer = DelphiSystem.ExtendedAsBytesToDouble(Tmp);
      return result;
    }
    /// <summary>
    /// Count 8 is treated as a plain double, and BitConverter reads the first 8 bytes of the
    /// 10-byte temporary. Count 10 is treated as extended. Any other Count zeroes Buffer and skips.
    /// </summary>
    public int ReadExtended([Extended]ref double Buffer, int Count)
    {
      int result;
      byte[] Tmp;
      Tmp = new byte[10];
      if (Count == 8)
      {
        result = Read(ref Tmp, 8);
        Buffer = BitConverter.ToDouble(Tmp,0);
      }
      else
        if (Count == 10)
        {
          result = Read(ref Tmp, 10);
          Buffer = DelphiSystem.ExtendedAsBytesToDouble(Tmp);
        }
        else
        {
          Buffer = 0.0;
          result = Skip(Count);
        }
      return result;
    }
    /// <summary>
    /// Writes from index 0 of Buffer.
    /// </summary>
    public int Write([In]byte[] Buffer, int Count)
    {
      int result = Write(Buffer, 0, Count);
      return result;
    }
    public int Write([In]byte Buffer)
    {
      int result;
      byte[] Temp;
      Temp = new byte[1];
      Temp[0] = Buffer;
      result = Write(Temp, 1);
      return result;
    }
    /// <summary>
    /// This pattern is shared by the Count write overloads: write at most the value's natural size
    /// in bytes, low byte first, then Skip the remaining Count. Skip only seeks, so nothing is
    /// written in the skipped range. Example: Write((short)0x1234, 5) writes 34 12, skips 3 and
    /// returns 5 on success.
    /// </summary>
    public int Write([In]byte Buffer, int Count)
    {
      int result;
      int WriteNow;
      byte[] Temp;
      Temp = new byte[1];
      WriteNow = Count;
      if (WriteNow > 1) WriteNow = 1;
      Temp[0] = Buffer;
      result = Write(Temp, WriteNow);
      if (WriteNow < Count) result = result + Skip(Count - WriteNow);
      return result;
    }
    public int Write([In]bool Buffer)
    {
      int result;
      byte[] Temp;
      Temp = new byte[1];
      // Convert.ToInt32 maps true to 1 and false to 0, so the stored byte is always 0 or 1.
      Temp[0] = (byte)(Convert.ToInt32(Buffer));
      result = Write(Temp, 1);
      return result;
    }
    public int Write([In]bool Buffer, int Count)
    {
      int result;
      int WriteNow;
      byte[] Temp;
      Temp = new byte[1];
      WriteNow = Count;
      if (WriteNow > 1) WriteNow = 1;
      Temp[0] = (byte)(Convert.ToInt32(Buffer));
      result = Write(Temp, WriteNow);
      if (WriteNow < Count) result = result + Skip(Count - WriteNow);
      return result;
    }
    /// <summary>
    /// The code unit is written low byte first, matching Read(ref char).
    /// </summary>
    public int Write([In]char Buffer)
    {
      int result;
      byte[] Temp;
      Temp = new byte[2];
      Temp[0] = (byte)(Buffer & 255);
      Temp[1] = (byte)((Buffer >> 8) & 255);
      result = Write(Temp, 2);
      return result;
    }
    public int Write([In]char Buffer, int Count)
    {
      int result;
      int WriteNow;
      byte[] Temp;
      Temp = new byte[2];
      WriteNow = Count;
      if (WriteNow > 2) WriteNow = 2;
      Temp[0] = (byte)(Buffer & 255);
      Temp[1] = (byte)((Buffer >> 8) & 255);
      result = Write(Temp, WriteNow);
      if (WriteNow < Count) result = result + Skip(Count - WriteNow);
      return result;
    }
    public int Write([In]AnsiChar Buffer)
    {
      int result;
      byte[] Temp;
      Temp = new byte[1];
      Temp[0] = (byte)(Buffer);
      result = Write(Temp, 1);
      return result;
    }
    public int Write([In]AnsiChar Buffer, int Count)
    {
      int result;
      int WriteNow;
      byte[] Temp;
      Temp = new byte[1];
      WriteNow = Count;
      if (WriteNow > 1) WriteNow = 1;
      Temp[0] = (byte)(Buffer);
      result = Write(Temp, WriteNow);
      if (WriteNow < Count) result = result + Skip(Count - WriteNow);
      return result;
    }
    public int Write([In]sbyte Buffer)
    {
      int result;
      byte[] Temp;
      Temp = new byte[1];
      Temp[0] = (byte)(Buffer);
      result = Write(Temp, 1);
      return result;
    }
    public int Write([In]sbyte Buffer, int Count)
    {
      int result;
      int WriteNow;
      byte[] Temp;
      Temp = new byte[1];
      WriteNow = Count;
      if (WriteNow > 1) WriteNow = 1;
      Temp[0] = (byte)(Buffer);
      result = Write(Temp, WriteNow);
      if (WriteNow < Count) result = result + Skip(Count - WriteNow);
      return result;
    }
    public int Write([In]short Buffer)
    {
      int result;
      byte[] Temp;
      Temp = new byte[2];
      Temp[0] = (byte)(Buffer & 255);
      Temp[1] = (byte)((Buffer >> 8) & 255);
      result = Write(Temp, 2);
      return result;
    }
    public int Write([In]short Buffer, int Count)
    {
      int result;
      int WriteNow;
      byte[] Temp;
      Temp = new byte[2];
      WriteNow = Count;
      if (WriteNow > 2) WriteNow = 2;
      Temp[0] = (byte)(Buffer & 255);
      Temp[1] = (byte)((Buffer >> 8) & 255);
      result = Write(Temp, WriteNow);
      if (WriteNow < Count) result = result + Skip(Count - WriteNow);
      return result;
    }
    public int Write([In]ushort Buffer)
    {
      int result;
      byte[] Temp;
      Temp = new byte[2];
      Temp[0] = (byte)(Buffer & 255);
      Temp[1] = (byte)((Buffer >> 8) & 255);
      result = Write(Temp, 2);
      return result;
    }
    public int Write([In]ushort Buffer, int Count)
    {
      int result;
      int WriteNow;
      byte[] Temp;
      Temp = new byte[2];
      WriteNow = Count;
      if (WriteNow > 2) WriteNow = 2;
      Temp[0] = (byte)(Buffer & 255);
      Temp[1] = (byte)((Buffer >> 8) & 255);
      result = Write(Temp, WriteNow);
      if (WriteNow < Count) result = result + Skip(Count - WriteNow);
      return result;
    }
    /// <summary>
    /// Masking each shifted value with 255 keeps one byte even when the arithmetic shift of a
    /// negative int fills in ones. Example: -2 is written as FE FF FF FF.
    /// </summary>
    public int Write([In]int Buffer)
    {
      int result;
      byte[] Temp;
      Temp = new byte[4];
      Temp[0] = (byte)(Buffer & 255);
      Temp[1] = (byte)((Buffer >> 8) & 255);
      Temp[2] = (byte)((Buffer >> 16) & 255);
      Temp[3] = (byte)((Buffer >> 24) & 255);
      result = Write(Temp, 4);
      return result;
    }
    /// <summary>
    /// Truncation keeps the low-order bytes. Write(0x12345678, 2) writes 78 56 and nothing else.
    /// </summary>
    public int Write([In]int Buffer, int Count)
    {
      int result;
      int WriteNow;
      byte[] Temp;
      Temp = new byte[4];
      WriteNow = Count;
      if (WriteNow > 4) WriteNow = 4;
      Temp[0] = (byte)(Buffer & 255);
      Temp[1] = (byte)((Buffer >> 8) & 255);
      Temp[2] = (byte)((Buffer >> 16) & 255);
      Temp[3] = (byte)((Buffer >> 24) & 255);
      result = Write(Temp, WriteNow);
      if (WriteNow < Count) result = result + Skip(Count - WriteNow);
      return result;
    }
    public int Write([In]uint Buffer)
    {
      int result;
      byte[] Temp;
      Temp = new byte[4];
      Temp[0] = (byte)(Buffer & 255u);
      Temp[1] = (byte)((Buffer >> 8) & 255u);
      Temp[2] = (byte)((Buffer >> 16) & 255u);
      Temp[3] = (byte)((Buffer >> 24) & 255u);
      result = Write(Temp, 4);
      return result;
    }
    public int Write([In]uint Buffer, int Count)
    {
      int result;
      int WriteNow;
      byte[] Temp;
      Temp = new byte[4];
      WriteNow = Count;
      if (WriteNow > 4) WriteNow = 4;
      Temp[0] = (byte)(Buffer & 255u);
      Temp[1] = (byte)((Buffer >> 8) & 255u);
      Temp[2] = (byte)((Buffer >> 16) & 255u);
      Temp[3] = (byte)((Buffer >> 24) & 255u);
      result = Write(Temp, WriteNow);
      if (WriteNow < Count) result = result + Skip(Count - WriteNow);
      return result;
    }
    /// <summary>
    /// BitConverter.GetBytes produces bytes in the machine's byte order, while Read(ref long)
    /// assembles them little-endian. The two layouts agree on little-endian hosts.
    /// </summary>
    public int Write([In]long Buffer)
    {
      int result = Write(BitConverter.GetBytes(Buffer),8);
      return result;
    }
    /// <summary>
    /// With Count 1 to 7, only the first WriteNow bytes of the GetBytes array are written. On
    /// little-endian hosts those are the low-order bytes.
    /// </summary>
    public int Write([In]long Buffer, int Count)
    {
      int result;
      int WriteNow = Count;
      if (WriteNow > 8) WriteNow = 8;
      result = Write(BitConverter.GetBytes(Buffer), WriteNow);
      if (WriteNow < Count) result = result + Skip(Count - WriteNow);
      return result;
    }
    public int Write([In]ulong Buffer)
    {
      int result = Write(BitConverter.GetBytes(Buffer),8);
      return result;
    }
    public int Write([In]ulong Buffer, int Count)
    {
      int result;
      int WriteNow = Count;
      if (WriteNow > 8) WriteNow = 8;
      result = Write(BitConverter.GetBytes(Buffer),WriteNow);
      if (WriteNow < Count) result = result + Skip(Count - WriteNow);
      return result;
    }
    public int Write([In]float Buffer)
    {
      int result = Write(BitConverter.GetBytes(Buffer),4);
      return result;
    }
    public int Write([In]float Buffer, int Count)
    {
      int result;
      int WriteNow = Count;
      if (WriteNow > 4) WriteNow = 4;
      result = Write(BitConverter.GetBytes(Buffer), WriteNow);
      if (WriteNow < Count) result = result + Skip(Count - WriteNow);
      return result;
    }
    public int Write([In]double Buffer)
    {
      int result = Write(BitConverter.GetBytes(Buffer),8);
      return result;
    }
    public int Write([In]double Buffer, int Count)
    {
      int result;
      int WriteNow = Count;
      if (WriteNow > 8) WriteNow = 8;
      result = Write(BitConverter.GetBytes(Buffer), WriteNow);
      if (WriteNow < Count) result = result + Skip(Count - WriteNow);
      return result;
    }
    /// <summary>
    /// Encodes the double as 10 extended-format bytes through DelphiSystem.DoubleToExtendedAsBytes.
    /// </summary>
    public int WriteExtended([In, Extended]double Buffer)
    {
      int result = Write(DelphiSystem.DoubleToExtendedAsBytes(Buffer),10);
      return result;
    }
    /// <summary>
    /// Count 8 writes a plain double and Count 10 writes the extended form. Any other Count writes
    /// nothing and only skips Count bytes, so there is no partial encoding.
    /// </summary>
    public int WriteExtended([In, Extended]double Buffer, int Count)
    {
      int result;
      if (Count == 8)
        result = Write(BitConverter.GetBytes(Buffer), 8);
      else
        if (Count == 10)
          result = Write(DelphiSystem.DoubleToExtendedAsBytes(Buffer), 10);
        else
          result = Skip(Count);
      return result;
    }
    /// <summary>
    /// This pattern is shared by the ReadBuffer Count overloads. Count 0 returns at once; otherwise
    /// any mismatch between Count and the returned count throws EReadError, with its message loaded
    /// from a resource string. The returned count includes skipped bytes, so a Skip that stops
    /// early also throws.
    /// </summary>
    public void ReadBuffer(byte[] Buffer, int Count)
    {
      if (Count != 0)
        if (Read(ref Buffer, Count) != Count)
          throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    /// <summary>
    /// The overloads without Count compare against the type's natural size: 1, 2, 4 or 8 bytes.
    /// </summary>
    public void ReadBuffer(ref byte Buffer)
    {
      if (Read(ref Buffer) != 1)
        throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref byte Buffer, int Count)
    {
      if (Count != 0)
        if (Read(ref Buffer, Count) != Count)
          throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref bool Buffer)
    {
      if (Read(ref Buffer) != 1)
        throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref bool Buffer, int Count)
    {
      if (Count != 0)
        if (Read(ref Buffer, Count) != Count)
          throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref char Buffer)
    {
      if (Read(ref Buffer) != 2)
        throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref char Buffer, int Count)
    {
      if (Count != 0)
        if (Read(ref Buffer, Count) != Count)
          throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref AnsiChar Buffer)
    {
      if (Read(ref Buffer) != 1)
        throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref AnsiChar Buffer, int Count)
    {
      if (Count != 0)
        if (Read(ref Buffer, Count) != Count)
          throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref sbyte Buffer)
    {
      if (Read(ref Buffer) != 1)
        throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref sbyte Buffer, int Count)
    {
      if (Count != 0)
        if (Read(ref Buffer, Count) != Count)
          throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref short Buffer)
    {
      if (Read(ref Buffer) != 2)
        throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref short Buffer, int Count)
    {
      if (Count != 0)
        if (Read(ref Buffer, Count) != Count)
          throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref ushort Buffer)
    {
      if (Read(ref Buffer) != 2)
        throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref ushort Buffer, int Count)
    {
      if (Count != 0)
        if (Read(ref Buffer, Count) != Count)
          throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref int Buffer)
    {
      if (Read(ref Buffer) != 4)
        throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref int Buffer, int Count)
    {
      if (Count != 0)
        if (Read(ref Buffer, Count) != Count)
          throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref uint Buffer)
    {
      if (Read(ref Buffer) != 4)
        throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref uint Buffer, int Count)
    {
      if (Count != 0)
        if (Read(ref Buffer, Count) != Count)
          throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref long Buffer)
    {
      if (Read(ref Buffer) != 8)
        throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref long Buffer, int Count)
    {
      if (Count != 0)
        if (Read(ref Buffer, Count) != Count)
          throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref ulong Buffer)
    {
      if (Read(ref Buffer) != 8)
        throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref ulong Buffer, int Count)
    {
      if (Count != 0)
        if (Read(ref Buffer, Count) != Count)
          throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref float Buffer)
    {
      if (Read(ref Buffer) != 4)
        throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref float Buffer, int Count)
    {
      if (Count != 0)
        if (Read(ref Buffer, Count) != Count)
          throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref double Buffer)
    {
      if (Read(ref Buffer) != 8)
        throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    public void ReadBuffer(ref double Buffer, int Count)
    {
      if (Count != 0)
        if (Read(ref Buffer, Count) != Count)
          throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    /// <summary>
    /// The extended form must move all 10 bytes.
    /// </summary>
    public void ReadBufferExtended([Extended]ref double Buffer)
    {
      if (ReadExtended(ref Buffer) != 10)
        throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    /// <summary>
    /// Count has the same meaning as in ReadExtended. A Count other than 8 or 10 only has to be
    /// skipped in full.
    /// </summary>
    public void ReadBufferExtended([Extended]ref double Buffer, int Count)
    {
      if (Count != 0)
        if (ReadExtended(ref Buffer, Count) != Count)
          throw new EReadError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SReadError"));
    }
    /// <summary>
    /// This pattern is shared by the WriteBuffer overloads. Count 0 does nothing; otherwise any
    /// shortfall, including a short Skip in the padded overloads, throws EWriteError.
    /// </summary>
    public void WriteBuffer([In]byte[] Buffer, int Count)
    {
      if (Count != 0)
        if (Write(Buffer, Count) != Count)
          throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]byte Buffer)
    {
      if (Write(Buffer) != 1)
        throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]byte Buffer, int Count)
    {
      if (Count != 0)
        if (Write(Buffer, Count) != Count)
          throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]bool Buffer)
    {
      if (Write(Buffer) != 1)
        throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]bool Buffer, int Count)
    {
      if (Count != 0)
        if (Write(Buffer, Count) != Count)
          throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]char Buffer)
    {
      if (Write(Buffer) != 2)
        throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]char Buffer, int Count)
    {
      if (Count != 0)
        if (Write(Buffer, Count) != Count)
          throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]AnsiChar Buffer)
    {
      if (Write(Buffer) != 1)
        throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]AnsiChar Buffer, int Count)
    {
      if (Count != 0)
        if (Write(Buffer, Count) != Count)
          throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]sbyte Buffer)
    {
      if (Write(Buffer) != 1)
        throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]sbyte Buffer, int Count)
    {
      if (Count != 0)
        if (Write(Buffer, Count) != Count)
          throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]short Buffer)
    {
      if (Write(Buffer) != 2)
        throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]short Buffer, int Count)
    {
      if (Count != 0)
        if (Write(Buffer, Count) != Count)
          throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]ushort Buffer)
    {
      if (Write(Buffer) != 2)
        throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]ushort Buffer, int Count)
    {
      if (Count != 0)
        if (Write(Buffer, Count) != Count)
          throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    /// <summary>
    /// Passes Count 4, which writes all four bytes and skips nothing. The bytes written are the
    /// same as with Write(int).
    /// </summary>
    public void WriteBuffer([In]int Buffer)
    {
      if (Write(Buffer, 4) != 4)
        throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]int Buffer, int Count)
    {
      if (Count != 0)
        if (Write(Buffer, Count) != Count)
          throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]uint Buffer)
    {
      if (Write(Buffer) != 4)
        throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]uint Buffer, int Count)
    {
      if (Count != 0)
        if (Write(Buffer, Count) != Count)
          throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]long Buffer)
    {
      if (Write(Buffer) != 8)
        throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]long Buffer, int Count)
    {
      if (Count != 0)
        if (Write(Buffer, Count) != Count)
          throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]ulong Buffer)
    {
      if (Write(Buffer) != 8)
        throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]ulong Buffer, int Count)
    {
      if (Count != 0)
        if (Write(Buffer, Count) != Count)
          throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]float Buffer)
    {
      if (Write(Buffer) != 4)
        throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]float Buffer, int Count)
    {
      if (Count != 0)
        if (Write(Buffer, Count) != Count)
          throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]double Buffer)
    {
      if (Write(Buffer) != 8)
        throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBuffer([In]double Buffer, int Count)
    {
      if (Count != 0)
        if (Write(Buffer, Count) != Count)
          throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBufferExtended([In, Extended]double Buffer)
    {
      if (WriteExtended(Buffer) != 10)
        throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    public void WriteBufferExtended([In, Extended]double Buffer, int Count)
    {
      if (Count != 0)
        if (WriteExtended(Buffer, Count) != Count)
          throw new EWriteError(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
    /// <summary>
    /// A Count of 0 means the whole Source: it is rewound and its Size is used. Otherwise Count
    /// bytes are copied starting at Source's current position. The return value is the byte count
    /// after that substitution.
    /// </summary>
    public long CopyFrom(TStream Source, long Count)
    {
      long result;
      int N;
      int size;
      byte[] TBuffer;
      if (Count == 0) {
        Source.Position = 0;
        Count = Source.Size;
      }
      result = Count;
      // The buffer is capped at 0xF000 (61440) bytes and reused for every chunk. Example: Count
      // 100000 copies a 61440-byte chunk, then a 38560-byte chunk. A negative Count gets an empty
      // buffer.
      if (Count > 0xF000) size = 0xF000;
      else size = (int)(Count);
      if (size < 0)
        TBuffer = new byte[0];
      else
        TBuffer = new byte[size];
      while (Count != 0)
      {
        if (Count > size)
          N = size;
        else
          N = (int)(Count);
        // ReadBuffer and WriteBuffer throw on a short transfer, so a failed chunk ends the copy
        // with an exception. Chunks already written remain in this stream.
        Source.ReadBuffer(TBuffer, N);
        this.WriteBuffer(TBuffer, N);
        Count = Count - N;
      }
      return result;
    }
    /// <summary>
    /// A TCLRStreamWrapper is unwrapped to its Handle, so a Stream converted to TStream and back
    /// yields the same Stream object. Any other TStream is wrapped in a new TStreamToCLRStream
    /// adapter.
    /// </summary>
    public static implicit operator System.IO.Stream([In]TStream Value)
    {
      System.IO.Stream result;
      TCLRStreamWrapper wrapper = Value as TCLRStreamWrapper;
      if (wrapper != null)
        result = wrapper.Handle;
      else
        result = new TStreamToCLRStream(Value);
      return result;
    }
    /// <summary>
    /// Always creates a new wrapper around Value; no unwrapping happens in this direction.
    /// </summary>
    public static implicit operator TStream([In]System.IO.Stream Value)
    {
      TStream result = new TCLRStreamWrapper(Value);
      return result;
    }
    /// <summary>
    /// The count from Read is ignored, so at the end of the stream this returns 0, which cannot be
    /// told apart from a stored zero byte.
    /// </summary>
    public byte ReadByte()
    {
      byte result = default(byte);
      Read(ref result);
      return result;
    }
    /// <summary>
    /// Builds a TReader over this stream with a 4096-byte buffer. The finally block frees the
    /// reader even when ReadRootComponent throws.
    /// </summary>
    public Component ReadComponent(Component Instance)
    {
      Component result;
      TReader Reader;
      Reader = new TReader(this, 4096);
      try {
        result = Reader.ReadRootComponent(Instance);
      } finally {
        Reader.Free();
      }
      return result;
    }
    /// <summary>
    /// The header has to be consumed first. ReadResHeader validates it and leaves the position at
    /// the component data, or throws EInvalidImage.
    /// </summary>
    public Component ReadComponentRes(Component Instance)
    {
      Component result;
      ReadResHeader();
      result = ReadComponent(Instance);
      return result;
    }
    /// <summary>
    /// Delegates to WriteDescendent with a null ancestor.
    /// </summary>
    public void WriteComponent(Component Instance)
    {
      WriteDescendent(Instance, null);
    }
    public void WriteComponentRes([In]String ResName, Component Instance)
    {
      WriteDescendentRes(ResName, Instance, null);
    }
    /// <summary>
    /// Virtual, so subclasses can override it. The TWriter gets a 4096-byte buffer and is freed in
    /// finally even if writing fails.
    /// </summary>
    public virtual void WriteDescendent(Component Instance, Component Ancestor)
    {
      TWriter Writer;
      Writer = new TWriter(this, 4096);
      try {
        Writer.WriteDescendent(Instance, Ancestor);
      } finally {
        Writer.Free();
      }
    }
    /// <summary>
    /// The three calls must run in this order. The header writes a zero size placeholder and
    /// reports the position just after it. The component is then written, and the fixup measures
    /// the bytes written since that position and patches them into the placeholder.
    /// </summary>
    public void WriteDescendentRes([In]String ResName, Component Instance, Component Ancestor)
    {
      int FixupInfo;
      WriteResourceHeader(ResName,out FixupInfo);
      WriteDescendent(Instance, Ancestor);
      FixupResourceHeader(FixupInfo);
    }
    /// <summary>
    /// Header layout: bytes FF 0A 00, then the name bytes, a zero terminator, bytes 30 10, and four
    /// zero bytes that serve as the size placeholder. Example: "Form1" becomes "FORM1". Name bytes
    /// go at 3..7, the terminator at 8, 30 10 at 9..10 and the size at 11..14, so 15 bytes are
    /// written.
    /// </summary>
    public void WriteResourceHeader([In]String ResName, out int FixupInfo)
    {
      int I;
      int Written;
      int ResNameLen;
      byte[] Header;
      AnsiString S;
      Header = new byte[80];
      Header[0] = 0xFF;
      Header[1] = 0x0A;
      Header[2] = 0;
      // The name is uppercased with the invariant locale and converted to ANSI bytes. Null data
      // counts as length 0.
      S.Data = DelphiSystem.StrToAnsiStr(SysUtils.UpperCase(ResName, TLocaleOptions.loInvariantLocale));
      byte[] T3 = S.Data;
      ResNameLen = (T3 != null) ? T3.Length : 0;
      // The length used for the terminator and trailing fields is capped at 63.
      if (ResNameLen > 63) ResNameLen = 63;
      int T4 = 1;
      byte[] T5 = S.Data;
      I = (T5 != null) ? T5.Length : 0;
      // Copies name byte k (counting from 1) to Header[2+k], so the name starts at index 3. The
      // loop is skipped for an empty name.
      if (I >= T4)
      {
        I++;
        do {
          Header[2 + T4] = (byte)(S.Data[T4-1]);
          T4 = T4 + 1;
        } while (T4 != I);
      }
      Header[3 + ResNameLen] = 0;
      // Written is 3 prefix bytes, plus the name, plus 1 terminator, plus 2 bytes, plus the 4-byte
      // size. With a 5-byte name that is 15, and the fixed bytes land at Written-6 through
      // Written-1.
      Written = ResNameLen + 10;
      Header[Written - 6] = 0x30;
      Header[Written - 5] = 0x10;
      Header[Written - 4] = 0;
      Header[Written - 3] = 0;
      Header[Written - 2] = 0;
      Header[Written - 1] = 0;
      WriteBuffer(Header, Written);
      // FixupInfo is the position just past the size placeholder, so the placeholder sits at
      // FixupInfo-4.
      FixupInfo = (int)(Position);
    }
    /// <summary>
    /// Example: the header ends at 15 and 200 bytes of data follow, so Position is 215. ResSize is
    /// 200, those 4 bytes are written at offset 11, and the position returns to 215, the end of the
    /// data.
    /// </summary>
    public void FixupResourceHeader(int FixupInfo)
    {
      int ResSize = (int)(Position - FixupInfo);
      Position = FixupInfo - 4;
      WriteBuffer(ResSize, 4);
      Position = FixupInfo + ResSize;
    }
    /// <summary>
    /// Validates the resource header and leaves the position just past it. It reads ahead and then
    /// seeks back by however much was overread.
    /// </summary>
    public void ReadResHeader()
    {
      int  I, J, BytesRead;
      byte[] Header;
      Header = new byte[80];
      I=0; do {  Header[I] = 0; I = I + 1; } while (I != 80);
      // At most 79 of the 80 bytes are read, so Header[79] stays zero and the terminator scan
      // below always stops inside the array.
      BytesRead = Read(ref Header, 79);
      if ((Header[0] == 0xFF) && (Header[1] == 0x0A) && (Header[2] == 0))
      {
        J = 0;
        while (Header[3+J] != 0) J = J + 1;
        // J is the name length. The header ends at J+10, so seeking by J+10-BytesRead from the
        // current position lands right after it. Example: J 5 and BytesRead 79 seek back 64, from
        // 79 to 15.
        Seek(J + 10 - BytesRead, TSeekOrigin.soCurrent);
      }
      else
        throw new EInvalidImage(DelphiSystem.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SInvalidImage"));
    }
    /// <summary>
    /// Reading it seeks by zero from the current position; assigning it seeks from the beginning.
    /// </summary>
    [BrowsableAttribute(false)]
    public long Position { get {
      long result = GetPosition();
      return result;
    }
    [param: In]
    set {
      SetPosition(value);
    }
    }
    /// <summary>
    /// Reading it calls GetSize, which restores the position; assigning it goes to the subclass's
    /// SetSize.
    /// </summary>
    [BrowsableAttribute(false)]
    public long Size { get {
      long result = GetSize();
      return result;
    }
    set {
      SetSize(value);
    }
    }
    /// <summary>
    /// These members forward to TObjectHelper, passing this instance or the supplied MetaClass, and
    /// add no logic of their own.
    /// </summary>
    public void Free() {TObjectHelper.Free(this);}
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType() {return TObjectHelper.ClassType(this);}
    [TMethodAttribute(4u)]
  static public string ClassName(MetaClass Self){return TObjectHelper.ClassName(Self);}
    [TMethodAttribute(4u)]
  static public bool ClassNameIs(MetaClass Self, [In]string Name){return TObjectHelper.ClassNameIs(Self, Name);}
    [TMethodAttribute(4u)]
    [return: TAliasType(typeof(ClassReference))]
  static public ClassReference ClassParent(MetaClass Self){return TObjectHelper.ClassParent(Self);}
    [TMethodAttribute(4u)]
  static public System.Type ClassInfo(MetaClass Self){return TObjectHelper.ClassInfo(Self);}
    [TMethodAttribute(4u)]
  static public bool InheritsFrom(MetaClass Self, ClassReference AClass){return TObjectHelper.InheritsFrom(Self, AClass);}
    [TMethodAttribute(4u)]
  static public MemberInfo MethodAddress(MetaClass Self, [In]string AName){return TObjectHelper.MethodAddress(Self, AName);}
    [TMethodAttribute(4u)]
  static public string MethodName(MetaClass Self, MemberInfo ACode){return TObjectHelper.MethodName(Self, ACode);}
    public object FieldAddress([In]string AName){return TObjectHelper.FieldAddress(this, AName);}
    public void Dispatch(ref object Message) {TObjectHelper.Dispatch(this, ref Message);}
    /// <summary>
    /// Forces the Units.Classes class constructor to run before TStream is first used.
    /// </summary>
    static TStream()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
    }
    public TStream()
    {
    }
    /// <summary>
    /// A class reference bound to TStream's type handle.
    /// </summary>
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public class MetaClass : ClassReference
    {
      static public TStream.MetaClass DefaultInstance;
      public MetaClass()
        : base(typeof(TStream).TypeHandle)
      {
      }
      /// <summary>
      /// Creates the shared DefaultInstance and makes sure TStream's own static constructor has
      /// run.
      /// </summary>
      static MetaClass()
      {
        DefaultInstance = new TStream.MetaClass();
        RuntimeHelpers.RunClassConstructor(typeof(TStream).TypeHandle);
      }
      public new virtual object NewInstance()
      {
        object result = Activator.CreateInstance(typeof(TStream));
        return result;
      }
    }
  }
}
