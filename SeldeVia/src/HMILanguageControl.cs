/*
 * Shows a tab-separated language file in a grid, one row per numeric identifier, with an
 * identifier column, a file column and one column per language, and writes it back. The host sets
 * Languages and calls UpdateHeader to build the columns, then sets LangFile and calls LoadFile;
 * Save later writes the grid back to the same path. Edits, pastes and padding on load raise
 * ControlModified through the Modified property, and I/O or format errors go to ControlError, or
 * to a message box if nobody listens. Search, sort, filter, clipboard and reload actions come from
 * the context menu and act on the column last clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using System.Linq;
using System.Text;

using RainbowData;

using w = System.Windows.Forms;

namespace SeldeVia
{
  public sealed partial class HmiLanguageControl : UserControl, IModifiable
  {
    public HmiLanguageControl()
    {
      InitializeComponent();

      // Taken straight after InitializeComponent, so it counts only the designer's identifier and
      // file columns (2); LoadFile skips any line with fewer fields than this, even after
      // UpdateHeader has added language columns.
      _initNum = dgvLang.ColumnCount;

      _dlgSearch.ControlSearch += dlgSearch_ControlSearch;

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

    private const string PropertyCategory = "Misc";

    private bool _modified;

    private readonly int _initNum;

    //--- IModifiable: beg ---
    /// <summary>
    /// Occurs when the control has been modified.
    /// </summary>
    public event EventHandler<ModifiedEventArgs> ControlModified;

    /// <summary>
    /// Gets or sets the control modified state.
    /// </summary>
    [Browsable(false)]
    [Category(PropertyCategory)]
    public bool Modified
    {
      get
      {
        return _modified;
      }
      set
      {
        // Setting true asks ControlModified listeners first, and a listener may turn the flag back
        // to false; setting false stores false without raising the event.
        _modified = OnControlModified(value);
      }
    }

    /// <summary>
    /// Occurs when the control could not handle an operation.
    /// </summary>
    public event EventHandler<ErrorMessageEventArgs> ControlError;
    //--- IModifiable: end ---


    [Browsable(false)]
    [Category(PropertyCategory)]
    public string[] Languages
    {
      // Must be set before UpdateHeader, which loops over it to add one column per language in
      // this order.
      private get;
      set;
    }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public string LangFile
    {
      private get;
      set;
    }

    [Browsable(false)]
    [Category(PropertyCategory)]
    public string FontFolder
    {
      private get;
      set;
    }


    /// <summary>
    /// Returns every cell of the first row whose identifier matches, in column order, with null
    /// cells as empty strings; returns null if no row matches.
    /// </summary>
    public string[] GetContent(string strId)
    {
      string[] content = null;
      int iRow = FindId(strId);
      if (iRow >= 0)
      {
        var cellInfo = new List<string>(dgvLang.ColumnCount);

        for (int c = 0; c < dgvLang.ColumnCount; c++)
        {
          cellInfo.Add(Convert.ToString(dgvLang[c, iRow].Value, CultureInfo.InvariantCulture));
        }
        content = cellInfo.ToArray();
      }
      return content;
    }

    /// <summary>
    /// Adds an empty row when the identifier is not found; values beyond the column count are
    /// dropped, and cells past the end of line keep their old values. Modified is not changed.
    /// </summary>
    public void SetContent(string strId, string[] line)
    {
      int iRow = FindId(strId);
      if (iRow < 0)
      {
        iRow = dgvLang.Rows.Add();
      }
      for (int c = 0; c < line.Length && c < dgvLang.ColumnCount; c++)
      {
        dgvLang[c, iRow].Value = line[c];
      }
    }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public void UpdateHeader()
    {
      // Rebuilding the columns also rebuilds every row's cells, so call this before LoadFile,
      // which shapes each line to the current column count.
      dgvLang.Columns.Clear();

      dgvLang.Columns.Add(new DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader(colId, null));
      dgvLang.Columns.Add(new DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader(colFile, null));

      foreach (var language in Languages)
      {
        dgvLang.Columns.Add(new DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader(language, null));
      }
    }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public void LoadFile()
    {
      if (!string.IsNullOrEmpty(LangFile))
      {
        // Rows are cleared before the file is opened, so a failed open leaves the grid empty.
        dgvLang.Rows.Clear();

        var csv = new Csv
        {
          Comment = string.Empty,
          Delimiter = '\t'.ToString(CultureInfo.InvariantCulture),
          Quotes = '"'.ToString(CultureInfo.InvariantCulture),
          Space = string.Empty
        };

        try
        {
          using (FileStream fs = File.Open(LangFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
          using (var sr = new StreamReader(fs,true))
          {
            // The first line is the header written by Save and is skipped; the columns come from
            // UpdateHeader, not from the file.
            sr.ReadLine();

            bool changed = false;

            var line = 1;
            while (!sr.EndOfStream)
            {
              var rawLine = sr.ReadLine();
              if (!String.IsNullOrEmpty(rawLine))
              {
                var backVal = csv.ParseLine(rawLine);
                if (backVal.Count >= _initNum)
                {
                  int cCount = dgvLang.Columns.Count;
                  // Missing language fields are filled from the file field. Example: with four
                  // columns (id, file, en, de) the line "7, main, hello" has 3 fields, so "main"
                  // is added as the fourth and the control is flagged as changed.
                  for (int c = backVal.Count; c < cCount; c++)
                  {
                    backVal.Add(backVal[1]);
                    changed = true;
                  }
                  // Extra fields beyond the grid's columns are cut off, which also counts as a
                  // change that needs saving.
                  if (backVal.Count > cCount)
                  {
                    backVal.RemoveRange(cCount, backVal.Count - cCount);
                    changed = true;
                  }

                  int newRow = dgvLang.Rows.Add();
                  var row = dgvLang.Rows[newRow].Cells;

                  for (int i = 0; i < backVal.Count; i++)
                  {
                    // Only the identifier is trimmed; text values keep their spaces.
                    row[i].Value = (i == 0 ? backVal[i].Trim() : backVal[i]);
                  }
                }
              }
              line++;
            }

            // Modified is set once after the whole file is read, so a padded or cut file raises
            // ControlModified a single time.
            if (changed)
            {
              Modified = true;
            }
          }
        }
        catch (FileNotFoundException fe)
        {
          OnControlError(String.Format("File={0}, Error={1}", fe.FileName, fe.Message));
        }
        catch (IOException ioex)
        {
          OnControlError(string.Format("{0} Close the other process, please.", ioex.Message));
        }
      }
    }

    [Browsable(false)]
    [Category(PropertyCategory)]
    public bool Save()
    {
      var backVal = false;

      if (!String.IsNullOrEmpty(LangFile))
      {
        var csv = new Csv
        {
          Comment = string.Empty,
          Delimiter = '\t'.ToString(CultureInfo.InvariantCulture),
          Quotes = '"'.ToString(CultureInfo.InvariantCulture),
          Space = string.Empty
        };

        try
        {
          // Keyed by the numeric identifier, so rows are written in ascending identifier order
          // whatever the grid's current sort.
          var list = new SortedList<int, string[]>();

          foreach (var row in dgvLang.Rows.Cast<DataGridViewRow>())
          {
            // Each empty cell takes the file column's value, the same fallback LoadFile uses for
            // missing fields.
            var rg = row.Cells.Cast<DataGridViewCell>().Select(cell => ReferenceEquals(cell.Value, null) ? row.Cells[1] :  cell);   

            var lvs = rg.Select(c => Convert.ToString(c.Value, CultureInfo.InvariantCulture)).ToList();
            if (lvs.Count >= 2)
            {
              // Identifiers must be numeric. A duplicate identifier makes SortedList.Add throw
              // ArgumentException, and a non-numeric one throws FormatException; both are reported
              // as a control error before the file is opened, so the file stays unchanged.
              var id = Convert.ToInt32(lvs[0]);
              list.Add(id, lvs.ToArray());
            }
          }

          // All rows are converted before this point, so an identifier error stops the save before
          // FileMode.Create truncates the file.
          using (FileStream fs = File.Open(LangFile, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
          using (var sw = new StreamWriter(fs, Encoding.Unicode))
          {
            // The header line repeats the trimmed column titles, and LoadFile skips it on read.
            var sLine = csv.BuildLine(Enumerable.Select(dgvLang.Columns.Cast<DataGridViewColumn>(), c => c.HeaderText.Trim()));
            sw.WriteLine(sLine);

            foreach (var msg in list.Select(entry => csv.BuildLine(entry.Value)))
            {
              sw.WriteLine(msg);
            }
          }

          // Reset to unmodified
          Modified = false;
          // Save returns true only when this point is reached; every caught error leaves it false
          // and Modified unchanged.
          backVal = true;
        }
        catch (IOException ioex)
        {
          OnControlError(string.Format("{0} Close the other process, please.", ioex.Message));
        }
        catch (ArgumentException ex)
        {
          OnControlError(ex.Message);
        }
        catch (FormatException ex)
        {
          OnControlError(ex.Message);
        }
      }
      return backVal;
    }

    [Browsable(false)]
    [Category(PropertyCategory)]
    public void Stop()
    {
      // Clears the grid's filter through DataGridViewFiltering, passing -1 instead of a column
      // index.
      DataGridViewFiltering.ClearFilter(dgvLang, true, -1);
    }

    /// <summary>
    /// Linear scan of the identifier column; identifiers are compared as numbers, so "007" and "7"
    /// match, and the first matching row wins. Returns -1 if none matches.
    /// </summary>
    private int FindId(int iId)
    {
      int iRow = -1;
      for (int r = 0; r < dgvLang.RowCount; r++)
      {
        DataGridViewCell cell = dgvLang[0, r];
        int locatedId = ConvertString.ToInt32( cell.Value.ToString().Trim() );
        if (iId == locatedId)
        {
          iRow = r;
          break;
        }
      }
      return iRow;
    }

    private int FindId(string strId)
    {
      int iId = ConvertString.ToInt32(strId.Trim());
      return FindId(iId);
    }

    /// <summary>
    /// The dialog is modeless and reused: if it is already open it is brought forward, otherwise it
    /// is set up for this grid and shown owned by it.
    /// </summary>
    void Search()
    {
      if (_dlgSearch.Visible)
      {
        _dlgSearch.Activate();
      }
      else
      {
        _dlgSearch.Settings(dgvLang);
        _dlgSearch.Show(dgvLang);
      }
    }

    /// <summary>
    /// Index of the column last clicked by cell or header, read by the sort and filter menu items;
    /// -1 until then.
    /// </summary>
    private int _curColumn = -1;

    private readonly DataGridViewSearchForm.CellSearchList _searchList = new DataGridViewSearchForm.CellSearchList();
    private readonly DataGridViewSearchForm _dlgSearch = new DataGridViewSearchForm();

    /// <summary>
    /// Runs when the search dialog reports a search: its results are copied, the grid jumps to the
    /// current match, and focus ends on the grid.
    /// </summary>
    void dlgSearch_ControlSearch(object sender, EventArgs e)
    {
      _searchList.Set(_dlgSearch.SearchList, _dlgSearch.Wrap);
      SearchShow();
      ctxLang.Show(dgvLang.PointToScreen(dgvLang.Location));
      ctxLang.Hide();
      dgvLang.Select();
      dgvLang.Focus();
    }

    private void SearchShow()
    {
      if (_searchList.IsValid)
      {
        dgvLang.CurrentCell = _searchList.Get();
      }
    }

    /// <summary>
    /// The cursor moves before the cell is selected, so each call shows the next match; nothing
    /// happens while no search result is held.
    /// </summary>
    private void SearchNext()
    {
      if (_searchList.IsValid)
      {
        _searchList.Next();
        SearchShow();
      }
    }

    private void SearchPrev()
    {
      if (_searchList.IsValid)
      {
        _searchList.Prev();
        SearchShow();
      }
    }


    private void HMILanguageControl_Load(object sender, EventArgs e)
    {
      _dlgSearch.ReferenceControl = dgvLang;
    }

    private void dgvLang_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
    {
      // Sort by string is wrong, like
      // 4999
      // 56
      // 5998
      // Convert strings into number and compare it
      if (e.Column.Index == 0) // first column contains id
      {
        var cell1 = e.CellValue1.ToString();
        var cell2 = e.CellValue2.ToString();

        var iValue1 = ConvertString.ToInt32(cell1);
        var iValue2 = ConvertString.ToInt32(cell2);

        // Numeric compare of identifiers: 56 sorts before 4999 and 5998, where a text compare
        // would put it between them. Other columns keep the grid's default comparison.
        e.SortResult = (iValue1 - iValue2);
        e.Handled = true;
      }
    }

    private void dgvLang_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
      _curColumn = e.ColumnIndex;
    }

    /// <summary>
    /// Indicates wheter focus is leaved by arrow keys whn editing a cell
    /// </summary>
    private bool _leaveByArrow;

    /// <summary>
    /// Covers only typing in a cell; pasting outside edit mode sets Modified in mnuPaste_Click.
    /// </summary>
    private void dgvLang_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      Modified = true;
    }

    private void dgvLang_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
      var tb = e.Control as TextBox;
      if (!ReferenceEquals(tb, null))
      {
        // The grid reuses its editing TextBox, so the handler is removed before it is added to
        // keep it from running twice.
        tb.PreviewKeyDown -= tb_KeyDown;
        tb.PreviewKeyDown += tb_KeyDown;
      }
    }

    private void tb_KeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      // Any other key clears the flag, so only an arrow key pressed last counts.
      _leaveByArrow = (e.KeyData == Keys.Up) || (e.KeyData == Keys.Down) ||
                      (e.KeyData == Keys.Left) || (e.KeyData == Keys.Right);
    }

    private void dgvLang_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
      // After an arrow key, the next validation is cancelled once, keeping the current cell
      // instead of letting the arrow move on; the flag is reset so later validations pass.
      if (_leaveByArrow)
      {
        _leaveByArrow = false;
        e.Cancel = true;
      }
    }


    private void dgvLang_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      _curColumn = e.ColumnIndex;
      // Stores the column first so the Clear Filter and sort items act on this same column
      // afterwards.
      DataGridViewFiltering.DefineFilter(dgvLang, _curColumn);
    }

    private void dgvLang_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      _curColumn = e.ColumnIndex;
    }

    private void ctxLang_Opening(object sender, CancelEventArgs e)
    {
      mnuSortDescending.Checked = (dgvLang.SortOrder == SortOrder.Descending);
      mnuSortAscending.Checked = (dgvLang.SortOrder == SortOrder.Ascending);

      bool hasSelection = (dgvLang.SelectedCells.Count > 0);

      mnuCopy.Enabled = hasSelection;
      // Short-circuit order matters: SelectedCells[0] is read only when a cell is selected.
      mnuPaste.Enabled = hasSelection && !dgvLang.SelectedCells[0].ReadOnly && Clipboard.ContainsText();

      mnuClearSearch.Enabled = _searchList.IsValid;
      mnuNextSearch.Enabled = _searchList.IsValid;
      mnuPrevSearch.Enabled = _searchList.IsValid;
    }

    private void mnuSearch_Click(object sender, EventArgs e)
    {
      Search();
    }

    private void mnuClearSearch_Click(object sender, EventArgs e)
    {
      _searchList.Clear();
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
      if ((_curColumn >= 0) && (_curColumn < dgvLang.Columns.Count))
      {
        // Only columns of the filtering column type are sorted; after UpdateHeader every column is
        // one.
        var col = dgvLang.Columns[_curColumn] as DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader;
        if (!ReferenceEquals(col, null))
        {
          dgvLang.Sort(col, ListSortDirection.Descending);
        }
      }
    }

    private void mnuSortAscending_Click(object sender, EventArgs e)
    {
      if ((_curColumn >= 0) && (_curColumn < dgvLang.Columns.Count))
      {
        var col = dgvLang.Columns[_curColumn] as DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader;
        if (!ReferenceEquals(col, null))
        {
          dgvLang.Sort(col, ListSortDirection.Ascending);
        }
      }
    }

    private void mnuDefineFilter_Click(object sender, EventArgs e)
    {
      DataGridViewFiltering.DefineFilter(dgvLang, _curColumn);
    }

    private void mnuClearFilter_Click(object sender, EventArgs e)
    {
      DataGridViewFiltering.ClearFilter(dgvLang, true, _curColumn);
    }

    private void mnuCopy_Click(object sender, EventArgs e)
    {
      DataGridView grid = dgvLang;

      // While a cell is being edited, copy takes the text selected in the editor; otherwise it
      // takes the whole value of the first selected cell.
      var tb = grid.EditingControl as TextBox;
      if (ReferenceEquals(tb, null))
      {
        DataGridViewSelectedCellCollection cells = grid.SelectedCells;
        if (cells.Count > 0)
        {
          DataGridViewCell cell = grid.SelectedCells[0];
          if (!ReferenceEquals(cell.Value, null)) // cell.Value can be null
          {
            string text = cell.Value.ToString();
            Clipboard.SetText(text, TextDataFormat.UnicodeText);
          }
        }
      }
      else
      {
        tb.Copy();
      }
    }

    private void mnuPaste_Click(object sender, EventArgs e)
    {
      DataGridView grid = dgvLang;

      var tb = grid.EditingControl as TextBox;
      if (ReferenceEquals(tb, null))
      {
        DataGridViewSelectedCellCollection cells = grid.SelectedCells;
        if (cells.Count > 0)
        {
          DataGridViewCell cell = grid.SelectedCells[0];
          if (!cell.ReadOnly && Clipboard.ContainsText())
          {
            // Replaces the whole cell value, unlike paste in edit mode, which inserts into the
            // editor's text and is flagged when editing ends.
            cell.Value = Clipboard.GetText();
            Modified = true;
          }
        }
      }
      else
      {
        tb.Paste();
      }
    }

    private void mnuSelectIcon_Click(object sender, EventArgs e)
    {
      // Character Map is started only when Functions.CopyIcon reports success for FontFolder.
      bool bOK = Functions.CopyIcon(FontFolder);
      if (bOK)
      {
        System.Diagnostics.Process.Start("charmap.exe");
      }
    }


    private void mnuReload_Click(object sender, EventArgs e)
    {
      LoadFile();
      // Applies the current filter again to the freshly loaded rows.
      DataGridViewFiltering.DoFilter(dgvLang);
    }

    //--- IModifiable: Methods: beg ---
    private bool OnControlModified(bool modified)
    {
      // Read into a local once, so the null check and the call use the same delegate.
      EventHandler<ModifiedEventArgs> ev = ControlModified;
      if (modified && !ReferenceEquals(ev, null))
      {
        var e = new ModifiedEventArgs(true);
        ev(this, e);

        // Listeners can veto the modified state through e.Modified; the returned value is what the
        // Modified property stores.
        modified = e.Modified;
      }
      return modified;
    }

    private void OnControlError(string message)
    {
      EventHandler<ErrorMessageEventArgs> ev = ControlError;
      if (ReferenceEquals(ev, null))
      {
        // Without a ControlError listener the message is shown in a modal box titled with the
        // control's Text.
        MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      else
      {
        var e = new ErrorMessageEventArgs(message);
        ev(this, e);
      }
    }
    //--- IModifiable: Methods: end ---
  }
}
