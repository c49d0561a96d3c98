using System;
using System.Globalization;
using System.Windows.Forms;

namespace SeldeVia
{
	/// <summary>
	/// Edits a bitfield: one check box per bit, named by the '#'-separated EnumerationText.
	/// </summary>
	internal sealed partial class ChangeBitFieldItemForm : Form
	{
		public ChangeBitFieldItemForm()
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

		public string ItemName { set { lblName.Text = value; } }

		private void ChangeBitFieldItemForm_Load(object sender, EventArgs e)
		{
			long bits = Convert.ToInt64(Value ?? 0, CultureInfo.InvariantCulture);
			string[] names = (EnumerationText ?? string.Empty).Split('#');
			for (int i = 0; i < names.Length; i++)
			{
				clbValue.Items.Add(names[i], ((bits >> i) & 1) != 0);
			}
			ActiveControl = clbValue;
		}

		/// <summary>
		/// On OK, the checked bits replace the listed bits of the value, which keeps its type;
		/// bits beyond the list stay as they were.
		/// </summary>
		private void ChangeBitFieldItemForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				long bits = Convert.ToInt64(Value ?? 0, CultureInfo.InvariantCulture);
				for (int i = 0; i < clbValue.Items.Count; i++)
				{
					bits = clbValue.GetItemChecked(i) ? bits | (1L << i) : bits & ~(1L << i);
				}
				Value = Value == null ? bits : Convert.ChangeType(bits, Value.GetType(), CultureInfo.InvariantCulture);
			}
		}
	}
}
