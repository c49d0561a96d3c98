using System;
using System.Windows.Forms;

namespace ListViewEx
{
  /// <summary>
  /// Data of a list view sub-item event: the item and the index of its sub-item.
  /// </summary>
  public class SubItemEventArgs : EventArgs
  {
    public SubItemEventArgs( ListViewItem item, int subItem )
    {
      Item = item;
      SubItem = subItem;
    }

    /// <summary>
    /// The item whose sub-item the event is about.
    /// </summary>
    public ListViewItem Item { get; private set; }

    /// <summary>
    /// Index of the sub-item in Item.SubItems.
    /// </summary>
    public int SubItem { get; private set; }
  }
}
