/*
 * Checks VariantHelper conversions, operators and comparisons on boxed values, with DBNull.Value
 * as the null variant and separate error types for impossible and overflowing casts.
 */
using System;
using Elrevia.Vcl;
using Xunit;

namespace Elrevia.Tests
{
    public class VariantTests
    {
        [Fact]
        public void ConversionsBetweenVariantKinds()
        {
            Assert.Equal(42, VariantHelper.ToInt32("42"));
            Assert.Equal(2, VariantHelper.ToInt32(2.5)); // halves round to even
            Assert.Equal(-1, VariantHelper.ToInt32(true)); // BooleanTrueAsOrdinalValue
            // CopyAsVarType converts to the named variant type, turning the text "12" into the
            // integer 12.
            Assert.Equal(12, VariantHelper.CopyAsVarType("12", Elrevia.Vcl.Units.Variants.varInteger));
            Assert.Equal("Array of Integer", VariantHelper.VarTypeAsText(new int[1]));
        }

        [Fact]
        public void OperatorsCombineAndCompare()
        {
            // 6 is 110 and 3 is 011 in binary, so the AND gives 010, which is 2.
            Assert.Equal(2, VariantHelper.op_LogicalAnd(6, 3)); // integers combine bitwise
            Assert.Equal(false, VariantHelper.op_LogicalAnd(true, false));
            Assert.Equal(TVariantRelationship.vrLessThan, VariantHelper.CompareValue(1, 2));
            // As text, "10" would sort before "9", since '1' comes before '9'.
            Assert.Equal(TVariantRelationship.vrGreaterThan, VariantHelper.CompareValue("10", "9")); // numeric text compares as numbers
            Assert.Equal(TVariantRelationship.vrLessThan, VariantHelper.CompareValue("abc", "abd")); // other text as text
            Assert.True(VariantHelper.SameValue("10", 10));
        }

        [Fact]
        public void ImpossibleCastsRaiseTypeCastError()
        {
            Assert.Throws<EVariantTypeCastError>(() => VariantHelper.ToInt32("abc"));
            Assert.Throws<EVariantTypeCastError>(() => VariantHelper.ToBytes(1));
            // 40000 is above Int16's maximum of 32767, which raises the overflow error rather than
            // the plain cast error.
            Assert.Throws<EVariantTypeCastOverflowError>(() => VariantHelper.ToInt16(40000));
        }

        [Fact]
        public void NullsFollowTheCompareRules()
        {
            Assert.Equal(TVariantRelationship.vrEqual, VariantHelper.CompareValue(DBNull.Value, DBNull.Value));
            // A value compared with Null is only unequal, never less or greater.
            Assert.Equal(TVariantRelationship.vrNotEqual, VariantHelper.CompareValue(1, DBNull.Value));
            Assert.Equal(true, VariantHelper.op_LogicalOr(DBNull.Value, true)); // Null or True is True
            Assert.Throws<EVariantTypeCastError>(() => VariantHelper.ToInt32(DBNull.Value)); // NullStrictConvert
        }
    }
}
