using System.ComponentModel;

namespace ListViewEx
{
  /// <summary>
  /// Data of an ItemChanging event, raised before the selection of an item changes;
  /// Cancel keeps the selection.
  /// </summary>
  public class ItemChangingEventArgs : CancelEventArgs
  {
  }
}
