/*
 * Writes a fixed WatchPages.xml layout into a fresh temporary folder, loads it into WatchData, and
 * checks two outputs. Save writes the pages back to the same XML file. SaveMapping writes the
 * tab-separated GenericJSON.csv and GenericCloud.csv files, which are read back as Unicode text.
 * Each test makes its own folder and deletes it at the end.
 */
using RainbowData;
using System.IO;
using System.Text;
using System.Xml;
using Xunit;

namespace Tests
{
    public class WatchDataTests
    {
        /// <summary>
        /// The first page has a read level, a cov1 value, two language names and two items. Its
        /// Pump item has mapjson and mapautojson set to 0. The second page has only a
        /// default-language name and one item.
        /// </summary>
        const string Pages =
            "<watchpages><page seclevelread='2' cov1='0.5'><name language='-1'>Boiler</name><name language='1'>Kessel</name>" +
            "<item objectid='0x2302 0x00010002' memread='256' memwrite='257' writeable='1' seclevelread='3' covtype='Light' cov='0.2' mapping='temp'>Temp</item>" +
            "<item objectid='0x2302 0x00010003' memread='256' covtype='Trigger' mapping='PUMP' mapjson='0' mapautojson='0'>Pump</item>" +
            "</page><page><name language='-1'>Burner</name>" +
            "<item objectid='0x2302 0x00010004' memread='256' covtype='Trigger' mapping='FLAME'>Flame</item></page></watchpages>";

        /// <summary>
        /// A random folder name keeps the tests from sharing files.
        /// </summary>
        static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "WatchPages.xml"), Pages);
            return dir;
        }

        [Fact]
        public void SaveWritesThePagesBackToWatchPagesXml()
        {
            string dir = NewFolder();
            var data = new WatchData();
            data.Load(dir);
            data.Save(dir);

            var doc = new XmlDocument();
            doc.Load(Path.Combine(dir, "WatchPages.xml"));
            var page = doc.SelectSingleNode("/watchpages/page");
            Assert.Equal("2", page.Attributes["seclevelread"].Value);
            Assert.Equal("0.5", page.Attributes["cov1"].Value);
            Assert.Equal(2, page.SelectNodes("name").Count);
            var items = page.SelectNodes("item");
            // The mapping "temp" is written back upper case.
            Assert.Equal("TEMP", items[0].Attributes["mapping"].Value);
            Assert.Equal("Temp", items[0].InnerText);
            Assert.Equal("0", items[1].Attributes["mapjson"].Value);
            // The Pump item keeps its mapjson attribute as "0", but Save writes no mapcloud
            // attribute for it.
            Assert.Null(items[1].Attributes["mapcloud"]);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SaveMappingWritesTheJsonAndCloudMappingFiles()
        {
            string dir = NewFolder();
            var data = new WatchData();
            data.Load(dir);
            // Languages are given as "id|name" strings. Pump, with mapjson='0', gets no line in
            // the JSON file.
            data.SaveMapping(dir, new[] { "0|English", "1|Deutsch" }, null);

            // A line per page (both pages of this layout have no name), then one line per mapped
            // item: the member ids, name, page-row, levels
            Assert.Equal(new[]
            {
                "0xF040 0x01\t0x0000\tBoiler\t2\t\tBoiler\tKessel",
                "0xF040 0x01\t0x0001\tBurner\t-1\t\tBurner\tBurner",
                "0x2302 0x00010002\t0x8130\tTEMP\t<256,257,'TEMP',0-0,,3>",
                "0x2302 0x00010004\t0x8130\tFLAME\t<256,,'FLAME',1-0,,>"
            }, File.ReadAllLines(Path.Combine(dir, "GenericJSON.csv"), Encoding.Unicode));
            // The cloud file maps the three items (auto names by default) and puts the page's larger
            // low COV threshold in front of the first item of the object
            string[] cloud = File.ReadAllLines(Path.Combine(dir, "GenericCloud.csv"), Encoding.Unicode);
            // Two page lines come first, so cloud[2] is the Temp item line.
            Assert.Equal(5, cloud.Length);
            Assert.StartsWith("0x2302 0x00010002\t0x8140\t", cloud[2]);
            // Cuts the line just after the first ",'" and checks the part before it: the name in
            // parentheses, the bracketed thresholds, and the read and write members.
            Assert.EndsWith(" (TEMP)\t[0.50,0.10]<256,257,", cloud[2].Substring(0, cloud[2].IndexOf(",'") + 1));
            // The next item line carries no bracketed threshold.
            Assert.DoesNotContain("[", cloud[3]);
            Directory.Delete(dir, true);
        }
    }
}
