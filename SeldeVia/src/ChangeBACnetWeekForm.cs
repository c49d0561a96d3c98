/*
 * Lets the user edit a packed week-and-day value held in Value through three drop-downs: month,
 * week of month and day of week. On load, Value is converted to uint and split by
 * TimeConvert.Week, and each part preselects its box. On closing with OK, the three chosen Ids are
 * repacked by TimeConvert.Week.Get and written back.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using RainbowData;

namespace SeldeVia
{
	public sealed partial class ChangeBacNetWeekForm : Form
	{
		public ChangeBacNetWeekForm()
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

		public object Value { get; set; }

		public string ItemName { set { lblName.Text = value; } }

		private void ChangeBACnetWeekForm_Load(object sender, EventArgs e)
		{
			// A null Value converts to 0 rather than throwing.
			uint val = Convert.ToUInt32(Value);
			var oweek = new TimeConvert.Week(val);
			var ci = CultureInfo.InvariantCulture;
			var dtfi = ci.DateTimeFormat;

			Functions.FillBox(cbMon, TimeConvert.FillMonth(dtfi, true, true));
			// IndexOf relies on ListItem equality to find the item with a matching Id; a part with
			// no matching item leaves its box unselected.
			int idxMon = cbMon.Items.IndexOf(new ListItem(oweek.Month));
			if (idxMon >= 0)
			{
				cbMon.SelectedIndex = idxMon;
			}

			Functions.FillBox(cbWeek, TimeConvert.FillWeek(dtfi, true, true));
			int idxWeek = cbWeek.Items.IndexOf(new ListItem(oweek.WeekOfMonth));
			if (idxWeek >= 0)
			{
				cbWeek.SelectedIndex = idxWeek;
			}

			Functions.FillBox(cbDOW, TimeConvert.FillFullDow(dtfi, true));

			int idxDow = cbDOW.Items.IndexOf(new ListItem(oweek.DayOfWeek));
			if (idxDow >= 0)
			{
				cbDOW.SelectedIndex = idxDow;
			}
		}

		private void ChangeBacNetWeekForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Checks run only on OK. The first box without a selection cancels the close, and
			// e.Cancel skips the later checks. Value stays unchanged, so the user can pick and
			// press OK again.
			if (DialogResult == DialogResult.OK)
			{
				// month
				byte month = 0;
				if (!e.Cancel)
				{
					var tmpitem = cbMon.SelectedItem as ListItem;
					if (ReferenceEquals(tmpitem, null))
					{
						e.Cancel = true;
					}
					else
					{
						month = Convert.ToByte(tmpitem.Id);
					}
				}

				// week
				byte week = 0;
				if (!e.Cancel)
				{
					var tmpitem = cbWeek.SelectedItem as ListItem;
					if (ReferenceEquals(tmpitem, null))
					{
						e.Cancel = true;
					}
					else
					{
						week = Convert.ToByte(tmpitem.Id);
					}
				}

				// week day
				byte wday = 0;
				if (!e.Cancel)
				{
					var tmpitem = cbDOW.SelectedItem as ListItem;
					if (ReferenceEquals(tmpitem, null))
					{
						e.Cancel = true;
					}
					else
					{
						wday = Convert.ToByte(tmpitem.Id);
					}
				}

				if (!e.Cancel)
				{
					// Value becomes a boxed uint, whatever type it held before.
					uint cb = TimeConvert.Week.Get(month, week, wday);
					Value = cb;
				}

			}
		}
	}
}
