/*
 * Modal language picker. On load it fills a drop-down list with every neutral culture and
 * preselects the one whose English name matches Value, ignoring case. Closing with OK stores the
 * selected entry's text in Value; Cancel leaves Value unchanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using RainbowData;

namespace SeldeVia
{
	public class GlobalTextLanguageForm : Form
	{
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableLanguage;
		private Button btnOK;
		private Button btnCancel;
		private ComboBox cbLanguage;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tableLanguage = new TableLayoutPanel();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.cbLanguage = new ComboBox();
			this.tableLanguage.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLanguage
			// 
			this.tableLanguage.ColumnCount = 2;
			this.tableLanguage.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLanguage.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLanguage.Controls.Add(this.btnOK, 0, 1);
			this.tableLanguage.Controls.Add(this.btnCancel, 1, 1);
			this.tableLanguage.Controls.Add(this.cbLanguage, 0, 0);
			this.tableLanguage.Dock = DockStyle.Fill;
			this.tableLanguage.Location = new Point(0, 0);
			this.tableLanguage.Name = "tableLanguage";
			this.tableLanguage.RowCount = 2;
			this.tableLanguage.RowStyles.Add(new RowStyle());
			this.tableLanguage.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLanguage.Size = new Size(284, 85);
			this.tableLanguage.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(10, 52);
			this.btnOK.Margin = new Padding(10);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(199, 52);
			this.btnCancel.Margin = new Padding(10);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// cbLanguage
			// 
			this.tableLanguage.SetColumnSpan(this.cbLanguage, 2);
			this.cbLanguage.Dock = DockStyle.Fill;
			this.cbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbLanguage.FormattingEnabled = true;
			this.cbLanguage.Location = new Point(10, 10);
			this.cbLanguage.Margin = new Padding(10);
			this.cbLanguage.Name = "cbLanguage";
			this.cbLanguage.Size = new Size(264, 21);
			this.cbLanguage.TabIndex = 2;
			// 
			// GlobalTextLanguageForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(284, 85);
			this.ControlBox = false;
			this.Controls.Add(this.tableLanguage);
			this.Name = "GlobalTextLanguageForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Language";
			this.TopMost = true;
			this.FormClosing += new FormClosingEventHandler(this.GlobalTextLanguageForm_FormClosing);
			this.Load += new EventHandler(this.GlobalTextLanguageForm_Load);
			this.tableLanguage.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public GlobalTextLanguageForm()
		{
			InitializeComponent();
		}

		string _language = string.Empty;
		public string Value
		{
			get { return _language; }
			// Input is trimmed before storing, so " German " still matches German on load.
			set { _language = value.Trim(); }
		}

		// methods
		private void GlobalTextLanguageForm_Load(object sender, System.EventArgs e)
		{
			CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.NeutralCultures);
			cbLanguage.Items.Clear();
			// Stays -1 when no English name matches, which leaves nothing selected; if several
			// match, the last one wins.
			int index = -1;
			foreach(CultureInfo ci in cultures)
			{
				string language = ci.EnglishName;
				int i = cbLanguage.Items.Add(new ListItem(ci.ToString(), language, null));
				if (string.Equals(_language, language, StringComparison.InvariantCultureIgnoreCase))
					index = i;
			}
			cbLanguage.SelectedIndex = index;
		}

		private void GlobalTextLanguageForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				// Takes the displayed text of the selected entry; with nothing selected, Value
				// becomes empty.
				_language = cbLanguage.Text.Trim();
			}
		}
	}
}
