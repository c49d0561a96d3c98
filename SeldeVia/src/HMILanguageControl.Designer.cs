namespace SeldeVia
{
  partial class HmiLanguageControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.dgvLang = new System.Windows.Forms.DataGridView();
      this.ctxLang = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mnuSearch = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuClearSearch = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuNextSearch = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuPrevSearch = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuSort = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSortDescending = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSortAscending = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuDefineFilter = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuClearFilter = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSep3 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuSelectIcon = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSep4 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSep5 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuReload = new System.Windows.Forms.ToolStripMenuItem();
      this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
      ((System.ComponentModel.ISupportInitialize)(this.dgvLang)).BeginInit();
      this.ctxLang.SuspendLayout();
      this.SuspendLayout();
      // 
      // dgvLang
      // 
      this.dgvLang.AllowUserToAddRows = false;
      this.dgvLang.AllowUserToDeleteRows = false;
      this.dgvLang.AllowUserToResizeRows = false;
      this.dgvLang.BackgroundColor = System.Drawing.SystemColors.Window;
      this.dgvLang.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvLang.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colId,
            this.colFile});
      this.dgvLang.ContextMenuStrip = this.ctxLang;
      this.dgvLang.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvLang.Location = new System.Drawing.Point(0, 0);
      this.dgvLang.MultiSelect = false;
      this.dgvLang.Name = "dgvLang";
      this.dgvLang.RowHeadersVisible = false;
      this.dgvLang.Size = new System.Drawing.Size(707, 308);
      this.dgvLang.TabIndex = 0;
      this.dgvLang.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLang_CellEndEdit);
      this.dgvLang.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLang_CellMouseDown);
      this.dgvLang.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvLang_CellValidating);
      this.dgvLang.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLang_ColumnHeaderMouseClick);
      this.dgvLang.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLang_ColumnHeaderMouseDoubleClick);
      this.dgvLang.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvLang_EditingControlShowing);
      // 
      // ctxLang
      // 
      this.ctxLang.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSearch,
            this.mnuClearSearch,
            this.mnuNextSearch,
            this.mnuPrevSearch,
            this.mnuSep1,
            this.mnuSort,
            this.mnuSep2,
            this.mnuDefineFilter,
            this.mnuClearFilter,
            this.mnuSep3,
            this.mnuSelectIcon,
            this.mnuSep4,
            this.mnuCopy,
            this.mnuPaste,
            this.mnuSep5,
            this.mnuReload});
      this.ctxLang.Name = "ctxGobal";
      this.ctxLang.Size = new System.Drawing.Size(208, 276);
      this.ctxLang.Opening += new System.ComponentModel.CancelEventHandler(this.ctxLang_Opening);
      // 
      // mnuSearch
      // 
      this.mnuSearch.Image = global::SeldeVia.Properties.Resources.Search16x16;
      this.mnuSearch.Name = "mnuSearch";
      this.mnuSearch.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
      this.mnuSearch.Size = new System.Drawing.Size(207, 22);
      this.mnuSearch.Text = "Search...";
      this.mnuSearch.ToolTipText = "Search for text";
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
      // mnuSep1
      // 
      this.mnuSep1.Name = "mnuSep1";
      this.mnuSep1.Size = new System.Drawing.Size(204, 6);
      // 
      // mnuSort
      // 
      this.mnuSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSortDescending,
            this.mnuSortAscending});
      this.mnuSort.Name = "mnuSort";
      this.mnuSort.Size = new System.Drawing.Size(207, 22);
      this.mnuSort.Text = "Sort";
      this.mnuSort.ToolTipText = "Sort column";
      // 
      // mnuSortDescending
      // 
      this.mnuSortDescending.Name = "mnuSortDescending";
      this.mnuSortDescending.Size = new System.Drawing.Size(136, 22);
      this.mnuSortDescending.Text = "Descending";
      this.mnuSortDescending.ToolTipText = "Sort column in descending order";
      this.mnuSortDescending.Click += new System.EventHandler(this.mnuSortDescending_Click);
      // 
      // mnuSortAscending
      // 
      this.mnuSortAscending.Name = "mnuSortAscending";
      this.mnuSortAscending.Size = new System.Drawing.Size(136, 22);
      this.mnuSortAscending.Text = "Ascending";
      this.mnuSortAscending.ToolTipText = "Sort column in descending order";
      this.mnuSortAscending.Click += new System.EventHandler(this.mnuSortAscending_Click);
      // 
      // mnuSep2
      // 
      this.mnuSep2.Name = "mnuSep2";
      this.mnuSep2.Size = new System.Drawing.Size(204, 6);
      // 
      // mnuDefineFilter
      // 
      this.mnuDefineFilter.Image = global::SeldeVia.Properties.Resources.Filter16x16;
      this.mnuDefineFilter.Name = "mnuDefineFilter";
      this.mnuDefineFilter.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F)));
      this.mnuDefineFilter.Size = new System.Drawing.Size(207, 22);
      this.mnuDefineFilter.Text = "Define Filter...";
      this.mnuDefineFilter.ToolTipText = "Enter a filter wildcard for the column";
      this.mnuDefineFilter.Click += new System.EventHandler(this.mnuDefineFilter_Click);
      // 
      // mnuClearFilter
      // 
      this.mnuClearFilter.Name = "mnuClearFilter";
      this.mnuClearFilter.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Delete)));
      this.mnuClearFilter.Size = new System.Drawing.Size(207, 22);
      this.mnuClearFilter.Text = "Clear Filter";
      this.mnuClearFilter.ToolTipText = "Clear the filter selection of the column";
      this.mnuClearFilter.Click += new System.EventHandler(this.mnuClearFilter_Click);
      // 
      // mnuSep3
      // 
      this.mnuSep3.Name = "mnuSep3";
      this.mnuSep3.Size = new System.Drawing.Size(204, 6);
      // 
      // mnuSelectIcon
      // 
      this.mnuSelectIcon.Name = "mnuSelectIcon";
      this.mnuSelectIcon.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S)));
      this.mnuSelectIcon.Size = new System.Drawing.Size(207, 22);
      this.mnuSelectIcon.Text = "&Select Icons...";
      this.mnuSelectIcon.ToolTipText = "Open char map to select user defined icons";
      this.mnuSelectIcon.Click += new System.EventHandler(this.mnuSelectIcon_Click);
      // 
      // mnuSep4
      // 
      this.mnuSep4.Name = "mnuSep4";
      this.mnuSep4.Size = new System.Drawing.Size(204, 6);
      // 
      // mnuCopy
      // 
      this.mnuCopy.Image = global::SeldeVia.Properties.Resources.Copy16x16;
      this.mnuCopy.Name = "mnuCopy";
      this.mnuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
      this.mnuCopy.Size = new System.Drawing.Size(207, 22);
      this.mnuCopy.Text = "&Copy";
      this.mnuCopy.ToolTipText = "Copy content of current cell into clipboard";
      this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
      // 
      // mnuPaste
      // 
      this.mnuPaste.Image = global::SeldeVia.Properties.Resources.Paste16x16;
      this.mnuPaste.Name = "mnuPaste";
      this.mnuPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
      this.mnuPaste.Size = new System.Drawing.Size(207, 22);
      this.mnuPaste.Text = "Paste";
      this.mnuPaste.ToolTipText = "Paste content from clipboard into current cell";
      this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
      // 
      // mnuSep5
      // 
      this.mnuSep5.Name = "mnuSep5";
      this.mnuSep5.Size = new System.Drawing.Size(204, 6);
      // 
      // mnuReload
      // 
      this.mnuReload.Image = global::SeldeVia.Properties.Resources.Refresh16x16;
      this.mnuReload.Name = "mnuReload";
      this.mnuReload.ShortcutKeys = System.Windows.Forms.Keys.F5;
      this.mnuReload.Size = new System.Drawing.Size(207, 22);
      this.mnuReload.Text = "&Reload";
      this.mnuReload.ToolTipText = "Reload file content ";
      this.mnuReload.Click += new System.EventHandler(this.mnuReload_Click);
      // 
      // colId
      // 
      this.colId.HeaderText = "Identifier";
      this.colId.Name = "colId";
      this.colId.ReadOnly = true;
      this.colId.Width = 80;
      // 
      // colFile
      // 
      this.colFile.HeaderText = "File";
      this.colFile.Name = "colFile";
      this.colFile.ReadOnly = true;
      // 
      // HMILanguageControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.dgvLang);
      this.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "HMILanguageControl";
      this.Size = new System.Drawing.Size(707, 308);
      this.Load += new System.EventHandler(this.HMILanguageControl_Load);
      ((System.ComponentModel.ISupportInitialize)(this.dgvLang)).EndInit();
      this.ctxLang.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.DataGridView dgvLang;
    private System.Windows.Forms.ContextMenuStrip ctxLang;
    private System.Windows.Forms.ToolStripMenuItem mnuSort;
    private System.Windows.Forms.ToolStripMenuItem mnuSortDescending;
    private System.Windows.Forms.ToolStripMenuItem mnuSortAscending;
    private System.Windows.Forms.ToolStripSeparator mnuSep2;
    private System.Windows.Forms.ToolStripMenuItem mnuDefineFilter;
    private System.Windows.Forms.ToolStripMenuItem mnuClearFilter;
    private System.Windows.Forms.ToolStripSeparator mnuSep3;
    private System.Windows.Forms.ToolStripMenuItem mnuCopy;
    private System.Windows.Forms.ToolStripSeparator mnuSep4;
    private System.Windows.Forms.ToolStripMenuItem mnuReload;
    private System.Windows.Forms.ToolStripMenuItem mnuSearch;
    private System.Windows.Forms.ToolStripMenuItem mnuClearSearch;
    private System.Windows.Forms.ToolStripMenuItem mnuNextSearch;
    private System.Windows.Forms.ToolStripMenuItem mnuPrevSearch;
    private System.Windows.Forms.ToolStripSeparator mnuSep1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colId;
    private System.Windows.Forms.DataGridViewTextBoxColumn colFile;
    private System.Windows.Forms.ToolStripMenuItem mnuPaste;
    private System.Windows.Forms.ToolStripMenuItem mnuSelectIcon;
    private System.Windows.Forms.ToolStripSeparator mnuSep5;
  }
}
