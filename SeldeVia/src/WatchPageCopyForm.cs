/*
 * Shows a small dialog that asks for a destination name and, optionally, a pair of source and
 * destination units. The caller first fills the three lists through the write-only setters
 * Destinations, SourceUnits and DestinationUnits, and only then sets Destination, SourceUnit or
 * DestinationUnit to preselect entries, because those setters search the items already loaded. It
 * can also set ReferenceControl to anchor the window's position. The OK and Cancel buttons close
 * the dialog with the matching DialogResult, after which the caller reads the getters to get the
 * chosen values.
 */
using RainbowData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SeldeVia
{
    /// <summary>
    /// A popup window that prompts a user for which target to copy a
    /// watch page to.
    /// </summary>
    internal sealed class WatchPageCopyForm : Form
    {
        /// <summary>
        /// Property category for the form's properties.
        /// </summary>
        private const string PropertyCategory = "Misc";

        private IContainer components;
        private TableLayoutPanel tableCopy;
        private Button btnOK;
        private Button btnCancel;
        private GroupBox gbUnit;
        private TableLayoutPanel tableUnit;
        private Label lblUnitDst;
        private Label lblUnitSrc;
        private ComboBox cbSrcUnit;
        private ComboBox cbDstUnit;
        private GroupBox gbDstCopy;
        private ComboBox cbDest;

        /// <summary>
        /// Initializes a new instance of the <see cref="WatchPageCopyForm"/>
        /// class.
        /// </summary>
        public WatchPageCopyForm()
        {
            // Must run before any property setter, since every setter works on the combo boxes
            // created here.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be
        /// disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Child resources are released only on an explicit dispose, not on the finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public Control ReferenceControl
        {
            // Only the Load handler reads this, to place the window next to the control.
            private get;
            set;
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public IEnumerable<string> Destinations
        {
            set
            {
                // Each assignment replaces the whole list and drops any earlier selection. Each
                // string serves as both the id and the display name of its entry.
                cbDest.Items.Clear();
                foreach (var s in value)
                {
                    cbDest.Items.Add(new ListItem(s, s, null));
                }
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public string Destination
        {
            get
            {
                var item = cbDest.SelectedItem as ListItem;
                if (ReferenceEquals(item, null))
                {
                    return string.Empty;
                }
                return item.Id.ToString();
            }
            set
            {
                // If the value is not found, the first entry is selected instead. For example,
                // with items "A" and "B" and a value of "C", the index becomes 0 and "A" is shown.
                // With an empty list the index stays -1, which clears the selection.
                int index = cbDest.Items.IndexOf(new ListItem(value));
                if ((index < 0) && (cbDest.Items.Count > 0))
                {
                    index = 0;
                }
                cbDest.SelectedIndex = index;
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public IDictionary<ushort, string> SourceUnits
        {
            set
            {
                cbSrcUnit.Items.Clear();
                foreach (var kvp in value)
                {
                    cbSrcUnit.Items.Add(new ListItem(kvp.Key, kvp.Value, null));
                }
                // An empty source list hides the whole "Replace Unit" group. An empty destination
                // list does the same.
                if (cbSrcUnit.Items.Count > 0)
                {
                    cbSrcUnit.SelectedIndex = 0;
                }
                else
                {
                    gbUnit.Visible = false;
                }
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public Tuple<ushort, string> SourceUnit
        {
            get
            {
                var item = cbSrcUnit.SelectedItem as ListItem;
                if (ReferenceEquals(item, null))
                {
                    // With nothing selected, unit 0 with an empty name is returned.
                    return new Tuple<ushort, string>(0, string.Empty);
                }
                // The id was stored as the dictionary's ushort key, so it converts back to that
                // key.
                return new Tuple<ushort, string>(Convert.ToUInt16(item.Id), item.Name);
            }
            set
            {
                // A null value searches for a null id. When no entry matches, the current
                // selection is kept.
                int index = cbSrcUnit.Items.IndexOf(
                    new ListItem(ReferenceEquals(value, null) ? null : (object)value.Item1));
                if (index >= 0)
                {
                    cbSrcUnit.SelectedIndex = index;
                }
            }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public IDictionary<ushort, string> DestinationUnits
        {
            set
            {
                cbDstUnit.Items.Clear();
                foreach (var kvp in value)
                {
                    cbDstUnit.Items.Add(new ListItem(kvp.Key, kvp.Value, null));
                }
                if (cbDstUnit.Items.Count > 0)
                {
                    cbDstUnit.SelectedIndex = 0;
                }
                else
                {
                    gbUnit.Visible = false;
                }
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public Tuple<ushort, string> DestinationUnit
        {
            get
            {
                var item = cbDstUnit.SelectedItem as ListItem;
                if (ReferenceEquals(item, null))
                {
                    return new Tuple<ushort, string>(0, string.Empty);
                }
                return new Tuple<ushort, string>(Convert.ToUInt16(item.Id), item.Name);
            }
            set
            {
                // When no entry matches, the current selection is kept.
                int index = cbDstUnit.Items.IndexOf(
                    new ListItem(value.Item1));
                if (index >= 0)
                {
                    cbDstUnit.SelectedIndex = index;
                }
            }
        }

        private void WatchPageCopyForm_Load(object sender, EventArgs e)
        {
            var control = this.ReferenceControl;
            if (!ReferenceEquals(control, null))
            {
                // StartPosition is Manual, so this placement takes effect. For example, a
                // reference rectangle with Right 800 and Top 100 on screen and a form width of 180
                // gives a location of (620, 100). The form's right edge then lines up with the
                // control's right edge.
                var rectReference = control.RectangleToScreen(control.ClientRectangle);
                var xLocation = rectReference.Right - this.Width;
                this.Location = new Point(xLocation, rectReference.Top);
            }
        }

        /// <summary>
        /// Lays out the destination group in row 0, the unit group in row 1 and the buttons in row
        /// 2. Enter triggers OK and Esc triggers Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableCopy = new TableLayoutPanel();
            this.gbUnit = new GroupBox();
            this.tableUnit = new TableLayoutPanel();
            this.lblUnitDst = new Label();
            this.lblUnitSrc = new Label();
            this.cbSrcUnit = new ComboBox();
            this.cbDstUnit = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.gbDstCopy = new GroupBox();
            this.cbDest = new ComboBox();
            this.tableCopy.SuspendLayout();
            this.gbUnit.SuspendLayout();
            this.tableUnit.SuspendLayout();
            this.gbDstCopy.SuspendLayout();
            this.SuspendLayout();
            //
            // tableCopy
            //
            this.tableCopy.ColumnCount = 3;
            this.tableCopy.ColumnStyles.Add(new ColumnStyle());
            this.tableCopy.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableCopy.ColumnStyles.Add(new ColumnStyle());
            this.tableCopy.Controls.Add(this.gbUnit, 0, 1);
            this.tableCopy.Controls.Add(this.btnOK, 0, 2);
            this.tableCopy.Controls.Add(this.gbDstCopy, 0, 0);
            this.tableCopy.Controls.Add(this.btnCancel, 2, 2);
            this.tableCopy.Dock = DockStyle.Fill;
            this.tableCopy.Location = new Point(0, 0);
            this.tableCopy.Name = "tableCopy";
            this.tableCopy.RowCount = 3;
            this.tableCopy.RowStyles.Add(new RowStyle());
            this.tableCopy.RowStyles.Add(new RowStyle());
            this.tableCopy.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableCopy.Size = new Size(174, 175);
            this.tableCopy.TabIndex = 0;
            //
            // gbUnit
            //
            this.tableCopy.SetColumnSpan(this.gbUnit, 3);
            this.gbUnit.Controls.Add(this.tableUnit);
            this.gbUnit.Dock = DockStyle.Fill;
            this.gbUnit.Location = new Point(3, 59);
            this.gbUnit.Name = "gbUnit";
            this.gbUnit.Size = new Size(168, 80);
            this.gbUnit.TabIndex = 2;
            this.gbUnit.TabStop = false;
            this.gbUnit.Text = "Replace Unit";
            //
            // tableUnit
            //
            this.tableUnit.ColumnCount = 2;
            this.tableUnit.ColumnStyles.Add(new ColumnStyle());
            this.tableUnit.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableUnit.Controls.Add(this.lblUnitDst, 0, 1);
            this.tableUnit.Controls.Add(this.lblUnitSrc, 0, 0);
            this.tableUnit.Controls.Add(this.cbSrcUnit, 1, 0);
            this.tableUnit.Controls.Add(this.cbDstUnit, 1, 1);
            this.tableUnit.Dock = DockStyle.Fill;
            this.tableUnit.Location = new Point(3, 16);
            this.tableUnit.Name = "tableUnit";
            this.tableUnit.RowCount = 3;
            this.tableUnit.RowStyles.Add(new RowStyle());
            this.tableUnit.RowStyles.Add(new RowStyle());
            this.tableUnit.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableUnit.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableUnit.Size = new Size(162, 61);
            this.tableUnit.TabIndex = 0;
            //
            // lblUnitDst
            //
            this.lblUnitDst.AutoSize = true;
            this.lblUnitDst.Dock = DockStyle.Fill;
            this.lblUnitDst.Location = new Point(3, 27);
            this.lblUnitDst.Name = "lblUnitDst";
            this.lblUnitDst.Size = new Size(33, 27);
            this.lblUnitDst.TabIndex = 2;
            this.lblUnitDst.Text = "To:";
            this.lblUnitDst.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblUnitSrc
            //
            this.lblUnitSrc.AutoSize = true;
            this.lblUnitSrc.Dock = DockStyle.Fill;
            this.lblUnitSrc.Location = new Point(3, 0);
            this.lblUnitSrc.Name = "lblUnitSrc";
            this.lblUnitSrc.Size = new Size(33, 27);
            this.lblUnitSrc.TabIndex = 0;
            this.lblUnitSrc.Text = "From:";
            this.lblUnitSrc.TextAlign = ContentAlignment.MiddleLeft;
            //
            // cbSrcUnit
            //
            this.cbSrcUnit.Dock = DockStyle.Fill;
            this.cbSrcUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSrcUnit.FormattingEnabled = true;
            this.cbSrcUnit.Location = new Point(42, 3);
            this.cbSrcUnit.Name = "cbSrcUnit";
            this.cbSrcUnit.Size = new Size(117, 21);
            this.cbSrcUnit.TabIndex = 4;
            //
            // cbDstUnit
            //
            this.cbDstUnit.Dock = DockStyle.Fill;
            this.cbDstUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDstUnit.FormattingEnabled = true;
            this.cbDstUnit.Location = new Point(42, 30);
            this.cbDstUnit.Name = "cbDstUnit";
            this.cbDstUnit.Size = new Size(117, 21);
            this.cbDstUnit.TabIndex = 5;
            //
            // btnOK
            //
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Dock = DockStyle.Bottom;
            this.btnOK.Location = new Point(5, 147);
            this.btnOK.Margin = new Padding(5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Dock = DockStyle.Bottom;
            this.btnCancel.Location = new Point(94, 147);
            this.btnCancel.Margin = new Padding(5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // gbDstCopy
            //
            this.tableCopy.SetColumnSpan(this.gbDstCopy, 3);
            this.gbDstCopy.Controls.Add(this.cbDest);
            this.gbDstCopy.Dock = DockStyle.Fill;
            this.gbDstCopy.Location = new Point(3, 3);
            this.gbDstCopy.Name = "gbDstCopy";
            this.gbDstCopy.Padding = new Padding(5);
            this.gbDstCopy.Size = new Size(168, 50);
            this.gbDstCopy.TabIndex = 3;
            this.gbDstCopy.TabStop = false;
            this.gbDstCopy.Text = "Destination";
            //
            // cbDest
            //
            this.cbDest.Dock = DockStyle.Fill;
            this.cbDest.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDest.FormattingEnabled = true;
            this.cbDest.Location = new Point(5, 18);
            this.cbDest.Name = "cbDest";
            this.cbDest.Size = new Size(158, 21);
            this.cbDest.TabIndex = 0;
            //
            // WatchPageCopyForm
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(174, 175);
            this.ControlBox = false;
            this.Controls.Add(this.tableCopy);
            this.Name = "WatchPageCopyForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Copy Watch Page";
            this.TopMost = true;
            this.Load += new EventHandler(this.WatchPageCopyForm_Load);
            this.tableCopy.ResumeLayout(false);
            this.gbUnit.ResumeLayout(false);
            this.tableUnit.ResumeLayout(false);
            this.tableUnit.PerformLayout();
            this.gbDstCopy.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
