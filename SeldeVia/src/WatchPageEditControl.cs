/*
 * A user control that shows one watch page's settings on three tabs and lets the user edit them
 * when the manager's file data is in edit mode. SetProperty copies a WatchPage into the controls
 * and UpdatePage copies the edited values back, so a caller loads, lets the user edit, then writes
 * back. Manager must be assigned before InitControl, SetProperty or any handler runs, because
 * EditMode and most lookups read it. While _init is true, change handlers skip their work, so
 * programmatic updates do not mark the page modified. User edits set Modified, which raises
 * ControlModified; the page text box also drives a shared global-text window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using RainbowData;
using RainbowData.Objects;
using TD.SandDock.Rendering;

namespace SeldeVia
{
  internal sealed partial class WatchPageEditControl : UserControl, IModifiable
  {
    #region Interface IModifiable

    private const string PropertyCategory = "Misc";

    /// <summary>
    /// Backing delegate for ControlModified, read once per raise in OnControlModified and updated
    /// only through the compare-exchange loops below.
    /// </summary>
    private EventHandler<ModifiedEventArgs> _controlModified;

    public event EventHandler<ModifiedEventArgs> ControlModified
    {
      // Adds the handler without a lock: it builds the combined delegate from a snapshot and
      // retries until no other thread has replaced the field in between.
      add
      {
        EventHandler<ModifiedEventArgs> oldEvent;
        EventHandler<ModifiedEventArgs> newEvent = _controlModified;
        do
        {
          oldEvent = newEvent;
          EventHandler<ModifiedEventArgs> value2 = oldEvent + value;
          newEvent = Interlocked.CompareExchange(ref _controlModified, value2, oldEvent);
        }
        while (newEvent != oldEvent);
      }
      // Same retry loop as add, but removes the handler; removing a handler that was never added
      // leaves the delegate unchanged.
      remove
      {
        EventHandler<ModifiedEventArgs> oldEvent;
        EventHandler<ModifiedEventArgs> newEvent = _controlModified;
        do
        {
          oldEvent = newEvent;
          EventHandler<ModifiedEventArgs> value2 = oldEvent - value;
          newEvent = Interlocked.CompareExchange(ref _controlModified, value2, oldEvent);
        }
        while (newEvent != oldEvent);
      }
    }

    #endregion Interface IModifiable

    #region Constructor/Destructor

    #region WatchPageEditControl

    public WatchPageEditControl()
    {
      InitializeComponent();
    }

    #endregion WatchPageEditControl

    #region Dispose

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }

    #endregion Dispose

    #endregion Constructor/Destructor

    #region Properties

    /// <summary>
    /// Set to true while the control's own code updates controls, so change, key and leave handlers
    /// return early instead of reacting to those updates.
    /// </summary>
    private bool _init;
    private bool _modified;

    [Category(PropertyCategory), Browsable(false)]
    public bool Modified
    {
      get { return _modified; }
      // Stores whatever OnControlModified returns, so a listener can change the stored flag, and a
      // false value is stored without raising the event.
      set { _modified = OnControlModified(value); }
    }

    [Category(PropertyCategory), Browsable(false)]
    public WatchPageManager Manager { private get; set; }

    [Category(PropertyCategory), Browsable(false)]
    private int SecurityLevel
    {
      get { return Functions.GetSecurityLevel(cbSecLevel); }
      // Skipped in the designer, where no security descriptions are loaded.
      set { if (!DesignMode) Functions.SetSecurityLevel(value, cbSecLevel); }
    }

    [Category(PropertyCategory), Browsable(false)]
    private int SecurityLevelWrite
    {
      get { return Functions.GetSecurityLevel(cbWriteSecLevel); }
      set { if (!DesignMode) Functions.SetSecurityLevel(value, cbWriteSecLevel); }
    }

    /// <summary>
    /// Reads through Manager, so it throws if Manager is unset; every edit handler checks it first.
    /// </summary>
    private bool EditMode
    {
      get { return Manager.FileData.EditMode; }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Applies edit mode to the controls. tbObject, tbObjectEnable and tbHome stay read-only, so
    /// they change only through drag and drop, the context menu or the Delete key. The Paste, Cut
    /// and Delete items and their separator are hidden outside edit mode; Copy and Goto stay
    /// available.
    /// </summary>
    public void InitControl()
    {
      bool editMode = this.EditMode;

      tbPage.ReadOnly = !editMode;
      tbPage.AllowDrop = editMode;

      tbText.AllowDrop = editMode;
      tbText.ReadOnly = !editMode;

      tbObject.AllowDrop = editMode;
      tbObjectEnable.AllowDrop = editMode;

      tbHMI.AllowDrop = editMode;
      tbHMI.ReadOnly = !editMode;

      cbSecLevel.Enabled = editMode;
      cbWriteSecLevel.Enabled = editMode;

      tbHome.AllowDrop = editMode;
      chkInherit.Enabled = editMode;

      tbCovLive1.ReadOnly = !editMode;
      tbCovLive2.ReadOnly = !editMode;

      chkJSON.Enabled = editMode;
      chkCloud.Enabled = editMode;

      mnuPaste.Visible = editMode;
      mnuCut.Visible = editMode;
      mnuDelete.Visible = editMode;
      mnuSep2.Visible = editMode;
    }

    /// <summary>
    /// Loads a page into the controls. Returns true when either object id was shown with a name
    /// built by the default instance data, meaning the id carried no name of its own.
    /// </summary>
    [Category(PropertyCategory), Browsable(false)]
    public bool SetProperty(WatchPage wp)
    {
      bool result = false;
      bool editMode = EditMode;

      if (!DesignMode)
      {
        // Raised for the whole load so the TextChanged, CheckedChanged and SelectedIndexChanged
        // handlers do not mark the page modified.
        _init = true;

        tbPage.Text = wp.Name;
        // The tag keeps the last accepted name; tbPage_Leave compares the edited text against it.
        tbPage.Tag = wp.Name;
        tbPage.ForeColor = SystemColors.ControlText;

        tbText.Text = wp.ObjectText;
        // Text is shown in the not-found color when any key it contains is missing from the global
        // text.
        tbText.ForeColor = Manager.Data.GlobalText.HasAllKeys(wp.ObjectText, true) ?
          SystemColors.ControlText : Definitions.NotFoundColor;

        if (SetObjectId(tbObject, wp.ObjectId, false))
          result = true;

        if (SetObjectId(tbObjectEnable, wp.EnableObjectId, true))
          result = true;

        // A zero or negative Hmi is shown as an empty box, and UpdatePage turns an empty box back
        // into 0.
        tbHMI.Text = wp.Hmi > 0 ? wp.Hmi.ToString() : String.Empty;

        // The combo lists are rebuilt on every load before the levels are selected, so the
        // selection always matches the current descriptions.
        Functions.SetSecurityLevels(Manager.SecurityDescriptions, cbSecLevel, -1, Strings.Inherit);
        Functions.SetSecurityLevels(Manager.SecurityDescriptions, cbWriteSecLevel, -1, Strings.Inherit);

        SecurityLevel = wp.SecurityLevel;
        SecurityLevelWrite = wp.SecurityLevelWrite;

        Cov1 = wp.Cov1;
        Cov2 = wp.Cov2;

        SetPageKey(wp.Home);

        // The root button shows only in edit mode for the main file, and is disabled when the page
        // is already root or uses an inherited object id.
        btnRoot.Visible = editMode && Manager.FileData.IsMain();
        btnRoot.Enabled = !wp.Root && !wp.Inherited;

        // The setter also calls EvalInherit directly, since chkInherit_CheckedChanged returns
        // early while _init is set.
        InheritObjectId = wp.Inherited;
        gbViewNode.Visible = !wp.Root;
        gbObjectEnable.Visible = !wp.Root && !wp.Inherited;

        chkJSON.CheckState = Functions.SetCheckState(wp.MappingJson);
        chkCloud.CheckState = Functions.SetCheckState(wp.MappingCloud);

        _init = false;
      }

      return result;
    }

    /// <summary>
    /// Writes the control values back into the page. Home and the object ids are taken from the
    /// text box tags, not the shown text, so only resolved or dropped values are saved.
    /// </summary>
    [Category(PropertyCategory), Browsable(false)]
    public void UpdatePage(WatchPage wp)
    {
      wp.Name = tbPage.Text.Trim();
      wp.Home = (tbHome.Tag == null) ? String.Empty : tbHome.Tag.ToString();

      wp.Cov1 = Cov1;
      wp.Cov2 = Cov2;

      // Empty or whitespace means 0; other text goes through ConvertString.ToInt32.
      wp.Hmi = String.IsNullOrWhiteSpace(tbHMI.Text) ? 0 : ConvertString.ToInt32(tbHMI.Text);

      wp.SecurityLevel = SecurityLevel;
      wp.SecurityLevelWrite = SecurityLevelWrite;

      wp.Inherited = InheritObjectId;

      wp.MappingJson = Functions.GetCheckState(chkJSON.CheckState);
      wp.MappingCloud = Functions.GetCheckState(chkCloud.CheckState);

      wp.ObjectId = tbObject.Tag as ObjectId;
      wp.EnableObjectId = tbObjectEnable.Tag as ObjectId;

      wp.ObjectText = tbText.Text;

      // The description becomes "language" as soon as the text holds at least one global-text key,
      // and "object" otherwise.
      var keys = GlobalText.GetKeysFromText(wp.ObjectText);
      wp.Description = (keys.Count > 0) ? "language" : "object";
    }

    [Category(PropertyCategory), Browsable(false)]
    public void Start()
    {
      _init = true;

      _init = false;
    }

    /// <summary>
    /// Hides the shared global-text window so it does not stay open after this page is left.
    /// </summary>
    [Category(PropertyCategory), Browsable(false)]
    public void Stop()
    {
      _init = true;

      Manager.GlobalTextWindow.Hide();

      _init = false;
    }

    /// <summary>
    /// Filters the shared global-text window to the key. If it is already open it is only activated
    /// on request; otherwise this control subscribes to it, shows it and, unless activate is set,
    /// returns focus to ctrl so typing continues.
    /// </summary>
    private void ShowKey(Control ctrl, string key, bool activate = false)
    {
      Manager.GlobalTextWindow.Control.Filter(key);

      if (Manager.GlobalTextWindow.Visible)
      {
        if (activate)
          Manager.GlobalTextWindow.Activate();
      }
      else
      {
        // Subscribing only when the window is hidden, and unsubscribing in
        // GlobalTextWindow_VisibleChanged when it hides, keeps one subscription per showing so
        // each change is handled once.
        Manager.GlobalTextWindow.ControlModified += new EventHandler<ModifiedEventArgs>(GlobalTextWindow_ControlModified);
        Manager.GlobalTextWindow.VisibleChanged += new EventHandler(GlobalTextWindow_VisibleChanged);

        Manager.GlobalTextWindow.ReferenceControl = ctrl;
        Manager.GlobalTextWindow.Show();

        if (!activate)
          ctrl.Focus();
      }
    }

    /// <summary>
    /// Drops both subscriptions when the window hides, pairing with the subscribe step in ShowKey.
    /// </summary>
    private void GlobalTextWindow_VisibleChanged(object sender, EventArgs e)
    {
      if (!Manager.GlobalTextWindow.Visible)
      {
        Manager.GlobalTextWindow.ControlModified -= new EventHandler<ModifiedEventArgs>(GlobalTextWindow_ControlModified);
        Manager.GlobalTextWindow.VisibleChanged -= new EventHandler(GlobalTextWindow_VisibleChanged);
      }
    }

    /// <summary>
    /// Shows an object id as two lines: the id, then "(type: 'name')". The tag receives the id that
    /// UpdatePage saves. Returns true only when the name was supplied by
    /// ObjectInstanceDataDefault.BuildName.
    /// </summary>
    private bool SetObjectId(Control ctrl, ObjectId objectId, bool withmember)
    {
      bool result = false;

      if (ObjectId.IsValid(objectId))
      {
        // Without withmember the id is rebuilt with a member of 65535 before its name is read and
        // before it is stored in the tag.
        var innerId = withmember ? objectId : new ObjectId(objectId, 65535);
        string name = innerId.Name;

        if (String.IsNullOrEmpty(name))
        {
          // The tag holds the unnamed id; the built name is only displayed.
          ctrl.Tag = innerId;
          if (Manager.ObjectInstanceDataDefault != null)
            name = Manager.ObjectInstanceDataDefault.BuildName(objectId);

          if (String.IsNullOrEmpty(name))
            name = String.Format("0x{0:X08}", innerId.UniqueId);
          else
            result = true;
        }
        else
        {
          // The first line then shows the id without its name, while the tag keeps the named id
          // for saving and copying.
          objectId = new ObjectId(innerId, String.Empty);
          ctrl.Tag = new ObjectId(innerId, name);
        }

        var ti = Manager.ObjectTypeInformation == null ? null : Manager.ObjectTypeInformation.Get(innerId.Type);
        // Unknown types are shown by number, e.g. type 8 as "0x0008".
        string typeName = ti == null ? String.Format("0x{0:X04}", innerId.Type) : ti.Name;

        ctrl.Text = String.Format("{1}{0}({2}: '{3}')", Environment.NewLine, objectId, typeName, name);
      }
      else
      {
        // An invalid or null id restores the drop placeholder and clears the tag, which UpdatePage
        // then saves as null.
        ctrl.Text = Strings.DropObjectId;
        ctrl.Tag = null;
      }

      return result;
    }

    /// <summary>
    /// Applies the inherit checkbox: inherited pages lose the Mapping tab, the enable object id and
    /// the root button. Otherwise the tab is re-added once, and the root button and enable id are
    /// shown only if the WatchPage held in the control's Tag is not root.
    /// </summary>
    private void EvalInherit()
    {
      if (InheritObjectId)
      {
        tabPage.TabPages.Remove(tabMapping);
        gbObjectEnable.Visible = false;
        btnRoot.Enabled = false;
      }
      else
      {
        if (!tabPage.TabPages.Contains(tabMapping))
          tabPage.TabPages.Add(tabMapping);

        var wp = Tag as WatchPage;
        if (wp != null)
        {
          btnRoot.Enabled = !wp.Root;
          gbObjectEnable.Visible = !wp.Root;
        }
      }
    }

    private bool InheritObjectId
    {
      get { return chkInherit.Checked; }
      set { chkInherit.Checked = value; EvalInherit(); }
    }

    /// <summary>
    /// Parsed from the text on each read with 0.1 passed as the default, so UpdatePage may save 0.1
    /// instead of the text the user typed.
    /// </summary>
    private float Cov1
    {
      get { return ConvertString.ToSingle(tbCovLive1.Text, 0.1f); }
      set { tbCovLive1.Text = ConvertString.ToString(value); }
    }

    private float Cov2
    {
      get { return ConvertString.ToSingle(tbCovLive2.Text, 0.1f); }
      set { tbCovLive2.Text = ConvertString.ToString(value); }
    }

    /// <summary>
    /// Shows the home page. Empty input clears the box; an unknown name is kept as typed in the
    /// not-found color; a known page is shown as "name (file)". Returns true only when the page
    /// resolves, and callers set Modified only then.
    /// </summary>
    private bool SetPageKey(string page)
    {
      if (String.IsNullOrWhiteSpace(page))
      {
        tbHome.Text = String.Empty;
        tbHome.Tag = null;
        tbHome.ReadOnly = false;
        // ReadOnly is cleared while BackColor is set and then restored, leaving the box read-only
        // again.
        tbHome.BackColor = SystemColors.Menu;
        tbHome.ReadOnly = true;
      }
      else
      {
        page = page.Trim();

        var wp = Manager.Data.GetPage(page);
        if (wp == null)
        {
          tbHome.Text = page;
          tbHome.Tag = page;
          tbHome.ForeColor = Definitions.NotFoundColor;
        }
        else
        {
          tbHome.Text = String.Format("{0} ({1})", wp.Name, wp.FileData);
          tbHome.Tag = wp.Name;
          tbHome.ForeColor = SystemColors.ControlText;
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Disables every item first, then enables items for the text box that opened the menu, so a
    /// menu opened from any other control offers nothing.
    /// </summary>
    private void ctxEdit_Opening(object sender, CancelEventArgs e)
    {
      var cms = sender as ContextMenuStrip;

      if (cms == null)
        return;

      mnuCopy.Enabled = false;
      mnuPaste.Enabled = false;
      mnuCut.Enabled = false;
      mnuDelete.Enabled = false;
      mnuGoto.Enabled = false;

      var tb = cms.SourceControl as TextBox;

      if (tb == null)
        return;

      if ((tb == tbObject) || (tb == tbObjectEnable))
      {
        // Paste is offered for the object boxes only when the clipboard text parses as an object
        // id.
        var text = Clipboard.GetText(TextDataFormat.UnicodeText);
        if (ObjectId.IsValid(text))
          mnuPaste.Enabled = true;

        var oid = tb.Tag as ObjectId;
        if (ObjectId.IsValid(oid))
        {
          mnuCopy.Enabled = true;
          mnuCut.Enabled = true;
          mnuDelete.Enabled = true;
          mnuGoto.Enabled = true;
        }
      }
      else if ((tb == tbPage) || (tb == tbCovLive1) || (tb == tbCovLive2))
      {
        var empty = String.IsNullOrEmpty(tb.Text);

        mnuCopy.Enabled = !empty;
        mnuCut.Enabled = !empty;
        mnuDelete.Enabled = !empty;

        mnuPaste.Enabled = Clipboard.ContainsText();
      }
      else if (tb == tbText)
      {
        var text = tb.Text;

        bool empty = String.IsNullOrEmpty(text);
        if (!empty)
        {
          int index = tb.SelectionStart;

          // Goto is offered only when the caret sits inside a key that exists in the global text.
          var key = GlobalText.EvalKeyFromText(index, text);
          if (!String.IsNullOrEmpty(key))
          {
            if (Manager.Data.GlobalText.HasKey(key))
              mnuGoto.Enabled = true;
          }
        }

        mnuCopy.Enabled = !empty;
        mnuCut.Enabled = !empty;
        mnuDelete.Enabled = !empty;

        mnuPaste.Enabled = Clipboard.ContainsText();
      }
      else if (tb == tbHome)
      {
        bool empty = String.IsNullOrEmpty(tb.Text);
        mnuCopy.Enabled = !empty;
        mnuCut.Enabled = !empty;
        mnuDelete.Enabled = !empty;

        var cbtext = Clipboard.GetText();
        // Paste into Home needs serialized page data on the clipboard whose page name exists in
        // the loaded data.
        if (WatchPage.HasData(cbtext))
        {
          var pagecb = WatchPage.Create(cbtext);
          if (Manager.Data.HasPage(pagecb.Name))
            mnuPaste.Enabled = true;
        }

        var page = tb.Tag as string;
        if (Manager.Data.HasPage(page))
          mnuGoto.Enabled = true;
      }
      else if (tb == tbHMI)
      {
        bool empty = String.IsNullOrEmpty(tb.Text);
        mnuCopy.Enabled = !empty;
        mnuCut.Enabled = !empty;
        mnuDelete.Enabled = !empty;

        mnuPaste.Enabled = Clipboard.ContainsText();
      }
    }

    /// <summary>
    /// Finds the text box behind a menu item, falling back to the active control when the menu's
    /// source control is not a TextBox; returns null if the sender is not a drop-down item or its
    /// owner is not a ContextMenuStrip.
    /// </summary>
    private TextBox GetTextBoxFromMenu(object sender)
    {
      var tsddi = sender as ToolStripDropDownItem;

      if (tsddi == null)
        return null;

      var cms = tsddi.Owner as ContextMenuStrip;
      if (cms == null)
        return null;

      var tb = cms.SourceControl as TextBox;
      if (tb == null)
        tb = ActiveControl as TextBox;

      return tb;
    }

    /// <summary>
    /// Object ids are copied without their member part, and a resolved home page as its full
    /// serialized data, so pasting it into Home again works. Other boxes copy their whole trimmed
    /// text, not just the selection.
    /// </summary>
    private void Copy(object sender)
    {
      var tb = GetTextBoxFromMenu(sender);

      if ((tb == tbObject) || (tb == tbObjectEnable))
      {
        var oid = tb.Tag as ObjectId;
        if ((oid != null) && ObjectId.IsValid(oid))
          Clipboard.SetText(oid.BuildNoMember());
      }
      else if (tb == tbText)
        Clipboard.SetText(tb.Text);
      else if (tb == tbHome)
      {
        var page = tb.Tag as string;
        if (!String.IsNullOrEmpty(page))
        {
          var wp = Manager.Data.GetPage(page);
          if (wp == null)
            Clipboard.SetText(page);
          else
          {
            // Unresolved home names fall back to the plain name above; only a resolved page has
            // data to copy.
            string copy = wp.Data;
            Clipboard.SetText(copy);
          }
        }
      }
      else if (tb != null)
        Clipboard.SetText(tb.Text.Trim());
    }

    /// <summary>
    /// Same clipboard content as Copy, then clears the box and marks the page modified. A Home box
    /// whose tag does not resolve to a page is left alone and nothing is copied.
    /// </summary>
    private void Cut(object sender)
    {
      var tb = GetTextBoxFromMenu(sender);

      if ((tb == tbObject) || (tb == tbObjectEnable))
      {
        var oid = tb.Tag as ObjectId;
        if ((oid != null) && ObjectId.IsValid(oid))
          Clipboard.SetText(oid.BuildNoMember());

        tb.Text = Strings.DropObjectId;
        tb.Tag = null;

        Modified = true;
      }
      else if (tb == tbText)
      {
        Clipboard.SetText(tb.Text);

        tb.Clear();
        tb.Tag = null;

        Modified = true;
      }
      else if (tb == tbHome)
      {
        var page = tb.Tag as string;
        var wp = Manager.Data.GetPage(page);
        if (wp != null)
        {
          string copy = wp.Data;
          Clipboard.SetText(copy);

          tb.Clear();
          tb.Tag = null;

          Modified = true;
        }
      }
      else if (tb != null)
      {
        // TextBox.Copy copies only the selection, but the whole box is cleared afterwards.
        tb.Copy();
        tb.Clear();
        tb.Tag = null;

        Modified = true;
      }
    }

    /// <summary>
    /// Parses the text as an object id with -1 passed to the constructor; text that does not form a
    /// valid id is ignored and the page stays unmodified.
    /// </summary>
    private void PasteObjectId(Control ctrl, string data, bool withmember)
    {
      var oidcb = new ObjectId(data, -1);
      if (oidcb.Valid)
      {
        SetObjectId(ctrl, oidcb, withmember);
        Modified = true;
      }
    }

    private void mnuCopy_Click(object sender, EventArgs e)
    {
      Copy(sender);
    }

    /// <summary>
    /// Paste is dispatched by text box: object ids are parsed, a global key is appended to the end
    /// of the page text rather than at the caret, and Home accepts only serialized data of an
    /// existing page.
    /// </summary>
    private void mnuPaste_Click(object sender, EventArgs e)
    {
      if (!EditMode)
        return;

      var tb = GetTextBoxFromMenu(sender);

      if (tb == tbObject)
        PasteObjectId(tb, Clipboard.GetText(), false);
      else if (tb == tbObjectEnable)
        PasteObjectId(tb, Clipboard.GetText(), true);
      else if (tb == tbText)
      {
        var gkey = GlobalText.GetGlobalKey(Clipboard.GetText());
        tb.Text = tb.Text + GlobalText.CreateGlobalKey(gkey);
        Modified = true;
      }
      else if (tb == tbHome)
      {
        var pagecb = Clipboard.GetText();
        if (WatchPage.HasData(pagecb))
        {
          var page = WatchPage.Create(pagecb);
          if (SetPageKey(page.Name))
            Modified = true;
        }
      }
      else if (tb != null)
      {
        // Other boxes use the standard TextBox paste, which replaces the selection.
        tb.Paste();
        Modified = true;
      }
    }

    /// <summary>
    /// Object boxes go back to the drop placeholder through SetObjectId; other boxes are emptied
    /// and their tag cleared.
    /// </summary>
    private void Delete(object sender)
    {
      var tb = GetTextBoxFromMenu(sender);

      if (tb == tbObject)
      {
        SetObjectId(tb, null, false);
        Modified = true;
      }
      else if (tb == tbObjectEnable)
      {
        SetObjectId(tb, null, true);
        Modified = true;
      }
      else if (tb != null)
      {
        tb.Clear();
        tb.Tag = null;
        Modified = true;
      }
    }

    private void mnuCut_Click(object sender, EventArgs e)
    {
      if (!EditMode)
        return;

      Cut(sender);
    }

    private void mnuDelete_Click(object sender, EventArgs e)
    {
      if (!EditMode)
        return;

      Delete(sender);
    }

    /// <summary>
    /// Goto is not limited to edit mode; it opens the object id, the global-text key under the
    /// caret or the home page, each only if it exists.
    /// </summary>
    private void mnuGoto_Click(object sender, EventArgs e)
    {
      var tb = GetTextBoxFromMenu(sender);
      if (tb == null)
        return;

      if ((tb == tbObject) || (tb == tbObjectEnable))
      {
        var oid = tb.Tag as ObjectId;
        if (ObjectId.IsValid(oid))
          Manager.OnObjectIdSelect(oid);
      }
      else if (tb == tbText)
      {
        var text = tb.Text;

        int index = tb.SelectionStart;

        var key = GlobalText.EvalKeyFromText(index, text);
        if (!String.IsNullOrEmpty(key))
        {
          if (Manager.Data.GlobalText.HasKey(key))
            Manager.OnGotoKey(key);
        }
      }
      else if (tb == tbHome)
      {
        var page = tb.Tag as string;
        if (Manager.Data.HasPage(page))
          Manager.OnGotoPage(page, false);
      }
    }

    /// <summary>
    /// Handles Delete for read-only boxes such as Home in edit mode, clearing the text and tag the
    /// way the menu's Delete does; editable boxes keep the normal key behaviour.
    /// </summary>
    private void tb_KeyDown(object sender, KeyEventArgs e)
    {
      var tb = sender as TextBox;

      if (_init || (!EditMode) || (tb == null))
        return;

      // workaround
      if ((e.KeyCode == Keys.Delete) && tb.ReadOnly)
      {
        tb.Clear();
        tb.Tag = null;
        Modified = true;

        e.Handled = true;
      }
    }

    private void chkJSON_CheckStateChanged(object sender, EventArgs e)
    {
      if (_init || (!EditMode))
        return;

      Modified = true;
    }

    private void chkCloud_CheckStateChanged(object sender, EventArgs e)
    {
      if (_init || (!EditMode))
        return;

      Modified = true;
    }

    /// <summary>
    /// The drop effect is set only for text that parses as an object id; otherwise it stays None
    /// and the drop is refused.
    /// </summary>
    private void lblObject_DragOver(object sender, DragEventArgs e)
    {
      if (!EditMode)
        return;

      var data = e.Data.GetData(DataFormats.UnicodeText);
      if (data == null)
        return;

      string text = data.ToString();
      if (ObjectId.IsValid(text))
        e.Effect = DragDropEffects.Copy;
    }

    private void tbObject_DragDrop(object sender, DragEventArgs e)
    {
      if (!EditMode)
        return;

      PasteObjectId(tbObject, e.Data.GetData(DataFormats.UnicodeText).ToString(), false);
    }

    private void tbObjectEnable_DragOver(object sender, DragEventArgs e)
    {
      if (!EditMode)
        return;

      var data = e.Data.GetData(DataFormats.UnicodeText);
      if (data == null)
        return;

      string text = data.ToString();
      if (ObjectId.IsValid(text))
        e.Effect = DragDropEffects.Copy;
    }

    private void tbObjectEnable_DragDrop(object sender, DragEventArgs e)
    {
      if (!EditMode)
        return;

      PasteObjectId(tbObjectEnable, e.Data.GetData(DataFormats.UnicodeText).ToString(), true);
    }

    /// <summary>
    /// Accepts only text from which GlobalText.GetGlobalKey extracts a key that exists in the
    /// global text.
    /// </summary>
    private void tbText_DragOver(object sender, DragEventArgs e)
    {
      if (!EditMode)
        return;

      var data = e.Data.GetData(DataFormats.UnicodeText);
      if (data == null)
        return;

      string text = data.ToString();
      text = GlobalText.GetGlobalKey(text);

      if (Manager.Data.GlobalText.HasKey(text))
        e.Effect = DragDropEffects.Copy;
    }

    /// <summary>
    /// Inserts the dropped key at the character under the drop point, which is converted from
    /// screen to client coordinates first.
    /// </summary>
    private void tbText_DragDrop(object sender, DragEventArgs e)
    {
      var tb = sender as TextBox;

      if (_init || (!EditMode) || (tb == null))
        return;

      // Raised so the text assignment below does not run tbText_TextChanged's auto-close and key
      // lookup.
      _init = true;

      string text = e.Data.GetData(DataFormats.UnicodeText).ToString();
      text = GlobalText.GetGlobalKey(text);
      text = GlobalText.CreateGlobalKey(text);

      string old = tb.Text;
      int index = tb.GetCharIndexFromPosition(tb.PointToClient(new Point(e.X, e.Y)));
      tb.Text = WatchData.InsertObjectText(old, text, index);
      Modified = true;

      _init = false;
    }

    /// <summary>
    /// Closes an opened key marker as the user types: when the text left of the caret ends with
    /// "&lt;%" and the right side does not already start with "%&gt;", "%&gt;" is inserted at the
    /// caret. Example: typing "&lt;%" at the end of "Temp " gives "Temp &lt;%%&gt;" with the caret
    /// between the markers. It then filters the global-text window to the key at the caret.
    /// </summary>
    private void tbText_TextChanged(object sender, EventArgs e)
    {
      var tb = sender as TextBox;

      if (_init || (!EditMode) || (tb == null))
        return;

      // Raised because setting tb.Text below raises TextChanged again.
      _init = true;

      var text = tb.Text;
      if (!String.IsNullOrEmpty(text))
      {
        var index = tb.SelectionStart;

        var left = (index >= text.Length) ? text : text.Substring(0, index);
        if (left.EndsWith("<%"))
        {
          left = (index >= text.Length) ? String.Empty : text.Substring(index);
          if (!left.StartsWith("%>"))
          {
            text = text.Insert(index, "%>");
            tb.Text = text;

            // Assigning Text moves the caret, so it is put back between the markers.
            tb.SelectionStart = index;
          }
        }

        var key = GlobalText.EvalKeyFromText(index, text);
        if (!String.IsNullOrEmpty(key))
          ShowKey(tb, key, false);
      }

      Modified = true;

      _init = false;
    }

    /// <summary>
    /// Up or Down opens or activates the global-text window for the key at the caret; Escape hides
    /// it. Both keys are consumed so the caret does not move.
    /// </summary>
    private void tbText_KeyDown(object sender, KeyEventArgs e)
    {
      var tb = sender as TextBox;

      if (_init || (tb == null))
        return;

      switch (e.KeyData)
      {
        case Keys.Up:
        case Keys.Down:
          string text = tb.Text.Trim();
          int index = tb.SelectionStart;

          var key = GlobalText.EvalKeyFromText(index, text);

          ShowKey(tb, key, true);

          e.Handled = true;
          break;

        case Keys.Escape:
          Manager.GlobalTextWindow.Hide();

          e.Handled = true;
          break;
      }
    }

    /// <summary>
    /// Hides the global-text window and recolors the text by whether all of its keys exist, the
    /// same check SetProperty applies on load.
    /// </summary>
    private void tbText_Leave(object sender, EventArgs e)
    {
      var tb = sender as TextBox;
      if (_init || (tb == null))
        return;

      _init = true;

      Manager.GlobalTextWindow.Hide();

      tb.ForeColor = Manager.Data.GlobalText.HasAllKeys(tb.Text, true) ?
        SystemColors.ControlText : Definitions.NotFoundColor;

      _init = false;
    }

    private void GlobalTextWindow_ControlModified(object sender, ModifiedEventArgs e)
    {
      var tb = sender as TextBox;

      if (_init || (!EditMode) || (tb == null))
        return;

      _init = true;

      // Puts the key chosen in the global-text window into the text at the caret, or appends it as
      // a new key when SetKeyIntoText returns nothing.
      if (tb == tbText)
      {
        string key = Manager.GlobalTextWindow.Key;
        int index = tb.SelectionStart;

        string text = tb.Text;
        string inserted = GlobalText.SetKeyIntoText(index, text, key);
        if (String.IsNullOrEmpty(inserted))
          tb.Text = text + GlobalText.CreateGlobalKey(key);
        else
          tb.Text = inserted;

        Modified = true;
      }

      _init = false;
    }

    private void tbPage_TextChanged(object sender, EventArgs e)
    {
      var tb = sender as TextBox;

      if (_init || (!EditMode) || (tb == null))
        return;

      _init = true;

      _init = false;
    }

    /// <summary>
    /// Validates a renamed page on leaving the box. Unchanged text is ignored; empty text gets a
    /// new name from the file data. A name already used in the file is shown in the not-found color
    /// and the tag keeps the old name, so nothing is marked modified. Otherwise the trimmed name is
    /// accepted. The tag must have been set by SetProperty first.
    /// </summary>
    private void tbPage_Leave(object sender, EventArgs e)
    {
      var tb = sender as TextBox;

      if (_init || (!EditMode) || (tb == null))
        return;

      _init = true;

      string text = tb.Text.Trim();
      string org = tb.Tag.ToString();

      if (!String.Equals(text, org))
      {
        if (String.IsNullOrEmpty(text))
          text = Manager.FileData.NewPageName();

        bool found = Manager.FileData.HasPage(text);
        if (found)
          tb.ForeColor = Definitions.NotFoundColor;
        else
        {
          tb.ForeColor = SystemColors.ControlText;
          tb.Text = text;
          tb.Tag = text;

          Modified = true;
        }
      }

      _init = false;
    }

    private void cbxReadSecLevel_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (_init || (!EditMode))
        return;

      // Choosing a level resets the color to normal text.
      cbSecLevel.ForeColor = SystemColors.ControlText;

      Modified = true;
    }

    private void cbxWriteSecLevel_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (_init || (!EditMode))
        return;

      cbWriteSecLevel.ForeColor = SystemColors.ControlText;

      Modified = true;
    }

    /// <summary>
    /// Accepts dropped text that parses into a page with a name, not inherited, and present in the
    /// loaded data.
    /// </summary>
    private void tbHome_DragOver(object sender, DragEventArgs e)
    {
      if (!EditMode)
        return;

      var data = e.Data.GetData(DataFormats.UnicodeText);
      if (data == null)
        return;

      var name = data.ToString();
      var page = WatchPage.Create(name);

      if (!String.IsNullOrEmpty(page.Name) && (!page.Inherited) && Manager.Data.HasPage(page.Name))
        e.Effect = DragDropEffects.Copy;
    }

    private void tbHome_DragDrop(object sender, DragEventArgs e)
    {
      if (!EditMode)
        return;

      var name = e.Data.GetData(DataFormats.UnicodeText).ToString();
      var page = WatchPage.Create(name);

      if (!String.IsNullOrEmpty(page.Name) && (!page.Inherited) && SetPageKey(page.Name))
        Modified = true;
    }

    /// <summary>
    /// Asks for confirmation with No as the default button, naming the current root page or "-" if
    /// none. The page is taken from the control's Tag, or looked up by the trimmed name. On success
    /// the page is reloaded through SetProperty so the root-dependent controls update.
    /// </summary>
    private void btnRoot_Click(object sender, EventArgs e)
    {
      var rwp = Manager.Data.RootPage;
      var rname = rwp == null ? "-" : rwp.Name;
      if (DialogResult.Yes == MessageBox.Show(String.Format("Current root page is '{1}'.{0}Set this page as root page? ", Environment.NewLine, rname), Text,
        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
      {
        var name = tbPage.Text.Trim();
        var wp = (Tag as WatchPage) ?? Manager.Data.GetPage(name);

        if (Manager.FileData.SetAsRoot(wp))
        {
          btnRoot.Enabled = false;
          Modified = true;
          SetProperty(wp);
        }
      }
    }

    /// <summary>
    /// The inherit checkbox changes which tabs and boxes are shown, so EvalInherit runs before the
    /// page is marked modified.
    /// </summary>
    private void chkInherit_CheckedChanged(object sender, EventArgs e)
    {
      if (_init || (!EditMode))
        return;

      EvalInherit();
      Modified = true;
    }

    private void tbCovLive1_TextChanged(object sender, EventArgs e)
    {
      if (_init || (!EditMode))
        return;

      Modified = true;
    }

    private void tbCovLive2_TextChanged(object sender, EventArgs e)
    {
      if (_init || (!EditMode))
        return;

      Modified = true;
    }

    private void tbHMI_TextChanged(object sender, EventArgs e)
    {
      if (_init || (!EditMode))
        return;

      Modified = true;
    }
    
    /// <summary>
    /// Raises ControlModified only when modified is true and a listener exists, and returns the
    /// args' Modified value after the listeners run. Without listeners the input is returned
    /// unchanged; false always returns false without raising the event.
    /// </summary>
    public bool OnControlModified(bool modified)
    {
      var handler = _controlModified;
      if (handler == null)
        return modified;

      if (!modified)
        return false;

      var eventargs = new ModifiedEventArgs(true);

      handler(this, eventargs);

      return eventargs.Modified;
    }

    #endregion Methods
  }
}
