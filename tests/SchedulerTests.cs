/*
 * Drives the schedulers control on a device read through Sim, hosted in a form that the test class
 * owns. Open reads the cache and shows the control on the form. It then calls Settings,
 * SetInterface, LoadControl, UpdateControl and Start in that order. Each test then reaches the
 * first schedule's private controls by name, queues the dialog answer with Sim.OnDialog before
 * clicking the menu item that opens the dialog, waits on the message loop for the week list to
 * refresh, and finally checks device members through Sim.Member.
 */
using RainbowData;
using SeldeVia;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class SchedulerTests : IDisposable
    {
        /// <summary>
        /// Room schedule in the default device file, written as type plus an eight-digit instance
        /// number.
        /// </summary>
        private const string RoomSchedule = "0x220A 0x00000001";
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own device copy and
        /// form.
        /// </summary>
        private readonly Sim _sim = new Sim();
        private readonly Form _form = new Form();

        public void Dispose()
        {
            // Disposing the form also disposes the schedulers control added to it.
            _form.Dispose();
        }

        /// <summary>
        /// The schedulers of the device as the host shows them, started.
        /// </summary>
        private SchedulersControl Open(Sim sim)
        {
            CacheFiles cache = sim.Read();
            // SaveControl writes Schedulers.xml into ProjectDirectory; each security entry reads
            // level|name.
            var scheds = new SchedulersControl { ProjectDirectory = sim.Dir, Online = true, ObjectInstanceData = cache.ObjectInstanceData, ObjectInstanceDataDefault = cache.ObjectInstanceDataDefault, SecurityDescriptions = new[] { "0|Admin", "1|Service" } };
            _form.Controls.Add(scheds);
            _form.Show();
            scheds.Settings(-1, 0, -1);
            scheds.SetInterface(sim.Com);
            scheds.LoadControl();
            scheds.UpdateControl();
            scheds.Start();
            return scheds;
        }

        [Fact]
        public void WeekIsShownASlotChangedOnTheDeviceAndSettingsSaved()
        {
            SchedulersControl scheds = Open(_sim);
            Control sched = Sim.Field<TD.SandDock.TabControl>(scheds, "tabSchedulers").TabPages[0].Controls[0];
            var week = Sim.Field<ListView>(sched, "lvWeek");
            // The control is disabled while it reads, so the rows are compared only after it is
            // enabled again and all three rows are there.
            Sim.WaitFor(() => sched.Enabled && week.Items.Count == 3);
            Assert.Equal(new[] { "Monday 06:00 22:00 21 °C", "Tuesday 06:00 22:00 21 °C", "Exception 00:00 24:00 16 °C" },
                week.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));

            // Monday from 7:00 at 19.5 °C
            Sim.OnDialog<ChangeSchedulerItemForm>(form =>
            {
                // Only the start and the value are set, so the Monday row keeps its 22:00 end.
                form.DateStart = DateTime.Today.AddHours(7);
                Sim.Field<TextBox>(form, "tbValue").Text = "19.5";
                form.DialogResult = DialogResult.OK;
            });
            // mnuEdit works on the selected row, so the row is selected before the click.
            week.Items[0].Selected = true;
            Sim.Click(sched, "mnuEdit");
            Sim.WaitFor(() => sched.Enabled && week.Items[0].SubItems[1].Text == "07:00");
            Assert.Equal(TimeConvert.Time.Get(7, 0, 0, 255), _sim.Member(RoomSchedule, 600));
            Assert.Equal(19.5f, _sim.Member(RoomSchedule, 700));
            // Members 600 and 700 hold the new start and value, while member 701 reads back as
            // NaN.
            Assert.Equal(float.NaN, _sim.Member(RoomSchedule, 701));

            ObjectId calendar = null;
            scheds.ControlCalendar += (s, e) => calendar = e.ObjectId;
            Sim.Click(sched, "mnuCalendar");
            // The calendar menu raises ControlCalendar with the calendar linked to this schedule,
            // without opening a dialog.
            Assert.Equal("0x2209 0x00000001", calendar.Build());

            Sim.OnDialog<SchedulerEditForm>(form =>
            {
                // Level 1 is "Service" in the security list given in Open.
                form.SecurityLevelRead = 1;
                form.DialogResult = DialogResult.OK;
            });
            Sim.Click(sched, "mnuSettings");
            scheds.SaveControl();
            var saved = System.Xml.Linq.XElement.Load(Path.Combine(_sim.Dir, "Schedulers.xml")).Elements("scheduler").Single();
            // The saved file holds exactly one scheduler, with its id, its calendar and the new
            // read level.
            Assert.Equal(new[] { RoomSchedule, "0x2209 0x00000001", "1" }, new[] { "objectid", "objectcal", "seclevelread" }.Select(a => (string)saved.Attribute(a)));
        }

        [Fact]
        public void WordSchedulerWithoutCommandWritesASlotEndThatReadsBackAsEnd()
        {
            // A different device file, which holds the word scheduler 0x220B.
            var sim = new Sim("SchedulerDevice.xml");
            SchedulersControl scheds = Open(sim);
            var errors = new System.Collections.Generic.List<string>();
            scheds.ControlError += (s, e) => errors.Add(e.Message);
            Control sched = Sim.Field<TD.SandDock.TabControl>(scheds, "tabSchedulers").TabPages[0].Controls[0];
            var week = Sim.Field<ListView>(sched, "lvWeek");
            Sim.WaitFor(() => sched.Enabled);

            // Saturday 10:00 to 14:00 Eco
            Sim.OnDialog<ChangeSchedulerItemForm>(form =>
            {
                // Start and end weekday are both 6, which the list shows as Saturday.
                Sim.Select(form, "cbWeekDayStart", (byte)6);
                Sim.Select(form, "cbWeekDayEnd", (byte)6);
                form.DateStart = DateTime.Today.AddHours(10);
                // Clearing chkEnd lets the separate end time of 14:00 apply.
                Sim.Field<CheckBox>(form, "chkEnd").Checked = false;
                form.DateEnd = DateTime.Today.AddHours(14);
                // Value id 1 is shown as "Eco".
                Sim.Select(form, "cbValue", 1);
                form.DialogResult = DialogResult.OK;
            });
            Sim.Click(sched, "mnuNew");
            Sim.WaitFor(() => sched.Enabled && week.Items.Count > 0);
            Assert.Equal(new[] { "Saturday 10:00 14:00 Eco" },
                week.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
            // Member 751 of the word scheduler is expected to read null after the write, and no
            // ControlError may be raised.
            Assert.Null(sim.Member("0x220B 0x00000001", 751));
            Assert.Empty(errors);
        }
    }
}
