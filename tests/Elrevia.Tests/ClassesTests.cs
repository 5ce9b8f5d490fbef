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
        public void StringListTextSplitsAtLineBreaksAndObjectsMoveWithTheirStrings()
        {
            var list = new TStringList();
            list.Text = "a=1\r\nb\nc\r\n";
            Assert.Equal(3, list.Count);
            list.AddObject("d", 4);
            list.Move(3, 0);
            Assert.Equal(4, list.get_Objects(0));
            Assert.Equal("d\r\na=1\r\nb\r\nc\r\n", list.Text);
            Assert.Equal(2, list.IndexOf("B"));
            Assert.Throws<EStringListError>(() => list.get_Strings(4));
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
