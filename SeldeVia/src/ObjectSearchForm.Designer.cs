using System.ComponentModel;
using System.Windows.Forms;

namespace SeldeVia {
  partial class ObjectSearchForm {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.tbPattern = new System.Windows.Forms.TextBox();
      this.btnExit = new System.Windows.Forms.Button();
      this.btnSearch = new System.Windows.Forms.Button();
      this.tableSearch = new System.Windows.Forms.TableLayoutPanel();
      this.chkWrap = new System.Windows.Forms.CheckBox();
      this.chkMembers = new System.Windows.Forms.CheckBox();
      this.chkSelected = new System.Windows.Forms.CheckBox();
      this.lblStatus = new System.Windows.Forms.Label();
      this.tableSearch.SuspendLayout();
      this.SuspendLayout();
      // 
      // tbPattern
      // 
      this.tbPattern.AllowDrop = true;
      this.tableSearch.SetColumnSpan(this.tbPattern, 2);
      this.tbPattern.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbPattern.Location = new System.Drawing.Point(5, 5);
      this.tbPattern.Margin = new System.Windows.Forms.Padding(5);
      this.tbPattern.Name = "tbPattern";
      this.tbPattern.Size = new System.Drawing.Size(197, 20);
      this.tbPattern.TabIndex = 2;
      // 
      // btnExit
      // 
      this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnExit.Location = new System.Drawing.Point(127, 79);
      this.btnExit.Margin = new System.Windows.Forms.Padding(5, 5, 5, 10);
      this.btnExit.Name = "btnExit";
      this.btnExit.Size = new System.Drawing.Size(75, 23);
      this.btnExit.TabIndex = 8;
      this.btnExit.Text = "&Exit";
      this.btnExit.UseVisualStyleBackColor = true;
      this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
      // 
      // btnSearch
      // 
      this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnSearch.Location = new System.Drawing.Point(5, 79);
      this.btnSearch.Margin = new System.Windows.Forms.Padding(5, 5, 5, 10);
      this.btnSearch.Name = "btnSearch";
      this.btnSearch.Size = new System.Drawing.Size(75, 23);
      this.btnSearch.TabIndex = 7;
      this.btnSearch.Text = "&Search";
      this.btnSearch.UseVisualStyleBackColor = true;
      this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
      // 
      // tableSearch
      // 
      this.tableSearch.BackColor = System.Drawing.Color.Transparent;
      this.tableSearch.ColumnCount = 2;
      this.tableSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableSearch.Controls.Add(this.chkWrap, 0, 1);
      this.tableSearch.Controls.Add(this.tbPattern, 0, 0);
      this.tableSearch.Controls.Add(this.chkMembers, 0, 2);
      this.tableSearch.Controls.Add(this.chkSelected, 0, 3);
      this.tableSearch.Controls.Add(this.btnSearch, 0, 5);
      this.tableSearch.Controls.Add(this.btnExit, 1, 5);
      this.tableSearch.Controls.Add(this.lblStatus, 0, 4);
      this.tableSearch.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableSearch.Location = new System.Drawing.Point(0, 0);
      this.tableSearch.Name = "tableSearch";
      this.tableSearch.RowCount = 6;
      this.tableSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableSearch.Size = new System.Drawing.Size(207, 158);
      this.tableSearch.TabIndex = 9;
      // 
      // chkWrap
      // 
      this.chkWrap.AutoSize = true;
      this.tableSearch.SetColumnSpan(this.chkWrap, 2);
      this.chkWrap.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkWrap.Location = new System.Drawing.Point(3, 33);
      this.chkWrap.Name = "chkWrap";
      this.chkWrap.Padding = new System.Windows.Forms.Padding(10, 0, 5, 0);
      this.chkWrap.Size = new System.Drawing.Size(201, 17);
      this.chkWrap.TabIndex = 14;
      this.chkWrap.Text = "Wraparound Search";
      this.chkWrap.UseVisualStyleBackColor = true;
      // 
      // chkMembers
      // 
      this.chkMembers.AutoSize = true;
      this.tableSearch.SetColumnSpan(this.chkMembers, 2);
      this.chkMembers.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkMembers.Name = "chkMembers";
      this.chkMembers.Padding = new System.Windows.Forms.Padding(10, 0, 5, 0);
      this.chkMembers.TabIndex = 15;
      this.chkMembers.Text = "Search Member Names";
      this.chkMembers.UseVisualStyleBackColor = true;
      // 
      // chkSelected
      // 
      this.chkSelected.AutoSize = true;
      this.tableSearch.SetColumnSpan(this.chkSelected, 2);
      this.chkSelected.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkSelected.Name = "chkSelected";
      this.chkSelected.Padding = new System.Windows.Forms.Padding(10, 0, 5, 0);
      this.chkSelected.TabIndex = 16;
      this.chkSelected.Text = "Below Selected Object";
      this.chkSelected.UseVisualStyleBackColor = true;
      // 
      // lblStatus
      // 
      this.lblStatus.AutoSize = true;
      this.tableSearch.SetColumnSpan(this.lblStatus, 2);
      this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblStatus.Location = new System.Drawing.Point(3, 53);
      this.lblStatus.Name = "lblStatus";
      this.lblStatus.Padding = new System.Windows.Forms.Padding(3);
      this.lblStatus.Size = new System.Drawing.Size(49, 19);
      this.lblStatus.TabIndex = 9;
      this.lblStatus.Text = "Status";
      // 
      // ObjectSearchForm
      // 
      this.AcceptButton = this.btnSearch;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnExit;
      this.ClientSize = new System.Drawing.Size(207, 158);
      this.ControlBox = false;
      this.Controls.Add(this.tableSearch);
      this.Name = "ObjectSearchForm";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Search Object";
      this.Activated += new System.EventHandler(this.ObjectSearchForm_Activated);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ObjectSearchForm_FormClosing);
      this.Load += new System.EventHandler(this.ObjectSearchForm_Load);
      this.tableSearch.ResumeLayout(false);
      this.tableSearch.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private TextBox tbPattern;
    private Button btnExit;
    private Button btnSearch;
    private TableLayoutPanel tableSearch;
    private Label lblStatus;
    private CheckBox chkWrap;
    private CheckBox chkMembers;
    private CheckBox chkSelected;
  }
}
