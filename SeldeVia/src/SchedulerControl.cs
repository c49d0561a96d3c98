/*
 * Shows the week of one scheduler object in a four-column list and edits it through a context
 * menu. Start runs a background read: online the members come from the device through the COM
 * object handler, offline from ObjectInstanceData, and the time and value members of each
 * switching point are grouped into eight SchedulerDay objects that ShowWeek lists as ranges. New,
 * Edit and Delete change those days in memory, write every switching point of each changed day
 * back, then call Start again to show the stored result. SetInterface must bind the COM helpers
 * before any online read or write, and Settings gives the language, unit system and security level
 * passed on each call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RainbowData;
using RainbowData.Objects;
using RAINBOWOBJECTHANDLERSRVLib;
using static RainbowData.ObjectId;
using static RainbowData.Scheduler;

namespace SeldeVia
{
    /// <summary>
    /// The week of one scheduler object: the time ranges of each weekday and of the exception days
    /// (the days of the linked calendar), each with its value. A range is edited with
    /// ChangeSchedulerItemForm, and the changed day is written back to the device.
    /// </summary>
    internal sealed class SchedulerControl : UserControl, IModifiable
    {
        private const string PropertyCategory = "Misc";
        /// <summary>
        /// Days 0 to 6 are Monday to Sunday, day 7 the exception days. Switching point r of day d
        /// keeps its packed time in member 600 + 10 * d + r and its value in member 700 + 10 * d + r;
        /// an unused point has the time 0xFFFFFFFF.
        /// </summary>
        private const int Days = 8;
        /// <summary>
        /// Example: rule 3 of Wednesday (day 2) keeps its time in member 623 and its value in
        /// member 723.
        /// </summary>
        private const int MemberTime = 600;
        private const int MemberValue = 700;
        /// <summary>
        /// Weekday code the editor form uses for the exception days; WeekDay and DayIndex convert
        /// between it and day index 7.
        /// </summary>
        private const byte ExceptionDay = 0xff;

        private bool _modified;
        /// <summary>
        /// Set only through Online; decides whether ReadObject asks the device and whether anything
        /// is writeable.
        /// </summary>
        private bool _online;
        private int _language = -1;
        private int _engUnit;
        /// <summary>
        /// Stays -1 until Settings is called; used as the security level for each read and write.
        /// </summary>
        private int _secLevel = -1;
        /// <summary>
        /// Both stay null until SetInterface receives an interface; ReadObject online and
        /// WriteValue use them directly.
        /// </summary>
        private RainbowObjectHandler _obh;
        private RainbowInformation _info;
        /// <summary>
        /// Empty until the first read completes, then replaced as a whole with eight days, indexed
        /// 0 to 6 for Monday to Sunday and 7 for the exception days.
        /// </summary>
        private SchedulerDay[] _days = new SchedulerDay[0];
        /// <summary>
        /// The first value member, or null when nothing was read; ShowWeek and the editor take the
        /// enumeration used to show values from it.
        /// </summary>
        private MemberInstanceData _valueData;

        private IContainer components;
        private HelpProviderEx helpProvider;
        private ListView lvWeek;
        private ContextMenuStrip ctxWeek;
        private ToolStripMenuItem mnuNew;
        private ToolStripMenuItem mnuEdit;
        private ToolStripMenuItem mnuDel;
        private ToolStripMenuItem mnuCalendar;
        private ToolStripMenuItem mnuSettings;
        private ToolStripMenuItem mnuSearchBrowser;
        private ToolStripMenuItem mnuRefresh;
        private BackgroundWorker bgwRead;

        public event EventHandler<ObjectEventArgs> ObjectIdSelect;
        public event EventHandler<ModifiedEventArgs> ControlModified;
        public event EventHandler<ErrorMessageEventArgs> ControlError;
        public event EventHandler<ErrorMessageEventArgs> ControlWarning;

        /// <summary>
        /// Raised with the linked calendar, so that the host can show it
        /// </summary>
        public event EventHandler<ObjectEventArgs> ControlCalendar;

        /// <summary>
        /// Raised when the scheduler's settings should be edited
        /// </summary>
        public event EventHandler<ObjectEventArgs> ControlEdit;
        /// <summary>
        /// Raised only after a read that ends without error.
        /// </summary>
        internal event EventHandler<InformationEventArgs> ItemsRead;

        public SchedulerControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // Runs whatever disposing is, so the COM helpers are released even when there are no
            // managed components to dispose.
            SetInterface(null);
            ObjectTypeDescriptionUnmanaged = null;
            base.Dispose(disposing);
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Modified
        {
            get => _modified;
            // Only setting true raises ControlModified, and a handler may turn it back to false
            // through e.Modified; setting false raises nothing.
            set => _modified = OnControlModified(value);
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public string HelpNamespace
        {
            set => helpProvider.HelpNamespace = value;
        }

        /// <summary>
        /// Must be set before Start, the menu or any edit; nearly every member reads it.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public Week Property { get; set; }

        /// <summary>
        /// Offline the control is disabled, as a calendar is.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Online
        {
            set
            {
                _online = value;
                Enabled = value;
            }
        }

        /// <summary>
        /// Set to true once a read has been shown; never set back to false here.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Started { get; set; }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Service { private get; set; }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public object ObjectTypeDescriptionUnmanaged { private get; set; }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public ObjectInstanceData ObjectInstanceData { private get; set; }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public ObjectInstanceData ObjectInstanceDataDefault { private get; set; }

        public void Settings(int language, int engUnit, int secLevel)
        {
            _language = language;
            _engUnit = engUnit;
            _secLevel = secLevel;
        }

        /// <summary>
        /// A null argument releases both COM helpers; otherwise they are created when missing and
        /// bound to the given interface.
        /// </summary>
        public void SetInterface(object com)
        {
            if (ReferenceEquals(com, null))
            {
                if (!ReferenceEquals(_obh, null))
                {
                    // FinalReleaseComObject throws on an object that is not a COM object, so it is
                    // called only after this check.
                    if (Marshal.IsComObject(_obh))
                    {
                        Marshal.FinalReleaseComObject(_obh);
                    }
                    _obh = null;
                }
                if (!ReferenceEquals(_info, null))
                {
                    if (Marshal.IsComObject(_info))
                    {
                        Marshal.FinalReleaseComObject(_info);
                    }
                    _info = null;
                }
            }
            else
            {
                // Existing helpers are kept and just bound again, so repeated calls with an
                // interface create no new COM objects.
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

        /// <summary>
        /// Reads the week from the device (offline from the instance data); ItemsRead follows.
        /// </summary>
        public void Start()
        {
            // Disabled for the length of the read; RunWorkerCompleted enables it again. A call
            // while a read runs starts no second read.
            Enabled = false;
            if (!bgwRead.IsBusy)
            {
                bgwRead.RunWorkerAsync();
            }
        }

        /// <summary>
        /// DoWork never checks CancellationPending, so this loop in effect waits for the running
        /// read to end, pumping messages so RunWorkerCompleted can run meanwhile.
        /// </summary>
        public void Stop()
        {
            while (bgwRead.IsBusy)
            {
                bgwRead.CancelAsync();
                Application.DoEvents();
            }
        }

        public void UpdateControl()
        {
            // A changed write level shows in the menu at the next opening; the week is read again.
            Start();
        }

        private bool Writeable => _online && Property.IsWriteable(_secLevel);

        /// <summary>
        /// Day 0 gives 1 (Monday), day 6 gives 7 (Sunday), day 7 gives 0xff; DayIndex below maps
        /// back, so 1 gives 0 and 0xff gives 7.
        /// </summary>
        private static byte WeekDay(int day) => day < 7 ? (byte)(day + 1) : ExceptionDay;

        private static int DayIndex(byte weekDay) => weekDay == ExceptionDay ? 7 : weekDay - 1;

        /// <summary>
        /// What the device stores for "no value", the value that Week.EvalValue turns into null: NaN
        /// in a real scheduler, 0 for a multistate and 2 for a binary command, else null.
        /// </summary>
        private object NullValue => Property.ObjectId.Type == TypeSchedulerReal ? (object)float.NaN
            : Property.NullTypeCmd == Week.NullType.MultistateNull ? 0
            : Property.NullTypeCmd == Week.NullType.BinaryNull ? (object)2 : null;

        /// <summary>
        /// The scheduler object's members, read from the device when online.
        /// </summary>
        private ObjectInstanceData ReadObject()
        {
            if (!_online)
            {
                // Offline the instance data set on the property is returned as it is, without the
                // security level or unit system being applied.
                return ObjectInstanceData;
            }

            object extError = 0;
            object objectTypeDescription = ObjectTypeDescriptionUnmanaged;
            IRainbowObjectInstanceDataCollection2 oic = _obh.ReadObjectSecurity(Property.ObjectId.Build(), false, _language, ref objectTypeDescription, _secLevel, (RainbowUnitSystemType_t)_engUnit, ref extError) as IRainbowObjectInstanceDataCollection2;
            // The COM collection is converted into managed data first and only then released.
            var data = new ObjectInstanceData(Functions.GetObjectInstanceData(oic), null);
            if (!ReferenceEquals(oic, null) && Marshal.IsComObject(oic))
            {
                Marshal.FinalReleaseComObject(oic);
            }

            return data;
        }

        private void WriteValue(object value, int memberid)
        {
            object extError = 0;
            object tempValue = value;
            _obh.WriteMemberSecurity(Property.ObjectId.BuildNoMember(), (ushort)memberid, ref tempValue, _secLevel, (RainbowUnitSystemType_t)_engUnit, ref extError);
            // Any positive error code is reported, and the caller goes on with the next member.
            int intError = Convert.ToInt32(extError);
            if (intError > 0)
            {
                OnControlError(_info.GetErrorText(intError, _language));
            }
        }

        /// <summary>
        /// Writes every switching point of the day; the points it no longer has are cleared.
        /// </summary>
        private void WriteDay(int day)
        {
            // Each slot past the day's own rules gets a default Rule, so points removed from the
            // day are overwritten on the device; every slot costs two writes, time and value.
            Rule[] rules = _days[day].Rules;
            for (int r = 0; r < MaxRules; r++)
            {
                Rule rule = r < rules.Length ? rules[r] : new Rule();
                WriteValue(rule.TimeBN, MemberTime + 10 * day + r);
                WriteValue(rule.Value ?? NullValue, MemberValue + 10 * day + r);
            }
        }

        private void bgwRead_DoWork(object sender, DoWorkEventArgs e)
        {
            ObjectInstanceData data = ReadObject();
            // Every value member has the value type, dimension and enumeration of the first.
            _valueData = data?.Get(new ObjectId(Property.ObjectId, MemberValue));
            var days = new SchedulerDay[Days];
            for (int d = 0; d < Days; d++)
            {
                var rules = new List<Rule>(MaxRules);
                for (int r = 0; r < MaxRules; r++)
                {
                    // Example: for the exception days (d = 7) slot 0 reads members 670 and 770.
                    MemberInstanceData time = data?.Get(new ObjectId(Property.ObjectId, MemberTime + 10 * d + r));
                    MemberInstanceData value = data?.Get(new ObjectId(Property.ObjectId, MemberValue + 10 * d + r));
                    // A slot counts only when its time has a value and its value member exists;
                    // other slots are skipped, so the rule list can be shorter than MaxRules.
                    if (!ReferenceEquals(time?.Value, null) && !ReferenceEquals(value, null))
                    {
                        rules.Add(new Rule { TimeBN = Convert.ToUInt32(time.Value), Value = Property.EvalValue(value.Value) });
                    }
                }

                // Each day gets the scheduler's object id with the day index as member.
                days[d] = new SchedulerDay(new ObjectId(Property.ObjectId, d));
                days[d].SetRules(rules);
            }

            e.Result = days;
        }

        private void bgwRead_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On error the control is enabled again, but _days keeps the previous read and neither
            // Started nor ItemsRead changes.
            Enabled = _online;
            if (!ReferenceEquals(e.Error, null))
            {
                OnControlError(e.Error.Message);
                return;
            }

            _days = (SchedulerDay[])e.Result;
            ShowWeek();
            Started = true;
            OnItemsRead();
        }

        private void ShowWeek()
        {
            // The seven weekday names plus "Exception", so index d of the list names day d of
            // _days.
            string[] dayNames = TimeConvert.FillFullDow(CultureInfo.InvariantCulture.DateTimeFormat, false)
                .Select(item => item.Name).Concat(new[] { "Exception" }).ToArray();
            lvWeek.BeginUpdate();
            lvWeek.Items.Clear();
            for (int d = 0; d < _days.Length; d++)
            {
                foreach (RuleRange range in _days[d].ToRanges(d))
                {
                    // A range without a valid end rule runs to the end of its day, shown as 24:00.
                    string end = range.RuleEnd.IsValid() ? range.RuleEnd.ToString() : "24:00";
                    string value = _valueData == null ? Convert.ToString(range.RuleStart.Value, CultureInfo.InvariantCulture)
                        : Functions.EvalPrintValue(range.RuleStart.Value, MemberInstanceData.GetEnumType(_valueData.EnumType), _valueData.EnumText, default(MDT_DATATYPES), string.Empty);
                    // The range is kept in Tag so Edit and Delete get it back from the selected
                    // line.
                    lvWeek.Items.Add(new ListViewItem(new[] { dayNames[d], range.RuleStart.ToString(), end, value }) { Tag = range });
                }
            }
            lvWeek.EndUpdate();
        }

        /// <summary>
        /// Opens the slot editor on a range (null: a new one) and writes the days it changes.
        /// </summary>
        private void EditRange(RuleRange range)
        {
            bool isNew = ReferenceEquals(range, null);
            // For a new range the day is that of the first selected line; with nothing selected
            // FirstOrDefault yields 0, so Monday.
            int day = isNew ? Math.Max(0, lvWeek.SelectedItems.Cast<ListViewItem>().Select(item => ((RuleRange)item.Tag).DayStart).FirstOrDefault()) : range.DayStart;
            var form = new ChangeSchedulerItemForm(isNew)
            {
                Value = range?.RuleStart.Value,
                EnumerationText = _valueData?.EnumText ?? string.Empty,
                EnumerationType = ReferenceEquals(_valueData, null) ? EnumType.Dim : MemberInstanceData.GetEnumType(_valueData.EnumType),
                NullType = Property.NullTypeCmd,
                WeekDayStart = WeekDay(day),
                WeekDayEnd = WeekDay(day),
                DateStart = isNew ? DateTime.Today : range.RuleStart.Time,
                DateEnd = isNew ? DateTime.MaxValue : range.RuleEnd.Time
            };
            if (DialogResult.OK != form.ShowDialog(this))
            {
                return;
            }

            // The start rule carries the value; the end rule has no value and only marks where the
            // range stops.
            var changed = new RuleRange(new Rule(form.DateStart, form.Value), new Rule(form.DateEnd));
            // Example: WeekDayStart 1 and WeekDayEnd 5 give d = 0 to 4, Monday to Friday; an end
            // before the start runs no day at all.
            for (int d = DayIndex(form.WeekDayStart); d <= DayIndex(form.WeekDayEnd); d++)
            {
                if (!isNew)
                {
                    // The old range is removed from every day of the span, not just from the day
                    // it came from.
                    _days[d].DeleteRules(range);
                }
                if (!_days[d].AddRange(changed))
                {
                    // The day is written even when the range did not fit.
                    OnControlWarning(string.Format("{0}: at most {1} switching points per day", Text, MaxRules));
                }
                WriteDay(d);
            }

            // Reads again so the list shows what the device now holds.
            Start();
        }

        private void ctxWeek_Opening(object sender, CancelEventArgs e)
        {
            int selected = lvWeek.SelectedItems.Count;
            mnuNew.Enabled = Writeable;
            mnuEdit.Enabled = Writeable && selected == 1;
            mnuDel.Enabled = Writeable && selected > 0;
            // Offered only when the scheduler links to a valid calendar object.
            mnuCalendar.Enabled = IsValid(Property.ObjectCal);
            mnuSettings.Enabled = !Service;
            mnuSearchBrowser.Enabled = !Service;
        }

        private void mnuNew_Click(object sender, EventArgs e)
        {
            // Checked again because the shortcut key can reach this handler without the menu
            // having opened.
            if (Writeable)
            {
                EditRange(null);
            }
        }

        private void mnuEdit_Click(object sender, EventArgs e)
        {
            // Double-clicking the list also lands here, so it obeys the same write and selection
            // checks.
            if (Writeable && lvWeek.SelectedItems.Count == 1)
            {
                EditRange((RuleRange)lvWeek.SelectedItems[0].Tag);
            }
        }

        private void mnuDel_Click(object sender, EventArgs e)
        {
            if (!Writeable)
            {
                return;
            }

            // The selected ranges are collected first; every deletion is done before any day is
            // written.
            var ranges = lvWeek.SelectedItems.Cast<ListViewItem>().Select(item => (RuleRange)item.Tag).ToList();
            foreach (RuleRange range in ranges)
            {
                _days[range.DayStart].DeleteRules(range);
            }
            // Example: two ranges deleted from Tuesday write day 1 once.
            foreach (int day in ranges.Select(range => range.DayStart).Distinct())
            {
                WriteDay(day);
            }

            Start();
        }

        private void mnuCalendar_Click(object sender, EventArgs e)
        {
            ControlCalendar?.Invoke(this, new ObjectEventArgs(Property.ObjectCal));
        }

        private void mnuSettings_Click(object sender, EventArgs e)
        {
            ControlEdit?.Invoke(this, new ObjectEventArgs(Property.ObjectId));
        }

        private void mnuSearchBrowser_Click(object sender, EventArgs e)
        {
            ObjectIdSelect?.Invoke(this, new ObjectEventArgs(Property.ObjectId));
        }

        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            Start();
        }

        private void OnItemsRead()
        {
            ItemsRead?.Invoke(this, new InformationEventArgs(0));
        }

        private void OnControlWarning(string message)
        {
            ControlWarning?.Invoke(this, new ErrorMessageEventArgs(message));
        }

        private void OnControlError(string message)
        {
            // With no subscriber the message is shown in a message box instead.
            if (ReferenceEquals(ControlError, null))
            {
                MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ControlError(this, new ErrorMessageEventArgs(message));
        }

        private bool OnControlModified(bool modified)
        {
            // Only a true value is offered to the handler; its answer is the value stored.
            if (modified && !ReferenceEquals(ControlModified, null))
            {
                var e = new ModifiedEventArgs(true);
                ControlModified(this, e);
                modified = e.Modified;
            }

            return modified;
        }

        /// <summary>
        /// Wires lvWeek's DoubleClick to the Edit handler and the worker's two events; the worker
        /// supports cancellation, which Stop asks for.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            helpProvider = new HelpProviderEx();
            lvWeek = new ListView();
            ctxWeek = new ContextMenuStrip(components);
            mnuNew = new ToolStripMenuItem("&New", Properties.Resources.New16x16, mnuNew_Click, Keys.Control | Keys.N);
            mnuEdit = new ToolStripMenuItem("&Edit", Properties.Resources.Open16x16, mnuEdit_Click, Keys.F4);
            mnuDel = new ToolStripMenuItem("&Delete", Properties.Resources.Delete16x16, mnuDel_Click, Keys.Delete);
            mnuCalendar = new ToolStripMenuItem("Show &Calendar", null, mnuCalendar_Click);
            mnuSettings = new ToolStripMenuItem("&Settings", Properties.Resources.Configuration16x16, mnuSettings_Click);
            mnuSearchBrowser = new ToolStripMenuItem("Search in Browser", null, mnuSearchBrowser_Click, Keys.Alt | Keys.B);
            mnuRefresh = new ToolStripMenuItem("Refresh", Properties.Resources.Refresh16x16, mnuRefresh_Click, Keys.F5);
            bgwRead = new BackgroundWorker { WorkerSupportsCancellation = true };
            ctxWeek.SuspendLayout();
            SuspendLayout();
            // 
            // lvWeek
            // 
            lvWeek.Columns.Add("Day", 100);
            lvWeek.Columns.Add("Start", 60);
            lvWeek.Columns.Add("End", 60);
            lvWeek.Columns.Add("Value", 160);
            lvWeek.ContextMenuStrip = ctxWeek;
            lvWeek.Dock = DockStyle.Fill;
            lvWeek.FullRowSelect = true;
            lvWeek.HideSelection = false;
            lvWeek.Name = "lvWeek";
            lvWeek.View = View.Details;
            lvWeek.DoubleClick += mnuEdit_Click;
            // 
            // ctxWeek
            // 
            ctxWeek.Items.AddRange(new ToolStripItem[] { mnuNew, mnuEdit, mnuDel, new ToolStripSeparator(), mnuCalendar, mnuSettings, mnuSearchBrowser, new ToolStripSeparator(), mnuRefresh });
            ctxWeek.Name = "ctxWeek";
            ctxWeek.Opening += ctxWeek_Opening;
            // 
            // bgwRead
            // 
            bgwRead.DoWork += bgwRead_DoWork;
            bgwRead.RunWorkerCompleted += bgwRead_RunWorkerCompleted;
            // 
            // SchedulerControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lvWeek);
            Name = "SchedulerControl";
            Size = new Size(700, 350);
            ctxWeek.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
