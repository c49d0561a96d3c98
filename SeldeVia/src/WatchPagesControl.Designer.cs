namespace SeldeVia
{
  partial class WatchPagesControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      sandDockManager.SaveLayout();
      ShutControl();
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      Data = null;
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WatchPagesControl));
      this.sandDockManager = new TD.SandDock.SandDockManager();
      this.ctxWindow = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.btnFloat = new System.Windows.Forms.ToolStripMenuItem();
      this.btnDock = new System.Windows.Forms.ToolStripMenuItem();
      this.btnAutoHide = new System.Windows.Forms.ToolStripMenuItem();
      this.ctxDocMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mnuFloatTab = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuDockTab = new System.Windows.Forms.ToolStripMenuItem();
      this.imlItem = new System.Windows.Forms.ImageList(this.components);
      this.ctxError = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mnuErrorRefresh = new System.Windows.Forms.ToolStripMenuItem();
      this.helpProvider = new SeldeVia.HelpProviderEx();
      this.dwSettings = new TD.SandDock.DockableWindow();
      this.tableSettings = new System.Windows.Forms.TableLayoutPanel();
      this.gbMapping = new System.Windows.Forms.GroupBox();
      this.tpMapping = new System.Windows.Forms.TableLayoutPanel();
      this.gbMapCloud = new System.Windows.Forms.GroupBox();
      this.chkCloud = new System.Windows.Forms.CheckBox();
      this.gbMapJSON = new System.Windows.Forms.GroupBox();
      this.chkJSON = new System.Windows.Forms.CheckBox();
      this.gbLevel = new System.Windows.Forms.GroupBox();
      this.tableLevel = new System.Windows.Forms.TableLayoutPanel();
      this.lblVisible = new System.Windows.Forms.Label();
      this.lblWrite = new System.Windows.Forms.Label();
      this.cbLevelVisible = new System.Windows.Forms.ComboBox();
      this.cbLevelWrite = new System.Windows.Forms.ComboBox();
      this.gbImport = new System.Windows.Forms.GroupBox();
      this.tableImport = new System.Windows.Forms.TableLayoutPanel();
      this.gbCommon = new System.Windows.Forms.GroupBox();
      this.tableCommon = new System.Windows.Forms.TableLayoutPanel();
      this.lblEnableEnum = new System.Windows.Forms.Label();
      this.tbEnableEnum = new System.Windows.Forms.TextBox();
      this.lblMaxPage = new System.Windows.Forms.Label();
      this.tbMaxPage = new System.Windows.Forms.TextBox();
      this.btnImport = new System.Windows.Forms.Button();
      this.gbDefault = new System.Windows.Forms.GroupBox();
      this.tableDefault = new System.Windows.Forms.TableLayoutPanel();
      this.lblHome = new System.Windows.Forms.Label();
      this.cbHome = new System.Windows.Forms.ComboBox();
      this.tableFormatAll = new System.Windows.Forms.TableLayoutPanel();
      this.gbFormat = new System.Windows.Forms.GroupBox();
      this.tableFormat = new System.Windows.Forms.TableLayoutPanel();
      this.lblEnum = new System.Windows.Forms.Label();
      this.tbEnum = new System.Windows.Forms.TextBox();
      this.lblValueNoDim = new System.Windows.Forms.Label();
      this.lblValueDim = new System.Windows.Forms.Label();
      this.tbValue0 = new System.Windows.Forms.TextBox();
      this.tbValueDim0 = new System.Windows.Forms.TextBox();
      this.tbValueDim1 = new System.Windows.Forms.TextBox();
      this.tbValueDim2 = new System.Windows.Forms.TextBox();
      this.tbValue2 = new System.Windows.Forms.TextBox();
      this.tbValue3 = new System.Windows.Forms.TextBox();
      this.tbValueDim3 = new System.Windows.Forms.TextBox();
      this.lblThreshold = new System.Windows.Forms.Label();
      this.tbThreshold1 = new System.Windows.Forms.TextBox();
      this.tbThreshold2 = new System.Windows.Forms.TextBox();
      this.tbThreshold0 = new System.Windows.Forms.TextBox();
      this.lblValue0 = new System.Windows.Forms.Label();
      this.lblValue1 = new System.Windows.Forms.Label();
      this.lblValue2 = new System.Windows.Forms.Label();
      this.lblValue5 = new System.Windows.Forms.Label();
      this.lblThreshold2 = new System.Windows.Forms.Label();
      this.tbValue1 = new System.Windows.Forms.TextBox();
      this.lblIntValueNoDim = new System.Windows.Forms.Label();
      this.tbIntValue = new System.Windows.Forms.TextBox();
      this.lblIntValueDim = new System.Windows.Forms.Label();
      this.tbIntValueDim = new System.Windows.Forms.TextBox();
      this.gbFormatTest = new System.Windows.Forms.GroupBox();
      this.tableFormatTest = new System.Windows.Forms.TableLayoutPanel();
      this.tbDimension = new System.Windows.Forms.TextBox();
      this.tbTest = new System.Windows.Forms.TextBox();
      this.lblValueTest = new System.Windows.Forms.Label();
      this.lblTestValueDim = new System.Windows.Forms.Label();
      this.lblValuePreview = new System.Windows.Forms.Label();
      this.lblValueDimPreview = new System.Windows.Forms.Label();
      this.lblEnumTest = new System.Windows.Forms.Label();
      this.lblEnumPreview = new System.Windows.Forms.Label();
      this.tbHigh = new System.Windows.Forms.TextBox();
      this.lblValue = new System.Windows.Forms.Label();
      this.lblDimension = new System.Windows.Forms.Label();
      this.lblHigh = new System.Windows.Forms.Label();
      this.dwGlobalText = new TD.SandDock.DockableWindow();
      this.dwError = new TD.SandDock.DockableWindow();
      this.dgvError = new System.Windows.Forms.DataGridView();
      this.colErrorPage = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colErrorItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colErrorLine = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colErrorLoc = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colErrorType = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colErrorText = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dwFormat = new TD.SandDock.DockableWindow();
      this.dcSettings = new TD.SandDock.DockContainer();
      this.ctxWindow.SuspendLayout();
      this.ctxDocMenu.SuspendLayout();
      this.ctxError.SuspendLayout();
      this.dwSettings.SuspendLayout();
      this.tableSettings.SuspendLayout();
      this.gbMapping.SuspendLayout();
      this.tpMapping.SuspendLayout();
      this.gbMapCloud.SuspendLayout();
      this.gbMapJSON.SuspendLayout();
      this.gbLevel.SuspendLayout();
      this.tableLevel.SuspendLayout();
      this.gbImport.SuspendLayout();
      this.tableImport.SuspendLayout();
      this.gbCommon.SuspendLayout();
      this.tableCommon.SuspendLayout();
      this.gbDefault.SuspendLayout();
      this.tableDefault.SuspendLayout();
      this.tableFormatAll.SuspendLayout();
      this.gbFormat.SuspendLayout();
      this.tableFormat.SuspendLayout();
      this.gbFormatTest.SuspendLayout();
      this.tableFormatTest.SuspendLayout();
      this.dwError.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvError)).BeginInit();
      this.dwFormat.SuspendLayout();
      this.dcSettings.SuspendLayout();
      this.SuspendLayout();
      // 
      // sandDockManager
      // 
      this.sandDockManager.AllowKeyboardNavigation = false;
      this.sandDockManager.DockSystemContainer = this;
      this.sandDockManager.OwnerForm = null;
      this.sandDockManager.SelectTabsOnDrag = true;
      this.sandDockManager.ShowControlContextMenu += new TD.SandDock.ShowControlContextMenuEventHandler(this.sandDockManager_ShowControlContextMenu);
      this.sandDockManager.DockControlActivated += new TD.SandDock.DockControlEventHandler(this.sandDockManager_DockControlActivated);
      this.sandDockManager.DockControlClosing += new TD.SandDock.DockControlClosingEventHandler(this.sandDockManager_DockControlClosing);
      // 
      // ctxWindow
      // 
      this.helpProvider.SetHelpKeyword(this.ctxWindow, "");
      this.helpProvider.SetHelpString(this.ctxWindow, "");
      this.ctxWindow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFloat,
            this.btnDock,
            this.btnAutoHide});
      this.ctxWindow.Name = "ctxWindow";
      this.ctxWindow.Size = new System.Drawing.Size(129, 70);
      this.ctxWindow.Opening += new System.ComponentModel.CancelEventHandler(this.ctxWindow_Opening);
      // 
      // btnFloat
      // 
      this.btnFloat.Name = "btnFloat";
      this.btnFloat.Size = new System.Drawing.Size(128, 22);
      this.btnFloat.Text = "&Float";
      this.btnFloat.ToolTipText = "Float current dockable window";
      this.btnFloat.Click += new System.EventHandler(this.btnFloat_Click);
      // 
      // btnDock
      // 
      this.btnDock.Name = "btnDock";
      this.btnDock.Size = new System.Drawing.Size(128, 22);
      this.btnDock.Text = "&Dock";
      this.btnDock.ToolTipText = "Dock floating window to its original dock position";
      this.btnDock.Click += new System.EventHandler(this.btnDock_Click);
      // 
      // btnAutoHide
      // 
      this.btnAutoHide.Name = "btnAutoHide";
      this.btnAutoHide.Size = new System.Drawing.Size(128, 22);
      this.btnAutoHide.Text = "&Auto Hide";
      this.btnAutoHide.ToolTipText = "Enable auto hide mode for dockable window";
      this.btnAutoHide.Click += new System.EventHandler(this.btnAutoHide_Click);
      // 
      // ctxDocMenu
      // 
      this.helpProvider.SetHelpKeyword(this.ctxDocMenu, "");
      this.helpProvider.SetHelpString(this.ctxDocMenu, "");
      this.ctxDocMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFloatTab,
            this.mnuDockTab});
      this.ctxDocMenu.Name = "ctxMenue1";
      this.ctxDocMenu.Size = new System.Drawing.Size(102, 48);
      this.ctxDocMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxDocMenu_Opening);
      // 
      // mnuFloatTab
      // 
      this.mnuFloatTab.Name = "mnuFloatTab";
      this.mnuFloatTab.Size = new System.Drawing.Size(101, 22);
      this.mnuFloatTab.Text = "Float";
      this.mnuFloatTab.ToolTipText = "Float current document";
      this.mnuFloatTab.Click += new System.EventHandler(this.mnuFloatTab_Click);
      // 
      // mnuDockTab
      // 
      this.mnuDockTab.Name = "mnuDockTab";
      this.mnuDockTab.Size = new System.Drawing.Size(101, 22);
      this.mnuDockTab.Text = "Dock";
      this.mnuDockTab.ToolTipText = "Dock current document";
      this.mnuDockTab.Click += new System.EventHandler(this.mnuDockTab_Click);
      // 
      // imlItem
      // 
      this.imlItem.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlItem.ImageStream")));
      this.imlItem.TransparentColor = System.Drawing.Color.Magenta;
      this.imlItem.Images.SetKeyName(0, "Link.bmp");
      this.imlItem.Images.SetKeyName(1, "NotAvail16x16.gif");
      this.imlItem.Images.SetKeyName(2, "HMI16x16.gif");
      this.imlItem.Images.SetKeyName(3, "Text16x16.gif");
      // 
      // ctxError
      // 
      this.helpProvider.SetHelpKeyword(this.ctxError, "");
      this.helpProvider.SetHelpString(this.ctxError, "");
      this.ctxError.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuErrorRefresh});
      this.ctxError.Name = "ctxError";
      this.ctxError.Size = new System.Drawing.Size(133, 26);
      this.ctxError.Opening += new System.ComponentModel.CancelEventHandler(this.ctxError_Opening);
      // 
      // mnuErrorRefresh
      // 
      this.mnuErrorRefresh.Image = global::SeldeVia.Properties.Resources.Refresh16x16;
      this.mnuErrorRefresh.Name = "mnuErrorRefresh";
      this.mnuErrorRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
      this.mnuErrorRefresh.Size = new System.Drawing.Size(132, 22);
      this.mnuErrorRefresh.Text = "&Refresh";
      this.mnuErrorRefresh.Click += new System.EventHandler(this.mnuErrorRefresh_Click);
      // 
      // dwSettings
      // 
      this.dwSettings.AllowClose = false;
      this.dwSettings.Controls.Add(this.tableSettings);
      this.dwSettings.FloatingSize = new System.Drawing.Size(1100, 260);
      this.dwSettings.Guid = new System.Guid("e0f0b727-4d90-4c42-a25b-189c7c9454d5");
      this.helpProvider.SetHelpKeyword(this.dwSettings, "");
      this.helpProvider.SetHelpString(this.dwSettings, "");
      this.dwSettings.Location = new System.Drawing.Point(0, 22);
      this.dwSettings.Name = "dwSettings";
      this.dwSettings.Size = new System.Drawing.Size(1000, 307);
      this.dwSettings.TabImage = global::SeldeVia.Properties.Resources.Configuration16x16;
      this.dwSettings.TabIndex = 0;
      this.dwSettings.TabText = "Settings";
      this.dwSettings.Text = "Watch Page Settings";
      this.dwSettings.ToolTipText = "Global Settings for Watch Pages";
      // 
      // tableSettings
      // 
      this.tableSettings.ColumnCount = 3;
      this.tableSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableSettings.Controls.Add(this.gbMapping, 0, 0);
      this.tableSettings.Controls.Add(this.gbLevel, 0, 1);
      this.tableSettings.Controls.Add(this.gbImport, 1, 0);
      this.tableSettings.Controls.Add(this.gbDefault, 0, 2);
      this.tableSettings.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableSettings, "");
      this.helpProvider.SetHelpString(this.tableSettings, "");
      this.tableSettings.Location = new System.Drawing.Point(0, 0);
      this.tableSettings.Name = "tableSettings";
      this.tableSettings.RowCount = 3;
      this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableSettings.Size = new System.Drawing.Size(1000, 307);
      this.tableSettings.TabIndex = 0;
      // 
      // gbMapping
      // 
      this.gbMapping.Controls.Add(this.tpMapping);
      this.gbMapping.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbMapping, "");
      this.helpProvider.SetHelpString(this.gbMapping, "");
      this.gbMapping.Location = new System.Drawing.Point(3, 5);
      this.gbMapping.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
      this.gbMapping.Name = "gbMapping";
      this.gbMapping.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.gbMapping.Size = new System.Drawing.Size(200, 50);
      this.gbMapping.TabIndex = 0;
      this.gbMapping.TabStop = false;
      this.gbMapping.Text = "Inherited Mapping";
      // 
      // tpMapping
      // 
      this.tpMapping.ColumnCount = 2;
      this.tpMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tpMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tpMapping.Controls.Add(this.gbMapCloud, 1, 0);
      this.tpMapping.Controls.Add(this.gbMapJSON, 0, 0);
      this.tpMapping.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tpMapping, "");
      this.helpProvider.SetHelpString(this.tpMapping, "");
      this.tpMapping.Location = new System.Drawing.Point(3, 13);
      this.tpMapping.Name = "tpMapping";
      this.tpMapping.RowCount = 1;
      this.tpMapping.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tpMapping.Size = new System.Drawing.Size(194, 34);
      this.tpMapping.TabIndex = 0;
      // 
      // gbMapCloud
      // 
      this.gbMapCloud.Controls.Add(this.chkCloud);
      this.gbMapCloud.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbMapCloud, "");
      this.helpProvider.SetHelpString(this.gbMapCloud, "");
      this.gbMapCloud.Location = new System.Drawing.Point(100, 0);
      this.gbMapCloud.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.gbMapCloud.Name = "gbMapCloud";
      this.gbMapCloud.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.gbMapCloud.Size = new System.Drawing.Size(91, 31);
      this.gbMapCloud.TabIndex = 1;
      this.gbMapCloud.TabStop = false;
      // 
      // chkCloud
      // 
      this.chkCloud.AutoSize = true;
      this.chkCloud.Checked = true;
      this.chkCloud.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkCloud.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.chkCloud, "");
      this.helpProvider.SetHelpString(this.chkCloud, "");
      this.chkCloud.Location = new System.Drawing.Point(3, 13);
      this.chkCloud.Name = "chkCloud";
      this.chkCloud.Size = new System.Drawing.Size(85, 15);
      this.chkCloud.TabIndex = 0;
      this.chkCloud.Text = "Cloud";
      this.chkCloud.UseVisualStyleBackColor = true;
      this.chkCloud.CheckedChanged += new System.EventHandler(this.MappingCheckedChanged);
      // 
      // gbMapJSON
      // 
      this.gbMapJSON.Controls.Add(this.chkJSON);
      this.gbMapJSON.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbMapJSON, "");
      this.helpProvider.SetHelpString(this.gbMapJSON, "");
      this.gbMapJSON.Location = new System.Drawing.Point(3, 0);
      this.gbMapJSON.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.gbMapJSON.Name = "gbMapJSON";
      this.gbMapJSON.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.gbMapJSON.Size = new System.Drawing.Size(91, 31);
      this.gbMapJSON.TabIndex = 0;
      this.gbMapJSON.TabStop = false;
      // 
      // chkJSON
      // 
      this.chkJSON.AutoSize = true;
      this.chkJSON.Checked = true;
      this.chkJSON.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkJSON.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.chkJSON, "");
      this.helpProvider.SetHelpString(this.chkJSON, "");
      this.chkJSON.Location = new System.Drawing.Point(3, 13);
      this.chkJSON.Name = "chkJSON";
      this.chkJSON.Size = new System.Drawing.Size(85, 15);
      this.chkJSON.TabIndex = 0;
      this.chkJSON.Text = "JSON";
      this.chkJSON.UseVisualStyleBackColor = true;
      this.chkJSON.CheckedChanged += new System.EventHandler(this.MappingCheckedChanged);
      // 
      // gbLevel
      // 
      this.gbLevel.Controls.Add(this.tableLevel);
      this.gbLevel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbLevel, "");
      this.helpProvider.SetHelpString(this.gbLevel, "");
      this.gbLevel.Location = new System.Drawing.Point(3, 63);
      this.gbLevel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
      this.gbLevel.Name = "gbLevel";
      this.gbLevel.Padding = new System.Windows.Forms.Padding(5);
      this.gbLevel.Size = new System.Drawing.Size(200, 90);
      this.gbLevel.TabIndex = 1;
      this.gbLevel.TabStop = false;
      this.gbLevel.Text = "Inherited Security Level";
      // 
      // tableLevel
      // 
      this.tableLevel.ColumnCount = 2;
      this.tableLevel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLevel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLevel.Controls.Add(this.lblVisible, 0, 0);
      this.tableLevel.Controls.Add(this.lblWrite, 0, 1);
      this.tableLevel.Controls.Add(this.cbLevelVisible, 1, 0);
      this.tableLevel.Controls.Add(this.cbLevelWrite, 1, 1);
      this.tableLevel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableLevel, "");
      this.helpProvider.SetHelpString(this.tableLevel, "");
      this.tableLevel.Location = new System.Drawing.Point(5, 18);
      this.tableLevel.Name = "tableLevel";
      this.tableLevel.RowCount = 3;
      this.tableLevel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLevel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLevel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLevel.Size = new System.Drawing.Size(190, 67);
      this.tableLevel.TabIndex = 0;
      // 
      // lblVisible
      // 
      this.lblVisible.AutoSize = true;
      this.lblVisible.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblVisible, "");
      this.helpProvider.SetHelpString(this.lblVisible, "");
      this.lblVisible.Location = new System.Drawing.Point(3, 0);
      this.lblVisible.Name = "lblVisible";
      this.lblVisible.Size = new System.Drawing.Size(40, 27);
      this.lblVisible.TabIndex = 0;
      this.lblVisible.Text = "Visible:";
      this.lblVisible.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblWrite
      // 
      this.lblWrite.AutoSize = true;
      this.lblWrite.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblWrite, "");
      this.helpProvider.SetHelpString(this.lblWrite, "");
      this.lblWrite.Location = new System.Drawing.Point(3, 27);
      this.lblWrite.Name = "lblWrite";
      this.lblWrite.Size = new System.Drawing.Size(40, 27);
      this.lblWrite.TabIndex = 2;
      this.lblWrite.Text = "Write:";
      this.lblWrite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // cbLevelVisible
      // 
      this.cbLevelVisible.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cbLevelVisible.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbLevelVisible.FormattingEnabled = true;
      this.helpProvider.SetHelpKeyword(this.cbLevelVisible, "");
      this.helpProvider.SetHelpString(this.cbLevelVisible, "");
      this.cbLevelVisible.Location = new System.Drawing.Point(49, 3);
      this.cbLevelVisible.Name = "cbLevelVisible";
      this.cbLevelVisible.Size = new System.Drawing.Size(138, 21);
      this.cbLevelVisible.TabIndex = 1;
      this.cbLevelVisible.SelectedIndexChanged += new System.EventHandler(this.cbLevelVisible_SelectedIndexChanged);
      // 
      // cbLevelWrite
      // 
      this.cbLevelWrite.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cbLevelWrite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbLevelWrite.FormattingEnabled = true;
      this.helpProvider.SetHelpKeyword(this.cbLevelWrite, "");
      this.helpProvider.SetHelpString(this.cbLevelWrite, "");
      this.cbLevelWrite.Location = new System.Drawing.Point(49, 30);
      this.cbLevelWrite.Name = "cbLevelWrite";
      this.cbLevelWrite.Size = new System.Drawing.Size(138, 21);
      this.cbLevelWrite.TabIndex = 3;
      this.cbLevelWrite.SelectedIndexChanged += new System.EventHandler(this.cbLevelWrite_SelectedIndexChanged);
      // 
      // gbImport
      // 
      this.gbImport.Controls.Add(this.tableImport);
      this.gbImport.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbImport, "");
      this.helpProvider.SetHelpString(this.gbImport, "");
      this.gbImport.Location = new System.Drawing.Point(209, 5);
      this.gbImport.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
      this.gbImport.Name = "gbImport";
      this.gbImport.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.tableSettings.SetRowSpan(this.gbImport, 3);
      this.gbImport.Size = new System.Drawing.Size(250, 299);
      this.gbImport.TabIndex = 2;
      this.gbImport.TabStop = false;
      this.gbImport.Text = "Import HMI into Watch Page";
      // 
      // tableImport
      // 
      this.tableImport.ColumnCount = 2;
      this.tableImport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableImport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableImport.Controls.Add(this.gbCommon, 0, 0);
      this.tableImport.Controls.Add(this.btnImport, 0, 1);
      this.tableImport.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableImport, "");
      this.helpProvider.SetHelpString(this.tableImport, "");
      this.tableImport.Location = new System.Drawing.Point(3, 13);
      this.tableImport.Name = "tableImport";
      this.tableImport.RowCount = 3;
      this.tableImport.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableImport.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableImport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableImport.Size = new System.Drawing.Size(244, 283);
      this.tableImport.TabIndex = 0;
      // 
      // gbCommon
      // 
      this.tableImport.SetColumnSpan(this.gbCommon, 2);
      this.gbCommon.Controls.Add(this.tableCommon);
      this.gbCommon.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbCommon, "");
      this.helpProvider.SetHelpString(this.gbCommon, "");
      this.gbCommon.Location = new System.Drawing.Point(3, 10);
      this.gbCommon.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
      this.gbCommon.Name = "gbCommon";
      this.gbCommon.Size = new System.Drawing.Size(238, 75);
      this.gbCommon.TabIndex = 0;
      this.gbCommon.TabStop = false;
      this.gbCommon.Text = "Common";
      // 
      // tableCommon
      // 
      this.tableCommon.ColumnCount = 2;
      this.tableCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableCommon.Controls.Add(this.lblEnableEnum, 0, 0);
      this.tableCommon.Controls.Add(this.tbEnableEnum, 1, 0);
      this.tableCommon.Controls.Add(this.lblMaxPage, 0, 1);
      this.tableCommon.Controls.Add(this.tbMaxPage, 1, 1);
      this.tableCommon.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableCommon, "");
      this.helpProvider.SetHelpString(this.tableCommon, "");
      this.tableCommon.Location = new System.Drawing.Point(3, 16);
      this.tableCommon.Name = "tableCommon";
      this.tableCommon.RowCount = 3;
      this.tableCommon.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableCommon.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableCommon.Size = new System.Drawing.Size(232, 56);
      this.tableCommon.TabIndex = 0;
      // 
      // lblEnableEnum
      // 
      this.lblEnableEnum.AutoSize = true;
      this.lblEnableEnum.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblEnableEnum, "");
      this.helpProvider.SetHelpString(this.lblEnableEnum, "");
      this.lblEnableEnum.Location = new System.Drawing.Point(3, 0);
      this.lblEnableEnum.Name = "lblEnableEnum";
      this.lblEnableEnum.Size = new System.Drawing.Size(107, 26);
      this.lblEnableEnum.TabIndex = 0;
      this.lblEnableEnum.Text = "Enum Enable Object:";
      this.lblEnableEnum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbEnableEnum
      // 
      this.tbEnableEnum.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbEnableEnum, "");
      this.helpProvider.SetHelpString(this.tbEnableEnum, "");
      this.tbEnableEnum.Location = new System.Drawing.Point(116, 3);
      this.tbEnableEnum.Name = "tbEnableEnum";
      this.tbEnableEnum.Size = new System.Drawing.Size(113, 20);
      this.tbEnableEnum.TabIndex = 1;
      this.tbEnableEnum.Text = "eVirtual";
      this.tbEnableEnum.TextChanged += new System.EventHandler(this.tbEnableEnum_TextChanged);
      // 
      // lblMaxPage
      // 
      this.lblMaxPage.AutoSize = true;
      this.lblMaxPage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblMaxPage, "");
      this.helpProvider.SetHelpString(this.lblMaxPage, "");
      this.lblMaxPage.Location = new System.Drawing.Point(3, 26);
      this.lblMaxPage.Name = "lblMaxPage";
      this.lblMaxPage.Size = new System.Drawing.Size(107, 26);
      this.lblMaxPage.TabIndex = 2;
      this.lblMaxPage.Text = "Max Page:";
      this.lblMaxPage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbMaxPage
      // 
      this.tbMaxPage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbMaxPage, "");
      this.helpProvider.SetHelpString(this.tbMaxPage, "");
      this.tbMaxPage.Location = new System.Drawing.Point(116, 29);
      this.tbMaxPage.Name = "tbMaxPage";
      this.tbMaxPage.Size = new System.Drawing.Size(113, 20);
      this.tbMaxPage.TabIndex = 3;
      this.tbMaxPage.Text = "10000";
      this.tbMaxPage.TextChanged += new System.EventHandler(this.tbMaxPage_TextChanged);
      // 
      // btnImport
      // 
      this.btnImport.Dock = System.Windows.Forms.DockStyle.Left;
      this.helpProvider.SetHelpKeyword(this.btnImport, "");
      this.helpProvider.SetHelpString(this.btnImport, "");
      this.btnImport.Location = new System.Drawing.Point(3, 91);
      this.btnImport.Name = "btnImport";
      this.btnImport.Size = new System.Drawing.Size(75, 30);
      this.btnImport.TabIndex = 1;
      this.btnImport.Text = "Import";
      this.btnImport.UseVisualStyleBackColor = true;
      this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
      // 
      // gbDefault
      // 
      this.gbDefault.Controls.Add(this.tableDefault);
      this.gbDefault.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbDefault, "");
      this.helpProvider.SetHelpString(this.gbDefault, "");
      this.gbDefault.Location = new System.Drawing.Point(3, 159);
      this.gbDefault.Name = "gbDefault";
      this.gbDefault.Size = new System.Drawing.Size(200, 145);
      this.gbDefault.TabIndex = 3;
      this.gbDefault.TabStop = false;
      this.gbDefault.Text = "Defaults";
      // 
      // tableDefault
      // 
      this.tableDefault.ColumnCount = 2;
      this.tableDefault.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableDefault.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableDefault.Controls.Add(this.lblHome, 0, 0);
      this.tableDefault.Controls.Add(this.cbHome, 1, 0);
      this.tableDefault.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableDefault, "");
      this.helpProvider.SetHelpString(this.tableDefault, "");
      this.tableDefault.Location = new System.Drawing.Point(3, 16);
      this.tableDefault.Name = "tableDefault";
      this.tableDefault.RowCount = 2;
      this.tableDefault.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableDefault.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableDefault.Size = new System.Drawing.Size(194, 126);
      this.tableDefault.TabIndex = 0;
      // 
      // lblHome
      // 
      this.lblHome.AutoSize = true;
      this.lblHome.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblHome, "");
      this.helpProvider.SetHelpString(this.lblHome, "");
      this.lblHome.Location = new System.Drawing.Point(3, 0);
      this.lblHome.Name = "lblHome";
      this.lblHome.Size = new System.Drawing.Size(66, 27);
      this.lblHome.TabIndex = 0;
      this.lblHome.Text = "Home Page:";
      this.lblHome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // cbHome
      // 
      this.cbHome.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cbHome.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.helpProvider.SetHelpKeyword(this.cbHome, "");
      this.helpProvider.SetHelpString(this.cbHome, "");
      this.cbHome.Location = new System.Drawing.Point(75, 3);
      this.cbHome.Name = "cbHome";
      this.cbHome.Size = new System.Drawing.Size(116, 21);
      this.cbHome.TabIndex = 1;
      this.cbHome.SelectedIndexChanged += new System.EventHandler(this.cbHome_SelectedIndexChanged);
      // 
      // tableFormatAll
      // 
      this.tableFormatAll.ColumnCount = 1;
      this.tableFormatAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableFormatAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableFormatAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableFormatAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableFormatAll.Controls.Add(this.gbFormat, 0, 0);
      this.tableFormatAll.Controls.Add(this.gbFormatTest, 0, 1);
      this.tableFormatAll.Dock = System.Windows.Forms.DockStyle.Left;
      this.helpProvider.SetHelpKeyword(this.tableFormatAll, "");
      this.helpProvider.SetHelpString(this.tableFormatAll, "");
      this.tableFormatAll.Location = new System.Drawing.Point(0, 0);
      this.tableFormatAll.Margin = new System.Windows.Forms.Padding(0);
      this.tableFormatAll.Name = "tableFormatAll";
      this.tableFormatAll.RowCount = 3;
      this.tableFormatAll.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableFormatAll.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableFormatAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableFormatAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableFormatAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableFormatAll.Size = new System.Drawing.Size(798, 307);
      this.tableFormatAll.TabIndex = 3;
      // 
      // gbFormat
      // 
      this.gbFormat.Controls.Add(this.tableFormat);
      this.gbFormat.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbFormat, "");
      this.helpProvider.SetHelpString(this.gbFormat, "");
      this.gbFormat.Location = new System.Drawing.Point(3, 5);
      this.gbFormat.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
      this.gbFormat.Name = "gbFormat";
      this.gbFormat.Size = new System.Drawing.Size(792, 170);
      this.gbFormat.TabIndex = 0;
      this.gbFormat.TabStop = false;
      this.gbFormat.Text = "Default Format";
      // 
      // tableFormat
      // 
      this.tableFormat.ColumnCount = 12;
      this.tableFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.07362F));
      this.tableFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.91913F));
      this.tableFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.09958F));
      this.tableFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.91913F));
      this.tableFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.09958F));
      this.tableFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.28002F));
      this.tableFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.60894F));
      this.tableFormat.Controls.Add(this.lblEnum, 0, 0);
      this.tableFormat.Controls.Add(this.tbEnum, 1, 0);
      this.tableFormat.Controls.Add(this.lblValueNoDim, 0, 3);
      this.tableFormat.Controls.Add(this.lblValueDim, 0, 4);
      this.tableFormat.Controls.Add(this.tbValue0, 1, 3);
      this.tableFormat.Controls.Add(this.tbValueDim0, 1, 4);
      this.tableFormat.Controls.Add(this.tbValueDim1, 3, 4);
      this.tableFormat.Controls.Add(this.tbValueDim2, 6, 4);
      this.tableFormat.Controls.Add(this.tbValue2, 6, 3);
      this.tableFormat.Controls.Add(this.tbValue3, 9, 3);
      this.tableFormat.Controls.Add(this.tbValueDim3, 9, 4);
      this.tableFormat.Controls.Add(this.lblThreshold, 0, 2);
      this.tableFormat.Controls.Add(this.tbThreshold1, 5, 2);
      this.tableFormat.Controls.Add(this.tbThreshold2, 8, 2);
      this.tableFormat.Controls.Add(this.tbThreshold0, 2, 2);
      this.tableFormat.Controls.Add(this.lblValue0, 1, 2);
      this.tableFormat.Controls.Add(this.lblValue1, 4, 2);
      this.tableFormat.Controls.Add(this.lblValue2, 7, 2);
      this.tableFormat.Controls.Add(this.lblValue5, 10, 2);
      this.tableFormat.Controls.Add(this.lblThreshold2, 11, 2);
      this.tableFormat.Controls.Add(this.tbValue1, 3, 3);
      this.tableFormat.Controls.Add(this.lblIntValueNoDim, 0, 1);
      this.tableFormat.Controls.Add(this.tbIntValue, 1, 1);
      this.tableFormat.Controls.Add(this.lblIntValueDim, 4, 1);
      this.tableFormat.Controls.Add(this.tbIntValueDim, 6, 1);
      this.tableFormat.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableFormat, "");
      this.helpProvider.SetHelpString(this.tableFormat, "");
      this.tableFormat.Location = new System.Drawing.Point(3, 16);
      this.tableFormat.Name = "tableFormat";
      this.tableFormat.RowCount = 6;
      this.tableFormat.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableFormat.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableFormat.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableFormat.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableFormat.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableFormat.Size = new System.Drawing.Size(786, 151);
      this.tableFormat.TabIndex = 0;
      // 
      // lblEnum
      // 
      this.lblEnum.AutoSize = true;
      this.lblEnum.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblEnum, "");
      this.helpProvider.SetHelpString(this.lblEnum, "");
      this.lblEnum.Location = new System.Drawing.Point(3, 0);
      this.lblEnum.Name = "lblEnum";
      this.lblEnum.Size = new System.Drawing.Size(120, 26);
      this.lblEnum.TabIndex = 0;
      this.lblEnum.Text = "Enumeration:";
      this.lblEnum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbEnum
      // 
      this.tableFormat.SetColumnSpan(this.tbEnum, 3);
      this.tbEnum.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbEnum, "");
      this.helpProvider.SetHelpString(this.tbEnum, "");
      this.tbEnum.Location = new System.Drawing.Point(129, 3);
      this.tbEnum.Name = "tbEnum";
      this.tbEnum.Size = new System.Drawing.Size(193, 20);
      this.tbEnum.TabIndex = 1;
      this.tbEnum.TextChanged += new System.EventHandler(this.tbFormat_TextChanged);
      // 
      // lblValueNoDim
      // 
      this.lblValueNoDim.AutoSize = true;
      this.lblValueNoDim.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblValueNoDim, "");
      this.helpProvider.SetHelpString(this.lblValueNoDim, "");
      this.lblValueNoDim.Location = new System.Drawing.Point(3, 78);
      this.lblValueNoDim.Name = "lblValueNoDim";
      this.lblValueNoDim.Size = new System.Drawing.Size(120, 26);
      this.lblValueNoDim.TabIndex = 15;
      this.lblValueNoDim.Text = "Value (w/o dimension):";
      this.lblValueNoDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblValueDim
      // 
      this.lblValueDim.AutoSize = true;
      this.lblValueDim.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblValueDim, "");
      this.helpProvider.SetHelpString(this.lblValueDim, "");
      this.lblValueDim.Location = new System.Drawing.Point(3, 104);
      this.lblValueDim.Name = "lblValueDim";
      this.lblValueDim.Size = new System.Drawing.Size(120, 26);
      this.lblValueDim.TabIndex = 20;
      this.lblValueDim.Text = "Value (with dimension):";
      this.lblValueDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbValue0
      // 
      this.tableFormat.SetColumnSpan(this.tbValue0, 2);
      this.tbValue0.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbValue0, "");
      this.helpProvider.SetHelpString(this.tbValue0, "");
      this.tbValue0.Location = new System.Drawing.Point(129, 81);
      this.tbValue0.Name = "tbValue0";
      this.tbValue0.Size = new System.Drawing.Size(157, 20);
      this.tbValue0.TabIndex = 16;
      this.tbValue0.TextChanged += new System.EventHandler(this.tbFormat_TextChanged);
      // 
      // tbValueDim0
      // 
      this.tableFormat.SetColumnSpan(this.tbValueDim0, 2);
      this.tbValueDim0.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbValueDim0, "");
      this.helpProvider.SetHelpString(this.tbValueDim0, "");
      this.tbValueDim0.Location = new System.Drawing.Point(129, 107);
      this.tbValueDim0.Name = "tbValueDim0";
      this.tbValueDim0.Size = new System.Drawing.Size(157, 20);
      this.tbValueDim0.TabIndex = 21;
      this.tbValueDim0.TextChanged += new System.EventHandler(this.tbFormat_TextChanged);
      // 
      // tbValueDim1
      // 
      this.tableFormat.SetColumnSpan(this.tbValueDim1, 3);
      this.tbValueDim1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbValueDim1, "");
      this.helpProvider.SetHelpString(this.tbValueDim1, "");
      this.tbValueDim1.Location = new System.Drawing.Point(292, 107);
      this.tbValueDim1.Name = "tbValueDim1";
      this.tbValueDim1.Size = new System.Drawing.Size(166, 20);
      this.tbValueDim1.TabIndex = 22;
      this.tbValueDim1.TextChanged += new System.EventHandler(this.tbFormat_TextChanged);
      // 
      // tbValueDim2
      // 
      this.tableFormat.SetColumnSpan(this.tbValueDim2, 3);
      this.tbValueDim2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbValueDim2, "");
      this.helpProvider.SetHelpString(this.tbValueDim2, "");
      this.tbValueDim2.Location = new System.Drawing.Point(464, 107);
      this.tbValueDim2.Name = "tbValueDim2";
      this.tbValueDim2.Size = new System.Drawing.Size(166, 20);
      this.tbValueDim2.TabIndex = 23;
      this.tbValueDim2.TextChanged += new System.EventHandler(this.tbFormat_TextChanged);
      // 
      // tbValue2
      // 
      this.tableFormat.SetColumnSpan(this.tbValue2, 3);
      this.tbValue2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbValue2, "");
      this.helpProvider.SetHelpString(this.tbValue2, "");
      this.tbValue2.Location = new System.Drawing.Point(464, 81);
      this.tbValue2.Name = "tbValue2";
      this.tbValue2.Size = new System.Drawing.Size(166, 20);
      this.tbValue2.TabIndex = 18;
      this.tbValue2.TextChanged += new System.EventHandler(this.tbFormat_TextChanged);
      // 
      // tbValue3
      // 
      this.tableFormat.SetColumnSpan(this.tbValue3, 3);
      this.tbValue3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbValue3, "");
      this.helpProvider.SetHelpString(this.tbValue3, "");
      this.tbValue3.Location = new System.Drawing.Point(636, 81);
      this.tbValue3.Name = "tbValue3";
      this.tbValue3.Size = new System.Drawing.Size(147, 20);
      this.tbValue3.TabIndex = 19;
      this.tbValue3.TextChanged += new System.EventHandler(this.tbFormat_TextChanged);
      // 
      // tbValueDim3
      // 
      this.tableFormat.SetColumnSpan(this.tbValueDim3, 3);
      this.tbValueDim3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbValueDim3, "");
      this.helpProvider.SetHelpString(this.tbValueDim3, "");
      this.tbValueDim3.Location = new System.Drawing.Point(636, 107);
      this.tbValueDim3.Name = "tbValueDim3";
      this.tbValueDim3.Size = new System.Drawing.Size(147, 20);
      this.tbValueDim3.TabIndex = 24;
      this.tbValueDim3.TextChanged += new System.EventHandler(this.tbFormat_TextChanged);
      // 
      // lblThreshold
      // 
      this.lblThreshold.AutoSize = true;
      this.lblThreshold.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblThreshold, "");
      this.helpProvider.SetHelpString(this.lblThreshold, "");
      this.lblThreshold.Location = new System.Drawing.Point(3, 52);
      this.lblThreshold.Name = "lblThreshold";
      this.lblThreshold.Size = new System.Drawing.Size(120, 26);
      this.lblThreshold.TabIndex = 6;
      this.lblThreshold.Text = "Threshold:";
      this.lblThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbThreshold1
      // 
      this.tableFormat.SetColumnSpan(this.tbThreshold1, 2);
      this.tbThreshold1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbThreshold1, "");
      this.helpProvider.SetHelpString(this.tbThreshold1, "");
      this.tbThreshold1.Location = new System.Drawing.Point(424, 55);
      this.tbThreshold1.Name = "tbThreshold1";
      this.tbThreshold1.Size = new System.Drawing.Size(70, 20);
      this.tbThreshold1.TabIndex = 10;
      this.tbThreshold1.TextChanged += new System.EventHandler(this.tbFormat_TextChanged);
      // 
      // tbThreshold2
      // 
      this.tableFormat.SetColumnSpan(this.tbThreshold2, 2);
      this.tbThreshold2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbThreshold2, "");
      this.helpProvider.SetHelpString(this.tbThreshold2, "");
      this.tbThreshold2.Location = new System.Drawing.Point(596, 55);
      this.tbThreshold2.Name = "tbThreshold2";
      this.tbThreshold2.Size = new System.Drawing.Size(78, 20);
      this.tbThreshold2.TabIndex = 12;
      this.tbThreshold2.TextChanged += new System.EventHandler(this.tbThreshold2_TextChanged);
      // 
      // tbThreshold0
      // 
      this.tableFormat.SetColumnSpan(this.tbThreshold0, 2);
      this.tbThreshold0.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbThreshold0, "");
      this.helpProvider.SetHelpString(this.tbThreshold0, "");
      this.tbThreshold0.Location = new System.Drawing.Point(235, 55);
      this.tbThreshold0.Name = "tbThreshold0";
      this.tbThreshold0.Size = new System.Drawing.Size(87, 20);
      this.tbThreshold0.TabIndex = 8;
      this.tbThreshold0.TextChanged += new System.EventHandler(this.tbFormat_TextChanged);
      // 
      // lblValue0
      // 
      this.lblValue0.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblValue0, "");
      this.helpProvider.SetHelpString(this.lblValue0, "");
      this.lblValue0.Location = new System.Drawing.Point(129, 52);
      this.lblValue0.Name = "lblValue0";
      this.lblValue0.Size = new System.Drawing.Size(100, 26);
      this.lblValue0.TabIndex = 7;
      this.lblValue0.Text = "high limit <";
      this.lblValue0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblValue1
      // 
      this.lblValue1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblValue1, "");
      this.helpProvider.SetHelpString(this.lblValue1, "");
      this.lblValue1.Location = new System.Drawing.Point(328, 52);
      this.lblValue1.Name = "lblValue1";
      this.lblValue1.Size = new System.Drawing.Size(90, 26);
      this.lblValue1.TabIndex = 9;
      this.lblValue1.Text = "<= high limit <";
      this.lblValue1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblValue2
      // 
      this.lblValue2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblValue2, "");
      this.helpProvider.SetHelpString(this.lblValue2, "");
      this.lblValue2.Location = new System.Drawing.Point(500, 52);
      this.lblValue2.Name = "lblValue2";
      this.lblValue2.Size = new System.Drawing.Size(90, 26);
      this.lblValue2.TabIndex = 11;
      this.lblValue2.Text = "<= high limit <";
      this.lblValue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblValue5
      // 
      this.lblValue5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblValue5, "");
      this.helpProvider.SetHelpString(this.lblValue5, "");
      this.lblValue5.Location = new System.Drawing.Point(680, 52);
      this.lblValue5.Name = "lblValue5";
      this.lblValue5.Size = new System.Drawing.Size(19, 26);
      this.lblValue5.TabIndex = 13;
      this.lblValue5.Text = "<=";
      this.lblValue5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblThreshold2
      // 
      this.lblThreshold2.AutoSize = true;
      this.lblThreshold2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblThreshold2, "");
      this.helpProvider.SetHelpString(this.lblThreshold2, "");
      this.lblThreshold2.Location = new System.Drawing.Point(705, 52);
      this.lblThreshold2.Name = "lblThreshold2";
      this.lblThreshold2.Size = new System.Drawing.Size(78, 26);
      this.lblThreshold2.TabIndex = 14;
      this.lblThreshold2.Text = "high limit";
      this.lblThreshold2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbValue1
      // 
      this.tableFormat.SetColumnSpan(this.tbValue1, 3);
      this.tbValue1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbValue1, "");
      this.helpProvider.SetHelpString(this.tbValue1, "");
      this.tbValue1.Location = new System.Drawing.Point(292, 81);
      this.tbValue1.Name = "tbValue1";
      this.tbValue1.Size = new System.Drawing.Size(166, 20);
      this.tbValue1.TabIndex = 17;
      this.tbValue1.TextChanged += new System.EventHandler(this.tbFormat_TextChanged);
      // 
      // lblIntValueNoDim
      // 
      this.lblIntValueNoDim.AutoSize = true;
      this.lblIntValueNoDim.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblIntValueNoDim, "");
      this.helpProvider.SetHelpString(this.lblIntValueNoDim, "");
      this.lblIntValueNoDim.Location = new System.Drawing.Point(3, 26);
      this.lblIntValueNoDim.Name = "lblIntValueNoDim";
      this.lblIntValueNoDim.Size = new System.Drawing.Size(120, 26);
      this.lblIntValueNoDim.TabIndex = 2;
      this.lblIntValueNoDim.Text = "Integer Value (w/o dim):";
      this.lblIntValueNoDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbIntValue
      // 
      this.tableFormat.SetColumnSpan(this.tbIntValue, 2);
      this.tbIntValue.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbIntValue, "");
      this.helpProvider.SetHelpString(this.tbIntValue, "");
      this.tbIntValue.Location = new System.Drawing.Point(129, 29);
      this.tbIntValue.Name = "tbIntValue";
      this.tbIntValue.Size = new System.Drawing.Size(157, 20);
      this.tbIntValue.TabIndex = 3;
      this.tbIntValue.TextChanged += new System.EventHandler(this.tbFormat_TextChanged);
      // 
      // lblIntValueDim
      // 
      this.lblIntValueDim.AutoSize = true;
      this.tableFormat.SetColumnSpan(this.lblIntValueDim, 2);
      this.lblIntValueDim.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblIntValueDim, "");
      this.helpProvider.SetHelpString(this.lblIntValueDim, "");
      this.lblIntValueDim.Location = new System.Drawing.Point(328, 26);
      this.lblIntValueDim.Name = "lblIntValueDim";
      this.lblIntValueDim.Size = new System.Drawing.Size(130, 26);
      this.lblIntValueDim.TabIndex = 4;
      this.lblIntValueDim.Text = "Integer Value (with dim):";
      this.lblIntValueDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbIntValueDim
      // 
      this.tableFormat.SetColumnSpan(this.tbIntValueDim, 3);
      this.tbIntValueDim.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbIntValueDim, "");
      this.helpProvider.SetHelpString(this.tbIntValueDim, "");
      this.tbIntValueDim.Location = new System.Drawing.Point(464, 29);
      this.tbIntValueDim.Name = "tbIntValueDim";
      this.tbIntValueDim.Size = new System.Drawing.Size(166, 20);
      this.tbIntValueDim.TabIndex = 5;
      this.tbIntValueDim.TextChanged += new System.EventHandler(this.tbFormat_TextChanged);
      // 
      // gbFormatTest
      // 
      this.gbFormatTest.Controls.Add(this.tableFormatTest);
      this.gbFormatTest.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.gbFormatTest, "");
      this.helpProvider.SetHelpString(this.gbFormatTest, "");
      this.gbFormatTest.Location = new System.Drawing.Point(3, 183);
      this.gbFormatTest.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
      this.gbFormatTest.Name = "gbFormatTest";
      this.gbFormatTest.Size = new System.Drawing.Size(792, 103);
      this.gbFormatTest.TabIndex = 4;
      this.gbFormatTest.TabStop = false;
      this.gbFormatTest.Text = "Test Format";
      // 
      // tableFormatTest
      // 
      this.tableFormatTest.ColumnCount = 5;
      this.tableFormatTest.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableFormatTest.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.47059F));
      this.tableFormatTest.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableFormatTest.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableFormatTest.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 73.52941F));
      this.tableFormatTest.Controls.Add(this.tbDimension, 3, 1);
      this.tableFormatTest.Controls.Add(this.tbTest, 3, 0);
      this.tableFormatTest.Controls.Add(this.lblValueTest, 0, 1);
      this.tableFormatTest.Controls.Add(this.lblTestValueDim, 0, 2);
      this.tableFormatTest.Controls.Add(this.lblValuePreview, 1, 1);
      this.tableFormatTest.Controls.Add(this.lblValueDimPreview, 1, 2);
      this.tableFormatTest.Controls.Add(this.lblEnumTest, 0, 0);
      this.tableFormatTest.Controls.Add(this.lblEnumPreview, 1, 0);
      this.tableFormatTest.Controls.Add(this.tbHigh, 3, 2);
      this.tableFormatTest.Controls.Add(this.lblValue, 2, 0);
      this.tableFormatTest.Controls.Add(this.lblDimension, 2, 1);
      this.tableFormatTest.Controls.Add(this.lblHigh, 2, 2);
      this.tableFormatTest.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tableFormatTest, "");
      this.helpProvider.SetHelpString(this.tableFormatTest, "");
      this.tableFormatTest.Location = new System.Drawing.Point(3, 16);
      this.tableFormatTest.Name = "tableFormatTest";
      this.tableFormatTest.RowCount = 4;
      this.tableFormatTest.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableFormatTest.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableFormatTest.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableFormatTest.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableFormatTest.Size = new System.Drawing.Size(786, 84);
      this.tableFormatTest.TabIndex = 0;
      // 
      // tbDimension
      // 
      this.tbDimension.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbDimension, "");
      this.helpProvider.SetHelpString(this.tbDimension, "");
      this.tbDimension.Location = new System.Drawing.Point(323, 29);
      this.tbDimension.Name = "tbDimension";
      this.tbDimension.Size = new System.Drawing.Size(137, 20);
      this.tbDimension.TabIndex = 7;
      this.tbDimension.TextChanged += new System.EventHandler(this.tbFormat_TextChanged);
      // 
      // tbTest
      // 
      this.tbTest.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbTest, "");
      this.helpProvider.SetHelpString(this.tbTest, "");
      this.tbTest.Location = new System.Drawing.Point(323, 3);
      this.tbTest.Name = "tbTest";
      this.tbTest.Size = new System.Drawing.Size(137, 20);
      this.tbTest.TabIndex = 3;
      this.tbTest.TextChanged += new System.EventHandler(this.tbFormat_TextChanged);
      // 
      // lblValueTest
      // 
      this.lblValueTest.AutoSize = true;
      this.lblValueTest.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblValueTest, "");
      this.helpProvider.SetHelpString(this.lblValueTest, "");
      this.lblValueTest.Location = new System.Drawing.Point(3, 26);
      this.lblValueTest.Name = "lblValueTest";
      this.lblValueTest.Padding = new System.Windows.Forms.Padding(5);
      this.lblValueTest.Size = new System.Drawing.Size(137, 26);
      this.lblValueTest.TabIndex = 4;
      this.lblValueTest.Text = "Value (without dimension)";
      this.lblValueTest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblTestValueDim
      // 
      this.lblTestValueDim.AutoSize = true;
      this.helpProvider.SetHelpKeyword(this.lblTestValueDim, "");
      this.helpProvider.SetHelpString(this.lblTestValueDim, "");
      this.lblTestValueDim.Location = new System.Drawing.Point(3, 52);
      this.lblTestValueDim.Name = "lblTestValueDim";
      this.lblTestValueDim.Padding = new System.Windows.Forms.Padding(5);
      this.lblTestValueDim.Size = new System.Drawing.Size(122, 23);
      this.lblTestValueDim.TabIndex = 8;
      this.lblTestValueDim.Text = "Value (with dimension)";
      this.lblTestValueDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblValuePreview
      // 
      this.lblValuePreview.AutoSize = true;
      this.lblValuePreview.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblValuePreview, "");
      this.helpProvider.SetHelpString(this.lblValuePreview, "");
      this.lblValuePreview.Location = new System.Drawing.Point(146, 26);
      this.lblValuePreview.Name = "lblValuePreview";
      this.lblValuePreview.Padding = new System.Windows.Forms.Padding(5);
      this.lblValuePreview.Size = new System.Drawing.Size(109, 26);
      this.lblValuePreview.TabIndex = 5;
      this.lblValuePreview.Text = "-";
      this.lblValuePreview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblValueDimPreview
      // 
      this.lblValueDimPreview.AutoSize = true;
      this.helpProvider.SetHelpKeyword(this.lblValueDimPreview, "");
      this.helpProvider.SetHelpString(this.lblValueDimPreview, "");
      this.lblValueDimPreview.Location = new System.Drawing.Point(146, 52);
      this.lblValueDimPreview.Name = "lblValueDimPreview";
      this.lblValueDimPreview.Padding = new System.Windows.Forms.Padding(5);
      this.lblValueDimPreview.Size = new System.Drawing.Size(20, 23);
      this.lblValueDimPreview.TabIndex = 9;
      this.lblValueDimPreview.Text = "-";
      this.lblValueDimPreview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblEnumTest
      // 
      this.lblEnumTest.AutoSize = true;
      this.lblEnumTest.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblEnumTest, "");
      this.helpProvider.SetHelpString(this.lblEnumTest, "");
      this.lblEnumTest.Location = new System.Drawing.Point(3, 0);
      this.lblEnumTest.Name = "lblEnumTest";
      this.lblEnumTest.Padding = new System.Windows.Forms.Padding(5);
      this.lblEnumTest.Size = new System.Drawing.Size(137, 26);
      this.lblEnumTest.TabIndex = 0;
      this.lblEnumTest.Text = "Enumeration";
      this.lblEnumTest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblEnumPreview
      // 
      this.lblEnumPreview.AutoSize = true;
      this.lblEnumPreview.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblEnumPreview, "");
      this.helpProvider.SetHelpString(this.lblEnumPreview, "");
      this.lblEnumPreview.Location = new System.Drawing.Point(146, 0);
      this.lblEnumPreview.Name = "lblEnumPreview";
      this.lblEnumPreview.Padding = new System.Windows.Forms.Padding(5);
      this.lblEnumPreview.Size = new System.Drawing.Size(109, 26);
      this.lblEnumPreview.TabIndex = 1;
      this.lblEnumPreview.Text = "-";
      this.lblEnumPreview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbHigh
      // 
      this.tbHigh.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.tbHigh, "");
      this.helpProvider.SetHelpString(this.tbHigh, "");
      this.tbHigh.Location = new System.Drawing.Point(323, 55);
      this.tbHigh.Name = "tbHigh";
      this.tbHigh.Size = new System.Drawing.Size(137, 20);
      this.tbHigh.TabIndex = 11;
      this.tbHigh.TextChanged += new System.EventHandler(this.tbHigh_TextChanged);
      // 
      // lblValue
      // 
      this.lblValue.AutoSize = true;
      this.lblValue.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblValue, "");
      this.helpProvider.SetHelpString(this.lblValue, "");
      this.lblValue.Location = new System.Drawing.Point(261, 0);
      this.lblValue.Name = "lblValue";
      this.lblValue.Size = new System.Drawing.Size(56, 26);
      this.lblValue.TabIndex = 2;
      this.lblValue.Text = "Value";
      this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblDimension
      // 
      this.lblDimension.AutoSize = true;
      this.lblDimension.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblDimension, "");
      this.helpProvider.SetHelpString(this.lblDimension, "");
      this.lblDimension.Location = new System.Drawing.Point(261, 26);
      this.lblDimension.Name = "lblDimension";
      this.lblDimension.Size = new System.Drawing.Size(56, 26);
      this.lblDimension.TabIndex = 6;
      this.lblDimension.Text = "Dimension";
      this.lblDimension.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblHigh
      // 
      this.lblHigh.AutoSize = true;
      this.lblHigh.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpProvider.SetHelpKeyword(this.lblHigh, "");
      this.helpProvider.SetHelpString(this.lblHigh, "");
      this.lblHigh.Location = new System.Drawing.Point(261, 52);
      this.lblHigh.Name = "lblHigh";
      this.lblHigh.Size = new System.Drawing.Size(56, 26);
      this.lblHigh.TabIndex = 10;
      this.lblHigh.Text = "High limit";
      this.lblHigh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // dwGlobalText
      // 
      this.dwGlobalText.AllowClose = false;
      this.dwGlobalText.FloatingSize = new System.Drawing.Size(400, 400);
      this.dwGlobalText.Guid = new System.Guid("6a10e045-fcdc-4910-a02a-ecaca8b01abb");
      this.helpProvider.SetHelpKeyword(this.dwGlobalText, "");
      this.helpProvider.SetHelpString(this.dwGlobalText, "");
      this.dwGlobalText.Location = new System.Drawing.Point(0, 22);
      this.dwGlobalText.Name = "dwGlobalText";
      this.dwGlobalText.Size = new System.Drawing.Size(1000, 307);
      this.dwGlobalText.TabImage = global::SeldeVia.Properties.Resources.Text16x16;
      this.dwGlobalText.TabIndex = 0;
      this.dwGlobalText.TabText = "Text Catalog";
      this.dwGlobalText.Text = "Text Catalog for Watch Pages";
      this.dwGlobalText.ToolTipText = "Text catalog for watch pages";
      // 
      // dwError
      // 
      this.dwError.AllowClose = false;
      this.dwError.Controls.Add(this.dgvError);
      this.dwError.FloatingSize = new System.Drawing.Size(1000, 500);
      this.dwError.Guid = new System.Guid("66dcaedc-d3d5-44eb-90c1-d8b90dd92cff");
      this.helpProvider.SetHelpKeyword(this.dwError, "");
      this.helpProvider.SetHelpString(this.dwError, "");
      this.dwError.Location = new System.Drawing.Point(0, 0);
      this.dwError.Name = "dwError";
      this.dwError.PrimaryControl = this.dgvError;
      this.dwError.Size = new System.Drawing.Size(1000, 307);
      this.dwError.TabImage = global::SeldeVia.Properties.Resources.Error1;
      this.dwError.TabIndex = 0;
      this.dwError.Text = "Error List ";
      this.dwError.ToolTipText = "Error list of red items in watchpage";
      // 
      // dgvError
      // 
      this.dgvError.AllowUserToAddRows = false;
      this.dgvError.AllowUserToDeleteRows = false;
      this.dgvError.BackgroundColor = System.Drawing.SystemColors.Window;
      this.dgvError.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvError.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colErrorPage,
            this.colErrorItem,
            this.colErrorLine,
            this.colErrorLoc,
            this.colErrorType,
            this.colErrorText});
      this.dgvError.ContextMenuStrip = this.ctxError;
      this.dgvError.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvError.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
      this.helpProvider.SetHelpKeyword(this.dgvError, "");
      this.helpProvider.SetHelpString(this.dgvError, "");
      this.dgvError.Location = new System.Drawing.Point(0, 0);
      this.dgvError.MultiSelect = false;
      this.dgvError.Name = "dgvError";
      this.dgvError.ReadOnly = true;
      this.dgvError.RowHeadersVisible = false;
      this.dgvError.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvError.Size = new System.Drawing.Size(1000, 307);
      this.dgvError.TabIndex = 0;
      this.dgvError.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvError_CellMouseClick);
      this.dgvError.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvError_KeyDown);
      // 
      // colErrorPage
      // 
      this.colErrorPage.HeaderText = "Page";
      this.colErrorPage.Name = "colErrorPage";
      this.colErrorPage.ReadOnly = true;
      // 
      // colErrorItem
      // 
      this.colErrorItem.HeaderText = "Item";
      this.colErrorItem.Name = "colErrorItem";
      this.colErrorItem.ReadOnly = true;
      this.colErrorItem.Width = 200;
      // 
      // colErrorLine
      // 
      this.colErrorLine.HeaderText = "Line";
      this.colErrorLine.Name = "colErrorLine";
      this.colErrorLine.ReadOnly = true;
      this.colErrorLine.Width = 50;
      // 
      // colErrorLoc
      // 
      this.colErrorLoc.HeaderText = "Location";
      this.colErrorLoc.Name = "colErrorLoc";
      this.colErrorLoc.ReadOnly = true;
      this.colErrorLoc.Width = 50;
      // 
      // colErrorType
      // 
      this.colErrorType.HeaderText = "Type";
      this.colErrorType.Name = "colErrorType";
      this.colErrorType.ReadOnly = true;
      this.colErrorType.Width = 60;
      // 
      // colErrorText
      // 
      this.colErrorText.HeaderText = "Text";
      this.colErrorText.Name = "colErrorText";
      this.colErrorText.ReadOnly = true;
      this.colErrorText.Width = 700;
      // 
      // dwFormat
      // 
      this.dwFormat.AllowClose = false;
      this.dwFormat.Controls.Add(this.tableFormatAll);
      this.dwFormat.FloatingSize = new System.Drawing.Size(1000, 500);
      this.dwFormat.Guid = new System.Guid("b574103f-15a5-430d-bdb7-5c299ba3ad71");
      this.helpProvider.SetHelpKeyword(this.dwFormat, "");
      this.helpProvider.SetHelpString(this.dwFormat, "");
      this.dwFormat.Location = new System.Drawing.Point(0, 0);
      this.dwFormat.Name = "dwFormat";
      this.dwFormat.Size = new System.Drawing.Size(1000, 307);
      this.dwFormat.TabImage = global::SeldeVia.Properties.Resources.Format16x16;
      this.dwFormat.TabIndex = 0;
      this.dwFormat.TabText = "Format";
      this.dwFormat.Text = "Default Format";
      this.dwFormat.ToolTipText = "Set default formats for value representation";
      // 
      // dcSettings
      // 
      this.dcSettings.AllowDrop = true;
      this.dcSettings.ContentSize = 349;
      this.dcSettings.Controls.Add(this.dwGlobalText);
      this.dcSettings.Controls.Add(this.dwSettings);
      this.dcSettings.Controls.Add(this.dwFormat);
      this.dcSettings.Controls.Add(this.dwError);
      this.dcSettings.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.helpProvider.SetHelpKeyword(this.dcSettings, "");
      this.helpProvider.SetHelpString(this.dcSettings, "");
      this.dcSettings.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(250F, 400F), new TD.SandDock.DockControl[] {
                    this.dwGlobalText,
                    this.dwSettings,
                    this.dwFormat,
                    this.dwError}, this.dwGlobalText)});
      this.dcSettings.Location = new System.Drawing.Point(0, 247);
      this.dcSettings.Manager = this.sandDockManager;
      this.dcSettings.Name = "dcSettings";
      this.dcSettings.Size = new System.Drawing.Size(1000, 353);
      this.dcSettings.TabIndex = 3;
      // 
      // WatchPagesControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.dcSettings);
      this.helpProvider.SetHelpKeyword(this, "");
      this.helpProvider.SetHelpString(this, "");
      this.Name = "WatchPagesControl";
      this.Size = new System.Drawing.Size(1000, 600);
      this.Load += new System.EventHandler(this.WatchPagesControl_Load);
      this.Enter += new System.EventHandler(this.WatchPagesControl_Enter);
      this.ctxWindow.ResumeLayout(false);
      this.ctxDocMenu.ResumeLayout(false);
      this.ctxError.ResumeLayout(false);
      this.dwSettings.ResumeLayout(false);
      this.tableSettings.ResumeLayout(false);
      this.gbMapping.ResumeLayout(false);
      this.tpMapping.ResumeLayout(false);
      this.gbMapCloud.ResumeLayout(false);
      this.gbMapCloud.PerformLayout();
      this.gbMapJSON.ResumeLayout(false);
      this.gbMapJSON.PerformLayout();
      this.gbLevel.ResumeLayout(false);
      this.tableLevel.ResumeLayout(false);
      this.tableLevel.PerformLayout();
      this.gbImport.ResumeLayout(false);
      this.tableImport.ResumeLayout(false);
      this.gbCommon.ResumeLayout(false);
      this.tableCommon.ResumeLayout(false);
      this.tableCommon.PerformLayout();
      this.gbDefault.ResumeLayout(false);
      this.tableDefault.ResumeLayout(false);
      this.tableDefault.PerformLayout();
      this.tableFormatAll.ResumeLayout(false);
      this.gbFormat.ResumeLayout(false);
      this.tableFormat.ResumeLayout(false);
      this.tableFormat.PerformLayout();
      this.gbFormatTest.ResumeLayout(false);
      this.tableFormatTest.ResumeLayout(false);
      this.tableFormatTest.PerformLayout();
      this.dwError.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgvError)).EndInit();
      this.dwFormat.ResumeLayout(false);
      this.dcSettings.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
    private TD.SandDock.SandDockManager sandDockManager;
    private System.Windows.Forms.ContextMenuStrip ctxWindow;
    private System.Windows.Forms.ToolStripMenuItem btnFloat;
    private System.Windows.Forms.ToolStripMenuItem btnDock;
    private System.Windows.Forms.ToolStripMenuItem btnAutoHide;
    private TD.SandDock.DockableWindow dwSettings;
    private System.Windows.Forms.TableLayoutPanel tableSettings;
    private System.Windows.Forms.GroupBox gbMapping;
    private System.Windows.Forms.TableLayoutPanel tpMapping;
    private System.Windows.Forms.GroupBox gbMapCloud;
    private System.Windows.Forms.GroupBox gbMapJSON;
    private HelpProviderEx helpProvider;
    private TD.SandDock.DockableWindow dwGlobalText;
    private System.Windows.Forms.CheckBox chkCloud;
    private System.Windows.Forms.CheckBox chkJSON;
    private System.Windows.Forms.ImageList imlItem;
    private System.Windows.Forms.ContextMenuStrip ctxDocMenu;
    private System.Windows.Forms.ToolStripMenuItem mnuFloatTab;
    private System.Windows.Forms.ToolStripMenuItem mnuDockTab;
    private System.Windows.Forms.GroupBox gbFormat;
    private System.Windows.Forms.TableLayoutPanel tableFormat;
    private System.Windows.Forms.Label lblEnum;
    private System.Windows.Forms.Label lblValueNoDim;
    private System.Windows.Forms.TextBox tbValue2;
    private System.Windows.Forms.TextBox tbValue3;
    private System.Windows.Forms.Label lblThreshold;
    private System.Windows.Forms.TextBox tbThreshold1;
    private System.Windows.Forms.TextBox tbThreshold2;
    private System.Windows.Forms.Label lblValue0;
    private System.Windows.Forms.Label lblValueDim;
    private System.Windows.Forms.TextBox tbValueDim1;
    private System.Windows.Forms.TextBox tbValueDim2;
    private System.Windows.Forms.TextBox tbValueDim3;
    private System.Windows.Forms.Label lblValue1;
    private System.Windows.Forms.Label lblValue2;
    private System.Windows.Forms.Label lblValue5;
    private System.Windows.Forms.TextBox tbThreshold0;
    private System.Windows.Forms.Label lblThreshold2;
    private System.Windows.Forms.TextBox tbValue1;
    private System.Windows.Forms.TextBox tbEnum;
    private System.Windows.Forms.TextBox tbValue0;
    private System.Windows.Forms.TextBox tbValueDim0;
    private TD.SandDock.DockableWindow dwError;
    private System.Windows.Forms.DataGridView dgvError;
    private System.Windows.Forms.GroupBox gbLevel;
    private System.Windows.Forms.TableLayoutPanel tableLevel;
    private System.Windows.Forms.Label lblVisible;
    private System.Windows.Forms.Label lblWrite;
    private System.Windows.Forms.ComboBox cbLevelVisible;
    private System.Windows.Forms.ComboBox cbLevelWrite;
    private System.Windows.Forms.ContextMenuStrip ctxError;
    private System.Windows.Forms.ToolStripMenuItem mnuErrorRefresh;
    private System.Windows.Forms.Label lblIntValueNoDim;
    private System.Windows.Forms.TextBox tbIntValue;
    private System.Windows.Forms.Label lblIntValueDim;
    private System.Windows.Forms.TextBox tbIntValueDim;
    private System.Windows.Forms.DataGridViewTextBoxColumn colErrorPage;
    private System.Windows.Forms.DataGridViewTextBoxColumn colErrorItem;
    private System.Windows.Forms.DataGridViewTextBoxColumn colErrorLine;
    private System.Windows.Forms.DataGridViewTextBoxColumn colErrorLoc;
    private System.Windows.Forms.DataGridViewTextBoxColumn colErrorType;
    private System.Windows.Forms.DataGridViewTextBoxColumn colErrorText;
    private System.Windows.Forms.GroupBox gbFormatTest;
    private System.Windows.Forms.TableLayoutPanel tableFormatTest;
    private System.Windows.Forms.TextBox tbDimension;
    private System.Windows.Forms.TextBox tbTest;
    private System.Windows.Forms.Label lblValueTest;
    private System.Windows.Forms.Label lblTestValueDim;
    private System.Windows.Forms.Label lblValuePreview;
    private System.Windows.Forms.Label lblValueDimPreview;
    private System.Windows.Forms.Label lblEnumTest;
    private System.Windows.Forms.Label lblEnumPreview;
    private System.Windows.Forms.TextBox tbHigh;
    private System.Windows.Forms.Label lblValue;
    private System.Windows.Forms.Label lblDimension;
    private System.Windows.Forms.Label lblHigh;
    private System.Windows.Forms.GroupBox gbImport;
    private System.Windows.Forms.TableLayoutPanel tableImport;
    private System.Windows.Forms.GroupBox gbCommon;
    private System.Windows.Forms.TableLayoutPanel tableCommon;
    private System.Windows.Forms.Label lblEnableEnum;
    private System.Windows.Forms.TextBox tbEnableEnum;
    private System.Windows.Forms.Button btnImport;
    private System.Windows.Forms.TableLayoutPanel tableFormatAll;
    private System.Windows.Forms.Label lblMaxPage;
    private System.Windows.Forms.TextBox tbMaxPage;
    private TD.SandDock.DockableWindow dwFormat;
    private TD.SandDock.DockContainer dcSettings;
    private System.Windows.Forms.GroupBox gbDefault;
    private System.Windows.Forms.TableLayoutPanel tableDefault;
    private System.Windows.Forms.Label lblHome;
    private System.Windows.Forms.ComboBox cbHome;
  }
}
