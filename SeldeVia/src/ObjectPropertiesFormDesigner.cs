/*
 * Builds the controls of the member properties dialog: read-only text boxes, each paired with a
 * label, sit in a two-column table of nine rows. The Value Detail group box spans both columns in
 * the one row set to stretch, and the OK button sits in the last row. The title "Properties of
 * {0}" is a format string that the load handler fills with the member name. That handler writes
 * into these boxes, so this method must run first, as the constructor does.
 */
namespace SeldeVia
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal partial class ObjectPropertiesForm
    {
        /// <summary>
        /// The designer's components.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The table layout for the properties.
        /// </summary>
        private TableLayoutPanel tableProp = null;

        /// <summary>
        /// The label for the member ID.
        /// </summary>
        private Label lblMemId = null;

        /// <summary>
        /// The label for the member type.
        /// </summary>
        private Label lblType = null;

        /// <summary>
        /// The label for the dimension.
        /// </summary>
        private Label lblDim = null;

        /// <summary>
        /// The label for the high limit.
        /// </summary>
        private Label lblHigh = null;

        /// <summary>
        /// The label for the low limit.
        /// </summary>
        private Label lblLow = null;

        /// <summary>
        /// The label for the value.
        /// </summary>
        private Label lblValue = null;

        /// <summary>
        /// The text box for the member ID.
        /// </summary>
        private TextBox tbMemId = null;

        /// <summary>
        /// The text box for the type.
        /// </summary>
        private TextBox tbType = null;

        /// <summary>
        /// The text box for the dimension.
        /// </summary>
        private TextBox tbDim = null;

        /// <summary>
        /// The text box for the high limit.
        /// </summary>
        private TextBox tbHigh = null;

        /// <summary>
        /// The text box for the Low limit.
        /// </summary>
        private TextBox tbLow = null;

        /// <summary>
        /// The text box for the value.
        /// </summary>
        private TextBox tbValue = null;

        /// <summary>
        /// The group box for the value getails.
        /// </summary>
        private GroupBox gbValue = null;

        /// <summary>
        /// The text box for the value details.
        /// </summary>
        private TextBox tbValueText = null;

        /// <summary>
        /// The OK button.
        /// </summary>
        private Button btnOK = null;

        /// <summary>
        /// Label for the COV type, placed in row 2 between the type row and the dimension row.
        /// </summary>
        private Label lblCovType;

        /// <summary>
        /// Read-only box for the COV type. The load handler fills it by indexing the list
        /// "Value,Force,No,Value2" with the member's CovType, so CovType 1 shows "Force".
        /// </summary>
        private TextBox tbCovType;

        /// <summary>
        /// Creates and lays out the controls of the form.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ObjectPropertiesForm));
            this.tableProp = new TableLayoutPanel();
            this.lblMemId = new Label();
            this.lblType = new Label();
            this.lblDim = new Label();
            this.lblHigh = new Label();
            this.lblLow = new Label();
            this.lblValue = new Label();
            this.tbMemId = new TextBox();
            this.tbType = new TextBox();
            this.tbDim = new TextBox();
            this.tbHigh = new TextBox();
            this.tbLow = new TextBox();
            this.tbValue = new TextBox();
            this.gbValue = new GroupBox();
            this.tbValueText = new TextBox();
            this.btnOK = new Button();
            this.lblCovType = new Label();
            this.tbCovType = new TextBox();
            this.tableProp.SuspendLayout();
            this.gbValue.SuspendLayout();
            this.SuspendLayout();

            // tableProp
            this.tableProp.BackColor = Color.Transparent;
            this.tableProp.ColumnCount = 2;
            this.tableProp.ColumnStyles.Add(new ColumnStyle());
            this.tableProp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableProp.Controls.Add(this.lblMemId, 0, 0);
            this.tableProp.Controls.Add(this.lblType, 0, 1);
            this.tableProp.Controls.Add(this.lblDim, 0, 3);
            this.tableProp.Controls.Add(this.lblHigh, 0, 4);
            this.tableProp.Controls.Add(this.lblLow, 0, 5);
            this.tableProp.Controls.Add(this.lblValue, 0, 6);
            this.tableProp.Controls.Add(this.tbMemId, 1, 0);
            this.tableProp.Controls.Add(this.tbType, 1, 1);
            this.tableProp.Controls.Add(this.tbDim, 1, 3);
            this.tableProp.Controls.Add(this.tbHigh, 1, 4);
            this.tableProp.Controls.Add(this.tbLow, 1, 5);
            this.tableProp.Controls.Add(this.tbValue, 1, 6);
            this.tableProp.Controls.Add(this.gbValue, 0, 7);
            this.tableProp.Controls.Add(this.btnOK, 1, 8);
            this.tableProp.Controls.Add(this.lblCovType, 0, 2);
            this.tableProp.Controls.Add(this.tbCovType, 1, 2);
            this.tableProp.Dock = DockStyle.Fill;
            this.tableProp.Location = new Point(0, 0);
            this.tableProp.Name = "tableProp";
            this.tableProp.Padding = new Padding(5);
            this.tableProp.RowCount = 9;
            this.tableProp.RowStyles.Add(new RowStyle());
            this.tableProp.RowStyles.Add(new RowStyle());
            this.tableProp.RowStyles.Add(new RowStyle());
            this.tableProp.RowStyles.Add(new RowStyle());
            this.tableProp.RowStyles.Add(new RowStyle());
            this.tableProp.RowStyles.Add(new RowStyle());
            this.tableProp.RowStyles.Add(new RowStyle());
            this.tableProp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableProp.RowStyles.Add(new RowStyle());
            this.tableProp.Size = new Size(195, 314);
            this.tableProp.TabIndex = 0;

            // lblMemId
            this.lblMemId.AutoSize = true;
            this.lblMemId.Dock = DockStyle.Fill;
            this.lblMemId.Location = new Point(8, 5);
            this.lblMemId.Name = "lblMemId";
            this.lblMemId.Padding = new Padding(5);
            this.lblMemId.Size = new Size(72, 23);
            this.lblMemId.TabIndex = 0;
            this.lblMemId.Text = "Member ID:";
            this.lblMemId.TextAlign = ContentAlignment.MiddleLeft;

            // lblType
            this.lblType.AutoSize = true;
            this.lblType.Dock = DockStyle.Fill;
            this.lblType.Location = new Point(8, 28);
            this.lblType.Name = "lblType";
            this.lblType.Padding = new Padding(5);
            this.lblType.Size = new Size(72, 23);
            this.lblType.TabIndex = 2;
            this.lblType.Text = "Type:";
            this.lblType.TextAlign = ContentAlignment.MiddleLeft;

            // lblDim
            this.lblDim.AutoSize = true;
            this.lblDim.Dock = DockStyle.Fill;
            this.lblDim.Location = new Point(8, 74);
            this.lblDim.Name = "lblDim";
            this.lblDim.Padding = new Padding(5);
            this.lblDim.Size = new Size(72, 23);
            this.lblDim.TabIndex = 6;
            this.lblDim.Text = "Dimension";
            this.lblDim.TextAlign = ContentAlignment.MiddleLeft;

            // lblHigh
            this.lblHigh.AutoSize = true;
            this.lblHigh.Dock = DockStyle.Fill;
            this.lblHigh.Location = new Point(8, 97);
            this.lblHigh.Name = "lblHigh";
            this.lblHigh.Padding = new Padding(5);
            this.lblHigh.Size = new Size(72, 23);
            this.lblHigh.TabIndex = 8;
            this.lblHigh.Text = "High limit:";
            this.lblHigh.TextAlign = ContentAlignment.MiddleLeft;

            // lblLow
            this.lblLow.AutoSize = true;
            this.lblLow.Dock = DockStyle.Fill;
            this.lblLow.Location = new Point(8, 120);
            this.lblLow.Name = "lblLow";
            this.lblLow.Padding = new Padding(5);
            this.lblLow.Size = new Size(72, 23);
            this.lblLow.TabIndex = 10;
            this.lblLow.Text = "Low limit:";
            this.lblLow.TextAlign = ContentAlignment.MiddleLeft;

            // lblValue
            this.lblValue.AutoSize = true;
            this.lblValue.Dock = DockStyle.Fill;
            this.lblValue.Location = new Point(8, 143);
            this.lblValue.Name = "lblValue";
            this.lblValue.Padding = new Padding(5);
            this.lblValue.Size = new Size(72, 23);
            this.lblValue.TabIndex = 12;
            this.lblValue.Text = "Value:";
            this.lblValue.TextAlign = ContentAlignment.MiddleLeft;

            // tbMemId
            this.tbMemId.BorderStyle = BorderStyle.None;
            this.tbMemId.Dock = DockStyle.Fill;
            this.tbMemId.Location = new Point(88, 10);
            this.tbMemId.Margin = new Padding(5);
            this.tbMemId.Name = "tbMemId";
            this.tbMemId.ReadOnly = true;
            this.tbMemId.Size = new Size(97, 13);
            this.tbMemId.TabIndex = 1;

            // tbType
            this.tbType.BorderStyle = BorderStyle.None;
            this.tbType.Dock = DockStyle.Fill;
            this.tbType.Location = new Point(88, 33);
            this.tbType.Margin = new Padding(5);
            this.tbType.Name = "tbType";
            this.tbType.ReadOnly = true;
            this.tbType.Size = new Size(97, 13);
            this.tbType.TabIndex = 3;

            // tbDim
            this.tbDim.BorderStyle = BorderStyle.None;
            this.tbDim.Dock = DockStyle.Fill;
            this.tbDim.Location = new Point(88, 79);
            this.tbDim.Margin = new Padding(5);
            this.tbDim.Name = "tbDim";
            this.tbDim.ReadOnly = true;
            this.tbDim.Size = new Size(97, 13);
            this.tbDim.TabIndex = 7;

            // tbHigh
            this.tbHigh.BorderStyle = BorderStyle.None;
            this.tbHigh.Dock = DockStyle.Fill;
            this.tbHigh.Location = new Point(88, 102);
            this.tbHigh.Margin = new Padding(5);
            this.tbHigh.Name = "tbHigh";
            this.tbHigh.ReadOnly = true;
            this.tbHigh.Size = new Size(97, 13);
            this.tbHigh.TabIndex = 9;

            // tbLow
            this.tbLow.BorderStyle = BorderStyle.None;
            this.tbLow.Dock = DockStyle.Fill;
            this.tbLow.Location = new Point(88, 125);
            this.tbLow.Margin = new Padding(5);
            this.tbLow.Name = "tbLow";
            this.tbLow.ReadOnly = true;
            this.tbLow.Size = new Size(97, 13);
            this.tbLow.TabIndex = 11;

            // tbValue
            this.tbValue.BorderStyle = BorderStyle.None;
            this.tbValue.Dock = DockStyle.Fill;
            this.tbValue.Location = new Point(88, 148);
            this.tbValue.Margin = new Padding(5);
            this.tbValue.Name = "tbValue";
            this.tbValue.ReadOnly = true;
            this.tbValue.Size = new Size(97, 13);
            this.tbValue.TabIndex = 13;

            // gbValue
            this.tableProp.SetColumnSpan(this.gbValue, 2);
            this.gbValue.Controls.Add(this.tbValueText);
            this.gbValue.Dock = DockStyle.Fill;
            this.gbValue.Location = new Point(8, 169);
            this.gbValue.Name = "gbValue";
            this.gbValue.Padding = new Padding(5);
            this.gbValue.Size = new Size(179, 108);
            this.gbValue.TabIndex = 14;
            this.gbValue.TabStop = false;
            this.gbValue.Text = "Value Detail";

            // tbValueText
            this.tbValueText.BorderStyle = BorderStyle.None;
            this.tbValueText.Dock = DockStyle.Fill;
            this.tbValueText.Location = new Point(5, 18);
            this.tbValueText.Multiline = true;
            this.tbValueText.Name = "tbValueText";
            this.tbValueText.ReadOnly = true;
            this.tbValueText.ScrollBars = ScrollBars.Vertical;
            this.tbValueText.Size = new Size(169, 85);
            this.tbValueText.TabIndex = 0;

            // btnOK
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(86, 283);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;

            // lblCovType
            this.lblCovType.AutoSize = true;
            this.lblCovType.Dock = DockStyle.Fill;
            this.lblCovType.Location = new Point(8, 51);
            this.lblCovType.Name = "lblCovType";
            this.lblCovType.Padding = new Padding(5);
            this.lblCovType.Size = new Size(72, 23);
            this.lblCovType.TabIndex = 4;
            this.lblCovType.Text = "COV Type:";
            this.lblCovType.TextAlign = ContentAlignment.MiddleLeft;

            // tbCovType
            this.tbCovType.BorderStyle = BorderStyle.None;
            this.tbCovType.Dock = DockStyle.Fill;
            this.tbCovType.Location = new Point(88, 56);
            this.tbCovType.Margin = new Padding(5);
            this.tbCovType.Name = "tbCovType";
            this.tbCovType.ReadOnly = true;
            this.tbCovType.Size = new Size(97, 13);
            this.tbCovType.TabIndex = 5;

            // ObjectPropertiesForm
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(195, 314);
            this.ControlBox = false;
            this.Controls.Add(this.tableProp);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "ObjectPropertiesForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Properties of {0}";
            this.Load += new System.EventHandler(this.ObjectPropertiesDialog_Load);
            this.tableProp.ResumeLayout(false);
            this.tableProp.PerformLayout();
            this.gbValue.ResumeLayout(false);
            this.gbValue.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
