using System;
using System.IO;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;

namespace Elrevia.Tests
{
    public class GraphicsTests
    {
        const TColor Red = (TColor)0x0000FF, Blue = (TColor)0xFF0000, Green = (TColor)0x008000;

        static string TempFile(string ext)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ext);
        }

        static TBitmap NewBitmap(int width, int height, TColor fill)
        {
            TBitmap bmp = new TBitmap();
            bmp.SetSize(width, height);
            bmp.Canvas.Brush.Color = fill;
            bmp.Canvas.FillRect(Types.Rect(0, 0, width, height));
            return bmp;
        }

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
            bmp.Canvas[4, 0] = Red;
            bmp.Canvas[0, 2] = Blue;
            bmp.SaveToFile(file);
            byte[] bytes = File.ReadAllBytes(file);
            Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(bytes, 0, 2));
            Assert.Equal(bytes.Length, BitConverter.ToInt32(bytes, 2));

            TBitmap read = new TBitmap();
            read.LoadFromFile(file);
            Assert.Equal(5, read.Width);
            Assert.Equal(3, read.Height);
            Assert.Equal(format, read.PixelFormat);
            Assert.Equal(Red, read.Canvas[4, 0]);
            Assert.Equal(Blue, read.Canvas[0, 2]);
            Assert.Equal((TColor)0, read.Canvas[1, 1]);
            File.Delete(file);
        }

        [Fact]
        public void ATopDownBmpIsReadTheRightWayUpAndAnythingElseIsRejected()
        {
            // a 1x2 24-bit image stored top down (negative height): red on top, blue below
            byte[] bmp = new byte[54 + 8];
            bmp[0] = (byte)'B'; bmp[1] = (byte)'M';
            BitConverter.GetBytes(bmp.Length).CopyTo(bmp, 2);
            BitConverter.GetBytes(54).CopyTo(bmp, 10);
            BitConverter.GetBytes(40).CopyTo(bmp, 14);
            BitConverter.GetBytes(1).CopyTo(bmp, 18);
            BitConverter.GetBytes(-2).CopyTo(bmp, 22);
            BitConverter.GetBytes((short)1).CopyTo(bmp, 26);
            BitConverter.GetBytes((short)24).CopyTo(bmp, 28);
            bmp[54 + 2] = 0xFF;        // red, in blue-green-red order
            bmp[58] = 0xFF;            // blue
            string file = TempFile(".bmp");
            File.WriteAllBytes(file, bmp);
            TBitmap read = new TBitmap();
            read.LoadFromFile(file);
            Assert.Equal(Red, read.Canvas[0, 0]);
            Assert.Equal(Blue, read.Canvas[0, 1]);

            File.WriteAllText(file, "not a bitmap");
            Assert.Throws<EInvalidGraphic>(() => read.LoadFromFile(file));
            Assert.Equal(2, read.Height);
            File.Delete(file);
        }

        [Fact]
        public void PictureChoosesTheGraphicClassByExtension()
        {
            string file = TempFile(".bmp"), other = TempFile(".xyz");
            NewBitmap(7, 4, Green).SaveToFile(file);
            File.Copy(file, other);
            TPicture picture = new TPicture();
            int changes = 0;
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
            big.Canvas.StretchDraw(Types.Rect(0, 0, 4, 4), small);
            Assert.Equal(Red, big.Canvas[1, 0]);
            Assert.Equal(Blue, big.Canvas[3, 3]);
            big.Canvas.Draw(0, 0, small);
            Assert.Equal(Blue, big.Canvas[1, 1]);

            TBitmap copy = new TBitmap();
            copy.Assign(small);
            copy.Canvas[0, 0] = Green;
            Assert.Equal(Green, copy.Canvas[0, 0]);
            Assert.Equal(Red, small.Canvas[0, 0]);
        }

        [Fact]
        public void ImageListAddsBitmapsAndCountsThem()
        {
            TImageList list = new TImageList(16, 16, TCustomImageList.TAllocBy.abFour);
            TChangeLink link = new TChangeLink();
            int changes = 0;
            link.set_OnChange(sender => changes++);
            list.RegisterChanges(link);
            Assert.Equal(0, list.Add(NewBitmap(32, 16, Red), null));
            Assert.Equal(2, list.Add(NewBitmap(16, 16, Blue), null));
            Assert.Equal(3, list.Count);
            Assert.Equal(2, changes);
            Assert.Same(list, link.Sender);
        }

        // The stand-in records text drawn on a bitmap; drawing the bitmap on a window carries the
        // text there, and the user stand-in's dump shows it.
        [DllImport("USER32.DLL", EntryPoint = "CreateWindowEx", CharSet = CharSet.Auto)]
        static extern uint CreateWindowEx(uint ex, string cls, string name, uint style, int x, int y, int w, int h, uint parent, uint menu, int inst, IntPtr param);
        [DllImport("USER32.DLL", EntryPoint = "GetDC")]
        static extern uint GetDC(uint hwnd);
        [DllImport("USER32.DLL", EntryPoint = "PeekMessage", CharSet = CharSet.Auto)]
        static extern int PeekMessage(out tagMSG msg, uint hwnd, uint min, uint max, uint remove);
        [DllImport("USER32.DLL", EntryPoint = "DispatchMessage", CharSet = CharSet.Auto)]
        static extern int DispatchMessage([In] ref tagMSG msg);
        [DllImport("USER32.DLL", EntryPoint = "WaitMessage")]
        static extern int WaitMessage();
        [DllImport("libc")]
        static extern int dup(int fd);
        [DllImport("libc")]
        static extern int dup2(int fd, int fd2);
        [DllImport("libc")]
        static extern int creat(string path, int mode);
        [DllImport("libc")]
        static extern int close(int fd);

        [Fact]
        public void TextOutOnABitmapReachesTheStandInsRecord()
        {
            TBitmap bmp = NewBitmap(80, 20, (TColor)0xFFFFFF);
            bmp.Canvas.TextOut(4, 2, "Graphics");
            uint window = CreateWindowEx(0, "STATIC", "Board", 0x10000000, 0, 0, 120, 40, 0, 0, 0, IntPtr.Zero);
            tagMSG msg;
            // the window paints itself first, which starts its record afresh
            while (PeekMessage(out msg, 0, 0, 0, 1) != 0) DispatchMessage(ref msg);
            TCanvas canvas = new TCanvas();
            canvas.Handle = GetDC(window);
            canvas.Draw(10, 5, bmp);

            string script = TempFile(".txt"), output = TempFile(".txt");
            File.WriteAllText(script, "dump\n");
            Environment.SetEnvironmentVariable("W32_SCRIPT", script);
            int saved = dup(1), fd = creat(output, 420);
            dup2(fd, 1);
            try
            {
                // the user stand-in acts when the queue is empty; it posts WM_QUIT after its script
                for (int i = 0; i < 50; i++)
                    if (PeekMessage(out msg, 0, 0, 0, 1) == 0) WaitMessage();
                    else if (msg.message == 0x12) break;
                    else DispatchMessage(ref msg);
            }
            finally
            {
                dup2(saved, 1);
                close(fd);
                close(saved);
            }
            string dump = File.ReadAllText(output);
            Assert.Contains("STATIC \"Board\"", dump);
            Assert.Contains("text \"Graphics\" at 14,7", dump);
        }
    }
}
