using System.Windows.Forms;

namespace SeldeVia {
	partial class ChangeBitFieldItemForm {
		private System.ComponentModel.IContainer components;

		private Label lblName;
		private Button btnOK;
		private Button btnCancel;
		private CheckedListBox clbValue;
		private TableLayoutPanel tableItem;

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.clbValue = new System.Windows.Forms.CheckedListBox();
			this.tableItem = new System.Windows.Forms.TableLayoutPanel();
			this.tableItem.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblName.Name = "lblName";
			this.lblName.Padding = new System.Windows.Forms.Padding(5);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "This is a data point name";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Margin = new System.Windows.Forms.Padding(5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Margin = new System.Windows.Forms.Padding(5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// clbValue
			// 
			this.clbValue.CheckOnClick = true;
			this.clbValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbValue.Name = "clbValue";
			this.clbValue.TabIndex = 1;
			// 
			// tableItem
			// 
			this.tableItem.ColumnCount = 2;
			this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableItem.Controls.Add(this.lblName, 0, 0);
			this.tableItem.Controls.Add(this.btnOK, 1, 0);
			this.tableItem.Controls.Add(this.clbValue, 0, 1);
			this.tableItem.Controls.Add(this.btnCancel, 1, 1);
			this.tableItem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableItem.Name = "tableItem";
			this.tableItem.RowCount = 2;
			this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableItem.TabIndex = 4;
			// 
			// ChangeBitFieldItemForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(317, 200);
			this.ControlBox = false;
			this.Controls.Add(this.tableItem);
			this.MinimumSize = new System.Drawing.Size(200, 150);
			this.Name = "ChangeBitFieldItemForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change Bitfield";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChangeBitFieldItemForm_FormClosing);
			this.Load += new System.EventHandler(this.ChangeBitFieldItemForm_Load);
			this.tableItem.ResumeLayout(false);
			this.tableItem.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
