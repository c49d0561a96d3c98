/*
 * Declares the delegate for handlers receiving sender and SubItemEventArgs.
 */
using System.Windows.Forms;

namespace ListViewEx
{
  public delegate void SubItemEventHandler( object sender, SubItemEventArgs e );
}
