/*
 * Lists watch pages in the left pane (filled by Navigation from Manager.FileData) and opens each
 * page as a tabbed document in the SandDock area hosted in the right pane of splitPages. The host
 * assigns Manager and Navigation, then calls InitControl and Start; after that, menu, docking and
 * drag-drop events are turned into Manager calls followed by a list or page refresh. Copy, paste
 * and drag-drop all move pages as text produced and parsed by WatchPage.DataMultiple. Four fields
 * carry state between handlers: Init mutes user-driven handlers during programmatic changes,
 * _dockWindow holds the dock control that window commands act on, _dropItem is the highlighted
 * drop row, and _wpControlModified carries a callback answer into ShowPage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RainbowData;
using ListViewEx;
using TD.SandDock;

namespace SeldeVia
{
    sealed internal partial class WatchPageEngineeringControl : UserControl
    {
        /// <summary>
        /// Category shared by the public properties below; they are also marked Browsable(false),
        /// so the designer's property grid does not show them.
        /// </summary>
        const string PropertyCategory = "Misc";
        /// <summary>
        /// Index of the list row currently highlighted as the drop target, or -1 for none. The
        /// owner-draw handlers read it to draw the insertion line, and every drag exit path resets
        /// it to -1 and repaints.
        /// </summary>
        int _dropItem = -1;
        /// <summary>
        /// Dock control that the tab and window menu commands act on, set when a document context
        /// menu opens or a dock control is activated. It stays null until one of those events
        /// happens, which is why the click handlers test it first.
        /// </summary>
        DockControl _dockWindow = null;
        /// <summary>
        /// Set by UpdatePageCallback when the user agrees to repair mapping ids; ShowPage copies it
        /// onto the returned page control's Modified flag and clears it, so it only links one
        /// SetPage call to the control that call returns.
        /// </summary>
        bool _wpControlModified = false;

        /// <summary>
        /// Only builds the designer layout; Manager and Navigation must be assigned before
        /// InitControl, Start or any handler runs, because those dereference them.
        /// </summary>
        public WatchPageEngineeringControl()
        {
            InitializeComponent();
        }

        #region Control

        /// <summary>
        /// Shuts the manager through ShutControl before releasing designer components, so Dispose
        /// also relies on Manager having been assigned.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing ) 
            {
                ShutControl();
                if( components != null ) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Properties
        /// <summary>
        /// Passes straight through to the help provider that the designer attached to this control
        /// and its panels.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public string HelpNamespace
        {
            get { return helpProvider.HelpNamespace; }
            set { helpProvider.HelpNamespace = value; }
        }

        [Browsable(false), Category(PropertyCategory)]
        public string FontDirectory
        {
            get;
            set;
        }
        [Browsable(false), Category(PropertyCategory)]
        public string[] LanguageDescriptions
        {
            get;
            set;
        }
        /// <summary>
        /// Public to set, private to read. While true, DockControlActivated, New, Copy Page, Copy
        /// and Delete do nothing, so tabs opened or renamed by code do not trigger EditPage or user
        /// commands.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public bool Init
        {
            private get;
            set;
        }
        /// <summary>
        /// Source of page data and page operations; nearly every method here goes through it.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public WatchPageManager Manager
        {
            get;
            set;
        }
        /// <summary>
        /// Used only by FillPages to populate lvPages.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public WatchPageNavigationControl Navigation
        {
            get;
            set;
        }
        /// <summary>
        /// Read live from the current file data, so every handler sees the current mode; only
        /// lvPages.AllowDrop is fixed once in InitControl.
        /// </summary>
        bool EditMode
        {
            get { return Manager.FileData.EditMode; }
        }
        #endregion

        #region Control interface

        /// <summary>
        /// Registers this control with the manager and enables dropping on the list only in edit
        /// mode; the drop handlers also check EditMode again.
        /// </summary>
        public void InitControl()
        {
            Manager.ContainerControl = this;
            lvPages.AllowDrop = Manager.FileData.EditMode;
        }
        /// <summary>
        /// Init is raised around manager start-up and list filling so dock activations raised
        /// meanwhile are ignored, then cleared to false.
        /// </summary>
        public void Start()
        {
            Init = true;
            Manager.Start();
            FillPages();
            Init = false;
        }
        public void Stop()
        {
            Manager.Stop(false);
        }
        /// <summary>
        /// Lets the manager refresh its data, then rebuilds the list; the Refresh menu item (F5)
        /// calls this too.
        /// </summary>
        public void UpdateControl()
        {
            Manager.Update();
            FillPages();
        }
        public bool LoadControl()
        {
            return Manager.Load();
        }
        public bool SaveControl()
        {
            return Manager.Save();
        }
        public void ShutControl()
        {
            Manager.Shut();
        }
        #endregion

        #region internal
        /// <summary>
        /// The tab takes uc.Name as its Name, which ShowPage relies on to find an already open tab
        /// for a page. Edge docking is switched off, so a page can only be tabbed in the document
        /// area or floated (initially 820x800). DragOver on the tab is forwarded to the hosted page
        /// through doc_DragOver.
        /// </summary>
        private void AddDocument(Control uc)
        {
            TabbedDocument dc = new TabbedDocument(sandDockManager, uc, uc.Text)
            {
                Name = uc.Name,
                AllowDrop = true,
            };
            dc.DockingRules.AllowDockTop = false;
            dc.DockingRules.AllowDockBottom = false;
            dc.DockingRules.AllowDockLeft = false;
            dc.DockingRules.AllowDockRight = false;
            dc.DockingRules.AllowFloat = true;
            dc.DockingRules.AllowTab = true;
            dc.FloatingSize = new Size(820, 800);
            dc.DragOver += new DragEventHandler(doc_DragOver);
            dc.Open();
        }

        /// <summary>
        /// Opening the tab being dragged over brings that page forward, and the event is handed to
        /// its WatchPageControl so data can be dragged onto a page by hovering over its tab.
        /// </summary>
        void doc_DragOver(object sender, DragEventArgs e)
        {
            TabbedDocument td = sender as TabbedDocument;
            if (!object.ReferenceEquals(td, null))
            {
                td.Open();
                WatchPageControl uc = td.Controls.OfType<WatchPageControl>().FirstOrDefault();
                if (!object.ReferenceEquals(uc, null))
                {
                    uc.DoDragOver(e);
                }
            }
        }

        /// <summary>
        /// Manager.SetPage builds or finds the page control, possibly calling UpdatePageCallback.
        /// An existing tab with the same name (document area or floating) is reopened and brought
        /// to front, otherwise a new tab is added; the list selection then follows the page. A null
        /// result leaves tabs and list untouched. Init is restored to its previous value, not
        /// false, so calls made during Start stay muted.
        /// </summary>
        public WatchPageControl ShowPage(string path)
        {
            bool wasInit = Init;
            Init = true;
            WatchPageControl uc = Manager.SetPage(path, UpdatePageCallback);
            if (!object.ReferenceEquals(uc, null))
            {
                DockControl sc = GetTabbedDocuments().FirstOrDefault(t => string.Equals(t.Name, uc.Name));
                if (!object.ReferenceEquals(sc, null))
                {
                    sc.Open();
                    sc.BringToFront();
                }
                else AddDocument(uc);
                SelectList(path);
                uc.Modified = _wpControlModified;
                _wpControlModified = false;
            }
            Init = wasInit;
            return uc;
        }
        /// <summary>
        /// Callback handed to Manager.SetPage. The question defaults to No (Button2). On Yes, each
        /// item whose Item is non-null gets its Mapping replaced by WatchData.ValidateMappingId,
        /// and _wpControlModified is raised so ShowPage marks the page as modified; on No nothing
        /// changes.
        /// </summary>
        public void UpdatePageCallback(string message, WatchPage page)
        {
            if (DialogResult.Yes == MessageBox.Show(message, "Forbidden characters", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                foreach (WatchPageItem item in page.Items)
                {
                    if (!object.ReferenceEquals(item.Item, null))
                        item.Item.Mapping = WatchData.ValidateMappingId(item.Item.Mapping);
                }
                _wpControlModified = true;
            }
        }
        /// <summary>
        /// Copies each hosted page's Name and Text onto its tab, keeping the tab names that
        /// ShowPage matches against in step with the pages; tabs without a page control are
        /// skipped.
        /// </summary>
        public void UpdateText()
        {
            Init = true;
            IEnumerable<DockControl> content = GetTabbedDocuments();
            foreach (DockControl dc in content)
            {
                WatchPageControl uc = GetWatchPageFromDocument(dc);
                if (!object.ReferenceEquals(uc, null))
                {
                    dc.Name = uc.Name;
                    dc.Text = uc.Text;
                }
            }
            Init = false;
        }
        /// <summary>
        /// A null result from Manager.NewPage means no page was created and nothing is opened or
        /// announced.
        /// </summary>
        private void NewPage()
        {
            WatchPageControl uc = Manager.NewPage();
            if (!object.ReferenceEquals(uc, null))
            {
                AddDocument(uc);
                Manager.OnUpdatePage(uc.Name);
            }
        }
        /// <summary>
        /// Only the page's control returned by the manager is used here; its parent tab, if it is a
        /// TabbedDocument, is closed, which in turn runs DockControlClosing.
        /// </summary>
        private void DeletePage(string name)
        {
            WatchPageControl uc = Manager.DeletePage(name);
            if (!object.ReferenceEquals(uc, null))
            {
                TabbedDocument td = (uc.Parent as TabbedDocument);
                if (!object.ReferenceEquals(td, null)) td.Close();
            }
        }
        #endregion

        #region Handling Pages
        public void FillPages()
        {
            Navigation.FillPages(lvPages, Manager.FileData);
        }
        /// <summary>
        /// The path is reduced to a name via NameFromPathObject and matched against each row's Tag
        /// string; on a match the selection is replaced by that row and scrolled into view. An
        /// empty list or no match changes nothing.
        /// </summary>
        private void SelectList(string path)
        {
            Tuple<string, ObjectId> pg = WatchData.NameFromPathObject(path);
            if (!object.ReferenceEquals(lvPages, null) && lvPages.Items.Count > 0)
            {
                ListViewItem lvi = lvPages.Items.Cast<ListViewItem>().FirstOrDefault(it => string.Equals(pg.Item1, it.Tag.ToString()));
                if (!object.ReferenceEquals(lvi, null))
                {
                    lvPages.SelectedItems.Clear();
                    lvi.Selected = true;
                    lvi.EnsureVisible();
                }
            }
        }

        private static WatchPageControl GetWatchPageFromDocument(Control td)
        {
            return (object.ReferenceEquals(td, null)) ? (WatchPageControl)null :
                td.Controls.OfType<WatchPageControl>().FirstOrDefault();
        }
        /// <summary>
        /// Gathers tabs docked in the document area plus floating dock controls that are
        /// TabbedDocuments, leaving out floating tool windows; the close commands and UpdateText
        /// work on this set.
        /// </summary>
        private IEnumerable<DockControl> GetTabbedDocuments()
        {
            List<DockControl> content = new List<DockControl>();
            content.AddRange(sandDockManager.GetDockControls(DockSituation.Document));
            content.AddRange(sandDockManager.GetDockControls(DockSituation.Floating).OfType<TabbedDocument>());
            return content;
        }
        #endregion
        #region Menu Pages
        /// <summary>
        /// Opens the pages named by the selected rows' Tags through ShowPage, skips those it cannot
        /// open, and switches each opened page into edit mode.
        /// </summary>
        void OpenPages()
        {
            foreach (WatchPageControl uc in lvPages.SelectedItems.Cast<ListViewItem>().Select(item => item.Tag.ToString()).Select(ShowPage).Where(uc => !object.ReferenceEquals(uc, null)))
            {
                uc.EditPage();
            }
        }
        #endregion

        #region Event Handling
        #region docking
        /// <summary>
        /// Remembers the tab the menu was opened on and shows only the applicable move: Dock for a
        /// floating tab, Float for one in the document area.
        /// </summary>
        private void ctxDocMenu_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip cms = (sender as ContextMenuStrip);
            if (!object.ReferenceEquals(cms, null))
            {
                TabbedDocument td = cms.SourceControl as TabbedDocument;
                if (!object.ReferenceEquals(td, null))
                {
                    _dockWindow = td;
                    mnuDockTab.Visible = (td.DockSituation == DockSituation.Floating);
                    mnuFloatTab.Visible = (td.DockSituation == DockSituation.Document);
                }
            }
        }

        /// <summary>
        /// Does nothing when the remembered tab hosts no page control or none was remembered.
        /// </summary>
        void mnuEditTab_Click(object sender, EventArgs e)
        {
            WatchPageControl uc = GetWatchPageFromDocument(_dockWindow);
            if (!object.ReferenceEquals(uc, null))
                uc.EditPage();
        }

        void mnuCloseTab_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _dockWindow))
                _dockWindow.Close();
        }

        /// <summary>
        /// Closes every tab except the remembered one; when nothing is remembered, all tabs are
        /// closed.
        /// </summary>
        void mnuCloseOtherTabs_Click(object sender, EventArgs e)
        {
            IEnumerable<DockControl> content = GetTabbedDocuments();
            foreach (DockControl dc in content.Where(dc => object.ReferenceEquals(null, _dockWindow) || !object.ReferenceEquals(_dockWindow, dc)))
                dc.Close();
        }

        void mnuCloseAllTabs_Click(object sender, EventArgs e)
        {
            IEnumerable<DockControl> content = GetTabbedDocuments();
            foreach (DockControl dc in content)
                dc.Close();
        }

        /// <summary>
        /// The situation is checked again so the command only floats a tab that sits in the
        /// document area.
        /// </summary>
        void mnuFloatTab_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _dockWindow))
                if (_dockWindow.DockSituation == DockSituation.Document)
                    _dockWindow.OpenFloating();
        }

        /// <summary>
        /// Docks a floating tab back into the centre document area.
        /// </summary>
        void mnuDockTab_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _dockWindow))
                if (_dockWindow.DockSituation == DockSituation.Floating)
                    _dockWindow.OpenDocked(ContainerDockLocation.Center, WindowOpenMethod.OnScreenActivate);
        }
        /// <summary>
        /// Ignored while Init is set. If the mouse is outside the page's client area when its tab
        /// is activated (for example over the tab header), the page enters edit mode; clicks inside
        /// the page are left to the page itself. The activated control becomes the command target
        /// and is passed to Manager.OnUndoModified.
        /// </summary>
        void sandDockManager_DockControlActivated(object sender, DockControlEventArgs e)
        {
            if (!Init)
            {
                TabbedDocument td = e.DockControl as TabbedDocument;
                if (!object.ReferenceEquals(td, null))
                {
                    WatchPageControl uc = GetWatchPageFromDocument(td);
                    if (!object.ReferenceEquals(uc, null))
                    {
                        if (!uc.ClientRectangle.Contains(uc.PointToClient(MousePosition)))
                            uc.EditPage();
                    }
                }
                _dockWindow = e.DockControl;
                Manager.OnUndoModified(e.DockControl);
            }
        }
        /// <summary>
        /// Removes the page control from a closing tab, so the tab closes without it.
        /// </summary>
        void sandDockManager_DockControlClosing(object sender, DockControlClosingEventArgs e)
        {
            TabbedDocument td = e.DockControl as TabbedDocument;
            if (!object.ReferenceEquals(td, null)) td.Controls.Clear();
        }
        void sandDockManager_ShowActiveFilesList(object sender, ActiveFilesListEventArgs e)
        {
        }
        /// <summary>
        /// Tabs get the document menu; any other dock window gets the window menu.
        /// </summary>
        void sandDockManager_ShowControlContextMenu(object sender, ShowControlContextMenuEventArgs e)
        {
            DockControl dc = (e as DockControlEventArgs).DockControl;
            if (dc is TabbedDocument)
                ctxDocMenu.Show(dc, e.Position);
            else
                ctxWindow.Show(dc, e.Position);
        }

        /// <summary>
        /// Uses the remembered _dockWindow rather than the menu's source control: Float and Auto
        /// Hide appear only for docked windows, Dock only for floating ones, and the Auto Hide
        /// check mirrors Collapsed.
        /// </summary>
        void ctxWindow_Opening(object sender, CancelEventArgs e)
        {
            bool float_allowed = (_dockWindow.DockSituation == DockSituation.Docked);
            mnuDock.Visible = (_dockWindow.DockSituation == DockSituation.Floating);
            mnuFloat.Visible = float_allowed;
            mnuAutoHide.Visible = float_allowed;
            mnuAutoHide.Checked = _dockWindow.Collapsed;
        }
        /// <summary>
        /// The window is expanded before floating so it does not float in a collapsed state.
        /// </summary>
        void mnuFloat_Click(object sender, System.EventArgs e)
        {
            if (!object.ReferenceEquals(null, _dockWindow))
                if (_dockWindow.DockSituation == DockSituation.Docked)
                {
                    _dockWindow.Collapsed = false;
                    _dockWindow.OpenFloating();
                }
        }

        void mnuDock_Click(object sender, System.EventArgs e)
        {
            if (!object.ReferenceEquals(null, _dockWindow))
                if (_dockWindow.DockSituation == DockSituation.Floating)
                    _dockWindow.OpenDocked(WindowOpenMethod.OnScreenActivate);
        }
        /// <summary>
        /// Toggles the collapse state of the remembered window.
        /// </summary>
        void mnuAutoHide_Click(object sender, System.EventArgs e)
        {
            if (!object.ReferenceEquals(null, _dockWindow))
                _dockWindow.Collapsed = !_dockWindow.Collapsed;
        }
        #endregion
        #region Watchpage manager
        /// <summary>
        /// Rebuilt on every opening. Paste is shown only in edit mode and enabled only when the
        /// clipboard text parses into at least one page. Delete is enabled only if the selection
        /// holds a non-root page known to Manager.Data. With exactly one row selected, the
        /// reference submenu lists the pages that reference it; otherwise it and its separator are
        /// hidden. Example: three rows selected gives Open, Copy Page and Copy enabled, Goto
        /// disabled.
        /// </summary>
        private void ctxPages_Opening(object sender, CancelEventArgs e)
        {
            bool edit = Manager.FileData.EditMode;
            string clip = Clipboard.GetText();
            List<WatchPage> list = WatchPage.DataMultiple(clip, null, null);
            mnuPaste.Visible = edit;
            mnuPaste.Enabled = list.Count > 0;

            int indexes = lvPages.SelectedItems.Count;
            List<WatchPage> pages = lvPages.SelectedItems.Cast<ListViewItem>()
                .Select(item => item.Tag.ToString()).Select(p => Manager.Data.GetPage(p)).Where(p => !object.ReferenceEquals(p, null) && !p.Root).ToList();
            // Old reference entries are removed first so entries from a previous opening do not
            // pile up.
            mnuReference.DropDownItems.Clear();
            if (lvPages.SelectedItems.Count == 1)
            {
                string path = lvPages.SelectedItems[0].Tag.ToString();
                IList<WatchPage> references = Manager.Data.GetReferences(path);
                if (references.Count > 0)
                {
                    foreach (ToolStripItem mni in references.Select(wp => mnuReference.DropDownItems.Add(wp.Name)))
                    {
                        mni.Click += PageClick;
                    }
                    mnuReference.Enabled = true;
                }
                else mnuReference.Enabled = false;
                mnuReference.Visible = true;
                mnuSep3.Visible = true;
            }
            else
            {
                mnuReference.Visible = false;
                mnuSep3.Visible = false;
            }
            mnuOpen.Enabled = indexes > 0;
            mnuNew.Visible = edit;
            mnuSep1.Visible = edit;
            mnuGoto.Enabled = (indexes == 1);
            mnuCopyPage.Enabled = indexes > 0;
            mnuCopy.Enabled = indexes > 0;
            mnuDelete.Visible = edit;
            mnuDelete.Enabled = pages.Count > 0;
            mnuSep5.Visible = edit;
        }
        /// <summary>
        /// The clicked submenu text is a referencing page's name, which is opened via ShowPage and
        /// put into edit mode.
        /// </summary>
        private void PageClick(object sender, EventArgs e)
        {
            ToolStripItem mi = (sender as ToolStripItem);
            if (!object.ReferenceEquals(mi, null))
            {
                WatchPageControl uc = ShowPage(mi.Text);
                if (!object.ReferenceEquals(uc, null))
                    uc.EditPage();
            }
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            OpenPages();
        }

        /// <summary>
        /// Guarded again so the Ctrl+N shortcut does nothing outside edit mode or during
        /// programmatic changes.
        /// </summary>
        private void mnuNew_Click(object sender, EventArgs e)
        {
            if (!Init && EditMode)
            {
                NewPage();
            }
        }
        /// <summary>
        /// Needs exactly one selected row; its Tag path goes to Manager.OnGotoPage.
        /// </summary>
        private void mnuGoto_Click(object sender, EventArgs e)
        {
            if (1 == lvPages.SelectedItems.Count)
            {
                ListViewItem lvi = lvPages.SelectedItems[0];
                if (!object.ReferenceEquals(lvi, null))
                {
                    string path = lvi.Tag.ToString();
                    Manager.OnGotoPage(path, true);
                }
            }
        }
        /// <summary>
        /// Copies the selected pages into another file tree chosen in WatchPageCopyForm. Source
        /// units are the union of the pages' ItemUnits, first value per key kept; destination units
        /// come from the instance data, with empty names filled from the default instance data. The
        /// dialog starts on the current file's name.
        /// </summary>
        private void mnuCopyPage_Click(object sender, EventArgs e)
        {
            if (!Init)
            {
                List<WatchPage> list = lvPages.SelectedItems.Cast<ListViewItem>()
                    .Select(item => item.Tag.ToString()).Select(page => Manager.FileData.GetPage(page)).ToList();
                if (list.Count > 0)
                {
                    Dictionary<ushort, string> units = new Dictionary<ushort, string>();
                    foreach (KeyValuePair<ushort, string> unit in list.SelectMany(wp => wp.ItemUnits).Where(unit => !units.ContainsKey(unit.Key)))
                    {
                        units.Add(unit.Key, unit.Value);
                    }
                    IDictionary<ushort, string> dsdst = Manager.ObjectInstanceData.GetUnitNames();
                    IDictionary<ushort, string> ddstDef = Manager.ObjectInstanceDataDefault.GetUnitNames();
                    // Walks backwards by position, replacing entries whose name is empty with the
                    // default entry of the same key; a key missing from the defaults keeps its
                    // empty name.
                    for (int k = dsdst.Count - 1; k >= 0; k--)
                    {
                        var name = dsdst.ElementAt(k);
                        if (string.IsNullOrEmpty(name.Value))
                        {
                            KeyValuePair<ushort, string> d = ddstDef.SingleOrDefault(n => n.Key == name.Key);
                            if (!d.Equals(default(KeyValuePair<ushort, string>)))
                            {
                                dsdst.Remove(name);
                                dsdst.Add(new KeyValuePair<ushort, string>(d.Key, d.Value));
                            }
                        }
                    }
                    string src = Manager.FileData.Name;
                    IEnumerable<string> dests = Manager.Data.FileDataDestinations;
                    WatchPageCopyForm form = new WatchPageCopyForm()
                    {
                        Destinations = dests,
                        SourceUnits = units,
                        DestinationUnits = dsdst,
                        Destination = src,
                        ReferenceControl = lvPages
                    };
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        string dst = form.Destination;
                        WatchFileData wfd = Manager.Data.FileData.FirstOrDefault(f => string.Equals(f.Name, dst));
                        if (!object.ReferenceEquals(wfd, null))
                        {
                            bool sameFile = string.Equals(wfd.Name, Manager.FileData.Name);
                            // Each page is cloned, marked non-root, assigned to the target file
                            // and has its units remapped from the chosen source unit to the chosen
                            // destination unit. Copies into the same file get a fresh name and are
                            // inserted at the first selected row; other targets get index -1.
                            foreach (var newPage in list)
                            {
                                var item = new WatchPage(newPage);
                                int index = -1;
                                if (sameFile)
                                {
                                    item.Name = wfd.NewPageName(null);
                                    index = lvPages.SelectedItems.Count > 0 ? lvPages.SelectedItems[0].Index : -1;
                                }
                                item.Root = false;
                                item.FileData = wfd.Name;
                                wfd.AddPage(item, index);
                                item.ReplaceUnit(form.SourceUnit.Item1, form.DestinationUnit);

                                Manager.OnUpdateFileData(dst);
                                Manager.Modified = true;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rows are sorted by list position so the clipboard text keeps list order whatever order
        /// they were selected in; the instance and global text go into the serialisation so a later
        /// paste or drop can tell where pages came from.
        /// </summary>
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            if (!Init)
            {
                List<ListViewItem> list = lvPages.SelectedItems.Cast<ListViewItem>().ToList();
                list.Sort((item1, item2) => item1.Index - item2.Index);
                List<WatchPage> pages = list.Select(item => item.Tag.ToString())
                    .Select(page => Manager.FileData.GetPage(page)).ToList();
                if (pages.Count > 0)
                {
                    string text = WatchPage.DataMultiple(pages, Manager.Data.Instance, Manager.GlobalText);
                    Clipboard.SetText(text, TextDataFormat.UnicodeText);
                }
            }
        }
        /// <summary>
        /// Needs edit mode and a main file. Parsing with both text tables lets texts carried by the
        /// pages merge into the file's language table; if that table changed, global text is
        /// rebuilt and marked modified. Pages are evaluated, added at the first selected row (or
        /// -1) and loaded; the update names the page when one was pasted, or passes an empty string
        /// for several.
        /// </summary>
        private void mnuPaste_Click(object sender, EventArgs e)
        {
            if (!EditMode) return;
            WatchFileData wfd = Manager.Data.GetMainFileData();
            if (object.ReferenceEquals(wfd, null)) return;
            string text = Clipboard.GetText();
            GlobalText gtData = Manager.Data.GlobalText;
            GlobalText gtLang = wfd.Languages;
            List<WatchPage> pages = WatchPage.DataMultiple(text, gtData, gtLang);
            if (pages.Count > 0)
            {
                int index = lvPages.SelectedItems.Count > 0 ? lvPages.SelectedItems[0].Index : -1;
                foreach (var page in pages)
                {
                    Manager.EvalPage(page, null);
                    Manager.AddPage(page, index);
                    Manager.Load(page.Name);
                }
                if (gtLang.Modified)
                {
                    Manager.Data.SetGlobalText();
                    Manager.Data.GlobalText.Modified = true;
                }
                Manager.OnUpdatePage(pages.Count > 1 ? string.Empty : pages[0].Name);
            }
        }
        /// <summary>
        /// Root pages are filtered out first. One remaining page gets a confirmation naming it;
        /// several get one shared confirmation. Both default to No, and no remaining pages means
        /// nothing happens.
        /// </summary>
        private void mnuDelete_Click(object sender, EventArgs e)
        {
            if (!Init && EditMode)
            {
                List<string> pages = lvPages.SelectedItems.Cast<ListViewItem>()
                    .Select(item => item.Tag.ToString()).Where(p => !Manager.Data.GetPage(p).Root).ToList();
                if (1 == pages.Count)
                {
                    string path = pages[0];
                    if (DialogResult.Yes == MessageBox.Show(string.Format(Strings.QueryDelete, path), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        DeletePage(path);
                        Manager.OnUpdatePage(path, null);
                    }
                }
                else if (pages.Count > 0 && DialogResult.Yes == MessageBox.Show(Strings.QueryDeletePages, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    foreach (string path in pages)
                    {
                        DeletePage(path);
                    }
                    Manager.OnUpdatePage(string.Empty, null);
                }
            }
        }
        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            UpdateControl();
        }

        /// <summary>
        /// Double-click behaves like the Open menu item.
        /// </summary>
        private void lvPages_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OpenPages();
        }

        #endregion
        #region Drag Drop
        /// <summary>
        /// Makes sure the dragged row is selected, then drags all selected pages as text in list
        /// order. Copy is always offered; Move is added only in edit mode and only when no selected
        /// page is root. DoDragDrop returns the effect the target finally reported; a Move means
        /// the target kept its own copies, so the originals are deleted here.
        /// </summary>
        private void lvPages_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (object.ReferenceEquals(lv, null)) return;
            ListViewItem lvi = (e.Item as ListViewItem);
            if (!object.ReferenceEquals(null, lvi)) lvi.Selected = true;

            List<ListViewItem> list = lvPages.SelectedItems.Cast<ListViewItem>().ToList();
            list.Sort((item1, item2) => item1.Index - item2.Index);
            List<WatchPage> pages = list.Select(it => it.Tag.ToString())
                .Select(page => Manager.FileData.GetPage(page)).ToList();
            if (pages.Count > 0)
            {
                string text = WatchPage.DataMultiple(pages, Manager.Data.Instance, Manager.GlobalText);
                if (!string.IsNullOrEmpty(text))
                {
                    DataObject dragData = new DataObject();
                    dragData.SetText(text, TextDataFormat.UnicodeText);
                    DragDropEffects ddfx = DragDropEffects.Copy;
                    if (EditMode)
                    {
                        if (pages.All(wp => !wp.Root))
                            ddfx |= DragDropEffects.Move;
                    }
                    ddfx = lvPages.DoDragDrop(text, ddfx);
                    if (DragDropEffects.Move == ddfx)
                    {
                        foreach (WatchPage item in pages)
                        {
                            DeletePage(item.Name);
                        }
                        Manager.OnUpdatePage(pages.Count > 1 ? string.Empty : pages[0].Name, null);
                    }
                    _dropItem = -1;
                    lv.Refresh();
                }
            }
        }

        /// <summary>
        /// Starts at None and refuses outside edit mode or for text that does not parse into pages.
        /// Copy is chosen with Ctrl held, otherwise Move if the source allows it. A Copy of pages
        /// from this instance and file is refused, judged by the first page only; e.g.
        /// Ctrl-dragging within the same list gives None.
        /// </summary>
        private void lvPages_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (object.ReferenceEquals(lv, null) || !EditMode) return;
            object data = e.Data.GetData(DataFormats.UnicodeText);
            if (object.ReferenceEquals(data, null)) return;
            string text = data.ToString();
            List<WatchPage> pages = WatchPage.DataMultiple(text, null, null);
            if (pages.Count > 0)
            {
                // 8 = CTRL key state
                if ((e.KeyState & 8) > 0)
                    e.Effect = DragDropEffects.Copy;
                else if (0 < (DragDropEffects.Move & e.AllowedEffect))
                    e.Effect = DragDropEffects.Move;
                else
                    e.Effect = DragDropEffects.Copy;

                WatchPage wp = pages[0];
                if (e.Effect == DragDropEffects.Copy && wp.Instance == Manager.Data.Instance && string.Equals(wp.FileData, Manager.FileData.Name))
                    e.Effect = DragDropEffects.None;

                // Hovering a root row refuses the drop; hovering another row makes it the drop
                // target, and empty space leaves -1. The list repaints only when the target row
                // changes, not on every DragOver event.
                if (DragDropEffects.None != e.Effect)
                {
                    int item = -1;
                    Point pt = lv.PointToClient(new Point(e.X, e.Y));
                    ListViewHitTestInfo info = lv.HitTest(pt);
                    if (!object.ReferenceEquals(null, info.Item))
                    {
                        string path = info.Item.Tag.ToString();
                        wp = Manager.Data.GetPage(path);
                        if (!object.ReferenceEquals(null, wp))
                        {
                            if (wp.Root)
                            {
                                e.Effect = DragDropEffects.None;
                            }
                            else
                            {
                                item = info.Item.Index;
                            }
                        }
                    }
                    if (item != _dropItem)
                    {
                        _dropItem = item;
                        lv.Refresh();
                    }
                }
            }
        }
        /// <summary>
        /// Clears the highlight when the pointer leaves the list during a drag.
        /// </summary>
        private void lvPages_DragLeave(object sender, EventArgs e)
        {
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (object.ReferenceEquals(lv, null)) return;
            _dropItem = -1;
            lv.Refresh();
        }
        /// <summary>
        /// A root row under the pointer cancels the whole drop. Pages moved within the same
        /// instance and file go through MovePage; all others are evaluated, added and loaded like a
        /// paste. The final effect is Move only when pages from elsewhere were added under a Move,
        /// so the source's ItemDrag deletes its originals, while a same-file move reports None and
        /// the moved pages survive.
        /// </summary>
        private void lvPages_DragDrop(object sender, DragEventArgs e)
        {
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (object.ReferenceEquals(lv, null) || !EditMode) return;
            WatchFileData wfd = Manager.Data.GetMainFileData();
            if (object.ReferenceEquals(wfd, null)) return;
            bool removed = false;
            string text = e.Data.GetData(DataFormats.UnicodeText).ToString();
            GlobalText gtData = Manager.Data.GlobalText;
            GlobalText gtLang = wfd.Languages;
            List<WatchPage> pages = WatchPage.DataMultiple(text, gtData, gtLang);
            if (pages.Count > 0)
            {
                Point pt = lv.PointToClient(new Point(e.X, e.Y));
                ListViewItem lvi = lv.GetItemAt(pt.X, pt.Y);
                int index = -1;
                if (!object.ReferenceEquals(lvi, null))
                {
                    string path = lvi.Tag.ToString();
                    WatchPage wp = Manager.Data.GetPage(path);
                    if (!object.ReferenceEquals(wp, null))
                    {
                        if (wp.Root)
                        {
                            e.Effect = DragDropEffects.None;
                            _dropItem = -1;
                            lv.Refresh();
                            return;
                        }
                        index = lvi.Index;
                    }
                }
                foreach (WatchPage page in pages)
                {
                    bool sameFile = page.Instance == Manager.Data.Instance && string.Equals(page.FileData, Manager.FileData.Name);
                    if (e.Effect == DragDropEffects.Move && sameFile)
                    {
                        Manager.MovePage(page, index);
                    }
                    else
                    {
                        Manager.EvalPage(page, null);
                        Manager.AddPage(page, index);
                        Manager.Load(page.Name);
                        if (e.Effect == DragDropEffects.Move)
                            removed = true;
                    }
                }
                // Same language-table merge as in paste: rebuild and flag global text only if the
                // drop added texts.
                if (gtLang.Modified)
                {
                    Manager.Data.SetGlobalText();
                    Manager.Data.GlobalText.Modified = true;
                }
                Manager.OnUpdatePage(pages.Count > 1 ? string.Empty : pages[0].Name);
            }

            e.Effect = (removed ? DragDropEffects.Move : DragDropEffects.None);
            _dropItem = -1;
            lv.Refresh();
        }
        private void lvPages_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }
        /// <summary>
        /// All rows except the drop target take default drawing; the target's drawing is left to
        /// DrawSubItem.
        /// </summary>
        private void lvPages_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            if (_dropItem < 0 || e.ItemIndex != _dropItem)
                e.DrawDefault = true;
        }
        /// <summary>
        /// Every sub-item is default-drawn; in edit mode the drop target's first column also gets
        /// an insertion line over its label bounds, shifted one pixel right and one up.
        /// </summary>
        private void lvPages_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (object.ReferenceEquals(lv, null) || !EditMode) return;
            if (e.ColumnIndex == 0 && _dropItem >= 0 && e.ItemIndex == _dropItem)
            {
                Graphics g = e.Graphics;
                Rectangle frame = lv.GetItemRect(_dropItem, ItemBoundsPortion.Label);
                frame.Offset(1, -1);
                ListViewEx.ListViewEx.DrawItemLine(g, frame);
            }
        }

        #endregion
        #endregion
    }
}
