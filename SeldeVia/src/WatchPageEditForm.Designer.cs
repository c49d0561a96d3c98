namespace SeldeVia
{
    partial class WatchPageEditForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WatchPageEditForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbReadSecurity = new System.Windows.Forms.GroupBox();
            this.cbxReadSecLevel = new System.Windows.Forms.ComboBox();
            this.gbNames = new System.Windows.Forms.GroupBox();
            this.lvNames = new ListViewEx.ListViewEx();
            this.colLang = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSelectIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.gbCOV = new System.Windows.Forms.GroupBox();
            this.tableCOV = new System.Windows.Forms.TableLayoutPanel();
            this.tbCOV2 = new System.Windows.Forms.TextBox();
            this.lblCOV1 = new System.Windows.Forms.Label();
            this.lblCOV2 = new System.Windows.Forms.Label();
            this.tbCOV1 = new System.Windows.Forms.TextBox();
            this.tableWP = new System.Windows.Forms.TableLayoutPanel();
            this.gbMapping = new System.Windows.Forms.GroupBox();
            this.tpMapping = new System.Windows.Forms.TableLayoutPanel();
            this.gbMapCloud = new System.Windows.Forms.GroupBox();
            this.tpMapCloud = new System.Windows.Forms.TableLayoutPanel();
            this.rbMapCloudDef = new System.Windows.Forms.RadioButton();
            this.chkCloud = new System.Windows.Forms.CheckBox();
            this.rbMapCloudAuto = new System.Windows.Forms.RadioButton();
            this.gbMapJSON = new System.Windows.Forms.GroupBox();
            this.tpMapJson = new System.Windows.Forms.TableLayoutPanel();
            this.chkJSON = new System.Windows.Forms.CheckBox();
            this.rbMapJsonAuto = new System.Windows.Forms.RadioButton();
            this.rbMapJsonDef = new System.Windows.Forms.RadioButton();
            this.gbWriteSecurity = new System.Windows.Forms.GroupBox();
            this.cbxWriteSecLevel = new System.Windows.Forms.ComboBox();
            this.gbReadSecurity.SuspendLayout();
            this.gbNames.SuspendLayout();
            this.ctxMenu.SuspendLayout();
            this.gbCOV.SuspendLayout();
            this.tableCOV.SuspendLayout();
            this.tableWP.SuspendLayout();
            this.gbMapping.SuspendLayout();
            this.tpMapping.SuspendLayout();
            this.gbMapCloud.SuspendLayout();
            this.tpMapCloud.SuspendLayout();
            this.gbMapJSON.SuspendLayout();
            this.tpMapJson.SuspendLayout();
            this.gbWriteSecurity.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(99, 484);
            this.btnOK.Margin = new System.Windows.Forms.Padding(5, 5, 5, 15);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(184, 484);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 5, 5, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // gbReadSecurity
            // 
            this.tableWP.SetColumnSpan(this.gbReadSecurity, 3);
            this.gbReadSecurity.Controls.Add(this.cbxReadSecLevel);
            this.gbReadSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbReadSecurity.Location = new System.Drawing.Point(3, 176);
            this.gbReadSecurity.Name = "gbReadSecurity";
            this.gbReadSecurity.Padding = new System.Windows.Forms.Padding(5);
            this.gbReadSecurity.Size = new System.Drawing.Size(258, 50);
            this.gbReadSecurity.TabIndex = 1;
            this.gbReadSecurity.TabStop = false;
            this.gbReadSecurity.Text = "Read Security Level";
            // 
            // cbxReadSecLevel
            // 
            this.cbxReadSecLevel.DisplayMember = "Description";
            this.cbxReadSecLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxReadSecLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxReadSecLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cbxReadSecLevel.FormattingEnabled = true;
            this.cbxReadSecLevel.Location = new System.Drawing.Point(5, 18);
            this.cbxReadSecLevel.Name = "cbxReadSecLevel";
            this.cbxReadSecLevel.Size = new System.Drawing.Size(248, 21);
            this.cbxReadSecLevel.TabIndex = 0;
            // 
            // gbNames
            // 
            this.tableWP.SetColumnSpan(this.gbNames, 3);
            this.gbNames.Controls.Add(this.lvNames);
            this.gbNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbNames.Location = new System.Drawing.Point(3, 3);
            this.gbNames.Name = "gbNames";
            this.gbNames.Padding = new System.Windows.Forms.Padding(5);
            this.gbNames.Size = new System.Drawing.Size(258, 167);
            this.gbNames.TabIndex = 0;
            this.gbNames.TabStop = false;
            this.gbNames.Text = "Name";
            // 
            // lvNames
            // 
            this.lvNames.AllowColumnReorder = true;
            this.lvNames.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colLang,
            this.colName});
            this.lvNames.ColumnWidths = "100,100";
            this.lvNames.ContextMenuStrip = this.ctxMenu;
            this.lvNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvNames.EditorType = ListViewEx.ListViewEx.EditorTypeEnum.TextBox;
            this.lvNames.FullRowSelect = true;
            this.lvNames.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvNames.Location = new System.Drawing.Point(5, 18);
            this.lvNames.MultiSelect = false;
            this.lvNames.Name = "lvNames";
            this.lvNames.Size = new System.Drawing.Size(248, 144);
            this.lvNames.SortableColumns = null;
            this.lvNames.TabIndex = 0;
            this.lvNames.UseCompatibleStateImageBehavior = false;
            this.lvNames.View = System.Windows.Forms.View.Details;
            this.lvNames.SubItemBeginEditing += new ListViewEx.SubItemEventHandler(this.lvNames_SubItemBeginEditing);
            this.lvNames.SubItemEndEditing += new ListViewEx.SubItemEndEditingEventHandler(this.lvNames_SubItemEndEditing);
            this.lvNames.SelectedIndexChanged += new System.EventHandler(this.lvNames_SelectedIndexChanged);
            this.lvNames.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvNames_MouseDown);
            // 
            // colLang
            // 
            this.colLang.Text = "Language";
            this.colLang.Width = 100;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 100;
            // 
            // ctxMenu
            // 
            this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnEdit,
            this.mnuSelectIcon,
            this.mnuSep1,
            this.btnDelete});
            this.ctxMenu.Name = "ctxMenu";
            this.ctxMenu.Size = new System.Drawing.Size(182, 98);
            this.ctxMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMenu_Opening);
            // 
            // btnEdit
            // 
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.btnEdit.Size = new System.Drawing.Size(181, 22);
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // mnuSelectIcon
            // 
            this.mnuSelectIcon.Name = "mnuSelectIcon";
            this.mnuSelectIcon.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt)));
            this.mnuSelectIcon.Size = new System.Drawing.Size(181, 22);
            this.mnuSelectIcon.Text = "&Select Icons...";
            this.mnuSelectIcon.ToolTipText = "Open char map to select user defined icons";
            this.mnuSelectIcon.Click += new System.EventHandler(this.mnuSelectIcon_Click);
            // 
            // mnuSep1
            // 
            this.mnuSep1.Name = "mnuSep1";
            this.mnuSep1.Size = new System.Drawing.Size(178, 6);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::SeldeVia.Properties.Resources.Delete16x16;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.btnDelete.Size = new System.Drawing.Size(181, 22);
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // gbCOV
            // 
            this.gbCOV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableWP.SetColumnSpan(this.gbCOV, 3);
            this.gbCOV.Controls.Add(this.tableCOV);
            this.gbCOV.Location = new System.Drawing.Point(3, 404);
            this.gbCOV.Name = "gbCOV";
            this.gbCOV.Size = new System.Drawing.Size(258, 72);
            this.gbCOV.TabIndex = 4;
            this.gbCOV.TabStop = false;
            this.gbCOV.Text = "COV";
            // 
            // tableCOV
            // 
            this.tableCOV.ColumnCount = 2;
            this.tableCOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableCOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableCOV.Controls.Add(this.tbCOV2, 1, 1);
            this.tableCOV.Controls.Add(this.lblCOV1, 0, 0);
            this.tableCOV.Controls.Add(this.lblCOV2, 0, 1);
            this.tableCOV.Controls.Add(this.tbCOV1, 1, 0);
            this.tableCOV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableCOV.Location = new System.Drawing.Point(3, 16);
            this.tableCOV.Name = "tableCOV";
            this.tableCOV.RowCount = 2;
            this.tableCOV.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableCOV.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableCOV.Size = new System.Drawing.Size(252, 53);
            this.tableCOV.TabIndex = 0;
            // 
            // tbCOV2
            // 
            this.tbCOV2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCOV2.Location = new System.Drawing.Point(47, 29);
            this.tbCOV2.Name = "tbCOV2";
            this.tbCOV2.Size = new System.Drawing.Size(202, 20);
            this.tbCOV2.TabIndex = 3;
            this.tbCOV2.Text = "0.1";
            // 
            // lblCOV1
            // 
            this.lblCOV1.AutoSize = true;
            this.lblCOV1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCOV1.Location = new System.Drawing.Point(3, 0);
            this.lblCOV1.Name = "lblCOV1";
            this.lblCOV1.Size = new System.Drawing.Size(38, 26);
            this.lblCOV1.TabIndex = 0;
            this.lblCOV1.Text = "COV1:";
            this.lblCOV1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCOV2
            // 
            this.lblCOV2.AutoSize = true;
            this.lblCOV2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCOV2.Location = new System.Drawing.Point(3, 26);
            this.lblCOV2.Name = "lblCOV2";
            this.lblCOV2.Size = new System.Drawing.Size(38, 27);
            this.lblCOV2.TabIndex = 2;
            this.lblCOV2.Text = "COV2:";
            this.lblCOV2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbCOV1
            // 
            this.tbCOV1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCOV1.Location = new System.Drawing.Point(47, 3);
            this.tbCOV1.Name = "tbCOV1";
            this.tbCOV1.Size = new System.Drawing.Size(202, 20);
            this.tbCOV1.TabIndex = 1;
            this.tbCOV1.Text = "0.1";
            // 
            // tableWP
            // 
            this.tableWP.BackColor = System.Drawing.Color.Transparent;
            this.tableWP.ColumnCount = 3;
            this.tableWP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableWP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableWP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableWP.Controls.Add(this.gbNames, 0, 0);
            this.tableWP.Controls.Add(this.gbReadSecurity, 0, 1);
            this.tableWP.Controls.Add(this.btnCancel, 2, 5);
            this.tableWP.Controls.Add(this.btnOK, 1, 5);
            this.tableWP.Controls.Add(this.gbCOV, 0, 4);
            this.tableWP.Controls.Add(this.gbMapping, 0, 3);
            this.tableWP.Controls.Add(this.gbWriteSecurity, 0, 2);
            this.tableWP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableWP.Location = new System.Drawing.Point(0, 0);
            this.tableWP.Name = "tableWP";
            this.tableWP.RowCount = 6;
            this.tableWP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableWP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableWP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableWP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableWP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableWP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableWP.Size = new System.Drawing.Size(264, 522);
            this.tableWP.TabIndex = 0;
            // 
            // gbMapping
            // 
            this.tableWP.SetColumnSpan(this.gbMapping, 3);
            this.gbMapping.Controls.Add(this.tpMapping);
            this.gbMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMapping.Location = new System.Drawing.Point(3, 288);
            this.gbMapping.Name = "gbMapping";
            this.gbMapping.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.gbMapping.Size = new System.Drawing.Size(258, 110);
            this.gbMapping.TabIndex = 3;
            this.gbMapping.TabStop = false;
            this.gbMapping.Text = "Mapping";
            // 
            // tpMapping
            // 
            this.tpMapping.ColumnCount = 2;
            this.tpMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpMapping.Controls.Add(this.gbMapCloud, 1, 0);
            this.tpMapping.Controls.Add(this.gbMapJSON, 0, 0);
            this.tpMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpMapping.Location = new System.Drawing.Point(3, 13);
            this.tpMapping.Name = "tpMapping";
            this.tpMapping.RowCount = 1;
            this.tpMapping.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpMapping.Size = new System.Drawing.Size(252, 94);
            this.tpMapping.TabIndex = 0;
            // 
            // gbMapCloud
            // 
            this.gbMapCloud.Controls.Add(this.tpMapCloud);
            this.gbMapCloud.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMapCloud.Location = new System.Drawing.Point(129, 0);
            this.gbMapCloud.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.gbMapCloud.Name = "gbMapCloud";
            this.gbMapCloud.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.gbMapCloud.Size = new System.Drawing.Size(120, 91);
            this.gbMapCloud.TabIndex = 1;
            this.gbMapCloud.TabStop = false;
            // 
            // tpMapCloud
            // 
            this.tpMapCloud.ColumnCount = 2;
            this.tpMapCloud.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tpMapCloud.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpMapCloud.Controls.Add(this.rbMapCloudDef, 1, 2);
            this.tpMapCloud.Controls.Add(this.chkCloud, 0, 0);
            this.tpMapCloud.Controls.Add(this.rbMapCloudAuto, 1, 1);
            this.tpMapCloud.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpMapCloud.Location = new System.Drawing.Point(3, 13);
            this.tpMapCloud.Name = "tpMapCloud";
            this.tpMapCloud.RowCount = 3;
            this.tpMapCloud.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tpMapCloud.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tpMapCloud.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tpMapCloud.Size = new System.Drawing.Size(114, 75);
            this.tpMapCloud.TabIndex = 0;
            // 
            // rbMapCloudDef
            // 
            this.rbMapCloudDef.AutoSize = true;
            this.rbMapCloudDef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbMapCloudDef.Location = new System.Drawing.Point(13, 49);
            this.rbMapCloudDef.Name = "rbMapCloudDef";
            this.rbMapCloudDef.Size = new System.Drawing.Size(98, 23);
            this.rbMapCloudDef.TabIndex = 2;
            this.rbMapCloudDef.Text = "Definable";
            this.rbMapCloudDef.UseVisualStyleBackColor = true;
            // 
            // chkCloud
            // 
            this.chkCloud.AutoSize = true;
            this.chkCloud.Checked = true;
            this.chkCloud.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tpMapCloud.SetColumnSpan(this.chkCloud, 2);
            this.chkCloud.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkCloud.Location = new System.Drawing.Point(3, 3);
            this.chkCloud.Name = "chkCloud";
            this.chkCloud.Size = new System.Drawing.Size(108, 17);
            this.chkCloud.TabIndex = 0;
            this.chkCloud.Text = "Cloud";
            this.chkCloud.UseVisualStyleBackColor = true;
            this.chkCloud.CheckedChanged += new System.EventHandler(this.chkCloud_CheckedChanged);
            // 
            // rbMapCloudAuto
            // 
            this.rbMapCloudAuto.AutoSize = true;
            this.rbMapCloudAuto.Checked = true;
            this.rbMapCloudAuto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbMapCloudAuto.Location = new System.Drawing.Point(13, 26);
            this.rbMapCloudAuto.Name = "rbMapCloudAuto";
            this.rbMapCloudAuto.Size = new System.Drawing.Size(98, 17);
            this.rbMapCloudAuto.TabIndex = 1;
            this.rbMapCloudAuto.TabStop = true;
            this.rbMapCloudAuto.Text = "Automatic";
            this.rbMapCloudAuto.UseVisualStyleBackColor = true;
            // 
            // gbMapJSON
            // 
            this.gbMapJSON.Controls.Add(this.tpMapJson);
            this.gbMapJSON.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMapJSON.Location = new System.Drawing.Point(3, 0);
            this.gbMapJSON.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.gbMapJSON.Name = "gbMapJSON";
            this.gbMapJSON.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.gbMapJSON.Size = new System.Drawing.Size(120, 91);
            this.gbMapJSON.TabIndex = 0;
            this.gbMapJSON.TabStop = false;
            // 
            // tpMapJson
            // 
            this.tpMapJson.ColumnCount = 2;
            this.tpMapJson.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tpMapJson.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpMapJson.Controls.Add(this.chkJSON, 0, 0);
            this.tpMapJson.Controls.Add(this.rbMapJsonAuto, 1, 1);
            this.tpMapJson.Controls.Add(this.rbMapJsonDef, 1, 2);
            this.tpMapJson.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpMapJson.Location = new System.Drawing.Point(3, 13);
            this.tpMapJson.Name = "tpMapJson";
            this.tpMapJson.RowCount = 3;
            this.tpMapJson.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tpMapJson.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tpMapJson.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tpMapJson.Size = new System.Drawing.Size(114, 75);
            this.tpMapJson.TabIndex = 0;
            // 
            // chkJSON
            // 
            this.chkJSON.AutoSize = true;
            this.chkJSON.Checked = true;
            this.chkJSON.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tpMapJson.SetColumnSpan(this.chkJSON, 2);
            this.chkJSON.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkJSON.Location = new System.Drawing.Point(3, 3);
            this.chkJSON.Name = "chkJSON";
            this.chkJSON.Size = new System.Drawing.Size(108, 17);
            this.chkJSON.TabIndex = 0;
            this.chkJSON.Text = "JSON";
            this.chkJSON.UseVisualStyleBackColor = true;
            this.chkJSON.CheckedChanged += new System.EventHandler(this.chkJSON_CheckedChanged);
            // 
            // rbMapJsonAuto
            // 
            this.rbMapJsonAuto.AutoSize = true;
            this.rbMapJsonAuto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbMapJsonAuto.Location = new System.Drawing.Point(13, 26);
            this.rbMapJsonAuto.Name = "rbMapJsonAuto";
            this.rbMapJsonAuto.Size = new System.Drawing.Size(98, 17);
            this.rbMapJsonAuto.TabIndex = 1;
            this.rbMapJsonAuto.Text = "Automatic";
            this.rbMapJsonAuto.UseVisualStyleBackColor = true;
            // 
            // rbMapJsonDef
            // 
            this.rbMapJsonDef.AutoSize = true;
            this.rbMapJsonDef.Checked = true;
            this.rbMapJsonDef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbMapJsonDef.Location = new System.Drawing.Point(13, 49);
            this.rbMapJsonDef.Name = "rbMapJsonDef";
            this.rbMapJsonDef.Size = new System.Drawing.Size(98, 23);
            this.rbMapJsonDef.TabIndex = 2;
            this.rbMapJsonDef.TabStop = true;
            this.rbMapJsonDef.Text = "Definable";
            this.rbMapJsonDef.UseVisualStyleBackColor = true;
            // 
            // gbWriteSecurity
            // 
            this.tableWP.SetColumnSpan(this.gbWriteSecurity, 3);
            this.gbWriteSecurity.Controls.Add(this.cbxWriteSecLevel);
            this.gbWriteSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbWriteSecurity.Location = new System.Drawing.Point(3, 232);
            this.gbWriteSecurity.Name = "gbWriteSecurity";
            this.gbWriteSecurity.Padding = new System.Windows.Forms.Padding(5);
            this.gbWriteSecurity.Size = new System.Drawing.Size(258, 50);
            this.gbWriteSecurity.TabIndex = 2;
            this.gbWriteSecurity.TabStop = false;
            this.gbWriteSecurity.Text = "Write Security Level";
            // 
            // cbxWriteSecLevel
            // 
            this.cbxWriteSecLevel.DisplayMember = "Description";
            this.cbxWriteSecLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxWriteSecLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxWriteSecLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cbxWriteSecLevel.FormattingEnabled = true;
            this.cbxWriteSecLevel.Location = new System.Drawing.Point(5, 18);
            this.cbxWriteSecLevel.Name = "cbxWriteSecLevel";
            this.cbxWriteSecLevel.Size = new System.Drawing.Size(248, 21);
            this.cbxWriteSecLevel.TabIndex = 0;
            // 
            // WatchPageEditForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(264, 522);
            this.ControlBox = false;
            this.Controls.Add(this.tableWP);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(200, 320);
            this.Name = "WatchPageEditForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Watch Page,Edit New Watch Page";
            this.Load += new System.EventHandler(this.WatchPageEdit_Load);
            this.gbReadSecurity.ResumeLayout(false);
            this.gbNames.ResumeLayout(false);
            this.ctxMenu.ResumeLayout(false);
            this.gbCOV.ResumeLayout(false);
            this.tableCOV.ResumeLayout(false);
            this.tableCOV.PerformLayout();
            this.tableWP.ResumeLayout(false);
            this.gbMapping.ResumeLayout(false);
            this.tpMapping.ResumeLayout(false);
            this.gbMapCloud.ResumeLayout(false);
            this.tpMapCloud.ResumeLayout(false);
            this.tpMapCloud.PerformLayout();
            this.gbMapJSON.ResumeLayout(false);
            this.tpMapJson.ResumeLayout(false);
            this.tpMapJson.PerformLayout();
            this.gbWriteSecurity.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbReadSecurity;
        private System.Windows.Forms.ComboBox cbxReadSecLevel;
        private System.Windows.Forms.GroupBox gbNames;
        private ListViewEx.ListViewEx lvNames;
        private System.Windows.Forms.ColumnHeader colLang;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.GroupBox gbCOV;
        private System.Windows.Forms.TextBox tbCOV2;
        private System.Windows.Forms.Label lblCOV2;
        private System.Windows.Forms.TextBox tbCOV1;
        private System.Windows.Forms.Label lblCOV1;
        private System.Windows.Forms.ContextMenuStrip ctxMenu;
        private System.Windows.Forms.ToolStripMenuItem btnEdit;
        private System.Windows.Forms.ToolStripSeparator mnuSep1;
        private System.Windows.Forms.ToolStripMenuItem btnDelete;
        private System.Windows.Forms.TableLayoutPanel tableCOV;
        private System.Windows.Forms.TableLayoutPanel tableWP;
        private System.Windows.Forms.GroupBox gbMapping;
        private System.Windows.Forms.TableLayoutPanel tpMapping;
        private System.Windows.Forms.GroupBox gbMapJSON;
        private System.Windows.Forms.TableLayoutPanel tpMapJson;
        private System.Windows.Forms.CheckBox chkJSON;
        private System.Windows.Forms.RadioButton rbMapJsonAuto;
        private System.Windows.Forms.RadioButton rbMapJsonDef;
        private System.Windows.Forms.GroupBox gbMapCloud;
        private System.Windows.Forms.TableLayoutPanel tpMapCloud;
        private System.Windows.Forms.RadioButton rbMapCloudDef;
        private System.Windows.Forms.CheckBox chkCloud;
        private System.Windows.Forms.RadioButton rbMapCloudAuto;
        private System.Windows.Forms.GroupBox gbWriteSecurity;
        private System.Windows.Forms.ComboBox cbxWriteSecLevel;
        private System.Windows.Forms.ToolStripMenuItem mnuSelectIcon;
    }
}
