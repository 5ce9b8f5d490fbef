/*
 * Exercises the bitmap, picture, font and canvas classes through their public members. Bitmaps are
 * built in memory or written byte by byte, saved to temporary files, loaded back and checked pixel
 * by pixel through the canvas indexer. TempFile gives each file a random name, and each test
 * deletes its own files when it finishes. NewBitmap gives most tests a filled starting image. The
 * other tests check change events, shared handles and copies that must not alias their source.
 */
using System;
using System.IO;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;

namespace Elrevia.Tests
{
    public class GraphicsTests
    {
        const TColor Red = (TColor)0x0000FF, Blue = (TColor)0xFF0000, Green = (TColor)0x008000;

        /// <summary>
        /// A random 32 hex digit name in the temp folder, so repeated or parallel runs do not share
        /// a file.
        /// </summary>
        static string TempFile(string ext)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ext);
        }

        /// <summary>
        /// Sizes the bitmap and then fills the whole area with the brush colour. A 4x4 fill covers
        /// pixels 0 to 3 on both axes, so the pixel at 3,3 takes the colour.
        /// </summary>
        static TBitmap NewBitmap(int width, int height, TColor fill)
        {
            TBitmap bmp = new TBitmap();
            bmp.SetSize(width, height);
            bmp.Canvas.Brush.Color = fill;
            bmp.Canvas.FillRect(Types.Rect(0, 0, width, height));
            return bmp;
        }

        /// <summary>
        /// Runs once for a 4-bit format and once for 24-bit, so both bit depths are written and
        /// read. Red, blue and black must all come back exactly in each.
        /// </summary>
        [Theory]
        [InlineData(TPixelFormat.pf4bit)]
        [InlineData(TPixelFormat.pf24bit)]
        public void BmpFileWrittenByABitmapReadsBackWithSizeAndPixels(TPixelFormat format)
        {
            string file = TempFile(".bmp");
            TBitmap bmp = new TBitmap();
            bmp.PixelFormat = format;
            bmp.Width = 5;
            bmp.Height = 3;
            // The canvas indexer is [x, y], so (4, 0) is the top right pixel of the 5x3 image and
            // (0, 2) is the bottom left.
            bmp.Canvas[4, 0] = Red;
            bmp.Canvas[0, 2] = Blue;
            bmp.SaveToFile(file);
            byte[] bytes = File.ReadAllBytes(file);
            // A BMP file starts with the two bytes "BM". The little-endian file size at offset 2
            // must equal the number of bytes actually written.
            Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(bytes, 0, 2));
            Assert.Equal(bytes.Length, BitConverter.ToInt32(bytes, 2));

            TBitmap read = new TBitmap();
            read.LoadFromFile(file);
            Assert.Equal(5, read.Width);
            Assert.Equal(3, read.Height);
            // The format survives the round trip, so the reader takes the bit depth from the
            // header.
            Assert.Equal(format, read.PixelFormat);
            Assert.Equal(Red, read.Canvas[4, 0]);
            Assert.Equal(Blue, read.Canvas[0, 2]);
            // A pixel that was never set reads back as 0.
            Assert.Equal((TColor)0, read.Canvas[1, 1]);
            File.Delete(file);
        }

        [Fact]
        public void ATopDownBmpIsReadTheRightWayUpAndAnythingElseIsRejected()
        {
            // a 1x2 24-bit image stored top down (negative height): red on top, blue below
            byte[] bmp = new byte[54 + 8];
            // Header layout: file size at 2, and pixel data offset 54 at 10 (a 14 byte file header
            // plus a 40 byte info header). After that come the info header size 40 at 14, width at
            // 18, height at 22, planes at 26 and bits per pixel at 28.
            bmp[0] = (byte)'B'; bmp[1] = (byte)'M';
            BitConverter.GetBytes(bmp.Length).CopyTo(bmp, 2);
            BitConverter.GetBytes(54).CopyTo(bmp, 10);
            BitConverter.GetBytes(40).CopyTo(bmp, 14);
            BitConverter.GetBytes(1).CopyTo(bmp, 18);
            // A negative height marks rows stored top row first, the reverse of the usual
            // bottom-up order.
            BitConverter.GetBytes(-2).CopyTo(bmp, 22);
            BitConverter.GetBytes((short)1).CopyTo(bmp, 26);
            BitConverter.GetBytes((short)24).CopyTo(bmp, 28);
            bmp[54 + 2] = 0xFF;        // red, in blue-green-red order
            // A 24-bit row of width 1 is 3 bytes padded to 4, so the second row starts at 54 + 4 =
            // 58.
            bmp[58] = 0xFF;            // blue
            string file = TempFile(".bmp");
            File.WriteAllBytes(file, bmp);
            TBitmap read = new TBitmap();
            read.LoadFromFile(file);
            Assert.Equal(Red, read.Canvas[0, 0]);
            Assert.Equal(Blue, read.Canvas[0, 1]);

            File.WriteAllText(file, "not a bitmap");
            // The failed load leaves the bitmap as it was, and the height is still 2 from the
            // top-down image.
            Assert.Throws<EInvalidGraphic>(() => read.LoadFromFile(file));
            Assert.Equal(2, read.Height);
            File.Delete(file);
        }

        [Fact]
        public void PictureChoosesTheGraphicClassByExtension()
        {
            // The copy has the same bytes under an extension no graphic class claims, so only its
            // name decides the outcome.
            string file = TempFile(".bmp"), other = TempFile(".xyz");
            NewBitmap(7, 4, Green).SaveToFile(file);
            File.Copy(file, other);
            TPicture picture = new TPicture();
            int changes = 0;
            // Counts OnChange calls, to show that one successful load signals exactly once.
            picture.OnChange += sender => changes++;
            picture.LoadFromFile(file);
            Assert.IsType<TBitmap>(picture.Graphic);
            Assert.Equal(7, picture.Width);
            Assert.Equal(Green, ((TBitmap)picture.Graphic).Canvas[6, 3]);
            Assert.Equal(1, changes);
            // no class reads .xyz: the framework's error, and the picture keeps its bitmap
            Assert.Throws<EInvalidGraphic>(() => picture.LoadFromFile(other));
            Assert.IsType<TBitmap>(picture.Graphic);
            File.Delete(file);
            File.Delete(other);
        }

        [Fact]
        public void FontChangesFireOnChangeOnceEach()
        {
            TFont font = new TFont();
            int changes = 0;
            font.OnChange += sender => changes++;
            // Size goes through its get_/set_ accessors. The size change, the style and the first
            // colour each fire once. Assigning the same colour again fires nothing, which gives 3.
            font.set_Size(font.get_Size() + 4);
            font.Style = TFontStyles.fsBold;
            font.Color = Red;
            font.Color = Red;
            Assert.Equal(3, changes);
            Assert.Equal(TFontStyles.fsBold, font.Style);
            // equal fonts share their data and so their GDI font
            TFont same = new TFont();
            same.Assign(font);
            Assert.Equal(font.Handle, same.Handle);
        }

        [Fact]
        public void FillRectPaintsWithTheBrushOfTheMoment()
        {
            TBitmap bmp = NewBitmap(4, 4, Red);
            Assert.Equal(Red, bmp.Canvas[3, 3]);
            // a new colour gives the brush other shared data with its own GDI brush
            bmp.Canvas.Brush.Color = Blue;
            // Rect(2, 2, 4, 4) covers only the bottom right 2x2 block, so (3, 3) turns blue while
            // (1, 1) keeps the earlier red.
            bmp.Canvas.FillRect(Types.Rect(2, 2, 4, 4));
            Assert.Equal(Blue, bmp.Canvas[3, 3]);
            Assert.Equal(Red, bmp.Canvas[1, 1]);
        }

        [Fact]
        public void StretchDrawScalesAndAssignedBitmapsCopyBeforeDrawing()
        {
            TBitmap small = NewBitmap(2, 2, Red);
            small.Canvas[1, 1] = Blue;
            TBitmap big = NewBitmap(4, 4, Green);
            // Stretching 2x2 onto 4x4 doubles each source pixel. Red source (0, 0) covers 0..1 on
            // both axes, so (1, 0) is red. Blue source (1, 1) covers 2..3, so (3, 3) is blue.
            big.Canvas.StretchDraw(Types.Rect(0, 0, 4, 4), small);
            Assert.Equal(Red, big.Canvas[1, 0]);
            Assert.Equal(Blue, big.Canvas[3, 3]);
            // Draw copies without scaling, so source (1, 1) lands on (1, 1) of the big bitmap.
            big.Canvas.Draw(0, 0, small);
            Assert.Equal(Blue, big.Canvas[1, 1]);

            TBitmap copy = new TBitmap();
            // After Assign, a write to the copy must not reach the source, so (0, 0) of small
            // stays red.
            copy.Assign(small);
            copy.Canvas[0, 0] = Green;
            Assert.Equal(Green, copy.Canvas[0, 0]);
            Assert.Equal(Red, small.Canvas[0, 0]);
        }
    }
}
