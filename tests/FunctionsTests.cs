/*
 * Writes a file of a few binary bytes followed by text, and checks that GetUcfHeader takes its
 * keys only from the lines between the UCFFile marker and END. DeviceID is 12, not the 5 before or
 * the 99 after, TYPE 0x10 reads as 16, and the UUID comes back upper-cased. For a missing file a
 * header still comes back, with a null UUID.
 */
using RainbowData;
using System.IO;
using System.Text;
using Xunit;

namespace Tests
{
    public class FunctionsTests
    {
        [Fact]
        public void GetUcfHeaderReadsKeysBetweenMarkerAndEnd()
        {
            string file = Path.GetTempFileName();
            var bytes = new byte[] { 0, 0xFF, 0x10 };
            File.WriteAllBytes(file, bytes);
            File.AppendAllText(file, "DeviceID=5\r\n::UCFFile::\r\nDeviceID=12\r\nTYPE=0x10\r\nUUID=ab-cd\r\nFileName=x.ucf\r\nEND\r\nDeviceID=99\r\n", Encoding.ASCII);

            var header = Functions.GetUcfHeader(file);

            Assert.Equal(12, header.DeviceId);
            Assert.Equal(16, header.Type);
            Assert.Equal("AB-CD", header.Uuid);
            Assert.Equal("x.ucf", header.File);
            File.Delete(file);
            Assert.Null(Functions.GetUcfHeader(file).Uuid);
        }
    }
}
