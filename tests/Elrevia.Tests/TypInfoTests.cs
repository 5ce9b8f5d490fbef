/*
 * Checks the TypInfo reflection helpers on the nested TSample, which has one member of each kind:
 * enumeration, wide string, class and method (the event). Members are looked up by name with an
 * optional kind set, then read and written by enum name, ordinal, string or object. Using a member
 * of the wrong kind raises a separate error for each accessor, and TTypeData gives ordinal bounds
 * and the parameters of an event type.
 */
using System;
using System.Reflection;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;

namespace Elrevia.Tests
{
    public class TypInfoTests
    {
        public enum TShade { shLight, shDark }
        public delegate int TCountEvent(string Text);

        public class TSample
        {
            public TShade Shade { get; set; }
            public string Caption { get; set; }
            public TSample Next { get; set; }
            public event TCountEvent OnCount;
        }

        [Fact]
        public void PropertiesAreReadAndSetByName()
        {
            var s = new TSample();
            // A kind set of 0 puts no kind limit on the lookup, so the enum, string and class
            // properties are all found.
            MemberInfo shade = TypInfo.GetPropInfo(typeof(TSample), "Shade", 0);
            TypInfo.SetEnumProp(s, shade, "shDark");
            Assert.Equal(TShade.shDark, s.Shade);
            // Ordinal 0 is the first member, shLight; GetOrdProp returns the ordinal, and
            // GetEnumName turns it back into the name.
            TypInfo.SetOrdProp(s, shade, 0);
            Assert.Equal("shLight", TypInfo.GetEnumName(typeof(TShade), TypInfo.GetOrdProp(s, shade)));

            MemberInfo caption = TypInfo.GetPropInfo(typeof(TSample), "Caption", 0);
            TypInfo.SetWideStrProp(s, caption, "OK");
            Assert.Equal("OK", TypInfo.GetWideStrProp(s, caption));

            // An object property takes only instances of its class.
            var next = new TSample();
            MemberInfo nextProp = TypInfo.GetPropInfo(typeof(TSample), "Next", 0);
            // A string is refused with false, while a TSample instance is stored and read back as
            // the same object.
            Assert.False(TypInfo.SetObjectProp(s, nextProp, "text"));
            Assert.True(TypInfo.SetObjectProp(s, nextProp, next));
            Assert.Same(next, TypInfo.GetObjectProp(s, nextProp));
        }

        [Fact]
        public void KindsFilterTheLookupAndUnknownNamesFindNothing()
        {
            Assert.Equal(TTypeKind.tkEnumeration, TypInfo.KindOf(typeof(TShade)));
            Assert.Equal(TTypeKind.tkWString, TypInfo.KindOf(typeof(string)));
            Assert.Equal(TTypeKind.tkClass, TypInfo.KindOf(typeof(TSample)));
            // With tkMethod only the event is found, not the enum property.
            Assert.Null(TypInfo.GetPropInfo(typeof(TSample), "Shade", TTypeKinds.tkMethod));
            Assert.IsAssignableFrom<EventInfo>(TypInfo.GetPropInfo(typeof(TSample), "OnCount", TTypeKinds.tkMethod));
            Assert.Null(TypInfo.GetPropInfo(typeof(TSample), "Colour", 0));
        }

        [Fact]
        public void WrongKindsRaiseThePropertyErrors()
        {
            var s = new TSample();
            MemberInfo caption = TypInfo.GetPropInfo(typeof(TSample), "Caption", 0);
            // Each accessor checks the member's kind: an ordinal read and a method read of a
            // string property both throw, as does asking a non-enum type for an enum value.
            Assert.Throws<EPropertyConvertError>(() => TypInfo.GetOrdProp(s, caption));
            Assert.Throws<EMethodPropertyError>(() => TypInfo.GetMethodProp(s, caption));
            Assert.Throws<EEnumerationError>(() => TypInfo.GetEnumObject(typeof(string), 1));
        }

        [Fact]
        public void TypeDataGivesOrdinalBoundsAndEventParameters()
        {
            // TShade has ordinals 0 and 1, so MaxValue is 1; sbyte gives -128, and a string has no
            // ordinal range at all.
            Assert.Equal(1, TypInfo.GetTypeData(typeof(TShade)).MaxValue());
            Assert.Equal(sbyte.MinValue, TypInfo.GetTypeData(typeof(sbyte)).MinValue());
            Assert.Throws<EPropertyTypeInfoError>(() => TypInfo.GetTypeData(typeof(string)).MaxValue());
            TTypeData data = TypInfo.GetTypeData(typeof(TCountEvent));
            // TCountEvent returns int, which makes it a function; its one parameter keeps its
            // declared name Text, and index 1 lies past the end.
            Assert.Equal(TMethodKind.mkFunction, data.MethodKind());
            Assert.Equal(1, data.ParamCount());
            Assert.Equal("Text", data.ParamName(0));
            Assert.Throws<EPropertyTypeInfoIndexError>(() => data.ParamName(1));
        }
    }
}
