/*
 * Edits one watch-page text item in a panel. The item has an object id and an enable object id,
 * both set by drop or paste, plus a text that may hold global-text keys, a page link, a security
 * level and a comment. SetProperty loads a WatchPageItem into the controls. It keeps the real
 * values in each box's Tag and shows a readable form in Text, and UpdateItem writes those Tags and
 * texts back. Every user edit goes through the Modified setter, which raises ControlModified. The
 * shared _init flag stops change handlers from reacting while the code itself fills controls, and
 * Manager must be set before InitControl or any event fires.
 */
using RainbowData;
using RainbowData.Objects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SeldeVia
{
    internal sealed partial class WatchPageTextControl : UserControl, IModifiable
    {
        /// <summary>
        /// Category name shared by the designer attributes on the public members below.
        /// </summary>
        private const string PropertyCategory = "Misc";

        /// <summary>
        /// Re-entrancy guard: true while code is writing into the controls, so TextChanged,
        /// SelectedIndexChanged and the global-text callback skip their work and do not mark the
        /// item modified.
        /// </summary>
        private bool _init;
        private bool _modified;
        /// <summary>
        /// Whether the loaded page is inherited; SetProperty uses it to hide the enable object id
        /// group.
        /// </summary>
        private bool _inherit;

        public event EventHandler<ModifiedEventArgs> ControlModified;

        public WatchPageTextControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The stored flag is whatever OnControlModified returns, so a ControlModified subscriber
        /// can override a true assignment, while false is stored without raising the event.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Modified
        {
            get { return _modified; }
            set
            { _modified = OnControlModified(value); }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public WatchPageManager Manager { private get; set; }

        /// <summary>
        /// Fills the security combo from the descriptions, selecting level and offering
        /// Strings.Inherit as a choice.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public void SetSecurity(string[] desc, int level)
        {
            Functions.SetSecurityLevels(desc, cbSecLevel, level, Strings.Inherit);
        }

        /// <summary>
        /// Read on every call, not cached, so a change of edit mode on Manager.FileData takes
        /// effect at once in all handlers; Manager must be non-null.
        /// </summary>
        private bool EditMode
        {
            get { return Manager.FileData.EditMode; }
        }

        /// <summary>
        /// Switches the editors between edit and view mode. In view mode drops are refused, the
        /// text box is read-only, and the paste, cut and delete menu items and the separator before
        /// Goto are hidden, leaving Copy and Goto.
        /// </summary>
        public void InitControl()
        {
            bool allow = EditMode;
            tbText.AllowDrop = allow;
            tbText.ReadOnly = !allow;
            tbObject.AllowDrop = allow;
            tbObjectEnable.AllowDrop = allow;
            cbSecLevel.Enabled = allow;
            tbPage.AllowDrop = allow;
            tbComment.Enabled = allow;
            mnuPaste.Visible = allow;
            mnuCut.Visible = allow;
            mnuDelete.Visible = allow;
            mnuSep2.Visible = allow;
        }

        /// <summary>
        /// Loads wpi into the controls with _init set, so their change events do not flag a
        /// modification. Returns true when either object id had no NAME and a name had to be built
        /// for it. The enable id is always loaded for a non-null item, but the page, object id,
        /// security level and comment only when wpi.Text exists. Nothing is loaded in design mode.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool SetProperty(WatchPage wp, WatchPageItem wpi)
        {
            bool addKey = false;
            _init = true;
            if (!DesignMode && !ReferenceEquals(wpi, null))
            {
                _inherit = wp.Inherited;
                tbText.Text = wpi.ObjectText;
                // Text is shown in the not-found colour unless every key in it exists in the
                // global text.
                tbText.ForeColor = Manager.Data.GlobalText.HasAllKeys(wpi.ObjectText, true) ? SystemColors.ControlText : Definitions.NotFoundColor;
                if (SetObjectId(tbObjectEnable, wpi.EnableObjectId, true))
                {
                    // Add member id into text
                    addKey = true;
                }
                WatchText watchText = wpi.Text;
                if (!ReferenceEquals(watchText, null))
                {
                    SetPageKey(wpi.Page);
                    if (SetObjectId(tbObject, watchText.ObjectId, false))
                    {
                        // Add member id into text
                        addKey = true;
                    }
                    Functions.SetSecurityLevel(wpi.SecLevel, cbSecLevel);
                    tbComment.Text = wpi.Comment;
                    gbObjectEnable.Visible = !_inherit;
                }
            }
            _init = false;
            return addKey;
        }

        /// <summary>
        /// Writes the control state back into wpi. Page and object ids come from the Tag values set
        /// by SetPageKey and SetObjectId, not from the displayed text, which holds extra
        /// formatting.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public void UpdateItem(WatchPageItem wpi)
        {
            if (!ReferenceEquals(wpi, null))
            {
                wpi.Page = ReferenceEquals(tbPage.Tag, null) ? String.Empty : tbPage.Tag.ToString();
                wpi.EnableObjectId = tbObjectEnable.Tag as ObjectId;
                wpi.SecLevel = Functions.GetSecurityLevel(cbSecLevel);
                wpi.Comment = tbComment.Text.Trim();
                wpi.ObjectText = tbText.Text;
                List<String> list = GlobalText.GetKeysFromText(wpi.ObjectText);
                // Items whose text contains at least one global-text key are described as
                // "language", all others as "object".
                wpi.Description = (list.Count > 0) ? "language" : "object";
                WatchText watchText = wpi.Text;
                if (!ReferenceEquals(watchText, null))
                {
                    watchText.ObjectId = tbObject.Tag as ObjectId;
                }
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public void Start()
        {
            _init = true;
            _init = false;
        }

        #region Gui events

        /// <summary>
        /// Filters the global-text window to key. If the window is already open it is only
        /// activated on request. Otherwise this control subscribes to its ControlModified and
        /// VisibleChanged events, makes ctrl the reference control and shows it. Without activate,
        /// focus goes back to ctrl so typing continues there.
        /// </summary>
        private void ShowKey(Control ctrl, String key, bool activate = false)
        {
            Manager.GlobalTextWindow.Control.Filter(key);
            if (Manager.GlobalTextWindow.Visible)
            {
                if (activate)
                {
                    Manager.GlobalTextWindow.Activate();	
                }
            }
            else
            {
                Manager.GlobalTextWindow.ControlModified += new EventHandler<ModifiedEventArgs>(GlobalTextWindow_ControlModified);
                Manager.GlobalTextWindow.VisibleChanged += new EventHandler(GlobalTextWindow_VisibleChanged);
                Manager.GlobalTextWindow.ReferenceControl = ctrl;
                Manager.GlobalTextWindow.Show();
                if (!activate)
                {
                    ctrl.Focus();
                }
            }
        }

        /// <summary>
        /// Detaches both handlers once the window hides, so ShowKey can attach them again on the
        /// next show without doubling them; removing a newly made delegate works because delegates
        /// compare equal by target and method.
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
        /// Shows objectId in ctrl as two lines: the id, then "(member: 'name')", and stores the id
        /// with its name in ctrl.Tag. When withmember is false the id used for the name and Tag is
        /// rebuilt with 65535. Returns true only when the object had no NAME and
        /// ObjectInstanceDataDefault could build one, telling the caller a key should be added. An
        /// invalid id resets the box to the drop prompt with a null Tag.
        /// </summary>
        private bool SetObjectId(Control ctrl, ObjectId objectId, bool withmember)
        {
            bool addKey = false;
            if (ObjectId.IsValid(objectId))
            {
                // Format text : ObjectId + InfNameId(Member) + ObjectName
                //  - check if the member type is required
                ObjectId keyId = withmember ? objectId : new ObjectId(objectId, 65535);
                // Check if the object has a NAME attribute
                String key = keyId.Name;
                // No NAME attribute: Tag keeps the unnamed id and the display falls back to a
                // built name or the hex unique id, e.g. 255 gives "0x000000FF".
                if (String.IsNullOrEmpty(key))
                { // No object name
                    ctrl.Tag = keyId;
                    if (!ReferenceEquals(Manager.ObjectInstanceDataDefault, null))
                    {
                        key = Manager.ObjectInstanceDataDefault.BuildName(objectId);
                    }
                    if (String.IsNullOrEmpty(key))
                    { // unknown name, we should add a NAME 
                        key = String.Format("0x{0:X08}", keyId.UniqueId);
                    }
                    else
                    {
                        addKey = true;
                    }
                }
                else
                { // Name already exists
                    // With a name the displayed id is shown without it, since the name already
                    // appears in the quotes, while Tag keeps the named id.
                    objectId = new ObjectId(keyId, String.Empty);
                    ctrl.Tag = new ObjectId(keyId, key);
                }
                // Get the CObject's member name
                MemberInformation mi = ReferenceEquals(Manager.ObjectTypeInformation, null) ? null : Manager.ObjectTypeInformation.Get(keyId.Type);
                // Without type information the member is shown as the hex type, e.g. type 10 gives
                // "0x000A".
                String memberName = ReferenceEquals(mi, null) ? String.Format("0x{0:X04}",keyId.Type) : mi.Name;
                ctrl.Text = String.Format("{1}{0}({2}: '{3}')", Environment.NewLine, objectId, memberName, key);
            }
            else
            {
                ctrl.Text = Strings.DropObjectId;
                ctrl.Tag = null;
            }
            return addKey;
        }

        /// <summary>
        /// Shows a page link in tbPage and keeps the bare page name in Tag. A known page shows
        /// "name (file)" in the normal colour and returns true. An unknown name is kept but shown
        /// in the not-found colour. A blank name clears the box, and both of these return false.
        /// ReadOnly is lifted around the BackColor change so the grey-looking box keeps the menu
        /// colour while staying read-only.
        /// </summary>
        private bool SetPageKey(String page)
        {
            tbPage.ReadOnly = false;
            tbPage.BackColor = SystemColors.Menu;
            tbPage.ReadOnly = true;
            page = page.Trim();
            if (String.IsNullOrWhiteSpace(page))
            {
                tbPage.Text = String.Empty;
                tbPage.Tag = null;
                tbPage.ForeColor = Definitions.NotFoundColor;
            }
            else
            {
                page = page.Trim();
                WatchPage watchPage = Manager.Data.GetPage(page);
                if (ReferenceEquals(watchPage, null))
                {
                    tbPage.Text = page;
                    tbPage.Tag = page;
                    tbPage.ForeColor = Definitions.NotFoundColor;
                }
                else
                {
                    tbPage.Text = String.Format("{0} ({1})", watchPage.Name, watchPage.FileData);
                    tbPage.Tag = watchPage.Name;
                    tbPage.ForeColor = SystemColors.ControlText;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Enables menu items to match the box the menu opened on; everything starts disabled and
        /// is switched on case by case. Paste on the id boxes needs a valid id on the clipboard.
        /// Paste on the page box needs clipboard page data naming a page already in Manager.Data.
        /// Goto on the text needs the key under the caret to exist in the global text.
        /// </summary>
        private void ctxEdit_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip ctxMenu = sender as ContextMenuStrip;
            if (!ReferenceEquals(ctxMenu, null))
            {
                mnuCopy.Enabled = false;
                mnuPaste.Enabled = false;
                mnuCut.Enabled = false;
                mnuDelete.Enabled = false;
                mnuGoto.Enabled = false;
                TextBox tb = ctxMenu.SourceControl as TextBox;
                if (!ReferenceEquals(tb, null))
                {
                    if (ReferenceEquals(tb, tbObject) || ReferenceEquals(tb, tbObjectEnable))
                    { // Object Id
                        String text = Clipboard.GetText(TextDataFormat.UnicodeText);
                        if (ObjectId.IsValid(text))
                        { // Paste
                            mnuPaste.Enabled = true;
                        }
                        ObjectId objectId = tb.Tag as ObjectId;
                        if (ObjectId.IsValid(objectId))
                        { // Cut / Copy / Delete / Goto
                            mnuCopy.Enabled = true;
                            mnuCut.Enabled = true;
                            mnuDelete.Enabled = true;
                            mnuGoto.Enabled = true;
                        }
                    }
                    else if (ReferenceEquals(tb, tbText))
                    { // Text
                        String text = tb.Text;
                        bool isEmpty = String.IsNullOrEmpty(text);
                        if (!isEmpty)
                        {
                            int selectionStart = tb.SelectionStart;
                            String key = GlobalText.EvalKeyFromText(selectionStart, text);
                            if (!String.IsNullOrEmpty(key) && Manager.Data.GlobalText.HasKey(key))
                            {
                                mnuGoto.Enabled = true;
                            }
                        }
                        mnuCopy.Enabled = !isEmpty;
                        mnuCut.Enabled = !isEmpty;
                        mnuDelete.Enabled = !isEmpty;
                        mnuPaste.Enabled = Clipboard.ContainsText();
                    }
                    else if (ReferenceEquals(tb, tbPage))
                    { // Page
                        String text = tb.Text;
                        bool isEmpty = String.IsNullOrEmpty(text);
                        mnuCopy.Enabled = !isEmpty;
                        mnuCut.Enabled = !isEmpty;
                        mnuDelete.Enabled = !isEmpty;
                        String clipboard = Clipboard.GetText();
                        if (WatchPage.HasData(clipboard))
                        {
                            WatchPage watchPage = WatchPage.Create(clipboard);
                            if (Manager.Data.HasPage(watchPage.Name))
                            { // Paste
                                mnuPaste.Enabled = true;
                            }
                        }
                        String page = tb.Tag as String;
                        if (Manager.Data.HasPage(page))
                        { // Goto
                            mnuGoto.Enabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the text box a menu item acts on: the menu's source control, or, when the item was
        /// reached by its shortcut key and there is no source, the active control of this panel.
        /// Returns null if the sender is not an item of a context menu.
        /// </summary>
        private TextBox GetTextBoxFromMenu(Object sender)
        {
            ToolStripDropDownItem mi = sender as ToolStripDropDownItem;
            if (!ReferenceEquals(mi, null))
            {
                ContextMenuStrip ctxMenu = mi.Owner as ContextMenuStrip;
                if (!ReferenceEquals(ctxMenu, null))
                {
                    TextBox tb = ctxMenu.SourceControl as TextBox;
                    if (ReferenceEquals(tb, null))
                    { // Not from ContextMenuStrip 
                        tb = ActiveControl as TextBox;
                    }
                    return tb;
                }
            }
            return null;
        }

        /// <summary>
        /// Copies in the form each box's data needs. Object ids are copied via Build on the Tag id.
        /// For a page, the page's full data is copied when it exists, so it can be pasted or
        /// dropped into another page box, and otherwise just the name. Any other box copies its
        /// trimmed text.
        /// </summary>
        private void Copy(Object sender)
        {
            TextBox tb = GetTextBoxFromMenu(sender);
            if (ReferenceEquals(tb, tbObject) || ReferenceEquals(tb, tbObjectEnable))
            { // Object Id
                ObjectId objectId = tb.Tag as ObjectId;
                if (!ReferenceEquals(objectId, null) && ObjectId.IsValid(objectId))
                {
                    Clipboard.SetText(objectId.Build());
                }
            }
            else if (ReferenceEquals(tb, tbText))
            { // Text
                Clipboard.SetText(tb.Text);
            }
            else if (ReferenceEquals(tb, tbPage))
            { // Page
                String page = tb.Tag as String;
                if (!String.IsNullOrEmpty(page))
                {
                    WatchPage watchPage = Manager.Data.GetPage(page);
                    if (ReferenceEquals(watchPage, null))
                    {
                        Clipboard.SetText(page);
                    }
                    else
                    {
                        String data = watchPage.Data;
                        Clipboard.SetText(data);
                    }
                }
            }
            else if (!ReferenceEquals(tb, null))
            { // Others CopyText
                Clipboard.SetText(tb.Text.Trim());
            }
        }

        /// <summary>
        /// Object id boxes are reset through SetObjectId with a null id, which restores the drop
        /// prompt; other boxes are emptied with their Tag. Every branch marks the item modified.
        /// </summary>
        private void Delete(Object sender)
        {
            TextBox tb = GetTextBoxFromMenu(sender);
            if (ReferenceEquals(tb, tbObject))
            { // Object Id
                SetObjectId(tb, null, false);
                Modified = true;
            }
            else if (ReferenceEquals(tb, tbObjectEnable))
            { // Object Id
                SetObjectId(tb, null, true);
                Modified = true;
            }
            else if (!ReferenceEquals(tb, null))
            { // Others Delete
                tb.Clear();
                tb.Tag = null;
                Modified = true;
            }
        }

        private void mnuCopy_Click(Object sender, EventArgs e)
        {
            Copy(sender);
        }

        /// <summary>
        /// Each box parses the clipboard differently. Id boxes accept only a valid object id. The
        /// page box accepts page data naming a known page. The text box appends the clipboard text
        /// wrapped as a global key at the end, not at the caret.
        /// </summary>
        private void mnuPaste_Click(Object sender, EventArgs e)
        {
            if (!EditMode) return;
            TextBox tb = GetTextBoxFromMenu(sender);
            if (ReferenceEquals(tb, tbObject))
            { // Object Id
                String result = Clipboard.GetText();
                PasteObjectId(tb, result, false);
            }
            else if (ReferenceEquals(tb, tbObjectEnable))
            { // Object Id
                String result = Clipboard.GetText();
                PasteObjectId(tb, result, true);
            }
            else if (ReferenceEquals(tb, tbPage))
            { // Page
                String result = Clipboard.GetText();
                if (WatchPage.HasData(result))
                {
                    WatchPage watchPage = WatchPage.Create(result);
                    if (SetPageKey(watchPage.Name))
                    { // ok
                        Modified = true;
                    }
                }
            }
            else if (ReferenceEquals(tb, tbText))
            { // Others Paste with globaltext format
                String text = GlobalText.GetGlobalKey(Clipboard.GetText(), false);
                tb.Text += GlobalText.CreateGlobalKey(text);
                Modified = true;
            }
            else if (!ReferenceEquals(tb, null))
            { // Others Paste
                tb.Paste();
                Modified = true;
            }
        }

        /// <summary>
        /// Cut is a copy followed by the same delete as the Delete item, so it follows the per-box
        /// rules of both.
        /// </summary>
        private void mnuCut_Click(Object sender, EventArgs e)
        {
            if (!EditMode) return;
            Copy(sender);
            Delete(sender);
        }

        private void mnuDelete_Click(Object sender, EventArgs e)
        {
            if (!EditMode) return;
            Delete(sender);
        }

        /// <summary>
        /// Goto hands the target to Manager: the Tag id for id boxes, the Tag page name if that
        /// page exists, or the global-text key under the caret in the text box.
        /// </summary>
        private void mnuGoto_Click(Object sender, EventArgs e)
        {
            TextBox tb = GetTextBoxFromMenu(sender);
            if (!ReferenceEquals(tb, null))
            {
                if (ReferenceEquals(tb, tbObject) || ReferenceEquals(tb, tbObjectEnable))
                { // Object Id
                    ObjectId objectId = tb.Tag as ObjectId;
                    if (ObjectId.IsValid(objectId))
                    {
                        Manager.OnObjectIdSelect(objectId);
                    }
                }
                else if (ReferenceEquals(tb, tbPage))
                { // Page
                    String page = tb.Tag as String;
                    if (Manager.Data.HasPage(page))
                    {
                        Manager.OnGotoPage(page);
                    }
                }
                else if (ReferenceEquals(tb, tbText))
                { // Text
                    String text = tb.Text;
                    int selectionStart = tb.SelectionStart;
                    String key = GlobalText.EvalKeyFromText(selectionStart, text);
                    if (!String.IsNullOrEmpty(key) && Manager.Data.GlobalText.HasKey(key))
                    {
                        Manager.OnGotoKey(key);
                    }
                }
            }
        }

        /// <summary>
        /// Wired only to tbPage in the designer: Delete on the read-only page box clears the link
        /// and its Tag, since the box cannot be edited by typing.
        /// </summary>
        private void tb_KeyDown(Object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (!ReferenceEquals(tb, null) && EditMode)
            {
                if ((e.KeyCode == Keys.Delete) && tb.ReadOnly)
                {
                    tb.Clear();
                    tb.Tag = null;
                    Modified = true;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Data that does not parse to a valid id is ignored, leaving the box and the Modified flag
        /// unchanged.
        /// </summary>
        private void PasteObjectId(Control ctrl, String data, bool withmember)
        {
            ObjectId objectId = new ObjectId(data);
            if (ObjectId.IsValid(objectId))
            {
                SetObjectId(ctrl, objectId, withmember);
                Modified = true;
            }
        }

        /// <summary>
        /// Accepts a drag only when it carries Unicode text that is a valid object id. Drop events
        /// fire only after DragOver has set a drop effect, which is why the drop handlers below do
        /// not check the data again.
        /// </summary>
        private void tbObject_DragOver(Object sender, DragEventArgs e)
        {
            if (!EditMode) return;
            Object data = e.Data.GetData(DataFormats.UnicodeText);
            if (ReferenceEquals(data, null)) return;
            String text = data.ToString();
            if (ObjectId.IsValid(text))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// The main object id is stored with withmember false; the enable id handler below passes
        /// true.
        /// </summary>
        private void tbObject_DragDrop(Object sender, DragEventArgs e)
        {
            if (!EditMode) return;
            Object data = e.Data.GetData(DataFormats.UnicodeText);
            String text = data.ToString();
            PasteObjectId(tbObject, text, false);
        }

        private void tbObjectEnable_DragOver(Object sender, DragEventArgs e)
        {
            if (!EditMode) return;
            Object data = e.Data.GetData(DataFormats.UnicodeText);
            if (ReferenceEquals(data, null)) return;
            String text = data.ToString();
            if (ObjectId.IsValid(text))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void tbObjectEnable_DragDrop(Object sender, DragEventArgs e)
        {
            if (!EditMode) return;
            Object data = e.Data.GetData(DataFormats.UnicodeText);
            String text = data.ToString();
            PasteObjectId(tbObjectEnable, text, true);
        }

        /// <summary>
        /// _init is held for the check so a drag arriving while the control is being filled is
        /// ignored. Only page data naming a page that exists in Manager.Data is accepted.
        /// </summary>
        private void tbPage_DragOver(Object sender, DragEventArgs e)
        {
            if (_init || !EditMode) return;
            _init = true;
            Object data = e.Data.GetData(DataFormats.UnicodeText);
            if (ReferenceEquals(data, null))
            {
                _init = false;
                return;
            }
            String text = data.ToString();
            if (WatchPage.HasData(text))
            {
                WatchPage watchPage = WatchPage.Create(text);
                if (Manager.Data.HasPage(watchPage.Name))
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
            _init = false;
        }

        /// <summary>
        /// Modified is set only if the dropped page exists, because SetPageKey returns false for
        /// unknown names.
        /// </summary>
        private void tbPage_DragDrop(Object sender, DragEventArgs e)
        {
            if (!EditMode) return;
            Object data = e.Data.GetData(DataFormats.UnicodeText);
            String text = data.ToString();
            if (WatchPage.HasData(text))
            {
                WatchPage watchPage = WatchPage.Create(text);
                if (SetPageKey(watchPage.Name))
                {
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// The colour reset clears any marker colour the combo may have; changes made by
        /// SetProperty are ignored through _init.
        /// </summary>
        private void cbSecLevel_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (!_init && EditMode)
            {
                cbSecLevel.ForeColor = SystemColors.ControlText;
                Modified = true;
            }
        }

        /// <summary>
        /// Accepts dropped text only if, reduced to its global key, it is a key known to the
        /// global-text window.
        /// </summary>
        private void tbText_DragOver(Object sender, DragEventArgs e)
        {
            if (!EditMode) return;
            Object data = e.Data.GetData(DataFormats.UnicodeText);
            if (ReferenceEquals(data, null)) return;
            String text = data.ToString();
            text = GlobalText.GetGlobalKey(text, false);
            if (Manager.GlobalTextWindow.Control.HasKey(text))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Inserts the dropped key, wrapped as a global key, at the character under the mouse; the
        /// drop point comes in screen coordinates and is converted to client coordinates first.
        /// _init keeps the Text assignment from re-running TextChanged.
        /// </summary>
        private void tbText_DragDrop(Object sender, DragEventArgs e)
        {
            if (!EditMode) return;
            TextBox tb = sender as TextBox;
            if (!_init && !ReferenceEquals(tb, null))
            {
                _init = true;
                Object data = e.Data.GetData(DataFormats.UnicodeText);
                String text = data.ToString();
                text = GlobalText.GetGlobalKey(text, false);
                text = GlobalText.CreateGlobalKey(text);
                String oldText = tb.Text;
                int pos = tb.GetCharIndexFromPosition(tb.PointToClient(new System.Drawing.Point(e.X, e.Y)));
                tb.Text = WatchData.InsertObjectText(oldText, text, pos);
                Modified = true;
                _init = false;
            }
        }

        /// <summary>
        /// Runs on every edit of tbText. If the text before the caret ends with "&lt;%" and the
        /// text after it does not start with "%&gt;", the closing marker is inserted. For example
        /// "abc&lt;%" with the caret at 5 becomes "abc&lt;%%&gt;" with the caret put back at 5,
        /// since assigning Text moves it. Then the key at the caret, if any, is shown in the
        /// global-text window. _init stops the Text assignment from re-entering this handler.
        /// </summary>
        private void tbText_TextChanged(Object sender, EventArgs e)
        {
            if (!EditMode) return;
            TextBox tb = sender as TextBox;
            if (!_init && !ReferenceEquals(tb, null))
            {
                _init = true;
                String text = tb.Text;
                if (!String.IsNullOrEmpty(text))
                {
                    int selectionStart = tb.SelectionStart;
                    String sub = (selectionStart >= text.Length) ? text : text.Substring(0, selectionStart);
                    if (sub.EndsWith("<%"))
                    { // <%
                        sub = (selectionStart >= text.Length) ? String.Empty : text.Substring(selectionStart);
                        if (!sub.StartsWith("%>"))
                        { // %> 
                            text = text.Insert(selectionStart, "%>");
                            tb.Text = text;
                            tb.SelectionStart = selectionStart;
                        }
                    }
                    String key = GlobalText.EvalKeyFromText(selectionStart, text);
                    if (!String.IsNullOrEmpty(key))
                    {
                        ShowKey(tb, key);
                    }
                }
                Modified = true;
                _init = false;
            }
        }

        /// <summary>
        /// Matches e.KeyData, so a key with any modifier held falls through unhandled. Up and Down
        /// open or activate the global-text window on the key at the caret and consume the key;
        /// Escape hides that window. Right is matched and left unhandled.
        /// </summary>
        private void tbText_KeyDown(Object sender, KeyEventArgs e)
        {
            if (!EditMode) return;
            TextBox tb = sender as TextBox;
            if (!_init && !ReferenceEquals(tb, null))
            {
                switch (e.KeyData)
                {
                    case Keys.Right: 
                        break;
                    case Keys.Up:
                    case Keys.Down:
                        String text = tb.Text;
                        int selectionStart = tb.SelectionStart;
                        String key = GlobalText.EvalKeyFromText(selectionStart, text);
                        ShowKey(tb, key, true);
                        e.Handled = true;
                        break;
                    case Keys.Escape:
                        {
                            Manager.GlobalTextWindow.Hide();
                            e.Handled = true;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Leaving the box closes the global-text window and recolours the text by whether all of
        /// its keys exist.
        /// </summary>
        private void tbText_Leave(Object sender, EventArgs e)
        {
            if (!EditMode) return;
            TextBox tb = sender as TextBox;
            if (!_init && !ReferenceEquals(tb, null))
            {
                _init = true;
                Manager.GlobalTextWindow.Hide();
                tb.ForeColor = Manager.Data.GlobalText.HasAllKeys(tb.Text, true) ? SystemColors.ControlText : Definitions.NotFoundColor;
                _init = false;
            }
        }

        /// <summary>
        /// Acts only when the sender is tbText. It puts the key chosen in the global-text window
        /// into the text at the caret, replacing the key there. When SetKeyIntoText gives an empty
        /// result, the key is appended as a new global key instead. _init keeps the resulting
        /// TextChanged from showing the window again.
        /// </summary>
        private void GlobalTextWindow_ControlModified(Object sender, ModifiedEventArgs e)
        {
            if (!_init && EditMode)
            {
                _init = true;
                TextBox ctrl = sender as TextBox;
                if (!ReferenceEquals(ctrl, null) && (ReferenceEquals(ctrl, tbText)))
                {
                    String key = Manager.GlobalTextWindow.Key;
                    int selectionStart = ctrl.SelectionStart;
                    String oldText = ctrl.Text;
                    String newText = GlobalText.SetKeyIntoText(selectionStart, oldText, key);
                    if (String.IsNullOrEmpty(newText))
                    {
                        ctrl.Text = oldText + GlobalText.CreateGlobalKey(key);
                    }
                    else
                    {
                        ctrl.Text = newText;
                    }
                    Modified = true;
                }
                _init = false;
            }
        }

        private void tbComment_TextChanged(Object sender, EventArgs e)
        {
            if (!_init && EditMode)
            {
                Modified = true;
            }
        }

        #endregion Gui events

        #region IModified

        /// <summary>
        /// Raises ControlModified only when modified is true, and returns the subscriber's answer
        /// from the event args, which start at true. A false value returns false without raising
        /// the event, so clearing the flag never triggers handlers. With no subscriber the value is
        /// returned unchanged.
        /// </summary>
        public bool OnControlModified(bool modified)
        {
            EventHandler<ModifiedEventArgs> handler = ControlModified;
            if (ReferenceEquals(handler, null))
            {
                return modified;
            }
            if (!modified)
            { // No recursive loop
                return false;
            }
            ModifiedEventArgs args = new ModifiedEventArgs(true);
            handler(this, args);
            return args.Modified;
        }

        #endregion IModified
    }
}
