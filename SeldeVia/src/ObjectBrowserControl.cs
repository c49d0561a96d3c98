/*
 * Shows device objects as a tree and the members of the selected object as a list, with member
 * values read from a device when online or taken from cached instance data when offline. Init
 * turns the cached entries into a flat array tagged with levels, and BuildTree nests that array
 * into nodes. Selecting a node starts a BackgroundWorker that runs ReadMemberList and hands its
 * two member lists to BuildMemberList when it completes. The _init flag makes
 * tvObjects_AfterSelect ignore selections the code makes itself during rebuilds. Change-of-value
 * thresholds per object live in _dcov, appear as two extra rows and are stored in ObjectCovFile,
 * while the nested helper classes drive wildcard filtering and next/previous search over nodes and
 * rows.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

using RainbowData;
using RainbowData.Objects;
using SeldeVia.Properties;

using RAINBOWOBJECTHANDLERSRVLib;
#endregion

namespace SeldeVia
{
public sealed partial class ObjectBrowserControl : UserControl, IModifiable
	{
	#region Control
	/// <summary>
	/// Warnings and errors go to these events when someone subscribes; OnControlWarning and
	/// OnControlError show a message box instead when nobody listens.
	/// </summary>
	public event EventHandler<ModifiedEventArgs>		ControlModified;
	public event EventHandler<ErrorMessageEventArgs>	ControlWarning;
	public event EventHandler<ErrorMessageEventArgs>	ControlError;
	/// <summary>
	/// Raised after each member list read completes, with an InformationEventArgs of 0; a read that
	/// ends with an exception returns before raising it.
	/// </summary>
	public event EventHandler<InformationEventArgs>		ReadFinished;

	private		const string	PropertyCategory = "Misc";
	/// <summary>
	/// Pseudo member ids for the two threshold rows that BuildMemberList appends; ChangeItemValue
	/// recognizes them and edits _dcov instead of writing to the device.
	/// </summary>
	private		const ushort	CovMember1 = 0xF001;
	private		const ushort	CovMember2 = 0xF002;

	private		bool									_modified;

	private		bool									_online;
	/// <summary>
	/// True while the control itself rebuilds or reselects, so tvObjects_AfterSelect ignores the
	/// selection changes this causes.
	/// </summary>
	private		bool									_init;
	/// <summary>
	/// True while the member context menu is open; the tooltip timer and mouse moves then keep the
	/// value tooltip hidden.
	/// </summary>
	private		bool									_menuOpened;

	/// <summary>
	/// -1 marks no language; ReadMemberList falls back to default values only when _language is
	/// above -1. All three values are passed to the handler and COV calls as given.
	/// </summary>
	private		int										_language = -1;
	private		int										_engUnit;
	private		int										_secLevel = -1;

	private		ObjectId								_objIdSel;
	/// <summary>
	/// 0xFFFF means no member; any other value is the member row to reselect once the background
	/// read of the selected object completes.
	/// </summary>
	private		ushort									_memIdSel = 0xFFFF;

	/// <summary>
	/// Most actions take the object id from the ObjectItem tag of _selNode and the member id from
	/// the MemItem tag of _selItem; either may be null or carry no such tag.
	/// </summary>
	private		TreeNode								_selNode;
	private		ListViewItem							_selItem;

	/// <summary>
	/// Empty when no filter is applied. While a filter is active, nodes have been removed from the
	/// tree, so tree search is disabled and clearing the filter rebuilds the tree.
	/// </summary>
	private		string									_filter = String.Empty;

	private readonly ObjectSearchForm					_dlgObjSearch = new ObjectSearchForm();
	private readonly MemberSearchForm					_dlgMemSearch = new MemberSearchForm();

	/// <summary>
	/// Remembers the cell the pending tooltip belongs to, so mouse moves inside the same cell do
	/// not restart the delay timer.
	/// </summary>
	private		int										_toolTipSubItemIndex = -1;
	private		ListViewItem							_toolTipItem;
	private		string									_toolTipText = String.Empty;

	private IRainbowObjectHandler3						_obh;
	private RainbowCOV									_cov;
	private RainbowInformation							_info;

	private readonly Mapping							_mapping = new Mapping();

	/// <summary>
	/// One entry per object that InitTree kept, in source order: object id, name, display text and
	/// hierarchy level. BuildTree nests nodes from this order and these levels; null means no data
	/// was available.
	/// </summary>
	private		Tuple<ObjectId, string, string, int>[]	_aoid;
	/// <summary>
	/// Thresholds per object, keyed by the object id with member 0xFFFF.
	/// </summary>
	private readonly Dictionary<ObjectId, Cov>			_dcov = new Dictionary<ObjectId, Cov>();

	/// <summary>
	/// Current tree matches, current member row matches, and the node sorter, which only sorts once
	/// SortTree is set.
	/// </summary>
	private readonly ObjectSearchList					_objSearchList = new ObjectSearchList();
	private readonly MemberSearchList					_memSearchList = new MemberSearchList();
	private readonly ObjectItemComparer					_objItemComp = new ObjectItemComparer();

	/// <summary>
	/// Hooks the result events of both search dialogs and installs the node sorter; the dialogs
	/// live as long as the control and are disposed in Dispose.
	/// </summary>
	public ObjectBrowserControl()
		{
		InitializeComponent();
		if (!DesignMode)
			{
			_dlgObjSearch.ControlSearch += dlgObjSearch_ControlSearch;
			_dlgMemSearch.ControlSearch += dlgMemSearch_ControlSearch;
			tvObjects.TreeViewNodeSorter = _objItemComp;
			}
		Text = "Objects";
		}

	/// <summary>
	/// The interface and data references are released on both dispose paths, not only when
	/// disposing is true.
	/// </summary>
	protected override void Dispose(bool disposing)
		{
		if (disposing)
			{
			_dlgObjSearch.Dispose();
			_dlgMemSearch.Dispose();
			if (components != null)
				{
				components.Dispose();
				}
			}
		SetInterface(null);
		ObjectTypeDescription = null;
		ObjectInstanceData = null;
		ObjectInstanceDataDefault = null;
		base.Dispose(disposing);
		}
	#endregion

	#region Properties
	[Category(PropertyCategory)]
	[Browsable(false)]
	public bool Modified
		{
		get
			{
			return _modified;
			}
		set
			{
			_modified = OnControlModified(value);
			}
		}

	[Category(PropertyCategory)]
	[Browsable(false)]
	public bool Active
		{
		set
			{
			// Deactivating the control hides any value tooltip; activating it does nothing.
			if (!value)
				{
				HideToolTip();
				}
			}
		}

	[Category(PropertyCategory)]
	[Browsable(false)]
	public bool Progress
		{
		// Disables both views while an operation runs, so no selection can start a new read.
		set
			{
			tvObjects.Enabled = !value;
			lvMembers.Enabled = !value;
			}
		}

	[Category(PropertyCategory)]
	[Browsable(false)]
	public string HelpNamespace
		{
		get
			{
			return helpProvider.HelpNamespace;
			}
		set
			{
			helpProvider.HelpNamespace = value;
			}
		}

	[Category(PropertyCategory)]
	[Browsable(false)]
	public bool Online
		{
		private get
			{
			return _online;
			}
		// The setter also recolors and clears the member list, which is why Start assigns Online
		// to itself.
		set
			{
			_online = value;
			SetActiveColor(value);
			}
		}

	[Category(PropertyCategory)]
	[Browsable(false)]
	public string StatusText
		{
		set
			{
			tbStatus.Text = value;
			}
		}

	[Category(PropertyCategory)]
	[Browsable(false)]
	public bool SortTree
		{
		set
			{
			// Only changes the comparer's flag; nothing here asks the tree to sort again.
			_objItemComp.Sort = value;
			}
		}

	[Category(PropertyCategory)]
	[Browsable(false)]
	public bool ShowObjects
		{
		// When true, the tree and the member rows are driven by ObjectInstanceDataDefault instead
		// of ObjectInstanceData, and the language mapping also receives the defaults.
		get; set;
		}

	[Category(PropertyCategory)]
	[Browsable(false)]
	public string ColumnWidths
		{
		set
			{
			lvMembers.ColumnWidths = value;
			}
		get
			{
			return lvMembers.ColumnWidths;
			}
		}
	#endregion

	#region Interface
	[Category(PropertyCategory)]
	[Browsable(false)]
	public ObjectTypeInformation ObjectTypeInformation
		{
		private get; set;
		}

	[Category(PropertyCategory)]
	[Browsable(false)]
	public ObjectTypeDescription ObjectTypeDescription
		{
		private get; set;
		}

	[Category(PropertyCategory)]
	[Browsable(false)]
	public ObjectInstanceData ObjectInstanceData
		{
		private get; set;
		}

	[Category(PropertyCategory)]
	[Browsable(false)]
	public ObjectInstanceData ObjectInstanceDataDefault
		{
		private get; set;
		}

	[Category(PropertyCategory)]
	[Browsable(false)]
	public ObjectId SelectedObjectId
		{
		get
			{
			return _objIdSel;
			}
		// Setting selects the matching node as SelectObjectId(ObjectId) does, without reporting
		// whether a node was found.
		set
			{
			SelectObjectId(value);
			}
		}

	[Category(PropertyCategory)]
	[Browsable(false)]
	public string[] LanguageObjectFiles
		{
		private get; set;
		}

	[Category(PropertyCategory)]
	[Browsable(false)]
	public string[] LanguageMemberFiles
		{
		private get; set;
		}

	[Category(PropertyCategory)]
	[Browsable(false)]
	public string[] LanguageDescriptions
		{
		private get; set;
		}

	[Category(PropertyCategory)]
	[Browsable(false)]
	public string[] GlobalTextFile
		{
		private get; set;
		}

	[Category(PropertyCategory)]
	[Browsable(false)]
	public string ObjectCovFile
		{
		private get; set;
		}

	/// <summary>
	/// Stores language, unit system and security level for later reads, writes and name queries;
	/// nothing is reloaded until Init or Start runs.
	/// </summary>
	public void Settings(int language, int engUnit, int secLevel)
		{
		_init = true;
		_language = language;
		_engUnit = engUnit;
		_secLevel = secLevel;
		_init = false;
		}

	/// <summary>
	/// SetLangFiles must come first because InitTree names objects through _mapping. InitTree ends
	/// by loading saved thresholds, and StartCov opens the COV connection only when Online is
	/// already set.
	/// </summary>
	public void Init()
		{
		_init = true;
		SetLangFiles();
		InitTree();
		StartCov();
		_init = false;
		}

	/// <summary>
	/// Builds the tree from the array Init created, so Init must have run first. The filter is
	/// dropped, the remembered object is reselected and its members are read in the background, all
	/// under _init.
	/// </summary>
	public void Start()
		{
		_init = true;
		Online = Online;
		ResetFilter();
		BuildTree();
		SelectObjectId();
		PrintStatus();
		BuildMemberList();
		_init = false;
		}

	/// <summary>
	/// Cancels any running handler call first, so a background read ends before COV is closed and
	/// the instance data is written.
	/// </summary>
	public void Stop()
		{
		if (_obh != null)
			{
			_obh.Cancel();
			}
		StopCov();
		SaveOid();
		SetActiveColor(false);
		}

	/// <summary>
	/// Rebinds the language mapping and loads thresholds without rebuilding the tree.
	/// </summary>
	public void LoadControl()
		{
		SetLangFiles();
		ReadMapCov();
		}

	/// <summary>
	/// Only the thresholds are written here; SaveOid writes the instance data.
	/// </summary>
	public void SaveControl()
		{
		WriteMapCov();
		}

	/// <summary>
	/// Stores the id even when no node matches, so a later Start or refresh can still select it.
	/// The status line and member read are refreshed only when a node was found, and _init keeps
	/// the selection from also running AfterSelect.
	/// </summary>
	public bool SelectObjectId(ObjectId objectid)
		{
		_init = true;
		_objIdSel = objectid;
		bool api = SelectObjectId();
		if (api)
			{
			tvObjects.Focus();
			PrintStatus();
			BuildMemberList();
			}
		_init = false;
		return api;
		}

	/// <summary>
	/// A change of online state makes the shown rows invalid, so the list is emptied along with the
	/// recolor.
	/// </summary>
	private void SetActiveColor(bool value)
		{
		lvMembers.BackColor = value ? SystemColors.Window : Definitions.InactiveColor;
		lvMembers.Items.Clear();
		}
	#endregion

	#region Methods
	/// <summary>
	/// Writes only data marked as modified. When ObjectInstanceData is the same object as the
	/// defaults, the first write is skipped so the data is written once. Only COM exceptions are
	/// caught; any other exception reaches the caller.
	/// </summary>
	public void SaveOid()
		{
		try
			{
			if (ObjectInstanceData != null && (ObjectInstanceData != ObjectInstanceDataDefault) && ObjectInstanceData.Modified)
				{
				ObjectInstanceData.WriteFile(null);
				}
			if (ObjectInstanceDataDefault != null && ObjectInstanceDataDefault.Modified)
				{
				ObjectInstanceDataDefault.WriteFile(null);
				}
			}
		catch (COMException exc)
			{
			OnControlError(String.Format(CultureInfo.CurrentCulture, "Cannot save object instance data, {0}!", exc.Message));
			}
		}

	private void StartCov()
		{
		try
			{
			// Nothing is opened offline. A failure to open is reported as an error, while a
			// failure to close in StopCov is only a warning.
			if (Online)
				{
				((IRainbowCOVMultiple)_cov).OpenMultiple((RainbowUnitSystemType_t)_engUnit, 0);
				}
			}
		catch (COMException exc)
			{
			OnControlError(String.Format(CultureInfo.CurrentCulture, "Error starting Cov: {0}!", exc.Message));
			}
		}

	private void StopCov()
		{
		try
			{
			if (Online)
				{
				((IRainbowCOVMultiple)_cov).Close();
				}
			}
		catch (COMException exc)
			{
			OnControlWarning(String.Format(CultureInfo.CurrentCulture, "Error closing Cov: {0}!", exc.Message));
			}
		}

	/// <summary>
	/// With ShowObjects off the mapping gets no defaults; SetQuery then loads the names for
	/// _language.
	/// </summary>
	private void SetLangFiles()
		{
		_mapping.ObjectTypeDescription = ObjectTypeDescription;
		_mapping.ObjectInstanceData = ObjectInstanceData;
		_mapping.ObjectInstanceDataDefault = ShowObjects ? ObjectInstanceDataDefault : null;
		_mapping.SetQuery(LanguageObjectFiles, LanguageMemberFiles, GlobalTextFile, LanguageDescriptions, _language);
		}

	/// <summary>
	/// Both caches and the type information must be set; otherwise _aoid stays null and BuildTree
	/// shows a placeholder node.
	/// </summary>
	private void InitTree()
		{
		_aoid = null;
		_dcov.Clear();

		PrintStatus("Building object hierarchy");
		if (ObjectInstanceData != null && ObjectInstanceDataDefault != null && ObjectTypeInformation != null)
			{
			ObjectInstanceData ioid = ShowObjects ? ObjectInstanceDataDefault : ObjectInstanceData;
			if (ioid.List != null)
				{
				// Entries with member 0x1100 stand for the objects themselves; each one yields at
				// most one tree entry, kept in list order.
				List<MemberInstanceData> valuedata = ioid.List.Where(i => i.ObjectId.MemberId == 0x1100).ToList();

				int count = valuedata.Count;
				List<Tuple<ObjectId, string, string, int>> disp = new List<Tuple<ObjectId, string, string, int>>(count);
				int hmin = -1;
				foreach (MemberInstanceData mvalue in valuedata)
					{
					ushort uhie = mvalue.Hierarchy;
					// hmin is the level of the last unnamed entry. Deeper entries belong to its
					// subtree and are skipped until one at the same or a higher level appears.
					// Example: levels 1 named, 2 unnamed, 3, 3, 2 named: the unnamed entry sets
					// hmin to 2, both level 3 entries are skipped, and the second level 2 entry is
					// taken because 2 <= 2, which resets hmin to -1.
					if (hmin < 0 || (uhie <= hmin))
						{
						string name = _mapping.QueryObjectName(mvalue.ObjectId, false);
						if (String.IsNullOrEmpty(name))
							{
							hmin = uhie;
							continue;
							}
						hmin = -1;
						MemberInformation mt = ObjectTypeInformation.Get(mvalue.ObjectId.Type);
						// Without type information the type shows as hex; type 0x12 becomes
						// "0x0012", giving the display text "Name - (0x0012)".
						string typename = mt == null ? String.Format(CultureInfo.InvariantCulture, "0x{0:X04}", mvalue.ObjectId.Type) : mt.Name;
						string display = String.Format(CultureInfo.CurrentCulture, "{0} - ({1})", name, typename);
						disp.Add(new Tuple<ObjectId, string, string, int>(mvalue.ObjectId, name, display, uhie));

						// Every listed object gets a default threshold entry keyed with member
						// 0xFFFF; ReadMapCov below replaces these with saved values.
						ObjectId oicov = new ObjectId(mvalue.ObjectId, 0xFFFF);
						if (!_dcov.ContainsKey(oicov)) // avoid duplicates
							{
							_dcov.Add(oicov, new Cov());
							}
						}
					}
				_aoid = disp.ToArray();
				}
			}
		ReadMapCov();
		PrintStatus(String.Empty);
		}

	/// <summary>
	/// Placeholder nodes added here carry no Tag, so lookups by tag skip them. The member list and
	/// _selNode are reset because the old nodes no longer exist.
	/// </summary>
	private void BuildTree()
		{
		tvObjects.BeginUpdate();
		_objSearchList.Clear();
		tvObjects.Nodes.Clear();
		if (_aoid == null)
			{
			tvObjects.Nodes.Add("No datapoints available! Check connection.");
			}
		else
			{
			TreeNode nthis = null;
			TreeNode nlast = null;
			int hlast = 0;
			int hmax = Int32.MaxValue;
			foreach (Tuple<ObjectId, string, string, int> iter in _aoid)
				{
				// An entry deeper than hmax lies under an entry with no display text and is
				// skipped together with it.
				int hnew = iter.Item4;
				if (hnew > hmax)
					{
					continue;
					}
				if (String.IsNullOrEmpty(iter.Item3))
					{
					hmax = hnew;
					continue;
					}
				hmax = Int32.MaxValue;
				// hlast is the previous entry's level and nlast is the parent for the new node.
				// Example: levels 0, 1, 2, 1: A goes to the root, B is one level deeper so A
				// becomes its parent, C makes B the parent, and D climbs one step from B to A and
				// becomes A's child. A jump of several levels down still nests only one level.
				if (hnew < hlast) // go back up
					{
					// Climbing past the root leaves nlast null, so the node is added at the top
					// level.
					for (int i = hnew; i < hlast; i++)
						{
						if (nlast == null)
							{
							break;
							}
						nlast = nlast.Parent;
						}
					}
				else if (hnew > hlast) // go down, nthis parent of this item
					{
					nlast = nthis;
					}
				nthis = new TreeNode(iter.Item3);
				// Node tags carry the object id with member 0x1100, the member the entries were
				// read from.
				ObjectItem si = new ObjectItem(iter.Item1, 0x1100);
				nthis.Tag = si;
				if (nlast == null)
					{
					tvObjects.Nodes.Add(nthis);
					}
				else
					{
					nlast.Nodes.Add(nthis);
					}
				hlast = hnew;
				}
			// If every entry was skipped, no nodes exist, and this is reported as a language
			// problem.
			if (tvObjects.Nodes.Count == 0)
				{
				tvObjects.Nodes.Add("No datapoints available! Be sure the language is set correctly.");
				}
			}
		tvObjects.EndUpdate();
		lvMembers.Items.Clear();
		_selNode = null;
		}

	/// <summary>
	/// Depth-first search; an untagged node ends the search of its branch, so placeholder nodes are
	/// never entered.
	/// </summary>
	private static TreeNode FindSelectedObjectId(TreeNode node, ObjectId oisel)
		{
		ObjectItem si = node.Tag as ObjectItem;
		if (si == null)
			{
			return null;
			}
		if (ObjectId.Equals(oisel, si.ObjId))
			{
			return node;
			}
		TreeNode tfound = node.Nodes.Cast<TreeNode>().Select(n => FindSelectedObjectId(n, oisel)).FirstOrDefault(ret => ret != null);
		return tfound;
		}

	private bool SelectObjectId()
		{
		bool found = false;
		_memIdSel = 0xFFFF;
		// Only the first top-level node and its subtree are searched. The member part of the
		// requested id is kept in _memIdSel so its row can be reselected after the read, and the
		// node search uses the same id with member -1.
		if (tvObjects.Nodes.Count > 0 && ObjectId.IsValid(_objIdSel))
			{
			_memIdSel = _objIdSel.MemberId;
			ObjectId oiall = new ObjectId(_objIdSel.Type, _objIdSel.UniqueId, -1);
			TreeNode tn = tvObjects.Nodes[0];
			tn = FindSelectedObjectId(tn, oiall);
			if (tn != null)
				{
				_selNode = tn;
				tvObjects.SelectedNode = tn;
				tn.EnsureVisible();
				found = true;
				}
			}
		return found;
		}

	/// <summary>
	/// Runs on the BackgroundWorker thread. Online, it reads the object from the device and merges
	/// the values with the cache; offline, it takes both lists from the cached data. Either list
	/// may come back null, and BuildMemberList then does nothing.
	/// </summary>
	private Tuple<IList<MemberInstanceData>, IList<MemberInstanceData>> ReadMemberList(ObjectId objectid)
		{
		IList<MemberInstanceData>	voidl = null;
		IList<MemberInstanceData>	voidd = null;
		if (Online)
			{
			try
				{
				((IRainbowCOVMultiple)_cov).Unregister(String.Empty);
				}
			catch (Exception exc)
				{
				OnControlWarning(String.Format(CultureInfo.CurrentCulture, "Error unregister Cov: err={0}.", exc.Message));
				}

			if (ObjectTypeDescription != null)
				{
				object otype = ObjectTypeDescription.Unmanaged;
				object error = 0;
				try
					{
					RainbowObjectInstanceDataCollection od = _obh.ReadObjectSecurity(objectid.ToString(), false, _language, ref otype, _secLevel, (RainbowUnitSystemType_t)_engUnit, ref error) as RainbowObjectInstanceDataCollection;
					// The error state of the read is passed to the information interface together
					// with the current language.
					int ierror = Convert.ToInt32(error);
					((IRainbowInformationSecurity)_info).ErrorFromState(ierror, _language);

					voidl = Functions.GetObjectInstanceData(od);
					if (od != null && Marshal.IsComObject(od))
						{
						Marshal.FinalReleaseComObject(od);
						}
					}
				catch (Exception exc)
					{
					OnControlWarning(String.Format(CultureInfo.CurrentCulture, "Error reading object: id={0}, err={1}.", objectid, exc.Message));
					}
				}

			// cached values
			if (voidl != null && voidl.Count > 0)
				{
				try
					{
					foreach (MemberInstanceData d in voidl)
						{
						ObjectId oid = d.ObjectId;
						MemberDescription mem = ObjectTypeDescription.Get(oid.Type, oid.MemberId);
						bool isstatic = (mem != null) && mem.IsStatic;
						MemberInstanceData dn = ObjectInstanceData.Get(oid);
						// A missing device value, or an empty value of a static member, is filled
						// from the cache, and from the defaults when the cached value is empty
						// text and a language is set. Any other device value updates the cache.
						// Example: a static member read as empty text with a cached value of 5
						// shows 5.
						if (d.Value == null || (String.IsNullOrEmpty(d.Value.ToString()) && (isstatic != false)))
							{
							if (dn != null)
								{
								d.Value = dn.Value;
								if (d.Value != null && (String.IsNullOrEmpty(d.Value.ToString())) && _language > -1)
									{
									MemberInstanceData dd = ObjectInstanceDataDefault.Get(oid);
									d.Value = (dd != null ? dd.Value : d.Value);
									}
								}
							}
						else
							{
							ObjectInstanceData.ReplaceValue(dn, d.Value);
							}
						}
					// When the merge succeeds, both results are the same list, so BuildMemberList
					// skips its merge for each member; if it throws, voidd stays null and no rows
					// are built.
					voidd = voidl;
					}
				catch (Exception exc)
					{
					ObjectId oid = voidl.First().ObjectId;
					OnControlError(String.Format(	CultureInfo.CurrentCulture, "Update Values: id={0}, err={1}, Please reload cache files.",
													oid,  exc.Message));
					}
				}
			}
		else if (ObjectInstanceData != null && ObjectInstanceDataDefault != null)
			{
			// Offline, the lists hold every cached entry whose key matches the object with member
			// -1.
			ObjectId oid = new ObjectId(objectid.Type, objectid.UniqueId, -1);
			voidl = ObjectInstanceData.Data.Where(i => ObjectId.Equals(i.Key, oid)).Select(i => i.Value).ToList();
			voidd = ObjectInstanceData == ObjectInstanceDataDefault ? voidl : ObjectInstanceDataDefault.Data.Where(i => ObjectId.Equals(i.Key, oid)).Select(i => i.Value).ToList();
			}
		return new Tuple<IList<MemberInstanceData>, IList<MemberInstanceData>>(voidl, voidd);
		}

	/// <summary>
	/// oidl holds instance values and oidd default values; ShowObjects picks which list drives the
	/// rows. Members without a mapped name or a type description get no row. Threshold rows are
	/// appended when ObjectCovFile is set, and online the object is registered for COV with its
	/// thresholds.
	/// </summary>
	private void BuildMemberList(IList<MemberInstanceData> oidl, IList<MemberInstanceData> oidd)
		{
		if ((oidl == null) || (oidd == null))
			{
			return;
			}
		lvMembers.BeginUpdate();
		_memSearchList.Clear();
		lvMembers.Items.Clear();
		int count = ShowObjects ? oidd.Count : oidl.Count;
		if (count > 0)
			{
			bool cov = false;
			bool incov = false;
			// The threshold key is the first default entry's object id with member 0xFFFF,
			// matching the keys that InitTree and ReadMapCov use.
			ObjectId oid = new ObjectId(oidd.First().ObjectId, 0xFFFF);
			IList<MemberInstanceData> voidUsed = ShowObjects ? oidd : oidl;
			foreach (MemberInstanceData data in voidUsed)
				{
				object value = data.Value;
				if (!ReferenceEquals(oidd, oidl) && value is string) // use values from object instance data
					{
					ObjectId objn = data.ObjectId;
					MemberInstanceData dn = oidl.FirstOrDefault(i => ObjectId.Equals(i.ObjectId, objn));
					if (dn != null)
						{
						value = dn.Value;
						}
					// value can still be null here if the matched member held null. It is then
					// treated as empty.
					if (value == null || String.IsNullOrEmpty(value.ToString()))
					{
						dn = oidd.FirstOrDefault(i => ObjectId.Equals(i.ObjectId, objn));
						if (dn != null)
							{
							value = dn.Value;
							}
						}
					}
				string memname = _mapping.QueryMemberName(data.ObjectId.Type, data.ObjectId.MemberId);
				if (String.IsNullOrEmpty(memname))
					{
					continue;
					}
				MemberDescription mem = ObjectTypeDescription.Get(data.ObjectId.Type, data.ObjectId.MemberId);
				if (mem != null)
					{
					string disp;
					try
						{
						// A failed conversion still shows the raw value text and reports the
						// member.
						disp = RainbowData.Functions.EvalPrintValue(value, data.GetEnumType(), data.EnumText, mem.GetEnumDataType(), data.HighLimit);
						}
					catch (Exception exc)
						{
						disp = value.ToString();
						OnControlError(String.Format(
							CultureInfo.CurrentCulture, "Invalid conversion: obj={0}, mem=0x{1:X04}, err={2}.", oid, data.ObjectId.MemberId, exc.Message));
						}
					string dim = data.IsDimension() ? data.EnumText : String.Empty;
					bool iswrite = mem.IsMemberWritable();
					// State image 0 marks writable members; -1 shows no image.
					int toff = iswrite ? 0 : -1;
					// The MemItem tag keeps what editing, copying and COV updates need later,
					// without going back to the description.
					ListViewItem litem = new ListViewItem(String.Format(CultureInfo.CurrentCulture, "0x{0:X04}", data.ObjectId.MemberId)) { StateImageIndex = toff, Tag = new MemItem(data.ObjectId.MemberId, mem.GetEnumDataType(), data.HighLimit, iswrite, mem.CovType, data.GetEnumType(), data.EnumText) };
					litem.SubItems.Add(new ListViewItem.ListViewSubItem(litem, memname));
					litem.SubItems.Add(new ListViewItem.ListViewSubItem(litem, disp));
					litem.SubItems.Add(new ListViewItem.ListViewSubItem(litem, dim));
					litem.SubItems.Add(new ListViewItem.ListViewSubItem(litem, mem.GetDataTypeName()));
					lvMembers.Items.Add(litem);
					// Any member of COV type 1 or 2 makes the matching threshold row appear below
					// the members.
					switch (mem.CovType)
						{
					case CovType.Cov1:
						cov = true;
						break;
					case CovType.Cov2:
						incov = true;
						break;
						}
					}
				}
			if (!String.IsNullOrEmpty(ObjectCovFile))
				{
				Cov cbase;
				bool have = _dcov.TryGetValue(oid, out cbase);
				if (!have)
					{
					// An object with no entry in _dcov shows the Cov defaults of 0.1.
					cbase = new Cov();
					}
				string typename = Strings.ListTypes.Split(',')[(int)MemberValueType.Cov];

				if (cov)
					{
					// Threshold rows are always marked writable and use NaN as upper limit;
					// ChangeItemValue recognizes them by their id.
					ListViewItem litem = new ListViewItem(String.Format(CultureInfo.CurrentCulture, "0x{0:X04}", (ushort)CovMember1)) { StateImageIndex = 0, Tag = new MemItem(CovMember1, MDT_DATATYPES.MDT_REAL32, Double.NaN, true, CovType.External, EnumType.Invalid, String.Empty) };
					litem.SubItems.Add(new ListViewItem.ListViewSubItem(litem, "COV1"));
					litem.SubItems.Add(new ListViewItem.ListViewSubItem(litem, ConvertString.ToString(cbase.Cov1)));
					litem.SubItems.Add(new ListViewItem.ListViewSubItem(litem, String.Empty));
					litem.SubItems.Add(new ListViewItem.ListViewSubItem(litem, typename));
					lvMembers.Items.Add(litem);
					}
				if (incov)
					{
					ListViewItem litem = new ListViewItem(String.Format(CultureInfo.CurrentCulture, "0x{0:X04}", (ushort)CovMember2)) { StateImageIndex = 0, Tag = new MemItem(CovMember2, MDT_DATATYPES.MDT_REAL32, Double.NaN, true, CovType.External, EnumType.Invalid, String.Empty) };
					litem.SubItems.Add(new ListViewItem.ListViewSubItem(litem, "COV2"));
					litem.SubItems.Add(new ListViewItem.ListViewSubItem(litem, ConvertString.ToString(cbase.Cov2)));
					litem.SubItems.Add(new ListViewItem.ListViewSubItem(litem, String.Empty));
					litem.SubItems.Add(new ListViewItem.ListViewSubItem(litem, typename));
					lvMembers.Items.Add(litem);
					}
				if (Online)
					{
					try
						{
						object o = cbase.Cov1, i = cbase.Cov2;
						((IRainbowCOVMultiple)_cov).RegisterSecurity(oid.ToString(), ref o, ref i, _secLevel);
						// A new entry is kept only after a successful registration, and only if a
						// threshold row was shown.
						if (!have && (cov || incov))
							{
							_dcov.Add(oid, cbase); // + COV1, COV2
							}
						}
					catch (Exception exc)
						{
						OnControlWarning(String.Format(CultureInfo.CurrentCulture, "Error register Cov: id={0}, err={1}.", oid, exc.Message));
						}
					}
				}
			}
		lvMembers.EndUpdate();
		}

	/// <summary>
	/// RunWorkerAsync cannot start while the worker is busy, so a running read is cancelled through
	/// the handler and messages are pumped until it ends. The new read always targets the current
	/// _selNode.
	/// </summary>
	private void BuildMemberList()
		{
		if (bgwReadList.IsBusy)
			{
			if (_obh != null)
				{
				_obh.Cancel();
				}
			UseWaitCursor = true;
			while (bgwReadList.IsBusy)
				{
				Application.DoEvents();
				}
			UseWaitCursor = false;
			}
		if (_selNode != null)
			{
			ObjectItem si = _selNode.Tag as ObjectItem;
			if (si != null)
				{
				bgwReadList.RunWorkerAsync(si.ObjId);
				}
			}
		}

	/// <summary>
	/// Selects the first row whose MemItem id matches and returns false when no row does.
	/// </summary>
	private bool SelectMemberId(ushort uMemId)
		{
		bool found = false;
		foreach (ListViewItem lvi in lvMembers.Items.Cast<ListViewItem>())
			{
			MemItem mi = lvi.Tag as MemItem;
			if (mi != null && (mi.Id == uMemId))
				{
				lvi.Selected = true;
				lvi.EnsureVisible();
				found = true;
				break;
				}
			}
		return found;
		}

	/// <summary>
	/// Can be called from the worker thread; the update is then posted to the UI thread without
	/// waiting.
	/// </summary>
	private void PrintStatus(string msg)
		{
		Action action = new Action(
			() =>
				{
				StatusText = msg;
				});
		if (InvokeRequired)
			{
			BeginInvoke(action);
			return;
			}
		action();
		}

	/// <summary>
	/// Shows the selected object's id with member 0xFFFF, its type name and its built name.
	/// Example: with no built name and UniqueId 0x1A the name part reads '0x0000001A'; without type
	/// information the type reads n.a.
	/// </summary>
	private void PrintStatus()
		{
		if (_selNode != null)
			{
			ObjectItem si = _selNode.Tag as ObjectItem;
			if (si != null)
				{
				ObjectId oid = new ObjectId(si.ObjId, 0xFFFF);
				string typedef = ObjectInstanceDataDefault == null ? String.Empty : ObjectInstanceDataDefault.BuildName(oid);
				if (String.IsNullOrEmpty(typedef))
					{
					typedef = String.Format(CultureInfo.InvariantCulture, "0x{0:X08}", oid.UniqueId);
					}
				string instname = "n.a.";
				if (ObjectTypeInformation != null)
					{
					MemberInformation mt = ObjectTypeInformation.Get(oid.Type);
					if (mt != null)
						{
						instname = mt.Name;
						}
					}
				PrintStatus(String.Format(CultureInfo.CurrentCulture, "Object ID={0} ({1}: '{2}')", oid, instname, typedef));
				}
			}
		}
	#endregion

	#region Private
	/// <summary>
	/// Each line holds type, unique id and the two thresholds in the form WriteMapCov writes, such
	/// as "0x12 0x345 0.5 1". Splitting on single spaces or tabs means each line needs at least
	/// four fields and no doubled separators. Each line replaces any entry for that object and is
	/// marked Saved.
	/// </summary>
	private void ReadMapCov()
		{
		if (!String.IsNullOrEmpty(ObjectCovFile) && (File.Exists(ObjectCovFile)))
			{
			string[] lines = File.ReadAllLines(ObjectCovFile);
			foreach (string l in lines)
				{
				string[] parsed = l.Split(" \t".ToCharArray());
				ObjectId oid = new ObjectId(parsed[0] + " " + parsed[1], 0xFFFF);
				Cov cn = new Cov { Saved = true, Cov1 = ConvertString.ToSingle(parsed[2]), Cov2 = ConvertString.ToSingle(parsed[3]) };
				_dcov.Remove(oid);
				_dcov.Add(oid, cn);
				}
			}
		}

	/// <summary>
	/// Rewrites the whole file with only the entries marked Saved; defaults that were never loaded
	/// or edited are left out.
	/// </summary>
	private void WriteMapCov()
		{
		if (!String.IsNullOrEmpty(ObjectCovFile))
			{
			try
				{
				using (StreamWriter w = new StreamWriter(ObjectCovFile))
					{
					foreach (KeyValuePair<ObjectId, Cov> iter in _dcov.Where(iter => iter.Value.Saved))
						{
						w.WriteLine("0x{0} 0x{1} {2} {3}",
							iter.Key.Type.ToString("X", CultureInfo.InvariantCulture),
							iter.Key.UniqueId.ToString("X", CultureInfo.InvariantCulture),
							ConvertString.ToString(iter.Value.Cov1),
							ConvertString.ToString(iter.Value.Cov2));
						}
					}
				}
			catch (Exception exc)
				{
				OnControlError(String.Format(CultureInfo.CurrentCulture, "Error writing Cov thresholds, {0}", exc.Message));
				}
			}
		}

	/// <summary>
	/// Clears the remembered cell, so the next mouse move starts a new tip and a new delay.
	/// </summary>
	private void HideToolTip()
		{
		_toolTipSubItemIndex = -1;
		_toolTipItem = null;
		_toolTipText = String.Empty;
		ttItem.Hide(lvMembers);
		ttItem.Active = false;
		ttItem.ToolTipTitle = String.Empty;
		timeItem.Enabled = false;
		}

	/// <summary>
	/// An untagged node still starts a drag, with an empty data object.
	/// </summary>
	private void DoDragDrop(TreeNode tnItem)
		{
		if (tnItem != null)
			{
			DataObject data = new DataObject();
			ObjectItem tag = tnItem.Tag as ObjectItem;
			if (tag != null)
				{
				// The dragged text uses the same member choice as the tree copy commands.
				ushort uMemId = GetTreeMemberId(tag.ObjId);
				string strId = BuildCopyObjectId(tag.ObjId, uMemId);
				data.SetText(strId, TextDataFormat.UnicodeText);
				}
			tvObjects.DoDragDrop(data, DragDropEffects.All);
			}
		}

	private void DoDragDrop(ListViewItem lvItem)
		{
		if (lvItem != null)
			{
			// The object part comes from the selected tree node, because the list shows only that
			// node's members.
			ObjectItem oi = _selNode.Tag as ObjectItem;
			if (oi != null)
				{
				MemItem iteminfo = lvItem.Tag as MemItem;
				if (iteminfo != null)
					{
					DataObject data = new DataObject();
					string strId = BuildCopyObjectId(oi.ObjId, iteminfo.Id);

					data.SetText(strId, TextDataFormat.UnicodeText);
					lvMembers.DoDragDrop(data, DragDropEffects.All);
					}
				}
			}
		}
	#endregion

	#region Search
	/// <summary>
	/// A visible dialog is only activated; otherwise it gets the current data, the first root node
	/// to search from and the selected node.
	/// </summary>
	private void SearchTree()
		{
		if (_dlgObjSearch.Visible)
			{
			_dlgObjSearch.Activate();
			}
		else
			{
			_dlgObjSearch.Settings(
				ObjectTypeInformation, ObjectTypeDescription, ObjectInstanceDataDefault,
				_mapping, tvObjects.Nodes[0], tvObjects.SelectedNode);
			_dlgObjSearch.Show(tvObjects);
			}
		}

	private void dlgObjSearch_ControlSearch(object sender, EventArgs e)
		{
		// New tree results replace both search lists; Set colors every matching node and the first
		// match is shown.
		_objSearchList.Clear();
		_memSearchList.Clear();
		_objSearchList.Set(_dlgObjSearch.SearchList, _dlgObjSearch.Wrap);
		SearchTreeShow();
		// Showing and hiding the context menu runs ctxTree_Opening, which updates which items and
		// shortcuts are enabled for the new search state.
		ctxTree.Show(tvObjects.PointToScreen(tvObjects.Location));
		ctxTree.Hide();
		tvObjects.Select();
		tvObjects.Focus();
		}

	private void SearchTreeClear()
		{
		_objSearchList.Clear();
		}

	private void SearchTreeShow()
		{
		if (_objSearchList.IsValid)
			{
			ObjectSearch os = _objSearchList.Get();
			// When _init is false, selecting the node starts the member read through AfterSelect.
			tvObjects.SelectedNode = os.TreeNode;
			os.TreeNode.EnsureVisible();
			if (os.ListMembers.Count > 0)
				{
				// Pumping messages lets the read finish and its completion handler fill the list
				// before the matching rows are collected.
				while (bgwReadList.IsBusy)
					{
					Application.DoEvents();
					}
				var tlist = lvMembers.Items.Cast<ListViewItem>().Select(lvItem => new { lvItem, mi = lvItem.Tag as MemItem })
							.Where(c => c.mi != null && (os.ListMembers.Contains(c.mi.Id))).Select(c => c.lvItem).ToList();

				if (tlist.Count > 0)
					{
					// Member matches of one object never wrap, so stepping past the last one moves
					// on to the next object.
					_memSearchList.Set(tlist.ToArray(), false);
					}
				SearchListShow();
				}
			}
		}

	/// <summary>
	/// Steps through the current object's member matches first. Example: with two matching rows the
	/// first is shown on arrival and F3 shows the second; the next F3 runs past the end, clears the
	/// member matches and moves to the next node.
	/// </summary>
	private void SearchTreeNext()
		{
		if (!SearchListNext())
			{
			if (_objSearchList.IsValid)
				{
				_objSearchList.Next();
				SearchTreeShow();
				}
			}
		}

	private void SearchTreePrev()
		{
		if (!SearchListPrev())
			{
			if (_objSearchList.IsValid)
				{
				_objSearchList.Prev();
				SearchTreeShow();
				}
			}
		}

	private void SearchList()
		{
		if (_dlgMemSearch.Visible)
			{
			_dlgMemSearch.Activate();
			}
		else
			{
			// The dialog searches the rows now in the list, so its results refer to old rows once
			// the list is read again.
			_dlgMemSearch.Settings(lvMembers.Items);
			_dlgMemSearch.Show(lvMembers);
			}
		}

	private void dlgMemSearch_ControlSearch(object sender, EventArgs e)
		{
		_memSearchList.Set(_dlgMemSearch.SearchList, _dlgMemSearch.Wrap);
		SearchListShow();
		ctxMember.Show(lvMembers.PointToScreen(lvMembers.Location));
		ctxMember.Hide();
		lvMembers.Select();
		lvMembers.Focus();
		}

	private void SearchListClear()
		{
		_memSearchList.Clear();
		}

	/// <summary>
	/// Returns false when no member search is active; MultiSelect is off, so selecting the match
	/// replaces the previous selection.
	/// </summary>
	private bool SearchListShow()
		{
		bool ret = false;
		if (_memSearchList.IsValid)
			{
			ListViewItem ll = _memSearchList.Get();
			ll.Selected = true;
			ll.EnsureVisible();
			ret = true;
			}
		return ret;
		}

	/// <summary>
	/// Also returns false when a list without wrap runs past its end and clears itself, which
	/// SearchTreeNext uses to move on.
	/// </summary>
	private bool SearchListNext()
		{
		bool ret = _memSearchList.IsValid;
		if (ret)
			{
			_memSearchList.Next();
			ret = SearchListShow();
			}
		return ret;
		}

	private bool SearchListPrev()
		{
		bool ret = _memSearchList.IsValid;
		if (ret)
			{
			_memSearchList.Prev();
			ret = SearchListShow();
			}
		return ret;
		}

	private void CopyListObjId()
		{
		if (_selItem != null && _selNode != null)
			{
			ObjectItem oi = _selNode.Tag as ObjectItem;
			if (oi != null)
				{
				MemItem mi = _selItem.Tag as MemItem;
				if (mi != null)
					{
					string strId = BuildCopyObjectId(oi.ObjId, mi.Id);
					Clipboard.SetText(strId, TextDataFormat.UnicodeText);
					}
				}
			}
		}

	private void CopyListRawObjId()
		{
		if (_selItem != null && _selNode != null)
			{
			ObjectItem oi = _selNode.Tag as ObjectItem;
			if (oi != null)
				{
				MemItem mi = _selItem.Tag as MemItem;
				if (mi != null)
					{
					// The raw form is the id text from Build, without the built name that
					// BuildCopyObjectId would insert.
					string @copy = new ObjectId(oi.ObjId, mi.Id).Build();
					Clipboard.SetText(@copy, TextDataFormat.UnicodeText);
					}
				}
			}
		}

	private void CopyListValue()
		{
		if (_selItem != null && _selNode != null)
			{
			ObjectItem oi = _selNode.Tag as ObjectItem;
			if (oi != null)
				{
				MemItem mi = _selItem.Tag as MemItem;
				if (mi != null)
					{
					ObjectId oid = new ObjectId(oi.ObjId, mi.Id);
					// The value comes from the default data, which CovUpdate and ChangeItemValue
					// keep current.
					MemberInstanceData data = ObjectInstanceDataDefault.Get(oid);
					if (data != null)
						{
						object value = data.Value;
						// The text form of value is taken before the type tests. The tests then give
						// floats the ConvertString form, booleans "1" or "0", and unsigned members
						// their unsigned reading of a signed integer.
						string strval = value == null ? String.Empty : value.ToString();
						if (value is Single)
							{
							strval = ConvertString.ToString((Single)value);
							}
						else if (value is Double)
							{
							strval = ConvertString.ToString((Double)value);
							}
						else if (value is Boolean)
							{
							strval = (Boolean)value ? "1" : "0";
							}
						else if (value != null)
							{
							MemberDescription mem = ObjectTypeDescription.Get(oi.ObjId.Type, mi.Id);
							if ((mem != null) && mem.DataType == (ushort)MDT_DATATYPES.MDT_UNSIGNED)
								{
								strval = RainbowData.Functions.Int2Uint(value).ToString(CultureInfo.InvariantCulture);
								}
							}

						if (!String.IsNullOrEmpty(strval))
							{
							Clipboard.SetText(strval, TextDataFormat.UnicodeText);
							}
						else
							{
							// An empty value clears the clipboard instead of leaving old text in
							// it.
							Clipboard.Clear();
							}
						}
					}
				}
			}
		}
	#endregion

	#region Filter
	/// <summary>
	/// Cancelling the dialog changes nothing. A previous filter removed nodes and an active search
	/// colored them, so in either case the tree is rebuilt before the new pattern is applied; the
	/// object and its members are then reselected and read again under _init.
	/// </summary>
	private void QueryFilterTree()
		{
		ObjectFilterForm objFilterForm = new ObjectFilterForm { Pattern = _filter, ReferenceControl = tvObjects };
		if (objFilterForm.ShowDialog() == DialogResult.OK)
			{
			_init = true;
			Cursor.Current = Cursors.WaitCursor;
			_dlgObjSearch.Hide();

			bool omemo = _objSearchList.IsValid;
			_objSearchList.Clear();

			if (!String.IsNullOrEmpty(_filter) || omemo)
				{
				BuildTree();
				}
			_filter = objFilterForm.Pattern;
			FilterTree();
			SelectObjectId();
			PrintStatus();
			BuildMemberList();

			Cursor.Current = Cursors.Default;
			_init = false;
			}
		}

	/// <summary>
	/// Filtering starts at the first root node and removes non-matching branches from the tree
	/// itself, so only BuildTree can undo it. The root stays when a descendant matches; when it
	/// neither matches nor keeps children, the tree shows only a message node.
	/// </summary>
	private void FilterTree()
		{
		if (String.IsNullOrEmpty(_filter))
			{
			ResetFilter();
			}
		else
			{
			ObjectCompare oc = new ObjectCompare(_filter)
								{
								ObjectTypeInformation = ObjectTypeInformation,
								ObjectTypeDescription = ObjectTypeDescription,
								ObjectInstanceData = ObjectInstanceDataDefault,
								Mapping = _mapping
								};

			tvObjects.BeginUpdate();
			TreeNode tnroot = tvObjects.Nodes[0];
			if (!oc.Filter(tnroot))
				{
				if (tnroot.Nodes.Count == 0)
					{
					tvObjects.Nodes.Clear();
					tvObjects.Nodes.Add("There are no nodes matching filter pattern");
					}
				}
			tvObjects.BackColor = Definitions.FilterColor;
			tvObjects.EndUpdate();
			}
		}

	private void ResetFilter()
		{
		_filter = String.Empty;
		tvObjects.BackColor = SystemColors.Window;
		}

	/// <summary>
	/// Does nothing when no filter is set. Rebuilding restores the removed nodes; _init is not set
	/// here, so a found node is handled by tvObjects_AfterSelect like a user selection.
	/// </summary>
	private void FilterClear()
		{
		if (!String.IsNullOrEmpty(_filter))
			{
			ResetFilter();
			BuildTree();
			SelectObjectId();
			}
		}
	#endregion

	#region Misc
	/// <summary>
	/// Uses member 0x100 when the defaults hold it for this object, and the object member 0x1100
	/// otherwise.
	/// </summary>
	private ushort GetTreeMemberId(ObjectId obj)
		{
		ObjectId oid = new ObjectId(obj, 0x100);
		ushort memid = ObjectInstanceDataDefault.Contains(oid) ? (ushort)0x100 : (ushort)0x1100;
		return memid;
		}

	private void CopyTreeObjId()
		{
		if (_selNode != null)
			{
			ObjectItem oi = _selNode.Tag as ObjectItem;
			if (oi != null)
				{
				ushort memid = GetTreeMemberId(oi.ObjId);

				string strId = BuildCopyObjectId(oi.ObjId, memid);
				Clipboard.SetText(strId, TextDataFormat.UnicodeText);
				}
			}
		}

	private void CopyTreeRawObjId()
		{
		if (_selNode != null)
			{
			ObjectItem oi = _selNode.Tag as ObjectItem;
			if (oi != null)
				{
				ObjectId oid = oi.ObjId;
				ushort memid = GetTreeMemberId(oid);
				string @copy = new ObjectId(oid, memid).Build();
				Clipboard.SetText(@copy, TextDataFormat.UnicodeText);
				}
			}
		}

	/// <summary>
	/// Encodes the raw bytes of Type followed by UniqueId, in the machine byte order of
	/// BitConverter, with no member id.
	/// </summary>
	private void CopyTreeCodedId()
		{
		if (_selNode != null)
			{
			ObjectItem oi = _selNode.Tag as ObjectItem;
			if (oi != null)
				{
				List<byte> bl = new List<byte>(12);
				bl.AddRange(BitConverter.GetBytes(oi.ObjId.Type));
				bl.AddRange(BitConverter.GetBytes(oi.ObjId.UniqueId));
				string b64 = Convert.ToBase64String(bl.ToArray());

				Clipboard.SetText(b64, TextDataFormat.UnicodeText);
				}
			}
		}

	/// <summary>
	/// Unlike Start, it keeps and reapplies the current filter and reloads the language mapping.
	/// Node texts still come from _aoid, which only InitTree rebuilds.
	/// </summary>
	private void RefreshTree()
		{
		_init = true;
		SetLangFiles();
		BuildTree();
		FilterTree();
		SelectObjectId();
		PrintStatus();
		BuildMemberList();
		_init = false;
		}

	/// <summary>
	/// Uses the built name in place of the numeric unique id when the defaults provide one; a
	/// member id of 0xFFFF leaves the member part out.
	/// </summary>
	private string BuildCopyObjectId(ObjectId obj, ushort memid = 0xFFFF)
		{
		string strname = ObjectInstanceDataDefault.BuildName(obj);
		string strId = String.IsNullOrEmpty(strname)
					? memid < 0xFFFF ? ObjectId.Build(obj.Type, obj.UniqueId, memid) : ObjectId.Build(obj.Type, obj.UniqueId)
					: memid < 0xFFFF ? ObjectId.Build(obj.Type, strname, memid) : ObjectId.Build(obj.Type, strname);
		return strId;
		}

	/// <summary>
	/// Shows the selected member's type description and cached instance data in a modal dialog.
	/// </summary>
	private void ShowProperties()
		{
		if (_selNode != null && _selItem != null)
			{
			ObjectItem oi = _selNode.Tag as ObjectItem;
			if (oi != null)
				{
				MemItem mi = _selItem.Tag as MemItem;
				if (mi != null)
					{
					ObjectId oid = new ObjectId(oi.ObjId, mi.Id);
					ObjectPropertiesForm opf = new ObjectPropertiesForm
					{
						MemberTypeDescription = ObjectTypeDescription.Get(oi.ObjId.Type, mi.Id),
						MemberInstanceData = ObjectInstanceData.Get(oid)
					};
					opf.ShowDialog(this);
					}
				}
			}
		}

	private void ChangeItemValue()
		{
		// Only rows with a writable member can be changed, and only while online.
		if (_selNode != null && _selItem != null && Online)
			{
			var oi = _selNode.Tag as ObjectItem;
			if (oi != null)
				{
				var mi = _selItem.Tag as MemItem;
				if (mi != null && mi.IsWrite)
					{
					ObjectId oid = new ObjectId(oi.ObjId, 0xFFFF);
					string strName = _selItem.SubItems[colName.Index].Text;
					// Threshold rows are edited locally, and only when _dcov holds an entry for
					// the object. The new value is stored and marked Saved, shown in the cell,
					// registered with COV again and written to the threshold file at once.
					if (mi.Id == CovMember1 || mi.Id == CovMember2)
						{
						var cov = _dcov.TryGetValue(oid, out Cov cover);
						if (cov)
							{
							ChangeValueItemForm changeCovForm = new ChangeValueItemForm();
							float fcov = mi.Id == CovMember1 ? cover.Cov1 : cover.Cov2;
							changeCovForm.Value = fcov;
							changeCovForm.ItemName = strName;
							if (DialogResult.OK == changeCovForm.ShowDialog(this))
								{
								fcov = Convert.ToSingle(changeCovForm.Value);
								if (mi.Id == CovMember1)
									{
									cover.Cov1 = fcov;
									}
								if (mi.Id == CovMember2)
									{
									cover.Cov2 = fcov;
									}
								cover.Saved = true;
								_dcov.Remove(oid);
								_dcov.Add(oid, cover);
								string strCov = ConvertString.ToString(fcov);
								_selItem.SubItems[colValue.Index].Text = strCov;

								try
									{
									((IRainbowCOVMultiple)_cov).Unregister(String.Empty);
									object o = cover.Cov1, i = cover.Cov2;
									((IRainbowCOVMultiple)_cov).RegisterSecurity(oid.ToString(), ref o, ref i, _secLevel);
									}
								catch (Exception exc)
									{
									OnControlWarning(String.Format(CultureInfo.CurrentCulture, "Error reregister Cov: id={0}, err={1}.", oid, exc.Message));
									}
								WriteMapCov();
								}
							}
						}
					else
						{
						ObjectId objn = new ObjectId(oid, mi.Id);
						// The editor starts from the value in the default data; a member with no
						// default data cannot be changed.
						MemberInstanceData dd = ObjectInstanceDataDefault.Get(objn);
						if (dd == null)
						{
							return;
						}
						object value = dd.Value;
						string strenum = mi.EnumText;
						EnumType enumType = mi.EnumType;
						DialogResult dia = DialogResult.None;
						// Enumerations and converted texts, bit fields and plain values get
						// different editors; plain values further pick a time, date or week editor
						// by data type.
						switch (enumType)
							{
						case EnumType.ConvertedText:
						case EnumType.Enumeration:
							{
							ChangeValueItemForm changeValueForm = new ChangeValueItemForm
							{
								EnumerationText = strenum,
								EnumerationType = enumType,
								Value = value,
								ItemName = strName
							};
							dia = changeValueForm.ShowDialog(lvMembers);
							value = changeValueForm.Value;
							break;
							}
						case EnumType.BitField:
							{
							ChangeBitFieldItemForm changeBitForm = new ChangeBitFieldItemForm { EnumerationText = strenum, Value = value, ItemName = strName };
							dia = changeBitForm.ShowDialog(this);
							value = changeBitForm.Value;
							}
							break;
						case EnumType.Invalid:
						case EnumType.Value:
							switch (mi.DataType)
								{
							case MDT_DATATYPES.MDT_TIME:
								{
								ChangeBacNetTimeForm changeTimeForm = new ChangeBacNetTimeForm { Value = value, ItemName = strName };
								dia = changeTimeForm.ShowDialog(this);
								value = changeTimeForm.Value;
								}
								break;
							case MDT_DATATYPES.MDT_BACDATE:
								{
								ChangeBacNetDateForm changeBDForm = new ChangeBacNetDateForm { Value = value, ItemName = strName };
								dia = changeBDForm.ShowDialog(this);
								value = changeBDForm.Value;
								}
								break;
							case MDT_DATATYPES.MDT_BACWEEK:
								{
								ChangeBacNetWeekForm changeBWForm = new ChangeBacNetWeekForm { Value = value, ItemName = strName };
								dia = changeBWForm.ShowDialog(this);
								value = changeBWForm.Value;
								}
								break;
							default:
								{
								ChangeValueItemForm changeItemForm = new ChangeValueItemForm { Value = value, ItemName = strName };
								dia = changeItemForm.ShowDialog(this);
								value = changeItemForm.Value;
								}
								break;
								}
							break;
							}
						if (DialogResult.OK == dia)
							{
							try
								{
								object error = 0;
								_obh.WriteMemberSecurity(oid.ToString(), mi.Id, ref value, _secLevel, (RainbowUnitSystemType_t)_engUnit, ref error);
								int ierror = Convert.ToInt32(error);
								((IRainbowInformationSecurity)_info).ErrorFromState(ierror, _language);
								}
							catch (COMException exc)
								{
								OnControlError(String.Format(CultureInfo.CurrentCulture, Strings.ErrorWritingValue, oid, mi.Id, exc.Message));
								// Clearing value after a failed write skips the read-back below.
								value = null;
								}
							// Only members of CovType.External are read back here; other rows
							// change through CovUpdate or a later list read. The value read
							// updates both caches and the cell.
							if (value != null && CovType.External == mi.CovType)
								{
								try
									{
									object error = (object)0;
									value = _obh.ReadMemberSecurity(oid.ToString(), mi.Id, _secLevel, (RainbowUnitSystemType_t)_engUnit, ref error);
									int ierror = Convert.ToInt32(error);
									((IRainbowInformationSecurity)_info).ErrorFromState(ierror, _language);
									if (value != null)
										{
										ObjectInstanceDataDefault.ReplaceValue(dd, value);
										}
									if (ObjectInstanceData != ObjectInstanceDataDefault)
										{
										ObjectInstanceData.ReplaceValue(objn, value);
										}
									}
								catch (COMException exc)
									{
									OnControlError(String.Format(CultureInfo.CurrentCulture, Strings.ErrorReadingValue, oid, mi.Id, exc.Message));
									value = null;
									}
								string strVal = RainbowData.Functions.EvalPrintValue(value, enumType, strenum, mi.DataType, mi.UpperLimit);
								_selItem.SubItems[colValue.Index].Text = strVal;
								}
							}
						}
					}
				}
			}
		}
	#endregion

	#region Events
	/// <summary>
	/// Runs on the worker thread and only reads; the tuple it returns is passed to
	/// RunWorkerCompleted.
	/// </summary>
	private void bgwReadList_DoWork(object sender, DoWorkEventArgs e)
		{
		ObjectId oid = e.Argument as ObjectId;
		var data = ReadMemberList(oid);
		e.Result = data;
		}

	/// <summary>
	/// Runs on the UI thread. The list is emptied even when the read failed, and a failed read
	/// returns before ReadFinished is raised.
	/// </summary>
	private void bgwReadList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
		lvMembers.Items.Clear();
		if (e.Error != null)
			{
			OnControlError(e.Error.Message);
			return;
			}
		else
			{
			var tlist = e.Result as Tuple<IList<MemberInstanceData>, IList<MemberInstanceData>>;
			if (tlist != null)
				{
				BuildMemberList(tlist.Item1, tlist.Item2);
				}
			// Reselects the member remembered by SelectObjectId, if its row exists.
			if (_memIdSel != 0xFFFF && SelectMemberId(_memIdSel))
				{
				lvMembers.Focus();
				}
			}
		OnReadFinished();
		}

	private void OnReadFinished()
		{
		EventHandler<InformationEventArgs> ch = ReadFinished;
		if (ch != null)
			{
			InformationEventArgs e = new InformationEventArgs(0);
			ch(this, e);
			}
		}

	/// <summary>
	/// Ignored while _init is set. Otherwise the node becomes the current search position, the
	/// member selection is forgotten and the node's members are read.
	/// </summary>
	private void tvObjects_AfterSelect(object sender, TreeViewEventArgs e)
		{
		if (!_init)
			{
			_selNode = e.Node;
			_objSearchList.SetIndex(_selNode);
			ObjectItem oi = e.Node.Tag as ObjectItem;
			if (oi != null)
				{
				ObjectId oid = oi.ObjId;
				_objIdSel = oid;
				_memIdSel = 0xFFFF;
				PrintStatus();
				_selItem = null;
				BuildMemberList();
				}

			ctxTree.Show(tvObjects.PointToScreen(tvObjects.Location));
			ctxTree.Hide();
			}
		}

	private void tvObjects_ItemDrag(object sender, ItemDragEventArgs e)
		{
		TreeNode tnItem = e.Item as TreeNode;
		if (tnItem != null)
			{
			HideToolTip();
			DoDragDrop(tnItem);
			}
		}

	/// <summary>
	/// One-shot delay: the timer turns itself off and shows the pending text at the cursor, unless
	/// the context menu is open or the cursor has left the rows.
	/// </summary>
	private void timeItem_Tick(object sender, EventArgs e)
		{
		timeItem.Enabled = false;
		if (_menuOpened)
			{
			HideToolTip();
			return;
			}
		Point pt = Cursor.Position;
		pt = lvMembers.PointToClient(pt);
		var ti = lvMembers.GetItemAt(pt.X, pt.Y);
		if (ti == null)
			{
			HideToolTip();
			return;
			}
		ttItem.Show(_toolTipText, lvMembers, pt);
		}

	private void lvMembers_SelectedIndexChanged(object sender, EventArgs e)
		{
		// The show and hide run ctxMember_Opening, so enabled items follow the new selection.
		_selItem = lvMembers.SelectedItems.Count > 0 ? lvMembers.SelectedItems[0] : null;
		ctxMember.Show(lvMembers.PointToScreen(lvMembers.Location));
		ctxMember.Hide();
		}

	private void lvMembers_ItemDrag(object sender, ItemDragEventArgs e)
		{
		ListViewItem lvItem = e.Item as ListViewItem;
		if (lvItem != null)
			{
			HideToolTip();
			DoDragDrop(lvItem);
			}
		}

	private void lvMembers_MouseDown(object sender, MouseEventArgs e)
		{
		// Stores the row under the cursor, or null, as the target for actions; a double click on a
		// row opens the value editor.
		lvMembers.GetSubItemAt(e.X, e.Y, out _selItem);
		if (_selItem != null)
			{
			int click = e.Clicks;
			switch (click)
				{
			case 2: // Double click
				ChangeItemValue();
				break;
				}
			}
		}

	private void lvMembers_MouseLeave(object sender, EventArgs e)
		{
		// The tip is hidden only when the cursor is outside the list on screen; a MouseLeave
		// raised while the cursor is still inside keeps it.
		if (!lvMembers.RectangleToScreen(lvMembers.ClientRectangle).Contains(Cursor.Position))
			{
			HideToolTip();
			}
		}

	private void lvMembers_MouseMove(object sender, MouseEventArgs e)
		{
		int subitem = lvMembers.GetSubItemAt(e.X, e.Y, out ListViewItem item);
		if (item == null || _menuOpened)
			{
			HideToolTip();
			return;
			}
		string tiptext = String.Empty;
		// Work is done only when the cursor enters a different cell; moves inside the same cell
		// leave the pending timer running.
		if (_toolTipItem != item || _toolTipSubItemIndex != subitem)
			{
			if (subitem == colValue.Index)
				{
				if (_selNode != null)
					{
					ObjectItem oi = _selNode.Tag as ObjectItem;
					if (oi != null)
						{
						MemItem mi = item.Tag as MemItem;
						if (mi != null)
							{
							ObjectId oid = new ObjectId(oi.ObjId, mi.Id);
							MemberInstanceData dn = ObjectInstanceData.Get(oid);
							if (dn != null)
								{
								// The title is taken from the list by the enum type's numeric
								// value, with Invalid treated as Value.
								EnumType et = MemberInstanceData.GetEnumType(dn.EnumType);
								if (et == EnumType.Invalid)
								{
									et = EnumType.Value;
								}
								ttItem.ToolTipTitle = "Value,Value,Enumeration,Bitfield".Split(',')[(ushort)et];
								tiptext = dn.PropertyText();
								}
							}
						}
					}
				}
			if (String.IsNullOrEmpty(tiptext))
				{
				HideToolTip();
				return;
				}

			_toolTipItem = item;
			_toolTipSubItemIndex = subitem;
			// Deactivating and showing empty text removes the previous tip; timeItem_Tick shows
			// the new text after the timer interval.
			ttItem.Active = false;
			ttItem.Show(String.Empty, lvMembers, e.X, e.Y); // hide old tip
			ttItem.Active = true;
			_toolTipText = tiptext;
			timeItem.Enabled = true;
			}
		}

	private void lvMembers_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
		{}

	/// <summary>
	/// Mirrors the member context menu shortcuts while the list has focus, and marks each key it
	/// acts on as handled.
	/// </summary>
	private void lvMembers_KeyDown(object sender, KeyEventArgs e)
		{
		if (e.KeyCode == Keys.Return)
			{
			if (e.Modifiers == Keys.None)
				{
				ChangeItemValue();
				e.Handled = true;
				}
			else if (e.Modifiers == Keys.Alt)
				{
				ShowProperties();
				e.Handled = true;
				}
			}
		if (e.Modifiers == Keys.Control && e.KeyCode == Keys.F)
			{
			SearchList();
			e.Handled = true;
			}
		if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Delete)
			{
			SearchListClear();
			e.Handled = true;
			}
		if (e.Modifiers == Keys.None && e.KeyCode == Keys.F3)
			{
			SearchListNext();
			e.Handled = true;
			}
		if (e.Modifiers == Keys.Shift && e.KeyCode == Keys.F3)
			{
			SearchListPrev();
			e.Handled = true;
			}
		if (e.Modifiers == Keys.Control && e.KeyCode == Keys.C)
			{
			CopyListObjId();
			e.Handled = true;
			}
		if (e.Modifiers == Keys.Control && e.KeyCode == Keys.X)
			{
			CopyListRawObjId();
			e.Handled = true;
			}
		if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.C)
			{
			CopyListValue();
			e.Handled = true;
			}
		if (e.Modifiers == Keys.None && e.KeyCode == Keys.F5)
			{
			BuildMemberList();
			e.Handled = true;
			}
		if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.A)
			{
			lvMembers.ArrangeColumns();
			e.Handled = true;
			}
		}

	private void ctxTree_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
		bool bnode = _selNode != null;
		// Tree search is offered only without a filter, because filtered-out nodes would be
		// missing from the search.
		mnuTreeSearch.Enabled = String.IsNullOrEmpty(_filter);
		mnuTreeClearSearch.Enabled = bnode && _objSearchList.IsValid;
		mnuTreeNextSearch.Enabled = bnode && _objSearchList.IsValid;
		mnuTreePrevSearch.Enabled = bnode && _objSearchList.IsValid;
		}

	private void mnuTreeSearch_Click(object sender, EventArgs e)
		{
		SearchTree();
		}

	private void mnuTreeClearSearch_Click(object sender, EventArgs e)
		{
		SearchTreeClear();
		}

	private void mnuTreeNextSearch_Click(object sender, EventArgs e)
		{
		SearchTreeNext();
		}

	private void mnuTreePrevSearch_Click(object sender, EventArgs e)
		{
		SearchTreePrev();
		}

	private void mnuTreeDefineFilter_Click(object sender, EventArgs e)
		{
		QueryFilterTree();
		}

	private void mnuTreeClearFilter_Click(object sender, EventArgs e)
		{
		FilterClear();
		}

	private void mnuTreeCopyId_Click(object sender, EventArgs e)
		{
		CopyTreeObjId();
		}

	private void mnuTreeCopyRawId_Click(object sender, EventArgs e)
		{
		CopyTreeRawObjId();
		}

	private void mnuTreeCopyCodedId_Click(object sender, EventArgs e)
		{
		CopyTreeCodedId();
		}

	private void mnuTreeRefresh_Click(object sender, EventArgs e)
		{
		RefreshTree();
		}

	private void ctxMember_Opening(object sender, CancelEventArgs e)
		{
		// The copy and change items need a row with a MemItem tag; changing also needs online
		// state and a writable member.
		bool bitem = _selItem != null;
		if (bitem)
			{
			MemItem mi = _selItem.Tag as MemItem;
			bitem = mi != null;
			mnuChangeValue.Enabled = bitem && Online && mi.IsWrite;
			}
		else
			{
			mnuChangeValue.Enabled = false;
			}
		mnuClearSearch.Enabled = _memSearchList.IsValid;
		mnuNextSearch.Enabled = _memSearchList.IsValid;
		mnuPrevSearch.Enabled = _memSearchList.IsValid;
		mnuCopyId.Enabled = bitem;
		mnuCopyRawId.Enabled = bitem;
		mnuCopyValue.Enabled = bitem;
		// While the menu is open the tooltip stays hidden; ctxMember_Closed clears the flag.
		_menuOpened = !e.Cancel;
		HideToolTip();
		}

	private void ctxMember_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
		_menuOpened = false;
		}

	private void mnuChangeValue_Click(object sender, EventArgs e)
		{
		ChangeItemValue();
		}

	private void mnuSearch_Click(object sender, EventArgs e)
		{
		SearchList();
		}

	private void mnuClearSearch_Click(object sender, EventArgs e)
		{
		SearchListClear();
		}

	private void mnuNextSearch_Click(object sender, EventArgs e)
		{
		SearchListNext();
		}

	private void mnuPrevSearch_Click(object sender, EventArgs e)
		{
		SearchListPrev();
		}

	private void mnuCopy_Click(object sender, EventArgs e)
		{
		CopyListObjId();
		}

	private void mnuCopyRawId_Click(object sender, EventArgs e)
		{
		CopyListRawObjId();
		}

	private void mnuCopyValue_Click(object sender, EventArgs e)
		{
		CopyListValue();
		}

	private void mnuCopyCodedId_Click(object sender, EventArgs e)
		{
		if (_selItem != null && _selNode != null)
			{
			ObjectItem oi = _selNode.Tag as ObjectItem;
			if (oi != null)
				{
				MemItem mi = _selItem.Tag as MemItem;
				if (mi != null)
					{
					// Encodes type, unique id and the row's member id.
					ObjectId objn = new ObjectId(oi.ObjId.Type, oi.ObjId.UniqueId, mi.Id);

					string b64 = objn.ToBase64();
					Clipboard.SetText(b64, TextDataFormat.UnicodeText);
					}
				}
			}
		}

	private void mnuCopyCodedObjectId_Click(object sender, EventArgs e)
		{
		if (_selItem != null && _selNode != null)
			{
			ObjectItem oi = _selNode.Tag as ObjectItem;
			if (oi != null)
				{
				MemItem mi = _selItem.Tag as MemItem;
				if (mi != null)
					{
					// Encodes the same object with member -1, leaving out the row's member.
					ObjectId oid = new ObjectId(oi.ObjId.Type, oi.ObjId.UniqueId, -1);

					string b64 = oid.ToBase64();
					Clipboard.SetText(b64, TextDataFormat.UnicodeText);
					}
				}
			}
		}

	private void mnuCopyMemberId_Click(object sender, EventArgs e)
		{
		if (_selItem != null && _selNode != null)
			{
			ObjectItem oi = _selNode.Tag as ObjectItem;
			if (oi != null)
				{
				MemItem mi = _selItem.Tag as MemItem;
				if (mi != null)
					{
					// Encodes only the member id.
					string b64 = ObjectId.ToBase64(mi.Id);
					Clipboard.SetText(b64, TextDataFormat.UnicodeText);
					}
				}
			}
		}

	private void mnuProperties_Click(object sender, EventArgs e)
		{
		ShowProperties();
		}

	private void mnuRefresh_Click(object sender, EventArgs e)
		{
		BuildMemberList();
		}

	private void mnuArrange_Click(object sender, EventArgs e)
		{
		lvMembers.ArrangeColumns();
		}
	#endregion

	#region Callback
	/// <summary>
	/// Converts the COV data on the calling thread, then applies it on the UI thread with Invoke,
	/// which waits until the list has been updated.
	/// </summary>
	private void oCOV_UpdateMultiple(object oidCov)
		{
		IList<MemberCovData> ldatacov = Functions.GetCovData(oidCov);
		var odatacov = new ObjectCovData(ldatacov, null);
		Action action = new Action(
			() =>
				{
				CovUpdate(odatacov);
				});
		if (InvokeRequired)
			{
			Invoke(action);
			return;
			}
		action();
		}

	/// <summary>
	/// Updates each listed row that has a newest COV value for the selected object: both caches get
	/// the value, and the cell shows it formatted with the row's enum and type data. Values for
	/// other objects are ignored.
	/// </summary>
	private void CovUpdate(ObjectCovData ocd)
		{
		if (_selNode == null)
			{
			return;
			}
		ObjectItem oi = _selNode.Tag as ObjectItem;
		if (oi == null)
			{
			return;
			}
		int count = lvMembers.Items.Count;
		for (int i = 0; i < count; i++)
			{
			MemItem mi = lvMembers.Items[i].Tag as MemItem;
			if (mi != null)
				{
				ObjectId oid = new ObjectId(oi.ObjId, mi.Id);
				MemberCovData d = ocd.GetLast(oid);
				if (d != null)
					{
					ObjectInstanceDataDefault.ReplaceValue(oid, d.Value);
					if (ObjectInstanceData != ObjectInstanceDataDefault)
						{
						ObjectInstanceData.ReplaceValue(oid, d.Value);
						}
					string strdef = RainbowData.Functions.EvalPrintValue(d.Value, mi.EnumType, mi.EnumText, mi.DataType, mi.UpperLimit);
					lvMembers.Items[i].SubItems[colValue.Index].Text = strdef;
					}
				}
			}
		}
	#endregion

	private void ObjectBrowserControl_Load(object sender, EventArgs e)
		{
		_dlgObjSearch.ReferenceControl = tvObjects;
		_dlgMemSearch.ReferenceControl = lvMembers;
		}

	#region RaiseEvents
	private void OnControlWarning(string message)
		{
		EventHandler<ErrorMessageEventArgs> ch = ControlWarning;
		if (ch == null)
			{
			MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		else
			{
			ErrorMessageEventArgs e = new ErrorMessageEventArgs(message);
			ch(this, e);
			}
		}

	private void OnControlError(string message)
		{
		EventHandler<ErrorMessageEventArgs> ch = ControlError;
		if (ch == null)
			{
			MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		else
			{
			ErrorMessageEventArgs e = new ErrorMessageEventArgs(message);
			ch(this, e);
			}
		}

	/// <summary>
	/// Returns the value to store. Only true is offered to subscribers, who may veto it: setting
	/// true with a handler that clears e.Modified stores false, and setting false never raises the
	/// event.
	/// </summary>
	private bool OnControlModified(bool modified)
		{
		EventHandler<ModifiedEventArgs> ch = ControlModified;
		if (modified && ch != null)
			{
			ModifiedEventArgs e = new ModifiedEventArgs(true);
			ch(this, e);
			modified = e.Modified;
			}
		return modified;
		}
	#endregion

	#region OtherClasses
	/// <summary>
	/// Threshold pair for one object. Saved is set for entries loaded from the threshold file or
	/// edited by the user, and only those are written back. Both thresholds start at 0.1.
	/// </summary>
	private sealed class Cov
		{
		public bool Saved = false;
		public float Cov1 = 0.1f;
		public float Cov2 = 0.1f;
		}
	#endregion

/// <summary>
/// Row data kept in ListViewItem.Tag; UpperLimit holds the member's high limit, NaN for threshold
/// rows.
/// </summary>
internal class MemItem
		{
		public ushort Id;
		public MDT_DATATYPES DataType;
		public bool IsWrite;
		public CovType CovType;
		public EnumType EnumType;
		public string EnumText;
		public double UpperLimit;
	public MemItem(ushort id, MDT_DATATYPES dt, double hl, bool iw = false, CovType cov = CovType.External, EnumType et = EnumType.Invalid, string etext = "")
			{
			Id = id;
			DataType = dt;
			UpperLimit = hl;
			IsWrite = iw;
			CovType = cov;
			EnumType = et;
			EnumText = etext;
			}
		}

/// <summary>
/// Tree node tag. Id comes from a static counter shared by all instances; the constructor with two
/// arguments replaces the member part of the given id.
/// </summary>
internal class ObjectItem
	{
	private	static	int	_idseed;
	public	int		Id;
	public ObjectId ObjId;
	public ObjectItem(ObjectId i)
		{
		Id = ++_idseed;
		ObjId = i;
		}

	public ObjectItem(ObjectId i, ushort uMemId)
		{
		Id = ++_idseed;
		ObjId = new ObjectId(i, uMemId);
		}
	}

/// <summary>
/// Returns 0 for every pair while sorting is off, so nodes compare equal; when on, nodes compare by
/// text, ordinal and case-insensitive.
/// </summary>
internal class ObjectItemComparer : System.Collections.IComparer
	{
	private bool _sort;
	public ObjectItemComparer()
		{
		}

	public ObjectItemComparer(bool sort)
		{
		_sort = sort;
		}

	public bool Sort
		{
		set
			{
			_sort = value;
			}
		}

	public int Compare(object x, object y)
		{
		int ret = 0;
		if (_sort)
			{
			TreeNode nx = x as TreeNode;
			TreeNode ny = y as TreeNode;
			if (nx != null && ny != null)
				{
				ret = String.Compare(nx.Text, ny.Text, StringComparison.OrdinalIgnoreCase);
				}
			}
		return ret;
		}
	}

internal class ObjectCompare : IComparable
	{
	private ObjectId _objid;
	private ObjectId _treeid;
	private ushort _objtype = 0xFFFF;
	private Wildcard _wc;
	private readonly List<ObjectSearch> _search = new List<ObjectSearch>();
	private bool _bMembers;
	public BackgroundWorker Worker;
	public Mapping Mapping;

	public ObjectTypeInformation ObjectTypeInformation
		{
		private get; set;
		}

	public ObjectTypeDescription ObjectTypeDescription
		{
		private get; set;
		}

	public ObjectInstanceData ObjectInstanceData
		{
		private get; set;
		}

	public ObjectCompare()
		{
		}

	public ObjectCompare(string pattern)
		{
		SetPattern(pattern);
		}

	public ObjectSearch[] SearchList
		{
		get
			{
			return _search.ToArray();
			}
		}

	/// <summary>
	/// Tries in order: a full object id, a 16-bit number taken as object type, a BASE64 id, and
	/// finally a wildcard expression. Only one of _objid, _objtype and _wc is set; for the two id
	/// cases _treeid is the matched id with member -1.
	/// </summary>
	public void SetPattern(string pattern)
		{
		_objid = null;
		_treeid = null;
		_wc = null;
		_objtype = 0xFFFF;

		ObjectId oid = new ObjectId(pattern, -1);
		if (oid.Valid) // full objectid
			{
			_objid = oid;
			}
		else if (ConvertString.ToUInt16(pattern, ref _objtype)) // 2 bytes objecttype
			{
			}
		else
			{
			oid = ObjectId.FromBase64(pattern);
			if (ObjectId.IsValid(oid))
				{
				_objid = oid;
				}
			else
				{
				_wc = new Wildcard(pattern); // filter expression
				}
			}
		if (ObjectId.IsValid(oid))
			{
			_treeid = new ObjectId(oid.Type, oid.UniqueId, -1);
			}
		}

	public int CompareTo(object obj)
		{
		int ret = -1;
		string str = obj as string;
		if (str != null)
			{
			ret = CompareTo(str);
			}
		return ret;
		}

	/// <summary>
	/// 0 means the wildcard matches; id and type patterns have no wildcard, so names never match
	/// them.
	/// </summary>
	public int CompareTo(string name)
		{
		int ret = -1;
		if (name != null && _wc != null)
			{
			bool b = _wc.IsMatch(name);
			if (b)
				{
				ret = 0;
				}
			}
		return ret;
		}

	/// <summary>
	/// Returns whether the node matches and, when a specific member matched, that member's id
	/// (0xFFFF otherwise) so the search can highlight its row. A wildcard is tried against the type
	/// name, the 0x1100 value, the 0x010D value and the mapped object name, stopping at the first
	/// match.
	/// </summary>
	public Tuple<bool, ushort> CompareTo(TreeNode node)
		{
		bool isequal = false;
		ushort memid = 0xFFFF;
		if (node != null)
			{
			ObjectItem oi = node.Tag as ObjectItem;
			if (oi != null)
				{
				if (_wc != null)
					{
					MemberInformation mi = ObjectTypeInformation.Get(oi.ObjId.Type);
					if ((mi != null) && _wc.IsMatch(mi.Name))
						{
						isequal = true;
						}
					if (!isequal)
						{
						ObjectId objn = new ObjectId(oi.ObjId, 0x1100);
						MemberInstanceData dn = ObjectInstanceData.Get(objn);
						if (dn != null)
							{
							string strdef = dn.Value.ToString();
							if (!String.IsNullOrEmpty(strdef))
								{
								if (_wc.IsMatch(strdef))
									{
									memid = 0x1100;
									isequal = true;
									}
								}
							}
						}
					if (!isequal) // description
						{
						ObjectId objn = new ObjectId(oi.ObjId, 0x010D);
						MemberInstanceData dn = ObjectInstanceData.Get(objn);
						if (dn != null)
							{
							string strdef = dn.Value.ToString();
							if (!String.IsNullOrEmpty(strdef))
								{
								if (_wc.IsMatch(strdef))
									{
									memid = 0x010D;
									isequal = true;
									}
								}
							}
						}
					if (!isequal)
						{
						string name = Mapping.QueryObjectName(oi.ObjId, false);
						if (!String.IsNullOrEmpty(name) && _wc.IsMatch(name))
							{
							isequal = true;
							}
						}
					}
				else if (_objtype != 0xFFFF)
					{
					if ((_objtype == oi.ObjId.Type))
						{
						isequal = true;
						}
					}
				else if (oi.ObjId != null && _treeid.Equals(oi.ObjId))
					{
					isequal = true;
					memid = _objid.MemberId;
					}
				}
			}
		return new Tuple<bool, ushort>(isequal, memid);
		}

	/// <summary>
	/// Preorder walk that collects one ObjectSearch per matching node. With _bMembers set, the
	/// member names of the node's type are matched as well, each match adding its id. After
	/// cancellation each call returns before adding results or descending.
	/// </summary>
	private void FindSearch(TreeNode tnItem)
		{
		ObjectSearch os = new ObjectSearch();
		var search = CompareTo(tnItem);
		if (search.Item1)
			{
			os.TreeNode = tnItem;
			if (search.Item2 != 0xFFFF)
				{
				os.ListMembers.Add(search.Item2);
				}
			}
		if (_bMembers) // members
			{
			ObjectItem oi = tnItem.Tag as ObjectItem;
			if (oi != null)
				{
				ushort otype = oi.ObjId.Type;
				var centry = from otd in ObjectTypeDescription.Data
								where (otd.Key.ObjectType == otype)
								select otd.Value;
				var lmem = centry.ToList();

				foreach (MemberDescription mem in lmem)
					{
					if (Worker != null && Worker.CancellationPending)
						{
						break;
						}
					string name = Mapping.QueryMemberName(otype, mem.MemberId);
					int cmp = CompareTo(name);
					if (cmp >= 0)
						{
						os.TreeNode = tnItem;
						os.ListMembers.Add(mem.MemberId);
						}
					}
				}
			}
		if (Worker != null && Worker.CancellationPending)
			{
			return;
			}
		if (os.IsValid)
			{
			_search.Add(os);
			}
		var children = tnItem.Nodes;
		foreach (TreeNode n in children)
			{
			FindSearch(n);
			}
		}

	/// <summary>
	/// Returns true when the node or any descendant matches, and removes non-matching children in
	/// place; a matching node keeps all its children unchecked. Example: children A (no match) and
	/// B (match): A is removed at index 0, B moves to index 0 and is kept, and the loop ends with
	/// one child.
	/// </summary>
	public bool Filter(TreeNode tnItem)
		{
		var search = CompareTo(tnItem);
		bool isequal = search.Item1;
		if (!isequal)
			{
			var children = tnItem.Nodes;
			int count = children.Count;
			int i = 0;
			while (i < count)
				{
				TreeNode c = children[i];
				if (Filter(c))
					{
					isequal = true;
					i++;
					}
				else
					{
					children.RemoveAt(i);
					count--;
					}
				}
			}
		return isequal;
		}

	public void ClearSearchList()
		{
		_search.Clear();
		}

	public bool HasSearchList
		{
		get
			{
			return (_search.Count > 0);
			}
		}

	/// <summary>
	/// Replaces earlier results; the pattern is parsed again for each search.
	/// </summary>
	public void DoSearch(string strPattern, TreeNode tnItem, bool bMembers)
		{
		SetPattern(strPattern);
		_search.Clear();
		_bMembers = bMembers;
		FindSearch(tnItem);
		}
	}

internal class ObjectSearch
	{
	public TreeNode TreeNode;
	/// <summary>
	/// A set, so a member matched in several ways is listed once.
	/// </summary>
	public HashSet<ushort> ListMembers = new HashSet<ushort>();

	public bool IsValid
		{
		get
			{
			return (TreeNode != null);
			}
		}

	/// <summary>
	/// Marks or unmarks the node with the filter color; marking also scrolls it into view.
	/// </summary>
	public void SetColor(bool bActive = true)
		{
		if (TreeNode != null)
			{
			TreeNode.BackColor = bActive ? Definitions.FilterColor : SystemColors.Window;
			if (bActive)
				{
				TreeNode.EnsureVisible();
				}
			}
		}
	}

/// <summary>
/// Cursor over tree search results. Get needs IsValid; Next and Prev wrap or clear the list at the
/// ends. Example with three matches at index 2: Next wraps to 0, or without wrap clears the list so
/// IsValid becomes false.
/// </summary>
internal class ObjectSearchList
	{
	private ObjectSearch[] _list;
	private int _index = -1;
	private bool _wrap;

	public void SetColor(bool bActive = true)
		{
		if (_list != null)
			{
			foreach (ObjectSearch oc in _list)
				{
				oc.SetColor(bActive);
				}
			}
		}

	public bool IsValid
		{
		get
			{
			return (_list != null && _list.Length > 0);
			}
		}

	/// <summary>
	/// All matches are colored on Set, and Clear removes the color again.
	/// </summary>
	public void Set(ObjectSearch[] list, bool wrap)
		{
		_list = list;
		_index = 0;
		_wrap = wrap;
		SetColor();
		}

	public ObjectSearch Get()
		{
		return _list[_index];
		}

	public void Next()
		{
		if (IsValid)
			{
			if (++_index >= _list.Length)
				{
				if (_wrap)
					{
					_index = 0;
					}
				else
					{
					Clear();
					}
				}
			}
		}

	public void Prev()
		{
		if (IsValid)
			{
			if (--_index < 0)
				{
				if (_wrap)
					{
					_index = _list.Length - 1;
					}
				else
					{
					Clear();
					}
				}
			}
		}

	/// <summary>
	/// Moves the cursor to the given node if it is a match and returns true; any other node leaves
	/// the cursor unchanged.
	/// </summary>
	public bool SetIndex(TreeNode tn)
		{
		bool ret = false;
		if (IsValid)
			{
			if (ReferenceEquals(tn, _list[_index].TreeNode))
				{
				ret = true;
				}
			else
				{
				for (int i = 0; i < _list.Length; i++)
					{
					if (ReferenceEquals(tn, _list[i].TreeNode))
						{
						_index = i;
						ret = true;
						break;
						}
					}
				}
			}
		return ret;
		}

	public void Clear()
		{
		SetColor(false);
		_index = -1;
		_list = null;
		_wrap = false;
		}
	}

/// <summary>
/// A pattern that parses as a 16-bit number matches rows whose id text parses to the same number;
/// any other pattern is a wildcard on the name column.
/// </summary>
internal class MemberCompare : IComparable
	{
	public ListView.ListViewItemCollection ListViewCollection;
	private ushort _memid = 0xFFFF;
	private Wildcard _wc;
	private readonly List<ListViewItem> _search = new List<ListViewItem>();
	public MemberCompare()
		{}
	public MemberCompare(string strPattern)
		{
		SetPattern(strPattern);
		}

	public ListViewItem[] SearchList
		{
		get { return _search.ToArray(); }
		}

	public void SetPattern(string strPattern)
		{
		_wc = ConvertString.ToUInt16(strPattern, ref _memid) ? null : new Wildcard(strPattern);
		}

	public int CompareTo(object obj)
		{
		int ret = -1;
		ListViewItem lvi = obj as ListViewItem;
		if (lvi != null)
			{
			if (_wc != null)
				{
				if (_wc.IsMatch(lvi.SubItems[1].Text))
					{
					ret = 0;
					}
				}
			else if (_memid != 0xFFFF)
				{
				ushort uint16 = 0xFFFF;
				if (ConvertString.ToUInt16(lvi.Text, ref uint16))
					{
					if (_memid == uint16)
						{
						ret = 0;
						}
					}
				}
			}
		return ret;
		}

	public void ClearSearchList()
		{
		_search.Clear();
		}

	public bool HasSearchList
		{
		get
			{
			return (_search.Count > 0);
			}
		}

	public void DoSearch(string strPattern)
		{
		SetPattern(strPattern);
		_search.Clear();
		foreach (ListViewItem lv in ListViewCollection)
			{
			if (CompareTo(lv) == 0)
				{
				_search.Add(lv);
				}
			}
		}
	}

/// <summary>
/// Same cursor logic as ObjectSearchList, without node coloring or SetIndex.
/// </summary>
internal class MemberSearchList
	{
	private ListViewItem[] _list;
	private int _index = -1;
	private bool _wrap;

	public bool IsValid
		{
		get
			{
			return (_list != null && _list.Length > 0);
			}
		}

	public void Set(ListViewItem[] list, bool wrap)
		{
		_list = list;
		_index = 0;
		_wrap = wrap;
		}

	public ListViewItem Get()
		{
		return _list[_index];
		}

	public void Next()
		{
		if (IsValid)
			{
			if (++_index >= _list.Length)
				{
				if (_wrap)
					{
					_index = 0;
					}
				else
					{
					Clear();
					}
				}
			}
		}

	public void Prev()
		{
		if (IsValid)
			{
			if (--_index < 0)
				{
				if (_wrap)
					{
					_index = _list.Length - 1;
					}
				else
					{
					Clear();
					}
				}
			}
		}

	public void Clear()
		{
		_index = -1;
		_list = null;
		_wrap = false;
		}
	}
	}
}
