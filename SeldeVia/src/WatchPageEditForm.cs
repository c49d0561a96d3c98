/*
 * Edits one watch page's names, read and write security levels, JSON and Cloud mapping flags and
 * two COV values, and copies them back into a WatchPage through UpdatePage. The caller sets
 * Languages before Names, because names are matched to the language rows that Languages creates.
 * It calls SetSecurity before the SecurityLevelRead or SecurityLevelWrite setters, because those
 * setters search the combo items that SetSecurity fills. Language and security entries arrive as
 * "id|text" strings and names leave in the same form, with the numeric id carried in each list
 * row's Tag. Row 0 is the default page, which cannot be cleared and is given "Page" on load if it
 * is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using RainbowData;

namespace SeldeVia
{
    /// <summary>
    /// Dialog window to edit or enter new watch pages
    /// </summary>
    internal sealed partial class WatchPageEditForm : Form
    {
        /// <summary>
        /// Category tag for properties
        /// </summary>
        private const string PropertyCategory = "Misc";

        /// <summary>
        /// Current item to edit
        /// </summary>
        private ListViewItem _currentListViewItem = null;

        /// <summary>
        /// Temporary buffer for restore accept button at view user editor
        /// </summary>
        private IButtonControl _acceptButton = null;

        /// <summary>
        /// Temporary buffer for restore cancel button at view user editor
        /// </summary>
        private IButtonControl _cancelButton = null;

        /// <summary>
        /// Initialize window to edit or enter new watch page
        /// </summary>
        /// <param name="bNew">True when new page</param>
        public WatchPageEditForm(bool bNew)
            : base()
        {
            InitializeComponent();

            // The designer title holds both captions separated by a comma, so bNew picks index 1
            // ("Edit New Watch Page") and false picks index 0.
            string[] buf = Text.Split(',');
            Text = buf[bNew ? 1 : 0];
        }

        /// <summary>
        /// Set available languages
        /// </summary>
        /// <remarks>Has to be called first</remarks>
        [Category(PropertyCategory), Browsable(false), Description("set languages into page.")]
        public string[] Languages
        {
            set
            {
                SetLanguages(value);
            }
        }

        /// <summary>
        /// List of language dependend names
        /// </summary>
        /// <remarks>Has to be called after set lanuages</remarks>
        [Category(PropertyCategory), Browsable(false), Description("set language dependend page names.")]
        public string[] Names
        {
            set
            {
                SetNames(value);
            }
            get
            {
                return GetNames();
            }
        }

        /// <summary>
        /// Read security level
        /// </summary>
        [Category(PropertyCategory), Browsable(false), Description("get / set read security level for combo box.")]
        public int SecurityLevelRead
        {
            set
            {
                SetSecurityLevel(value, cbxReadSecLevel);
            }
            get
            {
                return GetSecurityLevel(cbxReadSecLevel);
            }
        }

        /// <summary>
        /// Write security level
        /// </summary>
        [Category(PropertyCategory), Browsable(false), Description("get / set write security level for combo box.")]
        public int SecurityLevelWrite
        {
            set
            {
                SetSecurityLevel(value, cbxWriteSecLevel);
            }
            get
            {
                return GetSecurityLevel(cbxWriteSecLevel);
            }
        }

        /// <summary>
        /// JSON mapping support
        /// </summary>
        [Category(PropertyCategory), Browsable(false), Description("get / set JSON mapping.")]
        public bool MappingJSON
        {
            set
            {
                // Setting the same value the box already has raises no CheckedChanged, which is
                // why the Load handler syncs the radio buttons itself.
                chkJSON.Checked = value;
            }
            get
            {
                return chkJSON.Checked;
            }
        }

        /// <summary>
        /// Cloud mapping support
        /// </summary>
        [Category(PropertyCategory), Browsable(false), Description("get / set Cloud mapping.")]
        public bool MappingCloud
        {
            set
            {
                chkCloud.Checked = value;
            }
            get
            {
                return chkCloud.Checked;
            }
        }

        /// <summary>
        /// JSON use auto mapping
        /// </summary>
        [Category(PropertyCategory), Browsable(false), Description("get / set automatic JSON mapping id.")]
        public bool MappingAutoJSON
        {
            set
            {
                // Both radio buttons sit in the same panel, so checking one unchecks the other,
                // and false therefore means the Definable choice.
                if (value)
                {
                    rbMapJsonAuto.Checked = true;
                }
                else
                {
                    rbMapJsonDef.Checked = true;
                }
            }
            get
            {
                return rbMapJsonAuto.Checked;
            }
        }

        /// <summary>
        /// Cloud use auto mapping
        /// </summary>
        [Category(PropertyCategory), Browsable(false), Description("get / set automatic Cloud mapping id.")]
        public bool MappingAutoCloud
        {
            set
            {
                if (value)
                {
                    rbMapCloudAuto.Checked = true;
                }
                else
                {
                    rbMapCloudDef.Checked = true;
                }
            }
            get
            {
                return rbMapCloudAuto.Checked;
            }
        }

        /// <summary>
        /// DOM-2 COV 1
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public float COV1
        {
            set
            {
                tbCOV1.Text = ConvertString.ToString(value);
            }
            get
            {
                // Passes 0.1f as the fallback argument, the same value the designer puts in the
                // text box.
                return ConvertString.ToSingle(tbCOV1.Text, 0.1f);
            }
        }

        /// <summary>
        /// DOM-2 COV 2
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public float COV2
        {
            set
            {
                tbCOV2.Text = ConvertString.ToString(value);
            }
            get
            {
                return ConvertString.ToSingle(tbCOV2.Text, 0.1f);
            }
        }

        [Category(PropertyCategory), Browsable(false)]
        public void SetSecurity(string[] desc, int level)
        {
            SetSecurityLevels(desc, level);
        }

        [Category(PropertyCategory), Browsable(false)]
        public string FontDirectory { get; set; }

        [Category(PropertyCategory), Browsable(false)]
        public void UpdatePage(WatchPage wp)
        {
            // Names contains only rows with non-blank names, so cleared rows drop out of the page.
            wp.Names = Names;

            int iSec = SecurityLevelRead;

            // A negative level comes from the "no change" entry or from having no selection, and
            // in that case the page keeps its current read level.
            if (0 <= iSec)
            {
                wp.SecurityLevelRead = iSec;
            }

            iSec = SecurityLevelWrite;

            if (0 <= iSec)
            {
                wp.SecurityLevelWrite = iSec;
            }

            wp.MappingJSON = MappingJSON;
            // The page stores Cloud mapping as an int, written as 1 when checked and 0 when not.
            wp.MappingCloud = MappingCloud ? 1 : 0;
            wp.MappingAutoJSON = MappingAutoJSON;
            wp.MappingAutoCloud = MappingAutoCloud;
            wp.COV1 = COV1;
            wp.COV2 = COV2;
        }
        #region Privates

        #region Treat page names
        private void SetLanguages(string[] languages)
        {
            // A null array leaves the existing rows untouched, while any other array replaces
            // them.
            if (!object.ReferenceEquals(null, languages))
            {
                lvNames.Items.Clear();

                SortedList<int, string> sortLangs = new SortedList<int, string>(languages.Length);

                foreach (string sLang in languages)
                {
                    string[] buf = sLang.Split('|');

                    // Entries without a '|' separator are skipped, and only ids below 16384 are
                    // kept.
                    if (2 <= buf.Length)
                    {
                        int iLang = ConvertString.ToInt32(buf[0]);

                        if (16384 > iLang)
                        {
                            // SortedList.Add throws on a duplicate id, so each language id must
                            // appear only once.
                            sortLangs.Add(iLang, buf[1]);
                        }
                    }
                }

                // Rows come out ordered by id, not by input order; for example, "1033|English"
                // followed by "1031|German" yields German first and English second.
                foreach (KeyValuePair<int, string> kvp in sortLangs)
                {
                    // The language id goes into Tag and the language text into the first column,
                    // and the name column starts empty.
                    ListViewItem item = new ListViewItem(kvp.Value) { Tag = kvp.Key };
                    item.SubItems.Add(string.Empty);

                    lvNames.Items.Add(item);
                }

            }
        }

        private void SetNames(string[] names)
        {
            // A null array still yields an empty list, so the fallback below always has somewhere
            // to go.
            SortedList<int, string> sortNames = object.ReferenceEquals(null, names) ? new SortedList<int, string>(1) : new SortedList<int, string>(names.Length);

            if (!object.ReferenceEquals(null, names))
            {
                foreach (string sName in names)
                {
                    string[] buf = sName.Split('|');

                    if (2 <= buf.Length)
                    {
                        int iLang = ConvertString.ToInt32(buf[0]);

                        // SortedList.Add throws if the same language id appears twice in the
                        // names.
                        sortNames.Add(iLang, buf[1]);
                    }
                }
            }

            if (0 == sortNames.Count)
            {
                // The fallback key is -1, so it only fills a row whose Tag is -1, and the other
                // rows keep their current text.
                sortNames.Add(-1, "Page");
            }

            int iCnt = lvNames.Items.Count;

            for (int i = 0; i < iCnt; ++i)
            {
                int iLang = Convert.ToInt32(lvNames.Items[i].Tag);

                string sPageName;

                // Rows with no matching name keep whatever text they already had.
                if (sortNames.TryGetValue(iLang, out sPageName))
                {
                    lvNames.Items[i].SubItems[colName.Index].Text = sPageName;
                }
            }
        }

        private string[] GetNames()
        {
            List<string> lstNames = new List<string>(lvNames.Items.Count);

            for (int i = 0; i < lvNames.Items.Count; ++i)
            {
                string sName = lvNames.Items[i].SubItems[colName.Index].Text.Trim();

                // Blank or whitespace-only names are left out, so the result can be shorter than
                // the row count, or empty.
                if (!string.IsNullOrEmpty(sName))
                {
                    int iLang = Convert.ToInt32(lvNames.Items[i].Tag);

                    // The id is formatted with the invariant culture; for example, Tag 1033 with
                    // the text " Main " becomes "1033|Main".
                    lstNames.Add(iLang.ToString(CultureInfo.InvariantCulture) + '|' + sName);
                }
            }

            return lstNames.ToArray();
        }
        #endregion

        #region Security stuff
        private void SetSecurityLevels(IEnumerable<string> secDesc, int iLevel)
        {
            // A null list leaves both combo boxes as they were.
            if (!object.ReferenceEquals(null, secDesc))
            {
                cbxReadSecLevel.Items.Clear();
                cbxWriteSecLevel.Items.Clear();

                // Index 0 of each combo is always the "no change" entry with id -1, which
                // SetSecurityLevel falls back to and which GetSecurityLevel reports as -1.
                cbxReadSecLevel.Items.Add(new ListItem(-1, Strings.NoChangeSecLevel, null));
                cbxWriteSecLevel.Items.Add(new ListItem(-1, Strings.NoChangeSecLevel, null));

                foreach (string sEntry in secDesc)
                {
                    string[] buf = sEntry.Split('|');

                    if (2 <= buf.Length)
                    {
                        int iSec = ConvertString.ToInt32(buf[0]);

                        // Only levels at or above iLevel are listed; for example, with iLevel 2,
                        // the entries "1|…" are dropped while "2|…" and "3|…" stay.
                        if (iSec >= iLevel)
                        {
                            ListItem item = new ListItem(iSec, buf[1], null);

                            // The same ListItem instance is added to both combos.
                            cbxReadSecLevel.Items.Add(item);
                            cbxWriteSecLevel.Items.Add(item);
                        }
                    }
                }
            }
        }

        private static void SetSecurityLevel(int iSec, ComboBox cbx)
        {
            // IndexOf looks for an entry equal to a ListItem built from only the level, and when
            // nothing matches, the "no change" entry at index 0 is selected.
            int iComp = cbx.Items.IndexOf(new ListItem(iSec));

            cbx.SelectedIndex = (0 <= iComp) ? iComp : 0;
        }

        private static int GetSecurityLevel(ComboBox cbx)
        {
            int iSec = -1;
            int idx = cbx.SelectedIndex;

            if (0 <= idx)
            {
                ListItem item = cbx.Items[idx] as ListItem;

                if (!object.ReferenceEquals(null, item))
                {
                    iSec = (int)item.Id;
                }
            }

            return iSec;
        }
        #endregion

        private void WatchPageEdit_Load(object sender, EventArgs e)
        {
            // Reading Items[0] needs Languages to have produced at least one row before the dialog
            // loads.
            _currentListViewItem = lvNames.Items[0];

            string sPage = _currentListViewItem.SubItems[colName.Index].Text;

            if (string.IsNullOrEmpty(sPage))
            {
                _currentListViewItem.SubItems[colName.Index].Text = "Page";
            }

            _currentListViewItem.Selected = true;

            // The radio buttons are synced here because the designer checks the boxes before their
            // CheckedChanged handlers are attached.
            EnableJSON();
            EnableCloud();
        }

        private void lvNames_MouseDown(object sender, MouseEventArgs e)
        {
            // A click on empty space sets the current item to null, which later cancels the
            // context menu.
            _currentListViewItem = lvNames.GetItemAt(e.X, e.Y);

            // Only a double click on an item starts editing, and it always edits the name column.
            if ((2 == e.Clicks) && !object.ReferenceEquals(null, _currentListViewItem))
            {
                lvNames.StartEditing(_currentListViewItem, colName.Index);
            }
        }

        private void lvNames_SubItemBeginEditing(object sender, ListViewEx.SubItemEventArgs e)
        {
            _acceptButton = AcceptButton;

            // Clearing AcceptButton and CancelButton lets Enter and Escape reach the in-place
            // editor instead of closing the dialog, and SubItemEndEditing puts them back.
            AcceptButton = null;

            _cancelButton = CancelButton;

            CancelButton = null;
        }

        private void lvNames_SubItemEndEditing(object sender, ListViewEx.SubItemEndEditingEventArgs e)
        {
            if (!object.ReferenceEquals(null, _acceptButton))
            {
                AcceptButton = _acceptButton;
            }

            if (!object.ReferenceEquals(null, _cancelButton))
            {
                CancelButton = _cancelButton;
            }

            lvNames.Focus();

            string sName = e.DisplayText.Trim();

            if (string.IsNullOrEmpty(sName))
            {
                // A blank edit is cancelled, so the row keeps its previous name.
                e.Cancel = true;

                return;
            }

            e.Item.SubItems[e.SubItem].Text = sName;

            e.Cancel = false;

            // After a successful edit, selection moves to the next row; for example, finishing row
            // 0 of three selects row 1, while finishing the last row leaves selection where it is.
            int iIdx = e.Item.Index + 1;

            if (iIdx < lvNames.Items.Count)
            {
                _currentListViewItem = lvNames.Items[iIdx];
                _currentListViewItem.Selected = true;
            }
        }

        private void lvNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Update current
            _currentListViewItem = (0 < lvNames.SelectedItems.Count) ? lvNames.SelectedItems[0] : null;
        }

        private void ctxMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool bSelected = !object.ReferenceEquals(null, _currentListViewItem);

            // The menu does not open at all unless an item is current.
            e.Cancel = !bSelected;

            if (bSelected)
            {
                // Enable delete item if not default page
                btnDelete.Enabled = (0 < _currentListViewItem.Index);

                // File name to available user defined icons
                string FontFile = System.IO.Path.Combine(FontDirectory, "Icon.tte");

                // The icon entry is enabled only when the icon font file exists in FontDirectory.
                mnuSelectIcon.Enabled = System.IO.File.Exists(FontFile);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _currentListViewItem))
            {
                lvNames.StartEditing(_currentListViewItem, colName.Index);
            }
        }

        private void mnuSelectIcon_Click(object sender, EventArgs e)
        {
            string FontFile = System.IO.Path.Combine(FontDirectory, "Icon.tte");

            // The file is checked again because the shortcut key can fire without the menu
            // opening.
            if (System.IO.File.Exists(FontFile))
            {
                Functions.EnableEUDC(false);

                // Both values under HKEY_CURRENT_USER\EUDC\1252 are pointed at the icon font file,
                // between the Functions.EnableEUDC(false) and EnableEUDC(true) calls, before the
                // character map is started.
                Microsoft.Win32.Registry.SetValue("HKEY_CURRENT_USER\\EUDC\\1252", "Climatix Icon", FontFile);
                Microsoft.Win32.Registry.SetValue("HKEY_CURRENT_USER\\EUDC\\1252", "SystemDefaultEUDCFont", FontFile);

                Functions.EnableEUDC(true);

                Process.Start(@"charmap.exe");
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _currentListViewItem) && (0 < _currentListViewItem.Index))
            {
                // Clearing the text is the deletion, because GetNames skips rows with a blank
                // name, and row 0 is never cleared.
                _currentListViewItem.SubItems[colName.Index].Text = string.Empty;
            }
        }

        private void EnableJSON()
        {
            // The radio buttons are enabled only while their mapping box is checked, but their
            // checked state is kept and still returned by the MappingAuto getters.
            bool bState = chkJSON.Checked;

            rbMapJsonAuto.Enabled = bState;
            rbMapJsonDef.Enabled = bState;
        }

        private void EnableCloud()
        {
            // This is the Cloud counterpart of EnableJSON, tying both Cloud radio buttons to the
            // Cloud check box.
            bool bState = chkCloud.Checked;

            rbMapCloudAuto.Enabled = bState;
            rbMapCloudDef.Enabled = bState;
        }

        private void chkJSON_CheckedChanged(object sender, EventArgs e)
        {
            EnableJSON();
        }

        private void chkCloud_CheckedChanged(object sender, EventArgs e)
        {
            EnableCloud();
        }
        #endregion
    }
}
