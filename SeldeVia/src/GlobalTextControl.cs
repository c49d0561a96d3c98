namespace SeldeVia
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    using static DataGridViewFiltering;
    using static DataGridViewSearchForm;

    using RainbowData;

    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// user control for global text (as a dialog)
    /// </summary>
    public sealed class GlobalTextControl : UserControl, IModifiable
    {
        #region PropertyCategories

        /// <summary>
        /// Miscellaneous properties such as Layout, Input ...
        /// </summary>
        private const string PropertyCategory = "Misc";

        #endregion PropertyCategories

        #region Fields (13)

        /// <summary>
        /// stores column index of last action
        /// </summary>
        int _column = -1;
        /// <summary>
        /// current key
        /// </summary>
        string _key = string.Empty;
        /// <summary>
        /// is in initialization state
        /// </summary>
        bool _init;
        /// <summary>
        /// vallue was modified
        /// </summary>
        bool _modified;
        /// <summary>
        /// data loaded
        /// </summary>
        bool _loaded;

        /// <summary>
        /// stores column number of stored copy action
        /// </summary>
        int _selColNum;
        /// <summary>
        /// stores row number of stored copy action
        /// </summary>
        int _selRowNum;

        /// <summary>
        /// stores row index of last action
        /// </summary>
        int _row = -1;

        /// <summary>
        /// search supporting class
        /// </summary>
        private readonly CellSearchList _searchList = new CellSearchList();

        /// <summary>
        /// search support dialog
        /// </summary>
        private readonly DataGridViewSearchForm _dlgSearch = new DataGridViewSearchForm();

        /// <summary>
        /// flag for dragging key pattern
        /// </summary>
        private bool _canDrag;
        /// <summary>
        /// Occurs when editing was left.
        /// </summary>
        public event EventHandler ControlEscape;

        /// <summary>
        /// Occurs when a control was modified.
        /// </summary>
        public event EventHandler ControlConfirm;

        /// <summary>
        /// Occurs when a control was modified.
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;

        /// <summary>
        /// Occurs if an error occured.
        /// </summary>
        public event EventHandler<ErrorMessageEventArgs> ControlError;

        /// <summary>
        /// Occurs if a warning occured.
        /// </summary>
        public event EventHandler<ErrorMessageEventArgs> ControlWarning;

        /// <summary>
        /// Occurs if a key was changed.
        /// </summary>
        public event EventHandler<ChangeValueEventArgs> KeyChanged;

        /// <summary>
        /// Occurs if a text was changed.
        /// </summary>
        public event EventHandler<ChangeValueEventArgs> LanguageTextChanged;

        /// <summary>
        /// Occurs if a text was changed.
        /// </summary>
        public event EventHandler<ChangeValueEventArgs> LanguageChanged;

        #endregion Fields

        #region testidea

        string _oldText;
        ContextMenuStrip _contextMenu;
        bool _leaveByArrow;
        #endregion testidea

        #region Constructors (1)

        /// <summary>
        /// Standard constructor.
        /// </summary>
        public GlobalTextControl()
        {
            InitializeComponent();
            dgvGlobalText.Columns.Clear();
            this.EditMode = false;
            this.SelectionMode = false;
            this.Text = "GlobalText";
            ExcelInstalled = null != ComStandIn.ProgIds.GetTypeFromProgID("Excel.Application");
            _dlgSearch.ControlSearch += dlgSearch_ControlSearch;
            dgvGlobalText.Sorted += this.dgvGlobalText_Sorted;
        }

        #endregion Constructors

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ShutControl();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Properties (8)

        /// <summary>
        /// Gets or sets a value indicating whether a control value was changed and not saved.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Modified
        {
            get { return _modified; }
            set { _modified = this.OnControlModified(value); }
        }

        /// <summary>
        /// Gets or sets EditMode
        /// </summary>
        [DefaultValue(false)]
        [Category(PropertyCategory)]
        public bool EditMode
        {
            get { return dgvGlobalText.EditMode == DataGridViewEditMode.EditOnKeystrokeOrF2; }
            set
            {
                dgvGlobalText.EditMode = value ? DataGridViewEditMode.EditOnKeystrokeOrF2 : DataGridViewEditMode.EditProgrammatically;
                dgvGlobalText.SelectionMode = value ? DataGridViewSelectionMode.RowHeaderSelect : DataGridViewSelectionMode.FullRowSelect;
                this.btnAdd.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets allow for mutliple cell selection
        /// </summary>
        [DefaultValue(false)]
        [Category(PropertyCategory)]
        public bool SelectionMode
        {
            get { return dgvGlobalText.MultiSelect; }
            set { dgvGlobalText.MultiSelect = value; }
        }

        /// <summary>
        /// Gets or sets Tabfont
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string FontFolder
        {
            private get;
            set;
        }

        /// <summary>
        /// Gets or sets the current selected key from the table
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string Key
        {
            get { return GetKey(); }
            set { _key = value; }
        }

        /// <summary>
        /// Gets or sets edit values about pattern ($(keyname))
        /// </summary>
        [DefaultValue(false)]
        [Category(PropertyCategory)]
        public bool KeyWithPattern
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets allow for mutliple cell selection
        /// </summary>
        [DefaultValue(false)]
        [Category(PropertyCategory)]
        public bool EnableFilter
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether Microsoft Excel is installed (click on "Import Excel File" menu item required Microsoft Excel to be installed)
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool ExcelInstalled
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets TextFiles to to
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string[] TextFiles
        {
            get;
            set;
        }

        #endregion Properties

        #region Methods (51)

        /// <summary>
        /// Checks if Excel files exist.
        /// </summary>
        /// <returns>true - Excel files exist, otherwise - false.</returns>
        public bool HasExcelFiles()
        {
            if (null != TextFiles)
            {
                return TextFiles
                    .Select(f => Path.ChangeExtension(f, ".xls"))
                    .Any(File.Exists);
            }
            return false;
        }

        /// <summary>
        /// update control for loadung global text files
        /// </summary>
        public void LoadControl()
        {
            this.UpdateControl(false);
        }

        /// <summary>
        /// clear data for later load
        /// </summary>
        public void ShutControl()
        {
            dgvGlobalText.ClearSelection();
            dgvGlobalText.ClearFilter(true, -1);
            dgvGlobalText.Rows.Clear();
            _loaded = false;
        }

        /// <summary>
        /// Saves the text control
        /// </summary>
        /// <param name="file">if file is null, use first element of TextFile</param>
        /// <returns>true - if saved</returns>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Save(string file = null)
        {
            string[] textFiles;

            if (string.IsNullOrEmpty(file))
            {
                textFiles = TextFiles;
                if (null != textFiles && textFiles.Length > 0)
                {
                    file = textFiles[0];
                }
            }
            if (string.IsNullOrEmpty(file))
            {
                return false;
            }
            bool save = false;
            string filename = Path.GetFileNameWithoutExtension(file);
            try
            {
                var content = GetContent();
                save = GlobalText.SaveFile(file, content);
                this.Modified = false;
            }
            catch (IOException iex)
            {
                OnControlError(string.Format("Save Text '{0}', '{1}', Close the other process, please.", filename, iex.Message));
            }
            catch (ArgumentException aex)
            {
                OnControlError(string.Format("Save Text '{0}', '{1}'", filename, aex.Message));
            }
            return save;
        }

        /// <summary>
        /// read current views content and merge with contents of GlobalText from datasets
        /// </summary>
        /// <param name="datas">list of datasets</param>
        /// <returns>merged content</returns>
        public Dictionary<string, string[]> MergeContent(GlobalText[] datas)
        {
            var merge = GlobalText.MergeContent(
                from d in datas
                select d.Content);

            UpdateContent(merge.Item1);
            if (merge.Item2)
            {
                Modified = true;
            }
            return merge.Item1;
        }

        /// <summary>
        /// Gets header data as string array.
        /// </summary>
        /// <returns>content of headers</returns>
        public string[] GetHeader()
        {
            return dgvGlobalText.Columns.Cast<DataGridViewColumn>()
                .Select(c => c.HeaderText.Trim()).ToArray();
        }

        /// <summary>
        /// Gets the content data in the view
        /// </summary>
        /// <returns>content as string dictionary</returns>
        public Dictionary<string, string[]> GetContent()
        {
            Dictionary<string, string[]> content = new Dictionary<string, string[]>() { { "++HEADERKEY++", GetHeader() } };
            foreach (var lst in from DataGridViewRow row in dgvGlobalText.Rows.Cast<DataGridViewRow>()
                                select (from DataGridViewCell cell in row.Cells.Cast<DataGridViewCell>()
                                        select cell.Value == null ? string.Empty : cell.Value.ToString()).ToArray()
             into lst
                                where lst.Length >= 2 && !string.IsNullOrWhiteSpace(lst[0])
                                select lst)
            {
                content.Add(lst[0], lst);
            }
            return content;
        }

        /// <summary>
        /// Updates the content
        /// </summary>
        /// <param name="content">the content data</param>
        public void UpdateContent(Dictionary<string, string[]> content)
        {
            dgvGlobalText.Suspend = true;
            dgvGlobalText.ClearSelection();
            dgvGlobalText.Rows.Clear();
            string[] headers;
            if (content.TryGetValue("++HEADERKEY++", out headers))
            {
                if (headers.Length >= 2 && dgvGlobalText.Columns.Count == 0)
                {
                    var colKeyX = new DataGridViewTextBoxColumnWithSpecialColumnHeader(colKey, this.TextBoxValueChanged);
                    dgvGlobalText.Columns.Add(colKeyX);
                    colKeyX.HeaderText = headers[0];
                    var colCommentX = new DataGridViewTextBoxColumnWithSpecialColumnHeader(colComment, this.TextBoxValueChanged);
                    dgvGlobalText.Columns.Add(colCommentX);
                    colCommentX.HeaderText = headers[1];
                }
                for (int i = 2; i < headers.Length; i++)
                {
                    if (!string.IsNullOrWhiteSpace(headers[i]))
                    {
                        if (i >= dgvGlobalText.Columns.Count)
                        {
                            var colLangX = new DataGridViewTextBoxColumnWithSpecialColumnHeader(colLang, this.TextBoxValueChanged);
                            dgvGlobalText.Columns.Add(colLangX);
                            colLangX.HeaderText = headers[i];
                        }
                    }
                }
            }
            foreach (var entry in from e in content
                                  where !string.Equals(e.Key, "++HEADERKEY++")
                                  select e)
            {
                var row = new DataGridViewRow { Visible = false };
                for (int i = 0; i < entry.Value.Length && i < dgvGlobalText.ColumnCount; i++)
                {
                    var cell = new DataGridViewTextBoxCell { Value = entry.Value[i] };
                    row.Cells.Add(cell);
                }
                dgvGlobalText.Rows.Add(row);
            }
            if (EditMode)
            {
                var row = new DataGridViewRow { Visible = false };
                for (int i = 0; i < dgvGlobalText.ColumnCount; i++)
                {
                    var cell = new DataGridViewTextBoxCell { Value = string.Empty };
                    row.Cells.Add(cell);
                }
                dgvGlobalText.Rows.Add(row);
            }
            dgvGlobalText.Suspend = false;
            _loaded = true;
        }

        /// <summary>
        /// Gets the content value of the key
        /// </summary>
        /// <param name="key">the key to found</param>
        /// <returns>null or an array with values</returns>
        public string[] GetContent(string key)
        {
            int row = FindKey(key);
            if (row < 0)
            {
                return null;
            }
            List<string> line = new List<string>(dgvGlobalText.ColumnCount);
            for (int i = 0; i < dgvGlobalText.ColumnCount; i++)
            {
                line.Add(dgvGlobalText[i, row].Value.ToString());
            }
            return line.ToArray();
        }

        /// <summary>
        /// Gets asigned text, with given key and language, for InfoText
        /// </summary>
        /// <param name="key">seached key</param>
        /// <param name="global">the language</param>
        /// <returns>found text or empty string</returns>
        internal string GetItemText(string key, int global)
        {
            if (global < 0)
            {
                return key;
            }
            var rowX = (from DataGridViewRow r in dgvGlobalText.Rows.Cast<DataGridViewRow>()
                        where String.Equals(r.Cells[0].Value.ToStringNull(), key)
                        select r).FirstOrDefault();
            if (null == rowX)
            {
                return key;
            }
            int locidx = global + colComment.Index + 1; // first language after colComment
            if (locidx >= dgvGlobalText.ColumnCount)
            {
                return key;
            }
            return rowX.Cells[locidx].Value.ToString();
        }

        /// <summary>
        /// Gets comment to a given key
        /// </summary>
        /// <param name="key">seached key</param>
        /// <returns>the comment</returns>
        public string GetComment(string key)
        {
            string keyglobal = GlobalText.CreateGlobalKey(key);

            var rowX = (from DataGridViewRow r in dgvGlobalText.Rows.Cast<DataGridViewRow>()
                        where String.Equals(r.Cells[0].Value.ToStringNull(), key)
                        select r).FirstOrDefault();
            if (null == rowX)
            {
                return keyglobal;
            }
            string text = rowX.Cells[colComment.Index].Value.ToString().Trim();
            if (!string.IsNullOrEmpty(text))
            {
                return text;
            }
            return keyglobal;
        }

        /// <summary>
        /// Sets the content value
        /// </summary>
        /// <param name="key">the key</param>
        /// <param name="line">Value in Array with length 2 or more</param>
        public void SetContent(string key, string[] line)
        {
            if (line.Length > 0)
            {
                int row = FindKey(key);
                if (row < 0)
                {
                    row = dgvGlobalText.Rows.Add();
                }
                for (int i = 0; i < dgvGlobalText.ColumnCount; i++)
                {
                    dgvGlobalText[i, row].Value = i < line.Length ? line[i] : line[1];
                }
                this.Modified = true;
            }
        }

        /// <summary>
        /// Finds a text with given key and language
        /// </summary>
        /// <param name="key">seached key</param>
        /// <param name="language">the language</param>
        /// <returns>found text or empty string</returns>
        public string FindText(string key, int language)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(key))
            {
                int row = FindKey(key);
                if (row >= 0)
                {
                    int col = language + colComment.Index + 1;
                    if (col >= colComment.Index && col < dgvGlobalText.ColumnCount)
                    {
                        result = dgvGlobalText[col, row].Value.ToString();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Creates a new unique key
        /// </summary>
        /// <param name="key">suggested key</param>
        /// <returns>unique key</returns>
        public string NewKey(string key)
        {
            int counter = 0;
            var newkey = key;
            while (!dgvGlobalText.Rows.Cast<DataGridViewRow>()
                .Where(r => r.Index != DataGridViewRowsCollectionExtenssion.EmptyRowIndex(dgvGlobalText.Rows))
                .All(r => !String.Equals(r.Cells[colKey.Index].Value.ToString().Trim(), newkey)))
            {
                newkey = string.Format("{0}{1:D4}", key, ++counter);
            }
            return newkey;
        }

        /// <summary>
        /// Gets index of given key
        /// </summary>
        /// <param name="key">searched key</param>
        /// <returns>-1 if key does not exist</returns>
        internal int FindKey(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return -1;
            }
            foreach (DataGridViewRow row in dgvGlobalText.Rows.Cast<DataGridViewRow>())
            {
                if (row.Cells.Count > colKey.Index)
                {
                    object rowval = row.Cells[colKey.Index].Value;
                    if (null != rowval)
                    {
                        string rownam = rowval.ToString().Trim();
                        if (string.Equals(key, rownam))
                        {
                            return row.Index;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Checks if key exist.
        /// </summary>
        /// <param name="key">the key ti be checked</param>
        /// <returns>true - key exist</returns>
        public bool HasKey(string key)
        {
            return FindKey(key) >= 0;
        }

        /// <summary>
        /// execute filter with column filter wildcards
        /// </summary>
        public void Filter()
        {
            dgvGlobalText.SetFilter(this.EnableFilter);
            dgvGlobalText.DoFilter();
        }

        /// <summary>
        /// execute filter (only visible not the values of the filter wildcards themselves) but only for rows with the pattern 
        /// </summary>
        /// <param name="pattern">wildcard for filtering</param>
        public void Filter(string pattern)
        {
            dgvGlobalText.Suspend = true;
            if (string.IsNullOrWhiteSpace(pattern))
            {
                foreach (DataGridViewRow row in dgvGlobalText.Rows.Cast<DataGridViewRow>())
                {
                    row.Visible = true;
                }
            }
            else
            {
                foreach (var row in dgvGlobalText.Rows.Cast<DataGridViewRow>())
                {
                    var texts = from DataGridViewCell cell in row.Cells.Cast<DataGridViewCell>()
                                select cell.Value != null ? cell.Value.ToString().Trim() : string.Empty;

                    row.Visible = texts.Any(text => text.IndexOf(pattern, StringComparison.InvariantCultureIgnoreCase) >= 0);
                }
            }
            dgvGlobalText.Suspend = false;
        }

        /// <summary>
        /// fills Keys in the combobox
        /// </summary>
        /// <param name="cb">a combobox to be filled</param>
        public void FillKeys(ComboBox cb)
        {
            string[] keys = dgvGlobalText.Rows.Cast<DataGridViewRow>()
                .Select(r => (r.Cells[colKey.Index].Value ?? string.Empty).ToString().Trim()).ToArray();

            if (keys.Length > 0)
            {
                cb.AutoCompleteCustomSource = new AutoCompleteStringCollection();
                cb.AutoCompleteCustomSource.AddRange(keys);
            }
        }

        /// <summary>
        /// load the text files into the grid
        /// </summary>
        /// <param name="force">ignore modify and only if rows are empty</param>
        private void LoadFile(bool force = false)
        {
            if (Modified || (!force && dgvGlobalText.Rows.Count > 0))
            {
                return;
            }
            var content = GlobalText.ReadFile(TextFiles);
            UpdateContent(content.Item1);
            if (content.Item2 && EditMode)
            {
                this.Modified = true;
            }
        }

        /// <summary>
        /// enable buttons if selection was made
        /// </summary>
        private void EnableControls()
        {
            OnValidated(EventArgs.Empty);
        }

        /// <summary>
        /// gets the key string from the first selected cell in the key column or empty if the key column is not selected
        /// </summary>
        /// <returns></returns>
        private string GetKey()
        {
            var cell = (from DataGridViewCell c in dgvGlobalText.SelectedCells.Cast<DataGridViewCell>()
                        where c.ColumnIndex == colKey.Index
                        select c).FirstOrDefault();
            if (null != cell)
            {
                return cell.Value.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// sets a key to locate the row and switch selection to this key row
        /// </summary>
        /// <param name="key">key string for locating</param>
        public void SetKey(string key)
        {
            _key = key;
            if (!string.IsNullOrEmpty(key))
            {
                foreach (DataGridViewRow row in dgvGlobalText.Rows.Cast<DataGridViewRow>())
                {
                    object rowval = row.Cells[colKey.Index].Value;
                    if (null != rowval)
                    {
                        string rownam = rowval.ToString();
                        if (string.Equals(rownam, key, StringComparison.Ordinal))
                        {
                            row.Selected = true;
                            try
                            {
                                dgvGlobalText.FirstDisplayedScrollingRowIndex = row.Index;
                            }
                            catch (InvalidOperationException ioex)
                            {
                                OnControlWarning(string.Format("Set key, err={0}.", ioex.Message));
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// sets the last key by reentering
        /// </summary>
        public void SetKey()
        {
            SetKey(_key);
        }

        /// <summary>
        /// Updates the control and refreshs the data.
        /// </summary>
        /// <param name="force">ignore modify and only if rows are empty</param>
        public void UpdateControl(bool force = false)
        {
            if (DesignMode)
            {
                return;
            }

            _init = true;

            LoadFile(force);
            Filter();
            SetKey();
            EnableControls();

            _loaded = true;
            _init = false;
        }

        /// <summary>
        /// Search for a text in the cells.
        /// </summary>
        private void Search()
        {
            if (_dlgSearch.Visible)
            {
                _dlgSearch.Activate();
            }
            else
            {
                _dlgSearch.Settings(dgvGlobalText);
                _dlgSearch.Show(dgvGlobalText);
            }
        }

        /// <summary>
        /// Searchform callback for searching new text.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">empty parameter-list</param>
        private void dlgSearch_ControlSearch(object sender, EventArgs e)
        {
            _searchList.Set(_dlgSearch.SearchList, _dlgSearch.Wrap);
            SearchShow();
            ctxGobal.Show(dgvGlobalText.PointToScreen(dgvGlobalText.Location));
            ctxGobal.Hide();
            dgvGlobalText.Select();
            dgvGlobalText.Focus();
        }

        /// <summary>
        /// display found cell
        /// </summary>
        private void SearchShow()
        {
            if (_searchList.IsValid)
            {
                dgvGlobalText.CurrentCell = _searchList.Get();
            }
        }

        /// <summary>
        /// search next item
        /// </summary>
        private void SearchNext()
        {
            if (_searchList.IsValid)
            {
                _searchList.Next();
                SearchShow();
            }
        }

        /// <summary>
        /// search previous item
        /// </summary>
        private void SearchPrev()
        {
            if (_searchList.IsValid)
            {
                _searchList.Prev();
                SearchShow();
            }
        }

        /// <summary>
        /// Copies the current cell content into the clipboard.
        /// </summary>
        private void Copy()
        {
            DataGridViewSelectedCellCollection cells = dgvGlobalText.SelectedCells;
            if (cells.Count == 0)
            {
                return;
            }
            if (this.SelectionMode)
            {
                var result = new StringBuilder();
                if (1 == cells.Count)
                {
                    var cell = cells[0];
                    result.Append(cell.Value == null ? string.Empty : cell.Value.ToString());
                }
                else
                {
                    result.Append(this.Text);
                    result.Append('\t');
                    result.Append(_selColNum.ToString(CultureInfo.InvariantCulture));
                    result.Append('\t');
                    result.Append(_selRowNum.ToString(CultureInfo.InvariantCulture));
                    result.Append('\n');
                    if (_selColNum < 0)
                    {
                        List<DataGridViewRow> rowsX = dgvGlobalText.SelectedRows.Cast<DataGridViewRow>().ToList();
                        rowsX.Sort(new RowComparePosition());
                        foreach (DataGridViewRow row in rowsX)
                        {
                            bool first = true;
                            foreach (DataGridViewCell cell in row.Cells.Cast<DataGridViewCell>())
                            {
                                if (first)
                                {
                                    first = false;
                                }
                                else
                                {
                                    result.Append('\t');
                                }
                                result.Append(cell.Value == null ? string.Empty : cell.Value.ToString());
                            }
                            result.Append('\n');
                        }
                    }
                    else
                    {
                        List<DataGridViewCell> cellsX = dgvGlobalText.SelectedCells.Cast<DataGridViewCell>().ToList();
                        cellsX.Sort(new CellComparePosition());
                        if (cellsX.Any())
                        {
                            int last_row = -1;
                            int last_col = -1;
                            bool first = true;
                            foreach (DataGridViewCell cell in cellsX)
                            {
                                if (first)
                                {
                                    first = false;
                                    last_row = cell.RowIndex;
                                    last_col = cell.ColumnIndex;
                                }
                                if (last_row != cell.RowIndex)
                                {
                                    result.Append('\n');
                                }
                                else if (last_col != cell.ColumnIndex)
                                {
                                    result.Append('\t');
                                }
                                result.Append(cell.Value == null ? string.Empty : cell.Value.ToString());
                                last_row = cell.RowIndex;
                                last_col = cell.ColumnIndex;
                            }
                            result.Append('\n');
                        }
                    }
                }
                if (result.Length > 0)
                {
                    Clipboard.SetText(result.ToString(), TextDataFormat.UnicodeText);
                }
            }
            else
            {
                string key = GetKey();
                if (string.IsNullOrEmpty(key))
                {
                    object value = cells[0].Value;
                    if (null != value)
                    {
                        Clipboard.SetText(value.ToString(), TextDataFormat.UnicodeText);
                    }
                }
                else
                {
                    if (this.KeyWithPattern)
                    {
                        key = GlobalText.CreateGlobalKey(key);
                    }
                    Clipboard.SetText(key, TextDataFormat.UnicodeText);
                }
            }
        }

        /// <summary>
        /// Deletes the selected cell values.
        /// </summary>
        private void Delete()
        {
            DataGridViewFilter dgv = dgvGlobalText;
            DataGridViewSelectedCellCollection cells = dgv.SelectedCells;
            if (cells.Count == 0)
            {
                return;
            }
            bool change = false;
            if (this.SelectionMode)
            {
                List<DataGridViewRow> delRows = new List<DataGridViewRow>(cells.Count);
                foreach (DataGridViewCell cell in cells.Cast<DataGridViewCell>())
                {
                    DataGridViewRow row = dgv.Rows[cell.RowIndex];
                    if (row.Visible)
                    {
                        if (row.Selected)
                        {
                            delRows.Add(row);
                        }
                        else
                        {
                            cell.Value = string.Empty;
                            change = true;
                        }
                    }
                }
                if (delRows.Any())
                {
                    delRows.Sort(new RowComparePosition());
                    if (DialogResult.Yes == MessageBox.Show("Do you want to delete selected rows?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        foreach (DataGridViewRow row in
                            from row in delRows
                            where dgv.Rows.Contains(row)
                            select row)
                        {
                            dgv.Rows.Remove(row);
                        }
                        change = true;
                    }
                }
            }
            else
            {
                int rowi = cells[0].RowIndex;
                string key = dgv[colKey.Index, rowi].Value.ToString();
                if (DialogResult.Yes == MessageBox.Show(string.Format("Delete text for '{0}'?", key), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    dgv.Rows.RemoveAt(rowi);
                    change = true;
                }
            }
            EvalSelection(dgv);
            if (change)
            {
                this.Modified = true;
                OnControlConfirm();
            }
        }

        /// <summary>
        /// Sets a single given cell.
        /// </summary>
        /// <param name="dgv">DataGridView to be set with data</param>
        /// <param name="data">the celldata</param>
        /// <param name="col">column index</param>
        /// <param name="row">row index</param>
        /// <returns>success</returns>
        private static bool PasteCell(DataGridView dgv, string data, int col, int row)
        {
            if (col < dgv.ColumnCount && row < dgv.RowCount)
            {
                dgv[col, row].Value = data;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets a single cell.
        /// </summary>
        /// <param name="data">the celldata</param>
        /// <param name="col">column index</param>
        /// <param name="row">row index</param>
        /// <returns>success</returns>
        private bool PasteSimple(string data, int col, int row)
        {
            bool result = PasteCell(dgvGlobalText, data, col, row);
            if (result)
            {
                this.Modified = true;
            }
            return result;
        }

        /// <summary>
        /// parse the paste data from Microsoft Excel as block
        /// read block size and string data
        /// </summary>
        /// <param name="data">raw data</param>
        /// <returns>str[,](<*data), x-size, y-size</returns>
        private static Tuple<int, int, string[][]> ParsePasteData(string data)
        {
            int xsize = 0;
            int ysize = 0;
            string newline = '\n'.ToString(CultureInfo.InvariantCulture);
            data = data.Replace(Environment.NewLine, newline);
            string[] tmp = data.Split(newline.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            List<string[]> lines = new List<string[]>(tmp.Length);
            if (tmp.Length > 0)
            {
                foreach (string[] row in from strLine in tmp
                                         select strLine.Split('\t'))
                {
                    if (xsize < row.Length)
                    {
                        xsize = row.Length;
                    }
                    lines.Add(row);
                }
                ysize = lines.Count;
            }
            return new Tuple<int, int, string[][]>(xsize, ysize, lines.ToArray());
        }

        /// <summary>
        /// parse the paste data from GlobalText as block
        /// read block size and string data
        /// </summary>
        /// <param name="data">raw data</param>
        /// <returns>str[,](<data), xsel-size, ysel-size</returns>
        private Tuple<int, int, string[][]> ParsePasteMultiple(string data)
        {
            int xsize = 0;
            int ysize = 0;
            List<string[]> lines = new List<string[]>();
            string[] tmp = data.Split('\n');
            if (tmp.Length > 0)
            {
                string[] text = tmp[0].Split('\t');
                if (text.Length >= 3 && text[0] == this.Text)
                {
                    ConvertString.ToInt32(text[1], ref xsize);
                    ConvertString.ToInt32(text[2], ref ysize);
                    int lmt = ysize >= 0 ? ysize : tmp.Length - 1;
                    lines.Capacity = tmp.Length;
                    for (int i = 1; i < tmp.Length && i <= lmt; i++)
                    {
                        string[] row = tmp[i].Split('\t');
                        lines.Add(row);
                    }
                }
            }
            return new Tuple<int, int, string[][]>(xsize, ysize, lines.ToArray());
        }

        /// <summary>
        /// Sets a block of cells
        /// </summary>
        /// <param name="cell">cell value to set the complete block</param>
        /// <param name="col">destination column</param>
        /// <param name="row">destination row</param>
        /// <returns>success</returns>
        private bool PasteSingleToMultiple(string cell, int col, int row)
        {
            bool result = false;
            if (col >= 0 && row >= 0)
            {
                DataGridViewFilter dgv = dgvGlobalText;
                for (int i = 0; i < _selRowNum; i++)
                {
                    int rowi = i + row;
                    for (int j = 0; j < _selColNum; j++)
                    {
                        int coli = j + col;
                        PasteCell(dgv, cell, coli, rowi);
                    }
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// sets a block of cells
        /// </summary>
        /// <param name="data">values im a two dimensional array</param>
        /// <param name="selCol">number of columns to be copied</param>
        /// <param name="selRow">number of rows to be copied</param>
        /// <param name="coli">destination column</param>
        /// <param name="rowi">destination row</param>
        /// <returns>success</returns>
        private bool PasteMultiple(string[][] data, int selCol, int selRow, int coli, int rowi)
        {
            bool result = false;
            if (coli >= 0 && rowi >= 0)
            {
                var dgv = dgvGlobalText;
                if (selRow < 0)
                {
                    selRow = dgv.RowCount;
                }
                if (selCol < 0)
                {
                    var answer = _selColNum < 0 ? MessageBox.Show("Do you want to overwrite selected rows?", this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3) : DialogResult.No;
                    switch (answer)
                    {
                        case DialogResult.No:
                            dgv.Rows.Insert(rowi, selRow); break;
                        case DialogResult.Yes:
                            if (selRow > _selRowNum)
                            {
                                dgv.Rows.Insert(rowi + _selRowNum, selRow - _selRowNum);
                            }
                            break;
                        case DialogResult.Cancel:
                            return true;
                    }
                    int dsti = rowi;
                    for (int trow = 0; trow < selRow; trow++)
                    {
                        DataGridViewRow row = dgv.Rows[dsti];
                        string[] line = data[trow];
                        for (int tcol = 0; tcol < line.Length && tcol < dgv.ColumnCount; tcol++)
                        {
                            row.Cells[tcol].Value = line[tcol];
                        }
                        dsti++;
                    }
                    if (dsti >= dgv.RowCount)
                    {
                        dgv.Rows.Add();
                    }
                    result = true;
                }
                else
                {
                    int difCol = selCol + coli - dgv.ColumnCount;
                    var answer = difCol > 0 ? MessageBox.Show("Paste block will be truncated, Continue?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) : DialogResult.Yes;
                    if (DialogResult.Yes != answer)
                    {
                        return true;
                    }
                    int difRow = selRow + rowi - dgv.RowCount;
                    string[] last = data.Last();
                    if (last.Length > 1 || last.Length == 1 && !string.IsNullOrEmpty(last[0]))
                    {
                        ++difRow;
                    }
                    if (difRow > 0)
                    {
                        dgv.Rows.Add(difRow);
                    }
                    if (difCol > 0)
                    {
                        selCol -= difCol;
                    }
                    for (int trow = 0; trow < selRow && trow < data.Length; trow++)
                    {
                        int rowx = trow + rowi;
                        string[] line = data[trow];
                        for (int tcol = 0; tcol < selCol && tcol < line.Length; tcol++)
                        {
                            int colx = tcol + coli;
                            PasteCell(dgv, line[tcol], colx, rowx);
                        }
                    }
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Sets a block (copy-and-paste) content with given data.
        /// </summary>
        /// <param name="data">the str[,]ing data to be copied</param> 
        /// <param name="coli">current column</param>
        /// <param name="rowi">current row</param>
        /// <returns>success</returns>
        private bool Paste(string data, int coli, int rowi)
        {
            bool done = false;
            if (coli >= 0 && rowi >= 0)
            {
                Tuple<int, int, string[][]> parse = this.ParsePasteMultiple(data);
                if (parse.Item1 == 0 && parse.Item2 == 0)
                {
                    parse = ParsePasteData(data);
                }
                if (1 == parse.Item1 && 1 == parse.Item2)
                {
                    done = PasteSingleToMultiple(parse.Item3[0][0], coli, rowi);
                    if (!done)
                    {
                        done = PasteMultiple(parse.Item3, parse.Item1, parse.Item2, coli, rowi);
                    }
                }
                else
                {
                    done = PasteMultiple(parse.Item3, parse.Item1, parse.Item2, coli, rowi);
                }
            }
            if (!done)
            {
                done = PasteSimple(data, coli, rowi);
            }
            return done;
        }

        /// <summary>
        /// determine block size and remember block
        /// </summary>
        /// <param name="dgv">DataGridView object</param>
        private void EvalSelection(DataGridView dgv)
        {
            _selColNum = 0;
            _selRowNum = 0;
            if (!this.SelectionMode)
            {
                return;
            }
            int cellcnt = dgv.SelectedCells.Count;
            if (cellcnt == 0)
            {
                return;
            }
            int minc = int.MaxValue;
            int maxc = int.MinValue;
            int minr = int.MaxValue;
            int maxr = int.MinValue;
            var cells = dgv.SelectedCells.Cast<DataGridViewCell>();
            foreach (var cell in cells)
            {
                int coli = cell.ColumnIndex;
                int rowi = cell.RowIndex;
                if (coli < minc)
                {
                    minc = coli;
                }
                if (coli > maxc)
                {
                    maxc = coli;
                }
                if (rowi < minr)
                {
                    minr = rowi;
                }
                if (rowi > maxr)
                {
                    maxr = rowi;
                }
            }
            for (int ir = minr; ir <= maxr; ir++)
            {
                for (int ic = minc; ic <= maxc; ic++)
                {
                    dgv[ic, ir].Selected = true;
                }
            }
            this._selRowNum = maxr - minr + 1;
            this._selColNum = maxc - minc + 1;
        }

        /// <summary>
        /// Connects the search dialog and loads the data on first display.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void GlobalTextControl_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                this._dlgSearch.ReferenceControl = this.dgvGlobalText;
            }
            if (!_loaded)
            {
                this.UpdateControl();
            }
        }

        /// <summary>
        /// Activates the control in the tab to reenter or actual update the control.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void GlobalTextControl_Enter(object sender, EventArgs e)
        {
            if (DesignMode || _init)
            {
                return;
            }
            _init = true;
            this.ActiveControl = dgvGlobalText;
            if (DataGridViewSelectionMode.FullRowSelect == dgvGlobalText.SelectionMode)
            {
                if (dgvGlobalText.RowCount > 0 && dgvGlobalText.SelectedRows.Count == 0)
                {
                    dgvGlobalText.Rows[0].Selected = true;
                }
            }
            _init = false;
        }

        /// <summary>
        /// change cell content by selecting another cell, updates to global text
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void dgvGlobalText_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != colKey.Index && String.IsNullOrEmpty(dgvGlobalText.Rows[e.RowIndex].Cells[colKey.Index].Value as string)) {
                MessageBox.Show("Please enter a Key first!", "Missing Key", MessageBoxButtons.OK);
                dgvGlobalText.CurrentCell.ReadOnly = true;
            } else {
                dgvGlobalText.CurrentCell.ReadOnly = false;
                var cell = dgvGlobalText[e.ColumnIndex, e.RowIndex]; 
                _oldText = cell.Value == null ? string.Empty : cell.Value.ToString().Trim();
            }
        }

        private bool _canceledit;

        /// <summary>
        /// Begin editing a cell, do not edit during initialization.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void dgvGlobalText_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (_init)
            {
                e.Cancel = true;
                return;
            }
            _canceledit = false;
        }

        /// <summary>
        /// handles text changes for key, values or comments.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void dgvGlobalText_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView view = sender as DataGridView;
            if (null == view || _init)
            {
                return;
            }
            DataGridViewCell cell = view[e.ColumnIndex, e.RowIndex];
            string newText = cell.Value == null ? string.Empty : cell.Value.ToString().Trim();

            if (this._canceledit)
            {
                cell.Value = _oldText;
            }
            else if (!string.Equals(newText, _oldText))
            {
                if (e.ColumnIndex == colKey.Index)
                {
                    cell.ErrorText = string.Empty;
                    if (OnKeyChanged(_oldText, newText))
                    {
                        _oldText = newText;
                        this.Modified = true;
                    }
                    view.Rows.EmptyRowIndex();
                }
                else
                {
                    var strkeycell = view[colKey.Index, e.RowIndex];
                    string key = strkeycell.Value.ToString().Trim();
                    if (OnTextChanged(key, newText))
                    {
                        this.Modified = true;
                    }
                }
            }
            if (null != _contextMenu)
            {
                view.ContextMenuStrip = _contextMenu;
                _contextMenu = null;
            }
            if (_canceledit)
            {
                OnControlEscape();
            }
            else
            {
                OnControlConfirm();
            }
        }

        /// <summary>
        /// intercept the TextBox class for capturing Escape keYs
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void dgvGlobalText_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView view = sender as DataGridView;
            TextBox tb = e.Control as TextBox;
            if (null != view && null != tb)
            {
                tb.PreviewKeyDown -= this.tb_KeyDown;
                tb.PreviewKeyDown += this.tb_KeyDown;
                _contextMenu = view.ContextMenuStrip;
                view.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// detect Escape keys
        /// </summary>
        /// <param name="sender">textbox object</param>
        /// <param name="e">escape data</param>
        private void tb_KeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            _leaveByArrow = (e.KeyData == Keys.Up || e.KeyData == Keys.Down || e.KeyData == Keys.Left || e.KeyData == Keys.Right);
            _canceledit = e.KeyData == Keys.Escape;
        }

        /// <summary>
        /// Do not permit to change the key.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void dgvGlobalText_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridView view = sender as DataGridView;
            if (null == view)
            {
                return;
            }
            DataGridViewRow row = view.Rows[e.RowIndex];
            if (row.IsNewRow)
            {
                return;
            }
            if (_leaveByArrow)
            {
                _leaveByArrow = false;
                e.Cancel = true;
            } else if (e.ColumnIndex == colKey.Index)
            {
                string key = e.FormattedValue.ToString().Trim();
                if (!string.IsNullOrEmpty(key) && !string.Equals(key, _oldText))
                {
                    var keysExist = from DataGridViewRow r in dgvGlobalText.Rows.Cast<DataGridViewRow>()
                                    where r.Index != e.RowIndex
                                    let cell = r.Cells[colKey.Index].Value
                                    where null != cell
                                    let rnam = cell.ToString().Trim()
                                    where !string.IsNullOrEmpty(rnam) && string.Equals(key, rnam)
                                    select r;
                    bool exist = keysExist.Any();
                    if (exist)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// displays the filter wildcard input
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void dgvGlobalText_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            _column = e.ColumnIndex;
            _row = e.RowIndex;
            dgvGlobalText.DefineFilter(_column);
        }

        /// <summary>
        /// store column id for repeat the filter wildcard input
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void dgvGlobalText_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            _column = e.ColumnIndex;
            _row = e.RowIndex;
        }

        /// <summary>
        /// activate parent processes
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void dgvGlobalText_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            _column = e.ColumnIndex;
            _row = e.RowIndex;
            this.OnDoubleClick(EventArgs.Empty);
        }

        /// <summary>
        /// selection changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void dgvGlobalText_SelectionChanged(object sender, EventArgs e)
        {
            if (_init)
            {
                return;
            }
            DataGridView view = sender as DataGridView;

            _init = true;
            this.EnableControls();
            EvalSelection(view);
            _init = false;
        }

        /// <summary>
        /// track current cell for detecting drag and drop
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void dgvGlobalText_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // currentcell will not change for clicks within the selected range
            _canDrag = e.RowIndex >= 0 && e.Clicks == 1;
            _column = e.ColumnIndex;
            _row = e.RowIndex;
        }

        /// <summary>
        /// detect moves above a key cell for starting a drag operation
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void dgvGlobalText_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView view = sender as DataGridView;
            if (null == view)
            {
                return;
            }
            if (_canDrag && MouseButtons.Left == e.Button && e.RowIndex >= 0)
            {
                _canDrag = false;
                object valx = view.Rows[e.RowIndex].Cells[0].Value;
                if (null == valx)
                {
                    return;
                }
                string keyx = valx.ToString().Trim();
                if (string.IsNullOrEmpty(keyx))
                {
                    return;
                }
                if (KeyWithPattern)
                {
                    keyx = GlobalText.CreateGlobalKey(keyx);
                }
                DataObject objx = new DataObject();
                objx.SetText(keyx, TextDataFormat.UnicodeText);
                view.DoDragDrop(objx, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// activate for binding hotkeys
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void dgvGlobalText_VisibleChanged(object sender, EventArgs e)
        {
            if (dgvGlobalText.Visible)
            {
                dgvGlobalText.Focus();
            }
        }

        /// <summary>
        /// Fix the last empty row after sorting
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void dgvGlobalText_Sorted(object sender, EventArgs e)
        {
            if (0 == dgvGlobalText.Rows.EmptyRowIndex())
            {
                dgvGlobalText.Rows.RemoveAt(0);
                dgvGlobalText.Rows.Add();
            }
        }

        /// <summary>
        /// Filter values if the screen filter header leave
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void TextBoxValueChanged(object sender, EventArgs e)
        {
            TextBoxHeaderCell mycell = sender as TextBoxHeaderCell;
            if (null == mycell)
            {
                return;
            }
            _init = true;
            dgvGlobalText.DoFilter();
            EnableControls();
            _init = false;
        }

        /// <summary>
        /// context menu opens
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void ctxGobal_Opening(object sender, CancelEventArgs e)
        {
            DataGridViewFilter dgv = dgvGlobalText;
            Point p = dgv.PointToClient(Cursor.Position);
            var hti = dgv.HitTest(p.X, p.Y);
            bool isHeader = hti.Type == DataGridViewHitTestType.ColumnHeader;
            _column = hti.ColumnIndex;
            _row = hti.RowIndex;
            if (this.SelectionMode && _row >= 0 && _column == colKey.Index && dgv.SelectedRows.Count == 0)
            {
                dgv.ClearSelection();
                dgv.Rows[_row].Selected = true;
            }
            // Element new row
            this.mnuNew.Visible = EditMode && !isHeader;
            // Elements of new language
            this.mnuAddNewLanguage.Visible = EditMode && isHeader;
            this.mnuInsertNewLanguage.Visible = EditMode && isHeader && (_column >= 2);
            this.mnuChangeLanguage.Visible = EditMode && isHeader && (_column >= 2);
            mnuSep0.Visible = EditMode;
            // sort elements
            mnuSort.Visible = isHeader;
            mnuSortDescending.Checked = isHeader && dgvGlobalText.SortOrder == SortOrder.Descending;
            mnuSortAscending.Checked = isHeader && dgvGlobalText.SortOrder == SortOrder.Ascending;
            mnuSep2.Visible = isHeader && EnableFilter;
            // filter elements
            this.mnuDefineFilter.Visible = EnableFilter && isHeader;
            this.mnuClearFilter.Visible = EnableFilter && isHeader;
            mnuSep3.Visible = isHeader && EditMode && (_column >= 2);
            // paste and copy  
            mnuSelectIcon.Visible = EditMode && !isHeader;
            mnuSep4.Visible = EditMode && !isHeader;
            mnuCopy.Visible = !isHeader;
            mnuCopy.Enabled = !isHeader && dgv.SelectedCells.Count > 0;
            mnuSep5.Visible = !isHeader;
            mnuPaste.Visible = !isHeader && EditMode;
            mnuDelete.Visible = !isHeader && EditMode;
            mnuDeleteLanguage.Visible = isHeader && EditMode && (_column >= 2);
            mnuSep6.Visible = !isHeader && EditMode;
            // search elements
            mnuClearSearch.Enabled = !isHeader && _searchList.IsValid;
            mnuNextSearch.Enabled = !isHeader && _searchList.IsValid;
            mnuPrevSearch.Enabled = !isHeader && _searchList.IsValid;
            // reload and optional import excel
            mnuReload.Visible = !isHeader;
            mnuImport.Visible = !isHeader && ExcelInstalled && EditMode;
            mnuImport.Enabled = !isHeader && this.HasExcelFiles();
        }

        /// <summary>
        /// Adds a new text item.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuNew_Click(object sender, EventArgs e)
        {
            Add();
        }

        /// <summary>
        /// Adds a new language.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuAddNewLanguage_Click(object sender, EventArgs e)
        {
            GlobalTextLanguageForm frm = new GlobalTextLanguageForm() { Value = "English" };
            if (DialogResult.OK == frm.ShowDialog(this))
            {
                var x = new DataGridViewTextBoxColumnWithSpecialColumnHeader(frm.Value, null);
                _column = dgvGlobalText.Columns.Add(x);
                foreach (DataGridViewRow row in dgvGlobalText.Rows.Cast<DataGridViewRow>())
                {
                    row.Cells[_column].Value = row.Cells[0].Value;
                }
                this.Modified = true;
                this.OnLanguageChanged(string.Empty, frm.Value);
            }
        }

        /// <summary>
        /// Inserts a new language
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuInsertNewLanguage_Click(object sender, EventArgs e)
        {
            if (_column >= 2)
            {
                GlobalTextLanguageForm frm = new GlobalTextLanguageForm() { Value = "English" };
                if (DialogResult.OK == frm.ShowDialog(this))
                {
                    var x = new DataGridViewTextBoxColumnWithSpecialColumnHeader(frm.Value, null);
                    dgvGlobalText.Columns.Insert(_column, x);
                    foreach (DataGridViewRow row in dgvGlobalText.Rows.Cast<DataGridViewRow>())
                    {
                        row.Cells[_column].Value = row.Cells[0].Value;
                    }
                    if (this.OnLanguageChanged(string.Empty, frm.Value))
                    {
                        this.Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Search for a text in the cells.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        /// <summary>
        /// clears previously search
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuClearSearch_Click(object sender, EventArgs e)
        {
            _searchList.Clear();
        }

        /// <summary>
        /// Search for next itemtext in the cells.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuNextSearch_Click(object sender, EventArgs e)
        {
            SearchNext();
        }

        /// <summary>
        /// Search for previous text in the cells.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuPrevSearch_Click(object sender, EventArgs e)
        {
            SearchPrev();
        }

        /// <summary>
        /// Sorts according current selected column non ascending.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuSortDescending_Click(object sender, EventArgs e)
        {
            if (_column >= 0 && _column < dgvGlobalText.Columns.Count)
            {
                if (dgvGlobalText.Columns[_column] is DataGridViewTextBoxColumnWithSpecialColumnHeader col)
                {
                    dgvGlobalText.Sort(col, ListSortDirection.Descending);
                }
            }
        }

        /// <summary>
        /// Sorts according current selected column ascending.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuSortAscending_Click(object sender, EventArgs e)
        {
            if (_column >= 0 && _column < dgvGlobalText.Columns.Count)
            {
                if (dgvGlobalText.Columns[_column] is DataGridViewTextBoxColumnWithSpecialColumnHeader col)
                {
                    dgvGlobalText.Sort(col, ListSortDirection.Ascending);
                }
            }
        }

        /// <summary>
        /// Defines the filter of current selected column.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuDefineFilter_Click(object sender, EventArgs e)
        {
            dgvGlobalText.DefineFilter(_column);
        }

        /// <summary>
        /// Clears the filter of current selected column.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuClearFilter_Click(object sender, EventArgs e)
        {
            dgvGlobalText.ClearFilter(this.EnableFilter, _column);
        }

        /// <summary>
        /// Display charmap to select a icon.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuSelectIcon_Click(object sender, EventArgs e)
        {
            if (!EditMode)
            {
                return;
            }
            if (Functions.CopyIcon(FontFolder))
            {
                Process.Start("charmap.exe");
            }
        }

        /// <summary>
        /// Copies the current cell content into the clipboard.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            DataGridViewFilter dgv = dgvGlobalText;
            TextBox txtbox = dgv.EditingControl as TextBox;
            if (null == txtbox)
            {
                Copy();
            }
            else
            {
                txtbox.Copy();
            }
        }

        /// <summary>
        /// Pastes into the current selection from clipboard.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuPaste_Click(object sender, EventArgs e)
        {
            if (_init || !EditMode)
            {
                return;
            }
            _init = true;
            DataGridViewFilter dgv = dgvGlobalText;
            if (null == dgv)
            {
                return;
            }
            if (!this.EditMode)
            {
                return;
            }
            bool doit = false;
            TextBox txtbox = dgv.EditingControl as TextBox;
            if (null == txtbox)
            {
                DataGridViewSelectedCellCollection cells = dgv.SelectedCells;
                if (cells.Count == 0)
                {
                    _init = false;
                    return;
                }
                string data = Clipboard.GetText();
                if (string.IsNullOrWhiteSpace(data))
                {
                    _init = false;
                    return;
                }
                if (this.SelectionMode)
                {
                    if (cells.Count > 0)
                    {
                        var lstcells = new List<DataGridViewCell>(cells.Cast<DataGridViewCell>());
                        lstcells.Sort(new CellComparePosition());
                        DataGridViewCell cell = lstcells[0];
                        doit = Paste(data, cell.ColumnIndex, cell.RowIndex);
                    }
                    else if (dgv.RowCount == 0)
                    {
                        doit = Paste(data, 0, 0);
                    }
                }
                else
                {
                    cells[0].Value = data;
                    this.Modified = true;
                }
            }
            else
            {
                txtbox.Paste();
                doit = true;
            }
            if (doit)
            {
                this.Modified = true;
                OnControlConfirm();
            }
            _init = false;
        }

        /// <summary>
        /// Delets the cell row content
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuDelete_Click(object sender, EventArgs e)
        {
            DataGridViewFilter dgv = dgvGlobalText;
            if (null == dgv)
            {
                return;
            }
            if (!this.EditMode)
            {
                return;
            }
            Delete();
        }

        /// <summary>
        /// Changes the language name
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuChangeLanguage_Click(object sender, EventArgs e)
        {
            if (_column >= 2)
            {
                var lang = dgvGlobalText.Columns[_column].HeaderText.Trim();
                GlobalTextLanguageForm frm = new GlobalTextLanguageForm() { Value = lang };
                if (DialogResult.OK == frm.ShowDialog(this))
                {
                    dgvGlobalText.Columns[_column].HeaderText = frm.Value;
                    this.Modified = true;
                    OnLanguageChanged(lang, frm.Value);
                }
            }
        }

        /// <summary>
        /// Deletes the language
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuDeleteLanguage_Click(object sender, EventArgs e)
        {
            if (_column >= 2)
            {
                string lang = dgvGlobalText.Columns[_column].HeaderText.Trim();
                string query = string.Format("Do you want to delete column for language '{0}'?", lang);
                if (DialogResult.Yes == MessageBox.Show(query, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    dgvGlobalText.Columns.RemoveAt(_column);
                    this.Modified = true;
                    OnLanguageChanged(lang, string.Empty);
                }
            }
        }

        /// <summary>
        /// Reload the file data
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuReload_Click(object sender, EventArgs e)
        {
            this.UpdateControl(true);
        }

        /// <summary>
        /// Converts the working copy files into CSV and import the files's into TextViewer
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void mnuImport_Click(object sender, EventArgs e)
        {
            if (!EditMode || !ExcelInstalled || null == TextFiles)
            {
                return;
            }
            var excelFiles = (from f in TextFiles select Path.ChangeExtension(f, ".xls")).ToArray();
            if (ExcelInstalled && excelFiles.Any(File.Exists))
            {
                if (DialogResult.Yes == MessageBox.Show("Overwrite global text with Excel working files?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    Excel.Application excel = (Excel.Application)Activator.CreateInstance(ComStandIn.ProgIds.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                    excel.DisplayAlerts = false; // prevent save querys
                    Excel.Application app = excel;
                    Excel.Workbooks xbooks = app.Workbooks;
                    foreach (string excelFile in (from excelFile in excelFiles where File.Exists(excelFile) select excelFile))
                    {
                        string outfile = Path.ChangeExtension(excelFile, ".csv");
                        File.Delete(outfile);
                        Excel.Workbook xbook = xbooks.Open(excelFile);
                        xbook.SaveAs(outfile, FileFormat: Excel.XlFileFormat.xlUnicodeText, ReadOnlyRecommended: Type.Missing, CreateBackup: Type.Missing, AccessMode: Excel.XlSaveAsAccessMode.xlNoChange);
                        xbook.Close();
                        if (Marshal.IsComObject(xbook)) Marshal.FinalReleaseComObject(xbook);
                    }
                    app.Quit();
                    if (Marshal.IsComObject(xbooks)) Marshal.FinalReleaseComObject(xbooks);
                    if (Marshal.IsComObject(app)) Marshal.FinalReleaseComObject(app);
                    this.Modified = false;
                    UpdateControl(true);
                    OnControlConfirm();
                }
            }
        }

        /// <summary>
        /// Adds a new text item.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            Add();
        }

        /// <summary>
        /// Fügt einen neuen Textblock an und zeigt dischen im Editiermodus an.
        /// </summary>
        private void Add()
        {
            if (!EditMode)
            {
                return;
            }
            GlobalTextNewForm fd = new GlobalTextNewForm
            {
                Control = this,
                Key = NewKey("Key"),
                Comment = "Comment",
                Value = "Value"
            };

            // Wenn der neue Dialog aufgerufen wird und auf "OK" geklickt wird...
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                // ...die Änderungen entsprechend durchführen.
                dgvGlobalText.Rows.RemoveAt(dgvGlobalText.Rows.EmptyRowIndex());
                int rowi = dgvGlobalText.Rows.Add();
                string key = fd.Key;
                string cmmt = fd.Comment;
                dgvGlobalText[colKey.Index, rowi].Value = key;
                dgvGlobalText[colComment.Index, rowi].Value = cmmt;
                string text = fd.Value;
                for (int col = colLang.Index; col < dgvGlobalText.ColumnCount; col++)
                {
                    dgvGlobalText[col, rowi].Value = text;
                }
                dgvGlobalText.Rows.Add();
                this.Modified = true;
                Clipboard.SetText(key, TextDataFormat.UnicodeText);
                OnControlConfirm();
            }
        }
        /// <summary>
        /// sned error message to user
        /// </summary>
        /// <param name="message">the message</param>
        private void OnControlError(string message)
        {
            var events = ControlError;
            if (null == events)
            {
                MessageBox.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                ErrorMessageEventArgs errorMessageEventArgs = new ErrorMessageEventArgs(message);
                events(this, errorMessageEventArgs);
            }
        }

        /// <summary>
        /// sned warning message to user
        /// </summary>
        /// <param name="message">the message</param>
        private void OnControlWarning(string message)
        {
            var events = ControlWarning;
            if (null == events)
            {
                MessageBox.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                ErrorMessageEventArgs errorMessageEventArgs = new ErrorMessageEventArgs(message);
                events(this, errorMessageEventArgs);
            }
        }

        /// <summary>
        /// mark content as modified
        /// </summary>
        /// <param name="modified">modified flag</param>
        /// <returns>true - content was modified</returns>
        public bool OnControlModified(bool modified)
        {
            var events = ControlModified;
            if (null == events)
            {
                return modified;
            }
            if (!modified)
            {
                return false;
            }
            ModifiedEventArgs modifiedEventArgs = new ModifiedEventArgs(modified);
            events(this, modifiedEventArgs);
            return modifiedEventArgs.Modified;
        }

        /// <summary>
        /// Send a TextChange message.
        /// </summary>
        /// <param name="key">the key</param>
        /// <param name="text">the new text</param>
        /// <returns>true - approve new test</returns>
        private bool OnTextChanged(string key, string text)
        {
            var events = this.LanguageTextChanged;
            if (null == events)
            {
                return true;
            }
            var arg = new ChangeValueEventArgs(key, text, true);
            events(this, arg);
            return arg.Result;
        }

        /// <summary>
        /// Send a KeyChange message.
        /// </summary>
        /// <param name="oldtext">the old key</param>
        /// <param name="newtext">the new key</param>
        /// <returns>true - approve new key</returns>
        private bool OnKeyChanged(string oldtext, string newtext)
        {
            var events = this.KeyChanged;
            if (null == events)
            {
                return true;
            }
            var arg = new ChangeValueEventArgs(oldtext, newtext, true);
            events(this, arg);
            return arg.Result;
        }

        /// <summary>
        /// Send a LanguageName message.
        /// </summary>
        /// <param name="oldLang">the old language</param>
        /// <param name="newLang">the new language</param>
        /// <returns>true - approve new name</returns>
        private bool OnLanguageChanged(string oldLang, string newLang)
        {
            var events = this.LanguageChanged;
            if (null == events)
            {
                return true;
            }
            var arg = new ChangeValueEventArgs(oldLang, newLang, true);
            events(this, arg);
            return arg.Result;
        }

        /// <summary>
        /// signal at escape editing
        /// </summary>
        private void OnControlEscape()
        {
            var events = this.ControlEscape;
            if (null == events)
            {
                return;
            }
            events(this, EventArgs.Empty);
        }

        /// <summary>
        /// signal after normal editing
        /// </summary>
        private void OnControlConfirm()
        {
            var events = this.ControlConfirm;
            if (null == events)
            {
                return;
            }
            events(this, EventArgs.Empty);
        }
        #endregion Methods

        #region Nested types (2)

        /// <summary>
        /// positional compare helper for datagridviewcell
        /// </summary>
        private class CellComparePosition : IComparer, IComparer<DataGridViewCell>
        {
            #region Methods

            /// <summary>
            /// compare cell position
            /// </summary>
            /// <param name="x">object compared</param>
            /// <param name="y">objetc to compare</param>
            /// <returns></returns>
            public int Compare(DataGridViewCell x, DataGridViewCell y)
            {
                int dif = x.RowIndex - y.RowIndex;
                if (dif == 0)
                {
                    dif = x.ColumnIndex - y.ColumnIndex;
                }
                return dif;
            }

            /// <summary>
            /// compare cell position
            /// </summary>
            /// <param name="x">object compared</param>
            /// <param name="y">objetc to compare</param>
            /// <returns></returns>
            public int Compare(object x, object y)
            {
                return this.Compare(x as DataGridViewCell, y as DataGridViewCell);
            }

            #endregion Methods
        }

        /// <summary>
        /// positional compare helper for datagridviewcell
        /// </summary>
        private class RowComparePosition : IComparer, IComparer<DataGridViewRow>
        {
            #region Methods

            /// <summary>
            /// compare cell position
            /// </summary>
            /// <param name="x">object compared</param>
            /// <param name="y">objetc to compare</param>
            /// <returns></returns>
            public int Compare(DataGridViewRow x, DataGridViewRow y)
            {
                int dif = x.Index - y.Index;
                return dif;
            }

            /// <summary>
            /// compare cell position
            /// </summary>
            /// <param name="x">object compared</param>
            /// <param name="y">objetc to compare</param>
            /// <returns></returns>
            public int Compare(object x, object y)
            {
                return this.Compare(x as DataGridViewRow, y as DataGridViewRow);
            }

            #endregion Methods
        }

        #endregion Nested types

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvGlobalText = new DataGridViewFiltering.DataGridViewFilter();
            this.colKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLang = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxGobal = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddNewLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertNewLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChangeLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep0 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClearSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNextSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrevSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSort = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSortDescending = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSortAscending = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDefineFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClearFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSelectIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuReload = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.tableText = new System.Windows.Forms.TableLayoutPanel();
            this.btnAdd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGlobalText)).BeginInit();
            this.ctxGobal.SuspendLayout();
            this.tableText.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvGlobalText
            // 
            this.dgvGlobalText.AllowUserToAddRows = false;
            this.dgvGlobalText.AllowUserToDeleteRows = false;
            this.dgvGlobalText.AllowUserToResizeRows = false;
            this.dgvGlobalText.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvGlobalText.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGlobalText.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colKey,
            this.colComment,
            this.colLang});
            this.tableText.SetColumnSpan(this.dgvGlobalText, 2);
            this.dgvGlobalText.ContextMenuStrip = this.ctxGobal;
            this.dgvGlobalText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGlobalText.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvGlobalText.Location = new System.Drawing.Point(0, 29);
            this.dgvGlobalText.Margin = new System.Windows.Forms.Padding(0);
            this.dgvGlobalText.MultiSelect = false;
            this.dgvGlobalText.Name = "dgvGlobalText";
            this.dgvGlobalText.RowHeadersVisible = false;
            this.dgvGlobalText.Size = new System.Drawing.Size(747, 348);
            this.dgvGlobalText.TabIndex = 3;
            this.dgvGlobalText.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvGlobalText_CellBeginEdit);
            this.dgvGlobalText.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGlobalText_CellDoubleClick);
            this.dgvGlobalText.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGlobalText_CellEndEdit);
            this.dgvGlobalText.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGlobalText_CellEnter);
            this.dgvGlobalText.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvGlobalText_CellMouseDown);
            this.dgvGlobalText.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvGlobalText_CellMouseMove);
            this.dgvGlobalText.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvGlobalText_CellValidating);
            this.dgvGlobalText.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvGlobalText_ColumnHeaderMouseClick);
            this.dgvGlobalText.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvGlobalText_ColumnHeaderMouseDoubleClick);
            this.dgvGlobalText.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvGlobalText_EditingControlShowing);
            this.dgvGlobalText.SelectionChanged += new System.EventHandler(this.dgvGlobalText_SelectionChanged);
            this.dgvGlobalText.VisibleChanged += new System.EventHandler(this.dgvGlobalText_VisibleChanged);
            // 
            // colKey
            // 
            this.colKey.HeaderText = "Key";
            this.colKey.Name = "colKey";
            this.colKey.Width = 130;
            // 
            // colComment
            // 
            this.colComment.HeaderText = "Comment";
            this.colComment.Name = "colComment";
            this.colComment.Width = 250;
            // 
            // colLang
            // 
            this.colLang.HeaderText = "Language";
            this.colLang.Name = "colLang";
            // 
            // ctxGobal
            // 
            this.ctxGobal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.mnuAddNewLanguage,
            this.mnuInsertNewLanguage,
            this.mnuChangeLanguage,
            this.mnuSep0,
            this.mnuSearch,
            this.mnuClearSearch,
            this.mnuNextSearch,
            this.mnuPrevSearch,
            this.mnuSep1,
            this.mnuSort,
            this.mnuSep2,
            this.mnuDefineFilter,
            this.mnuClearFilter,
            this.mnuSep3,
            this.mnuSelectIcon,
            this.mnuSep4,
            this.mnuCopy,
            this.mnuPaste,
            this.mnuSep5,
            this.mnuDelete,
            this.mnuDeleteLanguage,
            this.mnuSep6,
            this.mnuReload,
            this.mnuImport});
            this.ctxGobal.Name = "ctxGobal";
            this.ctxGobal.Size = new System.Drawing.Size(208, 442);
            this.ctxGobal.Opening += new System.ComponentModel.CancelEventHandler(this.ctxGobal_Opening);
            // 
            // mnuNew
            // 
            this.mnuNew.Image = global::SeldeVia.Properties.Resources.New16x16;
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mnuNew.Size = new System.Drawing.Size(207, 22);
            this.mnuNew.Text = "&New Key";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuAddNewLanguage
            // 
            this.mnuAddNewLanguage.Image = global::SeldeVia.Properties.Resources.New16x16;
            this.mnuAddNewLanguage.Name = "mnuAddNewLanguage";
            this.mnuAddNewLanguage.Size = new System.Drawing.Size(207, 22);
            this.mnuAddNewLanguage.Text = "&Add New Language";
            this.mnuAddNewLanguage.Click += new System.EventHandler(this.mnuAddNewLanguage_Click);
            // 
            // mnuInsertNewLanguage
            // 
            this.mnuInsertNewLanguage.Name = "mnuInsertNewLanguage";
            this.mnuInsertNewLanguage.Size = new System.Drawing.Size(207, 22);
            this.mnuInsertNewLanguage.Text = "Insert New Language";
            this.mnuInsertNewLanguage.Click += new System.EventHandler(this.mnuInsertNewLanguage_Click);
            // 
            // mnuChangeLanguage
            // 
            this.mnuChangeLanguage.Name = "mnuChangeLanguage";
            this.mnuChangeLanguage.Size = new System.Drawing.Size(207, 22);
            this.mnuChangeLanguage.Text = "Change Language";
            this.mnuChangeLanguage.Click += new System.EventHandler(this.mnuChangeLanguage_Click);
            // 
            // mnuSep0
            // 
            this.mnuSep0.Name = "mnuSep0";
            this.mnuSep0.Size = new System.Drawing.Size(204, 6);
            // 
            // mnuSearch
            // 
            this.mnuSearch.Image = global::SeldeVia.Properties.Resources.Search16x16;
            this.mnuSearch.Name = "mnuSearch";
            this.mnuSearch.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.mnuSearch.Size = new System.Drawing.Size(207, 22);
            this.mnuSearch.Text = "Search...";
            this.mnuSearch.ToolTipText = "Search for text";
            this.mnuSearch.Click += new System.EventHandler(this.mnuSearch_Click);
            // 
            // mnuClearSearch
            // 
            this.mnuClearSearch.Name = "mnuClearSearch";
            this.mnuClearSearch.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.RButton)
                        | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Back)));
            this.mnuClearSearch.Size = new System.Drawing.Size(207, 22);
            this.mnuClearSearch.Text = "Clear Search";
            this.mnuClearSearch.ToolTipText = "Clear current search selection";
            this.mnuClearSearch.Click += new System.EventHandler(this.mnuClearSearch_Click);
            // 
            // mnuNextSearch
            // 
            this.mnuNextSearch.Name = "mnuNextSearch";
            this.mnuNextSearch.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.mnuNextSearch.Size = new System.Drawing.Size(207, 22);
            this.mnuNextSearch.Text = "Next Match";
            this.mnuNextSearch.ToolTipText = "Go to next match of current search";
            this.mnuNextSearch.Click += new System.EventHandler(this.mnuNextSearch_Click);
            // 
            // mnuPrevSearch
            // 
            this.mnuPrevSearch.Name = "mnuPrevSearch";
            this.mnuPrevSearch.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F3)));
            this.mnuPrevSearch.Size = new System.Drawing.Size(207, 22);
            this.mnuPrevSearch.Text = "Previous Match";
            this.mnuPrevSearch.ToolTipText = "Go to previous match of current search";
            this.mnuPrevSearch.Click += new System.EventHandler(this.mnuPrevSearch_Click);
            // 
            // mnuSep1
            // 
            this.mnuSep1.Name = "mnuSep1";
            this.mnuSep1.Size = new System.Drawing.Size(204, 6);
            // 
            // mnuSort
            // 
            this.mnuSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSortDescending,
            this.mnuSortAscending});
            this.mnuSort.Name = "mnuSort";
            this.mnuSort.Size = new System.Drawing.Size(207, 22);
            this.mnuSort.Text = "Sort";
            // 
            // mnuSortDescending
            // 
            this.mnuSortDescending.Name = "mnuSortDescending";
            this.mnuSortDescending.Size = new System.Drawing.Size(136, 22);
            this.mnuSortDescending.Text = "Descending";
            this.mnuSortDescending.ToolTipText = "Sort column in descending order";
            this.mnuSortDescending.Click += new System.EventHandler(this.mnuSortDescending_Click);
            // 
            // mnuSortAscending
            // 
            this.mnuSortAscending.Name = "mnuSortAscending";
            this.mnuSortAscending.Size = new System.Drawing.Size(136, 22);
            this.mnuSortAscending.Text = "Ascending";
            this.mnuSortAscending.ToolTipText = "Sort column in ascending order";
            this.mnuSortAscending.Click += new System.EventHandler(this.mnuSortAscending_Click);
            // 
            // mnuSep2
            // 
            this.mnuSep2.Name = "mnuSep2";
            this.mnuSep2.Size = new System.Drawing.Size(204, 6);
            // 
            // mnuDefineFilter
            // 
            this.mnuDefineFilter.Image = global::SeldeVia.Properties.Resources.Filter16x16;
            this.mnuDefineFilter.Name = "mnuDefineFilter";
            this.mnuDefineFilter.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F)));
            this.mnuDefineFilter.Size = new System.Drawing.Size(207, 22);
            this.mnuDefineFilter.Text = "Define Filter...";
            this.mnuDefineFilter.ToolTipText = "Enter a filter wildcard for the column";
            this.mnuDefineFilter.Click += new System.EventHandler(this.mnuDefineFilter_Click);
            // 
            // mnuClearFilter
            // 
            this.mnuClearFilter.Name = "mnuClearFilter";
            this.mnuClearFilter.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.RButton)
                        | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Back)));
            this.mnuClearFilter.Size = new System.Drawing.Size(207, 22);
            this.mnuClearFilter.Text = "Clear Filter";
            this.mnuClearFilter.ToolTipText = "Clear the filter selection of the column";
            this.mnuClearFilter.Click += new System.EventHandler(this.mnuClearFilter_Click);
            // 
            // mnuSep3
            // 
            this.mnuSep3.Name = "mnuSep3";
            this.mnuSep3.Size = new System.Drawing.Size(204, 6);
            // 
            // mnuSelectIcon
            // 
            this.mnuSelectIcon.Name = "mnuSelectIcon";
            this.mnuSelectIcon.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S)));
            this.mnuSelectIcon.Size = new System.Drawing.Size(207, 22);
            this.mnuSelectIcon.Text = "&Select Icons...";
            this.mnuSelectIcon.ToolTipText = "Open char map to select user defined icons";
            this.mnuSelectIcon.Click += new System.EventHandler(this.mnuSelectIcon_Click);
            // 
            // mnuSep4
            // 
            this.mnuSep4.Name = "mnuSep4";
            this.mnuSep4.Size = new System.Drawing.Size(204, 6);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Image = global::SeldeVia.Properties.Resources.Copy16x16;
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuCopy.Size = new System.Drawing.Size(207, 22);
            this.mnuCopy.Text = "&Copy";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuPaste
            // 
            this.mnuPaste.Image = global::SeldeVia.Properties.Resources.Paste16x16;
            this.mnuPaste.Name = "mnuPaste";
            this.mnuPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnuPaste.Size = new System.Drawing.Size(207, 22);
            this.mnuPaste.Text = "Paste";
            this.mnuPaste.ToolTipText = "Paste content from clipboard into current cell";
            this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
            // 
            // mnuSep5
            // 
            this.mnuSep5.Name = "mnuSep5";
            this.mnuSep5.Size = new System.Drawing.Size(204, 6);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Image = global::SeldeVia.Properties.Resources.Delete16x16;
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuDelete.Size = new System.Drawing.Size(207, 22);
            this.mnuDelete.Text = "&Delete";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // mnuDeleteLanguage
            // 
            this.mnuDeleteLanguage.Image = global::SeldeVia.Properties.Resources.Delete16x16;
            this.mnuDeleteLanguage.Name = "mnuDeleteLanguage";
            this.mnuDeleteLanguage.Size = new System.Drawing.Size(207, 22);
            this.mnuDeleteLanguage.Text = "Delete Language";
            this.mnuDeleteLanguage.Click += new System.EventHandler(this.mnuDeleteLanguage_Click);
            // 
            // mnuSep6
            // 
            this.mnuSep6.Name = "mnuSep6";
            this.mnuSep6.Size = new System.Drawing.Size(204, 6);
            // 
            // mnuReload
            // 
            this.mnuReload.Image = global::SeldeVia.Properties.Resources.Refresh16x16;
            this.mnuReload.Name = "mnuReload";
            this.mnuReload.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuReload.Size = new System.Drawing.Size(207, 22);
            this.mnuReload.Text = "&Reload";
            this.mnuReload.ToolTipText = "Reload file content ";
            this.mnuReload.Click += new System.EventHandler(this.mnuReload_Click);
            // 
            // mnuImport
            // 
            this.mnuImport.Image = global::SeldeVia.Properties.Resources.Import16x16;
            this.mnuImport.Name = "mnuImport";
            this.mnuImport.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F5)));
            this.mnuImport.Size = new System.Drawing.Size(207, 22);
            this.mnuImport.Text = "Import Excel File";
            this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
            // 
            // tableText
            // 
            this.tableText.ColumnCount = 2;
            this.tableText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableText.Controls.Add(this.dgvGlobalText, 0, 1);
            this.tableText.Controls.Add(this.btnAdd, 0, 0);
            this.tableText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableText.Location = new System.Drawing.Point(0, 0);
            this.tableText.Name = "tableText";
            this.tableText.RowCount = 2;
            this.tableText.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableText.Size = new System.Drawing.Size(747, 377);
            this.tableText.TabIndex = 4;
            // 
            // btnAdd
            // 
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAdd.Image = global::SeldeVia.Properties.Resources.Add16x16;
            this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdd.Location = new System.Drawing.Point(3, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Add...";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // GlobalTextControl
            // 
            this.Controls.Add(this.tableText);
            this.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "GlobalTextControl";
            this.Size = new System.Drawing.Size(747, 377);
            this.Load += new System.EventHandler(this.GlobalTextControl_Load);
            this.Enter += new System.EventHandler(this.GlobalTextControl_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGlobalText)).EndInit();
            this.ctxGobal.ResumeLayout(false);
            this.tableText.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DataGridViewFiltering.DataGridViewFilter dgvGlobalText;
        private System.Windows.Forms.ContextMenuStrip ctxGobal;
        private System.Windows.Forms.ToolStripMenuItem mnuSort;
        private System.Windows.Forms.ToolStripMenuItem mnuSortDescending;
        private System.Windows.Forms.ToolStripMenuItem mnuSortAscending;
        private System.Windows.Forms.ToolStripSeparator mnuSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuDefineFilter;
        private System.Windows.Forms.ToolStripMenuItem mnuClearFilter;
        private System.Windows.Forms.ToolStripSeparator mnuSep4;
        private System.Windows.Forms.ToolStripMenuItem mnuReload;
        private System.Windows.Forms.ToolStripMenuItem mnuSearch;
        private System.Windows.Forms.ToolStripMenuItem mnuClearSearch;
        private System.Windows.Forms.ToolStripMenuItem mnuNextSearch;
        private System.Windows.Forms.ToolStripMenuItem mnuPrevSearch;
        private System.Windows.Forms.ToolStripSeparator mnuSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuImport;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.ToolStripSeparator mnuSep6;
        private System.Windows.Forms.ToolStripSeparator mnuSep3;
        private System.Windows.Forms.ToolStripMenuItem mnuSelectIcon;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.ToolStripSeparator mnuSep0;
        private System.Windows.Forms.ToolStripMenuItem mnuPaste;
        private System.Windows.Forms.ToolStripSeparator mnuSep5;
        private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn colComment;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLang;
        private System.Windows.Forms.TableLayoutPanel tableText;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ToolStripMenuItem mnuAddNewLanguage;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteLanguage;
        private System.Windows.Forms.ToolStripMenuItem mnuChangeLanguage;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertNewLanguage;
    }
}
