namespace SeldeVia
{
    partial class ChangeBacNetDateForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ComboBox cbDOW;
        private System.Windows.Forms.Label lblDOW;
        private System.Windows.Forms.Label lblDay;
        private System.Windows.Forms.Label lblMon;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.ComboBox cbDay;
        private System.Windows.Forms.ComboBox cbMon;
        private System.Windows.Forms.ComboBox cbYear;
        private System.Windows.Forms.TableLayoutPanel tableItem;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeBacNetDateForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblName = new System.Windows.Forms.Label();
            this.cbDOW = new System.Windows.Forms.ComboBox();
            this.lblDOW = new System.Windows.Forms.Label();
            this.lblDay = new System.Windows.Forms.Label();
            this.lblMon = new System.Windows.Forms.Label();
            this.lblYear = new System.Windows.Forms.Label();
            this.cbDay = new System.Windows.Forms.ComboBox();
            this.cbMon = new System.Windows.Forms.ComboBox();
            this.cbYear = new System.Windows.Forms.ComboBox();
            this.tableItem = new System.Windows.Forms.TableLayoutPanel();
            this.tableItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(314, 64);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(314, 31);
            this.btnOK.Margin = new System.Windows.Forms.Padding(5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.tableItem.SetColumnSpan(this.lblName, 5);
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(6, 3);
            this.lblName.Name = "lblName";
            this.lblName.Padding = new System.Windows.Forms.Padding(5);
            this.lblName.Size = new System.Drawing.Size(385, 23);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "This is a data point name";
            // 
            // cbDOW
            // 
            this.cbDOW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbDOW.DropDownHeight = 200;
            this.cbDOW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDOW.FormattingEnabled = true;
            this.cbDOW.IntegralHeight = false;
            this.cbDOW.Location = new System.Drawing.Point(6, 62);
            this.cbDOW.Name = "cbDOW";
            this.cbDOW.Size = new System.Drawing.Size(85, 21);
            this.cbDOW.TabIndex = 5;
            // 
            // lblDOW
            // 
            this.lblDOW.AutoSize = true;
            this.lblDOW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDOW.Location = new System.Drawing.Point(6, 26);
            this.lblDOW.Name = "lblDOW";
            this.lblDOW.Padding = new System.Windows.Forms.Padding(3);
            this.lblDOW.Size = new System.Drawing.Size(85, 33);
            this.lblDOW.TabIndex = 1;
            this.lblDOW.Text = "DayOfWeek";
            this.lblDOW.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblDay
            // 
            this.lblDay.AutoSize = true;
            this.lblDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDay.Location = new System.Drawing.Point(97, 26);
            this.lblDay.Name = "lblDay";
            this.lblDay.Padding = new System.Windows.Forms.Padding(3);
            this.lblDay.Size = new System.Drawing.Size(50, 33);
            this.lblDay.TabIndex = 2;
            this.lblDay.Text = "Day";
            this.lblDay.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblMon
            // 
            this.lblMon.AutoSize = true;
            this.lblMon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMon.Location = new System.Drawing.Point(153, 26);
            this.lblMon.Name = "lblMon";
            this.lblMon.Padding = new System.Windows.Forms.Padding(3);
            this.lblMon.Size = new System.Drawing.Size(80, 33);
            this.lblMon.TabIndex = 3;
            this.lblMon.Text = "Month";
            this.lblMon.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblYear
            // 
            this.lblYear.AutoSize = true;
            this.lblYear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblYear.Location = new System.Drawing.Point(239, 26);
            this.lblYear.Name = "lblYear";
            this.lblYear.Padding = new System.Windows.Forms.Padding(3);
            this.lblYear.Size = new System.Drawing.Size(67, 33);
            this.lblYear.TabIndex = 4;
            this.lblYear.Text = "Year";
            this.lblYear.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // cbDay
            // 
            this.cbDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDay.FormattingEnabled = true;
            this.cbDay.Location = new System.Drawing.Point(97, 62);
            this.cbDay.MaxDropDownItems = 35;
            this.cbDay.Name = "cbDay";
            this.cbDay.Size = new System.Drawing.Size(50, 21);
            this.cbDay.TabIndex = 6;
            // 
            // cbMon
            // 
            this.cbMon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbMon.DropDownHeight = 200;
            this.cbMon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMon.FormattingEnabled = true;
            this.cbMon.IntegralHeight = false;
            this.cbMon.Location = new System.Drawing.Point(153, 62);
            this.cbMon.Name = "cbMon";
            this.cbMon.Size = new System.Drawing.Size(80, 21);
            this.cbMon.TabIndex = 7;
            // 
            // cbYear
            // 
            this.cbYear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYear.FormattingEnabled = true;
            this.cbYear.Location = new System.Drawing.Point(239, 62);
            this.cbYear.MaxDropDownItems = 10;
            this.cbYear.Name = "cbYear";
            this.cbYear.Size = new System.Drawing.Size(67, 21);
            this.cbYear.TabIndex = 8;
            // 
            // tableItem
            // 
            this.tableItem.BackColor = System.Drawing.Color.Transparent;
            this.tableItem.ColumnCount = 5;
            this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableItem.Controls.Add(this.lblName, 0, 0);
            this.tableItem.Controls.Add(this.btnCancel, 4, 2);
            this.tableItem.Controls.Add(this.cbYear, 3, 2);
            this.tableItem.Controls.Add(this.lblDOW, 0, 1);
            this.tableItem.Controls.Add(this.cbMon, 2, 2);
            this.tableItem.Controls.Add(this.lblDay, 1, 1);
            this.tableItem.Controls.Add(this.cbDay, 1, 2);
            this.tableItem.Controls.Add(this.lblMon, 2, 1);
            this.tableItem.Controls.Add(this.cbDOW, 0, 2);
            this.tableItem.Controls.Add(this.lblYear, 3, 1);
            this.tableItem.Controls.Add(this.btnOK, 4, 1);
            this.tableItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableItem.Location = new System.Drawing.Point(0, 0);
            this.tableItem.Name = "tableItem";
            this.tableItem.Padding = new System.Windows.Forms.Padding(3);
            this.tableItem.RowCount = 3;
            this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableItem.Size = new System.Drawing.Size(392, 103);
            this.tableItem.TabIndex = 11;
            // 
            // ChangeBacNetDateForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(392, 103);
            this.ControlBox = false;
            this.Controls.Add(this.tableItem);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ChangeBacNetDateForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change BACnet Date Item";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChangeBACnetDateForm_FormClosing);
            this.Load += new System.EventHandler(this.ChangeBACnetDateForm_Load);
            this.tableItem.ResumeLayout(false);
            this.tableItem.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
