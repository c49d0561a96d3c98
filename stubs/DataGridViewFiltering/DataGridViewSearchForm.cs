// Stand-in for the DataGridViewSearchForm library: a modeless dialog that finds the cells of a
// DataGridView holding a text, and the list its caller steps through.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Search dialog: "Find" collects the visible cells of ReferenceControl that contain the text
/// (in one column or all) into SearchList and raises ControlSearch.
/// </summary>
public class DataGridViewSearchForm : Form
{
    readonly TextBox _text = new TextBox { Location = new Point(90, 12), Width = 220 };
    readonly ComboBox _column = new ComboBox { Location = new Point(90, 40), Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
    readonly CheckBox _case = new CheckBox { Location = new Point(12, 70), Width = 110, Text = "Match case" };
    readonly CheckBox _wrap = new CheckBox { Location = new Point(130, 70), Width = 120, Text = "Wrap around", Checked = true };
    readonly Label _result = new Label { Location = new Point(12, 104), Width = 130 };

    public DataGridViewSearchForm()
    {
        var find = new Button { Text = "Find", Location = new Point(154, 100) };
        var close = new Button { Text = "Close", Location = new Point(235, 100), DialogResult = DialogResult.Cancel };
        find.Click += (s, e) => Find();
        close.Click += (s, e) => Hide();
        Text = "Search";
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        ShowInTaskbar = false;
        ClientSize = new Size(322, 134);
        AcceptButton = find;
        CancelButton = close;
        Controls.AddRange(new Control[]
        {
            new Label { Text = "Find what:", Location = new Point(12, 15), Width = 75 }, _text,
            new Label { Text = "Look in:", Location = new Point(12, 43), Width = 75 }, _column,
            _case, _wrap, _result, find, close
        });
    }

    /// <summary>
    /// Occurs when a search has filled SearchList.
    /// </summary>
    public event EventHandler ControlSearch;

    public DataGridView ReferenceControl { get; set; }

    public bool Wrap
    {
        get { return _wrap.Checked; }
    }

    public List<DataGridViewCell> SearchList { get; private set; } = new List<DataGridViewCell>();

    /// <summary>
    /// Offers the columns of the grid to search in, all of them selected.
    /// </summary>
    public void Settings(DataGridView dgv)
    {
        _column.Items.Clear();
        _column.Items.Add("(all columns)");
        _column.Items.AddRange(dgv.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray());
        _column.SelectedIndex = 0;
    }

    void Find()
    {
        var dgv = ReferenceControl;
        if (dgv == null || _text.Text.Length == 0)
        {
            return;
        }
        var comparison = _case.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
        SearchList = (from DataGridViewRow row in dgv.Rows
                      where row.Visible
                      from DataGridViewCell cell in row.Cells
                      where cell.Visible && (_column.SelectedIndex <= 0 || cell.ColumnIndex == _column.SelectedIndex - 1)
                      where Convert.ToString(cell.Value).IndexOf(_text.Text, comparison) >= 0
                      select cell).ToList();
        _result.Text = SearchList.Count + " found";
        ControlSearch?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// The dialog is kept for the next search: closing only hides it.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        if (e.CloseReason == CloseReason.UserClosing)
        {
            e.Cancel = true;
            Hide();
        }
        base.OnFormClosing(e);
    }

    /// <summary>
    /// The cells found by a search, with the current one; Next and Prev step through them.
    /// </summary>
    public class CellSearchList
    {
        readonly List<DataGridViewCell> _cells = new List<DataGridViewCell>();
        int _index;
        bool _wrap;

        /// <summary>
        /// True while there is a current cell that is still shown in its grid.
        /// </summary>
        public bool IsValid
        {
            get { return _index < _cells.Count && _cells[_index].DataGridView != null && _cells[_index].Visible; }
        }

        public void Set(IEnumerable<DataGridViewCell> cells, bool wrap)
        {
            Clear();
            _cells.AddRange(cells);
            _wrap = wrap;
        }

        public DataGridViewCell Get()
        {
            return _cells[_index];
        }

        public void Next()
        {
            _index = _index + 1 < _cells.Count ? _index + 1 : _wrap ? 0 : _index;
        }

        public void Prev()
        {
            _index = _index > 0 ? _index - 1 : _wrap ? _cells.Count - 1 : _index;
        }

        public void Clear()
        {
            _cells.Clear();
            _index = 0;
        }
    }
}
