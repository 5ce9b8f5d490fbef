/*
 * Implements an icon graphic, its shared image data, a cache of two-colour pattern bitmaps and a
 * brush wrapper over GDI brush handles. TIcon holds a reference-counted TIconImage that keeps the
 * icon as a System.Drawing.Icon, as raw stored bytes in a memory stream, or as both. HandleNeeded
 * builds the icon object from the bytes and ImageNeeded builds the bytes from the icon, each only
 * when needed. Several TIcon objects can share one TIconImage through Assign, and ReleaseHandle
 * splits a shared image off before taking its icon. TPatternManager hands out cached checkerboard
 * bitmaps per colour pair under a monitor lock. TBrush keeps its settings in TBrushData held by
 * the brush manager, swaps in new data on each change, and creates the GDI brush lazily in
 * GetHandle.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TIcon : TGraphic, System.IDisposable
  {
    /// <summary>
    /// Shared image. The constructor takes one reference to it, and NewImage, Assign and Dispose
    /// release that reference before swapping or dropping it.
    /// </summary>
    internal TIconImage FImage;
    /// <summary>
    /// Size requested through SetWidth, SetHeight or SetSize while no icon object exists; once
    /// FImage.FIcon is set those calls go to InvalidOperation instead.
    /// </summary>
    internal TPoint FRequestedSize;
    /// <summary>
    /// Set by Dispose so the reference on FImage is released only once.
    /// </summary>
    protected internal bool Disposed_;
    /// <summary>
    /// Returns the native handle of the icon, first building the icon object from stored bytes if
    /// needed; 0 when the image is empty. Converting through ToInt64 then uint keeps the low 32
    /// bits of the handle.
    /// </summary>
    [return: HICON]
    internal uint GetHandle()
    {
      uint Result;
      Result = 0;
      HandleNeeded();
      if (FImage.FIcon != null) Result = ((uint) FImage.FIcon.Handle.ToInt64());
      return Result;
    }
    
    /// <summary>
    /// Creates FImage.FIcon from FImage.FMemoryImage when only the stored bytes exist; if an icon
    /// object already exists or there are no bytes, nothing happens.
    /// </summary>
    internal  void HandleNeeded()
    {
      TIconImage I;
      System.Drawing.Icon NewIcon;
      NewIcon = null;
      I = FImage;
      if ((I.FIcon == null) && (I.FMemoryImage != null))
      {
        // Rewinds so both the type check and the Icon constructor read from the first stored byte.
        I.FMemoryImage.Position = 0;
        // Type 0 maps to the StockIcon handle, type 1 is parsed as icon data, and any other value
        // goes to InvalidIcon.
        switch (Elrevia.Vcl.Units.Graphics.GetStoredIconType(I.FMemoryImage))
        {
          case 0 :
            NewIcon = System.Drawing.Icon.FromHandle(new System.IntPtr((int) Elrevia.Vcl.Units.Graphics.StockIcon));
            break;
          case 1 :
            NewIcon = new System.Drawing.Icon((System.IO.Stream) I.FMemoryImage);
            break;
          default :
            Elrevia.Vcl.Units.Graphics.InvalidIcon();
            break;
        }
        // FSize is filled only here, so GetWidth and GetHeight report the real size only after the
        // icon object has been built.
        I.FSize.X = NewIcon.Size.Width;
        I.FSize.Y = NewIcon.Size.Height;
        I.FIcon = NewIcon;
      }
    }
    
    /// <summary>
    /// Makes sure FImage.FMemoryImage holds stored bytes, saving them from the icon object when
    /// only that exists. An image with neither a stream nor a live icon handle goes to InvalidIcon.
    /// </summary>
    internal  void ImageNeeded()
    {
      TIconImage I;
      TMemoryStream MS;
      I = FImage;
      if (I.FMemoryImage == null)
      {
        if ((I.FIcon == null) || ((I.FIcon != null) && (I.FIcon.Handle == System.IntPtr.Zero))) Elrevia.Vcl.Units.Graphics.InvalidIcon();
        MS = new TMemoryStream();
        try
        {
          // For the StockIcon handle, three two-byte zero fields are written in place of saving
          // the icon.
          if (GetHandle() == Elrevia.Vcl.Units.Graphics.StockIcon)
          {
            MS.WriteBuffer((sbyte) 0, 2);
            MS.WriteBuffer((sbyte) 0, 2);
            MS.WriteBuffer((sbyte) 0, 2);
          }
          else
          {
            I.FIcon.Save((System.IO.Stream) MS);
          }
        }
        catch (System.Exception E)
        {
          // Records the exception as the current exception object, unwrapping a
          // RuntimeWrappedException, then frees the partial stream and rethrows. FMemoryImage
          // stays null.
          Elrevia.Delphi.Units.System.ExceptObject = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException : E;
          MS.Free();
          throw;
        }
        // The stream is attached only after writing succeeds, so a failed save leaves no
        // half-written image behind.
        I.FMemoryImage = MS;
      }
    }
    
    /// <summary>
    /// Swaps in a fresh TIconImage that takes over the given icon and stream. Other TIcons that
    /// shared the old image keep it unchanged.
    /// </summary>
    internal  void NewImage(System.Drawing.Icon NewIcon, TMemoryStream NewImage)
    {
      TIconImage I;
      I = new TIconImage();
      try
      {
        I.FIcon = NewIcon;
        I.FMemoryImage = NewImage;
      }
      catch (System.Exception E)
      {
        Elrevia.Delphi.Units.System.ExceptObject = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException : E;
        I.Free();
        throw;
      }
      // Takes the new reference before releasing the old one, so FImage never points at an image
      // this object no longer holds.
      I.Reference();
      FImage.Release();
      FImage = I;
    }
    
    /// <summary>
    /// A zero handle yields an empty image. Any other value is wrapped with Icon.FromHandle and has
    /// no stored bytes, so SaveToStream will later save them from the icon. Changed is raised in
    /// both cases.
    /// </summary>
    internal  void SetHandle([HICON] uint Value)
    {
      if (Value == 0)
        NewImage(null, null);
      else
        NewImage(System.Drawing.Icon.FromHandle(new System.IntPtr((int) Value)), null);
      Changed(this);
    }

    /// <summary>
    /// Draws at the rectangle's top-left corner. RequiredState makes the canvas provide a valid
    /// device context before FHandle is read, and Handle builds the icon object first if needed.
    /// </summary>
    protected internal override void Draw(TCanvas ACanvas, [In] TRect Rect)
    {
      ACanvas.RequiredState((TCanvasState.csHandleValid));
      Elrevia.Vcl.Units.Windows.DrawIconEx(ACanvas.FHandle, Rect.Left, Rect.Top, Handle, 0, 0, 0, 0, 3);
    }
    
    /// <summary>
    /// An image counts as non-empty as soon as either representation exists, even before any icon
    /// object has been built from the bytes.
    /// </summary>
    protected internal override bool GetEmpty()
    {
      bool Result;
      TIconImage I;
      I = FImage;
      Result = ! (((I.FIcon != null) || (I.FMemoryImage != null)));
      return Result;
    }
    
    /// <summary>
    /// Falls back to the system icon height while FSize.Y is 0. This happens, for example, on an
    /// empty icon or on one loaded from a stream whose icon object has not been built yet.
    /// </summary>
    protected internal override int GetHeight()
    {
      int Result;
      Result = FImage.FSize.Y;
      if (Result == 0) Result = Elrevia.Vcl.Units.Windows.GetSystemMetrics(Elrevia.Vcl.Units.Windows.SM_CYICON);
      return Result;
    }
    
    /// <summary>
    /// Same fallback as GetHeight, using the system icon width.
    /// </summary>
    protected internal override int GetWidth()
    {
      int Result;
      Result = FImage.FSize.X;
      if (Result == 0) Result = Elrevia.Vcl.Units.Windows.GetSystemMetrics(Elrevia.Vcl.Units.Windows.SM_CXICON);
      return Result;
    }
    
    /// <summary>
    /// Only records the request while no icon object exists. With one, InvalidOperation is called
    /// with the SChangeIconSize resource text.
    /// </summary>
    protected internal override void SetHeight(int Value)
    {
      if (FImage.FIcon == null)
        FRequestedSize.Y = Value;
      else
        Elrevia.Vcl.Units.Graphics.InvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SChangeIconSize"));
    }
    
    /// <summary>
    /// Ignores the value; the constructor leaves icons marked transparent.
    /// </summary>
    protected internal override void SetTransparent(bool Value)
    {
    }
    
    protected internal override void SetWidth(int Value)
    {
      if (FImage.FIcon == null)
        FRequestedSize.X = Value;
      else
        Elrevia.Vcl.Units.Graphics.InvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SChangeIconSize"));
    }
    
    /// <summary>
    /// Starts with an empty shared image holding this object's single reference.
    /// </summary>
    public TIcon()
    {
      FTransparent = true;
      FImage = new TIconImage();
      FImage.Reference();
    }

    /// <summary>
    /// Drops this object's reference on the shared image, at most once thanks to Disposed_.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        FImage.Release();
        Disposed_ = true;
      }
    }
    
    /// <summary>
    /// Another TIcon's image is shared rather than copied, a null source empties this icon, and any
    /// other source goes to the base Assign.
    /// </summary>
    public override void Assign(System.MarshalByRefObject Source)
    {
      if ((Source == null) || (Source is TIcon))
      {
        // Referencing the source image before releasing the current one keeps the image alive when
        // both icons already share it, including assignment of an icon to itself.
        if (Source != null)
        {
          ((TIcon)Source).FImage.Reference();
          FImage.Release();
          FImage = ((TIcon)Source).FImage;
        }
        else
          NewImage(null, null);
        Changed(this);
      }
      else
        base.Assign(Source);
    }
    
    /// <summary>
    /// Reports whether a live icon object exists without creating one, unlike Handle, which builds
    /// it from stored bytes.
    /// </summary>
    public  bool HandleAllocated()
    {
      bool Result;
      Result = ! (((FImage == null) || (FImage.FIcon == null) || (FImage.FIcon.Handle == System.IntPtr.Zero)));
      return Result;
    }

    /// <summary>
    /// Icons cannot be read from or written to the clipboard; both clipboard methods go to
    /// InvalidOperation with the SIconToClipboard text.
    /// </summary>
    public override void LoadFromClipboardFormat(ushort AFormat, int AData, [HPALETTE] uint APalette)
    {
      Elrevia.Vcl.Units.Graphics.InvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SIconToClipboard"));
    }

    /// <summary>
    /// Looks the icon up through a ResourceManager for the given base name and assembly. A value
    /// that is null or not a System.Drawing.Icon becomes null through the as cast and leaves an
    /// empty image.
    /// </summary>
    public  void LoadFromResourceName([In] string ResName, [In] string BaseName, System.Reflection.Assembly ResourceAssembly, System.Globalization.CultureInfo Culture = null)
    {
      System.Resources.ResourceManager AResManager;
      AResManager = new System.Resources.ResourceManager(BaseName, ResourceAssembly);
      NewImage(AResManager.GetObject(ResName, Culture) as System.Drawing.Icon, null);
    }
    
    /// <summary>
    /// Same lookup, but the resource set type is also passed to the ResourceManager.
    /// </summary>
    public  void LoadFromResourceName([In] string ResName, [In] string BaseName, System.Reflection.Assembly ResourceAssembly, System.Type ResourceSet, System.Globalization.CultureInfo Culture = null)
    {
      System.Resources.ResourceManager AResManager;
      AResManager = new System.Resources.ResourceManager(BaseName, ResourceAssembly, ResourceSet);
      NewImage(AResManager.GetObject(ResName, Culture) as System.Drawing.Icon, null);
    }
    
    /// <summary>
    /// Same lookup, with the ResourceManager derived from AType.
    /// </summary>
    public  void LoadFromResourceName([In] string ResName, System.Type AType, System.Globalization.CultureInfo Culture = null)
    {
      System.Resources.ResourceManager AResManager;
      AResManager = new System.Resources.ResourceManager(AType);
      NewImage(AResManager.GetObject(ResName, Culture) as System.Drawing.Icon, null);
    }
    
    /// <summary>
    /// Loads through the Windows LoadIcon call on the module instance and then goes through
    /// SetHandle, so a zero result empties the icon and Changed is raised.
    /// </summary>
    public  void LoadFromResourceName(int Instance, [In] string ResName)
    {
      SetHandle(Elrevia.Vcl.Units.Windows.LoadIcon(Instance, ResName));
    }
    
    /// <summary>
    /// Same as the name overload, but selects the resource by numeric ID.
    /// </summary>
    public  void LoadFromResourceID(int Instance, int ResID)
    {
      SetHandle(Elrevia.Vcl.Units.Windows.LoadIcon(Instance, ResID));
    }
    
    /// <summary>
    /// Copies everything from the stream's current position to its end into a private memory stream
    /// and keeps only those bytes. HandleNeeded creates the icon object later.
    /// </summary>
    public override void LoadFromStream(TStream Stream)
    {
      ushort ImageType;
      TMemoryStream MS;
      MS = new TMemoryStream();
      try
      {
        // Sizes the buffer to the remaining bytes; for example, Size 1000 and Position 200 give
        // 800 bytes.
        MS.SetSize(Stream.Size - Stream.Position);
        Stream.ReadBuffer(MS.Memory, (int) MS.Size);
        ImageType = Elrevia.Vcl.Units.Graphics.GetStoredIconType(MS);
        // Only stored types 0 and 1 are accepted, matching the cases HandleNeeded can build.
        if (ImageType > 1) Elrevia.Vcl.Units.Graphics.InvalidIcon();
        // NewImage takes ownership of MS. On any earlier failure the catch frees MS and rethrows,
        // leaving the current image untouched.
        NewImage(null, MS);
      }
      catch (System.Exception E)
      {
        Elrevia.Delphi.Units.System.ExceptObject = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException : E;
        MS.Free();
        throw;
      }
      Changed(this);
    }

    /// <summary>
    /// Hands out a copy of the icon's native handle via CopyIcon and frees the icon object, so the
    /// caller owns the returned handle. A shared image is first replaced by a private clone so that
    /// icons sharing it keep their icon object. Afterwards only stored bytes, if any, remain; after
    /// the clone step there are none, and the icon reads as empty.
    /// </summary>
    [return: HICON]
    public  uint ReleaseHandle()
    {
      uint Result;
      TIconImage I;
      HandleNeeded();
      I = FImage;
      if (I.FRefCount > 1) { NewImage((System.Drawing.Icon) I.FIcon.Clone(), null); I = FImage; }
      Result = Elrevia.Vcl.Units.Windows.CopyIcon((uint) I.FIcon.Handle.ToInt64());
      Elrevia.Delphi.TObjectHelper.Free(I.FIcon);
      I.FIcon = null;
      Changed(this);
      return Result;
    }
    
    public override void SaveToClipboardFormat(ref ushort AFormat, ref int AData, [HPALETTE] ref uint APalette)
    {
      Elrevia.Vcl.Units.Graphics.InvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SIconToClipboard"));
    }

    /// <summary>
    /// Writes the whole stored byte stream from its start regardless of its Position, creating the
    /// bytes from the icon first if needed.
    /// </summary>
    public override void SaveToStream(TStream Stream)
    {
      ImageNeeded();
      TCustomMemoryStream MS;
      MS = FImage.FMemoryImage;
      Stream.WriteBuffer(MS.Memory, (int) MS.Size);
    }
    
    /// <summary>
    /// Same rule as SetWidth and SetHeight: both values are recorded only while no icon object
    /// exists.
    /// </summary>
    public override void SetSize(int AWidth, int AHeight)
    {
      if (FImage.FIcon == null)
      {
        FRequestedSize.X = AWidth;
        FRequestedSize.Y = AHeight;
      }
      else
        Elrevia.Vcl.Units.Graphics.InvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SChangeIconSize"));
    }
    
    /// <summary>
    /// Reading builds the icon object on demand; writing replaces the whole image and raises
    /// Changed.
    /// </summary>
    [HICON]
    [Browsable(false)]
    public  uint Handle
    {
      [return: HICON]
      get
      {
        uint Result;
        Result = GetHandle();
        return Result;
      }
      
      [param: HICON]
      set
      {
        SetHandle(value);
      }
    }
  }

  /// <summary>
  /// Shared image data for TIcon: the icon object, its stored bytes, and the size taken from the
  /// icon when it is built. FreeHandle frees only the icon object and keeps the bytes, while
  /// Dispose frees both.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TIconImage : TSharedImage
  {
    internal System.Drawing.Icon FIcon;
    internal TCustomMemoryStream FMemoryImage;
    internal TPoint FSize;
    protected internal override void FreeHandle()
    {
      if (FIcon != null)
      {
        object I;
        I = FIcon;
        // FreeAndNil needs an object variable passed by ref, so the icon goes through a local and
        // the cleared value is copied back, leaving FIcon null.
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref I);
        FIcon = I as System.Drawing.Icon;
      }
    }
    
    public override void Dispose()
    {
      if (!Disposed_)
      {
        Elrevia.Delphi.TObjectHelper.Free(FMemoryImage);
        if (FIcon != null) Elrevia.Delphi.TObjectHelper.Free(this.FIcon);
        base.Dispose();
        Disposed_ = true;
      }
    }
  }

  /// <summary>
  /// Caches two-colour pattern bitmaps in a singly linked list keyed by background and foreground
  /// colour.
  /// </summary>
  internal class TPatternManager
  {
    internal TPattern List;

    /// <summary>
    /// Fills an 8-by-8 bitmap with BkColor, then sets pixels where X and Y have the same parity to
    /// FgColor, e.g. (0,0), (1,1) and (2,0), giving a checkerboard. On failure the bitmap is freed
    /// and the exception rethrown.
    /// </summary>
    internal  TBitmap CreateBitmap(TColor BkColor, TColor FgColor)
    {
      TBitmap Result = default(TBitmap);
      int X;
      int Y;
      TCanvas Canvas;
      Result = new TBitmap();
      try
      {
        Result.Width = 8;
        Result.Height = 8;
        Canvas = Result.Canvas;
        Canvas.Brush.Style = TBrushStyle.bsSolid;
        Canvas.Brush.Color = BkColor;
        Canvas.FillRect(Elrevia.Vcl.Units.Types.Rect(0, 0, Result.Width, Result.Height));
        Y = 0;
        do
        {
          X = 0;
          do
          {
            if ((Y % 2) == (X % 2)) Canvas[X, Y] = FgColor;
            X = X + 1;
          }
          while (!(X == 9));
          Y = Y + 1;
        }
        while (!(Y == 9));
        Result.Dormant();
      }
      catch (System.Exception E)
      {
        Elrevia.Delphi.Units.System.ExceptObject = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException : E;
        Result.Free();
        throw;
      }
      return Result;
    }
    
    /// <summary>
    /// Returns the cached pattern for the exact colour pair, or builds one and pushes it at the
    /// list head. All of this runs under the monitor lock, so concurrent callers cannot add the
    /// same pair twice. Callers asking for the same pair share one TPattern and its bitmap.
    /// </summary>
    public  TPattern AllocPattern(uint BkColor, uint FgColor)
    {
      TPattern Result = default(TPattern);
      Lock();
      try
      {
        Result = List;
        while ((Result != null) && ((Result.BkColorRef != BkColor) || (Result.FgColorRef != FgColor))) Result = Result.Next;
        if (Result == null)
        {
          Result = new TPattern();
          Result.Next = List;
          Result.Bitmap = CreateBitmap((TColor) BkColor, (TColor) FgColor);
          Result.BkColorRef = BkColor;
          Result.FgColorRef = FgColor;
          List = Result;
        }
      }
      finally
      {
        Unlock();
      }
      return Result;
    }

    /// <summary>
    /// Lock and Unlock use this manager as the monitor and must be called in pairs on the same
    /// thread.
    /// </summary>
    public void Lock()
    {
      System.Threading.Monitor.Enter(this);
    }
    
    public void Unlock() 
    {
      System.Threading.Monitor.Exit(this);
    }

    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }
  }

  /// <summary>
  /// One cache node: the bitmap for a colour pair and the link to the next node.
  /// </summary>
  internal class TPattern
  {
    public TPattern Next;
    public TBitmap Bitmap;
    public uint BkColorRef;
    public uint FgColorRef;
    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }
  }

  /// <summary>
  /// Brush whose settings live in a TBrushData resource held by the brush manager. Each change
  /// builds a new data record and hands it to the manager instead of editing the current one.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TBrush : TGraphicsObject
  {
    /// <summary>
    /// Copies the current settings with Bitmap cleared, so changing Color or Style drops any
    /// pattern bitmap.
    /// </summary>
    internal  TBrushData GetBrushData()
    {
      TBrushData Result = default(TBrushData);
      Result = ((TBrushData)(Object)FResource).Clone();
      Result.Bitmap = null;
      return Result;
    }
    
    /// <summary>
    /// Every resource swap goes through BrushManager.ChangeResource while this brush is locked.
    /// </summary>
    internal  void SetBrushData(TBrushData BrushData)
    {
      Lock();
      try
      {
        Elrevia.Vcl.Units.Graphics.BrushManager.ChangeResource(this, BrushData);
      }
      finally
      {
        Unlock();
      }
    }

    protected internal  TBitmap GetBitmap()
    {
      TBitmap Result = default(TBitmap);
      Result = ((TBrushData)(Object)FResource).Bitmap;
      return Result;
    }
    
    /// <summary>
    /// Starts from the default brush data rather than the current data, so assigning a bitmap
    /// resets Color and Style to their defaults.
    /// </summary>
    protected internal  void SetBitmap(TBitmap Value)
    {
      TBrushData BrushData;
      BrushData = Elrevia.Vcl.Units.Graphics.DefBrushData();
      BrushData.Bitmap = Value;
      SetBrushData(BrushData);
      // The temporary record is freed here only when its RefCount is still 0 after ChangeResource.
      if (BrushData.RefCount == 0) BrushData.Free();
    }
    
    protected internal  TColor GetColor()
    {
      TColor Result;
      Result = ((TBrushData)(Object)FResource).Color;
      return Result;
    }
    
    /// <summary>
    /// Does nothing for an unchanged colour. A clear brush becomes solid when given a colour.
    /// </summary>
    protected internal  void SetColor(TColor Value)
    {
      TBrushData BrushData;
      if (Value != Color)
      {
        BrushData = GetBrushData();
        BrushData.Color = Value;
        if (BrushData.Style == TBrushStyle.bsClear) BrushData.Style = TBrushStyle.bsSolid;
        SetBrushData(BrushData);
        if (BrushData.RefCount == 0) BrushData.Free();
      }
    }
    
    /// <summary>
    /// Creates the GDI brush on first use with double-checked locking. Handle is tested without the
    /// lock, then again under the brush manager's lock, so concurrent callers create at most one
    /// brush for the shared data.
    /// </summary>
    [return: HBRUSH]
    protected internal  uint GetHandle()
    {
      uint Result;
      TBrushData Data;
      Data = (TBrushData)(Object)FResource;
      Result = 0;
      if (Data.Handle == 0)
      {
        Elrevia.Vcl.Units.Graphics.BrushManager.Lock();
        try
        {
          if (Data.Handle == 0)
          {
            tagLOGBRUSH LogBrush;
            if (Data.Bitmap != null)
            {
              LogBrush.lbStyle = Elrevia.Vcl.Units.Windows.BS_PATTERN;
              Data.Bitmap.HandleType = TBitmapHandleType.bmDDB;
              LogBrush.lbHatch = Data.Bitmap.Handle;
            }
            else
            {
              LogBrush.lbHatch = 0;
              switch (Data.Style)
              {
                case TBrushStyle.bsSolid :
                  LogBrush.lbStyle = Elrevia.Vcl.Units.Windows.BS_SOLID;
                  break;
                case TBrushStyle.bsClear :
                  LogBrush.lbStyle = Elrevia.Vcl.Units.Windows.BS_NULL;
                  break;
                default :
                  LogBrush.lbStyle = Elrevia.Vcl.Units.Windows.BS_HATCHED;
                  // Hatch styles map to hatch indexes by subtracting 2 from the style's ordinal;
                  // for example, ordinal 4 gives hatch 2.
                  LogBrush.lbHatch = (uint) (((int) Data.Style) - 2);
                  break;
              }
            }
            // ColorToRGB turns the TColor into a plain RGB value for the LOGBRUSH.
            LogBrush.lbColor = (uint) Elrevia.Vcl.Units.Graphics.ColorToRGB(Data.Color);
            Data.BrushHandle = Elrevia.Vcl.Units.Windows.CreateBrushIndirect(ref LogBrush);
          }
        }
        finally
        {
          Elrevia.Vcl.Units.Graphics.BrushManager.Unlock();
        }
      }
      Result = (uint) Data.Handle;
      return Result;
    }
    
    /// <summary>
    /// Replaces the settings with data built from the given handle unless it equals the current
    /// one. Reading Handle here may itself create the current brush.
    /// </summary>
    protected internal  void SetHandle([HBRUSH] uint Value)
    {
      if (Value != Handle) SetBrushData(Elrevia.Vcl.Units.Graphics.GetHandleBrushData(Value));
    }
    
    protected internal  TBrushStyle GetStyle()
    {
      TBrushStyle Result;
      Result = ((TBrushData)(Object)FResource).Style;
      return Result;
    }
    
    /// <summary>
    /// Does nothing for an unchanged style. Switching to bsClear also sets the colour to clWhite.
    /// </summary>
    protected internal  void SetStyle(TBrushStyle Value)
    {
      TBrushData BrushData;
      if (Value != Style)
      {
        BrushData = GetBrushData();
        BrushData.Style = Value;
        if (BrushData.Style == TBrushStyle.bsClear) BrushData.Color = TColor.clWhite;
        SetBrushData(BrushData);
        if (BrushData.RefCount == 0) BrushData.Free();
      }
    }
    
    /// <summary>
    /// Registers the default brush data with the brush manager and keeps the returned resource.
    /// </summary>
    public  TBrush()
    {
      FResource = Elrevia.Vcl.Units.Graphics.BrushManager.EnterResource(Elrevia.Vcl.Units.Graphics.DefBrushData());
    }
    
    /// <summary>
    /// Copies another brush's settings by handing its current data to SetBrushData while both
    /// brushes are locked, this one first. Other sources go to the base Assign.
    /// </summary>
    public override void Assign(System.MarshalByRefObject Source)
    {
      TBrush SourceBrush;
      if (Source is TBrush)
      {
        Lock();
        try
        {
          SourceBrush = ((TBrush)Source);
          SourceBrush.Lock();
          try
          {
            SetBrushData((TBrushData)(Object)SourceBrush.FResource);
          }
          finally
          {
            SourceBrush.Unlock();
          }
        }
        finally
        {
          Unlock();
        }
      }
      else
        base.Assign(Source);
    }
    
    [Browsable(false)]
    public  TBitmap Bitmap
    {
      get
      {
        TBitmap Result = default(TBitmap);
        Result = GetBitmap();
        return Result;
      }
      
      set
      {
        SetBitmap(value);
      }
    }
    
    [HBRUSH]
    [Browsable(false)]
    public  uint Handle
    {
      [return: HBRUSH]
      get
      {
        uint Result;
        Result = GetHandle();
        return Result;
      }
      
      [param: HBRUSH]
      set
      {
        SetHandle(value);
      }
    }

    [DefaultValue((int) TColor.clWhite)]
    [Browsable(true)]
    public  TColor Color
    {
      get
      {
        TColor Result;
        Result = GetColor();
        return Result;
      }
      
      set
      {
        SetColor(value);
      }
    }

    [DefaultValue((short) TBrushStyle.bsSolid)]
    [Browsable(true)]
    public  TBrushStyle Style
    {
      get
      {
        TBrushStyle Result;
        Result = GetStyle();
        return Result;
      }
      
      set
      {
        SetStyle(value);
      }
    }
  }
}
