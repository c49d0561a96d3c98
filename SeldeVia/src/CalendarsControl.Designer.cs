namespace SeldeVia
{
    using System.ComponentModel;
    using SeldeVia.Properties;
    using TD.SandDock;
    using System.Windows.Forms;
    using System.Drawing;
    using TabControl = TD.SandDock.TabControl;
    using TabPage = TD.SandDock.TabPage;

    partial class CalendarsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private TabControl tabCalendars;
        private HelpProviderEx helpProvider;
        private System.Windows.Forms.ToolTip toolTip;
        private TabPage tabNotAvail;
        private System.Windows.Forms.TableLayoutPanel tableNotAvail;
        private System.Windows.Forms.Label lblNotAvail;

        private System.Windows.Forms.ContextMenuStrip ctxTabMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuSearchBrowser;
        private System.Windows.Forms.ToolStripSeparator mnuSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripSeparator mnuSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuRefresh;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarsControl));
            this.tabCalendars = new TabControl();
            this.ctxTabMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSearchBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.tabNotAvail = new TabPage();
            this.tableNotAvail = new System.Windows.Forms.TableLayoutPanel();
            this.lblNotAvail = new System.Windows.Forms.Label();
            this.helpProvider = new HelpProviderEx();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tabCalendars.SuspendLayout();
            this.ctxTabMenu.SuspendLayout();
            this.tabNotAvail.SuspendLayout();
            this.tableNotAvail.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCalendars
            // 
            this.tabCalendars.ContextMenuStrip = this.ctxTabMenu;
            this.tabCalendars.Controls.Add(this.tabNotAvail);
            resources.ApplyResources(this.tabCalendars, "tabCalendars");
            this.helpProvider.SetHelpKeyword(this.tabCalendars, resources.GetString("tabCalendars.HelpKeyword"));
            this.helpProvider.SetHelpString(this.tabCalendars, resources.GetString("tabCalendars.HelpString"));
            this.tabCalendars.Name = "tabCalendars";
            this.tabCalendars.Renderer = new TD.SandDock.Rendering.WhidbeyRenderer();
            this.toolTip.SetToolTip(this.tabCalendars, resources.GetString("tabCalendars.ToolTip"));
            this.tabCalendars.SelectedPageChanged += new System.EventHandler(this.tabCalendars_SelectedPageChanged);
            this.tabCalendars.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabCalendars_MouseDown);
            this.tabCalendars.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tabCalendars_MouseMove);
            // 
            // ctxTabMenu
            // 
            this.helpProvider.SetHelpKeyword(this.ctxTabMenu, resources.GetString("ctxTabMenu.HelpKeyword"));
            this.helpProvider.SetHelpString(this.ctxTabMenu, resources.GetString("ctxTabMenu.HelpString"));
            this.ctxTabMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEdit,
            this.mnuSep1,
            this.mnuRefresh,
            this.mnuSep2,
            this.mnuSearchBrowser});
            this.ctxTabMenu.Name = "ctxTabMenu";
            resources.ApplyResources(this.ctxTabMenu, "ctxTabMenu");
            this.ctxTabMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxTabMenu_Opening);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Image = Resources.Open16x16;
            this.mnuEdit.Name = "mnuEdit";
            resources.ApplyResources(this.mnuEdit, "mnuEdit");
            this.mnuEdit.Click += new System.EventHandler(this.mnuEdit_Click);
            // 
            // mnuSep1
            // 
            this.mnuSep1.Name = "mnuSep1";
            resources.ApplyResources(this.mnuSep1, "mnuSep1");
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Image = Resources.Refresh16x16;
            this.mnuRefresh.Name = "mnuRefresh";
            resources.ApplyResources(this.mnuRefresh, "mnuRefresh");
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // mnuSep2
            // 
            this.mnuSep2.Name = "mnuSep2";
            resources.ApplyResources(this.mnuSep2, "mnuSep2");
            // 
            // mnuSearchBrowser
            // 
            this.mnuSearchBrowser.Name = "mnuSearchBrowser";
            resources.ApplyResources(this.mnuSearchBrowser, "mnuSearchBrowser");
            this.mnuSearchBrowser.Click += new System.EventHandler(this.mnuSearchBrowser_Click);
            //
            // tabNotAvail
            // 
            this.tabNotAvail.Controls.Add(this.tableNotAvail);
            resources.ApplyResources(this.tabNotAvail, "tabNotAvail");
            this.helpProvider.SetHelpKeyword(this.tabNotAvail, resources.GetString("tabNotAvail.HelpKeyword"));
            this.helpProvider.SetHelpString(this.tabNotAvail, resources.GetString("tabNotAvail.HelpString"));
            this.tabNotAvail.Name = "tabNotAvail";
            //
            // tableNotAvail
            //
            resources.ApplyResources(this.tableNotAvail, "tableNotAvail");
            this.tableNotAvail.Controls.Add(this.lblNotAvail, 1, 1);
            this.helpProvider.SetHelpKeyword(this.tableNotAvail, resources.GetString("tableNotAvail.HelpKeyword"));
            this.helpProvider.SetHelpString(this.tableNotAvail, resources.GetString("tableNotAvail.HelpString"));
            this.tableNotAvail.Name = "tableNotAvail";
            // 
            // lblNotAvail
            // 
            resources.ApplyResources(this.lblNotAvail, "lblNotAvail");
            this.helpProvider.SetHelpKeyword(this.lblNotAvail, resources.GetString("lblNotAvail.HelpKeyword"));
            this.helpProvider.SetHelpString(this.lblNotAvail, resources.GetString("lblNotAvail.HelpString"));
            this.lblNotAvail.Name = "lblNotAvail";
            // 
            // CalendarsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabCalendars);
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "CalendarsControl";
            this.Load += new System.EventHandler(this.CalendarsControl_Load);
            this.tabCalendars.ResumeLayout(false);
            this.ctxTabMenu.ResumeLayout(false);
            this.tabNotAvail.ResumeLayout(false);
            this.tableNotAvail.ResumeLayout(false);
            this.tableNotAvail.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
