/*
 * Declares the value types of the Graphics unit: colour, charset and enumerations for fonts, pens,
 * brushes, pixel formats, text layout and themes, plus two exceptions, a metafile header and a
 * shared handle holder. Each set type is a [Flags] enum whose TSetElementType names an ordinal
 * enum, and a member's bit is one shifted left by the ordinal of the member with the same name.
 * Subrange types store only their bounds as MinValue and MaxValue.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  // Types of the Graphics unit that its classes and the controls name.

  /// <summary>
  /// An RGB value (red in the low byte) or, when negative, a system colour: 0xFF000000 plus the
  /// GetSysColor index. The Graphics unit's Colors table names the rest.
  /// </summary>
  public enum TColor : int
  {
    /// <summary>
    /// As a uint this is 0xFF000008, so it takes the negative system-colour branch: -16777208 minus
    /// -16777216 (0xFF000000 as int) leaves GetSysColor index 8.
    /// </summary>
    clWindowText = -16777208,
    /// <summary>
    /// This is 0x00FFFFFF, so red, green and blue are each 255 and the value is positive, which
    /// makes it a plain RGB colour.
    /// </summary>
    clWhite = 16777215,
  }

  public enum TFontCharset : byte
  {
    /// <summary>
    /// These match the lfCharSet values of a GDI LOGFONT, so a TFontCharset can be cast straight
    /// into one.
    /// </summary>
    DEFAULT_CHARSET = 1,
    SHIFTJIS_CHARSET = 128,
  }

  /// <summary>
  /// Like TFileName, this is a marker class: [TFontName] on a string declares it a font name, and
  /// GetImplType gives string as the type it stands for.
  /// </summary>
  [TAlias(typeof(string))]
  public class TFontName : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(string);
    }
  }

  public enum TTransparentMode : byte
  {
    tmAuto = 0,
    tmFixed = 1,
  }

  /// <summary>
  /// Its single constructor takes one string, the shape ExceptionHelper.CreateFmt and CreateHelp
  /// require, because they call Activator.CreateInstance with the message alone.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class EInvalidGraphic : Exception
  {
    public EInvalidGraphic(string Msg) : base(Msg)
    {
    }
  }

  /// <summary>
  /// Like EInvalidGraphic, it keeps a single-string constructor so the ExceptionHelper constructors
  /// can build it through its metaclass.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class EInvalidGraphicOperation : Exception
  {
    public EInvalidGraphicOperation(string Msg) : base(Msg)
    {
    }
  }

  /// <summary>
  /// The placeable header in front of a Windows metafile: Box is in Inch units per inch, and
  /// CheckSum is the XOR of the ten words before it.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 2)]
  public struct MetafileHeader
  {
    /// <summary>
    /// Pack = 2 holds the struct at 22 bytes. Key takes 4, Handle 2, Box 8, Inch 2, Reserved 4 and
    /// CheckSum 2, and default packing would pad the end to 24.
    /// </summary>
    public uint Key;
    public ushort Handle;
    /// <summary>
    /// Box divided by Inch gives inches. With Inch at 1440, a Box width of 2880 is two inches.
    /// </summary>
    public _SMALL_RECT Box;
    public ushort Inch;
    public uint Reserved;
    /// <summary>
    /// The ten words before it are the first 20 bytes, from Key through Reserved, so those fields
    /// must be set before the checksum is computed.
    /// </summary>
    public ushort CheckSum;
  }

  /// <summary>
  /// Holds a GDI handle that is shared by everything that reads it, like the 16-colour system
  /// palette.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TResHandleWrapper
  {
    /// <summary>
    /// Because this is a class, one instance can be held by many readers, and a handle stored here
    /// is seen by all of them on their next read.
    /// </summary>
    public int Handle;
  }

/// <summary>
/// fsBold is ordinal 0 in TFontStyle, giving bit 0x1, and fsStrikeOut is ordinal 3, giving bit 0x8.
/// </summary>
[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.TFontStyle))]
public enum TFontStyles : byte
{
	fsBold = 0x1,
	fsItalic = 0x2,
	fsUnderline = 0x4,
	fsStrikeOut = 0x8
}

public enum TFontStyle : byte
{
	fsBold = 0,
	fsItalic = 1,
	fsUnderline = 2,
	fsStrikeOut = 3
}

public enum TFontPitch : byte
{
	fpDefault = 0,
	fpVariable = 1,
	fpFixed = 2
}

public enum TBitmapHandleType : byte
{
	bmDIB = 0,
	bmDDB = 1
}

/// <summary>
/// Here the singular name is the set and the plural name is the ordinal, the reverse of TFontStyles
/// and TFontStyle.
/// </summary>
[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.TCanvasStates))]
public enum TCanvasState : byte
{
	csHandleValid = 0x1,
	csFontValid = 0x2,
	csPenValid = 0x4,
	csBrushValid = 0x8
}

public enum TCanvasStates : byte
{
	csHandleValid = 0,
	csFontValid = 1,
	csPenValid = 2,
	csBrushValid = 3
}

public enum TBrushStyle : byte
{
	bsSolid = 0,
	bsClear = 1,
	bsHorizontal = 2,
	bsVertical = 3,
	bsFDiagonal = 4,
	bsBDiagonal = 5,
	bsCross = 6,
	bsDiagCross = 7
}

public enum TFillStyle : byte
{
	fsSurface = 0,
	fsBorder = 1
}

public enum TCanvasOrientation : byte
{
	coLeftToRight = 0,
	coRightToLeft = 1
}

public enum TDrawingStyle : byte
{
	dsFocus = 0,
	dsSelected = 1,
	dsNormal = 2,
	dsTransparent = 3
}

public enum TImageType : byte
{
	itImage = 0,
	itMask = 1
}

public enum TLoadResource : byte
{
	lrDefaultColor = 0,
	lrDefaultSize = 1,
	lrFromFile = 2,
	lrMap3DColors = 3,
	lrTransparent = 4,
	lrMonoChrome = 5
}

public enum TGradientDirection : byte
{
	gdHorizontal = 0,
	gdVertical = 1
}

    public enum TPenMode : byte
    {
        pmBlack = (byte) 0,
        pmWhite = (byte) 1,
        pmNop = (byte) 2,
        pmNot = (byte) 3,
        pmCopy = (byte) 4,
        pmNotCopy = (byte) 5,
        pmMergePenNot = (byte) 6,
        pmMaskPenNot = (byte) 7,
        pmMergeNotPen = (byte) 8,
        pmMaskNotPen = (byte) 9,
        pmMerge = (byte) 10,
        pmNotMerge = (byte) 11,
        pmMask = (byte) 12,
        pmNotMask = (byte) 13,
        pmXor = (byte) 14,
        pmNotXor = (byte) 15,
    }

    /// <summary>
    /// The values are positions in the list, not bit depths: pf24bit is 6 and pf32bit is 7.
    /// </summary>
    public enum TPixelFormat : byte
    {
        pfDevice = (byte) 0,
        pf1bit = (byte) 1,
        pf4bit = (byte) 2,
        pf8bit = (byte) 3,
        pf15bit = (byte) 4,
        pf16bit = (byte) 5,
        pf24bit = (byte) 6,
        pf32bit = (byte) 7,
        pfCustom = (byte) 8,
    }

    public enum TPenStyle : byte
    {
        psSolid = (byte) 0,
        psDash = (byte) 1,
        psDot = (byte) 2,
        psDashDot = (byte) 3,
        psDashDotDot = (byte) 4,
        psClear = (byte) 5,
        psInsideFrame = (byte) 6,
        psUserStyle = (byte) 7,
        psAlternate = (byte) 8,
    }

    public enum TProgressStage : byte
    {
        psStarting = (byte) 0,
        psRunning = (byte) 1,
        psEnding = (byte) 2,
    }

    /// <summary>
    /// PercentDone is a byte, so any value from 0 to 255 fits.
    /// </summary>
    public delegate void TProgressEvent(object Sender, Elrevia.Vcl.TProgressStage Stage, byte PercentDone, bool RedrawNow, Elrevia.Vcl.TRect R, string Msg);

    public enum TPrinterState : byte
    {
        psNoHandle = (byte) 0,
        psHandleIC = (byte) 1,
        psHandleDC = (byte) 2,
    }

    public enum TResType : byte
    {
        rtBitmap = (byte) 0,
        rtCursor = (byte) 1,
        rtIcon = (byte) 2,
    }

    /// <summary>
    /// Only the bounds are named. The overlay indexes 1 and 2 are also valid values of this type
    /// even though no member names them.
    /// </summary>
    [TSubrange(), TUInt32Subrange(0, 3, typeof(byte))]
    public enum TOverlay : byte
    {
        MinValue = (byte) 0,
        MaxValue = (byte) 3,
    }

    /// <summary>
    /// The flags need uint because tfWordBreak, ordinal 17 in TTextFormats, becomes bit 1 &lt;&lt;
    /// 17 = 131072, which does not fit in 16 bits.
    /// </summary>
    [Serializable, Flags(), TSetElementType(typeof(Elrevia.Vcl.TTextFormats))]
    public enum TTextFormat : uint
    {
        tfBottom = 1,
        tfCalcRect = 2,
        tfCenter = 4,
        tfEditControl = 8,
        tfEndEllipsis = 16,
        tfPathEllipsis = 32,
        tfExpandTabs = 64,
        tfExternalLeading = 128,
        tfLeft = 256,
        tfModifyString = 512,
        tfNoClip = 1024,
        tfNoPrefix = 2048,
        tfRight = 4096,
        tfRtlReading = 8192,
        tfSingleLine = 16384,
        tfTop = 32768,
        tfVerticalCenter = 65536,
        tfWordBreak = 131072,
    }

    /// <summary>
    /// The ordinals run from 0 to 17, one per TTextFormat flag, so a byte holds them.
    /// </summary>
    public enum TTextFormats : byte
    {
        tfBottom = (byte) 0,
        tfCalcRect = (byte) 1,
        tfCenter = (byte) 2,
        tfEditControl = (byte) 3,
        tfEndEllipsis = (byte) 4,
        tfPathEllipsis = (byte) 5,
        tfExpandTabs = (byte) 6,
        tfExternalLeading = (byte) 7,
        tfLeft = (byte) 8,
        tfModifyString = (byte) 9,
        tfNoClip = (byte) 10,
        tfNoPrefix = (byte) 11,
        tfRight = (byte) 12,
        tfRtlReading = (byte) 13,
        tfSingleLine = (byte) 14,
        tfTop = (byte) 15,
        tfVerticalCenter = (byte) 16,
        tfWordBreak = (byte) 17,
    }

    public enum TThemedElement : byte
    {
        teButton = (byte) 0,
        teClock = (byte) 1,
        teComboBox = (byte) 2,
        teEdit = (byte) 3,
        teExplorerBar = (byte) 4,
        teHeader = (byte) 5,
        teListView = (byte) 6,
        teMenu = (byte) 7,
        tePage = (byte) 8,
        teProgress = (byte) 9,
        teRebar = (byte) 10,
        teScrollBar = (byte) 11,
        teSpin = (byte) 12,
        teStartPanel = (byte) 13,
        teStatus = (byte) 14,
        teTab = (byte) 15,
        teTaskBand = (byte) 16,
        teTaskBar = (byte) 17,
        teToolBar = (byte) 18,
        teToolTip = (byte) 19,
        teTrackBar = (byte) 20,
        teTrayNotify = (byte) 21,
        teTreeview = (byte) 22,
        teWindow = (byte) 23,
    }

    /// <summary>
    /// After the first two members, each edge variant takes five states in the order Normal, Hot,
    /// Selected, Disabled and Focused. The top-tab group starts at 22, so ttTopTabItemRightEdgeHot
    /// is 22 + 2 × 5 + 1 = 33.
    /// </summary>
    public enum TThemedTab : byte
    {
        ttTabDontCare = (byte) 0,
        ttTabRoot = (byte) 1,
        ttTabItemNormal = (byte) 2,
        ttTabItemHot = (byte) 3,
        ttTabItemSelected = (byte) 4,
        ttTabItemDisabled = (byte) 5,
        ttTabItemFocused = (byte) 6,
        ttTabItemLeftEdgeNormal = (byte) 7,
        ttTabItemLeftEdgeHot = (byte) 8,
        ttTabItemLeftEdgeSelected = (byte) 9,
        ttTabItemLeftEdgeDisabled = (byte) 10,
        ttTabItemLeftEdgeFocused = (byte) 11,
        ttTabItemRightEdgeNormal = (byte) 12,
        ttTabItemRightEdgeHot = (byte) 13,
        ttTabItemRightEdgeSelected = (byte) 14,
        ttTabItemRightEdgeDisabled = (byte) 15,
        ttTabItemRightEdgeFocused = (byte) 16,
        ttTabItemBothEdgeNormal = (byte) 17,
        ttTabItemBothEdgeHot = (byte) 18,
        ttTabItemBothEdgeSelected = (byte) 19,
        ttTabItemBothEdgeDisabled = (byte) 20,
        ttTabItemBothEdgeFocused = (byte) 21,
        ttTopTabItemNormal = (byte) 22,
        ttTopTabItemHot = (byte) 23,
        ttTopTabItemSelected = (byte) 24,
        ttTopTabItemDisabled = (byte) 25,
        ttTopTabItemFocused = (byte) 26,
        ttTopTabItemLeftEdgeNormal = (byte) 27,
        ttTopTabItemLeftEdgeHot = (byte) 28,
        ttTopTabItemLeftEdgeSelected = (byte) 29,
        ttTopTabItemLeftEdgeDisabled = (byte) 30,
        ttTopTabItemLeftEdgeFocused = (byte) 31,
        ttTopTabItemRightEdgeNormal = (byte) 32,
        ttTopTabItemRightEdgeHot = (byte) 33,
        ttTopTabItemRightEdgeSelected = (byte) 34,
        ttTopTabItemRightEdgeDisabled = (byte) 35,
        ttTopTabItemRightEdgeFocused = (byte) 36,
        ttTopTabItemBothEdgeNormal = (byte) 37,
        ttTopTabItemBothEdgeHot = (byte) 38,
        ttTopTabItemBothEdgeSelected = (byte) 39,
        ttTopTabItemBothEdgeDisabled = (byte) 40,
        ttTopTabItemBothEdgeFocused = (byte) 41,
        ttPane = (byte) 42,
        ttBody = (byte) 43,
    }

    public enum TScrollDirection : byte
    {
        sdLeft = (byte) 0,
        sdRight = (byte) 1,
        sdUp = (byte) 2,
        sdDown = (byte) 3,
    }
}
