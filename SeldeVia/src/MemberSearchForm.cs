/*
 * Lets the user type a pattern and searches the ListView items handed in through Settings with the
 * shared comparer, raising ControlSearch when it reports matches and showing a status message
 * otherwise. Settings must be called before a search. Loading clears earlier results and places
 * the form just above ReferenceControl; closing with Cancel discards results.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SeldeVia {
  internal sealed partial class MemberSearchForm : Form {
    private const string PropertyCategory = "Misc";

    public event EventHandler ControlSearch;
    /// <summary>
    /// Holds the searched collection and the results that SearchList exposes, so Settings, the
    /// search click, load and close all act on it.
    /// </summary>
    private readonly ObjectBrowserControl.MemberCompare _comp = new ObjectBrowserControl.MemberCompare();

    public MemberSearchForm() {
      InitializeComponent();
    }

    [Browsable(false),
     Category(PropertyCategory)]
    public ListViewItem[] SearchList { get { return _comp.SearchList; } }

    public Control ReferenceControl { private get; set; }

    [Category(PropertyCategory),
     Browsable(false)]
    public bool Wrap { get { return chkWrap.Checked; } }

    /// <summary>pass the ListViewItems from the control to be searched</summary>
    /// <param name="list">ListViewItems from the control to be searched</param>
    public void Settings(ListView.ListViewItemCollection list) {
      _comp.ListViewCollection = list;
    }

    private void btnSearch_Click(object sender, EventArgs e) {
      // Hidden first so an earlier "no match" message does not remain after a later successful
      // search.
      lblStatus.Visible = false;
      _comp.DoSearch(tbPattern.Text.Trim());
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
      Hide();
    }
    /// <summary>focus the search box</summary>
    private void MemberSearchForm_Activated(object sender, EventArgs e) {
      ActiveControl = tbPattern;
    }
    /// <summary>locates the window when form is loaded</summary>
    private void MemberSearchForm_Load(object sender, EventArgs e) {
      _comp.ClearSearchList();
      lblStatus.Visible = false;
      var rc = ReferenceControl;
      if (!ReferenceEquals(rc, null)) {
        // Converts the parent-relative location to screen coordinates; e.g. a control at screen
        // (100,50) with form Height 112 gives pt -62, clamped to 0, so the form sits at (100,0).
        Point p = ReferenceEquals(rc.Parent, null) ? rc.Location : rc.Parent.PointToScreen(rc.Location);
        int pt = p.Y - Height;
        if (pt < 0) {
          pt = 0;
        }
        Location = new Point(p.X, pt);
      }
    }
    /// <summary>discard work list if search is cancelled</summary>
    private void MemberSearchForm_FormClosing(object sender, FormClosingEventArgs e) {
      if (DialogResult == DialogResult.Cancel) {
        _comp.ClearSearchList();
      }
    }
    private void OnControlSearch() {
      // Copying to a local keeps a handler removed after the null check from causing a null call.
      EventHandler cs = ControlSearch;
      if (!ReferenceEquals(cs, null)) {
        cs(this, EventArgs.Empty);
      }
    }

  }
}
