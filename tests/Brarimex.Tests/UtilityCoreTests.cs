/*
 * Checks CastUtils conversions that take a fallback delegate: a parsed value is returned directly,
 * while input that cannot be converted goes to the delegate, whose result or thrown exception
 * becomes the call's outcome.
 */
using System;
using System.Text;
using Brarimex.Utility.Cast;
using Xunit;

namespace Brarimex.Tests
{
    public class UtilityCoreTests
    {
        [Fact]
        public void CastUtilsReturnsTheParsedValueOrHandsTheInputToTheFallback()
        {
            Assert.Equal(12, CastUtils.ToInt32("12", x => 2));
            // An empty string does not parse, so the fallback's 2 is returned.
            Assert.Equal(2, CastUtils.ToInt32("", x => 2));
            Assert.Equal(1.5f, CastUtils.ToSingle("1.5", x => 0f));
            // The fallback receives the raw input, and an exception it throws reaches the caller;
            // its message is the input "abc".
            var ex = Assert.Throws<InvalidCastException>(() => CastUtils.ToSingle("abc", x => throw new InvalidCastException(x)));
            Assert.Equal("abc", ex.Message);
        }

        [Fact]
        public void ToEncodingHandsAnUnmappableCodePageAndItsExceptionToTheFallback()
        {
            // A code page that maps to an encoding is returned without calling the fallback.
            Assert.Equal(65001, CastUtils.ToEncoding(65001, (x, e) => null).CodePage);
            int seenCodePage = 0;
            Exception seen = null;
            // -5 maps to no encoding, so the fallback receives both the code page and the
            // exception, which must be an ArgumentException or derive from one.
            var result = CastUtils.ToEncoding(-5, (x, e) => { seenCodePage = x; seen = e; return Encoding.UTF8; });
            Assert.Same(Encoding.UTF8, result);
            Assert.Equal(-5, seenCodePage);
            Assert.IsAssignableFrom<ArgumentException>(seen);
        }

        [Fact]
        public void ToBooleanReadsStoredBooleansAndFallsBackOnOtherText()
        {
            // XElement writes a bool as "true"; bool.ToString gives "False". Case does not matter.
            Assert.True("true".ToBoolean(x => false));
            Assert.False(CastUtils.ToBoolean("False", x => true));
            // "1" is not a stored boolean form, so the fallback decides the result.
            Assert.True("1".ToBoolean(x => x == "1"));
            // Null is also handed to the fallback.
            Assert.False(CastUtils.ToBoolean(null, x => false));
        }
    }
}
