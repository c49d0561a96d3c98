/*
 * A WinForms user control that edits a tab-delimited language table in a DataGridView, one row per
 * numeric identifier, with the columns Identifier, File and then one per language. The host sets
 * Languages and calls UpdateHeader, then sets LangFile and calls LoadFile; Save writes the grid
 * back sorted by identifier. Edits, pastes and padded loads set Modified, which raises
 * ControlModified, and every load or save failure goes through OnControlError. A context menu adds
 * search through a shared dialog, sorting, filtering, copy and paste, reload, and icon selection.
 * Sorting and filtering act on iCurColumn, the column last clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using RainbowData;
using Microsoft.Win32;

namespace SeldeVia
{
  public sealed class HMILanguageControl : UserControl
  {
    private const string PropertyCategory = "Misc";
    private bool bIsModified;
    /// <summary>
    /// Number of designer columns, Identifier and File, captured in the constructor. LoadFile skips
    /// any data line with fewer fields than this.
    /// </summary>
    private readonly int iInitNum;
    public event ModifiedHandler ControlModified;
    public event ErrorHandler ControlError;
    /// <summary>
    /// Stays -1 until a cell or header is clicked. The sort handlers ignore values outside the
    /// column range, but the filter handlers pass it on unchecked.
    /// </summary>
    private int iCurColumn = -1;
    private readonly DataGridViewSearchForm.CellSearchList searchList = new DataGridViewSearchForm.CellSearchList();
    private readonly DataGridViewSearchForm dlgSearch = new DataGridViewSearchForm();


    public HMILanguageControl()
    {
      InitializeComponent();
      // Read right after InitializeComponent, so it counts only colId and colFile, and
      // UpdateHeader does not change it later.
      iInitNum = dgvLang.ColumnCount;
      dlgSearch.ControlSearch += dlgSearch_ControlSearch;
      dgvLang.SortCompare += dgvLang_SortCompare;
    }


    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    /// <summary>
    /// Every set raises ControlModified, even when the value is unchanged. Save's reset to false
    /// therefore notifies the host as well.
    /// </summary>
    [Description("Determines if control has been modified."), Category(PropertyCategory), Browsable(false)]
    public bool Modified
    {
      get { return bIsModified; }
      set
      {
        bIsModified = value;
        OnControlModified();
      }
    }

    [Description("set languages for columns."), Category(PropertyCategory), Browsable(false)]
    public string[] Languages { private get; set; }

    [Description("set name of the file to load."), Category(PropertyCategory), Browsable(false)]
    public string LangFile { private get; set; }

    [Description("directory for OEM project."), Category(PropertyCategory), Browsable(false)]
    public string FontFile { private get; set; }


    /// <summary>
    /// Returns every column's text for the matching row, or null when no row has that identifier. A
    /// null cell value becomes an empty string through Convert.ToString.
    /// </summary>
    public string[] GetContent(string strId)
    {
      string[] strContent = null;
      int iR = FindId(strId); 
      if (iR >= 0)
      {
        List<string> line = new List<string>(dgvLang.ColumnCount);
        for (int iC = 0; iC < dgvLang.ColumnCount; iC++)
        {
          line.Add(Convert.ToString(dgvLang[iC, iR].Value));
        } // end for iC
        strContent = line.ToArray();
      }

      return strContent;
    }


    /// <summary>
    /// Column 0 is taken from line[0], so a newly added row is only found again by FindId if the
    /// caller puts the identifier first. A shorter array leaves the remaining cells unchanged, and
    /// a longer one is cut at the column count.
    /// </summary>
    public void SetContent(string strId, string[] line)
    {
      int iR = FindId(strId);
      if (iR < 0)
      {
        iR = dgvLang.Rows.Add();
      }
      for(int iC=0; iC<line.Length && iC< dgvLang.ColumnCount; iC++)
      {
        dgvLang[iC, iR].Value = line[iC];
      } // end for iC
    }


    [Description("update header from properties."), Category(PropertyCategory), Browsable(false)]
    public void UpdateHeader()
    {
      // The Identifier and File columns stay at indexes 0 and 1, which FindId and Save rely on.
      // Languages must be set before this call.
      dgvLang.Columns.Clear();
      dgvLang.Columns.Add(new DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader(colId, null));
      dgvLang.Columns.Add(new DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader(colFile, null));
      // A null Languages throws NullReferenceException here. LoadFile pads and trims rows to the
      // column count built here, so this must run before loading.
      foreach(string strLang in Languages)
      {
        dgvLang.Columns.Add(new DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader(strLang, null));
      }
    }


    [Description("load file in internal buffer."), Category(PropertyCategory), Browsable(false)]
    public void LoadFile()
    {
      // An empty LangFile makes this a no-op. Once the name is set, the rows are cleared before
      // opening, so a missing file leaves an empty grid and an error report.
      if (!string.IsNullOrEmpty(LangFile))
      {
        dgvLang.Rows.Clear();

        var csv = new CSV { Comment = string.Empty, Delimiter = '\t'.ToString(CultureInfo.InvariantCulture), Quotes = '\"'.ToString(CultureInfo.InvariantCulture), Space = string.Empty };
        try
        {
          // FileShare.ReadWrite allows the file to stay open in another process. StreamReader
          // detects the encoding from a byte order mark, which also covers the UTF-16 files that
          // Save writes.
          using (FileStream fs = File.Open(LangFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
          using (StreamReader sr = new StreamReader(fs, true))
          {
            sr.ReadLine();   // first line is column header

            bool bFileModified = false;
            int iLine = 1;
            while (!sr.EndOfStream)
            {
              string strLine = sr.ReadLine();
              if (!string.IsNullOrEmpty(strLine))
              {
                List<string> line = csv.ParseLine(strLine);
                // Lines with fewer than iInitNum (two) fields are dropped silently. Shorter
                // language lists are padded below.
                if (line.Count >= iInitNum)
                {
                  int iMaxCol = dgvLang.Columns.Count;
                  for (int iLc = line.Count; iLc < iMaxCol; iLc++)
                  {
                    // Missing language cells take the File column's text. For example, with four
                    // columns the line "12, main, Hello" becomes "12, main, Hello, main" and marks
                    // the file modified.
                    line.Add(line[1]);
                    bFileModified = true;
                  } // end for iLc
                  if (line.Count > iMaxCol)
                  {
                    // Fields beyond the current columns are discarded, which also counts as a
                    // modification, so the next Save rewrites the file in the current shape.
                    line.RemoveRange(iMaxCol, line.Count - iMaxCol);
                    bFileModified = true;
                  } // end if

                  int iRow = dgvLang.Rows.Add();
                  DataGridViewCellCollection cells = dgvLang.Rows[iRow].Cells;
                  for (int i = 0; i < line.Count; i++)
                  {
                    // Only the identifier is trimmed, so FindId and sorting see clean numbers,
                    // while the text cells keep their spaces.
                    cells[i].Value = (i == 0) ? line[i].Trim() : line[i];
                  } // end for i
                } // end if
              } // end if
              iLine++;
            } // end while
            if (bFileModified)
            {
              // Tells the host that the on-disk file differs from the grid and should be saved.
              Modified = true;
            }
          }
        }
        catch (FileNotFoundException fnfe)
        {
          OnControlError(string.Format(@"File={0}, Error={1}", fnfe.FileName, fnfe.Message));
        }
        catch (IOException e)
        {
          OnControlError(string.Format(@"{0} Close the other process, please.", e.Message));
        }
      } // end if
    }


    [Description("save file from internal buffer."), Category(PropertyCategory), Browsable(false)]
    public bool Save()
    {
      bool bSaved = false;
      if (!string.IsNullOrEmpty(LangFile))
      {
        var csv = new CSV { Comment = string.Empty, Delimiter = '\t'.ToString(CultureInfo.InvariantCulture), Quotes = '\"'.ToString(CultureInfo.InvariantCulture), Space = string.Empty };
        try
        {
          // Keyed by numeric identifier, so rows are written in ascending id order whatever the
          // grid's sort or filter. A duplicate id makes Add throw ArgumentException, and a
          // non-numeric id makes Convert.ToInt32 throw FormatException. Both are caught before the
          // file is opened, so the file is left untouched and false is returned.
          SortedList<int, string[]> fileTable = new SortedList<int, string[]>();
          foreach (DataGridViewRow row in dgvLang.Rows.Cast<DataGridViewRow>())
          {
            IEnumerable<DataGridViewCell> cells = row.Cells.Cast<DataGridViewCell>();
            // An empty cell is written with the File column's text, the same substitution LoadFile
            // uses for padding.
            List<string> line = cells.Select(cell => object.ReferenceEquals(cell.Value, null) ? row.Cells[1] : cell).Select(c => c.Value.ToString()).ToList();

            // if copying from wrong file, cells.count can be too few!!!
            if (line.Count >= 2)
            {
              int index = Convert.ToInt32(line[0]);
              fileTable.Add(index, line.ToArray());
            }
          } // end foreach

          // FileMode.Create truncates the file only here, after the whole table has been built
          // without error. Encoding.Unicode writes UTF-16 with a byte order mark.
          using (FileStream fs = File.Open(LangFile, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
          using (StreamWriter sw = new StreamWriter(fs, Encoding.Unicode))
          {
            // The header line is taken from the column header texts, which LoadFile skips on
            // reading.
            IEnumerable<string> row = dgvLang.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText.Trim());
            string strLine = csv.BuildLine(row);
            sw.WriteLine(strLine);

            foreach (string text in fileTable.Select(entry => csv.BuildLine(entry.Value)))
            {
              sw.WriteLine(text);
            }
          }
          Modified = false;
          bSaved = true;
        }
        catch (IOException e)
        {
          OnControlError(string.Format(@"{0} Close the other process, please.", e.Message));
        }
        catch (ArgumentException e)
        {
          OnControlError(e.Message);
        }
        catch (FormatException e)
        {
          OnControlError(e.Message);
        }
      } // end if

      return bSaved;
    }


    [Description("shutdown control."), Category(PropertyCategory), Browsable(false)]
    public void Stop()
    {
      DataGridViewFiltering.ClearFilter(dgvLang, -1);
    }


    /// <summary>
    /// Linear scan that returns the first row whose trimmed column-0 value equals iId, or -1 if
    /// none does.
    /// </summary>
    private int FindId(int iId)
    {
      int iIndex = -1;
      for (int iR = 0; iR < dgvLang.RowCount; iR++)
      {
        DataGridViewCell cell = dgvLang[0, iR];
        int iV = ConvertString.ToInt32(cell.Value.ToString().Trim());
        if (iId == iV)
        {
          iIndex = iR;
          break;
        }
      } // end for iR

      return iIndex;
    }


    private int FindId(string strId)
    {
      int iV = ConvertString.ToInt32(strId.Trim());
      return FindId(iV);
    }
      

    /// <summary>
    /// The single dialog is reused: if it is already open it is only brought forward, otherwise it
    /// is first given the grid and then shown.
    /// </summary>
    private void Search()
    {
      if (dlgSearch.Visible)
      {
        dlgSearch.Activate();
      }
      else
      {
        dlgSearch.Settings(dgvLang);
        dlgSearch.Show(dgvLang);
      }
    }


    private void dlgSearch_ControlSearch(object sender)
    {
      // Copies the dialog's matches and wrap setting into searchList, which the Next Match and
      // Previous Match items then step through.
      searchList.Set(dlgSearch.SearchList, dlgSearch.Wrap);
      SearchShow();

      ctxLang.Show(dgvLang.PointToScreen(dgvLang.Location));
      ctxLang.Hide();

      // Returns focus to the grid, so keyboard shortcuts and cell editing act on it after the
      // dialog search.
      dgvLang.Select();
      dgvLang.Focus();
    }


    private void SearchShow()
    {
      if (searchList.IsValid)
      {
        dgvLang.CurrentCell = searchList.Get();
      }
    }


    private void SearchNext()
    {
      if (searchList.IsValid)
      {
        searchList.Next();
        SearchShow();
      }
    }


    private void SearchPrev()
    {
      if (searchList.IsValid)
      {
        searchList.Prev();
        SearchShow();
      }
    }


    private void HMILanguageControl_Load(object sender, EventArgs e)
    {
      dlgSearch.ReferenceControl = dgvLang;
    }


    private void dgvLang_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
    {
      // Identifier cells are compared as numbers, so "9" sorts before "10", giving 9 - 10 = -1,
      // whereas text order would put "10" first. Other columns leave Handled false and keep the
      // default comparison.
      if(e.Column.Index == 0)
      {
        // column A
        string strA = e.CellValue1.ToString();
        string strB = e.CellValue2.ToString();

        int iA = ConvertString.ToInt32(strA);
        int iB = ConvertString.ToInt32(strB);

        e.SortResult = iA - iB;
        e.Handled = true;
      }
    }


    private void dgvLang_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
      iCurColumn = e.ColumnIndex;
    }


    private void dgvLang_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      Modified = true;
    }


    private void dgvLang_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
      TextBox tb = e.Control as TextBox;
      if (!object.ReferenceEquals(tb, null))
      {
        // Removing before adding keeps exactly one subscription when the same TextBox is handed
        // out again for another cell.
        tb.PreviewKeyDown -= tb_KeyDown;
        tb.PreviewKeyDown += tb_KeyDown;
      }
    }


    private bool bLeaveByArrow;
    private void tb_KeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      // handle arrow up/down to move selection, prevent default action inside control
      bLeaveByArrow = ((e.KeyData == Keys.Up) || (e.KeyData == Keys.Down) ||
                       (e.KeyData == Keys.Left) || (e.KeyData == Keys.Right));
    }


    private void dgvLang_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
      // The flag set by tb_KeyDown for a plain arrow key is consumed once here. Arrow keys with
      // modifiers do not set it, because KeyData then includes the modifier.
      if (bLeaveByArrow)
      {
        bLeaveByArrow = false;
        e.Cancel = true;  // prevent standard control value validation, thus keep in edition and do not go to neighbooring cell
      }
    }


    private void dgvLang_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      iCurColumn = e.ColumnIndex;
      DataGridViewFiltering.DefineFilter(dgvLang, iCurColumn);
    }


    private void dgvLang_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      iCurColumn = e.ColumnIndex;
    }


    private void ctxLang_Opening(object sender, CancelEventArgs e)
    {
      mnuSortDescending.Checked = (dgvLang.SortOrder == SortOrder.Descending);
      mnuSortAscending.Checked = (dgvLang.SortOrder == SortOrder.Ascending);

      // True when any cell is selected. Short-circuiting guards the SelectedCells[0] access on the
      // next line, and MultiSelect is off, so that entry is the only selected cell.
      bool bError = dgvLang.SelectedCells.Count > 0;
      mnuCopy.Enabled = bError;
      mnuPaste.Enabled = bError && !dgvLang.SelectedCells[0].ReadOnly && Clipboard.ContainsText();

      mnuClearSearch.Enabled = searchList.IsValid;
      mnuNextSearch.Enabled = searchList.IsValid;
      mnuPrevSearch.Enabled = searchList.IsValid;
    }


    private void mnuSearch_Click(object sender, EventArgs e)
    {
      Search();
    }


    private void mnuClearSearch_Click(object sender, EventArgs e)
    {
      searchList.Clear();
    }


    private void mnuNextSearch_Click(object sender, EventArgs e)
    {
      SearchNext();
    }


    private void mnuPrevSearch_Click(object sender, EventArgs e)
    {
      SearchPrev();
    }


    private void mnuSortDescending_Click(object sender, EventArgs e)
    {
      // Only columns of the filtering column type can be sorted. A column that fails the cast
      // leaves the order unchanged.
      if ((iCurColumn >= 0) && (iCurColumn < dgvLang.Columns.Count))
      {
        DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader column = dgvLang.Columns[iCurColumn] as DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader;
        if (!object.ReferenceEquals(column, null))
        {
          dgvLang.Sort(column, ListSortDirection.Descending);
        }
      }
    }


    private void mnuSortAscending_Click(object sender, EventArgs e)
    {
      if ((iCurColumn >= 0) && (iCurColumn < dgvLang.Columns.Count))
      {
        DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader column = dgvLang.Columns[iCurColumn] as DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader;
        if (!object.ReferenceEquals(column, null))
        {
          dgvLang.Sort(column, ListSortDirection.Ascending);
        }
      }
    }


    private void mnuDefineFilter_Click(object sender, EventArgs e)
    {
      DataGridViewFiltering.DefineFilter(dgvLang, iCurColumn);
    }


    private void mnuClearFilter_Click(object sender, EventArgs e)
    {
      DataGridViewFiltering.ClearFilter(dgvLang, iCurColumn);
    }


    private void mnuCopy_Click(object sender, EventArgs e)
    {
      DataGridView dataGridView = dgvLang;
      // While a cell is being edited, the TextBox's own Copy acts on its selected text. Otherwise
      // the whole value of the selected cell is copied, and a null value copies nothing.
      TextBox editingControl = dataGridView.EditingControl as TextBox;
      if (object.ReferenceEquals(editingControl, null))
      {
        DataGridViewSelectedCellCollection cells = dataGridView.SelectedCells;
        if (cells.Count > 0)
        {
          DataGridViewCell cell = dataGridView.SelectedCells[0];
          if (!object.ReferenceEquals(cell.Value, null))
          {
            string strContent = cell.Value.ToString();
            Clipboard.SetText(strContent, TextDataFormat.UnicodeText);
          }
        }
      }
      else
      {
        editingControl.Copy();
      }
    }


    private void mnuPaste_Click(object sender, EventArgs e)
    {
      DataGridView dataGridView = dgvLang;
      TextBox editingControl = dataGridView.EditingControl as TextBox;
      if (object.ReferenceEquals(editingControl, null))
      {
        DataGridViewSelectedCellCollection cells = dataGridView.SelectedCells;
        if (cells.Count > 0)
        {
          DataGridViewCell cell = dataGridView.SelectedCells[0];
          if (!cell.ReadOnly && Clipboard.ContainsText())
          {
            string strContent = Clipboard.GetText();
            // Setting Value directly does not go through edit mode, so CellEndEdit does not fire
            // and Modified is set here instead. Read-only cells, such as Identifier and File, are
            // skipped.
            cell.Value = strContent;
            Modified = true;
          }
        }
      }
      else
      {
        editingControl.Paste();
      }
    }


    private void mnuSelectIcon_Click(object sender, EventArgs e)
    {
      // Runs only when FontFile names an existing file. It is written as the per-user EUDC font
      // for code page 1252 under two value names, with the writes wrapped in
      // Functions.EnableEUDC(false) and (true), and then Character Map is opened.
      if (File.Exists(FontFile))
      {
        Functions.EnableEUDC(false);

        Registry.SetValue(@"HKEY_CURRENT_USER\EUDC\1252", "Norlerex Icon", FontFile);
        Registry.SetValue(@"HKEY_CURRENT_USER\EUDC\1252", "SystemDefaultEUDCFont", FontFile);

        Functions.EnableEUDC(true);

        System.Diagnostics.Process.Start("charmap.exe");
      }
    }


    private void mnuReload_Click(object sender, EventArgs e)
    {
      // Reloading replaces every row, so DataGridViewFiltering.DoFilter is run afterwards on the
      // new rows.
      LoadFile();
      DataGridViewFiltering.DoFilter(dgvLang);
    }


    // Event raising methods
    private void OnControlModified()
    {
      if (ControlModified != null)
      {
        ControlModified(this);
      }
    }

    private void OnControlError(string strMessage)
    {
      // Without an ErrorHandler subscriber, the message is shown in a modal error box titled with
      // the control's Text.
      if (object.ReferenceEquals(ControlError, null))
      {
        MessageBox.Show(this, strMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      else
      {
        ControlError(this, strMessage);
      }
    }


    #region Component Designer generated code

    private IContainer components;
    private DataGridView dgvLang;
    private ContextMenuStrip ctxLang;
    private ToolStripMenuItem mnuSort;
    private ToolStripMenuItem mnuSortDescending;
    private ToolStripMenuItem mnuSortAscending;
    private ToolStripSeparator mnuSep2;
    private ToolStripMenuItem mnuDefineFilter;
    private ToolStripMenuItem mnuClearFilter;
    private ToolStripSeparator mnuSep3;
    private ToolStripMenuItem mnuCopy;
    private ToolStripSeparator mnuSep4;
    private ToolStripMenuItem mnuReload;
    private ToolStripMenuItem mnuSearch;
    private ToolStripMenuItem mnuClearSearch;
    private ToolStripMenuItem mnuNextSearch;
    private ToolStripMenuItem mnuPrevSearch;
    private ToolStripSeparator mnuSep1;
    private ToolStripMenuItem mnuPaste;
    private ToolStripMenuItem mnuSelectIcon;
    private ToolStripSeparator mnuSep5;
    private DataGridViewTextBoxColumn colId;
    private DataGridViewTextBoxColumn colFile;

    /// <summary>
    /// Rows cannot be added or deleted by the user, so rows come only from LoadFile and SetContent.
    /// The Identifier and File columns are read-only, and single selection makes SelectedCells[0]
    /// the selected cell.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      this.dgvLang = new DataGridView();
      this.ctxLang = new ContextMenuStrip(this.components);
      this.mnuSearch = new ToolStripMenuItem();
      this.mnuClearSearch = new ToolStripMenuItem();
      this.mnuNextSearch = new ToolStripMenuItem();
      this.mnuPrevSearch = new ToolStripMenuItem();
      this.mnuSep1 = new ToolStripSeparator();
      this.mnuSort = new ToolStripMenuItem();
      this.mnuSortDescending = new ToolStripMenuItem();
      this.mnuSortAscending = new ToolStripMenuItem();
      this.mnuSep2 = new ToolStripSeparator();
      this.mnuDefineFilter = new ToolStripMenuItem();
      this.mnuClearFilter = new ToolStripMenuItem();
      this.mnuSep3 = new ToolStripSeparator();
      this.mnuSelectIcon = new ToolStripMenuItem();
      this.mnuSep4 = new ToolStripSeparator();
      this.mnuCopy = new ToolStripMenuItem();
      this.mnuPaste = new ToolStripMenuItem();
      this.mnuSep5 = new ToolStripSeparator();
      this.mnuReload = new ToolStripMenuItem();
      this.colId = new DataGridViewTextBoxColumn();
      this.colFile = new DataGridViewTextBoxColumn();
      ((ISupportInitialize)this.dgvLang).BeginInit();
      this.ctxLang.SuspendLayout();
      this.SuspendLayout();
      // 
      // dgvLang
      // 
      this.dgvLang.AllowUserToAddRows = false;
      this.dgvLang.AllowUserToDeleteRows = false;
      this.dgvLang.AllowUserToResizeRows = false;
      this.dgvLang.BackgroundColor = SystemColors.Window;
      this.dgvLang.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvLang.Columns.AddRange(new DataGridViewColumn[] { this.colId, this.colFile });
      this.dgvLang.ContextMenuStrip = this.ctxLang;
      this.dgvLang.Dock = DockStyle.Fill;
      this.dgvLang.Location = new Point(0, 0);
      this.dgvLang.MultiSelect = false;
      this.dgvLang.Name = "dgvLang";
      this.dgvLang.RowHeadersVisible = false;
      this.dgvLang.Size = new Size(707, 308);
      this.dgvLang.TabIndex = 0;
      this.dgvLang.CellEndEdit += this.dgvLang_CellEndEdit;
      this.dgvLang.CellMouseDown += this.dgvLang_CellMouseDown;
      this.dgvLang.CellValidating += this.dgvLang_CellValidating;
      this.dgvLang.ColumnHeaderMouseClick += this.dgvLang_ColumnHeaderMouseClick;
      this.dgvLang.ColumnHeaderMouseDoubleClick += this.dgvLang_ColumnHeaderMouseDoubleClick;
      this.dgvLang.EditingControlShowing += this.dgvLang_EditingControlShowing;
      // 
      // ctxLang
      // 
      this.ctxLang.Items.AddRange(new ToolStripItem[] {
        this.mnuSearch, this.mnuClearSearch, this.mnuNextSearch, this.mnuPrevSearch, this.mnuSep1,
        this.mnuSort, this.mnuSep2, this.mnuDefineFilter, this.mnuClearFilter, this.mnuSep3,
        this.mnuSelectIcon, this.mnuSep4, this.mnuCopy, this.mnuPaste, this.mnuSep5, this.mnuReload });
      this.ctxLang.Name = "ctxGobal";
      this.ctxLang.Size = new Size(208, 276);
      this.ctxLang.Opening += this.ctxLang_Opening;
      // 
      // mnuSearch
      // 
      this.mnuSearch.Image = Properties.Resources.Search16x16;
      this.mnuSearch.Name = "mnuSearch";
      this.mnuSearch.ShortcutKeys = Keys.Control | Keys.F;
      this.mnuSearch.Size = new Size(207, 22);
      this.mnuSearch.Text = "Search...";
      this.mnuSearch.ToolTipText = "Search for text";
      this.mnuSearch.Click += this.mnuSearch_Click;
      // 
      // mnuClearSearch
      // 
      this.mnuClearSearch.Name = "mnuClearSearch";
      this.mnuClearSearch.ShortcutKeys = Keys.Control | Keys.Delete;
      this.mnuClearSearch.Size = new Size(207, 22);
      this.mnuClearSearch.Text = "Clear Search";
      this.mnuClearSearch.ToolTipText = "Clear current search selection";
      this.mnuClearSearch.Click += this.mnuClearSearch_Click;
      // 
      // mnuNextSearch
      // 
      this.mnuNextSearch.Name = "mnuNextSearch";
      this.mnuNextSearch.ShortcutKeys = Keys.F3;
      this.mnuNextSearch.Size = new Size(207, 22);
      this.mnuNextSearch.Text = "Next Match";
      this.mnuNextSearch.ToolTipText = "Go to next match of current search";
      this.mnuNextSearch.Click += this.mnuNextSearch_Click;
      // 
      // mnuPrevSearch
      // 
      this.mnuPrevSearch.Name = "mnuPrevSearch";
      this.mnuPrevSearch.ShortcutKeys = Keys.Shift | Keys.F3;
      this.mnuPrevSearch.Size = new Size(207, 22);
      this.mnuPrevSearch.Text = "Previous Match";
      this.mnuPrevSearch.ToolTipText = "Go to previous match of current search";
      this.mnuPrevSearch.Click += this.mnuPrevSearch_Click;
      // 
      // mnuSep1
      // 
      this.mnuSep1.Name = "mnuSep1";
      this.mnuSep1.Size = new Size(204, 6);
      // 
      // mnuSort
      // 
      this.mnuSort.DropDownItems.AddRange(new ToolStripItem[] { this.mnuSortDescending, this.mnuSortAscending });
      this.mnuSort.Name = "mnuSort";
      this.mnuSort.Size = new Size(207, 22);
      this.mnuSort.Text = "Sort";
      this.mnuSort.ToolTipText = "Sort column";
      // 
      // mnuSortDescending
      // 
      this.mnuSortDescending.Name = "mnuSortDescending";
      this.mnuSortDescending.Size = new Size(136, 22);
      this.mnuSortDescending.Text = "Descending";
      this.mnuSortDescending.ToolTipText = "Sort column in descending order";
      this.mnuSortDescending.Click += this.mnuSortDescending_Click;
      // 
      // mnuSortAscending
      // 
      this.mnuSortAscending.Name = "mnuSortAscending";
      this.mnuSortAscending.Size = new Size(136, 22);
      this.mnuSortAscending.Text = "Ascending";
      this.mnuSortAscending.ToolTipText = "Sort column in ascending order";
      this.mnuSortAscending.Click += this.mnuSortAscending_Click;
      // 
      // mnuSep2
      // 
      this.mnuSep2.Name = "mnuSep2";
      this.mnuSep2.Size = new Size(204, 6);
      // 
      // mnuDefineFilter
      // 
      this.mnuDefineFilter.Image = Properties.Resources.Filter16x16;
      this.mnuDefineFilter.Name = "mnuDefineFilter";
      this.mnuDefineFilter.ShortcutKeys = Keys.Alt | Keys.F;
      this.mnuDefineFilter.Size = new Size(207, 22);
      this.mnuDefineFilter.Text = "Define Filter...";
      this.mnuDefineFilter.ToolTipText = "Enter a filter wildcard for the column";
      this.mnuDefineFilter.Click += this.mnuDefineFilter_Click;
      // 
      // mnuClearFilter
      // 
      this.mnuClearFilter.Name = "mnuClearFilter";
      this.mnuClearFilter.ShortcutKeys = Keys.Alt | Keys.Delete;
      this.mnuClearFilter.Size = new Size(207, 22);
      this.mnuClearFilter.Text = "Clear Filter";
      this.mnuClearFilter.ToolTipText = "Clear the filter selection of the column";
      this.mnuClearFilter.Click += this.mnuClearFilter_Click;
      // 
      // mnuSep3
      // 
      this.mnuSep3.Name = "mnuSep3";
      this.mnuSep3.Size = new Size(204, 6);
      // 
      // mnuSelectIcon
      // 
      this.mnuSelectIcon.Name = "mnuSelectIcon";
      this.mnuSelectIcon.ShortcutKeys = Keys.Alt | Keys.S;
      this.mnuSelectIcon.Size = new Size(207, 22);
      this.mnuSelectIcon.Text = "&Select Icons...";
      this.mnuSelectIcon.ToolTipText = "Open char map to select user defined icons";
      this.mnuSelectIcon.Click += this.mnuSelectIcon_Click;
      // 
      // mnuSep4
      // 
      this.mnuSep4.Name = "mnuSep4";
      this.mnuSep4.Size = new Size(204, 6);
      // 
      // mnuCopy
      // 
      this.mnuCopy.Image = Properties.Resources.Copy16x16;
      this.mnuCopy.Name = "mnuCopy";
      this.mnuCopy.ShortcutKeys = Keys.Control | Keys.C;
      this.mnuCopy.Size = new Size(207, 22);
      this.mnuCopy.Text = "&Copy";
      this.mnuCopy.ToolTipText = "Copy content of current cell into clipboard";
      this.mnuCopy.Click += this.mnuCopy_Click;
      // 
      // mnuPaste
      // 
      this.mnuPaste.Image = Properties.Resources.Paste16x16;
      this.mnuPaste.Name = "mnuPaste";
      this.mnuPaste.ShortcutKeys = Keys.Control | Keys.V;
      this.mnuPaste.Size = new Size(207, 22);
      this.mnuPaste.Text = "Paste";
      this.mnuPaste.ToolTipText = "Paste content from clipboard into current cell";
      this.mnuPaste.Click += this.mnuPaste_Click;
      // 
      // mnuSep5
      // 
      this.mnuSep5.Name = "mnuSep5";
      this.mnuSep5.Size = new Size(204, 6);
      // 
      // mnuReload
      // 
      this.mnuReload.Image = Properties.Resources.Refresh16x16;
      this.mnuReload.Name = "mnuReload";
      this.mnuReload.ShortcutKeys = Keys.F5;
      this.mnuReload.Size = new Size(207, 22);
      this.mnuReload.Text = "&Reload";
      this.mnuReload.ToolTipText = "Reload file content ";
      this.mnuReload.Click += this.mnuReload_Click;
      // 
      // colId
      // 
      this.colId.HeaderText = "Identifier";
      this.colId.Name = "colId";
      this.colId.ReadOnly = true;
      this.colId.Width = 80;
      // 
      // colFile
      // 
      this.colFile.HeaderText = "File";
      this.colFile.Name = "colFile";
      this.colFile.ReadOnly = true;
      // 
      // HMILanguageControl
      // 
      this.AutoScaleDimensions = new SizeF(7F, 14F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.dgvLang);
      this.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.Name = "HMILanguageControl";
      this.Size = new Size(707, 308);
      this.Load += this.HMILanguageControl_Load;
      ((ISupportInitialize)this.dgvLang).EndInit();
      this.ctxLang.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
