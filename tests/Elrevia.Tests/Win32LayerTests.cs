using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;

namespace Elrevia.Tests
{
    public class Win32LayerTests
    {
        [Fact]
        public void CrackersReadAndWriteTheWrappedMessage()
        {
            // WM_KEYDOWN for Enter: the key code sits in the low word, the key data in LParam.
            TMessage msg = new TMessage(0x100, unchecked((int)0xABCD000D), 0x001C0001);
            // Message dispatch converts the message to the handler's record type.
            TWMKey key = (TWMKey)((IConvertible)msg).ToType(typeof(TWMKey), null);
            Assert.Equal(13, key.CharCode);
            Assert.Equal(0x001C0001, key.KeyData);
            key.CharCode = 27;
            Assert.Equal(unchecked((int)0xABCD001B), msg.WParam); // high word kept, same message
            Assert.Same(msg, Messages.UnwrapMessage(key));
            TWMMenuChar menuChar = new TWMMenuChar(msg);
            Assert.Equal('\u001B', menuChar.User);
            Assert.Equal(0xABCD, menuChar.MenuFlag);
            // Only true record types can be made from a message; the cracker base itself cannot.
            Assert.ThrowsAny<Exception>(() => ((IConvertible)msg).ToType(typeof(TMessageCracker), null));
        }

        [Fact]
        public void PositionsAreSignedSmallPoints()
        {
            // A point left of and above the client area packs into LParam as 0xFFFEFFFF.
            TMessage msg = new TMessage(0x201, 0, WinUtils.PointToLParam(TPoint.Create(-1, -2)));
            TWMMouse mouse = new TWMMouse(msg);
            Assert.Equal(-1, mouse.XPos);
            Assert.Equal(-2, mouse.YPos);
            Assert.True(Types.InvalidPoint(new TWMContextMenu(new TMessage(0x7B, 0, -1)).Pos));
            mouse.Pos = Types.SmallPoint(300, -400);
            Assert.Equal((-400 << 16) | 300, msg.LParam);
            Assert.Equal(-400, new TWMPosition(msg).Pos.Y);
        }

        [Fact]
        public void RectHelpersTreatRightAndBottomAsOutside()
        {
            TRect r = Types.Rect(10, 20, 30, 40);
            Assert.True(Types.PtInRect(r, Types.Point(10, 20)));
            Assert.False(Types.PtInRect(r, Types.Point(30, 25)));
            Assert.False(Types.PtInRect(r, Types.Point(15, 40)));
            TRect i;
            Assert.True(Types.IntersectRect(out i, r, Types.Bounds(25, 0, 100, 25)));
            Assert.Equal(Types.Rect(25, 20, 30, 25), i);
            Assert.False(Types.IntersectRect(out i, r, Types.Rect(30, 20, 50, 40))); // touching edges only
            Assert.Equal(Types.EmptyRect, i);
            Assert.True(Types.IsRectEmpty(Types.Rect(5, 5, 5, 10)));
            Assert.False(Types.IsRectEmpty(r));
            Assert.True(Types.OffsetRect(ref r, -10, 5));
            Assert.Equal(Types.Rect(0, 25, 20, 45), r);
            Assert.Equal(Types.Point(10, 35), Types.CenterPoint(r));
            r.BottomRight = Types.Point(3, 3);
            Assert.True(Types.IsRectEmpty(r));
        }

        [Fact]
        public void StructsHaveTheNativeSizes()
        {
            int ch = Marshal.SystemDefaultCharSize, ptr = IntPtr.Size;
            Assert.Equal(28, Marshal.SizeOf(typeof(tagMSG)));
            Assert.Equal(40, Marshal.SizeOf(typeof(tagMONITORINFO)));
            Assert.Equal(28, Marshal.SizeOf(typeof(tagSCROLLINFO)));
            Assert.Equal(20, Marshal.SizeOf(typeof(_TBBUTTON)));
            Assert.Equal(108, Marshal.SizeOf(typeof(tagENHMETAHEADER)));
            Assert.Equal(28 + 32 * ch, Marshal.SizeOf(typeof(tagLOGFONT)));
            Assert.Equal(40 + 5 * (28 + 32 * ch), Marshal.SizeOf(typeof(tagNONCLIENTMETRICS))); // 500 wide
            Assert.Equal(40 + 448 * ch, Marshal.SizeOf(typeof(_NOTIFYICONDATA))); // 936 wide
            Assert.Equal(ptr == 4 ? 40 : 56, Marshal.SizeOf(typeof(tagWNDCLASS)));
            Assert.Equal(ptr == 4 ? 40 : 56, Marshal.SizeOf(typeof(tagTVITEM)));
        }
    }
}
