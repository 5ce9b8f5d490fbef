/*
 * Provides the process-wide GDI state and helper routines behind a canvas and graphic layer: stock
 * objects, the default font description, resource managers for fonts, pens and brushes, canvas
 * lists and a shared 16-color system palette. The static constructor runs the static constructors
 * of the units this code depends on and then calls Initialize, which fills all this state in a
 * fixed order before any helper runs. Color and charset values are translated to and from
 * identifier names through two lookup tables, and Initialize registers those translators with
 * Classes. The other helpers wrap raw GDI calls: they read pen and brush handles back into data
 * records, convert between palettes and DIB color tables, size and extract DIB bits, draw through
 * a mask, and turn GDI failures into exceptions.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Microsoft.Win32;
using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
namespace Elrevia.Vcl.Units
{
	public sealed partial class Graphics
	{

		#region Constants and Static Fields
		/// <summary>
		/// Filled by InitDefFontData. IsDefaultFont compares a font description against its Charset
		/// and Name.
		/// </summary>
		public static TFontData DefFontData;
		public static bool DDBsOnly = false;
		#endregion Constants and Static Fields

		#region Global Variables
		/// <summary>
		/// Set once by InitScreenLogPixels from the screen DC. InitDefFontData uses it to turn an
		/// 8-point size into a pixel height.
		/// </summary>
		internal static int ScreenLogPixels;
		internal static uint StockPen;
		internal static uint StockBrush;
		/// <summary>
		/// GetDefFontCharSet selects StockFont into the screen DC, so Initialize must fetch it
		/// before it calls InitDefFontData.
		/// </summary>
		internal static uint StockFont;
		internal static uint StockIcon;
		internal static object BitmapImageLock;
		/// <summary>
		/// Shared 16-entry palette created in InitScreenLogPixels. InternalDeletePalette never
		/// deletes its handle, and TransparentStretchBlt and SystemPaletteOverride read entries
		/// from it.
		/// </summary>
		internal static TResHandleWrapper SystemPalette16;
		internal static ResourceManager FontManager;
		/// <summary>
		/// PaletteChanged passes PenManager and BrushManager to DeletePaletteHandles so that cached
		/// handles built from system colors are dropped.
		/// </summary>
		internal static ResourceManager PenManager;
		internal static ResourceManager BrushManager;
		/// <summary>
		/// Holds the TCanvas objects that PaletteChanged locks and deselects. It is accessed only
		/// between LockList and UnlockList.
		/// </summary>
		internal static TThreadList CanvasList;
		#endregion Global Variables

		#region Constants and Static Fields
		/// <summary>
		/// Name table for ColorToIdent and IdentToColor. ColorToRGB passes non-negative values
		/// through unchanged. Negative values carry a system-color index in the low byte; for
		/// example clBtnFace = -16777201 = 0xFF00000F, which is index 15.
		/// </summary>
		internal static readonly TIdentMapEntry[] Colors = {
			new TIdentMapEntry() { Value = 0, Name = "clBlack" },
			new TIdentMapEntry() { Value = 128, Name = "clMaroon" },
			new TIdentMapEntry() { Value = 32768, Name = "clGreen" },
			new TIdentMapEntry() { Value = 32896, Name = "clOlive" },
			new TIdentMapEntry() { Value = 8388608, Name = "clNavy" },
			new TIdentMapEntry() { Value = 8388736, Name = "clPurple" },
			new TIdentMapEntry() { Value = 8421376, Name = "clTeal" },
			new TIdentMapEntry() { Value = 8421504, Name = "clGray" },
			new TIdentMapEntry() { Value = 12632256, Name = "clSilver" },
			new TIdentMapEntry() { Value = 255, Name = "clRed" },
			new TIdentMapEntry() { Value = 65280, Name = "clLime" },
			new TIdentMapEntry() { Value = 65535, Name = "clYellow" },
			new TIdentMapEntry() { Value = 16711680, Name = "clBlue" },
			new TIdentMapEntry() { Value = 16711935, Name = "clFuchsia" },
			new TIdentMapEntry() { Value = 16776960, Name = "clAqua" },
			new TIdentMapEntry() { Value = 16777215, Name = "clWhite" },
			new TIdentMapEntry() { Value = 12639424, Name = "clMoneyGreen" },
			new TIdentMapEntry() { Value = 15780518, Name = "clSkyBlue" },
			new TIdentMapEntry() { Value = 15793151, Name = "clCream" },
			new TIdentMapEntry() { Value = 10789024, Name = "clMedGray" },
			new TIdentMapEntry() { Value = -16777206, Name = "clActiveBorder" },
			new TIdentMapEntry() { Value = -16777214, Name = "clActiveCaption" },
			new TIdentMapEntry() { Value = -16777204, Name = "clAppWorkSpace" },
			new TIdentMapEntry() { Value = -16777215, Name = "clBackground" },
			new TIdentMapEntry() { Value = -16777201, Name = "clBtnFace" },
			new TIdentMapEntry() { Value = -16777196, Name = "clBtnHighlight" },
			new TIdentMapEntry() { Value = -16777200, Name = "clBtnShadow" },
			new TIdentMapEntry() { Value = -16777198, Name = "clBtnText" },
			new TIdentMapEntry() { Value = -16777207, Name = "clCaptionText" },
			new TIdentMapEntry() { Value = 536870912, Name = "clDefault" },
			new TIdentMapEntry() { Value = -16777189, Name = "clGradientActiveCaption" },
			new TIdentMapEntry() { Value = -16777188, Name = "clGradientInactiveCaption" },
			new TIdentMapEntry() { Value = -16777199, Name = "clGrayText" },
			new TIdentMapEntry() { Value = -16777203, Name = "clHighlight" },
			new TIdentMapEntry() { Value = -16777202, Name = "clHighlightText" },
			new TIdentMapEntry() { Value = -16777190, Name = "clHotLight" },
			new TIdentMapEntry() { Value = -16777205, Name = "clInactiveBorder" },
			new TIdentMapEntry() { Value = -16777213, Name = "clInactiveCaption" },
			new TIdentMapEntry() { Value = -16777197, Name = "clInactiveCaptionText" },
			new TIdentMapEntry() { Value = -16777192, Name = "clInfoBk" },
			new TIdentMapEntry() { Value = -16777193, Name = "clInfoText" },
			new TIdentMapEntry() { Value = -16777212, Name = "clMenu" },
			new TIdentMapEntry() { Value = -16777186, Name = "clMenuBar" },
			new TIdentMapEntry() { Value = -16777187, Name = "clMenuHighlight" },
			new TIdentMapEntry() { Value = -16777209, Name = "clMenuText" },
			new TIdentMapEntry() { Value = 536870911, Name = "clNone" },
			new TIdentMapEntry() { Value = -16777216, Name = "clScrollBar" },
			new TIdentMapEntry() { Value = -16777195, Name = "cl3DDkShadow" },
			new TIdentMapEntry() { Value = -16777194, Name = "cl3DLight" },
			new TIdentMapEntry() { Value = -16777211, Name = "clWindow" },
			new TIdentMapEntry() { Value = -16777210, Name = "clWindowFrame" },
			new TIdentMapEntry() { Value = -16777208, Name = "clWindowText"}
		};
		/// <summary>
		/// Name table for CharsetToIdent and IdentToCharset. Initialize registers both translators
		/// for TFontCharset.
		/// </summary>
		internal static readonly TIdentMapEntry[] FontCharsets = {
			new TIdentMapEntry() { Value = 0, Name = "ANSI_CHARSET" },
			new TIdentMapEntry() { Value = 1, Name = "DEFAULT_CHARSET" },
			new TIdentMapEntry() { Value = 2, Name = "SYMBOL_CHARSET" },
			new TIdentMapEntry() { Value = 77, Name = "MAC_CHARSET" },
			new TIdentMapEntry() { Value = 128, Name = "SHIFTJIS_CHARSET" },
			new TIdentMapEntry() { Value = 129, Name = "HANGEUL_CHARSET" },
			new TIdentMapEntry() { Value = 130, Name = "JOHAB_CHARSET" },
			new TIdentMapEntry() { Value = 134, Name = "GB2312_CHARSET" },
			new TIdentMapEntry() { Value = 136, Name = "CHINESEBIG5_CHARSET" },
			new TIdentMapEntry() { Value = 161, Name = "GREEK_CHARSET" },
			new TIdentMapEntry() { Value = 162, Name = "TURKISH_CHARSET" },
			new TIdentMapEntry() { Value = 177, Name = "HEBREW_CHARSET" },
			new TIdentMapEntry() { Value = 178, Name = "ARABIC_CHARSET" },
			new TIdentMapEntry() { Value = 186, Name = "BALTIC_CHARSET" },
			new TIdentMapEntry() { Value = 204, Name = "RUSSIAN_CHARSET" },
			new TIdentMapEntry() { Value = 222, Name = "THAI_CHARSET" },
			new TIdentMapEntry() { Value = 238, Name = "EASTEUROPE_CHARSET" },
			new TIdentMapEntry() { Value = 255, Name = "OEM_CHARSET"}
		};
		/// <summary>
		/// Indexed by the style number that GDI reports for a pen, so the order must follow that
		/// numbering. GetHandlePenData indexes it with lopnStyle directly, or with the low 4 bits
		/// of elpPenStyle.
		/// </summary>
		internal static readonly TPenStyle[] PenStyles = new []{ TPenStyle.psSolid, TPenStyle.psDash, TPenStyle.psDot, TPenStyle.psDashDot, TPenStyle.psDashDotDot, TPenStyle.psClear, TPenStyle.psInsideFrame, TPenStyle.psUserStyle, TPenStyle.psAlternate };
		#endregion Constants and Static Fields

		#region Global Variables
		/// <summary>
		/// The getters below create these lazily on first use, with no locking.
		/// </summary>
		internal static TClipboardFormats ClipboardFormats = null;
		internal static FileFormatList FileFormats = null;
		/// <summary>
		/// Memory canvases that FreeMemoryContexts and DeselectBitmap walk while holding the list
		/// lock.
		/// </summary>
		internal static TThreadList BitmapCanvasList = null;
		#endregion Global Variables

		#region Constants and Static Fields
		/// <summary>
		/// Holds exactly 16 entries, which is the number CreateSystemPalette reads from its
		/// argument.
		/// </summary>
		internal static readonly TColor[] SystemPaletteColors = new []{ (TColor)0, (TColor)128, (TColor)32768, (TColor)32896, (TColor)8388608, (TColor)8388736, (TColor)8421376, (TColor)8421504, (TColor)12632256, (TColor)255, (TColor)65280, (TColor)65535, (TColor)16711680, (TColor)16711935, (TColor)16776960, (TColor)16777215 };
		#endregion Constants and Static Fields

		#region Global Variables
		internal static TPatternManager PatternManager;
		#endregion Global Variables

		#region Static Constructor
		/// <summary>
		/// Runs the static constructors of the dependent units first, so their state exists when
		/// Initialize calls into Windows, SysUtils and Classes. It then builds this unit's state.
		/// </summary>
		static Graphics()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StrUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
			Graphics.Initialize();
		}
		#endregion Static Constructor
		#region Methods
		/// <summary>
		/// Deletes a palette handle unless the handle is zero or equals the shared SystemPalette16
		/// handle, so callers can pass any palette without destroying the shared one. While
		/// SystemPalette16 is null, nothing is deleted.
		/// </summary>
		internal static void InternalDeletePalette(uint Pal)
		{
			if (((int)(Pal)) != 0)
			{
				if (SystemPalette16 != null)
				{
					if (((int)(Pal)) != SystemPalette16.Handle)
					{
						Windows.DeleteObject(Pal);
					}
				}
			}
		}
		/// <summary>
		/// Compares the first Size bytes of both arrays and stops at the first mismatch. Returns
		/// false when Size is zero or negative, because result starts false and the loop never
		/// runs. Both arrays must hold at least Size bytes.
		/// </summary>
		internal static bool CompareBuffer(byte[] P1, byte[] P2, int Size)
		{
			bool result;
			int I;
			result = false;
			var Begin_line12 = 0;
			var End_line12 = Size-1;
			I = Begin_line12;
			if (End_line12 >= I)
			{
				// End_line12 becomes one past the last index, so the do-while loop stops after
				// index Size-1.
				End_line12++;
				do
				{
					result = P1[I]==P2[I];
					if (! result)
					{
						break;
					}
					I++;
				}
				while (I != End_line12);
			}
			return result;
		}
		/// <summary>
		/// Holding the manager's lock, deletes each cached handle whose color is negative, meaning
		/// a system color whose RGB value can change. It clears the handle so the next user
		/// recreates it from the current color. Entries with non-negative colors keep their
		/// handles.
		/// </summary>
		internal static void DeletePaletteHandles(ResourceManager ResMan)
		{
			ResMan.Lock();
			try
			{
				foreach (System.Collections.DictionaryEntry Entry in ResMan.Resources)
				{
					var Data = ((TPaletteColoredData)(ResMan.Resources.GetAtomicValueFromEntry(Entry)));
					if (((Data) != null) && (Data.Handle != 0))
					{
						if (((int)(Data.Color)) < 0)
						{
							Windows.DeleteObject((uint)Data.Handle);
							Data.ClearHandle();
						}
					}
				}
			}
			finally
			{
				ResMan.Unlock();
			}
		}
		/// <summary>
		/// Locks each registered canvas in turn and deselects its handles. It then drops the
		/// palette-dependent pen and brush handles while every canvas is still locked, so no canvas
		/// can select a stale handle in between.
		/// </summary>
		public static void PaletteChanged()
		{
			int I = 0;
			var CanvasList = Graphics.CanvasList.LockList();
			try
			{
				I = 0;
				while (I < CanvasList.Count)
				{
					TCanvas TempObject = (TCanvas)(CanvasList[I]); TempObject.Lock();
					I++;
					TempObject.DeselectHandles();
				}
				DeletePaletteHandles(PenManager);
				DeletePaletteHandles(BrushManager);
			}
			finally
			{
				var Begin_line9 = 0;
				var End_line9 = I-1;
				I = Begin_line9;
				if (End_line9 >= I)
				{
					End_line9++;
					do
					{
						(CanvasList[I] as TCanvas).Unlock();
						I++;
					}
					while (I != End_line9);
				}
				Graphics.CanvasList.UnlockList();
			}
		}
		// Gets the RGB value for a color that is in the range clBlack..$FF or
		// that is one of the system colors defined in graphics.pas.
		public static int ColorToRGB(TColor Color)
		{
			int result;
			// Negative values are system colors, and their low byte indexes GetSysColor; for
			// example -16777201 (0xFF00000F) calls GetSysColor(15). Every other value, including
			// clNone and clDefault, comes back unchanged.
			if (((int)(Color)) < 0)
			{
				result = (int)(Windows.GetSysColor(((int)(Color))&0xFF));
			}
			else
			{
				result = (int)(Color);
			}
			return result;
		}
		// Maps a color constant into a string of the form clXXX.
		public static bool ColorToIdent(int Color, ref string Ident)
		{
			bool result = Classes.IntToIdent(Color, ref Ident, Colors);
			return result;
		}
		public static bool IdentToColor(
		#region ConstParameter
			[In]
		#endregion ConstParameter
		string Ident, ref int Color)
		{
			bool result = Classes.IdentToInt(Ident, ref Color, Colors);
			return result;
		}
		// Maps a charset constant into its identifier name.
		public static bool CharsetToIdent(int Charset, ref string Ident)
		{
			bool result = Classes.IntToIdent(Charset, ref Ident, FontCharsets);
			return result;
		}
		public static bool IdentToCharset(
		#region ConstParameter
			[In]
		#endregion ConstParameter
		string Ident, ref int Charset)
		{
			bool result = Classes.IdentToInt(Ident, ref Charset, FontCharsets);
			return result;
		}
		/// <summary>
		/// True only when both the charset and the name (CompareText returning 0) match
		/// DefFontData. Height, style and pitch are not compared.
		/// </summary>
		internal static bool IsDefaultFont(TFontData FontData)
		{
			bool result;
			if ((DefFontData.Charset != FontData.Charset) || (SysUtils.CompareText(DefFontData.Name, FontData.Name) != 0))
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Default pen with color 0, width 1 and solid style. GetHandlePenData also returns this as
		/// its fallback.
		/// </summary>
		internal static TPenData DefPenData()
		{
			TPenData result = new TPenData();
			result.Color = (TColor)(0);
			result.Width = 1;
			result.Style = TPenStyle.psSolid;
			return result;
		}
		/// <summary>
		/// Reads a pen handle back into a TPenData. It starts from DefPenData, so a zero handle or
		/// a failed query yields the defaults with no PenHandle set.
		/// </summary>
		internal static TPenData GetHandlePenData(uint Pen)
		{
			TPenData result;
			tagLOGPEN LogPen;
			int Size, DataSize;
			tagEXTLOGPEN ExtLogPen = default(tagEXTLOGPEN);
			ExtLogPen.__Initialize__();
			var LogPenBuf = System.IntPtr.Zero;
			result = DefPenData();
			if (Pen != 0)
			{
				// A query with a zero-size buffer returns the size of the pen's data. That size
				// tells a plain pen (exactly LOGPEN-sized) apart from an extended one.
				Size = Windows.GetObject(Pen, 0, System.IntPtr.Zero);
				if (Size == Marshal.SizeOf(typeof(tagLOGPEN)))
				{
					if (Windows.GetObject(Pen, Marshal.SizeOf(typeof(tagLOGPEN)), out LogPen) != 0)
					{
						result.Style = PenStyles[(int)LogPen.lopnStyle];
						result.Width = LogPen.lopnWidth.X;
						result.Color = (TColor)((int)LogPen.lopnColor);
						result.PenHandle = Pen;
					}
				}
				else
				{
					// The extended pen structure ends with a variable-length style array whose
					// first 4-byte entry is counted in its declared size, so DataSize is the size
					// of the fixed part. Data smaller than that is not read, and the defaults are
					// kept.
					DataSize = Marshal.SizeOf(typeof(tagEXTLOGPEN))-4;
					if (Size >= DataSize)
					{
						// With more than one style entry, the data no longer fits the managed
						// structure. It is read into an unmanaged buffer of the full size, only
						// the fixed part is marshaled out, and the buffer is freed in finally.
						if (Size > DataSize+4)
						{
							LogPenBuf = Marshal.AllocHGlobal(Size);
							try
							{
								if (Windows.GetObject(Pen, Size, LogPenBuf) != 0)
								{
									ExtLogPen = (tagEXTLOGPEN)(Marshal.PtrToStructure(LogPenBuf, typeof(tagEXTLOGPEN)));
									ExtLogPen.__Initialize__();
									// Only the low 4 bits of elpPenStyle hold the dash style. The
									// upper bits are masked off before indexing PenStyles.
									result.Style = PenStyles[((int)ExtLogPen.elpPenStyle)&0xF];
									result.Width = (int)(ExtLogPen.elpWidth);
									result.Color = (TColor)((int)ExtLogPen.elpColor);
									result.PenHandle = Pen;
								}
							}
							finally
							{
								Marshal.FreeHGlobal(LogPenBuf);
							}
						}
						else
						{
							if (Windows.GetObject(Pen, Marshal.SizeOf(typeof(tagEXTLOGPEN)), out ExtLogPen) != 0)
							{
								result.Style = PenStyles[((int)ExtLogPen.elpPenStyle)&0xF];
								result.Width = (int)(ExtLogPen.elpWidth);
								result.Color = (TColor)((int)ExtLogPen.elpColor);
								result.PenHandle = Pen;
							}
						}
					}
				}
			}
			return result;
		}
		internal static TBrushData DefBrushData()
		{
			TBrushData result = new TBrushData();
			result.Color = (TColor)(16777215);
			result.Style = TBrushStyle.bsSolid;
			return result;
		}
		/// <summary>
		/// Reads a brush handle back into a TBrushData. It starts from DefBrushData (white, solid),
		/// so a zero handle or a failed query returns the defaults.
		/// </summary>
		internal static TBrushData GetHandleBrushData(uint Brush)
		{
			TBrushData result;
			tagLOGBRUSH LogBrush;
			result = DefBrushData();
			if (Brush != 0)
			{
				if (Windows.GetObject(Brush, Marshal.SizeOf(typeof(tagLOGBRUSH)), out LogBrush) != 0)
				{
					switch (LogBrush.lbStyle)
					{
						case 0:
							result.Style = TBrushStyle.bsSolid;
							break;
						case 1:
							result.Style = TBrushStyle.bsClear;
							break;
						// For a pattern brush, lbHatch carries a bitmap handle, which is wrapped
						// in a TBitmap. Style keeps its default value.
						case 3:
							if ((result.Bitmap) == null)
							{
								result.Bitmap = new TBitmap();
							}
							result.Bitmap.Handle = (uint)LogBrush.lbHatch;
							break;
						default:
							// For hatched and any other styles, the hatch index is shifted by 2
							// past the first two brush styles; for example lbHatch 0 gives
							// (TBrushStyle)2.
							result.Style = (TBrushStyle)(byte)(LogBrush.lbHatch + 2);
							break;
					}
					// Color and handle are recorded for every style once GetObject succeeds.
					result.Color = (TColor)((int)LogBrush.lbColor);
					result.BrushHandle = Brush;
				}
			}
			return result;
		}
		/// <summary>
		/// These raise helpers never return normally. Each throws its exception type, and the
		/// fixed-text variants load their message from the Consts resource strings.
		/// </summary>
		internal static void InvalidOperation(
		#region ConstParameter
			[In]
		#endregion ConstParameter
		string Str)
		{
			throw new EInvalidGraphicOperation(Str);
		}
		internal static void InvalidGraphic(
		#region ConstParameter
			[In]
		#endregion ConstParameter
		string Str)
		{
			throw new EInvalidGraphic(Str);
		}
		internal static void InvalidBitmap()
		{
			InvalidGraphic(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SInvalidBitmap"));
		}
		internal static void InvalidIcon()
		{
			InvalidGraphic(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SInvalidIcon"));
		}
		internal static void InvalidMetafile()
		{
			InvalidGraphic(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SInvalidMetafile"));
		}
		internal static void OutOfResources()
		{
			throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SOutOfResources"));
		}
		/// <summary>
		/// Turns the thread's last Win32 error into an EOutOfResources that carries the system
		/// message text. When there is no error code, or FormatMessage fails, OutOfResources throws
		/// the generic message instead, so this method always throws.
		/// </summary>
		internal static void GDIError()
		{
			int ErrorCode;
			var Buffer = new StringBuilder(256);
			ErrorCode = Elrevia.Delphi.Units.System.GetLastError();
			if (((ErrorCode != 0)) && (Windows.FormatMessage(0x1000 /* FORMAT_MESSAGE_FROM_SYSTEM */, System.IntPtr.Zero, (uint)ErrorCode, 0x400 /* LANG_NEUTRAL, SUBLANG_DEFAULT */, Buffer, (uint)256, System.IntPtr.Zero) != 0))
			{
				throw new EOutOfResources(Buffer.ToString());
			}
			OutOfResources();
		}
		/// <summary>
		/// Passes a non-zero GDI result through unchanged and throws through GDIError on zero, so
		/// it can wrap handle-creating calls inline.
		/// </summary>
		internal static int GDICheck(int Value)
		{
			if (Value == 0)
			{
				GDIError();
			}
			var result = Value;
			return result;
		}
		/// <summary>
		/// Rounds the bit count of one row up to a multiple of Alignment bits, then converts it to
		/// bytes. Alignment must be a power of two for the mask to work. Example: 10 pixels at 24
		/// bits with Alignment 32 gives (240+31) &amp; ~31 = 256 bits, which is 32 bytes.
		/// </summary>
		public static int BytesPerScanline(int PixelsPerScanline, int BitsPerPixel, int Alignment)
		{
			--Alignment;
			var result = (PixelsPerScanline*BitsPerPixel+Alignment)&~Alignment;
			result = result/8;
			return result;
		}
		// TransparentStretchBlt --
		//
		//    This method performs a transparent blt where the foreground color
		//  is NOT affected by the background color or vice versa.
		//
		//    Unless the sizes match on NT, the mask is stretched into a bitmap
		//  compatible with the source DC before it is combined with the destination.
		//
		public static bool TransparentStretchBlt(uint DstDC, int DstX, int DstY, int DstW, int DstH, uint SrcDC, int SrcX, int SrcY, int SrcW, int SrcH, uint MaskDC, int MaskX, int MaskY)
		{
			uint SaveBlack, SaveWhite;
			var result = true;
			// On NT, when source and destination sizes match, MaskBlt is used directly
			if ((SysUtils.Win32Platform == 2) && (SrcW == DstW) && (SrcH == DstH))
			{
				// Swapping a 1x1 bitmap into MaskDC makes SelectObject hand back the mask bitmap
				// that was selected there. MaskBlt needs the mask as a bitmap handle, not as a DC.
				SaveBlack = (uint)GDICheck((int)Windows.CreateCompatibleBitmap(SrcDC, 1, 1));
				SaveWhite = Windows.SelectObject(MaskDC, SaveBlack);
				try
				{
					Windows.MaskBlt(DstDC, DstX, DstY, DstW, DstH, SrcDC, SrcX, SrcY, SaveWhite, MaskX, MaskY, 0xCCAA0029);
				}
				finally
				{
					// Puts the mask bitmap back into MaskDC, then deletes the temporary 1x1 bitmap
					// that SelectObject returns.
					SaveWhite=Windows.SelectObject(MaskDC, SaveWhite);
					Windows.DeleteObject(SaveWhite);
				}
			}
			else
			{
				SaveWhite = 0;
				// In this branch SaveBlack is a memory DC. The stretch bitmap is created at the
				// source size, so the mask and color bits line up pixel for pixel before the final
				// stretch to the destination.
				SaveBlack = (uint)GDICheck((int)Windows.CreateCompatibleDC(0));
				try
				{
					var hbmMaskStretch = (uint)GDICheck((int) Windows.CreateCompatibleBitmap(SrcDC, SrcW, SrcH));
					var hbmTemp = (int)Windows.SelectObject(SaveBlack, hbmMaskStretch);
					// Selecting SystemPalette16 into SrcDC and straight back reads out SrcDC's
					// current palette without changing it. That palette, or SystemPalette16 when
					// SrcDC had none, is then selected and realized in the memory DC so the copied
					// color bits keep their values.
					SaveWhite = Windows.SelectPalette(SrcDC, (uint)SystemPalette16.Handle, Elrevia.Delphi.LongBool.MinValue);
					Windows.SelectPalette(SrcDC, SaveWhite, Elrevia.Delphi.LongBool.MinValue);
					if (SaveWhite != 0)
					{
						SaveWhite = Windows.SelectPalette(SaveBlack, SaveWhite, Elrevia.Delphi.LongBool.MaxValue);
					}
					else
					{
						SaveWhite = Windows.SelectPalette(SaveBlack, (uint)SystemPalette16.Handle, Elrevia.Delphi.LongBool.MaxValue);
					}
					Windows.RealizePalette(SaveBlack);
					// copy the mask into the stretch bitmap.
					Windows.StretchBlt(SaveBlack, 0, 0, SrcW, SrcH, MaskDC, MaskX, MaskY, SrcW, SrcH, 0x00CC0020 /* D:= S */);
					// drag the color bits over
					Windows.StretchBlt(SaveBlack, 0, 0, SrcW, SrcH, SrcDC, SrcX, SrcY, SrcW, SrcH, 0x00440328 /* D:= S & ~D */);
					// or in the black spot on dest.
					var oldText = Windows.SetTextColor(DstDC, 0x00000000);
					// Black text and a white background make the monochrome mask expand to black
					// where its bits are 0 and white where they are 1. The AND below therefore
					// clears only the area the source image covers, and the XOR then fills it.
					var oldBack = Windows.SetBkColor(DstDC, 0x00FFFFFF);
					Windows.StretchBlt(DstDC, DstX, DstY, DstW, DstH, MaskDC, MaskX, MaskY, SrcW, SrcH, 0x008800C6 /* D:= S & D */);
					// blt the color bits onto the destination.
					Windows.StretchBlt(DstDC, DstX, DstY, DstW, DstH, SaveBlack, 0, 0, SrcW, SrcH, 0x00660046 /* D:= D ^ S */);
					Windows.SetTextColor(DstDC, oldText);
					Windows.SetBkColor(DstDC, oldBack);
					// Restores the memory DC's original bitmap before the stretch bitmap is
					// deleted, because a bitmap still selected into a DC cannot be deleted.
					if (hbmTemp != 0)
					{
						Windows.SelectObject(SaveBlack, (uint)hbmTemp);
					}
					Windows.DeleteObject(hbmMaskStretch);
				}
				finally
				{
					// SaveWhite starts at 0, so if GDICheck throws early, no palette is restored.
					// Otherwise the memory DC's original palette is put back before the DC is
					// deleted.
					if (SaveWhite != 0)
					{
						Windows.SelectPalette(SaveBlack, SaveWhite, Elrevia.Delphi.LongBool.MinValue);
					}
					Windows.DeleteDC(SaveBlack);
				}
			}
			// Always true. Failures surface only as exceptions from GDICheck.
			return result;
		}
		/// <summary>
		/// Swaps byte 0 and byte 2 of the first Count entries in place and keeps bytes 1 and 3,
		/// converting between DIB color-table order and palette-entry order. Example: 0x00112233
		/// becomes 0x00332211. A Count of zero or less leaves the array untouched.
		/// </summary>
		internal static void ByteSwapColors(ref uint[] Colors, int Count)
		{
			int I;
			uint TempColor;
			var Begin_line13 = 0;
			var End_line13 = Count-1;
			I = Begin_line13;
			if (End_line13 >= I)
			{
				End_line13++;
				do
				{
					TempColor = Colors[I];
					Colors[I] = (uint)(byte)(TempColor >> 16) | (uint)((ushort)TempColor) >> 8 << 8 | ((((byte)(ushort)TempColor) | (TempColor >> 16 >> 8 << 8)) << 16);
					I++;
				}
				while (I != End_line13);
			}
		}
		/// <summary>
		/// Builds a 16-entry logical palette from the first 16 Entries, so the caller must supply
		/// at least 16. When device cap 104 reports at least 16, it replaces the first and last 8
		/// entries with the device's own system palette entries. The caller owns the returned
		/// palette handle.
		/// </summary>
		internal static uint CreateSystemPalette(
		#region ConstParameter
			[In]
		#endregion ConstParameter
		params TColor[] Entries)
		{
			int I;
			uint DC;
			int Count;
			uint[] SysPalEntries = default(uint[]);
			uint result;
			TMaxLogPalette Pal = default(TMaxLogPalette);
			Pal.__Initialize__();
			Pal.palVersion = 0x300;
			Pal.palNumEntries = 16;
			for (I = 0; I <= 15; I ++)
			{
				Pal.palPalEntry[I] = (uint)((int)Entries[I]);
			}
			DC = Windows.GetDC(0);
			try
			{
				Count = Windows.GetDeviceCaps(DC, 104);
				if (Count >= 16)
				{
					// Resizes SysPalEntries to 8 entries, keeping up to 8 existing values, as
					// scratch space for GetSystemPaletteEntries.
					uint[] TempArr1 = SysPalEntries; uint[] TempArr2 = new uint[8]; uint[] TempArr3 = TempArr2; if (TempArr1 != null) { int TempArrayLength1; if ((TempArrayLength1 = TempArr1.Length) > 8) TempArrayLength1 = 8; if (TempArrayLength1 > 0) System.Array.Copy(TempArr1, 0, TempArr3, 0, TempArrayLength1);}; SysPalEntries=TempArr2;
					Windows.GetSystemPaletteEntries(DC, 0, 8, SysPalEntries);
					System.Array.Copy(SysPalEntries, 0, Pal.palPalEntry, 0, 8);
					// When slot 7 holds 0xC0C0C0, the top 7 system entries fill slots 9..15, entry
					// Count-8 goes to slot 7 and system entry 7 goes to slot 8. Otherwise the top
					// 8 system entries fill slots 8..15.
					if (Pal.palPalEntry[7] == 0xC0C0C0)
					{
						Windows.GetSystemPaletteEntries(DC, (uint)(Count-7), 7, SysPalEntries);
						System.Array.Copy(SysPalEntries, 0, Pal.palPalEntry, Pal.palNumEntries-7, 7);
						// Shrinks the scratch array to one entry for the single-entry reads below.
						uint[] TempArr7 = SysPalEntries; uint[] TempArr8 = new uint[1]; uint[] TempArr9 = TempArr8; if (TempArr7 != null) { int TempArrayLength5; if ((TempArrayLength5 = TempArr7.Length) > 1) TempArrayLength5 = 1; if (TempArrayLength5 > 0) System.Array.Copy(TempArr7, 0, TempArr9, 0, TempArrayLength5);}; SysPalEntries=TempArr8;
						Windows.GetSystemPaletteEntries(DC, (uint)(Count-8), 1, SysPalEntries);
						Pal.palPalEntry[7] = SysPalEntries[0];
						Windows.GetSystemPaletteEntries(DC, 7, 1, SysPalEntries);
						Pal.palPalEntry[8] = SysPalEntries[0];
					}
					else
					{
						Windows.GetSystemPaletteEntries(DC, (uint)(Count-8), 8, SysPalEntries);
						System.Array.Copy(SysPalEntries, 0, Pal.palPalEntry, Pal.palNumEntries-8, 8);
					}
				}
			}
			finally
			{
				Windows.ReleaseDC(0, DC);
			}
			result = Windows.CreatePalette(ref Pal);
			return result;
		}
		/// <summary>
		/// Overwrites the 16 slots of Pal with SystemPalette16's entries: slots 0..7 from its first
		/// 8 and the last 8 slots from its entries 8..15. Returns true only when SystemPalette16
		/// has a handle and the screen reports at least 16; otherwise Pal is left as it is.
		/// </summary>
		internal static bool SystemPaletteOverride(ref TMaxLogPalette Pal)
		{
			uint DC;
			bool result = false;
			int Count;
			uint[] SysPalEntries = default(uint[]);
			if (SystemPalette16.Handle != 0)
			{
				DC = Windows.GetDC(0);
				try
				{
					Count = Windows.GetDeviceCaps(DC, 104);
					if (Count >= 16)
					{
						uint[] TempArr1 = SysPalEntries; uint[] TempArr2 = new uint[8]; uint[] TempArr3 = TempArr2; if (TempArr1 != null) { int TempArrayLength1; if ((TempArrayLength1 = TempArr1.Length) > 8) TempArrayLength1 = 8; if (TempArrayLength1 > 0) System.Array.Copy(TempArr1, 0, TempArr3, 0, TempArrayLength1);}; SysPalEntries=TempArr2;
						Windows.GetPaletteEntries((uint)SystemPalette16.Handle, 0, 8, SysPalEntries);
						System.Array.Copy(SysPalEntries, 0, Pal.palPalEntry, 0, 8);
						Windows.GetPaletteEntries((uint)SystemPalette16.Handle, 8, 8, SysPalEntries);
						System.Array.Copy(SysPalEntries, 0, Pal.palPalEntry, Pal.palNumEntries-8, 8);
						result = true;
					}
				}
				finally
				{
					Windows.ReleaseDC(0, DC);
				}
			}
			return result;
		}
		/// <summary>
		/// Makes a logical palette from one of two sources. With a non-zero DIBHandle, it reads up
		/// to 256 entries from the DIB section's color table through a temporary memory DC;
		/// otherwise it uses the first ColorCount entries of ColorTable. Returns 0 when no entries
		/// result; otherwise the caller owns the new palette.
		/// </summary>
		internal static uint PaletteFromDIBColorTable(int DIBHandle, 
		#region ConstParameter
			[In]
		#endregion ConstParameter
		uint[] ColorTable, int ColorCount)
		{
			int I, Count;
			uint DC;
			uint result;
			int OldObj;
			TMaxLogPalette Pal = default(TMaxLogPalette);
			Pal.__Initialize__();
			result = 0;
			Pal.palVersion = 0x300;
			if (DIBHandle != 0)
			{
				DC = Windows.CreateCompatibleDC(0);
				OldObj = (int)Windows.SelectObject(DC, (uint)DIBHandle);
				Pal.palNumEntries = (ushort)Windows.GetDIBColorTable(DC, 0, 256, Pal.palPalEntry);
				Windows.SelectObject(DC, (uint)OldObj);
				Windows.DeleteDC(DC);
			}
			else
			{
				Pal.palNumEntries = (ushort)ColorCount;
				if (((ColorTable) != null ? ColorTable.Length : 0) > 0)
				{
					var Begin_line43 = 0;
					var End_line43 = ColorCount-1;
					I = Begin_line43;
					if (End_line43 >= I)
					{
						End_line43++;
						do
						{
							Pal.palPalEntry[I] = ColorTable[I];
							I++;
						}
						while (I != End_line43);
					}
				}
			}
			if ((Pal.palNumEntries) != 0)
			{
				// A 16-entry table is replaced by SystemPalette16's entries, which are already in
				// palette order and so skip the byte swap. Any other count, or a failed override,
				// is swapped from DIB order to palette order.
				if (!((Pal.palNumEntries == 16)) || !SystemPaletteOverride(ref Pal))
				{
					ByteSwapColors(ref Pal.palPalEntry, Pal.palNumEntries);
				}
				result = Windows.CreatePalette(ref Pal);
			}
			return result;
		}
		/// <summary>
		/// Copies a palette's entries into ColorTable in DIB color-table order and returns how many
		/// were copied. GetObject on a palette yields its entry count, which is capped at
		/// ColorTable's length; for example a 256-entry palette and a 16-slot table copy 16.
		/// Returns 0 for a zero handle or an empty palette.
		/// </summary>
		internal static int PaletteToDIBColorTable(uint Pal, ref uint[] ColorTable)
		{
			int result = 0;
			if ((Pal != 0) && (Windows.GetObject(Pal, 4, out result) != 0) && ((result) != 0))
			{
				int TempVar1 = result;
				uint[] TempVar2 = ColorTable;
				if (TempVar1 > ((TempVar2) != null ? TempVar2.Length : 0)-1+1)
				{
					uint[] TempArr9 = ColorTable; result = (((TempArr9) != null ? TempArr9.Length : 0)-1+1);
				}
				Windows.GetPaletteEntries(Pal, 0, (uint)result, ColorTable);
				ByteSwapColors(ref ColorTable, result);
			}
			return result;
		}
		/// <summary>
		/// XORs together the ten 16-bit words of the metafile header that come before its checksum:
		/// both halves of Key, Handle, the four Box edges, Inch and both halves of Reserved. The
		/// fixed pointer only reads Box in place.
		/// </summary>
		internal static unsafe ushort ComputeAldusChecksum(ref MetafileHeader WMF)
		{
			ushort result = 0;
			fixed (_SMALL_RECT* TempArr1 = &WMF.Box)
			{
				result = (ushort)(((uint)result) ^ ((ushort)WMF.Key));
				uint TempArr2 = WMF.Key; ushort TempArr3 = (ushort)(TempArr2 >> 16);
				result = (ushort)(((uint)result) ^ TempArr3);
				result = (ushort)(((uint)result) ^ ((ushort)WMF.Handle));
				result = (ushort)(((uint)result) ^ ((ushort)TempArr1->Left));
				result = (ushort)(((uint)result) ^ ((ushort)TempArr1->Top));
				result = (ushort)(((uint)result) ^ ((ushort)TempArr1->Right));
				result = (ushort)(((uint)result) ^ ((ushort)TempArr1->Bottom));
				result = (ushort)(((uint)result) ^ ((ushort)WMF.Inch));
				result = (ushort)(((uint)result) ^ ((ushort)WMF.Reserved));
				uint TempArr4 = WMF.Reserved; ushort TempArr5 = (ushort)(TempArr4 >> 16);
				result = (ushort)(((uint)result) ^ TempArr5);
				return result;
			}
		}
		/// <summary>
		/// Works out the buffer sizes a caller must allocate for GetDIB, passing Colors through to
		/// InitializeBitmapInfoHeader. Above 8 bits per pixel there is no color table, only 12
		/// extra bytes for three masks when the compression field has bitfields set. At 8 bits or
		/// fewer the table has biClrUsed entries, or 2^biBitCount when biClrUsed is 0; for example
		/// 8 bits with biClrUsed 0 gives 40 + 4 × 256 = 1064 bytes.
		/// </summary>
		internal static unsafe void InternalGetDIBSizes(uint Bitmap, ref uint InfoHeaderSize, ref uint ImageSize, int Colors)
		{
			tagBITMAPINFOHEADER BI = default(tagBITMAPINFOHEADER);
			InitializeBitmapInfoHeader(Bitmap, ref BI, Colors);
			if (BI.biBitCount > 8)
			{
				InfoHeaderSize = (uint)(sizeof(tagBITMAPINFOHEADER));
				if ((BI.biCompression & 3 /* BI_BITFIELDS */) != 0)
				{
					InfoHeaderSize = InfoHeaderSize+12;
				}
			}
			else
			{
				if (BI.biClrUsed == 0)
				{
					InfoHeaderSize = (uint)(sizeof(tagBITMAPINFOHEADER)) + (uint)(sizeof(tagRGBQUAD))*(1u<<BI.biBitCount);
				}
				else
				{
					InfoHeaderSize = (uint)(sizeof(tagBITMAPINFOHEADER)) + (uint)(sizeof(tagRGBQUAD))*BI.biClrUsed;
				}
			}
			// ImageSize is whatever InitializeBitmapInfoHeader stored in biSizeImage.
			ImageSize = BI.biSizeImage;
		}
		// Returns the sizes of the bitmap info header and of the image data
		// used by CreateDIBitmap in the var arguments.
		public static void GetDIBSizes(uint Bitmap, ref uint InfoHeaderSize, ref uint ImageSize)
		{
			InternalGetDIBSizes(Bitmap, ref InfoHeaderSize, ref ImageSize, 0);
		}
		/// <summary>
		/// Fills the header in the caller's BITMAPINFO buffer from the bitmap, then lets GetDIBits
		/// write the color table and pixel rows into that buffer and into Bits. BitmapInfoPtr and
		/// Bits must be at least the sizes that InternalGetDIBSizes reports for the same Colors
		/// value.
		/// </summary>
		internal static bool InternalGetDIB(uint Bitmap, uint Palette, IntPtr BitmapInfoPtr, ref byte[] Bits, int Colors)
		{
			uint MemDC;
			bool result;
			uint SaveHandle;
			tagBITMAPINFO BitmapInfo = default(tagBITMAPINFO);
			BitmapInfo.__Initialize__();
			BitmapInfo = (tagBITMAPINFO)(Marshal.PtrToStructure(BitmapInfoPtr, typeof(tagBITMAPINFO)));
			BitmapInfo.__Initialize__();
			InitializeBitmapInfoHeader(Bitmap, ref BitmapInfo.bmiHeader, Colors);
			SaveHandle = 0;
			MemDC = Windows.CreateCompatibleDC(0);
			try
			{
				if (Palette != 0)
				{
					// The palette is selected and realized in the memory DC so that GetDIBits maps
					// the bitmap's colors through it. The old palette is restored in finally.
					SaveHandle = Windows.SelectPalette(MemDC, Palette, Elrevia.Delphi.LongBool.MinValue);
					Windows.RealizePalette(MemDC);
				}
				// The header is copied back into unmanaged memory before the call, because
				// GetDIBits reads the header from that buffer, not from the managed copy.
				Marshal.StructureToPtr(BitmapInfo, BitmapInfoPtr, true);
				// Requests every row from 0 to biHeight. The result is true when GetDIBits reports
				// a non-zero line count.
				result = Windows.GetDIBits(MemDC, Bitmap, 0, (uint)(BitmapInfo.bmiHeader.biHeight), Bits, BitmapInfoPtr, 0) != 0;
			}
			finally
			{
				if (SaveHandle != 0)
				{
					Windows.SelectPalette(MemDC, SaveHandle, Elrevia.Delphi.LongBool.MinValue);
				}
				Windows.DeleteDC(MemDC);
			}
			return result;
		}
		// Returns a copy of the bitmap data used by CreateDIBitmap.
		public static bool GetDIB(uint Bitmap, uint Palette, IntPtr BitmapInfo, ref byte[] Bits)
		{
			var result = InternalGetDIB(Bitmap, Palette, BitmapInfo, ref Bits, 0);
			return result;
		}
		/// <summary>
		/// Reads the first four bytes and returns their high 16-bit word. It then seeks back by 4,
		/// so the stream position is unchanged for the reader that follows.
		/// </summary>
		internal static ushort GetStoredIconType(TStream Stream)
		{
			const int Count = 4;
			ushort result;
			uint I = 0;
			Stream.ReadBuffer(ref I, Count);
			result = (ushort)((uint)((int)I) >> 16);
			Stream.Seek(0-Count, TSeekOrigin.soCurrent);
			return result;
		}
		/// <summary>
		/// Creates the shared list on the first call and returns the same instance afterwards.
		/// There is no locking around the creation.
		/// </summary>
		internal static FileFormatList GetFileFormats()
		{
			if ((FileFormats) == null)
			{
				FileFormats = new FileFormatList();
			}
			var result = FileFormats;
			return result;
		}
		internal static TClipboardFormats GetClipboardFormats()
		{
			if ((ClipboardFormats) == null)
			{
				ClipboardFormats = new TClipboardFormats();
			}
			var result = ClipboardFormats;
			return result;
		}
		/// <summary>
		/// Walks the memory canvases from last to first while holding the list lock, freeing the DC
		/// of each one that TryLock can lock at once. Canvases locked elsewhere are skipped rather
		/// than waited on.
		/// </summary>
		public static void FreeMemoryContexts()
		{
			int I;
			BitmapCanvas Entry;
			var List = BitmapCanvasList.LockList();
			try
			{
				for (I = List.Count-1; I >= 0; I --)
				{
					Entry = (List[I] as BitmapCanvas);
					if (Entry.TryLock())
					{
						try
						{
							Entry.FreeContext();
						}
						finally
						{
							Entry.Unlock();
						}
					}
				}
			}
			finally
			{
				BitmapCanvasList.UnlockList();
			}
		}
		/// <summary>
		/// Frees the context of each memory canvas whose bitmap image holds AHandle, so the bitmap
		/// is no longer selected into any of their DCs. A zero handle does nothing, and the entries
		/// themselves are not locked here.
		/// </summary>
		internal static void DeselectBitmap(uint AHandle)
		{
			// removes selection from memory canvases
			int I;
			BitmapCanvas Entry;
			if (((int)(AHandle)) != 0)
			{
				var List = BitmapCanvasList.LockList();
				try
				{
					for (I = List.Count-1; I >= 0; I --)
					{
						Entry = List[I] as BitmapCanvas;
						if (((Entry.FBitmap) != null) && ((Entry.FBitmap.FImage.FHandle) == AHandle))
						{
							Entry.FreeContext();
						}
					}
				}
				finally
				{
					BitmapCanvasList.UnlockList();
				}
			}
		}
		/// <summary>
		/// Rewrites the color table of a DIB section of 8 bits per pixel or fewer with the
		/// palette's colors, converted to DIB order. Deeper DIBs, a zero handle or an empty palette
		/// leave the table unchanged. The DIB is selected into a memory DC for SetDIBColorTable,
		/// and the previous bitmap is restored before the DC is deleted.
		/// </summary>
		internal static void UpdateDIBColorTable(uint DIBHandle, uint Pal, 
		#region ConstParameter
			[In]
		#endregion ConstParameter
		tagDIBSECTION DIB)
		{
			uint MemDC, DC;
			int Colors;
			uint OldBitmap;
			var ColorTable = new uint[256];
			if (((int)(DIBHandle)) != 0)
			{
				if (DIB.dsBmih.biBitCount <= 8)
				{
					Colors = PaletteToDIBColorTable(Pal, ref ColorTable);
					if (Colors != 0)
					{
						DC = Windows.GetDC(0);
						MemDC = Windows.CreateCompatibleDC(DC);
						OldBitmap = Windows.SelectObject(MemDC, DIBHandle);
						try
						{
							Windows.SetDIBColorTable(MemDC, 0, (uint)Colors, ColorTable);
						}
						finally
						{
							Windows.SelectObject(MemDC, OldBitmap);
							Windows.DeleteDC(MemDC);
							Windows.ReleaseDC(0, DC);
						}
					}
				}
			}
		}
		/// <summary>
		/// Fills in default masks when the DIB says it uses bitfields but its first mask is 0. 16
		/// bits get 5-6-5 masks (0xF800, 0x7E0, 0x1F for red, green, blue), and 32 bits get 8-8-8
		/// masks. Other bit depths, or masks already set, are left alone.
		/// </summary>
		internal static void FixupBitFields(ref tagDIBSECTION DIB)
		{
			if ((((DIB.dsBmih.biCompression) & 3 /* BI_BITFIELDS */) != 0) && ((DIB.dsBitfields[0]) == 0))
			{
				if ((DIB.dsBmih.biBitCount) == 16)
				{
					DIB.dsBitfields[0] = 0xF800;
					DIB.dsBitfields[1] = 0x7E0;
					DIB.dsBitfields[2] = 0x1F;
				}
				else
				{
					if ((DIB.dsBmih.biBitCount) == 32)
					{
						DIB.dsBitfields[0] = 0xFF0000;
						DIB.dsBitfields[1] = 0xFF00;
						DIB.dsBitfields[2] = 0xFF;
					}
				}
			}
		}
		/// <summary>
		/// Makes a new palette with the same entries as Palette and returns its handle, which the
		/// caller then owns. A zero handle, or a palette with no entries, returns 0.
		/// </summary>
		public static uint CopyPalette(uint Palette)
		{
			uint result;
			int I;
			TMaxLogPalette LogPal = default(TMaxLogPalette);
			LogPal.__Initialize__();
			result = 0;
			if (((int)(Palette)) != 0)
			{
				I = 0;
				if ((Windows.GetObject(Palette, 4, out I) != 0) && ((I) != 0))
				{
					LogPal.palVersion = 0x300;
					LogPal.palNumEntries = (ushort)I;
					Windows.GetPaletteEntries(Palette, 0, (uint)I, LogPal.palPalEntry);
					result = Windows.CreatePalette(ref LogPal);
				}
			}
			return result;
		}
		/// <summary>
		/// Must run before InitDefFontData, which reads ScreenLogPixels. It also creates
		/// SystemPalette16 from the 16 SystemPaletteColors.
		/// </summary>
		internal static void InitScreenLogPixels()
		{
			uint DC;
			DC = Windows.GetDC(0);
			ScreenLogPixels = Windows.GetDeviceCaps(DC, 90);
			Windows.ReleaseDC(0, DC);
			SystemPalette16 = new TResHandleWrapper();
			SystemPalette16.Handle = (int)CreateSystemPalette(SystemPaletteColors);
		}
		/// <summary>
		/// Returns the charset of StockFont as seen on the screen DC, or 1 when the DC or the
		/// text-metric query fails. StockFont must already be set.
		/// </summary>
		public static TFontCharset GetDefFontCharSet()
		{
			uint dc;
			TFontCharset result = (TFontCharset)(1);
			dc = Windows.GetDC(0);
			if (dc != 0)
			{
				tagTEXTMETRIC Metrics;
				if ((Windows.SelectObject(dc, StockFont) != 0) && (((int)Windows.GetTextMetrics(dc, out Metrics)) != 0))
				{
					result = (TFontCharset)(Metrics.tmCharSet);
				}
				Windows.ReleaseDC(0, dc);
			}
			return result;
		}
		/// <summary>
		/// Builds DefFontData with charset 1, default pitch, orientation 0, a name, and an 8-point
		/// height at screen resolution.
		/// </summary>
		internal static void InitDefFontData()
		{
			DefFontData = new TFontData();
			DefFontData.Pitch = TFontPitch.fpDefault;
			DefFontData.Charset = (TFontCharset)(1);
			String val = null;
			if ((SysUtils.Win32Platform == 1) && (GetDefFontCharSet() == (TFontCharset)(128)))
			{
				val = "Tahoma";
			}
			// When the key opens, its value replaces the name chosen above, including the Tahoma
			// choice.
			RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\FontSubstitutes");
			if (key!=null)
				val=key.GetValue("MS Shell Dlg 2") as String;
			// A non-empty name is used as it is; otherwise the fixed fallback name applies.
			if (SysUtils.CompareText(val, "") != 0)
			{
				DefFontData.Name = val;
			}
			else
			{
				DefFontData.Name = "MS Sans Serif";
			}
			// Example: with ScreenLogPixels 96, MulDiv(8, 96, 72) rounds 10.67 to 11, so Height is
			// -11.
			DefFontData.Height = -Windows.MulDiv(8, ScreenLogPixels, 72);
			DefFontData.Orientation = 0;
		}
		/// <summary>
		/// Resolves both colors to RGB, so system colors become their current values, and returns
		/// the pattern bitmap that PatternManager hands out for that pair. Returns null until
		/// Initialize has created PatternManager.
		/// </summary>
		public static TBitmap AllocPatternBitmap(TColor BkColor, TColor FgColor)
		{
			TBitmap result;
			if ((PatternManager) != null)
			{
				result = PatternManager.AllocPattern((uint)ColorToRGB(BkColor), (uint)ColorToRGB(FgColor)).Bitmap;
			}
			else
			{
				result = null;
			}
			return result;
		}

		// initialization
		public static void Initialize()
		{
			// The order matters: InitDefFontData uses both ScreenLogPixels and StockFont, so both
			// must be set before it runs.
			InitScreenLogPixels();
			BitmapImageLock = new object();
			StockPen = Windows.GetStockObject(7);
			StockBrush = Windows.GetStockObject(5);
			StockFont = Windows.GetStockObject(13);
			StockIcon = Windows.LoadIcon(0, 32512);
			InitDefFontData();
			FontManager = new ResourceManager();
			PenManager = new ResourceManager();
			BrushManager = new ResourceManager();
			PatternManager = new TPatternManager();
			BitmapCanvasList = new TThreadList();
			CanvasList = new TThreadList();
			// Registers the name converters so that TColor and TFontCharset values can be written
			// and read as identifiers such as clRed instead of numbers.
			Classes.RegisterIntegerConsts(typeof(TColor), IdentToColor, ColorToIdent);
			Classes.RegisterIntegerConsts(typeof(TFontCharset), IdentToCharset, CharsetToIdent);
		}
		#endregion Methods

		private class TypeReferences
		{
			private TColor TColor;
			private EInvalidGraphic EInvalidGraphic;
			private EInvalidGraphicOperation EInvalidGraphicOperation;
			private TResData TResData;
			private TFontPitch TFontPitch;
			private TFontCharset TFontCharset;
			private TFontStyle TFontStyle;
			private TFontStyles TFontStyles;
			private TFontData TFontData;
			private TPaletteColoredData TPaletteColoredData;
			private TPenStyle TPenStyle;
			private TPenMode TPenMode;
			private TPenData TPenData;
			private TBrushStyle TBrushStyle;
			private TBrushData TBrushData;
			private TGraphicsObject TGraphicsObject;
			private IChangeNotifier IChangeNotifier;
			private TFont TFont;
			private TPen TPen;
			private TBrush TBrush;
			private TResHandleWrapper TResHandleWrapper;
			private TFillStyle TFillStyle;
			private TCanvasStates TCanvasStates;
			private TCanvasState TCanvasState;
			private TCanvasOrientation TCanvasOrientation;
			private TTextFormats TTextFormats;
			private TTextFormat TTextFormat;
			private TCanvas TCanvas;
			private TProgressStage TProgressStage;
			private TProgressEvent TProgressEvent;
			private TGraphic TGraphic;
			private TPicture TPicture;
			private TSharedImage TSharedImage;
			private TMetafileImage TMetafileImage;
			private TMetafile TMetafile;
			private System.Drawing.Imaging.ImageFormat TImageFormat;
			private TBitmapImage TBitmapImage;
			private TBitmapHandleType TBitmapHandleType;
			private TPixelFormat TPixelFormat;
			private TTransparentMode TTransparentMode;
			private TBitmap TBitmap;
			private TIconImage TIconImage;
			private TIcon TIcon;
		}
	}
}
