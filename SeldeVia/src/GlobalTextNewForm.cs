/*
 * Dialog for entering a key, comment and value; it refuses an OK close while the key is blank or
 * Control.FindKey already finds it. Control must be set before the key text changes or OK is
 * pressed, since both handlers call FindKey on it.
 */
using System;
using System.Windows.Forms;

namespace SeldeVia
{
	public partial class GlobalTextNewForm : Form
	{
		public GlobalTextNewForm()
		{
			InitializeComponent();
		}

		#region Propetties
		public string Key
		{
			get { return btnKey.Text.Trim(); }
			set { btnKey.Text = value.Trim(); }
		}

		public string Comment
		{
			get { return btnComment.Text.Trim(); }
			set { btnComment.Text = value.Trim(); }
		}

		public string Value
		{
			// Returned untrimmed, unlike Key and Comment.
			get { return btnValue.Text; }
			set { btnValue.Text = value.Trim(); }
		}

		public GlobalTextControl Control { private get; set; }

		#endregion

		#region EventHandlers

		private void GlobalTextNewForm_Load(object sender, EventArgs e)
		{
			if(!DesignMode)
			{
				ActiveControl = btnKey;
			}
		}

		private void GlobalTextNewForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if(DialogResult.OK == DialogResult)
			{
				string c = Key;
				if(string.IsNullOrWhiteSpace(c) || Control.FindKey(c) >= 0)
				{
					// Keeps the dialog open so the key can be corrected.
					e.Cancel = true;
				}
			}
		}

		private void btnKey_TextChanged(object sender, EventArgs e)
		{
			// Disabled first; re-enabled only for a non-blank, unused key.
			btnOK.Enabled = false;
			string c = Key;
			if(!string.IsNullOrWhiteSpace(c) && Control.FindKey(c) < 0)
			{
				btnOK.Enabled = true;
			}
		}

		#endregion
	}
}
