/*
 * Tests the watch data types without any UI. Items and pages are turned into clipboard text and
 * back, and default number formats are chosen from an item's type and limits. Writability is
 * evaluated against an object type description, and WatchData is checked with a project file and a
 * common folder in a temporary directory.
 */
using System.Linq;
using RainbowData;
using Xunit;

namespace Tests
{
    public class WatchTests
    {
        /// <summary>
        /// Every field is set, so a round trip can check each one.
        /// </summary>
        private static WatchPageItem ItemLine(string id, ushort member)
        {
            var oid = new ObjectId(id);
            return new WatchPageItem
            {
                Id = 3,
                ObjectText = "%T - %N",
                Description = "object",
                Comment = "supply",
                SecLevel = 2,
                Page = "Boiler",
                Item = new WatchItem(oid, member, member) { Writable = true, Cov = 0.5f, FormatText = "0.0 +", Mapping = "T1" }
            };
        }

        [Fact]
        public void PageItemRoundTripsThroughClipboardText()
        {
            var data = ItemLine("0x2302 0x000058BC", 0x100).GetData();
            // HasData tells item data apart from WatchText data.
            Assert.True(WatchPageItem.HasData(data));
            Assert.False(WatchText.HasData(data));
            var copy = WatchPageItem.Create(data);
            Assert.Equal(new object[] { 3, "%T - %N", "object", "supply", 2, "Boiler" },
                new object[] { copy.Id, copy.ObjectText, copy.Description, copy.Comment, copy.SecLevel, copy.Page });
            Assert.Equal("0x2302 0x000058BC", copy.Item.ObjectId.Build());
            Assert.Equal(new object[] { (ushort)0x100, true, 0.5f, "0.0 +", "T1" },
                new object[] { copy.Item.MemberRead, copy.Item.Writable, copy.Item.Cov, copy.Item.FormatText, copy.Item.Mapping });

            // A line that carries a WatchText produces data that WatchText.HasData accepts.
            var text = new WatchPageItem { ObjectText = "Heating", Text = new WatchText { ObjectId = new ObjectId("0x2302 0x000058BC") } };
            Assert.True(WatchText.HasData(text.GetData()));
            Assert.Equal("0x2302 0x000058BC", WatchPageItem.Create(text.GetData()).Text.ObjectId.Build());
            // A bare object id is not item data, so Create returns null.
            Assert.Null(WatchPageItem.Create("0x2302 0x000058BC"));
        }

        [Fact]
        public void PageRoundTripsThroughClipboardTextAndSharesEqualItems()
        {
            var wp = new WatchPage { Name = "Boiler", ObjectText = "Boiler %T", Home = "Root", Inherited = true, Hmi = 7, SecurityLevel = 1 };
            wp.Items.Add(ItemLine("0x2302 0x000058BC", 0x100));
            wp.Items.Add(ItemLine("0x2302 0x000058BC", 0x100));
            wp.Items.Add(new WatchPageItem(new WatchPage { Name = "Pump", ObjectText = "Pump" }) { Id = 5 });

            var data = wp.Data;
            // HasData is true for the page's home name Root and false for its own name Boiler. It
            // is false for item data in any case.
            Assert.True(WatchPage.HasData(data, "Root"));
            Assert.False(WatchPage.HasData(data, "Boiler"));
            Assert.False(WatchPage.HasData(ItemLine("0x2302 0x000058BC", 0x100).GetData(), null));
            var copy = WatchPage.Create(data);
            Assert.Equal(new object[] { "Boiler", "Boiler %T", "Root", true, 7, 1 },
                new object[] { copy.Name, copy.ObjectText, copy.Home, copy.Inherited, copy.Hmi, copy.SecurityLevel });
            Assert.Equal(3, copy.Items.Count);
            // Two equal items are created as one shared WatchItem instance.
            Assert.Same(copy.Items[0].Item, copy.Items[1].Item);
            // The link line keeps the target page name and also gets a Text.
            Assert.Equal("Pump", copy.Items[2].Page);
            Assert.NotNull(copy.Items[2].Text);
            // NewItemId is one above the highest item id, 5.
            Assert.Equal(6, copy.NewItemId);
        }
            [Fact]
        public void DefaultFormatFollowsEnumTypeDataTypeAndHighLimitThresholds()
        {
            var data = new WatchData();
            var format = new WatchFormat();
            // Enumerations format as "+". Otherwise the upper limit picks the format: 5 gives
            // ValueDimension0, 10 gives Value1 and -5000 gives Value3.
            Assert.Equal("+", data.GetDefaultFormat(new WatchItem { EnumType = EnumType.Enumeration }, null, null, null));
            Assert.Equal(format.ValueDimension0, data.GetDefaultFormat(new WatchItem { EnumType = EnumType.Value, UpperLimit = 5 }, null, null, null));
            Assert.Equal(format.Value1, data.GetDefaultFormat(new WatchItem { UpperLimit = 10 }, null, null, null));
            Assert.Equal(format.Value3, data.GetDefaultFormat(new WatchItem { UpperLimit = -5000 }, null, null, null));
            // A long integer data type gives the integer format whatever its limit.
            Assert.Equal(format.IntegerValue, data.GetDefaultFormat(new WatchItem { DataType = MDT_DATATYPES.MDT_LONG, UpperLimit = 5 }, null, null, null));
            // GetFormat returns the item's own FormatText ahead of any default.
            Assert.Equal("0.0 +", data.GetFormat(new WatchItem { FormatText = "0.0 +", UpperLimit = 5 }, null, null, null));
            // 21.25 with one decimal prints as 21.3 followed by the unit.
            Assert.Equal("21.3 °C", Functions.EvalPrintValue(21.25, EnumType.Value, "°C", MDT_DATATYPES.MDT_UNKNOWN, format.ValueDimension1));
        }

        [Fact]
        public void ItemIsWritableOnlyWhenTheUserAllowsItAndTheDeviceCan()
        {
            var cov = RAINBOWOBJECTHANDLERSRVLib.RainbowCOV_t.RCOV_VALUE;
            // The two members differ only in name and in one access value, which decides whether
            // they can be written.
            var otd = new RainbowData.Objects.ObjectTypeDescription(new[]
            {
                new RainbowData.Objects.MemberDescription(0x2302, 0x100, "Present value", 8, false, cov, 0x0300, 0xFFFF),
                new RainbowData.Objects.MemberDescription(0x2302, 0x101, "Alarm limit", 8, false, cov, 0xFF00, 0xFFFF)
            }, null);
            System.Func<ushort, bool, WatchItem> eval = (member, writable) =>
            {
                var wpi = new WatchPageItem { Item = new WatchItem(new ObjectId("0x2302 0x00000001"), member, member) { Writable = writable } };
                new WatchData().EvalItem(new WatchPage(), wpi, null, null, otd, null, 0, null);
                return wpi.Item;
            };
            // Member 0x100 is writable only when the item allows it. Member 0x101, asked to be
            // writable, is flagged with WriteError instead.
            Assert.False(eval(0x100, false).WriteableSec);
            Assert.True(eval(0x100, true).WriteableSec);
            Assert.True(eval(0x101, true).WriteError);
        }

        [Fact]
        public void FilesKeepPagesAndLinksAndLowerOverrideHidesPages()
        {
            // A unique folder name keeps runs apart, and common is a subfolder of it.
            var dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "watch" + System.Guid.NewGuid().ToString("N"));
            var common = System.IO.Path.Combine(dir, "common");
            System.IO.Directory.CreateDirectory(common);
            var data = new WatchData();
            data.InitFileData(WatchData.GetFiles(dir, common, null, false), null);
            var main = data.GetMainFileData();
            // Load returns false while no file exists yet, and a Root page is still provided.
            Assert.False(main.Load());
            Assert.Equal("Root", data.RootPage.Name);
            var pump = new WatchPage { Name = main.NewPageName(), ObjectText = "Pump" };
            main.AddPage(pump, -1);
            data.RootPage.Items.Add(new WatchPageItem(pump) { Id = 1 });
            Assert.True(main.Save());
            // Copying the saved file into common adds a second file, Shared, that holds the same
            // pages.
            System.IO.File.Copy(main.Path, System.IO.Path.Combine(common, "Shared" + WatchFile.Extension));

            data = new WatchData();
            data.InitFileData(WatchData.GetFiles(dir, common, null, false), null);
            data.FileData.ForEach(f => f.Load());
            // The project file comes before the common file.
            Assert.Equal(new[] { "Project", "Shared" }, data.FileData.Select(f => f.Name));
            // Page1 exists in both files, and WatchData returns the project's instance.
            Assert.Same(data.FileData[0].GetPage("Page1"), data.GetPage("Page1"));
            // Root is the only page that links Page1.
            Assert.Equal(new[] { "Root" }, data.GetReferences("Page1").Select(p => p.Name));
            // The name and object are taken from the last segment of the joined path.
            var path = WatchData.NameFromPathObject(WatchData.BuildPath("Root/Boiler|0x2302 0x00000001", "Page1|0x2304 0x00000001"));
            Assert.Equal("Page1", path.Item1);
            Assert.Equal("0x2304 0x00000001", path.Item2.Build());
            data.ReplacePageLink("Page1", "Pump", "Project");
            // ReplacePageLink in Project makes Root's link point to Pump.
            Assert.Equal("Pump", data.RootPage.Items[0].Page);
        }
    }
}
