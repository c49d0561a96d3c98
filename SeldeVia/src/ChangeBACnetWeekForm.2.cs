/*
 * Edits a packed BACnet week-n-day number in a dialog. On load the incoming Value is converted to
 * uint and unpacked by TimeConvert.Week into month, week of month and day of week, and the
 * matching entries are preselected in the three combo boxes that the TimeConvert helpers fill. On
 * closing with OK, each selection's Id is read back; if any combo has no selection the close is
 * cancelled. Otherwise the three bytes are packed with TimeConvert.Week.Get into Value. The caller
 * sets Value and ItemName before showing the dialog and reads Value after OK.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using RainbowData;

namespace SeldeVia
{
    internal partial class ChangeBACnetWeekForm : Form
    {
        public ChangeBACnetWeekForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Carries the packed value both ways: read through Convert.ToUInt32 on load, and replaced
        /// by a boxed uint after a successful OK.
        /// </summary>
        public Object Value { get; set; }

        /// <summary>
        /// Write-only; only fills the bold header label.
        /// </summary>
        public string ItemName
        {
            set { lblName.Text = value; }
        }

        private void ChangeBACnetWeekForm_Load(object sender, EventArgs e)
        {
            uint dayUint = Convert.ToUInt32(Value);

            TimeConvert.Week day = new TimeConvert.Week(dayUint);

            CultureInfo ci = CultureInfo.InvariantCulture;
            DateTimeFormatInfo dtfi = ci.DateTimeFormat;

            {
                TimeConvert.FillMonth(dtfi, cbMon, true, true);

                // If no entry matches, IndexOf returns -1 and the combo stays unselected, which
                // later stops OK from closing the dialog.
                int iItem = cbMon.Items.IndexOf(new ListItem(day.Month));

                if (iItem >= 0)
                {
                    cbMon.SelectedIndex = iItem;
                }
            }

            {
                TimeConvert.FillWeek(dtfi, cbWeek, true, true);

                int iItem = cbWeek.Items.IndexOf(new ListItem(day.WeekOfMonth));

                if (iItem >= 0)
                {
                    cbWeek.SelectedIndex = iItem;
                }
            }

            {
                TimeConvert.FillFullDOW(dtfi, cbDOW, true);

                int iItem = cbDOW.Items.IndexOf(new ListItem(day.DayOfWeek));

                if (iItem >= 0)
                {
                    cbDOW.SelectedIndex = iItem;
                }
            }
        }

        private void ChangeBACnetWeekForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel closes skip all checks and leave Value unchanged.
            if (DialogResult == DialogResult.OK)
            {
                byte month = 0;

                // Each stage runs only if the earlier ones passed, so the first empty combo
                // cancels the close and the later ones are not read.
                if (e.Cancel == false)
                {
                    ListItem itemMon = cbMon.SelectedItem as ListItem;

                    if (ReferenceEquals(itemMon, null))
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        month = Convert.ToByte(itemMon.Id);
                    }
                }

                byte weekOfMonth = 0;

                if (e.Cancel == false)
                {
                    ListItem itemWeek = cbWeek.SelectedItem as ListItem;

                    if (ReferenceEquals(itemWeek, null))
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        weekOfMonth = Convert.ToByte(itemWeek.Id);
                    }
                }

                byte dayOfWeek = 0;

                if (e.Cancel == false)
                {
                    ListItem itemDOW = cbDOW.SelectedItem as ListItem;

                    if (ReferenceEquals(itemDOW, null))
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        dayOfWeek = Convert.ToByte(itemDOW.Id);
                    }
                }

                if (e.Cancel == false)
                {
                    // Reached only with all three selections present, so Value is never replaced
                    // by a partial result.
                    uint dayUint = TimeConvert.Week.Get(month, weekOfMonth, dayOfWeek);
                    Value = dayUint;
                }
            }
        }
    }
}
