/*
 * A modal dialog that edits a date packed into an unsigned 32-bit number. On load it unpacks Value
 * through TimeConvert.Date and preselects the year, month, day and day-of-week drop-downs. When it
 * closes with OK, it reads the four selections back and packs them into Value again. If any
 * drop-down has no selection, closing is cancelled and Value is left as it was. The caller must
 * set Value before the form loads.
 */
using System;
using System.Windows.Forms;
using RainbowData;

namespace SeldeVia
{
	internal partial class ChangeBACnetDateForm : Form
	{
		public ChangeBACnetDateForm()
		{
			InitializeComponent();
		}
		
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		public object Value
		{
			get;
			set;
		}
		
		public string ItemName
		{
			set
			{
				lblName.Text = value;
			}
		}

		private void ChangeBACnetDateForm_Load(object sender, EventArgs e)
		{
			// Convert.ToUInt32 turns a null Value into 0 and throws for negative or too-large
			// numbers.
			UInt32 value32 = Convert.ToUInt32(Value);
			TimeConvert.Date bacDate = new TimeConvert.Date(value32);
			System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;
			System.Globalization.DateTimeFormatInfo dmi = ci.DateTimeFormat;

			TimeConvert.FillMonth(dmi, cbMon, true, true);
			// IndexOf uses Equals, so an entry matches only if ListItem treats a new item built
			// from the same field as equal; with no match the drop-down stays unselected, which
			// later blocks OK.
			int index = cbMon.Items.IndexOf(new ListItem(bacDate.Month));
			if (index >= 0)
			{
				cbMon.SelectedIndex = index;
			}

			TimeConvert.FillDay(cbDay, true);
			index = cbDay.Items.IndexOf(new ListItem(bacDate.Day));
			if (index >= 0)
			{
				cbDay.SelectedIndex = index;
			}

			TimeConvert.FillFullDOW(dmi, cbDOW, true);
			index = cbDOW.Items.IndexOf(new ListItem(bacDate.DayOfWeek));
			if (index >= 0)
			{
				cbDOW.SelectedIndex = index;
			}

			TimeConvert.FillYear(cbYear, true);
			index = cbYear.Items.IndexOf(new ListItem(bacDate.Year));
			if (index >= 0)
			{
				cbYear.SelectedIndex = index;
			}
		}

		private void ChangeBACnetDateForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only an OK close is checked; Cancel closes without touching Value.
			if (DialogResult == DialogResult.OK)
			{
				Byte year = 0xFF;
				// Each field is read only while no earlier one failed, so the first empty
				// drop-down stops the chain and keeps the dialog open.
				if (!e.Cancel)
				{
					ListItem li = cbYear.SelectedItem as ListItem;
					if (object.ReferenceEquals(li, null))
					{
						e.Cancel = true;
					}
					else
					{
						year = Convert.ToByte(li.Id);
					}
				}

				Byte month = 0xFF;
				if (!e.Cancel)
				{
					ListItem li = cbMon.SelectedItem as ListItem;
					if (object.ReferenceEquals(li, null))
					{
						e.Cancel = true;
					}
					else
					{
						month = Convert.ToByte(li.Id);
					}
				}

				Byte day = 0xFF;
				if (!e.Cancel)
				{
					ListItem li = cbDay.SelectedItem as ListItem;
					if (object.ReferenceEquals(li, null))
					{
						e.Cancel = true;
					}
					else
					{
						day = Convert.ToByte(li.Id);
					}
				}

				Byte dow = 0xFF;
				if (!e.Cancel)
				{
					ListItem li = cbDOW.SelectedItem as ListItem;
					if (object.ReferenceEquals(li, null))
					{
						e.Cancel = true;
					}
					else
					{
						dow = Convert.ToByte(li.Id);
					}
				}

				if (!e.Cancel)
				{
					UInt32 outval = TimeConvert.Date.Get(year, month, day, dow);
					// Value now holds a boxed UInt32, whatever numeric type it held before.
					this.Value = outval;
				}
			}
		}
	}
}
