namespace SeldeVia {
  partial class WatchPageBreadCrumpControl {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      tsBreadCrump = new System.Windows.Forms.ToolStrip();
      this.SuspendLayout();
      tsBreadCrump.Dock = System.Windows.Forms.DockStyle.Fill;
      tsBreadCrump.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      tsBreadCrump.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      tsBreadCrump.Location = new System.Drawing.Point(0, 0);
      tsBreadCrump.Name = "tsBreadCrump";
      tsBreadCrump.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      tsBreadCrump.Size = new System.Drawing.Size(349, 28);
      tsBreadCrump.TabIndex = 0;
      tsBreadCrump.Text = "Bread Crump";
      // 
      // WatchPageBreadCrumpControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(tsBreadCrump);
      this.Name = "WatchPageBreadCrumpControl";
      this.Size = new System.Drawing.Size(349, 28);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ToolStrip tsBreadCrump;
  }
}
