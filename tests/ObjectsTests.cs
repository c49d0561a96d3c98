/*
 * Checks the object-handling controls against a private copy of a device file that Sim connects in
 * a temporary folder. Most tests first read the device into CacheFiles through Sim.Read. They then
 * hand its type information, member descriptions and instance data to the control under test,
 * reach its private fields and methods by reflection, and check what it shows, writes to the
 * device or writes to files. Results that arrive through events come in on the message loop, so
 * those tests wait with Sim.WaitFor until a handler has set a local. The mapping, value-text, name
 * and documentation-parser tests use data built in memory or in temporary files instead of a
 * device.
 */
using RainbowData;
using RainbowData.Objects;
using SeldeVia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Tests
{
    public class ObjectsTests
    {
        /// <summary>
        /// Device file that each Sim built with it copies from the test output folder into its own
        /// working folder.
        /// </summary>
        private const string Device = "ObjectsDevice.xml";

        private static object Call(object o, string name)
        {
            // Type.EmptyTypes restricts the lookup to the overload without parameters; if no such
            // method exists, GetMethod returns null and the Invoke call fails the test.
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(o, null);
        }

        [Fact]
        public void CacheFilesReadTheDeviceOnlineAndTheSameFilesOfflineWithTheSavedChanges()
        {
            var sim = new Sim(Device);
            var id = new ObjectId("0x2302 0x1 0x1100");
            using (CacheFiles online = sim.Read())
            {
                Assert.Equal("Room temperature", online.ObjectInstanceData.Get(id).Value);
                // The editable instance data must be a different object from the defaults, so that
                // the edit below is made on the editable set.
                Assert.NotSame(online.ObjectInstanceData, online.ObjectInstanceDataDefault);
                online.ObjectInstanceData.ReplaceValue(id, "Room air");
                // Save writes the edit into the oid file in sim.Dir before the cache is disposed;
                // the offline read below depends on it.
                online.Save();
            }
            // This cache gets no interface and no Online flag, so it can only read the three files
            // that the online read left in sim.Dir; the comma prefixes are passed exactly as
            // written.
            var offline = new CacheFiles { ObjectTypeInformationFile = "," + Path.Combine(sim.Dir, "oti"), ObjectTypeDescriptionFile = "," + Path.Combine(sim.Dir, "otd"), ObjectInstanceDataFile = ",," + Path.Combine(sim.Dir, "oid") };
            // The test expects 0 from ReadOffline, followed by the saved "Room air" text rather
            // than the device's original name.
            Assert.Equal(0, offline.ReadOffline());
            Assert.Equal("Room air", offline.ObjectInstanceData.Get(id).Value);
            Assert.Equal("Present value", offline.ObjectTypeDescription.Get(0x2302, 0x100).Name);
            Assert.Equal("Analog input", offline.ObjectTypeInformation.Get(0x2302).Name);
        }

        [Fact]
        public void CacheFileControlFinishesItsOnlineRead()
        {
            var sim = new Sim(Device);
            using (var cfc = new CacheFileControl { Online = true, ObjectTypeInformationFile = Path.Combine(sim.Dir, "oti"), ObjectTypeDescriptionFile = Path.Combine(sim.Dir, "otd"), ObjectInstanceDataFile = Path.Combine(sim.Dir, "oid") })
            {
                cfc.SetInterface(sim.Com);
                // -99 stands for no answer yet: the ControlFinished handler overwrites it with the
                // info code, and the code expected on success is 0.
                int result = -99;
                cfc.ControlFinished += (s, info, text) => result = info;
                cfc.Read();
                Sim.WaitFor(() => result != -99);
                Assert.Equal(0, result);
                Assert.NotNull(cfc.ObjectInstanceData);
            }
        }

        /// <summary>
        /// A browser on the test device, online, with its member list of the temperature shown.
        /// </summary>
        private static ObjectBrowserControl Browse(CacheFiles cf, object com, string covFile)
        {
            var ob = new ObjectBrowserControl
            {
                ObjectTypeInformation = cf.ObjectTypeInformation, ObjectTypeDescription = cf.ObjectTypeDescription,
                ObjectInstanceData = cf.ObjectInstanceData, ObjectInstanceDataDefault = cf.ObjectInstanceDataDefault,
                ObjectCovFile = covFile, Online = true
            };
            // Forces the control and its handle to be created even though it sits on no form.
            ob.CreateControl();
            ob.SetInterface(com);
            ob.Settings(-1, 0, -1);
            ob.Init();
            ob.Start();
            bool read = false;
            // The handler is attached before SelectObjectId, because selecting the object is what
            // starts the member read that raises ReadFinished.
            ob.ReadFinished += (s, e) => read = true;
            Assert.True(ob.SelectObjectId(new ObjectId("0x2302 0x1 0x100")));
            Sim.WaitFor(() => read);
            return ob;
        }

        private static ListViewItem Row(ObjectBrowserControl ob, string member)
        {
            // Single throws when the member has no row or more than one, so a missing or
            // duplicated row also fails the test.
            return Sim.Field<ListView>(ob, "lvMembers").Items.Cast<ListViewItem>().Single(i => i.Text == member);
        }

        [Fact]
        public void BrowserShowsTheObjectTreeAndTheMembersWithNamesAndValues()
        {
            var sim = new Sim(Device);
            using (CacheFiles cf = sim.Read())
            using (ObjectBrowserControl ob = Browse(cf, sim.Com, null))
            {
                TreeNode root = Sim.Field<TreeView>(ob, "tvObjects").Nodes[0];
                // Tree nodes read as instance name, then the type name in parentheses.
                Assert.Equal("Plant - (Unit)", root.Text);
                Assert.Equal("Room temperature - (Analog input)", root.Nodes[0].Text);
                ListViewItem alarms = Row(ob, "0x0102");
                // Column 1 of a member row holds the member name and column 2 its value text.
                Assert.Equal("Alarms", alarms.SubItems[1].Text);
                Assert.Equal("High", alarms.SubItems[2].Text);
                using (var search = new ObjectSearchForm())
                {
                    search.Settings(cf.ObjectTypeInformation, cf.ObjectTypeDescription, cf.ObjectInstanceDataDefault, Sim.Field<Mapping>(ob, "_mapping"), root, null);
                    Sim.Field<TextBox>(search, "tbPattern").Text = "room*";
                    // The click handler is invoked directly with a null sender; the expected
                    // single hit shows that the lowercase "room*" is meant to find "Room
                    // temperature".
                    search.GetType().GetMethod("btnSearch_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(search, new object[] { null, EventArgs.Empty });
                    Assert.Same(root.Nodes[0], search.SearchList.Single().TreeNode);
                }
            }
        }

        /// <summary>
        /// Presses OK on the value dialog once it shows, with the text typed into its value box.
        /// </summary>
        private static void AnswerDialog(string text)
        {
            // Queued before the dialog opens, because the caller blocks inside the modal dialog
            // until OK is set.
            Sim.OnDialog<ChangeValueItemForm>(dialog =>
            {
                // Find searches nested controls as well, and [0] throws if the value box is
                // missing.
                dialog.Controls.Find("tbValue", true)[0].Text = text;
                dialog.DialogResult = DialogResult.OK;
            });
        }

        [Fact]
        public void BrowserWritesAValueToTheDeviceAndACovThresholdToTheCovFile()
        {
            var sim = new Sim(Device);
            string covFile = Path.Combine(sim.Dir, "cov.txt");
            using (CacheFiles cf = sim.Read())
            using (ObjectBrowserControl ob = Browse(cf, sim.Com, covFile))
            {
                // Stands in for the user's row selection, because ChangeItemValue works on
                // _selItem.
                typeof(ObjectBrowserControl).GetField("_selItem", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ob, Row(ob, "0x0100"));
                AnswerDialog("25.5");
                Call(ob, "ChangeItemValue");
                // The device itself now holds 25.5 as a float, read back through the object
                // handler.
                Assert.Equal(25.5f, sim.Member("0x2302 0x1", 0x100));
                // The list shows the value that the device sent back through COV.
                Assert.Equal(25.5f, cf.ObjectInstanceDataDefault.Get(new ObjectId("0x2302 0x1 0x100")).Value);
                // The list shows the new value followed by the member's unit.
                Assert.Equal("25.5 °C", Row(ob, "0x0100").SubItems[2].Text);

                typeof(ObjectBrowserControl).GetField("_selItem", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ob, Row(ob, "0xF001"));
                AnswerDialog("0.5");
                Call(ob, "ChangeItemValue");
                // The 0xF001 entry shows 0.5 in the list; its value ends up in the COV file
                // checked at the end.
                Assert.Equal("0.5", Row(ob, "0xF001").SubItems[2].Text);

                // a member without enumeration gets the dialog of its data type
                typeof(ObjectBrowserControl).GetField("_selItem", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ob, Row(ob, "0x0300"));
                Sim.OnDialog<ChangeBacNetTimeForm>(dialog =>
                {
                    // Only the minute box is changed, so the expected 12:45 means the hour already
                    // stood at 12.
                    Sim.Select(dialog, "cbMin", (byte)45);
                    dialog.DialogResult = DialogResult.OK;
                });
                Call(ob, "ChangeItemValue");
                Assert.Equal(TimeConvert.Time.Get(12, 45, 0, 255), sim.Member("0x2302 0x1", 0x300));
            }
            // Checked after the browser is disposed: the file holds one line with the object id,
            // the 0.5 entered above and 0.1, which the test never enters.
            Assert.Equal(new[] { "0x2302 0x1 0.5 0.1" }, File.ReadAllLines(covFile));
        }

        [Fact]
        public void DocumentationMappingBuildsTheDocumentFromTheTemplate()
        {
            using (var dm = new DocumentationMapping())
            {
                dm.SetInterface(new Sim(Device).Com);
                // Builds the document for template number 0x600 straight from the device, without
                // a cache read.
                XmlDocument doc = dm.Create(0x600, -1, -1, 0);
                XmlNodeList rows = doc.SelectNodes("/documentation/body/row");
                Assert.Equal("Register", doc.SelectNodes("/documentation/head/column")[1].InnerText);
                Assert.Equal(2, rows.Count);
                // The object attribute writes the instance number with eight hex digits and the
                // member with four.
                Assert.Equal("0x2302 0x00000001 0x0100", rows[0].Attributes["object"].Value);
                Assert.Equal("Temp Present value", rows[0].SelectSingleNode("text").InnerText);
                Assert.Equal("R40002", rows[1].SelectNodes("column")[1].InnerText);
                Assert.Equal("°C", rows[0].SelectSingleNode("property").InnerText);
                // Template number 0x601 makes Create throw instead of returning a document.
                Assert.Throws<ApplicationException>(() => dm.Create(0x601, -1, -1, 0));
            }
        }

        [Fact]
        public void ObjectHierarchyReportsEachObjectOnce()
        {
            var sim = new Sim(Device);
            // The cache read writes the oti and otd files that the hierarchy is pointed at below,
            // and the using keeps the cache alive while the hierarchy reads.
            using (sim.Read())
            using (var oh = new ObjectHierarchy())
            {
                oh.SetInterface(sim.Com);
                oh.ObjectTypeInformationFile = Path.Combine(sim.Dir, "oti");
                oh.ObjectTypeDescriptionFile = Path.Combine(sim.Dir, "otd");
                var info = new List<string>();
                string[] objects = null;
                oh.Info += (s, e) => info.Add(e.Text);
                oh.ReadObjectsFinished += (s, e) => objects = e.Objects;
                oh.StartReadObjects();
                Sim.WaitFor(() => objects != null);
                Assert.Equal(new[] { "0x1000 0x00000001", "0x2302 0x00000001" }, objects);
                // Every Info text equals an entry of the final list, in the same order, so no
                // object is reported twice.
                Assert.Equal(objects, info);
            }
        }
        private static MemberInstanceData Mid(ushort type, uint uid, ushort member, object value, short enumType = 0, string enumText = null)
        {
            // Both unnamed numeric arguments and the final ushort are always 0; only the ids, the
            // value and the optional enumeration vary.
            return new MemberInstanceData(type, uid, member, value, 0, 0, enumType, enumText, (ushort)0);
        }

        [Fact]
        public void MappingNamesComeFromTheLanguageColumnThenTheApplicationColumnThenTheDevice()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string objects = Path.Combine(dir, "objects.txt"), members = Path.Combine(dir, "members.txt");
            // The '#' line names the same id as "Hidden", and no query below ever returns that
            // name. Tab columns are id, member, name, two empty columns, then the language texts.
            File.WriteAllLines(objects, new[] { "#0x2302 0x1\t0x100\tHidden", "0x2302 0x1\t0x100\tTemp\t\t\tTemperatur\tTempérature", "0x2302 0x2\t0x100\tPressure" });
            File.WriteAllLines(members, new[] { "0x2302\t0x100\tPV\t\t\tIstwert" });
            var mapping = new Mapping
            {
                ObjectInstanceData = new ObjectInstanceData(new[] { Mid(0x2302, 3, 0x1100, "Flow") }, null),
                ObjectTypeDescription = new ObjectTypeDescription(new[] { new MemberDescription(0x2302, 0x101, "Limit", 8, false, RAINBOWOBJECTHANDLERSRVLib.RainbowCOV_t.RCOV_NO, 0, 0) }, null)
            };
            string[] languages = { "-1|Default", "1|Français", "0|Deutsch" };
            // The last argument is matched against the number before the bar, not the array
            // position: 0 selects Deutsch although it is listed third. Language 1 takes the
            // seventh column, Température.
            mapping.SetQuery(new[] { objects }, new[] { members }, null, languages, 1);
            Assert.Equal("Température", mapping.QueryObjectName(new ObjectId("0x2302 0x1 0x1100"), false));
            // The member line has no seventh column, so language 1 falls back to its own name PV.
            Assert.Equal("PV", mapping.QueryMemberName(0x2302, 0x100));
            mapping.SetQuery(new[] { objects }, new[] { members }, null, languages, 0);
            Assert.Equal("Temperatur", mapping.QueryObjectName(new ObjectId("0x2302 0x1 0x1100"), false));
            Assert.Equal("Istwert", mapping.QueryMemberName(0x2302, 0x100));
            // A line without language columns gives its base name for any language.
            Assert.Equal("Pressure", mapping.QueryObjectName(new ObjectId("0x2302 0x2"), false));
            // Without a mapping line, the name comes from the 0x1100 member in the instance data,
            // and below from the type description.
            Assert.Equal("Flow", mapping.QueryObjectName(new ObjectId("0x2302 0x3"), false));
            Assert.Equal("Limit", mapping.QueryMemberName(0x2302, 0x101));
            Assert.Equal(string.Empty, mapping.QueryObjectName(new ObjectId("0x2302 0x4"), false));
            Assert.Equal(string.Empty, mapping.QueryMemberName(0x2302, 0x102));
        }

        [Fact]
        public void ValueTextsShowEnumerationsBitfieldsAndDimensions()
        {
            Assert.Equal("NULL", MemberInstanceDataAddress.GetValueText(float.NaN));
            Assert.Equal("1", MemberInstanceDataAddress.GetValueText(true));
            // "Off*On" with enumeration type 2 lists each text after its index, one per line.
            Assert.Equal("0 = Off" + Environment.NewLine + "1 = On", Mid(0x2304, 1, 0x100, 1, 2, "Off*On").PropertyText());
            Assert.Equal("High = Passive" + Environment.NewLine + "Low = Active", Mid(0x2302, 1, 0x102, (ushort)2, 3, "High#Low").PropertyText());
            // With enumeration type 1, the text is treated as a unit and follows the value.
            Assert.Equal("21.5 °C", Mid(0x2302, 1, 0x100, 21.5f, 1, "°C").PropertyText());
            Assert.Equal(EnumType.Unknown, MemberInstanceData.GetEnumType(9));
        }

        [Fact]
        public void BuildNameGivesTheUnitAndObjectNamesThatMakeTheId()
        {
            ushort unit = CheckSum.Build("U1");
            // The instance id packs the unit's checksum into the high 16 bits and the object
            // name's checksum into the low 16.
            uint uid = ((uint)unit << 16) | CheckSum.Build("Temp");
            var data = new ObjectInstanceData(new[] { Mid(0x1000, unit, 0x1100, "U1"), Mid(0x2302, uid, 0x1100, "Temp"), Mid(0x2302, uid + 1, 0x1100, "Temp") }, null);
            Assert.Equal("U1/Temp", data.BuildName(new ObjectId(0x2302, uid)));
            // The low half of uid + 1 no longer equals the checksum of "Temp", so no name is
            // built.
            Assert.Equal(string.Empty, data.BuildName(new ObjectId(0x2302, uid + 1)));
        }

        [Fact]
        public void DocumentationParsesTheTemplateAndTheMappingTexts()
        {
            string text;
            // Both \n and \r\n end a line, and the "noise" line yields neither text nor a column.
            // Register reads name|width|default|output|pattern.
            Documentation.ParserFields[] fields = Documentation.ParseDocumentation("Text=%T (%N)\nColumn=Member|80\r\nColumn=Register|60|-|R$1|(\\d+)\nnoise", out text);
            Assert.Equal("%T (%N)", text);
            Assert.Equal(new[] { "Member", "Register" }, fields.Select(f => f.ColumnName));
            Assert.Equal("60", fields[1].ColumnWidth);
            Assert.Equal("-", fields[1].Default);
            // The pattern's first group replaces $1 in the output: "x40001" matches (\d+) as
            // 40001, giving R40001.
            Assert.Equal("R40001", Documentation.Parser(fields[1].Pattern, fields[1].Ouptut, "x40001"));
            Assert.Equal(string.Empty, Documentation.Parser(fields[1].Pattern, fields[1].Ouptut, "none"));
            // The Member column has no pattern, so the input comes back unchanged.
            Assert.Equal("0x0100", Documentation.Parser(fields[0].Pattern, fields[0].Ouptut, "0x0100"));
            // Items are split at ';', the leading space of the second item is dropped while the
            // space after its comma stays, and the Text= item is left out.
            Assert.Equal(new[] { "0x0100,40001", "0x0102, 40002" }, Documentation.ParseMapping("0x0100,40001; 0x0102, 40002;Text=x"));
            Assert.Equal(new[] { "0x0102", "40002" }, Documentation.ParseMappingItems("0x0102, 40002"));
        }
    }
}
