using Xunit;

namespace Part003.Tests
{
    // The SQL text builders of part 003: field lists (qu), identifier test (qv) and quoting (qw, qx).
    // qt is not here: it reads its text through the native ank, which cannot run without the host.
    public class SqlTextTests
    {
        [Fact]
        public void FieldListJoinsWithoutLeadingComma()
        {
            Assert.Equal("a", Module1.qu(null, "a"));
            Assert.Equal("a", Module1.qu("", "a"));
            Assert.Equal("a, b, c", Module1.qu(Module1.qu("a", "b"), "c"));
        }

        [Theory]
        [InlineData("Name", true)]
        [InlineData("", false)]
        [InlineData("1a", false)]
        [InlineData("a b", false)]
        public void PlainIdentifierIsAsciiLetterOrUnderscoreThenAlnum(string name, bool plain)
        {
            Assert.Equal(plain, Module1.qv(name));
        }

        [Theory]
        [InlineData("Str", "Str")]
        [InlineData("my\"col", "\"my\"\"col\"")]
        public void FieldAndTableNamesQuoteAlikeDoublingQuotes(string name, string quoted)
        {
            Assert.Equal(quoted, Module1.qw(name));
            Assert.Equal(quoted, Module1.qx(name));
        }
    }
}
