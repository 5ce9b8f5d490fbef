/*
 * Wraps a comctl32 image list whose native handle is created only on first need (Add,
 * ReplaceMasked or reading Handle) from the width, height, mask flag and grow step kept in fields
 * until then. Registered TChangeLink objects sit in FClients, and Add, ReplaceMasked and a changed
 * Width or Height each end by calling Change, which tells the links in registration order. Draw,
 * GetIcon and Count never create the handle: before it exists, Draw and GetIcon do nothing and
 * Count is 0. Dispose unregisters the links from the last one back, destroys the handle and frees
 * the client list.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Images of one size in a comctl32 image list, made when first needed. Change links hear of
  /// every change, so menus, toolbars and buttons redraw from the list.
  /// </summary>
  [TUnitName("Elrevia.Vcl.ImgList")]
  public class TCustomImageList : Component, IDisposable
  {
    /// <summary>
    /// The list grows by four images at a time; naming it picks the constructor with a size.
    /// </summary>
    public enum TAllocBy : byte
    {
      abFour = 0,
    }

    /// <summary>
    /// Class reference for TCustomImageList: it creates instances through the virtual Create, so a
    /// reference held as this type can build a descendant.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class TCustomImageListClass : ClassReference
    {
      public static TCustomImageListClass Instance;

      public TCustomImageListClass()
      {
        FInstanceTypeHandle = typeof(TCustomImageList).TypeHandle;
      }

      static TCustomImageListClass()
      {
        Instance = new TCustomImageListClass();
        // Running TCustomImageList's static constructor here also runs ImgList's, so its tables
        // are ready once Instance exists.
        RuntimeHelpers.RunClassConstructor(typeof(TCustomImageList).TypeHandle);
      }

      /// <summary>
      /// The owner is handed to the constructor; TImageListClass overrides this to build a
      /// TImageList.
      /// </summary>
      public virtual object Create(Component AOwner)
      {
        return new TCustomImageList(AOwner);
      }
    }

    /// <summary>
    /// 0 means no native list yet; HandleNeeded sets it and FreeHandle puts it back to 0.
    /// </summary>
    internal int FHandle;
    internal int FWidth;
    internal int FHeight;
    /// <summary>
    /// Passed as both the initial size and the grow step to ImageList_Create, so with 4 the list
    /// starts with room for 4 images and grows by 4.
    /// </summary>
    internal int FAllocBy;
    /// <summary>
    /// A masked list is created with the mask flag and drawn with the extra transparency bit in
    /// Draw's dsNormal case.
    /// </summary>
    internal bool FMasked;
    /// <summary>
    /// Holds TChangeLink objects as untyped items; Change and Dispose cast every item back to
    /// TChangeLink.
    /// </summary>
    internal TList FClients;
    /// <summary>
    /// Makes a second Dispose call do nothing.
    /// </summary>
    protected internal bool Disposed_;

    public TCustomImageList(Component AOwner)
    {
      // The defaults that follow are 16 by 16 pixels, a grow step of 4 and a masked list; no
      // native list is made here.
      TComponentHelper.Create(this, AOwner);
      FWidth = 16;
      FHeight = 16;
      FAllocBy = 4;
      FMasked = true;
      FClients = new TList();
    }

    /// <summary>
    /// Takes every default from the owner-less constructor, then replaces the size; since no handle
    /// exists yet, HandleNeeded later creates the list at this size.
    /// </summary>
    public TCustomImageList(int AWidth, int AHeight, TAllocBy AllocBy) : this((Component) null)
    {
      FWidth = AWidth;
      FHeight = AHeight;
    }

    public virtual new void Dispose()
    {
      if (!Disposed_)
      {
        base.Dispose();
        while (FClients.Count > 0) UnRegisterChanges((TChangeLink) FClients.Last());
        FreeHandle();
        FClients.Free();
        Disposed_ = true;
      }
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    internal void FreeHandle()
    {
      // Putting FHandle back to 0 lets a later HandleNeeded build a fresh list.
      if (FHandle != 0) CommCtrl.ImageList_Destroy(FHandle);
      FHandle = 0;
    }

    internal void HandleNeeded()
    {
      if (FHandle == 0)
      {
        // ILC_COLORDDB, and ILC_MASK for a masked list.
        FHandle = CommCtrl.ImageList_Create(FWidth, FHeight, 0xFE | (FMasked ? 1u : 0u), FAllocBy, FAllocBy);
        // If creation fails FHandle stays 0 and the failure goes to Graphics.InvalidOperation with
        // the SInvalidImageList text.
        if (FHandle == 0) Graphics.InvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), Consts.SInvalidImageList));
      }
    }

    public bool HandleAllocated()
    {
      return FHandle != 0;
    }

    /// <summary>
    /// Tells every change link.
    /// </summary>
    protected internal virtual void Change()
    {
      // Links are told in index order, after the native list has changed, so a link that reads
      // Count or draws sees the new images.
      for (int I = 0; I < FClients.Count; I++) ((TChangeLink) FClients[I]).Change();
    }

    /// <summary>
    /// Adds the images in Image, one for each image width, and returns the index of the first.
    /// </summary>
    public int Add(TBitmap Image, TBitmap Mask)
    {
      HandleNeeded();
      // A null bitmap is passed as handle 0. ImageList_Add returns the first new index or -1: a
      // 48-pixel-wide bitmap added to an empty 16-wide list yields images 0, 1 and 2 and returns
      // 0.
      int Result = CommCtrl.ImageList_Add(FHandle, Image == null ? 0 : Image.Handle, Mask == null ? 0 : Mask.Handle);
      if (Result < 0) Graphics.InvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), Consts.SInvalidImageList));
      Change();
      return Result;
    }

    /// <summary>
    /// Puts NewImage at Index, without a mask: MaskColor is not used.
    /// </summary>
    public void ReplaceMasked(int Index, TBitmap NewImage, TColor MaskColor)
    {
      HandleNeeded();
      // Count is read after HandleNeeded, so the valid range is 0 to Count-1 and a list with no
      // images rejects every index.
      if (Index < 0 || Index >= Count) Graphics.InvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), Consts.SImageIndexError));
      // ImageList_Replace returns 0 on failure; the mask handle passed is 0.
      if (CommCtrl.ImageList_Replace(FHandle, Index, NewImage.Handle, 0) == 0) Graphics.InvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), Consts.SReplaceImage));
      Change();
    }

    public void GetIcon(int Index, TIcon Image)
    {
      // Needs both an existing handle and a target icon; the icon takes the handle
      // ImageList_GetIcon returns.
      if (HandleAllocated() && Image != null) Image.Handle = CommCtrl.ImageList_GetIcon(FHandle, Index, 0);
    }

    public void Draw(TCanvas Canvas, int X, int Y, int Index, bool Enabled = true)
    {
      // Shorthand for a normal-style draw of the image itself.
      Draw(Canvas, X, Y, Index, TDrawingStyle.dsNormal, TImageType.itImage, Enabled);
    }

    /// <summary>
    /// Draws image Index at X, Y; a masked list draws it transparent.
    /// </summary>
    public void Draw(TCanvas Canvas, int X, int Y, int Index, TDrawingStyle ADrawingStyle, TImageType AImageType, bool Enabled = true)
    {
      if (HandleAllocated())
      {
        // The style is the OR of the ImgList table entries picked by the drawing style and image
        // type ordinals.
        uint Style = (uint) (ImgList.DrawingStyles[(int) ADrawingStyle] | ImgList.Images[(int) AImageType]);
        // Only dsNormal gets the extra bit on a masked list; other drawing styles keep just their
        // table bits.
        if (FMasked && ADrawingStyle == TDrawingStyle.dsNormal) Style |= 1;
        // CLR_NONE as background, CLR_DEFAULT as foreground.
        CommCtrl.ImageList_DrawEx(FHandle, Index, Canvas.Handle, X, Y, 0, 0, uint.MaxValue, 0xFF000000, Style);
      }
    }

    public void RegisterChanges(TChangeLink Value)
    {
      // The link learns its sender before it joins FClients.
      Value.FSender = this;
      if (FClients != null) FClients.Add(Value);
    }

    public void UnRegisterChanges(TChangeLink Value)
    {
      if (FClients != null) FClients.Remove(Value);
    }

    public void FreeNotification(Component AComponent)
    {
      TComponentHelper.FreeNotification(this, AComponent);
    }

    [Browsable(false)]
    public int Count
    {
      // Never creates the handle, so a list that was never filled reports 0.
      get { return HandleAllocated() ? CommCtrl.ImageList_GetImageCount(FHandle) : 0; }
    }

    [Browsable(false)]
    public int Handle
    {
      get
      {
        // Reading Handle creates the native list at the current Width and Height if none exists
        // yet.
        HandleNeeded();
        return FHandle;
      }
    }

    /// <summary>
    /// A new size drops the images, like a new list.
    /// </summary>
    [DefaultValue(16)]
    public int Width
    {
      get { return FWidth; }
      set
      {
        if (value != FWidth)
        {
          FWidth = value;
          // Without a handle the new size is only stored: setting Width to 32 before any Add makes
          // ImageList_Create build a 32 by 16 list later.
          if (HandleAllocated()) CommCtrl.ImageList_SetIconSize(FHandle, FWidth, FHeight);
          Change();
        }
      }
    }

    [DefaultValue(16)]
    public int Height
    {
      get { return FHeight; }
      set
      {
        if (value != FHeight)
        {
          FHeight = value;
          // Same rule as Width: the native size changes only when a handle exists, but links are
          // told either way.
          if (HandleAllocated()) CommCtrl.ImageList_SetIconSize(FHandle, FWidth, FHeight);
          Change();
        }
      }
    }

    static TCustomImageList()
    {
      // Makes sure ImgList's DrawingStyles and Images tables are set up before Draw reads them.
      RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
    }
  }

  /// <summary>
  /// Adds only constructors and its class reference to TCustomImageList.
  /// </summary>
  [TUnitName("Elrevia.Vcl.ImgList")]
  public class TImageList : TCustomImageList
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class TImageListClass : TCustomImageList.TCustomImageListClass
    {
      public static new TImageListClass Instance;

      public TImageListClass()
      {
        FInstanceTypeHandle = typeof(TImageList).TypeHandle;
        // FClassParent points at the base class reference, so the chain of class references
        // follows the class hierarchy.
        FClassParent = TCustomImageList.TCustomImageListClass.Instance;
      }

      static TImageListClass()
      {
        Instance = new TImageListClass();
        RuntimeHelpers.RunClassConstructor(typeof(TImageList).TypeHandle);
      }

      public override object Create(Component AOwner)
      {
        return new TImageList(AOwner);
      }
    }

    public TImageList(Component AOwner) : base(AOwner)
    {
    }

    public TImageList(int AWidth, int AHeight, TAllocBy AllocBy) : base(AWidth, AHeight, AllocBy)
    {
    }
  }
}
