using System.Windows.Forms;

namespace ListViewEx
{
  /// <summary>
  /// Data of the end of a sub-item edit. DisplayText is written into the sub-item
  /// unless a handler sets Cancel.
  /// </summary>
  public class SubItemEndEditingEventArgs : SubItemEventArgs
  {
    public SubItemEndEditingEventArgs( ListViewItem item, int subItem, string displayText, bool cancel )
      : base( item, subItem )
    {
      DisplayText = displayText;
      Cancel = cancel;
    }

    /// <summary>
    /// The text of the editor; the old text when the user left the editor with Escape.
    /// </summary>
    public string DisplayText { get; private set; }

    /// <summary>
    /// True keeps the old text of the sub-item. Starts as true when the user pressed Escape.
    /// </summary>
    public bool Cancel { get; set; }
  }
}
