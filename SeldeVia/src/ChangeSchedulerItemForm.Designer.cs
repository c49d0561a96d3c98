namespace SeldeVia
{
	internal sealed partial class ChangeSchedulerItemForm
	{
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeSchedulerItemForm));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.dtStart = new System.Windows.Forms.DateTimePicker();
			this.dtEnd = new System.Windows.Forms.DateTimePicker();
			this.lblValue = new System.Windows.Forms.Label();
			this.lblDim = new System.Windows.Forms.Label();
			this.cbValue = new System.Windows.Forms.ComboBox();
			this.tbValue = new System.Windows.Forms.TextBox();
			this.gbStart = new System.Windows.Forms.GroupBox();
			this.cbWeekDayStart = new System.Windows.Forms.ComboBox();
			this.gbEnd = new System.Windows.Forms.GroupBox();
			this.chkEnd = new System.Windows.Forms.CheckBox();
			this.cbWeekDayEnd = new System.Windows.Forms.ComboBox();
			this.gbStart.SuspendLayout();
			this.gbEnd.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(42, 130);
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
			this.btnCancel.Location = new System.Drawing.Point(122, 130);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// dtStart
			// 
			this.dtStart.CustomFormat = "HH:mm";
			this.dtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtStart.Location = new System.Drawing.Point(5, 65);
			this.dtStart.MaxDate = new System.DateTime(2154, 12, 31, 0, 0, 0, 0);
			this.dtStart.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtStart.Name = "dtStart";
			this.dtStart.ShowUpDown = true;
			this.dtStart.Size = new System.Drawing.Size(60, 20);
			this.dtStart.TabIndex = 1;
			// 
			// dtEnd
			// 
			this.dtEnd.CustomFormat = "HH:mm";
			this.dtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtEnd.Location = new System.Drawing.Point(7, 65);
			this.dtEnd.MaxDate = new System.DateTime(2154, 12, 31, 0, 0, 0, 0);
			this.dtEnd.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtEnd.Name = "dtEnd";
			this.dtEnd.ShowUpDown = true;
			this.dtEnd.Size = new System.Drawing.Size(60, 20);
			this.dtEnd.TabIndex = 2;
			// 
			// lblValue
			// 
			this.lblValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblValue.AutoSize = true;
			this.lblValue.Location = new System.Drawing.Point(3, 107);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(37, 13);
			this.lblValue.TabIndex = 2;
			this.lblValue.Text = "Value:";
			// 
			// lblDim
			// 
			this.lblDim.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblDim.AutoSize = true;
			this.lblDim.Location = new System.Drawing.Point(218, 106);
			this.lblDim.Name = "lblDim";
			this.lblDim.Size = new System.Drawing.Size(23, 13);
			this.lblDim.TabIndex = 4;
			this.lblDim.Text = "dim";
			// 
			// cbValue
			// 
			this.cbValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cbValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbValue.FormattingEnabled = true;
			this.cbValue.Location = new System.Drawing.Point(40, 102);
			this.cbValue.Name = "cbValue";
			this.cbValue.Size = new System.Drawing.Size(202, 21);
			this.cbValue.TabIndex = 3;
			this.cbValue.SelectedIndexChanged += new System.EventHandler(this.cbValue_SelectedIndexChanged);
			// 
			// tbValue
			// 
			this.tbValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tbValue.Location = new System.Drawing.Point(40, 104);
			this.tbValue.Name = "tbValue";
			this.tbValue.Size = new System.Drawing.Size(172, 20);
			this.tbValue.TabIndex = 8;
			// 
			// gbStart
			// 
			this.gbStart.Controls.Add(this.cbWeekDayStart);
			this.gbStart.Controls.Add(this.dtStart);
			this.gbStart.Location = new System.Drawing.Point(5, 5);
			this.gbStart.Name = "gbStart";
			this.gbStart.Size = new System.Drawing.Size(115, 91);
			this.gbStart.TabIndex = 0;
			this.gbStart.TabStop = false;
			this.gbStart.Text = "Start";
			// 
			// cbWeekDayStart
			// 
			this.cbWeekDayStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbWeekDayStart.FormattingEnabled = true;
			this.cbWeekDayStart.Location = new System.Drawing.Point(5, 20);
			this.cbWeekDayStart.Name = "cbWeekDayStart";
			this.cbWeekDayStart.Size = new System.Drawing.Size(105, 21);
			this.cbWeekDayStart.TabIndex = 0;
			// 
			// gbEnd
			// 
			this.gbEnd.Controls.Add(this.chkEnd);
			this.gbEnd.Controls.Add(this.cbWeekDayEnd);
			this.gbEnd.Controls.Add(this.dtEnd);
			this.gbEnd.Location = new System.Drawing.Point(126, 5);
			this.gbEnd.Name = "gbEnd";
			this.gbEnd.Size = new System.Drawing.Size(115, 91);
			this.gbEnd.TabIndex = 1;
			this.gbEnd.TabStop = false;
			this.gbEnd.Text = "End";
			// 
			// chkEnd
			// 
			this.chkEnd.AutoSize = true;
			this.chkEnd.Location = new System.Drawing.Point(7, 45);
			this.chkEnd.Name = "chkEnd";
			this.chkEnd.Size = new System.Drawing.Size(81, 17);
			this.chkEnd.TabIndex = 1;
			this.chkEnd.Text = "End Of Day";
			this.chkEnd.UseVisualStyleBackColor = true;
			this.chkEnd.CheckedChanged += new System.EventHandler(this.chkEnd_CheckedChanged);
			// 
			// cbWeekDayEnd
			// 
			this.cbWeekDayEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbWeekDayEnd.FormattingEnabled = true;
			this.cbWeekDayEnd.Location = new System.Drawing.Point(5, 20);
			this.cbWeekDayEnd.Name = "cbWeekDayEnd";
			this.cbWeekDayEnd.Size = new System.Drawing.Size(105, 21);
			this.cbWeekDayEnd.TabIndex = 0;
			// 
			// ChangeSchedulerItemForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(244, 155);
			this.ControlBox = false;
			this.Controls.Add(this.gbEnd);
			this.Controls.Add(this.gbStart);
			this.Controls.Add(this.cbValue);
			this.Controls.Add(this.lblDim);
			this.Controls.Add(this.tbValue);
			this.Controls.Add(this.lblValue);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ChangeSchedulerItemForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Week Item,New Week Item";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChangeSchedulerItemForm_FormClosing);
			this.Load += new System.EventHandler(this.ChangeSchedulerItemForm_Load);
			this.gbStart.ResumeLayout(false);
			this.gbEnd.ResumeLayout(false);
			this.gbEnd.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.DateTimePicker dtStart;
		private System.Windows.Forms.DateTimePicker dtEnd;
		private System.Windows.Forms.Label lblValue;
		private System.Windows.Forms.Label lblDim;
		private System.Windows.Forms.ComboBox cbValue;
		private System.Windows.Forms.TextBox tbValue;
		private System.Windows.Forms.GroupBox gbStart;
		private System.Windows.Forms.ComboBox cbWeekDayStart;
		private System.Windows.Forms.GroupBox gbEnd;
		private System.Windows.Forms.ComboBox cbWeekDayEnd;
		private System.Windows.Forms.CheckBox chkEnd;
	}
}
