/*
 * A reusable search dialog. Settings hands it the object data, the mapping and the tree nodes. A
 * Search click trims the pattern and runs ObjectCompare.DoSearch from the root, or from the
 * selected node when that box is checked and a node was given. A search with matches raises
 * ControlSearch, and handlers read them through SearchList. A search without matches shows the
 * status text instead. Exit only hides the form, so the pattern and the matches survive until the
 * next Load or a Cancel close clears the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RainbowData.Objects;

namespace SeldeVia {
  internal sealed partial class ObjectSearchForm : Form {
    private const string PropertyCategory = "Misc";

    public event EventHandler ControlSearch;
    /// <summary>
    /// Holds both the data from Settings and the matches of the last search, which SearchList
    /// returns directly.
    /// </summary>
    private readonly ObjectBrowserControl.ObjectCompare _comp = new ObjectBrowserControl.ObjectCompare();
    private TreeNode _root;
    private TreeNode _selected;

    public ObjectSearchForm() {
      InitializeComponent();
    }

    [Browsable(false),
     Category(PropertyCategory)]
    public ObjectBrowserControl.ObjectSearch[] SearchList { get { return _comp.SearchList; } }

    public Control ReferenceControl { private get; set; }

    [Category(PropertyCategory),
     Browsable(false)]
    public bool Wrap { get { return chkWrap.Checked; } }

    /// <summary>pass the data and the tree to be searched</summary>
    public void Settings(ObjectTypeInformation oti, ObjectTypeDescription otd, ObjectInstanceData oid, Mapping mapping, TreeNode root, TreeNode selected) {
      _comp.ObjectTypeInformation = oti;
      _comp.ObjectTypeDescription = otd;
      _comp.ObjectInstanceData = oid;
      _comp.Mapping = mapping;
      _root = root;
      _selected = selected;
    }

    private void btnSearch_Click(object sender, EventArgs e) {
      lblStatus.Visible = false;
      // The search runs through the whole tree, or below the selected object when asked.
      TreeNode start = chkSelected.Checked && _selected != null ? _selected : _root;
      _comp.DoSearch(tbPattern.Text.Trim(), start, chkMembers.Checked);
      if (_comp.HasSearchList) {
        OnControlSearch();
      } else {
        lblStatus.Visible = true;
        lblStatus.Text = "No matching found for pattern.";
      }
    }

    private void btnExit_Click(object sender, EventArgs e) {
      lblStatus.Visible = false;
      DialogResult = DialogResult.Cancel;
      // Hide does not raise FormClosing, so the matches are still in SearchList after Exit.
      Hide();
    }

    private void ObjectSearchForm_Activated(object sender, EventArgs e) {
      ActiveControl = tbPattern;
    }

    /// <summary>locates the window above the reference control when form is loaded</summary>
    private void ObjectSearchForm_Load(object sender, EventArgs e) {
      _comp.ClearSearchList();
      lblStatus.Visible = false;
      var rc = ReferenceControl;
      if (!ReferenceEquals(rc, null)) {
        // Math.Max keeps the form on screen. For example, p.Y 100 with Height 158 gives Y 0 rather
        // than -58.
        Point p = rc.PointToScreen(rc.Location);
        Location = new Point(p.X, Math.Max(0, p.Y - Height));
      }
    }

    private void ObjectSearchForm_FormClosing(object sender, FormClosingEventArgs e) {
      if (DialogResult == DialogResult.Cancel) {
        _comp.ClearSearchList();
      }
    }

    private void OnControlSearch() {
      // Copying the delegate first means a handler removed between the check and the call cannot
      // leave a null to invoke.
      EventHandler cs = ControlSearch;
      if (!ReferenceEquals(cs, null)) {
        cs(this, EventArgs.Empty);
      }
    }
  }
}
