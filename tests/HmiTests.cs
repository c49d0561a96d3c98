/*
 * Checks Hmi.ReplaceKeyWords: each child element of the keys file names a key, and a ?Name in a
 * file matching the pattern is replaced by that element's text. Unknown keys and a lone question
 * mark stay as they are, and files outside the pattern are left untouched.
 */
using SeldeVia;
using System.IO;
using Xunit;

namespace Tests
{
    public class HmiTests
    {
        [Fact]
        public void ReplaceKeyWordsFillsKnownKeysInMatchingFilesOnly()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string keys = Path.Combine(dir, "keys.xml");
            File.WriteAllText(keys, "<Keys><Name>Plant</Name><Ver>2</Ver></Keys>");
            File.WriteAllLines(Path.Combine(dir, "a.htm"), new[] { "<b>?Name</b> v?Ver", "?Other ?" });
            File.WriteAllText(Path.Combine(dir, "b.txt"), "?Name");

            Hmi.ReplaceKeyWords(keys, dir, "*.htm");

            Assert.Equal(new[] { "<b>Plant</b> v2", "?Other ?" }, File.ReadAllLines(Path.Combine(dir, "a.htm")));
            Assert.Equal("?Name", File.ReadAllText(Path.Combine(dir, "b.txt")));
            Directory.Delete(dir, true);
        }
    }
}
