/*
 * Checks the TRect helpers, where Left and Top lie inside a rectangle and Right and Bottom lie
 * outside it.
 */
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;

namespace Elrevia.Tests
{
    public class Win32LayerTests
    {
        [Fact]
        public void RectHelpersTreatRightAndBottomAsOutside()
        {
            TRect r = Types.Rect(10, 20, 30, 40);
            Assert.True(Types.PtInRect(r, Types.Point(10, 20)));
            Assert.False(Types.PtInRect(r, Types.Point(30, 25)));
            Assert.False(Types.PtInRect(r, Types.Point(15, 40)));
            TRect i;
            // Bounds takes a width and a height, giving 25,0,125,25; the overlap with 10,20,30,40
            // takes the larger left and top and the smaller right and bottom, which is
            // 25,20,30,25.
            Assert.True(Types.IntersectRect(out i, r, Types.Bounds(25, 0, 100, 25)));
            Assert.Equal(Types.Rect(25, 20, 30, 25), i);
            Assert.False(Types.IntersectRect(out i, r, Types.Rect(30, 20, 50, 40))); // touching edges only
            Assert.Equal(Types.EmptyRect, i);
            Assert.True(Types.IsRectEmpty(Types.Rect(5, 5, 5, 10)));
            Assert.False(Types.IsRectEmpty(r));
            // Offsetting moves both corners, so 10,20,30,40 becomes 0,25,20,45, whose center is
            // 10,35.
            Assert.True(Types.OffsetRect(ref r, -10, 5));
            Assert.Equal(Types.Rect(0, 25, 20, 45), r);
            Assert.Equal(Types.Point(10, 35), Types.CenterPoint(r));
            r.BottomRight = Types.Point(3, 3);
            Assert.True(Types.IsRectEmpty(r));
        }
    }
}
