/*
 * A WinForms control that shows one tab per scheduler week visible at the current security level,
 * each tab hosting a SchedulerControl, with a shared "not available" tab when none is visible.
 * LoadControl fills the single Scheduler model from an XML node or the project directory.
 * UpdateControl then pushes the shared settings to any existing pages, checks the model and
 * rebuilds the tabs. Start resets every page and starts only the selected one; each later
 * ItemsRead from a page starts the next page that hasn't started. Child events are passed outward,
 * and any child change sets Modified, which raises ControlModified and lets a handler override the
 * flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using RainbowData;
using RainbowData.Objects;
using TD.SandDock;
using static RainbowData.ObjectId;
using TabControl = TD.SandDock.TabControl;
using TabPage = TD.SandDock.TabPage;

namespace SeldeVia
{
    public sealed class SchedulersControl : UserControl, IModifiable
    {
        private const string PropertyCategory = "Misc";
        private bool _modified;
        /// <summary>
        /// Stays -1 until Settings is called; it is passed unchanged to each page when
        /// CreateScheduler builds it.
        /// </summary>
        private int _language = -1;
        private int _engUnit;
        /// <summary>
        /// Stays -1 until Settings is called; it decides which weeks GetVisibleSchedulers returns,
        /// limits the security choices in the edit dialog, and decides whether an edited week keeps
        /// its tab.
        /// </summary>
        private int _secLevel = -1;
        /// <summary>
        /// The one scheduler model; every page is created from a week returned by its
        /// GetVisibleSchedulers, and Save writes this model.
        /// </summary>
        private readonly Scheduler _data = new Scheduler();
        /// <summary>
        /// Remote manager handed to each page at creation and again in SetProperties; Dispose sets
        /// it to null.
        /// </summary>
        private object _com;

        private IContainer components;
        private SandDockManager sandDockManager;
        private HelpProviderEx helpProvider;
        private TabControl tabSchedulers;
        private ToolTip toolTip;
        private ContextMenuStrip ctxTabMenu;
        private ToolStripMenuItem mnuRefresh;
        /// <summary>
        /// Placeholder page reused across rebuilds: ClearPages removes it without disposing it, and
        /// only Dispose releases it.
        /// </summary>
        private TabPage tabNotAvail;
        private TableLayoutPanel tableNotAvail;
        private Label lblNotAvail;
        private ToolStripMenuItem mnuSearchBrowser;
        private ToolStripSeparator mnuSep1;
        private ToolStripMenuItem mnuEdit;
        private ToolStripSeparator mnuSep2;

        /// <summary>
        /// Raised when the scheduler data have been modified
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;

        /// <summary>
        /// Raised when a scheduler reports a warning
        /// </summary>
        public event EventHandler<ErrorMessageEventArgs> ControlWarning;

        /// <summary>
        /// Raised when an error occurs
        /// </summary>
        public event EventHandler<ErrorMessageEventArgs> ControlError;

        /// <summary>
        /// Raised when a scheduler requests its calendar
        /// </summary>
        public event EventHandler<ObjectEventArgs> ControlCalendar;

        /// <summary>
        /// Raised when an object id should be selected in the object browser
        /// </summary>
        public event EventHandler<ObjectEventArgs> ObjectIdSelect;

        /// <summary>
        /// Default constructor
        /// </summary>
        public SchedulersControl()
        {
            InitializeComponent();
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // Pages are cleared first so each child drops its interface reference and each
            // scheduler page is disposed before the components.
            ClearPages();

            if (disposing && components != null)
            {
                components.Dispose();
                // Disposed on its own because ClearPages may have taken it out of the tab control,
                // so disposing the tab control would not reach it.
                tabNotAvail.Dispose();
            }

            SetInterface(null);
            ObjectTypeDescriptionUnmanaged = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets or sets <see langword="true"/> if the scheduler data have been modified
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Modified
        {
            get => _modified;
            // Goes through OnControlModified, so setting true stores whatever e.Modified a
            // ControlModified handler leaves, while setting false stores false without raising the
            // event.
            set => _modified = OnControlModified(value);
        }

        /// <summary>
        /// Update the control Help Namespace property
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string HelpNamespace
        {
            get => helpProvider.HelpNamespace;
            set => helpProvider.HelpNamespace = value;
        }

        /// <summary>
        /// Update the control Active property
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Active
        {
            set { }
        }

        /// <summary>
        /// Gets or sets <see langword="true"/> if the controller is connected
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool Online { private get; set; }

        /// <summary>
        /// Return control to the object type description
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public object ObjectTypeDescriptionUnmanaged { private get; set; }

        /// <summary>
        /// Gets or sets the object instance data
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public ObjectInstanceData ObjectInstanceData { private get; set; }

        /// <summary>
        /// Gets or sets the default object instance data
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public ObjectInstanceData ObjectInstanceDataDefault { private get; set; }

        /// <summary>
        /// Gets or sets <see langword="true"/> if run as service application
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool Service { private get; set; }

        /// <summary>
        /// Gets or sets the security description
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public string[] SecurityDescriptions { private get; set; }


        /// <summary>
        /// Control specific settings
        /// </summary>
        /// <param name="language"><see cref="ObjectDescription.Language"/></param>
        /// <param name="engUnit"><see cref="ObjectDescription.EngUnit"/></param>
        /// <param name="secLevel"><see cref="ObjectDescription.SecurityLevelRead"/></param>
        public void Settings(int language, int engUnit, int secLevel)
        {
            // Only pages created afterwards receive these values, so call this before
            // UpdateControl; existing pages keep theirs until the next rebuild.
            _language = language;
            _engUnit = engUnit;
            _secLevel = secLevel;
        }

        /// <summary>
        /// Gets or sets the Rainbow Project directory
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public string ProjectDirectory { private get; set; }

        /// <summary>
        /// Sets the remote object instance manager
        /// </summary>
        /// <param name="com">The remote object instance manager</param>
        public void SetInterface(object com)
        {
            _com = com;
        }

        /// <summary>
        /// Start all schedulers
        /// </summary>
        public void Start()
        {
            // SetProperties stops every page and clears Started, so after this only the selected
            // page runs; the others start later through ItemsRead or a tab selection.
            SetProperties();
            StartScheduler();
        }


        /// <summary>
        /// Stop all schedulers
        /// </summary>
        public void Stop()
        {
            // The placeholder page yields null from GetSchedulerFromTab, because its first control
            // is a TableLayoutPanel, so it is skipped.
            foreach (SchedulerControl uc in tabSchedulers.TabPages.Cast<TabPage>().Select(GetSchedulerFromTab)
                .Where(uc => !ReferenceEquals(uc, null)))
            {
                uc.Stop();
            }
        }

        /// <summary>
        /// Load schedulers from Xml node or from file (if not found)
        /// </summary>
        /// <param name="sched">The scheduler xml node</param>
        public void LoadControl(XmlNode sched = null)
        {
            // Old pages go away before the model changes so no tab keeps showing a previous week;
            // no new pages are built here, so UpdateControl is needed to show the loaded data.
            ClearPages();

            if (ReferenceEquals(sched, null))
            {
                // With no node given, the model loads from the project directory.
                _data.Load(ProjectDirectory);
            }
            else
            {
                _data.Load(sched);
            }
        }

        /// <summary>
        /// Save scheduler data to file
        /// </summary>
        public void SaveControl()
        {
            // In service mode nothing is written to disk.
            if (!Service)
            {
                _data.Save(ProjectDirectory);
            }
        }

        /// <summary>
        /// Update the schedulers and rebuild the scheduler pages
        /// </summary>
        public void UpdateControl()
        {
            SetProperties();
            EvalSchedulers();
        }

        private void ClearPages()
        {
            // The list is copied first because TabPages.Clear empties the collection that the
            // dispose loop below needs.
            List<TabPage> pages = tabSchedulers.TabPages.Cast<TabPage>().ToList();
            foreach (SchedulerControl uc in pages.Select(GetSchedulerFromTab)
                .Where(uc => !ReferenceEquals(uc, null)))
            {
                // Each child drops its remote interface before its page is disposed.
                uc.SetInterface(null);
            }

            tabSchedulers.TabPages.Clear();
            // The placeholder is kept alive so ShowNotAvailPage can add it again.
            foreach (TabPage tp in pages.Where(tp => !ReferenceEquals(tp, tabNotAvail)))
            {
                tp.Dispose();
            }
        }

        private static SchedulerControl GetSchedulerFromTab(TabPage tp)
        {
            // Returns null for a null page or for a page whose first control is not a
            // SchedulerControl, such as the placeholder.
            return ReferenceEquals(tp, null) ? null : tp.Controls[0] as SchedulerControl;
        }

        /// <summary>
        /// Copies the current shared state onto every existing page and leaves each one stopped
        /// with Started false; Start and UpdateControl both begin with this.
        /// </summary>
        private void SetProperties()
        {
            foreach (TabPage tp in tabSchedulers.TabPages)
            {
                SchedulerControl uc = GetSchedulerFromTab(tp);
                if (ReferenceEquals(uc, null)) continue;
                uc.Online = Online;
                uc.ObjectTypeDescriptionUnmanaged = ObjectTypeDescriptionUnmanaged;
                uc.ObjectInstanceData = ObjectInstanceData;
                uc.ObjectInstanceDataDefault = ObjectInstanceDataDefault;
                uc.SetInterface(_com);
                uc.Stop();
                uc.Started = false;
            }
        }

        private void CreateScheduler(Scheduler.Week sched)
        {
            // A new page gets the shared state at creation, and Settings passes the language, unit
            // and security level stored by this control.
            SchedulerControl ucSched = new SchedulerControl
            {
                Dock = DockStyle.Fill,
                Property = sched,
                Online = Online,
                HelpNamespace = HelpNamespace,
                ObjectTypeDescriptionUnmanaged = ObjectTypeDescriptionUnmanaged,
                ObjectInstanceData = ObjectInstanceData,
                ObjectInstanceDataDefault = ObjectInstanceDataDefault,
                Service = Service,
                Text = sched.DisplayName
            };
            ucSched.SetInterface(_com);
            ucSched.Settings(_language, _engUnit, _secLevel);
            ucSched.SetInterface(_com);
            // Child events are forwarded outward, mark this control modified, open the edit
            // dialog, or drive the start chain in ucSched_ItemsRead.
            ucSched.ObjectIdSelect += ucSched_ObjectIdSelect;
            ucSched.ControlModified += ucSched_ControlModified;
            ucSched.ControlError += ucSched_ControlError;
            ucSched.ControlWarning += ucSched_ControlWarning;
            ucSched.ControlCalendar += ucSched_ControlCalendar;
            ucSched.ControlEdit += ucSched_ControlEdit;
            ucSched.ItemsRead += ucSched_ItemsRead;

            // The tab text and its tooltip both use the display name; tabSchedulers_MouseMove
            // copies this tooltip onto the tab control.
            TabPage tp = new TabPage();
            tp.Controls.Add(ucSched);
            tp.Text = sched.DisplayName;
            toolTip.SetToolTip(tp, sched.DisplayName);
            tabSchedulers.TabPages.Add(tp);
        }

        private void ucSched_ItemsRead(object sender, InformationEventArgs e)
        {
            // Starts at most one page per event, the first in tab order that hasn't started. With
            // three pages where StartScheduler started page 2, the next ItemsRead starts page 1
            // and the one after starts page 3; once every page has started, sc is null and nothing
            // happens.
            SchedulerControl sc = tabSchedulers.TabPages.Cast<TabPage>().Select(GetSchedulerFromTab).FirstOrDefault(us => !ReferenceEquals(us, null) && !us.Started);
            sc?.Start();
        }

        private void ucSched_ControlEdit(object sender, ObjectEventArgs e)
        {
            // A page's own edit request opens the dialog for that page, whichever tab is selected.
            if (sender is SchedulerControl ucSched)
            {
                EditPage(ucSched);
            }
        }

        private void EditPage()
        {
            // The context-menu path edits the selected page and does nothing when the placeholder
            // is selected.
            TabPage tp = tabSchedulers.SelectedPage;
            SchedulerControl ucSched = GetSchedulerFromTab(tp);
            if (!ReferenceEquals(ucSched, null))
            {
                EditPage(ucSched);
            }
        }

        private void EditPage(SchedulerControl ucSched)
        {
            Scheduler.Week sched = ucSched.Property;
            SchedulerEditForm seForm = new SchedulerEditForm
            {
                MappingCloud = sched.MappingCloud
            };
            // The dialog's security choices are bounded by the current security level.
            seForm.SetSecurity(SecurityDescriptions, _secLevel);
            seForm.SecurityLevelRead = sched.SecurityLevelRead;
            // A negative write level counts as unset, so the dialog starts with the read level for
            // writing too.
            seForm.SecurityLevelWrite = sched.SecurityLevelWrite < 0
                ? sched.SecurityLevelRead
                : sched.SecurityLevelWrite;

            if (DialogResult.OK == seForm.ShowDialog(this))
            {
                seForm.UpdateData(sched);
                // If the new read level hides the week from the current level, the page is stopped
                // and its tab removed instead of refreshed, and the first remaining tab is
                // selected.
                if (sched.IsVisible(_secLevel))
                {
                    ucSched.UpdateControl();
                }
                else
                {
                    ucSched.Stop();
                    if (ucSched.Parent is TabPage tp)
                    {
                        tabSchedulers.TabPages.Remove(tp);
                        if (tabSchedulers.TabPages.Count > 0)
                        {
                            tabSchedulers.SelectedIndex = 0;
                        }
                    }
                }
                // Only an OK result marks the data modified; Cancel leaves the week and the pages
                // unchanged.
                Modified = true;
            }
        }

        private void EvalSecLevel()
        {
            // Clears pages itself so the rebuild starts empty even when called on its own.
            ClearPages();
            IList<Scheduler.Week> visws = _data.GetVisibleSchedulers(_secLevel);
            foreach (var sched in visws)
            {
                CreateScheduler(sched);
            }

            // The placeholder is added only when no week is visible at the current level.
            if (tabSchedulers.TabPages.Count == 0)
            {
                ShowNotAvailPage();
            }
        }

        private void ShowNotAvailPage()
        {
            tabSchedulers.TabPages.Add(tabNotAvail);
        }

        private void StartScheduler()
        {
            // Starts the selected page only once; selecting the placeholder does nothing because
            // it yields no SchedulerControl.
            TabPage tp = tabSchedulers.SelectedPage;
            SchedulerControl ucSched = GetSchedulerFromTab(tp);
            if (!ReferenceEquals(ucSched, null) && !ucSched.Started)
            {
                ucSched.Start();
            }
        }

        private void EvalSchedulers()
        {
            try
            {
                // Check reports whether the model changed in a way that needs saving; in service
                // mode Modified is not raised, matching SaveControl, which writes nothing then.
                bool needsave = _data.Check(ObjectInstanceData, ObjectInstanceDataDefault, Service);
                if (needsave && !Service)
                {
                    Modified = true;
                }
                ClearPages();
                EvalSecLevel();
            }
            catch (Exception ex)
            {
                // Any exception from the check or the rebuild goes to OnControlError, which shows
                // a message box when nobody listens.
                OnControlError(ex.Message);
            }
        }

        private void SchedulersControl_Load(object sender, EventArgs e)
        {
            // Raises ControlModified if the flag was already true before the control loaded; the
            // return value is dropped, so a handler cannot change _modified here.
            OnControlModified(Modified);
        }

        private void ucSched_ObjectIdSelect(object sender, ObjectEventArgs e)
        {
            ObjectIdSelect?.Invoke(sender, e);
        }

        private void ucSched_ControlWarning(object sender, ErrorMessageEventArgs e)
        {
            ControlWarning?.Invoke(sender, e);
        }

        private void ucSched_ControlError(object sender, ErrorMessageEventArgs e)
        {
            ControlError?.Invoke(sender, e);
        }

        private void ucSched_ControlModified(object sender, ModifiedEventArgs e)
        {
            // Any change reported by a child marks this control modified; the child's event
            // arguments are not used.
            if (sender is SchedulerControl ucSched)
            {
                Modified = true;
            }
        }

        private void ucSched_ControlCalendar(object sender, ObjectEventArgs e)
        {
            ControlCalendar?.Invoke(sender, e);
        }

        private void ctxTabMenu_Opening(object sender, CancelEventArgs e)
        {
            // The menu is suppressed in service mode and on the placeholder tab, where no menu
            // item has a page to act on.
            if (Service || ReferenceEquals(tabSchedulers.SelectedPage, tabNotAvail))
            {
                e.Cancel = true;
            }
        }

        private void mnuEdit_Click(object sender, EventArgs e)
        {
            if (!Service)
            {
                EditPage();
            }
        }

        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            UpdateControl();
        }

        private void mnuSearchBrowser_Click(object sender, EventArgs e)
        {
            // A negative index means no tab is selected.
            if (Service || tabSchedulers.SelectedIndex < 0) return;
            TabPage tp = tabSchedulers.SelectedPage;
            SchedulerControl ucSched = GetSchedulerFromTab(tp);
            if (!ReferenceEquals(ucSched, null))
            {
                OnObjectIdSelect(ucSched.Property.ObjectId);
            }
        }

        private void tabSchedulers_SelectedPageChanged(object sender, EventArgs e)
        {
            StartScheduler();
        }

        private void tabSchedulers_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click selects the tab under the cursor, so the context menu that follows
            // acts on that tab; the placeholder tab is not selected this way.
            if (e.Button != MouseButtons.Right) return;
            Point p = new Point(e.X, e.Y);
            TabPage tp = tabSchedulers.GetTabPageAt(p);
            if (ReferenceEquals(tp, null)) return;
            SchedulerControl ucSched = GetSchedulerFromTab(tp);
            if (ReferenceEquals(ucSched, null)) return;
            int indx = tabSchedulers.TabPages.IndexOf(tp);
            tabSchedulers.SelectedIndex = indx;
        }

        private void tabSchedulers_MouseMove(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            TabPage tp = tabSchedulers.GetTabPageAt(p);
            if (ReferenceEquals(null, tp)) return;
            // The hovered tab's tooltip is copied to the tab control only when it differs, so the
            // tooltip is not reset on every mouse move.
            string toolTip1 = toolTip.GetToolTip(tp);
            string toolTip2 = toolTip.GetToolTip(tabSchedulers);
            if (toolTip1 != toolTip2)
            {
                toolTip.SetToolTip(tabSchedulers, toolTip1);
            }
        }

        private void OnControlError(string message)
        {
            // With no subscriber, the error is shown in a message box captioned with this
            // control's Text.
            if (ReferenceEquals(ControlError, null))
            {
                MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // ReSharper disable once UseObjectOrCollectionInitializer
            ErrorMessageEventArgs e = new ErrorMessageEventArgs(message);
            ControlError(this, e);
        }

        private void OnObjectIdSelect(ObjectId objectId)
        {
            // With no subscriber, the request is dropped.
            if (!ReferenceEquals(ObjectIdSelect, null))
            {
                // ReSharper disable once UseObjectOrCollectionInitializer
                ObjectEventArgs e = new ObjectEventArgs(objectId);
                ObjectIdSelect(this, e);
            }
        }

        /// <summary>
        /// Invokes the ControlModified event if modified is set <see langword="true"/>
        /// </summary>
        /// <param name="modified"><see langword="true"/> to raise the ControlModified event</param>
        /// <returns>Modified value</returns>
        private bool OnControlModified(bool modified)
        {
            // Raised only for true; a handler that sets e.Modified to false keeps the control
            // unmodified. For example, Modified = true with such a handler stores false.
            if (modified && !ReferenceEquals(ControlModified, null))
            {
                // ReSharper disable once UseObjectOrCollectionInitializer
                ModifiedEventArgs e = new ModifiedEventArgs(true);
                ControlModified(this, e);
                modified = e.Modified;
            }

            return modified;
        }

        /// <summary>
        /// Builds the tab control with the placeholder as its initial page and gives the context
        /// menu to both the tab control and this control, with F4 for edit, F5 for refresh and
        /// Alt+B for the browser search.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            sandDockManager = new SandDockManager();
            helpProvider = new HelpProviderEx();
            tabSchedulers = new TabControl();
            ctxTabMenu = new ContextMenuStrip(components);
            mnuEdit = new ToolStripMenuItem();
            mnuSep1 = new ToolStripSeparator();
            mnuRefresh = new ToolStripMenuItem();
            mnuSep2 = new ToolStripSeparator();
            mnuSearchBrowser = new ToolStripMenuItem();
            tabNotAvail = new TabPage();
            tableNotAvail = new TableLayoutPanel();
            lblNotAvail = new Label();
            toolTip = new ToolTip(components);
            tabSchedulers.SuspendLayout();
            ctxTabMenu.SuspendLayout();
            tabNotAvail.SuspendLayout();
            tableNotAvail.SuspendLayout();
            SuspendLayout();
            // 
            // sandDockManager
            // 
            sandDockManager.DockSystemContainer = this;
            sandDockManager.OwnerForm = null;
            // 
            // tabSchedulers
            // 
            tabSchedulers.ContextMenuStrip = ctxTabMenu;
            tabSchedulers.Controls.Add(tabNotAvail);
            tabSchedulers.Dock = DockStyle.Fill;
            helpProvider.SetHelpKeyword(tabSchedulers, "");
            helpProvider.SetHelpString(tabSchedulers, "");
            tabSchedulers.Location = new Point(0, 0);
            tabSchedulers.Name = "tabSchedulers";
            tabSchedulers.Renderer = new TD.SandDock.Rendering.WhidbeyRenderer();
            tabSchedulers.Size = new Size(700, 350);
            tabSchedulers.TabIndex = 1;
            toolTip.SetToolTip(tabSchedulers, "Show Schedulers");
            tabSchedulers.SelectedPageChanged += tabSchedulers_SelectedPageChanged;
            tabSchedulers.MouseDown += tabSchedulers_MouseDown;
            tabSchedulers.MouseMove += tabSchedulers_MouseMove;
            // 
            // ctxTabMenu
            // 
            helpProvider.SetHelpKeyword(ctxTabMenu, "");
            helpProvider.SetHelpString(ctxTabMenu, "");
            ctxTabMenu.Items.AddRange(new ToolStripItem[] { mnuEdit, mnuSep1, mnuRefresh, mnuSep2, mnuSearchBrowser });
            ctxTabMenu.Name = "ctxSched";
            ctxTabMenu.Size = new Size(205, 82);
            ctxTabMenu.Opening += ctxTabMenu_Opening;
            // 
            // mnuEdit
            // 
            mnuEdit.Image = Properties.Resources.Open16x16;
            mnuEdit.Name = "mnuEdit";
            mnuEdit.ShortcutKeys = Keys.F4;
            mnuEdit.Size = new Size(204, 22);
            mnuEdit.Text = "&Edit";
            mnuEdit.Click += mnuEdit_Click;
            // 
            // mnuSep1
            // 
            mnuSep1.Name = "mnuSep1";
            mnuSep1.Size = new Size(201, 6);
            // 
            // mnuRefresh
            // 
            mnuRefresh.Image = Properties.Resources.Refresh16x16;
            mnuRefresh.Name = "mnuRefresh";
            mnuRefresh.ShortcutKeys = Keys.F5;
            mnuRefresh.Size = new Size(204, 22);
            mnuRefresh.Text = "Refresh";
            mnuRefresh.ToolTipText = "Update scheduler from the target device";
            mnuRefresh.Click += mnuRefresh_Click;
            // 
            // mnuSep2
            // 
            mnuSep2.Name = "mnuSep2";
            mnuSep2.Size = new Size(201, 6);
            // 
            // mnuSearchBrowser
            // 
            mnuSearchBrowser.Name = "mnuSearchBrowser";
            mnuSearchBrowser.ShortcutKeys = Keys.Alt | Keys.B;
            mnuSearchBrowser.Size = new Size(204, 22);
            mnuSearchBrowser.Text = "Search in Browser";
            mnuSearchBrowser.ToolTipText = "Search object by id in object browser";
            mnuSearchBrowser.Click += mnuSearchBrowser_Click;
            // 
            // tabNotAvail
            // 
            tabNotAvail.Controls.Add(tableNotAvail);
            tabNotAvail.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            helpProvider.SetHelpKeyword(tabNotAvail, "");
            helpProvider.SetHelpString(tabNotAvail, "");
            tabNotAvail.Location = new Point(4, 25);
            tabNotAvail.Name = "tabNotAvail";
            tabNotAvail.Size = new Size(692, 321);
            tabNotAvail.TabIndex = 0;
            tabNotAvail.Text = "Not available";
            // 
            // tableNotAvail
            // 
            tableNotAvail.ColumnCount = 3;
            tableNotAvail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableNotAvail.ColumnStyles.Add(new ColumnStyle());
            tableNotAvail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableNotAvail.Controls.Add(lblNotAvail, 1, 1);
            tableNotAvail.Dock = DockStyle.Fill;
            helpProvider.SetHelpKeyword(tableNotAvail, "");
            helpProvider.SetHelpString(tableNotAvail, "");
            tableNotAvail.Location = new Point(0, 0);
            tableNotAvail.Name = "tableNotAvail";
            tableNotAvail.RowCount = 3;
            tableNotAvail.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableNotAvail.RowStyles.Add(new RowStyle());
            tableNotAvail.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableNotAvail.Size = new Size(692, 321);
            tableNotAvail.TabIndex = 1;
            // 
            // lblNotAvail
            // 
            lblNotAvail.AutoSize = true;
            lblNotAvail.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            helpProvider.SetHelpKeyword(lblNotAvail, "");
            helpProvider.SetHelpString(lblNotAvail, "");
            lblNotAvail.Location = new Point(245, 154);
            lblNotAvail.Name = "lblNotAvail";
            lblNotAvail.Size = new Size(202, 13);
            lblNotAvail.TabIndex = 0;
            lblNotAvail.Text = "There are no Schedulers available";
            lblNotAvail.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // SchedulersControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ContextMenuStrip = ctxTabMenu;
            Controls.Add(tabSchedulers);
            helpProvider.SetHelpKeyword(this, "");
            helpProvider.SetHelpString(this, "");
            Name = "SchedulersControl";
            Size = new Size(700, 350);
            Load += SchedulersControl_Load;
            tabSchedulers.ResumeLayout(false);
            ctxTabMenu.ResumeLayout(false);
            tabNotAvail.ResumeLayout(false);
            tableNotAvail.ResumeLayout(false);
            tableNotAvail.PerformLayout();
            ResumeLayout(false);
        }
    }
}
