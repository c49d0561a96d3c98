namespace SeldeVia
{
	partial class GlobalTextForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableText;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private GlobalTextControl ucGlobal;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalTextForm));
			this.tableText = new System.Windows.Forms.TableLayoutPanel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.ucGlobal = new GlobalTextControl();
			this.tableText.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableText
			// 
			this.tableText.ColumnCount = 3;
			this.tableText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
			this.tableText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
			this.tableText.Controls.Add(this.btnCancel, 2, 1);
			this.tableText.Controls.Add(this.btnOK, 0, 1);
			this.tableText.Controls.Add(this.ucGlobal, 0, 0);
			this.tableText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableText.Location = new System.Drawing.Point(0, 0);
			this.tableText.Name = "tableText";
			this.tableText.RowCount = 2;
			this.tableText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableText.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableText.Size = new System.Drawing.Size(498, 338);
			this.tableText.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(420, 312);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(3, 312);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// ucGlobal
			// 
			this.tableText.SetColumnSpan(this.ucGlobal, 3);
			this.ucGlobal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucGlobal.EnableFilter = true;
			this.ucGlobal.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.ucGlobal.Key = "";
			this.ucGlobal.Location = new System.Drawing.Point(3, 3);
			this.ucGlobal.Modified = false;
			this.ucGlobal.Name = "ucGlobal";
			this.ucGlobal.Size = new System.Drawing.Size(492, 303);
			this.ucGlobal.TabIndex = 2;
			this.ucGlobal.Load += new System.EventHandler(this.ucGlobal_Load);
			this.ucGlobal.DoubleClick += new System.EventHandler(this.globalTextControl_DoubleClick);
			this.ucGlobal.Validated += new System.EventHandler(this.globalTextControl_Validated);
			// 
			// GlobalTextForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(498, 338);
			this.Controls.Add(this.tableText);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.Name = "GlobalTextForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Text Catalog with Global Texts";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GlobalTextForm_FormClosing);
			this.tableText.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
