namespace SeldeVia
{
partial class ObjectBrowserControl
	{
	private System.ComponentModel.IContainer components;

	#region Component Designer generated code
	private void InitializeComponent()
		{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectBrowserControl));
		this.splitBrowser = new System.Windows.Forms.SplitContainer();
		this.tvObjects = new System.Windows.Forms.TreeView();
		this.ctxTree = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.mnuTreeSearch = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuTreeClearSearch = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuTreeNextSearch = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuTreePrevSearch = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuTreeSep1 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuTreeDefineFilter = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuTreeClearFilter = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuTreeSep2 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuTreeCopy = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuTreeCopyId = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuTreeCopyRawId = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuTreeCopyCodedId = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuTreeSep3 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuTreeRefresh = new System.Windows.Forms.ToolStripMenuItem();
		this.lvMembers = new ListViewEx.ListViewEx();
		this.colMem = new System.Windows.Forms.ColumnHeader();
		this.colName = new System.Windows.Forms.ColumnHeader();
		this.colValue = new System.Windows.Forms.ColumnHeader();
		this.colDim = new System.Windows.Forms.ColumnHeader();
		this.colType = new System.Windows.Forms.ColumnHeader();
		this.ctxMember = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.mnuChangeValue = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuSearch = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuClearSearch = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuNextSearch = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuPrevSearch = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuCopyId = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuCopyRawId = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuCopyValue = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSep11 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuCopyCodedId = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuCopyCodedObjectId = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuCopyMemberId = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSep3 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuProperties = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSep4 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuRefresh = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuArrange = new System.Windows.Forms.ToolStripMenuItem();
		this.imlItem = new System.Windows.Forms.ImageList(this.components);
		this.tableBrowser = new System.Windows.Forms.TableLayoutPanel();
		this.tbStatus = new System.Windows.Forms.TextBox();
		this.ttItem = new System.Windows.Forms.ToolTip(this.components);
		this.timeItem = new System.Windows.Forms.Timer(this.components);
		this.bgwReadList = new System.ComponentModel.BackgroundWorker();
		this.helpProvider = new HelpProviderEx();
		this.mnuTreeSep11 = new System.Windows.Forms.ToolStripSeparator();
		((System.ComponentModel.ISupportInitialize)(this.splitBrowser)).BeginInit();
		this.splitBrowser.Panel1.SuspendLayout();
		this.splitBrowser.Panel2.SuspendLayout();
		this.splitBrowser.SuspendLayout();
		this.ctxTree.SuspendLayout();
		this.ctxMember.SuspendLayout();
		this.tableBrowser.SuspendLayout();
		this.SuspendLayout();
		// 
		// splitBrowser
		// 
		this.splitBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
		this.helpProvider.SetHelpKeyword(this.splitBrowser, "");
		this.helpProvider.SetHelpString(this.splitBrowser, "");
		this.splitBrowser.Location = new System.Drawing.Point(3, 3);
		this.splitBrowser.Name = "splitBrowser";
		// 
		// splitBrowser.Panel1
		// 
		this.splitBrowser.Panel1.Controls.Add(this.tvObjects);
		this.helpProvider.SetHelpKeyword(this.splitBrowser.Panel1, "");
		this.helpProvider.SetHelpString(this.splitBrowser.Panel1, "");
		// 
		// splitBrowser.Panel2
		// 
		this.splitBrowser.Panel2.Controls.Add(this.lvMembers);
		this.helpProvider.SetHelpKeyword(this.splitBrowser.Panel2, "");
		this.helpProvider.SetHelpString(this.splitBrowser.Panel2, "");
		this.splitBrowser.Size = new System.Drawing.Size(694, 349);
		this.splitBrowser.SplitterDistance = 229;
		this.splitBrowser.TabIndex = 0;
		// 
		// tvObjects
		// 
		this.tvObjects.ContextMenuStrip = this.ctxTree;
		this.tvObjects.Dock = System.Windows.Forms.DockStyle.Fill;
		this.helpProvider.SetHelpKeyword(this.tvObjects, "");
		this.helpProvider.SetHelpString(this.tvObjects, "");
		this.tvObjects.HideSelection = false;
		this.tvObjects.Location = new System.Drawing.Point(0, 0);
		this.tvObjects.Name = "tvObjects";
		this.tvObjects.Size = new System.Drawing.Size(229, 349);
		this.tvObjects.TabIndex = 0;
		this.tvObjects.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvObjects_ItemDrag);
		this.tvObjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvObjects_AfterSelect);
		// 
		// ctxTree
		// 
		this.helpProvider.SetHelpKeyword(this.ctxTree, "");
		this.helpProvider.SetHelpString(this.ctxTree, "");
		this.ctxTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuTreeSearch,
			this.mnuTreeClearSearch,
			this.mnuTreeNextSearch,
			this.mnuTreePrevSearch,
			this.mnuTreeSep1,
			this.mnuTreeDefineFilter,
			this.mnuTreeClearFilter,
			this.mnuTreeSep2,
			this.mnuTreeCopy,
			this.mnuTreeSep3,
			this.mnuTreeRefresh});
		this.ctxTree.Name = "ctxItem";
		this.ctxTree.Size = new System.Drawing.Size(208, 220);
		this.ctxTree.Opening += new System.ComponentModel.CancelEventHandler(this.ctxTree_Opening);
		// 
		// mnuTreeSearch
		// 
		this.mnuTreeSearch.Image = global::SeldeVia.Properties.Resources.Search16x16;
		this.mnuTreeSearch.Name = "mnuTreeSearch";
		this.mnuTreeSearch.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
		this.mnuTreeSearch.Size = new System.Drawing.Size(207, 22);
		this.mnuTreeSearch.Text = "Search...";
		this.mnuTreeSearch.ToolTipText = "Search for pattern inside the tree";
		this.mnuTreeSearch.Click += new System.EventHandler(this.mnuTreeSearch_Click);
		// 
		// mnuTreeClearSearch
		// 
		this.mnuTreeClearSearch.Name = "mnuTreeClearSearch";
		this.mnuTreeClearSearch.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete)));
		this.mnuTreeClearSearch.Size = new System.Drawing.Size(207, 22);
		this.mnuTreeClearSearch.Text = "Clear Search";
		this.mnuTreeClearSearch.Click += new System.EventHandler(this.mnuTreeClearSearch_Click);
		// 
		// mnuTreeNextSearch
		// 
		this.mnuTreeNextSearch.Name = "mnuTreeNextSearch";
		this.mnuTreeNextSearch.ShortcutKeys = System.Windows.Forms.Keys.F3;
		this.mnuTreeNextSearch.Size = new System.Drawing.Size(207, 22);
		this.mnuTreeNextSearch.Text = "Next Match";
		this.mnuTreeNextSearch.ToolTipText = "Go to next match of current search";
		this.mnuTreeNextSearch.Click += new System.EventHandler(this.mnuTreeNextSearch_Click);
		// 
		// mnuTreePrevSearch
		// 
		this.mnuTreePrevSearch.Name = "mnuTreePrevSearch";
		this.mnuTreePrevSearch.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F3)));
		this.mnuTreePrevSearch.Size = new System.Drawing.Size(207, 22);
		this.mnuTreePrevSearch.Text = "Previous Match";
		this.mnuTreePrevSearch.ToolTipText = "Go to previous match of current search";
		this.mnuTreePrevSearch.Click += new System.EventHandler(this.mnuTreePrevSearch_Click);
		// 
		// mnuTreeSep1
		// 
		this.mnuTreeSep1.Name = "mnuTreeSep1";
		this.mnuTreeSep1.Size = new System.Drawing.Size(204, 6);
		// 
		// mnuTreeDefineFilter
		// 
		this.mnuTreeDefineFilter.Image = global::SeldeVia.Properties.Resources.Filter16x16;
		this.mnuTreeDefineFilter.Name = "mnuTreeDefineFilter";
		this.mnuTreeDefineFilter.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F)));
		this.mnuTreeDefineFilter.Size = new System.Drawing.Size(207, 22);
		this.mnuTreeDefineFilter.Text = "Define Filter...";
		this.mnuTreeDefineFilter.ToolTipText = "Set filter pattern";
		this.mnuTreeDefineFilter.Click += new System.EventHandler(this.mnuTreeDefineFilter_Click);
		// 
		// mnuTreeClearFilter
		// 
		this.mnuTreeClearFilter.Name = "mnuTreeClearFilter";
		this.mnuTreeClearFilter.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Delete)));
		this.mnuTreeClearFilter.Size = new System.Drawing.Size(207, 22);
		this.mnuTreeClearFilter.Text = "Clear Filter";
		this.mnuTreeClearFilter.ToolTipText = "Clear filter pattern";
		this.mnuTreeClearFilter.Click += new System.EventHandler(this.mnuTreeClearFilter_Click);
		// 
		// mnuTreeSep2
		// 
		this.mnuTreeSep2.Name = "mnuTreeSep2";
		this.mnuTreeSep2.Size = new System.Drawing.Size(204, 6);
		// 
		// mnuTreeCopy
		// 
		this.mnuTreeCopy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuTreeCopyId,
			this.mnuTreeCopyRawId,
			this.mnuTreeSep11,
			this.mnuTreeCopyCodedId});
		this.mnuTreeCopy.Name = "mnuTreeCopy";
		this.mnuTreeCopy.Size = new System.Drawing.Size(207, 22);
		this.mnuTreeCopy.Text = "&Copy";
		// 
		// mnuTreeCopyId
		// 
		this.mnuTreeCopyId.Image = global::SeldeVia.Properties.Resources.Copy16x16;
		this.mnuTreeCopyId.Name = "mnuTreeCopyId";
		this.mnuTreeCopyId.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
		this.mnuTreeCopyId.Size = new System.Drawing.Size(181, 22);
		this.mnuTreeCopyId.Text = "&Copy Id";
		this.mnuTreeCopyId.ToolTipText = "Copy object id with HMI name into clipboard";
		this.mnuTreeCopyId.Click += new System.EventHandler(this.mnuTreeCopyId_Click);
		// 
		// mnuTreeCopyRawId
		// 
		this.mnuTreeCopyRawId.Name = "mnuTreeCopyRawId";
		this.mnuTreeCopyRawId.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
		this.mnuTreeCopyRawId.Size = new System.Drawing.Size(181, 22);
		this.mnuTreeCopyRawId.Text = "Copy Raw Id";
		this.mnuTreeCopyRawId.ToolTipText = "Copy object id without HMI name into clipboard";
		this.mnuTreeCopyRawId.Click += new System.EventHandler(this.mnuTreeCopyRawId_Click);
		// 
		// mnuTreeCopyCodedId
		// 
		this.mnuTreeCopyCodedId.Name = "mnuTreeCopyCodedId";
		this.mnuTreeCopyCodedId.Size = new System.Drawing.Size(181, 22);
		this.mnuTreeCopyCodedId.Text = "Copy BASE64 Id";
		this.mnuTreeCopyCodedId.Click += new System.EventHandler(this.mnuTreeCopyCodedId_Click);
		// 
		// mnuTreeSep3
		// 
		this.mnuTreeSep3.Name = "mnuTreeSep3";
		this.mnuTreeSep3.Size = new System.Drawing.Size(204, 6);
		// 
		// mnuTreeRefresh
		// 
		this.mnuTreeRefresh.Image = global::SeldeVia.Properties.Resources.Refresh16x16;
		this.mnuTreeRefresh.Name = "mnuTreeRefresh";
		this.mnuTreeRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
		this.mnuTreeRefresh.Size = new System.Drawing.Size(207, 22);
		this.mnuTreeRefresh.Text = "&Refresh";
		this.mnuTreeRefresh.ToolTipText = "Read all members from device";
		this.mnuTreeRefresh.Click += new System.EventHandler(this.mnuTreeRefresh_Click);
		// 
		// lvMembers
		// 
		this.lvMembers.AllowColumnReorder = true;
		this.lvMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colMem,
			this.colName,
			this.colValue,
			this.colDim,
			this.colType});
		this.lvMembers.ColumnWidths = "80,100,100,60,70";
		this.lvMembers.ContextMenuStrip = this.ctxMember;
		this.lvMembers.Dock = System.Windows.Forms.DockStyle.Fill;
		this.lvMembers.FullRowSelect = true;
		this.lvMembers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.helpProvider.SetHelpKeyword(this.lvMembers, "");
		this.helpProvider.SetHelpNavigator(this.lvMembers, System.Windows.Forms.HelpNavigator.TopicId);
		this.helpProvider.SetHelpString(this.lvMembers, "");
		this.lvMembers.HideSelection = false;
		this.lvMembers.Location = new System.Drawing.Point(0, 0);
		this.lvMembers.MultiSelect = false;
		this.lvMembers.Name = "lvMembers";
		this.lvMembers.Size = new System.Drawing.Size(461, 349);
		this.lvMembers.SortableColumns = null;
		this.lvMembers.StateImageList = this.imlItem;
		this.lvMembers.TabIndex = 0;
		this.lvMembers.UseCompatibleStateImageBehavior = false;
		this.lvMembers.View = System.Windows.Forms.View.Details;
		this.lvMembers.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lvMembers_ColumnWidthChanged);
		this.lvMembers.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvMembers_ItemDrag);
		this.lvMembers.SelectedIndexChanged += new System.EventHandler(this.lvMembers_SelectedIndexChanged);
		this.lvMembers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvMembers_KeyDown);
		this.lvMembers.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvMembers_MouseDown);
		this.lvMembers.MouseLeave += new System.EventHandler(this.lvMembers_MouseLeave);
		this.lvMembers.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvMembers_MouseMove);
		// 
		// colMem
		// 
		this.colMem.Text = "Member";
		this.colMem.Width = 80;
		// 
		// colName
		// 
		this.colName.Text = "Name";
		this.colName.Width = 100;
		// 
		// colValue
		// 
		this.colValue.Text = "Value";
		this.colValue.Width = 100;
		// 
		// colDim
		// 
		this.colDim.Text = "Dim";
		// 
		// colType
		// 
		this.colType.Text = "Type";
		this.colType.Width = 70;
		// 
		// ctxMember
		// 
		this.helpProvider.SetHelpKeyword(this.ctxMember, "");
		this.helpProvider.SetHelpString(this.ctxMember, "");
		this.ctxMember.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuChangeValue,
			this.mnuSep1,
			this.mnuSearch,
			this.mnuClearSearch,
			this.mnuNextSearch,
			this.mnuPrevSearch,
			this.mnuSep2,
			this.mnuCopy,
			this.mnuSep3,
			this.mnuProperties,
			this.mnuSep4,
			this.mnuRefresh,
			this.mnuArrange});
		this.ctxMember.Name = "ctxItem";
		this.ctxMember.Size = new System.Drawing.Size(208, 226);
		this.ctxMember.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.ctxMember_Closed);
		this.ctxMember.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMember_Opening);
		// 
		// mnuChangeValue
		// 
		this.mnuChangeValue.Name = "mnuChangeValue";
		this.mnuChangeValue.ShortcutKeyDisplayString = "Enter";
		this.mnuChangeValue.Size = new System.Drawing.Size(207, 22);
		this.mnuChangeValue.Text = "&Change value...";
		this.mnuChangeValue.ToolTipText = "Change Value of selected member";
		this.mnuChangeValue.Click += new System.EventHandler(this.mnuChangeValue_Click);
		// 
		// mnuSep1
		// 
		this.mnuSep1.Name = "mnuSep1";
		this.mnuSep1.Size = new System.Drawing.Size(204, 6);
		// 
		// mnuSearch
		// 
		this.mnuSearch.Image = global::SeldeVia.Properties.Resources.Search16x16;
		this.mnuSearch.Name = "mnuSearch";
		this.mnuSearch.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
		this.mnuSearch.Size = new System.Drawing.Size(207, 22);
		this.mnuSearch.Text = "Search...";
		this.mnuSearch.ToolTipText = "Search for member id or name";
		this.mnuSearch.Click += new System.EventHandler(this.mnuSearch_Click);
		// 
		// mnuClearSearch
		// 
		this.mnuClearSearch.Name = "mnuClearSearch";
		this.mnuClearSearch.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete)));
		this.mnuClearSearch.Size = new System.Drawing.Size(207, 22);
		this.mnuClearSearch.Text = "Clear Search";
		this.mnuClearSearch.ToolTipText = "Clear current search selection";
		this.mnuClearSearch.Click += new System.EventHandler(this.mnuClearSearch_Click);
		// 
		// mnuNextSearch
		// 
		this.mnuNextSearch.Name = "mnuNextSearch";
		this.mnuNextSearch.ShortcutKeys = System.Windows.Forms.Keys.F3;
		this.mnuNextSearch.Size = new System.Drawing.Size(207, 22);
		this.mnuNextSearch.Text = "Next Match";
		this.mnuNextSearch.ToolTipText = "Go to next match of current search";
		this.mnuNextSearch.Click += new System.EventHandler(this.mnuNextSearch_Click);
		// 
		// mnuPrevSearch
		// 
		this.mnuPrevSearch.Name = "mnuPrevSearch";
		this.mnuPrevSearch.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F3)));
		this.mnuPrevSearch.Size = new System.Drawing.Size(207, 22);
		this.mnuPrevSearch.Text = "Previous Match";
		this.mnuPrevSearch.ToolTipText = "Go to previous match of current search";
		this.mnuPrevSearch.Click += new System.EventHandler(this.mnuPrevSearch_Click);
		// 
		// mnuSep2
		// 
		this.mnuSep2.Name = "mnuSep2";
		this.mnuSep2.Size = new System.Drawing.Size(204, 6);
		// 
		// mnuCopy
		// 
		this.mnuCopy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuCopyId,
			this.mnuCopyRawId,
			this.mnuCopyValue,
			this.mnuSep11,
			this.mnuCopyCodedId,
			this.mnuCopyCodedObjectId,
			this.mnuCopyMemberId});
		this.mnuCopy.Name = "mnuCopy";
		this.mnuCopy.Size = new System.Drawing.Size(207, 22);
		this.mnuCopy.Text = "&Copy";
		this.mnuCopy.ToolTipText = "Provides several copy options";
		// 
		// mnuCopyId
		// 
		this.mnuCopyId.Image = global::SeldeVia.Properties.Resources.Copy16x16;
		this.mnuCopyId.Name = "mnuCopyId";
		this.mnuCopyId.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
		this.mnuCopyId.Size = new System.Drawing.Size(205, 22);
		this.mnuCopyId.Text = "&Copy Id";
		this.mnuCopyId.ToolTipText = "Copy object id with HMI name into clipboard";
		this.mnuCopyId.Click += new System.EventHandler(this.mnuCopy_Click);
		// 
		// mnuCopyRawId
		// 
		this.mnuCopyRawId.Name = "mnuCopyRawId";
		this.mnuCopyRawId.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
		this.mnuCopyRawId.Size = new System.Drawing.Size(205, 22);
		this.mnuCopyRawId.Text = "Copy Raw Id";
		this.mnuCopyRawId.ToolTipText = "Copy object id without HMI name into clipboard";
		this.mnuCopyRawId.Click += new System.EventHandler(this.mnuCopyRawId_Click);
		// 
		// mnuCopyValue
		// 
		this.mnuCopyValue.Name = "mnuCopyValue";
		this.mnuCopyValue.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C)));
		this.mnuCopyValue.Size = new System.Drawing.Size(205, 22);
		this.mnuCopyValue.Text = "Copy &Value";
		this.mnuCopyValue.ToolTipText = "Copy current value into clipboard";
		this.mnuCopyValue.Click += new System.EventHandler(this.mnuCopyValue_Click);
		// 
		// mnuSep11
		// 
		this.mnuSep11.Name = "mnuSep11";
		this.mnuSep11.Size = new System.Drawing.Size(202, 6);
		// 
		// mnuCopyCodedId
		// 
		this.mnuCopyCodedId.Name = "mnuCopyCodedId";
		this.mnuCopyCodedId.Size = new System.Drawing.Size(205, 22);
		this.mnuCopyCodedId.Text = "Copy BASE64 Id";
		this.mnuCopyCodedId.ToolTipText = "Copy Object Id and Member Id as BASE64";
		this.mnuCopyCodedId.Click += new System.EventHandler(this.mnuCopyCodedId_Click);
		// 
		// mnuCopyCodedObjectId
		// 
		this.mnuCopyCodedObjectId.Name = "mnuCopyCodedObjectId";
		this.mnuCopyCodedObjectId.Size = new System.Drawing.Size(205, 22);
		this.mnuCopyCodedObjectId.Text = "Copy BASE64 Object Id";
		this.mnuCopyCodedObjectId.Click += new System.EventHandler(this.mnuCopyCodedObjectId_Click);
		// 
		// mnuCopyMemberId
		// 
		this.mnuCopyMemberId.Name = "mnuCopyMemberId";
		this.mnuCopyMemberId.Size = new System.Drawing.Size(205, 22);
		this.mnuCopyMemberId.Text = "Copy BASE64 Member Id";
		this.mnuCopyMemberId.Click += new System.EventHandler(this.mnuCopyMemberId_Click);
		// 
		// mnuSep3
		// 
		this.mnuSep3.Name = "mnuSep3";
		this.mnuSep3.Size = new System.Drawing.Size(204, 6);
		// 
		// mnuProperties
		// 
		this.mnuProperties.Name = "mnuProperties";
		this.mnuProperties.ShortcutKeyDisplayString = "Alt+Enter";
		this.mnuProperties.Size = new System.Drawing.Size(207, 22);
		this.mnuProperties.Text = "&Properties...";
		this.mnuProperties.ToolTipText = "Show properties of member";
		this.mnuProperties.Click += new System.EventHandler(this.mnuProperties_Click);
		// 
		// mnuSep4
		// 
		this.mnuSep4.Name = "mnuSep4";
		this.mnuSep4.Size = new System.Drawing.Size(204, 6);
		// 
		// mnuRefresh
		// 
		this.mnuRefresh.Image = global::SeldeVia.Properties.Resources.Refresh16x16;
		this.mnuRefresh.Name = "mnuRefresh";
		this.mnuRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
		this.mnuRefresh.Size = new System.Drawing.Size(207, 22);
		this.mnuRefresh.Text = "&Refresh";
		this.mnuRefresh.ToolTipText = "Read all members from device";
		this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
		// 
		// mnuArrange
		// 
		this.mnuArrange.Image = global::SeldeVia.Properties.Resources.ArrangeWindow16x16;
		this.mnuArrange.Name = "mnuArrange";
		this.mnuArrange.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A)));
		this.mnuArrange.Size = new System.Drawing.Size(207, 22);
		this.mnuArrange.Text = "&Arrange Columns";
		this.mnuArrange.ToolTipText = "Arrange Columns to content";
		this.mnuArrange.Click += new System.EventHandler(this.mnuArrange_Click);
		// 
		// imlItem
		// 
		this.imlItem.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlItem.ImageStream")));
		this.imlItem.TransparentColor = System.Drawing.Color.White;
		this.imlItem.Images.SetKeyName(0, "Writeable16x16.gif");
		// 
		// tableBrowser
		// 
		this.tableBrowser.ColumnCount = 1;
		this.tableBrowser.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableBrowser.Controls.Add(this.tbStatus, 0, 1);
		this.tableBrowser.Controls.Add(this.splitBrowser, 0, 0);
		this.tableBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
		this.helpProvider.SetHelpKeyword(this.tableBrowser, "");
		this.helpProvider.SetHelpString(this.tableBrowser, "");
		this.tableBrowser.Location = new System.Drawing.Point(0, 0);
		this.tableBrowser.Name = "tableBrowser";
		this.tableBrowser.RowCount = 2;
		this.tableBrowser.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableBrowser.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableBrowser.Size = new System.Drawing.Size(700, 378);
		this.tableBrowser.TabIndex = 0;
		// 
		// tbStatus
		// 
		this.tbStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.tbStatus.Dock = System.Windows.Forms.DockStyle.Fill;
		this.helpProvider.SetHelpKeyword(this.tbStatus, "");
		this.helpProvider.SetHelpString(this.tbStatus, "");
		this.tbStatus.Location = new System.Drawing.Point(5, 360);
		this.tbStatus.Margin = new System.Windows.Forms.Padding(5);
		this.tbStatus.Name = "tbStatus";
		this.tbStatus.ReadOnly = true;
		this.tbStatus.Size = new System.Drawing.Size(690, 13);
		this.tbStatus.TabIndex = 0;
		this.tbStatus.Text = "###";
		// 
		// ttItem
		// 
		this.ttItem.AutoPopDelay = 5000;
		this.ttItem.InitialDelay = 1000;
		this.ttItem.IsBalloon = true;
		this.ttItem.ReshowDelay = 500;
		this.ttItem.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
		// 
		// timeItem
		// 
		this.timeItem.Interval = 1000;
		this.timeItem.Tick += new System.EventHandler(this.timeItem_Tick);
		// 
		// bgwReadList
		// 
		this.bgwReadList.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwReadList_DoWork);
		this.bgwReadList.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwReadList_RunWorkerCompleted);
		// 
		// mnuTreeSep11
		// 
		this.mnuTreeSep11.Name = "mnuTreeSep11";
		this.mnuTreeSep11.Size = new System.Drawing.Size(178, 6);
		// 
		// ObjectBrowserControl
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.tableBrowser);
		this.helpProvider.SetHelpKeyword(this, "");
		this.helpProvider.SetHelpString(this, "");
		this.Name = "ObjectBrowserControl";
		this.Size = new System.Drawing.Size(700, 378);
		this.Load += new System.EventHandler(this.ObjectBrowserControl_Load);
		this.splitBrowser.Panel1.ResumeLayout(false);
		this.splitBrowser.Panel2.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.splitBrowser)).EndInit();
		this.splitBrowser.ResumeLayout(false);
		this.ctxTree.ResumeLayout(false);
		this.ctxMember.ResumeLayout(false);
		this.tableBrowser.ResumeLayout(false);
		this.tableBrowser.PerformLayout();
		this.ResumeLayout(false);
		}
	#endregion

	private System.Windows.Forms.SplitContainer splitBrowser;
	private System.Windows.Forms.TreeView tvObjects;
	private ListViewEx.ListViewEx lvMembers;
	private System.Windows.Forms.ColumnHeader colMem;
	private System.Windows.Forms.ColumnHeader colName;
	private System.Windows.Forms.ColumnHeader colValue;
	private System.Windows.Forms.ColumnHeader colDim;
	private System.Windows.Forms.ColumnHeader colType;
	private System.Windows.Forms.TableLayoutPanel tableBrowser;
	private System.Windows.Forms.TextBox tbStatus;
	private HelpProviderEx helpProvider;
	private System.Windows.Forms.ToolTip ttItem;
	private System.Windows.Forms.ContextMenuStrip ctxMember;
	private System.Windows.Forms.ToolStripMenuItem mnuChangeValue;
	private System.Windows.Forms.ToolStripSeparator mnuSep1;
	private System.Windows.Forms.ToolStripMenuItem mnuCopyId;
	private System.Windows.Forms.ToolStripSeparator mnuSep3;
	private System.Windows.Forms.ToolStripMenuItem mnuRefresh;
	private System.Windows.Forms.ToolStripMenuItem mnuArrange;
	private System.Windows.Forms.ContextMenuStrip ctxTree;
	private System.Windows.Forms.ToolStripMenuItem mnuTreeSearch;
	private System.Windows.Forms.ToolStripSeparator mnuTreeSep2;
	private System.Windows.Forms.ToolStripMenuItem mnuTreeCopyId;
	private System.Windows.Forms.ToolStripMenuItem mnuTreeCopyRawId;
	private System.Windows.Forms.ToolStripSeparator mnuSep2;
	private System.Windows.Forms.ToolStripMenuItem mnuSearch;
	private System.Windows.Forms.ImageList imlItem;
	private System.Windows.Forms.ToolStripMenuItem mnuProperties;
	private System.Windows.Forms.ToolStripSeparator mnuSep4;
	private System.Windows.Forms.ToolStripMenuItem mnuTreeNextSearch;
	private System.Windows.Forms.ToolStripMenuItem mnuNextSearch;
	private System.Windows.Forms.Timer timeItem;
	private System.Windows.Forms.ToolStripSeparator mnuTreeSep1;
	private System.Windows.Forms.ToolStripMenuItem mnuTreeDefineFilter;
	private System.Windows.Forms.ToolStripMenuItem mnuTreeClearFilter;
	private System.Windows.Forms.ToolStripSeparator mnuTreeSep3;
	private System.Windows.Forms.ToolStripMenuItem mnuTreeRefresh;
	private System.Windows.Forms.ToolStripMenuItem mnuCopyValue;
	private System.Windows.Forms.ToolStripMenuItem mnuCopyRawId;
	private System.ComponentModel.BackgroundWorker bgwReadList;
	private System.Windows.Forms.ToolStripMenuItem mnuTreeClearSearch;
	private System.Windows.Forms.ToolStripMenuItem mnuTreePrevSearch;
	private System.Windows.Forms.ToolStripMenuItem mnuClearSearch;
	private System.Windows.Forms.ToolStripMenuItem mnuPrevSearch;
	private System.Windows.Forms.ToolStripMenuItem mnuCopy;
	private System.Windows.Forms.ToolStripSeparator mnuSep11;
	private System.Windows.Forms.ToolStripMenuItem mnuCopyCodedId;
	private System.Windows.Forms.ToolStripMenuItem mnuCopyCodedObjectId;
	private System.Windows.Forms.ToolStripMenuItem mnuCopyMemberId;
	private System.Windows.Forms.ToolStripMenuItem mnuTreeCopy;
	private System.Windows.Forms.ToolStripMenuItem mnuTreeCopyCodedId;
	private System.Windows.Forms.ToolStripSeparator mnuTreeSep11;
	}
}
