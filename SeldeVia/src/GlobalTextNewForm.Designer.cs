namespace SeldeVia
{
	partial class GlobalTextNewForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableText = new System.Windows.Forms.TableLayoutPanel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblKey = new System.Windows.Forms.Label();
			this.lblComment = new System.Windows.Forms.Label();
			this.btnKey = new System.Windows.Forms.TextBox();
			this.lblValue = new System.Windows.Forms.Label();
			this.btnComment = new System.Windows.Forms.TextBox();
			this.btnValue = new System.Windows.Forms.TextBox();
			this.tableText.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableText
			// 
			this.tableText.ColumnCount = 4;
			this.tableText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableText.Controls.Add(this.btnOK, 2, 4);
			this.tableText.Controls.Add(this.btnCancel, 3, 4);
			this.tableText.Controls.Add(this.lblKey, 0, 0);
			this.tableText.Controls.Add(this.lblComment, 0, 1);
			this.tableText.Controls.Add(this.btnKey, 1, 0);
			this.tableText.Controls.Add(this.lblValue, 0, 2);
			this.tableText.Controls.Add(this.btnComment, 1, 1);
			this.tableText.Controls.Add(this.btnValue, 1, 2);
			this.tableText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableText.Location = new System.Drawing.Point(5, 5);
			this.tableText.Name = "tableText";
			this.tableText.RowCount = 5;
			this.tableText.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableText.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableText.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableText.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableText.Size = new System.Drawing.Size(314, 122);
			this.tableText.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(155, 96);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(236, 96);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// lblKey
			// 
			this.lblKey.AutoSize = true;
			this.lblKey.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblKey.Location = new System.Drawing.Point(3, 0);
			this.lblKey.Name = "lblKey";
			this.lblKey.Size = new System.Drawing.Size(54, 26);
			this.lblKey.TabIndex = 0;
			this.lblKey.Text = "Key:";
			this.lblKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblComment
			// 
			this.lblComment.AutoSize = true;
			this.lblComment.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblComment.Location = new System.Drawing.Point(3, 26);
			this.lblComment.Name = "lblComment";
			this.lblComment.Size = new System.Drawing.Size(54, 26);
			this.lblComment.TabIndex = 2;
			this.lblComment.Text = "Comment:";
			this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnKey
			// 
			this.tableText.SetColumnSpan(this.btnKey, 3);
			this.btnKey.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnKey.Location = new System.Drawing.Point(63, 3);
			this.btnKey.Name = "btnKey";
			this.btnKey.Size = new System.Drawing.Size(248, 20);
			this.btnKey.TabIndex = 1;
			this.btnKey.TextChanged += new System.EventHandler(this.btnKey_TextChanged);
			// 
			// lblValue
			// 
			this.lblValue.AutoSize = true;
			this.lblValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblValue.Location = new System.Drawing.Point(3, 52);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(54, 26);
			this.lblValue.TabIndex = 4;
			this.lblValue.Text = "Value:";
			this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnComment
			// 
			this.tableText.SetColumnSpan(this.btnComment, 3);
			this.btnComment.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnComment.Location = new System.Drawing.Point(63, 29);
			this.btnComment.Name = "btnComment";
			this.btnComment.Size = new System.Drawing.Size(248, 20);
			this.btnComment.TabIndex = 3;
			// 
			// btnValue
			// 
			this.tableText.SetColumnSpan(this.btnValue, 3);
			this.btnValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnValue.Location = new System.Drawing.Point(63, 55);
			this.btnValue.Name = "btnValue";
			this.btnValue.Size = new System.Drawing.Size(248, 20);
			this.btnValue.TabIndex = 5;
			// 
			// GlobalTextNewForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(324, 132);
			this.ControlBox = false;
			this.Controls.Add(this.tableText);
			this.Name = "GlobalTextNewForm";
			this.Padding = new System.Windows.Forms.Padding(5);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Text";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GlobalTextNewForm_FormClosing);
			this.Load += new System.EventHandler(this.GlobalTextNewForm_Load);
			this.tableText.ResumeLayout(false);
			this.tableText.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableText;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblKey;
		private System.Windows.Forms.Label lblComment;
		private System.Windows.Forms.TextBox btnKey;
		private System.Windows.Forms.Label lblValue;
		private System.Windows.Forms.TextBox btnComment;
		private System.Windows.Forms.TextBox btnValue;
	}
}
