using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;

namespace Elrevia.Tests
{
    public class ClassesTests
    {
        class Owned : IDisposable
        {
            public bool Disposed;
            public void Dispose() { Disposed = true; }
        }

        [Fact]
        public void SortedStringListKeepsOrderAndAppliesDuplicatesRule()
        {
            var list = new TStringList();
            list.AddObject("pear", 1);
            list.AddObject("Apple", 2);
            list.AddObject("fig", 3);
            list.Sorted = true;
            // Objects travel with their strings; comparison ignores case by default.
            Assert.Equal("Apple,fig,pear", list.CommaText);
            Assert.Equal(3, list.get_Objects(1));
            Assert.Equal(1, list.Add("banana"));
            Assert.Equal(0, list.Add("APPLE"));
            Assert.Equal(4, list.Count);
            Assert.Equal(2, list.IndexOf("FIG"));
            Assert.Throws<EStringListError>(() => list.Insert(0, "x"));
            list.Duplicates = TDuplicates.dupError;
            Assert.Throws<EStringListError>(() => list.Add("Pear"));
            list.Duplicates = TDuplicates.dupAccept;
            list.Add("Pear");
            Assert.Equal(5, list.Count);
            list.CaseSensitive = true;
            Assert.Equal(-1, list.IndexOf("FIG"));
            Assert.Throws<EStringListError>(() => list.get_Strings(5));
        }

        [Fact]
        public void NameValuePairsAndDelimitedText()
        {
            var list = new TStringList();
            list.Text = "a=1\r\nb\nc=3=4\r\n";
            Assert.Equal(3, list.Count);
            Assert.Equal("3=4", list.get_Values("C"));
            Assert.Equal("", list.get_Names(1));
            list.set_Values("b", "2");
            list.set_Values("a", "");
            Assert.Equal("b,c=3=4,b=2", list.CommaText);
            // Blanks split unquoted parts; quotes keep them and double inner quotes.
            list.CommaText = " x y , \"p \"\"q\"\"\",";
            Assert.Equal(new[] { "x", "y", "p \"q\"", "" }, new[] { list[0], list[1], list[2], list[3] });
            Assert.Equal("x,y,\"p \"\"q\"\"\",", list.CommaText);
            list.Delimiter = ';';
            Assert.Equal("x;y;\"p \"\"q\"\"\";", list.DelimitedText);
        }

        [Fact]
        public void ChangeEventsWaitForEndUpdate()
        {
            var list = new TStringList();
            int changes = 0;
            list.OnChange += s => changes++;
            list.Add("a");
            list.BeginUpdate();
            list.Add("b");
            list.Move(1, 0);
            Assert.Equal(1, changes);
            list.EndUpdate();
            Assert.Equal(2, changes);
            Assert.Equal("b", list[0]);
        }

        [Fact]
        public void ObjectListFreesWhatItDeletesButNotWhatIsExtracted()
        {
            var list = new TObjectList();
            Owned a = new Owned(), b = new Owned(), c = new Owned();
            list.Add(a); list.Add(b); list.Add(c);
            list.Extract(b);
            list.Delete(0);
            Assert.True(a.Disposed);
            Assert.False(b.Disposed);
            list.Clear();
            Assert.True(c.Disposed);
        }

        [Fact]
        public void FormatAndConversionsFollowPascalRules()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            Assert.Equal("[ab   |  007|3.14|FF|ab|7]", SysUtils.Format("[%-5s|%5.3d|%.2f|%x|%0:s|%d]", "ab", 7, 3.14159, 255));
            Assert.Throws<EConvertError>(() => SysUtils.Format("%d", "7"));
            Assert.Equal("1E20", SysUtils.FloatToStrF(1e20, TFloatFormat.ffGeneral, 15, 0));
            int i;
            Assert.True(SysUtils.TryStrToInt(" $1F", out i));
            Assert.Equal(31, i);
            Assert.False(SysUtils.TryStrToInt("1F", out i));
            Assert.True(SysUtils.StrToBool("-1", true));
            Assert.False(SysUtils.StrToBool("maybe", false));
            Assert.Throws<EConvertError>(() => SysUtils.StrToBool("maybe", true));
            Assert.True(SysUtils.IsValidIdent("a.b_1", true));
            Assert.False(SysUtils.IsValidIdent("a..b", true));
            Assert.True(SysUtils.CompareText("abc", "ABD") < 0);
        }
    }
}
