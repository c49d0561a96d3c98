/*
 * Edits the calendar rules kept in an object's members and previews them as bold days on the month
 * calendar. A background worker reads up to _maxRules rule slots into the list, whose first item
 * is a summary. Selecting a rule decodes it into one of five tabs. Each user edit on a tab builds
 * a scratch Rule that bolds the matching days. Apply, or leaving the item, encodes the tabs back
 * and writes the slot's four members. Reads and writes go through the COM object handler when
 * online and otherwise only touch the cached Property. The _init flag is raised around every
 * programmatic change of the controls so that their change handlers skip re-evaluation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ListViewEx;
using RainbowData;
using static RainbowData.CalendarData;
using RainbowData.Objects;

using RAINBOWOBJECTHANDLERSRVLib;

namespace SeldeVia
{
    internal sealed partial class CalendarControl : UserControl, IModifiable
    {
        #region Classes, Enums, Interfaces & Structs
        #endregion

        #region Delegates and Events
        /// <summary>
        /// Raised by the Search in Browser menu with the id of the whole object.
        /// </summary>
        public event EventHandler<ObjectId.ObjectEventArgs> ObjectIdSelect;
        /// <summary>
        /// Raised only when Modified is set to true; a handler may change e.Modified, and that
        /// value is what Modified then holds.
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;
        /// <summary>
        /// When nothing subscribes, OnControlError shows the message in a message box instead.
        /// </summary>
        public event EventHandler<ErrorMessageEventArgs> ControlError;
        /// <summary>
        /// Raised after a background read finishes without an error and without being cancelled.
        /// </summary>
        internal event EventHandler<InformationEventArgs> ItemsRead;
        #endregion

        #region Constants
        /// <summary>
        /// Category shown for the designer-facing properties below.
        /// </summary>
        private const String PropertyCategory = "Misc";

        /// <summary>
        /// Rule slots in calendar mode. With 10 slots the four member blocks 532–541, 542–551,
        /// 552–561 and 562–571 do not overlap.
        /// </summary>
        private const Int32 MaxRules = 10;
        /// <summary>
        /// List text for a rule; in multi-rule mode the number is the slot index plus one, so slot
        /// 0 shows "Rule:1".
        /// </summary>
        private const String DefaultRuleFormat = "Rule:{0}";
        #endregion

        #region Fields
        /// <summary>
        /// Slot count in use, set through IsCalendar to MaxRules or 1. It stays 0 until IsCalendar
        /// is assigned; then reads produce no rules and New stays disabled, because the summary
        /// item alone already reaches the limit.
        /// </summary>
        private Int32 _maxRules;
        /// <summary>
        /// Re-entrancy guard that is true while code, not the user, is changing controls, so the
        /// change and selection handlers return early instead of previewing or writing.
        /// </summary>
        private Boolean _init;
        /// <summary>
        /// Decides whether reads and writes also go through the COM handler or only use the cached
        /// Property; it also decides Enabled after each read.
        /// </summary>
        private Boolean _online;
        /// <summary>
        /// Backing value of Modified, holding whatever OnControlModified returned.
        /// </summary>
        private Boolean _modified;

        /// <summary>
        /// Cast to the unit system type on every handler call.
        /// </summary>
        private Int32 _engUnit;
        // -1 : all, 0 : like caller

        private RainbowObjectHandler _obh;
        /// <summary>
        /// Used only to turn write error codes into text in _language.
        /// </summary>
        private RainbowInformation _info;

        /// <summary>
        /// Passed to the whole-object read and to error text lookups.
        /// </summary>
        private Int32 _language = -1;
        // -1 : as needed
        private Int32 _secLevel = -1;
        // -1 : as system
        #endregion

        #region Constructors and Destructor
        public CalendarControl()
        {
            // Designer controls must exist before InitRules fills their combos.
            InitializeComponent();
            // Filling and resetting the combos and checks raises their change events. The flag
            // makes those handlers return early, since no Property or selected rule exists yet.
            _init = true;

            InitRules();
            SetDefaultRules();

            _init = false;
        }
        #endregion

        #region Overridden Members
        /// <summary>
        /// Besides the designer components, this releases the handler and information COM objects
        /// through SetInterface(null) and drops the held type description.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Runs whether or not disposing is true, so the COM objects are released even when
            // only the finalizer path reaches here.
            SetInterface(null);

            ObjectTypeDescriptionUnmanaged = null;

            base.Dispose(disposing);
        }
        #endregion

        #region Interface Implementations
        [Category(PropertyCategory)]
        [Browsable(false)]
        public Boolean Modified
        {
            get
            {
                return _modified;
            }
            set
            {
                // Setting true raises ControlModified, whose handler can veto by clearing
                // e.Modified. Setting false raises nothing and stores false.
                _modified = OnControlModified(value);
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public Boolean IsCalendar
        {
            set
            {
                // true allows MaxRules slots and keeps the rule list visible; false uses one slot,
                // and the next completed read collapses the list panel.
                _maxRules = value ? MaxRules : 1;
            }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public String HelpNamespace
        {
            set
            {
                // Help file used by the helpProvider topics that the designer attached to the
                // controls.
                helpProvider.HelpNamespace = value;
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public RainbowData.CalendarData.Calendar Property { get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public Boolean Online
        {
            set
            {
                _online = value;
                // The whole control is disabled while offline; each finished read also resets
                // Enabled from _online.
                Enabled = value;
            }
        }

        /// <summary>
        /// Set to true by the first read that completes without error or cancellation.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public Boolean Started { get; set; }

        /// <summary>
        /// Passed by reference into the whole-object read in ReadCal, and dropped on dispose.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public Object ObjectTypeDescriptionUnmanaged { private get; set; }

        /// <summary>
        /// Instance data handed to Property for offline reads and for the local copy of each write.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public ObjectInstanceData ObjectInstanceData { private get; set; }

        /// <summary>
        /// Stored but not read by any code in this control.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public Boolean Service { private get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Stores the read parameters and immediately re-evaluates whether Apply is shown, so
        /// Property must already be set.
        /// </summary>
        public void Settings(Int32 language, Int32 engUnit, Int32 secLevel)
        {
            _language = language;
            _engUnit = engUnit;
            _secLevel = secLevel;

            EvalSecLevel();
        }

        /// <summary>
        /// With null, fully releases both COM objects and clears the fields. Otherwise it creates
        /// each object on first use and hands the given interface to both, so repeated calls reuse
        /// the same objects.
        /// </summary>
        public void SetInterface(Object com)
        {
            if (ReferenceEquals(com, null))
            {
                if (!ReferenceEquals(_obh, null))
                {
                    if (Marshal.IsComObject(_obh))
                    {
                        // FinalReleaseComObject drops every wrapper reference at once, so the
                        // object cannot be used afterwards through any other copy of this
                        // reference.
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
                if (ReferenceEquals(_obh, null))
                {
                    // Created lazily so a control that never goes online does not create the COM
                    // objects.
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
        public void Start()
        {
            // true makes the worker reload the whole object through ReadCal before reading the
            // rule slots.
            ReadRules(true);
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public void Stop()
        {
            // Blocks until any running read has ended.
            StopReadRules();
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public void Save()
        {
            // Writes the selected rule only when it passes CheckApply and Property is writeable.
            // Modified is cleared either way.
            SaveRule();

            Modified = false;
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public void UpdateControl()
        {
            EvalSecLevel();
        }
        #endregion

        #region Private Methods
        private void EvalSecLevel()
        {
            // Hides Apply entirely for a security level that cannot write; CheckApply separately
            // decides whether a visible Apply is enabled.
            btnApply.Visible = Property.IsWriteable(_secLevel);
        }
        #region I/O
        /// <summary>
        /// Online, it reads the member through the handler. A positive error code or a null result
        /// falls back to the cached Property value for the same member. Offline it always uses the
        /// cache. This runs on the worker thread during reads.
        /// </summary>
        private Object GetValue(UInt16 memberid)
        {
            Object result = null;

            // The object id is combined with the member id, so each rule field is read on its own.
            ObjectId objid = new ObjectId(Property.ObjectId, memberid);
            if (_online)
            {
                Object extError = 0;
                result = _obh.ReadMemberSecurity(objid.Build(), -1, _secLevel, (RainbowUnitSystemType_t)_engUnit, ref extError);

                Int32 intError = Convert.ToInt32(extError);
                // Only positive codes count as failure; zero and negative codes keep the value
                // that was read.
                if (intError > 0)
                {
                    result = null;
                }
            }
            if (ReferenceEquals(result, null))
            {
                result = Property.GetValue(memberid, ObjectInstanceData);
            }

            return result;
        }

        /// <summary>
        /// Online only. It reads the whole object with the current language, security level and
        /// unit system, and stores its member data in Property.ObjectInstanceData. It then releases
        /// the returned COM collection. Offline nothing changes.
        /// </summary>
        private void ReadCal()
        {
            if (_online)
            {
                Object extError = 0;
                Object objectTypeDescription = ObjectTypeDescriptionUnmanaged;
                IRainbowObjectInstanceDataCollection2 oic = _obh.ReadObjectSecurity(Property.ObjectId.Build(), false, _language, ref objectTypeDescription, _secLevel, (RainbowUnitSystemType_t)_engUnit, ref extError) as IRainbowObjectInstanceDataCollection2;

                // The member data is copied into managed objects before the collection is released
                // below.
                IList<MemberInstanceData> instanceData = Functions.GetObjectInstanceData(oic);
                Property.ObjectInstanceData = new ObjectInstanceData(instanceData, null);

                if (!ReferenceEquals(oic, null) && Marshal.IsComObject(oic))
                {
                    Marshal.FinalReleaseComObject(oic);
                }
            }
        }

        /// <summary>
        /// Always updates the cached Property first, so offline edits and later offline reads see
        /// the new value. The server write happens only online and with write permission. A
        /// positive error code is turned into text and reported through OnControlError without
        /// undoing the local write.
        /// </summary>
        private void WriteValue(Object value, UInt16 memberid)
        {
            Property.WriteValue(value, memberid, ObjectInstanceData);

            if (_online && Property.IsWriteable(_secLevel))
            {
                Object extError = 0;

                // The handler takes the value by ref; the copy keeps the argument itself out of
                // that call.
                Object tempValue = value;
                _obh.WriteMemberSecurity(Property.ObjectId.BuildNoMember(), memberid, ref tempValue, _secLevel, (RainbowUnitSystemType_t)_engUnit, ref extError);

                Int32 intError = Convert.ToInt32(extError);
                if (intError > 0)
                {
                    // Error text is looked up in the configured language before it is reported.
                    String message = _info.GetErrorText(intError, _language);
                    OnControlError(message);
                }
            }
        }
        #endregion
        #region Events
        #endregion
        #region Helper
        /// <summary>
        /// Fills every combo once at construction with InvariantCulture names, so day and month
        /// texts do not follow the user's culture. Each ListItem carries an Id, which SetRule
        /// shifts into the packed rule values and the Eval methods look up with IndexOf.
        /// </summary>
        private void InitRules()
        {
            // day of week
            {
                CultureInfo ci = CultureInfo.InvariantCulture;
                DateTimeFormatInfo dtfi = ci.DateTimeFormat;
                // Start and end of the Weekly tab share the same list, so an Id found in one is
                // found in the other.
                Functions.FillBox(cbDowStart, TimeConvert.FillFullDow(dtfi, false));
                Functions.FillBox(cbDowEnd, TimeConvert.FillFullDow(dtfi, false));
            }

            // week
            {
                CultureInfo ci = CultureInfo.InvariantCulture;
                DateTimeFormatInfo dtfi = ci.DateTimeFormat;

                Functions.FillBox(cbWeek, TimeConvert.FillWeek(dtfi, true, false));
            }

            // day of week
            {
                CultureInfo ci = CultureInfo.InvariantCulture;
                DateTimeFormatInfo dtfi = ci.DateTimeFormat;

                Functions.FillBox(cbDowMon, TimeConvert.FillFullDow(dtfi, false));
            }

            // day of month
            {
                Functions.FillBox(cbDayMonthStart, TimeConvert.FillDay(false));
                Functions.FillBox(cbDayMonthEnd, TimeConvert.FillDay(false));
            }

            // Day/Month
            {
                Functions.FillBox(cbDayYearStart, TimeConvert.FillDay(false));

                CultureInfo ci = CultureInfo.InvariantCulture;
                DateTimeFormatInfo dtfi = ci.DateTimeFormat;
                Functions.FillBox(cbMonYearStart, TimeConvert.FillMonth(dtfi, true, false));

                Functions.FillBox(cbDayYearEnd, TimeConvert.FillDay(false));

                Functions.FillBox(cbMonYearEnd, TimeConvert.FillMonth(dtfi, true, false));
            }

            // Date/Range
            // day of week
            {
                CultureInfo ci = CultureInfo.InvariantCulture;
                DateTimeFormatInfo dtfi = ci.DateTimeFormat;
                // Free-tab lists are built with the flag set to true, unlike the lists of the
                // fixed tabs; SetDefaultRules selects index 0 of each.
                Functions.FillBox(cbDowFreeStart, TimeConvert.FillDow(dtfi, true));

                Functions.FillBox(cbDowFreeEnd, TimeConvert.FillDow(dtfi, true));
            }
            // Day
            {
                Functions.FillBox(cbDayFreeStart, TimeConvert.FillDay(true));

                Functions.FillBox(cbDayFreeEnd, TimeConvert.FillDay(true));
            }
            // Month
            {
                CultureInfo ci = CultureInfo.InvariantCulture;
                DateTimeFormatInfo dtfi = ci.DateTimeFormat;
                Functions.FillBox(cbMonFreeStart, TimeConvert.FillMonth(dtfi, false, true));

                Functions.FillBox(cbMonFreeEnd, TimeConvert.FillMonth(dtfi, false, true));
            }
            // Year
            {
                Functions.FillBox(cbYearFreeStart, TimeConvert.FillYear(true));

                Functions.FillBox(cbYearFreeEnd, TimeConvert.FillYear(true));
            }

            // Date/Week
            {
                CultureInfo ci = CultureInfo.InvariantCulture;
                DateTimeFormatInfo dtfi = ci.DateTimeFormat;

                Functions.FillBox(cbWeekFree, TimeConvert.FillWeek(dtfi, true, true));
            }
            // day of week
            {
                CultureInfo ci = CultureInfo.InvariantCulture;
                DateTimeFormatInfo dtfi = ci.DateTimeFormat;

                Functions.FillBox(cbDowFree, TimeConvert.FillFullDow(dtfi, true));
            }
            // month
            {
                CultureInfo ci = CultureInfo.InvariantCulture;
                DateTimeFormatInfo dtfi = ci.DateTimeFormat;

                Functions.FillBox(cbMonFree, TimeConvert.FillMonth(dtfi, true, true));
            }
        }

        /// <summary>
        /// Resets all tabs to a blank state. Every check box and radio button ends unchecked, the
        /// fixed-tab combos have no selection, and the free-tab combos select their first entry.
        /// Controls that depend on an unchecked option are disabled. Callers raise _init first, so
        /// the CheckedChanged handlers do nothing here.
        /// </summary>
        private void SetDefaultRules()
        {
            // reset all checks
            chkDateEnd.Checked = true;
            chkWeeklyEnd.Checked = true;
            cbDowStart.SelectedIndex = -1;
            cbDowEnd.SelectedIndex = -1;

            rbDayMonth.Checked = true;
            cbDayMonthStart.SelectedIndex = -1;
            chkDayMonthEnd.Checked = true;
            cbDayMonthEnd.SelectedIndex = -1;

            rbDayWeek.Checked = true;
            cbWeek.SelectedIndex = -1;
            cbDowMon.SelectedIndex = -1;

            chkDayYearEnd.Checked = true;
            cbDayYearStart.SelectedIndex = -1;
            cbMonYearStart.SelectedIndex = -1;
            cbDayYearEnd.SelectedIndex = -1;
            cbMonYearEnd.SelectedIndex = -1;

            rbDateFree.Checked = true;
            chkFreeEnd.Checked = true;
            cbDowFreeStart.SelectedIndex = 0;
            cbDayFreeStart.SelectedIndex = 0;
            cbMonFreeStart.SelectedIndex = 0;
            cbYearFreeStart.SelectedIndex = 0;
            cbDowFreeEnd.SelectedIndex = 0;
            cbDayFreeEnd.SelectedIndex = 0;
            cbMonFreeEnd.SelectedIndex = 0;
            cbYearFreeEnd.SelectedIndex = 0;
            rbWeekFree.Checked = true;
            cbWeekFree.SelectedIndex = 0;
            cbDowFree.SelectedIndex = 0;
            cbMonFree.SelectedIndex = 0;

            // From here every option is cleared, so no mode is active until EvalRule or the user
            // picks one.
            rbDayMonth.Checked = false;
            rbDayWeek.Checked = false;
            chkDateEnd.Checked = false;
            chkWeeklyEnd.Checked = false;
            chkDayMonthEnd.Checked = false;
            chkDayYearEnd.Checked = false;
            rbDateFree.Checked = false;
            chkFreeEnd.Checked = false;
            rbWeekFree.Checked = false;

            // The dependent controls are disabled directly, because the Eval helpers are not
            // called for them here.
            dtDateEnd.Enabled = false;
            cbDowEnd.Enabled = false;
            cbDayMonthStart.Enabled = false;
            chkDayMonthEnd.Enabled = false;
            cbDayMonthEnd.Enabled = false;
            cbDayMonthEnd.Enabled = false;
            cbWeek.Enabled = false;
            cbDowMon.Enabled = false;
            cbDayYearEnd.Enabled = false;
            cbMonYearEnd.Enabled = false;

            // With the Date option of the Free tab now cleared, this disables all its start and
            // end combos and its end check box.
            EvalDateFree();
        }

        /// <summary>
        /// Compacts the list into consecutive slots. The n-th rule item after the summary goes to
        /// slot n-1, whatever slot it came from, and every remaining slot up to _maxRules is
        /// overwritten with an empty Rule. Example: items Rule:1 and Rule:3 in 10 slots are written
        /// to slots 0 and 1, and slots 2 to 9 are cleared. All writes are forced, so unmodified
        /// rules are written too.
        /// </summary>
        private void WriteRules()
        {
            Int32 i = 0;

            for (Int32 ii = 1; ii < lvRules.Items.Count; ii++)
            {
                ListViewItem lvItem = lvRules.Items[ii];
                // Items whose Tag is not a Rule are skipped and take no slot.
                Rule cr = lvItem.Tag as Rule;
                if (!ReferenceEquals(cr, null))
                {
                    WriteRule(i++, cr, true);
                }
            }

            while (i < _maxRules)
            {
                WriteRule(i++, new Rule(), true);
            }
        }

        /// <summary>
        /// A slot counts as used only when its choice member reads back as an Int32 other than
        /// Choice_None. Any other type, including null, counts as free.
        /// </summary>
        private Boolean IsValidRule(Int32 index)
        {
            Boolean valid = false;

            Object objRule = GetValue((UInt16)(532 + index));
            if (objRule is Int32)
            {
                Choice choice = (Choice)Convert.ToUInt16(objRule);
                if (choice != Choice.Choice_None)
                {
                    valid = true;
                }
            }

            return valid;
        }

        /// <summary>
        /// Reads the four members of one slot into calendarRule: choice at 532+index, start at
        /// 542+index, end at 552+index and week at 562+index. Example: slot 3 reads 535, 545, 555
        /// and 565. When the choice member is not an Int32, the rule is left as it was.
        /// </summary>
        private void ReadRule(Int32 index, Rule calendarRule)
        {
            Object objRule = GetValue((UInt16)(532 + index));
            if (objRule is Int32)
            {
                calendarRule.Choice = (Choice)Convert.ToUInt16(objRule);

                objRule = GetValue((UInt16)(542 + index));
                calendarRule.DateStart = Convert.ToUInt32(objRule);

                objRule = GetValue((UInt16)(552 + index));
                calendarRule.DateEnd = Convert.ToUInt32(objRule);

                objRule = GetValue((UInt16)(562 + index));
                calendarRule.Week = Convert.ToUInt32(objRule);
            }
        }

        /// <summary>
        /// Shows a single-date rule in the tab that can express it. The rule is first loaded into
        /// the Free tab's date fields as a fallback. A more specific tab is then chosen by which
        /// parts of the packed date are valid: a full date without day of week goes to Date, a day
        /// of week alone to Weekly, a day alone to Monthly, and day plus month to Yearly. Any other
        /// mix stays on Free.
        /// </summary>
        private void EvalRuleDate(Rule calendarRule)
        {
            // Splits the packed start value into day of week, day, month and year parts.
            TimeConvert.Date date = new TimeConvert.Date(calendarRule.DateStart);

            tabRules.SelectedIndex = tabRules.TabPages.IndexOf(tabFree);
            rbDateFree.Checked = true;

            // free rule 
            EvalDateFree();

            // IndexOf with a new ListItem built from the part finds the matching entry. When
            // nothing matches, -1 leaves the combo's current selection.
            Int32 index = cbDowFreeStart.Items.IndexOf(new ListItem(date.DayOfWeek));
            if (index >= 0)
            {
                cbDowFreeStart.SelectedIndex = index;
            }
            index = cbDayFreeStart.Items.IndexOf(new ListItem(date.Day));
            if (index >= 0)
            {
                cbDayFreeStart.SelectedIndex = index;
            }
            index = cbMonFreeStart.Items.IndexOf(new ListItem(date.Month));
            if (index >= 0)
            {
                cbMonFreeStart.SelectedIndex = index;
            }
            index = cbYearFreeStart.Items.IndexOf(new ListItem(date.Year));
            if (index >= 0)
            {
                cbYearFreeStart.SelectedIndex = index;
            }

            chkFreeEnd.Checked = false;

            // Keeps the end combos disabled, since a single date has no end.
            EvalFreeEnd();

            // True when the day of week is not valid while year, month and day all are.
            if (!(date.IsValidDayOfWeek() || !date.IsValidYear() || !date.IsValidMonth() || !date.IsValidDay()))
            {
                tabRules.SelectedIndex = tabRules.TabPages.IndexOf(tabDate);

                dtDateStart.Value = date.DateTime;
                chkDateEnd.Checked = false;

                // Disables the end picker again because the end check was just cleared.
                EvalDateEnd();
            }
            else if (date.IsValidDayOfWeek() && !date.IsValidYear() && !date.IsValidMonth() && !date.IsValidDay())
            {
                index = cbDowStart.Items.IndexOf(new ListItem(date.DayOfWeek));
                if (index >= 0)
                {
                    cbDowStart.SelectedIndex = index;
                }

                chkWeeklyEnd.Checked = false;

                EvalWeeklyEnd();

                tabRules.SelectedIndex = tabRules.TabPages.IndexOf(tabWeek);
            }
            else if (!date.IsValidDayOfWeek() && !date.IsValidYear() && !date.IsValidMonth() && date.IsValidDay())
            {
                tabRules.SelectedIndex = tabRules.TabPages.IndexOf(tabMonth);
                // The radio button is set before EvalDayMonth so that the helper enables the day
                // combos.
                rbDayMonth.Checked = true;

                EvalDayMonth();

                index = cbDayMonthStart.Items.IndexOf(new ListItem(date.Day));
                if (index >= 0)
                {
                    cbDayMonthStart.SelectedIndex = index;
                }

                chkDayMonthEnd.Checked = false;

                EvalDayMonthEnd();
            }
            else if (!date.IsValidDayOfWeek() && !date.IsValidYear() && date.IsValidMonth() && date.IsValidDay())
            {
                tabRules.SelectedIndex = tabRules.TabPages.IndexOf(tabYear);

                index = cbDayYearStart.Items.IndexOf(new ListItem(date.Day));
                if (index >= 0)
                {
                    cbDayYearStart.SelectedIndex = index;
                }
                index = cbMonYearStart.Items.IndexOf(new ListItem(date.Month));
                if (index >= 0)
                {
                    cbMonYearStart.SelectedIndex = index;
                }

                chkDayYearEnd.Checked = false;

                EvalDayYearEnd();
            }
        }

        /// <summary>
        /// Makes the same tab choice as EvalRuleDate, but each case needs both ends to show the
        /// same pattern of valid parts. Mixed patterns stay on Free with both start and end filled
        /// in.
        /// </summary>
        private void EvalRuleRange(Rule calendarRule)
        {
            TimeConvert.Date dateStart = new TimeConvert.Date(calendarRule.DateStart);
            TimeConvert.Date dateEnd = new TimeConvert.Date(calendarRule.DateEnd);

            tabRules.SelectedIndex = tabRules.TabPages.IndexOf(tabFree);
            rbDateFree.Checked = true;
            // The end check is set before EvalDateFree so the end combos are enabled when they are
            // filled.
            chkFreeEnd.Checked = true;

            // free rule 
            EvalDateFree();

            Int32 index = cbDowFreeStart.Items.IndexOf(new ListItem(dateStart.DayOfWeek));
            if (index >= 0)
            {
                cbDowFreeStart.SelectedIndex = index;
            }
            index = cbDayFreeStart.Items.IndexOf(new ListItem(dateStart.Day));
            if (index >= 0)
            {
                cbDayFreeStart.SelectedIndex = index;
            }
            index = cbMonFreeStart.Items.IndexOf(new ListItem(dateStart.Month));
            if (index >= 0)
            {
                cbMonFreeStart.SelectedIndex = index;
            }
            index = cbYearFreeStart.Items.IndexOf(new ListItem(dateStart.Year));
            if (index >= 0)
            {
                cbYearFreeStart.SelectedIndex = index;
            }
            index = cbDowFreeEnd.Items.IndexOf(new ListItem(dateEnd.DayOfWeek));
            if (index >= 0)
            {
                cbDowFreeEnd.SelectedIndex = index;
            }
            index = cbDayFreeEnd.Items.IndexOf(new ListItem(dateEnd.Day));
            if (index >= 0)
            {
                cbDayFreeEnd.SelectedIndex = index;
            }
            index = cbMonFreeEnd.Items.IndexOf(new ListItem(dateEnd.Month));
            if (index >= 0)
            {
                cbMonFreeEnd.SelectedIndex = index;
            }
            index = cbYearFreeEnd.Items.IndexOf(new ListItem(dateEnd.Year));
            if (index >= 0)
            {
                cbYearFreeEnd.SelectedIndex = index;
            }

            // Both ends must be full dates without a day of week to use the Date tab.
            if (!(dateStart.IsValidDayOfWeek() || !dateStart.IsValidYear() || !dateStart.IsValidMonth() || !dateStart.IsValidDay() || dateEnd.IsValidDayOfWeek() || !dateEnd.IsValidYear() || !dateEnd.IsValidMonth() || !dateEnd.IsValidDay()))
            {
                tabRules.SelectedIndex = tabRules.TabPages.IndexOf(tabDate);

                dtDateStart.Value = dateStart.DateTime;
                chkDateEnd.Checked = true;

                // EvalDateEnd copies the start into the end picker, so the real end can only be
                // assigned after it.
                EvalDateEnd();

                dtDateEnd.Value = dateEnd.DateTime;
            }
            else if (dateStart.IsValidDayOfWeek() && !dateStart.IsValidYear() && !dateStart.IsValidMonth() && !dateStart.IsValidDay() && dateEnd.IsValidDayOfWeek() && !dateEnd.IsValidYear() && !dateEnd.IsValidMonth() && !dateEnd.IsValidDay())
            {
                tabRules.SelectedIndex = tabRules.TabPages.IndexOf(tabWeek);

                index = cbDowStart.Items.IndexOf(new ListItem(dateStart.DayOfWeek));
                if (index >= 0)
                {
                    cbDowStart.SelectedIndex = index;
                }

                chkWeeklyEnd.Checked = true;

                // Enables cbDowEnd before its selection is set.
                EvalWeeklyEnd();

                index = cbDowEnd.Items.IndexOf(new ListItem(dateEnd.DayOfWeek));
                if (index >= 0)
                {
                    cbDowEnd.SelectedIndex = index;
                }
            }
            else if (!dateStart.IsValidDayOfWeek() && !dateStart.IsValidYear() && !dateStart.IsValidMonth() && dateStart.IsValidDay() && !dateEnd.IsValidDayOfWeek() && !dateEnd.IsValidYear() && !dateEnd.IsValidMonth() && dateEnd.IsValidDay())
            {
                tabRules.SelectedIndex = tabRules.TabPages.IndexOf(tabMonth);
                rbDayMonth.Checked = true;

                EvalDayMonth();

                index = cbDayMonthStart.Items.IndexOf(new ListItem(dateStart.Day));
                if (index >= 0)
                {
                    cbDayMonthStart.SelectedIndex = index;
                }

                chkDayMonthEnd.Checked = true;

                // The end combo is enabled by the check before it receives the end day.
                EvalDayMonthEnd();

                index = cbDayMonthEnd.Items.IndexOf(new ListItem(dateEnd.Day));
                if (index >= 0)
                {
                    cbDayMonthEnd.SelectedIndex = index;
                }
            }
            else if (!dateStart.IsValidDayOfWeek() && !dateStart.IsValidYear() && dateStart.IsValidMonth() && dateStart.IsValidDay() && !dateEnd.IsValidDayOfWeek() && !dateEnd.IsValidYear() && dateEnd.IsValidMonth() && dateEnd.IsValidDay())
            {
                tabRules.SelectedIndex = tabRules.TabPages.IndexOf(tabYear);

                index = cbDayYearStart.Items.IndexOf(new ListItem(dateStart.Day));
                if (index >= 0)
                {
                    cbDayYearStart.SelectedIndex = index;
                }
                index = cbMonYearStart.Items.IndexOf(new ListItem(dateStart.Month));
                if (index >= 0)
                {
                    cbMonYearStart.SelectedIndex = index;
                }

                chkDayYearEnd.Checked = true;

                // The end combos are enabled before they receive the end day and month.
                EvalDayYearEnd();

                index = cbDayYearEnd.Items.IndexOf(new ListItem(dateEnd.Day));
                if (index >= 0)
                {
                    cbDayYearEnd.SelectedIndex = index;
                }
                index = cbMonYearEnd.Items.IndexOf(new ListItem(dateEnd.Month));
                if (index >= 0)
                {
                    cbMonYearEnd.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// Loads a week rule into the Free tab's week fields. It then moves the rule to the Monthly
        /// day-of-week option when no month is set but the week of month and the day of week are
        /// valid.
        /// </summary>
        private void EvalRuleWeek(Rule calendarRule)
        {
            TimeConvert.Week week = new TimeConvert.Week(calendarRule.Week);

            tabRules.SelectedIndex = tabRules.TabPages.IndexOf(tabFree);
            rbWeekFree.Checked = true;

            // free rule 
            EvalWeekFree();

            Int32 index = cbWeekFree.Items.IndexOf(new ListItem(week.WeekOfMonth));
            if (index >= 0)
            {
                cbWeekFree.SelectedIndex = index;
            }
            index = cbDowFree.Items.IndexOf(new ListItem(week.DayOfWeek));
            if (index >= 0)
            {
                cbDowFree.SelectedIndex = index;
            }
            index = cbMonFree.Items.IndexOf(new ListItem(week.Month));
            if (index >= 0)
            {
                cbMonFree.SelectedIndex = index;
            }

            if (!week.IsValidMonth() && week.IsValidWeekOfMonth() && week.IsValidDayOfWeek())
            {
                tabRules.SelectedIndex = tabRules.TabPages.IndexOf(tabMonth);
                rbDayWeek.Checked = true;

                EvalDayWeek();

                index = cbWeek.Items.IndexOf(new ListItem(week.WeekOfMonth));
                if (index >= 0)
                {
                    cbWeek.SelectedIndex = index;
                }
                index = cbDowMon.Items.IndexOf(new ListItem(week.DayOfWeek));
                if (index >= 0)
                {
                    cbDowMon.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// Dispatches on the rule's choice; Choice_None leaves the tabs as SetDefaultRules left
        /// them.
        /// </summary>
        private void EvalRule(Rule calendarRule)
        {
            switch (calendarRule.Choice)
            {
                case Choice.Choice_Date:
                    EvalRuleDate(calendarRule);
                    break;
                case Choice.Choice_Range:
                    EvalRuleRange(calendarRule);
                    break;
                case Choice.Choice_Week:
                    EvalRuleWeek(calendarRule);
                    break;
                case Choice.Choice_None:
                    break;
            }
        }

        /// <summary>
        /// Builds a rule from a calendar selection and only shows it in the tabs. The selected
        /// item's Rule changes only when Apply runs. A single day gives Choice_Date with DateEnd
        /// set to UInt32.MaxValue; a span gives Choice_Range with both ends. EvalRuleRange or
        /// EvalRuleDate then picks the tab.
        /// </summary>
        private void EvalDateSelected(DateTime dtStart, DateTime dtEnd)
        {
            Rule calendarRule = new Rule();

            TimeConvert.Date start = new TimeConvert.Date(dtStart, true);
            TimeConvert.Date end = new TimeConvert.Date(dtEnd, true);

            // Start and end are compared as packed dates, so a selection inside one day counts as
            // a single date.
            if (TimeConvert.Date.Equals(start, end))
            {
                calendarRule.Choice = Choice.Choice_Date;
                //  daymonthyear -> MaxValue
                calendarRule.DateStart = start.Get();
                calendarRule.DateEnd = UInt32.MaxValue;
            }
            else
            {
                calendarRule.Choice = Choice.Choice_Range;
                //  daymonthyear Min -> daymonthyear Max
                calendarRule.DateStart = start.Get();
                calendarRule.DateEnd = end.Get();
            }

            // Date rules carry no week value.
            calendarRule.Week = 0;

            // reset gui
            SetDefaultRules();

            EvalRule(calendarRule);
        }

        /// <summary>
        /// Tests every day between the calendar's MinDate and MaxDate against one rule and bolds
        /// the matches. A null rule leaves the bold days unchanged. With the designer's 255-year
        /// range this means about 93,000 calls to EvalRuleCalendar for each refresh.
        /// </summary>
        private void ShowCalendar(Rule calendarRule)
        {
            if (!ReferenceEquals(calendarRule, null))
            {
                DateTime dtMin = calYear.MinDate;
                DateTime dtMax = calYear.MaxDate;
                // OLE Automation dates count whole days, so their difference plus one gives the
                // number of days including both ends; the count only sizes the list.
                Int32 days = Convert.ToInt32(Math.Abs(dtMax.ToOADate() - dtMin.ToOADate()) + 1);
                List<DateTime> boldedDates = new List<DateTime>(days);
                for (DateTime day = dtMin; day <= dtMax; day = day.AddDays(1))
                {
                    if (Rule.EvalRuleCalendar(day, calendarRule))
                    {
                        boldedDates.Add(day);
                    }
                }

                calYear.BoldedDates = boldedDates.ToArray();
            }
        }

        /// <summary>
        /// Summary view that bolds the union of all rules. Each item from index 1 on is tested over
        /// the full range. A day matched by two rules is added twice, and the list is sorted before
        /// it reaches the calendar.
        /// </summary>
        private void ShowCalendar()
        {
            DateTime dtMin = calYear.MinDate;
            DateTime dtMax = calYear.MaxDate;
            Int32 days = Convert.ToInt32(Math.Abs(dtMax.ToOADate() - dtMin.ToOADate()) + 1);
            Int32 rules = lvRules.Items.Count;
            // Capacity counts the summary item too; two rules give three items and room for three
            // times the days.
            List<DateTime> boldedDates = new List<DateTime>(days * rules);
            // first is the aggregate
            for (Int32 ii = 1; ii < rules; ii++)
            {
                ListViewItem lvItem = lvRules.Items[ii];
                Rule cr = lvItem.Tag as Rule;
                for (DateTime day = dtMin; day <= dtMax; day = day.AddDays(1))
                {
                    if (Rule.EvalRuleCalendar(day, cr))
                    {
                        boldedDates.Add(day);
                    }
                }
            }
            boldedDates.Sort();

            calYear.BoldedDates = boldedDates.ToArray();
        }

        /// <summary>
        /// Encodes the selected tab's fields into calendarRule. Packed dates keep the year Id in
        /// bits 0–7, month in 8–15, day in 16–23 and day of week in 24–31, and the fixed tabs fill
        /// the bytes they do not set with 0xFF. Choice is Choice_Range when the tab's end option is
        /// checked and Choice_Date otherwise; the two week forms give Choice_Week. Fields whose
        /// combo has no selection are left untouched, so callers start from a new or cleared Rule.
        /// </summary>
        private void SetRule(Rule calendarRule)
        {
            Int32 idx = tabRules.SelectedIndex;
            // With no tab selected the rule is returned unchanged.
            if (idx < 0)
            {
                return;
            }

            TD.SandDock.TabPage page = tabRules.SelectedPage;
            if (ReferenceEquals(page, tabDate))
            {
                DateTime dt = dtDateStart.Value;
                calendarRule.DateStart = TimeConvert.Date.Get(dt, true);

                if (chkDateEnd.Checked)
                {
                    dt = dtDateEnd.Value;
                    calendarRule.DateEnd = TimeConvert.Date.Get(dt, true);
                    calendarRule.Choice = Choice.Choice_Range;

                    // A start after the end keeps DateEnd, but turns the rule into a single date
                    // and moves the focus to the end picker.
                    if (dtDateStart.Value > dtDateEnd.Value)
                    {
                        dtDateEnd.Focus();
                        calendarRule.Choice = Choice.Choice_Date;
                    }
                }
                else
                {
                    calendarRule.Choice = Choice.Choice_Date;
                }
            }
            // weekly
            else if (ReferenceEquals(page, tabWeek))
            {
                // Only the day-of-week byte is set; with Id 3 the start becomes 0x03FFFFFF.
                UInt32 dowMin = Convert.ToUInt32(0x00FFFFFF);

                ListItem item = cbDowStart.SelectedItem as ListItem;
                if (!ReferenceEquals(item, null))
                {
                    UInt32 dowStart = Convert.ToUInt32(item.Id) << 24;
                    calendarRule.DateStart = dowMin | dowStart;
                }

                if (chkWeeklyEnd.Checked)
                {
                    item = cbDowEnd.SelectedItem as ListItem;
                    if (!ReferenceEquals(item, null))
                    {
                        UInt32 dowEnd = Convert.ToUInt32(item.Id) << 24;
                        calendarRule.DateEnd = dowMin | dowEnd;
                    }

                    calendarRule.Choice = Choice.Choice_Range;
                }
                else
                {
                    calendarRule.Choice = Choice.Choice_Date;
                }
            }
            // monthly
            else if (ReferenceEquals(page, tabMonth))
            {
                // day of month
                if (rbDayMonth.Checked)
                {
                    ListItem item = cbDayMonthStart.SelectedItem as ListItem;
                    if (!ReferenceEquals(item, null))
                    {
                        UInt32 dayStart = Convert.ToUInt32(item.Id) << 16;

                        // Example: day Id 15 gives 0xFF0FFFFF.
                        UInt32 ymin = Convert.ToUInt32(0xFF00FFFF);
                        UInt32 start = ymin | dayStart;
                        calendarRule.DateStart = start;

                        if (chkDayMonthEnd.Checked)
                        {
                            item = cbDayMonthEnd.SelectedItem as ListItem;
                            if (!ReferenceEquals(item, null))
                            {
                                dayStart = Convert.ToUInt32(item.Id) << 16;
                            }
                            // When no end day is selected, dayStart still holds the start day, so
                            // the end equals the start.
                            calendarRule.DateEnd = ymin | dayStart;
                            calendarRule.Choice = Choice.Choice_Range;
                        }
                        else
                        {
                            calendarRule.Choice = Choice.Choice_Date;
                        }
                    }
                }

                // day of week
                if (rbDayWeek.Checked)
                {
                    ListItem item = cbWeek.SelectedItem as ListItem;
                    if (!ReferenceEquals(item, null))
                    {
                        // Week of month goes into bits 8 to 15 and day of week into bits 16 to 23,
                        // with the top and low bytes set to 0xFF. Week 2 and day 3 give
                        // 0xFF0302FF.
                        UInt32 week = Convert.ToUInt32(item.Id) << 8;

                        item = cbDowMon.SelectedItem as ListItem;
                        if (!ReferenceEquals(item, null))
                        {
                            UInt32 dow = Convert.ToUInt32(item.Id) << 16;
                            UInt32 ymin = Convert.ToUInt32(0xFF0000FF);
                            UInt32 weekDow = ymin | dow | week;
                            calendarRule.Week = weekDow;
                        }
                    }
                    // Choice_Week is set even when a combo is empty; Week then keeps its earlier
                    // value.
                    calendarRule.Choice = Choice.Choice_Week;
                }
            }
            // yearly
            else if (ReferenceEquals(page, tabYear))
            {
                // day/month
                {
                    // Example: day 24 and month 12 give 0xFF180CFF.
                    UInt32 ymin = Convert.ToUInt32(0xFF0000FF);
                    ListItem item = cbMonYearStart.SelectedItem as ListItem;
                    if (!ReferenceEquals(item, null))
                    {
                        UInt32 month = Convert.ToUInt32(item.Id) << 8;
                        item = cbDayYearStart.SelectedItem as ListItem;
                        if (!ReferenceEquals(item, null))
                        {
                            UInt32 day = Convert.ToUInt32(item.Id) << 16;
                            calendarRule.DateStart = ymin | day | month;
                        }
                    }

                    // The end parts are read only when the end check is on; otherwise DateEnd is
                    // left as it was.
                    if (chkDayYearEnd.Checked)
                    {
                        item = cbMonYearEnd.SelectedItem as ListItem;
                        if (!ReferenceEquals(item, null))
                        {
                            UInt32 month = Convert.ToUInt32(item.Id) << 8;
                            item = cbDayYearEnd.SelectedItem as ListItem;
                            if (!ReferenceEquals(item, null))
                            {
                                UInt32 day = Convert.ToUInt32(item.Id) << 16;
                                calendarRule.DateEnd = ymin | day | month;
                            }
                        }
                        calendarRule.Choice = Choice.Choice_Range;
                    }
                    else
                    {
                        calendarRule.Choice = Choice.Choice_Date;
                    }
                }
            }
            else if (ReferenceEquals(page, tabFree))
            {
                if (rbDateFree.Checked)
                {
                    // year
                    ListItem item = cbYearFreeStart.SelectedItem as ListItem;
                    if (!ReferenceEquals(item, null))
                    {
                        // Convert.ToByte throws OverflowException for an Id above 255, since each
                        // part has only one byte.
                        Byte bYear = Convert.ToByte(item.Id);
                        UInt32 year = Convert.ToUInt32(bYear);
                        // month
                        item = cbMonFreeStart.SelectedItem as ListItem;
                        if (!ReferenceEquals(item, null))
                        {
                            Byte bMonth = Convert.ToByte(item.Id);
                            UInt32 month = Convert.ToUInt32(bMonth) << 8;
                            // day
                            item = cbDayFreeStart.SelectedItem as ListItem;
                            if (!ReferenceEquals(item, null))
                            {
                                Byte bDay = Convert.ToByte(item.Id);
                                UInt32 day = Convert.ToUInt32(bDay) << 16;
                                // dow
                                item = cbDowFreeStart.SelectedItem as ListItem;
                                if (!ReferenceEquals(item, null))
                                {
                                    Byte bDow = Convert.ToByte(item.Id);
                                    // Example: Ids year 10, month 3, day 5 and day of week 2
                                    // compose to 0x0205030A.
                                    UInt32 dow = Convert.ToUInt32(bDow) << 24;
                                    // compose
                                    calendarRule.DateStart = year | month | day | dow;
                                }
                            }
                        }
                    }

                    // The end uses the same byte layout as the start, composed from the end
                    // combos.
                    if (chkFreeEnd.Checked)
                    {
                        // year
                        item = cbYearFreeEnd.SelectedItem as ListItem;
                        if (!ReferenceEquals(item, null))
                        {
                            Byte bYear = Convert.ToByte(item.Id);
                            UInt32 year = Convert.ToUInt32(bYear);
                            // month
                            item = cbMonFreeEnd.SelectedItem as ListItem;
                            if (!ReferenceEquals(item, null))
                            {
                                Byte bMonth = Convert.ToByte(item.Id);
                                UInt32 month = Convert.ToUInt32(bMonth) << 8;
                                // day
                                item = cbDayFreeEnd.SelectedItem as ListItem;
                                if (!ReferenceEquals(item, null))
                                {
                                    Byte bDay = Convert.ToByte(item.Id);
                                    UInt32 day = Convert.ToUInt32(bDay) << 16;
                                    // dow
                                    item = cbDowFreeEnd.SelectedItem as ListItem;
                                    if (!ReferenceEquals(item, null))
                                    {
                                        Byte bDow = Convert.ToByte(item.Id);
                                        UInt32 dow = Convert.ToUInt32(bDow) << 24;
                                        // compose
                                        calendarRule.DateEnd = year | month | day | dow;
                                    }
                                }
                            }
                        }

                        calendarRule.Choice = Choice.Choice_Range;
                    }
                    else
                    {
                        calendarRule.Choice = Choice.Choice_Date;
                    }
                }

                if (rbWeekFree.Checked)
                {
                    // month
                    ListItem item = cbMonFree.SelectedItem as ListItem;
                    if (!ReferenceEquals(item, null))
                    {
                        // The free week form puts the month in the low byte, the week in bits
                        // 8–15, the day of week in bits 16–23 and 0xFF in the top byte.
                        UInt32 month = Convert.ToUInt32(item.Id);
                        // week
                        item = cbWeekFree.SelectedItem as ListItem;
                        if (!ReferenceEquals(item, null))
                        {
                            UInt32 week = Convert.ToUInt32(item.Id) << 8;
                            // day of week
                            item = cbDowFree.SelectedItem as ListItem;
                            if (!ReferenceEquals(item, null))
                            {
                                // This value is the cbDowFree Id shifted into bits 16–23; with
                                // month 6, week 2 and day of week 4 the result is 0xFF040206.
                                UInt32 month1 = Convert.ToUInt32(item.Id) << 16;
                                UInt32 ymin = Convert.ToUInt32(0xFF000000);
                                calendarRule.Week = ymin | month | week | month1;
                            }
                        }
                    }
                    calendarRule.Choice = Choice.Choice_Week;
                }
            }
        }

        /// <summary>
        /// Writes the rule's four members for slot index and clears its Modified flag. Without
        /// force an unmodified rule is skipped. Example: index 2 writes members 534, 544, 554 and
        /// 564.
        /// </summary>
        private void WriteRule(Int32 index, Rule rule, Boolean force = false)
        {
            if (rule.Modified || force)
            {
                Object value;
                UInt16 memberid;

                // Choice is written as a UInt16, while IsValidRule and ReadRule expect the stored
                // value to read back as an Int32.
                value = (UInt16)rule.Choice;
                memberid = Convert.ToUInt16(532 + index);
                WriteValue(value, memberid);

                value = rule.DateStart;
                memberid = Convert.ToUInt16(542 + index);
                WriteValue(value, memberid);

                value = rule.DateEnd;
                memberid = Convert.ToUInt16(552 + index);
                WriteValue(value, memberid);

                value = rule.Week;
                memberid = Convert.ToUInt16(562 + index);
                WriteValue(value, memberid);

                rule.Modified = false;
            }
        }

        /// <summary>
        /// Apply path. It re-encodes the selected item's Rule from the current tab after clearing
        /// it, redraws its days, and writes it to the slot at its list position minus one, because
        /// item 0 is the summary. Nothing happens without a selection, without write permission, or
        /// when CheckApply fails. Because force is not set, the write depends on the rule's
        /// Modified flag.
        /// </summary>
        private void SaveRule()
        {
            if (lvRules.SelectedIndices.Count > 0)
            {
                if (Property.IsWriteable(_secLevel))
                {
                    if (CheckApply())
                    {
                        ListViewItem lvItem = lvRules.SelectedItems[0];
                        Rule cr = lvItem.Tag as Rule;
                        if (!ReferenceEquals(cr, null))
                        {
                            cr.Clear();
                            SetRule(cr);

                            ShowCalendar(cr);

                            WriteRule(lvItem.Index - 1, cr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs after each user edit. It updates Apply's enabled state and previews the edited rule
        /// with a scratch Rule, leaving the list item's Rule alone.
        /// </summary>
        private void CheckRule()
        {
            btnApply.Enabled = CheckApply();

            Rule cr = new Rule();
            SetRule(cr);

            ShowCalendar(cr);
        }

        /// <summary>
        /// Adds a rule item while fewer than _maxRules exist, and returns null when the list is
        /// full. The slot is the first one whose stored choice is not valid; after WriteRules has
        /// compacted the slots this equals the number of rules, so the item is normally appended.
        /// Example: two rules give count 3, slots 0 and 1 valid, ii 2 and hierarchy 3, so "Rule:3"
        /// is added at the end. The new rule starts as a single date of today and is shown in the
        /// tabs and on the calendar.
        /// </summary>
        private ListViewItem AddRule()
        {
            Int32 count = lvRules.Items.Count;
            if (count < (_maxRules + 1))
            {
                // mnuNew calls this with _init raised, so clearing the selection and the later
                // selection do not run the write or reload of lvRules_ItemSelectionChanged.
                lvRules.SelectedItems.Clear();
                SetDefaultRules();

                Int32 ii = 0;
                for (; ii < _maxRules; ii++)
                {
                    if (!IsValidRule(ii))
                    {
                        break;
                    }
                }

                Int32 hierarchy = ii + 1;
                String text = String.Format(DefaultRuleFormat, hierarchy);
                // An item is inserted only when its slot lies before the end of the list;
                // otherwise it is appended.
                ListViewItem lvItem = hierarchy < count ? lvRules.Items.Insert(hierarchy, text) : lvRules.Items.Add(text);

                Rule rule = new Rule();
                // The slot is read first, then choice and start are overwritten, so end and week
                // keep whatever the slot held.
                ReadRule(ii, rule);
                rule.Choice = Choice.Choice_Date;
                rule.DateStart = TimeConvert.Date.Get(DateTime.Now, true);

                EvalRule(rule);

                ShowCalendar(rule);

                // save into rule
                lvItem.Tag = rule;
                lvItem.Selected = true;

                return lvItem;
            }

            return null;
        }

        /// <summary>
        /// Decides whether the tabs hold a rule that can be applied: only for a selected rule item
        /// other than the summary, only while online, and only with a tab selected. Date needs the
        /// start not after the end when the end is enabled. Weekly needs a start day, plus an end
        /// day if checked. Monthly needs the combos of the chosen option. Yearly checks only the
        /// month combos. Free passes whenever one of its options is on.
        /// </summary>
        private Boolean CheckApply()
        {
            Boolean apply = false;

            if (lvRules.SelectedIndices.Count > 0)
            {
                Int32 index = lvRules.SelectedIndices[0];
                if (index > 0)
                {
                    Int32 opCurSel = tabRules.SelectedIndex;
                    if (_online)
                    {
                        if (opCurSel >= 0)
                        {
                            TD.SandDock.TabPage tabPage = tabRules.SelectedPage;
                            // date
                            if (ReferenceEquals(tabPage, tabDate))
                            {
                                // The enabled state of the picker, not the check box, decides
                                // whether the end counts.
                                if (dtDateEnd.Enabled)
                                {
                                    apply = dtDateStart.Value <= dtDateEnd.Value;
                                }
                                else
                                {
                                    apply = true;
                                }
                            }
                            // weekly
                            else if (ReferenceEquals(tabPage, tabWeek))
                            {
                                apply = cbDowStart.SelectedIndex >= 0;

                                if (chkWeeklyEnd.Checked)
                                {
                                    apply &= cbDowEnd.SelectedIndex >= 0;
                                }
                            }
                            // monthly
                            else if (ReferenceEquals(tabPage, tabMonth))
                            {
                                if (rbDayMonth.Checked)
                                {
                                    apply = cbDayMonthStart.SelectedIndex >= 0;
                                }
                                if (rbDayWeek.Checked)
                                {
                                    apply = cbWeek.SelectedIndex >= 0 && (cbDowMon.SelectedIndex >= 0);
                                }
                            }
                            // yearly
                            else if (ReferenceEquals(tabPage, tabYear))
                            {
                                apply = cbMonYearStart.SelectedIndex >= 0;

                                if (chkDayYearEnd.Checked)
                                {
                                    apply &= cbMonYearEnd.SelectedIndex >= 0;
                                }
                            }
                            // free
                            else if (ReferenceEquals(tabPage, tabFree))
                            {
                                if (rbDateFree.Checked)
                                {
                                    apply = true;
                                }
                                if (rbWeekFree.Checked)
                                {
                                    apply = true;
                                }
                            }
                        }
                    }
                }
            }
            return apply;
        }

        /// <summary>
        /// Disables the control and starts the worker. If a read is already running, no new one
        /// starts, and the running one's completion enables the control again. bCal true also
        /// reloads the whole object.
        /// </summary>
        private void ReadRules(Boolean bCal = false)
        {
            Enabled = false;

            if (!bgwRead.IsBusy)
            {
                bgwRead.RunWorkerAsync(bCal);
            }
        }

        /// <summary>
        /// Requests cancellation and pumps messages until the worker stops, so RunWorkerCompleted
        /// runs inside this loop on the UI thread. In single-rule mode the worker does not check
        /// for cancellation, so the loop waits until that read finishes.
        /// </summary>
        private void StopReadRules()
        {
            while (bgwRead.IsBusy)
            {
                bgwRead.CancelAsync();
                Application.DoEvents();
            }
        }
        #endregion
        #region Events and Callbacks
        /// <summary>
        /// Runs on a thread-pool thread. It optionally reloads the object, then reads each slot
        /// into a new Rule and returns them as an array in slot order. In multi-rule mode
        /// cancellation is checked before each slot; on cancel the partial list is still stored,
        /// and the completion handler ignores it.
        /// </summary>
        private void bgwRead_DoWork(Object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            if (!ReferenceEquals(worker, null))
            {
                Boolean bCal = (Boolean)e.Argument;
                if (bCal)
                {
                    ReadCal();
                }

                List<Rule> rules = new List<Rule>(_maxRules);
                if (1 == _maxRules)
                {
                    Rule rule = new Rule();
                    ReadRule(0, rule);
                    rules.Add(rule);
                }
                else
                {
                    for (Int32 ii = 0; ii < _maxRules; ii++)
                    {
                        Rule rule = new Rule();

                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            break;
                        }

                        ReadRule(ii, rule);
                        rules.Add(rule);
                    }
                }

                e.Result = rules.ToArray();
            }
        }

        /// <summary>
        /// Rebuilds the list on the UI thread, keeping only the summary item. It then adds one item
        /// for each slot whose choice is not None, labelled with its slot number, so empty slots
        /// leave gaps such as Rule:1 and Rule:3. Single-rule mode labels its item with the
        /// control's Text and hides the list. Finally the last added item, or the summary when none
        /// was added, is selected, and the selection handler loads it into the tabs.
        /// </summary>
        private void bgwRead_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // Re-enables the control disabled by ReadRules, but only while online.
            Enabled = _online;
            // summary
            ListViewItem lvItem = lvRules.Items[0];
            // Deselecting first means the Selected = true at the end always raises a selection
            // change, even when the summary ends up selected again.
            lvItem.Selected = false;
            lvRules.Items.Clear();
            lvRules.Items.Add(lvItem);

            if (!ReferenceEquals(e.Error, null))
            {
                // An exception from DoWork, such as a failed COM call, is reported here and the
                // list keeps only the summary.
                OnControlError(e.Error.Message);
            }
            else if (!e.Cancelled)
            {
                Rule[] rules = e.Result as Rule[];
                if (!ReferenceEquals(rules, null))
                {
                    lvRules.BeginUpdate();
                    if (1 == _maxRules)
                    {
                        Rule rule = rules[0];
                        if (rule.Choice != Choice.Choice_None)
                        {
                            lvItem = lvRules.Items.Add(String.Format(DefaultRuleFormat, Text));
                            lvItem.Tag = rule;
                        }
                        splitList.Panel1Collapsed = true;
                    }
                    else
                    {
                        // A read that was not cancelled holds one entry per slot, in slot order.
                        for (Int32 ii = 0; ii < _maxRules; ii++)
                        {
                            Rule rule = rules[ii];
                            if (rule.Choice != Choice.Choice_None)
                            {
                                String text = String.Format(DefaultRuleFormat, ii + 1);
                                ListViewItem newItem = lvRules.Items.Add(text);
                                newItem.Tag = rule;
                            }
                        }
                        splitList.Panel1Collapsed = false;
                    }
                    lvRules.EndUpdate();
                }

                Started = true;
                OnItemsRead();
            }
            lvItem.Selected = true;
        }

        /// <summary>
        /// multi counts selected items other than the summary. New is enabled while the list has
        /// fewer than _maxRules + 1 items. Delete needs multi-rule mode and at least one selected
        /// rule, and Search in Browser needs exactly one. In single-rule mode New, Delete and their
        /// separators are hidden.
        /// </summary>
        private void ctxRules_Opening(Object sender, CancelEventArgs e)
        {
            _init = true;

            Int32 multi = lvRules.SelectedIndices.Cast<Int32>().Count(index => (index > 0));

            mnuNew.Enabled = (lvRules.Items.Count < (_maxRules + 1));
            mnuDel.Enabled = _maxRules > 1 && (multi > 0);
            mnuSearchBrowser.Enabled = multi == 1;

            Boolean multiHierarchy = _maxRules > 1;
            mnuNew.Visible = multiHierarchy;
            mnuSep1.Visible = multiHierarchy;
            mnuDel.Visible = multiHierarchy;
            mnuSep2.Visible = multiHierarchy;

            _init = false;
        }

        private void ctxRules_Closing(Object sender, ToolStripDropDownClosingEventArgs e)
        {
        }

        /// <summary>
        /// Saves all rules first so the slots are compacted and AddRule finds the first free slot
        /// right after the existing ones.
        /// </summary>
        private void mnuNew_Click(Object sender, EventArgs e)
        {
            _init = true;

            // save
            WriteRules();

            ListViewItem lvItem = AddRule();
            if (!ReferenceEquals(lvItem, null))
            {
                // The tabs may have been disabled while the summary was selected.
                tabRules.Enabled = true;
            }

            _init = false;
        }

        /// <summary>
        /// Collects the selected rule items, clears the selection and removes them. WriteRules then
        /// compacts the remaining rules into slots, and the list is reloaded.
        /// </summary>
        private void mnuDel_Click(Object sender, EventArgs e)
        {
            if (_maxRules > 1)
            {
                List<ListViewItem> delete = lvRules.SelectedItems.Cast<ListViewItem>().Where(item => item.Index > 0).ToList();
                if (delete.Count > 0)
                {
                    // With _init not raised, clearing the selection runs the deselection branch of
                    // lvRules_ItemSelectionChanged, which writes each modified rule before it is
                    // removed.
                    lvRules.SelectedIndices.Clear();

                    foreach (ListViewItem lvItem in delete)
                    {
                        lvRules.Items.Remove(lvItem);
                    }
                    WriteRules();

                    // The reload labels items by slot, so the remaining rules are numbered 1, 2
                    // and so on again.
                    ReadRules();
                }
            }
        }

        private void mnuSearchBrowser_Click(Object sender, EventArgs e)
        {
            // Sends the id of the whole object, not of a rule member.
            OnObjectIdSelect(Property.ObjectId);
        }

        private void mnuRefresh_Click(Object sender, EventArgs e)
        {
            // Same full reload as Start, including the whole-object read.
            ReadRules(true);
        }

        private void calYear_DateChanged(Object sender, DateRangeEventArgs e)
        {
        }

        /// <summary>
        /// Acts only with exactly one selected rule item and outside programmatic changes. Raising
        /// _init keeps the tab handlers from previewing while EvalDateSelected rewrites the tabs.
        /// </summary>
        private void calYear_DateSelected(Object sender, DateRangeEventArgs e)
        {
            if (!_init && (lvRules.SelectedIndices.Count == 1))
            {
                _init = true;

                ListViewItem lvItem = lvRules.SelectedItems[0];
                if (lvItem.Index > 0)
                {
                    EvalDateSelected(e.Start, e.End);
                }
                _init = false;
            }
        }

        // work around .Net-Bug
        private MonthCalendar.HitTestInfo GetYearInfo(Point point)
        {
            // Exceptions from HitTest are caught and reported as null, so a failing hit test just
            // ignores the click.
            try
            {
                return calYear.HitTest(point);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// On a click on a date, Alt extends the selection to the clicked day; otherwise a new
        /// selection starts there. The resulting range is loaded into the tabs when the first
        /// selected item is a rule.
        /// </summary>
        private void calYear_MouseDown(Object sender, MouseEventArgs e)
        {
            if (!_init)
            {
                MonthCalendar.HitTestInfo mhti = GetYearInfo(e.Location);
                if (!ReferenceEquals(mhti, null))
                {
                    if (mhti.HitArea == MonthCalendar.HitArea.Date)
                    {
                        _init = true;

                        if ((ModifierKeys & Keys.Alt) > 0)
                        {
                            // range
                            calYear.SelectionEnd = mhti.Time;
                        }
                        else
                        {
                            calYear.SelectionStart = mhti.Time;
                        }

                        if (lvRules.SelectedIndices.Count > 0)
                        {
                            ListViewItem lvItem = lvRules.SelectedItems[0];
                            if (lvItem.Index > 0)
                            {
                                SelectionRange range = calYear.SelectionRange;
                                EvalDateSelected(range.Start, range.End);
                            }
                        }
                        _init = false;
                    }
                }
            }
        }

        /// <summary>
        /// Selecting resets the tabs, then either shows the union of all rules with the tabs
        /// disabled, or loads the item's Rule into the tabs and its days into the calendar.
        /// Deselecting a rule item writes it to the slot at its list position minus one; WriteRule
        /// skips it unless it is modified.
        /// </summary>
        private void lvRules_ItemSelectionChanged(Object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (!_init)
            {
                _init = true;

                ListViewItem lvItem = e.Item;
                if (lvItem.Selected)
                {
                    SetDefaultRules();

                    // summary
                    if (lvItem.Index == 0)
                    {
                        tabRules.Enabled = false;
                        ShowCalendar();
                    }
                    else
                    {
                        tabRules.Enabled = true;
                        // restore rule from tag
                        Rule rule = lvItem.Tag as Rule;
                        EvalRule(rule);

                        ShowCalendar(rule);
                    }
                }
                else
                {
                    Rule rule = lvItem.Tag as Rule;
                    if (!ReferenceEquals(rule, null) && lvItem.Index > 0)
                    {
                        WriteRule(lvItem.Index - 1, rule);
                    }
                }

                _init = false;
            }
        }

        // date
        private void btnApply_Click(Object sender, EventArgs e)
        {
            // Same path as Save, but it leaves Modified as it is.
            SaveRule();
        }

        /// <summary>
        /// Enabling the end also resets it to the start date, so a freshly enabled range starts as
        /// one day; the end picker then shows the same day as the start.
        /// </summary>
        private void EvalDateEnd()
        {
            dtDateEnd.Enabled = chkDateEnd.Checked;
            if (chkDateEnd.Checked)
            {
                dtDateEnd.Value = dtDateStart.Value;
            }
        }

        private void chkDateEnd_CheckedChanged(Object sender, EventArgs e)
        {
            if (!_init)
            {
                EvalDateEnd();
                CheckRule();
            }
        }

        /// <summary>
        /// The end day combo follows only the end check box.
        /// </summary>
        private void EvalWeeklyEnd()
        {
            cbDowEnd.Enabled = chkWeeklyEnd.Checked;
        }

        private void chkWeeklyEnd_CheckedChanged(Object sender, EventArgs e)
        {
            if (!_init)
            {
                EvalWeeklyEnd();
                CheckRule();
            }
        }

        /// <summary>
        /// The end combo needs both the day-of-month option and the end check.
        /// </summary>
        private void EvalDayMonth()
        {
            cbDayMonthStart.Enabled = rbDayMonth.Checked;
            chkDayMonthEnd.Enabled = rbDayMonth.Checked;
            cbDayMonthEnd.Enabled = rbDayMonth.Checked && chkDayMonthEnd.Checked;
        }

        private void rbDayMonth_CheckedChanged(Object sender, EventArgs e)
        {
            if (!_init)
            {
                EvalDayMonth();
                CheckRule();
            }
        }

        /// <summary>
        /// Unlike EvalDayMonth, this looks only at the check box.
        /// </summary>
        private void EvalDayMonthEnd()
        {
            cbDayMonthEnd.Enabled = chkDayMonthEnd.Checked;
        }

        private void chkDayMonthEnd_CheckedChanged(Object sender, EventArgs e)
        {
            if (!_init)
            {
                EvalDayMonthEnd();
                CheckRule();
            }
        }

        /// <summary>
        /// Both combos of the day-of-week option follow the radio button.
        /// </summary>
        private void EvalDayWeek()
        {
            cbWeek.Enabled = rbDayWeek.Checked;
            cbDowMon.Enabled = rbDayWeek.Checked;
        }

        private void rbDayWeek_CheckedChanged(Object sender, EventArgs e)
        {
            if (!_init)
            {
                EvalDayWeek();
                CheckRule();
            }
        }

        /// <summary>
        /// Day and month of the end are enabled together.
        /// </summary>
        private void EvalDayYearEnd()
        {
            Boolean enable = chkDayYearEnd.Checked;
            cbDayYearEnd.Enabled = enable;
            cbMonYearEnd.Enabled = enable;
        }

        private void chkDayYearEnd_CheckedChanged(Object sender, EventArgs e)
        {
            if (!_init)
            {
                EvalDayYearEnd();
                CheckRule();
            }
        }

        /// <summary>
        /// The start fields follow the Date option; the end fields are enabled only when both the
        /// Date option and the end check are on.
        /// </summary>
        private void EvalDateFree()
        {
            Boolean enable = rbDateFree.Checked;
            cbDowFreeStart.Enabled = enable;
            cbDayFreeStart.Enabled = enable;
            cbMonFreeStart.Enabled = enable;
            cbYearFreeStart.Enabled = enable;
            chkFreeEnd.Enabled = enable;

            enable = enable && chkFreeEnd.Checked;
            cbDowFreeEnd.Enabled = enable;
            cbDayFreeEnd.Enabled = enable;
            cbMonFreeEnd.Enabled = enable;
            cbYearFreeEnd.Enabled = enable;
        }

        private void rbDateFree_CheckedChanged(Object sender, EventArgs e)
        {
            if (!_init)
            {
                EvalDateFree();
                CheckRule();
            }
        }

        /// <summary>
        /// The week, day and month combos of the free week form follow its radio button.
        /// </summary>
        private void EvalWeekFree()
        {
            Boolean enable = rbWeekFree.Checked;
            cbWeekFree.Enabled = enable;
            cbDowFree.Enabled = enable;
            cbMonFree.Enabled = enable;
        }

        private void rbWeekFree_CheckedChanged(Object sender, EventArgs e)
        {
            if (!_init)
            {
                EvalWeekFree();
                CheckRule();
            }
        }

        /// <summary>
        /// Testing chkFreeEnd.Enabled keeps the end fields off while the Date option is off, even
        /// if the box is still checked.
        /// </summary>
        private void EvalFreeEnd()
        {
            Boolean enable = chkFreeEnd.Enabled && chkFreeEnd.Checked;
            cbDowFreeEnd.Enabled = enable;
            cbDayFreeEnd.Enabled = enable;
            cbMonFreeEnd.Enabled = enable;
            cbYearFreeEnd.Enabled = enable;
        }

        private void chkFreeEnd_CheckedChanged(Object sender, EventArgs e)
        {
            if (!_init)
            {
                EvalFreeEnd();
                CheckRule();
            }
        }

        /// <summary>
        /// Switching tabs re-checks Apply and previews the rule the new tab encodes.
        /// </summary>
        private void tabRules_SelectedPageChanged(Object sender, EventArgs e)
        {
            if (!_init)
            {
                CheckRule();
            }
        }

        /// <summary>
        /// Shared handler for the pickers and combos on all tabs; each user change re-checks Apply
        /// and previews the rule.
        /// </summary>
        private void RuleControl_Changed(Object sender, EventArgs e)
        {
            if (!_init)
            {
                CheckRule();
            }
        }

        private void ctxYear_Opening(Object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Both ends are set so that the selection becomes the single day of today.
        /// </summary>
        private void mnuToday_Click(Object sender, EventArgs e)
        {
            DateTime dt = DateTime.Today;
            calYear.SelectionStart = dt;
            calYear.SelectionEnd = dt;
        }

        /// <summary>
        /// Redraws the bold days for the first selected item: the union for the summary, the item's
        /// own rule otherwise.
        /// </summary>
        private void mnuYearRefresh_Click(Object sender, EventArgs e)
        {
            if (lvRules.SelectedIndices.Count > 0)
            {
                ListViewItem lvItem = lvRules.SelectedItems[0];
                if (lvItem.Index == 0)
                {
                    ShowCalendar();
                }
                else
                {
                    Rule rule = lvItem.Tag as Rule;
                    ShowCalendar(rule);
                }
            }
        }

        // events
        private void OnItemsRead()
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            EventHandler<InformationEventArgs> temp = ItemsRead;
            if (!ReferenceEquals(temp, null))
            {
                InformationEventArgs e = new InformationEventArgs(0);
                temp(this, e);
            }
        }

        private void OnObjectIdSelect(ObjectId objectId)
        {
            EventHandler<ObjectId.ObjectEventArgs> temp = ObjectIdSelect;
            if (!ReferenceEquals(temp, null))
            {
                ObjectId.ObjectEventArgs e = new ObjectId.ObjectEventArgs(objectId);
                temp(this, e);
            }
        }

        /// <summary>
        /// Falls back to a modal message box titled with the control's Text when nobody handles the
        /// event.
        /// </summary>
        private void OnControlError(String message)
        {
            EventHandler<ErrorMessageEventArgs> temp = ControlError;
            if (ReferenceEquals(temp, null))
            {
                MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                ErrorMessageEventArgs e = new ErrorMessageEventArgs(message);
                temp(this, e);
            }
        }

        /// <summary>
        /// Only a true value is offered to the handlers, which can turn it back to false through
        /// e.Modified. False and unhandled values are returned as given.
        /// </summary>
        private Boolean OnControlModified(Boolean modified)
        {
            EventHandler<ModifiedEventArgs> temp = ControlModified;
            if (modified && !ReferenceEquals(temp, null))
            {
                ModifiedEventArgs e = new ModifiedEventArgs(true);
                temp(this, e);
                modified = e.Modified;
            }

            return modified;
        }
        #endregion
        #endregion
    }
}
