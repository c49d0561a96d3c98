/*
 * Edits a time of day stored as an unsigned integer, in a modal dialog. On load, Value is unpacked
 * through TimeConvert.Time into hour, minute and second. Three drop-down lists are filled and the
 * matching entries selected. On closing with OK, the three selections are packed back into Value
 * with a fourth argument of 255. The caller sets Value and ItemName before showing the dialog and
 * reads Value after it returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RainbowData;

namespace SeldeVia
{
	public sealed partial class ChangeBacNetTimeForm : Form
	{
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblHour;
		private System.Windows.Forms.Label lblMin;
		private System.Windows.Forms.Label lblSec;
		private System.Windows.Forms.ComboBox cbHour;
		private System.Windows.Forms.ComboBox cbMin;
		private System.Windows.Forms.ComboBox cbSec;
		private System.Windows.Forms.TableLayoutPanel tableItem;

		public ChangeBacNetTimeForm() : base()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
					this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region FormProperties

		/// <summary>
		/// Load passes this through Convert.ToUInt32, so it must hold something convertible to
		/// uint: a non-numeric string or a negative number throws. After a successful OK it holds a
		/// boxed UInt32.
		/// </summary>
		public object Value
		{
			get;
			set;
		}

		/// <summary>
		/// Write-only; the text goes straight into the bold header label that spans all four
		/// columns.
		/// </summary>
		public string ItemName
		{
			set { this.lblName.Text = value; }
		}
		#endregion

		#region EventHandlers
		/// <summary>
		/// Value must be set before the dialog is shown, since it is read here; a null Value
		/// converts to zero.
		/// </summary>
		private void ChangeBACnetTimeForm_Load(object sender, EventArgs e)
		{
			uint currValue = Convert.ToUInt32(this.Value);
			var time = new RainbowData.TimeConvert.Time(currValue);

			Functions.FillBox(this.cbHour, RainbowData.TimeConvert.FillHour(true));
			// A part with no matching list entry leaves its combo box unselected, which blocks OK
			// until the user picks one.
			int index = this.cbHour.Items.IndexOf(new RainbowData.ListItem(time.Hour));
			if (index >= 0)
				this.cbHour.SelectedIndex = index;

			Functions.FillBox(this.cbMin, RainbowData.TimeConvert.FillMinute(true));
			index = this.cbMin.Items.IndexOf(new RainbowData.ListItem(time.Minute));
			if (index >= 0)
				this.cbMin.SelectedIndex = index;

			Functions.FillBox(this.cbSec, RainbowData.TimeConvert.FillSeconds(true));
			index = this.cbSec.Items.IndexOf(new RainbowData.ListItem(time.Second));
			if (index >= 0)
				this.cbSec.SelectedIndex = index;
		}

		/// <summary>
		/// On OK, the close is cancelled and the dialog stays open unless hour, minute and second
		/// are all selected. Each later check is skipped once one has failed.
		/// </summary>
		private void ChangeBacNetTimeForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only OK is validated; Cancel, or Escape through CancelButton, closes without
			// touching Value.
			if (this.DialogResult == DialogResult.OK)
			{
				Byte hour = 255;
				RainbowData.ListItem item;

				if (!e.Cancel)
				{
					// Convert.ToByte throws OverflowException if a list item's Id is above 255.
					item = this.cbHour.SelectedItem as RainbowData.ListItem;
					if (item == null)
						e.Cancel = true;
					else hour = Convert.ToByte(item.Id);
				}

				Byte minute = 255;
				if (!e.Cancel)
				{
					item = this.cbMin.SelectedItem as RainbowData.ListItem;
					if (item == null)
						e.Cancel = true;
					else minute = Convert.ToByte(item.Id);
				}

				Byte second = 255;
				if (!e.Cancel)
				{
					item = this.cbSec.SelectedItem as RainbowData.ListItem;
					if (item == null)
						e.Cancel = true;
					else second = Convert.ToByte(item.Id);
				}

				// Value is replaced only here, so Cancel or a blocked OK leaves the caller's value
				// as it was.
				if (!e.Cancel)
				{
					// The 255 defaults above are never passed here, since this runs only when all
					// three selections succeeded.
					UInt32 value = RainbowData.TimeConvert.Time.Get(hour, minute, second, 255);
					this.Value = value;
				}
			}
		}
		#endregion

		#region WinFormsDesigner

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeBacNetTimeForm));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblName = new System.Windows.Forms.Label();
			this.lblHour = new System.Windows.Forms.Label();
			this.lblMin = new System.Windows.Forms.Label();
			this.lblSec = new System.Windows.Forms.Label();
			this.cbHour = new System.Windows.Forms.ComboBox();
			this.cbMin = new System.Windows.Forms.ComboBox();
			this.cbSec = new System.Windows.Forms.ComboBox();
			this.tableItem = new System.Windows.Forms.TableLayoutPanel();
			this.tableItem.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(194, 61);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(194, 28);
			this.btnOK.Margin = new System.Windows.Forms.Padding(5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.tableItem.SetColumnSpan(this.lblName, 4);
			this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblName.Location = new System.Drawing.Point(3, 0);
			this.lblName.Name = "lblName";
			this.lblName.Padding = new System.Windows.Forms.Padding(5);
			this.lblName.Size = new System.Drawing.Size(268, 23);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "This is a data point name";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblHour
			// 
			this.lblHour.AutoSize = true;
			this.lblHour.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblHour.Location = new System.Drawing.Point(3, 23);
			this.lblHour.Name = "lblHour";
			this.lblHour.Padding = new System.Windows.Forms.Padding(3);
			this.lblHour.Size = new System.Drawing.Size(54, 33);
			this.lblHour.TabIndex = 4;
			this.lblHour.Text = "Hour";
			this.lblHour.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblMin
			// 
			this.lblMin.AutoSize = true;
			this.lblMin.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMin.Location = new System.Drawing.Point(63, 23);
			this.lblMin.Name = "lblMin";
			this.lblMin.Padding = new System.Windows.Forms.Padding(3);
			this.lblMin.Size = new System.Drawing.Size(54, 33);
			this.lblMin.TabIndex = 5;
			this.lblMin.Text = "Minute";
			this.lblMin.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblSec
			// 
			this.lblSec.AutoSize = true;
			this.lblSec.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblSec.Location = new System.Drawing.Point(123, 23);
			this.lblSec.Name = "lblSec";
			this.lblSec.Padding = new System.Windows.Forms.Padding(3);
			this.lblSec.Size = new System.Drawing.Size(54, 33);
			this.lblSec.TabIndex = 6;
			this.lblSec.Text = "Second";
			this.lblSec.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// cbHour
			// 
			this.cbHour.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbHour.DropDownHeight = 200;
			this.cbHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbHour.DropDownWidth = 45;
			this.cbHour.FormattingEnabled = true;
			this.cbHour.IntegralHeight = false;
			this.cbHour.Location = new System.Drawing.Point(5, 61);
			this.cbHour.Margin = new System.Windows.Forms.Padding(5);
			this.cbHour.Name = "cbHour";
			this.cbHour.Size = new System.Drawing.Size(50, 21);
			this.cbHour.TabIndex = 7;
			// 
			// cbMin
			// 
			this.cbMin.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbMin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMin.FormattingEnabled = true;
			this.cbMin.Location = new System.Drawing.Point(65, 61);
			this.cbMin.Margin = new System.Windows.Forms.Padding(5);
			this.cbMin.Name = "cbMin";
			this.cbMin.Size = new System.Drawing.Size(50, 21);
			this.cbMin.TabIndex = 8;
			// 
			// cbSec
			// 
			this.cbSec.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbSec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSec.FormattingEnabled = true;
			this.cbSec.Location = new System.Drawing.Point(125, 61);
			this.cbSec.Margin = new System.Windows.Forms.Padding(5);
			this.cbSec.Name = "cbSec";
			this.cbSec.Size = new System.Drawing.Size(50, 21);
			this.cbSec.TabIndex = 9;
			// 
			// tableItem
			// 
			this.tableItem.BackColor = System.Drawing.Color.Transparent;
			this.tableItem.ColumnCount = 4;
			this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableItem.Controls.Add(this.btnOK, 3, 1);
			this.tableItem.Controls.Add(this.cbSec, 2, 2);
			this.tableItem.Controls.Add(this.btnCancel, 3, 2);
			this.tableItem.Controls.Add(this.cbMin, 1, 2);
			this.tableItem.Controls.Add(this.lblName, 0, 0);
			this.tableItem.Controls.Add(this.cbHour, 0, 2);
			this.tableItem.Controls.Add(this.lblHour, 0, 1);
			this.tableItem.Controls.Add(this.lblSec, 2, 1);
			this.tableItem.Controls.Add(this.lblMin, 1, 1);
			this.tableItem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableItem.Location = new System.Drawing.Point(0, 0);
			this.tableItem.Name = "tableItem";
			this.tableItem.RowCount = 3;
			this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableItem.Size = new System.Drawing.Size(274, 99);
			this.tableItem.TabIndex = 10;
			// 
			// ChangeBACnetTimeForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(274, 99);
			this.ControlBox = false;
			this.Controls.Add(this.tableItem);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ChangeBACnetTimeForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change BACnet Time Item";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChangeBacNetTimeForm_FormClosing);
			this.Load += new System.EventHandler(this.ChangeBACnetTimeForm_Load);
			this.tableItem.ResumeLayout(false);
			this.tableItem.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
