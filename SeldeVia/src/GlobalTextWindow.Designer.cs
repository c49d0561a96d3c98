namespace SeldeVia
{
    partial class GlobalTextWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Control = new SeldeVia.GlobalTextControl();
            this.SuspendLayout();
            // 
            // Control
            // 
            this.Control.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Control.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Control.Key = "";
            this.Control.Location = new System.Drawing.Point(0, 0);
            this.Control.Margin = new System.Windows.Forms.Padding(0);
            this.Control.Modified = false;
            this.Control.Name = "Control";
            this.Control.Size = new System.Drawing.Size(1000, 200);
            this.Control.TabIndex = 2;
            this.Control.ControlEscape += new System.EventHandler(this.ucGlobal_ControlEscape);
            this.Control.ControlConfirm += new System.EventHandler(this.ucGlobal_ControlConfirm);
            this.Control.Load += new System.EventHandler(this.ucGlobal_Load);
            this.Control.DoubleClick += new System.EventHandler(this.ucGlobal_DoubleClick);
            // 
            // GlobalTextWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 200);
            this.ControlBox = false;
            this.Controls.Add(this.Control);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GlobalTextWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Matching Text Catalog";
            this.TopMost = true;
            this.Activated += new System.EventHandler(this.GlobalTextWindow_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GlobalTextWindow_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.GlobalTextWindow_VisibleChanged);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
