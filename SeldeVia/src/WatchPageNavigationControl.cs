/*
 * A Windows Forms user control that pairs a dockable tree of watch pages with a breadcrumb bar,
 * Back and Home buttons and a panel that hosts the current page control. The tree is rebuilt from
 * Manager.Data's root page by walking the available items of each page recursively, and inherited
 * pages are keyed by an object id appended after a '|'. Navigation goes through SetPage(path): it
 * syncs the tree selection, pushes the path onto a history stack, asks the Manager for the page
 * control and swaps that control into the panel. The Init flag makes the tree's AfterSelect
 * handler ignore selection changes made by the code itself. Manager must be assigned before
 * InitControl, Start, navigation or disposal, because nearly every member dereferences it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RainbowData;
using TD.SandDock;

namespace SeldeVia
{
    #region Class|Structure -> WatchPageNavigationControl
    internal sealed class WatchPageNavigationControl : UserControl
    {
        #region Field|Constant -> PropertyCategory
        private const string PropertyCategory = "Misc";
        #endregion

        /// <summary>
        /// Dock container size remembered while the window is not minimized; _PagesResize puts it
        /// back when the window is restored from minimized.
        /// </summary>
        private Size _sizeDock;
        /// <summary>
        /// Last window state passed to _PagesResize; dcPages_Resize records the size only while
        /// this is not Minimized.
        /// </summary>
        private FormWindowState _oldstate;
        private IContainer components;
        private TableLayoutPanel tablePage;
        private WatchPageBreadCrumpControl ucPage;
        private Button btnRoot;
        private Button btnBack;
        private HelpProviderEx helpProvider;
        private Panel plPage;
        private SandDockManager sandDockManager;
        private DockContainer dcTree;
        private DockableWindow dwTree;
        private TreeView tvPages;
        private ContextMenuStrip ctxTree;
        private ToolStripMenuItem mnuTreeGoto;
        private ToolStripSeparator mnuTreeSep1;
        private ToolStripMenuItem mnuTreeCopy;
        private ToolStripSeparator mnuTreeSep2;
        private ToolStripMenuItem mnuTreeRefresh;
        private ImageList imgPages;

        /// <summary>
        /// Navigation history of tree paths, with the current page on top. Going back pops the
        /// current entry and the previous one, then SetPage pushes the previous one again: [A,B,C]
        /// becomes [A] and then [A,B].
        /// </summary>
        private readonly Stack<string> _ph = new Stack<string>();
        #region Constructor -> WatchPageNavigationControl()
        public WatchPageNavigationControl()
        {
            InitializeComponent();
            // Both buttons stay disabled until a navigation enables them.
            btnBack.Enabled = false;
            btnRoot.Enabled = false;
        }
        #endregion
        #region Method -> Dispose(disposing)
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Manager.Shut runs before the designer components are released.
                ShutControl();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Property -> HelpNamespace
        [Browsable(false)]
        [Category(PropertyCategory)]
        public string HelpNamespace
        {
            get { return helpProvider.HelpNamespace; }
            set { helpProvider.HelpNamespace = value; }
        }
        #endregion
        #region Property -> Init
        /// <summary>
        /// While true, tvPages_AfterSelect ignores selection changes; the getter is private, so
        /// only this class reads the flag.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Init { private get; set; }
        #endregion
        #region Property -> Manager
        [Category(PropertyCategory)]
        [Browsable(false)]
        public WatchPageManager Manager { get; set; }
        #endregion
        #region Property -> Tree
        /// <summary>
        /// Root node of the last built tree; it is handed to the breadcrumb control and searched by
        /// PageExists.
        /// </summary>
        public TreeNode Tree { get; set; }
        #endregion

        #region Method -> InitControl()
        public void InitControl()
        {
            Manager.ContainerControl = this;
        }
        #endregion
        #region Method -> Start()
        /// <summary>
        /// Init stays true for the whole rebuild, so the tree selections that FillPages makes do
        /// not start their own navigation through AfterSelect.
        /// </summary>
        public void Start()
        {
            Init = true;
            plPage.Controls.Clear();
            Manager.Start();
            FillPages();
            Init = false;
        }
        #endregion
        #region Method -> InitTree()
        private void InitTree()
        {
            // Must run after FillPages assigns Tree, so the breadcrumb gets the freshly built
            // nodes.
            ucPage.Tree = Tree;
            ucPage.Data = Manager.Data;
        }
        #endregion
        #region Method -> Stop()
        public void Stop()
        {
            Manager.Stop(false);
        }
        #endregion
        #region Method -> UpdateControl()
        public void UpdateControl()
        {
            // Refreshes the manager, then rebuilds the tree and navigates again to the previously
            // selected page.
            Manager.Update();
            FillPages();
        }
        #endregion
        #region Method -> LoadControl()
        public void LoadControl()
        {
            // After loading, the root page is shown.
            Manager.Load();
            SelectRoot();
        }
        #endregion
        #region Method -> ShutControl()
        public void ShutControl()
        {
            Manager.Shut();
        }
        #endregion
        #region Method -> SetPage(path)
        /// <summary>
        /// An empty or null path means "go back". Returns true only when the manager produced a
        /// page control for the path.
        /// </summary>
        public bool SetPage(string path)
        {
            if(string.IsNullOrEmpty(path))
            {
                // With fewer than two entries there is nothing to go back to, so the root page
                // name is used and nothing is popped.
                if(_ph.Count>1)
                {
                    _ph.Pop();
                    path = _ph.Pop();
                    btnBack.Enabled=_ph.Count > 0;
                }
                else
                {
                    path = Manager.Data.RootPage.Name;
                    btnBack.Enabled = false;
                }
                // The entry is replaced by the path of the matching tree node; with no match,
                // SelectTree returns an empty string.
                path = SelectTree(path,WatchNode.PageType.Path);
            }
            else
            {
                btnBack.Enabled = true;
                // For an explicit path, the tree selection is synced but its return value is
                // ignored, so the given path is pushed unchanged.
                SelectTree(path,WatchNode.PageType.Path);
            }
            // The path is pushed before Manager.SetPage runs, so the entry stays even when no page
            // control comes back.
            _ph.Push(path);
            var pg = Manager.SetPage(path,null);
            if(!ReferenceEquals(pg,null))
            {
                plPage.Controls.Clear();
                plPage.Controls.Add(pg);
                // Home is enabled only when the page defines a Home page.
                btnRoot.Enabled = !string.IsNullOrEmpty(pg.Property.Home);
                ucPage.SetNode(path);
                return true;
            }
            return false;
        }
        #endregion
        #region Method -> FillPages()
        /// <summary>
        /// Remembers the selected node's WatchNode, re-evaluates the pages and rebuilds the tree
        /// under the single existing root node. It then navigates back to the remembered node's
        /// path, or to the root page if nothing was selected. Returns the root node.
        /// </summary>
        public TreeNode FillPages()
        {
            WatchNode rd = null;
            var selected = tvPages.SelectedNode;
            if(!ReferenceEquals(selected,null))
            {
                rd = selected.Tag as WatchNode;
            }
            Manager.EvalPages();
            tvPages.BeginUpdate();
            var root = tvPages.Nodes[0];
            BuildTree(root,Manager.SecurityLevel,true);
            root.Expand();
            tvPages.EndUpdate();
            Tree = root;
            InitTree();
            // When a node was selected, SetPage(WatchNode) pops the entry that its navigation
            // pushed, so a rebuild adds no history.
            SetPage(rd);
            return root;
        }
        /// <summary>
        /// Marks each page of fd with whether some node anywhere under Tree has that page name and
        /// has fd.Name as its Parent. It sets the flags on fd's pages and returns the same
        /// collection.
        /// </summary>
        private IEnumerable<WatchPage> PageExists(WatchFileData fd)
        {
            var root = Tree;
            var pages = fd.Pages;
            foreach(var pg in pages)
            {
                pg.Exists = NodeExistsDeep(root,pg.Name,fd.Name);
            }
            return pages;
        }
        /// <summary>
        /// Each row shows TextName, or Name when TextName is empty, coloured by Exists. The page
        /// name goes in the second column and in Tag.
        /// </summary>
        private static void FillPages(ListView lvPages,IEnumerable<WatchPage> pages)
        {
            lvPages.BeginUpdate();
            lvPages.Items.Clear();
            foreach(var pg in pages)
            {
                var item = new ListViewItem(string.IsNullOrEmpty(pg.TextName)?pg.Name:pg.TextName)
                {
                    ForeColor=pg.Exists?Definitions.ColorLinked:Definitions.ColorNotLinked,
                    Tag=pg.Name
                };
                item.SubItems.Add(pg.Name);
                lvPages.Items.Add(item);
            }
            lvPages.EndUpdate();
        }
        public void FillPages(ListView lvPages,WatchFileData fd)
        {
            FillPages(lvPages,PageExists(fd));
        }
        /// <summary>
        /// Resets the root node to the data's root page and clears its children. The root's Name,
        /// Inherit and Path are all the root page name, so a root page "Main" has path "Main". A
        /// state image index of -1 shows no state image.
        /// </summary>
        private void BuildTree(TreeNode root,int seclvl,bool read)
        {
            var rpg = Manager.Data.RootPage;
            var name = string.IsNullOrEmpty(rpg.TextName)?rpg.Name:rpg.TextName;
            root.Text = name;
            root.Name = rpg.Name;
            root.Nodes.Clear();
            root.Tag = new WatchNode
            {
                Name=rpg.Name,
                Inherit=rpg.Name,
                Path=rpg.Name,
                Page=rpg,
                Parent = rpg.FileData
            };
            root.StateImageIndex = -1;
            _BuildTree(root,rpg,seclvl,read);
        }
        /// <summary>
        /// Adds one child node per available item of rpg whose page is visible at seclvl, and skips
        /// items whose page is not visible. Then it recurses into each new child unless that child
        /// repeats a page found on its ancestor chain.
        /// </summary>
        private void _BuildTree(TreeNode node,WatchPage rpg,int seclvl,bool read)
        {
            var wn = node.Tag as WatchNode;
            if(ReferenceEquals(wn,null))
            {
                return;
            }
            // When read is set, an inherited page is evaluated with this node's inherit id before
            // its items are walked.
            if(read && rpg.Inherited)
                Manager.EvalPage(rpg,wn.InheritId);
            foreach(var rpi in rpg.Items.Where(i => i.Avail))
            {
                ObjectId id = null;
                var rpn = rpi.Page;
                var rpp = Manager.Data.GetVisiblePage(rpn,seclvl);
                if(!ReferenceEquals(rpp,null))
                {
                    if(rpp.Inherited)
                    {
                        // An inherited page under an inherited page reuses the parent node's id.
                        // Otherwise the item's text id wins over the item's own id, because it is
                        // assigned second.
                        if(rpg.Inherited)
                        {
                            //optimized inheritance
                            //using page's inherit object-id
                            id = wn.InheritId;
                        }
                        else
                        {
                            //build inheritance from item
                            var ri = rpi.Item;
                            if(!ReferenceEquals(ri,null))
                            {
                                id = ri.ObjectId; //item's object-id
                            }
                            var rt = rpi.Text;
                            if(!ReferenceEquals(rt,null))
                            {
                                id = rt.ObjectId; //item's text object-id
                            }
                        }
                        if(!ReferenceEquals(id,null) && id.Valid)
                        {
                            // A valid id turns the key into "name|id", so the same page inherited
                            // for different objects becomes a separate node.
                            rpn += '|' + id.BuildNoMember();
                        }
                    }
                    // Skips the item when a direct child with this key already exists, which
                    // avoids duplicate siblings.
                    if(!NodeExists(node,rpn))
                    {
                        // A page already present on the ancestor chain gets state image 1
                        // ("Cycle16x16.gif") and is not expanded. Without this check, pages that
                        // link to each other would make the recursion endless.
                        var ar = NodeExistsAncestors(node,rpn);
                        var text = rpp.Inherited && !ReferenceEquals(id,null)?
                            Manager.GetPageName(rpp,id):
                            string.IsNullOrEmpty(rpp.TextName)?rpp.Name:rpp.TextName;
                        // For example, a child "Pump" under root "Main" gets the path "Main/Pump",
                        // and its own child "Valve" gets "Main/Pump/Valve".
                        var path = wn.Path + '/' + rpn;
                        var rn = new TreeNode(text)
                        {
                            Name=rpp.Name,
                            StateImageIndex=ar?1:-1,
                            Tag = new WatchNode
                            {
                                Name=rpp.Name,
                                Inherit=rpn,
                                Path=path,
                                Page=rpp,
                                InheritId=id,
                                    Parent = rpp.FileData
                            }
                        };
                        node.Nodes.Add(rn);
                        if(!ar)_BuildTree(rn,rpp,seclvl,read);
                    }
                }
            }
        }
        /// <summary>
        /// Depth-first search of the subtree. &amp;&amp; binds tighter than ||, so the node's own
        /// name-and-parent test is one alternative and the search of its children is the other.
        /// </summary>
        private static bool NodeExistsDeep(TreeNode node, string pg, string name)
        {
            if(ReferenceEquals(node,null))
            {
                return false;
            }
            var wn = node.Tag as WatchNode;
            return !ReferenceEquals(wn,null) && wn.Equals(pg,WatchNode.PageType.Name) && string.Equals(wn.Parent,name) || node.Nodes.Cast<TreeNode>().Any(nd => NodeExistsDeep(nd,pg,name));
        }
        /// <summary>
        /// Tests the node itself, then follows the Parent links up to the tree root.
        /// </summary>
        private static bool NodeExistsAncestors(TreeNode node, string pg)
        {
            var wn = node.Tag as WatchNode;
            return !ReferenceEquals(wn,null) && wn.Equals(pg,WatchNode.PageType.Name) || !ReferenceEquals(node.Parent,null) && NodeExistsAncestors(node.Parent,pg);
        }
        /// <summary>
        /// Looks only at direct children, comparing each by PageType.Path.
        /// </summary>
        private static bool NodeExists(TreeNode parent,string pg)
        {
            return parent.Nodes.Cast<TreeNode>().Select(tn => tn.Tag as WatchNode).Any(wn => wn.Equals(pg,WatchNode.PageType.Path));
        }
        /// <summary>
        /// Pre-order search: returns root if its tag matches, otherwise the first match found in
        /// the children in order, or null if there is none.
        /// </summary>
        internal static TreeNode FindNodeByName(TreeNode root,string page,WatchNode.PageType type)
        {
            var wn = root.Tag as WatchNode;
            return ReferenceEquals(wn,null) || !wn.Equals(page,type)?
                root.Nodes.Cast<TreeNode>().Select(node => FindNodeByName(node,page,type)).FirstOrDefault(node => !ReferenceEquals(node,null)):
                root;
        }
        private void SetPage(WatchNode wn)
        {
            if(ReferenceEquals(wn,null))
            {
                SelectRoot();
                return;
            }
            // Navigates, then removes the history entry that this navigation pushed.
            SetPage(wn.Path);
            _ph.Pop();
            btnBack.Enabled = _ph.Count > 0;
        }
        #endregion
        #region Method -> ResizePages()
        /// <summary>
        /// The root node's path is the root page name, as BuildTree sets it.
        /// </summary>
        private void SelectRoot()
        {
            var root = tvPages.Nodes[0];
            if (ReferenceEquals(root, null))
            {
                return;
            }
            var wn = root.Tag as WatchNode;
            if(!ReferenceEquals(wn,null))
            {
                SetPage(wn.Path);
            }
        }
        /// <summary>
        /// The host calls this with the form's window state. Restoring from minimized puts back the
        /// remembered dock size unless the tree window is collapsed. Any other non-minimized state
        /// records the current size. Minimizing leaves the size untouched.
        /// </summary>
        public void _PagesResize(FormWindowState state )
        {
            if(state != FormWindowState.Minimized)
            {
                if(_oldstate == FormWindowState.Minimized)
                {
                    if(!dwTree.Collapsed)
                    {
                        dcTree.Size = _sizeDock;
                    }
                }
                else
                {
                    _sizeDock = dcTree.Size;
                }
            }
            _oldstate = state;
        }
        #endregion
        #region Method -> dcPages_Resize(sender,e)
        private void dcPages_Resize(object sender,EventArgs e)
        {
            // The container shrinks while the window is minimized, and recording that size would
            // lose the width to restore.
            if(_oldstate != FormWindowState.Minimized)
            {
                _sizeDock = dcTree.Size;
            }
        }
        #endregion
        #region Method -> GetCurrentWatchPageControl()
        private WatchPageControl GetCurrentWatchPageControl()
        {
            // Returns the page control that SetPage placed in the panel, or null if the panel is
            // empty.
            return plPage.Controls.OfType<WatchPageControl>().FirstOrDefault();
        }
        #endregion
        #region Method -> btnRoot_Click(sender, e)
        private void btnRoot_Click(object sender, EventArgs e)
        {
            var wpg = GetCurrentWatchPageControl();
            if (ReferenceEquals(wpg, null))
            {
                return;
            }
            var rp = wpg.Property;
            var pg = rp.Home;
            if (string.IsNullOrEmpty(pg))
            {
                // Falls back to the root page when the current page has no Home.
                pg = Manager.Data.RootPage.Name;
            }
            // History is cleared. SetPage with a non-empty path then enables Back again and pushes
            // the target as the only entry.
            _ph.Clear();
            btnBack.Enabled = false;
            SetPage(pg);
        }
        #endregion
        #region Method -> btnBack_Click(sender,e)
        private void btnBack_Click(object sender,EventArgs e)
        {
            // An empty path selects the "go back" branch of SetPage.
            SetPage(string.Empty);
        }
        #endregion
        #region Method -> ucPage_NodeSelection(sender, e)
        private void ucPage_NodeSelection(object sender,WatchPageBreadCrumpControl.NodeEventArgs e)
        {
            // If no tree node matches, SelectTree returns an empty string, which SetPage treats as
            // "go back".
            var page = SelectTree(e.Path,WatchNode.PageType.Path);
            SetPage(page);
        }
        /// <summary>
        /// Keeps the current selection if it already matches; otherwise searches from the root.
        /// Returns the node's path, or an empty string when the tree is empty or nothing matches.
        /// Init is saved and restored rather than cleared, so calls made during Start leave Init
        /// true.
        /// </summary>
        internal string SelectTree(string name,WatchNode.PageType type)
        {
            if(ReferenceEquals(tvPages,null) || tvPages.Nodes.Count==0)
            {
                return string.Empty;
            }
            
            var node = tvPages.SelectedNode;
            if(!ReferenceEquals(node,null))
            {
                var wnd = node.Tag as WatchNode;
                if(!ReferenceEquals(wnd,null) && !wnd.Equals(name,type))
                {
                    node = null;
                }
            }
            if (ReferenceEquals(node, null))
            {
                var root = tvPages.Nodes[0];
                if (!ReferenceEquals(root, null))
                {
                    node = FindNodeByName(root, name, type);
                }
            }
            if(ReferenceEquals(node,null))
            {
                return string.Empty;
            }
            var init = Init;
            Init = true;
            tvPages.SelectedNode = node;
            node.EnsureVisible();
            Init = init;
            var wn = node.Tag as WatchNode;
            if(!ReferenceEquals(wn,null))
            {
                return wn.Path;
            }
            return null;
        }
        #endregion
        #region Method -> tvPages_AfterSelect(sender, e)
        private void tvPages_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if(Init)
            {
                return;
            }
            var wn = e.Node.Tag as WatchNode;
            if(ReferenceEquals(wn,null))
            {
                return;
            }
            // Init blocks re-entry while SetPage changes the selection; afterwards the clicked
            // node is selected again and scrolled into view.
            Init = true ;
            SetPage(wn.Path);
            Init = false;
            tvPages.SelectedNode = e.Node;
            tvPages.SelectedNode.EnsureVisible();
        }
        #endregion
        #region Method -> tvPages_ItemDrag(sender,e)
        /// <summary>
        /// Starts a copy drag that carries the page's Data as Unicode text.
        /// </summary>
        private void tvPages_ItemDrag(object sender,ItemDragEventArgs e)
        {
            var tn = e.Item as TreeNode;
            if(ReferenceEquals(tn,null))
            {
                return;
            }
            var wn = tn.Tag as WatchNode;
            if(ReferenceEquals(wn,null))
            {
                return;
            }
            var pg = Manager.Data.GetPage(wn.Name);
            if(ReferenceEquals(pg,null))
            {
                return;
            }
            var dataObject = new DataObject();
            // The node's inherit id is stored on the page from Manager.Data before its Data text
            // is read.
            pg.InheritObjectId = wn.InheritId;
            dataObject.SetText(pg.Data,TextDataFormat.UnicodeText);
            tvPages.DoDragDrop(dataObject,DragDropEffects.Copy);
        }
        #endregion
        #region Method -> tvPages_DragOver(sender,e)
        /// <summary>
        /// Allows a copy only when the dragged text parses into at least one page and every parsed
        /// page name matches the node under the cursor.
        /// </summary>
        private void tvPages_DragOver(object sender,DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            var tv = sender as TreeView;
            if(ReferenceEquals(tv,null))
            {
                return;
            }
            var data = e.Data.GetData(DataFormats.UnicodeText) as string;
            if(ReferenceEquals(data,null))
            {
                return;
            }
            
            var pgs = WatchPage.DataMultiple(data,null,null);
            if(pgs.Count==0)
            {
                return;
            }
            // Drag coordinates are screen-based and must be converted before hit-testing the tree.
            var pt = tv.PointToClient(new Point(e.X,e.Y));
            var node = tv.GetNodeAt(pt);
            if(ReferenceEquals(node,null))
            {
                return;
            }
            var wn = node.Tag as WatchNode;
            if(ReferenceEquals(wn,null))
            {
                return;
            }
            if(pgs.All(w => wn.Equals(w.Name,WatchNode.PageType.Name)))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }
        #endregion
        #region Method -> tvPages_DragDrop(sender,e)
        /// <summary>
        /// Adds a link on the target page for each dropped page whose name matches the target node,
        /// then reloads the page and raises its update.
        /// </summary>
        private void tvPages_DragDrop(object sender,DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            var tv = sender as TreeView;
            if(ReferenceEquals(tv,null))
            {
                return;
            }
            var data = e.Data.GetData(DataFormats.UnicodeText) as string;
            if(ReferenceEquals(data,null))
            {
                return;
            }
            var pgs = WatchPage.DataMultiple(data,null,null);
            if(pgs.Count == 0)
            {
                return;
            }
            var pt = tv.PointToClient(new Point(e.X,e.Y));
            var node = tv.GetNodeAt(pt);
            if(ReferenceEquals(node,null))
            {
                return;
            }
            var wn = node.Tag as WatchNode;
            if(ReferenceEquals(wn,null))
            {
                return;
            }
            var page = Manager.Data.GetPage(wn.Name);
            foreach(var pg in pgs.Where(w => wn.Equals(w.Name,WatchNode.PageType.Name)))
            {
                Manager.AddLink(page.Name,pg);
            }
            Manager.Load(page.Name);
            Manager.OnUpdatePage(page.Name,null);
        }
        #endregion
        #region Method -> tvPages_MouseDown(sender,e)
        private void tvPages_MouseDown(object sender,MouseEventArgs e)
        {
            var tv = sender as TreeView;
            if (ReferenceEquals(tv, null))
            {
                return;
            }
            var node = tv.GetNodeAt(e.X,e.Y);
            // A right click first selects the node under the cursor, so the context menu acts on
            // that node.
            if (!ReferenceEquals(node, null) && e.Button == MouseButtons.Right)
            {
                tv.SelectedNode = node;
            }
        }
        #endregion
        #region Method -> ctxTree_Opening(sender,e)
        private void ctxTree_Opening(object sender, CancelEventArgs e)
        {
            var handled = false;
            var sel = tvPages.SelectedNode;
            if(!ReferenceEquals(sel,null))
            {
                var wn = sel.Tag as WatchNode;
                handled = !ReferenceEquals(wn, null);
            }
            // Goto and Copy need a selected node with a WatchNode tag; Refresh is always
            // available.
            mnuTreeGoto.Enabled = handled;
            mnuTreeCopy.Enabled = handled;
        }
        #endregion
        #region Method -> mnuTreeGoto_Click(sender,e)
        private void mnuTreeGoto_Click(object sender,EventArgs e)
        {
            var tn = tvPages.SelectedNode;
            if (ReferenceEquals(tn, null))
            {
                return;
            }
            var wn = tn.Tag as WatchNode;
            if(!ReferenceEquals(wn,null))
            {
                Manager.OnGotoPage(wn.Path,true);
            }
        }
        #endregion
        #region Method -> mnuTreeCopy_Click(sender,e)
        private void mnuTreeCopy_Click(object sender,EventArgs e)
        {
            var tn = tvPages.SelectedNode;
            if (ReferenceEquals(tn, null))
            {
                return;
            }
            var wn = tn.Tag as WatchNode;
            if (ReferenceEquals(wn, null))
            {
                return;
            }
            var pg = Manager.Data.GetPage(wn.Name);
            if (ReferenceEquals(pg, null))
            {
                return;
            }
            // Same page text as a tree drag, with the node's inherit id set first.
            pg.InheritObjectId = wn.InheritId;
            Clipboard.SetText(pg.Data, TextDataFormat.UnicodeText);
        }
        #endregion
        #region Method -> mnuTreeRefresh_Click(sender,e)
        private void mnuTreeRefresh_Click(object sender,EventArgs e)
        {
            // Rebuilds the tree and keeps the current selection.
            FillPages();
        }
        #endregion
        #region Method -> InitializeComponent()
        /// <summary>
        /// The designer places the breadcrumb in column 0, Back in column 1 and Home in column 2,
        /// with the page panel spanning the second row. The single "Root" node it adds is the one
        /// that BuildTree relabels. imgPages supplies the state images at index 0 and 1.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(WatchPageNavigationControl));
            var tnRoot = new TreeNode("Root");
            tablePage = new TableLayoutPanel();
            ucPage = new WatchPageBreadCrumpControl();
            btnRoot = new Button();
            btnBack = new Button();
            plPage = new Panel();
            helpProvider = new HelpProviderEx();
            dwTree = new DockableWindow();
            tvPages = new TreeView();
            ctxTree = new ContextMenuStrip(components);
            mnuTreeGoto = new ToolStripMenuItem();
            mnuTreeSep1 = new ToolStripSeparator();
            mnuTreeCopy = new ToolStripMenuItem();
            mnuTreeSep2 = new ToolStripSeparator();
            mnuTreeRefresh = new ToolStripMenuItem();
            dcTree = new DockContainer();
            sandDockManager = new SandDockManager();
            imgPages = new ImageList(components);
            tablePage.SuspendLayout();
            dwTree.SuspendLayout();
            ctxTree.SuspendLayout();
            dcTree.SuspendLayout();
            SuspendLayout();
            // tablePage
            tablePage.ColumnCount = 3;
            tablePage.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tablePage.ColumnStyles.Add(new ColumnStyle());
            tablePage.ColumnStyles.Add(new ColumnStyle());
            tablePage.Controls.Add(ucPage, 0, 0);
            tablePage.Controls.Add(btnRoot, 2, 0);
            tablePage.Controls.Add(btnBack, 1, 0);
            tablePage.Controls.Add(plPage, 0, 1);
            tablePage.Dock = DockStyle.Fill;
            helpProvider.SetHelpKeyword(tablePage, "");
            helpProvider.SetHelpString(tablePage, "");
            tablePage.Location = new Point(204, 0);
            tablePage.Name = "tablePage";
            tablePage.RowCount = 2;
            tablePage.RowStyles.Add(new RowStyle());
            tablePage.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tablePage.Size = new Size(462, 422);
            tablePage.TabIndex = 5;
            // ucPage
            ucPage.Dock = DockStyle.Fill;
            helpProvider.SetHelpKeyword(ucPage, "");
            helpProvider.SetHelpString(ucPage, "");
            ucPage.Location = new Point(3, 3);
            ucPage.Name = "ucPage";
            ucPage.Padding = new Padding(5);
            ucPage.Size = new Size(314, 36);
            ucPage.TabIndex = 0;
            ucPage.NodeSelection += ucPage_NodeSelection;
            // btnRoot
            btnRoot.Dock = DockStyle.Fill;
            helpProvider.SetHelpKeyword(btnRoot, "");
            helpProvider.SetHelpString(btnRoot, "");
            btnRoot.Image = (Image)resources.GetObject("btnRoot.Image");
            btnRoot.ImageAlign = ContentAlignment.MiddleLeft;
            btnRoot.Location = new Point(389, 3);
            btnRoot.Name = "btnRoot";
            btnRoot.Size = new Size(70, 36);
            btnRoot.TabIndex = 1;
            btnRoot.Text = "Home";
            btnRoot.TextAlign = ContentAlignment.MiddleRight;
            btnRoot.UseVisualStyleBackColor = true;
            btnRoot.Click += btnRoot_Click;
            // btnBack
            btnBack.Dock = DockStyle.Fill;
            helpProvider.SetHelpKeyword(btnBack, "");
            helpProvider.SetHelpString(btnBack, "");
            btnBack.Image = (Image)resources.GetObject("btnBack.Image");
            btnBack.ImageAlign = ContentAlignment.MiddleLeft;
            btnBack.Location = new Point(323, 3);
            btnBack.Name = "btnBack";
            btnBack.Size = new Size(60, 36);
            btnBack.TabIndex = 3;
            btnBack.Text = "Back";
            btnBack.TextAlign = ContentAlignment.MiddleRight;
            btnBack.UseVisualStyleBackColor = true;
            btnBack.Click += btnBack_Click;
            // plPage
            tablePage.SetColumnSpan(plPage, 3);
            plPage.Dock = DockStyle.Fill;
            helpProvider.SetHelpKeyword(plPage, "");
            helpProvider.SetHelpString(plPage, "");
            plPage.Location = new Point(0, 42);
            plPage.Margin = new Padding(0);
            plPage.Name = "plPage";
            plPage.Size = new Size(462, 380);
            plPage.TabIndex = 4;
            // dwTree
            dwTree.AllowClose = false;
            dwTree.Controls.Add(tvPages);
            dwTree.Guid = new Guid("1d9258bb-8146-4bdc-8a0b-e06d571337c0");
            helpProvider.SetHelpKeyword(dwTree, "");
            helpProvider.SetHelpString(dwTree, "");
            dwTree.Location = new Point(0, 18);
            dwTree.Name = "dwTree";
            dwTree.Size = new Size(200, 380);
            dwTree.TabImage = Properties.Resources.HMI16x16;
            dwTree.TabIndex = 0;
            dwTree.TabText = "Tree";
            dwTree.Text = "Navigation Tree";
            dwTree.ToolTipText = "Navigation tree of watch pages";
            // tvPages
            tvPages.AllowDrop = true;
            tvPages.ContextMenuStrip = ctxTree;
            tvPages.Dock = DockStyle.Fill;
            helpProvider.SetHelpKeyword(tvPages, "");
            helpProvider.SetHelpString(tvPages, "");
            tvPages.HideSelection = false;
            tvPages.Location = new Point(0, 0);
            tvPages.Name = "tvPages";
            tnRoot.Name = "tnRoot";
            tnRoot.Text = "Root";
            tvPages.Nodes.AddRange(new[] { tnRoot });
            tvPages.Size = new Size(200, 380);
            tvPages.StateImageList = imgPages;
            tvPages.TabIndex = 1;
            tvPages.ItemDrag += tvPages_ItemDrag;
            tvPages.AfterSelect += tvPages_AfterSelect;
            tvPages.DragDrop += tvPages_DragDrop;
            tvPages.DragOver += tvPages_DragOver;
            tvPages.MouseDown += tvPages_MouseDown;
            // ctxTree
            helpProvider.SetHelpKeyword(ctxTree, "");
            helpProvider.SetHelpString(ctxTree, "");
            ctxTree.Items.AddRange(new ToolStripItem[] { mnuTreeGoto, mnuTreeSep1, mnuTreeCopy, mnuTreeSep2, mnuTreeRefresh });
            ctxTree.Name = "ctxPages";
            ctxTree.Size = new Size(155, 82);
            ctxTree.Opening += ctxTree_Opening;
            // mnuTreeGoto
            mnuTreeGoto.Name = "mnuTreeGoto";
            mnuTreeGoto.ShortcutKeys = Keys.F12;
            mnuTreeGoto.Size = new Size(154, 22);
            mnuTreeGoto.Text = "Goto Page";
            mnuTreeGoto.ToolTipText = "Switch Page Between Navigation and Engineering View";
            mnuTreeGoto.Click += mnuTreeGoto_Click;
            // mnuTreeSep1
            mnuTreeSep1.Name = "mnuTreeSep1";
            mnuTreeSep1.Size = new Size(151, 6);
            // mnuTreeCopy
            mnuTreeCopy.Image = Properties.Resources.Copy16x16;
            mnuTreeCopy.Name = "mnuTreeCopy";
            mnuTreeCopy.ShortcutKeys = Keys.Control | Keys.C;
            mnuTreeCopy.Size = new Size(154, 22);
            mnuTreeCopy.Text = "&Copy";
            mnuTreeCopy.ToolTipText = "Copy Page Node Into Clipboard";
            mnuTreeCopy.Click += mnuTreeCopy_Click;
            // mnuTreeSep2
            mnuTreeSep2.Name = "mnuTreeSep2";
            mnuTreeSep2.Size = new Size(151, 6);
            // mnuTreeRefresh
            mnuTreeRefresh.Image = Properties.Resources.Refresh16x16;
            mnuTreeRefresh.Name = "mnuTreeRefresh";
            mnuTreeRefresh.ShortcutKeys = Keys.F5;
            mnuTreeRefresh.Size = new Size(154, 22);
            mnuTreeRefresh.Text = "Refresh";
            mnuTreeRefresh.ToolTipText = "Rebuild The Tree";
            mnuTreeRefresh.Click += mnuTreeRefresh_Click;
            // dcTree
            dcTree.ContentSize = 200;
            dcTree.Controls.Add(dwTree);
            dcTree.Dock = DockStyle.Left;
            helpProvider.SetHelpKeyword(dcTree, "");
            helpProvider.SetHelpString(dcTree, "");
            dcTree.LayoutSystem = new SplitLayoutSystem(new SizeF(250F, 400F), Orientation.Horizontal, new LayoutSystemBase[]
            {
                new ControlLayoutSystem(new SizeF(250F, 400F), new DockControl[] { dwTree }, dwTree)
            });
            dcTree.Location = new Point(0, 0);
            dcTree.Manager = sandDockManager;
            dcTree.Name = "dcTree";
            dcTree.Size = new Size(204, 422);
            dcTree.TabIndex = 6;
            dcTree.Resize += dcPages_Resize;
            // sandDockManager
            sandDockManager.DockSystemContainer = this;
            sandDockManager.OwnerForm = null;
            // imgPages
            imgPages.ImageStream = (ImageListStreamer)resources.GetObject("imgPages.ImageStream");
            imgPages.TransparentColor = Color.Transparent;
            imgPages.Images.SetKeyName(0, "HMI16x16.gif");
            imgPages.Images.SetKeyName(1, "Cycle16x16.gif");
            // WatchPageNavigationControl
            AutoScaleDimensions = new SizeF(6F, 13F);
            Controls.Add(tablePage);
            Controls.Add(dcTree);
            helpProvider.SetHelpKeyword(this, "");
            helpProvider.SetHelpString(this, "");
            Name = "WatchPageNavigationControl";
            Size = new Size(666, 422);
            tablePage.ResumeLayout(false);
            dwTree.ResumeLayout(false);
            ctxTree.ResumeLayout(false);
            dcTree.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
    #endregion
}
