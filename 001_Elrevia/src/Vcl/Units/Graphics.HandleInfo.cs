using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	// The Graphics unit's members that its other half and the controls call.
	public sealed partial class Graphics
	{
		public const TColor clHighlight = (TColor)(-16777203);
		public const TColor clHighlightText = (TColor)(-16777202);

		internal static TFontData GetHandleFontData(uint Font)
		{
			TFontData result = DefFontData.Clone();
			tagLOGFONT LogFont;
			// A handle that cannot be read leaves the default font's data.
			if (Font != 0 && Windows.GetObject(Font, Marshal.SizeOf(typeof(tagLOGFONT)), out LogFont) != 0)
			{
				result.Height = LogFont.lfHeight;
				result.Orientation = LogFont.lfOrientation;
				result.Style = 0;
				if (LogFont.lfWeight >= 700) result.Style |= TFontStyles.fsBold;
				if (LogFont.lfItalic != 0) result.Style |= TFontStyles.fsItalic;
				if (LogFont.lfUnderline != 0) result.Style |= TFontStyles.fsUnderline;
				if (LogFont.lfStrikeOut != 0) result.Style |= TFontStyles.fsStrikeOut;
				result.Charset = (TFontCharset)LogFont.lfCharSet;
				result.Name = LogFont.lfFaceName;
				result.Pitch = (LogFont.lfPitchAndFamily & 3) == 1 ? TFontPitch.fpFixed : (LogFont.lfPitchAndFamily & 3) == 2 ? TFontPitch.fpVariable : TFontPitch.fpDefault;
				result.FontHandle = Font;
			}
			return result;
		}

		/// <summary>
		/// Fills BI from the bitmap: its own header for a DIB section, else its size and depth.
		/// Colors asks for a colour table of that many entries (2, 16 or 256) instead of the
		/// bitmap's depth. The image size is computed when the bitmap does not say it.
		/// </summary>
		internal static void InitializeBitmapInfoHeader(uint Bitmap, ref tagBITMAPINFOHEADER BI, int Colors)
		{
			tagDIBSECTION DS;
			int Bytes = Windows.GetObject(Bitmap, Marshal.SizeOf(typeof(tagDIBSECTION)), out DS);
			if (Bytes == 0) InvalidBitmap();
			if (Bytes >= Marshal.SizeOf(typeof(tagDIBSECTION)))
				BI = DS.dsBmih;
			else
			{
				BI = default(tagBITMAPINFOHEADER);
				BI.biSize = (uint)Marshal.SizeOf(typeof(tagBITMAPINFOHEADER));
				BI.biWidth = DS.dsBm.bmWidth;
				BI.biHeight = DS.dsBm.bmHeight;
			}
			if (Colors == 2) BI.biBitCount = 1;
			else if (Colors >= 3 && Colors <= 16) { BI.biBitCount = 4; BI.biClrUsed = (uint)Colors; }
			else if (Colors >= 17 && Colors <= 256) { BI.biBitCount = 8; BI.biClrUsed = (uint)Colors; }
			else BI.biBitCount = (ushort)(DS.dsBm.bmBitsPixel * DS.dsBm.bmPlanes);
			BI.biPlanes = 1;
			if (BI.biClrImportant > BI.biClrUsed) BI.biClrImportant = BI.biClrUsed;
			if (BI.biSizeImage == 0) BI.biSizeImage = (uint)(BytesPerScanline(BI.biWidth, BI.biBitCount, 32) * System.Math.Abs(BI.biHeight));
		}
	}
}
