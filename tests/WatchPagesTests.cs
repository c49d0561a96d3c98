/*
 * Runs WatchPagesControl in a shown WinForms form, online against the Sim device. Host writes the
 * page layout as the project file, reads the simulator cache once, and can reopen the control with
 * Open to check what was saved. The tests reach private fields and event handlers by reflection
 * through Get, Call and Click. Page lines are filled in asynchronously, so every read goes through
 * Loaded or Sim.WaitFor before it looks at a ListView.
 */
using RainbowData;
using SeldeVia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The jobs of WatchPagesControl, hosted online on a copy of the sample device.
    /// </summary>
    public class WatchPagesTests
    {
        /// <summary>
        /// Root links Heating and, for two objects, the inherited page Sensor.
        /// </summary>
        private const string Pages = "<watchpages>" +
            "<page name='Root' text='Root' root='1'>" +
            "<item id='1' objecttext='Heating' page='Heating'><watchtext /></item>" +
            "<item id='2' objecttext='%T' page='Sensor'><watchtext objectid='0x2302 0x00000001' /></item>" +
            "<item id='3' objecttext='%T' page='Sensor'><watchtext objectid='0x2305 0x00000001' /></item></page>" +
            "<page name='Heating' text='Heating' home='Root'>" +
            "<item id='1' objectid='0x2302 0x00000001' memread='256' memwrite='256' objecttext='%T - %N' />" +
            "<item id='2' objectid='0x2304 0x00000001' memread='256' memwrite='256' writeable='1' objecttext='%T - %N' /></page>" +
            "<page name='Sensor' text='%T' inherited='1'>" +
            "<item id='1' objectid='0x2302 0x00000001' memread='256' memwrite='256' objecttext='%N' /></page>" +
            "</watchpages>";

        /// <summary>
        /// Owns the simulator, its cache and the form. Pages is replaced on every Open, while the
        /// cache is shared by each control Open creates.
        /// </summary>
        private sealed class Host : IDisposable
        {
            private readonly Sim _sim = new Sim();
            private readonly CacheFiles _cache;
            private readonly Form _form = new Form();
            public WatchPagesControl Pages;

            /// <summary>
            /// With null no project file is written, so the control starts from whatever the
            /// simulator folder already holds.
            /// </summary>
            public Host(string pages = WatchPagesTests.Pages)
            {
                if (pages != null)
                    File.WriteAllText(Path.Combine(Dir, "Project" + WatchFile.Extension), pages);
                _cache = _sim.Read();
                Open();
            }

            public string Dir
            {
                get { return _sim.Dir; }
            }

            /// <summary>
            /// Creates and starts the module, as the host does.
            /// </summary>
            public void Open()
            {
                // Both security levels 0 and 3 are offered, and the settings test later picks
                // level 3 as the second entry.
                Pages = new WatchPagesControl
                {
                    Dock = DockStyle.Fill, WorkingDirectory = Dir, Online = true, DefaultHome = string.Empty, GlobalTextFiles = new string[0],
                    LanguageDescriptions = new[] { "0|English" }, SecurityDescriptions = new[] { "0|Admin", "3|User" },
                    ObjectTypeInformation = _cache.ObjectTypeInformation, ObjectTypeDescription = _cache.ObjectTypeDescription,
                    ObjectInstanceData = _cache.ObjectInstanceData, ObjectInstanceDataDefault = _cache.ObjectInstanceDataDefault
                };
                // Disposes any earlier control before adding the new one, so Find and All see only
                // the current one after a reopen.
                _form.Controls.OfType<WatchPagesControl>().ToList().ForEach(c => c.Dispose());
                _form.Controls.Add(Pages);
                _form.Show();
                // Runs the host's order: settings, device interface, loading of the files, then
                // Start.
                Pages.Settings(0, 0, 0);
                Pages.SetInterface(_sim.Com);
                Pages.LoadControl();
                Pages.Start();
            }

            public T Find<T>(string name = null) where T : Control
            {
                // Searches every descendant depth first. First throws when no control matches.
                return All(Pages).OfType<T>().First(c => name == null || c.Name == name);
            }

            /// <summary>
            /// Opens a page of the main file once its lines are read.
            /// </summary>
            public WatchPageControl Engineer(string page)
            {
                // Calls the private Open of the engineering control's parent before asking it to
                // show the page.
                var eng = Find<WatchPageEngineeringControl>("Project");
                Call(eng.Parent, "Open");
                return Loaded(eng.ShowPage(page));
            }

            public WatchPageNavigationControl Navigation
            {
                // The online navigation holds a second WatchPageNavigationControl, which is
                // skipped here.
                get { return All(Pages).OfType<WatchPageNavigationControl>().First(c => !(c.Parent is WatchPageNavigationOnlineControl)); }
            }

            /// <summary>
            /// The page the navigation shows, once its lines are read.
            /// </summary>
            public WatchPageControl Shown
            {
                get { return Loaded((WatchPageControl)Call(Navigation, "GetCurrentWatchPageControl")); }
            }

            public object Read(string id)
            {
                // Reads member 0x100 of the object straight from the simulator, so a write can be
                // checked on the device side.
                return _sim.Member(id, 0x100);
            }

            public void Dispose()
            {
                _form.Dispose();
                _cache.Dispose();
            }
        }

        private static IEnumerable<Control> All(Control c)
        {
            // Yields each child followed by all of its descendants.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        private static WatchPageControl Loaded(WatchPageControl page)
        {
            // A line counts as filled once it has more than one subitem.
            Sim.WaitFor(() => page.Loaded && Get<ListView>(page, "lvItems").Items.Cast<ListViewItem>().All(i => i.SubItems.Count > 1));
            return page;
        }

        private static T Get<T>(object o, string name)
        {
            // Walks up the base types, because GetField with NonPublic does not return private
            // fields declared in a base class.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            // Falls back to a property on the runtime type. If neither a field nor a property
            // exists, GetProperty returns null and the call throws.
            return (T)o.GetType().GetProperty(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        private static object Call(object o, string name, params object[] args)
        {
            // Takes the first method with a matching name and parameter count, so overloads with
            // the same count are not told apart.
            return o.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        private static void Click(object o, string handler)
        {
            // Event handlers are called with a null sender and EventArgs.Empty.
            Call(o, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Name and value of each line of a page.
        /// </summary>
        private static string[] Lines(WatchPageControl page)
        {
            ListView lv = Get<ListView>(Loaded(page), "lvItems");
            int value = Get<ColumnHeader>(page, "colValue").Index;
            // When the value column is the first one, only the name is returned. Otherwise each
            // entry reads like "Present value=40".
            return lv.Items.Cast<ListViewItem>().Select(i => i.Text + (value > 0 ? "=" + i.SubItems[value].Text : "")).ToArray();
        }

        /// <summary>
        /// Drops text on the last line of a page.
        /// </summary>
        private static void Drop(WatchPageControl page, string text)
        {
            ListView lv = Get<ListView>(page, "lvItems");
            // DragEventArgs expects screen coordinates, so a point 5 pixels above the bottom of
            // the list is converted first.
            var pt = lv.PointToScreen(new System.Drawing.Point(5, lv.Height - 5));
            // The text is an object id followed by the member number.
            page.DoDragDrop(new DragEventArgs(new DataObject(DataFormats.UnicodeText, text), 0, pt.X, pt.Y, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        [Fact]
        public void NewPageWithItemsAndTextIsSavedAndReopened()
        {
            using (var h = new Host(null))
            {
                // The first new page is named Page1.
                Click(h.Find<WatchPageEngineeringControl>("Project"), "mnuNew_Click");
                WatchPageControl page = Loaded(h.Find<WatchPageControl>("Page1"));
                Drop(page, "0x2302 0x00000001 0x0100");
                Click(page, "btnAddText_Click");
                Get<TextBox>(Get<Control>(page, "ucTextEdit"), "tbText").Text = "Boiler";
                page.SelectItem(0);
                Assert.Equal(new[] { "RoomTemp - Present value", "Boiler" }, Lines(page));
                // SaveControl reports success, and Open then builds a fresh control that reads the
                // saved file.
                Assert.True(h.Pages.SaveControl());

                h.Open();
                Assert.Equal(new[] { "RoomTemp - Present value", "Boiler" }, Lines(h.Engineer("Page1")));
            }
        }

        [Fact]
        public void UndoAndRedoTakeBackAndRepeatAddModifyRemoveAndMove()
        {
            using (var h = new Host())
            {
                WatchPageControl page = h.Engineer("Heating");
                Click(page, "btnAddText_Click");
                page.SelectItem(0);
                Get<TextBox>(Get<Control>(page, "ucItemEdit"), "tbText").Text = "Room";
                page.SelectItem(1);
                Loaded(page).SelectItem(1);
                Click(page, "btnCut_Click");
                // A line dragged to the top: the drop inserts the copy, the source then goes.
                ListView lv = Get<ListView>(Loaded(page), "lvItems");
                var wpi = (WatchPageItem)lv.Items[1].Tag;
                wpi.Data = "Heating";
                var pt = lv.PointToScreen(lv.Items[0].Position);
                var drag = new DragEventArgs(new DataObject(DataFormats.UnicodeText, wpi.GetData()), 0, pt.X + 5, pt.Y + 5, DragDropEffects.Move, DragDropEffects.Move);
                // The drag needs DragOver before the drop, as a real drag would.
                page.DoDragOver(drag);
                page.DoDragDrop(drag);
                // files dragged over and dropped on the list are refused and change nothing
                var files = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { "a.txt" }), 0, pt.X + 5, pt.Y + 5, DragDropEffects.Copy, DragDropEffects.Copy);
                page.DoDragOver(files);
                page.DoDragDrop(files);
                // The item editor's page box also refuses files, which leaves the Effect at None.
                Call(Get<Control>(page, "ucItemEdit"), "tbPage_DragOver", null, files);
                Assert.Equal(DragDropEffects.None, files.Effect);
                Call(page, "RemoveItem", lv.Items[2]);
                // Each row is the page after one more undo, from the current state back to the
                // page as loaded. Redo walks the rows back up.
                string[][] steps =
                {
                    new[] { "", "Room" },
                    new[] { "Room", "" },
                    new[] { "Room", "Pump - Present value", "" },
                    new[] { "RoomTemp - Present value", "Pump - Present value", "" },
                    new[] { "RoomTemp - Present value", "Pump - Present value" }
                };
                Assert.Equal(steps[0], Lines(page));
                for (int i = 1; i < steps.Length; i++)
                {
                    Click(page, "mnuUndo_Click");
                    Assert.Equal(steps[i], Lines(page));
                }
                // After four undos nothing is left to undo.
                Assert.False(page.CanUndo);
                for (int i = steps.Length - 2; i >= 0; i--)
                {
                    Click(page, "mnuRedo_Click");
                    Assert.Equal(steps[i], Lines(page));
                }
                // A new edit drops what could still be redone
                Click(page, "mnuUndo_Click");
                // Undo makes a redo available, and a new add clears it.
                Assert.True(page.CanRedo);
                Click(page, "btnAddText_Click");
                Assert.False(page.CanRedo);
            }
        }

        [Fact]
        public void CopyPageGoesToTheChosenFileWithTheUnitReplaced()
        {
            using (var h = new Host())
            {
                // Reopening after writing the empty Plant file makes Plant available as a copy
                // destination.
                File.WriteAllText(Path.Combine(h.Dir, "Plant" + WatchFile.Extension), "<watchpages />");
                h.Open();
                var eng = h.Find<WatchPageEngineeringControl>("Project");
                ListView pages = Get<ListView>(eng, "lvPages");
                pages.Items.Cast<ListViewItem>().Single(i => (string)i.Tag == "Heating").Selected = true;
                // Prepares the answer for the next WatchPageCopyForm: destination Plant, confirmed
                // with OK.
                Sim.OnDialog<WatchPageCopyForm>(f => { f.Destination = "Plant"; f.DialogResult = DialogResult.OK; });
                Click(eng, "mnuCopyPage_Click");
                WatchPage copy = eng.Manager.Data.FileData.Single(f => f.Name == "Plant").Pages.Single();
                Assert.Equal("Heating", copy.ObjectText);
                // The copied item's object id differs from the source's 0x2302 0x00000001 in its
                // instance part. BuildNoMember leaves out the member.
                Assert.Equal("0x2302 0x00010001", copy.Items[0].Item.ObjectId.BuildNoMember());
            }
        }

        [Fact]
        public void NavigationFollowsTreeBreadcrumbBackAndHome()
        {
            using (var h = new Host())
            {
                WatchPageNavigationControl nav = h.Navigation;
                Func<string> shown = () => h.Shown.Property.Name;
                TreeView tree = Get<TreeView>(nav, "tvPages");
                TreeNode root = tree.Nodes[0];
                // Root's second and third items use objecttext '%T', so their tree nodes show the
                // texts of the linked objects.
                Assert.Equal(new[] { "Heating", "RoomTemp", "Valve" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // A node path joins the page names with '/' and appends the object after '|'.
                Assert.Equal("Root/Sensor|0x2305 0x00000001", ((WatchNode)root.Nodes[2].Tag).Path);

                tree.SelectedNode = root.Nodes[2];
                // The inherited Sensor page, shown for the 0x2305 object, displays that object's
                // present value.
                Sim.WaitFor(() => Lines(h.Shown).SequenceEqual(new[] { "Present value=40" }));
                tree.SelectedNode = root.Nodes[0];
                Assert.Equal("Heating", shown());
                // Back returns to the Sensor page shown before Heating.
                Click(nav, "btnBack_Click");
                Assert.Equal("Sensor", shown());
                ToolStrip crumbs = Get<ToolStrip>(Get<Control>(nav, "ucPage"), "tsBreadCrump");
                // The first breadcrumb item leads to Root.
                crumbs.Items[0].PerformClick();
                Assert.Equal("Root", shown());
                // SetPage takes a slash-separated path, and btnRoot then returns to Root.
                nav.SetPage("Root/Heating");
                Click(nav, "btnRoot_Click");
                Assert.Equal("Root", shown());
            }
        }

        [Fact]
        public void OnlineNavigationGoesToTheLinkedPage()
        {
            using (var h = new Host())
            {
                // Single: the online control holds exactly one navigation control.
                var nav = h.Find<WatchPageNavigationOnlineControl>().Controls.OfType<WatchPageNavigationControl>().Single();
                Func<WatchPageControl> shown = () => Loaded((WatchPageControl)Call(nav, "GetCurrentWatchPageControl"));
                WatchPageControl root = shown();
                // The third Root line links the Sensor page for object 0x2305.
                root.SelectItem(2);
                Click(root, "btnGotoPage_Click");
                Assert.Equal("Root/Sensor|0x2305 0x00000001", ((WatchNode)Get<TreeView>(nav, "tvPages").SelectedNode.Tag).Path);
                Sim.WaitFor(() => Lines(shown()).SequenceEqual(new[] { "Present value=40" }));
            }
        }

        [Fact]
        public void OnlineValuesShowAndAChangedValueIsWrittenToTheDeviceAndFollowsItsCov()
        {
            using (var h = new Host())
            {
                WatchPageNavigationControl nav = h.Navigation;
                nav.SetPage("Root/Heating");
                WatchPageControl page = h.Shown;
                Sim.WaitFor(() => Lines(page)[1] == "Pump - Present value=On");
                Assert.Equal("RoomTemp - Present value=22", Lines(page)[0]);
                // Prepares the value dialog to pick the first entry, which writes false.
                Sim.OnDialog<WatchPageChangeValueForm>(f => { Get<ComboBox>(f, "cbValue").SelectedIndex = 0; f.DialogResult = DialogResult.OK; });
                Call(page, "ChangeItemValue", Get<ListView>(page, "lvItems").Items[1]);
                Assert.Equal(false, h.Read("0x2304 0x00000001"));
                // The shown value follows the device through its COV update.
                Sim.WaitFor(() => Lines(page)[1] == "Pump - Present value=Off");
            }
        }

        [Fact]
        public void ErrorListNamesTheLinesWhoseObjectTheDeviceLacksAndOpensThem()
        {
            // Changing one object id to one the device lacks makes exactly one error row.
            using (var h = new Host(Pages.Replace("0x2304 0x00000001", "0x2304 0x00000099")))
            {
                DataGridView errors = Get<DataGridView>(h.Pages, "dgvError");
                // The cells give the page, the object id, the item id, the file, the kind of error
                // and the message.
                Assert.Equal(new object[] { "Heating", "0x2304 0x00000099", "2", "Project", "Object", "Object not found" },
                    errors.Rows.Cast<DataGridViewRow>().Single().Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Call(h.Pages, "OpenPageFromError", errors.Rows[0]);
                // Item id 2 is the second line, so opening the error selects index 1.
                Assert.Equal(1, Get<ListView>(h.Find<WatchPageControl>("Heating"), "lvItems").SelectedIndices[0]);
            }
        }

        [Fact]
        public void SettingsAndFormatsAreSavedAndFormatTheValues()
        {
            using (var h = new Host())
            {
                WatchPagesControl w = h.Pages;
                // A two-decimal format for this dimension makes the RoomTemp value read 21.50.
                Get<TextBox>(w, "tbValueDim2").Text = "0.00 +";
                Get<ComboBox>(w, "cbLevelVisible").SelectedIndex = 1;
                // A new ListItem selects the existing entry, because ComboBox finds the item to
                // select through Equals.
                Get<ComboBox>(w, "cbHome").SelectedItem = new ListItem("Heating");
                Get<CheckBox>(w, "chkJSON").Checked = false;
                Get<TextBox>(w, "tbMaxPage").Text = "20";
                h.Navigation.SetPage("Root/Heating");
                WatchPageControl page = h.Shown;
                Sim.WaitFor(() => Lines(page)[0] == "RoomTemp - Present value=21.50");
                Assert.Equal("Heating", w.DefaultHome);
                w.SaveControl();

                h.Open();
                w = h.Pages;
                Assert.Equal("0.00 +", w.FormatValueDimension2);
                // Index 1 of cbLevelVisible comes back as level 3, the second security
                // description.
                Assert.Equal(3, w.SecurityLevel);
                Assert.False(w.MappingJson);
                Assert.Equal("20", Get<TextBox>(w, "tbMaxPage").Text);
            }
        }
    }
}
