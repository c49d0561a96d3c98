/*
 * Shows one tab per calendar visible at the current security level, each tab holding a
 * CalendarControl, and keeps those children in step with shared settings, the COM interface and
 * object instance data. LoadControl fills _data from the project directory or an XmlNode, and
 * UpdateControl then checks that data and rebuilds the tabs through EvalCalendars, EvalSecLevel
 * and CreateCalendar. Only the selected calendar is started on a page change, and each ItemsRead
 * raised by a child starts at most one more unstarted calendar. Child events are passed upward as
 * ControlModified, ControlError and ObjectIdSelect. The tabNotAvail placeholder fills the tab
 * control when no calendar is visible and is reused rather than disposed when pages are cleared.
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
using RAINBOWOBJECTHANDLERSRVLib;
using TD.SandDock.Rendering;
using TabPage = TD.SandDock.TabPage;

namespace SeldeVia
{
    public sealed partial class CalendarsControl : UserControl, IModifiable
    {
        #region Events

        /// <summary>
        /// Raised only with Modified set to true, through OnControlModified; a handler may change
        /// e.Modified, and that value is what the Modified property stores.
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;
        public event EventHandler<ErrorMessageEventArgs> ControlError;
        public event EventHandler<ObjectId.ObjectEventArgs> ObjectIdSelect;

        #endregion

        #region Fields

        private const string PropertyCategory = "Misc";

        private bool _modified;
        /// <summary>
        /// Stays -1 until Settings is called; it is handed to each CalendarControl only when that
        /// control is created.
        /// </summary>
        private int _language = -1;
        private int _engUnit;
        /// <summary>
        /// Filters which calendars get tabs and limits what the edit dialog offers; -1 until
        /// Settings is called.
        /// </summary>
        private int _secLevel = -1;
        /// <summary>
        /// Interface passed to every CalendarControl in CreateCalendar and SetProperties; null
        /// after SetInterface(null).
        /// </summary>
        private object _com;
        /// <summary>
        /// Pending selection; SelectCalendar clears it after one search, whether or not a matching
        /// tab was found.
        /// </summary>
        private ObjectId _objectIdSelect;
        /// <summary>
        /// Created on the first non-null SetInterface call and fully released on
        /// SetInterface(null).
        /// </summary>
        private RainbowObjectHandler _obh;
        private RainbowInformation _info;

        /// <summary>
        /// The one calendar store; LoadControl reloads it in place, and its calendars become the
        /// Property of each CalendarControl.
        /// </summary>
        private readonly CalendarData _data = new CalendarData();

        #endregion

        #region Constructor

        public CalendarsControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Destructor

        /// <summary>
        /// ClearPages runs first so the calendar tabs are disconnected and disposed; tabNotAvail is
        /// disposed here because ClearPages skips it. SetInterface(null) releases the COM helpers
        /// whether or not disposing is true.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            ClearPages();
            if (disposing && (components != null))
            {
                components.Dispose();
                tabNotAvail.Dispose();
            }

            SetInterface(null);

            ObjectTypeDescriptionUnmanaged = null;

            base.Dispose(disposing);
        }

        #endregion

        #region Properties

        [Category(PropertyCategory)]
        [Browsable(false)]
        public Boolean Modified
        {
            get { return _modified; }
            // A true value is routed through OnControlModified, so subscribers are told and may
            // override it; false is stored without raising any event.
            set { _modified = OnControlModified(value); }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public String HelpNamespace
        {
            get { return helpProvider.HelpNamespace; }
            set { helpProvider.HelpNamespace = value; }
        }

        /// <summary>
        /// Setter is empty, so the value passed is ignored.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public Boolean Active { set { } }

        /// <summary>
        /// Copied into each calendar at creation and again by SetProperties, so changes reach open
        /// tabs only after Start or UpdateControl.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public Boolean Online { private get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public Object ObjectTypeDescriptionUnmanaged { private get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public ObjectInstanceData ObjectInstanceData { private get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public ObjectInstanceData ObjectInstanceDataDefault { private get; set; }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public Boolean Service { private get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public String ProjectDirectory { private get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Only stores the values; calendars already on tabs keep their old settings until
        /// EvalSecLevel recreates them.
        /// </summary>
        public void Settings(Int32 language, Int32 engUnit, Int32 secLevel)
        {
            _language = language;
            _engUnit = engUnit;
            _secLevel = secLevel;
        }

        /// <summary>
        /// A null argument detaches: FinalReleaseComObject drops the runtime wrappers of both
        /// helpers. A non-null argument creates the helpers once and rebinds them to the new
        /// interface on every call. Existing CalendarControls are not updated here; SetProperties
        /// passes _com to them.
        /// </summary>
        public void SetInterface(Object com)
        {
            if (ReferenceEquals(com, null))
            {
                // release interface
                _com = null;
                if (!ReferenceEquals(_obh, null))
                {
                    if (System.Runtime.InteropServices.Marshal.IsComObject(_obh))
                    {
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_obh);
                    }
                    _obh = null;
                }

                if (!ReferenceEquals(_info, null))
                {
                    if (System.Runtime.InteropServices.Marshal.IsComObject(_info))
                    {
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_info);
                    }
                    _info = null;
                }
            }
            else
            {
                // set interface
                _com = com;

                if (ReferenceEquals(_obh, null))
                {
                    _obh = new RainbowObjectHandlerClass();
                }

                if (ReferenceEquals(_info, null))
                {
                    _info = new RainbowInformationClass();
                }

                ((IRainbowObjectHandler7)_obh).SetInterface(com, 0);
                ((IRainbowInformationSecurity)_info).SetInterface(com, 0);
            }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public String[] SecurityDescriptions { private get; set; }

        /// <summary>
        /// SetProperties stops every calendar and clears its Started flag, so StartCalendar then
        /// restarts only the selected tab.
        /// </summary>
        public void Start()
        {
            // Reset
            SetProperties();

            // Start calendar
            StartCalendar();
        }

        /// <summary>
        /// Stops each tab that holds a calendar; tabNotAvail yields null and is skipped.
        /// </summary>
        public void Stop()
        {
            foreach (var cal in tabCalendars.TabPages.Cast<TabPage>()
                .Select(GetCalendarFromTab).Where(cal => !ReferenceEquals(cal, null)))
            {
                cal.Stop();
            }
        }

        /// <summary>
        /// Removes and disconnects the current tabs before reloading, but creates none;
        /// UpdateControl has to follow to build the new tabs.
        /// </summary>
        public void LoadControl(XmlNode cal = null)
        {
            ClearPages();

            if (ReferenceEquals(cal, null))
            {
                // Eval calendars
                _data.Load(ProjectDirectory);
            }
            else
            {
                // Load PG5 calendars
                _data.Load(cal);
            }
        }

        /// <summary>
        /// In Service mode nothing is written to the project directory.
        /// </summary>
        public void SaveControl()
        {
            if (!Service)
            {
                _data.Save(ProjectDirectory);
            }
        }

        /// <summary>
        /// Pushes current properties to the existing calendars, then rebuilds every tab from _data
        /// through EvalCalendars.
        /// </summary>
        public void UpdateControl()
        {
            SetProperties();

            EvalCalendars();
        }

        /// <summary>
        /// The selection is remembered in _objectIdSelect, so it can also be applied after the next
        /// rebuild by EvalSecLevel.
        /// </summary>
        public void Select(ObjectId objectId)
        {
            _objectIdSelect = objectId;

            SelectCalendar();
        }

        /// <summary>
        /// Changing SelectedIndex can raise SelectedPageChanged, which also calls StartCalendar;
        /// the Started check there stops it from calling Start on a calendar again while that
        /// calendar reports Started.
        /// </summary>
        private void SelectCalendar()
        {
            if (ObjectId.IsValid(_objectIdSelect))
            {
                // Search calendar
                foreach (TabPage tp in tabCalendars.TabPages)
                {
                    CalendarControl cal = GetCalendarFromTab(tp);
                    if (!ReferenceEquals(cal, null))
                    {
                        if (ObjectId.Equals(cal.Property.ObjectId, _objectIdSelect))
                        {
                            // Select Calendar
                            tabCalendars.SelectedIndex = tabCalendars.TabPages.IndexOf(tp);
                            break;
                        }
                    }
                }

                // Clear object id
                _objectIdSelect = null;
            }

            // (Re)start calendar
            StartCalendar();
        }

        /// <summary>
        /// The pages are copied to a list first because TabPages.Clear empties the collection that
        /// is iterated. Calendars are disconnected before their tabs are disposed, and tabNotAvail
        /// is kept alive so ShowNotAvailPage can add it again.
        /// </summary>
        private void ClearPages()
        {
            var pages = tabCalendars.TabPages.Cast<TabPage>().ToList();
            // Disconnect calendar
            foreach (var uc in pages.Select(GetCalendarFromTab)
                .Where(uc => !ReferenceEquals(uc, null)))
            {
                uc.SetInterface(null);
            }

            // Clear pages
            tabCalendars.TabPages.Clear();
            foreach (var tp in pages.Where(tp => !ReferenceEquals(tp, tabNotAvail)))
            {
                tp.Dispose();
            }
        }

        /// <summary>
        /// Returns the first child as a CalendarControl; for tabNotAvail that child is the layout
        /// table, so the result is null.
        /// </summary>
        private static CalendarControl GetCalendarFromTab(TabPage tp)
        {
            return ReferenceEquals(tp, null) ? null : (tp.Controls[0] as CalendarControl);
        }

        /// <summary>
        /// Does nothing when there is no selected page, the selected page is the placeholder, or
        /// its calendar already reports Started.
        /// </summary>
        private void StartCalendar()
        {
            TabPage tp = tabCalendars.SelectedPage;
            var cal = GetCalendarFromTab(tp);

            if (!ReferenceEquals(cal, null) && !cal.Started)
            {
                cal.Start();
            }
        }

        /// <summary>
        /// Reapplies the shared state to each calendar and stops it with Started cleared, so a
        /// later StartCalendar or ItemsRead starts it again.
        /// </summary>
        private void SetProperties()
        {
            foreach (TabPage tp in tabCalendars.TabPages)
            {
                CalendarControl cal = GetCalendarFromTab(tp);

                if (!ReferenceEquals(cal, null))
                {
                    cal.Online = Online;

                    // (Re)Set Interface
                    cal.ObjectTypeDescriptionUnmanaged = ObjectTypeDescriptionUnmanaged;
                    cal.ObjectInstanceData = ObjectInstanceData;
                    cal.SetInterface(_com);
                    cal.Stop();
                    cal.Started = false;
                }
            }
        }

        /// <summary>
        /// Every child event is wired here, and ClearPages disposes the tab later. The tab's
        /// tooltip holds the instance name, which tabCalendars_MouseMove copies onto the tab
        /// control.
        /// </summary>
        private void CreateCalendar(CalendarData.Calendar cal)
        {
            // Control
            var ctrl = new CalendarControl
            {
                Dock = DockStyle.Fill,
                Property = cal,
                HelpNamespace = HelpNamespace,
                Online = Online,
                ObjectTypeDescriptionUnmanaged = ObjectTypeDescriptionUnmanaged,
                ObjectInstanceData = ObjectInstanceData,
                Service = Service,
                IsCalendar = cal.IsCalendar,
                Text = cal.DisplayName
            };

            // Set interface
            ctrl.SetInterface(_com);

            // Uses the values from the last Settings call, -1 for language and security level if
            // it was never called.
            ctrl.Settings(_language, _engUnit, _secLevel);

            ctrl.ObjectIdSelect += ucCal_ObjectIdSelect;

            // Control Event
            ctrl.ControlModified += ucCal_ControlModified;
            ctrl.ControlError += ucCal_ControlError;

            // Read Status
            ctrl.ItemsRead += ucCal_ItemsRead;

            // Tab Page
            var tp = new TabPage();
            tp.Controls.Add(ctrl);
            ctrl.Parent = tp;

            // Text
            tp.Text = cal.DisplayName;

            // Tool Tip
            toolTip.SetToolTip(tp, cal.InstanceName);

            // Add
            tabCalendars.TabPages.Add(tp);
        }

        /// <summary>
        /// Opens the edit dialog for the selected calendar and writes the result back into its
        /// Property. If the new security settings hide it at _secLevel, it is stopped and its tab
        /// removed; the first remaining tab is selected, or the placeholder is shown when none is
        /// left.
        /// </summary>
        private void EditPage()
        {
            TabPage tp = tabCalendars.SelectedPage;
            var cal = GetCalendarFromTab(tp);

            if (!ReferenceEquals(cal, null))
            {
                CalendarData.Calendar property = cal.Property;

                // Init Edit Form
                var form = new CalendarEditForm { MappingCloud = property.MappingCloud };
                form.SetSecurity(SecurityDescriptions, _secLevel);
                form.SecurityLevelRead = property.SecurityLevelRead;
                // A negative write level falls back to the read level: read 3 with write -1 shows
                // write 3 in the form.
                form.SecurityLevelWrite = (property.SecurityLevelWrite < 0) ? property.SecurityLevelRead : property.SecurityLevelWrite;

                // Show edit dialog    
                if (DialogResult.OK == form.ShowDialog(this))
                {
                    form.UpdateData(property);

                    if (property.IsVisible(_secLevel))
                    {
                        // Update calendar
                        cal.UpdateControl();
                    }
                    else
                    {
                        // Remove calendar
                        cal.Stop();
                        tabCalendars.TabPages.Remove(tp);

                        //　Insert not available tab
                        if (tabCalendars.TabPages.Count > 0)
                        {
                            tabCalendars.SelectedIndex = 0;
                        }
                        else
                        {
                            ShowNotAvailPage();
                        }
                    }

                    // Modified
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Builds one tab per calendar visible at _secLevel, adds the placeholder when none is
        /// visible, and then applies any pending ObjectId selection.
        /// </summary>
        private void EvalSecLevel()
        {
            // Clear pages
            ClearPages();

            // Get visible calendars
            IList<CalendarData.Calendar> cals = _data.GetVisibleCalendars(_secLevel);

            // Create calendars
            foreach (CalendarData.Calendar cal in cals)
            {
                CreateCalendar(cal);
            }

            // No calendars available?
            if (tabCalendars.TabPages.Count == 0)
            {
                ShowNotAvailPage();
            }

            // (Re)Select ObjectId
            SelectCalendar();
        }

        /// <summary>
        /// Adds the shared placeholder tab; it is left out of ClearPages disposal, so it can be
        /// added again after every rebuild.
        /// </summary>
        private void ShowNotAvailPage()
        {
            tabCalendars.TabPages.Add(tabNotAvail);
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// Raises ControlModified again if Modified was already true before loading; the return
        /// value is discarded, so _modified is left unchanged.
        /// </summary>
        private void CalendarsControl_Load(object sender, EventArgs e)
        {
            OnControlModified(Modified);
        }

        /// <summary>
        /// Starts the first calendar in tab order that reports not Started, so each ItemsRead from
        /// any child starts at most one more calendar.
        /// </summary>
        private void ucCal_ItemsRead(object sender, InformationEventArgs e)
        {
            var cal = tabCalendars.TabPages.Cast<TabPage>().Select(GetCalendarFromTab)
                .FirstOrDefault(uc => !ReferenceEquals(uc, null) && !uc.Started);
            if (cal != null)
            {
                // Start calendar
                cal.Start();
            }
        }

        private void ucCal_ObjectIdSelect(object sender, ObjectId.ObjectEventArgs e)
        {
            EventHandler<ObjectId.ObjectEventArgs> ev = ObjectIdSelect;
            if (!ReferenceEquals(ev, null))
            {
                ev(this, e);
            }
        }

        /// <summary>
        /// The parent's Modified is set only when the child reports modified and is never cleared
        /// here. The tab caption (the child's Parent) is redrawn by Functions.ModifiedText from the
        /// child's current Modified state.
        /// </summary>
        private void ucCal_ControlModified(object sender, ModifiedEventArgs e)
        {
            var ctrl = sender as CalendarControl;
            if (!ReferenceEquals(ctrl, null))
            {
                // Modified
                if (ctrl.Modified)
                {
                    Modified = true;
                }

                string htCal = ctrl.Parent.Text;

                // Set caption?
                htCal = Functions.ModifiedText(htCal, ctrl.Modified);
                
                ctrl.Parent.Text = htCal;
            }
        }

        private void ucCal_ControlError(object sender, ErrorMessageEventArgs e)
        {
            EventHandler<ErrorMessageEventArgs> ev = ControlError;
            if (!ReferenceEquals(ev, null))
            {
                ev(this, e);
            }
        }

        /// <summary>
        /// Check reports whether the data was changed; in Service mode such a change is not marked
        /// as modified. Any exception is reported through OnControlError, and the tabs are left as
        /// far as the rebuild got.
        /// </summary>
        private void EvalCalendars()
        {
            try
            {
                Boolean modified = _data.Check(ObjectInstanceData, ObjectInstanceDataDefault, Service);
                if (modified && !Service)
                {
                    Modified = true;
                }

                // Fill calendar
                ClearPages();

                // Visible calendars
                EvalSecLevel();
            }
            catch (Exception e)
            {
                OnControlError(e.Message);
            }
        }

        private void tabCalendars_SelectedPageChanged(object sender, EventArgs e)
        {
            // (Re)start calendar
            StartCalendar();
        }

        /// <summary>
        /// A right click selects the calendar tab under the mouse before the context menu opens, so
        /// Edit and the browser search act on that tab; the placeholder is never selected this way.
        /// </summary>
        private void tabCalendars_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Get tab page
                var pt = new Point(e.X, e.Y);
                TabPage tp = tabCalendars.GetTabPageAt(pt);

                // Calendar?
                if (!ReferenceEquals(tp, null))
                {
                    var cal = GetCalendarFromTab(tp);

                    if (!ReferenceEquals(cal, null))
                    {
                        // Make it selected
                        int index = tabCalendars.TabPages.IndexOf(tp);
                        tabCalendars.SelectedIndex = index;
                    }
                }
            }
        }

        /// <summary>
        /// The tooltip is registered on the tab control, so the tooltip of the hovered tab is
        /// copied onto it; it is reassigned only when it differs.
        /// </summary>
        private void tabCalendars_MouseMove(object sender, MouseEventArgs e)
        {
            // Get tab page
            var pt = new Point(e.X, e.Y);
            TabPage tp = tabCalendars.GetTabPageAt(pt);

            if (!ReferenceEquals(null, tp))
            {
                // Tool Tip string changed?
                string tipTP = toolTip.GetToolTip(tp);
                string tipTab = toolTip.GetToolTip(tabCalendars);
                if (tipTP != tipTab)
                {
                    toolTip.SetToolTip(tabCalendars, tipTP);
                }
            }
        }

        /// <summary>
        /// The menu is blocked in Service mode and on the placeholder tab, where there is no
        /// calendar to act on.
        /// </summary>
        private void ctxTabMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Service or not available tab?
            if (Service || ReferenceEquals(tabCalendars.SelectedPage, tabNotAvail))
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

        /// <summary>
        /// Raises ObjectIdSelect with the selected calendar's ObjectId; nothing happens in Service
        /// mode, with no selection, or on the placeholder.
        /// </summary>
        private void mnuSearchBrowser_Click(object sender, EventArgs e)
        {
            if (Service || tabCalendars.SelectedIndex < 0)
            {
                return;
            }

            TabPage tp = tabCalendars.SelectedPage;
            CalendarControl ctrl = GetCalendarFromTab(tp);

            if (!ReferenceEquals(ctrl, null))
            {
                OnObjectIdSelect(ctrl.Property.ObjectId);
            }
        }
        #endregion

        #region Event Invocation

        /// <summary>
        /// With no subscriber the message is shown in a box whose caption is this control's Text.
        /// </summary>
        private void OnControlError(String message)
        {
            EventHandler<ErrorMessageEventArgs> ev = ControlError;

            if (ReferenceEquals(ev, null))
            {
                MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                var e = new ErrorMessageEventArgs(message);
                ev(this, e);
            }
        }

        private void OnObjectIdSelect(ObjectId objectId)
        {
            EventHandler<ObjectId.ObjectEventArgs> ev = ObjectIdSelect;
            if (!ReferenceEquals(ev, null))
            {
                var e = new ObjectId.ObjectEventArgs(objectId);
                ev(this, e);
            }
        }

        /// <summary>
        /// False returns false and raises nothing; true with no subscriber returns true; otherwise
        /// the handler's e.Modified is returned.
        /// </summary>
        private Boolean OnControlModified(Boolean modified)
        {
            if (modified)
            {
                EventHandler<ModifiedEventArgs> ev = ControlModified;
                if (!ReferenceEquals(ev, null))
                {
                    var e = new ModifiedEventArgs(true);
                    ev(this, e);
                    modified = e.Modified;
                }
            }

            return modified;
        }

        #endregion
    }
}
