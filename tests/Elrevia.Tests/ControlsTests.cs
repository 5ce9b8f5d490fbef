using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;

namespace Elrevia.Tests
{
    public class ControlsTests
    {
        private static TControl Child(TWinControl parent, TAlign align, int width, int height)
        {
            TControl c = new TControl(null);
            c.SetBounds(0, 0, width, height);
            c.Align = align;
            c.Parent = parent;
            return c;
        }

        [Fact]
        public void AlignedChildrenFollowTheParentsClientSize()
        {
            TWinControl parent = new TWinControl(null);
            parent.SetBounds(0, 0, 200, 100);
            TControl client = Child(parent, TAlign.alClient, 10, 10);
            TControl left = Child(parent, TAlign.alLeft, 30, 10);
            TControl top = Child(parent, TAlign.alTop, 10, 20);
            // Anchored to the right and bottom edges, 10 pixels away from both.
            TControl corner = Child(parent, TAlign.alNone, 20, 20);
            corner.SetBounds(170, 70, 20, 20);
            corner.Anchors = TAnchors.akRight | TAnchors.akBottom;

            Assert.Equal(Types.Rect(0, 0, 200, 20), top.BoundsRect);
            Assert.Equal(Types.Rect(0, 20, 30, 100), left.BoundsRect);
            Assert.Equal(Types.Rect(30, 20, 200, 100), client.BoundsRect);

            parent.SetBounds(0, 0, 300, 150);
            Assert.Equal(Types.Rect(0, 0, 300, 20), top.BoundsRect);
            Assert.Equal(Types.Rect(0, 20, 30, 150), left.BoundsRect);
            Assert.Equal(Types.Rect(30, 20, 300, 150), client.BoundsRect);
            Assert.Equal(Types.Rect(270, 120, 290, 140), corner.BoundsRect);

            // A hidden control gives its strip back; a margin keeps space around an aligned one.
            top.Visible = false;
            left.AlignWithMargins = true;
            Assert.Equal(Types.Rect(3, 3, 33, 147), left.BoundsRect);
            Assert.Equal(Types.Rect(36, 0, 300, 150), client.BoundsRect);
        }

        [Fact]
        public void WindowIsCreatedWithTheChildWindows()
        {
            TWinControl parent = new TWinControl(null);
            parent.SetBounds(10, 20, 200, 100);
            TWinControl child = new TWinControl(null);
            child.SetBounds(5, 7, 50, 30);
            child.Text = "child";
            child.Parent = parent;

            Assert.False(child.HandleAllocated());
            uint wnd = parent.Handle;
            Assert.True(child.HandleAllocated());
            Assert.Same(parent, Controls.FindControl(wnd));
            Assert.Same(child, Controls.FindControl(child.WindowHandle));
            // The stand-in places the child inside the parent's window and keeps its text.
            Assert.Equal(Types.Point(15, 27), child.ClientOrigin);
            Assert.Equal(Types.Rect(0, 0, 50, 30), child.ClientRect);
            Assert.Equal("child", child.Text);

            // Moving the control moves its window; a new child of a live parent gets its window at once.
            child.SetBounds(5, 7, 80, 40);
            Assert.Equal(Types.Rect(0, 0, 80, 40), child.ClientRect);
            TWinControl late = new TWinControl(null);
            late.Parent = parent;
            Assert.True(late.HandleAllocated());

            parent.DestroyHandle();
            Assert.False(child.HandleAllocated());
            Assert.Null(Controls.FindControl(wnd));
            Assert.Equal("child", child.Text);
        }

        [Fact]
        public void ClickGoesToTheChildUnderTheMouse()
        {
            TWinControl parent = new TWinControl(null);
            parent.SetBounds(0, 0, 100, 100);
            TControl button = Child(parent, TAlign.alNone, 20, 20);
            button.SetBounds(10, 10, 20, 20);
            int clicks = 0, parentClicks = 0;
            button.OnClick += sender => clicks++;
            parent.OnClick += sender => parentClicks++;

            // WM_LBUTTONDOWN and WM_LBUTTONUP at (15, 15): the child takes both.
            parent.Perform(0x201, 1, (15 << 16) | 15);
            Assert.True(button.MouseCapture);
            parent.Perform(0x202, 0, (15 << 16) | 15);
            Assert.False(button.MouseCapture);
            Assert.Equal(1, clicks);
            // Released outside the child, which still holds the mouse: no click.
            parent.Perform(0x201, 1, (15 << 16) | 15);
            parent.Perform(0x202, 0, (80 << 16) | 80);
            Assert.Equal(1, clicks);
            Assert.Equal(0, parentClicks);
        }
    }
}
