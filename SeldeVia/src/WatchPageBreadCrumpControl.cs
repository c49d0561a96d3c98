using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using RainbowData;

namespace SeldeVia {
  /// <summary>
  /// Bread Crump style page navigation
  /// </summary>
  internal sealed partial class WatchPageBreadCrumpControl : UserControl {
    /// <summary>
    /// Event argument for selection of a navigation item
    /// </summary>
    public class NodeEventArgs : EventArgs {
      public readonly string Path;

      /// <summary>constructs event argument containing selected path</summary>
      /// <param name="p">selected path</param>
      public NodeEventArgs(string p) {
        Path = p;
      }
    }

    /// <summary>
    /// Occurs when user selected navigation item on this control 
    /// </summary>
    public event EventHandler<NodeEventArgs> NodeSelection;

    /// <summary>
    /// Constructs an instance of WatchPageBreadCrumpControl
    /// </summary>
    public WatchPageBreadCrumpControl() {
      InitializeComponent();
    }
    /// <summary>sets the TreeView for navigation</summary>
    /// <value>reference to TreeView instance contains watch pages</value>
    public TreeNode Tree { private get; set; }
    /// <summary>sets the data for this navigation control</summary>
    /// <value>reference to Watch Pages database</value>
    public WatchData Data { private get; set; }

    /// <summary>
    /// Rebuilds a new navigation item
    /// </summary>
    /// <param name="path">new path for navigation items</param>
    public void SetNode(string path) {
      // Every call rebuilds the whole bar from path, so no items from an earlier path survive.
      tsBreadCrump.Items.Clear();

      StringBuilder snp = new StringBuilder((tsBreadCrump.Items.Count) * 20);
      // Segments are split on '/'. Within a segment, only the text before '|' is the page name
      // used for lookup, but the whole segment is kept in the prefix. For "a/b|x/c" the prefixes
      // are "a", "a/b|x" and "a/b|x/c".
      string[] paths = path.Split('/');

      foreach (string p in paths) {
        if (snp.Length > 0) {
          snp.Append('/');
        }

        string[] sx = p.Split('|');
        string px = sx[0];

        snp.Append(p);
        string np = snp.ToString();

        WatchPage wp = Data.GetPage(px);

        // This is the drop-down added for the previous segment. If it already lists siblings, the
        // entry for the current prefix is made bold. If it is empty, the current page is added to
        // it as a single bold entry tagged with the full path.
        var lsti = tsBreadCrump.Items.OfType<ToolStripDropDownButton>().LastOrDefault();
        if (!ReferenceEquals(lsti, null)) {
          if (lsti.DropDownItems.Count > 0) {
            var mi = lsti.DropDownItems.OfType<ToolStripMenuItem>().FirstOrDefault(tsmi => string.Equals(np, tsmi.Tag as string));
            if (!ReferenceEquals(mi, null)) {
              mi.Font = new Font(mi.Font, FontStyle.Bold);
            }
          } else if (!ReferenceEquals(wp, null)) {
            var mi = new ToolStripMenuItem(wp.TextName,
                                           null,
                                           NodeButtonClicked)
                     { Overflow = ToolStripItemOverflow.AsNeeded, Tag = path, ToolTipText = wp.Name};
            mi.Font = new Font(mi.Font, FontStyle.Bold);
            lsti.DropDownItems.Add(mi);
          }
        }
        // Items are added only when Tree is set; with no Tree the bar stays empty.
        if (!ReferenceEquals(Tree, null)) {
          // The lookup uses the whole segment, including any '|' part.
          var tn = WatchPageNavigationControl.FindNodeByName(Tree, p, WatchNode.PageType.Category);
          if (!ReferenceEquals(tn, null)) {
            var wn = tn.Tag as WatchNode;
            if (!ReferenceEquals(wn, null)) {
              ToolStripButton bt;
              tsBreadCrump.Items.Add(bt = new ToolStripButton(tn.Text, null, NodeButtonClicked) { Tag = np, ToolTipText = wn.Inherit });
              // Every segment except the last is followed by a drop-down, so the bar alternates
              // button and drop-down and ends with a button.
              if (!string.Equals(path, np, StringComparison.CurrentCulture)) {
                var lst = tn.Nodes.Cast<TreeNode>().ToList();
                // A node with no children gets an empty drop-down, which the next segment fills.
                var tsi = lst.Count > 0 ? BuildItemList(np, lst) : BuildItemList(np);
                tsBreadCrump.Items.Add(tsi);
              }
            }
          } else if (!ReferenceEquals(wp, null)) {
            ToolStripButton bt;
            tsBreadCrump.Items.Add(bt = new ToolStripButton(wp.TextName, null, NodeButtonClicked) { Tag = np, ToolTipText = px });
            if (!string.Equals(path, np, StringComparison.CurrentCulture)) {
              var tsi = BuildItemPage(np, wp);
              tsBreadCrump.Items.Add(tsi);
            }
          }
        }
      }
    }
    /// <summary>
    /// Builds a singular navigation item
    /// </summary>
    /// <returns>the new navigation item</returns>
    private ToolStripDropDownButton BuildItem() {
      // Only the arrow is shown. The 400 pixel height cap makes long sibling lists scroll instead
      // of growing off screen.
      var dr = new ToolStripDropDownButton("")
               {
                 DisplayStyle = ToolStripItemDisplayStyle.None,
                 DropDown = new ToolStripDropDownMenu {
                   LayoutStyle = ToolStripLayoutStyle.Table,
                   MaximumSize = new Size(1000, 400)
                 }
               };
      dr.DropDown.MouseWheel += DropDownMouseWheel;
      // Focus is taken on mouse enter so that wheel input reaches this menu.
      dr.DropDown.MouseEnter += DropDownMenuEnter;
      tsBreadCrump.Items.Add(dr);
      return dr;
    }
    /// <summary>
    /// Builds a root item from an existing page
    /// </summary>
    /// <param name="path">new path for navigation item</param>
    /// <param name="wp">watch page associated with navigation item</param>
    /// <returns>root of new navigation item</returns>
    private ToolStripItem BuildItemPage(string path, WatchPage wp) {
      var dr = BuildItem();
      var drr = new ToolStripMenuItem(
        wp.TextName,
        null,
        NodeButtonClicked)
                { Overflow = ToolStripItemOverflow.AsNeeded, Tag = path, ToolTipText = wp.Name};
      dr.DropDown.Items.Add(drr);
      return dr;
    }
    /// <summary>
    /// Builds a item from a list of page items
    /// </summary>
    /// <param name="path">new path for navigation item</param>
    /// <param name="list">list of pages to use for navigation links</param>
    /// <returns>new navigation item root</returns>
    private ToolStripItem BuildItemList(string path, IEnumerable<TreeNode> list = null) {
      var dr = BuildItem();
      if (!ReferenceEquals(list, null)) {
        foreach (TreeNode tn in list) {
          var drr = new ToolStripMenuItem(
            tn.Text,
            null,
            NodeButtonClicked)
          {
            Overflow = ToolStripItemOverflow.AsNeeded
          };
          var wn = tn.Tag as WatchNode;
          if (!ReferenceEquals(wn, null)) {
            // With an empty path the entry navigates by Inherit, otherwise by Path. Nodes whose
            // Tag is not a WatchNode get no entry.
            drr.Tag = string.IsNullOrEmpty(path) ? wn.Inherit : wn.Path;
            drr.ToolTipText = wn.Inherit;
            dr.DropDown.Items.Add(drr);
          }
        }
      }
      return dr;
    }

    /// <summary>raises control change event when a navigation item is clicked</summary>
    private void NodeButtonClicked(object sender, EventArgs e) {
      var tsi = sender as ToolStripItem;
      if (!ReferenceEquals(tsi, null)) {
        // A Tag that is not a string gives a null path, and the event is still raised.
        string path = tsi.Tag as string;
        OnNodeSelection(path);
      }
    }
    /// <summary>handles mouse wheel events in menu item</summary>
    private static void DropDownMouseWheel(object sender, MouseEventArgs e) {
      var tsdm = sender as ToolStripDropDownMenu;
      if (!ReferenceEquals(tsdm, null)) {
        if (e.Delta > 0) {
          WindowMessages.KeyUp();
        } else {
          WindowMessages.KeyDown();
        }
      }
    }
    /// <summary>handles form focus when mouse enters drop down menu</summary>
    private static void DropDownMenuEnter(object sender, EventArgs e) {
      var tsdm = sender as ToolStripDropDownMenu;
      if (!ReferenceEquals(tsdm, null)) {
        tsdm.Focus();
      }
    }
    /// <summary>raises control change event</summary>
    /// <param name="path">selected path of navigation item</param>
    private void OnNodeSelection(string path) {
      // The handler is copied to a local so an unsubscribe between the check and the call cannot
      // leave it null.
      EventHandler<NodeEventArgs> ns = NodeSelection;
      if (!ReferenceEquals(ns, null)) {
        var ea = new NodeEventArgs(path);
        ns(this, ea);
      }
    }
  }
}
