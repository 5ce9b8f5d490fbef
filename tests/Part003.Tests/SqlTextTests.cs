using Xunit;

namespace Part003.Tests
{
    // The SQL text builders of part 003: field lists (AppendToFieldList), identifier test (IsPlainIdentifier) and quoting (QuoteFieldName, QuoteTableName).
    // SqlValueLiteral is not here: it reads its text through the native ank, which cannot run without the host.
    public class SqlTextTests
    {
        [Fact]
        public void FieldListJoinsWithoutLeadingComma()
        {
            Assert.Equal("a", Module1.AppendToFieldList(null, "a"));
            Assert.Equal("a", Module1.AppendToFieldList("", "a"));
            Assert.Equal("a, b, c", Module1.AppendToFieldList(Module1.AppendToFieldList("a", "b"), "c"));
        }

        [Theory]
        [InlineData("Name", true)]
        [InlineData("", false)]
        [InlineData("1a", false)]
        [InlineData("a b", false)]
        public void PlainIdentifierIsAsciiLetterOrUnderscoreThenAlnum(string name, bool plain)
        {
            Assert.Equal(plain, Module1.IsPlainIdentifier(name));
        }

        [Theory]
        [InlineData("Str", "Str")]
        [InlineData("my\"col", "\"my\"\"col\"")]
        public void FieldAndTableNamesQuoteAlikeDoublingQuotes(string name, string quoted)
        {
            Assert.Equal(quoted, Module1.QuoteFieldName(name));
            Assert.Equal(quoted, Module1.QuoteTableName(name));
        }
    }
}
