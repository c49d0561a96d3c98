/*
 * Shows a modal dialog for editing one watch item and copies its values between a WatchItem and
 * the controls. Before the Property setter runs, the caller supplies the page COV and the security
 * lists (through SetSecurity), because that setter reads both. It also supplies MappingList and
 * the type description collection before OK, because the closing checks read them. Reading
 * Property builds a new WatchItem from the controls, while UpdateItem(WatchItem) writes the
 * editable fields into an existing one. A shared flag, bInheritCOV, decides whether the item keeps
 * its own COV or stores NaN to inherit the page value; the Property setter, the COV text box
 * handler and the context menu all switch it. When OK closes the dialog, FormClosing checks the
 * mapping id, the COV text, the read member and the write member in that order, and the first
 * failure cancels the close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using RainbowData;

namespace SeldeVia
{
    internal sealed class WatchPageItemForm : Form
    {
        #region Members

        /// <summary>
        /// Category value shared by the public members below; every one of them is also marked
        /// Browsable(false).
        /// </summary>
        private const string PropertyCategory = "Misc";

        /// <summary>
        /// Filled only by the ObjectTypeDescription setter; FormClosing casts it to
        /// IRainbowObjectTypeDescriptionCollection2 to look up member descriptions.
        /// </summary>
        private RAINBOWOBJECTHANDLERSRVLib.RainbowObjectTypeDescriptionCollection _oOTD;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.TextBox tbMemRd;
        private System.Windows.Forms.TextBox tbMemWr;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblObjectId;
        private System.Windows.Forms.ComboBox cbSecRd;
        private System.Windows.Forms.GroupBox gbRead;
        private System.Windows.Forms.GroupBox gbWrite;
        private System.Windows.Forms.ComboBox cbSecWr;
        private System.Windows.Forms.GroupBox gbName;
        private System.Windows.Forms.GroupBox gbObject;
        private System.Windows.Forms.ContextMenuStrip ctxEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.TableLayoutPanel tpItem;
        private System.Windows.Forms.GroupBox gbComment;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.Panel plButton;
        private System.Windows.Forms.GroupBox gbMapping;
        private System.Windows.Forms.TextBox tbMapDef;
        private System.Windows.Forms.ContextMenuStrip ctxMaskCOV;
        private System.Windows.Forms.ToolStripMenuItem mnuInheritCOV;
        private System.Windows.Forms.TableLayoutPanel tpMapping;
        private System.Windows.Forms.TableLayoutPanel tpRead;
        private System.Windows.Forms.TableLayoutPanel tpWrite;
        private System.Windows.Forms.GroupBox gbCOV;
        private System.Windows.Forms.TableLayoutPanel tpCOV;
        private System.Windows.Forms.TextBox tbCovAct;
        private System.Windows.Forms.TextBox tbCovPg;
        private System.Windows.Forms.Label lblMapAuto;
        private System.Windows.Forms.TextBox tbMapAuto;
        private System.Windows.Forms.Label lblMapDef;
        private System.Windows.Forms.RadioButton rbMapJsonDef;
        private System.Windows.Forms.GroupBox gbMapJSON;
        private System.Windows.Forms.TableLayoutPanel tpMapJson;
        private System.Windows.Forms.CheckBox chkJSON;
        private System.Windows.Forms.RadioButton rbMapJsonAuto;
        private System.Windows.Forms.GroupBox gbMapCloud;
        private System.Windows.Forms.TableLayoutPanel tpMapCloud;
        private System.Windows.Forms.RadioButton rbMapCloudDef;
        private System.Windows.Forms.CheckBox chkCloud;
        private System.Windows.Forms.RadioButton rbMapCloudAuto;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyCOV;
        /// <summary>
        /// A new dialog starts out inheriting the page COV until Property says otherwise.
        /// </summary>
        private bool bInheritCOV = true;

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// bNew only picks the caption; all item data arrives later through the properties.
        /// </summary>
        public WatchPageItemForm(bool bNew)
        {
            // This must run first, because the designer sets the "edit,new" caption that is split
            // below; for example, bNew true selects "Edit New Watch Item".
            InitializeComponent();
            // The designer title holds two captions separated by a comma: index 0 for editing,
            // index 1 for a new item. Without a comma, index 1 throws.
            string[] si = Text.Split(',');
            Text = si[bNew ? 1 : 0];

            // init some attributes
            tbMapDef.MaxLength = 15;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Write-only; the value is read back only by the member checks in FormClosing.
        /// </summary>
        [Browsable(false),
        Description("set object type description collection"),
        Category(PropertyCategory)]
        public object ObjectTypeDescription
        {
            // A value of any other type leaves _oOTD null.
            set { _oOTD = value as RAINBOWOBJECTHANDLERSRVLib.RainbowObjectTypeDescriptionCollection; }
        }

        [Browsable(false),
        Description("set object text"),
        Category(PropertyCategory)]
        public string ObjectText
        {
            // Trimmed on read, so surrounding spaces never reach WatchItem.Text; the setter stores
            // the raw value.
            get { return tbName.Text.Trim(); }
            // Assigning fires tbName_TextChanged, which updates the OK button for the new name.
            set { tbName.Text = value; }
        }

        /// <summary>
        /// The setter copies a WatchItem into the controls, and the getter returns a fresh item
        /// rather than the one that was set, so a caller that must keep the same instance uses
        /// UpdateItem(WatchItem).
        /// </summary>
        [Browsable(false),
        Description("property to set"),
        Category(PropertyCategory)]
        public WatchItem Property
        {
            // Each read builds a new WatchItem from the current control values.
            get { return UpdateItem(); }
            set
            {
                // The label text is the only place the object id is kept: UpdateItem passes it to
                // the WatchItem constructor and FormClosing parses it back with ObjectId.Parse.
                lblObjectId.Text = value.ObjectId.ToString();
                tbComment.Text = value.Comment;         
                tbMapAuto.Text = value.MappingName;      
                tbMapDef.Text = value.Mapping.ToUpper(); // IMPORTANT for correct CompareTo() !!!!
                
                // Setting the check state fires CheckStateChanged, so EnableJSON enables the radio
                // buttons only for Checked; for other states they are left for MappingPageAutoJSON
                // to set.
                chkJSON.CheckState = Functions.SetCheckState(value.MappingJSON);
                if (chkJSON.CheckState == CheckState.Checked)
                {
                    if (value.MappingAutoJSON)
                        rbMapJsonAuto.Checked = true;
                    else
                        rbMapJsonDef.Checked = true;
                }

                // Same scheme as JSON above, for the Cloud check box and its pair of radio
                // buttons.
                chkCloud.CheckState = Functions.SetCheckState(value.MappingCloud);
                if (chkCloud.CheckState == CheckState.Checked)
                {
                    if (value.MappingAutoCloud)
                        rbMapCloudAuto.Checked = true;
                    else
                        rbMapCloudDef.Checked = true;
                }
                
                // The COV property must be set before Property, because this shows the page value
                // and also stands in when the item has none.
                tbCovPg.Text = ConvertString.ToString(COV);
                if (!float.IsNaN(value.COV))
                {
                    tbCovAct.Text = ConvertString.ToString(value.COV);
                    InheritCOV = false;
                }
                else
                {
                    // Assigning the text fires tbCovAct_TextChanged, which clears InheritCOV, so
                    // InheritCOV = true must come after this line.
                    tbCovAct.Text = ConvertString.ToString(COV);
                    InheritCOV = true;
                }
                
                // overwrite old name by old stuff
                if(!string.IsNullOrEmpty(value.Text))
                    ObjectText = value.Text;
                
                // 65535 means "no member" and shows as empty; otherwise the id is four hex digits,
                // e.g. 18 -> "0x0012". UpdateItem maps empty text back to 65535.
                tbMemRd.Text = (value.MemberRead != 65535) ? string.Format("0x{0:X4}", value.MemberRead) : string.Empty;
                // The read and write levels are each matched against their own list, since
                // SetSecurityLevels filters the two lists by different managing levels.
                SetSecurityLevel(value.SecLevelRead, cbSecRd);
                
                tbMemWr.Text = (value.MemberWrite != 65535) ? string.Format("0x{0:X4}", value.MemberWrite) : string.Empty;
                SetSecurityLevel(value.SecLevelWrite, cbSecWr);
            }
        }

        [Browsable(false),
        Description("set automatic JSON mapping id from page."),
        Category(PropertyCategory)]
        public bool MappingPageAutoJSON
        {
            set
            {
                // The page default only applies while the item's own state is not Checked, so an
                // explicit item choice always wins.
                if(chkJSON.CheckState != CheckState.Checked)
                {
                    // if checked has been set before, don't do anything here!
                    if(value)
                        rbMapJsonAuto.Checked = true;
                    else 
                        rbMapJsonDef.Checked = true;
                }
            }
        }
        [Browsable(false),
        Description("set automatic Cloud mapping id from page."),
        Category(PropertyCategory)]
        public bool MappingPageAutoCloud
        {
            set
            {
                // Same rule as MappingPageAutoJSON, applied to the Cloud pair.
                if(chkCloud.CheckState != CheckState.Checked)
                {
                    // if checked has been set before, don't do anything here!
                    if(value)
                        rbMapCloudAuto.Checked = true;
                    else 
                        rbMapCloudDef.Checked = true;
                }
            }
        }

        [Browsable(false),
        Description("create new proptery item from dialog setting."),
        Category(PropertyCategory)]
        public WatchItem UpdateItem()
        {
            // Unlike UpdateItem(WatchItem), this overload also carries the object id and both
            // member ids; empty member text falls back to 65535, the "no member" value.
            WatchItem wi = new WatchItem(
            	lblObjectId.Text,
            	ConvertString.ToUInt16(tbMemRd.Text, (ushort)65535),  // member read
            	ConvertString.ToUInt16(tbMemWr.Text, (ushort)65535))  // member write
            {
            	// NaN means "inherit the page COV"; text that does not parse also ends up as NaN.
            	COV = bInheritCOV ? float.NaN : ConvertString.ToSingle(tbCovAct.Text, float.NaN),
                Text = ObjectText,
                Comment = tbComment.Text.Trim(),         // Comment
                Mapping = tbMapDef.Text.ToUpper(),       // IMPORTANT for correct CompareTo() !!!!
                MappingJSON  = Functions.GetCheckState(chkJSON.CheckState),
                MappingCloud = Functions.GetCheckState(chkCloud.CheckState),
                MappingAutoJSON = rbMapJsonAuto.Checked,
                MappingAutoCloud = rbMapCloudAuto.Checked,
                SecLevelRead = GetSecurityLevel(cbSecRd), // security level read
                SecLevelWrite = GetSecurityLevel(cbSecWr) // security level write
            };
            return wi;
        }
        
        [Browsable(false),
        Description("change new proptery item from dialog setting."),
        Category(PropertyCategory)]
        public void UpdateItem(WatchItem wi)
        {
            // Only the editable fields are written; the ObjectId, MemberRead and MemberWrite of wi
            // keep their values even if the member boxes were edited.
            wi.COV = bInheritCOV ? float.NaN : ConvertString.ToSingle(tbCovAct.Text, float.NaN);
            wi.Text = ObjectText;
            wi.Comment = tbComment.Text.Trim();      // Comment
            wi.Mapping = tbMapDef.Text.ToUpper();    // IMPORTANT for correct CompareTo() !!!!
            wi.MappingJSON  = Functions.GetCheckState(chkJSON.CheckState);
            wi.MappingCloud = Functions.GetCheckState(chkCloud.CheckState);
            wi.MappingAutoJSON = rbMapJsonAuto.Checked;
            wi.MappingAutoCloud = rbMapCloudAuto.Checked;
            wi.SecLevelRead = GetSecurityLevel(cbSecRd); // security level read
            wi.SecLevelWrite = GetSecurityLevel(cbSecWr);// security level write
        }

        /// <summary>
        /// Read only in FormClosing to reject a mapping id that is already in use; Array.Exists
        /// throws ArgumentNullException if it is still null when OK is pressed.
        /// </summary>
        [Browsable(false),
        Category(PropertyCategory)]
        public WatchItemMap[]  MappingList { private get; set; }
        
        /// <summary>
        /// Page COV: a NaN value hides the COV group on Load; otherwise it fills tbCovPg and stands
        /// in for the item's own value while the item inherits it.
        /// </summary>
        [Browsable(false),
        Category(PropertyCategory)]
        public float COV { private get; set; }

        /// <summary>
        /// Fills both security lists; call this before assigning Property so that SetSecurityLevel
        /// finds its entries.
        /// </summary>
        [Browsable(false),
        Category(PropertyCategory)]
        public void SetSecurity(string[] desc, int rdlvl, int wrlvl)
        {
            SetSecurityLevels(desc, rdlvl, wrlvl);
        }

        private bool InheritCOV
        { 
            get { return bInheritCOV; }
            set
            {
                // UpdateItem and FormClosing read bInheritCOV directly; going through this
                // property also keeps the background color in step.
                bInheritCOV = value;
                // Yellow marks an item's own COV; the window color marks an inherited one.
                tbCovAct.BackColor = (value) ? SystemColors.Window : Color.FromArgb(255, 255, 255, 160);
            }
        }        

        /// <summary>
        /// Entries are "level|text", e.g. "3|Operator"; entries with fewer than two parts are
        /// skipped. A level is offered only up to the given managing level, so with read level 5
        /// and write level 2, level 3 appears in the read list only. The -1 entry always comes
        /// first.
        /// </summary>
        private void SetSecurityLevels(IEnumerable<string> secDesc, int iReadLevel, int iWriteLevel)
        {
            // Clearing first lets SetSecurity be called again without duplicate entries.
            cbSecRd.Items.Clear();
            cbSecWr.Items.Clear();

            // add at top, because sorting not yet done
            cbSecRd.Items.Add(new ListItem(-1, Strings.EmptySecLevel, null));
            // After this, index 0 exists in both lists, which SetSecurityLevel relies on as its
            // fallback.
            cbSecWr.Items.Add(new ListItem(-1, Strings.EmptySecLevel, null));

            // add all others
            if (!object.ReferenceEquals(null, secDesc))
            {
                foreach(var s in secDesc)
                {
                    // localize to an array string
                    var si = s.Split('|');
                    // Parts beyond the second are ignored, so "2|Admin|x" gives level 2 with the
                    // text "Admin".
                    if (si.Length >= 2)
                    {
                        var iSec =  ConvertString.ToInt32(si[0]);
                        var li = new ListItem(iSec, si[1], null);
                    
                        // find managing level or lower
                        if (iSec <= iReadLevel)
                            cbSecRd.Items.Add(li);
    
                        // find managing level or lower
                        if (iSec <= iWriteLevel)
                            cbSecWr.Items.Add(li);
                    }
                }
            }
        }
        
        /// <summary>
        /// This needs SetSecurity to have been called before Property is assigned. Otherwise the
        /// list is empty and setting SelectedIndex to 0 throws. When a level is not in the list,
        /// index 0 (the -1 "empty" entry) is selected.
        /// </summary>
        private static void SetSecurityLevel(int iSec, ComboBox cbx)
        {
            // IndexOf compares entries with Equals, so this new ListItem can only match when
            // ListItem's equality compares the level.
            int index = cbx.Items.IndexOf(new ListItem(iSec));
            cbx.SelectedIndex = (index >= 0) ? index : 0;
        }

        private static int GetSecurityLevel(ComboBox cbx)
        {
            // Returns -1 when nothing is selected or the entry is not a ListItem, the same id as
            // the empty entry.
            int level = -1;

            int index = cbx.SelectedIndex;
            if (index >= 0)
            {
                ListItem li = cbx.Items[index] as ListItem;
                if (li != null)
                    level = (int)li.Id;
            }
            return level;
        }

        #endregion

        #region Form and Control Events

        private void tbMapDef_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass unchanged, so editing keys still work.
            if (e.KeyChar < ' ') // ignore control key
                return;

            // Only ASCII characters accepted by WatchData.IsValidMappingChar get through, and they
            // are uppercased as typed. Together with MaxLength 15, this keeps ids in the form
            // CompareTo expects.
            if (!WatchData.IsValidMappingChar(e.KeyChar) || (e.KeyChar > 0x7F))
                e.Handled = true;
            if(!e.Handled)
                e.KeyChar = char.ToUpper(e.KeyChar);
        }

        private void tbCovAct_TextChanged(object sender, EventArgs e)
        {
            // Any change, including one made in code, turns the item's own COV on.
            InheritCOV = false;
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            // A name that is empty or only spaces disables OK.
            btnOK.Enabled = !string.IsNullOrEmpty(tbName.Text.Trim());
        }
        
        private void ctxMaskCOV_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Inherit is offered only while the item has its own value.
            mnuInheritCOV.Visible = !InheritCOV;
        }

        private void mnuCopyCOV_Click(object sender, EventArgs e)
        {
            // The flag is also set here because TextChanged does not fire when the two texts are
            // already equal.
            tbCovAct.Text = tbCovPg.Text;
            InheritCOV = false;
        }
        
        private void mnuInheritCOV_Click(object sender, EventArgs e)
        {
            // Text first, then the flag: the TextChanged handler would otherwise clear InheritCOV
            // again.
            tbCovAct.Text = tbCovPg.Text;
            InheritCOV = true;
        }

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(lblObjectId.Text);
        }
        
        private void chkJSON_CheckStateChanged(object sender, EventArgs e)
        {
            EnableJSON();
        }

        /// <summary>
        /// Both Unchecked and Indeterminate disable the radio buttons; only Checked enables them.
        /// </summary>
        private void EnableJSON()
        {
            var l_checked = chkJSON.CheckState;
            var value = (l_checked == CheckState.Checked);
            
            rbMapJsonAuto.Enabled = value;
            rbMapJsonDef.Enabled = value;
        }
        
        private void chkCloud_CheckStateChanged(object sender, EventArgs e)
        {
            EnableCloud();
        }

        /// <summary>
        /// Mirrors EnableJSON for the Cloud check box.
        /// </summary>
        private void EnableCloud()
        {
            var l_checked = chkCloud.CheckState;
            var value = (l_checked == CheckState.Checked);
            
            rbMapCloudAuto.Enabled = value;
            rbMapCloudDef.Enabled = value;
        }
        
        private void lblObjectId_Click(object sender, EventArgs e)
        {
            lblObjectId.Focus();
        }
        
        private void WatchPageItemForm_Load(object sender, EventArgs e)
        {
            // A NaN page COV hides the whole COV group.
            gbCOV.Visible = !float.IsNaN(COV); // if its in use
            // CheckStateChanged does not fire when the loaded state equals the designer default,
            // so the radio buttons are enabled here explicitly.
            EnableJSON();
            EnableCloud();
        }

        private void WatchPageItemForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // give back some checks
                string strObject = lblObjectId.Text;
                ushort property;
                uint instance;
                
                // All checks run only for OK and only when the object id parses. Its property part
                // is the key for the member lookups below.
                if (ObjectId.Parse(strObject, out property, out instance))
                {
                    // try to store if not canceled before
                    if(!e.Cancel)
                    {
                        // check if map id is new
                        string strMap = tbMapDef.Text;
                        // The text is compared as it stands; OrdinalIgnoreCase makes "ab1" clash
                        // with a stored "AB1", even for pasted text that KeyPress did not
                        // uppercase.
                        if(string.IsNullOrEmpty(strMap))
                        {
                            MessageBox.Show("Mapping Id must not be empty!", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            tbMapDef.Focus();
                            e.Cancel = true;
                        }
                        else if(Array.Exists<WatchItemMap>(MappingList, delegate(WatchItemMap map) { return 0 == string.Compare(map.Item.Mapping, strMap, StringComparison.OrdinalIgnoreCase); }))
                        {
                            MessageBox.Show(string.Format("Mapping Id '{0}' already used by another member!", strMap), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            tbMapDef.Focus();
                            e.Cancel = true;
                        }
                    }
                    
                    // The COV text is checked only when the item has its own value; an inherited
                    // COV is never parsed.
                    if (!e.Cancel && !bInheritCOV)
                    {
                        // Only a FormatException is caught here. The parsed value is thrown away,
                        // because UpdateItem parses the text again.
                        try
                        {
                            // check for correct syntac
                            ConvertString.ToSingle(tbCovAct.Text);
                        }
                        catch(FormatException ex)
                        {
                            // The message shows the parser's own text and stops the close with
                            // focus on the COV box.
                            MessageBox.Show(string.Format("Invalid format: {0}!\nEnter Format: <num>.<digit>", ex.Message), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            tbCovAct.Focus();
                            e.Cancel = true;
                        }
                    }
                    
                    // needs at least an object
                    if (!e.Cancel)
                    {
                        // The read member is required. Text that is empty, unparseable, not a real
                        // member, or not found for this property cancels closing without a
                        // message.
                        bool found = false;
                        {
                            ushort member = 65535;
                            if (ConvertString.ToUInt16(tbMemRd.Text, ref member) && ObjectId.IsMemberReal(member))
                            {
                                // FindEx takes the property by ref as an object, so the ushort is
                                // boxed first; a null result means no description exists for this
                                // property and member.
                                object prop = property;
                                // ObjectTypeDescription must have been given a
                                // RainbowObjectTypeDescriptionCollection before OK. Otherwise
                                // _oOTD is null here and FindEx is called on it.
                                var md = ((RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectTypeDescriptionCollection2)_oOTD).FindEx(ref prop, member, true);
                                found = (md != null);
                            }
                            // No message is shown here; the dialog stays open with focus on the
                            // read member box.
                            if (!found)
                            {
                                tbMemRd.Focus();
                                e.Cancel = true;
                            }
                        }
                    }
                    if (!e.Cancel)
                    {
                        // Once the write box is cleared, UpdateItem reads it back with 65535 as
                        // the fallback, so an unparseable write member ends as "no member".
                        ushort member = 65535;
                        // The write member is optional. Text that does not parse is cleared and
                        // accepted. A parsed member that is not real or not found cancels closing.
                        if (ConvertString.ToUInt16(tbMemWr.Text, ref member))
                        {
                            bool found = false;
                            if (ObjectId.IsMemberReal(member))
                            {
                                object prop = property;
                                // Same lookup as for the read member, keyed by the property part
                                // of the object id.
                                var md = ((RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectTypeDescriptionCollection2)_oOTD).FindEx(ref prop, member, true);
                                found = (md != null);
                            }
                            if (!found)
                            {
                                tbMemWr.Focus();
                                e.Cancel = true;
                            }
                        }
                        else
                            tbMemWr.Text = string.Empty;
                    }
                }
            }
        }

        #endregion

        #region Control Building/Drawing

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        	this.components = new System.ComponentModel.Container();
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WatchPageItemForm));
        	this.tbName = new System.Windows.Forms.TextBox();
        	this.tbMemRd = new System.Windows.Forms.TextBox();
        	this.tbMemWr = new System.Windows.Forms.TextBox();
        	this.btnOK = new System.Windows.Forms.Button();
        	this.btnCancel = new System.Windows.Forms.Button();
        	this.lblObjectId = new System.Windows.Forms.Label();
        	this.ctxEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
        	this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
        	this.cbSecRd = new System.Windows.Forms.ComboBox();
        	this.gbRead = new System.Windows.Forms.GroupBox();
        	this.tpRead = new System.Windows.Forms.TableLayoutPanel();
        	this.gbWrite = new System.Windows.Forms.GroupBox();
        	this.tpWrite = new System.Windows.Forms.TableLayoutPanel();
        	this.cbSecWr = new System.Windows.Forms.ComboBox();
        	this.gbName = new System.Windows.Forms.GroupBox();
        	this.gbObject = new System.Windows.Forms.GroupBox();
        	this.tpItem = new System.Windows.Forms.TableLayoutPanel();
        	this.gbComment = new System.Windows.Forms.GroupBox();
        	this.tbComment = new System.Windows.Forms.TextBox();
        	this.plButton = new System.Windows.Forms.Panel();
        	this.gbMapping = new System.Windows.Forms.GroupBox();
        	this.tpMapping = new System.Windows.Forms.TableLayoutPanel();
        	this.lblMapAuto = new System.Windows.Forms.Label();
        	this.tbMapDef = new System.Windows.Forms.TextBox();
        	this.tbMapAuto = new System.Windows.Forms.TextBox();
        	this.lblMapDef = new System.Windows.Forms.Label();
        	this.gbMapJSON = new System.Windows.Forms.GroupBox();
        	this.tpMapJson = new System.Windows.Forms.TableLayoutPanel();
        	this.chkJSON = new System.Windows.Forms.CheckBox();
        	this.rbMapJsonAuto = new System.Windows.Forms.RadioButton();
        	this.rbMapJsonDef = new System.Windows.Forms.RadioButton();
        	this.gbMapCloud = new System.Windows.Forms.GroupBox();
        	this.tpMapCloud = new System.Windows.Forms.TableLayoutPanel();
        	this.rbMapCloudDef = new System.Windows.Forms.RadioButton();
        	this.chkCloud = new System.Windows.Forms.CheckBox();
        	this.rbMapCloudAuto = new System.Windows.Forms.RadioButton();
        	this.gbCOV = new System.Windows.Forms.GroupBox();
        	this.tpCOV = new System.Windows.Forms.TableLayoutPanel();
        	this.tbCovAct = new System.Windows.Forms.TextBox();
        	this.ctxMaskCOV = new System.Windows.Forms.ContextMenuStrip(this.components);
        	this.mnuInheritCOV = new System.Windows.Forms.ToolStripMenuItem();
        	this.mnuCopyCOV = new System.Windows.Forms.ToolStripMenuItem();
        	this.tbCovPg = new System.Windows.Forms.TextBox();
        	this.ctxEdit.SuspendLayout();
        	this.gbRead.SuspendLayout();
        	this.tpRead.SuspendLayout();
        	this.gbWrite.SuspendLayout();
        	this.tpWrite.SuspendLayout();
        	this.gbName.SuspendLayout();
        	this.gbObject.SuspendLayout();
        	this.tpItem.SuspendLayout();
        	this.gbComment.SuspendLayout();
        	this.plButton.SuspendLayout();
        	this.gbMapping.SuspendLayout();
        	this.tpMapping.SuspendLayout();
        	this.gbMapJSON.SuspendLayout();
        	this.tpMapJson.SuspendLayout();
        	this.gbMapCloud.SuspendLayout();
        	this.tpMapCloud.SuspendLayout();
        	this.gbCOV.SuspendLayout();
        	this.tpCOV.SuspendLayout();
        	this.ctxMaskCOV.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// tbName
        	// 
        	this.tbName.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tbName.Location = new System.Drawing.Point(6, 19);
        	this.tbName.Name = "tbName";
        	this.tbName.Size = new System.Drawing.Size(276, 20);
        	this.tbName.TabIndex = 0;
        	this.tbName.Text = "%T - %N";
        	this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
        	// 
        	// tbMemRd
        	// 
        	this.tbMemRd.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tbMemRd.Location = new System.Drawing.Point(3, 3);
        	this.tbMemRd.Name = "tbMemRd";
        	this.tbMemRd.Size = new System.Drawing.Size(95, 20);
        	this.tbMemRd.TabIndex = 0;
        	// 
        	// tbMemWr
        	// 
        	this.tbMemWr.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tbMemWr.Location = new System.Drawing.Point(3, 3);
        	this.tbMemWr.Name = "tbMemWr";
        	this.tbMemWr.Size = new System.Drawing.Size(95, 20);
        	this.tbMemWr.TabIndex = 0;
        	// 
        	// btnOK
        	// 
        	this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        	this.btnOK.Location = new System.Drawing.Point(112, 17);
        	this.btnOK.Name = "btnOK";
        	this.btnOK.Size = new System.Drawing.Size(75, 23);
        	this.btnOK.TabIndex = 4;
        	this.btnOK.Text = "OK";
        	this.btnOK.UseVisualStyleBackColor = true;
        	// 
        	// btnCancel
        	// 
        	this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        	this.btnCancel.Location = new System.Drawing.Point(192, 17);
        	this.btnCancel.Name = "btnCancel";
        	this.btnCancel.Size = new System.Drawing.Size(75, 23);
        	this.btnCancel.TabIndex = 5;
        	this.btnCancel.Text = "Cancel";
        	this.btnCancel.UseVisualStyleBackColor = true;
        	// 
        	// lblObjectId
        	// 
        	this.lblObjectId.AutoSize = true;
        	this.lblObjectId.ContextMenuStrip = this.ctxEdit;
        	this.lblObjectId.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.lblObjectId.Location = new System.Drawing.Point(5, 18);
        	this.lblObjectId.Name = "lblObjectId";
        	this.lblObjectId.Size = new System.Drawing.Size(95, 13);
        	this.lblObjectId.TabIndex = 0;
        	this.lblObjectId.Text = "This is an object id";
        	this.lblObjectId.Click += new System.EventHandler(this.lblObjectId_Click);
        	// 
        	// ctxEdit
        	// 
        	this.ctxEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.mnuCopy});
        	this.ctxEdit.Name = "ctxEdit";
        	this.ctxEdit.Size = new System.Drawing.Size(145, 26);
        	// 
        	// mnuCopy
        	// 
        	this.mnuCopy.Name = "mnuCopy";
        	this.mnuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
        	this.mnuCopy.Size = new System.Drawing.Size(144, 22);
        	this.mnuCopy.Text = "Copy";
        	this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
        	// 
        	// cbSecRd
        	// 
        	this.cbSecRd.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.cbSecRd.DropDownHeight = 200;
        	this.cbSecRd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.cbSecRd.FormattingEnabled = true;
        	this.cbSecRd.IntegralHeight = false;
        	this.cbSecRd.Location = new System.Drawing.Point(104, 3);
        	this.cbSecRd.Name = "cbSecRd";
        	this.cbSecRd.Size = new System.Drawing.Size(175, 21);
        	this.cbSecRd.TabIndex = 1;
        	// 
        	// gbRead
        	// 
        	this.gbRead.Controls.Add(this.tpRead);
        	this.gbRead.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.gbRead.Location = new System.Drawing.Point(3, 327);
        	this.gbRead.Name = "gbRead";
        	this.gbRead.Size = new System.Drawing.Size(288, 50);
        	this.gbRead.TabIndex = 2;
        	this.gbRead.TabStop = false;
        	this.gbRead.Text = "Read Member and Security Level";
        	// 
        	// tpRead
        	// 
        	this.tpRead.ColumnCount = 2;
        	this.tpRead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        	this.tpRead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.tpRead.Controls.Add(this.cbSecRd, 1, 0);
        	this.tpRead.Controls.Add(this.tbMemRd, 0, 0);
        	this.tpRead.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tpRead.Location = new System.Drawing.Point(3, 16);
        	this.tpRead.Name = "tpRead";
        	this.tpRead.RowCount = 1;
        	this.tpRead.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.tpRead.Size = new System.Drawing.Size(282, 31);
        	this.tpRead.TabIndex = 2;
        	// 
        	// gbWrite
        	// 
        	this.gbWrite.Controls.Add(this.tpWrite);
        	this.gbWrite.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.gbWrite.Location = new System.Drawing.Point(3, 383);
        	this.gbWrite.Name = "gbWrite";
        	this.gbWrite.Size = new System.Drawing.Size(288, 50);
        	this.gbWrite.TabIndex = 3;
        	this.gbWrite.TabStop = false;
        	this.gbWrite.Text = "Write Member and Security Level";
        	// 
        	// tpWrite
        	// 
        	this.tpWrite.ColumnCount = 2;
        	this.tpWrite.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        	this.tpWrite.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.tpWrite.Controls.Add(this.tbMemWr, 0, 0);
        	this.tpWrite.Controls.Add(this.cbSecWr, 1, 0);
        	this.tpWrite.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tpWrite.Location = new System.Drawing.Point(3, 16);
        	this.tpWrite.Name = "tpWrite";
        	this.tpWrite.RowCount = 1;
        	this.tpWrite.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.tpWrite.Size = new System.Drawing.Size(282, 31);
        	this.tpWrite.TabIndex = 2;
        	// 
        	// cbSecWr
        	// 
        	this.cbSecWr.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.cbSecWr.DropDownHeight = 200;
        	this.cbSecWr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.cbSecWr.FormattingEnabled = true;
        	this.cbSecWr.IntegralHeight = false;
        	this.cbSecWr.Location = new System.Drawing.Point(104, 3);
        	this.cbSecWr.Name = "cbSecWr";
        	this.cbSecWr.Size = new System.Drawing.Size(175, 21);
        	this.cbSecWr.TabIndex = 1;
        	// 
        	// gbName
        	// 
        	this.gbName.Controls.Add(this.tbName);
        	this.gbName.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.gbName.Location = new System.Drawing.Point(3, 49);
        	this.gbName.Name = "gbName";
        	this.gbName.Padding = new System.Windows.Forms.Padding(6);
        	this.gbName.Size = new System.Drawing.Size(288, 50);
        	this.gbName.TabIndex = 1;
        	this.gbName.TabStop = false;
        	this.gbName.Text = "Name";
        	// 
        	// gbObject
        	// 
        	this.gbObject.Controls.Add(this.lblObjectId);
        	this.gbObject.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.gbObject.Location = new System.Drawing.Point(3, 3);
        	this.gbObject.Name = "gbObject";
        	this.gbObject.Padding = new System.Windows.Forms.Padding(5);
        	this.gbObject.Size = new System.Drawing.Size(288, 40);
        	this.gbObject.TabIndex = 0;
        	this.gbObject.TabStop = false;
        	this.gbObject.Text = "Object";
        	// 
        	// tpItem
        	// 
        	this.tpItem.ColumnCount = 1;
        	this.tpItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.tpItem.Controls.Add(this.gbObject, 0, 0);
        	this.tpItem.Controls.Add(this.gbName, 0, 1);
        	this.tpItem.Controls.Add(this.gbRead, 0, 4);
        	this.tpItem.Controls.Add(this.gbWrite, 0, 5);
        	this.tpItem.Controls.Add(this.gbComment, 0, 6);
        	this.tpItem.Controls.Add(this.plButton, 0, 7);
        	this.tpItem.Controls.Add(this.gbMapping, 0, 2);
        	this.tpItem.Controls.Add(this.gbCOV, 0, 3);
        	this.tpItem.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tpItem.Location = new System.Drawing.Point(0, 0);
        	this.tpItem.Name = "tpItem";
        	this.tpItem.RowCount = 8;
        	this.tpItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
        	this.tpItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
        	this.tpItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
        	this.tpItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
        	this.tpItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
        	this.tpItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
        	this.tpItem.RowStyles.Add(new System.Windows.Forms.RowStyle());
        	this.tpItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.tpItem.Size = new System.Drawing.Size(294, 542);
        	this.tpItem.TabIndex = 2;
        	// 
        	// gbComment
        	// 
        	this.gbComment.Controls.Add(this.tbComment);
        	this.gbComment.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.gbComment.Location = new System.Drawing.Point(3, 439);
        	this.gbComment.Name = "gbComment";
        	this.gbComment.Padding = new System.Windows.Forms.Padding(5);
        	this.gbComment.Size = new System.Drawing.Size(288, 50);
        	this.gbComment.TabIndex = 4;
        	this.gbComment.TabStop = false;
        	this.gbComment.Text = "Comment";
        	// 
        	// tbComment
        	// 
        	this.tbComment.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tbComment.Location = new System.Drawing.Point(5, 18);
        	this.tbComment.Name = "tbComment";
        	this.tbComment.Size = new System.Drawing.Size(278, 20);
        	this.tbComment.TabIndex = 0;
        	// 
        	// plButton
        	// 
        	this.plButton.Controls.Add(this.btnOK);
        	this.plButton.Controls.Add(this.btnCancel);
        	this.plButton.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.plButton.Location = new System.Drawing.Point(3, 495);
        	this.plButton.Name = "plButton";
        	this.plButton.Size = new System.Drawing.Size(288, 44);
        	this.plButton.TabIndex = 5;
        	// 
        	// gbMapping
        	// 
        	this.gbMapping.Controls.Add(this.tpMapping);
        	this.gbMapping.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.gbMapping.Location = new System.Drawing.Point(3, 105);
        	this.gbMapping.Name = "gbMapping";
        	this.gbMapping.Size = new System.Drawing.Size(288, 160);
        	this.gbMapping.TabIndex = 6;
        	this.gbMapping.TabStop = false;
        	this.gbMapping.Text = "Mapping";
        	// 
        	// tpMapping
        	// 
        	this.tpMapping.ColumnCount = 4;
        	this.tpMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        	this.tpMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        	this.tpMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        	this.tpMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        	this.tpMapping.Controls.Add(this.lblMapAuto, 0, 0);
        	this.tpMapping.Controls.Add(this.tbMapDef, 1, 1);
        	this.tpMapping.Controls.Add(this.tbMapAuto, 1, 0);
        	this.tpMapping.Controls.Add(this.lblMapDef, 0, 1);
        	this.tpMapping.Controls.Add(this.gbMapJSON, 0, 2);
        	this.tpMapping.Controls.Add(this.gbMapCloud, 2, 2);
        	this.tpMapping.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tpMapping.Location = new System.Drawing.Point(3, 16);
        	this.tpMapping.Name = "tpMapping";
        	this.tpMapping.RowCount = 3;
        	this.tpMapping.RowStyles.Add(new System.Windows.Forms.RowStyle());
        	this.tpMapping.RowStyles.Add(new System.Windows.Forms.RowStyle());
        	this.tpMapping.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.tpMapping.Size = new System.Drawing.Size(282, 141);
        	this.tpMapping.TabIndex = 2;
        	// 
        	// lblMapAuto
        	// 
        	this.lblMapAuto.AutoSize = true;
        	this.lblMapAuto.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.lblMapAuto.Location = new System.Drawing.Point(3, 0);
        	this.lblMapAuto.Name = "lblMapAuto";
        	this.lblMapAuto.Size = new System.Drawing.Size(57, 26);
        	this.lblMapAuto.TabIndex = 5;
        	this.lblMapAuto.Text = "Automatic:";
        	this.lblMapAuto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        	// 
        	// tbMapDef
        	// 
        	this.tpMapping.SetColumnSpan(this.tbMapDef, 3);
        	this.tbMapDef.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tbMapDef.Location = new System.Drawing.Point(66, 29);
        	this.tbMapDef.Name = "tbMapDef";
        	this.tbMapDef.Size = new System.Drawing.Size(213, 20);
        	this.tbMapDef.TabIndex = 0;
        	this.tbMapDef.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMapDef_KeyPress);
        	// 
        	// tbMapAuto
        	// 
        	this.tpMapping.SetColumnSpan(this.tbMapAuto, 3);
        	this.tbMapAuto.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tbMapAuto.Location = new System.Drawing.Point(66, 3);
        	this.tbMapAuto.Name = "tbMapAuto";
        	this.tbMapAuto.ReadOnly = true;
        	this.tbMapAuto.Size = new System.Drawing.Size(213, 20);
        	this.tbMapAuto.TabIndex = 6;
        	// 
        	// lblMapDef
        	// 
        	this.lblMapDef.AutoSize = true;
        	this.lblMapDef.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.lblMapDef.Location = new System.Drawing.Point(3, 26);
        	this.lblMapDef.Name = "lblMapDef";
        	this.lblMapDef.Size = new System.Drawing.Size(57, 26);
        	this.lblMapDef.TabIndex = 7;
        	this.lblMapDef.Text = "Definable:";
        	this.lblMapDef.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        	// 
        	// gbMapJSON
        	// 
        	this.tpMapping.SetColumnSpan(this.gbMapJSON, 2);
        	this.gbMapJSON.Controls.Add(this.tpMapJson);
        	this.gbMapJSON.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.gbMapJSON.Location = new System.Drawing.Point(3, 52);
        	this.gbMapJSON.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
        	this.gbMapJSON.Name = "gbMapJSON";
        	this.gbMapJSON.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
        	this.gbMapJSON.Size = new System.Drawing.Size(130, 86);
        	this.gbMapJSON.TabIndex = 12;
        	this.gbMapJSON.TabStop = false;
        	// 
        	// tpMapJson
        	// 
        	this.tpMapJson.ColumnCount = 2;
        	this.tpMapJson.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
        	this.tpMapJson.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.tpMapJson.Controls.Add(this.chkJSON, 0, 0);
        	this.tpMapJson.Controls.Add(this.rbMapJsonAuto, 1, 1);
        	this.tpMapJson.Controls.Add(this.rbMapJsonDef, 1, 2);
        	this.tpMapJson.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tpMapJson.Location = new System.Drawing.Point(3, 13);
        	this.tpMapJson.Name = "tpMapJson";
        	this.tpMapJson.RowCount = 3;
        	this.tpMapJson.RowStyles.Add(new System.Windows.Forms.RowStyle());
        	this.tpMapJson.RowStyles.Add(new System.Windows.Forms.RowStyle());
        	this.tpMapJson.RowStyles.Add(new System.Windows.Forms.RowStyle());
        	this.tpMapJson.Size = new System.Drawing.Size(124, 70);
        	this.tpMapJson.TabIndex = 0;
        	// 
        	// chkJSON
        	// 
        	this.chkJSON.AutoSize = true;
        	this.tpMapJson.SetColumnSpan(this.chkJSON, 2);
        	this.chkJSON.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.chkJSON.Location = new System.Drawing.Point(3, 3);
        	this.chkJSON.Name = "chkJSON";
        	this.chkJSON.Size = new System.Drawing.Size(118, 17);
        	this.chkJSON.TabIndex = 4;
        	this.chkJSON.Text = "JSON";
        	this.chkJSON.ThreeState = true;
        	this.chkJSON.UseVisualStyleBackColor = true;
        	this.chkJSON.CheckStateChanged += new System.EventHandler(this.chkJSON_CheckStateChanged);
        	// 
        	// rbMapJsonAuto
        	// 
        	this.rbMapJsonAuto.AutoSize = true;
        	this.rbMapJsonAuto.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.rbMapJsonAuto.Location = new System.Drawing.Point(13, 26);
        	this.rbMapJsonAuto.Name = "rbMapJsonAuto";
        	this.rbMapJsonAuto.Size = new System.Drawing.Size(108, 17);
        	this.rbMapJsonAuto.TabIndex = 9;
        	this.rbMapJsonAuto.TabStop = true;
        	this.rbMapJsonAuto.Text = "Automatic";
        	this.rbMapJsonAuto.UseVisualStyleBackColor = true;
        	// 
        	// rbMapJsonDef
        	// 
        	this.rbMapJsonDef.AutoSize = true;
        	this.rbMapJsonDef.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.rbMapJsonDef.Location = new System.Drawing.Point(13, 49);
        	this.rbMapJsonDef.Name = "rbMapJsonDef";
        	this.rbMapJsonDef.Size = new System.Drawing.Size(108, 18);
        	this.rbMapJsonDef.TabIndex = 9;
        	this.rbMapJsonDef.TabStop = true;
        	this.rbMapJsonDef.Text = "Definable";
        	this.rbMapJsonDef.UseVisualStyleBackColor = true;
        	// 
        	// gbMapCloud
        	// 
        	this.tpMapping.SetColumnSpan(this.gbMapCloud, 2);
        	this.gbMapCloud.Controls.Add(this.tpMapCloud);
        	this.gbMapCloud.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.gbMapCloud.Location = new System.Drawing.Point(139, 52);
        	this.gbMapCloud.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
        	this.gbMapCloud.Name = "gbMapCloud";
        	this.gbMapCloud.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
        	this.gbMapCloud.Size = new System.Drawing.Size(140, 86);
        	this.gbMapCloud.TabIndex = 13;
        	this.gbMapCloud.TabStop = false;
        	// 
        	// tpMapCloud
        	// 
        	this.tpMapCloud.ColumnCount = 2;
        	this.tpMapCloud.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
        	this.tpMapCloud.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.tpMapCloud.Controls.Add(this.rbMapCloudDef, 1, 2);
        	this.tpMapCloud.Controls.Add(this.chkCloud, 0, 0);
        	this.tpMapCloud.Controls.Add(this.rbMapCloudAuto, 1, 1);
        	this.tpMapCloud.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tpMapCloud.Location = new System.Drawing.Point(3, 13);
        	this.tpMapCloud.Name = "tpMapCloud";
        	this.tpMapCloud.RowCount = 3;
        	this.tpMapCloud.RowStyles.Add(new System.Windows.Forms.RowStyle());
        	this.tpMapCloud.RowStyles.Add(new System.Windows.Forms.RowStyle());
        	this.tpMapCloud.RowStyles.Add(new System.Windows.Forms.RowStyle());
        	this.tpMapCloud.Size = new System.Drawing.Size(134, 70);
        	this.tpMapCloud.TabIndex = 0;
        	// 
        	// rbMapCloudDef
        	// 
        	this.rbMapCloudDef.AutoSize = true;
        	this.rbMapCloudDef.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.rbMapCloudDef.Location = new System.Drawing.Point(13, 49);
        	this.rbMapCloudDef.Name = "rbMapCloudDef";
        	this.rbMapCloudDef.Size = new System.Drawing.Size(118, 18);
        	this.rbMapCloudDef.TabIndex = 12;
        	this.rbMapCloudDef.TabStop = true;
        	this.rbMapCloudDef.Text = "Definable";
        	this.rbMapCloudDef.UseVisualStyleBackColor = true;
        	// 
        	// chkCloud
        	// 
        	this.chkCloud.AutoSize = true;
        	this.tpMapCloud.SetColumnSpan(this.chkCloud, 2);
        	this.chkCloud.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.chkCloud.Location = new System.Drawing.Point(3, 3);
        	this.chkCloud.Name = "chkCloud";
        	this.chkCloud.Size = new System.Drawing.Size(128, 17);
        	this.chkCloud.TabIndex = 5;
        	this.chkCloud.Text = "Cloud";
        	this.chkCloud.ThreeState = true;
        	this.chkCloud.UseVisualStyleBackColor = true;
        	this.chkCloud.CheckStateChanged += new System.EventHandler(this.chkCloud_CheckStateChanged);
        	// 
        	// rbMapCloudAuto
        	// 
        	this.rbMapCloudAuto.AutoSize = true;
        	this.rbMapCloudAuto.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.rbMapCloudAuto.Location = new System.Drawing.Point(13, 26);
        	this.rbMapCloudAuto.Name = "rbMapCloudAuto";
        	this.rbMapCloudAuto.Size = new System.Drawing.Size(118, 17);
        	this.rbMapCloudAuto.TabIndex = 11;
        	this.rbMapCloudAuto.TabStop = true;
        	this.rbMapCloudAuto.Text = "Automatic";
        	this.rbMapCloudAuto.UseVisualStyleBackColor = true;
        	// 
        	// gbCOV
        	// 
        	this.gbCOV.Controls.Add(this.tpCOV);
        	this.gbCOV.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.gbCOV.Location = new System.Drawing.Point(3, 271);
        	this.gbCOV.Name = "gbCOV";
        	this.gbCOV.Size = new System.Drawing.Size(288, 50);
        	this.gbCOV.TabIndex = 7;
        	this.gbCOV.TabStop = false;
        	this.gbCOV.Text = "COV";
        	// 
        	// tpCOV
        	// 
        	this.tpCOV.ColumnCount = 2;
        	this.tpCOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        	this.tpCOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        	this.tpCOV.Controls.Add(this.tbCovAct, 0, 0);
        	this.tpCOV.Controls.Add(this.tbCovPg, 1, 0);
        	this.tpCOV.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tpCOV.Location = new System.Drawing.Point(3, 16);
        	this.tpCOV.Name = "tpCOV";
        	this.tpCOV.RowCount = 1;
        	this.tpCOV.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.tpCOV.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
        	this.tpCOV.Size = new System.Drawing.Size(282, 31);
        	this.tpCOV.TabIndex = 0;
        	// 
        	// tbCovAct
        	// 
        	this.tbCovAct.ContextMenuStrip = this.ctxMaskCOV;
        	this.tbCovAct.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tbCovAct.Location = new System.Drawing.Point(3, 3);
        	this.tbCovAct.Name = "tbCovAct";
        	this.tbCovAct.Size = new System.Drawing.Size(135, 20);
        	this.tbCovAct.TabIndex = 0;
        	this.tbCovAct.TextChanged += new System.EventHandler(this.tbCovAct_TextChanged);
        	// 
        	// ctxMaskCOV
        	// 
        	this.ctxMaskCOV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.mnuInheritCOV,
									this.mnuCopyCOV});
        	this.ctxMaskCOV.Name = "ctxMap";
        	this.ctxMaskCOV.Size = new System.Drawing.Size(109, 48);
        	this.ctxMaskCOV.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMaskCOV_Opening);
        	// 
        	// mnuInheritCOV
        	// 
        	this.mnuInheritCOV.Name = "mnuInheritCOV";
        	this.mnuInheritCOV.Size = new System.Drawing.Size(108, 22);
        	this.mnuInheritCOV.Text = "Inherit";
        	this.mnuInheritCOV.Click += new System.EventHandler(this.mnuInheritCOV_Click);
        	// 
        	// mnuCopyCOV
        	// 
        	this.mnuCopyCOV.Name = "mnuCopyCOV";
        	this.mnuCopyCOV.Size = new System.Drawing.Size(108, 22);
        	this.mnuCopyCOV.Text = "Copy";
        	this.mnuCopyCOV.Click += new System.EventHandler(this.mnuCopyCOV_Click);
        	// 
        	// tbCovPg
        	// 
        	this.tbCovPg.BackColor = System.Drawing.SystemColors.Window;
        	this.tbCovPg.ContextMenuStrip = this.ctxMaskCOV;
        	this.tbCovPg.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tbCovPg.ForeColor = System.Drawing.SystemColors.ControlDark;
        	this.tbCovPg.Location = new System.Drawing.Point(144, 3);
        	this.tbCovPg.Name = "tbCovPg";
        	this.tbCovPg.ReadOnly = true;
        	this.tbCovPg.Size = new System.Drawing.Size(135, 20);
        	this.tbCovPg.TabIndex = 1;
        	// 
        	// WatchPageItemForm
        	// 
        	this.AcceptButton = this.btnOK;
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.CancelButton = this.btnCancel;
        	this.ClientSize = new System.Drawing.Size(294, 542);
        	this.ControlBox = false;
        	this.Controls.Add(this.tpItem);
        	this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        	this.MinimumSize = new System.Drawing.Size(200, 250);
        	this.Name = "WatchPageItemForm";
        	this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        	this.Text = "Edit Watch Item,Edit New Watch Item";
        	this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WatchPageItemForm_FormClosing);
        	this.Load += new System.EventHandler(this.WatchPageItemForm_Load);
        	this.ctxEdit.ResumeLayout(false);
        	this.gbRead.ResumeLayout(false);
        	this.tpRead.ResumeLayout(false);
        	this.tpRead.PerformLayout();
        	this.gbWrite.ResumeLayout(false);
        	this.tpWrite.ResumeLayout(false);
        	this.tpWrite.PerformLayout();
        	this.gbName.ResumeLayout(false);
        	this.gbName.PerformLayout();
        	this.gbObject.ResumeLayout(false);
        	this.gbObject.PerformLayout();
        	this.tpItem.ResumeLayout(false);
        	this.gbComment.ResumeLayout(false);
        	this.gbComment.PerformLayout();
        	this.plButton.ResumeLayout(false);
        	this.gbMapping.ResumeLayout(false);
        	this.tpMapping.ResumeLayout(false);
        	this.tpMapping.PerformLayout();
        	this.gbMapJSON.ResumeLayout(false);
        	this.tpMapJson.ResumeLayout(false);
        	this.tpMapJson.PerformLayout();
        	this.gbMapCloud.ResumeLayout(false);
        	this.tpMapCloud.ResumeLayout(false);
        	this.tpMapCloud.PerformLayout();
        	this.gbCOV.ResumeLayout(false);
        	this.tpCOV.ResumeLayout(false);
        	this.tpCOV.PerformLayout();
        	this.ctxMaskCOV.ResumeLayout(false);
        	this.ResumeLayout(false);
        }
        #endregion

    }
}
