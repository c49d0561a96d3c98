/*
 * Lets the user change one data point's value. The caller sets Value, ValueRead, Format,
 * EnumerationText, EnumerationType and ItemName, then shows the form. On Load, EnumerationType
 * chooses the editor: a drop-down list filled from EnumerationText, or a text box with a unit
 * label. The chosen editor is prefilled from Value, and ValueRead is formatted into a read-only
 * box. On an OK close, FormClosing writes the edited text or the selected item back into Value,
 * choosing the parser by the runtime type Value had; bad text cancels the close and leaves the
 * dialog open.
 */
using RainbowData;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SeldeVia
{
    /// <summary>
    /// Dialog that edits Value for one data point and shows ValueRead beside it. Set the properties
    /// before showing it, because they are read only in Load and FormClosing.
    /// </summary>
    public class WatchPageChangeValueForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableItem;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TableLayoutPanel tableValue;
        private System.Windows.Forms.Label lblDim;
        private System.Windows.Forms.ComboBox cbValue;
        private System.Windows.Forms.TextBox tbValue;
        private System.Windows.Forms.TextBox tbValueRead;

        public WatchPageChangeValueForm()
        {
            // Must run first: the ItemName setter writes to lblName, which exists only after
            // InitializeComponent.
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The null check lets Dispose run when components was never assigned, and nothing is
            // released here on the finalizer path, where disposing is false.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// For display only; it is never written back.
        /// </summary>
        public object ValueRead
        {
            private get;
            set;
        }

        /// <summary>
        /// Load prefills the editor from it. After an OK close it holds the parsed number, the raw
        /// string or the selected item's Id, so the caller reads it once the dialog returns.
        /// </summary>
        public object Value
        {
            get;
            set;
        }

        /// <summary>
        /// Used only in Bit and Switch mode, to format ValueRead when it is a float or double.
        /// </summary>
        public string Format
        {
            get;
            set;
        }

        /// <summary>
        /// Has two roles. In ValueList mode it is the source of the list items and their text; in
        /// Bit and Switch mode it is the unit label and the third argument when formatting
        /// ValueRead.
        /// </summary>
        public string EnumerationText
        {
            private get;
            set;
        }

        /// <summary>
        /// Read in both Load and FormClosing; the two must agree on the mode, or the input would be
        /// taken from a control that Load hid.
        /// </summary>
        public RainbowData.EnumType EnumerationType
        {
            private get;
            set;
        }

        /// <summary>
        /// Write-only and passed straight to lblName, so unlike the other properties it takes
        /// effect at once, even after Load.
        /// </summary>
        public string ItemName
        {
            set
            {
                this.lblName.Text = value;
            }
        }

        /// <summary>
        /// Picks the editor from EnumerationType. ValueList shows the combo box; Bit and Switch
        /// show the text box with its unit. Other types keep the designer layout.
        /// </summary>
        private void Form_Load(object sender, System.EventArgs e)
        {
            switch (this.EnumerationType)
            {
                case RainbowData.EnumType.ValueList:
                    int maxLength = this.cbValue.MaxLength;
                    // Format of cbValue.MaxLength (30) '+' characters. It is used both to fill the
                    // list and to format the read value, so both show the same text.
                    string text = new string('+', maxLength);
                    Functions.FillEnumBox(this.EnumerationText, text, 0, int.MaxValue, this.cbValue);
                    this.cbValue.Visible = true;
                    this.tbValue.Visible = false;
                    this.lblDim.Visible = false;
                    {
                        // Convert.ToInt32 turns a null Value into 0, so a null Value selects the
                        // item with Id 0 if the list has one.
                        int num = Convert.ToInt32(this.Value);
                        // The item whose Id equals the value is selected; no match leaves the list unselected.
                        this.cbValue.SelectedIndex = this.cbValue.Items.IndexOf(new RainbowData.ListItem(num));
                    }
                    {
                        // ValueRead goes through the same int conversion; its item text is then
                        // looked up in EnumerationText and formatted with the same pattern used
                        // for the list.
                        int enumValue = Convert.ToInt32(this.ValueRead);
                        string enumItem = RainbowData.Functions.GetEnumItem(this.EnumerationText, enumValue);
                        string text2 = RainbowData.Functions.FormatString(text, (double)enumValue, enumItem);
                        // Left alignment matches the list text, while the numeric modes below
                        // align right like tbValue.
                        this.tbValueRead.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
                        this.tbValueRead.Text = text2;
                        this.ActiveControl = this.cbValue;
                        break;
                    }
                case RainbowData.EnumType.Bit:
                case RainbowData.EnumType.Switch:
                    {
                        string text3;
                        // NaN is shown as "NULL", and FormClosing turns "NULL" back into NaN. The
                        // runtime type of Value decides which parser FormClosing uses, so it must
                        // stay float or double for numeric editing.
                        if (this.Value is float)
                        {
                            // A float Value is widened to double so one formatter serves both
                            // branches; NaN survives the widening, so the NULL test still applies.
                            double num2 = Convert.ToDouble(this.Value);
                            text3 = (double.IsNaN(num2) ? "NULL" : RainbowData.ConvertString.ToString(num2));
                        }
                        else if (this.Value is double)
                        {
                            double num3 = Convert.ToDouble(this.Value);
                            text3 = (double.IsNaN(num3) ? "NULL" : RainbowData.ConvertString.ToString(num3));
                        }
                        else
                        {
                            // Any other type, such as an int or a string, shows its ToString text.
                            text3 = ((this.Value == null) ? "NULL" : this.Value.ToString());
                        }
                        this.tbValue.Text = text3;
                        // Selecting all the text lets the first keystroke replace the old value.
                        this.tbValue.SelectAll();
                        if (this.ValueRead is float)
                        {
                            double num4 = Convert.ToDouble(this.ValueRead);
                            // Unlike the edit box, the read value is formatted with Format and
                            // EnumerationText, so it can show different digits from the editable
                            // text.
                            text3 = (double.IsNaN(num4) ? "NULL" : RainbowData.Functions.FormatString(this.Format, num4, this.EnumerationText));
                        }
                        else if (this.ValueRead is double)
                        {
                            double num5 = Convert.ToDouble(this.ValueRead);
                            text3 = (double.IsNaN(num5) ? "NULL" : RainbowData.Functions.FormatString(this.Format, num5, this.EnumerationText));
                        }
                        else
                        {
                            text3 = ((this.ValueRead == null) ? "NULL" : this.ValueRead.ToString());
                        }
                        this.tbValueRead.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                        this.tbValueRead.Text = text3;
                        // EnumerationText serves as the unit label in this mode.
                        this.lblDim.Text = this.EnumerationText;
                        this.cbValue.Visible = false;
                        this.tbValue.Visible = true;
                        this.lblDim.Visible = true;
                        this.ActiveControl = this.tbValue;
                        break;
                    }
                // Other types keep the designer's visibility, so both editors stay shown, and
                // FormClosing writes nothing back for them.
                default:
                    break;
            }
        }

        private void Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // One try around both parse branches lets a single catch handle bad text for float and
            // double alike.
            try
            {
                // Only OK converts the input, so Cancel leaves Value as it was.
                if (base.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // Same branch choice as in Load, so the control read here is the one Load made
                    // visible.
                    switch (this.EnumerationType)
                    {
                        case RainbowData.EnumType.Bit:
                        case RainbowData.EnumType.Switch:
                            {
                                string strValue = this.tbValue.Text;
                                // "null" in any letter case counts as no value.
                                bool flag = string.Equals(strValue, "NULL", System.StringComparison.OrdinalIgnoreCase);
                                if (this.Value is float)
                                {
                                    // The parser throws before the assignment, so bad input leaves
                                    // Value unchanged.
                                    this.Value = (flag ? float.NaN : RainbowData.ConvertString.ToSingle(strValue));
                                }
                                else if (this.Value is double)
                                {
                                    // Example: entering null stores double.NaN, which the next
                                    // Load shows again as NULL.
                                    this.Value = (flag ? double.NaN : RainbowData.ConvertString.ToDouble(strValue));
                                }
                                else
                                {
                                    // Any other type comes back as the raw string, which changes
                                    // the runtime type of Value.
                                    this.Value = strValue;
                                }
                                break;
                            }
                        case RainbowData.EnumType.ValueList:
                            {
                                // cbValue uses the DropDownList style, so a selection is always
                                // one of the filled ListItems, never typed text.
                                RainbowData.ListItem listItem = this.cbValue.SelectedItem as RainbowData.ListItem;
                                // With no selection, Value keeps its previous content.
                                if (listItem != null)
                                {
                                    // Value becomes the item's Id, not its position in the list.
                                    this.Value = listItem.Id;
                                }
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
            catch (System.FormatException ex)
            {
                // Only FormatException is caught; any other exception from the parsers passes out
                // of the handler. The message repeats the parser's text and adds the expected
                // input pattern.
                System.Windows.Forms.MessageBox.Show(string.Format("Invalid format: {0}!{1}Enter Format: <num>.<digit>", ex.Message, Environment.NewLine), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                // Cancelling the close keeps the dialog open so the user can correct the text.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Builds the layout: row 0 holds the name and the read value, row 1 the editor with its
        /// unit label, and row 2 the OK and Cancel buttons. The Load and FormClosing handlers are
        /// wired at the end, so constructing the form is enough for them to run.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableItem = new System.Windows.Forms.TableLayoutPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.tableValue = new System.Windows.Forms.TableLayoutPanel();
            this.lblDim = new System.Windows.Forms.Label();
            this.cbValue = new System.Windows.Forms.ComboBox();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tbValueRead = new System.Windows.Forms.TextBox();
            this.tableItem.SuspendLayout();
            this.tableValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableItem
            // 
            this.tableItem.BackColor = System.Drawing.Color.Transparent;
            this.tableItem.ColumnCount = 4;
            this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableItem.Controls.Add(this.lblName, 0, 0);
            this.tableItem.Controls.Add(this.tableValue, 1, 1);
            this.tableItem.Controls.Add(this.btnCancel, 3, 2);
            this.tableItem.Controls.Add(this.btnOK, 2, 2);
            this.tableItem.Controls.Add(this.tbValueRead, 1, 0);
            this.tableItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableItem.Location = new System.Drawing.Point(0, 0);
            this.tableItem.Name = "tableItem";
            this.tableItem.RowCount = 3;
            this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableItem.Size = new System.Drawing.Size(484, 150);
            this.tableItem.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(3, 0);
            this.lblName.Name = "lblName";
            this.lblName.Padding = new System.Windows.Forms.Padding(5);
            this.lblName.Size = new System.Drawing.Size(215, 23);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "This is a data point name";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tableValue
            // 
            this.tableValue.ColumnCount = 2;
            this.tableItem.SetColumnSpan(this.tableValue, 3);
            this.tableValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableValue.Controls.Add(this.lblDim, 1, 1);
            this.tableValue.Controls.Add(this.cbValue, 0, 0);
            this.tableValue.Controls.Add(this.tbValue, 0, 1);
            this.tableValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableValue.Location = new System.Drawing.Point(224, 26);
            this.tableValue.Name = "tableValue";
            this.tableValue.RowCount = 2;
            this.tableValue.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableValue.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableValue.Size = new System.Drawing.Size(257, 54);
            this.tableValue.TabIndex = 2;
            // 
            // lblDim
            // 
            this.lblDim.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDim.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDim.Location = new System.Drawing.Point(222, 28);
            this.lblDim.Margin = new System.Windows.Forms.Padding(3, 0, 5, 0);
            this.lblDim.Name = "lblDim";
            this.lblDim.Size = new System.Drawing.Size(30, 27);
            this.lblDim.TabIndex = 0;
            this.lblDim.Text = "dim";
            this.lblDim.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbValue
            // 
            this.cbValue.CausesValidation = false;
            this.tableValue.SetColumnSpan(this.cbValue, 2);
            this.cbValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbValue.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbValue.Location = new System.Drawing.Point(3, 3);
            this.cbValue.MaxLength = 30;
            this.cbValue.Name = "cbValue";
            this.cbValue.Size = new System.Drawing.Size(251, 22);
            this.cbValue.TabIndex = 1;
            // 
            // tbValue
            // 
            this.tbValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbValue.Location = new System.Drawing.Point(3, 31);
            this.tbValue.Name = "tbValue";
            this.tbValue.Size = new System.Drawing.Size(213, 20);
            this.tbValue.TabIndex = 2;
            this.tbValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnCancel.Location = new System.Drawing.Point(393, 122);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnOK.Location = new System.Drawing.Point(308, 122);
            this.btnOK.Margin = new System.Windows.Forms.Padding(5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // tbValueRead
            // 
            this.tbValueRead.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableItem.SetColumnSpan(this.tbValueRead, 3);
            this.tbValueRead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbValueRead.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.tbValueRead.Location = new System.Drawing.Point(231, 5);
            this.tbValueRead.Margin = new System.Windows.Forms.Padding(10, 5, 5, 5);
            this.tbValueRead.Name = "tbValueRead";
            this.tbValueRead.ReadOnly = true;
            this.tbValueRead.Size = new System.Drawing.Size(248, 13);
            this.tbValueRead.TabIndex = 1;
            // 
            // WatchPageChangeValueForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 150);
            this.ControlBox = false;
            this.Controls.Add(this.tableItem);
            this.Name = "WatchPageChangeValueForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Value";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.Load += new System.EventHandler(this.Form_Load);
            this.tableItem.ResumeLayout(false);
            this.tableItem.PerformLayout();
            this.tableValue.ResumeLayout(false);
            this.tableValue.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
