using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ListViewEx
{
  /// <summary>
  /// A ListView whose sub-items can be edited in place. StartEditing shows an editor over a
  /// sub-item; Enter or leaving the editor ends the edit with its text, Escape with the old text.
  /// </summary>
  public class ListViewEx : ListView
  {
    /// <summary>
    /// The editor that StartEditing shows; None leaves the sub-items read only.
    /// </summary>
    public enum EditorTypeEnum
    {
      None,
      TextBox
    }

    private TextBox _editor;
    private ListViewItem _editItem;
    private int _editSubItem;
    private ListViewItem[] _keptSelection;

    /// <summary>
    /// Raised by StartEditing before the editor is shown.
    /// </summary>
    public event SubItemEventHandler SubItemBeginEditing;

    /// <summary>
    /// Raised when an edit ends, before the text is written into the sub-item.
    /// </summary>
    public event SubItemEndEditingEventHandler SubItemEndEditing;

    /// <summary>
    /// The editor that StartEditing shows.
    /// </summary>
    public EditorTypeEnum EditorType { get; set; }

    /// <summary>
    /// Indexes of the columns whose header click sorts the list by their text; null sorts by none.
    /// </summary>
    public int[] SortableColumns { get; set; }

    /// <summary>
    /// True keeps the selection when a click hits no item.
    /// </summary>
    public bool KeepSelectionOnClick { get; set; }

    /// <summary>
    /// The column widths in column order, separated by commas ("100,80"). Setting it skips
    /// entries that are no number and columns without an entry.
    /// </summary>
    public string ColumnWidths
    {
      get
      {
        return string.Join( ",", Columns.Cast<ColumnHeader>().Select( c => c.Width.ToString( CultureInfo.InvariantCulture ) ) );
      }
      set
      {
        string[] widths = ( value ?? string.Empty ).Split( ',' );
        for ( int i = 0; i < widths.Length && i < Columns.Count; i++ )
        {
          int width;
          if ( int.TryParse( widths[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out width ) )
            Columns[i].Width = width;
        }
      }
    }

    /// <summary>
    /// Sizes every column to its content.
    /// </summary>
    public void ArrangeColumns()
    {
      AutoResizeColumns( ColumnHeaderAutoResizeStyle.ColumnContent );
    }

    /// <summary>
    /// Draws the insertion line of a drop along the top of rect.
    /// </summary>
    public static void DrawItemLine( Graphics g, Rectangle rect )
    {
      using ( Pen pen = new Pen( SystemColors.HotTrack, 2 ) )
      {
        g.DrawLine( pen, rect.Left, rect.Top, rect.Right, rect.Top );
      }
    }

    /// <summary>
    /// Returns the index of the sub-item at x, y, or -1; item gets the item there, or null.
    /// </summary>
    public int GetSubItemAt( int x, int y, out ListViewItem item )
    {
      ListViewHitTestInfo info = HitTest( x, y );
      item = info.Item;
      return ( item == null || info.SubItem == null ) ? -1 : item.SubItems.IndexOf( info.SubItem );
    }

    /// <summary>
    /// Raises SubItemBeginEditing and shows the editor of EditorType over the sub-item.
    /// An edit still open ends first, with the text of its editor.
    /// </summary>
    public void StartEditing( ListViewItem item, int subItem )
    {
      if ( EditorType != EditorTypeEnum.TextBox )
        return;
      EndEditing( true );
      SubItemBeginEditing?.Invoke( this, new SubItemEventArgs( item, subItem ) );
      if ( _editor == null )
      {
        _editor = new TextBox();
        _editor.KeyDown += Editor_KeyDown;
        _editor.LostFocus += ( sender, e ) => EndEditing( true );
        Controls.Add( _editor );
      }
      _editItem = item;
      _editSubItem = subItem;
      item.EnsureVisible();
      Rectangle bounds = item.SubItems[subItem].Bounds;
      _editor.Bounds = new Rectangle( bounds.X, bounds.Y, Columns[subItem].Width, bounds.Height );
      _editor.Text = item.SubItems[subItem].Text;
      _editor.Visible = true;
      _editor.BringToFront();
      _editor.Focus();
      _editor.SelectAll();
    }

    private void Editor_KeyDown( object sender, KeyEventArgs e )
    {
      if ( e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape )
      {
        e.SuppressKeyPress = true;
        EndEditing( e.KeyCode == Keys.Enter );
      }
    }

    /// <summary>
    /// Hides the editor and raises SubItemEndEditing; unless a handler cancels, the sub-item
    /// gets DisplayText. Without accept, DisplayText is the old text and Cancel starts as true.
    /// </summary>
    private void EndEditing( bool accept )
    {
      if ( _editItem == null )
        return;
      ListViewItem item = _editItem;
      _editItem = null;
      _editor.Visible = false;
      string text = accept ? _editor.Text : item.SubItems[_editSubItem].Text;
      SubItemEndEditingEventArgs args = new SubItemEndEditingEventArgs( item, _editSubItem, text, !accept );
      SubItemEndEditing?.Invoke( this, args );
      if ( !args.Cancel )
        item.SubItems[args.SubItem].Text = args.DisplayText;
    }

    protected override void OnColumnClick( ColumnClickEventArgs e )
    {
      if ( SortableColumns != null && SortableColumns.Contains( e.Column ) )
      {
        Func<ListViewItem, string> text = it => ( e.Column < it.SubItems.Count ) ? it.SubItems[e.Column].Text : string.Empty;
        ListViewItemSorter = Comparer<ListViewItem>.Create( ( a, b ) => string.Compare( text( a ), text( b ), StringComparison.CurrentCulture ) );
      }
      base.OnColumnClick( e );
    }

    /// <summary>
    /// With KeepSelectionOnClick, a click that hits no item remembers the selection here and
    /// OnMouseUp selects it again.
    /// </summary>
    protected override void OnMouseDown( MouseEventArgs e )
    {
      _keptSelection = ( KeepSelectionOnClick && GetItemAt( e.X, e.Y ) == null ) ? SelectedItems.Cast<ListViewItem>().ToArray() : null;
      base.OnMouseDown( e );
    }

    protected override void OnMouseUp( MouseEventArgs e )
    {
      if ( _keptSelection != null )
      {
        foreach ( ListViewItem item in _keptSelection )
          item.Selected = true;
        _keptSelection = null;
      }
      base.OnMouseUp( e );
    }
  }
}
