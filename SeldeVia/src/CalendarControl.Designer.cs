namespace SeldeVia
{
    partial class CalendarControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] { "<Summary>" }, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.splitList = new System.Windows.Forms.SplitContainer();
            this.lvRules = new ListViewEx.ListViewEx();
            this.colRules = new System.Windows.Forms.ColumnHeader();
            this.ctxRules = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSearchBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.tableRules = new System.Windows.Forms.TableLayoutPanel();
            this.tabRules = new TD.SandDock.TabControl();
            this.tabDate = new TD.SandDock.TabPage();
            this.lblDate = new System.Windows.Forms.Label();
            this.chkDateEnd = new System.Windows.Forms.CheckBox();
            this.dtDateEnd = new System.Windows.Forms.DateTimePicker();
            this.dtDateStart = new System.Windows.Forms.DateTimePicker();
            this.tabWeek = new TD.SandDock.TabPage();
            this.lblWeekly = new System.Windows.Forms.Label();
            this.cbDowEnd = new System.Windows.Forms.ComboBox();
            this.chkWeeklyEnd = new System.Windows.Forms.CheckBox();
            this.cbDowStart = new System.Windows.Forms.ComboBox();
            this.tabMonth = new TD.SandDock.TabPage();
            this.cbDayMonthEnd = new System.Windows.Forms.ComboBox();
            this.cbDayMonthStart = new System.Windows.Forms.ComboBox();
            this.cbDowMon = new System.Windows.Forms.ComboBox();
            this.chkDayMonthEnd = new System.Windows.Forms.CheckBox();
            this.rbDayWeek = new System.Windows.Forms.RadioButton();
            this.cbWeek = new System.Windows.Forms.ComboBox();
            this.rbDayMonth = new System.Windows.Forms.RadioButton();
            this.tabYear = new TD.SandDock.TabPage();
            this.cbMonYearEnd = new System.Windows.Forms.ComboBox();
            this.cbDayYearEnd = new System.Windows.Forms.ComboBox();
            this.cbMonYearStart = new System.Windows.Forms.ComboBox();
            this.chkDayYearEnd = new System.Windows.Forms.CheckBox();
            this.cbDayYearStart = new System.Windows.Forms.ComboBox();
            this.tabFree = new TD.SandDock.TabPage();
            this.rbWeekFree = new System.Windows.Forms.RadioButton();
            this.chkFreeEnd = new System.Windows.Forms.CheckBox();
            this.rbDateFree = new System.Windows.Forms.RadioButton();
            this.cbDowFree = new System.Windows.Forms.ComboBox();
            this.cbMonFree = new System.Windows.Forms.ComboBox();
            this.cbWeekFree = new System.Windows.Forms.ComboBox();
            this.lblWeekMon = new System.Windows.Forms.Label();
            this.lblWeekDOW = new System.Windows.Forms.Label();
            this.lblWeek = new System.Windows.Forms.Label();
            this.lblDOWEnd = new System.Windows.Forms.Label();
            this.cbYearFreeEnd = new System.Windows.Forms.ComboBox();
            this.cbDowFreeEnd = new System.Windows.Forms.ComboBox();
            this.cbMonFreeEnd = new System.Windows.Forms.ComboBox();
            this.lblDayEnd = new System.Windows.Forms.Label();
            this.cbDayFreeEnd = new System.Windows.Forms.ComboBox();
            this.lblMonEnd = new System.Windows.Forms.Label();
            this.lblYearEnd = new System.Windows.Forms.Label();
            this.lblDOWStart = new System.Windows.Forms.Label();
            this.cbYearFreeStart = new System.Windows.Forms.ComboBox();
            this.cbDowFreeStart = new System.Windows.Forms.ComboBox();
            this.cbMonFreeStart = new System.Windows.Forms.ComboBox();
            this.lblDayStart = new System.Windows.Forms.Label();
            this.cbDayFreeStart = new System.Windows.Forms.ComboBox();
            this.lblMonStart = new System.Windows.Forms.Label();
            this.lblYearStart = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.calYear = new System.Windows.Forms.MonthCalendar();
            this.ctxYear = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuToday = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuYearSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuYearRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.helpProvider = new HelpProviderEx();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.bgwRead = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitList)).BeginInit();
            this.splitList.Panel1.SuspendLayout();
            this.splitList.Panel2.SuspendLayout();
            this.splitList.SuspendLayout();
            this.ctxRules.SuspendLayout();
            this.tableRules.SuspendLayout();
            this.tabRules.SuspendLayout();
            this.tabDate.SuspendLayout();
            this.tabWeek.SuspendLayout();
            this.tabMonth.SuspendLayout();
            this.tabYear.SuspendLayout();
            this.tabFree.SuspendLayout();
            this.ctxYear.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.splitList);
            this.helpProvider.SetHelpNavigator(this.splitContainer.Panel1, System.Windows.Forms.HelpNavigator.TopicId);
            this.helpProvider.SetShowHelp(this.splitContainer.Panel1, true);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.AutoScroll = true;
            this.splitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer.Panel2.Controls.Add(this.calYear);
            this.splitContainer.Size = new System.Drawing.Size(760, 600);
            this.splitContainer.SplitterDistance = 180;
            this.splitContainer.TabIndex = 0;
            // 
            // splitList
            // 
            this.splitList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitList.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.helpProvider.SetHelpKeyword(this.splitList, "10070");
            this.helpProvider.SetHelpNavigator(this.splitList, System.Windows.Forms.HelpNavigator.TopicId);
            this.splitList.IsSplitterFixed = true;
            this.splitList.Location = new System.Drawing.Point(0, 0);
            this.splitList.Name = "splitList";
            // 
            // splitList.Panel1
            // 
            this.splitList.Panel1.Controls.Add(this.lvRules);
            this.helpProvider.SetHelpKeyword(this.splitList.Panel1, "10070");
            this.helpProvider.SetHelpNavigator(this.splitList.Panel1, System.Windows.Forms.HelpNavigator.TopicId);
            this.helpProvider.SetShowHelp(this.splitList.Panel1, true);
            // 
            // splitList.Panel2
            // 
            this.splitList.Panel2.AutoScroll = true;
            this.splitList.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitList.Panel2.Controls.Add(this.tableRules);
            this.helpProvider.SetShowHelp(this.splitList, true);
            this.splitList.Size = new System.Drawing.Size(760, 180);
            this.splitList.SplitterDistance = 130;
            this.splitList.TabIndex = 0;
            // 
            // lvRules
            // 
            this.lvRules.AllowColumnReorder = true;
            this.lvRules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colRules});
            this.lvRules.ColumnWidths = "100";
            this.lvRules.ContextMenuStrip = this.ctxRules;
            this.lvRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvRules.EditorType = ListViewEx.ListViewEx.EditorTypeEnum.TextBox;
            this.lvRules.FullRowSelect = true;
            this.lvRules.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.helpProvider.SetHelpKeyword(this.lvRules, "10070");
            this.helpProvider.SetHelpNavigator(this.lvRules, System.Windows.Forms.HelpNavigator.TopicId);
            this.lvRules.HideSelection = false;
            this.lvRules.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.lvRules.KeepSelectionOnClick = true;
            this.lvRules.Location = new System.Drawing.Point(0, 0);
            this.lvRules.Name = "lvRules";
            this.helpProvider.SetShowHelp(this.lvRules, true);
            this.lvRules.Size = new System.Drawing.Size(130, 180);
            this.lvRules.SortableColumns = null;
            this.lvRules.TabIndex = 26;
            this.lvRules.UseCompatibleStateImageBehavior = false;
            this.lvRules.View = System.Windows.Forms.View.Details;
            this.lvRules.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvRules_ItemSelectionChanged);
            // 
            // colRules
            // 
            this.colRules.Text = "Rules";
            this.colRules.Width = 100;
            // 
            // ctxRules
            // 
            this.helpProvider.SetHelpNavigator(this.ctxRules, System.Windows.Forms.HelpNavigator.TopicId);
            this.ctxRules.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.mnuSep1,
            this.mnuDel,
            this.mnuSep2,
            this.mnuSearchBrowser,
            this.mnuSep3,
            this.mnuRefresh});
            this.ctxRules.Name = "ctxRules";
            this.helpProvider.SetShowHelp(this.ctxRules, true);
            this.ctxRules.Size = new System.Drawing.Size(205, 110);
            this.ctxRules.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.ctxRules_Closing);
            this.ctxRules.Opening += new System.ComponentModel.CancelEventHandler(this.ctxRules_Opening);
            // 
            // mnuNew
            // 
            this.mnuNew.Image = global::SeldeVia.Properties.Resources.New16x16;
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mnuNew.Size = new System.Drawing.Size(204, 22);
            this.mnuNew.Text = "&New";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuSep1
            // 
            this.mnuSep1.Name = "mnuSep1";
            this.mnuSep1.Size = new System.Drawing.Size(201, 6);
            // 
            // mnuDel
            // 
            this.mnuDel.Image = global::SeldeVia.Properties.Resources.Delete16x16;
            this.mnuDel.Name = "mnuDel";
            this.mnuDel.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuDel.Size = new System.Drawing.Size(204, 22);
            this.mnuDel.Text = "&Delete";
            this.mnuDel.Click += new System.EventHandler(this.mnuDel_Click);
            // 
            // mnuSep2
            // 
            this.mnuSep2.Name = "mnuSep2";
            this.mnuSep2.Size = new System.Drawing.Size(201, 6);
            // 
            // mnuSearchBrowser
            // 
            this.mnuSearchBrowser.Name = "mnuSearchBrowser";
            this.mnuSearchBrowser.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.B)));
            this.mnuSearchBrowser.Size = new System.Drawing.Size(204, 22);
            this.mnuSearchBrowser.Text = "Search in Browser";
            this.mnuSearchBrowser.ToolTipText = "Search object by id in object browser";
            this.mnuSearchBrowser.Click += new System.EventHandler(this.mnuSearchBrowser_Click);
            // 
            // mnuSep3
            // 
            this.mnuSep3.Name = "mnuSep3";
            this.mnuSep3.Size = new System.Drawing.Size(201, 6);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Image = global::SeldeVia.Properties.Resources.Refresh16x16;
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuRefresh.Size = new System.Drawing.Size(204, 22);
            this.mnuRefresh.Text = "&Refresh";
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // tableRules
            // 
            this.tableRules.ColumnCount = 2;
            this.tableRules.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableRules.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableRules.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableRules.Controls.Add(this.tabRules, 0, 0);
            this.tableRules.Controls.Add(this.btnApply, 0, 1);
            this.tableRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableRules.Location = new System.Drawing.Point(0, 0);
            this.tableRules.Name = "tableRules";
            this.tableRules.RowCount = 2;
            this.tableRules.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableRules.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableRules.Size = new System.Drawing.Size(626, 180);
            this.tableRules.TabIndex = 0;
            // 
            // tabRules
            // 
            this.tableRules.SetColumnSpan(this.tabRules, 2);
            this.tabRules.ContextMenuStrip = this.ctxRules;
            this.tabRules.Controls.Add(this.tabDate);
            this.tabRules.Controls.Add(this.tabWeek);
            this.tabRules.Controls.Add(this.tabMonth);
            this.tabRules.Controls.Add(this.tabYear);
            this.tabRules.Controls.Add(this.tabFree);
            this.tabRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tabRules, "10070");
            this.helpProvider.SetHelpNavigator(this.tabRules, System.Windows.Forms.HelpNavigator.TopicId);
            this.tabRules.Location = new System.Drawing.Point(3, 3);
            this.tabRules.Name = "tabRules";
            this.tabRules.Renderer = new TD.SandDock.Rendering.WhidbeyRenderer();
            this.helpProvider.SetShowHelp(this.tabRules, true);
            this.tabRules.Size = new System.Drawing.Size(620, 145);
            this.tabRules.TabIndex = 0;
            this.toolTip.SetToolTip(this.tabRules, "Define Rules for Calendar");
            this.tabRules.SelectedPageChanged += new System.EventHandler(this.tabRules_SelectedPageChanged);
            // 
            // tabDate
            // 
            this.tabDate.Controls.Add(this.lblDate);
            this.tabDate.Controls.Add(this.chkDateEnd);
            this.tabDate.Controls.Add(this.dtDateEnd);
            this.tabDate.Controls.Add(this.dtDateStart);
            this.tabDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpNavigator(this.tabDate, System.Windows.Forms.HelpNavigator.TopicId);
            this.tabDate.Location = new System.Drawing.Point(4, 25);
            this.tabDate.Name = "tabDate";
            this.helpProvider.SetShowHelp(this.tabDate, true);
            this.tabDate.Size = new System.Drawing.Size(612, 116);
            this.tabDate.TabIndex = 0;
            this.tabDate.Text = "Date";
            this.toolTip.SetToolTip(this.tabDate, "Show Calendar Rule as Date");
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(20, 28);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(27, 13);
            this.lblDate.TabIndex = 0;
            this.lblDate.Text = "from";
            // 
            // chkDateEnd
            // 
            this.chkDateEnd.AutoSize = true;
            this.chkDateEnd.Location = new System.Drawing.Point(170, 28);
            this.chkDateEnd.Name = "chkDateEnd";
            this.chkDateEnd.Size = new System.Drawing.Size(45, 17);
            this.chkDateEnd.TabIndex = 2;
            this.chkDateEnd.Text = "until";
            this.chkDateEnd.UseVisualStyleBackColor = true;
            this.chkDateEnd.CheckedChanged += new System.EventHandler(this.chkDateEnd_CheckedChanged);
            // 
            // dtDateEnd
            // 
            this.dtDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.helpProvider.SetHelpNavigator(this.dtDateEnd, System.Windows.Forms.HelpNavigator.TopicId);
            this.dtDateEnd.Location = new System.Drawing.Point(220, 25);
            this.dtDateEnd.MaxDate = new System.DateTime(2154, 12, 31, 0, 0, 0, 0);
            this.dtDateEnd.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtDateEnd.Name = "dtDateEnd";
            this.helpProvider.SetShowHelp(this.dtDateEnd, true);
            this.dtDateEnd.Size = new System.Drawing.Size(100, 20);
            this.dtDateEnd.TabIndex = 3;
            this.dtDateEnd.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtDateEnd.ValueChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // dtDateStart
            // 
            this.dtDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.helpProvider.SetHelpNavigator(this.dtDateStart, System.Windows.Forms.HelpNavigator.TopicId);
            this.dtDateStart.Location = new System.Drawing.Point(55, 25);
            this.dtDateStart.MaxDate = new System.DateTime(2154, 12, 31, 0, 0, 0, 0);
            this.dtDateStart.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtDateStart.Name = "dtDateStart";
            this.helpProvider.SetShowHelp(this.dtDateStart, true);
            this.dtDateStart.Size = new System.Drawing.Size(100, 20);
            this.dtDateStart.TabIndex = 1;
            this.dtDateStart.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtDateStart.ValueChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // tabWeek
            // 
            this.tabWeek.Controls.Add(this.lblWeekly);
            this.tabWeek.Controls.Add(this.cbDowEnd);
            this.tabWeek.Controls.Add(this.chkWeeklyEnd);
            this.tabWeek.Controls.Add(this.cbDowStart);
            this.helpProvider.SetHelpNavigator(this.tabWeek, System.Windows.Forms.HelpNavigator.TopicId);
            this.tabWeek.Location = new System.Drawing.Point(4, 25);
            this.tabWeek.Name = "tabWeek";
            this.helpProvider.SetShowHelp(this.tabWeek, true);
            this.tabWeek.Size = new System.Drawing.Size(612, 116);
            this.tabWeek.TabIndex = 1;
            this.tabWeek.Text = "Weekly";
            this.toolTip.SetToolTip(this.tabWeek, "Show Calendar Rule as Week");
            // 
            // lblWeekly
            // 
            this.lblWeekly.AutoSize = true;
            this.lblWeekly.Location = new System.Drawing.Point(15, 29);
            this.lblWeekly.Name = "lblWeekly";
            this.lblWeekly.Size = new System.Drawing.Size(33, 13);
            this.lblWeekly.TabIndex = 1;
            this.lblWeekly.Text = "every";
            // 
            // cbDowEnd
            // 
            this.cbDowEnd.DropDownHeight = 200;
            this.cbDowEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDowEnd.FormattingEnabled = true;
            this.cbDowEnd.IntegralHeight = false;
            this.cbDowEnd.Location = new System.Drawing.Point(210, 25);
            this.cbDowEnd.Name = "cbDowEnd";
            this.cbDowEnd.Size = new System.Drawing.Size(90, 21);
            this.cbDowEnd.TabIndex = 0;
            this.cbDowEnd.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // chkWeeklyEnd
            // 
            this.chkWeeklyEnd.AutoSize = true;
            this.chkWeeklyEnd.Location = new System.Drawing.Point(162, 27);
            this.chkWeeklyEnd.Name = "chkWeeklyEnd";
            this.chkWeeklyEnd.Size = new System.Drawing.Size(45, 17);
            this.chkWeeklyEnd.TabIndex = 3;
            this.chkWeeklyEnd.Text = "until";
            this.chkWeeklyEnd.UseVisualStyleBackColor = true;
            this.chkWeeklyEnd.CheckedChanged += new System.EventHandler(this.chkWeeklyEnd_CheckedChanged);
            // 
            // cbDowStart
            // 
            this.cbDowStart.DropDownHeight = 200;
            this.cbDowStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDowStart.FormattingEnabled = true;
            this.cbDowStart.IntegralHeight = false;
            this.cbDowStart.Location = new System.Drawing.Point(57, 25);
            this.cbDowStart.Name = "cbDowStart";
            this.cbDowStart.Size = new System.Drawing.Size(90, 21);
            this.cbDowStart.TabIndex = 2;
            this.cbDowStart.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // tabMonth
            // 
            this.tabMonth.Controls.Add(this.cbDayMonthEnd);
            this.tabMonth.Controls.Add(this.cbDayMonthStart);
            this.tabMonth.Controls.Add(this.cbDowMon);
            this.tabMonth.Controls.Add(this.chkDayMonthEnd);
            this.tabMonth.Controls.Add(this.rbDayWeek);
            this.tabMonth.Controls.Add(this.cbWeek);
            this.tabMonth.Controls.Add(this.rbDayMonth);
            this.helpProvider.SetHelpNavigator(this.tabMonth, System.Windows.Forms.HelpNavigator.TopicId);
            this.tabMonth.Location = new System.Drawing.Point(4, 25);
            this.tabMonth.Name = "tabMonth";
            this.helpProvider.SetShowHelp(this.tabMonth, true);
            this.tabMonth.Size = new System.Drawing.Size(612, 116);
            this.tabMonth.TabIndex = 2;
            this.tabMonth.Text = "Monthly";
            this.toolTip.SetToolTip(this.tabMonth, "Show Calendar Rule as Month");
            // 
            // cbDayMonthEnd
            // 
            this.cbDayMonthEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDayMonthEnd.Location = new System.Drawing.Point(220, 20);
            this.cbDayMonthEnd.MaxDropDownItems = 10;
            this.cbDayMonthEnd.Name = "cbDayMonthEnd";
            this.cbDayMonthEnd.Size = new System.Drawing.Size(50, 21);
            this.cbDayMonthEnd.TabIndex = 3;
            this.cbDayMonthEnd.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // cbDayMonthStart
            // 
            this.cbDayMonthStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDayMonthStart.Location = new System.Drawing.Point(102, 20);
            this.cbDayMonthStart.MaxDropDownItems = 10;
            this.cbDayMonthStart.Name = "cbDayMonthStart";
            this.cbDayMonthStart.Size = new System.Drawing.Size(50, 21);
            this.cbDayMonthStart.TabIndex = 1;
            this.cbDayMonthStart.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // cbDowMon
            // 
            this.cbDowMon.DropDownHeight = 200;
            this.cbDowMon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDowMon.FormattingEnabled = true;
            this.cbDowMon.IntegralHeight = false;
            this.cbDowMon.Location = new System.Drawing.Point(185, 50);
            this.cbDowMon.Name = "cbDowMon";
            this.cbDowMon.Size = new System.Drawing.Size(85, 21);
            this.cbDowMon.TabIndex = 6;
            this.cbDowMon.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // chkDayMonthEnd
            // 
            this.chkDayMonthEnd.AutoSize = true;
            this.chkDayMonthEnd.Location = new System.Drawing.Point(170, 22);
            this.chkDayMonthEnd.Name = "chkDayMonthEnd";
            this.chkDayMonthEnd.Size = new System.Drawing.Size(45, 17);
            this.chkDayMonthEnd.TabIndex = 2;
            this.chkDayMonthEnd.Text = "until";
            this.chkDayMonthEnd.UseVisualStyleBackColor = true;
            this.chkDayMonthEnd.CheckedChanged += new System.EventHandler(this.chkDayMonthEnd_CheckedChanged);
            // 
            // rbDayWeek
            // 
            this.rbDayWeek.AutoSize = true;
            this.rbDayWeek.Location = new System.Drawing.Point(7, 52);
            this.rbDayWeek.Name = "rbDayWeek";
            this.rbDayWeek.Size = new System.Drawing.Size(88, 17);
            this.rbDayWeek.TabIndex = 4;
            this.rbDayWeek.TabStop = true;
            this.rbDayWeek.Text = "Day of Week";
            this.rbDayWeek.UseVisualStyleBackColor = true;
            this.rbDayWeek.CheckedChanged += new System.EventHandler(this.rbDayWeek_CheckedChanged);
            // 
            // cbWeek
            // 
            this.cbWeek.DropDownHeight = 200;
            this.cbWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWeek.FormattingEnabled = true;
            this.cbWeek.IntegralHeight = false;
            this.cbWeek.Location = new System.Drawing.Point(103, 50);
            this.cbWeek.Name = "cbWeek";
            this.cbWeek.Size = new System.Drawing.Size(75, 21);
            this.cbWeek.TabIndex = 5;
            this.cbWeek.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // rbDayMonth
            // 
            this.rbDayMonth.AutoSize = true;
            this.rbDayMonth.BackColor = System.Drawing.SystemColors.Control;
            this.helpProvider.SetHelpNavigator(this.rbDayMonth, System.Windows.Forms.HelpNavigator.TopicId);
            this.rbDayMonth.Location = new System.Drawing.Point(7, 22);
            this.rbDayMonth.Name = "rbDayMonth";
            this.helpProvider.SetShowHelp(this.rbDayMonth, true);
            this.rbDayMonth.Size = new System.Drawing.Size(89, 17);
            this.rbDayMonth.TabIndex = 0;
            this.rbDayMonth.TabStop = true;
            this.rbDayMonth.Text = "Day of Month";
            this.rbDayMonth.UseVisualStyleBackColor = false;
            this.rbDayMonth.CheckedChanged += new System.EventHandler(this.rbDayMonth_CheckedChanged);
            // 
            // tabYear
            // 
            this.tabYear.Controls.Add(this.cbMonYearEnd);
            this.tabYear.Controls.Add(this.cbDayYearEnd);
            this.tabYear.Controls.Add(this.cbMonYearStart);
            this.tabYear.Controls.Add(this.chkDayYearEnd);
            this.tabYear.Controls.Add(this.cbDayYearStart);
            this.tabYear.Location = new System.Drawing.Point(4, 25);
            this.tabYear.Name = "tabYear";
            this.tabYear.Size = new System.Drawing.Size(612, 116);
            this.tabYear.TabIndex = 3;
            this.tabYear.Text = "Yearly";
            this.toolTip.SetToolTip(this.tabYear, "Show Calendar to Year");
            // 
            // cbMonYearEnd
            // 
            this.cbMonYearEnd.DropDownHeight = 200;
            this.cbMonYearEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMonYearEnd.FormattingEnabled = true;
            this.cbMonYearEnd.IntegralHeight = false;
            this.cbMonYearEnd.Location = new System.Drawing.Point(286, 22);
            this.cbMonYearEnd.MaxDropDownItems = 14;
            this.cbMonYearEnd.Name = "cbMonYearEnd";
            this.cbMonYearEnd.Size = new System.Drawing.Size(99, 21);
            this.cbMonYearEnd.TabIndex = 4;
            this.cbMonYearEnd.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // cbDayYearEnd
            // 
            this.cbDayYearEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDayYearEnd.Location = new System.Drawing.Point(231, 22);
            this.cbDayYearEnd.MaxDropDownItems = 10;
            this.cbDayYearEnd.Name = "cbDayYearEnd";
            this.cbDayYearEnd.Size = new System.Drawing.Size(49, 21);
            this.cbDayYearEnd.TabIndex = 5;
            this.cbDayYearEnd.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // cbMonYearStart
            // 
            this.cbMonYearStart.DropDownHeight = 200;
            this.cbMonYearStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMonYearStart.FormattingEnabled = true;
            this.helpProvider.SetHelpNavigator(this.cbMonYearStart, System.Windows.Forms.HelpNavigator.TopicId);
            this.cbMonYearStart.IntegralHeight = false;
            this.cbMonYearStart.Location = new System.Drawing.Point(75, 21);
            this.cbMonYearStart.MaxDropDownItems = 14;
            this.cbMonYearStart.Name = "cbMonYearStart";
            this.helpProvider.SetShowHelp(this.cbMonYearStart, true);
            this.cbMonYearStart.Size = new System.Drawing.Size(99, 21);
            this.cbMonYearStart.TabIndex = 1;
            this.cbMonYearStart.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // chkDayYearEnd
            // 
            this.chkDayYearEnd.AutoSize = true;
            this.chkDayYearEnd.Location = new System.Drawing.Point(180, 23);
            this.chkDayYearEnd.Name = "chkDayYearEnd";
            this.chkDayYearEnd.Size = new System.Drawing.Size(45, 17);
            this.chkDayYearEnd.TabIndex = 2;
            this.chkDayYearEnd.Text = "until";
            this.chkDayYearEnd.UseVisualStyleBackColor = true;
            this.chkDayYearEnd.CheckedChanged += new System.EventHandler(this.chkDayYearEnd_CheckedChanged);
            // 
            // cbDayYearStart
            // 
            this.cbDayYearStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDayYearStart.Location = new System.Drawing.Point(19, 22);
            this.cbDayYearStart.MaxDropDownItems = 10;
            this.cbDayYearStart.Name = "cbDayYearStart";
            this.cbDayYearStart.Size = new System.Drawing.Size(49, 21);
            this.cbDayYearStart.TabIndex = 0;
            this.cbDayYearStart.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // tabFree
            // 
            this.tabFree.AutoScroll = true;
            this.tabFree.Controls.Add(this.rbWeekFree);
            this.tabFree.Controls.Add(this.chkFreeEnd);
            this.tabFree.Controls.Add(this.rbDateFree);
            this.tabFree.Controls.Add(this.cbDowFree);
            this.tabFree.Controls.Add(this.cbMonFree);
            this.tabFree.Controls.Add(this.cbWeekFree);
            this.tabFree.Controls.Add(this.lblWeekMon);
            this.tabFree.Controls.Add(this.lblWeekDOW);
            this.tabFree.Controls.Add(this.lblWeek);
            this.tabFree.Controls.Add(this.lblDOWEnd);
            this.tabFree.Controls.Add(this.cbYearFreeEnd);
            this.tabFree.Controls.Add(this.cbDowFreeEnd);
            this.tabFree.Controls.Add(this.cbMonFreeEnd);
            this.tabFree.Controls.Add(this.lblDayEnd);
            this.tabFree.Controls.Add(this.cbDayFreeEnd);
            this.tabFree.Controls.Add(this.lblMonEnd);
            this.tabFree.Controls.Add(this.lblYearEnd);
            this.tabFree.Controls.Add(this.lblDOWStart);
            this.tabFree.Controls.Add(this.cbYearFreeStart);
            this.tabFree.Controls.Add(this.cbDowFreeStart);
            this.tabFree.Controls.Add(this.cbMonFreeStart);
            this.tabFree.Controls.Add(this.lblDayStart);
            this.tabFree.Controls.Add(this.cbDayFreeStart);
            this.tabFree.Controls.Add(this.lblMonStart);
            this.tabFree.Controls.Add(this.lblYearStart);
            this.helpProvider.SetHelpNavigator(this.tabFree, System.Windows.Forms.HelpNavigator.TopicId);
            this.tabFree.Location = new System.Drawing.Point(4, 25);
            this.tabFree.Name = "tabFree";
            this.helpProvider.SetShowHelp(this.tabFree, true);
            this.tabFree.Size = new System.Drawing.Size(612, 116);
            this.tabFree.TabIndex = 4;
            this.tabFree.Text = "Free";
            this.toolTip.SetToolTip(this.tabFree, "Show Calendar Rule in Free Format");
            // 
            // rbWeekFree
            // 
            this.rbWeekFree.AutoSize = true;
            this.rbWeekFree.Location = new System.Drawing.Point(5, 79);
            this.rbWeekFree.Name = "rbWeekFree";
            this.rbWeekFree.Size = new System.Drawing.Size(63, 17);
            this.rbWeekFree.TabIndex = 18;
            this.rbWeekFree.TabStop = true;
            this.rbWeekFree.Text = "WNDay";
            this.rbWeekFree.UseVisualStyleBackColor = true;
            this.rbWeekFree.CheckedChanged += new System.EventHandler(this.rbWeekFree_CheckedChanged);
            // 
            // chkFreeEnd
            // 
            this.chkFreeEnd.AutoSize = true;
            this.chkFreeEnd.Location = new System.Drawing.Point(309, 28);
            this.chkFreeEnd.Name = "chkFreeEnd";
            this.chkFreeEnd.Size = new System.Drawing.Size(45, 17);
            this.chkFreeEnd.TabIndex = 9;
            this.chkFreeEnd.Text = "until";
            this.chkFreeEnd.UseVisualStyleBackColor = true;
            this.chkFreeEnd.CheckedChanged += new System.EventHandler(this.chkFreeEnd_CheckedChanged);
            // 
            // rbDateFree
            // 
            this.rbDateFree.AutoSize = true;
            this.rbDateFree.Location = new System.Drawing.Point(5, 28);
            this.rbDateFree.Name = "rbDateFree";
            this.rbDateFree.Size = new System.Drawing.Size(48, 17);
            this.rbDateFree.TabIndex = 0;
            this.rbDateFree.TabStop = true;
            this.rbDateFree.Text = "Date";
            this.rbDateFree.UseVisualStyleBackColor = true;
            this.rbDateFree.CheckedChanged += new System.EventHandler(this.rbDateFree_CheckedChanged);
            // 
            // cbDowFree
            // 
            this.cbDowFree.DropDownHeight = 200;
            this.cbDowFree.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDowFree.FormattingEnabled = true;
            this.cbDowFree.IntegralHeight = false;
            this.cbDowFree.Location = new System.Drawing.Point(167, 77);
            this.cbDowFree.Name = "cbDowFree";
            this.cbDowFree.Size = new System.Drawing.Size(85, 21);
            this.cbDowFree.TabIndex = 22;
            this.cbDowFree.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // cbMonFree
            // 
            this.cbMonFree.DropDownHeight = 200;
            this.cbMonFree.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMonFree.FormattingEnabled = true;
            this.cbMonFree.IntegralHeight = false;
            this.cbMonFree.Location = new System.Drawing.Point(260, 77);
            this.cbMonFree.Name = "cbMonFree";
            this.cbMonFree.Size = new System.Drawing.Size(80, 21);
            this.cbMonFree.TabIndex = 24;
            this.cbMonFree.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // cbWeekFree
            // 
            this.cbWeekFree.DropDownHeight = 200;
            this.cbWeekFree.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWeekFree.FormattingEnabled = true;
            this.cbWeekFree.IntegralHeight = false;
            this.cbWeekFree.Location = new System.Drawing.Point(80, 77);
            this.cbWeekFree.Name = "cbWeekFree";
            this.cbWeekFree.Size = new System.Drawing.Size(81, 21);
            this.cbWeekFree.TabIndex = 20;
            this.cbWeekFree.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // lblWeekMon
            // 
            this.lblWeekMon.AutoSize = true;
            this.lblWeekMon.Location = new System.Drawing.Point(260, 56);
            this.lblWeekMon.Name = "lblWeekMon";
            this.lblWeekMon.Size = new System.Drawing.Size(37, 13);
            this.lblWeekMon.TabIndex = 23;
            this.lblWeekMon.Text = "Month";
            // 
            // lblWeekDOW
            // 
            this.lblWeekDOW.AutoSize = true;
            this.lblWeekDOW.Location = new System.Drawing.Point(170, 57);
            this.lblWeekDOW.Name = "lblWeekDOW";
            this.lblWeekDOW.Size = new System.Drawing.Size(66, 13);
            this.lblWeekDOW.TabIndex = 21;
            this.lblWeekDOW.Text = "DayOfWeek";
            // 
            // lblWeek
            // 
            this.lblWeek.AutoSize = true;
            this.lblWeek.Location = new System.Drawing.Point(85, 57);
            this.lblWeek.Name = "lblWeek";
            this.lblWeek.Size = new System.Drawing.Size(36, 13);
            this.lblWeek.TabIndex = 19;
            this.lblWeek.Text = "Week";
            // 
            // lblDOWEnd
            // 
            this.lblDOWEnd.AutoSize = true;
            this.lblDOWEnd.Location = new System.Drawing.Point(346, 6);
            this.lblDOWEnd.Name = "lblDOWEnd";
            this.lblDOWEnd.Size = new System.Drawing.Size(66, 13);
            this.lblDOWEnd.TabIndex = 10;
            this.lblDOWEnd.Text = "DayOfWeek";
            // 
            // cbYearFreeEnd
            // 
            this.cbYearFreeEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYearFreeEnd.Location = new System.Drawing.Point(536, 26);
            this.cbYearFreeEnd.MaxDropDownItems = 10;
            this.cbYearFreeEnd.Name = "cbYearFreeEnd";
            this.cbYearFreeEnd.Size = new System.Drawing.Size(63, 21);
            this.cbYearFreeEnd.TabIndex = 17;
            this.cbYearFreeEnd.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // cbDowFreeEnd
            // 
            this.cbDowFreeEnd.DropDownHeight = 200;
            this.cbDowFreeEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDowFreeEnd.FormattingEnabled = true;
            this.cbDowFreeEnd.IntegralHeight = false;
            this.cbDowFreeEnd.Location = new System.Drawing.Point(360, 26);
            this.cbDowFreeEnd.Name = "cbDowFreeEnd";
            this.cbDowFreeEnd.Size = new System.Drawing.Size(50, 21);
            this.cbDowFreeEnd.TabIndex = 11;
            this.cbDowFreeEnd.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // cbMonFreeEnd
            // 
            this.cbMonFreeEnd.DropDownHeight = 200;
            this.cbMonFreeEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMonFreeEnd.FormattingEnabled = true;
            this.cbMonFreeEnd.IntegralHeight = false;
            this.cbMonFreeEnd.Location = new System.Drawing.Point(476, 26);
            this.cbMonFreeEnd.Name = "cbMonFreeEnd";
            this.cbMonFreeEnd.Size = new System.Drawing.Size(50, 21);
            this.cbMonFreeEnd.TabIndex = 15;
            this.cbMonFreeEnd.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // lblDayEnd
            // 
            this.lblDayEnd.AutoSize = true;
            this.lblDayEnd.Location = new System.Drawing.Point(416, 6);
            this.lblDayEnd.Name = "lblDayEnd";
            this.lblDayEnd.Size = new System.Drawing.Size(26, 13);
            this.lblDayEnd.TabIndex = 12;
            this.lblDayEnd.Text = "Day";
            // 
            // cbDayFreeEnd
            // 
            this.cbDayFreeEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDayFreeEnd.Location = new System.Drawing.Point(416, 26);
            this.cbDayFreeEnd.MaxDropDownItems = 10;
            this.cbDayFreeEnd.Name = "cbDayFreeEnd";
            this.cbDayFreeEnd.Size = new System.Drawing.Size(50, 21);
            this.cbDayFreeEnd.TabIndex = 13;
            this.cbDayFreeEnd.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // lblMonEnd
            // 
            this.lblMonEnd.AutoSize = true;
            this.lblMonEnd.Location = new System.Drawing.Point(476, 6);
            this.lblMonEnd.Name = "lblMonEnd";
            this.lblMonEnd.Size = new System.Drawing.Size(37, 13);
            this.lblMonEnd.TabIndex = 14;
            this.lblMonEnd.Text = "Month";
            // 
            // lblYearEnd
            // 
            this.lblYearEnd.AutoSize = true;
            this.lblYearEnd.Location = new System.Drawing.Point(536, 6);
            this.lblYearEnd.Name = "lblYearEnd";
            this.lblYearEnd.Size = new System.Drawing.Size(29, 13);
            this.lblYearEnd.TabIndex = 16;
            this.lblYearEnd.Text = "Year";
            // 
            // lblDOWStart
            // 
            this.lblDOWStart.AutoSize = true;
            this.lblDOWStart.Location = new System.Drawing.Point(50, 6);
            this.lblDOWStart.Name = "lblDOWStart";
            this.lblDOWStart.Size = new System.Drawing.Size(66, 13);
            this.lblDOWStart.TabIndex = 1;
            this.lblDOWStart.Text = "DayOfWeek";
            // 
            // cbYearFreeStart
            // 
            this.cbYearFreeStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYearFreeStart.Location = new System.Drawing.Point(240, 26);
            this.cbYearFreeStart.MaxDropDownItems = 10;
            this.cbYearFreeStart.Name = "cbYearFreeStart";
            this.cbYearFreeStart.Size = new System.Drawing.Size(63, 21);
            this.cbYearFreeStart.TabIndex = 8;
            this.cbYearFreeStart.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // cbDowFreeStart
            // 
            this.cbDowFreeStart.DropDownHeight = 200;
            this.cbDowFreeStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDowFreeStart.FormattingEnabled = true;
            this.cbDowFreeStart.IntegralHeight = false;
            this.cbDowFreeStart.Location = new System.Drawing.Point(65, 26);
            this.cbDowFreeStart.Name = "cbDowFreeStart";
            this.cbDowFreeStart.Size = new System.Drawing.Size(50, 21);
            this.cbDowFreeStart.TabIndex = 2;
            this.cbDowFreeStart.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // cbMonFreeStart
            // 
            this.cbMonFreeStart.DropDownHeight = 200;
            this.cbMonFreeStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMonFreeStart.FormattingEnabled = true;
            this.cbMonFreeStart.IntegralHeight = false;
            this.cbMonFreeStart.Location = new System.Drawing.Point(180, 26);
            this.cbMonFreeStart.Name = "cbMonFreeStart";
            this.cbMonFreeStart.Size = new System.Drawing.Size(50, 21);
            this.cbMonFreeStart.TabIndex = 6;
            this.cbMonFreeStart.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // lblDayStart
            // 
            this.lblDayStart.AutoSize = true;
            this.lblDayStart.Location = new System.Drawing.Point(120, 6);
            this.lblDayStart.Name = "lblDayStart";
            this.lblDayStart.Size = new System.Drawing.Size(26, 13);
            this.lblDayStart.TabIndex = 3;
            this.lblDayStart.Text = "Day";
            // 
            // cbDayFreeStart
            // 
            this.cbDayFreeStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDayFreeStart.Location = new System.Drawing.Point(120, 26);
            this.cbDayFreeStart.MaxDropDownItems = 10;
            this.cbDayFreeStart.Name = "cbDayFreeStart";
            this.cbDayFreeStart.Size = new System.Drawing.Size(50, 21);
            this.cbDayFreeStart.TabIndex = 4;
            this.cbDayFreeStart.SelectedIndexChanged += new System.EventHandler(this.RuleControl_Changed);
            // 
            // lblMonStart
            // 
            this.lblMonStart.AutoSize = true;
            this.lblMonStart.Location = new System.Drawing.Point(180, 6);
            this.lblMonStart.Name = "lblMonStart";
            this.lblMonStart.Size = new System.Drawing.Size(37, 13);
            this.lblMonStart.TabIndex = 5;
            this.lblMonStart.Text = "Month";
            // 
            // lblYearStart
            // 
            this.lblYearStart.AutoSize = true;
            this.lblYearStart.Location = new System.Drawing.Point(240, 6);
            this.lblYearStart.Name = "lblYearStart";
            this.lblYearStart.Size = new System.Drawing.Size(29, 13);
            this.lblYearStart.TabIndex = 7;
            this.lblYearStart.Text = "Year";
            // 
            // btnApply
            // 
            this.helpProvider.SetHelpNavigator(this.btnApply, System.Windows.Forms.HelpNavigator.TopicId);
            this.btnApply.Location = new System.Drawing.Point(3, 154);
            this.btnApply.Name = "btnApply";
            this.helpProvider.SetShowHelp(this.btnApply, true);
            this.btnApply.Size = new System.Drawing.Size(82, 23);
            this.btnApply.TabIndex = 0;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // calYear
            // 
            this.calYear.BackColor = System.Drawing.SystemColors.Control;
            this.calYear.CalendarDimensions = new System.Drawing.Size(4, 3);
            this.calYear.ContextMenuStrip = this.ctxYear;
            this.calYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.calYear.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.calYear, "10070");
            this.helpProvider.SetHelpNavigator(this.calYear, System.Windows.Forms.HelpNavigator.TopicId);
            this.calYear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.calYear.Location = new System.Drawing.Point(3, 3);
            this.calYear.MaxDate = new System.DateTime(2154, 12, 31, 0, 0, 0, 0);
            this.calYear.MaxSelectionCount = 400;
            this.calYear.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.calYear.Name = "calYear";
            this.helpProvider.SetShowHelp(this.calYear, true);
            this.calYear.ShowToday = false;
            this.calYear.ShowTodayCircle = false;
            this.calYear.ShowWeekNumbers = true;
            this.calYear.TabIndex = 0;
            this.calYear.TodayDate = new System.DateTime(2012, 3, 26, 0, 0, 0, 0);
            this.calYear.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.calYear_DateChanged);
            this.calYear.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.calYear_DateSelected);
            this.calYear.MouseDown += new System.Windows.Forms.MouseEventHandler(this.calYear_MouseDown);
            // 
            // ctxYear
            // 
            this.ctxYear.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToday,
            this.mnuYearSep1,
            this.mnuYearRefresh});
            this.ctxYear.Name = "ctxYear";
            this.ctxYear.Size = new System.Drawing.Size(143, 54);
            this.ctxYear.Opening += new System.ComponentModel.CancelEventHandler(this.ctxYear_Opening);
            // 
            // mnuToday
            // 
            this.mnuToday.Name = "mnuToday";
            this.mnuToday.Size = new System.Drawing.Size(142, 22);
            this.mnuToday.Text = "Go To Today";
            this.mnuToday.Click += new System.EventHandler(this.mnuToday_Click);
            // 
            // mnuYearSep1
            // 
            this.mnuYearSep1.Name = "mnuYearSep1";
            this.mnuYearSep1.Size = new System.Drawing.Size(139, 6);
            // 
            // mnuYearRefresh
            // 
            this.mnuYearRefresh.Image = global::SeldeVia.Properties.Resources.Refresh16x16;
            this.mnuYearRefresh.Name = "mnuYearRefresh";
            this.mnuYearRefresh.Size = new System.Drawing.Size(142, 22);
            this.mnuYearRefresh.Text = "Refresh";
            this.mnuYearRefresh.Click += new System.EventHandler(this.mnuYearRefresh_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // bgwRead
            // 
            this.bgwRead.WorkerSupportsCancellation = true;
            this.bgwRead.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwRead_DoWork);
            this.bgwRead.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwRead_RunWorkerCompleted);
            // 
            // CalendarControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.helpProvider.SetHelpKeyword(this, "10070");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.Name = "CalendarControl";
            this.helpProvider.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(760, 600);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.splitList.Panel1.ResumeLayout(false);
            this.splitList.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitList)).EndInit();
            this.splitList.ResumeLayout(false);
            this.ctxRules.ResumeLayout(false);
            this.tableRules.ResumeLayout(false);
            this.tabRules.ResumeLayout(false);
            this.tabDate.ResumeLayout(false);
            this.tabDate.PerformLayout();
            this.tabWeek.ResumeLayout(false);
            this.tabWeek.PerformLayout();
            this.tabMonth.ResumeLayout(false);
            this.tabMonth.PerformLayout();
            this.tabYear.ResumeLayout(false);
            this.tabYear.PerformLayout();
            this.tabFree.ResumeLayout(false);
            this.tabFree.PerformLayout();
            this.ctxYear.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.SplitContainer splitList;
        private System.Windows.Forms.MonthCalendar calYear;
        private HelpProviderEx helpProvider;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ContextMenuStrip ctxRules;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.ToolStripSeparator mnuSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuDel;
        private TD.SandDock.TabControl tabRules;
        private TD.SandDock.TabPage tabDate;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.CheckBox chkDateEnd;
        private System.Windows.Forms.DateTimePicker dtDateEnd;
        private System.Windows.Forms.DateTimePicker dtDateStart;
        private TD.SandDock.TabPage tabWeek;
        private System.Windows.Forms.Label lblWeekly;
        private System.Windows.Forms.ComboBox cbDowEnd;
        private System.Windows.Forms.CheckBox chkWeeklyEnd;
        private System.Windows.Forms.ComboBox cbDowStart;
        private TD.SandDock.TabPage tabMonth;
        private System.Windows.Forms.ComboBox cbDayMonthEnd;
        private System.Windows.Forms.ComboBox cbDayMonthStart;
        private System.Windows.Forms.ComboBox cbDowMon;
        private System.Windows.Forms.CheckBox chkDayMonthEnd;
        private System.Windows.Forms.RadioButton rbDayWeek;
        private System.Windows.Forms.ComboBox cbWeek;
        private System.Windows.Forms.RadioButton rbDayMonth;
        private TD.SandDock.TabPage tabYear;
        private System.Windows.Forms.ComboBox cbMonYearEnd;
        private System.Windows.Forms.ComboBox cbDayYearEnd;
        private System.Windows.Forms.ComboBox cbMonYearStart;
        private System.Windows.Forms.CheckBox chkDayYearEnd;
        private System.Windows.Forms.ComboBox cbDayYearStart;
        private TD.SandDock.TabPage tabFree;
        private System.Windows.Forms.RadioButton rbWeekFree;
        private System.Windows.Forms.CheckBox chkFreeEnd;
        private System.Windows.Forms.RadioButton rbDateFree;
        private System.Windows.Forms.ComboBox cbDowFree;
        private System.Windows.Forms.ComboBox cbMonFree;
        private System.Windows.Forms.ComboBox cbWeekFree;
        private System.Windows.Forms.Label lblWeekMon;
        private System.Windows.Forms.Label lblWeekDOW;
        private System.Windows.Forms.Label lblWeek;
        private System.Windows.Forms.Label lblDOWEnd;
        private System.Windows.Forms.ComboBox cbYearFreeEnd;
        private System.Windows.Forms.ComboBox cbDowFreeEnd;
        private System.Windows.Forms.ComboBox cbMonFreeEnd;
        private System.Windows.Forms.Label lblDayEnd;
        private System.Windows.Forms.ComboBox cbDayFreeEnd;
        private System.Windows.Forms.Label lblMonEnd;
        private System.Windows.Forms.Label lblYearEnd;
        private System.Windows.Forms.Label lblDOWStart;
        private System.Windows.Forms.ComboBox cbYearFreeStart;
        private System.Windows.Forms.ComboBox cbDowFreeStart;
        private System.Windows.Forms.ComboBox cbMonFreeStart;
        private System.Windows.Forms.Label lblDayStart;
        private System.Windows.Forms.ComboBox cbDayFreeStart;
        private System.Windows.Forms.Label lblMonStart;
        private System.Windows.Forms.Label lblYearStart;
        private System.Windows.Forms.Button btnApply;
        private ListViewEx.ListViewEx lvRules;
        private System.Windows.Forms.ColumnHeader colRules;
        private System.Windows.Forms.ToolStripSeparator mnuSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuRefresh;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TableLayoutPanel tableRules;
        private System.Windows.Forms.ContextMenuStrip ctxYear;
        private System.Windows.Forms.ToolStripMenuItem mnuToday;
        private System.ComponentModel.BackgroundWorker bgwRead;
        private System.Windows.Forms.ToolStripMenuItem mnuSearchBrowser;
        private System.Windows.Forms.ToolStripSeparator mnuSep3;
        private System.Windows.Forms.ToolStripSeparator mnuYearSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuYearRefresh;
    }
}
