namespace SeldeVia
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The designer partial class of the <see cref="ObjectFilterForm"/>.
    /// </summary>
    public partial class ObjectFilterForm
    {
        /// <summary>
        /// The designer's components.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The table layout for the search filter.
        /// </summary>
        private TableLayoutPanel tableSearch = null;

        /// <summary>
        /// The cancel button.
        /// </summary>
        private Button btnCancel = null;

        /// <summary>
        /// The OK button.
        /// </summary>
        private Button btnOK = null;

        /// <summary>
        /// The search pattern.
        /// </summary>
        private TextBox tbPattern = null;

        /// <summary>
        /// Creates and lays out the controls of the form.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ObjectFilterForm));
            this.tableSearch = new TableLayoutPanel();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.tbPattern = new TextBox();
            this.tableSearch.SuspendLayout();
            this.SuspendLayout();

            // tableSearch
            this.tableSearch.BackColor = Color.Transparent;
            this.tableSearch.ColumnCount = 2;
            this.tableSearch.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableSearch.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableSearch.Controls.Add(this.btnCancel, 1, 4);
            this.tableSearch.Controls.Add(this.btnOK, 0, 4);
            this.tableSearch.Controls.Add(this.tbPattern, 0, 0);
            this.tableSearch.Dock = DockStyle.Fill;
            this.tableSearch.Location = new Point(0, 0);
            this.tableSearch.Margin = new Padding(5, 5, 5, 10);
            this.tableSearch.Name = "tableSearch";
            this.tableSearch.RowCount = 5;
            this.tableSearch.RowStyles.Add(new RowStyle());
            this.tableSearch.RowStyles.Add(new RowStyle());
            this.tableSearch.RowStyles.Add(new RowStyle());
            this.tableSearch.RowStyles.Add(new RowStyle());
            this.tableSearch.RowStyles.Add(new RowStyle());
            this.tableSearch.Size = new Size(207, 68);
            this.tableSearch.TabIndex = 9;

            // btnCancel
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(127, 35);
            this.btnCancel.Margin = new Padding(5, 5, 5, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;

            // btnOK
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(5, 35);
            this.btnOK.Margin = new Padding(5, 5, 5, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;

            // tbPattern
            this.tbPattern.AllowDrop = true;
            this.tbPattern.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tableSearch.SetColumnSpan(this.tbPattern, 2);
            this.tbPattern.Location = new Point(5, 5);
            this.tbPattern.Margin = new Padding(5);
            this.tbPattern.Name = "tbPattern";
            this.tbPattern.Size = new Size(197, 20);
            this.tbPattern.TabIndex = 1;

            // ObjectFilterForm
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(207, 68);
            this.ControlBox = false;
            this.Controls.Add(this.tableSearch);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "ObjectFilterForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Filter Object Tree";
            this.Load += new System.EventHandler(this.ObjectFilterForm_Load);
            this.tableSearch.ResumeLayout(false);
            this.tableSearch.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
