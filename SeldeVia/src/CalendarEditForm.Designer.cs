using System;
using System.Windows.Forms;
namespace SeldeVia
{
    partial class CalendarEditForm
    {

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableCal;
        private System.Windows.Forms.GroupBox gbReadSecurity;
        private System.Windows.Forms.ComboBox cbxReadSecLevel;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox gbMapping;
        private System.Windows.Forms.GroupBox gbWriteSecurity;
        private System.Windows.Forms.ComboBox cbxWriteSecLevel;
        private CheckBox chkCloud;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableCal = new System.Windows.Forms.TableLayoutPanel();
            this.gbReadSecurity = new System.Windows.Forms.GroupBox();
            this.cbxReadSecLevel = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbMapping = new System.Windows.Forms.GroupBox();
            this.chkCloud = new System.Windows.Forms.CheckBox();
            this.gbWriteSecurity = new System.Windows.Forms.GroupBox();
            this.cbxWriteSecLevel = new System.Windows.Forms.ComboBox();
            this.tableCal.SuspendLayout();
            this.gbReadSecurity.SuspendLayout();
            this.gbMapping.SuspendLayout();
            this.gbWriteSecurity.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableCal
            // 
            this.tableCal.BackColor = System.Drawing.Color.Transparent;
            this.tableCal.ColumnCount = 3;
            this.tableCal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableCal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableCal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableCal.Controls.Add(this.gbReadSecurity, 0, 0);
            this.tableCal.Controls.Add(this.btnCancel, 2, 3);
            this.tableCal.Controls.Add(this.btnOK, 1, 3);
            this.tableCal.Controls.Add(this.gbMapping, 0, 2);
            this.tableCal.Controls.Add(this.gbWriteSecurity, 0, 1);
            this.tableCal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableCal.Location = new System.Drawing.Point(0, 0);
            this.tableCal.Name = "tableCal";
            this.tableCal.RowCount = 4;
            this.tableCal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableCal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableCal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableCal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableCal.Size = new System.Drawing.Size(284, 212);
            this.tableCal.TabIndex = 2;
            // 
            // gbReadSecurity
            // 
            this.tableCal.SetColumnSpan(this.gbReadSecurity, 3);
            this.gbReadSecurity.Controls.Add(this.cbxReadSecLevel);
            this.gbReadSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbReadSecurity.Location = new System.Drawing.Point(3, 3);
            this.gbReadSecurity.Name = "gbReadSecurity";
            this.gbReadSecurity.Padding = new System.Windows.Forms.Padding(5);
            this.gbReadSecurity.Size = new System.Drawing.Size(278, 50);
            this.gbReadSecurity.TabIndex = 1;
            this.gbReadSecurity.TabStop = false;
            this.gbReadSecurity.Text = "Read Security Level";
            // 
            // cbxReadSecLevel
            // 
            this.cbxReadSecLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxReadSecLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxReadSecLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cbxReadSecLevel.FormattingEnabled = true;
            this.cbxReadSecLevel.Location = new System.Drawing.Point(5, 18);
            this.cbxReadSecLevel.Name = "cbxReadSecLevel";
            this.cbxReadSecLevel.Size = new System.Drawing.Size(268, 21);
            this.cbxReadSecLevel.TabIndex = 0;
            this.cbxReadSecLevel.DisplayMember = "Description";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(204, 174);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 5, 5, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(119, 174);
            this.btnOK.Margin = new System.Windows.Forms.Padding(5, 5, 5, 15);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // gbMapping
            // 
            this.tableCal.SetColumnSpan(this.gbMapping, 3);
            this.gbMapping.Controls.Add(this.chkCloud);
            this.gbMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMapping.Location = new System.Drawing.Point(3, 115);
            this.gbMapping.Name = "gbMapping";
            this.gbMapping.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.gbMapping.Size = new System.Drawing.Size(278, 44);
            this.gbMapping.TabIndex = 3;
            this.gbMapping.TabStop = false;
            this.gbMapping.Text = "Mapping";
            // 
            // chkCloud
            // 
            this.chkCloud.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkCloud.Location = new System.Drawing.Point(3, 13);
            this.chkCloud.Name = "chkCloud";
            this.chkCloud.Padding = new System.Windows.Forms.Padding(3);
            this.chkCloud.Size = new System.Drawing.Size(272, 28);
            this.chkCloud.TabIndex = 1;
            this.chkCloud.Text = "Enable Cloud Mapping";
            this.chkCloud.UseVisualStyleBackColor = true;
            this.chkCloud.CheckedChanged += new System.EventHandler(this.chkCloud_CheckedChanged);
            // 
            // gbWriteSecurity
            // 
            this.tableCal.SetColumnSpan(this.gbWriteSecurity, 3);
            this.gbWriteSecurity.Controls.Add(this.cbxWriteSecLevel);
            this.gbWriteSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbWriteSecurity.Location = new System.Drawing.Point(3, 59);
            this.gbWriteSecurity.Name = "gbWriteSecurity";
            this.gbWriteSecurity.Padding = new System.Windows.Forms.Padding(5);
            this.gbWriteSecurity.Size = new System.Drawing.Size(278, 50);
            this.gbWriteSecurity.TabIndex = 2;
            this.gbWriteSecurity.TabStop = false;
            this.gbWriteSecurity.Text = "Write Security Level";
            // 
            // cbxWriteSecLevel
            // 
            this.cbxWriteSecLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxWriteSecLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxWriteSecLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cbxWriteSecLevel.FormattingEnabled = true;
            this.cbxWriteSecLevel.Location = new System.Drawing.Point(5, 18);
            this.cbxWriteSecLevel.Name = "cbxWriteSecLevel";
            this.cbxWriteSecLevel.Size = new System.Drawing.Size(268, 21);
            this.cbxWriteSecLevel.TabIndex = 0;
            this.cbxWriteSecLevel.DisplayMember = "Description";
            // 
            // CalendarEditForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 212);
            this.ControlBox = false;
            this.Controls.Add(this.tableCal);
            this.MinimumSize = new System.Drawing.Size(300, 250);
            this.Name = "CalendarEditForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Calendar";
            this.Load += new System.EventHandler(this.CalendarEditForm_Load);
            this.tableCal.ResumeLayout(false);
            this.gbReadSecurity.ResumeLayout(false);
            this.gbMapping.ResumeLayout(false);
            this.gbWriteSecurity.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    
    }
}
