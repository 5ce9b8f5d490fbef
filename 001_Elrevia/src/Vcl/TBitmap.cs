using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// The handles of a bitmap. FHandle is what Handle gives: the DIB section itself (FDIBHandle)
  /// or, with HandleType bmDDB, a device-dependent copy. A dormant bitmap keeps only the .bmp
  /// bytes in FSaveStream.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TBitmapImage : TSharedImage
  {
    internal uint FHandle;
    internal uint FMaskHandle;
    internal uint FPalette;
    internal uint FDIBHandle;
    internal tagDIBSECTION FDIB;
    internal byte[] FSaveStream;

    protected internal override void FreeHandle()
    {
      // With HandleType bmDIB, FHandle is the DIB section itself.
      foreach (uint H in new[] { FHandle, FMaskHandle, FDIBHandle == FHandle ? 0 : FDIBHandle })
        if (H != 0)
        {
          Graphics.DeselectBitmap(H);
          Windows.DeleteObject(H);
        }
      Graphics.InternalDeletePalette(FPalette);
      FHandle = 0;
      FMaskHandle = 0;
      FDIBHandle = 0;
      FPalette = 0;
    }
  }

  /// <summary>
  /// The canvas of a bitmap: a memory DC with the bitmap selected, made when drawing starts and
  /// freed whenever the bitmap's handle must be free (FreeContext).
  /// </summary>
  internal class BitmapCanvas : TCanvas
  {
    internal TBitmap FBitmap;
    internal uint FOldBitmap;

    public BitmapCanvas(TBitmap ABitmap)
    {
      FBitmap = ABitmap;
    }

    public override void Dispose()
    {
      FreeContext();
      base.Dispose();
    }

    protected internal override void CreateHandle()
    {
      if (FBitmap != null)
      {
        Lock();
        try
        {
          FBitmap.HandleNeeded();
          Graphics.DeselectBitmap(FBitmap.FImage.FHandle);
          uint H = Windows.CreateCompatibleDC(0);
          FOldBitmap = FBitmap.FImage.FHandle != 0 ? Windows.SelectObject(H, FBitmap.FImage.FHandle) : 0;
          Handle = H;
          Graphics.BitmapCanvasList.Add(this);
        }
        finally
        {
          Unlock();
        }
      }
    }

    public void FreeContext()
    {
      if (FHandle != 0)
      {
        Lock();
        try
        {
          if (FOldBitmap != 0) Windows.SelectObject(FHandle, FOldBitmap);
          uint H = FHandle;
          Handle = 0;
          Windows.DeleteDC(H);
          Graphics.BitmapCanvasList.Remove(this);
        }
        finally
        {
          Unlock();
        }
      }
    }
  }

  /// <summary>
  /// A bitmap kept in a DIB section (or a device-dependent bitmap when HandleType says so), read
  /// from and written to .bmp files: file header, info header, colour table and bits.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TBitmap : TGraphic, IDisposable
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class TBitmapClass : TGraphic.GraphicClass
    {
      public static TBitmapClass Instance;

      public TBitmapClass()
      {
        FInstanceTypeHandle = typeof(TBitmap).TypeHandle;
        FClassParent = TGraphic.GraphicClass.Instance2;
      }

      static TBitmapClass()
      {
        Instance = new TBitmapClass();
        RuntimeHelpers.RunClassConstructor(typeof(TBitmap).TypeHandle);
      }

      public override object Create()
      {
        return new TBitmap();
      }
    }

    internal TBitmapImage FImage;
    internal BitmapCanvas FCanvas;
    protected internal bool Disposed_;

    public TBitmap()
    {
      FImage = new TBitmapImage();
      FImage.Reference();
    }

    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        FreeContext();
        if (FCanvas != null) FCanvas.Free();
        FImage.Release();
        Disposed_ = true;
      }
    }

    internal void FreeContext()
    {
      if (FCanvas != null) FCanvas.FreeContext();
    }

    /// <summary>
    /// Makes a new DIB section (or, for bits 0, a bitmap compatible with the screen) of the size
    /// and depth given. Colour tables start as the 16 system colours.
    /// </summary>
    internal static uint NewBitmap(int AWidth, int AHeight, int Bits)
    {
      if (AWidth <= 0 || AHeight <= 0) return 0;
      if (Bits == 0)
      {
        uint DC = Windows.GetDC(0);
        try
        {
          return (uint) Graphics.GDICheck((int) Windows.CreateCompatibleBitmap(DC, AWidth, AHeight));
        }
        finally
        {
          Windows.ReleaseDC(0, DC);
        }
      }
      tagBITMAPINFO BI = default(tagBITMAPINFO);
      BI.__Initialize__();
      BI.bmiHeader.biSize = 40;
      BI.bmiHeader.biWidth = AWidth;
      BI.bmiHeader.biHeight = AHeight;
      BI.bmiHeader.biPlanes = 1;
      BI.bmiHeader.biBitCount = (ushort) Bits;
      IntPtr BitsPtr;
      uint Result = (uint) Graphics.GDICheck((int) Windows.CreateDIBSection(0, ref BI, 0, out BitsPtr, 0, 0));
      if (Bits <= 8)
      {
        uint[] Table = new uint[16];
        for (int I = 0; I < 16; I++) Table[I] = (uint) Graphics.SystemPaletteColors[I];
        // COLORREF order to RGBQUAD order; two colours for a monochrome bitmap: black and white.
        Graphics.ByteSwapColors(ref Table, 16);
        if (Bits == 1) Table[1] = 0xFFFFFF;
        SetColorTable(Result, Table, Bits == 1 ? 2 : 16);
      }
      return Result;
    }

    internal static void SetColorTable(uint DIB, uint[] Table, int Count)
    {
      uint DC = Windows.CreateCompatibleDC(0);
      uint Old = Windows.SelectObject(DC, DIB);
      Windows.SetDIBColorTable(DC, 0, (uint) Count, Table);
      Windows.SelectObject(DC, Old);
      Windows.DeleteDC(DC);
    }

    /// <summary>
    /// Gives this bitmap a private image holding Handle, which it then owns.
    /// </summary>
    internal void NewImage(uint Handle)
    {
      TBitmapImage Image = new TBitmapImage();
      Image.FHandle = Handle;
      if (Handle != 0 && Windows.GetObject(Handle, Marshal.SizeOf(typeof(tagDIBSECTION)), out Image.FDIB) == Marshal.SizeOf(typeof(tagDIBSECTION)))
        Image.FDIBHandle = Handle;
      Image.Reference();
      FreeContext();
      FImage.Release();
      FImage = Image;
    }

    /// <summary>
    /// Replaces the image by one of the new size and depth holding the old picture at its top
    /// left corner, as the old handle is copied onto the new one.
    /// </summary>
    internal void CopyImage(int AWidth, int AHeight, int Bits)
    {
      HandleNeeded();
      uint Old = FImage.FHandle;
      uint New = NewBitmap(AWidth, AHeight, Bits);
      if (Old != 0 && New != 0)
      {
        if (Bits != 0 && Bits <= 8 && Bits == FImage.FDIB.dsBmih.biBitCount)
        {
          uint[] Table = new uint[256];
          uint DC0 = Windows.CreateCompatibleDC(0);
          uint Sel = Windows.SelectObject(DC0, Old);
          int Count = (int) Windows.GetDIBColorTable(DC0, 0, 256, Table);
          Windows.SelectObject(DC0, Sel);
          Windows.DeleteDC(DC0);
          SetColorTable(New, Table, Count);
        }
        FreeContext();
        uint SrcDC = Windows.CreateCompatibleDC(0), DstDC = Windows.CreateCompatibleDC(0);
        uint OldSrc = Windows.SelectObject(SrcDC, Old), OldDst = Windows.SelectObject(DstDC, New);
        Windows.BitBlt(DstDC, 0, 0, System.Math.Min(AWidth, Width), System.Math.Min(AHeight, Height), SrcDC, 0, 0, 0xCC0020);
        Windows.SelectObject(SrcDC, OldSrc);
        Windows.SelectObject(DstDC, OldDst);
        Windows.DeleteDC(SrcDC);
        Windows.DeleteDC(DstDC);
      }
      NewImage(New);
      // An empty image keeps the size and depth asked for until both sides are set.
      if (New == 0)
      {
        FImage.FDIB.dsBm.bmWidth = AWidth;
        FImage.FDIB.dsBm.bmHeight = AHeight;
        FImage.FDIB.dsBmih.biBitCount = (ushort) Bits;
      }
    }

    internal int BitCount()
    {
      return FImage.FDIBHandle != 0 || FImage.FHandle == 0 ? FImage.FDIB.dsBmih.biBitCount : 0;
    }

    /// <summary>
    /// A dormant bitmap gets its handle back from the saved .bmp bytes.
    /// </summary>
    internal void HandleNeeded()
    {
      if (FImage.FHandle == 0 && FImage.FSaveStream != null)
      {
        byte[] Data = FImage.FSaveStream;
        FImage.FSaveStream = null;
        ReadDIB(Data);
      }
    }

    /// <summary>
    /// Copy on write: before the canvas draws, a bitmap sharing its image with others gets its own.
    /// </summary>
    internal void Changing(object Sender)
    {
      if (FImage.FRefCount > 1)
      {
        if (FImage.FHandle == 0 && FImage.FSaveStream != null)
        {
          byte[] Data = FImage.FSaveStream;
          NewImage(0);
          ReadDIB(Data);
        }
        else
          CopyImage(Width, Height, BitCount());
      }
    }

    /// <summary>
    /// Reads a .bmp image: BITMAPFILEHEADER, a core or info header, the colour table and
    /// uncompressed bits, bottom-up or top-down.
    /// </summary>
    internal void ReadDIB(byte[] D)
    {
      int HeaderSize, W, H, Bits, Compression = 0, Colors = 0, EntrySize = 4;
      if (D.Length < 26 || D[0] != (byte) 'B' || D[1] != (byte) 'M') Graphics.InvalidBitmap();
      int BitsOffset = BitConverter.ToInt32(D, 10);
      HeaderSize = BitConverter.ToInt32(D, 14);
      if (HeaderSize == 12)
      {
        W = BitConverter.ToInt16(D, 18);
        H = BitConverter.ToInt16(D, 20);
        Bits = BitConverter.ToUInt16(D, 24);
        EntrySize = 3;
      }
      else
      {
        if (HeaderSize < 40 || D.Length < 54) Graphics.InvalidBitmap();
        W = BitConverter.ToInt32(D, 18);
        H = BitConverter.ToInt32(D, 22);
        Bits = BitConverter.ToUInt16(D, 28);
        Compression = BitConverter.ToInt32(D, 30);
        Colors = BitConverter.ToInt32(D, 46);
      }
      bool TopDown = H < 0;
      H = System.Math.Abs(H);
      // Run-length encoded bits are not read; three masks after an info header are skipped.
      if ((Compression != 0 && Compression != 3) || Array.IndexOf(new[] { 1, 4, 8, 16, 24, 32 }, Bits) < 0) Graphics.InvalidBitmap();
      int Stride = Graphics.BytesPerScanline(W, Bits, 32);
      if (W <= 0 || BitsOffset < 0 || BitsOffset + (long) Stride * H > D.Length) Graphics.InvalidBitmap();
      uint Handle = NewBitmap(W, H, Bits);
      if (Bits <= 8)
      {
        if (Colors <= 0 || Colors > 1 << Bits) Colors = 1 << Bits;
        int TableOffset = 14 + HeaderSize + (Compression == 3 && HeaderSize == 40 ? 12 : 0);
        uint[] Table = new uint[Colors];
        for (int I = 0; I < Colors && TableOffset + I * EntrySize + 3 <= D.Length; I++)
          Table[I] = (uint) (D[TableOffset + I * EntrySize] | D[TableOffset + I * EntrySize + 1] << 8 | D[TableOffset + I * EntrySize + 2] << 16);
        SetColorTable(Handle, Table, Colors);
      }
      tagDIBSECTION DIB;
      Windows.GetObject(Handle, Marshal.SizeOf(typeof(tagDIBSECTION)), out DIB);
      for (int Row = 0; Row < H; Row++)
        Marshal.Copy(D, BitsOffset + (TopDown ? H - 1 - Row : Row) * Stride, DIB.dsBm.bmBits + Row * Stride, Stride);
      NewImage(Handle);
    }

    /// <summary>
    /// The image as a .bmp file: file header, info header with its colour table, then the bits as
    /// GetDIBits gives them (bottom-up). An empty bitmap gives no bytes.
    /// </summary>
    internal byte[] WriteDIB()
    {
      HandleNeeded();
      uint Handle = FImage.FHandle;
      if (Handle == 0) return new byte[0];
      uint InfoSize = 0, ImageSize = 0;
      Graphics.GetDIBSizes(Handle, ref InfoSize, ref ImageSize);
      byte[] Bits = new byte[ImageSize];
      // GetDIB writes a whole BITMAPINFO before the colour table is known.
      IntPtr Info = Marshal.AllocHGlobal(System.Math.Max((int) InfoSize, Marshal.SizeOf(typeof(tagBITMAPINFO))));
      try
      {
        if (!Graphics.GetDIB(Handle, FImage.FPalette, Info, ref Bits)) Graphics.InvalidBitmap();
        byte[] Result = new byte[14 + InfoSize + ImageSize];
        Result[0] = (byte) 'B';
        Result[1] = (byte) 'M';
        BitConverter.GetBytes(Result.Length).CopyTo(Result, 2);
        BitConverter.GetBytes(14 + (int) InfoSize).CopyTo(Result, 10);
        Marshal.Copy(Info, Result, 14, (int) InfoSize);
        Bits.CopyTo(Result, 14 + InfoSize);
        return Result;
      }
      finally
      {
        Marshal.FreeHGlobal(Info);
      }
    }

    protected internal override void Draw(TCanvas ACanvas, [In] TRect Rect)
    {
      HandleNeeded();
      if (FImage.FHandle == 0) return;
      Canvas.RequiredState(TCanvasState.csHandleValid);
      ACanvas.RequiredState(TCanvasState.csHandleValid);
      Windows.StretchBlt(ACanvas.FHandle, Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top, FCanvas.FHandle, 0, 0, Width, Height, (uint) ACanvas.FCopyMode);
    }

    protected internal override bool GetEmpty()
    {
      return FImage.FHandle == 0 && FImage.FSaveStream == null;
    }

    protected internal override int GetHeight()
    {
      HandleNeeded();
      return System.Math.Abs(FImage.FDIB.dsBm.bmHeight);
    }

    protected internal override int GetWidth()
    {
      HandleNeeded();
      return FImage.FDIB.dsBm.bmWidth;
    }

    protected internal override void SetHeight(int Value)
    {
      SetSize(Width, Value);
    }

    protected internal override void SetWidth(int Value)
    {
      SetSize(Value, Height);
    }

    public override void SetSize(int AWidth, int AHeight)
    {
      if (AWidth != Width || AHeight != Height)
      {
        // A new bitmap is a device bitmap unless its depth was set before.
        CopyImage(AWidth, AHeight, FImage.FHandle == 0 && FImage.FDIB.dsBmih.biBitCount == 0 ? 32 : BitCount());
        Changed(this);
      }
    }

    public override void Assign(MarshalByRefObject Source)
    {
      if (Source == null || Source is TBitmap)
      {
        TBitmapImage Image = Source == null ? new TBitmapImage() : ((TBitmap) Source).FImage;
        Image.Reference();
        FreeContext();
        FImage.Release();
        FImage = Image;
        if (Source != null) FTransparent = ((TBitmap) Source).FTransparent;
        Changed(this);
      }
      else
        base.Assign(Source);
    }

    /// <summary>
    /// Frees the handle and keeps the picture as .bmp bytes, taken back on the next use.
    /// </summary>
    public void Dormant()
    {
      if (FImage.FHandle != 0)
      {
        byte[] Data = WriteDIB();
        FreeContext();
        FImage.FreeHandle();
        FImage.FSaveStream = Data;
      }
    }

    public override void LoadFromStream(TStream Stream)
    {
      byte[] Data = new byte[Stream.Size - Stream.Position];
      Stream.ReadBuffer(Data, Data.Length);
      ReadDIB(Data);
      Changed(this);
    }

    public override void SaveToStream(TStream Stream)
    {
      byte[] Data = WriteDIB();
      Stream.WriteBuffer(Data, Data.Length);
    }

    public override void LoadFromClipboardFormat(ushort AFormat, int AData, [HPALETTE] uint APalette)
    {
      if (AFormat != 2 || AData == 0) Graphics.InvalidGraphic(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), Consts.SUnknownClipboardFormat));
      Handle = (uint) AData;
    }

    public override void SaveToClipboardFormat(ref ushort AFormat, ref int AData, [HPALETTE] ref uint APalette)
    {
      AFormat = 2;
      AData = (int) Handle;
      APalette = 0;
    }

    /// <summary>
    /// Loads the .bmp bytes or the image that a .NET resource holds under ResName.
    /// </summary>
    public void LoadFromResourceName([In] string ResName, [In] string BaseName, System.Reflection.Assembly ResourceAssembly, System.Globalization.CultureInfo Culture = null)
    {
      object Res = new System.Resources.ResourceManager(BaseName, ResourceAssembly).GetObject(ResName, Culture);
      if (Res is System.Drawing.Image)
      {
        System.IO.MemoryStream MS = new System.IO.MemoryStream();
        ((System.Drawing.Image) Res).Save(MS, System.Drawing.Imaging.ImageFormat.Bmp);
        Res = MS.ToArray();
      }
      if (!(Res is byte[])) Graphics.InvalidBitmap();
      ReadDIB((byte[]) Res);
      Changed(this);
    }

    /// <summary>
    /// Hands the bitmap handle to the caller, who then owns it; the bitmap becomes empty.
    /// </summary>
    [return: HBITMAP]
    public uint ReleaseHandle()
    {
      Changing(this);
      HandleNeeded();
      FreeContext();
      uint Result = FImage.FHandle;
      if (Result == FImage.FDIBHandle) FImage.FDIBHandle = 0;
      FImage.FHandle = 0;
      FImage.FDIB = default(tagDIBSECTION);
      return Result;
    }

    [Browsable(false)]
    public TCanvas Canvas
    {
      get
      {
        if (FCanvas == null)
        {
          FCanvas = new BitmapCanvas(this);
          FCanvas.OnChanging += Changing;
          FCanvas.OnChange += Changed;
        }
        return FCanvas;
      }
    }

    [HBITMAP]
    [Browsable(false)]
    public uint Handle
    {
      [return: HBITMAP]
      get
      {
        HandleNeeded();
        return FImage.FHandle;
      }
      [param: HBITMAP]
      set
      {
        if (value != FImage.FHandle)
        {
          NewImage(value);
          Changed(this);
        }
      }
    }

    /// <summary>
    /// bmDDB gives Handle as a device bitmap copied from the DIB section; bmDIB the other way.
    /// </summary>
    [Browsable(false)]
    public TBitmapHandleType HandleType
    {
      get { return FImage.FHandle != 0 && FImage.FDIBHandle == 0 ? TBitmapHandleType.bmDDB : TBitmapHandleType.bmDIB; }
      set
      {
        if (value != HandleType && !Empty)
        {
          CopyImage(Width, Height, value == TBitmapHandleType.bmDDB ? 0 : 32);
          Changed(this);
        }
      }
    }

    public TPixelFormat PixelFormat
    {
      get
      {
        switch (BitCount())
        {
          case 1: return TPixelFormat.pf1bit;
          case 4: return TPixelFormat.pf4bit;
          case 8: return TPixelFormat.pf8bit;
          case 16: return TPixelFormat.pf16bit;
          case 24: return TPixelFormat.pf24bit;
          case 32: return TPixelFormat.pf32bit;
        }
        return TPixelFormat.pfDevice;
      }
      set
      {
        int Bits = Array.IndexOf(new[] { TPixelFormat.pfDevice, TPixelFormat.pf1bit, TPixelFormat.pf4bit, TPixelFormat.pf8bit, TPixelFormat.pf15bit, TPixelFormat.pf16bit, TPixelFormat.pf24bit, TPixelFormat.pf32bit }, value);
        if (Bits < 0) Graphics.InvalidGraphic(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), Consts.SInvalidPixelFormat));
        Bits = new[] { 0, 1, 4, 8, 16, 16, 24, 32 }[Bits];
        if (value != PixelFormat)
        {
          if (Empty)
            FImage.FDIB.dsBmih.biBitCount = (ushort) Bits;
          else
            CopyImage(Width, Height, Bits);
          Changed(this);
        }
      }
    }

    static TBitmap()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
    }
  }
}
