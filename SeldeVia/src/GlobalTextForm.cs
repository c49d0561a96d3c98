/*
 * Dialog for choosing a key in the hosted global text control. On load it hands the control
 * TextFiles and Key and places the form beside ReferenceControl. Closing with OK copies the chosen
 * key back into Key.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace SeldeVia
{
	public sealed partial class GlobalTextForm: Form
	{
		private const string PropertyCategory = "Misc";

		public GlobalTextForm()
		{
			InitializeComponent();
			ucGlobal.Text = this.Text;
		}

		[Category(PropertyCategory), Browsable(false)]
		public Control ReferenceControl { private get; set; }

		public string[] TextFiles { get; set; }

		public string Key { get; set; }


		// methods
		private void ucGlobal_Load(object sender, EventArgs e)
		{
			if (!DesignMode)
			{
				ucGlobal.TextFiles = TextFiles;
				ActiveControl = ucGlobal;
				ucGlobal.UpdateControl(true);
			}

			// left to right alignment of reference with text area
			Control c = ReferenceControl;
			if(c != null)
			{
				Rectangle r = c.RectangleToScreen(c.ClientRectangle);
				// Right-aligns the form with the reference and puts it on the reference's top
				// edge: a reference whose screen rectangle ends at x=800 gives a 498-wide form a
				// left of 302.
				int left = r.Right - this.Width;
				Location = new Point(left, r.Top);
			}
			// assign the key to the global text catalog control
			ucGlobal.Key = Key;
		}


		private void GlobalTextForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				Key = ucGlobal.Key;
				// An empty key cancels the close, so OK never ends the dialog without a key.
				if (string.IsNullOrEmpty(Key)) e.Cancel = true;
			}
			// ShutControl runs only when the close actually goes ahead.
			if (!e.Cancel) ucGlobal.ShutControl();
		}


		private void globalTextControl_Validated(object sender, EventArgs e)
		{
			// OK stays enabled only while the control holds a non-empty key.
			btnOK.Enabled = !string.IsNullOrEmpty(ucGlobal.Key);
		}

		private void globalTextControl_DoubleClick(object sender, EventArgs e)
		{
			// A double-click accepts like OK and still passes the empty-key check in FormClosing.
			DialogResult = DialogResult.OK;
			Close();
		}

	}
}
