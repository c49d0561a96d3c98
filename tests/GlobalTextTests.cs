/*
 * Checks GlobalText catalogs held as a dictionary from key to row, where the row under
 * ++HEADERKEY++ names the columns: Key, Comment, then one per language. The tests cover finding
 * and replacing <% %> keys in a text, merging catalogs column by column, and a round trip through
 * a UTF-16 file.
 */
using RainbowData;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace Tests
{
    public class GlobalTextTests
    {
        /// <summary>
        /// Each row is filed under its first cell; Dictionary.Add throws if two rows share a key.
        /// </summary>
        static Dictionary<string, string[]> Catalog(string[] header, params string[][] rows)
        {
            var content = new Dictionary<string, string[]> { { "++HEADERKEY++", header } };
            foreach (var row in rows)
                content.Add(row[0], row);
            return content;
        }

        [Fact]
        public void KeysInATextAreFoundAtTheCaretAndReplaced()
        {
            const string text = "Temp <%T1%> in <%ROOM%><%%>";
            // The empty key <%%> is not listed.
            Assert.Equal(new List<string> { "T1", "ROOM" }, GlobalText.GetKeysFromText(text));
            // Index 18 falls inside ROOM and gives that key; index 13 lies in the plain word in
            // and gives an empty string.
            Assert.Equal("ROOM", GlobalText.EvalKeyFromText(18, text));
            Assert.Equal("", GlobalText.EvalKeyFromText(13, text));
            // Index 7 is the T of T1, so only that key is replaced; with no key at the index the
            // result is an empty string, not the unchanged text.
            Assert.Equal("Temp <%T2%> in <%ROOM%><%%>", GlobalText.SetKeyIntoText(7, text, "T2"));
            Assert.Equal("", GlobalText.SetKeyIntoText(0, text, "T2"));
            Assert.Equal("ROOM", GlobalText.GetGlobalKey("x <%ROOM%> y"));
            // With false, the text is taken as a bare key and only trimmed.
            Assert.Equal("ROOM", GlobalText.GetGlobalKey(" ROOM\r\n", false));
            Assert.Equal("<%ROOM%>", GlobalText.CreateGlobalKey("ROOM"));

            var catalog = new GlobalText { Content = Catalog(new[] { "Key", "Comment", "English" }, new[] { "T1", "", "t1" }) };
            // ROOM has no row, so the text fails; for a text with no keys at all the flag alone
            // decides, true passing and false failing.
            Assert.False(catalog.HasAllKeys(text, true));
            Assert.True(catalog.HasAllKeys("<%T1%>", false));
            Assert.True(catalog.HasAllKeys("plain", true));
            Assert.False(catalog.HasAllKeys("plain", false));
            // With an empty comment cell, the comment comes back as the wrapped key.
            Assert.Equal("<%T1%>", catalog.GetComment("T1"));
        }

        [Fact]
        public void MergeAddsLanguagesAndKeysButKeepsTheFirstRows()
        {
            var first = Catalog(new[] { "Key", "Comment", "English", "Deutsch" }, new[] { "K1", "c1", "one", "eins" });
            var second = Catalog(new[] { "Key", "Comment", "Deutsch", "Francais" },
                new[] { "K1", "other", "EINS", "un" }, new[] { "K2", "c2", "zwei", "deux" });

            var merge = GlobalText.MergeContent(new[] { first, second });

            // Item2 is true because the merge added something; merging a catalog with itself gives
            // false.
            Assert.True(merge.Item2);
            // Languages are added in the order first met, so Francais from the second catalog goes
            // last.
            Assert.Equal(new[] { "Key", "Comment", "English", "Deutsch", "Francais" }, merge.Item1["++HEADERKEY++"]);
            // K1 keeps its first row, so EINS and other are dropped, and its new Francais cell is
            // filled with the key.
            Assert.Equal(new[] { "K1", "c1", "one", "eins", "K1" }, merge.Item1["K1"]);
            // K2 comes only from the second catalog and is laid out by column name: English, which
            // it lacks, gets the key, and its German and French cells move to their merged places.
            Assert.Equal(new[] { "K2", "c2", "K2", "zwei", "deux" }, merge.Item1["K2"]);
            Assert.False(GlobalText.MergeContent(new[] { first, first }).Item2);
            // An empty first catalog leaves the second unchanged.
            Assert.Equal(second, GlobalText.MergeContent(new[] { new Dictionary<string, string[]>(), second }).Item1);
        }

        [Fact]
        public void CatalogSavedAsUnicodeTextReadsBackTheSame()
        {
            var content = Catalog(new[] { "Key", "Comment", "English", "Deutsch", "Français" },
                new[] { "SAY", "a \"quoted\" word", "Say \"hi\"", "\"Hallo\"", "tab\there" },
                new[] { "EMPTY", "", "", "Grüße", "" });
            var file = Path.GetTempFileName();
            try
            {
                Assert.True(GlobalText.SaveFile(file, content));
                var raw = File.ReadAllBytes(file);
                // The file opens with the UTF-16 little-endian byte order mark, then tab-separated
                // text beginning with the header row.
                Assert.Equal(new byte[] { 0xFF, 0xFE }, new[] { raw[0], raw[1] });
                Assert.StartsWith("Key\tComment\tEnglish", Encoding.Unicode.GetString(raw, 2, raw.Length - 2));

                // The missing file in the list is passed over; quotes, a tab inside a cell and
                // accented letters all come back equal.
                var read = GlobalText.ReadFile(new[] { file, file + ".missing" });

                Assert.False(read.Item2);
                Assert.Equal(content, read.Item1);
                // without any file the catalog is a new one, with its key and comment columns
                Assert.Equal(new[] { "Key", "Comment" }, GlobalText.ReadFile(new[] { file + ".missing" }).Item1["++HEADERKEY++"]);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
