/*
 * Drives the calendar editor control online against a simulated device and checks what it writes
 * into the device's members and its settings file, and how a single rule matches days. The
 * constructor shows the control in a form, wires it to the simulator's interface and starts it,
 * then waits until the first calendar page is enabled and lists its summary row and one rule.
 * NewRule creates and applies a rule on that page and reads back four members. The last test calls
 * Rule.EvalRuleCalendar without any control.
 */
using RainbowData;
using SeldeVia;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static RainbowData.CalendarData;

namespace Tests
{
    public class CalendarTests : IDisposable
    {
        /// <summary>
        /// Object id of the calendar object whose members the tests read back from the simulator.
        /// </summary>
        private const string Holidays = "0x2209 0x00000001";
        private readonly Sim _sim = new Sim();
        private readonly Form _form = new Form();
        private readonly CalendarsControl _cals;
        private readonly Control _cal;
        private readonly ListView _rules;

        public CalendarTests()
        {
            // The simulator's cached object data is handed to the control as its instance data and
            // defaults.
            CacheFiles cache = _sim.Read();
            _cals = new CalendarsControl { ProjectDirectory = _sim.Dir, Online = true, ObjectInstanceData = cache.ObjectInstanceData, ObjectInstanceDataDefault = cache.ObjectInstanceDataDefault, SecurityDescriptions = new[] { "0|Admin", "1|Service", "2|User" } };
            _form.Controls.Add(_cals);
            _form.Show();
            _cals.Settings(-1, 0, -1);
            _cals.SetInterface(_sim.Com);
            _cals.LoadControl();
            _cals.UpdateControl();
            _cals.Start();
            // The first tab page's first control is the calendar page; its private fields are
            // reached by name through Sim.Field.
            _cal = Sim.Field<TD.SandDock.TabControl>(_cals, "tabCalendars").TabPages[0].Controls[0];
            _rules = Sim.Field<ListView>(_cal, "lvRules");
            // Blocks until the first page is enabled and shows two rows, so no test begins while
            // the page is still being filled.
            Sim.WaitFor(() => _cal.Enabled && _rules.Items.Count == 2);
        }

        public void Dispose()
        {
            // Disposing the form also disposes the calendar control it holds.
            _form.Dispose();
        }

        /// <summary>
        /// New, then Apply of what the page shows; returns the new rule's choice, start, end and
        /// week members (532, 542, 552, 562 + its slot) from the device.
        /// </summary>
        private object[] NewRule(Action<Control> page)
        {
            Sim.Click(_cal, "mnuNew");
            page(_cal);
            Sim.Field<Button>(_cal, "btnApply").PerformClick();
            // Row 0 is the summary row, so the selected row index minus one is the rule's slot:
            // the first new rule sits in row 2, slot 1, and its members are 533, 543, 553 and 563.
            int slot = _rules.SelectedIndices[0] - 1;
            return new[] { 532, 542, 552, 562 }.Select(m => _sim.Member(Holidays, m + slot)).ToArray();
        }

        [Fact]
        public void RulesAreCreatedAppliedDeletedAndReadBackAndSettingsSaved()
        {
            // The device starts with one rule, shown after the summary row.
            Assert.Equal(new[] { "<Summary>", "Rule:1" }, _rules.Items.Cast<ListViewItem>().Select(i => i.Text));

            // Applying an untouched page gives a date rule that starts today.
            object[] rule = NewRule(cal => { });
            Assert.Equal((int)Choice.Choice_Date, rule[0]);
            Assert.Equal(TimeConvert.Date.Get(DateTime.Today, true), rule[1]);

            // Moves the selection from the first rule to the new one, so the delete removes only
            // slot 1.
            _rules.Items[1].Selected = false;
            _rules.Items[2].Selected = true;
            Sim.Click(_cal, "mnuDel");
            Sim.WaitFor(() => _cal.Enabled && _rules.Items.Count == 2);
            // Deleting sets slot 1's choice to none, while slot 0, the first rule, keeps its range
            // choice.
            Assert.Equal((int)Choice.Choice_None, _sim.Member(Holidays, 533));
            Assert.Equal((int)Choice.Choice_Range, _sim.Member(Holidays, 532));

            // The handler is registered before the click that opens the edit form; it fills the
            // form in and confirms it.
            Sim.OnDialog<CalendarEditForm>(form =>
            {
                form.SecurityLevelRead = 1;
                form.SecurityLevelWrite = 2;
                form.MappingCloud = false;
                form.DialogResult = DialogResult.OK;
            });
            Sim.Click(_cals, "mnuEdit");
            _cals.SaveControl();
            // Saving writes Calendars.xml into the project directory; its first calendar element
            // carries the object id and the levels set in the dialog, with the cloud mapping saved
            // as 0.
            var saved = System.Xml.Linq.XElement.Load(Path.Combine(_sim.Dir, "Calendars.xml")).Elements("calendar").First();
            Assert.Equal(new[] { Holidays, "1", "2", "0" }, new[] { "objectid", "seclevelread", "seclevelwrite", "mapcloud" }.Select(a => (string)saved.Attribute(a)));
        }

        [Fact]
        public void RefreshReadsTheCalendarsAgain()
        {
            var errors = new System.Collections.Generic.List<string>();
            // Errors that the control reports are collected so the test can require that none
            // occur during the refresh.
            _cals.ControlError += (s, e) => errors.Add(e.Message);
            var tabs = Sim.Field<TD.SandDock.TabControl>(_cals, "tabCalendars");
            tabs.SelectedIndex = 1;
            Sim.Click(_cals, "mnuRefresh");
            // The first page is looked up again after the refresh rather than reusing _cal.
            Control cal = tabs.TabPages[0].Controls[0];
            // Done when the re-read page is enabled and again lists the summary row and its one
            // rule.
            Sim.WaitFor(() => cal.Enabled && Sim.Field<ListView>(cal, "lvRules").Items.Count == 2);
            Assert.Empty(errors);
        }

        [Fact]
        public void ApplyPacksTheRulePageIntoTheDeviceMembers()
        {
            // Month page: the 2nd Wednesday of every month
            object[] rule = NewRule(cal =>
            {
                var tabs = Sim.Field<TD.SandDock.TabControl>(cal, "tabRules");
                tabs.SelectedIndex = tabs.TabPages.IndexOf(Sim.Field<TD.SandDock.TabPage>(cal, "tabMonth"));
                Sim.Field<RadioButton>(cal, "rbDayWeek").Checked = true;
                Sim.Select(cal, "cbWeek", (byte)2);
                Sim.Select(cal, "cbDowMon", (byte)3);
            });
            Assert.Equal((int)Choice.Choice_Week, rule[0]);
            // The week member packs month, week and weekday in that order; 255 in the month place
            // stands for every month, since the page set no month.
            Assert.Equal(TimeConvert.Week.Get(255, 2, 3), rule[3]);

            // Free page: the odd months' last days of any year, to the end of 2030
            rule = NewRule(cal =>
            {
                var tabs = Sim.Field<TD.SandDock.TabControl>(cal, "tabRules");
                tabs.SelectedIndex = tabs.TabPages.IndexOf(Sim.Field<TD.SandDock.TabPage>(cal, "tabFree"));
                Sim.Field<RadioButton>(cal, "rbDateFree").Checked = true;
                // In the packed date, 255 is any year or weekday, month 13 the odd months and day
                // 32 a month's last day.
                Sim.Select(cal, "cbYearFreeStart", (byte)255);
                Sim.Select(cal, "cbMonFreeStart", (byte)13);
                Sim.Select(cal, "cbDayFreeStart", (byte)32);
                Sim.Select(cal, "cbDowFreeStart", (byte)255);
                Sim.Field<CheckBox>(cal, "chkFreeEnd").Checked = true;
                // The year counts from 1900, so 130 is 2030, and the end date is its 31 December.
                Sim.Select(cal, "cbYearFreeEnd", (byte)130);
                Sim.Select(cal, "cbMonFreeEnd", (byte)12);
                Sim.Select(cal, "cbDayFreeEnd", (byte)31);
                Sim.Select(cal, "cbDowFreeEnd", (byte)255);
            });
            Assert.Equal((int)Choice.Choice_Range, rule[0]);
            Assert.Equal(TimeConvert.Date.Get(255, 13, 32, 255), rule[1]);
            Assert.Equal(TimeConvert.Date.Get(130, 12, 31, 255), rule[2]);
        }

        [Fact]
        public void RuleTakesInTheDaysOfItsDateRangeOrWeekPattern()
        {
            // every Monday of the even months
            var date = new Rule { Choice = Choice.Choice_Date, DateStart = TimeConvert.Date.Get(255, 14, 255, 1) };
            // The first day is a Monday in April, an even month; the second is a Monday in May and
            // the third a Tuesday in April.
            Assert.True(Rule.EvalRuleCalendar(new DateTime(2024, 4, 1), date));
            Assert.False(Rule.EvalRuleCalendar(new DateTime(2024, 5, 6), date));
            Assert.False(Rule.EvalRuleCalendar(new DateTime(2024, 4, 2), date));

            // 1 November to the last day of February in any year
            var range = new Rule { Choice = Choice.Choice_Range, DateStart = TimeConvert.Date.Get(255, 11, 1, 255), DateEnd = TimeConvert.Date.Get(255, 2, 32, 255) };
            // The range wraps over the year end: days from November through February match in
            // whichever year they fall, while March and late October do not.
            Assert.True(Rule.EvalRuleCalendar(new DateTime(2024, 12, 24), range));
            Assert.True(Rule.EvalRuleCalendar(new DateTime(2025, 1, 10), range));
            Assert.False(Rule.EvalRuleCalendar(new DateTime(2025, 3, 5), range));
            Assert.False(Rule.EvalRuleCalendar(new DateTime(2024, 10, 31), range));

            // 20 December to 10 January in any year: the days of the end month up to its end day
            var yearEnd = new Rule { Choice = Choice.Choice_Range, DateStart = TimeConvert.Date.Get(255, 12, 20, 255), DateEnd = TimeConvert.Date.Get(255, 1, 10, 255) };
            // Across the year end, the end month matches only up to its end day and the start
            // month only from its start day.
            Assert.True(Rule.EvalRuleCalendar(new DateTime(2025, 1, 5), yearEnd));
            Assert.False(Rule.EvalRuleCalendar(new DateTime(2025, 1, 11), yearEnd));
            Assert.False(Rule.EvalRuleCalendar(new DateTime(2024, 12, 19), yearEnd));

            // the first Monday of every month
            var week = new Rule { Choice = Choice.Choice_Week, Week = TimeConvert.Week.Get(255, 1, 1) };
            // Only the first Monday of the month matches; the Monday a week later is in week 2.
            Assert.True(Rule.EvalRuleCalendar(new DateTime(2024, 7, 1), week));
            Assert.False(Rule.EvalRuleCalendar(new DateTime(2024, 7, 8), week));

            // a cleared rule has every field a wildcard but no choice, so it takes in no day
            Assert.False(Rule.EvalRuleCalendar(new DateTime(2024, 7, 1), new Rule()));
        }
    }
}
