/*
 * Tests the standard controls by sending them window messages through Perform: list and combo box
 * selection, check box and button clicks, and label sizing. Parent gives each control a 300x200
 * parent, so the control's window can be made. UserSelects follows a user's choice: first the
 * select message to the control, then WM_COMMAND to the parent, which passes the notification back
 * so the control raises its click and change events.
 */
using System;
using Elrevia.Vcl;
using Xunit;

namespace Elrevia.Tests
{
    public class StdCtrlsTests
    {
        /// <summary>
        /// Standard Windows message numbers for control notifications and for the left mouse button
        /// going down and up.
        /// </summary>
        private const uint WM_COMMAND = 0x111, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202;

        private static TWinControl Parent()
        {
            TWinControl parent = new TWinControl(null);
            parent.SetBounds(0, 0, 300, 200);
            return parent;
        }

        /// <summary>What the stand-in does for `select List|Item`: select, then tell the parent.</summary>
        private static void UserSelects(TWinControl list, uint setCurSel, int index)
        {
            list.Perform(setCurSel, index, 0);
            // The high word of wParam is the notification code. 1 means a selection change for
            // both list and combo boxes. lParam carries the control's window handle.
            list.Parent.Perform(WM_COMMAND, 1 << 16, (int)list.Handle);
        }

        [Fact]
        public void ListBoxKeepsItemsAndSelectionInItsWindow()
        {
            TListBox list = new TListBox(null);
            list.Parent = Parent();
            object data = new object();
            list.Items.Add("pear");
            list.Items.AddObject("apple", data);
            list.Items.Add("plum");
            int clicks = 0;
            list.OnClick += sender => clicks++;

            // The count comes from the window rather than from Items, which shows the strings
            // reached the window.
            Assert.Equal(3, list.Perform(0x18B, 0, 0)); // LB_GETCOUNT
            Assert.Equal("apple", list.Items[1]);
            Assert.Same(data, list.Items.get_Objects(1));
            Assert.Equal(-1, list.ItemIndex);
            // Setting ItemIndex from code selects in the window but raises no click; only the user
            // path below counts one.
            list.ItemIndex = 2;
            Assert.Equal(2, list.Perform(0x188, 0, 0)); // LB_GETCURSEL
            UserSelects(list, 0x186, 0); // LB_SETCURSEL
            Assert.Equal(0, list.ItemIndex);
            Assert.Equal(1, clicks);

            // Sorted is a window style: the window is made again and the strings come back sorted.
            list.Sorted = true;
            // Text joins the items with CRLF, including after the last item.
            Assert.Equal("apple\r\npear\r\nplum\r\n", list.Items.Text);
            // The object moves with its string, so apple's data is now at index 0.
            Assert.Same(data, list.Items.get_Objects(0));
            list.Items.Delete(1);
            // With pear deleted, IndexOf finds plum at 1 regardless of case.
            Assert.Equal(1, list.Items.IndexOf("PLUM"));
        }

        [Fact]
        public void ComboBoxSelectionSetsTextAndRaisesEvents()
        {
            TComboBox combo = new TComboBox(null);
            combo.Parent = Parent();
            combo.Items.Add("red");
            combo.Items.Add("green");
            int clicks = 0, changes = 0;
            combo.OnClick += sender => clicks++;
            combo.OnChange += sender => changes++;

            // Setting ItemIndex also sets the edit text to that item.
            combo.ItemIndex = 1;
            Assert.Equal(1, combo.Perform(0x147, 0, 0)); // CB_GETCURSEL
            Assert.Equal("green", combo.Text);
            UserSelects(combo, 0x14E, 0); // CB_SETCURSEL
            Assert.Equal(0, combo.ItemIndex);
            Assert.Equal("red", combo.Text);
            // Only the user's selection raises the events, once each.
            Assert.Equal(1, clicks);
            Assert.Equal(1, changes);
        }

        [Fact]
        public void ClickTogglesCheckBox()
        {
            TCheckBox check = new TCheckBox(null);
            check.Parent = Parent();
            int clicks = 0;
            check.OnClick += sender => clicks++;
            // HandleNeeded creates the window, so the mouse messages reach it.
            check.HandleNeeded();

            // The mouse reaches the BUTTON window, whose BN_CLICKED comes back to the check box.
            check.Perform(WM_LBUTTONDOWN, 1, (5 << 16) | 5);
            check.Perform(WM_LBUTTONUP, 0, (5 << 16) | 5);
            Assert.True(check.Checked);
            Assert.Equal(1, check.Perform(0xF0, 0, 0)); // BM_GETCHECK
            Assert.Equal(1, clicks);

            // Setting Checked to false counts as one click. The user's click from unchecked then
            // lands on grayed when AllowGrayed is set, which makes three clicks in all.
            check.AllowGrayed = true;
            check.Checked = false;
            check.Perform(WM_LBUTTONDOWN, 1, (5 << 16) | 5);
            check.Perform(WM_LBUTTONUP, 0, (5 << 16) | 5);
            Assert.Equal(TCheckBoxState.cbGrayed, check.State);
            Assert.Equal(3, clicks);
        }

        [Fact]
        public void ButtonClickGivesTheFormItsModalResult()
        {
            // The form is the button's parent, and that form receives the button's ModalResult on
            // a click.
            TForm form = new TForm(null, 0, TCustomForm.TCreateMode.fmNormal);
            TButton button = new TButton(null);
            button.Parent = form;
            button.ModalResult = (TModalResult)1; // mrOk
            int clicks = 0;
            button.OnClick += sender => clicks++;
            button.HandleNeeded();

            button.Perform(WM_LBUTTONDOWN, 1, (5 << 16) | 5);
            button.Perform(WM_LBUTTONUP, 0, (5 << 16) | 5);
            Assert.Equal((TModalResult)1, form.ModalResult);
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void AutoSizedLabelTakesTheSizeOfItsCaption()
        {
            TLabel label = new TLabel(null);
            label.Parent = Parent();
            label.Caption = "Hello";
            // The size of "Hello" sets the scale for the checks that follow.
            int width = label.Width, height = label.Height;
            Assert.True(width > 0 && height > 0);

            // The stand-in's font gives every character the same width.
            label.Caption = "Hello, world";
            // Equal character widths make the width grow with length: 12 characters instead of 5
            // give width * 12 / 5.
            Assert.Equal(width * 12 / 5, label.Width);
            Assert.Equal(height, label.Height);
            // WordWrap with the width fixed at one "Hello" breaks "Hello Hello" into two lines,
            // which doubles the height.
            label.WordWrap = true;
            label.Width = width;
            label.Caption = "Hello Hello";
            Assert.Equal(2 * height, label.Height);

            // Without AutoSize, a shorter caption leaves the width unchanged.
            label.AutoSize = false;
            label.Caption = "Hi";
            Assert.Equal(width, label.Width);
        }
    }
}
