/*
 * Checks that ConvertString reads text with a leading 0 or 0x as hex and other digits as decimal,
 * for 16- and 32-bit values, and that unreadable text yields the given default or, without a
 * default, a FormatException.
 */
using RainbowData;
using System;
using Xunit;

namespace Tests
{
    public class ConvertStringTests
    {
        [Fact]
        public void LeadingZeroOrZeroXReadsHex()
        {
            Assert.Equal(0x123, ConvertString.ToUInt16("0123"));
            Assert.Equal(0x1A, ConvertString.ToUInt16("0x1A"));
            Assert.Equal(123, ConvertString.ToUInt16("123"));
            Assert.Equal(0xDEADBEEFu, ConvertString.ToUInt32("0xDEADBEEF"));
            Assert.Equal(4000000000u, ConvertString.ToUInt32("4000000000"));
        }

        [Fact]
        public void BadTextGivesDefaultOrThrows()
        {
            Assert.Equal(7, ConvertString.ToUInt16("abc", (ushort)7));
            Assert.Throws<FormatException>(() => ConvertString.ToUInt16("abc"));
        }
    }
}
