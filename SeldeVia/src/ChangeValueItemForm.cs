/*
 * Edits one value, either as a choice from a list or as typed text, depending on EnumerationType.
 * EnumerationText is the list source in the list case and the unit label in the number case. Load
 * shows only the controls for that mode and fills them from Value. Closing with OK parses the
 * input back into Value, keeping a float as float and a double as double.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using RainbowData;

namespace SeldeVia
{
	internal sealed partial class ChangeValueItemForm : Form
	{
		public ChangeValueItemForm()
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

		public string EnumerationText { private get; set; }
		public EnumType EnumerationType { private get; set; }

		public string ItemName { set { lblName.Text = value; } }

		[SuppressMessage("Microsoft.Reliability", "CA2000")]
		private void ChangeValueItemForm_Load(object sender, EventArgs e)
		{
			// For any other EnumerationType, no case runs and the controls keep their designer
			// state.
			switch (EnumerationType)
			{
				case EnumType.ListItems:
					Functions.FillEnumBox(EnumerationText, string.Empty, 0, int.MaxValue, cbValue);
					cbValue.Visible = true;
					tbValue.Visible = false;
					lblDim.Visible = false;

					// The stored number is matched against the item Ids. A number that matches
					// no item leaves the box unselected.
					int id = Convert.ToInt32(Value);
					cbValue.SelectedIndex = cbValue.Items.IndexOf(new ListItem(id));

					ActiveControl = cbValue;

					break;
				case EnumType.Float:
				case EnumType.Double:
					string val;
					// The text format follows the runtime type of Value, not EnumerationType. NaN
					// is shown as NULL so it can round-trip through the closing handler.
					if (Value is float)
					{
						var x = (float)Value;
						val = float.IsNaN(x) ? "NULL" : ConvertString.ToString(x);
					}
					else if (Value is double)
					{
						var x = (double)Value;
						val = double.IsNaN(x) ? "NULL" : ConvertString.ToString(x);
					}
					else
					{
						val = Value.ToString();
					}

					tbValue.Text = val;
					tbValue.SelectAll();

					lblDim.Text = EnumerationText;

					cbValue.Visible = false;
					tbValue.Visible = true;
					lblDim.Visible = true;

					ActiveControl = tbValue;
					break;
			}
		}

		private void ChangeValueItemForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				if (DialogResult == DialogResult.OK)
				{
					switch (EnumerationType)
					{
						case EnumType.ListItems:
							// With no item selected, Value is left as it was and the dialog still
							// closes.
							var val2 = cbValue.SelectedItem as ListItem;
							if (val2 != null)
							{
								Value = val2.Id;
							}
							break;
						case EnumType.Float:
						case EnumType.Double:
							var str = tbValue.Text;
							// NULL in any letter case stands for NaN; for example, null gives
							// float.NaN when Value is a float.
							var isnull = string.Equals(str, "NULL", StringComparison.OrdinalIgnoreCase);

							if (Value is float)
							{
								Value = isnull ? float.NaN : ConvertString.ToSingle(str);
							}
							else if (Value is double)
							{
								Value = isnull ? double.NaN : ConvertString.ToDouble(str);
							}
							else
							{
								// Values of other types come back as the raw text string.
								Value = str;
							}
							break;
					}
				}
			}
			catch (FormatException ex)
			{
				// A parse error keeps the dialog open so the text can be corrected. Value keeps
				// its old content because the assignment never ran.
				MessageBox.Show(string.Format("Invalid format: {0}!"
					+ "{1}Enter Format: <num>.<digit>",
					ex.Message, Environment.NewLine),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
			}
		}
	}
}
