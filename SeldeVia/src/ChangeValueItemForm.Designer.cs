using System;
using System.Windows.Forms;

namespace SeldeVia {
	partial class ChangeValueItemForm {
		private System.ComponentModel.IContainer components;

		private Label lblName;
		private Button btnOK;
		private Button btnCancel;
		private TextBox tbValue;
		private ComboBox cbValue;
		private Label lblDim;
		private TableLayoutPanel tableItem;
		private TableLayoutPanel tableValue;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeValueItemForm));
			this.lblName = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tbValue = new System.Windows.Forms.TextBox();
			this.cbValue = new System.Windows.Forms.ComboBox();
			this.lblDim = new System.Windows.Forms.Label();
			this.tableItem = new System.Windows.Forms.TableLayoutPanel();
			this.tableValue = new System.Windows.Forms.TableLayoutPanel();
			this.tableItem.SuspendLayout();
			this.tableValue.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblName.Location = new System.Drawing.Point(3, 0);
			this.lblName.Name = "lblName";
			this.lblName.Padding = new System.Windows.Forms.Padding(5);
			this.lblName.Size = new System.Drawing.Size(226, 33);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "This is a data point name";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(237, 5);
			this.btnOK.Margin = new System.Windows.Forms.Padding(5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(237, 38);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// tbValue
			// 
			this.tbValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbValue.Location = new System.Drawing.Point(3, 30);
			this.tbValue.Name = "tbValue";
			this.tbValue.Size = new System.Drawing.Size(191, 20);
			this.tbValue.TabIndex = 2;
			// 
			// cbValue
			// 
			this.tableValue.SetColumnSpan(this.cbValue, 2);
			this.cbValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbValue.FormattingEnabled = true;
			this.cbValue.Location = new System.Drawing.Point(3, 3);
			this.cbValue.Name = "cbValue";
			this.cbValue.Size = new System.Drawing.Size(220, 21);
			this.cbValue.TabIndex = 1;
			// 
			// lblDim
			// 
			this.lblDim.AutoSize = true;
			this.lblDim.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDim.Location = new System.Drawing.Point(200, 27);
			this.lblDim.Name = "lblDim";
			this.lblDim.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.lblDim.Size = new System.Drawing.Size(23, 27);
			this.lblDim.TabIndex = 3;
			this.lblDim.Text = "dim";
			// 
			// tableItem
			// 
			this.tableItem.BackColor = System.Drawing.Color.Transparent;
			this.tableItem.ColumnCount = 2;
			this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableItem.Controls.Add(this.btnOK, 1, 0);
			this.tableItem.Controls.Add(this.btnCancel, 1, 1);
			this.tableItem.Controls.Add(this.lblName, 0, 0);
			this.tableItem.Controls.Add(this.tableValue, 0, 1);
			this.tableItem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableItem.Location = new System.Drawing.Point(0, 0);
			this.tableItem.Name = "tableItem";
			this.tableItem.RowCount = 2;
			this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableItem.Size = new System.Drawing.Size(317, 92);
			this.tableItem.TabIndex = 6;
			// 
			// tableValue
			// 
			this.tableValue.ColumnCount = 2;
			this.tableValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableValue.Controls.Add(this.lblDim, 1, 1);
			this.tableValue.Controls.Add(this.cbValue, 0, 0);
			this.tableValue.Controls.Add(this.tbValue, 0, 1);
			this.tableValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableValue.Location = new System.Drawing.Point(3, 36);
			this.tableValue.Name = "tableValue";
			this.tableValue.RowCount = 2;
			this.tableValue.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableValue.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableValue.Size = new System.Drawing.Size(226, 54);
			this.tableValue.TabIndex = 6;
			// 
			// ChangeValueItemForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(317, 92);
			this.ControlBox = false;
			this.Controls.Add(this.tableItem);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(200, 100);
			this.Name = "ChangeValueItemForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change Value";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChangeValueItemForm_FormClosing);
			this.Load += new System.EventHandler(this.ChangeValueItemForm_Load);
			this.tableItem.ResumeLayout(false);
			this.tableItem.PerformLayout();
			this.tableValue.ResumeLayout(false);
			this.tableValue.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
