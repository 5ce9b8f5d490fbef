using System;
using Elrevia.Vcl;
using Xunit;

namespace Elrevia.Tests
{
    public class ComCtrlsTests
    {
        private const uint WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202;

        private static TWinControl Parent()
        {
            TWinControl parent = new TWinControl(null);
            parent.SetBounds(0, 0, 400, 300);
            return parent;
        }

        private static TTabSheet Sheet(TPageControl pages, string caption)
        {
            TTabSheet sheet = new TTabSheet(null);
            sheet.Caption = caption;
            sheet.PageControl = pages;
            return sheet;
        }

        /// <summary>A press where the window shows the tab, as the stand-in's user does it.</summary>
        private static void ClickTab(TPageControl pages, int index)
        {
            TRect r = new TRect();
            object box = r;
            Elrevia.Vcl.Units.Messages.SendGetStructMessage(pages.Handle, 0x130A, index, ref box); // TCM_GETITEMRECT
            r = (TRect)box;
            pages.Perform(WM_LBUTTONDOWN, 1, (r.Top + 5) << 16 | (r.Left + 5));
        }

        [Fact]
        public void PageControlSwitchesPagesWithItsTabs()
        {
            TPageControl pages = new TPageControl(null);
            pages.Parent = Parent();
            TTabSheet one = Sheet(pages, "One"), two = Sheet(pages, "Two");
            int changes = 0;
            pages.OnChange += sender => changes++;

            Assert.Equal(2, pages.Perform(0x1304, 0, 0)); // TCM_GETITEMCOUNT
            Assert.Equal("Two", pages.Tabs[1]);
            Assert.Same(one, pages.ActivePage);
            pages.ActivePage = two;
            Assert.Equal(1, pages.Perform(0x130B, 0, 0)); // TCM_GETCURSEL
            Assert.True(two.Visible);
            Assert.False(one.Visible);

            ClickTab(pages, 0);
            Assert.Same(one, pages.ActivePage);
            Assert.Equal(0, pages.ActivePageIndex);
            Assert.Equal(1, changes);

            // A vetoed change keeps the page; a hidden tab leaves the tab row.
            pages.OnChanging += (object sender, ref bool allow) => allow = false;
            ClickTab(pages, 1);
            Assert.Same(one, pages.ActivePage);
            one.TabVisible = false;
            Assert.Equal("Two", pages.Tabs[0]);
            Assert.Same(two, pages.ActivePage);
        }

        [Fact]
        public void ToolButtonClickRunsItsEventAndCheckButtonStaysDown()
        {
            TToolBar bar = new TToolBar(null);
            bar.Parent = Parent();
            TToolButton open = new TToolButton(null), bold = new TToolButton(null);
            open.Parent = bar;
            bold.Parent = bar;
            bold.Style = TToolButtonStyle.tbsCheck;
            int clicks = 0;
            open.OnClick += sender => clicks++;

            Assert.Equal(2, bar.Perform(0x418, 0, 0)); // TB_BUTTONCOUNT
            foreach (TToolButton button in new[] { open, bold })
            {
                int at = (button.Top + 5) << 16 | (button.Left + 5);
                bar.Perform(WM_LBUTTONDOWN, 1, at);
                bar.Perform(WM_LBUTTONUP, 0, at);
            }
            Assert.Equal(1, clicks);
            Assert.True(bold.Down);
            Assert.Equal(1, bar.Perform(0x412, bold.Index, 0) & 1); // TB_GETSTATE: checked
        }
    }
}
