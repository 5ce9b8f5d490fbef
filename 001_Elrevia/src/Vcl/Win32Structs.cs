/*
 * Declares the records that go to and from Windows API calls, laid out field for field so the
 * marshaller can copy them between managed and native memory. Smaller records nest inside larger
 * ones: TRect inside tagPAINTSTRUCT and tagWINDOWPLACEMENT, tagNMHDR at the head of the
 * notification records, and tagLOGFONT inside tagNONCLIENTMETRICS. A few structs hold fixed inline
 * arrays, and a default instance of such a struct holds null until its __Initialize__ allocates an
 * array of the declared size. TPoint and TRect also carry small geometry helpers that work on
 * exclusive right and bottom edges.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    // Records of the Windows, CommCtrl, CommDlg, ShellAPI and ActiveX units with their native
    // layouts as the 32-bit headers give them: handles are the 32-bit [HWND] uint values used
    // everywhere here, pointers are IntPtr, and text pointers the system fills in stay IntPtr.

    public struct TPoint
    {
        public int X;
        public int Y;

        /// <summary>
        /// Result starts unassigned. C# accepts returning it because every field is set first.
        /// </summary>
        public static TPoint Create(int AX, int AY)
        {
            TPoint Result;
            Result.X = AX;
            Result.Y = AY;
            return Result;
        }

        /// <summary>
        /// (-1, -1) is the point that stands for "no position", for example in a context-menu
        /// message raised from the keyboard.
        /// </summary>
        public bool IsInvalid()
        {
            // Both coordinates must be -1. A point such as (-1, 5) counts as a valid position.
            return X == -1 && Y == -1;
        }
    }

    /// <summary>
    /// Two 16-bit coordinates, the layout of a point packed into one 32-bit value.
    /// </summary>
    public struct TSmallPoint
    {
        public short X;
        public short Y;

        public static TSmallPoint Create(short AX, short AY)
        {
            TSmallPoint Result;
            Result.X = AX;
            Result.Y = AY;
            return Result;
        }

        public bool IsInvalid()
        {
            // The fields are short, so -1 here is the 16-bit pattern 0xFFFF in each half.
            return X == -1 && Y == -1;
        }
    }

    /// <summary>
    /// Width and height in the SIZE layout. tagENHMETAHEADER embeds it three times.
    /// </summary>
    public struct TSize
    {
        public int cx;
        public int cy;
    }

    /// <summary>
    /// Right and Bottom are exclusive: a point on either edge lies outside the rectangle.
    /// </summary>
    public struct TRect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public static TRect Create(int ALeft, int ATop, int ARight, int ABottom)
        {
            TRect Result;
            Result.Left = ALeft;
            Result.Top = ATop;
            Result.Right = ARight;
            Result.Bottom = ABottom;
            return Result;
        }

        public static TRect Bounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            // Edges are taken from an origin and a size. Bounds(10, 20, 30, 40) gives Left 10, Top
            // 20, Right 40 and Bottom 60, covering columns 10 to 39 because Right is exclusive.
            return Create(ALeft, ATop, ALeft + AWidth, ATop + AHeight);
        }

        /// <summary>
        /// Setting it moves only the top-left corner and leaves Right and Bottom alone, so the
        /// width and height change.
        /// </summary>
        public TPoint TopLeft
        {
            get { return TPoint.Create(Left, Top); }
            set { Left = value.X; Top = value.Y; }
        }

        /// <summary>
        /// Setting it changes Right and Bottom only, so the size changes while the origin stays.
        /// </summary>
        public TPoint BottomRight
        {
            get { return TPoint.Create(Right, Bottom); }
            set { Right = value.X; Bottom = value.Y; }
        }

        public bool IsEmpty()
        {
            // A zero or negative width or height counts as empty. (5, 5, 5, 9) is empty, and (5,
            // 5, 6, 6) holds the single pixel (5, 5).
            return Right <= Left || Bottom <= Top;
        }

        public bool Contains(TPoint P)
        {
            // Half-open test: in (0, 0, 10, 10) the point (9, 9) is inside and (10, 0) is not.
            return P.X >= Left && P.X < Right && P.Y >= Top && P.Y < Bottom;
        }

        /// <summary>
        /// ARect gets the common part of both rectangles; when they do not overlap it is all
        /// zeros and the result is false.
        /// </summary>
        public bool GetIntersect(TRect R2, out TRect ARect)
        {
            // The overlap keeps the larger of each near edge and the smaller of each far edge, so
            // (0, 0, 10, 10) and (5, 5, 20, 20) give (5, 5, 10, 10). Rectangles that only touch,
            // such as (0, 0, 10, 10) and (10, 0, 20, 10), give Left = Right = 10, which is empty.
            ARect = Create(Math.Max(Left, R2.Left), Math.Max(Top, R2.Top), Math.Min(Right, R2.Right), Math.Min(Bottom, R2.Bottom));
            bool Result = !ARect.IsEmpty();
            // Without this reset, disjoint inputs would leave an inverted rectangle: (0, 0, 10,
            // 10) and (20, 0, 30, 10) build (20, 0, 10, 10).
            if (!Result)
                ARect = default(TRect);
            return Result;
        }

        public TRect GetOffset(int DX, int DY)
        {
            // Returns a shifted copy of the same size; the rectangle it is called on does not
            // change.
            return Create(Left + DX, Top + DY, Right + DX, Bottom + DY);
        }

        public TPoint GetCenterPoint()
        {
            // Half the extent is added to the near edge, with integer division truncating toward
            // zero. (0, 0, 5, 5) gives (2, 2), and (-10, -10, -5, -5) gives (-8, -8).
            return TPoint.Create((Right - Left) / 2 + Left, (Bottom - Top) / 2 + Top);
        }
    }

    /// <summary>
    /// 16-bit rectangle edges, the layout of the console API's SMALL_RECT.
    /// </summary>
    public struct _SMALL_RECT
    {
        public short Left;
        public short Top;
        public short Right;
        public short Bottom;
    }

    /// <summary>
    /// A 64-bit count of 100-nanosecond intervals split into two 32-bit halves. The full value is
    /// dwHighDateTime * 2^32 + dwLowDateTime, so High 1 with Low 0 is 4294967296.
    /// </summary>
    public struct _FILETIME
    {
        public uint dwLowDateTime;
        public uint dwHighDateTime;
    }

    /// <summary>
    /// wParam and lParam are 32-bit ints, so this is the 28-byte 32-bit MSG with pt last.
    /// </summary>
    public struct tagMSG
    {
        public uint hwnd;
        public uint message;
        public int wParam;
        public int lParam;
        public uint time;
        public TPoint pt;
    }

    /// <summary>
    /// Input form for registering a window class. The two names are managed strings that the
    /// marshaller converts in the CharSet.Auto character set; TWndClassInfo is the form used for
    /// reading a class back.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct tagWNDCLASS
    {
        public uint style;
        public TFNWndProc lpfnWndProc;
        public int cbClsExtra;
        public int cbWndExtra;
        public int hInstance;
        public uint hIcon;
        public uint hCursor;
        public uint hbrBackground;
        public string lpszMenuName;
        public string lpszClassName;
    }

    /// <summary>
    /// The WNDCLASS that GetClassInfo fills in: the window procedure and the names come back as
    /// the system's own pointers.
    /// </summary>
    public struct TWndClassInfo
    {
        public uint style;
        public IntPtr lpfnWndProc;
        public int cbClsExtra;
        public int cbWndExtra;
        public int hInstance;
        public uint hIcon;
        public uint hCursor;
        public uint hbrBackground;
        /// <summary>
        /// These pointers belong to the system. Copy the text out, for example with
        /// Marshal.PtrToStringAuto, and never free them.
        /// </summary>
        public IntPtr lpszMenuName;
        public IntPtr lpszClassName;
    }

    /// <summary>
    /// Filled by BeginPaint. rcPaint is the area to repaint, with TRect's exclusive right and
    /// bottom edges.
    /// </summary>
    public struct tagPAINTSTRUCT
    {
        public uint hdc;
        public LongBool fErase;
        public TRect rcPaint;
        public LongBool fRestore;
        public LongBool fIncUpdate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] rgbReserved;

        public void __Initialize__()
        {
            // Allocates the 32 reserved bytes so the inline array matches its SizeConst before the
            // struct is passed in.
            rgbReserved = new byte[32];
        }
    }

    /// <summary>
    /// cb carries the record's own size and must be set to Marshal.SizeOf of this struct before any
    /// call that reads it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct _STARTUPINFO
    {
        public uint cb;
        public IntPtr lpReserved;
        public IntPtr lpDesktop;
        public IntPtr lpTitle;
        public uint dwX;
        public uint dwY;
        public uint dwXSize;
        public uint dwYSize;
        public uint dwXCountChars;
        public uint dwYCountChars;
        public uint dwFillAttribute;
        public uint dwFlags;
        /// <summary>
        /// Used only when dwFlags includes STARTF_USESHOWWINDOW.
        /// </summary>
        public ushort wShowWindow;
        public ushort cbReserved2;
        public IntPtr lpReserved2;
        public uint hStdInput;
        public uint hStdOutput;
        public uint hStdError;
    }

    /// <summary>
    /// dwOSVersionInfoSize must hold the struct size, which depends on the character set because
    /// szCSDVersion is 128 characters inline. That is 148 bytes for ANSI (20 + 128) and 276 for
    /// wide characters (20 + 256).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct _OSVERSIONINFO
    {
        public uint dwOSVersionInfoSize;
        public uint dwMajorVersion;
        public uint dwMinorVersion;
        public uint dwBuildNumber;
        public uint dwPlatformId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szCSDVersion;
    }

    /// <summary>
    /// MaxCharSize is 1 for single-byte code pages. LeadByte holds lead-byte ranges as byte pairs,
    /// ended by two zero bytes.
    /// </summary>
    public struct _cpinfo
    {
        public uint MaxCharSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] DefaultChar;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] LeadByte;
    }

    /// <summary>
    /// Each version is split over two 32-bit halves holding four 16-bit parts. dwFileVersionMS =
    /// 0x00050002 with dwFileVersionLS = 0x00030004 reads as 5.2.3.4.
    /// </summary>
    public struct tagVS_FIXEDFILEINFO
    {
        public uint dwSignature;
        public uint dwStrucVersion;
        public uint dwFileVersionMS;
        public uint dwFileVersionLS;
        public uint dwProductVersionMS;
        public uint dwProductVersionLS;
        public uint dwFileFlagsMask;
        public uint dwFileFlags;
        public uint dwFileOS;
        public uint dwFileType;
        public uint dwFileSubtype;
        public uint dwFileDateMS;
        public uint dwFileDateLS;
    }

    public struct tagBITMAP
    {
        public int bmType;
        public int bmWidth;
        public int bmHeight;
        public int bmWidthBytes;
        public ushort bmPlanes;
        public ushort bmBitsPixel;
        public IntPtr bmBits;
    }

    /// <summary>
    /// Blue comes first in memory: pure red is rgbBlue 0, rgbGreen 0, rgbRed 255.
    /// </summary>
    public struct tagRGBQUAD
    {
        public byte rgbBlue;
        public byte rgbGreen;
        public byte rgbRed;
        public byte rgbReserved;
    }

    /// <summary>
    /// A positive biHeight stores rows bottom-up and a negative one stores them top-down. biSize
    /// carries 40, the byte size of these eleven fields.
    /// </summary>
    public struct tagBITMAPINFOHEADER
    {
        public uint biSize;
        public int biWidth;
        public int biHeight;
        public ushort biPlanes;
        public ushort biBitCount;
        public uint biCompression;
        public uint biSizeImage;
        public int biXPelsPerMeter;
        public int biYPelsPerMeter;
        public uint biClrUsed;
        public uint biClrImportant;
    }

    /// <summary>
    /// bmiColors is declared with one entry. A colour table with more entries needs a native buffer
    /// larger than this struct.
    /// </summary>
    public struct tagBITMAPINFO
    {
        public tagBITMAPINFOHEADER bmiHeader;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public tagRGBQUAD[] bmiColors;

        public void __Initialize__()
        {
            bmiColors = new tagRGBQUAD[1];
        }
    }

    /// <summary>
    /// The record GetObject returns for a DIB section: its BITMAP part, its header, three colour
    /// masks for bit-field formats, then the section handle and offset.
    /// </summary>
    public struct tagDIBSECTION
    {
        public tagBITMAP dsBm;
        public tagBITMAPINFOHEADER dsBmih;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public uint[] dsBitfields;
        public uint dshSection;
        public uint dsOffset;
    }

    public struct tagMETAFILEPICT
    {
        public int mm;
        public int xExt;
        public int yExt;
        public uint hMF;
    }

    /// <summary>
    /// rclBounds is in device units and rclFrame in hundredths of a millimetre. nBytes is the size
    /// of the whole metafile.
    /// </summary>
    public struct tagENHMETAHEADER
    {
        public uint iType;
        public uint nSize;
        public TRect rclBounds;
        public TRect rclFrame;
        public uint dSignature;
        public uint nVersion;
        public uint nBytes;
        public uint nRecords;
        public ushort nHandles;
        public ushort sReserved;
        public uint nDescription;
        public uint offDescription;
        public uint nPalEntries;
        public TSize szlDevice;
        public TSize szlMillimeters;
        public uint cbPixelFormat;
        public uint offPixelFormat;
        public uint bOpenGL;
        public TSize szlMicrometers;
    }

    /// <summary>
    /// With CharSet.Auto, the four char fields follow the platform's character set. tmHeight is
    /// tmAscent plus tmDescent.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct tagTEXTMETRIC
    {
        public int tmHeight;
        public int tmAscent;
        public int tmDescent;
        public int tmInternalLeading;
        public int tmExternalLeading;
        public int tmAveCharWidth;
        public int tmMaxCharWidth;
        public int tmWeight;
        public int tmOverhang;
        public int tmDigitizedAspectX;
        public int tmDigitizedAspectY;
        public char tmFirstChar;
        public char tmLastChar;
        public char tmDefaultChar;
        public char tmBreakChar;
        public byte tmItalic;
        public byte tmUnderlined;
        public byte tmStruckOut;
        public byte tmPitchAndFamily;
        public byte tmCharSet;
    }

    /// <summary>
    /// lbColor is a COLORREF laid out as 0x00BBGGRR, so pure red is 0x000000FF.
    /// </summary>
    public struct tagLOGBRUSH
    {
        public uint lbStyle;
        public uint lbColor;
        public uint lbHatch;
    }

    /// <summary>
    /// Only lopnWidth.X gives the pen width; Y is not used.
    /// </summary>
    public struct tagLOGPEN
    {
        public uint lopnStyle;
        public TPoint lopnWidth;
        public uint lopnColor;
    }

    /// <summary>
    /// The native record ends in a style array of elpNumEntries entries; only its first entry is
    /// part of the fixed layout.
    /// </summary>
    public struct tagEXTLOGPEN
    {
        public uint elpPenStyle;
        public uint elpWidth;
        public uint elpBrushStyle;
        public uint elpColor;
        public uint elpHatch;
        public uint elpNumEntries;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public uint[] elpStyleEntry;

        public void __Initialize__()
        {
            // Allocates the single style entry of the fixed layout. Any further entries must be
            // read from the native buffer past this struct.
            elpStyleEntry = new uint[1];
        }
    }

    /// <summary>
    /// LOGPALETTE with room for all 256 entries; each entry is a PALETTEENTRY packed into a uint.
    /// </summary>
    public struct TMaxLogPalette
    {
        /// <summary>
        /// palVersion is 0x300 for a logical palette. palNumEntries says how many of the 256 slots
        /// the system reads.
        /// </summary>
        public ushort palVersion;
        public ushort palNumEntries;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public uint[] palPalEntry;

        public void __Initialize__()
        {
            palPalEntry = new uint[256];
        }
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct tagLOGFONT
    {
        /// <summary>
        /// A negative lfHeight asks for a character height and a positive one for a cell height.
        /// For example, -12 means 12 logical units of character height.
        /// </summary>
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        /// <summary>
        /// At most 31 characters fit, because the 32nd slot holds the terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;
    }

    /// <summary>
    /// dmSize must hold the size of this public part, and dmDriverExtra the count of private driver
    /// bytes that follow it. dmFields flags which members carry values.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct _devicemode
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmDeviceName;
        public ushort dmSpecVersion;
        public ushort dmDriverVersion;
        public ushort dmSize;
        public ushort dmDriverExtra;
        public uint dmFields;
        public short dmOrientation;
        public short dmPaperSize;
        public short dmPaperLength;
        public short dmPaperWidth;
        public short dmScale;
        public short dmCopies;
        public short dmDefaultSource;
        public short dmPrintQuality;
        public short dmColor;
        public short dmDuplex;
        public short dmYResolution;
        public short dmTTOption;
        public short dmCollate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmFormName;
        public ushort dmLogPixels;
        public uint dmBitsPerPel;
        public uint dmPelsWidth;
        public uint dmPelsHeight;
        public uint dmDisplayFlags;
        public uint dmDisplayFrequency;
        public uint dmICMMethod;
        public uint dmICMIntent;
        public uint dmMediaType;
        public uint dmDitherType;
        public uint dmICMReserved1;
        public uint dmICMReserved2;
        public uint dmPanningWidth;
        public uint dmPanningHeight;
    }

    /// <summary>
    /// Colour channels are 16 bits wide and the high byte carries the 8-bit value, so full red is
    /// Red = 0xFF00.
    /// </summary>
    public struct _TRIVERTEX
    {
        public int x;
        public int y;
        public ushort Red;
        public ushort Green;
        public ushort Blue;
        public ushort Alpha;
    }

    /// <summary>
    /// Indices into the TRIVERTEX array passed with it, not coordinates.
    /// </summary>
    public struct _GRADIENT_RECT
    {
        public uint UpperLeft;
        public uint LowerRight;
    }

    /// <summary>
    /// cbSize must hold the struct size. A null lpszOutput prints to the device rather than to a
    /// file.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct _DOCINFO
    {
        public int cbSize;
        public string lpszDocName;
        public string lpszOutput;
        public string lpszDatatype;
        public uint fwType;
    }

    /// <summary>
    /// The geometry runs in reverse of CreateWindow's argument order: cy, cx, y, x. Field order
    /// here must not be changed to match that call.
    /// </summary>
    public struct tagCREATESTRUCT
    {
        public IntPtr lpCreateParams;
        public int hInstance;
        public uint hMenu;
        public uint hwndParent;
        public int cy;
        public int cx;
        public int y;
        public int x;
        public int style;
        public IntPtr lpszName;
        public IntPtr lpszClass;
        public uint dwExStyle;
    }

    /// <summary>
    /// The first MDI child gets the command id idFirstChild in the window menu, and later children
    /// count up from it.
    /// </summary>
    public struct tagCLIENTCREATESTRUCT
    {
        public uint hWindowMenu;
        public uint idFirstChild;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct tagMDICREATESTRUCT
    {
        public string szClass;
        public string szTitle;
        public int hOwner;
        public int x;
        public int y;
        public int cx;
        public int cy;
        public uint style;
        public int lParam;
    }

    /// <summary>
    /// The system reads the fields back after the handler returns, so changing ptMinTrackSize or
    /// ptMaxTrackSize limits resizing. ptReserved is not used.
    /// </summary>
    public struct tagMINMAXINFO
    {
        public TPoint ptReserved;
        public TPoint ptMaxSize;
        public TPoint ptMaxPosition;
        public TPoint ptMinTrackSize;
        public TPoint ptMaxTrackSize;
    }

    /// <summary>
    /// flags holds SWP_ values that say which fields apply; for example, SWP_NOSIZE makes cx and cy
    /// ignored.
    /// </summary>
    public struct tagWINDOWPOS
    {
        public uint hwnd;
        public uint hwndInsertAfter;
        public int x;
        public int y;
        public int cx;
        public int cy;
        public uint flags;
    }

    /// <summary>
    /// On input the first of the three rectangles is the proposed window rectangle; on return it is
    /// the client area. lppos points to a tagWINDOWPOS.
    /// </summary>
    public struct tagNCCALCSIZE_PARAMS
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public TRect[] rgrc;
        public IntPtr lppos;
    }

    /// <summary>
    /// length must be set to 44, the byte size of this layout (12 + 8 + 8 + 16), before
    /// GetWindowPlacement.
    /// </summary>
    public struct tagWINDOWPLACEMENT
    {
        public uint length;
        public uint flags;
        public uint showCmd;
        public TPoint ptMinPosition;
        public TPoint ptMaxPosition;
        public TRect rcNormalPosition;
    }

    public struct tagTRACKMOUSEEVENT
    {
        public uint cbSize;
        public uint dwFlags;
        public uint hwndTrack;
        public uint dwHoverTime;
    }

    /// <summary>
    /// Sequential layout pads one byte after fVirt so that key falls on a 2-byte boundary, giving
    /// the native 6-byte ACCEL.
    /// </summary>
    public struct tagACCEL
    {
        public byte fVirt;
        public ushort key;
        public ushort cmd;
    }

    /// <summary>
    /// Shared head of the notification records. Common-control notification codes are negative,
    /// which is why code is signed.
    /// </summary>
    public struct tagNMHDR
    {
        public uint hwndFrom;
        public uint idFrom;
        public int code;
    }

    /// <summary>
    /// The owner writes itemWidth and itemHeight back before returning; the other fields describe
    /// the item.
    /// </summary>
    public struct tagMEASUREITEMSTRUCT
    {
        public uint CtlType;
        public uint CtlID;
        public uint itemID;
        public uint itemWidth;
        public uint itemHeight;
        public uint itemData;
    }

    /// <summary>
    /// itemAction says why to draw (whole item, selection or focus), and itemState gives the item's
    /// current state.
    /// </summary>
    public struct tagDRAWITEMSTRUCT
    {
        public uint CtlType;
        public uint CtlID;
        public uint itemID;
        public uint itemAction;
        public uint itemState;
        public uint hwndItem;
        public uint hDC;
        public TRect rcItem;
        public uint itemData;
    }

    public struct tagDELETEITEMSTRUCT
    {
        public uint CtlType;
        public uint CtlID;
        public uint itemID;
        public uint hwndItem;
        public uint itemData;
    }

    /// <summary>
    /// dwLocaleId is the locale for the comparison. The message's result is -1, 0 or 1 for item 1
    /// before, equal to or after item 2.
    /// </summary>
    public struct tagCOMPAREITEMSTRUCT
    {
        public uint CtlType;
        public uint CtlID;
        public uint hwndItem;
        public uint itemID1;
        public uint itemData1;
        public uint itemID2;
        public uint itemData2;
        public uint dwLocaleId;
    }

    /// <summary>
    /// The 44-byte form without hbmpItem; dwTypeData points to a text buffer of cch characters
    /// owned by the caller.
    /// </summary>
    public struct tagMENUITEMINFO
    {
        public uint cbSize;
        public uint fMask;
        public uint fType;
        public uint fState;
        public uint wID;
        public uint hSubMenu;
        public uint hbmpChecked;
        public uint hbmpUnchecked;
        public uint dwItemData;
        public IntPtr dwTypeData;
        /// <summary>
        /// cch counts the characters in dwTypeData's buffer. After a read it holds the text length
        /// without the null.
        /// </summary>
        public uint cch;
    }

    /// <summary>
    /// cbSize is 28: five 4-byte fields plus the 8-byte point.
    /// </summary>
    public struct tagHELPINFO
    {
        public uint cbSize;
        public int iContextType;
        public int iCtrlId;
        public uint hItemHandle;
        public uint dwContextId;
        public TPoint MousePos;
    }

    /// <summary>
    /// fMask selects the fields read or written. The largest position is nMax - nPage + 1, so nMin
    /// 0, nMax 99 and nPage 10 stop at 90.
    /// </summary>
    public struct tagSCROLLINFO
    {
        public uint cbSize;
        public uint fMask;
        public int nMin;
        public int nMax;
        public uint nPage;
        public int nPos;
        public int nTrackPos;
    }

    /// <summary>
    /// Pack = 1 adds no offsets here. Each LOGFONT is 60 bytes (ANSI) or 92 bytes (wide), and every
    /// other field is 4 bytes, so all fields already fall on 4-byte boundaries.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
    public struct tagNONCLIENTMETRICS
    {
        public uint cbSize;
        public int iBorderWidth;
        public int iScrollWidth;
        public int iScrollHeight;
        public int iCaptionWidth;
        public int iCaptionHeight;
        public tagLOGFONT lfCaptionFont;
        public int iSmCaptionWidth;
        public int iSmCaptionHeight;
        public tagLOGFONT lfSmCaptionFont;
        public int iMenuWidth;
        public int iMenuHeight;
        public tagLOGFONT lfMenuFont;
        public tagLOGFONT lfStatusFont;
        public tagLOGFONT lfMessageFont;
        static tagNONCLIENTMETRICS()
        {
            // RunClassConstructor runs the static constructor of the Windows unit class at most
            // once. It has finished before this struct's own static setup completes.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
        }
    }

    public struct tagANIMATIONINFO
    {
        public uint cbSize;
        public int iMinAnimate;
    }

    /// <summary>
    /// cbSize is 40. rcWork is the monitor area without the taskbar and docked bars.
    /// </summary>
    public struct tagMONITORINFO
    {
        public uint cbSize;
        public TRect rcMonitor;
        public TRect rcWork;
        public uint dwFlags;
    }

    /// <summary>
    /// dwStyle picks how ptCurrentPos and rcArea place the input-method composition window.
    /// </summary>
    public struct tagCOMPOSITIONFORM
    {
        public uint dwStyle;
        public TPoint ptCurrentPos;
        public TRect rcArea;
    }

    /// <summary>
    /// dwSize is 8. dwICC flags which control classes to register.
    /// </summary>
    public struct tagINITCOMMONCONTROLSEX
    {
        public uint dwSize;
        public uint dwICC;
    }

    /// <summary>
    /// dwDrawStage names the paint stage. The handler's return value decides which later stages and
    /// items are reported.
    /// </summary>
    public struct tagNMCUSTOMDRAWINFO
    {
        public tagNMHDR hdr;
        public uint dwDrawStage;
        public uint hdc;
        public TRect rc;
        public uint dwItemSpec;
        public uint uItemState;
        public int lItemlParam;
    }

    public struct _IMAGEINFO
    {
        public uint hbmImage;
        public uint hbmMask;
        public int Unused1;
        public int Unused2;
        public TRect rcImage;
    }

    /// <summary>
    /// The two reserved bytes pad fsState and fsStyle to a 4-byte boundary, so dwData starts at
    /// offset 12 and the record is 20 bytes.
    /// </summary>
    public struct _TBBUTTON
    {
        public int iBitmap;
        public int idCommand;
        public byte fsState;
        public byte fsStyle;
        public byte bReserved1;
        public byte bReserved2;
        public int dwData;
        public int iString;
    }

    public struct _NMTBCUSTOMDRAW
    {
        public tagNMCUSTOMDRAWINFO nmcd;
        public uint hbrMonoDither;
        public uint hbrLines;
        public uint hpenLines;
        public uint clrText;
        public uint clrMark;
        public uint clrTextHighlight;
        public uint clrBtnFace;
        public uint clrBtnHighlight;
        public uint clrHighlightHotTrack;
        public TRect rcText;
        public int nStringBkMode;
        public int nHLStringBkMode;
    }

    /// <summary>
    /// When hInst is 0, nID is a bitmap handle rather than a resource id.
    /// </summary>
    public struct tagTBADDBITMAP
    {
        public int hInst;
        public uint nID;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct tagTBSAVEPARAMS
    {
        public int hkr;
        public string pszSubKey;
        public string pszValueName;
    }

    public struct TBREPLACEBITMAP
    {
        public int hInstOld;
        public uint nIDOld;
        public int hInstNew;
        public uint nIDNew;
        public int nButtons;
    }

    /// <summary>
    /// dwMask says which fields count. When reading, pszText with cchText is a caller buffer.
    /// </summary>
    public struct TBBUTTONINFO
    {
        public uint cbSize;
        public uint dwMask;
        public int idCommand;
        public int iImage;
        public byte fsState;
        public byte fsStyle;
        public ushort cx;
        public uint lParam;
        public IntPtr pszText;
        public int cchText;
    }

    public struct tagNMTOOLBAR
    {
        public tagNMHDR hdr;
        public int iItem;
        public _TBBUTTON tbButton;
        public int cchText;
        public IntPtr pszText;
        public TRect rcButton;
    }

    /// <summary>
    /// Unicode is fixed here. The handler may write up to 79 characters plus a null into szText, or
    /// point lpszText at text.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tagNMTTDISPINFOW
    {
        public tagNMHDR hdr;
        public IntPtr lpszText;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szText;
        public int hinst;
        public uint uFlags;
        public int lParam;
    }

    public struct tagTVITEM
    {
        public uint mask;
        public IntPtr hItem;
        public uint state;
        public uint stateMask;
        public IntPtr pszText;
        public int cchTextMax;
        public int iImage;
        public int iSelectedImage;
        public int cChildren;
        public int lParam;
    }

    public struct tagTVITEMEX
    {
        public uint mask;
        public IntPtr hItem;
        public uint state;
        public uint stateMask;
        public IntPtr pszText;
        public int cchTextMax;
        public int iImage;
        public int iSelectedImage;
        public int cChildren;
        public int lParam;
        /// <summary>
        /// The extra field over tagTVITEM gives the item height as a multiple of the standard
        /// height.
        /// </summary>
        public int iIntegral;
    }

    public struct tagTVINSERTSTRUCT
    {
        public IntPtr hParent;
        /// <summary>
        /// Either an item handle or a marker such as TVI_LAST or TVI_FIRST.
        /// </summary>
        public IntPtr hInsertAfter;
        public tagTVITEMEX itemex;
    }

    public struct tagTVHITTESTINFO
    {
        public TPoint pt;
        public uint flags;
        public IntPtr hItem;
    }

    public struct tagTVSORTCB
    {
        public IntPtr hParent;
        /// <summary>
        /// Called with the lParams of two items and this lParam. It returns a negative, zero or
        /// positive value, as a comparer does.
        /// </summary>
        public PFNTVCOMPARE lpfnCompare;
        public int lParam;
    }

    public struct tagNMTREEVIEW
    {
        public tagNMHDR hdr;
        public uint action;
        public tagTVITEM itemOld;
        public tagTVITEM itemNew;
        /// <summary>
        /// The drag start point, in client coordinates.
        /// </summary>
        public TPoint ptDrag;
    }

    public struct tagTVDISPINFO
    {
        public tagNMHDR hdr;
        public tagTVITEM item;
    }

    public struct tagNMTVCUSTOMDRAW
    {
        public tagNMCUSTOMDRAWINFO nmcd;
        public uint clrText;
        public uint clrTextBk;
        public int iLevel;
    }

    public struct tagTCITEM
    {
        public uint mask;
        public uint dwState;
        public uint dwStateMask;
        public IntPtr pszText;
        public int cchTextMax;
        public int iImage;
        public int lParam;
    }

    public struct tagTCHITTESTINFO
    {
        public TPoint pt;
        public uint flags;
    }

    /// <summary>
    /// The dialog reads every text from caller-owned buffers, so they are all pointers here.
    /// </summary>
    public struct tagOFN
    {
        public uint lStructSize;
        public uint hWndOwner;
        public int hInstance;
        /// <summary>
        /// The filter is pairs of null-terminated strings ended by an extra null.
        /// </summary>
        public IntPtr lpstrFilter;
        public IntPtr lpstrCustomFilter;
        public uint nMaxCustFilter;
        public uint nFilterIndex;
        public IntPtr lpstrFile;
        public uint nMaxFile;
        public IntPtr lpstrFileTitle;
        public uint nMaxFileTitle;
        public IntPtr lpstrInitialDir;
        public IntPtr lpstrTitle;
        public uint Flags;
        /// <summary>
        /// nFileOffset and nFileExtension are offsets into the returned path. For C:\dir\a.txt they
        /// are 7 (the a) and 9 (the first extension letter).
        /// </summary>
        public ushort nFileOffset;
        public ushort nFileExtension;
        public IntPtr lpstrDefExt;
        public int lCustData;
        public IntPtr lpfnHook;
        public IntPtr lpTemplateName;
        public IntPtr pvReserved;
        public uint dwReserved;
        public uint FlagsEx;
    }

    public struct _OFNOTIFY
    {
        public tagNMHDR hdr;
        public IntPtr lpOFN;
        public IntPtr pszFile;
    }

    public struct _OFNOTIFYEX
    {
        public tagNMHDR hdr;
        public IntPtr lpOFN;
        public IntPtr psf;
        public IntPtr pidl;
    }

    /// <summary>
    /// szTip takes up to 127 characters. The tray sends uCallbackMessage to Wnd for mouse events on
    /// the icon.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct _NOTIFYICONDATA
    {
        public uint cbSize;
        public uint Wnd;
        public uint uID;
        public uint uFlags;
        public uint uCallbackMessage;
        public uint hIcon;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szTip;
        public uint dwState;
        public uint dwStateMask;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string szInfo;
        public uint uTimeout;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szInfoTitle;
        public uint dwInfoFlags;
    }

    public struct tagSTATSTG
    {
        /// <summary>
        /// The callee allocates this name; the receiver frees it with CoTaskMemFree.
        /// </summary>
        public IntPtr pwcsName;
        public int type;
        public long cbSize;
        public _FILETIME mtime;
        public _FILETIME ctime;
        public _FILETIME atime;
        public int grfMode;
        public int grfLocksSupported;
        public Guid clsid;
        public int grfStateBits;
        public int reserved;
    }
}
