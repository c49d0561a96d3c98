using RainbowData;
using RainbowData.Objects;
using RAINBOWCOMHANDLERLib;
using SeldeVia;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Tests
{
    public class ObjectsTests
    {
        private static RainbowCommunicationClass Connect()
        {
            var com = new RainbowCommunicationClass { InterfaceParameter = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObjectsDevice.xml") };
            com.Connect(false);
            return com;
        }

        private static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ObjectsTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Runs the message loop until done, since the device answers on it.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Assert.True(done());
        }

        private static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static object Call(object o, string name)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(o, null);
        }

        private static CacheFiles ReadOnline(object com, string dir)
        {
            var cf = new CacheFiles { Online = true, ObjectTypeInformationFile = Path.Combine(dir, "oti.xml"), ObjectTypeDescriptionFile = Path.Combine(dir, "otd.xml"), ObjectInstanceDataFile = Path.Combine(dir, "oid.xml") };
            cf.SetInterface(com);
            int result = -99;
            cf.ControlFinished += (s, e) => result = e.Info;
            cf.Read(true, true);
            Pump(() => result != -99);
            Assert.Equal(0, result);
            return cf;
        }

        [Fact]
        public void CacheFilesReadTheDeviceOnlineAndTheSameFilesOffline()
        {
            string dir = NewDir();
            var id = new ObjectId("0x2302 0x1 0x1100");
            using (CacheFiles online = ReadOnline(Connect(), dir))
            {
                Assert.Equal("Room temperature", online.ObjectInstanceData.Get(id).Value);
                Assert.NotSame(online.ObjectInstanceData, online.ObjectInstanceDataDefault);
            }
            var offline = new CacheFiles { ObjectTypeInformationFile = "," + Path.Combine(dir, "oti.xml"), ObjectTypeDescriptionFile = "," + Path.Combine(dir, "otd.xml"), ObjectInstanceDataFile = ",," + Path.Combine(dir, "oid.xml") };
            Assert.Equal(0, offline.ReadOffline());
            Assert.Equal("Room temperature", offline.ObjectInstanceData.Get(id).Value);
            Assert.Equal("Present value", offline.ObjectTypeDescription.Get(0x2302, 0x100).Name);
            Assert.Equal("Analog input", offline.ObjectTypeInformation.Get(0x2302).Name);
        }

        [Fact]
        public void CacheFileControlFinishesItsOnlineRead()
        {
            string dir = NewDir();
            using (var cfc = new CacheFileControl { Online = true, ObjectTypeInformationFile = Path.Combine(dir, "oti.xml"), ObjectTypeDescriptionFile = Path.Combine(dir, "otd.xml"), ObjectInstanceDataFile = Path.Combine(dir, "oid.xml") })
            {
                cfc.SetInterface(Connect());
                int result = -99;
                cfc.ControlFinished += (s, info, text) => result = info;
                cfc.Read();
                Pump(() => result != -99);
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
            ob.CreateControl();
            ob.SetInterface(com);
            ob.Settings(-1, 0, -1);
            ob.Init();
            ob.Start();
            bool read = false;
            ob.ReadFinished += (s, e) => read = true;
            Assert.True(ob.SelectObjectId(new ObjectId("0x2302 0x1 0x100")));
            Pump(() => read);
            return ob;
        }

        private static ListViewItem Row(ObjectBrowserControl ob, string member)
        {
            return Get<ListView>(ob, "lvMembers").Items.Cast<ListViewItem>().Single(i => i.Text == member);
        }

        [Fact]
        public void BrowserShowsTheObjectTreeAndTheMembersWithNamesAndValues()
        {
            var com = Connect();
            using (CacheFiles cf = ReadOnline(com, NewDir()))
            using (ObjectBrowserControl ob = Browse(cf, com, null))
            {
                TreeNode root = Get<TreeView>(ob, "tvObjects").Nodes[0];
                Assert.Equal("Plant - (Unit)", root.Text);
                Assert.Equal("Room temperature - (Analog input)", root.Nodes[0].Text);
                ListViewItem alarms = Row(ob, "0x0102");
                Assert.Equal("Alarms", alarms.SubItems[1].Text);
                Assert.Equal("High", alarms.SubItems[2].Text);
            }
        }

        /// <summary>
        /// Presses OK on the value dialog once it shows, with the text typed into its value box.
        /// </summary>
        private static void AnswerDialog(string text)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.OfType<ChangeValueItemForm>().FirstOrDefault();
                if (dialog != null && dialog.Visible)
                {
                    timer.Dispose();
                    dialog.Controls.Find("tbValue", true)[0].Text = text;
                    dialog.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
        }

        [Fact]
        public void BrowserWritesAValueToTheDeviceAndShowsItsReadBack()
        {
            var com = Connect();
            using (CacheFiles cf = ReadOnline(com, NewDir()))
            using (ObjectBrowserControl ob = Browse(cf, com, Path.Combine(NewDir(), "cov.txt")))
            {
                typeof(ObjectBrowserControl).GetField("_selItem", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ob, Row(ob, "0x0100"));
                AnswerDialog("25.5");
                Call(ob, "ChangeItemValue");
                Assert.Equal(25.5f, ReadMember(com));
                // The list shows the value that the device sent back through COV.
                Assert.Equal(25.5f, cf.ObjectInstanceDataDefault.Get(new ObjectId("0x2302 0x1 0x100")).Value);
                Assert.Equal("26 °C", Row(ob, "0x0100").SubItems[2].Text);
            }
        }

        private static object ReadMember(object com)
        {
            var obh = new RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandler();
            obh.SetInterface(com, 0);
            object state = 0;
            return obh.ReadMember("0x2302 0x1", 0x100, ref state);
        }

        [Fact]
        public void BrowserSavesAnEditedCovThresholdToTheCovFile()
        {
            var com = Connect();
            string covFile = Path.Combine(NewDir(), "cov.txt");
            using (CacheFiles cf = ReadOnline(com, NewDir()))
            using (ObjectBrowserControl ob = Browse(cf, com, covFile))
            {
                typeof(ObjectBrowserControl).GetField("_selItem", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ob, Row(ob, "0xF001"));
                AnswerDialog("0.5");
                Call(ob, "ChangeItemValue");
                Assert.Equal("0.5", Row(ob, "0xF001").SubItems[2].Text);
            }
            Assert.Equal(new[] { "0x2302 0x1 0.5 0.1" }, File.ReadAllLines(covFile));
        }

        [Fact]
        public void DocumentationMappingBuildsTheDocumentFromTheTemplate()
        {
            using (var dm = new DocumentationMapping())
            {
                dm.SetInterface(Connect());
                XmlDocument doc = dm.Create(0x600, -1, -1, 0);
                XmlNodeList rows = doc.SelectNodes("/documentation/body/row");
                Assert.Equal("Register", doc.SelectNodes("/documentation/head/column")[1].InnerText);
                Assert.Equal(2, rows.Count);
                Assert.Equal("0x2302 0x00000001 0x0100", rows[0].Attributes["object"].Value);
                Assert.Equal("Temp Present value", rows[0].SelectSingleNode("text").InnerText);
                Assert.Equal("R40002", rows[1].SelectNodes("column")[1].InnerText);
                Assert.Equal("°C", rows[0].SelectSingleNode("property").InnerText);
            }
        }

        [Fact]
        public void ObjectHierarchyReportsEachObjectOnce()
        {
            string dir = NewDir();
            using (ReadOnline(Connect(), dir))
            using (var oh = new ObjectHierarchy())
            {
                oh.SetInterface(Connect());
                oh.ObjectTypeInformationFile = Path.Combine(dir, "oti.xml");
                oh.ObjectTypeDescriptionFile = Path.Combine(dir, "otd.xml");
                var info = new List<string>();
                string[] objects = null;
                oh.Info += (s, e) => info.Add(e.Text);
                oh.ReadObjectsFinished += (s, e) => objects = e.Objects;
                oh.StartReadObjects();
                Pump(() => objects != null);
                Assert.Equal(new[] { "0x1000 0x00000001", "0x2302 0x00000001" }, objects);
                Assert.Equal(objects, info);
            }
        }
    }
}
