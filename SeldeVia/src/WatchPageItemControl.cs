using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using SeldeVia.Properties;
using RainbowData;
using RainbowData.Objects;

namespace SeldeVia
{
    /// <summary>
    /// Implements IModifiable through the Modified property. Every handler below checks _init, and
    /// most also check EditMode, before touching data, so loading and read-only display never count
    /// as edits.
    /// </summary>
    internal sealed class WatchPageItemControl: UserControl, IModifiable
    {
        #region Private properties
        /// <summary>
        /// Designer category shared by the public members. Together with Browsable(false), those
        /// members stay out of the property grid.
        /// </summary>
        private const string PropertyCategory = "Misc";

        /// <summary>
        /// Set while the control fills itself from data or changes its own boxes. Every handler
        /// checks it, so programmatic changes are not reported as user edits or cause recursion.
        /// </summary>
        private bool _init;
        /// <summary>
        /// Backing value of Modified, written only by its setter. It therefore holds what
        /// OnControlModified returned, which can differ from the value that was assigned.
        /// </summary>
        private bool _modified;
        /// <summary>
        /// Display name of the loaded watch item. It is kept for CheckMapping, which passes it to
        /// WatchData.SetDefaultMappingId when the mapping id box is empty.
        /// </summary>
        private string _dispName;
        /// <summary>
        /// Inherited state of the loaded page, set in SetProperty. SetMemberId and SetWriteMember
        /// read it to turn a member missing from the type description into a warning instead of an
        /// error.
        /// </summary>
        private bool _inherit;
        /// <summary>
        /// Wraps tbCovLive. Its Default is the text set through Cov, and its Inherited state
        /// decides whether UpdateItem stores NaN or the typed value.
        /// </summary>
        private readonly TextBoxDefault _tbdCovLive;
        /// <summary>
        /// Wraps tbCovMap. SetProperty sets its Default from the read member's HighLimit, and a
        /// later Cov assignment replaces that Default.
        /// </summary>
        private readonly TextBoxDefault _tbdCovMapping;
        /// <summary>
        /// Wraps tbFormat. Its Default is the manager's default format for the item, computed again
        /// at the end of each UpdateItem.
        /// </summary>
        private readonly TextBoxDefault _tbdFormat;
        /// <summary>
        /// Test value for the format preview. It only feeds ShowTestValue and is never saved.
        /// </summary>
        private readonly TextBoxDefault _tbdTestValue;
        /// <summary>
        /// Dimension text passed to the preview formatting. Like the test value, it is never saved.
        /// </summary>
        private readonly TextBoxDefault _tbdTestDim;
        /// <summary>
        /// Counts refused space presses in tbMapDef and cycles 1, 2, 3, after which it is set back
        /// to 0. SetProperty does not reset it, so the count carries over between items.
        /// </summary>
        private int _spaceBarPressedTries;

        /// <summary>
        /// Backing delegate of ControlModified. OnControlModified copies it into a local once, so a
        /// concurrent remove cannot set it to null between the test and the call.
        /// </summary>
        private EventHandler<ModifiedEventArgs> _controlModified;

        #endregion

        #region Public add on events

        /// <summary>
        /// Explicit accessors keep every subscriber in _controlModified, which is the field
        /// OnControlModified reads.
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified
        {
            add
            {
                // Lock-free add: retry CompareExchange until no other thread replaced the delegate
                // between the read and the swap.
                EventHandler<ModifiedEventArgs> l;
                EventHandler<ModifiedEventArgs> t = _controlModified;
                do {
                    l = t;
                    EventHandler<ModifiedEventArgs> r = (EventHandler<ModifiedEventArgs>)Delegate.Combine(l, value);
                    // CompareExchange stores r only if the field still equals l, and it always
                    // returns the value the field held before. A different return value means
                    // another thread got in first, so the next pass combines onto that newer
                    // delegate.
                    t = Interlocked.CompareExchange(ref _controlModified, r, l);
                } while (t != l);
            }
            remove
            {
                // Same compare-and-swap loop as add, using Delegate.Remove.
                EventHandler<ModifiedEventArgs> l;
                EventHandler<ModifiedEventArgs> t = _controlModified;
                do {
                    l = t;
                    // Delegate.Remove gives null when the last handler is removed. The field can
                    // then return to null, and OnControlModified passes values straight through
                    // again.
                    EventHandler<ModifiedEventArgs> r = (EventHandler<ModifiedEventArgs>)Delegate.Remove(l, value);
                    t = Interlocked.CompareExchange(ref _controlModified, r, l);
                } while (t != l);
            }
        }

        #endregion

        #region Constructor

        public WatchPageItemControl()
        {
            // The designer controls must exist first, because each TextBoxDefault below hooks
            // events on a box that InitializeComponent creates.
            InitializeComponent();
           // MaxLength is set under _init so nothing done here counts as a user change.
           _init = true;
            // In WinForms, MaxLength limits only what the user types or pastes. Ids written by
            // code, such as generated defaults, are not cut to 15 characters.
            tbMapDef.MaxLength = 15;
            _init = false;

            // The wrapper forwards Leave and TextChanged only for user edits, because it filters
            // out its own programmatic text changes.
            _tbdCovLive = new TextBoxDefault(tbCovLive);
            _tbdCovLive.Leave += _tbdCovLive_Leave;
            _tbdCovLive.TextChanged += _tbdCovLive_TextChanged;

            _tbdCovMapping = new TextBoxDefault(tbCovMap);
            _tbdCovMapping.Leave += _tbdCovMapping_Leave;
            _tbdCovMapping.TextChanged += _tbdCovMapping_TextChanged;

            // tbFormat has no handlers from the designer; these forwarded events are the only ones
            // it raises into this control.
            _tbdFormat = new TextBoxDefault(tbFormat);
            _tbdFormat.TextChanged += _tbdFormat_TextChanged;
            _tbdFormat.Leave += _tbdFormat_Leave;

            // Both test boxes start inherited, so their placeholder caption shows in grey and the
            // format preview treats them as empty.
            _tbdTestValue = new TextBoxDefault(tbFormatValue){Default = "Test Value", Inherited = true};
            // Both test boxes share one handler, because a change in either one runs the whole
            // preview again.
            _tbdTestValue.TextChanged += _tbdTestFormat_TextChanged;
            _tbdTestDim = new TextBoxDefault(tbDimension){Default = "Dimension", Inherited = true};
            _tbdTestDim.TextChanged += _tbdTestFormat_TextChanged;
        }

        /// <summary>
        /// The designer container owns ctxEdit and ttItem. The child controls are disposed by the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Assigning false always stores false, both with and without subscribers. Assigning true
        /// stores true unless a ControlModified subscriber clears args.Modified.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public bool Modified
        {
            get { return _modified; }
            // Every modification goes through OnControlModified, so a listener can refuse to mark
            // the item dirty.
            set { _modified = OnControlModified(value); }
        }

        /// <summary>
        /// Read only by CheckMapping, which SetProperty calls while loading, so it has to be
        /// assigned before the first SetProperty call.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public WatchItemMap[] MappingList { private get; set; }

        /// <summary>
        /// Write-only. The value is formatted once and becomes the Default of both COV boxes.
        /// Inherited is not touched, so a box already showing an old default keeps that text until
        /// Inherited is set to true again.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public float Cov
        {
            set 
            {
                string s = ConvertString.ToString(value);
                _tbdCovLive.Default = s;
                _tbdCovMapping.Default = s;
            }
        }

        /// <summary>
        /// Almost every method reads file data, language text, pages, instance data, type data or
        /// the language text window through this, so it must be set before InitControl, SetProperty
        /// or any user input.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public WatchPageManager Manager { private get; set; }

        /// <summary>
        /// Passed to Manager.GetDefaultFormat together with the watch item whenever the default
        /// format is computed.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public ObjectId InheritedObjectId { private get; set; }

        /// <summary>
        /// Read on every call rather than cached. Handlers therefore follow the current edit mode
        /// at once, while ReadOnly and Enabled change only when InitControl runs again.
        /// </summary>
        private bool EditMode
        {
            get { return Manager.FileData.EditMode; }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Applies edit mode to every editable box, checkbox and edit menu item. Read-only boxes
        /// such as tbObject and tbMemRd are left read-only in both modes.
        /// </summary>
        public void InitControl()
        {
            // Read once, so every flag below comes from the same state.
            bool edit = EditMode;

            tbText.AllowDrop = edit;
            tbText.ReadOnly = !edit;
            tbObject.AllowDrop = edit;
            tbEnableObject.AllowDrop = edit;
            // tbMemRd accepts drops in edit mode even though it always stays read-only.
            // tbMemRd_DragDrop fills it through SetMemberId.
            tbMemRd.AllowDrop = edit;
            tbMemWr.AllowDrop = edit;
            tbMemWr.ReadOnly = !edit;
            cbWritable.Enabled = edit;

            tbFormat.AllowDrop = edit;
            tbFormat.ReadOnly = !edit;
            cbSecLevel.Enabled = edit;
            cbSecWrite.Enabled = edit;

            tbEnumText.AllowDrop = edit;
            tbEnumText.ReadOnly = !edit;
            // The COV handlers also check EditMode, so read-only here and the handler checks
            // agree.
            tbCovLive.ReadOnly = !edit;

            tbPage.AllowDrop = edit;
            tbComment.ReadOnly = !edit;

            tbMapDef.ReadOnly = !edit;
            chkJSON.Enabled = edit;
            chkCloud.Enabled = edit;
            rbMapCloudAuto.Enabled = edit;
            rbMapCloudDef.Enabled = edit;
            tbCovMap.ReadOnly = !edit;

            // Copy and Goto stay visible in both modes. Only the editing items and the separator
            // between Delete and Goto are hidden.
            mnuPaste.Visible = edit;
            mnuCut.Visible = edit;
            mnuDelete.Visible = edit;
            mnuSep2.Visible = edit;
        }

        [Browsable(false), Category(PropertyCategory)]
        public bool SetProperty(WatchPage wp, WatchPageItem   wpi)
        {
            // Collects the changes that loading itself made, and is returned to the caller at the
            // end.
            bool modified = false;
            
            // Returns true when loading itself changed data. That happens when an object name was
            // resolved from instance data or the mapping id had to be generated or adjusted. The
            // caller can then mark the item dirty.
            if (DesignMode || ReferenceEquals(wpi, null) || ReferenceEquals(wpi.Item, null))
                return false;

            // Everything below only loads the UI. _init must stay true until the end, or each box
            // assignment would raise Modified.
            _init = true;
            // Stored before any box is filled, because SetMemberId reads _inherit when it picks
            // the tooltip for an unknown member.
            _inherit = wp.Inherited;

            // Inherited pages do not offer the mapping tab. The tab is re-added for normal pages
            // because the same control is reused for different items.
            if (_inherit) {
                // Containment is checked before the tab is removed or added, so repeated loads of
                // the same kind of page leave the tab collection unchanged.
                if (tabPageItem.TabPages.Contains(tabMapping))
                    tabPageItem.TabPages.Remove(tabMapping);
            }
            else
            {
                if (!tabPageItem.TabPages.Contains(tabMapping))
                    tabPageItem.TabPages.Add(tabMapping);
            }

            tbText.Text = wpi.ObjectText;
            // The colour follows the same all-keys test that tbText_Leave applies after editing,
            // so a loaded text and an edited text are judged alike.
            tbText.ForeColor = Manager.Data.GlobalText.HasAllKeys(wpi.ObjectText, true)
                ? SystemColors.ControlText
                : Definitions.NotFoundColor;
            
            // The enable object keeps its member (withmember true). The watched object below is
            // reduced to the object alone.
            if (SetObjectId(tbEnableObject, wpi.EnableObjectId, true))
                modified = true;

            // watch item
            var wi = wpi.Item;
            // Saved before CheckMapping runs further down, because an empty mapping id is replaced
            // by a default built from this name.
            _dispName = wi.DisplayName;
            // The default format must be set before Value and Inherited. Setting Inherited to true
            // copies Default into the box.
            _tbdFormat.Default = Manager.GetDefaultFormat(wi, InheritedObjectId);

            // object identification
            if (SetObjectId(tbObject, wi.ObjectId, false))
                modified = true;

            // Filling the combo raises cbSecRd_SelectedIndexChanged, which returns at once because
            // _init is set.
            Functions.SetSecurityLevel(wpi.SecLevel, cbSecLevel);
            
            // object read access
            ObjectId memberRead = new ObjectId(wi.ObjectId, (int)wi.MemberRead);
            // Both member ids are built on the watched object. A stored member of 0xffff makes
            // SetMemberId clear the box instead of showing a number.
            SetMemberId(tbMemRd, memberRead);
            
            // object write access
            ObjectId memberWrite = new ObjectId(wi.ObjectId, (int)wi.MemberWrite);
            SetMemberId(tbMemWr, memberWrite);
            // This raises cbWritable_CheckedChanged, which returns early under _init, so the read
            // member is not copied into the write box during loading.
            cbWritable.Checked = wi.Writable;
            Functions.SetSecurityLevel(wi.SecLevelWrite, cbSecWrite);
            
            // value format
            if (wi.EnumType == EnumType.Discrete && 
                wi.DataType == MDT_DATATYPES.BACnetObjectpropertyreference && 
                wi.DataType == MDT_DATATYPES.BACnetObjectidentifier && 
                wi.DataType == MDT_DATATYPES.BACnetRecipient)
                gbFormat.Visible = false;
            else {
                gbFormat.Visible = true;
                // The text is trimmed before the inherited test, so a stored format made only of
                // spaces counts as empty and shows the default.
                _tbdFormat.Value = wi.FormatText.Trim();
                // An empty stored format means "use the default", shown in grey.
                _tbdFormat.Inherited = string.IsNullOrEmpty(_tbdFormat.Value);
            }

            // COV
            _tbdCovLive.Value = ConvertString.ToString(wi.Cov);
            // NaN stored in Cov is the marker for "inherited". UpdateItem writes NaN back in the
            // same case.
            _tbdCovLive.Inherited = float.IsNaN(wi.Cov);

            // SetPageKey overwrites this text with the trimmed name, or with "name (file)" for a
            // page that exists.
            tbPage.Text = wpi.Page;
            SetPageKey(wpi.Page);

            // The key is loaded even while the box is hidden, so UpdateItem keeps the item's own key.
            CheckEnum();
            SetEnumKey(wi.EnumerationKey);

            // The comment is shown as stored. UpdateItem trims it when saving.
            tbComment.Text = wpi.Comment;

            // The automatic mapping name is for display only. tbMapAuto is read-only, and
            // UpdateItem refreshes it after saving.
            tbMapAuto.Text = wi.MappingName;
            // The mapping id is held uppercase and trimmed. An id that still contains spaces gets
            // them replaced by underscores, for example "ROOM TEMP" becomes "ROOM_TEMP".
            tbMapDef.Text = wi.Mapping.ToUpper().Trim();
            if (tbMapDef.Text.IndexOf(" ", StringComparison.OrdinalIgnoreCase)>0)
            {
                // With firstLoad set, CheckMapping accepts an id that is already used by another
                // item. An empty id is replaced by a generated default. True marks the item as
                // modified by loading.
                if (CheckMapping(tbMapDef, tbMapDef.Text, true))
                {
                    // The duplicate check runs again on the form with underscores, because that is
                    // the form the item will be saved with.
                    tbMapDef.Text = tbMapDef.Text.Replace(" ", "_");
                    if (CheckMapping(tbMapDef, tbMapDef.Text, true))
                        modified = true;
                }
                else
                {
                    tbMapDef.Text = tbMapDef.Text.Replace(" ", "_");
                    // Writes the adjusted id straight back to the item and saves through the
                    // manager.
                    wi.Mapping = tbMapDef.Text;
                    Manager.Save();
                }
            }
            else if (CheckMapping(tbMapDef, tbMapDef.Text, true))
                modified = true;
            // chkJSON and chkCloud are three-state in the designer, so the stored values can
            // appear as checked, unchecked or indeterminate.
            chkJSON.CheckState = Functions.SetCheckState(wi.MappingJson);
            chkCloud.CheckState = Functions.SetCheckState(wi.MappingCloud);
            // Both radios are set to opposite values explicitly. UpdateItem reads only
            // rbMapCloudAuto back.
            rbMapCloudAuto.Checked = wi.MappingAutoCloud;
            rbMapCloudDef.Checked = !wi.MappingAutoCloud;

            // The mapping COV default comes from the read member's HighLimit in the default
            // instance data. It stays NaN when there is no instance data or no instance for that
            // member.
            float cov = float.NaN;
            if (!ReferenceEquals(Manager.ObjectInstanceDataDefault, null)) {
                var objectId = new ObjectId(wi.ObjectId, (int)wi.MemberRead);
                var instance = Manager.ObjectInstanceDataDefault.Get(objectId);
                if (!ReferenceEquals(instance, null)) {
                    double limit = Math.Abs(instance.HighLimit);
                    // The limit is taken as an absolute value first, so a negative HighLimit gives
                    // the same default as its positive counterpart.
                    cov = WatchData.Limit2Cov(limit); 
                }
            }
            // Same order as the format box: Default first, then Value, then Inherited. When the
            // stored MappingCov is NaN, the last step shows this computed default.
            _tbdCovMapping.Default = ConvertString.ToString(cov);
            _tbdCovMapping.Value = ConvertString.ToString(wi.MappingCov);
            _tbdCovMapping.Inherited = float.IsNaN(wi.MappingCov);

            // Both COV boxes are shown only for CovType Ignore or Auto. For other types they stay
            // hidden, but their values are still loaded and saved.
            bool cov2show = wi.CovType == CovType.Ignore || wi.CovType == CovType.Auto;
            gbCovLive.Visible = cov2show;
            gbCovMap.Visible = cov2show;

            // The enable object is not offered on inherited pages.
            gbObjectEnable.Visible = !_inherit;

            // Clearing _init is the last step. Any early exit after _init is set would leave every
            // handler muted.
            _init = false;

            return modified;
        }

        /// <summary>
        /// Reads the values from the form and saves them to the watch page item.
        /// </summary>
        /// <param name="wpi">Watch page item to modify</param>
        [Browsable(false), Category(PropertyCategory)]
        public void UpdateItem(WatchPageItem wpi)
        {
            // The page box keeps the page name in Tag; its Text may include the file. No linked
            // page is stored as an empty string.
            wpi.Page = ReferenceEquals(tbPage.Tag, null) ? string.Empty : tbPage.Tag.ToString();
            // A box showing the drop prompt has a null Tag, so no enable object is stored.
            wpi.EnableObjectId = tbEnableObject.Tag as ObjectId;
            wpi.SecLevel = Functions.GetSecurityLevel(cbSecLevel);
            // Only the comment is trimmed. ObjectText below is stored exactly as typed.
            wpi.Comment = tbComment.Text.Trim();

            var item = wpi.Item;
            // tbObject's Tag is built with member 0xffff by SetObjectId, so the saved object id
            // carries no member. The read and write members are stored in their own fields.
            item.ObjectId = tbObject.Tag as ObjectId;
            // Unparsable member text is stored as 0xffff. SetMemberId treats 0xffff as "no
            // member".
            item.MemberRead = ConvertString.ToUInt16(tbMemRd.Text, (ushort)0xffff);
            item.MemberWrite = ConvertString.ToUInt16(tbMemWr.Text, (ushort)0xffff);
            // cbWritable is saved as it stands. It can have been ticked automatically by
            // SetWriteMember or unticked by an empty write box.
            item.Writable = cbWritable.Checked;

            // An inherited or unparsable COV is stored as NaN, which SetProperty reads back as
            // inherited.
            item.Cov = _tbdCovLive.Inherited ? float.NaN : ConvertString.ToSingle(_tbdCovLive.Value, float.NaN);
            // Stored uppercase and trimmed, matching the form SetProperty loads and compares with.
            item.Mapping = tbMapDef.Text.Trim().ToUpper();
            // The three-state check boxes are turned back into the stored form by
            // Functions.GetCheckState.
            item.MappingJson = Functions.GetCheckState(chkJSON.CheckState);
            item.MappingCloud = Functions.GetCheckState(chkCloud.CheckState);
            item.MappingAutoCloud = rbMapCloudAuto.Checked;
            item.MappingCov = _tbdCovMapping.Inherited ? float.NaN : ConvertString.ToSingle(_tbdCovMapping.Value, float.NaN);
            // MappingName is read back after the new mapping fields are assigned, so the automatic
            // id shown reflects them.
            tbMapAuto.Text = item.MappingName;
            // Saved after the mapping fields, with no dependence between the two.
            item.SecLevelWrite = Functions.GetSecurityLevel(cbSecWrite);

            wpi.ObjectText = tbText.Text;
            // Only the number of keys found matters here; the keys themselves are not stored.
            var keys = GlobalText.GetKeysFromText(wpi.ObjectText);
            // Items whose text holds at least one language key are described as "language", all
            // others as "object".
            wpi.Description = keys.Count > 0 ? "language" : "object";

            // The key is taken from Tag, not from Text. tbEnumText_TextChanged keeps Tag equal to
            // the trimmed typed text, and the menu, drop and window paths set it through
            // SetEnumKey.
            item.EnumerationKey = ReferenceEquals(tbEnumText.Tag, null) ? string.Empty : tbEnumText.Tag.ToString();
            // Discrete enumeration items and inherited formats store an empty format text, which
            // SetProperty shows as the default.
            item.FormatText = _tbdFormat.Inherited || item.EnumType == EnumType.Discrete ? string.Empty : _tbdFormat.Value;
            // The default format is recomputed from the updated item, so the grey default matches
            // what was just saved.
            _tbdFormat.Default = Manager.GetDefaultFormat(item, InheritedObjectId);
        }

        [Browsable(false), Category(PropertyCategory)]
        public string Format
        {
            // Replaces only the default. The shown text changes the next time Inherited is set to
            // true, just as with Cov.
            set { _tbdFormat.Default = value; }
        }

        [Category(PropertyCategory), Browsable(false)]
        public void SetSecurity(string[] desc, int rdlvl, int wrlvl)
        {
            // Both combos are filled from the same list of descriptions, each with its own level,
            // and Strings.Inherit is passed to both.
            Functions.SetSecurityLevels(desc, cbSecLevel, rdlvl, Strings.Inherit);
            Functions.SetSecurityLevels(desc, cbSecWrite, wrlvl, Strings.Inherit);
        }

        [Browsable(false), Category(PropertyCategory)]
        public void Start()
        {
            // Hiding the language text window can raise events on this control, so it runs under
            // _init.
            _init = true;
            // Hiding the window raises its VisibleChanged event, which drops this control's
            // subscriptions if they were still in place.
            Manager.GlobalTextWindow.Hide();
            _init = false;
        }

        /// <summary>
        /// With no subscribers the value passes through unchanged, so false can still reset the
        /// flag. With subscribers, false is returned without raising the event. True is raised and
        /// the handler may veto it through args.Modified, which then becomes the stored flag.
        /// </summary>
        public bool OnControlModified(bool modified)
        {
            // Copied into a local, so the null test and the call use the same delegate.
            var handler = _controlModified;
            if (ReferenceEquals(handler, null))
                return modified;
            if (!modified)
                return false;
            // The args start as true. A handler vetoes by setting Modified to false, and that
            // value is returned and stored.
            var args = new ModifiedEventArgs(true);
            handler(this, args);
            return args.Modified;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Filters the shared language text window to the key. The handlers are subscribed only
        /// when the window is being opened, and GlobalTextWindow_VisibleChanged removes them when
        /// it hides, so they never stack up.
        /// </summary>
        private void ShowKey(Control ctrl, string key, bool activate = false)
        {
            // The filter is applied on every call, even when the window is already open, so its
            // list follows each keystroke.
            Manager.GlobalTextWindow.Control.Filter(key);
            // If the window is already visible, the handlers were subscribed when it was opened,
            // so only activation may still be needed.
            if (Manager.GlobalTextWindow.Visible) {
                if (activate)
                    Manager.GlobalTextWindow.Activate();
                return;
            }
            Manager.GlobalTextWindow.ControlModified += GlobalTextWindow_ControlModified;
            Manager.GlobalTextWindow.VisibleChanged += GlobalTextWindow_VisibleChanged;
            // ReferenceControl is set only when the window opens. A box that calls ShowKey while
            // the window is open for another box only changes the filter and does not take the
            // window over.
            Manager.GlobalTextWindow.ReferenceControl = ctrl;
            Manager.GlobalTextWindow.Show();
            // Without activation, focus returns to the typing box so the user keeps typing while
            // the window shows matches.
            if (!activate)
                ctrl.Focus();
        }

        /// <summary>
        /// Runs on every visibility change; only a hide unsubscribes.
        /// </summary>
        private void GlobalTextWindow_VisibleChanged(object sender, EventArgs e)
        {
            // Returning while visible keeps the subscriptions for the whole time the window is
            // open.
            if (Manager.GlobalTextWindow.Visible)
                return;
            Manager.GlobalTextWindow.ControlModified -= GlobalTextWindow_ControlModified;
            Manager.GlobalTextWindow.VisibleChanged -= GlobalTextWindow_VisibleChanged;
        }

        /// <summary>
        /// Shows an object id as its id on one line and "(type: 'name')" on the next, and keeps the
        /// id in Tag. Returns true only when the name had to be built from instance data. An
        /// invalid id shows the drop prompt and clears Tag.
        /// </summary>
        private bool SetObjectId(Control ctrl, ObjectId objectId, bool withmember)
        {
            bool named = false;

            // A null or invalid id takes the else branch and shows the drop prompt.
            if (ObjectId.IsValid(objectId)) {
                // Unless the member is wanted, the member is replaced by 0xffff so only the object
                // itself is shown and stored.
                var objectOnly = withmember ? objectId : new ObjectId(objectId, 0xffff);
                // The name carried by the id is used first. Instance data is consulted only when
                // that name is empty.
                string name = objectOnly.Name;
                if (string.IsNullOrEmpty(name)) {
                    // In this branch Tag holds the unnamed id. A name found below from instance
                    // data is shown but not stored in Tag.
                    ctrl.Tag = objectOnly;
                    if (!ReferenceEquals(Manager.ObjectInstanceDataDefault, null))
                        name = Manager.ObjectInstanceDataDefault.BuildName(objectId);
                    if (string.IsNullOrEmpty(name))
                        name = string.Format("0x{0:X08}", objectOnly.UniqueId);
                    else
                        named = true;
                }
                else {
                    // The id already carries a name: the first line shows it without the name, and
                    // Tag keeps the named copy.
                    objectId = new ObjectId(objectOnly, string.Empty);
                    ctrl.Tag = new ObjectId(objectOnly, name);
                }

                // Without type information, the type is shown as a number instead of a type name.
                var objectTypeInfo = ReferenceEquals(Manager.ObjectTypeInformation, null)
                    ? null
                    : Manager.ObjectTypeInformation.Get(objectOnly.Type);
                string type = ReferenceEquals(objectTypeInfo, null) ?
                                  string.Format("0x{0:04}", objectOnly.Type) :
                                  objectTypeInfo.Name;

                // Argument {1} is the id, {0} a line break, {2} the type and {3} the name.
                // tbObject and tbEnableObject are multiline in the designer, so the result appears
                // on two lines.
                ctrl.Text = string.Format("{1}{0}({2}: '{3}')", Environment.NewLine, objectId, type, name);
            }
            else {
                // Tag is cleared together with the text, so UpdateItem and the menu treat the box
                // as empty.
                ctrl.Text = Strings.DropObjectId;
                ctrl.Tag = null;
            }
            return named;
        }

        /// <summary>
        /// Shows an enumeration language key, with its comment as a tooltip, and keeps the key in
        /// Tag. A blank key clears both to empty strings. Always returns true.
        /// </summary>
        private bool SetEnumKey(string key)
        {
            bool changed = false;
            if (string.IsNullOrWhiteSpace(key)) {
                tbEnumText.Text = string.Empty;
                tbEnumText.Tag = string.Empty;
                changed = true;
            }
            else
            {
                // The key's comment in the language text becomes the tooltip.
                string s = Manager.Data.GlobalText.GetComment(key);
                tbEnumText.Text = key;
                ttItem.SetToolTip(tbEnumText, s);
                tbEnumText.Tag = key;
                changed = true;
            }
            // The colour is reset whether or not the key exists. tbEnumText_Leave is where a
            // missing key gets the not-found colour.
            tbEnumText.ForeColor = SystemColors.ControlText;
            return changed;
        }

        /// <summary>
        /// Shows a linked page and keeps its name in Tag. Returns true only if the page exists in
        /// the data. An unknown name is still kept, but shown in the not-found colour.
        /// </summary>
        private bool SetPageKey(string page)
        {
            // The background is set with ReadOnly briefly off, then restored, so the box keeps the
            // read-only grey explicitly.
            tbPage.ReadOnly = false;
            tbPage.BackColor = SystemColors.Menu;    // TextBox background in ReadOnly
            tbPage.ReadOnly = true;

            // No page shows as empty text, with Tag null and the not-found colour.
            if (string.IsNullOrWhiteSpace(page))
            {
                tbPage.Text = string.Empty;
                tbPage.Tag = null;
                tbPage.ForeColor = Definitions.NotFoundColor;
            }
            else
            {
                // The name is trimmed before lookup, so the name shown, kept in Tag and later
                // stored has no surrounding spaces.
                page = page.Trim();
                // An unknown name is kept in Tag as it is, so UpdateItem still stores it.
                var pf = Manager.Data.GetPage(page);
                if (ReferenceEquals(pf, null))
                {
                    tbPage.Text = page;
                    tbPage.Tag = page;
                    tbPage.ForeColor = Definitions.NotFoundColor;
                }
                else
                {
                    // Shown as "name (file)"; Tag keeps only the name, which is what UpdateItem
                    // stores.
                    tbPage.Text = string.Format("{0} ({1})", pf.Name, pf.FileData);
                    tbPage.Tag = pf.Name;
                    tbPage.ForeColor = SystemColors.ControlText;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only text that parses marks the item modified. Invalid text is just coloured until Leave
        /// reports it.
        /// </summary>
        private void _tbdCovLive_TextChanged(object sender, EventArgs e)
        {
            // Also returns while the wrapper's own Init is raised, because the wrapper forwards
            // TextChanged only outside Init.
            if (_init || !EditMode)
                return;

            try {
                // The parsed value is thrown away. The call only tests the format, and a
                // FormatException marks the text as invalid.
                ConvertString.ToSingle(_tbdCovLive.Value);
                tbCovLive.ForeColor = SystemColors.ControlText;
                // A valid edit clears any earlier not-found colour before the item is marked.
                Modified = true;
            }
            catch (FormatException) {
                tbCovLive.ForeColor = Definitions.NotFoundColor;
            }
        }

        private void _tbdCovLive_Leave(object sender, EventArgs e)
        {
            // _init is raised so the message box and focus changes do not re-enter the handlers.
            if (_init || !EditMode)
                return;
            _init = true;

            // An inherited box still counts as a change, because the wrapper's Leave may just have
            // turned a blank entry back into the default.
            if (_tbdCovLive.Inherited)
                Modified = true;
            else {
                try {
                    ConvertString.ToSingle(_tbdCovLive.Value);
                    Modified = true;
                }
                catch (FormatException ex) {
                    tbCovLive.ForeColor = Definitions.NotFoundColor;
                    // {0} is a line break and {1} the parser's message. The item is not marked
                    // modified, but the invalid text stays in the box.
                    MessageBox.Show(string.Format("Invalid COV format: {1}!{0}Enter Format: <num>.<digit>",
                                                  Environment.NewLine, ex.Message),
                                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            _init = false;
        }

        /// <summary>
        /// The enumeration box is shown only when the read member exists in the default instance
        /// data and its description is a scalar type. Without a valid object, or without instance
        /// or type data, the box is hidden and false is returned.
        /// </summary>
        private bool CheckEnum()
        {
            // Stays false on every path that does not reach the scalar test.
            bool readEl = false;

            var objectId = tbObject.Tag as ObjectId;
            if (ReferenceEquals(objectId, null))
                return false;
            // The object's own member is the starting value, in case the read member text does not
            // parse.
            ushort member = objectId.MemberId;
            if (!ReferenceEquals(Manager.ObjectInstanceDataDefault, null)
                && !ReferenceEquals(Manager.ObjectTypeDescription, null)
                && ConvertString.ToUInt16(tbMemRd.Text, ref member)
                && objectId.Valid) {
                var prop = new ObjectId(objectId, member);
                if (Manager.ObjectInstanceDataDefault.Contains(prop)) {
                    var desc = Manager.ObjectTypeDescription.Get(objectId.Type, member);
                    if (!ReferenceEquals(desc, null)) {
                        readEl = desc.IsScalarDataType();
                    }
                }
            }
            // Visibility is set on every path that passes the null check. A null object returns
            // earlier and leaves the previous visibility as it was.
            gbEnumText.Visible = readEl;

            return readEl;
        }

        /// <summary>
        /// Parses dropped or pasted text as an id. It is accepted only when the current object is
        /// valid, ObjectId.Equals matches it with that object, and its member is real. Anything
        /// else gives null.
        /// </summary>
        private ObjectId GetMemberId(string text)
        {
            var prop = tbObject.Tag as ObjectId;
            // The text is parsed into its own id first, then compared with the loaded object.
            var obj = new ObjectId(text, -1);
            if (!ObjectId.IsValid(prop) || !obj.Valid || !ObjectId.Equals(prop, obj) || !ObjectId.IsMemberReal(obj.MemberId))
                return null;
            return obj;
        }

        /// <summary>
        /// Shows a member number and keeps the id in Tag. Null or member 0xffff clears the box. The
        /// tooltip shows the member name, or a warning on inherited pages where the type cannot be
        /// resolved, or an error otherwise.
        /// </summary>
        private void SetMemberId(Control ctrl, ObjectId obj)
        {
            // Clearing does not mark the item modified. Callers that clear on user action mark it
            // themselves where needed.
            if (ReferenceEquals(obj, null) || obj.MemberId == 0xffff) {
                ttItem.SetToolTip(ctrl, string.Empty);
                ctrl.ForeColor = SystemColors.ControlText;
                ctrl.Text = string.Empty;
                ctrl.Tag = null;
            }
            else
            {
                // The box shows only the member text built from the number, while Tag keeps the
                // full id with its object.
                string s = ObjectId.Build(obj.MemberId);
                if (ReferenceEquals(Manager.ObjectTypeDescription, null))
                {
                    ttItem.SetToolTip(ctrl, string.Format("member: {0}", s));
                    ctrl.ForeColor = SystemColors.ControlText;
                }
                else
                {
                    // The description is looked up by object type and member. No match is told
                    // apart from a page where the type cannot be resolved.
                    var mem = Manager.ObjectTypeDescription.Get(obj.Type, obj.MemberId);
                    if (ReferenceEquals(mem, null))
                    {
                        if (_inherit)
                        {
                            ttItem.SetToolTip(ctrl, "WARNING: member id cannot be determined for inherit page!");
                            ctrl.ForeColor = SystemColors.ControlText;
                        }
                        else
                        {
                            ttItem.SetToolTip(ctrl, "ERROR: member id is not available!");
                            ctrl.ForeColor = Definitions.NotFoundColor;
                        }
                    }
                    else
                    {
                        ttItem.SetToolTip(ctrl, mem.Name);
                        ctrl.ForeColor = SystemColors.ControlText;
                    }
                }

                ctrl.Text = s;
                ctrl.Tag = obj;
                // Only changes made by the user mark the item; loading through SetProperty runs
                // under _init.
                if (!_init)
                    Modified = true;
            }
        }

        /// <summary>
        /// Validates a typed write member. A writable member also ticks the Writable box. Tag is
        /// set to the id even when the member is not real or not writable, so the stored value
        /// follows what was typed.
        /// </summary>
        private void SetWriteMember(Control ctrl, ObjectId obj)
        {
            // A member that is not real changes neither tooltip nor colour here. The caller has
            // already set the not-found colour, so the box stays marked.
            if (ObjectId.IsMemberReal(obj.MemberId)) {
                string s = ObjectId.Build(obj.MemberId);
                if (ReferenceEquals(Manager.ObjectTypeDescription, null))
                {
                    ttItem.SetToolTip(ctrl, string.Format("member: {0}", s));
                    ctrl.ForeColor = SystemColors.ControlText;
                }
                else
                {
                    var mem = Manager.ObjectTypeDescription.Get(obj.Type, obj.MemberId);

                    if (ReferenceEquals(mem, null))
                    {
                        if (_inherit)
                        {
                            ttItem.SetToolTip(ctrl, "WARNING: member id cannot be determined for inherit page!");
                            ctrl.ForeColor = SystemColors.ControlText;
                        }
                        else
                        {
                            ttItem.SetToolTip(ctrl, "ERROR: member id is not available!");
                            ctrl.ForeColor = Definitions.NotFoundColor;
                        }
                    }
                    else if (MemberDescription.IsMemberWritable(mem.Access))
                    {
                        // Writable is ticked here but never cleared; an empty write box unticks it
                        // in tbMemWr_TextChanged. Ticking raises cbWritable_CheckedChanged, which
                        // finds tbMemWr not empty and only marks the item.
                        cbWritable.Checked = true;
                        ttItem.SetToolTip(ctrl, mem.Name);
                        ctrl.ForeColor = SystemColors.ControlText;
                    }
                    else
                    {
                        ttItem.SetToolTip(ctrl, "ERROR: member id is not writable!");
                        ctrl.ForeColor = Definitions.NotFoundColor;
                    }
                }
            }
            // Tag is assigned on every path, including a member that is not real.
            ctrl.Tag = obj;
        }

        private void cbSecRd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_init || !EditMode)
                return;

            // Any selection made by the user returns the combo to the normal text colour.
            cbSecLevel.ForeColor = SystemColors.ControlText;
            Modified = true;
        }

        private void tbMemRd_DragOver(object sender, DragEventArgs e)
        {
            // Returns for anything but a TextBox, so the effect stays None and the drop is
            // refused.
            var tb = sender as TextBox;
            if (!EditMode || _init || ReferenceEquals(tb, null))
                return;
            // Drag data is read as Unicode text; only ids that GetMemberId accepts are offered a
            // copy effect.
            if (!e.Data.GetDataPresent(DataFormats.UnicodeText))
                return;
            // The raw text is checked with GetMemberId, which accepts only a member of the loaded
            // object.
            string value = e.Data.GetData(DataFormats.UnicodeText).ToString();
            
            var obj = GetMemberId(value);
            if (!ReferenceEquals(obj, null))
                e.Effect = DragDropEffects.Copy;
        }

        private void tbMemRd_DragDrop(object sender, DragEventArgs e)
        {
            var tb = sender as TextBox;
            if (!EditMode || _init || ReferenceEquals(tb, null))
                return;
            // The id is checked again here, because DragOver only set the effect and did not keep
            // the parsed id.
            string value = e.Data.GetData(DataFormats.UnicodeText).ToString();

            var obj = GetMemberId(value);
            if (!ReferenceEquals(obj, null))
                SetMemberId(tb, obj);
        }

        private void cbWritable_CheckedChanged(object sender, EventArgs e)
        {
            if (_init || !EditMode)
                return;

            // Ticking Writable with no write member copies the read member number into it, so the
            // item writes where it reads.
            if (string.IsNullOrEmpty(tbMemWr.Text) && cbWritable.Checked) {
                // Read only when the write box is empty and Writable was just ticked.
                var o = tbObject.Tag as ObjectId;
                ushort member = 0xffff;
                // member keeps 0xffff if the read text does not parse, and then SetMemberId is not
                // called at all, so the write box stays empty.
                if (ConvertString.ToUInt16(tbMemRd.Text, ref member))
                    SetMemberId(tbMemWr, new ObjectId(o, member));
            }
            // Unticking only marks the item; the write member is left as it is.
            Modified = true;
        }

        private void tbMemWr_DragOver(object sender, DragEventArgs e)
        {
            var tb = sender as TextBox;
            if (!EditMode || _init || ReferenceEquals(tb, null))
                return;
            if (!e.Data.GetDataPresent(DataFormats.UnicodeText))
                return;
            string value = e.Data.GetData(DataFormats.UnicodeText).ToString();

            // The same member test as the read box comes first, then a writability test that the
            // read box does not need.
            var obj = GetMemberId(value);
            if (ReferenceEquals(obj, null))
                return; 
            
            // Only members whose description allows writing accept the drop.
            if (ReferenceEquals(Manager.ObjectTypeDescription, null))
                return;
            var mem = Manager.ObjectTypeDescription.Get(obj.Type, obj.MemberId);
            if (ReferenceEquals(mem, null))
                return; 
            
            if (MemberDescription.IsMemberWritable(mem.Access))
                e.Effect = DragDropEffects.Copy;
        }

        private void tbMemWr_DragDrop(object sender, DragEventArgs e)
        {
            var tb = sender as TextBox;
            if (_init || !EditMode || ReferenceEquals(tb, null))
                return;
            string value = e.Data.GetData(DataFormats.UnicodeText).ToString();

            // Writability is not checked again here. WinForms raises DragDrop only after DragOver
            // has set a drop effect, which tbMemWr_DragOver does only for writable members.
            var obj = GetMemberId(value);
            // SetMemberId sets Text first, which raises tbMemWr_TextChanged. That handler checks
            // the member and may tick Writable before SetMemberId assigns Tag.
            if (!ReferenceEquals(obj, null))
                SetMemberId(tb, obj);
        }

        private void tbMemWr_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (!EditMode || _init || ReferenceEquals(tb, null))
                return;

            // Without a loaded object the typed text is neither checked nor counted as an edit.
            var prop = tbObject.Tag as ObjectId;
            if (ReferenceEquals(prop, null))
                return;

            // Layout is suspended while colour, tooltip and Writable change together, and resumed
            // at the end.
            tb.SuspendLayout();
            // Tag and colour are reset first, so a failed parse leaves no stale id from the last
            // valid text.
            tb.Tag = null;
            tb.ForeColor = Definitions.NotFoundColor;
            string text = tb.Text.Trim();
            // Whitespace-only text counts as empty because of the Trim above.
            if (string.IsNullOrEmpty(text)) {
                // An empty write member also unticks Writable.
                cbWritable.Checked = false;
                tb.ForeColor = SystemColors.ControlText;
            }
            else
            {
                ushort member = 0xffff;
                if (ConvertString.ToUInt16(tb.Text, ref member))
                    SetWriteMember(tb, new ObjectId(prop, member));
                else {
                    // Tag stays null from the reset above, so copy and goto are not offered for
                    // this text.
                    ttItem.SetToolTip(tb, "ERROR: invalid member id!");
                    tb.ForeColor = Definitions.NotFoundColor;
                }
                    
            }
            // Every edit is marked, valid or not. UpdateItem stores 0xffff for text that does not
            // parse.
            Modified = true;
            tb.ResumeLayout();
        }

        private void cbSecWr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_init || !EditMode)
                return;

            // Same reset as the read security combo.
            cbSecWrite.ForeColor = SystemColors.ControlText;
            Modified = true;
        }

        private void tbMapDef_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (_init || !EditMode || ReferenceEquals(tb, null))
                return;
            // Spaces are replaced as they arrive, for example by paste. Setting Text raises this
            // handler once more, which finds no spaces and changes nothing.
            tb.Text=tb.Text.Replace(" ", "_");
            // The result of CheckMapping is ignored here. A duplicate only changes colour and
            // tooltip, and the text stays as typed.
            CheckMapping(tb, tb.Text.Trim());
            // Marked after the check, so a subscriber sees the item as changed even when the id is
            // a duplicate.
            Modified = true;
        }

        private void tbMapDef_Enter(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (_init || !EditMode || ReferenceEquals(tb, null))
                return;

            // _init is raised so the generated id written by CheckMapping does not run
            // tbMapDef_TextChanged again.
            _init = true;

            // Entering a box flagged as a duplicate replaces its content with a generated default
            // id.
            if (tb.ForeColor == Definitions.NotFoundColor && CheckMapping(tb, string.Empty))
                Modified = true;

            _init = false;
        }

        /// <summary>
        /// Empty mapping: writes a generated default id from the display name and the ids in
        /// MappingList, and returns true. Mapping not used by any item in the list
        /// (case-insensitive): true. Used by one: false with an error tooltip, but on first load
        /// the duplicate is accepted. MappingList must be set before this runs.
        /// </summary>
        private bool CheckMapping(Control tb, string mapping, bool firstLoad = false)
        {
            if (string.IsNullOrEmpty(mapping)) {
                // WatchData.SetDefaultMappingId receives every listed item and the display name,
                // and returns the id written into the box.
                var list = MappingList.Select(map => map.Item).ToList();
                tb.Text = WatchData.SetDefaultMappingId(list, _dispName);
                tb.ForeColor = SystemColors.ControlText;
                ttItem.SetToolTip(tb, string.Empty);
                return true;
            }

            // The comparison ignores case, so "room_temp" on another item clashes with
            // "ROOM_TEMP".
            var map = MappingList.FirstOrDefault(m => string.Equals(m.Item.Mapping, mapping, StringComparison.OrdinalIgnoreCase));
            if (ReferenceEquals(map, null)) {
                tb.ForeColor = SystemColors.ControlText;
                ttItem.SetToolTip(tb, string.Empty);
                return true;
            }

            // Outside the first load a duplicate is reported. The text is kept, so the user can
            // see and change it.
            if (!firstLoad)
            {
                tb.ForeColor = Definitions.NotFoundColor;
                ttItem.SetToolTip(tb, string.Format("Mapping Id '{0}' already used by another member!", mapping));
                return false;               
            }
            tb.ForeColor = SystemColors.ControlText;
            ttItem.SetToolTip(tb, string.Empty);
            return true;
        }

        private void tbMapDef_Leave(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (_init || !EditMode || ReferenceEquals(tb, null))
                return;
            // _init keeps CheckMapping's possible text change from running tbMapDef_TextChanged.
            _init = true;
            // Only re-checked when the user edited the box since the flag was last cleared.
            if (tbMapDef.Modified)
            {
                // Trimmed text is checked, so leading or trailing spaces do not cause a false
                // clash.
                string mapping = tb.Text.Trim();
                if (CheckMapping(tb, mapping))
                    Modified = true;
            }
            _init = false;
        }

        private void tbMapDef_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters below space pass through untouched, so Backspace keeps working.
            // Printable characters must be ASCII and valid mapping characters, and they are
            // uppercased.
            if (e.KeyChar > 0x20)
            {
                // Characters above 0x7f are refused even if IsValidMappingChar accepts them.
                if (!WatchData.IsValidMappingChar(e.KeyChar)
                    || e.KeyChar > 0x7f)
                    e.Handled = true;
                if (!e.Handled)
                    e.KeyChar = Char.ToUpper(e.KeyChar);
            }
            else if (e.KeyChar == 0x20)
            {
                // Space is always refused. Every press raises a control warning, and every third
                // press also shows a message box.
                e.Handled = true;
                // Presses one and two only send the control warning. Press three also shows the
                // message box and sets the counter back to 0.
                _spaceBarPressedTries++;
                if (_spaceBarPressedTries == 3)
                {
                    _spaceBarPressedTries = 0;
                    MessageBox.Show("Space is not allowed!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Focus is given back to this control after the message box closes.
                    Focus();
                }
                // Sent on every refused space, including the third.
                Manager.OnControlWarning("Space is not allowed");                
            }
        }

        /// <summary>
        /// Same rules as the live COV box: parsed text marks the item modified, invalid text is
        /// only coloured.
        /// </summary>
        private void _tbdCovMapping_TextChanged(object sender, EventArgs e)
        {
            // Same gating as the live COV box. The wrapper's own Init is already filtered before
            // this handler is called.
            if (_init || !EditMode)
                return;

            try {
                // Only tests the format; the value itself is not used.
                ConvertString.ToSingle(_tbdCovMapping.Value);
                tbCovMap.ForeColor = SystemColors.ControlText;
                Modified = true;
            }
            catch (FormatException) {
                tbCovMap.ForeColor = Definitions.NotFoundColor;
            }
        }

        private void _tbdCovMapping_Leave(object sender, EventArgs e)
        {
            if (_init || !EditMode)
                return;

            _init = true;

            // As in the live box, falling back to inherited on Leave counts as a change.
            if (_tbdCovMapping.Inherited)
                Modified = true;
            else
            {
                try {
                    ConvertString.ToSingle(_tbdCovMapping.Value);
                    Modified = true;
                }
                catch (FormatException ex) {
                    tbCovMap.ForeColor = Definitions.NotFoundColor;
                    // Unlike the live box, the message does not say COV. The text stays in the box
                    // and the item is not marked.
                    MessageBox.Show(string.Format("Invalid format: {1}!{0}Enter Format: <num>.<digit>",
                                                  Environment.NewLine, ex.Message),
                                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            _init = false;
        }

        /// <summary>
        /// Every item is disabled first, then enabled per box according to the data in it and on
        /// the clipboard. A menu opened on anything but a TextBox leaves all items disabled.
        /// </summary>
        private void ctxEdit_Opening(object sender, CancelEventArgs e)
        {
            var cm = sender as ContextMenuStrip;
            if (ReferenceEquals(cm, null)) return;

            // Reset first, because the same menu serves every box and keeps its state from the
            // last opening.
            mnuCopy.Enabled = false;
            mnuPaste.Enabled = false;
            mnuCut.Enabled = false;
            mnuDelete.Enabled = false;
            mnuGoto.Enabled = false;
            var tb = cm.SourceControl as TextBox;
            if (ReferenceEquals(tb, null))
                return;

            if (ReferenceEquals(tb, tbMapDef))
            {
                // The mapping id box follows plain text rules: copy, cut and delete when it has
                // text, paste when the clipboard holds text.
                bool empty = string.IsNullOrEmpty(tb.Text);
                mnuCopy.Enabled = !empty;
                mnuCut.Enabled = !empty;
                mnuDelete.Enabled = !empty;
                mnuPaste.Enabled = Clipboard.ContainsText();
                return;
            }

            if (ReferenceEquals(tb, tbText))
            {
                string text = tb.Text;
                int pos = tb.SelectionStart;
                // The key at the caret decides whether Goto is offered, with the same test
                // mnuGoto_Click uses.
                string key = GlobalText.EvalKeyFromText(pos, text);
                if (!string.IsNullOrEmpty(key) && Manager.Data.GlobalText.HasKey(key))
                    mnuGoto.Enabled = true;
                bool empty = string.IsNullOrEmpty(tb.Text);
                mnuCopy.Enabled = !empty;
                mnuCut.Enabled = !empty;
                mnuDelete.Enabled = !empty;
                mnuPaste.Enabled = Clipboard.ContainsText();
                return;
            }


            if (ReferenceEquals(tb, tbPage)) {
                // Copy, cut and delete go by the page box's text, so they are offered even for a
                // page that does not exist.
                bool empty = string.IsNullOrEmpty(tb.Text);
                mnuCopy.Enabled = !empty;
                mnuCut.Enabled = !empty;
                mnuDelete.Enabled = !empty;
                // Page paste is offered only for clipboard data that parses as a page and names a
                // page that exists.
                string data = Clipboard.GetText();
                if (WatchPage.HasData(data, null)) {
                    var pf = WatchPage.Create(data);
                    if (Manager.Data.HasPage(pf.Name))
                        mnuPaste.Enabled = true;
                }
                // Goto uses the stored name in Tag, not the shown "name (file)" text.
                var oldPage = tb.Tag as string;
                if (Manager.Data.HasPage(oldPage))
                    mnuGoto.Enabled = true;
            }
            else if (ReferenceEquals(tb, tbObject)) {
                // The watched object is never pasted, cut or deleted through the menu; it can only
                // be copied or followed.
                var prop = tb.Tag as ObjectId;
                if (ObjectId.IsValid(prop)) {
                    mnuCopy.Enabled = true;
                    mnuGoto.Enabled = true;
                }
            }
            else if (ReferenceEquals(tb, tbEnableObject)) {
                // The enable object accepts any valid id from the clipboard, member included.
                string value = Clipboard.GetText(TextDataFormat.UnicodeText);
                if (ObjectId.IsValid(value))
                    mnuPaste.Enabled = true;
                var prop = tb.Tag as ObjectId;
                if (ObjectId.IsValid(prop)) {
                    mnuCopy.Enabled = true;
                    mnuCut.Enabled = true;
                    mnuDelete.Enabled = true;
                    mnuGoto.Enabled = true;
                }
            }
            else if (ReferenceEquals(tb, tbMemRd)) {
                // Paste for the read member needs clipboard text that GetMemberId accepts for the
                // loaded object.
                string value = Clipboard.GetText();
                var obj = GetMemberId(value);
                if (!ReferenceEquals(obj, null))
                    mnuPaste.Enabled = true;
                obj = tb.Tag as ObjectId;
                if (ObjectId.IsValid(obj)) {
                    mnuCopy.Enabled = true;
                    mnuGoto.Enabled = true;
                }
            }
            else if (ReferenceEquals(tb, tbMemWr)) {
                // Cut and Delete are offered for the write member even when it is empty. The block
                // below enables them again for a valid id.
                mnuCut.Enabled = true;
                mnuDelete.Enabled = true;
                string value = Clipboard.GetText();
                var obj = GetMemberId(value);
                // Paste additionally needs a writable member in the type description, as in the
                // drop handler.
                if (ObjectId.IsValid(obj) && !ReferenceEquals(Manager.ObjectTypeDescription, null)) {
                    var mem = Manager.ObjectTypeDescription.Get(obj.Type, obj.MemberId);
                    if (!ReferenceEquals(mem, null) && mem.IsMemberWritable())
                        mnuPaste.Enabled = true;
                }
                obj = tb.Tag as ObjectId;
                if (ObjectId.IsValid(obj)) {
                    mnuCopy.Enabled = true;
                    mnuCut.Enabled = true;
                    mnuDelete.Enabled = true;
                    mnuGoto.Enabled = true;
                }
            }
            else if (ReferenceEquals(tb, tbEnumText)) {
                string value = Clipboard.GetText();
                // Paste needs the raw clipboard text to be an existing key. mnuPaste_Click then
                // reduces the text with GetGlobalKey before storing it.
                if (!string.IsNullOrEmpty(value) && Manager.Data.GlobalText.HasKey(value))
                    mnuPaste.Enabled = true;
                if (!ReferenceEquals(tb.Tag, null)) {
                    string key =tb.Tag.ToString();
                    if (Manager.Data.GlobalText.HasKey(key)) {
                        mnuCopy.Enabled = true;
                        mnuCut.Enabled = true;
                        mnuDelete.Enabled = true;
                        mnuGoto.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the box the menu was opened on. When there is none, for example when a shortcut
        /// key fires the item, the focused TextBox is used instead.
        /// </summary>
        private TextBox GetTextBoxFromMenu(object sender)
        {
            var tsi = sender as ToolStripDropDownItem;
            if (ReferenceEquals(tsi, null))
                return null;
            // The owner of an item in this menu is the ContextMenuStrip, whose SourceControl is
            // the box it was opened on.
            var cm = tsi.Owner as ContextMenuStrip;
            if (ReferenceEquals(cm, null))
                return null;
            var tb = cm.SourceControl as TextBox;
            // ActiveControl is the focused child of this control; anything other than a TextBox
            // gives null.
            if (ReferenceEquals(tb, null))
                tb = ActiveControl as TextBox;

            return tb;
        }

        private void Copy(object sender)
        {
            var tb = GetTextBoxFromMenu(sender);

            // The text of these two boxes is copied exactly as shown, without trimming.
            if (ReferenceEquals(tb, tbText) || ReferenceEquals(tb, tbMapDef)) {
                Clipboard.SetText(tb.Text);
                return;
            }
            
            if (ReferenceEquals(tb, tbMemRd) || ReferenceEquals(tb, tbMemWr) || ReferenceEquals(tb, tbObject) ||
                ReferenceEquals(tb, tbEnableObject)) {
                // A null Tag or an invalid id copies nothing and leaves the clipboard unchanged.
                var prop = tb.Tag as ObjectId;
                if (!ReferenceEquals(prop, null) && ObjectId.IsValid(prop)) {
                    // Id boxes copy the id built from the stored Tag, not the displayed text with
                    // name and type.
                    string value = prop.Build();
                    Clipboard.SetText(value);
                }
                return;
            }

            if (ReferenceEquals(tb, tbEnumText)) {
                // The key is taken from Tag, so what is copied is what UpdateItem would store.
                var key = tb.Tag as string;
                if (!string.IsNullOrEmpty(key))
                    Clipboard.SetText(key);
                return;
            }

            if (ReferenceEquals(tb, tbPage)) {
                var page = tb.Tag as string;
                // An unknown page in Tag copies nothing, because only a page found in the data has
                // serialized data.
                var pf = Manager.Data.GetPage(page);
                if (!ReferenceEquals(pf, null)) {
                    // The page box copies the page's serialized data, the same form its paste and
                    // drop accept.
                    string data = pf.Data;
                    Clipboard.SetText(data);
                }
            }
            else if (!ReferenceEquals(tb, null))
                Clipboard.SetText(tb.Text.Trim());
        }

        private void PasteObjectId(Control ctrl, string data)
        {
            // Text that does not parse as a valid id is ignored without a message.
            var obj = new ObjectId(data, -1);
            if (!obj.Valid)
                return;
            SetObjectId(ctrl, obj, true);
            // Reached only for a valid id, so an ignored paste leaves the item unmarked.
            Modified = true;
        }

        private void Delete(object sender)
        {
            var tb = GetTextBoxFromMenu(sender);

            if (ReferenceEquals(tb, tbEnableObject)) {
                // Clearing the enable object shows the drop prompt and removes its Tag.
                SetObjectId(tb, null, true);
                Modified = true;
            }
            else if (ReferenceEquals(tb, tbPage)) {
                tb.Text = string.Empty;
                // Clearing Tag makes UpdateItem store an empty page.
                tb.Tag = null;
                Modified = true;
            }
            else if(ReferenceEquals(tb, tbMemRd))
                SetMemberId(tb, null);
            else if (ReferenceEquals(tb, tbMemWr))
                SetMemberId(tb, null);
            else if (ReferenceEquals(tb, tbText)) {
                tb.Text = string.Empty;
                tb.Tag = null;
                Modified = true;
            }
            else if(ReferenceEquals(tb, tbEnumText)) {
                // An empty key clears both Text and Tag to empty strings, so UpdateItem stores an
                // empty key.
                SetEnumKey(string.Empty);
                Modified = true;
            }
        }

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            // Copy is not gated by EditMode, so it works on read-only pages too.
            Copy(sender);
        }

        private void mnuPaste_Click(object sender, EventArgs e)
        {
            if (!EditMode)
                return;
            
            var tb = GetTextBoxFromMenu(sender);

            // Invalid clipboard text is ignored without any message, as in PasteObjectId.
            if (ReferenceEquals(tb, tbEnableObject))
                PasteObjectId(tb, Clipboard.GetText());
            else if (ReferenceEquals(tb, tbPage))
            {
                string data = Clipboard.GetText();
                if (WatchPage.HasData(data, null)) {
                    var pf = WatchPage.Create(data);
                    // SetPageKey fills the box even for an unknown page. The item is marked only
                    // when the page exists.
                    if (SetPageKey(pf.Name)) {
                        Modified = true;
                        return;
                    }
                }
            }
            else if (ReferenceEquals(tb, tbMemRd)) {
                string value = Clipboard.GetText();
                var obj = GetMemberId(value);
                // GetMemberId already limits the id to a member of the loaded object.
                if (ObjectId.IsValid(obj)) {
                    SetMemberId(tb, obj);
                    return;
                }
            }
            else if (ReferenceEquals(tb, tbMemWr)) {
                string value = Clipboard.GetText();
                var obj = GetMemberId(value);
                // As in the drop, the paste also needs a writable member in the type description.
                if (ObjectId.IsValid(obj) && !ReferenceEquals(Manager.ObjectTypeDescription, null)) {
                    var mem = Manager.ObjectTypeDescription.Get(obj.Type, obj.MemberId);
                    if (!ReferenceEquals(mem, null) && mem.IsMemberWritable()) {
                        SetMemberId(tb, obj);
                        return;
                    }
                }
            }
            else if (ReferenceEquals(tb, tbText)) {
                // The clipboard text is reduced to a key and appended to the end as a language
                // tag, not inserted at the caret.
                string key = GlobalText.GetGlobalKey(Clipboard.GetText(), false);
                tb.Text = tb.Text + GlobalText.CreateGlobalKey(key);
                Modified = true;
                return;
            }
            else if (ReferenceEquals(tb, tbEnumText)) {
                // Reduced the same way as in tbText, but the key replaces the whole enumeration
                // box instead of being appended.
                string key = GlobalText.GetGlobalKey(Clipboard.GetText(), false);
                if (SetEnumKey(key)) {
                    Modified = true;
                    return;
                }
            }
            else if (!ReferenceEquals(tb, null))
            {
                // Other boxes use the TextBox's own paste at the caret.
                tb.Paste();
                Modified = true;
            }
        }

        private void mnuCut_Click(object sender, EventArgs e)
        {
            if (!EditMode)
                return;
            // Cut is copy then delete, so only boxes that Delete handles are cleared. Copy still
            // runs for the others.
            Copy(sender);
            // Copy runs first, so the clipboard holds the value before Delete clears it.
            Delete(sender);
        }

        private void mnuDelete_Click(object sender, EventArgs e)
        {
            if (!EditMode)
                return;
            // Same box rules as the menu's Cut, without copying.
            Delete(sender);
        }

        private void mnuGoto_Click(object sender, EventArgs e)
        {
            // Goto is not gated by EditMode, so links can be followed on read-only pages.
            var tb = GetTextBoxFromMenu(sender);
            if (ReferenceEquals(tb, null))
                return;

            if (ReferenceEquals(tb, tbMemRd) || 
                ReferenceEquals(tb, tbMemWr) ||
                ReferenceEquals(tb, tbObject) ||
                ReferenceEquals(tb, tbEnableObject)) {
                var obj = tb.Tag as ObjectId;
                // The stored id is handed to the manager, which does the selection.
                if (ObjectId.IsValid(obj))
                    Manager.OnObjectIdSelect(obj);
            }
            else if (ReferenceEquals(tb, tbText)) {
                string text = tb.Text;
                int pos = tb.SelectionStart;
                // Only the key around the caret is followed; other keys in the text are ignored.
                string key = GlobalText.EvalKeyFromText(pos, text);
                if (!string.IsNullOrEmpty(key) && Manager.Data.GlobalText.HasKey(key))
                    Manager.OnGotoKey(key);
            }
            else if (ReferenceEquals(tb, tbEnumText)) {
                string key = tb.Tag as string;
                // The key comes from Tag, which holds what UpdateItem would store.
                if (Manager.Data.GlobalText.HasKey(key))
                    Manager.OnGotoKey(key);
            }
            else if (ReferenceEquals(tb, tbPage)) {
                string page = tb.Tag as string;
                // Only a page that exists in the data is followed.
                if (Manager.Data.HasPage(page))
                    Manager.OnGotoPage(page, false);
            }
        }

        /// <summary>
        /// Delete clears read-only boxes that have no other way to be emptied. The read member is
        /// excluded, so it cannot be removed this way. _init is raised, so the clear itself does
        /// not raise the change handlers.
        /// </summary>
        private void tb_KeyDown(object sender, KeyEventArgs e)
        {
            _init = true;
            var tb = sender as TextBox;
            if (!ReferenceEquals(tb, null) && EditMode) {
                if (e.KeyCode == Keys.Delete) {
                    // Of the boxes wired to this handler (tbMemRd, tbMemWr, tbPage and tbCovMap),
                    // only tbPage is read-only in edit mode, and tbMemRd is left out on purpose.
                    if (tb.ReadOnly && !ReferenceEquals(tb, tbMemRd)) {
                        // Clear resets both text and Tag, so UpdateItem stores an empty page
                        // afterwards.
                        tb.Clear();
                        tb.Tag = null;
                        Modified = true;
                        e.Handled = true;
                    }
                }
            }
            _init = false;
        }

        private void chkJSON_CheckStateChanged(object sender, EventArgs e)
        {
            // The three states of the check box all go through this handler.
            if (!_init && EditMode)
                Modified = true;
        }

        private void chkCloud_CheckStateChanged(object sender, EventArgs e)
        {
            if (!_init && EditMode)
                Modified = true;
        }

        private void tbEnableObject_DragOver(object sender, DragEventArgs e)
        {
            if (!EditMode)
                return;
            
            if (!e.Data.GetDataPresent(DataFormats.UnicodeText))
                return;
            string value = e.Data.GetData(DataFormats.UnicodeText).ToString();
            // Any valid id text is accepted, with no check against the watched object.
            if (ObjectId.IsValid(value))
                e.Effect = DragDropEffects.Copy;
        }

        private void tbEnableObject_DragDrop(object sender, DragEventArgs e)
        {
            if (!EditMode)
                return;
            // Text is read without checking the format again. DragDrop follows only a DragOver
            // that set a drop effect, which needs Unicode text.
            PasteObjectId(tbEnableObject, e.Data.GetData(DataFormats.UnicodeText).ToString());
         }

        #region tbText

        private void tbText_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (_init || !EditMode || ReferenceEquals(tb, null))
                return;
            // _init is raised so that inserting "%>" and opening the window do not run this
            // handler again.
            _init = true;

            string text = tb.Text;
            if (!string.IsNullOrEmpty(text))
            {
                // Caret position after the change; text before it is checked for a just-typed
                // "<%".
                int pos = tb.SelectionStart;

                // check for empty tag
                string sp = (pos >= text.Length) ? text : text.Substring(0, pos);
                // Worked case: text "Temp <%" with the caret at 7 gives sp "Temp <%". The rest is
                // empty, so "%>" is inserted and the text becomes "Temp <%%>" with the caret back
                // at 7.
                if (sp.EndsWith("<%"))
                {
                    sp = (pos >= text.Length) ? string.Empty : text.Substring(pos);
                    if (!sp.StartsWith("%>"))
                    {
                        // A missing "%>" is inserted right after the caret, and the caret is put
                        // back between the pair so the key can be typed inside.
                        text = text.Insert(pos, "%>");
                        tb.Text = text;
                        // Setting Text moves the caret, so it is put back explicitly.
                        tb.SelectionStart = pos;
                    }
                }

                // The key around the caret filters the language text window as the user types.
                string key = GlobalText.EvalKeyFromText(pos, text);
                if (!string.IsNullOrEmpty(key))
                    ShowKey(tb, key);
            }
            // An empty text is marked as a change too.
            Modified = true;
            _init = false;
        }

        private void tbText_Leave(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (_init || !EditMode || ReferenceEquals(tb, null))
                return;
            _init = true;

            // Leaving the box hides the window, and its VisibleChanged then removes this control's
            // handlers.
            Manager.GlobalTextWindow.Hide();
            // The text is coloured as not found unless every key in it exists in the language
            // text.
            tb.ForeColor = Manager.Data.GlobalText.HasAllKeys(tb.Text, true) ? SystemColors.ControlText : Definitions.NotFoundColor;

            _init = false;
        }

        private void tbText_DragOver(object sender, DragEventArgs e)
        {
            if (!EditMode)
                return;
            
            if (!e.Data.GetDataPresent(DataFormats.UnicodeText))
                return;
            string key = e.Data.GetData(DataFormats.UnicodeText).ToString();
            // Drops of a raw key or of text containing a key are reduced to the key; only existing
            // keys are accepted.
            key = GlobalText.GetGlobalKey(key, false);
            if (Manager.Data.GlobalText.HasKey(key))
                e.Effect = DragDropEffects.Copy;
        }

        private void tbText_DragDrop(object sender, DragEventArgs e)
        {
            var tb = sender as TextBox;
            if (_init || !EditMode || ReferenceEquals(tb, null))
                return;
            _init = true;

            // The dropped text is reduced to a key and then wrapped again as a tag before
            // insertion.
            string key = e.Data.GetData(DataFormats.UnicodeText).ToString();
            key = GlobalText.GetGlobalKey(key, false);
            key = GlobalText.CreateGlobalKey(key);

            string text = tb.Text;
            // The key is inserted at the character under the drop point, not at the caret.
            int pos = tb.GetCharIndexFromPosition(tb.PointToClient(new Point(e.X, e.Y)));
            // WatchData.InsertObjectText returns the new text; the caret is not moved to the
            // insertion.
            tb.Text = WatchData.InsertObjectText(text, key, pos);
            Modified = true;

            _init = false;
        }

        private void tbText_KeyDown(object sender, KeyEventArgs e)
        {
            var tb = sender as TextBox;
            // Not gated by EditMode, so the window can be opened and closed on read-only pages as
            // well.
            if (_init || ReferenceEquals(tb, null))
                return;

            // KeyData includes modifiers, so only plain Up, Down and Escape are handled here;
            // Shift+Up, for example, passes through.
            switch (e.KeyData)
            {
                case Keys.Up:
                case Keys.Down: {
                    string text = tb.Text;
                    int pos = tb.SelectionStart;
                    string key = GlobalText.EvalKeyFromText(pos, text);
                    // Up and Down open the language text window and activate it, so the arrow keys
                    // move into its list.
                    ShowKey(tb, key, true);
                    e.Handled = true;
                    break;} 

                case Keys.Escape:
                    Manager.GlobalTextWindow.Hide();
                    // Handled stops the Escape press from reaching the box.
                    e.Handled = true;
                    break;
            }
        }

        private void GlobalTextWindow_ControlModified(object sender, ModifiedEventArgs e)
        {
            // Runs only when the language text window's event passes the box it was opened for as
            // sender.
            var tb = sender as TextBox;
            if (_init || !EditMode || ReferenceEquals(tb, null))
                return;

            // _init keeps the text written below from running tbText_TextChanged, which would open
            // the window again.
            _init = true;

            if (ReferenceEquals(tb, tbText)) {
                // The window's currently chosen key is what gets inserted.
                string key = Manager.GlobalTextWindow.Key;

                int pos = tb.SelectionStart;
                string text = tb.Text;

                // When no key sits at the caret, the chosen key is appended as a new tag.
                string newText = GlobalText.SetKeyIntoText(pos, text, key);
                if (string.IsNullOrEmpty(newText))
                    tb.Text = text + GlobalText.CreateGlobalKey(key);
                else
                    tb.Text = newText;

                Modified = true;
            }
            else if (ReferenceEquals(tb, tbEnumText)) {
                // For the enumeration box the chosen key replaces the whole text and Tag.
                string key = Manager.GlobalTextWindow.Key;

                if (SetEnumKey(key)) {
                    Modified = true;
                }
            }
            _init = false;
        }

        #endregion

		#region tbEnumText

        private void tbEnumText_DragOver(object sender, DragEventArgs e)
        {
            if (!EditMode)
                return;
            
            if (!e.Data.GetDataPresent(DataFormats.UnicodeText))
                return;
            string key = e.Data.GetData(DataFormats.UnicodeText).ToString();
            // Drops of a raw key or of text containing one are reduced to the key, as in tbText.
            key = GlobalText.GetGlobalKey(key, false);
            if (Manager.Data.GlobalText.HasKey(key))
                e.Effect = DragDropEffects.Copy;
        }

         private void tbEnumText_DragDrop(object sender, DragEventArgs e)
        {
            if (_init || !EditMode)
                return;
            // _init keeps SetEnumKey's change to Text from running tbEnumText_TextChanged.
            _init = true;

            
            string key = e.Data.GetData(DataFormats.UnicodeText).ToString();
            key = GlobalText.GetGlobalKey(key, false);

            if (SetEnumKey(key)) {
                Modified = true;
            }
            _init = false;
        }

        private void tbEnumText_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (_init || !EditMode || ReferenceEquals(tb, null))
                return;
            _init = true;

            // Trimmed, so Tag never keeps leading or trailing spaces from typing.
            string key = tb.Text.Trim();
            // An empty enumeration text clears Tag to null, so UpdateItem stores an empty key.
            tb.Tag = string.IsNullOrEmpty(key) ? null : key;

            // Each typed change filters the language text window by the current text.
            if (!string.IsNullOrEmpty(key))
                ShowKey(tb, key);
            
            Modified = true;

            _init = false;
        }

        private void tbEnumText_KeyDown(object sender, KeyEventArgs e)
        {
            var tb = sender as TextBox;
            if (_init || !EditMode || ReferenceEquals(tb, null))
                return;
            _init = true;

            // Unlike tbText_KeyDown, this one is gated by EditMode, so arrow keys open the window
            // only while editing.
            if (e.KeyData == Keys.Down || e.KeyData == Keys.Up)
            {
                string key = tb.Text.Trim();
                ShowKey(tb, key, true);
                e.Handled = true;
            }

            _init = false;
        }

        private void tbEnumText_Leave(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (_init || !EditMode || ReferenceEquals(tb, null))
                return;
            _init = true;

            // Hiding the window also unsubscribes this control through VisibleChanged.
            Manager.GlobalTextWindow.Hide();
            // The whole text must be an existing key; the tag markers are labels around the box,
            // not part of its text.
            tb.ForeColor = Manager.Data.GlobalText.HasKey(tb.Text) ? SystemColors.ControlText : Definitions.NotFoundColor;

            _init = false;
        }
        #endregion

		#region tbFormat

        private void _tbdFormat_TextChanged(object sender, EventArgs e)
        {
            if (_init || !EditMode)
                return;
            // Typing only refreshes the preview. The item is marked when the box is left.
            ShowTestValue();
        }

        private void _tbdFormat_Leave(object sender, EventArgs eventArgs)
        {
            if (_init || !EditMode)
                return;
            // Every Leave marks the item, even with no change. The wrapper turns a blank box back
            // into the default first.
            Modified = true;
        }

        private void _tbdTestFormat_TextChanged(object sender, EventArgs e)
        {
            // Not gated by EditMode, so the format preview also works on read-only pages.
            if (_init)
                return;
            ShowTestValue();
        }

        /// <summary>
        /// Formats the test value with the current format and the optional dimension. An inherited
        /// or unparsable test value shows "-".
        /// </summary>
        private void ShowTestValue()
        {
            double value;
            // An inherited test box shows its caption, so its text is replaced by an empty string
            // and fails to parse.
            string suffix = _tbdTestValue.Inherited ? string.Empty : _tbdTestValue.Value;
            // Text that does not parse as a number leads to "-" instead of a formatted value.
            if (ConvertString.ToDouble(suffix, out value))
            {
                // The text of the format box is used even when it shows the grey default, so the
                // default format can be tried too.
                string format = _tbdFormat.Value;
                // The dimension is used only when the user typed one; its grey caption is ignored.
                string dim = _tbdTestDim.Inherited ? string.Empty : _tbdTestDim.Value;
                // The format text, value and dimension are handed to the shared formatter, and its
                // result is shown as is.
                string result = RainbowData.Functions.FormatString(format, value, dim);
                tbFormatTest.Text = result;
            }
            else
            {
                tbFormatTest.Text = "-";
            }
        }
        #endregion

		#region tbComment
        
        private void tbComment_TextChanged(object sender, EventArgs e)
        {
            // Every change made by the user to the comment marks the item.
            if (!_init && EditMode)
                Modified = true;
        }

        #endregion
        
        #region tbPage

        private void tbPage_DragOver(object sender, DragEventArgs e)
        {
            if (!EditMode)
                return;
            if (!e.Data.GetDataPresent(DataFormats.UnicodeText))
                return;
            string data = e.Data.GetData(DataFormats.UnicodeText).ToString();
            // Only text that WatchPage.HasData accepts as page data can be dropped.
            if (!WatchPage.HasData(data, null))
                return;
            var pf = WatchPage.Create(data);
            // The page named in the dropped data must exist in the loaded data for the drop to be
            // offered.
            if (Manager.Data.HasPage(pf.Name))
                e.Effect = DragDropEffects.Copy;
        }

        private void tbPage_DragDrop(object sender, DragEventArgs e)
        {
            if (!EditMode)
                return;
            // HasData is checked again, because DragOver kept nothing for the drop.
            string data = e.Data.GetData(DataFormats.UnicodeText).ToString();
            if (!WatchPage.HasData(data, null))
                return;
            var pf = WatchPage.Create(data);
            // Only a page that exists in the data marks the item modified.
            if (SetPageKey(pf.Name))
                Modified = true;
        }
        #endregion

		#region rbMapCloudAuto

		private void rbMapCloudAuto_CheckedChanged(object sender, EventArgs e)
		{
			// Switching radios raises CheckedChanged on both, one for the uncheck and one for the
			// check. Modified is therefore set twice, with the same result.
			if (!_init && EditMode)
				Modified = true;
		}

		private void rbMapCloudDef_CheckedChanged(object sender, EventArgs e)
		{
			// Same rule as the automatic radio.
			if (!_init && EditMode)
				Modified = true;
		}
		#endregion

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Container for the components that are not controls: ctxEdit and ttItem are created with
        /// it and disposed through it in Dispose.
        /// </summary>
        private IContainer components;
        private TD.SandDock.TabControl tabPageItem;
        private TableLayoutPanel tableSettings;
        private GroupBox grbText;
        private GroupBox gbObject;
        private GroupBox gbRead;
        private ComboBox cbSecLevel;
        private TextBox tbMemRd;
        private GroupBox gbWrite;
        private TableLayoutPanel tpWrite;
        private TextBox tbMemWr;
        private ComboBox cbSecWrite;
        private TD.SandDock.TabPage tabSettings;
        private TD.SandDock.TabPage tabMapping;
        private TableLayoutPanel tableMapping;
        private GroupBox gbMapping;
        private TableLayoutPanel tableMappingSettings;
        private GroupBox gbMapCloud;
        private TableLayoutPanel tableMapCloud;
        private CheckBox chkCloud;
        private TD.SandDock.TabPage tabAdvanced;
        private TableLayoutPanel tableAdvanced;
        private GroupBox gbPage;
        private TextBox tbPage;
        private GroupBox gbEnumText;
        private ContextMenuStrip ctxEdit;
        private ToolStripMenuItem mnuCopy;
        private ToolStripMenuItem mnuPaste;
        private ToolStripSeparator mnuSep1;
        private ToolStripMenuItem mnuCut;
        private ToolStripSeparator mnuSep2;
        private ToolStripMenuItem mnuGoto;
        private ToolTip ttItem;
        private ToolStripMenuItem mnuDelete;
        private GroupBox gbCovLive;
        private TextBox tbObject;
        private CheckBox cbWritable;
        private GroupBox gbSecLevel;
        private TextBox tbEnumText;
        private GroupBox gbFormat;
        private TextBox tbFormat;
        private GroupBox gbComment;
        private TextBox tbComment;
        private TextBox tbCovLive;
        private TableLayoutPanel tableFormat;
        private TextBox tbFormatValue;
        private TextBox tbFormatTest;
        private TextBox tbDimension;
        private Label lblMapAuto;
        private TextBox tbMapAuto;
        private Label lblMapDef;
        private TextBox tbMapDef;
        private GroupBox gbMapJSON;
        private TableLayoutPanel tableMapJson;
        private CheckBox chkJSON;
        private RadioButton rbMapCloudAuto;
        private RadioButton rbMapCloudDef;
        private GroupBox gbCovMap;
        private TableLayoutPanel tableMapCov;
        private TextBox tbCovMap;
        private Label lblMapCov;
        private TextBox tbText;
        private GroupBox gbObjectEnable;
        private TextBox tbEnableObject;
        private TableLayoutPanel tableEnum;
        private Label lblEnumStart;
        private Label lblEnumEnd;

        /// <summary>
        /// Builds three tabs (Settings, Advanced, Mapping) and attaches the shared ctxEdit menu to
        /// the id, text, member, page and enumeration boxes. It also wires the handlers above.
        /// tbCovLive and tbFormat get no events here, because they are handled through
        /// TextBoxDefault.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tabPageItem = new TD.SandDock.TabControl();
            tabSettings = new TD.SandDock.TabPage();
            tableSettings = new TableLayoutPanel();
            grbText = new GroupBox();
            tbText = new TextBox();
            ctxEdit = new ContextMenuStrip(components);
            mnuCopy = new ToolStripMenuItem();
            mnuPaste = new ToolStripMenuItem();
            mnuSep1 = new ToolStripSeparator();
            mnuCut = new ToolStripMenuItem();
            mnuDelete = new ToolStripMenuItem();
            mnuSep2 = new ToolStripSeparator();
            mnuGoto = new ToolStripMenuItem();
            gbObject = new GroupBox();
            tbObject = new TextBox();
            gbRead = new GroupBox();
            tbMemRd = new TextBox();
            gbWrite = new GroupBox();
            tpWrite = new TableLayoutPanel();
            tbMemWr = new TextBox();
            cbSecWrite = new ComboBox();
            cbWritable = new CheckBox();
            gbSecLevel = new GroupBox();
            cbSecLevel = new ComboBox();
            gbFormat = new GroupBox();
            tableFormat = new TableLayoutPanel();
            tbFormat = new TextBox();
            tbFormatValue = new TextBox();
            tbFormatTest = new TextBox();
            tbDimension = new TextBox();
            gbObjectEnable = new GroupBox();
            tbEnableObject = new TextBox();
            tabAdvanced = new TD.SandDock.TabPage();
            tableAdvanced = new TableLayoutPanel();
            gbComment = new GroupBox();
            tbComment = new TextBox();
            gbCovLive = new GroupBox();
            tbCovLive = new TextBox();
            gbPage = new GroupBox();
            tbPage = new TextBox();
            gbEnumText = new GroupBox();
            tableEnum = new TableLayoutPanel();
            tbEnumText = new TextBox();
            lblEnumStart = new Label();
            lblEnumEnd = new Label();
            tabMapping = new TD.SandDock.TabPage();
            tableMapping = new TableLayoutPanel();
            gbMapping = new GroupBox();
            tableMappingSettings = new TableLayoutPanel();
            gbMapJSON = new GroupBox();
            tableMapJson = new TableLayoutPanel();
            chkJSON = new CheckBox();
            gbMapCloud = new GroupBox();
            tableMapCloud = new TableLayoutPanel();
            chkCloud = new CheckBox();
            rbMapCloudAuto = new RadioButton();
            rbMapCloudDef = new RadioButton();
            gbCovMap = new GroupBox();
            tableMapCov = new TableLayoutPanel();
            tbCovMap = new TextBox();
            lblMapCov = new Label();
            lblMapAuto = new Label();
            tbMapAuto = new TextBox();
            lblMapDef = new Label();
            tbMapDef = new TextBox();
            ttItem = new ToolTip(components);
            tabPageItem.SuspendLayout();
            tabSettings.SuspendLayout();
            tableSettings.SuspendLayout();
            grbText.SuspendLayout();
            ctxEdit.SuspendLayout();
            gbObject.SuspendLayout();
            gbRead.SuspendLayout();
            gbWrite.SuspendLayout();
            tpWrite.SuspendLayout();
            gbSecLevel.SuspendLayout();
            gbFormat.SuspendLayout();
            tableFormat.SuspendLayout();
            gbObjectEnable.SuspendLayout();
            tabAdvanced.SuspendLayout();
            tableAdvanced.SuspendLayout();
            gbComment.SuspendLayout();
            gbCovLive.SuspendLayout();
            gbPage.SuspendLayout();
            gbEnumText.SuspendLayout();
            tableEnum.SuspendLayout();
            tabMapping.SuspendLayout();
            tableMapping.SuspendLayout();
            gbMapping.SuspendLayout();
            tableMappingSettings.SuspendLayout();
            gbMapJSON.SuspendLayout();
            tableMapJson.SuspendLayout();
            gbMapCloud.SuspendLayout();
            tableMapCloud.SuspendLayout();
            gbCovMap.SuspendLayout();
            tableMapCov.SuspendLayout();
            SuspendLayout();
            // 
            // tabPageItem
            // 
            tabPageItem.Controls.Add(tabSettings);
            tabPageItem.Controls.Add(tabAdvanced);
            tabPageItem.Controls.Add(tabMapping);
            tabPageItem.Dock = DockStyle.Fill;
            tabPageItem.Location = new Point(0, 0);
            tabPageItem.Name = "tabPageItem";
            tabPageItem.Renderer = new TD.SandDock.Rendering.WhidbeyRenderer();
            tabPageItem.Size = new Size(288, 454);
            tabPageItem.TabIndex = 0;
            // 
            // tabSettings
            // 
            tabSettings.Controls.Add(tableSettings);
            tabSettings.Location = new Point(4, 25);
            tabSettings.Name = "tabSettings";
            tabSettings.Size = new Size(280, 425);
            tabSettings.TabIndex = 0;
            tabSettings.Text = "Settings";
            // 
            // tableSettings
            // 
            tableSettings.ColumnCount = 1;
            tableSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableSettings.Controls.Add(grbText, 0, 2);
            tableSettings.Controls.Add(gbObject, 0, 0);
            tableSettings.Controls.Add(gbRead, 0, 4);
            tableSettings.Controls.Add(gbWrite, 0, 5);
            tableSettings.Controls.Add(gbSecLevel, 0, 3);
            tableSettings.Controls.Add(gbFormat, 0, 6);
            tableSettings.Controls.Add(gbObjectEnable, 0, 1);
            tableSettings.Dock = DockStyle.Fill;
            tableSettings.Location = new Point(0, 0);
            tableSettings.Name = "tableSettings";
            tableSettings.RowCount = 8;
            tableSettings.RowStyles.Add(new RowStyle());
            tableSettings.RowStyles.Add(new RowStyle());
            tableSettings.RowStyles.Add(new RowStyle());
            tableSettings.RowStyles.Add(new RowStyle());
            tableSettings.RowStyles.Add(new RowStyle());
            tableSettings.RowStyles.Add(new RowStyle());
            tableSettings.RowStyles.Add(new RowStyle());
            tableSettings.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableSettings.Size = new Size(280, 425);
            tableSettings.TabIndex = 0;
            // 
            // grbText
            // 
            grbText.Controls.Add(tbText);
            grbText.Dock = DockStyle.Fill;
            grbText.Location = new Point(3, 135);
            grbText.Name = "grbText";
            grbText.Padding = new Padding(5);
            grbText.Size = new Size(274, 45);
            grbText.TabIndex = 2;
            grbText.TabStop = false;
            grbText.Text = "Text";
            // 
            // tbText
            // 
            tbText.AllowDrop = true;
            tbText.ContextMenuStrip = ctxEdit;
            tbText.Dock = DockStyle.Fill;
            tbText.Location = new Point(5, 18);
            tbText.Name = "tbText";
            tbText.Size = new Size(264, 20);
            tbText.TabIndex = 0;
            tbText.TextChanged += tbText_TextChanged;
            tbText.DragDrop += tbText_DragDrop;
            tbText.DragOver += tbText_DragOver;
            tbText.KeyDown += tbText_KeyDown;
            tbText.Leave += tbText_Leave;
            // 
            // ctxEdit
            // 
            ctxEdit.Items.AddRange(new ToolStripItem[] {
                mnuCopy,
                mnuPaste,
                mnuSep1,
                mnuCut,
                mnuDelete,
                mnuSep2,
                mnuGoto});
            ctxEdit.Name = "ctxEdit";
            ctxEdit.Size = new Size(164, 126);
            ctxEdit.Opening += ctxEdit_Opening;
            // 
            // mnuCopy
            // 
            mnuCopy.Image = Properties.Resources.Copy16x16;
            mnuCopy.Name = "mnuCopy";
            mnuCopy.ShortcutKeys = Keys.Control | Keys.C;
            mnuCopy.Size = new Size(163, 22);
            mnuCopy.Text = "Copy";
            mnuCopy.ToolTipText = "Copy Selected Text into Clipboard";
            mnuCopy.Click += mnuCopy_Click;
            // 
            // mnuPaste
            // 
            mnuPaste.Image = Properties.Resources.Paste16x16;
            mnuPaste.Name = "mnuPaste";
            mnuPaste.ShortcutKeys = Keys.Control | Keys.V;
            mnuPaste.Size = new Size(163, 22);
            mnuPaste.Text = "Paste";
            mnuPaste.ToolTipText = "Paste Text from Clipboard into here";
            mnuPaste.Click += mnuPaste_Click;
            // 
            // mnuSep1
            // 
            mnuSep1.Name = "mnuSep1";
            mnuSep1.Size = new Size(160, 6);
            // 
            // mnuCut
            // 
            mnuCut.Image = Properties.Resources.Cut16x16;
            mnuCut.Name = "mnuCut";
            mnuCut.ShortcutKeys = Keys.Control | Keys.X;
            mnuCut.Size = new Size(163, 22);
            mnuCut.Text = "Cut";
            mnuCut.ToolTipText = "Cut Selected Text into Clipboard";
            mnuCut.Click += mnuCut_Click;
            // 
            // mnuDelete
            // 
            mnuDelete.Image = Properties.Resources.Delete16x16;
            mnuDelete.Name = "mnuDelete";
            mnuDelete.ShortcutKeys = Keys.Shift | Keys.Delete;
            mnuDelete.Size = new Size(163, 22);
            mnuDelete.Text = "&Delete";
            mnuDelete.Click += mnuDelete_Click;
            // 
            // mnuSep2
            // 
            mnuSep2.Name = "mnuSep2";
            mnuSep2.Size = new Size(160, 6);
            // 
            // mnuGoto
            // 
            mnuGoto.Name = "mnuGoto";
            mnuGoto.ShortcutKeys = Keys.F12;
            mnuGoto.Size = new Size(163, 22);
            mnuGoto.Text = "Goto";
            mnuGoto.ToolTipText = "Goto Definition of Text";
            mnuGoto.Click += mnuGoto_Click;
            // 
            // gbObject
            // 
            gbObject.Controls.Add(tbObject);
            gbObject.Dock = DockStyle.Fill;
            gbObject.Location = new Point(3, 3);
            gbObject.Name = "gbObject";
            gbObject.Padding = new Padding(10, 5, 5, 5);
            gbObject.Size = new Size(274, 60);
            gbObject.TabIndex = 0;
            gbObject.TabStop = false;
            gbObject.Text = "Object Id";
            // 
            // tbObject
            // 
            tbObject.BorderStyle = BorderStyle.None;
            tbObject.ContextMenuStrip = ctxEdit;
            tbObject.Dock = DockStyle.Fill;
            tbObject.Location = new Point(10, 18);
            tbObject.Multiline = true;
            tbObject.Name = "tbObject";
            tbObject.ReadOnly = true;
            tbObject.Size = new Size(259, 37);
            tbObject.TabIndex = 0;
            tbObject.Text = "Object Id";
            // 
            // gbRead
            // 
            gbRead.Controls.Add(tbMemRd);
            gbRead.Dock = DockStyle.Fill;
            gbRead.Location = new Point(3, 237);
            gbRead.Name = "gbRead";
            gbRead.Padding = new Padding(5);
            gbRead.Size = new Size(274, 45);
            gbRead.TabIndex = 4;
            gbRead.TabStop = false;
            gbRead.Text = "Read Member";
            ttItem.SetToolTip(gbRead, "Member id to read item member");
            // 
            // tbMemRd
            // 
            tbMemRd.AllowDrop = true;
            tbMemRd.ContextMenuStrip = ctxEdit;
            tbMemRd.Dock = DockStyle.Fill;
            tbMemRd.Location = new Point(5, 18);
            tbMemRd.Margin = new Padding(5);
            tbMemRd.Name = "tbMemRd";
            tbMemRd.ReadOnly = true;
            tbMemRd.Size = new Size(264, 20);
            tbMemRd.TabIndex = 0;
            tbMemRd.DragDrop += tbMemRd_DragDrop;
            tbMemRd.DragOver += tbMemRd_DragOver;
            tbMemRd.KeyDown += tb_KeyDown;
            // 
            // gbWrite
            // 
            gbWrite.Controls.Add(tpWrite);
            gbWrite.Dock = DockStyle.Fill;
            gbWrite.Location = new Point(3, 288);
            gbWrite.Name = "gbWrite";
            gbWrite.Size = new Size(274, 50);
            gbWrite.TabIndex = 5;
            gbWrite.TabStop = false;
            gbWrite.Text = "Write Member and Security Level";
            // 
            // tpWrite
            // 
            tpWrite.ColumnCount = 3;
            tpWrite.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tpWrite.ColumnStyles.Add(new ColumnStyle());
            tpWrite.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tpWrite.Controls.Add(tbMemWr, 1, 0);
            tpWrite.Controls.Add(cbSecWrite, 2, 0);
            tpWrite.Controls.Add(cbWritable, 0, 0);
            tpWrite.Dock = DockStyle.Fill;
            tpWrite.Location = new Point(3, 16);
            tpWrite.Name = "tpWrite";
            tpWrite.RowCount = 1;
            tpWrite.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tpWrite.Size = new Size(268, 31);
            tpWrite.TabIndex = 0;
            // 
            // tbMemWr
            // 
            tbMemWr.AllowDrop = true;
            tbMemWr.ContextMenuStrip = ctxEdit;
            tbMemWr.Dock = DockStyle.Fill;
            tbMemWr.Location = new Point(25, 5);
            tbMemWr.Margin = new Padding(5);
            tbMemWr.Name = "tbMemWr";
            tbMemWr.Size = new Size(75, 20);
            tbMemWr.TabIndex = 1;
            ttItem.SetToolTip(tbMemWr, "Member id to write item");
            tbMemWr.TextChanged += tbMemWr_TextChanged;
            tbMemWr.DragDrop += tbMemWr_DragDrop;
            tbMemWr.DragOver += tbMemWr_DragOver;
            tbMemWr.KeyDown += tb_KeyDown;
            // 
            // cbSecWrite
            // 
            cbSecWrite.Dock = DockStyle.Fill;
            cbSecWrite.DropDownHeight = 200;
            cbSecWrite.DropDownStyle = ComboBoxStyle.DropDownList;
            cbSecWrite.FormattingEnabled = true;
            cbSecWrite.IntegralHeight = false;
            cbSecWrite.Location = new Point(110, 5);
            cbSecWrite.Margin = new Padding(5);
            cbSecWrite.Name = "cbSecWrite";
            cbSecWrite.Size = new Size(153, 21);
            cbSecWrite.TabIndex = 2;
            ttItem.SetToolTip(cbSecWrite, "Write security level for the item");
            cbSecWrite.SelectedIndexChanged += cbSecWr_SelectedIndexChanged;
            // 
            // cbWritable
            // 
            cbWritable.AutoSize = true;
            cbWritable.Dock = DockStyle.Fill;
            cbWritable.Location = new Point(3, 3);
            cbWritable.Name = "cbWritable";
            cbWritable.Size = new Size(14, 25);
            cbWritable.TabIndex = 0;
            ttItem.SetToolTip(cbWritable, "Member is writeable");
            cbWritable.UseVisualStyleBackColor = true;
            cbWritable.CheckedChanged += cbWritable_CheckedChanged;
            // 
            // gbSecLevel
            // 
            gbSecLevel.Controls.Add(cbSecLevel);
            gbSecLevel.Dock = DockStyle.Fill;
            gbSecLevel.Location = new Point(3, 186);
            gbSecLevel.Name = "gbSecLevel";
            gbSecLevel.Padding = new Padding(5);
            gbSecLevel.Size = new Size(274, 45);
            gbSecLevel.TabIndex = 3;
            gbSecLevel.TabStop = false;
            gbSecLevel.Text = "Visibility Security Level";
            ttItem.SetToolTip(gbSecLevel, "security level to show item");
            // 
            // cbSecLevel
            // 
            cbSecLevel.Dock = DockStyle.Fill;
            cbSecLevel.DropDownHeight = 200;
            cbSecLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            cbSecLevel.FormattingEnabled = true;
            cbSecLevel.IntegralHeight = false;
            cbSecLevel.Location = new Point(5, 18);
            cbSecLevel.Margin = new Padding(5);
            cbSecLevel.Name = "cbSecLevel";
            cbSecLevel.Size = new Size(264, 21);
            cbSecLevel.TabIndex = 0;
            ttItem.SetToolTip(cbSecLevel, "Visibility security level for the item");
            cbSecLevel.SelectedIndexChanged += cbSecRd_SelectedIndexChanged;
            // 
            // gbFormat
            // 
            gbFormat.Controls.Add(tableFormat);
            gbFormat.Dock = DockStyle.Fill;
            gbFormat.Location = new Point(3, 344);
            gbFormat.Name = "gbFormat";
            gbFormat.Padding = new Padding(5);
            gbFormat.Size = new Size(274, 80);
            gbFormat.TabIndex = 6;
            gbFormat.TabStop = false;
            gbFormat.Text = "Format";
            // 
            // tableFormat
            // 
            tableFormat.ColumnCount = 3;
            tableFormat.ColumnStyles.Add(new ColumnStyle());
            tableFormat.ColumnStyles.Add(new ColumnStyle());
            tableFormat.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableFormat.Controls.Add(tbFormat, 0, 0);
            tableFormat.Controls.Add(tbFormatValue, 0, 1);
            tableFormat.Controls.Add(tbFormatTest, 2, 1);
            tableFormat.Controls.Add(tbDimension, 1, 1);
            tableFormat.Dock = DockStyle.Fill;
            tableFormat.Location = new Point(5, 18);
            tableFormat.Name = "tableFormat";
            tableFormat.RowCount = 3;
            tableFormat.RowStyles.Add(new RowStyle());
            tableFormat.RowStyles.Add(new RowStyle());
            tableFormat.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableFormat.Size = new Size(264, 57);
            tableFormat.TabIndex = 0;
            // 
            // tbFormat
            // 
            tableFormat.SetColumnSpan(tbFormat, 3);
            tbFormat.Location = new Point(3, 3);
            tbFormat.Name = "tbFormat";
            tbFormat.Size = new Size(258, 20);
            tbFormat.TabIndex = 0;
            ttItem.SetToolTip(tbFormat, "Format string");
            // 
            // tbFormatValue
            // 
            tbFormatValue.Dock = DockStyle.Fill;
            tbFormatValue.Location = new Point(3, 29);
            tbFormatValue.Name = "tbFormatValue";
            tbFormatValue.Size = new Size(83, 20);
            tbFormatValue.TabIndex = 1;
            ttItem.SetToolTip(tbFormatValue, "Enter test value for format");
            // 
            // tbFormatTest
            // 
            tbFormatTest.BorderStyle = BorderStyle.None;
            tbFormatTest.Dock = DockStyle.Fill;
            tbFormatTest.Location = new Point(158, 32);
            tbFormatTest.Margin = new Padding(3, 6, 3, 3);
            tbFormatTest.Name = "tbFormatTest";
            tbFormatTest.ReadOnly = true;
            tbFormatTest.Size = new Size(103, 13);
            tbFormatTest.TabIndex = 3;
            tbFormatTest.Text = "-";
            ttItem.SetToolTip(tbFormatTest, "Test value for format");
            // 
            // tbDimension
            // 
            tbDimension.Location = new Point(92, 29);
            tbDimension.Name = "tbDimension";
            tbDimension.Size = new Size(60, 20);
            tbDimension.TabIndex = 2;
            ttItem.SetToolTip(tbDimension, "Enter dimension for test value");
            // 
            // gbObjectEnable
            // 
            gbObjectEnable.Controls.Add(tbEnableObject);
            gbObjectEnable.Dock = DockStyle.Fill;
            gbObjectEnable.Location = new Point(3, 69);
            gbObjectEnable.Name = "gbObjectEnable";
            gbObjectEnable.Padding = new Padding(10, 5, 5, 5);
            gbObjectEnable.Size = new Size(274, 60);
            gbObjectEnable.TabIndex = 1;
            gbObjectEnable.TabStop = false;
            gbObjectEnable.Text = "Enable Object Id";
            // 
            // tbEnableObject
            // 
            tbEnableObject.AllowDrop = true;
            tbEnableObject.BorderStyle = BorderStyle.None;
            tbEnableObject.ContextMenuStrip = ctxEdit;
            tbEnableObject.Dock = DockStyle.Fill;
            tbEnableObject.Location = new Point(10, 18);
            tbEnableObject.Multiline = true;
            tbEnableObject.Name = "tbEnableObject";
            tbEnableObject.ReadOnly = true;
            tbEnableObject.Size = new Size(259, 37);
            tbEnableObject.TabIndex = 0;
            tbEnableObject.Text = "Drop Object Id here...";
            tbEnableObject.DragDrop += tbEnableObject_DragDrop;
            tbEnableObject.DragOver += tbEnableObject_DragOver;
            // 
            // tabAdvanced
            // 
            tabAdvanced.Controls.Add(tableAdvanced);
            tabAdvanced.Location = new Point(4, 25);
            tabAdvanced.Name = "tabAdvanced";
            tabAdvanced.Size = new Size(280, 425);
            tabAdvanced.TabIndex = 2;
            tabAdvanced.Text = "Advanced";
            // 
            // tableAdvanced
            // 
            tableAdvanced.ColumnCount = 1;
            tableAdvanced.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableAdvanced.Controls.Add(gbComment, 0, 3);
            tableAdvanced.Controls.Add(gbCovLive, 0, 2);
            tableAdvanced.Controls.Add(gbPage, 0, 1);
            tableAdvanced.Controls.Add(gbEnumText, 0, 0);
            tableAdvanced.Dock = DockStyle.Fill;
            tableAdvanced.Location = new Point(0, 0);
            tableAdvanced.Name = "tableAdvanced";
            tableAdvanced.RowCount = 5;
            tableAdvanced.RowStyles.Add(new RowStyle());
            tableAdvanced.RowStyles.Add(new RowStyle());
            tableAdvanced.RowStyles.Add(new RowStyle());
            tableAdvanced.RowStyles.Add(new RowStyle());
            tableAdvanced.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableAdvanced.Size = new Size(280, 425);
            tableAdvanced.TabIndex = 0;
            // 
            // gbComment
            // 
            gbComment.Controls.Add(tbComment);
            gbComment.Dock = DockStyle.Fill;
            gbComment.Location = new Point(3, 161);
            gbComment.Name = "gbComment";
            gbComment.Padding = new Padding(5);
            gbComment.Size = new Size(274, 45);
            gbComment.TabIndex = 8;
            gbComment.TabStop = false;
            gbComment.Text = "Comment";
            // 
            // tbComment
            // 
            tbComment.Dock = DockStyle.Fill;
            tbComment.Location = new Point(5, 18);
            tbComment.Name = "tbComment";
            tbComment.Size = new Size(264, 20);
            tbComment.TabIndex = 0;
            tbComment.TextChanged += tbComment_TextChanged;
            // 
            // gbCovLive
            // 
            gbCovLive.Controls.Add(tbCovLive);
            gbCovLive.Dock = DockStyle.Fill;
            gbCovLive.Location = new Point(3, 110);
            gbCovLive.Name = "gbCovLive";
            gbCovLive.Padding = new Padding(5);
            gbCovLive.Size = new Size(274, 45);
            gbCovLive.TabIndex = 7;
            gbCovLive.TabStop = false;
            gbCovLive.Text = "COV";
            // 
            // tbCovLive
            // 
            tbCovLive.Dock = DockStyle.Fill;
            tbCovLive.Location = new Point(5, 18);
            tbCovLive.Name = "tbCovLive";
            tbCovLive.Size = new Size(264, 20);
            tbCovLive.TabIndex = 1;
            // 
            // gbPage
            // 
            gbPage.Controls.Add(tbPage);
            gbPage.Dock = DockStyle.Fill;
            gbPage.Location = new Point(3, 59);
            gbPage.Name = "gbPage";
            gbPage.Padding = new Padding(5);
            gbPage.Size = new Size(274, 45);
            gbPage.TabIndex = 6;
            gbPage.TabStop = false;
            gbPage.Text = "Page Link";
            // 
            // tbPage
            // 
            tbPage.AllowDrop = true;
            tbPage.ContextMenuStrip = ctxEdit;
            tbPage.Dock = DockStyle.Fill;
            tbPage.Location = new Point(5, 18);
            tbPage.Margin = new Padding(5);
            tbPage.Name = "tbPage";
            tbPage.ReadOnly = true;
            tbPage.Size = new Size(264, 20);
            tbPage.TabIndex = 0;
            tbPage.DragDrop += tbPage_DragDrop;
            tbPage.DragOver += tbPage_DragOver;
            tbPage.KeyDown += tb_KeyDown;
            // 
            // gbEnumText
            // 
            tableAdvanced.SetColumnSpan(gbEnumText, 2);
            gbEnumText.Controls.Add(tableEnum);
            gbEnumText.Dock = DockStyle.Fill;
            gbEnumText.Location = new Point(3, 3);
            gbEnumText.Name = "gbEnumText";
            gbEnumText.Padding = new Padding(5);
            gbEnumText.Size = new Size(274, 50);
            gbEnumText.TabIndex = 5;
            gbEnumText.TabStop = false;
            gbEnumText.Text = "Enumeration for Value";
            // 
            // tableEnum
            // 
            tableEnum.ColumnCount = 3;
            tableEnum.ColumnStyles.Add(new ColumnStyle());
            tableEnum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableEnum.ColumnStyles.Add(new ColumnStyle());
            tableEnum.Controls.Add(tbEnumText, 1, 0);
            tableEnum.Controls.Add(lblEnumStart, 0, 0);
            tableEnum.Controls.Add(lblEnumEnd, 2, 0);
            tableEnum.Dock = DockStyle.Fill;
            tableEnum.Location = new Point(5, 18);
            tableEnum.Name = "tableEnum";
            tableEnum.RowCount = 2;
            tableEnum.RowStyles.Add(new RowStyle());
            tableEnum.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableEnum.Size = new Size(264, 27);
            tableEnum.TabIndex = 3;
            // 
            // tbEnumText
            // 
            tbEnumText.AllowDrop = true;
            tbEnumText.ContextMenuStrip = ctxEdit;
            tbEnumText.Dock = DockStyle.Fill;
            tbEnumText.Location = new Point(21, 0);
            tbEnumText.Margin = new Padding(0);
            tbEnumText.Name = "tbEnumText";
            tbEnumText.Size = new Size(222, 20);
            tbEnumText.TabIndex = 2;
            tbEnumText.TextChanged += tbEnumText_TextChanged;
            tbEnumText.DragDrop += tbEnumText_DragDrop;
            tbEnumText.DragOver += tbEnumText_DragOver;
            tbEnumText.KeyDown += tbEnumText_KeyDown;
            tbEnumText.Leave += tbEnumText_Leave;
            // 
            // lblEnumStart
            // 
            lblEnumStart.AutoSize = true;
            lblEnumStart.BackColor = SystemColors.Window;
            lblEnumStart.Dock = DockStyle.Fill;
            lblEnumStart.Location = new Point(0, 0);
            lblEnumStart.Margin = new Padding(0);
            lblEnumStart.Name = "lblEnumStart";
            lblEnumStart.Size = new Size(21, 20);
            lblEnumStart.TabIndex = 3;
            lblEnumStart.Text = "<%";
            lblEnumStart.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblEnumEnd
            // 
            lblEnumEnd.AutoSize = true;
            lblEnumEnd.BackColor = SystemColors.Window;
            lblEnumEnd.Dock = DockStyle.Fill;
            lblEnumEnd.Location = new Point(243, 0);
            lblEnumEnd.Margin = new Padding(0);
            lblEnumEnd.Name = "lblEnumEnd";
            lblEnumEnd.Size = new Size(21, 20);
            lblEnumEnd.TabIndex = 4;
            lblEnumEnd.Text = "%>";
            lblEnumEnd.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabMapping
            // 
            tabMapping.Controls.Add(tableMapping);
            tabMapping.Location = new Point(4, 25);
            tabMapping.Name = "tabMapping";
            tabMapping.Size = new Size(280, 425);
            tabMapping.TabIndex = 1;
            tabMapping.Text = "Mapping";
            // 
            // tableMapping
            // 
            tableMapping.ColumnCount = 1;
            tableMapping.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableMapping.Controls.Add(gbMapping, 0, 0);
            tableMapping.Dock = DockStyle.Fill;
            tableMapping.Location = new Point(0, 0);
            tableMapping.Name = "tableMapping";
            tableMapping.RowCount = 2;
            tableMapping.RowStyles.Add(new RowStyle());
            tableMapping.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableMapping.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableMapping.Size = new Size(280, 425);
            tableMapping.TabIndex = 0;
            // 
            // gbMapping
            // 
            gbMapping.Controls.Add(tableMappingSettings);
            gbMapping.Dock = DockStyle.Fill;
            gbMapping.Location = new Point(3, 3);
            gbMapping.Name = "gbMapping";
            gbMapping.Size = new Size(274, 240);
            gbMapping.TabIndex = 0;
            gbMapping.TabStop = false;
            gbMapping.Text = "Mapping";
            // 
            // tableMappingSettings
            // 
            tableMappingSettings.ColumnCount = 2;
            tableMappingSettings.ColumnStyles.Add(new ColumnStyle());
            tableMappingSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableMappingSettings.Controls.Add(gbMapJSON, 0, 2);
            tableMappingSettings.Controls.Add(gbMapCloud, 0, 3);
            tableMappingSettings.Controls.Add(lblMapAuto, 0, 0);
            tableMappingSettings.Controls.Add(tbMapAuto, 1, 0);
            tableMappingSettings.Controls.Add(lblMapDef, 0, 1);
            tableMappingSettings.Controls.Add(tbMapDef, 1, 1);
            tableMappingSettings.Dock = DockStyle.Fill;
            tableMappingSettings.Location = new Point(3, 16);
            tableMappingSettings.Name = "tableMappingSettings";
            tableMappingSettings.RowCount = 4;
            tableMappingSettings.RowStyles.Add(new RowStyle());
            tableMappingSettings.RowStyles.Add(new RowStyle());
            tableMappingSettings.RowStyles.Add(new RowStyle());
            tableMappingSettings.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableMappingSettings.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableMappingSettings.Size = new Size(268, 221);
            tableMappingSettings.TabIndex = 0;
            // 
            // gbMapJSON
            // 
            tableMappingSettings.SetColumnSpan(gbMapJSON, 2);
            gbMapJSON.Controls.Add(tableMapJson);
            gbMapJSON.Dock = DockStyle.Fill;
            gbMapJSON.Location = new Point(3, 52);
            gbMapJSON.Margin = new Padding(3, 0, 3, 3);
            gbMapJSON.Name = "gbMapJSON";
            gbMapJSON.Padding = new Padding(3, 0, 3, 3);
            gbMapJSON.Size = new Size(262, 43);
            gbMapJSON.TabIndex = 4;
            gbMapJSON.TabStop = false;
            // 
            // tableMapJson
            // 
            tableMapJson.ColumnCount = 2;
            tableMapJson.ColumnStyles.Add(new ColumnStyle());
            tableMapJson.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableMapJson.Controls.Add(chkJSON, 0, 0);
            tableMapJson.Dock = DockStyle.Fill;
            tableMapJson.Location = new Point(3, 13);
            tableMapJson.Name = "tableMapJson";
            tableMapJson.RowCount = 3;
            tableMapJson.RowStyles.Add(new RowStyle());
            tableMapJson.RowStyles.Add(new RowStyle());
            tableMapJson.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableMapJson.Size = new Size(256, 27);
            tableMapJson.TabIndex = 0;
            // 
            // chkJSON
            // 
            chkJSON.AutoSize = true;
            tableMapJson.SetColumnSpan(chkJSON, 2);
            chkJSON.Dock = DockStyle.Fill;
            chkJSON.Location = new Point(3, 3);
            chkJSON.Name = "chkJSON";
            chkJSON.Size = new Size(250, 17);
            chkJSON.TabIndex = 0;
            chkJSON.Text = "JSON";
            chkJSON.ThreeState = true;
            chkJSON.UseVisualStyleBackColor = true;
            chkJSON.CheckStateChanged += chkJSON_CheckStateChanged;
            // 
            // gbMapCloud
            // 
            tableMappingSettings.SetColumnSpan(gbMapCloud, 2);
            gbMapCloud.Controls.Add(tableMapCloud);
            gbMapCloud.Dock = DockStyle.Fill;
            gbMapCloud.Location = new Point(3, 98);
            gbMapCloud.Margin = new Padding(3, 0, 3, 3);
            gbMapCloud.Name = "gbMapCloud";
            gbMapCloud.Padding = new Padding(3, 0, 3, 3);
            gbMapCloud.Size = new Size(262, 120);
            gbMapCloud.TabIndex = 5;
            gbMapCloud.TabStop = false;
            // 
            // tableMapCloud
            // 
            tableMapCloud.ColumnCount = 2;
            tableMapCloud.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableMapCloud.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableMapCloud.Controls.Add(chkCloud, 0, 0);
            tableMapCloud.Controls.Add(rbMapCloudAuto, 0, 1);
            tableMapCloud.Controls.Add(rbMapCloudDef, 1, 1);
            tableMapCloud.Controls.Add(gbCovMap, 0, 2);
            tableMapCloud.Dock = DockStyle.Fill;
            tableMapCloud.Location = new Point(3, 13);
            tableMapCloud.Name = "tableMapCloud";
            tableMapCloud.RowCount = 3;
            tableMapCloud.RowStyles.Add(new RowStyle());
            tableMapCloud.RowStyles.Add(new RowStyle());
            tableMapCloud.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableMapCloud.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableMapCloud.Size = new Size(256, 104);
            tableMapCloud.TabIndex = 0;
            // 
            // chkCloud
            // 
            chkCloud.AutoSize = true;
            tableMapCloud.SetColumnSpan(chkCloud, 2);
            chkCloud.Dock = DockStyle.Fill;
            chkCloud.Location = new Point(3, 3);
            chkCloud.Name = "chkCloud";
            chkCloud.Size = new Size(250, 17);
            chkCloud.TabIndex = 0;
            chkCloud.Text = "Cloud";
            chkCloud.ThreeState = true;
            chkCloud.UseVisualStyleBackColor = true;
            chkCloud.CheckStateChanged += chkCloud_CheckStateChanged;
            // 
            // rbMapCloudAuto
            // 
            rbMapCloudAuto.AutoSize = true;
            rbMapCloudAuto.Dock = DockStyle.Fill;
            rbMapCloudAuto.Location = new Point(3, 26);
            rbMapCloudAuto.Name = "rbMapCloudAuto";
            rbMapCloudAuto.Padding = new Padding(10, 0, 0, 0);
            rbMapCloudAuto.Size = new Size(122, 17);
            rbMapCloudAuto.TabIndex = 1;
            rbMapCloudAuto.TabStop = true;
            rbMapCloudAuto.Text = "Automatic";
            rbMapCloudAuto.UseVisualStyleBackColor = true;
            rbMapCloudAuto.CheckedChanged += rbMapCloudAuto_CheckedChanged;
            // 
            // rbMapCloudDef
            // 
            rbMapCloudDef.AutoSize = true;
            rbMapCloudDef.Dock = DockStyle.Fill;
            rbMapCloudDef.Location = new Point(131, 26);
            rbMapCloudDef.Name = "rbMapCloudDef";
            rbMapCloudDef.Padding = new Padding(10, 0, 0, 0);
            rbMapCloudDef.Size = new Size(122, 17);
            rbMapCloudDef.TabIndex = 2;
            rbMapCloudDef.TabStop = true;
            rbMapCloudDef.Text = "Definable";
            rbMapCloudDef.UseVisualStyleBackColor = true;
            rbMapCloudDef.CheckedChanged += rbMapCloudDef_CheckedChanged;
            // 
            // gbCovMap
            // 
            tableMapCloud.SetColumnSpan(gbCovMap, 2);
            gbCovMap.Controls.Add(tableMapCov);
            gbCovMap.Dock = DockStyle.Fill;
            gbCovMap.Location = new Point(3, 49);
            gbCovMap.Name = "gbCovMap";
            gbCovMap.Size = new Size(250, 52);
            gbCovMap.TabIndex = 3;
            gbCovMap.TabStop = false;
            ttItem.SetToolTip(gbCovMap, "COV threshold for Cloud mapping");
            // 
            // tableMapCov
            // 
            tableMapCov.ColumnCount = 2;
            tableMapCov.ColumnStyles.Add(new ColumnStyle());
            tableMapCov.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableMapCov.Controls.Add(tbCovMap, 1, 0);
            tableMapCov.Controls.Add(lblMapCov, 0, 0);
            tableMapCov.Dock = DockStyle.Fill;
            tableMapCov.Location = new Point(3, 16);
            tableMapCov.Name = "tableMapCov";
            tableMapCov.RowCount = 2;
            tableMapCov.RowStyles.Add(new RowStyle());
            tableMapCov.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableMapCov.Size = new Size(244, 33);
            tableMapCov.TabIndex = 0;
            // 
            // tbCovMap
            // 
            tbCovMap.Dock = DockStyle.Fill;
            tbCovMap.Location = new Point(41, 3);
            tbCovMap.Name = "tbCovMap";
            tbCovMap.Size = new Size(200, 20);
            tbCovMap.TabIndex = 1;
            tbCovMap.KeyDown += tb_KeyDown;
            // 
            // lblMapCov
            // 
            lblMapCov.AutoSize = true;
            lblMapCov.Dock = DockStyle.Fill;
            lblMapCov.Location = new Point(3, 0);
            lblMapCov.Name = "lblMapCov";
            lblMapCov.Size = new Size(32, 26);
            lblMapCov.TabIndex = 0;
            lblMapCov.Text = "COV:";
            lblMapCov.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblMapAuto
            // 
            lblMapAuto.AutoSize = true;
            lblMapAuto.Dock = DockStyle.Fill;
            lblMapAuto.Location = new Point(3, 0);
            lblMapAuto.Name = "lblMapAuto";
            lblMapAuto.Size = new Size(57, 26);
            lblMapAuto.TabIndex = 0;
            lblMapAuto.Text = "Automatic:";
            lblMapAuto.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbMapAuto
            // 
            tbMapAuto.Dock = DockStyle.Fill;
            tbMapAuto.Location = new Point(66, 3);
            tbMapAuto.Name = "tbMapAuto";
            tbMapAuto.ReadOnly = true;
            tbMapAuto.Size = new Size(199, 20);
            tbMapAuto.TabIndex = 1;
            // 
            // lblMapDef
            // 
            lblMapDef.AutoSize = true;
            lblMapDef.Dock = DockStyle.Fill;
            lblMapDef.Location = new Point(3, 26);
            lblMapDef.Name = "lblMapDef";
            lblMapDef.Size = new Size(57, 26);
            lblMapDef.TabIndex = 2;
            lblMapDef.Text = "Definable:";
            lblMapDef.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbMapDef
            // 
            tbMapDef.Dock = DockStyle.Fill;
            tbMapDef.Location = new Point(66, 29);
            tbMapDef.Name = "tbMapDef";
            tbMapDef.Size = new Size(199, 20);
            tbMapDef.TabIndex = 3;
            tbMapDef.TextChanged += tbMapDef_TextChanged;
            tbMapDef.Enter += tbMapDef_Enter;
            tbMapDef.KeyPress += tbMapDef_KeyPress;
            tbMapDef.Leave += tbMapDef_Leave;
            // 
            // ttItem
            // 
            ttItem.AutoPopDelay = 5000;
            ttItem.InitialDelay = 200;
            ttItem.ReshowDelay = 100;
            // 
            // WatchPageItemControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabPageItem);
            Name = "WatchPageItemControl";
            Size = new Size(288, 454);
            tabPageItem.ResumeLayout(false);
            tabSettings.ResumeLayout(false);
            tableSettings.ResumeLayout(false);
            grbText.ResumeLayout(false);
            grbText.PerformLayout();
            ctxEdit.ResumeLayout(false);
            gbObject.ResumeLayout(false);
            gbObject.PerformLayout();
            gbRead.ResumeLayout(false);
            gbRead.PerformLayout();
            gbWrite.ResumeLayout(false);
            tpWrite.ResumeLayout(false);
            tpWrite.PerformLayout();
            gbSecLevel.ResumeLayout(false);
            gbFormat.ResumeLayout(false);
            tableFormat.ResumeLayout(false);
            tableFormat.PerformLayout();
            gbObjectEnable.ResumeLayout(false);
            gbObjectEnable.PerformLayout();
            tabAdvanced.ResumeLayout(false);
            tableAdvanced.ResumeLayout(false);
            gbComment.ResumeLayout(false);
            gbComment.PerformLayout();
            gbCovLive.ResumeLayout(false);
            gbCovLive.PerformLayout();
            gbPage.ResumeLayout(false);
            gbPage.PerformLayout();
            gbEnumText.ResumeLayout(false);
            tableEnum.ResumeLayout(false);
            tableEnum.PerformLayout();
            tabMapping.ResumeLayout(false);
            tableMapping.ResumeLayout(false);
            gbMapping.ResumeLayout(false);
            tableMappingSettings.ResumeLayout(false);
            tableMappingSettings.PerformLayout();
            gbMapJSON.ResumeLayout(false);
            tableMapJson.ResumeLayout(false);
            tableMapJson.PerformLayout();
            gbMapCloud.ResumeLayout(false);
            tableMapCloud.ResumeLayout(false);
            tableMapCloud.PerformLayout();
            gbCovMap.ResumeLayout(false);
            tableMapCov.ResumeLayout(false);
            tableMapCov.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Wraps a TextBox so it can show an inherited default in grey until the user types a value
        /// of their own. Inherited and Value are the state that gets saved; while Inherited is true
        /// the box text is Default, not user input.
        /// </summary>
        private class TextBoxDefault
        {
            #region Private properties

            /// <summary>
            /// Starts as true without touching the box. Colour and text follow only once Inherited
            /// is assigned, as SetProperty does.
            /// </summary>
            private bool _inherited = true;
            /// <summary>
            /// The wrapped box. Every read and write of the shown text goes through it.
            /// </summary>
            private readonly TextBox _tb;

            #endregion

            #region Public properties
            /// <summary>
            /// Public delegate fields, not events. The owner adds handlers with +=, and they are
            /// invoked only for changes the user made, with the wrapper, not the TextBox, as
            /// sender.
            /// </summary>
            public EventHandler TextChanged;
            public EventHandler Leave;

            #endregion

            #region Constructor

            /// <summary>
            /// Hooks the box's own TextChanged, Enter and Leave. The owner's handlers are reached
            /// through the forwarding fields.
            /// </summary>
            public TextBoxDefault(TextBox tb)
            {
                _tb = tb;
                tb.TextChanged += tb_TextChanged;
                tb.Enter += tb_Enter;
                tb.Leave += tb_Leave;
            }
            #endregion
        
            #region Private methods
            private void tb_Leave(object sender, EventArgs e)
            {
                // Init guards against re-entry while the wrapper itself changes the text.
                if (Init)
                    return;
                Init = true;

                // A box left empty or whitespace-only falls back to inherited, so Value never
                // holds a blank user entry after Leave.
                if (string.IsNullOrWhiteSpace(_tb.Text))
                {
                    Inherited = true;
                    // Whitespace-only text counts as empty, so "   " also falls back to the
                    // default.
                    _tb.Text = Default;
                }
                // The owner's Leave handler runs after the fallback, so it already sees the final
                // Inherited state.
                if (!ReferenceEquals(Leave, null))
                    Leave(this, e);

                Init = false;
            }

            private void tb_Enter(object sender, EventArgs e)
            {
                // The same guard as in tb_Leave.
                if (Init)
                    return;
                Init = true;

                // A box with a value of its own keeps its text on entry, so the user edits from
                // there.
                if (Inherited)
                {
                    // Clears the grey default on focus so the user starts from an empty box. Init
                    // stops this programmatic clear from being taken as a user edit.
                    _tb.Text = string.Empty;
                }

                Init = false;
            }

            private void tb_TextChanged(object sender, EventArgs e)
            {
                // Text written by the wrapper under Init is not treated as user input.
                if (Init)
                    return;
                
                // Any change made outside Init counts as a user entry, so the box stops being
                // inherited from the first keystroke on.
                Inherited = false;
                // Forwarded only after Inherited is cleared, so the owner's handler already sees
                // the box as a value of its own.
                if (!ReferenceEquals(TextChanged, null))
                    TextChanged(this, e);
            }
            #endregion

            #region Properties

            /// <summary>
            /// Get returns the raw box text, which is the default text while inherited. Callers
            /// that save test Inherited first.
            /// </summary>
            public string Value
            {
                get
                {
                    return _tb.Text;
                }
                set
                {
                    // The text is written under Init, so tb_TextChanged neither clears Inherited
                    // nor forwards the change.
                    Init = true;
                    _tb.Text = value;
                    Init = false;
                }
            }

            /// <summary>
            /// The owner can only write it. The wrapper reads it when Inherited becomes true or
            /// when a blank box is left.
            /// </summary>
            public string Default
            {
                private get;
                set;
            }

            /// <summary>
            /// Reentrancy guard of this wrapper only. It is separate from the control's _init flag.
            /// </summary>
            private bool Init
            {
                get;
                set;
            }

            /// <summary>
            /// Setting false changes only the colour and leaves the text. Setting true also
            /// replaces the text with Default.
            /// </summary>
            public bool Inherited
            {
                get { return _inherited; }
                set
                {
                    _inherited = value;
                    // Grey marks an inherited default, and the normal text colour marks a value of
                    // the user's own.
                    _tb.ForeColor = value ? SystemColors.ControlDark : SystemColors.ControlText;
                    if (value)
                    {
                        // Goes through Value, which raises Init, so writing the default text does
                        // not reach tb_TextChanged and flip Inherited back to false.
                        Value = Default;
                    }
                }
            }
            #endregion
        }

    }
}
