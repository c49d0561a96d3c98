/*
 * Coordinates the watch page controls of one view. It builds a WatchPageControl for each visible
 * WatchPage, taken from FileData when that is set and from Data otherwise, keeps them in _pages
 * and tracks the foreground one in Page. Item values come from the handler in _obh. A
 * BackgroundWorker registers the foreground page's items with _cov so their changes arrive as
 * updates, and CovUpdateMultiple and CovKeepAliveError pass that work to the UI thread through
 * Invoke. Pages are evaluated against SecurityLevel, language and engineering unit, then loaded
 * one at a time, with DoItemsRead moving on to the next unloaded page. Most outward notifications
 * go through the events at the end, raised with ContainerControl as sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using RainbowData;
using RainbowData.Objects;

namespace SeldeVia
{
    internal partial class WatchPageManager: IUndoable, IModifiable, IDisposable
    {
        private const string PropertyCategory = "Misc";
        /// <summary>
        /// Holds the value as returned by OnControlModified, not necessarily the value last
        /// assigned to Modified.
        /// </summary>
        private bool _modified;
        /// <summary>
        /// Passed to _cov.OpenMultiple in StartCov together with the engineering unit.
        /// </summary>
        private const int CovUpdateTime = 500; // Cov ProcessRate

        /// <summary>
        /// Cast to the handler's unit system type on every read, write and Cov open; ReadItemValues
        /// treats the value 1 specially for enumerations without a key.
        /// </summary>
        private int _engUnit;
        /// <summary>
        /// Starts at -1 until EvalSettings stores a language; with update set, any other id counts
        /// as a change and makes every page reload its text.
        /// </summary>
        private int _language = -1;

        /// <summary>
        /// Object text given to pages created by NewPage; DoUpdatePage refreshes it from the page
        /// it last updated, and NewPage falls back to "%T" when it is empty.
        /// </summary>
        private string _lastTextAddingPage = "%T";

        /// <summary>
        /// Every page control this manager created and still holds; SetPage picks Page from this
        /// list or adds to it.
        /// </summary>
        private readonly List<WatchPageControl> _pages = new List<WatchPageControl>();

        /// <summary>
        /// Handler for member reads, writes and hierarchy names; Shut sets it to null, and
        /// ReadMember and ReadMemberName return early while it is null.
        /// </summary>
        private RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandler _obh;
        /// <summary>
        /// Opened by StartCov, fed by both RegisterCov overloads, and unregistered and closed by
        /// StopCov.
        /// </summary>
        private RAINBOWOBJECTHANDLERSRVLib.RainbowCOV _cov;
        /// <summary>
        /// Turns positive error numbers from the handler into text in the current language for
        /// error messages.
        /// </summary>
        private RAINBOWOBJECTHANDLERSRVLib.RainbowInformation _info;

        /// <summary>
        /// Cache for ReadMemberName, keyed by object type and member id; ClearAllPages empties it.
        /// </summary>
        private readonly Dictionary<MemberDescriptionAddress, string> _names = new Dictionary<MemberDescriptionAddress, string>();

        /// <summary>
        /// Runs Cov registration off the UI thread. A BackgroundWorker cannot be restarted while
        /// busy, so callers pump messages until IsBusy clears; cancellation lets StopRegisterCov
        /// and StopCov interrupt a registration.
        /// </summary>
        private readonly BackgroundWorker _bgwCov = new BackgroundWorker
            {
                WorkerSupportsCancellation = true
            };

        public WatchPageManager()
        {
            // The handlers are attached once here and serve every later RunWorkerAsync call.
            _bgwCov.DoWork += _bgwCov_DoWork;
            _bgwCov.RunWorkerCompleted += _bgwCov_RunWorkerCompleted;
        }

        public void Dispose()
        {
            // Shut disposes the page controls and drops the interface references.
            Shut();
        }

        internal string BspVersion
        {
            get {
                // Reads a fixed object id with error reporting turned off and returns the text
                // form of the result.
                return ReadMember(new ObjectId(36, 1), false).ToString();
                }
        }

        #region Properties

        #region Shared

        #region Misc
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Modified
        {
            get { return _modified; }
            // The value is not stored as given: OnControlModified keeps false as false, but a
            // ControlModified handler may turn true into false.
            set
                {
                _modified = OnControlModified(value);
                }
        }

        /// <summary>
        /// Only written from outside; CreatePageControl passes it on to each new page control.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string HelpNamespace { private get; set; }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Active
        {
            // Setter only: true does nothing, false makes every page leave its control with false.
            set {
                if (!value)
                    {
                    foreach (var uc in _pages)
                        {
                        uc.LeaveControl(false);
                        }
                    }
                }
        }
        #endregion

        #region Comms
        /// <summary>
        /// Gates member name lookups, the item reads in ReadItemValues and every call into _cov.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool Online { get; set; }

        /// <summary>
        /// Set by StartCov after OpenMultiple and cleared by StopCov and CovKeepAliveError;
        /// StartCov opens _cov only while this is false.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool CovRunning { get; private set; }
        #endregion

        #region Types
        [Browsable(false)]
        [Category(PropertyCategory)]
        public ObjectTypeInformation ObjectTypeInformation { get; set; }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public ObjectTypeDescription ObjectTypeDescription { get; set; }

        /// <summary>
        /// ReadItemValues looks members up here first and falls back to ObjectInstanceDataDefault
        /// when there is no entry and the two are different objects.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public ObjectInstanceData ObjectInstanceData { get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public ObjectInstanceData ObjectInstanceDataDefault { get; set; }
        #endregion

        #region Images
        [Category(PropertyCategory)]
        [Browsable(false)]
        public ImageList StateImageList { private get; set; }
        #endregion

        #region Engineering

        /// <summary>
        /// In Service mode Load does not load FileData, and DoUpdatePage titles pages with TextName
        /// instead of Name.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool Service { get; set; }

        /// <summary>
        /// Engineering mode shows page names as titles, allows drag and drop and page deletion,
        /// skips Cov registration, and lets IsPageValid accept pages regardless of visibility.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool Engineering { get; set; }
        #endregion

        #region Text
        [Category(PropertyCategory)]
        [Browsable(false)]
        public GlobalText GlobalText { get; set; }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public GlobalTextWindow GlobalTextWindow { get; set; }
        #endregion

        #region Control
        /// <summary>
        /// Used as sender by most event raisers below.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public Control ContainerControl { private get; set; }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public WatchData Data { get; set; }

        /// <summary>
        /// When set, pages are read from and edited in this file; when null, they come from Data.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public WatchFileData FileData { get; set; }


        #endregion

        #region Security

        [Category(PropertyCategory)]
        [Browsable(false)]
        public string[] SecurityDescriptions { get; set; }

        /// <summary>
        /// Changed only by EvalSettings; passed to every security-aware read, write, Cov
        /// registration and visibility check.
        /// </summary>
        public int SecurityLevel { get; private set; }

        public int SecurityVisible { get; set; }

        public int SecurityWrite { get; set; }

        #endregion

        [Category(PropertyCategory)]
        [Browsable(false)]
        public string DefaultHome { get; set; }

        /// <summary>
        /// Foreground page, set by SetPage; Cov registration, undo and redo act on it.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public WatchPageControl Page { get; private set; }

        #endregion

        #region Settings
        /// <summary>
        /// Assigning here bypasses EvalSettings, so no page is reloaded and Data.Language keeps its
        /// old value.
        /// </summary>
        public int Language
        {
            get { return _language; }
            set { _language = value; }
        }

        /// <summary>
        /// As with Language, assigning here only stores the value; pages are not updated.
        /// </summary>
        public int EngineeringUnit
        {
            get { return _engUnit; }
            set { _engUnit = value; }
        }

        public int ConnTargetType { get; set; }

        public string ConnInterfaceType { get; set; }

        public string ConnInterfaceParameter { get; set; }
        #endregion

        #endregion

        #region Interface Methods

        [Browsable(false)]
        [Category(PropertyCategory)]
        public WatchPageControl SetPage(string path = null, Action<string, WatchPage> callbackPageUpdate = null)
            {
            var dat = WatchData.NameFromPathObject(path);
            if (ReferenceEquals(dat, null))
                {
                return _pages.FirstOrDefault();
                }
            bool created = false;
            var uc = GetPage(dat.Item1, dat.Item2);
            if (ReferenceEquals(uc, null))
                {
                uc = GetCreatePage(dat.Item1, dat.Item2);
                if (!ReferenceEquals(uc, null))
                    created = true;
                }
            // No page for the path: Cov registration and the Cov session are stopped, and Page
            // keeps its previous value.
            if (ReferenceEquals(uc, null))
                {
                StopRegisterCov();
                StopCov();
                }
            else
                {
                Page = uc;
                uc.InheritedPath = path;
                // A new control, or one reached with a valid object id, gets its text and control
                // loaded and its mapping ids checked; a reused control without a valid id only has
                // Cov registration restarted.
                if (created || ObjectId.IsValid(dat.Item2))
                    {
                    uc.GetText();
                    uc.LoadControl();

                    // Looks for any item whose Mapping is not returned unchanged by
                    // ValidateMappingId; entries without an Item are skipped and the first
                    // mismatch ends the scan.
                    var items = uc.Property.Items;
                    var found = false;
                    foreach (var t in items)
                        {
                        if (t.Item == null)
                            continue;
                        var id = WatchData.ValidateMappingId(t.Item.Mapping);
                        if (id.Equals(t.Item.Mapping))
                            continue;
                        found = true;
                        break;
                        }

                    // The callback receives the question text and the page; acting on the answer
                    // is left to it.
                    if (found && callbackPageUpdate != null)
                        callbackPageUpdate(@"There are forbidden characters in mapping definable identifiers." + Environment.NewLine +
                                           @"Whould you like Scope to automatically remove them for you?" + Environment.NewLine + Environment.NewLine +
                                           @"Please note, that if you do remove them, you'll need to re-generate the mapping file again and download it to the controller.",
                                           uc.Property);
                    }
                else
                    {
                    StartRegisterCov(uc);
                    }
                }
            return uc;
            }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool Loaded
        {
            get {
                // Also true when _pages is empty, since All holds for an empty sequence.
                return _pages.All(uc => uc.Loaded);
                }
        }
        #endregion

        /// <summary>Set general settings.</summary>
        /// <param name="language">language ID.</param>
        /// <param name="engUnit">engineering units ID.</param>
        /// <param name="update">Update page</param>
        public void Settings(int language, int engUnit, int secLevel, bool update = false)
        {
            // Compared before EvalSettings, which overwrites SecurityLevel. When security changed,
            // EvalSettings has already reloaded all pages and raised the global page update, so
            // the block below would only repeat that work.
            var secChanged = secLevel != SecurityLevel;
            EvalSettings(language, engUnit, secLevel, update);
            if (update && !secChanged)
                {
                LoadAllPages();
                OnUpdatePage(string.Empty, null); // update last global page
                }
        }

        #region Public Methods

        public void Start()
            {
            // Order matters: SetPages stops the foreground page and drops unhosted controls,
            // LoadPages evaluates the remaining ones and loads the first unloaded, then StartPages
            // starts them all.
            SetPages();
            LoadPages();
            StartPages();
            }

        public void Stop(bool leave = false)
            {
            // Loops over a copy, so _pages may change during LeaveControl or Stop without breaking
            // the enumeration.
            foreach (var uc in _pages.ToList())
                {
                if (leave)
                    uc.LeaveControl(false);
                uc.Stop(true);
                }
            }

        public void Update()
            {
            // Refreshes all controls, then re-evaluates pages and marks them unloaded; it does not
            // start loading any page itself.
            UpdatePages();
            LoadAllPages();
            }

        public bool Load()
            {
            var res = false;

            // Existing controls are disposed even when nothing is loaded afterwards.
            ClearAllPages();

            // Returns false in Service mode or without FileData; a successful load sets Modified,
            // subject to the ControlModified veto.
            if (!Service && (!ReferenceEquals(FileData, null)) && FileData.Load())
                {
                res = true;
                Modified = true;
                }

            return res;
            }

        public bool Save()
            {
            // False without FileData, or when FileData is not in edit mode, or when its Save
            // fails.
            return (!ReferenceEquals(FileData, null)) && FileData.EditMode && FileData.Save();
            }
        #endregion

        #region Shutdown
        public void Shut()
            {
            // Controls and the member name cache are cleared before the interface references are
            // dropped.
            ClearAllPages();

            SetInterface(null);

            _obh = null;
            _cov = null;
            _info = null;
            }
        #endregion

        #region Methods

        /// <summary>
        /// Every page holding the item is marked unloaded, then the first unloaded page in _pages
        /// is loaded, which need not be one of those pages.
        /// </summary>
        public void Invalidate(WatchPageItem wpi)
            {
            if (ReferenceEquals(wpi, null))
                {
                return;
                }
            var ucs = _pages.FindAll(p => p.Property.HasItem(wpi));
            foreach (var uc in ucs)
                {
                uc.Loaded = false;
                }
            LoadNextPage();
            }

        public void Load(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            // Exact, case-sensitive match on the control Name; only the first match is reloaded,
            // and an unknown name does nothing.
            var uc = _pages.Find(p => string.Equals(p.Name, name));
            if (!ReferenceEquals(uc, null))
            {
                uc.GetText();
                uc.LoadControl();
            }
        }

        public void LoadReference(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            // Reloads every page with at least one item whose Page equals the given name.
            var ucs = _pages.FindAll(p => p.Property.Items.Any(i => string.Equals(i.Page, name)));
            foreach (var uc in ucs)
            {
                uc.GetText();
                uc.LoadControl();
            }
        }

        public bool CanUndo
        {
            get {
                // Undo and redo are delegated to the foreground page; without one nothing can be
                // undone.
                return !ReferenceEquals(Page, null) && Page.CanUndo;
                }
        }

        public bool CanRedo
        {
            get {
                return !ReferenceEquals(Page, null) && Page.CanRedo;
                }
        }

        public void Undo()
        {
            if (!ReferenceEquals(Page, null))
                {
                Page.Undo();
                }
            }

        public void Redo()
        {
            if (!ReferenceEquals(Page, null))
                {
                Page.Redo();
                }
            }

        /// <summary>
        /// Without a name it returns the root page, else the first page, else null. With an object
        /// id both name and InheritedObjectId must match, so one page name can have several
        /// controls, one per object; without an id the first control of that name wins.
        /// </summary>
        private WatchPageControl GetPage(string name = null, ObjectId objid = null)
            {
            if (string.IsNullOrEmpty(name))
                {
                var uc = _pages.FirstOrDefault(uc1 => uc1.Property.Root);
                if (ReferenceEquals(uc, null) && _pages.Count > 0)
                    uc = _pages[0];
                return uc;
                }
            return (!ReferenceEquals(objid, null)) ? _pages.Find(p => string.Equals(p.Name, name) && ObjectId.Equals(p.InheritedObjectId, objid)) : 
                                                     _pages.Find(p => string.Equals(p.Name, name));
            }

        /// <summary>
        /// Requires FileData, which is used without a null check. A clashing name is replaced by
        /// FileData.NewPageName, the page is never root and is tagged with the file name; the
        /// control is appended to _pages, whose order does not follow pos.
        /// </summary>
        public WatchPageControl AddPage(WatchPage wp, int pos)
            {
            //
            // If there already is a 'Name'd page, adjust it
            if (FileData.HasPage(wp.Name))
                {
                wp.Name = FileData.NewPageName();
                }
            //
            // Initialise some 'specials'
            wp.Root = false;
            wp.FileData = FileData.Name;
            FileData.AddPage(wp, pos);
            var wpc = CreatePageControl(wp);
            _pages.Add(wpc);
            Modified = true;
            return wpc;
            }

        /// <summary>
        /// Removes the page from FileData first, then tries to drop its control; the file removal
        /// stands even when the control is kept. Returns the removed control or null.
        /// </summary>
        public WatchPageControl DeletePage(string name)
            {
            if (!ReferenceEquals(FileData, null))
                {
                var wp = FileData.GetPage(name);
                if (!ReferenceEquals(wp, null) && FileData.RemovePageByRef(wp))
                    {
                    Modified = true;
                    }
                }

            var uc = GetPage(name);
            return ReferenceEquals(uc, null) || !DeletePage(uc) ? null : uc;
            }

        public bool DeletePage(WatchPageControl uc)
            {
            // Only in Engineering mode and never for the root page; the control is stopped and
            // removed from _pages but not disposed here.
            if (!ReferenceEquals(uc, null) && Engineering && !uc.Property.Root)
                {
                uc.Stop(false);

                _pages.Remove(uc);
                Modified = true;
                return true;
                }

            return false;
            }

        /// <summary>
        /// Returns pos on success and -1 when there is no FileData or the move fails.
        /// </summary>
        public int MovePage(WatchPage wp, int pos)
            {
            if ((!ReferenceEquals(FileData, null)) && FileData.MovePage(wp, pos))
                {
                Modified = true;
                return pos;
                }
            return -1;
            }

        public void AddLink(string name, WatchPage wp)
            {
            // The parent comes from FileData when set, else from Data; the new link item gets its
            // id from parent.NewItemId, and nothing happens if the parent is not found.
            var parent = ReferenceEquals(FileData, null) ? Data.GetPage(name) : FileData.GetPage(name);
            if (!ReferenceEquals(parent, null))
                {
                var item = new WatchPageItem(wp) { Id = parent.NewItemId };
                parent.Items.Add(item);
                Modified = true;
                }
            }

        public void RenamePage(string oldname, string newname)
            {
            // Links are renamed in Data scoped to the file name, or to an empty name without
            // FileData; then the first control with the old name takes the new name and title.
            var file = ReferenceEquals(FileData, null) ? string.Empty : FileData.Name;
            Data.ReplacePageLink(oldname, newname, file);

            var ucs = _pages.Find(p => string.Equals(p.Name, oldname));
            if (!ReferenceEquals(ucs, null))
                {
                ucs.Name = newname;

                var wpd = ucs.Property;
                // Same title rule as CreatePageControl: TextName outside engineering mode when it
                // is set, the page Name otherwise.
                ucs.Text = !Engineering && !string.IsNullOrEmpty(wpd.TextName) ? wpd.TextName : wpd.Name;

                // The hosting tabbed document, if the control sits in one, is renamed and retitled
                // to match.
                var doc = ucs.Parent as TD.SandDock.TabbedDocument;
                if (!ReferenceEquals(doc, null))
                {
                    doc.Name = ucs.Name;
                    doc.Text = ucs.Text;
                }
            }
        }

        public WatchPageControl NewPage()
            {
            // Returns null without FileData, so new pages are only possible in file mode.
            if (ReferenceEquals(FileData, null))
                {
                return null;
                }
            var pagename = FileData.NewPageName();
            // The new page starts with security levels -1 for view and write, the last remembered
            // object text and DefaultHome; unlike AddPage, its control is loaded straight away.
            var wp = new WatchPage
                     {
                         Name = pagename,
                         SecurityLevel = -1,
                         SecurityLevelWrite = -1,
                         FileData = FileData.Name,
                         ObjectText = string.IsNullOrEmpty(_lastTextAddingPage) ? "%T" : _lastTextAddingPage,
                         Home = DefaultHome
                     };
            FileData.AddPage(wp, -1);
            var wpc = CreatePageControl(wp);
            _pages.Add(wpc);
            wpc.LoadControl();
            Modified = true;
            return wpc;
            }
        #endregion

        #region Queries
        /// <summary>
        /// The Where is deferred, so the result is filtered against SecurityLevel each time it is
        /// enumerated.
        /// </summary>
        public IEnumerable<WatchPageControl> GetVisiblePages()
            {
            // return pages which are visible
            return _pages.Where(uc => uc.Property.IsVisible(SecurityLevel));
            }
        #endregion

        internal string GetFormat(WatchItem wi, ObjectId inherit)
            {
            // These forwards pass Data the manager's type description and default instance data
            // alongside the caller's item and inherited id.
            return Data.GetFormat(wi, ObjectTypeDescription, ObjectInstanceDataDefault, inherit);
            }

        internal string GetDefaultFormat(WatchItem wi, ObjectId inherit)
            {
            return Data.GetDefaultFormat(wi, ObjectTypeDescription, ObjectInstanceDataDefault, inherit);
            }

        internal void EvalObjectAvail(WatchPage wp, WatchPageItem wpi, ObjectId inherit)
            {
            // Forwards to Data with the current SecurityLevel and both instance data sets.
            Data.EvalObjectAvail(wp, wpi, SecurityLevel, ObjectInstanceData, ObjectInstanceDataDefault, inherit);
            }

        #region Query
        /// <summary>
        /// Passed to Data as the member name lookup. Offline or without a handler it returns with
        /// e.Name untouched. A cached name is used directly; otherwise the hierarchy name is read
        /// with '/' as separator, and only the part after the last '/' is kept and cached, so
        /// "A/B/C" yields and caches "C".
        /// </summary>
        private void ReadMemberName(object sender, ReadMemberNameEventArgs e)
            {
            //
            // First check, if we know the name already
            var memberDescriptionAddress = new MemberDescriptionAddress(e.ObjectId.Type, e.ObjectId.MemberId);
            if (!Online || ReferenceEquals(_obh, null))
                {
                return;
                }
            if (_names.TryGetValue(memberDescriptionAddress, out e.Name))
                {
                return;
                }
            object err = 0;
            // The err value is not inspected; an empty result leaves the name empty and uncached,
            // so it is queried again next time.
            e.Name = _obh.GetHierarchyNameSecurity(e.ObjectId.BuildNoMember(), (int)e.ObjectId.MemberId, _language, '/'.ToString(System.Globalization.CultureInfo.InvariantCulture), false, SecurityLevel, ref err);
            if (string.IsNullOrEmpty(e.Name))
                {
                return;
                }
            var i = e.Name.LastIndexOf('/');
            if (i < 0)
                {
                return;
                }
            // A name without '/' returned above keeps the full text and is not cached.
            e.Name = e.Name.Substring(i + 1);

            _names.Add(memberDescriptionAddress, e.Name);
            }

        public bool EvalItem(WatchPage wp, WatchPageItem wpi, ObjectId inherit)
            {
            // True only when Data reports the item editable and the manager is in Engineering mode
            // with FileData in edit mode.
            var edit = Data.EvalItem(wp, wpi, ObjectInstanceData, ObjectInstanceDataDefault, ObjectTypeDescription, ReadMemberName, SecurityLevel, inherit);
            return edit && Engineering && !ReferenceEquals(FileData, null) && FileData.EditMode;
            }

        /// <summary>
        /// Refreshes one item's metadata from instance data, then its read and write values. Values
        /// are read directly only for CovType.Events items or when force is set; other items only
        /// get their enum text refreshed here.
        /// </summary>
        public void ReadItemValues(WatchPage wp, WatchPageItem wpi, ObjectId inherit, bool force = false)
            {
            //
            // First, check, wether this item is available, then read the values
            if ((!wp.Inherited) && ObjectId.IsValid(wpi.EnableObjectId) && !ReferenceEquals(ObjectInstanceData, null) && !ObjectInstanceData.Contains(wpi.EnableObjectId))
                {
                wpi.Avail = false;
                }
            var wi = wpi.Item;
            if (ReferenceEquals(wi, null)) return;
            var objid = wi.ObjectId;
            // On inherited pages the page's inherited object id replaces the item's own id.
            if ((wp.Inherited) && ObjectId.IsValid(inherit)) objid = inherit;
            if (!ObjectId.IsValid(objid)) return;
            if (!ReferenceEquals(ObjectInstanceData, null))
                {
                // Instance data for the read member, taken from the live set and, when absent
                // there, from the default set.
                var memberid = new ObjectId(objid, (int)wi.MemberRead);
                var mid = ObjectInstanceData.Get(memberid);
                if ((ReferenceEquals(mid, null) && (!ReferenceEquals(ObjectInstanceData, ObjectInstanceDataDefault))))
                    {
                    mid = ObjectInstanceDataDefault.Get(memberid);
                    }
                if (!ReferenceEquals(mid, null))
                    {
                    wi.EnumType = MemberInstanceData.GetEnumType(mid.EnumType);
                    // Without an enumeration key the item takes its enum text from instance data
                    // for enumerated kinds; with a key, any data type outside the listed VT_BIT,
                    // VT_I1, VT_UI1, VT_I2, VT_UI2 and VT_DATE types is forced to UserDefined.
                    if (string.IsNullOrEmpty(wi.EnumerationKey))
                        {
                        if (wi.EnumType == EnumType.UserDefined || wi.EnumType == EnumType.BitField || wi.EnumType == EnumType.Enumeration)
                            {
                            wi.EnumText = mid.EnumText;
                            }
                        }
                    else if (wi.DataType != MDT_DATATYPES.VT_BIT_1 && wi.DataType != MDT_DATATYPES.VT_BIT_2 && wi.DataType != MDT_DATATYPES.VT_BIT_4 &&
                             wi.DataType != MDT_DATATYPES.VT_I1 && wi.DataType != MDT_DATATYPES.VT_UI1 && wi.DataType != MDT_DATATYPES.VT_DATE &&
                             wi.DataType != MDT_DATATYPES.VT_I2 && wi.DataType != MDT_DATATYPES.VT_UI2)
                        {
                        wi.EnumType = EnumType.UserDefined;
                        }

                    wi.UpperLimit = mid.HighLimit;
                    }
                }
            // value and err are reused for the read member and, further down, for the write
            // member.
            object value = null;
            object err = 0;
            wi.InitItemValues();
            if ((wi.CovType == CovType.Events) || force)
                {
                if (Online)
                    {
                    // With engineering unit 1 and an enumeration without key, the data property
                    // read supplies both the value and the enum text; the returned COM object is
                    // released straight after use.
                    if (_engUnit == 1 && string.IsNullOrEmpty(wi.EnumerationKey) && EnumType.Enumeration == wi.EnumType)
                        {
                        var test = _obh.ReadDataPropertyMember(objid.BuildNoMember(), (int)wi.MemberRead, _language, SecurityLevel, (RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t)_engUnit, ref err);
                        if (!ReferenceEquals(test, null))
                            {
                            var mi = Functions.CreateMemberInstanceData(test);
                            value = mi.Value;
                            wi.EnumText = mi.EnumText;
                            if (System.Runtime.InteropServices.Marshal.IsComObject(test)) System.Runtime.InteropServices.Marshal.FinalReleaseComObject(test);
                            }
                        }
                    else
                        {
                        value = _obh.ReadMemberSecurity(objid.BuildNoMember(), (int)wi.MemberRead, SecurityLevel, (RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t)_engUnit, ref err);
                        }

                    // Cov events are not activated when a parameter is changed online
                    // therefore always read the value!
                    wi.ValueRead = value;
                    }
                }
            else if (Online && _engUnit == 1 && string.IsNullOrEmpty(wi.EnumerationKey) && EnumType.Enumeration == wi.EnumType) // need EU for enums.
                {
                // Items not read here only need their enum text refreshed, and only in the unit-1
                // enumeration case.
                var test = _obh.ReadDataPropertyMember(objid.BuildNoMember(), (int)wi.MemberRead, _language, SecurityLevel, (RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t)_engUnit, ref err);
                if (!ReferenceEquals(test, null))
                    {
                    var mi = Functions.CreateMemberInstanceData(test);
                    wi.EnumText = mi.EnumText;
                    if (System.Runtime.InteropServices.Marshal.IsComObject(test)) System.Runtime.InteropServices.Marshal.FinalReleaseComObject(test);
                    }
                }

            // A MemberWrite of ushort.MaxValue or more ends the method here, so ValueWrite is not
            // set.
            if (wi.MemberWrite >= ushort.MaxValue)
                {
                return;
                }

            // A separate writable member is read on its own, otherwise the write value mirrors
            // ValueRead; for example MemberRead 3 and MemberWrite 4, online with write rights,
            // reads member 4, while equal members copy ValueRead.
            if (Online && wi.WriteableSec && wi.MemberRead != wi.MemberWrite && !ReferenceEquals(_obh, null))
                {
                value = _obh.ReadMemberSecurity(objid.BuildNoMember(), (int) wi.MemberWrite, SecurityLevel, (RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t) _engUnit, ref err);
                }
            else
                {
                value = wi.ValueRead;
                }
            // Stored under the same Events-or-force rule as ValueRead.
            if ((wi.CovType == CovType.Events) || force)
                {
                wi.ValueWrite = value;
                }
            }

        /// <summary>
        /// Writes through a local copy because the handler takes the value by reference. An err of
        /// zero or below counts as success; a positive err is turned into text by _info, reported
        /// through ControlError, and value is set to null. COM exceptions are reported the same
        /// way; _obh and _info must be set.
        /// </summary>
        public bool WriteMember(ObjectId objectid, WatchItem wi, ref object value)
            {
            try
                {
                object err = 0;
                var writeValue = value;

                _obh.WriteMemberSecurity(objectid.BuildNoMember(), (int)wi.MemberWrite, ref writeValue, SecurityLevel, (RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t)_engUnit, ref err);

                var error = Convert.ToInt32(err);
                if (error <= 0)
                    return true;

                var text = _info.GetErrorText(error, _language);
                OnControlError(string.Format(Strings.ErrorWritingValue, objectid, wi.MemberWrite, text));
                value = null;
                return false;
                }
            catch (System.Runtime.InteropServices.COMException ce)
                {
                OnControlError(string.Format(Strings.ErrorWritingValue, objectid, wi.MemberWrite, ce.Message));
                value = null;
                return false;
                }
            }

        /// <summary>
        /// Reads the whole object via Build() with member -1. Returns null without a handler, on a
        /// positive err or on a COM exception; the error flag only controls reporting of err
        /// values, while COM exceptions are always reported.
        /// </summary>
        public object ReadMember(ObjectId objectid, bool error)
            {
            object value = null;
            try
                {
                if (!ReferenceEquals(_obh, null))
                    {
                    object err = 0;

                    value = _obh.ReadMemberSecurity(objectid.Build(), -1, SecurityLevel, (RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t)_engUnit, ref err);

                    var errn = Convert.ToInt32(err);
                    if (errn > 0)
                        {
                        if (error && !ReferenceEquals(_info, null))
                            {
                            var text = _info.GetErrorText(errn, _language);
                            OnControlError(string.Format(Strings.ErrorReadingValue, objectid, text));
                            }
                        value = null;
                        }
                    }
                }
            catch (System.Runtime.InteropServices.COMException ce)
                {
                OnControlError(string.Format(Strings.ErrorReadingValue, objectid, ce.Message));
                value = null;
                }

            return value;
            }
        #endregion

        internal void EvalPages()
            {
            // Init the pages sequentially
            var pages = Data.GetVisblePages(SecurityLevel);

            // Non-inherited visible pages are evaluated one by one, then WatchData.EvalPages
            // receives the whole list, inherited pages included.
            foreach (var wp in pages.Where(wp => !wp.Inherited))
                {
                EvalPage(wp);
                }

            WatchData.EvalPages(pages);
            }

        internal void EvalPageControls(IList<WatchPageControl> pages)
            {
            // Eval the page properties sequentially, because there might be dependencies between the pages 
            // - first all pages must be 'evaluated' (for inherited pages for instance) (done in page constructor)
            // then evaluate and update all pages (references might be between the pages)
            foreach (var page in pages)
                page.Loaded = false;
            foreach (var page in pages)
                EvalPage(page.Property, page.InheritedObjectId);
            foreach (var page in pages)
                Data.SetItems(page.Property, !Engineering, page.InheritedObjectId); // items of inherited pages are set at this point, because the inherited object id is now resolved
            }

        #region Pages

        internal IList<WatchPageControl> EvalPageControls()
            {
            // Works on a snapshot of the currently visible pages and returns that same list.
            var pages = GetVisiblePages().ToList();
            EvalPageControls(pages);
            return pages;
            }

        #region Cov

        /// <summary>
        /// Pumps messages until an earlier registration has finished. Online and outside
        /// engineering mode it primes the control's Cov values from already loaded values and
        /// starts the worker; the worker registers whatever Page is when it runs, not the argument.
        /// </summary>
        public void StartRegisterCov(WatchPageControl uc)
            {
                // In offline mode, don't register Cov
            while (_bgwCov.IsBusy)
                Application.DoEvents();
            if (!Online || Engineering)
                return;
            InitCovValues(uc);
            _bgwCov.RunWorkerAsync(uc);
            }

        /// <summary>
        /// Requests cancellation repeatedly while pumping messages until the worker has stopped;
        /// _cov itself stays open.
        /// </summary>
        public void StopRegisterCov()
            {
            while (_bgwCov.IsBusy)
                {
                _bgwCov.CancelAsync();
                Application.DoEvents();
                }
            }

        /// <summary>
        /// Runs on the worker thread: clears earlier registrations, opens _cov if it is not running
        /// yet, then registers the page's Cov map, with each step checking for cancellation.
        /// </summary>
        private void Register(WatchPage wp, ObjectId inherit, BackgroundWorker bgw)
            {
            UnregisterCov(bgw);
            StartCov(bgw);
            RegisterCov(wp, inherit, bgw);
            }

        private void StartCov(BackgroundWorker bgw)
            {
            // Opens _cov once; later calls while CovRunning is set do nothing.
            if (!ReferenceEquals(_cov, null) && Online && !CovRunning && !bgw.CancellationPending)
                {
                _cov.OpenMultiple((RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t)_engUnit, CovUpdateTime);
                CovRunning = true;
                }
            }

        /// <summary>
        /// Registers each entry of the page's Cov map and stops at the first entry reached after
        /// cancellation was requested.
        /// </summary>
        private void RegisterCov(WatchPage wp, ObjectId inherit, BackgroundWorker bgw)
            {
            if (Online && !ReferenceEquals(_cov, null) && CovRunning && !bgw.CancellationPending)
                {
                //
                // New implementation with Cov Multiple
                var ovm = wp.GetCovMap(inherit);
                foreach (var wi in ovm.TakeWhile(wi => !bgw.CancellationPending))
                    {
                    // Cov1 and Cov2 are copied into locals because RegisterSecurity takes them by
                    // reference.
                    object cov1 = wi.Cov1;
                    object cov2 = wi.Cov2;
                    _cov.RegisterSecurity(wi.ObjectId.BuildNoMember(), ref cov1, ref cov2, SecurityLevel);
                    }
                }
            }

        private static void InitCovValues(WatchPageControl uc)
            {
            // Initialise Cov Values for already loaded values
            uc.Property.InitCovValues();
            uc.UpdateItems();
            }

        /// <summary>
        /// Adds a single item to an open Cov session. Skips when offline, when no session is
        /// running, for unavailable items, for entries without Item, and for CovType.Events items,
        /// which ReadItemValues reads directly.
        /// </summary>
        public void RegisterCov(WatchPage wp, WatchPageItem wpi, ObjectId inherit)
            {
            var wi = wpi.Item;
            if (!Online || !CovRunning || !wpi.Avail || ReferenceEquals(wi, null) || wi.CovType == CovType.Events)
                {
                return;
                }
            // Same id choice as ReadItemValues: the inherited id on inherited pages, the item's
            // own id otherwise.
            var objid = wp.Inherited && ObjectId.IsValid(inherit) ? inherit : wi.ObjectId;
            var covmap = new WatchCovMap(objid, wp, wi);
            object cov1 = covmap.Cov1;
            object cov2 = covmap.Cov2;
            _cov.RegisterSecurity(covmap.ObjectId.BuildNoMember(), ref cov1, ref cov2, SecurityLevel);
            }

        /// <summary>
        /// Unregisters with an empty string only while the session runs; any exception becomes a
        /// warning instead of failing the worker.
        /// </summary>
        private void UnregisterCov(BackgroundWorker bgw)
            {
            //
            // Clear the register list
            try
                {
                if (Online && CovRunning && !bgw.CancellationPending && !ReferenceEquals(_cov, null))
                    _cov.Unregister(string.Empty);
                }
            catch (Exception ce)
                {
                OnControlWarning(string.Format("Error unregister Cov: err={0}.", ce.Message));
                }
            }

        /// <summary>
        /// Cancels a running registration before unregistering and closing _cov, so the worker does
        /// not keep registering into the session being closed. Only COM exceptions are caught;
        /// CovRunning is cleared afterwards even when offline or after a reported COM error.
        /// </summary>
        public void StopCov()
            {
            //
            // Close Cov
            try
                {
                if (Online && !ReferenceEquals(_cov, null))
                    {
                    while (_bgwCov.IsBusy)
                        {
                        _bgwCov.CancelAsync();
                        Application.DoEvents();
                        }
                    _cov.Unregister(string.Empty);
                    _cov.Close();
                    }
                }
            catch (System.Runtime.InteropServices.COMException ce)
                {
                OnControlWarning(string.Format("Error closing Cov: {0}!", ce.Message));
                }
            CovRunning = false;
            }

        private void _bgwCov_DoWork(object sender, DoWorkEventArgs e)
            {
            // Reads Page rather than e.Argument; a cancellation noticed after Register is passed
            // on through e.Cancel.
            var uc = Page;
            var bgw = sender as BackgroundWorker;
            if (!ReferenceEquals(bgw, null) && !ReferenceEquals(uc, null))
                {
                Register(uc.Property, uc.InheritedObjectId, bgw);
                if (bgw.CancellationPending)
                    e.Cancel = true;
                }
            }

        /// <summary>
        /// On error it reports the message and closes Cov; on normal completion it marks the
        /// current Page active, while a cancelled run changes nothing.
        /// </summary>
        private void _bgwCov_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
            if (!ReferenceEquals(e.Error, null))
                {
                OnControlError(string.Format("Register Cov, err={0}.", e.Error.Message));
                StopCov();
                }
            else if (!e.Cancelled)
                {
                var uc = Page;
                if (!ReferenceEquals(uc, null))
                    {
                    uc.ShowActive(true);
                    }
                }
            }

        #endregion

        internal void EvalPage(WatchPage wp, ObjectId inherit = null)
            {
            // evalutate controlwatch control with regard to access rights
            var modified = Data.EvalPage(wp, ObjectInstanceData, ObjectInstanceDataDefault, ObjectTypeDescription, ReadMemberName, SecurityLevel, inherit);
            // Modified is raised only when evaluation changed the page while an editable FileData
            // is open in engineering mode.
            if (modified && Engineering && !ReferenceEquals(FileData, null) && FileData.EditMode)
                {
                Modified = true;
                }
            }

        public string GetPageName(WatchPage wp, ObjectId inherit)
            {
            // Forwards to Data with both instance data sets and ReadMemberName for name lookups.
            return Data.GetPageName(wp, ObjectInstanceData, ObjectInstanceDataDefault, ObjectTypeDescription, ReadMemberName, inherit);
            }

        /// <summary>
        /// Looks the name up in Data, not FileData; blank names are invalid, engineering mode
        /// accepts any existing page, and otherwise the page must be visible at SecurityLevel.
        /// </summary>
        public bool IsPageValid(string page)
            {
            if (string.IsNullOrWhiteSpace(page))
                {
                return false;
                }
            var wp = Data.GetPage(page);
            return !ReferenceEquals(wp, null) && (Engineering || wp.IsVisible(SecurityLevel));
            }

        /// <summary>
        /// Handles a Cov update for the current Page: Data is updated on the calling thread, then
        /// the control refreshes through Invoke when that thread is not its UI thread. Updates
        /// arriving while there is no Page are dropped.
        /// </summary>
        private void CovUpdateMultiple(object oidCov)
            {
            var uc = Page;
            if (ReferenceEquals(uc, null))
                {
                return;
                }
            CovUpdate(oidCov, uc);

            // GUI Access: Invoke in UI mode
            Action action = () =>
            {
                uc.CovUpdate();
            };
            if (uc.InvokeRequired)
                {
                uc.Invoke(action);
                }
            else
                {
                action();
                }
            }

        private void CovUpdate(object oidCov, WatchPageControl uc)
            {
            // The raw Cov payload is converted to ObjectCovData and applied to the page with the
            // control's inherited id.
            var cov = Functions.GetCovData(oidCov);
            var oicd = new ObjectCovData(cov, null);
            var wp = uc.Property;
            var inherit = uc.InheritedObjectId;
            Data.CovUpdate(wp, oicd, ObjectTypeDescription, ObjectInstanceDataDefault, inherit);
            }

        /// <summary>
        /// Reports the lost session and clears CovRunning, so single-item registration stops and
        /// the next StartCov reopens; then shows the page inactive on its UI thread.
        /// </summary>
        private void CovKeepAliveError(int handle)
            {
            OnControlError("Cov keep alive error: there will be no updates anymore, use Reload.");

            CovRunning = false;

            // GUI Access: Invoke in UI mode
            var uc = Page;
            if (ReferenceEquals(uc, null))
                {
                return;
                }
            Action action = () =>
            {
                uc.ShowActive(false);
            };
            if (uc.InvokeRequired)
                {
                uc.Invoke(action);
                }
            else
                {
                action();
                }
            }

        private void SetProperties()
            {
            // Stops every page with false while keeping all of them in _pages.
            foreach (var uc in _pages)
                {
                uc.Stop(false);
                }
            }

        private void SetPages()
            {
            // Stops the foreground page with true, then removes controls without a Parent from the
            // list without disposing them.
            var page = Page;
            if (!ReferenceEquals(page, null))
                {
                page.Stop(true);
                }
            foreach (var uc in _pages.Where(pg => ReferenceEquals(pg.Parent, null)).ToList())
                {
                _pages.Remove(uc);
                }
            }

        /// <summary>
        /// Rebuilds _pages from the visible pages of FileData, or of Data when there is no
        /// FileData; earlier controls are removed without being disposed, and the returned list is
        /// _pages itself, not a copy.
        /// </summary>
        public IList<WatchPageControl> CreateAllPages()
            {
            _pages.Clear();
            if (ReferenceEquals(FileData, null))
                {
                var wps = Data.GetVisblePages(SecurityLevel);
                foreach (var wp in wps)
                    {
                    _pages.Add(CreatePageControl(wp));
                    }
                }
            else
                {
                var wps = FileData.GetVisblePages(SecurityLevel);
                foreach (var wp in wps)
                    {
                    _pages.Add(CreatePageControl(wp));
                    }
                }
            return _pages;
            }

        public IList<WatchPage> Pages
            {
            get
                {
                // Computed on every access: with FileData a fresh list, without it whatever
                // Data.GetVisblePages returns.
                return !ReferenceEquals(FileData, null) ? FileData.GetVisblePages(SecurityLevel).ToList() : Data.GetVisblePages(SecurityLevel);
                }
            }

        /// <summary>
        /// Data pages must be visible at SecurityLevel, while FileData pages are taken regardless
        /// of security; null when no page of that name exists.
        /// </summary>
        private WatchPageControl GetCreatePage(string name, ObjectId objid)
            {
            if (ReferenceEquals(FileData, null))
                {
                var wp = Data.GetVisiblePage(name, SecurityLevel);
                if (!ReferenceEquals(wp, null))
                    return GetCreatePage(wp, objid);
                }
            else
                {
                var wp = FileData.GetPage(name);
                if (!ReferenceEquals(wp, null))
                    return GetCreatePage(wp, objid);
                }
            return null;
            }

        /// <summary>
        /// Reuses a matching control if one exists. A new one gets its inherited object id before
        /// Start and is started but not loaded; SetPage loads it.
        /// </summary>
        private WatchPageControl GetCreatePage(WatchPage wp, ObjectId objid)
            {
            var uc = GetPage(wp.Name, objid);
            if (ReferenceEquals(uc, null))
                {
                uc = CreatePageControl(wp);
                uc.InheritedObjectId = objid;
                uc.Start();
                _pages.Add(uc);
                }
            return uc;
            }

        /// <summary>
        /// With update, each page gets the new settings and the follow-up work is graded in
        /// loadAll: 1 calls UpdatePages, 2 re-evaluates and marks all pages unloaded, 3 does that
        /// plus a global page update. Later checks overwrite earlier ones, so changing language and
        /// unit gives 2, and a security change gives 3. Without update the values are only stored.
        /// </summary>
        private void EvalSettings(int language, int engUnit, int level, bool update = false)
            {
            if (update)
                {
                var loadAll = 0;
                // Update pages first
                // then do update
                foreach (var uc in _pages)
                    {
                    uc.Settings(language, engUnit, level);
                    // Compared with the stored _language before it is overwritten below; titles
                    // switch to TextName here.
                    if (language != _language)
                        {
                        uc.GetText();
                        uc.Text = uc.Property.TextName;
                        loadAll = 1;
                        }
                    if (engUnit != _engUnit)
                        {
                        loadAll = 2;
                        }
                    }

                // Stored only after the loop, so every page is compared against the old values.
                _language = language;
                _engUnit = engUnit;

                if (level != SecurityLevel)
                    {
                    SecurityLevel = level;
                    loadAll = 3;
                    }
                // Data is told the language even when it did not change.
                Data.Language = language;
                switch (loadAll)
                    {
                    case 1:
                        UpdatePages();
                        break;
                    case 2:
                        LoadAllPages();
                        break;
                    case 3:
                        {
                        LoadAllPages();
                        OnUpdatePage(string.Empty, null); // update last global page
                        }
                        break;
                    }
                // Each page receives the settings a second time, after the follow-up work has run.
                foreach (var uc in _pages)
                    {
                    uc.Settings(language, engUnit, level);
                    }
                }
            else
                {
                _language = language;
                _engUnit = engUnit;
                SecurityLevel = level;
                Data.Language = language;
                }
            }
        #endregion

        #region Page handling
        /// <summary>
        /// Builds and initialises a control for wp without adding it to _pages; callers do that.
        /// The title is TextName outside engineering mode when set, else Name; drag and drop
        /// follows Engineering, and Loaded starts false so LoadNextPage will pick the control up.
        /// </summary>
        private WatchPageControl CreatePageControl(WatchPage wp)
            {
            var uc = new WatchPageControl();

            uc.Name = wp.Name;
            uc.Text = !Engineering && !string.IsNullOrEmpty(wp.TextName) ? wp.TextName : wp.Name;
            uc.Dock = DockStyle.Fill;
            uc.HelpNamespace = HelpNamespace;
            uc.Property = wp;

            uc.Manager = this;

            uc.StateImageList = StateImageList;
            uc.AllowDrop = Engineering;
            uc.Loaded = false;
            uc.ColumnWidths = wp.ColumnWidths;

            // Init all controls
            uc.InitControl();

            // Init settings
            uc.Settings(_language, _engUnit, SecurityLevel);

            return uc;
            }

        /// <summary>
        /// Without FileData, Data pages are re-evaluated only in engineering mode; with FileData,
        /// all its pages are, visible or not. Every control is then marked unloaded, and loading is
        /// left to LoadNextPage.
        /// </summary>
        private void LoadAllPages()
            {
            if (ReferenceEquals(FileData, null))
                {
                if (Engineering)
                    {
                    var pages = Data.GetVisblePages(SecurityLevel);
                    foreach (var wp in pages)
                        EvalPage(wp);
                    }
                }
            else
                {
                var pages = FileData.Pages;
                foreach (var wp in pages)
                    EvalPage(wp);
                }
            foreach (var uc in _pages) // all pages must be set for loading controls
                {
                uc.Loaded = false;
                }
            }

        public void UpdatePages()
            {
            // Each control leaves with true and is then refreshed.
            foreach (var uc in _pages.ToList())
            {
            //
            // LeaveControl can close the page control while inside this loop
            uc.LeaveControl(true);
            uc.UpdateControl();
            }
            }

        public void StartPages()
            {
            foreach (var uc in _pages)
                uc.Start();
            }

        /// <summary>
        /// Evaluates all controls, then loads the first unloaded one; DoItemsRead loads the
        /// following ones.
        /// </summary>
        public void LoadPages()
            {
            EvalPageControls(_pages);
            LoadNextPage();
            }

        /// <summary>
        /// Picks the first unloaded control in list order; does nothing when all are loaded.
        /// </summary>
        private void LoadNextPage()
            {
            // next one
            var uc = _pages.FirstOrDefault(uw => !ReferenceEquals(uw, null) && !uw.Loaded);
            if (!ReferenceEquals(uc, null)) uc.LoadControl();
            }

        #endregion

        #region Clear
        private void ClearAllPages()
            {
            // The interface is cleared before the controls are disposed, and the member name cache
            // is emptied at the end.
            SetInterface(null);

            foreach (var uc in _pages)
                {
                uc.Dispose();
                }
            _pages.Clear();

            _names.Clear();
            }

        #endregion

        #region Callbacks
        /// <summary>
        /// Only acts with FileData and an existing control: remembers the page's ObjectText for
        /// NewPage and refreshes the control's title and name.
        /// </summary>
        private void DoUpdatePage(string page)
            {
            // Update global page
            if (!ReferenceEquals(FileData, null))
                {
                var wp = FileData.GetPage(page);
                if (!ReferenceEquals(wp, null))
                    {
                    var uc = GetPage(page);
                    if (!ReferenceEquals(uc, null))
                        {
                        _lastTextAddingPage = uc.Property.ObjectText;
                        // Shows TextName in Service mode when set, otherwise the page Name.
                        uc.Text = Service && !string.IsNullOrEmpty(uc.Property.TextName) ? uc.Property.TextName : uc.Property.Name;
                        uc.Name = wp.Name;
                        }
                    }
                }
            }

        public void DoItemsRead(WatchPageControl uc)
            {
            //
            // If this control is in foreground just now then start to register the Covs,
            // before, the time must have passed to get the proper values for each Cov Value!
            if (ReferenceEquals(uc, Page))
                {
                StartRegisterCov(uc);
                }

            // Runs for every control, foreground or not, so each completed read moves loading on
            // to the next unloaded page.
            LoadNextPage();
            }
        #endregion

        #region Callback Methods
        /// <summary>Modified Control</summary>
        public bool OnControlModified(bool modified)
            {
            // Without subscribers the value is returned as given; false is returned without
            // raising the event; true goes to ControlModified, whose handler may clear
            // args.Modified as a veto.
            var modifiedHandler = ControlModified;
            if (ReferenceEquals(modifiedHandler, null))
                {
                return modified;
                }
            if (!modified)
                {
                return false;
                }
            var args = new ModifiedEventArgs(true);
            modifiedHandler(this, args);
            return args.Modified;
            }

        /// <summary>Control Warning</summary>
        public void OnControlWarning(string text)
            {
            // Warnings with no subscriber are silently dropped.
            var warningHandler = ControlWarning;
            if (ReferenceEquals(warningHandler, null))
                {
                return;
                }
            var args = new ErrorMessageEventArgs(text);
            warningHandler(ContainerControl, args);
            }

        /// <summary>Control Error</summary>
        public void OnControlError(string message)
            {
            // Used for read, write and Cov failures; without a subscriber the message is dropped.
            var errorHandler = ControlError;
            if (ReferenceEquals(errorHandler, null))
                {
                return;
                }
            var args = new ErrorMessageEventArgs(message);
            errorHandler(ContainerControl, args);
            }

        /// <summary>Control ObjectId selected</summary>
        public void OnObjectIdSelect(ObjectId objectId)
            {
            var objectIdSelectHandler = ObjectIdSelect;
            if (ReferenceEquals(objectIdSelectHandler, null))
                {
                return;
                }
            // Invalid object ids are not forwarded to subscribers.
            if (!ObjectId.IsValid(objectId))
                {
                return;
                }
            var args = new ObjectId.ObjectEventArgs(objectId);
            objectIdSelectHandler(ContainerControl, args);
            }

        public void OnGotoPageSelect(WatchItem wi, string path)
            {
            var objectIdSelectHandler = GotoPageSelect;
            // Nothing is raised without a subscriber or without an item.
            if (ReferenceEquals(objectIdSelectHandler, null) || ReferenceEquals(wi, null))
                {
                return;
                }
            var args = new WatchPageControl.WatchPageEventArgs(path, null, false, wi);
            objectIdSelectHandler(ContainerControl, args);
            }

        public void OnUpdatePage(string pg)
            {
            // DoUpdatePage runs first, even when nobody listens to UpdatePage.
            DoUpdatePage(pg);
            var handler = UpdatePage;
            if (ReferenceEquals(handler, null)) return;
            var args = new WatchPageControl.WatchPageEventArgs(pg, null);
            handler(ContainerControl, args);
            }

        public void OnUpdatePage(string pg, ObjectId inherit)
            {
            // Like the overload above but carries the inherited object id; Settings and
            // EvalSettings call it with an empty name and null.
            DoUpdatePage(pg);
            var handler = UpdatePage;
            if (ReferenceEquals(handler, null))
                {
                return;
                }
            var args = new WatchPageControl.WatchPageEventArgs(pg, inherit);
            handler(ContainerControl, args);
            }

        public void OnUpdatePageLink(string page)
            {
            var handler = UpdatePageLink;
            if (ReferenceEquals(handler, null))
                {
                return;
                }
            var args = new WatchPageControl.WatchPageEventArgs(page, null);
            handler(ContainerControl, args);
            }

        public void OnUpdatePageItem(WatchPageItem wpi)
            {
            var handler = UpdatePageItem;
            if (ReferenceEquals(handler, null))
                {
                return;
                }
            var args = new WatchPageControl.WatchItemEventArgs(wpi);
            handler(ContainerControl, args);
            }

        public void OnGotoPage(string pg, bool toggle = false)
            {
            var objectIdSelectHandler = GotoPage;
            if (ReferenceEquals(objectIdSelectHandler, null))
                {
                return;
                }
            var args = new WatchPageControl.WatchPageEventArgs(pg, null, toggle);
            objectIdSelectHandler(ContainerControl, args);
            }

        public bool OnGotoPage(WatchPageItem wpi, ObjectId obj, string inherit)
            {
            var objectIdSelectHandler = GotoPage;
            if (ReferenceEquals(objectIdSelectHandler, null))
                {
                return false;
                }
            // The path is built from inherit and the item's target page; the result is true only
            // if a handler set args.Page.
            var path = WatchData.BuildPath(inherit, wpi.Page);
            var args = new WatchPageControl.WatchPageEventArgs(path, obj);
            objectIdSelectHandler(ContainerControl, args);
            return (!ReferenceEquals(args.Page, null));
            }

        public void OnUpdateFileData(string name)
            {
            var handler = UpdateFileData;
            if (ReferenceEquals(handler, null))
                {
                return;
                }
            var args = new WatchPageControl.WatchPageEventArgs(name, null);
            handler(ContainerControl, args);
            }

        public void OnGotoKey(string key)
            {
            var handler = GotoKey;
            if (ReferenceEquals(handler, null))
                {
                return;
                }
            var args = new GlobalText.GloblTextKeyEventArgs(key);
            handler(ContainerControl, args);
            }

        public void OnUndoModified(object sender)
            {
            // Raised with the given sender; the parameterless overload passes ContainerControl.
            var undoHandler = UndoModified;
            if (ReferenceEquals(undoHandler, null))
                {
                return;
                }
            var args = new ModifiedEventArgs(true);
            undoHandler(sender, args);
            }

        public void OnUndoModified()
            {
            OnUndoModified(ContainerControl);
            }
        #endregion

        #region Interface events

        /// <summary>
        /// Handlers receive Modified set to true and may set it to false to keep the manager from
        /// being marked modified.
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;

        public event EventHandler<ErrorMessageEventArgs> ControlWarning;

        /// <summary>
        /// Carries read, write and Cov error texts from WriteMember, ReadMember, the Cov worker and
        /// the keep-alive handler.
        /// </summary>
        public event EventHandler<ErrorMessageEventArgs> ControlError;

        public event EventHandler<ObjectId.ObjectEventArgs> ObjectIdSelect;

        public event EventHandler<ModifiedEventArgs> UndoModified;

        public event EventHandler<WatchPageControl.WatchItemEventArgs> UpdatePageItem;

        public event EventHandler<WatchPageControl.WatchPageEventArgs> UpdatePageLink;

        public event EventHandler<WatchPageControl.WatchPageEventArgs> UpdatePage;

        public event EventHandler<WatchPageControl.WatchPageEventArgs> GotoPage;

        public event EventHandler<WatchPageControl.WatchPageEventArgs> GotoPageSelect;

        public event EventHandler<WatchPageControl.WatchPageEventArgs> UpdateFileData;

        public event EventHandler<GlobalText.GloblTextKeyEventArgs> GotoKey;
        #endregion
        }
    }
