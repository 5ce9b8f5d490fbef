using System;
using System.IO;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;

namespace Elrevia.Tests
{
    public class ExtCtrlsTests
    {
        private const uint WM_PAINT = 0xF, WM_MOUSEMOVE = 0x200, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202;

        private static int Pos(int x, int y) { return (y << 16) | (x & 0xFFFF); }

        private static void Drag(TControl control, int fromX, int toX)
        {
            control.Perform(WM_LBUTTONDOWN, 1, Pos(fromX, 5));
            control.Perform(WM_MOUSEMOVE, 1, Pos(toX, 5));
            control.Perform(WM_LBUTTONUP, 0, Pos(toX, 5));
        }

        [Fact]
        public void DraggingTheSplitterResizesThePanelOnItsSide()
        {
            TWinControl form = new TWinControl(null);
            form.SetBounds(0, 0, 300, 200);
            TPanel left = new TPanel(null);
            left.Align = TAlign.alLeft;
            left.Width = 100;
            left.Parent = form;
            TSplitter splitter = new TSplitter(null);
            splitter.Left = 100;
            splitter.Parent = form;
            TPanel right = new TPanel(null);
            right.Align = TAlign.alClient;
            right.Parent = form;
            TImage image = new TImage(null);
            image.Align = TAlign.alClient;
            image.Parent = right;

            Assert.Equal(Types.Rect(103, 0, 300, 200), right.BoundsRect);
            // the panel's children stay inside its raised bevel
            Assert.Equal(Types.Rect(1, 1, 196, 199), image.BoundsRect);

            Drag(splitter, 1, 41);
            Assert.Equal(140, left.Width);
            Assert.Equal(140, splitter.Left);
            Assert.Equal(Types.Rect(143, 0, 300, 200), right.BoundsRect);

            // either side keeps at least 30 pixels
            Drag(splitter, 1, -200);
            Assert.Equal(30, left.Width);
            Drag(splitter, 1, 500);
            Assert.Equal(300 - 3 - 30, left.Width);
        }

        private static TBitmap Filled(int width, int height, TColor color)
        {
            TBitmap bmp = new TBitmap();
            bmp.SetSize(width, height);
            bmp.Canvas.Brush.Color = color;
            bmp.Canvas.FillRect(Types.Rect(0, 0, width, height));
            return bmp;
        }

        private static string SavedBitmap(int width, int height, TColor color)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bmp");
            Filled(width, height, color).SaveToFile(file);
            return file;
        }

        [Fact]
        public void ImageShowsThePictureLoadedFromABitmapFile()
        {
            TColor red = (TColor)0x0000FF, white = (TColor)0xFFFFFF;
            string file = SavedBitmap(24, 16, red);
            TImage image = new TImage(null);
            image.AutoSize = true;
            image.Picture.LoadFromFile(file);
            File.Delete(file);
            Assert.Equal(Types.Rect(0, 0, 24, 16), image.BoundsRect);

            // the image paints on the DC that WM_PAINT brings
            TBitmap screen = Filled(60, 40, white);
            image.Perform(WM_PAINT, (int)screen.Canvas.Handle, 0);
            Assert.Equal(red, screen.Canvas[5, 5]);
            Assert.Equal(white, screen.Canvas[30, 5]);

            image.AutoSize = false;
            image.Stretch = true;
            image.SetBounds(0, 0, 60, 40);
            image.Perform(WM_PAINT, (int)screen.Canvas.Handle, 0);
            Assert.Equal(red, screen.Canvas[50, 30]);
        }
    }
}
