using System.Windows.Forms;

namespace SeldeVia
{
    sealed internal partial class WatchPageEngineeringControl
    {
        private System.ComponentModel.IContainer components;
        private TD.SandDock.SandDockManager sandDockManager;
        private HelpProviderEx helpProvider;
        private ContextMenuStrip ctxDocMenu;
        private ToolStripMenuItem mnuCloseTab;
        private ToolStripMenuItem mnuCloseOtherTabs;
        private ToolStripMenuItem mnuCloseAllTabs;
        private ToolStripSeparator sep3;
        private ToolStripMenuItem mnuFloatTab;
        private ToolStripMenuItem mnuDockTab;
        private ContextMenuStrip ctxWindow;
        private ToolStripMenuItem mnuFloat;
        private ToolStripMenuItem mnuDock;
        private ToolStripMenuItem mnuAutoHide;
        private ToolStripMenuItem mnuEditTab;
        private ToolStripSeparator sep1;
        private ListViewEx.ListViewEx lvPages;
        private ColumnHeader colName;
        private ColumnHeader colPage;
        private ContextMenuStrip ctxPages;
        private ToolStripMenuItem mnuNew;
        private ToolStripSeparator mnuSep0;
        private ToolStripMenuItem mnuGoto;
        private ToolStripSeparator mnuSep1;
        private ToolStripMenuItem mnuCopyPage;
        private ToolStripMenuItem mnuCopy;
        private ToolStripMenuItem mnuPaste;
        private ToolStripSeparator mnuSep2;
        private ToolStripMenuItem mnuDelete;
        private ToolStripMenuItem mnuOpen;
        private ToolStripSeparator mnuSep4;
        private SplitContainer splitPages;
        private ToolStripSeparator mnuSep5;
        private ToolStripMenuItem mnuRefresh;
        private ToolStripMenuItem mnuReference;
        private ToolStripSeparator mnuSep3;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.sandDockManager = new TD.SandDock.SandDockManager();
            this.splitPages = new SplitContainer();
            this.lvPages = new ListViewEx.ListViewEx();
            this.colName = new ColumnHeader();
            this.colPage = new ColumnHeader();
            this.ctxPages = new ContextMenuStrip(this.components);
            this.mnuOpen = new ToolStripMenuItem();
            this.mnuSep0 = new ToolStripSeparator();
            this.mnuNew = new ToolStripMenuItem();
            this.mnuSep1 = new ToolStripSeparator();
            this.mnuGoto = new ToolStripMenuItem();
            this.mnuSep2 = new ToolStripSeparator();
            this.mnuReference = new ToolStripMenuItem();
            this.mnuSep3 = new ToolStripSeparator();
            this.mnuCopyPage = new ToolStripMenuItem();
            this.mnuCopy = new ToolStripMenuItem();
            this.mnuPaste = new ToolStripMenuItem();
            this.mnuSep4 = new ToolStripSeparator();
            this.mnuDelete = new ToolStripMenuItem();
            this.mnuSep5 = new ToolStripSeparator();
            this.mnuRefresh = new ToolStripMenuItem();
            this.ctxDocMenu = new ContextMenuStrip(this.components);
            this.mnuEditTab = new ToolStripMenuItem();
            this.sep1 = new ToolStripSeparator();
            this.mnuCloseTab = new ToolStripMenuItem();
            this.mnuCloseOtherTabs = new ToolStripMenuItem();
            this.mnuCloseAllTabs = new ToolStripMenuItem();
            this.sep3 = new ToolStripSeparator();
            this.mnuFloatTab = new ToolStripMenuItem();
            this.mnuDockTab = new ToolStripMenuItem();
            this.ctxWindow = new ContextMenuStrip(this.components);
            this.mnuFloat = new ToolStripMenuItem();
            this.mnuDock = new ToolStripMenuItem();
            this.mnuAutoHide = new ToolStripMenuItem();
            this.helpProvider = new HelpProviderEx();
            ((System.ComponentModel.ISupportInitialize)(this.splitPages)).BeginInit();
            this.splitPages.Panel1.SuspendLayout();
            this.splitPages.SuspendLayout();
            this.ctxPages.SuspendLayout();
            this.ctxDocMenu.SuspendLayout();
            this.ctxWindow.SuspendLayout();
            this.SuspendLayout();
            // 
            // sandDockManager
            // 
            this.sandDockManager.DockSystemContainer = this.splitPages.Panel2;
            this.sandDockManager.OwnerForm = null;
            this.sandDockManager.ShowControlContextMenu += new TD.SandDock.ShowControlContextMenuEventHandler(this.sandDockManager_ShowControlContextMenu);
            this.sandDockManager.DockControlActivated += new TD.SandDock.DockControlEventHandler(this.sandDockManager_DockControlActivated);
            this.sandDockManager.DockControlClosing += new TD.SandDock.DockControlClosingEventHandler(this.sandDockManager_DockControlClosing);
            this.sandDockManager.ShowActiveFilesList += new TD.SandDock.ActiveFilesListEventHandler(this.sandDockManager_ShowActiveFilesList);
            // 
            // splitPages
            // 
            this.splitPages.Dock = DockStyle.Fill;
            this.splitPages.FixedPanel = FixedPanel.Panel1;
            this.helpProvider.SetHelpKeyword(this.splitPages, "");
            this.helpProvider.SetHelpString(this.splitPages, "");
            this.splitPages.Location = new System.Drawing.Point(0, 0);
            this.splitPages.Name = "splitPages";
            // 
            // splitPages.Panel1
            // 
            this.splitPages.Panel1.Controls.Add(this.lvPages);
            this.helpProvider.SetHelpKeyword(this.splitPages.Panel1, "");
            this.helpProvider.SetHelpString(this.splitPages.Panel1, "");
            // 
            // splitPages.Panel2
            // 
            this.helpProvider.SetHelpKeyword(this.splitPages.Panel2, "");
            this.helpProvider.SetHelpString(this.splitPages.Panel2, "");
            this.splitPages.Size = new System.Drawing.Size(736, 438);
            this.splitPages.SplitterDistance = 245;
            this.splitPages.TabIndex = 4;
            // 
            // lvPages
            // 
            this.lvPages.AllowColumnReorder = true;
            this.lvPages.AllowDrop = true;
            this.lvPages.Columns.AddRange(new ColumnHeader[] {
            this.colName,
            this.colPage});
            this.lvPages.ColumnWidths = "131,84";
            this.lvPages.ContextMenuStrip = this.ctxPages;
            this.lvPages.Dock = DockStyle.Fill;
            this.lvPages.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lvPages, "");
            this.helpProvider.SetHelpString(this.lvPages, "");
            this.lvPages.HideSelection = false;
            this.lvPages.Location = new System.Drawing.Point(0, 0);
            this.lvPages.Name = "lvPages";
            this.lvPages.OwnerDraw = true;
            this.lvPages.Size = new System.Drawing.Size(245, 438);
            this.lvPages.SortableColumns = null;
            this.lvPages.TabIndex = 1;
            this.lvPages.UseCompatibleStateImageBehavior = false;
            this.lvPages.View = View.Details;
            this.lvPages.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.lvPages_DrawColumnHeader);
            this.lvPages.DrawItem += new DrawListViewItemEventHandler(this.lvPages_DrawItem);
            this.lvPages.DrawSubItem += new DrawListViewSubItemEventHandler(this.lvPages_DrawSubItem);
            this.lvPages.ItemDrag += new ItemDragEventHandler(this.lvPages_ItemDrag);
            this.lvPages.DragDrop += new DragEventHandler(this.lvPages_DragDrop);
            this.lvPages.DragOver += new DragEventHandler(this.lvPages_DragOver);
            this.lvPages.DragLeave += new System.EventHandler(this.lvPages_DragLeave);
            this.lvPages.MouseDoubleClick += new MouseEventHandler(this.lvPages_MouseDoubleClick);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 131;
            // 
            // colPage
            // 
            this.colPage.Text = "Page";
            this.colPage.Width = 84;
            // 
            // ctxPages
            // 
            this.helpProvider.SetHelpKeyword(this.ctxPages, "");
            this.helpProvider.SetHelpString(this.ctxPages, "");
            this.ctxPages.Items.AddRange(new ToolStripItem[] {
            this.mnuOpen,
            this.mnuSep0,
            this.mnuNew,
            this.mnuSep1,
            this.mnuGoto,
            this.mnuSep2,
            this.mnuReference,
            this.mnuSep3,
            this.mnuCopyPage,
            this.mnuCopy,
            this.mnuPaste,
            this.mnuSep4,
            this.mnuDelete,
            this.mnuSep5,
            this.mnuRefresh});
            this.ctxPages.Name = "ctxPages";
            this.ctxPages.Size = new System.Drawing.Size(155, 260);
            this.ctxPages.Opening += new System.ComponentModel.CancelEventHandler(this.ctxPages_Opening);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.ShortcutKeys = Keys.Control | Keys.O;
            this.mnuOpen.Size = new System.Drawing.Size(154, 22);
            this.mnuOpen.Text = "Open";
            this.mnuOpen.ToolTipText = "Open selected pages";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuSep0
            // 
            this.mnuSep0.Name = "mnuSep0";
            this.mnuSep0.Size = new System.Drawing.Size(151, 6);
            // 
            // mnuNew
            // 
            this.mnuNew.Image = SeldeVia.Properties.Resources.New16x16;
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.ShortcutKeys = Keys.Control | Keys.N;
            this.mnuNew.Size = new System.Drawing.Size(154, 22);
            this.mnuNew.Text = "New...";
            this.mnuNew.ToolTipText = "Create New Page";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuSep1
            // 
            this.mnuSep1.Name = "mnuSep1";
            this.mnuSep1.Size = new System.Drawing.Size(151, 6);
            // 
            // mnuGoto
            // 
            this.mnuGoto.Name = "mnuGoto";
            this.mnuGoto.ShortcutKeys = Keys.F12;
            this.mnuGoto.Size = new System.Drawing.Size(154, 22);
            this.mnuGoto.Text = "Goto Page";
            this.mnuGoto.ToolTipText = "Switch Page Between Navigation and Engineering View";
            this.mnuGoto.Click += new System.EventHandler(this.mnuGoto_Click);
            // 
            // mnuSep2
            // 
            this.mnuSep2.Name = "mnuSep2";
            this.mnuSep2.Size = new System.Drawing.Size(151, 6);
            // 
            // mnuReference
            // 
            this.mnuReference.Name = "mnuReference";
            this.mnuReference.Size = new System.Drawing.Size(154, 22);
            this.mnuReference.Text = "Referenced by";
            // 
            // mnuSep3
            // 
            this.mnuSep3.Name = "mnuSep3";
            this.mnuSep3.Size = new System.Drawing.Size(151, 6);
            // 
            // mnuCopyPage
            // 
            this.mnuCopyPage.Name = "mnuCopyPage";
            this.mnuCopyPage.Size = new System.Drawing.Size(154, 22);
            this.mnuCopyPage.Text = "Copy Page...";
            this.mnuCopyPage.ToolTipText = "Copy Page To Another File Tree";
            this.mnuCopyPage.Click += new System.EventHandler(this.mnuCopyPage_Click);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Image = SeldeVia.Properties.Resources.Copy16x16;
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.ShortcutKeys = Keys.Control | Keys.C;
            this.mnuCopy.Size = new System.Drawing.Size(154, 22);
            this.mnuCopy.Text = "&Copy";
            this.mnuCopy.ToolTipText = "Copy Page Node Into Clipboard";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuPaste
            // 
            this.mnuPaste.Image = SeldeVia.Properties.Resources.Paste16x16;
            this.mnuPaste.Name = "mnuPaste";
            this.mnuPaste.ShortcutKeys = Keys.Control | Keys.V;
            this.mnuPaste.Size = new System.Drawing.Size(154, 22);
            this.mnuPaste.Text = "&Paste";
            this.mnuPaste.ToolTipText = "Paste Node From Clipboard";
            this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
            // 
            // mnuSep4
            // 
            this.mnuSep4.Name = "mnuSep4";
            this.mnuSep4.Size = new System.Drawing.Size(151, 6);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Image = SeldeVia.Properties.Resources.Delete16x16;
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.ShortcutKeys = Keys.Delete;
            this.mnuDelete.Size = new System.Drawing.Size(154, 22);
            this.mnuDelete.Text = "&Delete";
            this.mnuDelete.ToolTipText = "Delete Page (To Be Confirmed)";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // mnuSep5
            // 
            this.mnuSep5.Name = "mnuSep5";
            this.mnuSep5.Size = new System.Drawing.Size(151, 6);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Image = SeldeVia.Properties.Resources.Refresh16x16;
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.ShortcutKeys = Keys.F5;
            this.mnuRefresh.Size = new System.Drawing.Size(154, 22);
            this.mnuRefresh.Text = "Refresh";
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // ctxDocMenu
            // 
            this.helpProvider.SetHelpKeyword(this.ctxDocMenu, "");
            this.helpProvider.SetHelpString(this.ctxDocMenu, "");
            this.ctxDocMenu.Items.AddRange(new ToolStripItem[] {
            this.mnuEditTab,
            this.sep1,
            this.mnuCloseTab,
            this.mnuCloseOtherTabs,
            this.mnuCloseAllTabs,
            this.sep3,
            this.mnuFloatTab,
            this.mnuDockTab});
            this.ctxDocMenu.Name = "ctxMenue1";
            this.ctxDocMenu.Size = new System.Drawing.Size(167, 148);
            this.ctxDocMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxDocMenu_Opening);
            // 
            // mnuEditTab
            // 
            this.mnuEditTab.Image = SeldeVia.Properties.Resources.Open16x16;
            this.mnuEditTab.Name = "mnuEditTab";
            this.mnuEditTab.ShortcutKeys = Keys.F4;
            this.mnuEditTab.Size = new System.Drawing.Size(166, 22);
            this.mnuEditTab.Text = "&Edit";
            this.mnuEditTab.Click += new System.EventHandler(this.mnuEditTab_Click);
            // 
            // sep1
            // 
            this.sep1.Name = "sep1";
            this.sep1.Size = new System.Drawing.Size(163, 6);
            // 
            // mnuCloseTab
            // 
            this.mnuCloseTab.Name = "mnuCloseTab";
            this.mnuCloseTab.Size = new System.Drawing.Size(166, 22);
            this.mnuCloseTab.Text = "Close";
            this.mnuCloseTab.ToolTipText = "Closes the current  document";
            this.mnuCloseTab.Click += new System.EventHandler(this.mnuCloseTab_Click);
            // 
            // mnuCloseOtherTabs
            // 
            this.mnuCloseOtherTabs.Name = "mnuCloseOtherTabs";
            this.mnuCloseOtherTabs.Size = new System.Drawing.Size(166, 22);
            this.mnuCloseOtherTabs.Text = "Close All But This";
            this.mnuCloseOtherTabs.ToolTipText = "Closes all documents except current document";
            this.mnuCloseOtherTabs.Click += new System.EventHandler(this.mnuCloseOtherTabs_Click);
            // 
            // mnuCloseAllTabs
            // 
            this.mnuCloseAllTabs.Name = "mnuCloseAllTabs";
            this.mnuCloseAllTabs.Size = new System.Drawing.Size(166, 22);
            this.mnuCloseAllTabs.Text = "Close All";
            this.mnuCloseAllTabs.ToolTipText = "Closes all documents";
            this.mnuCloseAllTabs.Click += new System.EventHandler(this.mnuCloseAllTabs_Click);
            // 
            // sep3
            // 
            this.sep3.Name = "sep3";
            this.sep3.Size = new System.Drawing.Size(163, 6);
            // 
            // mnuFloatTab
            // 
            this.mnuFloatTab.Name = "mnuFloatTab";
            this.mnuFloatTab.Size = new System.Drawing.Size(166, 22);
            this.mnuFloatTab.Text = "Float";
            this.mnuFloatTab.ToolTipText = "Float current document";
            this.mnuFloatTab.Click += new System.EventHandler(this.mnuFloatTab_Click);
            // 
            // mnuDockTab
            // 
            this.mnuDockTab.Name = "mnuDockTab";
            this.mnuDockTab.Size = new System.Drawing.Size(166, 22);
            this.mnuDockTab.Text = "Dock";
            this.mnuDockTab.ToolTipText = "Dock current document";
            this.mnuDockTab.Click += new System.EventHandler(this.mnuDockTab_Click);
            // 
            // ctxWindow
            // 
            this.helpProvider.SetHelpKeyword(this.ctxWindow, "");
            this.helpProvider.SetHelpString(this.ctxWindow, "");
            this.ctxWindow.Items.AddRange(new ToolStripItem[] {
            this.mnuFloat,
            this.mnuDock,
            this.mnuAutoHide});
            this.ctxWindow.Name = "ctxWindow";
            this.ctxWindow.Size = new System.Drawing.Size(129, 70);
            this.ctxWindow.Text = "Dock Window";
            this.ctxWindow.Opening += new System.ComponentModel.CancelEventHandler(this.ctxWindow_Opening);
            // 
            // mnuFloat
            // 
            this.mnuFloat.Name = "mnuFloat";
            this.mnuFloat.Size = new System.Drawing.Size(128, 22);
            this.mnuFloat.Text = "&Float";
            this.mnuFloat.ToolTipText = "Float current window";
            this.mnuFloat.Click += new System.EventHandler(this.mnuFloat_Click);
            // 
            // mnuDock
            // 
            this.mnuDock.Name = "mnuDock";
            this.mnuDock.Size = new System.Drawing.Size(128, 22);
            this.mnuDock.Text = "&Dock";
            this.mnuDock.ToolTipText = "Dock current window";
            this.mnuDock.Click += new System.EventHandler(this.mnuDock_Click);
            // 
            // mnuAutoHide
            // 
            this.mnuAutoHide.Name = "mnuAutoHide";
            this.mnuAutoHide.Size = new System.Drawing.Size(128, 22);
            this.mnuAutoHide.Text = "&Auto Hide";
            this.mnuAutoHide.ToolTipText = "Allow window to collapse";
            this.mnuAutoHide.Click += new System.EventHandler(this.mnuAutoHide_Click);
            // 
            // WatchPageEngineeringControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitPages);
            this.helpProvider.SetHelpKeyword(this, "");
            this.helpProvider.SetHelpString(this, "");
            this.Name = "WatchPageEngineeringControl";
            this.Size = new System.Drawing.Size(736, 438);
            this.splitPages.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPages)).EndInit();
            this.splitPages.ResumeLayout(false);
            this.ctxPages.ResumeLayout(false);
            this.ctxDocMenu.ResumeLayout(false);
            this.ctxWindow.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
