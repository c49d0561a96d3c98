/*
 * Declares the delegate for handlers receiving sender and SubItemEndEditingEventArgs.
 */
using System.Windows.Forms;

namespace ListViewEx
{
  public delegate void SubItemEndEditingEventHandler( object sender, SubItemEndEditingEventArgs e );
}
