/*
 * Dialog for editing one weekly scheduler entry. The caller sets the public properties before
 * showing it. Load then fills the weekday boxes and shows either a dropdown of enumeration values
 * or a text box for a number with its unit label. When the dialog is accepted, FormClosing writes
 * the chosen days and value back into the properties, or cancels the close and focuses the
 * offending control. The caller reads WeekDayStart, WeekDayEnd, DateStart, DateEnd and Value
 * afterwards.
 */
using System;
using System.Windows.Forms;

using RainbowData;
using static RainbowData.Scheduler;

namespace SeldeVia
{
	internal sealed partial class ChangeSchedulerItemForm : Form
	{
		public ChangeSchedulerItemForm(bool bNew)
		{
			InitializeComponent();
			// The designer caption holds two titles separated by a comma: index 0 is used for
			// editing and index 1 for a new item.
			string[] parts = Text.Split(',');
			Text = parts[bNew ? 1 : 0];
			// Weekdays can only be chosen for a new item; an existing item keeps the days it was
			// given.
			cbWeekDayStart.Enabled = bNew;
			cbWeekDayEnd.Enabled = bNew;
			EnumerationType = default(EnumType);
			NullType = Week.NullType.Both;
			// 0xff is the default for both days, so unless the caller sets a day, Load offers only
			// the single "Exception" entry.
			WeekDayStart = 0xff;
			WeekDayEnd = 0xff;
		}
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Public Properties
		public object Value
		{
			get;
			set;
		}

		public string EnumerationText
		{
			private get;
			set;
		}

		public EnumType EnumerationType
		{
			private get;
			set;
		}

		public Week.NullType NullType
		{
			private get;
			set;
		}

		public byte WeekDayStart
		{
			get;
			set;
		}
		public byte WeekDayEnd
		{
			get;
			set;
		}
		public DateTime DateStart
		{
			get
			{
				return dtStart.Value;
			}
			set
			{
				dtStart.Value = value;
			}
		}

		/// <summary>
		/// The sentinel values lie outside the pickers' MinDate/MaxDate range set in the designer,
		/// so they are shown through the End Of Day check box instead of the picker.
		/// </summary>
		public DateTime DateEnd
		{
			get
			{
				// While End Of Day is checked, the picker's time is ignored and DateTime.MaxValue
				// is returned.
				if (chkEnd.Checked)
					return DateTime.MaxValue;
				return dtEnd.Value;
			}
			set
			{
				if ((value == DateTime.MaxValue) || (value == DateTime.MinValue))
				{
					chkEnd.Checked = true;
				}
				else
				{
					dtEnd.Value = value;
				}
			}
		}
		#endregion
		#region Event Handling
		/// <summary>
		/// The end picker is disabled while End Of Day is checked, matching DateEnd, which then
		/// ignores it.
		/// </summary>
		private void chkEnd_CheckedChanged(object sender, EventArgs e)
		{
			dtEnd.Enabled = (!chkEnd.Checked);	
		}

		private void cbValue_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A SelectedIndex of -1, meaning nothing is selected, disables OK.
			btnOK.Enabled = (0 <= cbValue.SelectedIndex);
		}


		private void ChangeSchedulerItemForm_Load(object sender, System.EventArgs e)
		{
			// Day names come from the invariant culture, so they do not change with the user's
			// locale.
			System.Globalization.DateTimeFormatInfo dbfi = System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat;
			if (0xff != WeekDayStart)
			{
				Functions.FillBox(cbWeekDayStart, TimeConvert.FillFullDow(dbfi, false));
			}
			else
			{
				cbWeekDayStart.Items.Clear();
				cbWeekDayStart.Items.Add(new ListItem((byte)0xff, "Exception", null));
			}
			// If no entry matches, IndexOf gives -1 and the box shows no selection.
			cbWeekDayStart.SelectedIndex = cbWeekDayStart.Items.IndexOf(new ListItem(WeekDayStart));
			if (0xff != WeekDayEnd)
			{
				Functions.FillBox(cbWeekDayEnd, TimeConvert.FillFullDow(dbfi, false));
			}
			else
			{
				cbWeekDayEnd.Items.Clear();
				cbWeekDayEnd.Items.Add(new ListItem((byte)0xff, "Exception", null));
			}
			cbWeekDayEnd.SelectedIndex = cbWeekDayEnd.Items.IndexOf(new ListItem(WeekDayEnd));

			switch (EnumerationType)
			{
				case EnumType.Enum:
				cbValue.Visible = true;
				tbValue.Visible = false;
				lblDim.Visible = false;
				Functions.FillEnumBox(EnumerationText, string.Empty, 0, int.MaxValue, cbValue);
				switch (NullType)
				{
					case Week.NullType.Legacy:
					// The count checks keep RemoveAt in range when the filled list is shorter than
					// expected.
					if(2 < cbValue.Items.Count)
						cbValue.Items.RemoveAt(2);
					break;

					case Week.NullType.Null:
					if (0 < cbValue.Items.Count)
						cbValue.Items.RemoveAt(0);
					break;
				}
				// OK starts disabled. Setting SelectedIndex below raises SelectedIndexChanged,
				// which enables it again when a match is found. When Value is null, OK stays
				// disabled until the user picks an entry.
				btnOK.Enabled = false;
				if (null != Value)
				{
					// Convert.ToInt32 accepts any boxed numeric type, so a byte 3 and a float 3
					// both select the item with Id 3.
					Int32 nSetting = Convert.ToInt32(Value);
					cbValue.SelectedIndex = cbValue.Items.IndexOf(new ListItem(nSetting));
				}
				break;

				// Both types share the text box, and EnumerationText becomes the unit label beside
				// it.
				case EnumType.C:
				case EnumType.Dim:
				cbValue.Visible = false;
				tbValue.Visible = true;
				lblDim.Visible = true;
				string val = string.Empty;
				if (Value is Single)
				{
					Single nSetting = (Single) Value;
					// NaN is shown as "NULL", which closing turns back into NaN.
					val = (Single.IsNaN(nSetting))? "NULL" : ConvertString.ToString(nSetting);
				}
				else if (Value is Double)
				{
					Double dSetting = (Double) Value;
					val = (Double.IsNaN(dSetting)) ? "NULL" : ConvertString.ToString(dSetting);
				}
				else if (null != Value)
				{
					val = Value.ToString();
				}
				tbValue.Text = val;
				lblDim.Text = EnumerationText;
				break;
			}		
		}

		private void ChangeSchedulerItemForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancel closes the dialog without writing anything back.
			if (DialogResult.OK == DialogResult)
			{
				ListItem item = cbWeekDayStart.SelectedItem as ListItem;
				if (null != item)
				{
					WeekDayStart = (byte) item.Id;
				}
				item = cbWeekDayEnd.SelectedItem as ListItem;
				if (null != item)
				{
					WeekDayEnd = (byte)item.Id;
				}
				// On the same day, the end time must not be earlier than the start time: Monday
				// 10:00 to Monday 08:00 keeps the dialog open. With End Of Day checked, any start
				// time passes.
				if (WeekDayStart == WeekDayEnd)
				{
					if ((!chkEnd.Checked) && (dtStart.Value > dtEnd.Value))
					{
						dtEnd.Focus();
						e.Cancel = true;
						return;
					}
				}
				else if (WeekDayStart > WeekDayEnd)
				{
					cbWeekDayEnd.Focus();
					e.Cancel = true;
					return;
				}
				switch (EnumerationType)
				{
					case EnumType.Enum:
					item = cbValue.SelectedItem as ListItem;
					if (null != item)
					{
						Value = item.Id;
					}
					break;

					case EnumType.C:
					case EnumType.Dim:
					{
						string val = tbValue.Text;
						bool bNull = string.Equals(val, "NULL", StringComparison.OrdinalIgnoreCase);
						if (bNull)
						{
							// "NULL" turns back into NaN, as Load shows NaN.
							Value = Single.NaN;
							return;
						}
						Single fValue;
						// Input that cannot be parsed keeps the dialog open. A parsed value is
						// always stored as a Single, even if Value held a Double when the dialog
						// opened.
						if(!ConvertString.ToSingle(val, out fValue))
						{
							tbValue.Focus();
							e.Cancel = true;
						}
						else
						{
							Value = fValue;
						}
					}
					break;
				}
			}
		}
		#endregion
	}
}
