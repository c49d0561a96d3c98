using System;
using System.Windows.Forms;
using System.Drawing;

namespace SeldeVia
{
	partial class ChangeBacNetWeekForm
	{
		private System.ComponentModel.IContainer components = null;

		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeBacNetWeekForm));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblName = new System.Windows.Forms.Label();
			this.lblWeek = new System.Windows.Forms.Label();
			this.lblDOW = new System.Windows.Forms.Label();
			this.lblMon = new System.Windows.Forms.Label();
			this.cbWeek = new System.Windows.Forms.ComboBox();
			this.cbMon = new System.Windows.Forms.ComboBox();
			this.cbDOW = new System.Windows.Forms.ComboBox();
			this.tableItem = new System.Windows.Forms.TableLayoutPanel();
			this.tableItem.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(257, 61);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(257, 28);
			this.btnOK.Margin = new System.Windows.Forms.Padding(5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.tableItem.SetColumnSpan(this.lblName, 4);
			this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblName.Location = new System.Drawing.Point(3, 0);
			this.lblName.Name = "lblName";
			this.lblName.Padding = new System.Windows.Forms.Padding(5);
			this.lblName.Size = new System.Drawing.Size(331, 23);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "This is a data point name";
			// 
			// lblWeek
			// 
			this.lblWeek.AutoSize = true;
			this.lblWeek.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblWeek.Location = new System.Drawing.Point(3, 23);
			this.lblWeek.Name = "lblWeek";
			this.lblWeek.Padding = new System.Windows.Forms.Padding(3);
			this.lblWeek.Size = new System.Drawing.Size(65, 33);
			this.lblWeek.TabIndex = 1;
			this.lblWeek.Text = "Week";
			this.lblWeek.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblDOW
			// 
			this.lblDOW.AutoSize = true;
			this.lblDOW.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDOW.Location = new System.Drawing.Point(74, 23);
			this.lblDOW.Name = "lblDOW";
			this.lblDOW.Padding = new System.Windows.Forms.Padding(3);
			this.lblDOW.Size = new System.Drawing.Size(85, 33);
			this.lblDOW.TabIndex = 2;
			this.lblDOW.Text = "DayOfWeek";
			this.lblDOW.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblMon
			// 
			this.lblMon.AutoSize = true;
			this.lblMon.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMon.Location = new System.Drawing.Point(165, 23);
			this.lblMon.Name = "lblMon";
			this.lblMon.Padding = new System.Windows.Forms.Padding(3);
			this.lblMon.Size = new System.Drawing.Size(80, 33);
			this.lblMon.TabIndex = 3;
			this.lblMon.Text = "Month";
			this.lblMon.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// cbWeek
			// 
			this.cbWeek.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbWeek.DropDownHeight = 200;
			this.cbWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbWeek.FormattingEnabled = true;
			this.cbWeek.IntegralHeight = false;
			this.cbWeek.Location = new System.Drawing.Point(3, 59);
			this.cbWeek.Name = "cbWeek";
			this.cbWeek.Size = new System.Drawing.Size(65, 21);
			this.cbWeek.TabIndex = 4;
			// 
			// cbMon
			// 
			this.cbMon.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbMon.DropDownHeight = 200;
			this.cbMon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMon.FormattingEnabled = true;
			this.cbMon.IntegralHeight = false;
			this.cbMon.Location = new System.Drawing.Point(165, 59);
			this.cbMon.Name = "cbMon";
			this.cbMon.Size = new System.Drawing.Size(80, 21);
			this.cbMon.TabIndex = 6;
			// 
			// cbDOW
			// 
			this.cbDOW.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbDOW.DropDownHeight = 200;
			this.cbDOW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDOW.FormattingEnabled = true;
			this.cbDOW.IntegralHeight = false;
			this.cbDOW.Location = new System.Drawing.Point(74, 59);
			this.cbDOW.Name = "cbDOW";
			this.cbDOW.Size = new System.Drawing.Size(85, 21);
			this.cbDOW.TabIndex = 5;
			// 
			// tableItem
			// 
			this.tableItem.BackColor = System.Drawing.Color.Transparent;
			this.tableItem.ColumnCount = 4;
			this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableItem.Controls.Add(this.btnOK, 3, 1);
			this.tableItem.Controls.Add(this.lblMon, 2, 1);
			this.tableItem.Controls.Add(this.cbDOW, 1, 2);
			this.tableItem.Controls.Add(this.lblDOW, 1, 1);
			this.tableItem.Controls.Add(this.btnCancel, 3, 2);
			this.tableItem.Controls.Add(this.lblWeek, 0, 1);
			this.tableItem.Controls.Add(this.cbMon, 2, 2);
			this.tableItem.Controls.Add(this.cbWeek, 0, 2);
			this.tableItem.Controls.Add(this.lblName, 0, 0);
			this.tableItem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableItem.Location = new System.Drawing.Point(0, 0);
			this.tableItem.Name = "tableItem";
			this.tableItem.RowCount = 3;
			this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableItem.Size = new System.Drawing.Size(337, 98);
			this.tableItem.TabIndex = 9;
			// 
			// ChangeBACnetWeekForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(337, 98);
			this.ControlBox = false;
			this.Controls.Add(this.tableItem);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ChangeBACnetWeekForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change BACnet Week-N-Day Item";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChangeBacNetWeekForm_FormClosing);
			this.Load += new System.EventHandler(this.ChangeBACnetWeekForm_Load);
			this.tableItem.ResumeLayout(false);
			this.tableItem.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblWeek;
		private System.Windows.Forms.Label lblDOW;
		private System.Windows.Forms.Label lblMon;
		private System.Windows.Forms.ComboBox cbWeek;
		private System.Windows.Forms.ComboBox cbMon;
		private System.Windows.Forms.ComboBox cbDOW;
		private System.Windows.Forms.TableLayoutPanel tableItem;
	}
}
