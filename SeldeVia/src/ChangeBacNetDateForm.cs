/*
 * Edits one packed BACnet date value as four drop-down choices. The caller sets Value, and
 * optionally ItemName, before showing the dialog. On Load the packed number is unpacked with
 * TimeConvert.Date, and each combo box is filled and preselected from it. On an OK close,
 * FormClosing reads the four selections, packs them again with TimeConvert.Date.Get and stores the
 * result in Value; if any box has no selection, the dialog stays open.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using RainbowData;

namespace SeldeVia
{
    public sealed partial class ChangeBacNetDateForm : Form
    {
        public ChangeBacNetDateForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Holds the packed date. Load reads it, so it must be set before the dialog is shown. It
        /// is replaced with a uint only after a completed OK close; otherwise it keeps the caller's
        /// value.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Write-only; sets the bold caption that spans the top row of the dialog.
        /// </summary>
        public string ItemName
        {
            set { lblName.Text = value; }
        }

        private void ChangeBACnetDateForm_Load(object sender, EventArgs e)
        {
            // Convert.ToUInt32 turns a null Value into 0 and throws for a value that is negative
            // or above uint.MaxValue.
            uint val = Convert.ToUInt32(Value);
            TimeConvert.Date date = new TimeConvert.Date(val);
            CultureInfo cult = CultureInfo.InvariantCulture;
            DateTimeFormatInfo fmt = cult.DateTimeFormat;
            Functions.FillBox(cbMon, TimeConvert.FillMonth(fmt, true, true));
            // The lookup compares with an item built only from the id. When nothing matches,
            // IndexOf gives -1 and the box stays without a selection, which later blocks an OK
            // close.
            int idx = cbMon.Items.IndexOf(new ListItem(date.Month));
            if (idx >= 0) 
                cbMon.SelectedIndex = idx;
            Functions.FillBox(cbDay, TimeConvert.FillDay(true));
            idx = cbDay.Items.IndexOf(new ListItem(date.Day));
            if (idx >= 0)
                cbDay.SelectedIndex = idx;
            Functions.FillBox(cbDOW, TimeConvert.FillFullDow(fmt, true));
            idx = cbDOW.Items.IndexOf(new ListItem(date.DayOfWeek));
            if (idx >= 0)
                cbDOW.SelectedIndex = idx;
            Functions.FillBox(cbYear, TimeConvert.FillYear(true));
            idx = cbYear.Items.IndexOf(new ListItem(date.Year));
            if (idx >= 0)
                cbYear.SelectedIndex = idx;
        }

        private void ChangeBACnetDateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close is checked; a Cancel close leaves Value untouched.
            if (DialogResult == DialogResult.OK)
            {
                byte year = 0xFF;
                // Each step runs only while the close is still allowed. The first box without a
                // selection cancels the close, and the later boxes are not read; the order is
                // year, month, day, day of week.
                if (!e.Cancel)
                {
                    ListItem li = cbYear.SelectedItem as ListItem;
                    if (ReferenceEquals(null, li))
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        // Convert.ToByte throws for an id outside 0 to 255.
                        year = Convert.ToByte(li.Id);
                    }
                }
                byte month = 0xFF;
                if (!e.Cancel)
                {
                    ListItem li = cbMon.SelectedItem as ListItem;
                    if (ReferenceEquals(null, li))
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        month = Convert.ToByte(li.Id);
                    }
                }
                byte day = 0xFF;
                if (!e.Cancel)
                {
                    ListItem li = cbDay.SelectedItem as ListItem;
                    if (ReferenceEquals(null, li))
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        day = Convert.ToByte(li.Id);
                    }
                }
                byte dayOfWeek = 0xFF;
                if (!e.Cancel)
                {
                    ListItem li = cbDOW.SelectedItem as ListItem;
                    if (ReferenceEquals(null, li))
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        dayOfWeek = Convert.ToByte(li.Id);
                    }
                }
                if (!e.Cancel)
                {
                    // Reached only when all four boxes had a selection, so none of the 0xFF
                    // starting values is passed on.
                    uint res = RainbowData.TimeConvert.Date.Get(year, month, day, dayOfWeek);
                    Value = res;
                }
            }
        }
    }
}
