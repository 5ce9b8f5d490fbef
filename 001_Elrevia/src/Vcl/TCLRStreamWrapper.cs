using System;
using System.IO;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using consts = Elrevia.Vcl.Units.RTLConsts;

namespace Elrevia.Vcl
{
  /// <summary>
  /// A TStream over a .NET stream (Handle). Freeing the wrapper leaves Handle open: whoever made
  /// the .NET stream closes it.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class TCLRStreamWrapper : TStream
  {
    internal Stream FHandle;
    public TCLRStreamWrapper(Stream AHandle)
    {
      FHandle = AHandle;
    }
    public Stream Handle { get { return FHandle; } }
    protected internal override void SetSize(long NewSize)
    {
      FHandle.SetLength(NewSize);
    }
    /// <summary>
    /// A .NET stream may return fewer bytes than are left, so reading goes on until Count bytes
    /// are in or the stream ends.
    /// </summary>
    public override int Read(ref byte[] Buffer, int Offset, int Count)
    {
      int Result = 0;
      int N;
      while (Result < Count && (N = FHandle.Read(Buffer, Offset + Result, Count - Result)) > 0)
        Result = Result + N;
      return Result;
    }
    public override int Write([In] byte[] Buffer, int Offset, int Count)
    {
      FHandle.Write(Buffer, Offset, Count);
      return Count;
    }
    /// <summary>
    /// TSeekOrigin and SeekOrigin number their members alike.
    /// </summary>
    public override long Seek([In] long Offset, TSeekOrigin Origin)
    {
      return FHandle.Seek(Offset, (SeekOrigin)Origin);
    }
  }

  /// <summary>
  /// Shows a TStream as a .NET stream. Closing it leaves the TStream alone.
  /// </summary>
  public class TStreamToCLRStream : Stream
  {
    internal TStream FStream;
    public TStreamToCLRStream(TStream AStream)
    {
      FStream = AStream;
    }
    public override bool CanRead { get { return true; } }
    public override bool CanSeek { get { return true; } }
    public override bool CanWrite { get { return true; } }
    public override long Length { get { return FStream.Size; } }
    public override long Position
    {
      get { return FStream.Position; }
      set { FStream.Position = value; }
    }
    public override void Flush()
    {
    }
    public override int Read(byte[] buffer, int offset, int count)
    {
      return FStream.Read(ref buffer, offset, count);
    }
    public override long Seek(long offset, SeekOrigin origin)
    {
      return FStream.Seek(offset, (TSeekOrigin)origin);
    }
    public override void SetLength(long value)
    {
      FStream.Size = value;
    }
    /// <summary>
    /// A .NET stream writes all or throws, so a short write raises EWriteError.
    /// </summary>
    public override void Write(byte[] buffer, int offset, int count)
    {
      if (FStream.Write(buffer, offset, count) != count)
        throw new EWriteError(Elrevia.Delphi.Units.System.LoadResString(typeof(consts), "Elrevia.Vcl.RTLConsts:SWriteError"));
    }
  }
}
