using System.Windows.Forms;

namespace ListViewEx
{
    /// <summary>
    /// Represents the method that will handle an ItemChanging event,
    /// defined when the Selection of an item changes.
    /// </summary>
    public delegate void SelectedIndexChangingEventHander(object sender, ItemChangingEventArgs e);
}
