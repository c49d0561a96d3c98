// Stand-in for the DataGridViewFiltering library: column headers that hold a wildcard filter for
// the rows of their grid, a grid that applies them, and static helpers for a plain DataGridView.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

/// <summary>
/// Filters the rows of a DataGridView by the wildcards ('*', '?', ignoring case) kept in its
/// column headers; a row stays visible when each filtered column's text matches as a whole.
/// </summary>
public static class DataGridViewFiltering
{
    /// <summary>
    /// Shows an input box on the header of the column; Enter or leaving it sets the filter,
    /// Escape keeps the old one.
    /// </summary>
    public static void DefineFilter(DataGridView dgv, int column)
    {
        if (column < 0 || column >= dgv.ColumnCount || !(dgv.Columns[column].HeaderCell is TextBoxHeaderCell cell)
            || (dgv is DataGridViewFilter f && !f.FilterEnabled))
        {
            return;
        }
        var box = new FilterBox { Text = cell.Filter, Bounds = dgv.GetCellDisplayRectangle(column, -1, false) };
        Action commit = () =>
        {
            if (box.Parent == null)
            {
                return;
            }
            dgv.Controls.Remove(box);
            dgv.BeginInvoke(new Action(box.Dispose));
            dgv.Focus();
            if (cell.Filter != box.Text.Trim())
            {
                cell.Filter = box.Text.Trim();
                dgv.InvalidateColumn(column);
                var changed = (dgv.Columns[column] as DataGridViewTextBoxColumnWithSpecialColumnHeader)?.ValueChanged;
                if (changed != null)
                {
                    changed(cell, EventArgs.Empty);
                }
                else
                {
                    DoFilter(dgv);
                }
            }
        };
        box.KeyDown += (s, e) =>
        {
            if (e.KeyCode == Keys.Escape)
            {
                box.Text = cell.Filter;
            }
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                commit();
            }
        };
        box.Leave += (s, e) => commit();
        dgv.Controls.Add(box);
        box.Focus();
    }

    /// <summary>
    /// Clears the filter of one column, or of all for -1; with update the rows are filtered again.
    /// </summary>
    public static void ClearFilter(DataGridView dgv, bool update, int column)
    {
        foreach (var col in dgv.Columns.Cast<DataGridViewColumn>().Where(c => column < 0 || c.Index == column))
        {
            if (col.HeaderCell is TextBoxHeaderCell cell)
            {
                cell.Filter = string.Empty;
            }
        }
        dgv.Invalidate();
        if (update)
        {
            DoFilter(dgv);
        }
    }

    public static void ClearFilter(DataGridView dgv, int column)
    {
        ClearFilter(dgv, true, column);
    }

    /// <summary>
    /// Shows the rows whose cells match every column filter, and hides the others.
    /// </summary>
    public static void DoFilter(DataGridView dgv)
    {
        var f = dgv as DataGridViewFilter;
        if (f != null && f.Suspend)
        {
            return;
        }
        var filters = (from DataGridViewColumn c in dgv.Columns
                       let cell = c.HeaderCell as TextBoxHeaderCell
                       where cell != null && cell.Filter.Length > 0 && (f == null || f.FilterEnabled)
                       select new
                       {
                           c.Index,
                           Regex = new Regex("^" + Regex.Escape(cell.Filter).Replace(@"\*", ".*").Replace(@"\?", ".") + "$",
                               RegexOptions.IgnoreCase | RegexOptions.Singleline)
                       }).ToList();
        foreach (DataGridViewRow row in dgv.Rows)
        {
            if (!row.IsNewRow)
            {
                row.Visible = filters.All(x => x.Regex.IsMatch(Convert.ToString(row.Cells[x.Index].Value)));
            }
        }
    }

    /// <summary>
    /// The input box of DefineFilter; it takes Enter and Escape before the grid does.
    /// </summary>
    class FilterBox : TextBox
    {
        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Enter || keyData == Keys.Escape || base.IsInputKey(keyData);
        }
    }

    /// <summary>
    /// A DataGridView whose filtering can be switched off and held while rows are loaded.
    /// </summary>
    public class DataGridViewFilter : DataGridView
    {
        bool _suspend;

        internal bool FilterEnabled { get; private set; } = true;

        /// <summary>
        /// While true, the layout is held and DoFilter does nothing.
        /// </summary>
        public bool Suspend
        {
            get { return _suspend; }
            set
            {
                if (_suspend == value)
                {
                    return;
                }
                _suspend = value;
                if (value)
                {
                    SuspendLayout();
                }
                else
                {
                    ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Switches the header filters on or off; off, DoFilter shows every row.
        /// </summary>
        public void SetFilter(bool enable)
        {
            FilterEnabled = enable;
        }

        public void DefineFilter(int column)
        {
            DataGridViewFiltering.DefineFilter(this, column);
        }

        public void ClearFilter(bool update, int column)
        {
            DataGridViewFiltering.ClearFilter(this, update, column);
        }

        public void DoFilter()
        {
            DataGridViewFiltering.DoFilter(this);
        }
    }

    /// <summary>
    /// A text column whose header keeps a filter; its handler is called when the filter is changed
    /// (without one, the grid filters itself).
    /// </summary>
    public class DataGridViewTextBoxColumnWithSpecialColumnHeader : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// Takes over name, header text, width, read-only and sort mode of a designer column.
        /// </summary>
        public DataGridViewTextBoxColumnWithSpecialColumnHeader(DataGridViewColumn column, EventHandler valueChanged)
            : this(column.HeaderText, valueChanged)
        {
            Name = column.Name;
            Width = column.Width;
            ReadOnly = column.ReadOnly;
            SortMode = column.SortMode;
        }

        public DataGridViewTextBoxColumnWithSpecialColumnHeader(string header, EventHandler valueChanged)
        {
            HeaderCell = new TextBoxHeaderCell();
            HeaderText = header;
            Name = header;
            ValueChanged = valueChanged;
        }

        internal EventHandler ValueChanged { get; }
    }

    /// <summary>
    /// A column header that keeps a filter wildcard and shows it after the header text.
    /// </summary>
    public class TextBoxHeaderCell : DataGridViewColumnHeaderCell
    {
        public string Filter { get; set; } = string.Empty;

        protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (Filter.Length > 0)
            {
                formattedValue = string.Format("{0} [{1}]", formattedValue, Filter);
            }
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue,
                errorText, cellStyle, advancedBorderStyle, paintParts);
        }
    }
}
