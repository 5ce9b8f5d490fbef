/*
 * Checks that WpfLocEntry.Save and Load carry entry arrays through a text file unchanged, and that
 * Load rejects text it did not write.
 */
using System.IO;
using NetResExe;
using Xunit;

public class WpfLocEntryTests
{
    [Fact]
    public void SaveThenLoadGivesBackEveryEntry()
    {
        string file = Path.GetTempFileName();
        try
        {
            // The values hold a real tab and line break, literal backslash sequences, non-ASCII
            // letters, a surrogate pair, a lone surrogate, U+FEFF, NEL and line separator
            // characters, a negative category, and both null and empty strings, so the format must
            // escape all of them and keep null apart from empty.
            WpfLocEntry[] saved =
            {
                new WpfLocEntry { Uid = "Button_1", ClassName = "System.Windows.Controls.Button", PropertyName = "$Content",
                    Content = "Tab\there\r\nnext \\u0041 \\0 é 😀 \ud800 \ufeff", Comments = null, Category = 7, Readable = true, Modifiable = false },
                new WpfLocEntry { Uid = "\\0", ClassName = "", PropertyName = "\\", Content = "", Comments = "x\u0085\u2028y", Category = -1, Readable = false, Modifiable = true },
            };
            WpfLocEntry.Save(file, saved);
            WpfLocEntry[] loaded = WpfLocEntry.Load(file);

            Assert.Equal(saved.Length, loaded.Length);
            for (int i = 0; i < saved.Length; i++)
            {
                Assert.Equal(saved[i].Uid, loaded[i].Uid);
                Assert.Equal(saved[i].ClassName, loaded[i].ClassName);
                Assert.Equal(saved[i].PropertyName, loaded[i].PropertyName);
                Assert.Equal(saved[i].Content, loaded[i].Content);
                Assert.Equal(saved[i].Comments, loaded[i].Comments);
                Assert.Equal(saved[i].Category, loaded[i].Category);
                Assert.Equal(saved[i].Readable, loaded[i].Readable);
                Assert.Equal(saved[i].Modifiable, loaded[i].Modifiable);
            }

            // An empty array also comes back as an empty array.
            WpfLocEntry.Save(file, new WpfLocEntry[0]);
            Assert.Empty(WpfLocEntry.Load(file));
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void LoadRejectsAFileThatIsNotSavedEntries()
    {
        string file = Path.GetTempFileName();
        try
        {
            File.WriteAllText(file, "Uid\tClass\tProperty\tContent\n");
            Assert.Throws<InvalidDataException>(() => WpfLocEntry.Load(file));
            File.WriteAllText(file, "a\\q\tb\tc\td\te\t0\t1\t1\n");
            Assert.Throws<InvalidDataException>(() => WpfLocEntry.Load(file));
            File.WriteAllText(file, "a\\uZZZZ\tb\tc\td\te\t0\t1\t1\n");
            Assert.Throws<InvalidDataException>(() => WpfLocEntry.Load(file));
        }
        finally
        {
            File.Delete(file);
        }
    }
}
