/*
 * Keeps an enhanced metafile's handle, palette and size in a shared image record and moves
 * metafiles into and out of it. A metafile can come in from a handle, from a clipboard copy, from
 * an enhanced-metafile stream or from a placeable Windows-metafile stream, and it goes out as a
 * placeable Windows-metafile stream. All paths store the size in hundredths of a millimetre, and
 * FInch keeps the units per inch read from a Windows metafile so writing can reuse them. SetHandle
 * calls UniqueImage and the stream readers call NewImage before they write into FImage.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// The shared data of metafiles: the enhanced metafile handle, the size in 0.01 mm units (or,
  /// with Inch set, a Windows metafile's units) and the size asked for while there is no handle.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TMetafileImage : TSharedImage
  {
    /// <summary>
    /// Enhanced metafile handle, 0 when there is none.
    /// </summary>
    internal int FHandle;
    internal int FWidth;
    internal int FHeight;
    internal uint FPalette;
    internal ushort FInch;
    internal int FTempWidth;
    internal int FTempHeight;

    protected internal override void FreeHandle()
    {
      if (FHandle != 0) Windows.DeleteEnhMetaFile((uint) FHandle);
      // The palette is passed on even when 0. Both fields are then zeroed, so a later call finds
      // nothing to delete.
      Graphics.InternalDeletePalette(FPalette);
      FHandle = 0;
      FPalette = 0;
    }
  }

  public partial class TMetafile
  {
    /// <summary>
    /// The key a placeable header must carry. ReadWMFStream rejects any other value and
    /// WriteWMFStream writes it.
    /// </summary>
    internal const uint WMFKey = 0x9AC6CDD7;

    /// <summary>
    /// Takes Value as the image's handle; its frame gives the size.
    /// </summary>
    internal void SetHandle(int Value)
    {
      tagENHMETAHEADER EnhHeader = default(tagENHMETAHEADER);
      // A nonzero handle whose header cannot be read raises before the image is touched.
      if (Value != 0 && Windows.GetEnhMetaFileHeader((uint) Value, (uint) Marshal.SizeOf(EnhHeader), out EnhHeader) == 0) Graphics.InvalidMetafile();
      UniqueImage();
      // The previous handle and palette are released, so from here on the image owns Value.
      if (FImage.FHandle != 0) Windows.DeleteEnhMetaFile((uint) FImage.FHandle);
      Graphics.InternalDeletePalette(FImage.FPalette);
      FImage.FPalette = 0;
      FImage.FHandle = Value;
      FImage.FTempWidth = 0;
      FImage.FTempHeight = 0;
      if (Value != 0)
      {
        // The frame is in hundredths of a millimetre: a frame from (0,0) to (2540,1270) gives 2540
        // by 1270, one inch by half an inch. A zero Value keeps the old size.
        FImage.FWidth = EnhHeader.rclFrame.Right - EnhHeader.rclFrame.Left;
        FImage.FHeight = EnhHeader.rclFrame.Bottom - EnhHeader.rclFrame.Top;
        FImage.FInch = 0;
      }
      PaletteModified = Palette != 0;
      Changed(this);
    }

    protected internal void ReadEMFStream(TStream Stream)
    {
      byte[] Head = new byte[Marshal.SizeOf(typeof(tagENHMETAHEADER))];
      Stream.ReadBuffer(Head, Head.Length);
      tagENHMETAHEADER EnhHeader = (tagENHMETAHEADER) WinUtils.BytesToStructure(Head, typeof(tagENHMETAHEADER));
      // Both the signature and a declared size at least as large as the header are required before
      // any further read.
      if (EnhHeader.dSignature != 1179469088 || EnhHeader.nBytes < Head.Length) Graphics.InvalidMetafile();
      // Data holds the whole metafile and Rest the part after the header. An nBytes of 5000 means
      // 5000 minus Head.Length more bytes are read.
      byte[] Data = new byte[EnhHeader.nBytes], Rest = new byte[Data.Length - Head.Length];
      Stream.ReadBuffer(Rest, Rest.Length);
      Head.CopyTo(Data, 0);
      Rest.CopyTo(Data, Head.Length);
      NewImage();
      // SetEnhMetaFileBits takes the header and records as one buffer, which is why both were
      // copied into Data.
      FImage.FHandle = (int) Graphics.GDICheck((int) Windows.SetEnhMetaFileBits((uint) Data.Length, Data));
      FImage.FWidth = EnhHeader.rclFrame.Right - EnhHeader.rclFrame.Left;
      FImage.FHeight = EnhHeader.rclFrame.Bottom - EnhHeader.rclFrame.Top;
      FImage.FInch = 0;
      FEnhanced = true;
    }

    /// <summary>
    /// Reads a placeable Windows metafile of Length bytes: the header, checked by key and
    /// checksum, then the records.
    /// </summary>
    protected internal void ReadWMFStream(TStream Stream, int Length)
    {
      int HeadSize = Marshal.SizeOf(typeof(MetafileHeader));
      // Length counts the header too, so anything shorter than the header cannot be a placeable
      // metafile.
      if (Length < HeadSize) Graphics.InvalidMetafile();
      byte[] Head = new byte[HeadSize];
      Stream.ReadBuffer(Head, HeadSize);
      MetafileHeader WMF = (MetafileHeader) WinUtils.BytesToStructure(Head, typeof(MetafileHeader));
      // Inch is the divisor in the conversions below, so zero is rejected along with a wrong key
      // or checksum.
      if (WMF.Key != WMFKey || Graphics.ComputeAldusChecksum(ref WMF) != WMF.CheckSum || WMF.Inch == 0) Graphics.InvalidMetafile();
      byte[] Bits = new byte[Length - HeadSize];
      Stream.ReadBuffer(Bits, Bits.Length);
      tagMETAFILEPICT MFP = default(tagMETAFILEPICT);
      MFP.mm = 8;
      // Box units become hundredths of a millimetre: a box 1440 wide with Inch 1440 is one inch,
      // giving 2540.
      MFP.xExt = Windows.MulDiv(WMF.Box.Right - WMF.Box.Left, 2540, WMF.Inch);
      MFP.yExt = Windows.MulDiv(WMF.Box.Bottom - WMF.Box.Top, 2540, WMF.Inch);
      NewImage();
      FImage.FHandle = (int) Graphics.GDICheck((int) Windows.SetWinMetaFileBits((uint) Bits.Length, Bits, 0, ref MFP));
      FImage.FWidth = MFP.xExt;
      FImage.FHeight = MFP.yExt;
      // Inch is kept so WriteWMFStream can write the same units back.
      FImage.FInch = WMF.Inch;
      FEnhanced = false;
    }

    /// <summary>
    /// Writes a placeable header for the size in Inch units (96 when Inch is 0), then the records.
    /// </summary>
    protected internal void WriteWMFStream(TStream Stream)
    {
      // Without image data nothing is written.
      if (FImage == null) return;
      MetafileHeader WMF = default(MetafileHeader);
      WMF.Key = WMFKey;
      WMF.Inch = FImage.FInch != 0 ? FImage.FInch : (ushort) 96;
      // This is the reverse conversion: a width of 2540 with Inch 96 gives a box 96 wide. Left and
      // Top stay 0.
      WMF.Box.Right = (short) Windows.MulDiv(FImage.FWidth, WMF.Inch, 2540);
      WMF.Box.Bottom = (short) Windows.MulDiv(FImage.FHeight, WMF.Inch, 2540);
      // Computed last, from the header with Key, Inch and Box already filled.
      WMF.CheckSum = Graphics.ComputeAldusChecksum(ref WMF);
      uint DC = Windows.GetDC(0);
      try
      {
        // The first call passes no buffer and only asks for the size; the second call fills Bits.
        // A size of 0 writes the header with no records.
        int Size = (int) Windows.GetWinMetaFileBits((uint) FImage.FHandle, 0, IntPtr.Zero, 8, DC);
        byte[] Bits = new byte[Size];
        if (Size != 0) Windows.GetWinMetaFileBits((uint) FImage.FHandle, (uint) Size, Bits, 8, DC);
        byte[] Head = WinUtils.StructureToBytes(WMF);
        Stream.WriteBuffer(Head, Head.Length);
        Stream.WriteBuffer(Bits, Size);
      }
      finally
      {
        // The screen DC is released even when a write throws.
        Windows.ReleaseDC(0, DC);
      }
    }

    public override void LoadFromClipboardFormat(ushort AFormat, int AData, [HPALETTE] uint APalette)
    {
      // Any other format, or a zero handle, raises InvalidGraphic.
      if (AFormat != 14 || AData == 0) Graphics.InvalidGraphic(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), Consts.SUnknownClipboardFormat));
      // The clipboard's metafile is copied because SetHandle gives this image ownership of the
      // handle it receives.
      SetHandle((int) Windows.CopyEnhMetaFile((uint) AData, IntPtr.Zero));
    }
  }
}
