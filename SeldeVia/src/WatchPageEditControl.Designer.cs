namespace SeldeVia
{
  partial class WatchPageEditControl
  {
    private System.ComponentModel.IContainer components;

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.tabPage = new TD.SandDock.TabControl();
      this.tabSettings = new TD.SandDock.TabPage();
      this.tableSettings = new System.Windows.Forms.TableLayoutPanel();
      this.gbText = new System.Windows.Forms.GroupBox();
      this.tbText = new System.Windows.Forms.TextBox();
      this.gbSecurity = new System.Windows.Forms.GroupBox();
      this.cbSecLevel = new System.Windows.Forms.ComboBox();
      this.gbWriteSecurity = new System.Windows.Forms.GroupBox();
      this.cbWriteSecLevel = new System.Windows.Forms.ComboBox();
      this.gbPage = new System.Windows.Forms.GroupBox();
      this.tbPage = new System.Windows.Forms.TextBox();
      this.ctxEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuCut = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuGoto = new System.Windows.Forms.ToolStripMenuItem();
      this.gbObject = new System.Windows.Forms.GroupBox();
      this.tbObject = new System.Windows.Forms.TextBox();
      this.gbObjectEnable = new System.Windows.Forms.GroupBox();
      this.tbObjectEnable = new System.Windows.Forms.TextBox();
      this.tabAdvanced = new TD.SandDock.TabPage();
      this.tableAdvanced = new System.Windows.Forms.TableLayoutPanel();
      this.gbCovLive = new System.Windows.Forms.GroupBox();
      this.tableCovLive = new System.Windows.Forms.TableLayoutPanel();
      this.tbCovLive2 = new System.Windows.Forms.TextBox();
      this.lblCovLive1 = new System.Windows.Forms.Label();
      this.lblCovLive2 = new System.Windows.Forms.Label();
      this.tbCovLive1 = new System.Windows.Forms.TextBox();
      this.gbHome = new System.Windows.Forms.GroupBox();
      this.tbHome = new System.Windows.Forms.TextBox();
      this.gbViewNode = new System.Windows.Forms.GroupBox();
      this.tbHMI = new System.Windows.Forms.TextBox();
      this.gbProperties = new System.Windows.Forms.GroupBox();
      this.tableProperties = new System.Windows.Forms.TableLayoutPanel();
      this.chkInherit = new System.Windows.Forms.CheckBox();
      this.btnRoot = new System.Windows.Forms.Button();
      this.tabMapping = new TD.SandDock.TabPage();
      this.tableMapping = new System.Windows.Forms.TableLayoutPanel();
      this.gbMapping = new System.Windows.Forms.GroupBox();
      this.tpMapping = new System.Windows.Forms.TableLayoutPanel();
      this.gbMapCloud = new System.Windows.Forms.GroupBox();
      this.chkCloud = new System.Windows.Forms.CheckBox();
      this.gbMapJSON = new System.Windows.Forms.GroupBox();
      this.chkJSON = new System.Windows.Forms.CheckBox();
      this.ttPage = new System.Windows.Forms.ToolTip(this.components);
      this.tabPage.SuspendLayout();
      this.tabSettings.SuspendLayout();
      this.tableSettings.SuspendLayout();
      this.gbText.SuspendLayout();
      this.gbSecurity.SuspendLayout();
      this.gbWriteSecurity.SuspendLayout();
      this.gbPage.SuspendLayout();
      this.ctxEdit.SuspendLayout();
      this.gbObject.SuspendLayout();
      this.gbObjectEnable.SuspendLayout();
      this.tabAdvanced.SuspendLayout();
      this.tableAdvanced.SuspendLayout();
      this.gbCovLive.SuspendLayout();
      this.tableCovLive.SuspendLayout();
      this.gbHome.SuspendLayout();
      this.gbViewNode.SuspendLayout();
      this.gbProperties.SuspendLayout();
      this.tableProperties.SuspendLayout();
      this.tabMapping.SuspendLayout();
      this.tableMapping.SuspendLayout();
      this.gbMapping.SuspendLayout();
      this.tpMapping.SuspendLayout();
      this.gbMapCloud.SuspendLayout();
      this.gbMapJSON.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabPage
      // 
      this.tabPage.Controls.Add(this.tabSettings);
      this.tabPage.Controls.Add(this.tabAdvanced);
      this.tabPage.Controls.Add(this.tabMapping);
      this.tabPage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabPage.Location = new System.Drawing.Point(0, 0);
      this.tabPage.Name = "tabPage";
      this.tabPage.Renderer = new TD.SandDock.Rendering.WhidbeyRenderer();
      this.tabPage.Size = new System.Drawing.Size(300, 400);
      this.tabPage.TabIndex = 0;
      // 
      // tabSettings
      // 
      this.tabSettings.Controls.Add(this.tableSettings);
      this.tabSettings.Location = new System.Drawing.Point(4, 25);
      this.tabSettings.Name = "tabSettings";
      this.tabSettings.Size = new System.Drawing.Size(292, 371);
      this.tabSettings.TabIndex = 0;
      this.tabSettings.Text = "Settings";
      // 
      // tableSettings
      // 
      this.tableSettings.BackColor = System.Drawing.Color.Transparent;
      this.tableSettings.ColumnCount = 1;
      this.tableSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableSettings.Controls.Add(this.gbText, 0, 3);
      this.tableSettings.Controls.Add(this.gbSecurity, 0, 4);
      this.tableSettings.Controls.Add(this.gbWriteSecurity, 0, 5);
      this.tableSettings.Controls.Add(this.gbPage, 0, 0);
      this.tableSettings.Controls.Add(this.gbObject, 0, 1);
      this.tableSettings.Controls.Add(this.gbObjectEnable, 0, 2);
      this.tableSettings.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableSettings.Location = new System.Drawing.Point(0, 0);
      this.tableSettings.Name = "tableSettings";
      this.tableSettings.RowCount = 7;
      this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableSettings.Size = new System.Drawing.Size(292, 371);
      this.tableSettings.TabIndex = 0;
      // 
      // gbText
      // 
      this.gbText.Controls.Add(this.tbText);
      this.gbText.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbText.Location = new System.Drawing.Point(3, 186);
      this.gbText.Name = "gbText";
      this.gbText.Padding = new System.Windows.Forms.Padding(5);
      this.gbText.Size = new System.Drawing.Size(286, 45);
      this.gbText.TabIndex = 3;
      this.gbText.TabStop = false;
      this.gbText.Text = "Page Text";
      // 
      // tbText
      // 
      this.tbText.AllowDrop = true;
      this.tbText.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbText.Location = new System.Drawing.Point(5, 18);
      this.tbText.Name = "tbText";
      this.tbText.Size = new System.Drawing.Size(276, 20);
      this.tbText.TabIndex = 0;
      this.tbText.TextChanged += new System.EventHandler(this.tbText_TextChanged);
      this.tbText.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbText_DragDrop);
      this.tbText.DragOver += new System.Windows.Forms.DragEventHandler(this.tbText_DragOver);
      this.tbText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbText_KeyDown);
      this.tbText.Leave += new System.EventHandler(this.tbText_Leave);
      // 
      // gbSecurity
      // 
      this.gbSecurity.Controls.Add(this.cbSecLevel);
      this.gbSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbSecurity.Location = new System.Drawing.Point(3, 237);
      this.gbSecurity.Name = "gbSecurity";
      this.gbSecurity.Padding = new System.Windows.Forms.Padding(5);
      this.gbSecurity.Size = new System.Drawing.Size(286, 50);
      this.gbSecurity.TabIndex = 4;
      this.gbSecurity.TabStop = false;
      this.gbSecurity.Text = "Security Level for Page Access";
      // 
      // cbSecLevel
      // 
      this.cbSecLevel.DisplayMember = "Description";
      this.cbSecLevel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cbSecLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbSecLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.cbSecLevel.FormattingEnabled = true;
      this.cbSecLevel.Location = new System.Drawing.Point(5, 18);
      this.cbSecLevel.Name = "cbSecLevel";
      this.cbSecLevel.Size = new System.Drawing.Size(276, 21);
      this.cbSecLevel.TabIndex = 0;
      this.cbSecLevel.SelectedIndexChanged += new System.EventHandler(this.cbxReadSecLevel_SelectedIndexChanged);
      // 
      // gbWriteSecurity
      // 
      this.gbWriteSecurity.Controls.Add(this.cbWriteSecLevel);
      this.gbWriteSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbWriteSecurity.Location = new System.Drawing.Point(3, 293);
      this.gbWriteSecurity.Name = "gbWriteSecurity";
      this.gbWriteSecurity.Padding = new System.Windows.Forms.Padding(5);
      this.gbWriteSecurity.Size = new System.Drawing.Size(286, 50);
      this.gbWriteSecurity.TabIndex = 5;
      this.gbWriteSecurity.TabStop = false;
      this.gbWriteSecurity.Text = "Default Item Write Security Level";
      // 
      // cbWriteSecLevel
      // 
      this.cbWriteSecLevel.DisplayMember = "Description";
      this.cbWriteSecLevel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cbWriteSecLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbWriteSecLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.cbWriteSecLevel.FormattingEnabled = true;
      this.cbWriteSecLevel.Location = new System.Drawing.Point(5, 18);
      this.cbWriteSecLevel.Name = "cbWriteSecLevel";
      this.cbWriteSecLevel.Size = new System.Drawing.Size(276, 21);
      this.cbWriteSecLevel.TabIndex = 0;
      this.cbWriteSecLevel.SelectedIndexChanged += new System.EventHandler(this.cbxWriteSecLevel_SelectedIndexChanged);
      // 
      // gbPage
      // 
      this.gbPage.Controls.Add(this.tbPage);
      this.gbPage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbPage.Location = new System.Drawing.Point(3, 3);
      this.gbPage.Name = "gbPage";
      this.gbPage.Padding = new System.Windows.Forms.Padding(5);
      this.gbPage.Size = new System.Drawing.Size(286, 45);
      this.gbPage.TabIndex = 0;
      this.gbPage.TabStop = false;
      this.gbPage.Text = "Page Identifier";
      // 
      // tbPage
      // 
      this.tbPage.ContextMenuStrip = this.ctxEdit;
      this.tbPage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbPage.Location = new System.Drawing.Point(5, 18);
      this.tbPage.Margin = new System.Windows.Forms.Padding(5);
      this.tbPage.Name = "tbPage";
      this.tbPage.ShortcutsEnabled = false;
      this.tbPage.Size = new System.Drawing.Size(276, 20);
      this.tbPage.TabIndex = 0;
      this.tbPage.TextChanged += new System.EventHandler(this.tbPage_TextChanged);
      this.tbPage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
      this.tbPage.Leave += new System.EventHandler(this.tbPage_Leave);
      // 
      // ctxEdit
      // 
      this.ctxEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopy,
            this.mnuPaste,
            this.mnuSep1,
            this.mnuCut,
            this.mnuDelete,
            this.mnuSep2,
            this.mnuGoto});
      this.ctxEdit.Name = "ctxEdit";
      this.ctxEdit.Size = new System.Drawing.Size(164, 126);
      this.ctxEdit.Opening += new System.ComponentModel.CancelEventHandler(this.ctxEdit_Opening);
      // 
      // mnuCopy
      // 
      this.mnuCopy.Image = global::SeldeVia.Properties.Resources.Copy16x16;
      this.mnuCopy.Name = "mnuCopy";
      this.mnuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
      this.mnuCopy.Size = new System.Drawing.Size(163, 22);
      this.mnuCopy.Text = "Copy";
      this.mnuCopy.ToolTipText = "Copy Selected Text into Clipboard";
      this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
      // 
      // mnuPaste
      // 
      this.mnuPaste.Image = global::SeldeVia.Properties.Resources.Paste16x16;
      this.mnuPaste.Name = "mnuPaste";
      this.mnuPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
      this.mnuPaste.Size = new System.Drawing.Size(163, 22);
      this.mnuPaste.Text = "Paste";
      this.mnuPaste.ToolTipText = "Paste Text in Clipboard to here";
      this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
      // 
      // mnuSep1
      // 
      this.mnuSep1.Name = "mnuSep1";
      this.mnuSep1.Size = new System.Drawing.Size(160, 6);
      // 
      // mnuCut
      // 
      this.mnuCut.Image = global::SeldeVia.Properties.Resources.Cut16x16;
      this.mnuCut.Name = "mnuCut";
      this.mnuCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
      this.mnuCut.Size = new System.Drawing.Size(163, 22);
      this.mnuCut.Text = "Cut";
      this.mnuCut.ToolTipText = "Cut Text in Selection";
      this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);
      // 
      // mnuDelete
      // 
      this.mnuDelete.Image = global::SeldeVia.Properties.Resources.Delete16x16;
      this.mnuDelete.Name = "mnuDelete";
      this.mnuDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Delete)));
      this.mnuDelete.Size = new System.Drawing.Size(163, 22);
      this.mnuDelete.Text = "&Delete";
      this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
      // 
      // mnuSep2
      // 
      this.mnuSep2.Name = "mnuSep2";
      this.mnuSep2.Size = new System.Drawing.Size(160, 6);
      // 
      // mnuGoto
      // 
      this.mnuGoto.Name = "mnuGoto";
      this.mnuGoto.ShortcutKeys = System.Windows.Forms.Keys.F12;
      this.mnuGoto.Size = new System.Drawing.Size(163, 22);
      this.mnuGoto.Text = "Goto";
      this.mnuGoto.ToolTipText = "Goto Definition of Text";
      this.mnuGoto.Click += new System.EventHandler(this.mnuGoto_Click);
      // 
      // gbObject
      // 
      this.gbObject.Controls.Add(this.tbObject);
      this.gbObject.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbObject.Location = new System.Drawing.Point(3, 54);
      this.gbObject.Name = "gbObject";
      this.gbObject.Padding = new System.Windows.Forms.Padding(10, 5, 5, 5);
      this.gbObject.Size = new System.Drawing.Size(286, 60);
      this.gbObject.TabIndex = 1;
      this.gbObject.TabStop = false;
      this.gbObject.Text = "Object Id";
      // 
      // tbObject
      // 
      this.tbObject.AllowDrop = true;
      this.tbObject.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.tbObject.ContextMenuStrip = this.ctxEdit;
      this.tbObject.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbObject.Location = new System.Drawing.Point(10, 18);
      this.tbObject.Multiline = true;
      this.tbObject.Name = "tbObject";
      this.tbObject.ReadOnly = true;
      this.tbObject.Size = new System.Drawing.Size(271, 37);
      this.tbObject.TabIndex = 0;
      this.tbObject.Text = "Drop object id here...";
      this.tbObject.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbObject_DragDrop);
      this.tbObject.DragOver += new System.Windows.Forms.DragEventHandler(this.lblObject_DragOver);
      // 
      // gbObjectEnable
      // 
      this.gbObjectEnable.Controls.Add(this.tbObjectEnable);
      this.gbObjectEnable.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbObjectEnable.Location = new System.Drawing.Point(3, 120);
      this.gbObjectEnable.Name = "gbObjectEnable";
      this.gbObjectEnable.Padding = new System.Windows.Forms.Padding(10, 5, 5, 5);
      this.gbObjectEnable.Size = new System.Drawing.Size(286, 60);
      this.gbObjectEnable.TabIndex = 2;
      this.gbObjectEnable.TabStop = false;
      this.gbObjectEnable.Text = "Enable Object Id";
      // 
      // tbObjectEnable
      // 
      this.tbObjectEnable.AllowDrop = true;
      this.tbObjectEnable.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.tbObjectEnable.ContextMenuStrip = this.ctxEdit;
      this.tbObjectEnable.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbObjectEnable.Location = new System.Drawing.Point(10, 18);
      this.tbObjectEnable.Multiline = true;
      this.tbObjectEnable.Name = "tbObjectEnable";
      this.tbObjectEnable.ReadOnly = true;
      this.tbObjectEnable.Size = new System.Drawing.Size(271, 37);
      this.tbObjectEnable.TabIndex = 0;
      this.tbObjectEnable.Text = "Drop object id here...";
      this.tbObjectEnable.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbObjectEnable_DragDrop);
      this.tbObjectEnable.DragOver += new System.Windows.Forms.DragEventHandler(this.tbObjectEnable_DragOver);
      // 
      // tabAdvanced
      // 
      this.tabAdvanced.Controls.Add(this.tableAdvanced);
      this.tabAdvanced.Location = new System.Drawing.Point(4, 25);
      this.tabAdvanced.Name = "tabAdvanced";
      this.tabAdvanced.Size = new System.Drawing.Size(292, 371);
      this.tabAdvanced.TabIndex = 2;
      this.tabAdvanced.Text = "Advanced";
      // 
      // tableAdvanced
      // 
      this.tableAdvanced.ColumnCount = 1;
      this.tableAdvanced.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableAdvanced.Controls.Add(this.gbCovLive, 0, 2);
      this.tableAdvanced.Controls.Add(this.gbHome, 0, 0);
      this.tableAdvanced.Controls.Add(this.gbViewNode, 0, 3);
      this.tableAdvanced.Controls.Add(this.gbProperties, 0, 1);
      this.tableAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableAdvanced.Location = new System.Drawing.Point(0, 0);
      this.tableAdvanced.Name = "tableAdvanced";
      this.tableAdvanced.RowCount = 5;
      this.tableAdvanced.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableAdvanced.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableAdvanced.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableAdvanced.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableAdvanced.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableAdvanced.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableAdvanced.Size = new System.Drawing.Size(292, 371);
      this.tableAdvanced.TabIndex = 0;
      // 
      // gbCovLive
      // 
      this.tableAdvanced.SetColumnSpan(this.gbCovLive, 2);
      this.gbCovLive.Controls.Add(this.tableCovLive);
      this.gbCovLive.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbCovLive.Location = new System.Drawing.Point(3, 145);
      this.gbCovLive.Name = "gbCovLive";
      this.gbCovLive.Size = new System.Drawing.Size(286, 77);
      this.gbCovLive.TabIndex = 2;
      this.gbCovLive.TabStop = false;
      this.gbCovLive.Text = "COV";
      // 
      // tableCovLive
      // 
      this.tableCovLive.ColumnCount = 2;
      this.tableCovLive.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableCovLive.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableCovLive.Controls.Add(this.tbCovLive2, 1, 1);
      this.tableCovLive.Controls.Add(this.lblCovLive1, 0, 0);
      this.tableCovLive.Controls.Add(this.lblCovLive2, 0, 1);
      this.tableCovLive.Controls.Add(this.tbCovLive1, 1, 0);
      this.tableCovLive.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableCovLive.Location = new System.Drawing.Point(3, 16);
      this.tableCovLive.Name = "tableCovLive";
      this.tableCovLive.RowCount = 3;
      this.tableCovLive.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableCovLive.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableCovLive.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableCovLive.Size = new System.Drawing.Size(280, 58);
      this.tableCovLive.TabIndex = 0;
      // 
      // tbCovLive2
      // 
      this.tbCovLive2.ContextMenuStrip = this.ctxEdit;
      this.tbCovLive2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbCovLive2.Location = new System.Drawing.Point(47, 29);
      this.tbCovLive2.Name = "tbCovLive2";
      this.tbCovLive2.Size = new System.Drawing.Size(230, 20);
      this.tbCovLive2.TabIndex = 3;
      this.tbCovLive2.Text = "0.1";
      this.tbCovLive2.TextChanged += new System.EventHandler(this.tbCovLive2_TextChanged);
      this.tbCovLive2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
      // 
      // lblCovLive1
      // 
      this.lblCovLive1.AutoSize = true;
      this.lblCovLive1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblCovLive1.Location = new System.Drawing.Point(3, 0);
      this.lblCovLive1.Name = "lblCovLive1";
      this.lblCovLive1.Size = new System.Drawing.Size(38, 26);
      this.lblCovLive1.TabIndex = 0;
      this.lblCovLive1.Text = "COV1:";
      this.lblCovLive1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblCovLive2
      // 
      this.lblCovLive2.AutoSize = true;
      this.lblCovLive2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblCovLive2.Location = new System.Drawing.Point(3, 26);
      this.lblCovLive2.Name = "lblCovLive2";
      this.lblCovLive2.Size = new System.Drawing.Size(38, 26);
      this.lblCovLive2.TabIndex = 2;
      this.lblCovLive2.Text = "COV2:";
      this.lblCovLive2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbCovLive1
      // 
      this.tbCovLive1.ContextMenuStrip = this.ctxEdit;
      this.tbCovLive1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbCovLive1.Location = new System.Drawing.Point(47, 3);
      this.tbCovLive1.Name = "tbCovLive1";
      this.tbCovLive1.Size = new System.Drawing.Size(230, 20);
      this.tbCovLive1.TabIndex = 1;
      this.tbCovLive1.Text = "0.1";
      this.tbCovLive1.TextChanged += new System.EventHandler(this.tbCovLive1_TextChanged);
      this.tbCovLive1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
      // 
      // gbHome
      // 
      this.tableAdvanced.SetColumnSpan(this.gbHome, 2);
      this.gbHome.Controls.Add(this.tbHome);
      this.gbHome.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbHome.Location = new System.Drawing.Point(3, 3);
      this.gbHome.Name = "gbHome";
      this.gbHome.Padding = new System.Windows.Forms.Padding(5);
      this.gbHome.Size = new System.Drawing.Size(286, 50);
      this.gbHome.TabIndex = 0;
      this.gbHome.TabStop = false;
      this.gbHome.Text = "Home";
      this.ttPage.SetToolTip(this.gbHome, "Home (parent) page of the page");
      // 
      // tbHome
      // 
      this.tbHome.AllowDrop = true;
      this.tbHome.ContextMenuStrip = this.ctxEdit;
      this.tbHome.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbHome.Location = new System.Drawing.Point(5, 18);
      this.tbHome.Name = "tbHome";
      this.tbHome.ReadOnly = true;
      this.tbHome.Size = new System.Drawing.Size(276, 20);
      this.tbHome.TabIndex = 0;
      this.tbHome.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbHome_DragDrop);
      this.tbHome.DragOver += new System.Windows.Forms.DragEventHandler(this.tbHome_DragOver);
      this.tbHome.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
      // 
      // gbViewNode
      // 
      this.gbViewNode.Controls.Add(this.tbHMI);
      this.gbViewNode.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbViewNode.Location = new System.Drawing.Point(3, 228);
      this.gbViewNode.Name = "gbViewNode";
      this.gbViewNode.Size = new System.Drawing.Size(286, 50);
      this.gbViewNode.TabIndex = 3;
      this.gbViewNode.TabStop = false;
      this.gbViewNode.Text = "HMI page or view node id";
      // 
      // tbHMI
      // 
      this.tbHMI.AllowDrop = true;
      this.tbHMI.ContextMenuStrip = this.ctxEdit;
      this.tbHMI.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbHMI.Location = new System.Drawing.Point(3, 16);
      this.tbHMI.Name = "tbHMI";
      this.tbHMI.Size = new System.Drawing.Size(280, 20);
      this.tbHMI.TabIndex = 0;
      this.tbHMI.TextChanged += new System.EventHandler(this.tbHMI_TextChanged);
      // 
      // gbProperties
      // 
      this.gbProperties.Controls.Add(this.tableProperties);
      this.gbProperties.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbProperties.Location = new System.Drawing.Point(3, 59);
      this.gbProperties.Name = "gbProperties";
      this.gbProperties.Size = new System.Drawing.Size(286, 80);
      this.gbProperties.TabIndex = 4;
      this.gbProperties.TabStop = false;
      this.gbProperties.Text = "Properties";
      // 
      // tableProperties
      // 
      this.tableProperties.ColumnCount = 2;
      this.tableProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableProperties.Controls.Add(this.chkInherit, 0, 1);
      this.tableProperties.Controls.Add(this.btnRoot, 0, 0);
      this.tableProperties.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableProperties.Location = new System.Drawing.Point(3, 16);
      this.tableProperties.Name = "tableProperties";
      this.tableProperties.RowCount = 2;
      this.tableProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableProperties.Size = new System.Drawing.Size(280, 61);
      this.tableProperties.TabIndex = 0;
      // 
      // chkInherit
      // 
      this.chkInherit.AutoSize = true;
      this.chkInherit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkInherit.Location = new System.Drawing.Point(3, 34);
      this.chkInherit.Name = "chkInherit";
      this.chkInherit.Padding = new System.Windows.Forms.Padding(3);
      this.chkInherit.Size = new System.Drawing.Size(137, 24);
      this.chkInherit.TabIndex = 1;
      this.chkInherit.Text = "Use inherited object id";
      this.chkInherit.UseVisualStyleBackColor = true;
      this.chkInherit.CheckedChanged += new System.EventHandler(this.chkInherit_CheckedChanged);
      // 
      // btnRoot
      // 
      this.btnRoot.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnRoot.Location = new System.Drawing.Point(3, 3);
      this.btnRoot.Name = "btnRoot";
      this.btnRoot.Size = new System.Drawing.Size(137, 25);
      this.btnRoot.TabIndex = 2;
      this.btnRoot.Text = "Use as root page";
      this.ttPage.SetToolTip(this.btnRoot, "Set this page as root page");
      this.btnRoot.UseVisualStyleBackColor = true;
      this.btnRoot.Click += new System.EventHandler(this.btnRoot_Click);
      // 
      // tabMapping
      // 
      this.tabMapping.Controls.Add(this.tableMapping);
      this.tabMapping.Location = new System.Drawing.Point(4, 25);
      this.tabMapping.Name = "tabMapping";
      this.tabMapping.Size = new System.Drawing.Size(292, 371);
      this.tabMapping.TabIndex = 1;
      this.tabMapping.Text = "Mapping";
      // 
      // tableMapping
      // 
      this.tableMapping.ColumnCount = 1;
      this.tableMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableMapping.Controls.Add(this.gbMapping, 0, 0);
      this.tableMapping.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableMapping.Location = new System.Drawing.Point(0, 0);
      this.tableMapping.Name = "tableMapping";
      this.tableMapping.RowCount = 2;
      this.tableMapping.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableMapping.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableMapping.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableMapping.Size = new System.Drawing.Size(292, 371);
      this.tableMapping.TabIndex = 0;
      // 
      // gbMapping
      // 
      this.tableMapping.SetColumnSpan(this.gbMapping, 2);
      this.gbMapping.Controls.Add(this.tpMapping);
      this.gbMapping.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbMapping.Location = new System.Drawing.Point(3, 3);
      this.gbMapping.Name = "gbMapping";
      this.gbMapping.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.gbMapping.Size = new System.Drawing.Size(286, 100);
      this.gbMapping.TabIndex = 6;
      this.gbMapping.TabStop = false;
      this.gbMapping.Text = "Mapping";
      // 
      // tpMapping
      // 
      this.tpMapping.ColumnCount = 1;
      this.tpMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tpMapping.Controls.Add(this.gbMapCloud, 0, 0);
      this.tpMapping.Controls.Add(this.gbMapJSON, 0, 1);
      this.tpMapping.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tpMapping.Location = new System.Drawing.Point(3, 13);
      this.tpMapping.Margin = new System.Windows.Forms.Padding(0);
      this.tpMapping.Name = "tpMapping";
      this.tpMapping.RowCount = 3;
      this.tpMapping.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tpMapping.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tpMapping.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tpMapping.Size = new System.Drawing.Size(280, 84);
      this.tpMapping.TabIndex = 0;
      // 
      // gbMapCloud
      // 
      this.gbMapCloud.Controls.Add(this.chkCloud);
      this.gbMapCloud.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbMapCloud.Location = new System.Drawing.Point(3, 0);
      this.gbMapCloud.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.gbMapCloud.Name = "gbMapCloud";
      this.gbMapCloud.Size = new System.Drawing.Size(274, 40);
      this.gbMapCloud.TabIndex = 1;
      this.gbMapCloud.TabStop = false;
      // 
      // chkCloud
      // 
      this.chkCloud.AutoSize = true;
      this.chkCloud.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkCloud.Location = new System.Drawing.Point(3, 16);
      this.chkCloud.Name = "chkCloud";
      this.chkCloud.Padding = new System.Windows.Forms.Padding(3);
      this.chkCloud.Size = new System.Drawing.Size(268, 21);
      this.chkCloud.TabIndex = 0;
      this.chkCloud.Text = "Cloud";
      this.chkCloud.ThreeState = true;
      this.chkCloud.UseVisualStyleBackColor = true;
      this.chkCloud.CheckStateChanged += new System.EventHandler(this.chkCloud_CheckStateChanged);
      // 
      // gbMapJSON
      // 
      this.gbMapJSON.Controls.Add(this.chkJSON);
      this.gbMapJSON.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbMapJSON.Location = new System.Drawing.Point(3, 43);
      this.gbMapJSON.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.gbMapJSON.Name = "gbMapJSON";
      this.gbMapJSON.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.gbMapJSON.Size = new System.Drawing.Size(274, 40);
      this.gbMapJSON.TabIndex = 0;
      this.gbMapJSON.TabStop = false;
      // 
      // chkJSON
      // 
      this.chkJSON.AutoSize = true;
      this.chkJSON.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkJSON.Location = new System.Drawing.Point(3, 13);
      this.chkJSON.Name = "chkJSON";
      this.chkJSON.Padding = new System.Windows.Forms.Padding(3);
      this.chkJSON.Size = new System.Drawing.Size(268, 24);
      this.chkJSON.TabIndex = 1;
      this.chkJSON.Text = "JSON";
      this.chkJSON.ThreeState = true;
      this.chkJSON.UseVisualStyleBackColor = true;
      this.chkJSON.CheckStateChanged += new System.EventHandler(this.chkJSON_CheckStateChanged);
      // 
      // ttPage
      // 
      this.ttPage.AutoPopDelay = 5000;
      this.ttPage.InitialDelay = 200;
      this.ttPage.ReshowDelay = 100;
      // 
      // WatchPageEditControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tabPage);
      this.Name = "WatchPageEditControl";
      this.Size = new System.Drawing.Size(300, 400);
      this.tabPage.ResumeLayout(false);
      this.tabSettings.ResumeLayout(false);
      this.tableSettings.ResumeLayout(false);
      this.gbText.ResumeLayout(false);
      this.gbText.PerformLayout();
      this.gbSecurity.ResumeLayout(false);
      this.gbWriteSecurity.ResumeLayout(false);
      this.gbPage.ResumeLayout(false);
      this.gbPage.PerformLayout();
      this.ctxEdit.ResumeLayout(false);
      this.gbObject.ResumeLayout(false);
      this.gbObject.PerformLayout();
      this.gbObjectEnable.ResumeLayout(false);
      this.gbObjectEnable.PerformLayout();
      this.tabAdvanced.ResumeLayout(false);
      this.tableAdvanced.ResumeLayout(false);
      this.gbCovLive.ResumeLayout(false);
      this.tableCovLive.ResumeLayout(false);
      this.tableCovLive.PerformLayout();
      this.gbHome.ResumeLayout(false);
      this.gbHome.PerformLayout();
      this.gbViewNode.ResumeLayout(false);
      this.gbViewNode.PerformLayout();
      this.gbProperties.ResumeLayout(false);
      this.tableProperties.ResumeLayout(false);
      this.tableProperties.PerformLayout();
      this.tabMapping.ResumeLayout(false);
      this.tableMapping.ResumeLayout(false);
      this.gbMapping.ResumeLayout(false);
      this.tpMapping.ResumeLayout(false);
      this.gbMapCloud.ResumeLayout(false);
      this.gbMapCloud.PerformLayout();
      this.gbMapJSON.ResumeLayout(false);
      this.gbMapJSON.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private TD.SandDock.TabControl tabPage;
    private TD.SandDock.TabPage tabSettings;
    private TD.SandDock.TabPage tabMapping;
    private System.Windows.Forms.TableLayoutPanel tableSettings;
    private System.Windows.Forms.GroupBox gbText;
    private System.Windows.Forms.GroupBox gbSecurity;
    private System.Windows.Forms.ComboBox cbSecLevel;
    private System.Windows.Forms.GroupBox gbWriteSecurity;
    private System.Windows.Forms.ComboBox cbWriteSecLevel;
    private System.Windows.Forms.GroupBox gbPage;
    private System.Windows.Forms.TextBox tbPage;
    private System.Windows.Forms.TableLayoutPanel tableMapping;
    private System.Windows.Forms.GroupBox gbMapping;
    private System.Windows.Forms.TableLayoutPanel tpMapping;
    private System.Windows.Forms.GroupBox gbMapCloud;
    private System.Windows.Forms.CheckBox chkCloud;
    private System.Windows.Forms.GroupBox gbMapJSON;
    private TD.SandDock.TabPage tabAdvanced;
    private System.Windows.Forms.TableLayoutPanel tableAdvanced;
    private System.Windows.Forms.GroupBox gbHome;
    private System.Windows.Forms.TextBox tbHome;
    private System.Windows.Forms.ContextMenuStrip ctxEdit;
    private System.Windows.Forms.ToolStripMenuItem mnuCopy;
    private System.Windows.Forms.ToolStripMenuItem mnuPaste;
    private System.Windows.Forms.ToolStripSeparator mnuSep1;
    private System.Windows.Forms.ToolStripMenuItem mnuCut;
    private System.Windows.Forms.ToolStripSeparator mnuSep2;
    private System.Windows.Forms.ToolStripMenuItem mnuGoto;
    private System.Windows.Forms.ToolTip ttPage;
    private System.Windows.Forms.GroupBox gbCovLive;
    private System.Windows.Forms.TableLayoutPanel tableCovLive;
    private System.Windows.Forms.TextBox tbCovLive2;
    private System.Windows.Forms.Label lblCovLive1;
    private System.Windows.Forms.Label lblCovLive2;
    private System.Windows.Forms.TextBox tbCovLive1;
    private System.Windows.Forms.CheckBox chkJSON;
    private System.Windows.Forms.ToolStripMenuItem mnuDelete;
    private System.Windows.Forms.GroupBox gbViewNode;
    private System.Windows.Forms.TextBox tbHMI;
    private System.Windows.Forms.GroupBox gbObject;
    private System.Windows.Forms.TextBox tbObject;
    private System.Windows.Forms.GroupBox gbProperties;
    private System.Windows.Forms.TableLayoutPanel tableProperties;
    private System.Windows.Forms.CheckBox chkInherit;
    private System.Windows.Forms.Button btnRoot;
    private System.Windows.Forms.TextBox tbText;
    private System.Windows.Forms.GroupBox gbObjectEnable;
    private System.Windows.Forms.TextBox tbObjectEnable;
  }
}
