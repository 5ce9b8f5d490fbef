using Elrevia.Vcl;
using Xunit;

namespace Elrevia.Tests
{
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
    }
}
