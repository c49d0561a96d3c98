using System.ComponentModel;
using System.Windows.Forms;

namespace SeldeVia {
  partial class MemberSearchForm {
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MemberSearchForm));
      this.tbPattern = new System.Windows.Forms.TextBox();
      this.btnExit = new System.Windows.Forms.Button();
      this.btnSearch = new System.Windows.Forms.Button();
      this.tableSearch = new System.Windows.Forms.TableLayoutPanel();
      this.chkWrap = new System.Windows.Forms.CheckBox();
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
      this.tableSearch.Controls.Add(this.btnSearch, 0, 3);
      this.tableSearch.Controls.Add(this.btnExit, 1, 3);
      this.tableSearch.Controls.Add(this.lblStatus, 0, 2);
      this.tableSearch.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableSearch.Location = new System.Drawing.Point(0, 0);
      this.tableSearch.Name = "tableSearch";
      this.tableSearch.RowCount = 4;
      this.tableSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableSearch.Size = new System.Drawing.Size(207, 112);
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
      // MemberSearchForm
      // 
      this.AcceptButton = this.btnSearch;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnExit;
      this.ClientSize = new System.Drawing.Size(207, 112);
      this.ControlBox = false;
      this.Controls.Add(this.tableSearch);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "MemberSearchForm";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Search Member";
      this.Activated += new System.EventHandler(this.MemberSearchForm_Activated);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MemberSearchForm_FormClosing);
      this.Load += new System.EventHandler(this.MemberSearchForm_Load);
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
  }
}
