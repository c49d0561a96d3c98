namespace SeldeVia
{
    internal sealed partial class WatchPageTextControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableItem;
        private System.Windows.Forms.GroupBox gbPage;
        private System.Windows.Forms.TextBox tbPage;
        private System.Windows.Forms.GroupBox grbText;
        private System.Windows.Forms.ContextMenuStrip ctxEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuPaste;
        private System.Windows.Forms.ToolStripSeparator mnuSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuCut;
        private System.Windows.Forms.ToolStripSeparator mnuSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuGoto;
        private System.Windows.Forms.ToolTip ttText;
        private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.GroupBox gbSecLevel;
        private System.Windows.Forms.ComboBox cbSecLevel;
        private System.Windows.Forms.GroupBox gbComment;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.GroupBox gbObjectId;
        private System.Windows.Forms.TextBox tbObject;
        private System.Windows.Forms.TextBox tbText;
        private System.Windows.Forms.GroupBox gbObjectEnable;
        private System.Windows.Forms.TextBox tbObjectEnable;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableItem = new System.Windows.Forms.TableLayoutPanel();
            this.gbObjectId = new System.Windows.Forms.GroupBox();
            this.tbObject = new System.Windows.Forms.TextBox();
            this.ctxEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuGoto = new System.Windows.Forms.ToolStripMenuItem();
            this.gbPage = new System.Windows.Forms.GroupBox();
            this.tbPage = new System.Windows.Forms.TextBox();
            this.grbText = new System.Windows.Forms.GroupBox();
            this.tbText = new System.Windows.Forms.TextBox();
            this.gbSecLevel = new System.Windows.Forms.GroupBox();
            this.cbSecLevel = new System.Windows.Forms.ComboBox();
            this.gbComment = new System.Windows.Forms.GroupBox();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.gbObjectEnable = new System.Windows.Forms.GroupBox();
            this.tbObjectEnable = new System.Windows.Forms.TextBox();
            this.ttText = new System.Windows.Forms.ToolTip(this.components);
            this.tableItem.SuspendLayout();
            this.gbObjectId.SuspendLayout();
            this.ctxEdit.SuspendLayout();
            this.gbPage.SuspendLayout();
            this.grbText.SuspendLayout();
            this.gbSecLevel.SuspendLayout();
            this.gbComment.SuspendLayout();
            this.gbObjectEnable.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableItem
            // 
            this.tableItem.ColumnCount = 1;
            this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableItem.Controls.Add(this.gbObjectId, 0, 0);
            this.tableItem.Controls.Add(this.gbPage, 0, 4);
            this.tableItem.Controls.Add(this.grbText, 0, 2);
            this.tableItem.Controls.Add(this.gbSecLevel, 0, 3);
            this.tableItem.Controls.Add(this.gbComment, 0, 5);
            this.tableItem.Controls.Add(this.gbObjectEnable, 0, 1);
            this.tableItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableItem.Location = new System.Drawing.Point(0, 0);
            this.tableItem.Name = "tableItem";
            this.tableItem.RowCount = 7;
            this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableItem.Size = new System.Drawing.Size(280, 363);
            this.tableItem.TabIndex = 0;
            // 
            // gbObjectId
            // 
            this.gbObjectId.Controls.Add(this.tbObject);
            this.gbObjectId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbObjectId.Location = new System.Drawing.Point(3, 3);
            this.gbObjectId.Name = "gbObjectId";
            this.gbObjectId.Padding = new System.Windows.Forms.Padding(10, 5, 5, 5);
            this.gbObjectId.Size = new System.Drawing.Size(274, 60);
            this.gbObjectId.TabIndex = 0;
            this.gbObjectId.TabStop = false;
            this.gbObjectId.Text = "Object Id";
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
            this.tbObject.Size = new System.Drawing.Size(259, 37);
            this.tbObject.TabIndex = 0;
            this.tbObject.Text = "Drop object id here...";
            this.tbObject.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbObject_DragDrop);
            this.tbObject.DragOver += new System.Windows.Forms.DragEventHandler(this.tbObject_DragOver);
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
            this.mnuPaste.ToolTipText = "Paste Text from Clipboard into here";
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
            this.mnuCut.ToolTipText = "Cut Selected Text into Clipboard";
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
            // gbPage
            // 
            this.gbPage.Controls.Add(this.tbPage);
            this.gbPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPage.Location = new System.Drawing.Point(3, 242);
            this.gbPage.Name = "gbPage";
            this.gbPage.Padding = new System.Windows.Forms.Padding(5);
            this.gbPage.Size = new System.Drawing.Size(274, 45);
            this.gbPage.TabIndex = 4;
            this.gbPage.TabStop = false;
            this.gbPage.Text = "Page Link";
            // 
            // tbPage
            // 
            this.tbPage.AllowDrop = true;
            this.tbPage.ContextMenuStrip = this.ctxEdit;
            this.tbPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPage.Location = new System.Drawing.Point(5, 18);
            this.tbPage.Name = "tbPage";
            this.tbPage.ReadOnly = true;
            this.tbPage.Size = new System.Drawing.Size(264, 20);
            this.tbPage.TabIndex = 0;
            this.tbPage.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbPage_DragDrop);
            this.tbPage.DragOver += new System.Windows.Forms.DragEventHandler(this.tbPage_DragOver);
            this.tbPage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            // 
            // grbText
            // 
            this.grbText.Controls.Add(this.tbText);
            this.grbText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grbText.Location = new System.Drawing.Point(3, 135);
            this.grbText.Name = "grbText";
            this.grbText.Padding = new System.Windows.Forms.Padding(5);
            this.grbText.Size = new System.Drawing.Size(274, 45);
            this.grbText.TabIndex = 2;
            this.grbText.TabStop = false;
            this.grbText.Text = "Text";
            // 
            // tbText
            // 
            this.tbText.AllowDrop = true;
            this.tbText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbText.Location = new System.Drawing.Point(5, 18);
            this.tbText.Name = "tbText";
            this.tbText.Size = new System.Drawing.Size(264, 20);
            this.tbText.TabIndex = 0;
            this.tbText.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            this.tbText.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbText_DragDrop);
            this.tbText.DragOver += new System.Windows.Forms.DragEventHandler(this.tbText_DragOver);
            this.tbText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbText_KeyDown);
            this.tbText.Leave += new System.EventHandler(this.tbText_Leave);
            // 
            // gbSecLevel
            // 
            this.gbSecLevel.Controls.Add(this.cbSecLevel);
            this.gbSecLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSecLevel.Location = new System.Drawing.Point(3, 186);
            this.gbSecLevel.Name = "gbSecLevel";
            this.gbSecLevel.Padding = new System.Windows.Forms.Padding(5);
            this.gbSecLevel.Size = new System.Drawing.Size(274, 50);
            this.gbSecLevel.TabIndex = 3;
            this.gbSecLevel.TabStop = false;
            this.gbSecLevel.Text = "Visibility Security Level";
            // 
            // cbSecLevel
            // 
            this.cbSecLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSecLevel.DropDownHeight = 200;
            this.cbSecLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSecLevel.FormattingEnabled = true;
            this.cbSecLevel.IntegralHeight = false;
            this.cbSecLevel.Location = new System.Drawing.Point(5, 18);
            this.cbSecLevel.Margin = new System.Windows.Forms.Padding(5);
            this.cbSecLevel.Name = "cbSecLevel";
            this.cbSecLevel.Size = new System.Drawing.Size(264, 21);
            this.cbSecLevel.TabIndex = 0;
            this.cbSecLevel.SelectedIndexChanged += new System.EventHandler(this.cbSecLevel_SelectedIndexChanged);
            // 
            // gbComment
            // 
            this.gbComment.Controls.Add(this.tbComment);
            this.gbComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbComment.Location = new System.Drawing.Point(3, 293);
            this.gbComment.Name = "gbComment";
            this.gbComment.Padding = new System.Windows.Forms.Padding(5);
            this.gbComment.Size = new System.Drawing.Size(274, 45);
            this.gbComment.TabIndex = 5;
            this.gbComment.TabStop = false;
            this.gbComment.Text = "Comment";
            // 
            // tbComment
            // 
            this.tbComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbComment.Location = new System.Drawing.Point(5, 18);
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(264, 20);
            this.tbComment.TabIndex = 0;
            this.tbComment.TextChanged += new System.EventHandler(this.tbComment_TextChanged);
            // 
            // gbObjectEnable
            // 
            this.gbObjectEnable.Controls.Add(this.tbObjectEnable);
            this.gbObjectEnable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbObjectEnable.Location = new System.Drawing.Point(3, 69);
            this.gbObjectEnable.Name = "gbObjectEnable";
            this.gbObjectEnable.Padding = new System.Windows.Forms.Padding(10, 5, 5, 5);
            this.gbObjectEnable.Size = new System.Drawing.Size(274, 60);
            this.gbObjectEnable.TabIndex = 1;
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
            this.tbObjectEnable.Size = new System.Drawing.Size(259, 37);
            this.tbObjectEnable.TabIndex = 0;
            this.tbObjectEnable.Text = "Drop object id here...";
            this.tbObjectEnable.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbObjectEnable_DragDrop);
            this.tbObjectEnable.DragOver += new System.Windows.Forms.DragEventHandler(this.tbObjectEnable_DragOver);
            // 
            // ttText
            // 
            this.ttText.AutoPopDelay = 5000;
            this.ttText.InitialDelay = 200;
            this.ttText.ReshowDelay = 100;
            // 
            // WatchPageTextControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableItem);
            this.Name = "WatchPageTextControl";
            this.Size = new System.Drawing.Size(280, 363);
            this.tableItem.ResumeLayout(false);
            this.gbObjectId.ResumeLayout(false);
            this.gbObjectId.PerformLayout();
            this.ctxEdit.ResumeLayout(false);
            this.gbPage.ResumeLayout(false);
            this.gbPage.PerformLayout();
            this.grbText.ResumeLayout(false);
            this.grbText.PerformLayout();
            this.gbSecLevel.ResumeLayout(false);
            this.gbComment.ResumeLayout(false);
            this.gbComment.PerformLayout();
            this.gbObjectEnable.ResumeLayout(false);
            this.gbObjectEnable.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
