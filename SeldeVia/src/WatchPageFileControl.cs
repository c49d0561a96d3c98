/*
 * Shows the watch pages of a WatchPageManager as tabs in a SandDock tab control, one
 * WatchPageControl hosted in each tab, and keeps those tabs in step with the manager's page list.
 * The manager owns the page data; this control adds, removes, moves and selects the matching tabs
 * and tells the manager which page is current. The Init flag is raised around programmatic tab
 * changes so that SelectedPageChanged does not re-run page activation. Pages travel as Unicode
 * text through the clipboard and drag and drop, and engineering mode unlocks cut, paste, moving
 * and dropping object ids. Manager must be assigned before InitControl, Start or any page
 * operation, and before disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using RainbowData;
using TD.SandDock.Rendering;

namespace SeldeVia
{
	/// <summary>
	/// Also implements IUndoable by forwarding undo and redo to whichever watch page is on the
	/// selected tab.
	/// </summary>
	internal sealed class WatchPageFileControl : UserControl, IUndoable
	{
		#region private DESIGNER data members

		/// <summary>
		/// Category for the public properties below; each of them is also hidden from the property
		/// grid by Browsable(false).
		/// </summary>
		private const String PropertyCategory = "Misc";
		private IContainer components;
		private TD.SandDock.SandDockManager sandDockManager;
		private TD.SandDock.TabControl tabPages;
		private TD.SandDock.TabPage tabNotAvail;
		private TableLayoutPanel tableNotAvail;
		private Panel plNewPage;
		private Label lblHint;
		private LinkLabel lblCreate;
		private Label lblNotAvail;
		private HelpProviderEx helpProvider;
		/// <summary>
		/// Drag-start delay of 300 ms: a left-button move over a tab arms it with that tab in Tag,
		/// and the tick starts the drag, so a short press does not begin one.
		/// </summary>
		private Timer tmDrag;
		private ContextMenuStrip ctxTabMenu;
		private ToolStripMenuItem btnCutTab;
		private ToolStripMenuItem btnCopyTab;
		private ToolStripMenuItem btnPasteTab;
		private ToolStripSeparator mnuTabSep2;
		private ToolStripMenuItem btnRefreshTab;
		private ContextMenuStrip ctxWindow;
		private ToolStripMenuItem btnFloat;
		private ToolStripMenuItem btnDock;
		private ToolStripMenuItem btnAutoHide;

		#endregion

		/// <summary>
		/// Last dock control reported by DockControlActivated; the window context menu and its
		/// Float, Dock and Auto Hide items act on it. It stays null until the first activation.
		/// </summary>
		private TD.SandDock.DockControl _dockWindow;
		/// <summary>
		/// True while the tab control has focus; when false, the tab context menu is cancelled and
		/// its item handlers do nothing.
		/// </summary>
		private bool _enableTabMenu = true;

		#region Component Designer generated code

		/// <summary>
		/// The "Not Available" tab is the only tab at design time; the page methods remove it
		/// before adding real tabs and SetPages shows it again when there are none.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.sandDockManager = new TD.SandDock.SandDockManager();
			this.tabPages = new TD.SandDock.TabControl();
			this.ctxTabMenu = new ContextMenuStrip(this.components);
			this.btnCutTab = new ToolStripMenuItem();
			this.btnCopyTab = new ToolStripMenuItem();
			this.btnPasteTab = new ToolStripMenuItem();
			this.mnuTabSep2 = new ToolStripSeparator();
			this.btnRefreshTab = new ToolStripMenuItem();
			this.tabNotAvail = new TD.SandDock.TabPage();
			this.tableNotAvail = new TableLayoutPanel();
			this.plNewPage = new Panel();
			this.lblHint = new Label();
			this.lblCreate = new LinkLabel();
			this.lblNotAvail = new Label();
			this.tmDrag = new Timer(this.components);
			this.helpProvider = new HelpProviderEx();
			this.ctxWindow = new ContextMenuStrip(this.components);
			this.btnFloat = new ToolStripMenuItem();
			this.btnDock = new ToolStripMenuItem();
			this.btnAutoHide = new ToolStripMenuItem();
			this.tabPages.SuspendLayout();
			this.ctxTabMenu.SuspendLayout();
			this.tabNotAvail.SuspendLayout();
			this.tableNotAvail.SuspendLayout();
			this.plNewPage.SuspendLayout();
			this.ctxWindow.SuspendLayout();
			this.SuspendLayout();
			// 
			// sandDockManager
			// 
			this.sandDockManager.DockSystemContainer = this;
			this.sandDockManager.OwnerForm = null;
			this.sandDockManager.ShowControlContextMenu += new TD.SandDock.ShowControlContextMenuEventHandler(this.sandDockManager_ShowControlContextMenu);
			this.sandDockManager.DockControlActivated += new TD.SandDock.DockControlEventHandler(this.sandDockManager_DockControlActivated);
			// 
			// tabPages
			// 
			this.tabPages.AllowDrop = true;
			this.tabPages.ContextMenuStrip = this.ctxTabMenu;
			this.tabPages.Controls.Add(this.tabNotAvail);
			this.tabPages.Dock = DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.tabPages, "");
			this.helpProvider.SetHelpString(this.tabPages, "");
			this.tabPages.Location = new Point(0, 0);
			this.tabPages.Margin = new Padding(0);
			this.tabPages.Name = "tabPages";
			this.tabPages.Renderer = new WhidbeyRenderer();
			this.tabPages.Size = new Size(626, 475);
			this.tabPages.TabIndex = 0;
			this.tabPages.SelectedPageChanged += new EventHandler(this.tabPages_SelectedPageChanged);
			this.tabPages.DragDrop += new DragEventHandler(this.tabPages_DragDrop);
			this.tabPages.DragOver += new DragEventHandler(this.tabPages_DragOver);
			this.tabPages.Enter += new EventHandler(this.tabPages_Enter);
			this.tabPages.Leave += new EventHandler(this.tabPages_Leave);
			this.tabPages.MouseClick += new MouseEventHandler(this.tabPages_MouseClick);
			this.tabPages.MouseDoubleClick += new MouseEventHandler(this.tabPages_MouseDoubleClick);
			this.tabPages.MouseDown += new MouseEventHandler(this.tabPages_MouseDown);
			this.tabPages.MouseMove += new MouseEventHandler(this.tabPages_MouseMove);
			this.tabPages.MouseUp += new MouseEventHandler(this.tabPages_MouseUp);
			// 
			// ctxTabMenu
			// 
			this.helpProvider.SetHelpKeyword(this.ctxTabMenu, "");
			this.helpProvider.SetHelpString(this.ctxTabMenu, "");
			this.ctxTabMenu.Items.AddRange(new ToolStripItem[] {
				this.btnCutTab,
				this.btnCopyTab,
				this.btnPasteTab,
				this.mnuTabSep2,
				this.btnRefreshTab});
			this.ctxTabMenu.Name = "ctxMenue1";
			this.ctxTabMenu.Size = new Size(145, 98);
			this.ctxTabMenu.Opening += new CancelEventHandler(this.ctxTabMenu_Opening);
			// 
			// btnCutTab
			// 
			this.btnCutTab.Image = Properties.Resources.Cut16x16;
			this.btnCutTab.Name = "btnCutTab";
			this.btnCutTab.ShortcutKeys = Keys.X | Keys.Control;
			this.btnCutTab.Size = new Size(144, 22);
			this.btnCutTab.Text = "&Cut";
			this.btnCutTab.ToolTipText = "Cut The Selected Page Into Clipboard";
			this.btnCutTab.Click += new EventHandler(this.btnCutTab_Click);
			// 
			// btnCopyTab
			// 
			this.btnCopyTab.Image = Properties.Resources.Copy16x16;
			this.btnCopyTab.Name = "btnCopyTab";
			this.btnCopyTab.ShortcutKeys = Keys.C | Keys.Control;
			this.btnCopyTab.Size = new Size(144, 22);
			this.btnCopyTab.Text = "&Copy";
			this.btnCopyTab.ToolTipText = "Copy Selected Page Into Clipboard";
			this.btnCopyTab.Click += new EventHandler(this.btnCopyTab_Click);
			// 
			// btnPasteTab
			// 
			this.btnPasteTab.Image = Properties.Resources.Paste16x16;
			this.btnPasteTab.Name = "btnPasteTab";
			this.btnPasteTab.ShortcutKeys = Keys.V | Keys.Control;
			this.btnPasteTab.Size = new Size(144, 22);
			this.btnPasteTab.Text = "&Paste";
			this.btnPasteTab.ToolTipText = "Paste Page From Clipboard";
			this.btnPasteTab.Click += new EventHandler(this.btnPasteTab_Click);
			// 
			// mnuTabSep2
			// 
			this.mnuTabSep2.Name = "mnuTabSep2";
			this.mnuTabSep2.Size = new Size(141, 6);
			// 
			// btnRefreshTab
			// 
			this.btnRefreshTab.Image = Properties.Resources.Refresh16x16;
			this.btnRefreshTab.Name = "btnRefreshTab";
			this.btnRefreshTab.ShortcutKeys = Keys.F5;
			this.btnRefreshTab.Size = new Size(144, 22);
			this.btnRefreshTab.Text = "Refresh";
			this.btnRefreshTab.ToolTipText = "Refresh All Pages";
			this.btnRefreshTab.Click += new EventHandler(this.btnRefreshTab_Click);
			// 
			// tabNotAvail
			// 
			this.tabNotAvail.Controls.Add(this.tableNotAvail);
			this.helpProvider.SetHelpKeyword(this.tabNotAvail, "");
			this.helpProvider.SetHelpString(this.tabNotAvail, "");
			this.tabNotAvail.Location = new Point(4, 25);
			this.tabNotAvail.Name = "tabNotAvail";
			this.tabNotAvail.Size = new Size(618, 446);
			this.tabNotAvail.TabIndex = 0;
			this.tabNotAvail.Text = "Not Available";
			// 
			// tableNotAvail
			// 
			this.tableNotAvail.ColumnCount = 3;
			this.tableNotAvail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableNotAvail.ColumnStyles.Add(new ColumnStyle());
			this.tableNotAvail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableNotAvail.Controls.Add(this.plNewPage, 1, 1);
			this.tableNotAvail.Dock = DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.tableNotAvail, "");
			this.helpProvider.SetHelpString(this.tableNotAvail, "");
			this.tableNotAvail.Location = new Point(0, 0);
			this.tableNotAvail.Name = "tableNotAvail";
			this.tableNotAvail.RowCount = 3;
			this.tableNotAvail.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableNotAvail.RowStyles.Add(new RowStyle());
			this.tableNotAvail.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableNotAvail.Size = new Size(618, 446);
			this.tableNotAvail.TabIndex = 0;
			// 
			// plNewPage
			// 
			this.plNewPage.Controls.Add(this.lblHint);
			this.plNewPage.Controls.Add(this.lblCreate);
			this.plNewPage.Controls.Add(this.lblNotAvail);
			this.helpProvider.SetHelpKeyword(this.plNewPage, "");
			this.helpProvider.SetHelpString(this.plNewPage, "");
			this.plNewPage.Location = new Point(179, 196);
			this.plNewPage.Name = "plNewPage";
			this.plNewPage.Size = new Size(260, 53);
			this.plNewPage.TabIndex = 0;
			// 
			// lblHint
			// 
			this.lblHint.AutoSize = true;
			this.lblHint.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.helpProvider.SetHelpKeyword(this.lblHint, "");
			this.helpProvider.SetHelpString(this.lblHint, "");
			this.lblHint.Location = new Point(5, 32);
			this.lblHint.Name = "lblHint";
			this.lblHint.Size = new Size(208, 13);
			this.lblHint.TabIndex = 1;
			this.lblHint.Text = "To create a new page, please click";
			// 
			// lblCreate
			// 
			this.lblCreate.AutoSize = true;
			this.lblCreate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.helpProvider.SetHelpKeyword(this.lblCreate, "");
			this.helpProvider.SetHelpString(this.lblCreate, "");
			this.lblCreate.Location = new Point(210, 32);
			this.lblCreate.Name = "lblCreate";
			this.lblCreate.Size = new Size(44, 13);
			this.lblCreate.TabIndex = 2;
			this.lblCreate.TabStop = true;
			this.lblCreate.Text = "here...";
			this.lblCreate.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblCreate_LinkClicked);
			// 
			// lblNotAvail
			// 
			this.lblNotAvail.AutoSize = true;
			this.lblNotAvail.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.helpProvider.SetHelpKeyword(this.lblNotAvail, "");
			this.helpProvider.SetHelpString(this.lblNotAvail, "");
			this.lblNotAvail.Location = new Point(5, 10);
			this.lblNotAvail.Name = "lblNotAvail";
			this.lblNotAvail.Size = new Size(215, 13);
			this.lblNotAvail.TabIndex = 0;
			this.lblNotAvail.Text = "There are no watch pages available.";
			// 
			// tmDrag
			// 
			this.tmDrag.Interval = 300;
			this.tmDrag.Tick += new EventHandler(this.tmDrag_Tick);
			// 
			// ctxWindow
			// 
			this.helpProvider.SetHelpKeyword(this.ctxWindow, "");
			this.helpProvider.SetHelpString(this.ctxWindow, "");
			this.ctxWindow.Items.AddRange(new ToolStripItem[] {
				this.btnFloat,
				this.btnDock,
				this.btnAutoHide});
			this.ctxWindow.Name = "ctxWindow";
			this.ctxWindow.Size = new Size(129, 70);
			this.ctxWindow.Opening += new CancelEventHandler(this.ctxWindow_Opening);
			// 
			// btnFloat
			// 
			this.btnFloat.Name = "btnFloat";
			this.btnFloat.Size = new Size(128, 22);
			this.btnFloat.Text = "&Float";
			this.btnFloat.ToolTipText = "Float current dockable window";
			this.btnFloat.Click += new EventHandler(this.btnFloat_Click);
			// 
			// btnDock
			// 
			this.btnDock.Name = "btnDock";
			this.btnDock.Size = new Size(128, 22);
			this.btnDock.Text = "&Dock";
			this.btnDock.ToolTipText = "Dock floating window to its original dock position";
			this.btnDock.Click += new EventHandler(this.btnDock_Click);
			// 
			// btnAutoHide
			// 
			this.btnAutoHide.Name = "btnAutoHide";
			this.btnAutoHide.Size = new Size(128, 22);
			this.btnAutoHide.Text = "&Auto Hide";
			this.btnAutoHide.ToolTipText = "Enable auto hide mode for dockable window";
			this.btnAutoHide.Click += new EventHandler(this.btnAutoHide_Click);
			// 
			// WatchPageFileControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tabPages);
			this.helpProvider.SetHelpKeyword(this, "");
			this.helpProvider.SetHelpString(this, "");
			this.Name = "WatchPageFileControl";
			this.Size = new Size(626, 475);
			this.tabPages.ResumeLayout(false);
			this.ctxTabMenu.ResumeLayout(false);
			this.tabNotAvail.ResumeLayout(false);
			this.tableNotAvail.ResumeLayout(false);
			this.plNewPage.ResumeLayout(false);
			this.plNewPage.PerformLayout();
			this.ctxWindow.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		public WatchPageFileControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				// ShutControl calls Manager.Shut, so Manager has to be set before the control is
				// disposed with disposing true.
				ShutControl();
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		[Browsable(false)]
		[Category(PropertyCategory)]
		public bool Modified
		{
			get;
			set;
		}

		[Browsable(false)]
		[Category(PropertyCategory)]
		public String HelpNamespace
		{
			get
			{
				return helpProvider.HelpNamespace;
			}
			set
			{
				helpProvider.HelpNamespace = value;
			}
		}

		/// <summary>
		/// While true, tabPages_SelectedPageChanged skips ActivatePage; the getter is private, so
		/// outside code can raise the flag but not read it.
		/// </summary>
		[Browsable(false)]
		[Category(PropertyCategory)]
		public bool Init
		{
			private get;
			set;
		}
		#region Management functions

		[Browsable(false)]
		[Category(PropertyCategory)]
		public String FontDirectory
		{
			get;
			set;
		}

		[Browsable(false)]
		[Category(PropertyCategory)]
		public String[] LanguageDescriptions
		{
			get;
			set;
		}

        [Browsable(false)]
        [Category(PropertyCategory)]
        public WatchPageManager Manager
        {
            get;
			set;
        }

		/// <summary>
		/// Gives the manager its back-reference to this control; call it after Manager is assigned.
		/// </summary>
		public void InitControl()
		{
			Manager.ContainerControl = this;
		}

		/// <summary>
		/// Init stays raised across Manager.Start and SetPages so that clearing and refilling the
		/// tabs does not activate each page in turn.
		/// </summary>
		public void Start()
		{
			Init = true;
			Manager.Start();
            SetPages();
			Init = false;
		}
        public void Stop()
        {
            Manager.Stop(false);
        }
        public void UpdateControl()
        {
            Manager.Update(); 
        }
		public void LoadControl()
		{
			Manager.Load();
		}
		public bool SaveControl()
		{
			return false;
		}
		public void ShutControl()
		{
			Manager.Shut();
		}
        /// <summary>
        /// Returns true only when the manager hands back a control for the path; its tab is then
        /// found by reference and selected. If no tab hosts that control, SelectedPage is set to
        /// null.
        /// </summary>
        public bool ShowPage(String path = null, String objid = null)
        {
            bool bOk = false;
            WatchPageControl uc = Manager.SetPage(path, null);
            if (!Object.ReferenceEquals(uc, null))
            {
                tabPages.SelectedPage = GetTabFromWatchPage(uc);
                bOk = true;
            }
            return bOk;
        }
        /// <summary>
        /// The manager returns the page's new position, or a negative value when nothing moved. The
        /// tab is matched by the hosted page's name, not by reference, and then reordered to that
        /// position.
        /// </summary>
        public void MovePage(WatchPage wp, int pos)
        {
            pos = this.Manager.MovePage(wp, pos);
            if (pos >= 0)
            {
                string name = wp.Name;
                TD.SandDock.TabPage tp = tabPages.TabPages.Cast<TD.SandDock.TabPage>().ToList().Find(p => String.Equals(GetWatchPageFromTab(p).Property.Name, name));
                if (!Object.ReferenceEquals(tp, null))
                {
                    tabPages.TabPages.SetChildIndex(tp, pos);
                }
            }
        }
        /// <summary>
        /// The placeholder tab is removed first so it never stands beside real pages. The new tab
        /// is appended, then SelectPage moves it to pos; a negative pos leaves it last and selects
        /// it there.
        /// </summary>
        public void AddPage(WatchPage wp, int pos)
        {
            WatchPageControl uc = this.Manager.AddPage(wp, pos);
            if (!Object.ReferenceEquals(uc, null))
            {
                this.tabPages.TabPages.Remove(tabNotAvail);
                var tp = CreateTabPage(uc);
                tabPages.TabPages.Add(tp);
                this.SelectPage(tp, pos);
            }
        }
        /// <summary>
        /// The manager returns the control it removed, and its tab is reached through Parent
        /// because CreateTabPage made that tab the control's parent.
        /// </summary>
        public void DeletePage(String name)
        {
            WatchPageControl uc=this.Manager.DeletePage(name);
            if (!Object.ReferenceEquals(uc, null))
            {
                var tp = uc.Parent as TD.SandDock.TabPage;
                if(!Object.ReferenceEquals(tp,null))
                {
                    tabPages.TabPages.Remove(tp);
                }
            }
        }
        /// <summary>
        /// Used by Cut: the manager removes the page by control reference and reports success, and
        /// only then is the tab dropped.
        /// </summary>
        private void DeletePage(WatchPageControl uc)
        {
            bool ok = this.Manager.DeletePage(uc);
            if (ok)
            {
                var tp = uc.Parent as TD.SandDock.TabPage;
                if (!Object.ReferenceEquals(tp, null))
                {
                    tabPages.TabPages.Remove(tp);
                }
            }
        }
        /// <summary>
        /// The tab is built before the placeholder is removed and is appended last, which
        /// SelectPage's default index relies on to select the new tab.
        /// </summary>
        public void NewPage()
        {
            WatchPageControl uc = this.Manager.NewPage();
            var tp = CreateTabPage(uc);
            this.tabPages.TabPages.Remove(tabNotAvail);
            tabPages.TabPages.Add(tp);
            this.SelectPage(tp);
        }
        #endregion

        #region IUndoable Members

        public bool CanUndo
        {
            get
            {
                WatchPageControl uc = GetSelectedWatchPage();
                return !Object.ReferenceEquals(uc, null) && uc.CanUndo;
            }
        }

        public bool CanRedo
        {
            get
            {
                WatchPageControl uc = GetSelectedWatchPage();
                return !Object.ReferenceEquals(uc, null) && uc.CanRedo;
            }
        }

        public void Undo()
        {
            WatchPageControl uc = GetSelectedWatchPage();
            if (!Object.ReferenceEquals(uc, null))
            {
                uc.Undo();
            }
        }

        public void Redo()
        {
            WatchPageControl uc = GetSelectedWatchPage();
            if (!Object.ReferenceEquals(uc, null))
            {
                uc.Redo();
            }
        }

        #endregion

		#region Tab+page helper functions
		/// <summary>
		/// Handles a user selection change. It re-selects the current tab, which starts the page
		/// and puts it into edit mode, then leaves and stops every other hosted page. Finally
		/// LoadPage makes sure the selected tab holds its control and tells the manager which page
		/// is current.
		/// </summary>
		private void ActivatePage()
		{
            this.SelectPage();
            WatchPageControl ucSel = this.GetSelectedWatchPage();
            var uc_old = from uc in this.GetWatchPagesFromTab() where uc != ucSel select uc;
            foreach (WatchPageControl uc in uc_old)
            {
                uc.LeaveControl();
                uc.Stop(true);
            }
            this.LoadPage();
		}
		/// <summary>
		/// Returns the first WatchPageControl child of the tab, or null for a null tab or one
		/// without such a child, such as the "Not Available" placeholder.
		/// </summary>
		private static WatchPageControl GetWatchPageFromTab(Control tp)
		{
            if (Object.ReferenceEquals(tp, null))
            {
                return null;
            }
            else
            {
			    return (from c in tp.Controls.OfType<WatchPageControl>() select c).FirstOrDefault();
            }
		}
        private WatchPageControl GetSelectedWatchPage()
        {
            TD.SandDock.TabPage tp = this.tabPages.SelectedPage;
            if (Object.ReferenceEquals(tp, null))
            {
                return null;
            }
            else
            {
                WatchPageControl uc = GetWatchPageFromTab(tp);
                return uc;
            }
        }
        /// <summary>
        /// Matches by reference against each tab's hosted control; null when no tab hosts uc.
        /// </summary>
        private TD.SandDock.TabPage GetTabFromWatchPage(WatchPageControl uc)
        {
            var q = from c in tabPages.TabPages.Cast<TD.SandDock.TabPage>()
                    where Object.ReferenceEquals(GetWatchPageFromTab(c), uc)
                    select c;
            return q.FirstOrDefault();
        }
		/// <summary>
		/// The query is deferred, so it reflects the tabs present when it is enumerated, not when
		/// it is created.
		/// </summary>
		private IEnumerable<WatchPageControl> GetWatchPagesFromTab()
		{
			var q = from WatchPageControl c in (from td in tabPages.TabPages.Cast<TD.SandDock.TabPage>()
			                                    from rc in td.Controls.OfType<WatchPageControl>()
			                                    select rc)
			        select c;
			return q;
		}
		/// <summary>
		/// Defaults to the selected tab and does nothing when there is none. A tab without a
		/// control asks the manager for one by the tab's Name and adds whatever it returns; a tab
		/// that already has one only tells the manager, by the control's Name, that this page is
		/// current.
		/// </summary>
		private void LoadPage(TD.SandDock.TabPage tp = null)
		{
            if (Object.ReferenceEquals(tp, null))
			{
				tp = this.tabPages.SelectedPage;
			}
            if (!Object.ReferenceEquals(tp, null))
			{
				WatchPageControl uc = GetWatchPageFromTab(tp);
                if (Object.ReferenceEquals(uc, null))
				{
                    uc = this.Manager.SetPage(tp.Name);
                    if (!Object.ReferenceEquals(uc, null))
					{
						tp.Controls.Add(uc);
					}
				}
                else
                {
                    Manager.SetPage(uc.Name);
                }
			}
		}
        private void tabPages_Enter(object sender, EventArgs e)
        {
            this._enableTabMenu = true;
        }

        private void tabPages_Leave(object sender, EventArgs e)
        {
            this._enableTabMenu = false;
        }

		/// <summary>
		/// The tab copies the control's Text and Name; LoadPage later relies on the tab Name to
		/// fetch the page from the manager. Adding uc makes the tab its parent, which DeletePage
		/// relies on.
		/// </summary>
		private static TD.SandDock.TabPage CreateTabPage(Control uc)
		{
			TD.SandDock.TabPage tp = new TD.SandDock.TabPage()
			{
				Text = uc.Text,
				Name = uc.Name,
			};
			tp.Controls.Add(uc);
			return tp;
		}

		/// <summary>
		/// Re-selects the current tab at its own index, so nothing moves but the page is started
		/// and edited again.
		/// </summary>
		private void SelectPage()
		{
			var tp = this.tabPages.SelectedPage;
            if (!Object.ReferenceEquals(tp, null))
			{
				SelectPage(tp, this.tabPages.SelectedIndex);
			}
		}
		/// <summary>
		/// Init is raised so that setting SelectedIndex does not re-enter ActivatePage. With iIndex
		/// &gt;= 0 the tab is first moved to that position; with -1 the last index is selected
		/// whatever tp's position. For example, with 3 tabs and iIndex -1, SelectedIndex becomes 2,
		/// so callers using the default must have just appended tp.
		/// </summary>
		private void SelectPage(TD.SandDock.TabPage tp, int iIndex = -1)
		{
            if (!Object.ReferenceEquals(tp, null))
			{
				Init = true;
				if (iIndex >= 0)
				{
					this.tabPages.TabPages.SetChildIndex(tp, iIndex);
				}
				else
				{
					iIndex = this.tabPages.TabPages.Count - 1;
				}
				this.tabPages.SelectedIndex = iIndex;
				tp.Focus();
				//Activate choosen page:
				WatchPageControl uc = GetWatchPageFromTab(tp);
				if (!Object.ReferenceEquals(uc, null))
				{
					uc.Start();
					uc.EditPage();
				}
				Init = false;
			}
		}

		/// <summary>
		/// Runs only when the manager's data has a root; otherwise the existing tabs are left as
		/// they are. Clearing also drops the placeholder, which comes back only when the manager
		/// returns no page controls.
		/// </summary>
		private void SetPages()
		{
			Debug.Assert(!Object.ReferenceEquals(Manager, null));
            if (Manager.Data.HasRoot)
			{
				tabPages.TabPages.Clear();
				IList<WatchPageControl> all_UC = this.Manager.EvalPageControls();
				if (all_UC.Count > 0)
				{
					foreach (WatchPageControl uc in all_UC)
					{
						tabPages.TabPages.Add(CreateTabPage(uc));
					}
				}
				else
				{
					ShowNotAvailPage();
				}
			}
		}
        /// <summary>
        /// Unlike SetPages, there is no root check, and an empty list leaves the tab control empty
        /// with no placeholder. Init keeps activation from running while tabs are rebuilt.
        /// </summary>
        public void CreatePages()
        {
            Debug.Assert(!Object.ReferenceEquals(Manager, null));
            Init = true;
            tabPages.TabPages.Clear();
            IList<WatchPageControl> all_UC = this.Manager.CreateAllPages();
            foreach (WatchPageControl uc in all_UC)
            {
                tabPages.TabPages.Add(CreateTabPage(uc));
            }
            Init = false;
        }
		/// <summary>
		/// In service mode the placeholder shows only its message; the hint and the create link are
		/// hidden.
		/// </summary>
		private void ShowNotAvailPage()
		{
			tabPages.TabPages.Add(tabNotAvail);
			this.lblHint.Visible = !this.Manager.Service;
			this.lblCreate.Visible = !this.Manager.Service;
		}
        #endregion

        #region Drag+Drop support

        /// <summary>
        /// Accepts Unicode text when not in service mode. In engineering mode a valid object id is
        /// accepted; otherwise the text must hold page data. Over a root page's tab the effect is
        /// None, yet the method still returns true, so the DragOver handler does not pass the drag
        /// on to a page. Ctrl forces Copy; otherwise Move is used when the source allows it, else
        /// Copy.
        /// </summary>
        private bool DoDragOverPage(DragEventArgs e)
        {
            bool bOk = false;
            if (!this.Manager.Service && e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                string data = e.Data.GetData(DataFormats.UnicodeText).ToString();
                if (this.Manager.Engineering && !String.IsNullOrEmpty(data))
                {
                    bOk = ObjectId.IsValid(data);
                }
                if (!bOk)
                {
                    bOk = WatchPage.HasData(data);
                }
                if (bOk)
                {
                    Point point = tabPages.PointToClient(new Point(e.X, e.Y));
                    TD.SandDock.TabPage tp = this.tabPages.GetTabPageAt(point);
                    if (!Object.ReferenceEquals(tp, null))
                    {
                        WatchPageControl uc = GetWatchPageFromTab(tp);
                        if (!Object.ReferenceEquals(uc, null) && uc.Property.Root)
                        {
                            e.Effect = DragDropEffects.None;
                            bOk = false;
                        }
                    }
                    if (bOk)
                    {
                        if ((e.KeyState & 8) > 0) // CTRL key pressed
                        {
                            e.Effect = DragDropEffects.Copy;
                        }
                        else if ((e.AllowedEffect & DragDropEffects.Move) > 0)
                        {
                            e.Effect = DragDropEffects.Move;
                        }
                        else
                        {
                            e.Effect = DragDropEffects.Copy;
                        }
                    }
                    bOk = true;
                }
            }
            return bOk;
        }
        /// <summary>
        /// Only in engineering mode. drop_index stays -1 when the drop is not over a tab, and drops
        /// onto a root page's tab are ignored. The move flag comes from the effect chosen during
        /// DragOver. A false result makes tabPages_DragDrop hand the drop to the page under the
        /// cursor.
        /// </summary>
        private bool DoDragDropPage(DragEventArgs e)
        {
            bool bOk = false;
            if (this.Manager.Engineering)
            {
                Point point = tabPages.PointToClient(new Point(e.X, e.Y));
                TD.SandDock.TabPage tp = this.tabPages.GetTabPageAt(point);
                int drop_index = -1;
                bool is_root = false;
                if (!Object.ReferenceEquals(tp, null))
                {
                    drop_index = this.tabPages.TabPages.IndexOf(tp);
                    WatchPageControl uc = GetWatchPageFromTab(tp);
                    is_root = !Object.ReferenceEquals(uc, null) && uc.Property.Root;
                }
                if (!is_root && e.Data.GetDataPresent(DataFormats.UnicodeText))
                {
                    var data = e.Data.GetData(DataFormats.UnicodeText) as String;
                    bool move = (e.Effect==DragDropEffects.Move);
                    bOk = PastePage(data, drop_index,move);
                }
            }
            return bOk;
        }
        /// <summary>
        /// Starts a drag with this tab as the source. The page is stamped with the manager's
        /// instance and serialized as text. Copy is always offered, and Move only for non-root
        /// pages. When the target reports Move, the page leaves the file data and the tab is
        /// removed under Init, so no other page is activated by that removal. Returns true whenever
        /// the tab hosts a page, whatever the drop result.
        /// </summary>
        private bool DoDragDropPage(TD.SandDock.TabPage tp)
        {
            bool bOk = false;
            if (!Object.ReferenceEquals(tp, null))
            {
                WatchPageControl uc = GetWatchPageFromTab(tp);
                if (!Object.ReferenceEquals(uc, null))
                {
                    WatchPage wp = uc.Property;
                    DataObject dataObject = new DataObject();
                    wp.Instance = this.Manager.Data.Instance;
                    dataObject.SetText(wp.Data, TextDataFormat.UnicodeText);
                    DragDropEffects ddo = DragDropEffects.Copy;
                    if (!wp.Root)
                    {
                        ddo |= DragDropEffects.Move;
                    }
                    DragDropEffects dde = this.DoDragDrop(dataObject, ddo);
                    if (DragDropEffects.Move == dde)
                    {
                        if (this.Manager.FileData.RemovePageByRef(wp))
                        {
                            this.Manager.Modified = true;
                        }
                        int iPage = this.tabPages.TabPages.IndexOf(tp);
                        if (iPage >= 0)
                        {
                            uc.Stop();
                            Init = true;
                            tabPages.TabPages.RemoveAt(iPage);
                            Init = false;
                            this.Manager.Modified = true;
                        }
                    }
                    bOk = true;
                }
            }
            return bOk;
        }
        /// <summary>
        /// Drives the Paste item's enabled state; it checks only for page data, not for object ids.
        /// </summary>
        private bool IsPastePage()
        {
            bool bOk = false;
            if (this.Manager.Engineering && Clipboard.ContainsText(TextDataFormat.UnicodeText))
            {
                String data = Clipboard.GetText(TextDataFormat.UnicodeText);
                bOk = WatchPage.HasData(data);
            }
            return bOk;
        }
        /// <summary>
        /// The instance is written into the page before serializing, so a later paste can tell
        /// whether the text came from the same instance (see PastePage).
        /// </summary>
        private void CopyPage(WatchPage wp)
        {
            wp.Instance = this.Manager.Data.Instance;
            var data = wp.Data;
            Clipboard.SetText(data, TextDataFormat.UnicodeText);
        }
        /// <summary>
        /// target is the page on the tab at index tabpage, or null when the index is out of range
        /// or the tab hosts no page. In engineering mode, text that is a valid object id is
        /// assigned to the page on that tab. Any other text holding page data becomes a new
        /// non-root page placed through UpdatePage against target. A copy gets a fresh page name
        /// and a move keeps its own. Page links are rewritten only for moves within the same
        /// instance.
        /// </summary>
        private bool PastePage(String data,int tabpage,bool move=false)
        {
            bool bOk = false;
            WatchPage target = null;
            if (tabpage >= 0 && tabpage < this.tabPages.TabPages.Count)
            {
                WatchPageControl ucTarget = GetWatchPageFromTab(this.tabPages.TabPages[tabpage]);
                if (!Object.ReferenceEquals(ucTarget, null))
                {
                    target = ucTarget.Property;
                }
            }
            if (this.Manager.Engineering && !String.IsNullOrEmpty(data))
            {
                bOk = ObjectId.IsValid(data);
            }
            if (bOk)
            {
                if (tabpage >= 0)
                {
                    TD.SandDock.TabPage tp = this.tabPages.TabPages[tabpage];
                    WatchPageControl uc = GetWatchPageFromTab(tp);
                    if (!Object.ReferenceEquals(uc, null))
                    {
                        uc.Property.ObjectId =new ObjectId(data,-1);
                    }
                }
            }
            else if (WatchPage.HasData(data))
            {
                WatchPage wp=this.Manager.FileData.CreatePage(data);
                wp.Root = false;
                String name = wp.Name;
                if (!move)
                {
                    wp.Name = this.Manager.FileData.NewPageName();
                }
                this.Manager.FileData.UpdatePage(target, wp);
                if (move && this.Manager.Data.Instance == wp.Instance)
                {
                    this.Manager.Data.ReplacePageLink(name, wp.Name, this.Manager.FileData.Name);
                }
                bOk = true;
            }
            if (bOk)
            {
                this.Manager.Modified = true;
            }
            return bOk;
        }
        #endregion

        #region Control events

        /// <summary>
        /// Remembers the activated dock control for the window context menu.
        /// </summary>
        private void sandDockManager_DockControlActivated(object sender, TD.SandDock.DockControlEventArgs e)
        {
            this._dockWindow = e.DockControl;
        }

        private void sandDockManager_ShowControlContextMenu(object sender, TD.SandDock.ShowControlContextMenuEventArgs e)
        {
            // _dockWindow must already be set by an activation before this menu is shown.
            ctxWindow.Show(this._dockWindow, e.Position);
        }

        /// <summary>
        /// Dock is shown only for a floating window, and Float and Auto Hide only for a docked one;
        /// the Auto Hide check mark mirrors Collapsed.
        /// </summary>
        private void ctxWindow_Opening(object sender, CancelEventArgs e)
        {
            bool located = this._dockWindow.DockSituation == TD.SandDock.DockSituation.Docked;
            btnDock.Visible = this._dockWindow.DockSituation == TD.SandDock.DockSituation.Floating;
            btnFloat.Visible = located;
            btnAutoHide.Visible = located;
            btnAutoHide.Checked = this._dockWindow.Collapsed;
        }

        private void btnFloat_Click(object sender, EventArgs e)
        {
            if (!Object.ReferenceEquals(null, this._dockWindow))
            {
                if (this._dockWindow.DockSituation == TD.SandDock.DockSituation.Docked)
                {
                    // The window is expanded before it floats, so an auto-hidden window does not
                    // float collapsed.
                    this._dockWindow.Collapsed = false;
                    this._dockWindow.OpenFloating();
                }
            }
        }

        private void btnDock_Click(object sender, EventArgs e)
        {
            if (!Object.ReferenceEquals(null, this._dockWindow))
            {
                if (this._dockWindow.DockSituation == TD.SandDock.DockSituation.Floating)
                {
                    this._dockWindow.OpenDocked(TD.SandDock.WindowOpenMethod.OnActivate);
                }
            }
        }

        private void btnAutoHide_Click(object sender, EventArgs e)
        {
            if (!Object.ReferenceEquals(null, this._dockWindow))
            {
                this._dockWindow.Collapsed = !this._dockWindow.Collapsed;
            }
        }

        #region Popup menu handlers
        /// <summary>
        /// The menu opens only while the tab control has focus. The selected page leaves its
        /// current edit first. Cut is disabled for a root page; Cut, Paste and the separator are
        /// shown only in engineering mode, while Copy and Refresh always are.
        /// </summary>
        private void ctxTabMenu_Opening(object sender, CancelEventArgs e)
        {
            if (this._enableTabMenu)
            {
                bool is_root = false;
                WatchPageControl uc = GetSelectedWatchPage();
                if (!Object.ReferenceEquals(uc, null))
                {
                    uc.LeaveControl();
                    is_root = uc.Property.Root;
                }
                btnCutTab.Enabled = !is_root;
                btnCutTab.Visible=this.Manager.Engineering;
                btnPasteTab.Enabled = IsPastePage();
                btnPasteTab.Visible = this.Manager.Engineering;
                mnuTabSep2.Visible = this.Manager.Engineering;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void btnCutTab_Click(object sender, EventArgs e)
        {
            if (this._enableTabMenu && this.Manager.Engineering)
            {
                WatchPageControl uc = GetSelectedWatchPage();
                if (!Object.ReferenceEquals(uc, null))
                {
                    if (!uc.Property.Root) // don't cut root page
                    {
                        // The page is put on the clipboard before it is deleted, so a paste can
                        // restore it.
                        this.CopyPage(uc.Property);
                        this.DeletePage(uc);
                    }
                }
            }
        }

        private void btnCopyTab_Click(object sender, EventArgs e)
        {
            if (this._enableTabMenu)
            {
                WatchPageControl uc = GetSelectedWatchPage();
                if (!Object.ReferenceEquals(uc, null))
                {
                    this.CopyPage(uc.Property);
                }
            }
        }

        private void btnPasteTab_Click(object sender, EventArgs e)
        {
            if (this.Manager.Engineering && this._enableTabMenu && Clipboard.ContainsText(TextDataFormat.UnicodeText))
            {
                String data = Clipboard.GetText(TextDataFormat.UnicodeText);
                // The selected tab is the paste target; a valid object id is applied to that page,
                // and page data is placed against it.
                int tabpage = tabPages.SelectedIndex;
                this.PastePage(data, tabpage);
            }
        }

        private void btnRefreshTab_Click(object sender, EventArgs e)
        {
            if (this._enableTabMenu)
            {
                WatchPageControl uc = GetSelectedWatchPage();
                if (!Object.ReferenceEquals(uc, null))
                {
                    // Only the selected page is updated.
                    uc.UpdateControl();
                }
            }
        }
        #endregion

        private void lblCreate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Outside engineering mode the link does nothing, and ShowNotAvailPage also hides it
            // in service mode.
            if (this.Manager.Engineering)
            {
                this.NewPage();
            }
        }

        private void tmDrag_Tick(object sender, EventArgs e)
        {
            // The timer is switched off first so each arming yields one tick. Tag is left set
            // until MouseUp, which keeps MouseMove from arming it again during the same press.
            this.tmDrag.Enabled = false;
            var tp = this.tmDrag.Tag as TD.SandDock.TabPage;
            if(!Object.ReferenceEquals(tp,null))
            {
                if (DoDragDropPage(tp))
                {
                    WatchPageControl uc = GetWatchPageFromTab(tp);
                    // uc is not null here, because DoDragDropPage returns true only when the tab
                    // hosts a page.
                    this.Manager.OnUpdatePage(uc.Property.Name);
                }
            }
        }

        private void tabPages_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The timer is armed only when it is idle and no tab is pending in Tag, so one
                // press starts at most one drag.
                if (!this.tmDrag.Enabled)
                {
                    Point point = new Point(e.X, e.Y);
                    TD.SandDock.TabPage tp = this.tabPages.GetTabPageAt(point);
                    if (!Object.ReferenceEquals(tp, null) && Object.ReferenceEquals(tmDrag.Tag, null))
                    {
                        this.tmDrag.Tag = tp;
                        this.tmDrag.Enabled = true;
                    }
                }
            }
        }

        private void tabPages_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button cancels a pending drag and clears Tag so the next press can arm
            // the timer.
            this.tmDrag.Enabled = false;
            this.tmDrag.Tag = null;
        }

        private void tabPages_MouseDown(object sender, MouseEventArgs e)
        {
            WatchPageControl uc;
            if (e.Button == MouseButtons.Left)
            {
                switch (e.Clicks)
                {
                    // A left double-click on empty strip space creates a new page, in engineering
                    // mode only, as the create link does.
                    case 2:
                        if (this.Manager.Engineering && Object.ReferenceEquals(this.tabPages.GetTabPageAt(new Point(e.X, e.Y)), null))
                            NewPage();
                        break;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // A right-click selects the tab under the cursor before the context menu opens, so
                // the menu items act on that page.
                Point point = new Point(e.X, e.Y);
                TD.SandDock.TabPage tp = this.tabPages.GetTabPageAt(point);
                if (!Object.ReferenceEquals(tp, null))
                {
                    uc = GetWatchPageFromTab(tp);
                    if (!Object.ReferenceEquals(uc, null))
                    {
                        uc.LeaveControl();
                        int iIndex = this.tabPages.TabPages.IndexOf(tp);
                        SelectPage(tp, iIndex);
                    }
                }
            }
        }

        private void tabPages_MouseClick(object sender, MouseEventArgs e)
        {
            // A left click on a tab puts its page back into edit mode without changing the
            // selection.
            if (e.Button == MouseButtons.Left)
            {
                Point point = new Point(e.X, e.Y);
                TD.SandDock.TabPage tp = this.tabPages.GetTabPageAt(point);
                if (!Object.ReferenceEquals(tp, null))
                {
                    WatchPageControl uc = GetWatchPageFromTab(tp);
                    if (!Object.ReferenceEquals(uc, null))
                    {
                        uc.LeaveControl();
                        uc.EditPage();
                    }
                }
            }
        }

        private void tabPages_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Outside service mode, a double-click on a tab selects it and so starts and edits its
            // page.
            if (!this.Manager.Service)
            {
                Point point = new Point(e.X, e.Y);
                TD.SandDock.TabPage tp = this.tabPages.GetTabPageAt(point);
                if (!Object.ReferenceEquals(tp, null))
                {
                    WatchPageControl uc = GetWatchPageFromTab(tp);
                    if (!Object.ReferenceEquals(uc, null))
                    {
                        uc.LeaveControl();
                        int iIndex = this.tabPages.TabPages.IndexOf(tp);
                        SelectPage(tp, iIndex);
                    }
                }
            }
        }

        private void tabPages_DragOver(object sender, DragEventArgs e)
        {
            // When the drag is not a page drag, the hovered tab is selected, so the user can
            // switch tabs while dragging, and the drag is handed to that tab's page control.
            if (!DoDragOverPage(e))
            {
                Point point = tabPages.PointToClient(new Point(e.X, e.Y));
                TD.SandDock.TabPage tp = this.tabPages.GetTabPageAt(point);
                if (!Object.ReferenceEquals(tp, null))
                {
                    int iIndex = this.tabPages.TabPages.IndexOf(tp);
                    if (iIndex >= 0)
                    {
                        SelectPage(tp, iIndex);
                    }
                    TD.SandDock.TabPage selTabPage = this.tabPages.SelectedPage;
                    if (!Object.ReferenceEquals(selTabPage, null))
                    {
                        WatchPageControl uc = GetWatchPageFromTab(selTabPage);
                        if (!Object.ReferenceEquals(uc, null))
                        {
                            uc.DoDragOver(e);
                        }
                    }
                }
            }
        }

        private void tabPages_DragDrop(object sender, DragEventArgs e)
        {
            // When the drop did not add or change a page, the page under the cursor handles it
            // itself and the manager is told that this page was updated.
            if (!DoDragDropPage(e))
            {
                Point point = tabPages.PointToClient(new Point(e.X, e.Y));
                TD.SandDock.TabPage tp = this.tabPages.GetTabPageAt(point);
                if (!Object.ReferenceEquals(tp, null))
                {
                    WatchPageControl uc = GetWatchPageFromTab(tp);
                    if (!Object.ReferenceEquals(uc, null))
                    {
                        uc.DoDragDrop(e);
                        this.Manager.OnUpdatePage(uc.Property.Name);
                    }
                }
            }
        }

        private void tabPages_SelectedPageChanged(object sender, EventArgs e)
        {
            // Init screens out selection changes made by this control's own code, so only changes
            // made by the user trigger ActivatePage.
            if (!Init)
            {
                ActivatePage();
            }
        }
        #endregion
    }
}
