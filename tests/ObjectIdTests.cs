/*
 * Checks ObjectId parsing of text made of a hex type, a unique id given as hex or as a quoted
 * unit/name pair, and an optional hex member. It also covers Build back to text, validity checks
 * and ordering.
 */
using RainbowData;
using Xunit;

namespace Tests
{
    public class ObjectIdTests
    {
        [Fact]
        public void ParsesNumericIdWithMemberAndBuildsItBack()
        {
            var id = new ObjectId("0x2302 0x000058BC 0x0100");
            Assert.True(id.IsValid());
            Assert.Equal(0x2302, id.Type);
            Assert.Equal(0x58BCu, id.UniqueId);
            Assert.Equal(0x0100, id.MemberId);
            Assert.Equal("0x2302 0x000058BC 0x0100", id.Build());
        }

        [Fact]
        public void HashesUnitAndNameIntoUniqueId()
        {
            var id = new ObjectId("0x2302 'U1/Temp' 0x0100");
            Assert.True(id.IsValid());
            Assert.Equal("U1/Temp", id.Name);
            // A named id takes the unit's checksum shifted left 16 bits, OR-ed with the name's
            // checksum, and Build gives the quoted name back rather than the number.
            Assert.Equal(((uint)CheckSum.Build("U1") << 16) | CheckSum.Build("Temp"), id.UniqueId);
            Assert.Equal("0x2302 'U1/Temp' 0x0100", id.Build());
        }

        [Fact]
        public void NumericUnitIsKeptAndSystemObjectRejectsNames()
        {
            var id = new ObjectId("0x2302 '0x0002/Temp'");
            // A hex unit is used as is for the high half; with no member given, MemberId is
            // ushort.MaxValue.
            Assert.Equal(0x00020000u | CheckSum.Build("Temp"), id.UniqueId);
            Assert.Equal(ushort.MaxValue, id.MemberId);
            // Type 0x0024 takes only a numeric unique id, not a name.
            Assert.False(new ObjectId("0x0024 'U1/Temp'").IsValid());
            Assert.True(new ObjectId("0x0024 0x1").IsValid());
        }

        [Fact]
        public void RejectsBrokenText()
        {
            Assert.False(ObjectId.IsValid("0x2302"));
            Assert.False(ObjectId.IsValid("0x2302 'U1/Temp"));
            Assert.False(ObjectId.IsValid("0x2302 0x58BC zz"));
            Assert.False(ObjectId.IsValidFull("0x2302 0x58BC"));
            // IsValidFull needs the member, which the instance IsValid above does without.
            Assert.True(ObjectId.IsValidFull("0x2302 0x58BC 0x1"));
        }

        [Fact]
        public void ComparesByTypeThenUniqueIdThenMember()
        {
            var a = new ObjectId(0x2302, 5, 1);
            // Type decides first, so 0x2302 sorts before 0x2303 despite its larger unique id; then
            // the unique id, so 5 sorts after 4 although member 1 is below 9.
            Assert.True(a.CompareTo(new ObjectId(0x2303, 1, 0)) < 0);
            Assert.True(a.CompareTo(new ObjectId(0x2302, 4, 9)) > 0);
            Assert.Equal(0, a.CompareTo(new ObjectId(0x2302, 5, 1)));
            // Equals holds between an id built without a member and the same id with member 7.
            Assert.True(new ObjectId(0x2302, 5).Equals(new ObjectId(0x2302, 5, 7)));
        }
    }
}
