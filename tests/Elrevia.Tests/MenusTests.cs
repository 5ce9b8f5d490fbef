using System;
using System.IO;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;

namespace Elrevia.Tests
{
    // The form and popup tests drive the message loop and the user stand-in's script.
    [Collection("Application")]
    public class MenusTests
    {
        private static TMenuItem Item(TMenu menu, TMenuItem parent, string caption)
        {
            TMenuItem item = new TMenuItem(menu);
            item.set_Caption(caption);
            parent.Add(item);
            return item;
        }

        [Fact]
        public void ChosenCommandReachesTheItemsOnClick()
        {
            TMainMenu menu = new TMainMenu(null);
            TMenuItem file = Item(menu, menu.Items, "&File");
            TMenuItem open = Item(menu, file, "&Open");
            TMenuItem save = Item(menu, file, "&Save");
            int opened = 0;
            open.OnClick += sender => opened++;
            Assert.NotEqual(0u, menu.Handle);
            Assert.NotEqual(open.Command, save.Command);

            // WM_COMMAND carries the command id: the form hands it to DispatchCommand.
            Assert.True(menu.DispatchCommand(open.Command));
            Assert.Equal(1, opened);
            Assert.Same(save, menu.FindItem(save.Command, TFindItemKind.fkCommand));
            Assert.False(menu.DispatchCommand(unchecked((ushort)(save.Command + 100))));

            // A disabled item swallows the click; AutoCheck toggles the check mark on a click.
            open.set_Enabled(false);
            Assert.True(menu.DispatchCommand(open.Command));
            Assert.Equal(1, opened);
            save.AutoCheck = true;
            menu.DispatchCommand(save.Command);
            Assert.True(save.get_Checked());

            // A freed item leaves its parent and no longer answers its command.
            ushort freed = save.Command;
            save.Free();
            Assert.Equal(1, file.Count);
            Assert.False(menu.DispatchCommand(freed));
        }

        [Fact]
        public void MenuChosenOnTheFormReachesTheItem()
        {
            TForm form = new TForm(null, 0, TCustomForm.vr.fmNormal);
            TMainMenu menu = new TMainMenu(form);
            TMenuItem open = Item(menu, Item(menu, menu.Items, "&File"), "&Open");
            int opened = 0;
            open.OnClick += sender => opened++;
            form.Menu = menu;
            form.Show();
            string script = Path.GetTempFileName();
            File.WriteAllText(script, "menu File|Open\n");
            Environment.SetEnvironmentVariable("W32_SCRIPT", script);
            try
            {
                // The user stand-in chooses File|Open on the form's menu bar once the queue is empty.
                DateTime end = DateTime.Now.AddSeconds(5);
                while (opened == 0 && DateTime.Now < end)
                    Forms.Application.HandleMessage();
                Assert.Equal(1, opened);
            }
            finally
            {
                Environment.SetEnvironmentVariable("W32_SCRIPT", null);
                File.Delete(script);
                form.Free();
            }
        }

        [Fact]
        public void PopupClicksTheItemTheUserChose()
        {
            TPopupMenu popup = new TPopupMenu(null);
            TMenuItem edit = Item(popup, popup.Items, "&Edit");
            TMenuItem copy = Item(popup, edit, "&Copy");
            int opened = 0, copied = 0;
            edit.OnClick += sender => opened++;
            copy.OnClick += sender => copied++;
            string script = Path.GetTempFileName();
            File.WriteAllText(script, "menu Edit|Copy\n");
            Environment.SetEnvironmentVariable("W32_SCRIPT", script);
            try
            {
                // The user stand-in opens Edit (its item is clicked as the submenu opens), then Copy.
                popup.Popup(10, 10);
                Assert.Equal(1, opened);
                Assert.Equal(1, copied);
                // Nothing left in the script: the menu closes without a choice.
                popup.Popup(10, 10);
                Assert.Equal(1, copied);
            }
            finally
            {
                Environment.SetEnvironmentVariable("W32_SCRIPT", null);
                File.Delete(script);
            }
        }

        [Fact]
        public void ShortCutKeyClicksItsItem()
        {
            TMainMenu menu = new TMainMenu(null);
            TMenuItem view = Item(menu, menu.Items, "&View");
            TMenuItem refresh = Item(menu, view, "&Refresh");
            int clicks = 0;
            refresh.OnClick += sender => clicks++;
            refresh.set_ShortCut(Menus.ShortCut(116, 0)); // F5
            TWMKey key = new TWMKey(new TMessage(0x100, 116, 0));
            Assert.True(menu.IsShortCut(ref key));
            Assert.Equal(1, clicks);
            TWMKey other = new TWMKey(new TMessage(0x100, 117, 0));
            Assert.False(menu.IsShortCut(ref other));
        }

        [Fact]
        public void ShortCutTextRoundTrips()
        {
            TShortCut f5 = Menus.ShortCut(116, 0);
            Assert.Equal("F5", Menus.ShortCutToText(f5));
            Assert.Equal(f5, Menus.TextToShortCut("f5"));
            Assert.Equal(Menus.ShortCut('O', 0), Menus.TextToShortCut(Menus.ShortCutToText(Menus.ShortCut('O', 0))));
            Assert.Equal(TShortCut.scNone, Menus.TextToShortCut("NoSuchKey"));
            Assert.Equal("O", Menus.StripHotkey("&O"));
            Assert.Equal("p", Menus.GetHotkey("O&&p&pen"));
        }

        [Fact]
        public void ActionDrivesItsMenuItem()
        {
            TMainMenu menu = new TMainMenu(null);
            TMenuItem item = Item(menu, menu.Items, "");
            TCustomAction action = new TCustomAction(null);
            int executed = 0;
            action.Caption = "&Print";
            action.set_OnExecute(sender => executed++);
            item.Action = action;
            Assert.Equal("&Print", item.get_Caption());

            action.Enabled = false;
            Assert.False(item.get_Enabled());
            action.Enabled = true;
            // An AutoCheck action checks itself when it runs, and the item follows it.
            action.AutoCheck = true;
            menu.DispatchCommand(item.Command);
            Assert.Equal(1, executed);
            Assert.True(action.Checked);
            Assert.True(item.get_Checked());

            // A caption set on the item itself is no longer overwritten by the action.
            item.set_Caption("Mine");
            action.Caption = "Other";
            Assert.Equal("Mine", item.get_Caption());
        }
    }
}
