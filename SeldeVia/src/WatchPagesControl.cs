/*
 * Hosts the watch page editor. A docking manager holds one tabbed document per watch file for
 * engineering, plus a navigation tree and an online navigation view, while bottom windows carry
 * the text catalog, inherited settings, default formats and an error list. Every child manager is
 * built around the one shared WatchData in Data, and its events are wired back here, so a change
 * in one view reloads pages, references and texts in the others and bubbles up as ControlModified,
 * UndoModified, warnings and errors. A host sets the directory, description and object properties,
 * calls LoadControl to build the views, then Settings and Start, and later Stop and SaveControl.
 * The _init flag is raised around loading and starting, so control events fired by programmatic
 * updates neither write back into the data nor mark it modified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using RainbowData;
using RainbowData.Objects;

namespace SeldeVia
{
  public sealed partial class WatchPagesControl : UserControl, IUndoable, IModifiable
  {
    /// <summary>
    /// Shared category name for the designer attributes on the public properties below.
    /// </summary>
    private const string PropertyCategory = "Misc";

    /// <summary>
    /// Set while this control fills its own widgets or starts its views. The settings handlers,
    /// GotoPage, GotoPageOnline and the page update handlers skip their work while it is true, so
    /// programmatic changes are not written back to the data or reported as modifications.
    /// </summary>
    private bool   _init;

    /// <summary>
    /// Backing store for Modified; holds whatever OnControlModified returned, so a ControlModified
    /// subscriber can keep it false.
    /// </summary>
    private bool   _modified;

    /// <summary>
    /// Language, engineering unit and security level last passed to Settings; language and level
    /// stay -1 until a host supplies them, and Settings(bool) forwards the stored values to every
    /// view.
    /// </summary>
    private int    _language = -1;

    private int    _engUnit;

    private int    _secLevel = -1;

    /// <summary>
    /// Backing field for Online; also read when the navigation views are created and when
    /// StartFiles decides whether the online navigation runs.
    /// </summary>
    private bool   _online;

    /// <summary>
    /// Interface object from SetInterface, handed to the managers in StartFiles and dropped by
    /// ShutControl.
    /// </summary>
    private object _com;

    /// <summary>
    /// Kept in decrypted form; the Authentication property decrypts on set and encrypts again on
    /// get.
    /// </summary>
    private string _authentication;

    [Browsable(false)]
    [Category(PropertyCategory)]
    public bool Modified
    {
      get { return _modified; }
      // Goes through OnControlModified, which raises ControlModified for a true value and stores
      // the subscriber's answer as the flag.
      set { _modified = OnControlModified(value); }
    }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public string HelpNamespace
    {
      get { return helpProvider.HelpNamespace; }
      set { helpProvider.HelpNamespace = value; }
    }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public bool Active
    {
      // Write-only: pushes the flag into the manager of each engineering document and of the
      // navigation control, if one exists.
      set
      {
        foreach (WatchPageEngineeringControl uc in GetEngineeringControls()) uc.Manager.Active = value;
        WatchPageNavigationControl nav = GetNavigationControl();
        if (!ReferenceEquals(nav, null)) nav.Manager.Active = value;
      }
    }

    [Browsable(false)]
    [Category(PropertyCategory)]
    public bool Online
    {
      get { return _online; }
      // Only the navigation manager is updated here; the online navigation and the pages view pick
      // up Online when StartFiles runs.
      set
      {
        _online = value;
        WatchPageNavigationControl nav = GetNavigationControl();
        if (!ReferenceEquals(nav, null)) nav.Manager.Online = value;
      }
    }

    public string Authentication
    {
      get
      {
        // Returns the stored text encrypted through RainbowData.Functions; null or empty is
        // returned unchanged.
        string authentication = _authentication;
        if (!string.IsNullOrEmpty(authentication)) authentication = RainbowData.Functions.EncryptString(authentication);
        return authentication;
      }
      set
      {
        // Null or empty input is stored as is; anything else is decrypted before being kept.
        string authentication = value;
        if (!string.IsNullOrEmpty(authentication)) authentication = RainbowData.Functions.DecryptString(authentication);
        _authentication = authentication;
      }
    }

    /// <summary>
    /// These object and description properties can be set from outside but are read only inside
    /// this class, when the view managers are built and when SetProperties copies them to existing
    /// managers.
    /// </summary>
    [Browsable(false)]
    [Category(PropertyCategory)]
    public ObjectTypeInformation ObjectTypeInformation { private get; set; }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public ObjectTypeDescription ObjectTypeDescription { private get; set; }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public ObjectInstanceData ObjectInstanceData { private get; set; }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public ObjectInstanceData ObjectInstanceDataDefault { private get; set; }

    [Browsable(false)]
    [Category(PropertyCategory)]
    public bool Service { private get; set; }

    /// <summary>
    /// Handed to the global text data, the engineering documents and Data.UpdateLanguage; the
    /// security descriptions fill the two level combo boxes.
    /// </summary>
    [Browsable(false)]
    [Category(PropertyCategory)]
    public string[] LanguageDescriptions { private get; set; }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public string[] SecurityDescriptions { private get; set; }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public string ColumnWidths
    {
      // Column layout string held by the shared data.
      get { return Data.GetColumns(); }
      set
      {
        // _init is raised around SetColumns, so this control's change handlers treat the update as
        // internal.
        _init = true;
        Data.SetColumns(value);
        _init = false;
      }
    }

    /// <summary>
    /// File list handed to the global text data by InitGlobalText.
    /// </summary>
    [Browsable(false)]
    [Category(PropertyCategory)]
    public string[] GlobalTextFiles { private get; set; }

    /// <summary>
    /// Directory in which the import configuration file is read and written; also passed with
    /// CommonDirectory and SystemDirectory to WatchData.GetFiles.
    /// </summary>
    [Browsable(false)]
    [Category(PropertyCategory)]
    public string WorkingDirectory { private get; set; }

    [Browsable(false)]
    [Category(PropertyCategory)]
    public string CommonDirectory { private get; set; }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public string SystemDirectory { private get; set; }

    [Browsable(false)]
    [Category(PropertyCategory)]
    public string FontDirectory { get; set; }

    /// <summary>
    /// Passed to WatchData.GetFiles and Data.UpdateSystem.
    /// </summary>
    [Category(PropertyCategory)]
    [Browsable(false)]
    public bool EditSystem { private get; set; }

    /// <summary>
    /// Shared model created by the constructor; every manager built here points at this same
    /// instance, and the designer Dispose sets it to null.
    /// </summary>
    [Browsable(false)]
    [Category(PropertyCategory)]
    public WatchData Data { get; private set; }

    [Browsable(false)]
    [Category(PropertyCategory)]
    public bool MappingJson
    {
      // Mapping flags are read straight from the check boxes; UpdateSettings stores them as 1 or 0
      // in the main file data.
      get { return chkJSON.Checked; }
      set { chkJSON.Checked = value; }
    }

    [Browsable(false)]
    [Category(PropertyCategory)]
    public bool MappingCloud
    {
      get { return chkCloud.Checked; }
      set { chkCloud.Checked = value; }
    }

    [Browsable(false)]
    [Category(PropertyCategory)]
    public int SecurityLevel
    {
      // Level chosen in the combo box; Functions converts between level number and list entry.
      get { return Functions.GetSecurityLevel(cbLevelVisible); }
      set { Functions.SetSecurityLevel(value, cbLevelVisible); }
    }

    [Browsable(false)]
    [Category(PropertyCategory)]
    public int SecurityWrite
    {
      get { return Functions.GetSecurityLevel(cbLevelWrite); }
      set { Functions.SetSecurityLevel(value, cbLevelWrite); }
    }

    /// <summary>
    /// Name of the home page; UpdateSettings fills cbHome from it and writes the chosen entry's id
    /// back, and SetProperties passes it on to the managers.
    /// </summary>
    [Category(PropertyCategory)]
    [Browsable(false)]
    public string DefaultHome { get; set; }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public string FormatEnumeration
    {
      // The format strings map one to one onto the text boxes of the Format window, and TestFormat
      // reads them to build its preview.
      get { return tbEnum.Text; }
      set { tbEnum.Text = value; }
    }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public string FormatIntegerValue
    {
      get { return tbIntValue.Text; }
      set { tbIntValue.Text = value; }
    }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public string FormatIntegerValueDimension
    {
      get { return tbIntValueDim.Text; }
      set { tbIntValueDim.Text = value; }
    }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public double FormatThreshold0
    {
      get
      {
        double result;
        // Parses the box text and colours it with NotFoundColor when parsing fails, so reading the
        // property also flags bad input; the parsed value is returned in either case.
        tbThreshold0.ForeColor = ConvertString.ToDouble(tbThreshold0.Text, out result) ? SystemColors.ControlText : Definitions.NotFoundColor;
        return result;
      }
      // Written with the invariant culture, so 0.5 appears as 0.5 whatever the user's locale.
      set { tbThreshold0.Text = value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
    }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public double FormatThreshold1
    {
      get
      {
        double result;
        tbThreshold1.ForeColor = ConvertString.ToDouble(tbThreshold1.Text, out result) ? SystemColors.ControlText : Definitions.NotFoundColor;
        return result;
      }
      set { tbThreshold1.Text = value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
    }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public double FormatThreshold2
    {
      get
      {
        double result;
        // Same parsing and colouring as FormatThreshold0, applied to the top threshold.
        tbThreshold2.ForeColor = ConvertString.ToDouble(tbThreshold2.Text, out result) ? SystemColors.ControlText : Definitions.NotFoundColor;
        return result;
      }
      set { tbThreshold2.Text = value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
    }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public string FormatValue0
    {
      // Value0 to Value3 are the value formats without dimension, one of which is picked by
      // threshold; see TestFormat for the selection.
      get { return tbValue0.Text; }
      set { tbValue0.Text = value; }
    }

    [Browsable(false)]
    [Category(PropertyCategory)]
    public string FormatValue1
    {
      get { return tbValue1.Text; }
      set { tbValue1.Text = value; }
    }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public string FormatValue2
    {
      get { return tbValue2.Text; }
      set { tbValue2.Text = value; }
    }

    [Browsable(false)]
    [Category(PropertyCategory)]
    public string FormatValue3
    {
      get { return tbValue3.Text; }
      set { tbValue3.Text = value; }
    }

    [Browsable(false)]
    [Category(PropertyCategory)]
    public string FormatValueDimension0
    {
      // ValueDimension0 to ValueDimension3 are the matching formats used when a dimension is
      // shown.
      get { return tbValueDim0.Text; }
      set { tbValueDim0.Text = value; }
    }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public string FormatValueDimension1
    {
      get { return tbValueDim1.Text; }
      set { tbValueDim1.Text = value; }
    }

    [Category(PropertyCategory)]
    [Browsable(false)]
    public string FormatValueDimension2
    {
      get { return tbValueDim2.Text; }
      set { tbValueDim2.Text = value; }
    }

    [Browsable(false)]
    [Category(PropertyCategory)]
    public string FormatValueDimension3
    {
      get { return tbValueDim3.Text; }
      set { tbValueDim3.Text = value; }
    }

    /// <summary>
    /// Content modification event.
    /// </summary>
    public event EventHandler<ModifiedEventArgs> ControlModified;

    /// <summary>
    /// Undo modification event.
    /// </summary>
    public event EventHandler<ModifiedEventArgs> UndoModified;

    /// <summary>
    /// Engineering and HMI database import event.
    /// </summary>
    public event EventHandler DatabaseImport;

    /// <summary>
    /// Control warning event.
    /// </summary>
    public event EventHandler<ErrorMessageEventArgs> ControlWarning;

    /// <summary>
    /// Control error event.
    /// </summary>
    public event EventHandler<ErrorMessageEventArgs> ControlError;

    /// <summary>
    /// Editor window identification event.
    /// </summary>
    public event EventHandler<ObjectId.ObjectEventArgs> ObjectIdSelect;

    /// <summary>
    /// Dock window most recently activated or picked from a tab menu; the undo, redo and window
    /// menu commands act on it.
    /// </summary>
    private TD.SandDock.DockControl _lastActivatedWindow;

    /// <summary>
    /// Navigation tree view; null until CreateNavigation runs and again after ClearPages.
    /// </summary>
    private WatchPageNavigationControl       _navigation;

    /// <summary>
    /// Online navigation view, looked up by StartFiles and StopFiles.
    /// </summary>
    private WatchPageNavigationOnlineControl _navigationOnline;

    /// <summary>
    /// Single pages view, used only in service mode when the data has no root.
    /// </summary>
    private WatchPageFileControl             _pages;

    /// <summary>
    /// Free global text window given to every manager; its content is kept in step with
    /// _globalText.
    /// </summary>
    private GlobalTextWindow _globalTextWindow;

    /// <summary>
    /// Text catalog shown inside the dwGlobalText window.
    /// </summary>
    private GlobalTextControl _globalText;

    public WatchPagesControl ()
    {
      // After the designer has built the widgets, help topics are attached and three of the four
      // bottom windows start collapsed; the Format window stays expanded.
      InitializeComponent();
      SetHelp();
      dwGlobalText.Collapsed = true;
      dwSettings.Collapsed = true;
      dwError.Collapsed = true;
      // A fresh empty model; LoadControl fills it.
      Data = new WatchData();
    }

    /// <summary>
    /// Stores the three values, then forwards them with the update flag to all existing views.
    /// </summary>
    public void Settings (int language, int engUnit, int secLevel, bool update = false)
    {
      _language = language;
      _engUnit = engUnit;
      _secLevel = secLevel;
      Settings(update);
    }

    public void Settings (bool update = false)
    {
      WatchPageNavigationControl nav = GetNavigationControl();
      // The navigation gets the caller's update flag, while engineering documents always get true
      // and the pages view always gets false.
      if (nav != null) nav.Manager.Settings(_language, _engUnit, _secLevel, update);
      foreach (WatchPageEngineeringControl uc in GetEngineeringControls())
        uc.Manager.Settings(_language, _engUnit, _secLevel, true);
      if (!ReferenceEquals(_pages, null))
      {
        // The pages view rebuilds its pages before it takes the new settings.
        _pages.CreatePages();
        _pages.Manager.Settings(_language, _engUnit, _secLevel, false);
      }
    }

    public void SetInterface (object com)
    {
      // The object is only stored here; it reaches the managers when Start calls StartFiles.
      _com = com;
    }

    public void Start ()
    {
      // _init stays set while the views start, so page jumps they raise are ignored by GotoPage
      // and GotoPageOnline.
      _init = true;
      StartFiles();
      _init = false;
    }

    public void Stop ()
    {
      // Stops navigation, online navigation, engineering documents and the pages view, in that
      // order.
      StopFiles();
    }

    public void UpdateControl ()
    {
      // The combo boxes are refilled first so SetProperties copies the restored levels;
      // SetProperties(true) then stops, updates and refreshes each view.
      UpdateSecurityLevel();
      SetProperties(true);
    }

    public void UpdateLanguage ()
    {
      // The model switches language before the text controls refresh from it.
      Data.UpdateLanguage(LanguageDescriptions, _language);
      if (!ReferenceEquals(_globalText, null))
      {
        // Both catalog views drop their modified flag and redraw from the model, which already
        // holds the new language.
        _globalText.Modified = false;
	      _globalText.UpdateControl(true);
      }
      if (!ReferenceEquals(_globalTextWindow, null))
      {
        _globalTextWindow.Control.Modified = false;
	      _globalTextWindow.Control.UpdateControl(true);
      }
      // Engineering documents get the descriptions again, and UpdatePages then refreshes all
      // pages.
      foreach (WatchPageEngineeringControl uc in GetEngineeringControls()) uc.LanguageDescriptions = LanguageDescriptions;
      UpdatePages();
    }

    public void LoadControl (XmlNode wp = null)
    {
      // The order matters. Old views are removed, the level combo boxes are filled so
      // UpdateSettings can select saved levels, the files are loaded and the views built, and the
      // import settings are read last. _init keeps the change handlers quiet throughout.
      _init = true;
      ClearPages();
      InitSecurityLevels();
      LoadFiles(wp);
      LoadImportConfig();
      _init = false;
    }

    public bool SaveControl ()
    {
      // Returns true only when at least one engineering document reported that it saved.
      bool updated = false;
      // Service mode saves nothing and returns false.
      if (!Service)
      {
        foreach (WatchPageEngineeringControl uc in GetEngineeringControls()) if (uc.SaveControl()) updated = true;
        if (updated)
        {
          WatchPageNavigationControl nav = GetNavigationControl();
          // The navigation lists are refilled only after some document has saved.
          if (!ReferenceEquals(nav, null)) nav.FillPages();
        }
        // After saving, the error list is rebuilt and the import configuration file is rewritten
        // with the current text box values.
        CheckError();
	      SaveImportConfig();
      }
      return updated;
    }

    public void UpdateSystem ()
    {
      Data.UpdateSystem(EditSystem);
    }

    public int ChangeSecurityLevel (Dictionary<int, int> levels)
    {
      // The model returns how many entries changed; a nonzero count marks the control modified,
      // and zero leaves the flag alone.
      int count = Data.ChangeSecurityLevel(levels, false);
      if (count > 0) Modified = true;
      return count;
    }

    public void ShutControl ()
    {
      // Also called from the designer Dispose. Shuts the catalog views, removes all pages and
      // documents, empties the text catalog window and forgets the interface object.
      if (!ReferenceEquals(_globalTextWindow, null)) _globalTextWindow.Control.ShutControl();
      if (!ReferenceEquals(_globalText, null)) _globalText.ShutControl();      
      ClearPages();
      dwGlobalText.Controls.Clear();
      _com = null;
      GC.Collect();
    }

    public void _PagesResize (FormWindowState state)
    {
      // Only the navigation of the last activated window is resized, or the cached navigation if
      // no window has been activated yet.
      WatchPageNavigationControl nav = GetSelectedNavigationControl();
      if (!ReferenceEquals(nav, null)) nav._PagesResize(state);
    }

    #region IUndoable Members

    public bool CanUndo
    {
      get
      {
        // An engineering document in the last activated window takes priority; otherwise the
        // selected navigation decides, and with neither present the answer is false.
        WatchPageEngineeringControl eng = GetSelectedEngineeringControl();
        if (!ReferenceEquals(eng, null)) return eng.Manager.CanUndo;
        WatchPageNavigationControl nav = GetSelectedNavigationControl();
        return !ReferenceEquals(nav, null) && nav.Manager.CanUndo;
      }
    }

    public bool CanRedo
    {
      get
      {
        WatchPageEngineeringControl eng = GetSelectedEngineeringControl();
        if (!ReferenceEquals(eng, null)) return eng.Manager.CanRedo;
	      WatchPageNavigationControl nav = GetSelectedNavigationControl();
        return !ReferenceEquals(nav, null) && nav.Manager.CanRedo;
      }
    }

    public void Undo ()
    {
      // Both lookups use the same last activated window, so each command reaches whichever view
      // that window holds.
      WatchPageEngineeringControl eng = GetSelectedEngineeringControl();
      if (!ReferenceEquals(eng, null)) eng.Manager.Undo();
      WatchPageNavigationControl nav = GetSelectedNavigationControl();
      if (!ReferenceEquals(nav, null)) nav.Manager.Undo();
    }

    public void Redo ()
    {
      WatchPageEngineeringControl eng = GetSelectedEngineeringControl();
      if (!ReferenceEquals(eng, null)) eng.Manager.Redo();
      WatchPageNavigationControl nav = GetSelectedNavigationControl();
      if (!ReferenceEquals(nav, null)) nav.Manager.Redo();
    }


    #endregion

    #region Private

    private void SetHelp ()
    {
      // Attaches help topics to the control, the mapping group, the bottom windows and the four
      // value format boxes; further topics are set on the views as they are created.
      helpProvider.SetTopicId(this, "10600");
      helpProvider.SetTopicId(gbMapping, "10609");
      helpProvider.SetTopicId(dwGlobalText, "10604");
      helpProvider.SetTopicId(dcSettings, "10604");
      helpProvider.SetTopicId(dwSettings, "10612");
      helpProvider.SetTopicId(dwError, "10613");
      helpProvider.SetTopicId(tbValue0, "10612");
      helpProvider.SetTopicId(tbValue1, "10612");
      helpProvider.SetTopicId(tbValue2, "10612");
      helpProvider.SetTopicId(tbValue3, "10612");
    }

    /// <summary>
    /// Update dropdown box contents.
    /// </summary>
    private void UpdateSecurityLevel ()
    {
      // Does nothing while another initialization is in progress; otherwise it holds _init itself,
      // so refilling the combo boxes does not run their change handlers.
      if (_init) return;
      _init = true;
      // The current selections are saved first, because refilling the lists loses them, and are
      // set back afterwards.
      int visible = SecurityLevel;
      int write = SecurityWrite;
      InitSecurityLevels();
      SecurityLevel = visible;
      SecurityWrite = write;
      _init = false;
    }

    /// <summary>
    /// With direction true the main file data is copied into the settings controls and the views;
    /// with false the controls are copied back into the data. Nothing happens when there is no main
    /// file data or it has no format.
    /// </summary>
    private void UpdateSettings (bool direction = false)
    {
      WatchFileData data = Data.GetMainFileData();
      if (ReferenceEquals(data, null)) return;
      WatchFormat format = data.Format;
      if (ReferenceEquals(format, null)) return;
      if (direction)
      {
        MappingJson = data.MappingJson > 0;
        MappingCloud = data.MappingCloud > 0;
        SecurityLevel = data.SecurityVisible;
        SecurityWrite = data.SecurityWrite;
        // An empty format string in the data leaves the current box text in place, so designer or
        // earlier values survive; the thresholds are always copied.
        if (!String.IsNullOrEmpty(format.IntegerValue)) FormatIntegerValue = format.IntegerValue;
        if (!String.IsNullOrEmpty(format.IntegerValueDimension)) FormatIntegerValueDimension = format.IntegerValueDimension;
        FormatThreshold0 = format.Threshold0;
        FormatThreshold1 = format.Threshold1;
        FormatThreshold2 = format.Threshold2;
        if (!String.IsNullOrEmpty(format.Enumeration)) FormatEnumeration = data.Format.Enumeration;
        if (!String.IsNullOrEmpty(format.Value0)) FormatValue0 = format.Value0;
        if (!String.IsNullOrEmpty(format.Value1)) FormatValue1 = format.Value1;
        if (!String.IsNullOrEmpty(format.Value2)) FormatValue2 = format.Value2;
        if (!String.IsNullOrEmpty(format.Value3)) FormatValue3 = format.Value3;
        if (!String.IsNullOrEmpty(format.ValueDimension0)) FormatValueDimension0 = format.ValueDimension0;
        if (!String.IsNullOrEmpty(format.ValueDimension1)) FormatValueDimension1 = format.ValueDimension1;
        if (!String.IsNullOrEmpty(format.ValueDimension2)) FormatValueDimension2 = format.ValueDimension2;
        if (!String.IsNullOrEmpty(format.ValueDimension3)) FormatValueDimension3 = format.ValueDimension3;
        // Security levels are pushed into every existing view manager as well.
        IEnumerable<WatchPageEngineeringControl> engs = GetEngineeringControls();
        foreach (WatchPageEngineeringControl uc in engs)
        {
          uc.Manager.SecurityVisible = data.SecurityVisible;
          uc.Manager.SecurityWrite = data.SecurityWrite;
        }
        WatchPageNavigationControl nav = GetNavigationControl();
        if (!ReferenceEquals(nav, null))
        {
          nav.Manager.SecurityVisible = data.SecurityVisible;
          nav.Manager.SecurityWrite = data.SecurityWrite;
        }
        // The home page list starts with an empty entry, then holds one entry per direct page.
        // DefaultHome is looked up through ListItem equality, and the empty entry at index 0 is
        // selected when no match is found.
        cbHome.Items.Clear();
        cbHome.Items.Add(new ListItem(string.Empty, "<Empty>"));
        IList<WatchPage> pages = Data.GetDirectPages();
        foreach (WatchPage w in pages) cbHome.Items.Add(new ListItem(w.Name, w.Name));
        int h = cbHome.Items.IndexOf(new ListItem(DefaultHome));
        cbHome.SelectedIndex = h >= 0 ? h : 0;
        // Returning here keeps the write-back below from running in this direction.
        return;
      }
      // Mapping flags are stored as 1 for checked and 0 for unchecked.
      data.MappingJson = MappingJson ? 1 : 0;
      data.MappingCloud = MappingCloud ? 1 : 0;
      data.SecurityVisible = SecurityLevel;
      data.SecurityWrite = SecurityWrite;
      format.Enumeration = FormatEnumeration;
      format.IntegerValue = FormatIntegerValue;
      format.IntegerValueDimension = FormatIntegerValueDimension;
      // Reading a threshold property also recolours its box when the text does not parse.
      format.Threshold0 = FormatThreshold0;
      format.Threshold1 = FormatThreshold1;
      format.Threshold2 = FormatThreshold2;
      format.Value0 = FormatValue0;
      format.Value1 = FormatValue1;
      format.Value2 = FormatValue2;
      format.Value3 = FormatValue3;
      format.ValueDimension0 = FormatValueDimension0;
      format.ValueDimension1 = FormatValueDimension1;
      format.ValueDimension2 = FormatValueDimension2;
      format.ValueDimension3 = FormatValueDimension3;
      // DefaultHome follows the selected entry's id; with nothing selected it keeps its value.
      ListItem li = cbHome.SelectedItem as ListItem;
      if (!ReferenceEquals(li, null)) DefaultHome = RainbowData.Functions.ToStringNull(li.Id);
    }

    private void LoadFiles (XmlNode wp)
    {
      // Service mode closes all four bottom windows and loads the model from the given XML node.
      // Data with a root gets navigation views; otherwise a single pages view is built and
      // Settings(-1, -1, -1) resets the stored language, unit and level.
      if (Service)
      {
        dwGlobalText.Close();
        dwSettings.Close();
        dwFormat.Close();
        dwError.Close();
        Data.Load(wp);
        Data.UpdateLanguage(LanguageDescriptions, _language);
        UpdateSettings(true);
	      if (Data.HasRoot) { CreateNavigation(); CreateNavigationOnline(); }
	      else { CreatePages(); Settings(-1, -1, -1); }
      }
      else
      {
        // Engineering mode reads the watch files from disk. The text catalog is built before the
        // engineering documents because their managers take _globalTextWindow, and navigation
        // comes after them because CreateNavigation hands itself to each existing document.
        InitFileData();
        InitGlobalText();
        CreateEngineering();
        CreateNavigation();
        CreateNavigationOnline();
        UpdateSettings(true);
        // The error list is checked once after loading.
        CheckError();
      }
    }

    private void CheckError ()
    {
      // Old rows are cleared, and Data.CheckError then calls CheckErrorMessage for each problem it
      // finds.
      dgvError.Rows.Clear();
      Data.CheckError(ObjectInstanceDataDefault, ObjectTypeDescription, this, CheckErrorMessage);
      // The error window is opened only when at least one row was added.
      if (dgvError.RowCount > 0) dwError.Open(TD.SandDock.WindowOpenMethod.OnScreenActivate);
    }

    private void CheckErrorMessage (object sender, WatchData.MessageEventArgs e)
    {
      // Cells are filled in the grid's column order: page, item, line, location, type and text.
      int r = dgvError.Rows.Add();
      DataGridViewRow row = dgvError.Rows[r];
      int c = 0;
      row.Cells[c++].Value = e.Page;
      row.Cells[c++].Value = e.Item;
      // A negative line marks an error on the page itself and is shown as the word Page.
      row.Cells[c++].Value = (e.Line >= 0) ? e.Line.ToString() : "Page";
      row.Cells[c++].Value = e.Location;
      row.Cells[c++].Value = e.Type;
      row.Cells[c].Value = e.Text;
    }

    private void OpenPageFromError (DataGridViewRow row)
    {
      if (!ReferenceEquals(row, null))
      {
        // Reads back the cells written by CheckErrorMessage: the page name, the line and the
        // location, where the location is the file data name used to find the engineering
        // document.
        string page = row.Cells[0].Value.ToString();
        // The line text is converted with 0 as the fallback argument.
        int item = ConvertString.ToInt32(row.Cells[2].Value.ToString(), 0);
        string path = row.Cells[3].Value.ToString();
	      WatchPageEngineeringControl uc = GetEngineeringData(path);
	      if (!ReferenceEquals(uc, null))
	      {
	        TD.SandDock.TabbedDocument tab = (uc.Parent as TD.SandDock.TabbedDocument);
          if (!ReferenceEquals(tab, null))
          {
            tab.Open();
            tab.BringToFront();
          }
	        WatchPageControl ctrl = uc.ShowPage(page);
          if (!ReferenceEquals(ctrl, null))
	        {
            if (item > 0) ctrl.SelectItem(item - 1);
            else ctrl.EditPage();
	        }
	      }
      }
    }

    private void dgvError_CellMouseClick (object sender, DataGridViewCellMouseEventArgs e)
    {
      // Header clicks give a negative row index and are ignored.
      if (e.RowIndex >= 0) OpenPageFromError(dgvError.Rows[e.RowIndex]);
    }

    private void dgvError_KeyDown (object sender, KeyEventArgs e)
    {
      // Return opens the current row, and the key is marked handled so the grid does no default
      // processing of it.
      if (e.KeyCode == Keys.Return) { OpenPageFromError(dgvError.CurrentRow); e.Handled = true; }
    }

    private void CreateNavigation ()
    {
      // The navigation tree gets its own manager on the shared data, with Engineering false, and
      // takes the current security, home and object settings.
      WatchPageNavigationControl uc = new WatchPageNavigationControl
      {
        Text = "Navigation",
        Dock = DockStyle.Fill,
        Manager = new WatchPageManager
        {
          Data = Data,
          Online = Online,
          Service = Service,
          Engineering = false,
          StateImageList = imlItem,
          SecurityDescriptions = SecurityDescriptions,
          SecurityVisible = SecurityLevel,
          SecurityWrite = SecurityWrite,
          DefaultHome = DefaultHome,
          ObjectTypeInformation = ObjectTypeInformation,
          ObjectTypeDescription = ObjectTypeDescription,
          ObjectInstanceData = ObjectInstanceData,
	        ObjectInstanceDataDefault = ObjectInstanceDataDefault,
	        GlobalTextWindow = _globalTextWindow,
          GlobalText = Data.GlobalText,
	        HelpNamespace = HelpNamespace
	      },
        HelpNamespace = HelpNamespace
      };
      // InitControl runs before the manager events are wired, and LoadControl runs only after the
      // control is placed, so events raised while loading already reach these handlers.
      uc.InitControl();
      uc.Manager.ControlModified += ucWP_ControlModified;
      uc.Manager.ControlWarning += ucWP_ControlWarning;
      uc.Manager.ControlError += ucWP_ControlError;
      uc.Manager.ObjectIdSelect += ucWP_ObjectIdSelect;
      uc.Manager.UpdatePageItem += uc_UpdatePageItem;
      uc.Manager.UpdatePageLink += ucWP_UpdatePageLink;
      uc.Manager.UpdatePage += ucWP_UpdatePage;
      uc.Manager.GotoPage += GotoPage;
      uc.Manager.UpdateFileData += UpdateFileData;
      helpProvider.SetTopicId(uc, "10602");
      _navigation = uc;
      // Engineering documents created before this point get the new navigation as well.
      foreach (WatchPageEngineeringControl e in GetEngineeringControls()) e.Navigation = uc;
      // In service mode the view sits directly in this control; otherwise it becomes a tabbed
      // document.
      if (Service) Controls.Add(uc);
      else AddDocument(uc);
      uc.LoadControl();
    }

    private void CreateNavigationOnline ()
    {
      // Built like the navigation tree, but page jumps from it go to GotoPageOnline, and it is not
      // handed to the engineering documents.
      WatchPageNavigationOnlineControl uc = new WatchPageNavigationOnlineControl("127.0.0.1", 4242)
      {
        Text = "Navigation Online",
        Dock = DockStyle.Fill,
        Manager = new WatchPageManager
        {
          Data = Data,
          Online = Online,
          Service = Service,
          Engineering = false,
          StateImageList = imlItem,
          SecurityDescriptions = SecurityDescriptions,
          SecurityVisible = SecurityLevel,
          SecurityWrite = SecurityWrite,
          DefaultHome = DefaultHome,
          ObjectTypeInformation = ObjectTypeInformation,
          ObjectTypeDescription = ObjectTypeDescription,
          ObjectInstanceData = ObjectInstanceData,
	        ObjectInstanceDataDefault = ObjectInstanceDataDefault,
	        GlobalTextWindow = _globalTextWindow,
          GlobalText = Data.GlobalText,
          HelpNamespace = HelpNamespace
	      },
	      HelpNamespace = HelpNamespace
      };
      uc.InitControl();
      uc.Manager.ControlModified += ucWP_ControlModified;
      uc.Manager.ControlWarning += ucWP_ControlWarning;
      uc.Manager.ControlError += ucWP_ControlError;
      uc.Manager.ObjectIdSelect += ucWP_ObjectIdSelect;
      uc.Manager.UpdatePageItem += uc_UpdatePageItem;
      uc.Manager.UpdatePageLink += ucWP_UpdatePageLink;
      uc.Manager.UpdatePage += ucWP_UpdatePage;
      uc.Manager.GotoPage += GotoPageOnline;
      uc.Manager.UpdateFileData += UpdateFileData;
      helpProvider.SetTopicId(uc, "10602");
      _navigationOnline = uc;
      if (Service) Controls.Add(uc);
      else AddDocument(uc);
      uc.LoadControl();
    }

    private void InitFileData ()
    {
      // Finds the watch files in the working, common and system directories and loads them into
      // the model together with the language descriptions.
      WatchFile[] additionalFileNames = WatchData.GetFiles(WorkingDirectory, CommonDirectory, SystemDirectory, EditSystem);
      Data.InitFileData(additionalFileNames, LanguageDescriptions);
    }

    /// <summary>
    /// Create all engineering screens.
    /// </summary>
    private void CreateEngineering ()
    {
      // loaded becomes true when any document's LoadControl reports true, and only then are the
      // documents' texts merged into the catalog.
      bool loaded = false;
      TD.SandDock.DockControl lastActive = null;
      foreach (WatchFileData data in Data.FileData)
      {
	      // One engineering document per watch file, sharing the model but bound to its own
	      // FileData, with editing on and online off.
	      WatchPageEngineeringControl uc = new WatchPageEngineeringControl
	      {
	        Name = data.Name,
	        Text = data.Name,
	        TabIndex = 0,
	        Dock = DockStyle.Fill,
	        Manager = new WatchPageManager
	        {
 	          Data = Data,
            Online = false,
            Service = Service,
	          Engineering = true,
	          StateImageList = imlItem,
	          SecurityDescriptions = SecurityDescriptions,
	          SecurityVisible = SecurityLevel,
	          SecurityWrite = SecurityWrite,
	          DefaultHome = DefaultHome,
	          ObjectTypeInformation = ObjectTypeInformation,
	          ObjectTypeDescription = ObjectTypeDescription,
	          ObjectInstanceData = ObjectInstanceData,
		        ObjectInstanceDataDefault = ObjectInstanceDataDefault,
		        GlobalTextWindow = _globalTextWindow,
	          GlobalText = Data.GlobalText,
	          HelpNamespace = HelpNamespace,
	          FileData = data
	        },
	        LanguageDescriptions = LanguageDescriptions,
	        Navigation = _navigation,
	        HelpNamespace = HelpNamespace,
          FontDirectory = FontDirectory
        };
	      uc.InitControl();
	      uc.Manager.ControlModified += ucWP_ControlModified;
	      uc.Manager.ControlError += ucWP_ControlError;
	      uc.Manager.ControlWarning += ucWP_ControlWarning;
	      uc.Manager.UpdatePageItem += uc_UpdatePageItem;
	      uc.Manager.UpdatePageLink += ucWP_UpdatePageLink;
	      uc.Manager.ObjectIdSelect += ucWP_ObjectIdSelect;
	      uc.Manager.UndoModified += uc_UndoModified;
	      uc.Manager.UpdatePage += ucWP_UpdatePage;
	      uc.Manager.GotoPage += GotoPage;
	      uc.Manager.GotoPageSelect += GotoPageSelect;
	      uc.Manager.UpdateFileData += UpdateFileData;
	      // The document loads before it is added, so its content is in place when its tab opens.
	      if (uc.LoadControl()) loaded = true;
	      AddDocument(uc);
        // After each file whose Override is 0, the most recently activated window is remembered;
        // the last one remembered is reopened at the end.
        if (data.Override == 0) lastActive = _lastActivatedWindow;
	    }
	    if (loaded)
      {
        List<WatchPageEngineeringControl> engs = GetEngineeringControls().ToList();
        // Collects the language texts of every document that has content and merges them into the
        // catalog, which returns the merged map for the free text window.
        GlobalText[] allTexts = engs.Select(uc => uc.Manager.FileData.Languages).Where(gl => !ReferenceEquals(gl.Content, null)).ToArray();
        Dictionary<string, string[]> texts = _globalText.MergeContent(allTexts);
        _globalText.Filter();
        _globalTextWindow.Control.UpdateContent(texts);
      }
      // The model sorts its files and recomputes pages only after every document has been created.
      Data.SortFileData();
      Data.UpdatePages();
      if (!ReferenceEquals(lastActive, null)) lastActive.Open();
    }

    private void CreatePages ()
    {
      // Service mode pages view bound to the first file of the model; it is placed directly in
      // this control, not as a tabbed document.
      WatchPageFileControl uc = new WatchPageFileControl
      {
	      Name = "Pages",
	      Dock = DockStyle.Fill,
	      Manager = new WatchPageManager()
	      {
	        Data = Data,
	        Online = Online,
	        Service = Service,
	        Engineering = false,
	        StateImageList = imlItem,
	        SecurityDescriptions = SecurityDescriptions,
	        SecurityVisible = SecurityLevel,
	        SecurityWrite = SecurityWrite,
	        DefaultHome = DefaultHome,
	        ObjectTypeInformation = ObjectTypeInformation,
	        ObjectTypeDescription = ObjectTypeDescription,
	        ObjectInstanceData = ObjectInstanceData,
		      ObjectInstanceDataDefault = ObjectInstanceDataDefault,
		      GlobalTextWindow = _globalTextWindow,
		      GlobalText = Data.GlobalText,
	        HelpNamespace = HelpNamespace,
	        FileData = Data.FileData[0]
	      },
	      LanguageDescriptions = LanguageDescriptions,
	      HelpNamespace = HelpNamespace,
	      FontDirectory = FontDirectory
      };
      uc.InitControl();
      uc.Manager.ControlModified += ucWP_ControlModified;
      uc.Manager.ControlWarning += ucWP_ControlWarning;
      uc.Manager.ControlError += ucWP_ControlError;
      uc.Manager.ObjectIdSelect += ucWP_ObjectIdSelect;
      uc.Manager.UndoModified += uc_UndoModified;
      uc.Manager.UpdatePageItem += uc_UpdatePageItem;
      uc.Manager.UpdatePageLink += ucWP_UpdatePageLink;
      uc.Manager.UpdatePage += ucWP_UpdatePage;
      uc.Manager.GotoPage += GotoPage;
      uc.Manager.UpdateFileData += UpdateFileData;
      helpProvider.SetTopicId(uc, "10610");
      _pages = uc;
      Controls.Add(uc);
      uc.LoadControl();
    }

    private void InitGlobalText ()
    {
      // Catalog view with filtering turned on, pattern keys enabled and an empty key.
      _globalText = new GlobalTextControl
      {
        Name = "GlobalText",
        Dock = DockStyle.Fill,
        EnableFilter = true,
        KeyWithPattern = true,
        Key = string.Empty
      };
      helpProvider.SetTopicId(_globalText, "10604");
      // The model's global text is configured and loaded before the views copy its file list and
      // content.
      Data.GlobalText.LanguageDescriptions = LanguageDescriptions;
      Data.GlobalText.TextFiles = GlobalTextFiles;
      Data.SetGlobalText();
      _globalText.TextFiles = Data.GlobalText.TextFiles;
      _globalText.UpdateContent(Data.GlobalText.Content);
      _globalText.Filter();
      dwGlobalText.Controls.Add(_globalText);
      // The free window gets the same content through its own control.
      _globalTextWindow = new GlobalTextWindow();
      _globalTextWindow.TextFiles = Data.GlobalText.TextFiles;
      _globalTextWindow.Control.UpdateContent(Data.GlobalText.Content);
    }

    private void AddDocument (Control uc)
    {
      // Wraps a view in a tabbed document that can float or tab but cannot dock to an edge. The
      // user cannot close it, and when code closes it, as ClearPages does, it is disposed.
      TD.SandDock.TabbedDocument doc = new TD.SandDock.TabbedDocument(sandDockManager, uc, uc.Text)
      {
        Name = uc.Name,
        AllowClose = false,
        CloseAction = TD.SandDock.DockControlCloseAction.Dispose,
        DockingRules =
        {
          AllowDockTop = false,
          AllowDockBottom = false,
          AllowDockLeft = false,
          AllowDockRight = false,
          AllowFloat = true,
          AllowTab = true
        },
        FloatingSize = new Size(820, 800)
      };
      doc.Open();
    }

    /// <summary>
    /// Get list of all tabbed document windows.
    /// </summary>
    /// <returns></returns>
    private IEnumerable<TD.SandDock.DockControl> GetTabbedDocuments ()
    {
      // Collects the documents in the document area plus floating windows that are tabbed
      // documents, so floated pages are still found.
      List<TD.SandDock.DockControl> dwLeft = new List<TD.SandDock.DockControl>();
      dwLeft.AddRange(sandDockManager.GetDockControls(TD.SandDock.DockSituation.Document));
      dwLeft.AddRange(sandDockManager.GetDockControls(TD.SandDock.DockSituation.Floating).OfType<TD.SandDock.TabbedDocument>());
      return dwLeft;
    }

    /// <summary>
    /// Get the navigation window from the tabbed documents.
    /// </summary>
    /// <returns></returns>
    private WatchPageNavigationControl GetNavigationControl ()
    {
      // The cached tree is preferred; the search covers the case where it is not set.
      if (!ReferenceEquals(_navigation, null)) return _navigation;
      return GetTabbedDocuments().SelectMany(td => td.Controls.OfType<WatchPageNavigationControl>()).FirstOrDefault();
    }

    private WatchPageNavigationControl GetSelectedNavigationControl ()
    {
      // Looks only in the last activated window, which can give null even when a navigation
      // exists; before any activation the cached tree is used.
      return !ReferenceEquals(_lastActivatedWindow, null) ? _lastActivatedWindow.Controls.OfType<WatchPageNavigationControl>().FirstOrDefault() : _navigation;
    }

    private WatchPageNavigationOnlineControl GetNavigationOnlineControl ()
    {
      if (!ReferenceEquals(_navigationOnline, null)) return _navigationOnline;
      return GetTabbedDocuments().SelectMany(td => td.Controls.OfType<WatchPageNavigationOnlineControl>()).FirstOrDefault();
    }

    /// <summary>
    /// Get the engineering list windows from the tabbed documents.
    /// </summary>
    /// <returns></returns>
    private IEnumerable<WatchPageEngineeringControl> GetEngineeringControls ()
    {
      // The query is lazy and walks the documents again each time it is enumerated; SetProperties
      // and CreateEngineering take a list once.
      return GetTabbedDocuments().SelectMany(td => td.Controls.OfType<WatchPageEngineeringControl>());
    }

    private WatchPageEngineeringControl GetSelectedEngineeringControl ()
    {
      // Null before any window has been activated, or when the active window holds no engineering
      // document.
      return !ReferenceEquals(_lastActivatedWindow, null)
	           ? _lastActivatedWindow.Controls.OfType<WatchPageEngineeringControl>().FirstOrDefault()
	           : null;
    }

    private WatchPageEngineeringControl GetEngineeringData (string data)
    {
      // Matches the document's file data name using a culture-invariant, case-insensitive
      // comparison; null when nothing matches.
      return GetEngineeringControls().FirstOrDefault(uc => string.Equals(uc.Manager.FileData.Name, data, StringComparison.InvariantCultureIgnoreCase));
    }

    private void StartFiles ()
    {
      // With a pages view only that view is started and asked to show a page with no name;
      // otherwise the navigation, the online navigation and the engineering documents start.
      if (!ReferenceEquals(_pages, null))
      {
        _pages.Manager.Online = Online;
	      _pages.Manager.SetInterface(_com);
	      _pages.Start();
	      _pages.ShowPage(null);
      }
      else
      {
        WatchPageNavigationControl nav = GetNavigationControl();
        if (!ReferenceEquals(nav, null))
        {
	        nav.Manager.Online = Online;
	        nav.Manager.SetInterface(_com);
	        nav.Start();
        }
        WatchPageNavigationOnlineControl navOnline = GetNavigationOnlineControl();
        // The online navigation runs only while online; offline it is hidden and stopped.
        if (Online)
        {
          if (!ReferenceEquals(navOnline, null))
	        {
            navOnline.Visible = true;
            navOnline.Manager.Online = Online;
            navOnline.Manager.Language = _language;
            navOnline.Manager.EngineeringUnit = _engUnit;
	          navOnline.Manager.SetInterface(_com);
	          // The major version is the text before the first dot. "11.2" gives 11 and starts the
	          // view, while "10.4" gives 10, so the view is hidden and stopped with restart set.
	          var version = int.Parse(navOnline.Manager.BspVersion.Trim().Split(".".ToCharArray())[0]);
            if (version >= 11) navOnline.Start();
            else { navOnline.Visible = false; navOnline.Stop(restart: true); }
	        }
        }
        else if (!ReferenceEquals(navOnline, null))
        {
          navOnline.Visible = false;
          navOnline.Stop();
        }
        foreach (WatchPageEngineeringControl uc in GetEngineeringControls())
        {
          // Engineering documents always start offline, whatever Online says.
          uc.Manager.Online = false;
          uc.Start();
        }
      }
    }

    private void InitSecurityLevels ()
    {
      // Both combo boxes get the same level list.
      Functions.SetSecurityLevels(SecurityDescriptions, cbLevelVisible);
      Functions.SetSecurityLevels(SecurityDescriptions, cbLevelWrite);
    }

    private void StopFiles ()
    {
      WatchPageNavigationControl nav = GetNavigationControl();
      if (!ReferenceEquals(nav, null)) nav.Stop();
      WatchPageNavigationOnlineControl navOnline = GetNavigationOnlineControl();
      if (!ReferenceEquals(navOnline, null)) navOnline.Stop();
      foreach (WatchPageEngineeringControl uc in GetEngineeringControls()) uc.Stop();
      if (!ReferenceEquals(_pages, null)) _pages.Stop();
    }

    private void ClearPages ()
    {
      // The navigation tree and the pages view are removed and disposed, then every tabbed
      // document is closed, which AddDocument set up to dispose it.
      if (!ReferenceEquals(_navigation, null))
      {
        Controls.Remove(_navigation);
        _navigation.Dispose();
        _navigation = null;
      }
      if (!ReferenceEquals(_pages, null))
      {
        Controls.Remove(_pages);
        _pages.Dispose();
        _pages = null;
      }
      foreach (TD.SandDock.TabbedDocument doc in sandDockManager.GetDockControls().OfType<TD.SandDock.TabbedDocument>()) doc.Close();
    }

    private void SetProperties (bool update)
    {
      // The document list is taken once, so both loops see the same documents.
      List<WatchPageEngineeringControl> engs = GetEngineeringControls().ToList();
      foreach (WatchPageEngineeringControl uc in engs)
      {
        // With update set, each view is stopped before its manager gets the new values and is
        // refreshed afterwards; without it, only the values are copied.
        if (update) uc.Stop();
        uc.Manager.SecurityDescriptions = SecurityDescriptions;
        uc.Manager.SecurityVisible = SecurityLevel;
        uc.Manager.SecurityWrite = SecurityWrite;
        uc.Manager.DefaultHome = DefaultHome;
        uc.Manager.ObjectTypeInformation = ObjectTypeInformation;
        uc.Manager.ObjectTypeDescription = ObjectTypeDescription;
        uc.Manager.ObjectInstanceData = ObjectInstanceData;
        uc.Manager.ObjectInstanceDataDefault = ObjectInstanceDataDefault;
        if (update) uc.Manager.Update();
      }
      WatchPageNavigationControl nav = GetNavigationControl();
      if (!ReferenceEquals(nav, null))
      {
        if (update) nav.Stop();
	      nav.Manager.SecurityDescriptions = SecurityDescriptions;
	      nav.Manager.SecurityVisible = SecurityLevel;
	      nav.Manager.SecurityWrite = SecurityWrite;
	      nav.Manager.DefaultHome = DefaultHome;
	      nav.Manager.ObjectTypeInformation = ObjectTypeInformation;
        nav.Manager.ObjectTypeDescription = ObjectTypeDescription;
        nav.Manager.ObjectInstanceData = ObjectInstanceData;
    	  nav.Manager.ObjectInstanceDataDefault = ObjectInstanceDataDefault;
	      if (update) nav.UpdateControl();
	    }
      // The documents' page lists are filled after the navigation has been updated.
      foreach (WatchPageEngineeringControl uc in engs) uc.FillPages();
      if (!ReferenceEquals(_pages, null))
      {
        if (update) _pages.Stop();
	      _pages.Manager.SecurityDescriptions = SecurityDescriptions;
	      _pages.Manager.SecurityVisible = SecurityLevel;
	      _pages.Manager.SecurityWrite = SecurityWrite;
	      _pages.Manager.DefaultHome = DefaultHome;
	      _pages.Manager.ObjectTypeInformation = ObjectTypeInformation;
        _pages.Manager.ObjectTypeDescription = ObjectTypeDescription;
        _pages.Manager.ObjectInstanceData = ObjectInstanceData;
        _pages.Manager.ObjectInstanceDataDefault = ObjectInstanceDataDefault;
	      if (update) _pages.UpdateControl();
	    }
    }

    #endregion

    #region Form

    private void WatchPagesControl_Load (object sender, EventArgs e)
    {
    }

    private void WatchPagesControl_Enter (object sender, EventArgs e)
    {
      // Reassigning true raises ControlModified again, so the host hears about unsaved changes
      // each time focus enters this control.
      if (Modified) Modified = true;
    }

    private void ctxError_Opening (object sender, CancelEventArgs e)
    {
    }

    private void mnuErrorRefresh_Click (object sender, EventArgs e)
    {
      // Rebuilds the error list on demand from the refresh menu item, which also answers to F5.
      CheckError();
    }

    #endregion

    #region Event Handler

    private void ucWP_ControlModified (object sender, ModifiedEventArgs e)
    {
      // Any change reported by a child manager marks this control modified.
      Modified = true;
    }

    private void ucWP_ControlWarning (object sender, ErrorMessageEventArgs e)
    {
      // Warnings, errors and object selections are passed on with the child as sender.
      if (!ReferenceEquals(ControlWarning, null)) ControlWarning(sender, e);
    }

    private void ucWP_ControlError (object sender, ErrorMessageEventArgs e)
    {
      if (!ReferenceEquals(ControlError, null)) ControlError(sender, e);
    }

    private void ucWP_ObjectIdSelect (object sender, ObjectId.ObjectEventArgs e)
    {
      if (!ReferenceEquals(ObjectIdSelect, null)) ObjectIdSelect(sender, e);
    }

    private void uc_UpdatePageItem (object sender, WatchPageControl.WatchItemEventArgs e)
    {
      // Only item changes from engineering documents invalidate the item in the navigation tree.
      if (sender is WatchPageEngineeringControl)
      {
        WatchPageNavigationControl nav = GetNavigationControl();
        if (!ReferenceEquals(nav, null)) nav.Manager.Invalidate(e.Item);
      }
    }

    private void UpdateFileData (object sender, WatchPageControl.WatchPageEventArgs e)
    {
      // The path is matched as a file data name, and the matching document refreshes itself.
      WatchPageEngineeringControl eng = GetEngineeringData(e.Path);
      if (!ReferenceEquals(eng, null)) eng.UpdateControl();
    }

    private void GotoPage (object sender, WatchPageControl.WatchPageEventArgs e)
    {
      // The page name is the first part of the pair from NameFromPathObject, or empty when the
      // path yields nothing.
      var pagePath = WatchData.NameFromPathObject(e.Path);
      var pageName = ReferenceEquals(pagePath, null) ? String.Empty : pagePath.Item1;
      e.Page = Data.GetPage(pageName);
      // Nothing moves while _init is set or when no page has that name, but e.Page is still set
      // for the caller.
      if (!_init && !ReferenceEquals(e.Page, null))
      {
        WatchPageNavigationControl nav = sender as WatchPageNavigationControl;
        WatchPageEngineeringControl eng = sender as WatchPageEngineeringControl;
        // Toggle swaps the target: a plain jump from the navigation, or a toggled jump from a
        // document, selects the page in the navigation tree.
        if ((!ReferenceEquals(nav, null) && !e.Toggle) || (!ReferenceEquals(eng, null) && e.Toggle))
        {
          WatchPageNavigationControl ctrl = GetNavigationControl();
          if (!ReferenceEquals(ctrl, null))
          {
	          WatchNode.PageType type;
	          string path = TreePath(e, pageName, out type);
            // The path returned by SelectTree is the one that gets shown.
            path = ctrl.SelectTree(path, type);
            ctrl.SetPage(path);
            TD.SandDock.DockControl tab = ctrl.Parent as TD.SandDock.DockControl;
            if (!ReferenceEquals(tab, null))
            {
              tab.Open();
              tab.BringToFront();
            }
          }
        }
        // The reverse case, a plain jump from a document or a toggled one from the navigation,
        // opens the page in its file's engineering document.
        if ((!ReferenceEquals(eng, null) && !e.Toggle) || (!ReferenceEquals(nav, null) && e.Toggle)) ShowFilePage(e.Path);
        // The host is told to recheck undo state after a jump.
        OnUndoModified();
      }
    }

    private void GotoPageOnline (object sender, WatchPageControl.WatchPageEventArgs e)
    {
      var pagePath = WatchData.NameFromPathObject(e.Path);
      var pageName = ReferenceEquals(pagePath, null) ? String.Empty : pagePath.Item1;
      e.Page = Data.GetPage(pageName);
      // Online jumps only move the online view, and toggled jumps are ignored.
      WatchPageNavigationOnlineControl ctrl = GetNavigationOnlineControl();
      if (!_init && !ReferenceEquals(e.Page, null) && !e.Toggle && !ReferenceEquals(ctrl, null))
      {
        WatchNode.PageType type;
        string path = TreePath(e, pageName, out type);
        ctrl.ShowPage(path, type);
      }
    }

    /// <summary>
    /// The tree path and node type of the page a jump names. For an inherited page that names its
    /// inheritor, the tree path has the form "page|inherit" and uses the InheritedPage node type.
    /// </summary>
    private static string TreePath (WatchPageControl.WatchPageEventArgs e, string pageName, out WatchNode.PageType type)
    {
      // Both the inherited flag and a named inheritor are needed; for a page Motor with inheritor
      // Pump the path is Motor|Pump.
      bool inherited = e.Page.Inherited && !ReferenceEquals(e.Inherit, null);
      type = inherited ? WatchNode.PageType.InheritedPage : WatchNode.PageType.Page;
      return inherited ? pageName + '|' + e.Inherit : pageName;
    }

    private void GotoPageSelect (object sender, WatchPageControl.WatchPageEventArgs e)
    {
      // The path here is a plain page name and is passed straight to GetPage.
      e.Page = Data.GetPage(e.Path);
      WatchPageEngineeringControl eng = GetEngineeringData(e.Page.FileData);
      // Items are selected only when the jump names items and the page's file has an engineering
      // document.
      if (!ReferenceEquals(e.Item, null) && !ReferenceEquals(eng, null))
      {
        TD.SandDock.TabbedDocument tab = (eng.Parent as TD.SandDock.TabbedDocument);
        if (!ReferenceEquals(tab, null))
        {
          tab.Open();
          tab.BringToFront();
        }
        WatchPageControl ctrl = eng.ShowPage(e.Path);
        if (!ReferenceEquals(ctrl, null)) ctrl.SelectItems(e.Item);
      }
    }

    private void ucWP_UpdatePage (object sender, WatchPageControl.WatchPageEventArgs e)
    {
      if (!_init)
      {
        // An empty path refreshes everything through UpdatePages.
        if (String.IsNullOrEmpty(e.Path))
        {
          UpdatePages();
          return;
        }
        e.Page = Data.GetPage(e.Path);
        // A change from an engineering document recomputes pages and, if the catalog reported
        // changes, reloads both catalog views from the model.
        if (sender is WatchPageEngineeringControl)
        {
          Data.UpdatePages();
          if (_globalText.Modified)
          {
            _globalText.UpdateContent(Data.GlobalText.Content);
            _globalText.Filter();
            _globalTextWindow.Control.UpdateContent(Data.GlobalText.Content);
            _globalText.Modified = false;
          }
        }
        WatchPageNavigationControl nav = GetNavigationControl();
        if (!ReferenceEquals(nav, null))
        {
          // The changed page and the pages referring to it are reloaded in the navigation and in
          // every document, and their lists are refilled.
          nav.Manager.Load(e.Path);
          nav.Manager.LoadReference(e.Path);
          nav.FillPages();
        }
        foreach (WatchPageEngineeringControl uc in GetEngineeringControls())
        {
          uc.UpdateText();
          uc.Manager.Load(e.Path);
          uc.Manager.LoadReference(e.Path);
          uc.FillPages();
        }
      }
    }

    private void ucWP_UpdatePageLink (object sender, WatchPageControl.WatchPageEventArgs e)
    {
      if (!_init)
      {
        // Only references to the page are reloaded, first in the documents and then in the
        // navigation.
        e.Page = Data.GetPage(e.Path);
        foreach (WatchPageEngineeringControl uc in GetEngineeringControls()) uc.Manager.LoadReference(e.Path);
        WatchPageNavigationControl nav = GetNavigationControl();
        if (!ReferenceEquals(nav, null)) nav.Manager.LoadReference(e.Path);
      }
    }

    private void uc_UndoModified (object sender, ModifiedEventArgs e)
    {
      // Passed on with this control as sender, unlike the other forwarded events.
      if (!ReferenceEquals(UndoModified, null)) UndoModified(this, e);
    }

    #endregion

    #region Data

    private void UpdatePages ()
    {
      // The model recomputes pages first; in service mode only the navigation is refreshed
      // afterwards.
      Data.UpdatePages();
      if (!Service)
      {
        // The catalog views reload only when the catalog has reported changes, and its flag is
        // then cleared.
        if (_globalText.Modified)
        {
          _globalText.UpdateContent(Data.GlobalText.Content);
          _globalText.Filter();
          _globalTextWindow.Control.UpdateContent(Data.GlobalText.Content);
          _globalText.Modified = false;
        }
        foreach (WatchPageEngineeringControl uc in GetEngineeringControls()) uc.Manager.Update();
      }
      WatchPageNavigationControl nav = GetNavigationControl();
      if (!ReferenceEquals(nav, null))
      {
        nav.Manager.Update();
        nav.FillPages();
      }
      if (!Service)
      {
        // The documents' page lists are filled after the navigation has refilled.
        foreach (WatchPageEngineeringControl uc in GetEngineeringControls()) uc.FillPages();
      }
    }

    private void ShowFilePage (string path)
    {
      var pagePath = WatchData.NameFromPathObject(path);
      // Service mode, and paths without a page name, do nothing.
      if (ReferenceEquals(pagePath, null) || Service) return;
      WatchFileData data = Data.GetFileDataForPage(pagePath.Item1);
      if (ReferenceEquals(data, null)) return;
      WatchPageEngineeringControl uc = GetEngineeringData(data.Name);
      if (ReferenceEquals(uc, null)) return;
      // The pages view, if any, is taken out of this control before the document shows the page.
      if (!ReferenceEquals(_pages, null)) Controls.Remove(_pages);
      uc.ShowPage(pagePath.Item1);
      TD.SandDock.DockControl tab = uc.Parent as TD.SandDock.DockControl;
      if (ReferenceEquals(tab, null)) return;
      tab.Open();
      tab.BringToFront();
    }

    #endregion

    #region Import

    private void LoadImportConfig ()
    {
      // Reads the import settings from WP_HMI.xml in the working directory; a missing file or a
      // missing root leaves the text boxes as they are.
      const string fileName = "WP_HMI.xml";
      string path = Path.Combine(WorkingDirectory, fileName);
      if (!File.Exists(path)) return;
      // Setting XmlResolver to null stops the loader from resolving external resources.
      XmlDocument xml = new XmlDocument { PreserveWhitespace = false, XmlResolver = null };
      xml.Load(path);
      XmlElement root = xml.DocumentElement;
      if (object.ReferenceEquals(null, root)) return;
      for (XmlNode child = root.FirstChild; !object.ReferenceEquals(null, child); child = child.NextSibling)
      {
        string value = child.InnerText.Trim();
        // Only EnableEnumeration and MaxPage are read; other elements, such as those
        // SaveImportConfig writes with fixed values, are skipped.
        switch (child.Name)
        {
          case "EnableEnumeration": tbEnableEnum.Text = value; break;
          case "MaxPage": tbMaxPage.Text = value; break;
        }
      }
    }

    private void SaveImportConfig ()
    {
      // Rewrites the whole file each time: three fixed entries followed by the two trimmed text
      // box values.
      XmlDocument xml = new XmlDocument { PreserveWhitespace = false };
      xml.AppendChild(xml.CreateXmlDeclaration("1.0", "utf-8", string.Empty));
      XmlNode root = xml.AppendChild(xml.CreateElement("Import"));
      root.AppendChild(xml.CreateElement("FileDataName")).InnerText = "Project";
      root.AppendChild(xml.CreateElement("OverrideLevel")).InnerText = "0";
      root.AppendChild(xml.CreateElement("PageSeed")).InnerText = "1";
      root.AppendChild(xml.CreateElement("EnableEnumeration")).InnerText = tbEnableEnum.Text.Trim();
      root.AppendChild(xml.CreateElement("MaxPage")).InnerText = tbMaxPage.Text.Trim();
      string path = Path.Combine(WorkingDirectory, "WP_HMI.xml");
      xml.Save(path);
    }

    private void StartImport ()
    {
      // Import needs the default instance data; without it the user is told to connect, and
      // nothing changes.
      if (ReferenceEquals(null, ObjectInstanceDataDefault))
      {
        MessageBox.Show(string.Format("Cannot import HMI database!{0}Please connect to controller.", Environment.NewLine), Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
        return;
      }
      // No is the default button, and choosing it cancels the import.
      if (DialogResult.No == MessageBox.Show(string.Format("Import file exists.{0}Mapping will be disabled for pages by default.{0}Overwrite?", Environment.NewLine), Text,
                                             MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)) return;
      Cursor previous = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      // The configuration is written first so the file matches the text boxes. The views are then
      // stopped and cleared, the host performs the import through DatabaseImport, and everything
      // is loaded, set up and started again.
      SaveImportConfig();
      Stop();
      ClearPages();
      OnDatabaseImport();
      LoadControl();
      Settings();
      Start();
      Cursor.Current = previous;
    }
    
    #endregion

    #region Settings

    private void cbLevelVisible_SelectedIndexChanged (object sender, EventArgs e)
    {
      // Level changes go to the model and refresh all pages.
      if (_init) return;
      UpdateSettings();
      UpdatePages();
      Modified = true;
    }

    private void cbLevelWrite_SelectedIndexChanged (object sender, EventArgs e)
    {
      if (_init) return;
      UpdateSettings();
      UpdatePages();
      Modified = true;
    }

    private void cbHome_SelectedIndexChanged (object sender, EventArgs e)
    {
      // A new home page is stored and copied into the managers without stopping them.
      if (_init) return;
      UpdateSettings();
      SetProperties(false);
      Modified = true;
    }

    private void btnImport_Click (object sender, EventArgs e)
    {
      StartImport();
    }

    private void MappingCheckedChanged (object sender, EventArgs e)
    {
      // Mapping changes only reach the model; pages are not refreshed.
      if (_init) return;
      UpdateSettings();
      Modified = true;
    }

    private void tbEnableEnum_TextChanged (object sender, EventArgs e)
    {
      // These two values are stored only through SaveImportConfig, so a change here just marks the
      // control modified.
      if (!_init) Modified = true;
    }
    
    private void tbMaxPage_TextChanged (object sender, EventArgs e)
    {
      if (!_init) Modified = true;
    }

    private void tbFormat_TextChanged (object sender, EventArgs e)
    {
      // Each format edit is written to the model, and the preview is recomputed.
      if (_init) return;
      UpdateSettings();
      TestFormat();
      Modified = true;
    }

    private void tbHigh_TextChanged (object sender, EventArgs e)
    {
      if (_init) return;
      UpdateSettings();
      TestFormat();
      Modified = true;
    }

    private void tbThreshold2_TextChanged (object sender, EventArgs e)
    {
      if (_init) return;
      UpdateSettings();
      TestFormat();
      // The label after the last threshold box repeats its text, closing the range row.
      lblThreshold2.Text = tbThreshold2.Text;
      Modified = true;
    }

    private void TestFormat ()
    {
      double tvalue;
      // Nothing happens unless the test value parses, in which case the previews keep their old
      // text.
      if (ConvertString.ToDouble(tbTest.Text, out tvalue))
      {
        // The enumeration preview uses the test value and the dimension text.
        string enumeration = RainbowData.Functions.FormatString(FormatEnumeration, tvalue, tbDimension.Text);
        lblEnumPreview.Text = enumeration;
        double highlimit;
        // A missing or unparsable high limit falls back to the test value.
        if (!ConvertString.ToDouble(tbHigh.Text, out highlimit)) highlimit = tvalue;
        string p = FormatValue3;
        // The first threshold that the high limit stays below picks the format, and Value3 is used
        // when it reaches all three. With thresholds 10, 100 and 1000, a high limit of 50 picks
        // Value1 and 1000 picks Value3.
        if (highlimit < FormatThreshold0) p = FormatValue0;
        else if (highlimit < FormatThreshold1) p = FormatValue1;
        else if (highlimit < FormatThreshold2) p = FormatValue2;
        // The plain preview is formatted with an empty dimension.
        string w = RainbowData.Functions.FormatString(p, tvalue, string.Empty);
        lblValuePreview.Text = w;
        string d = FormatValueDimension3;
        // The dimension formats are chosen by the same thresholds.
        if (highlimit < FormatThreshold0) d = FormatValueDimension0;
        else if (highlimit < FormatThreshold1) d = FormatValueDimension1;
        else if (highlimit < FormatThreshold2) d = FormatValueDimension2;
        string f = RainbowData.Functions.FormatString(d, tvalue, tbDimension.Text);
        lblValueDimPreview.Text = f;
      }
    }

    #endregion

    #region WindowSystem

    private void sandDockManager_DockControlActivated (object sender, TD.SandDock.DockControlEventArgs e)
    {
      // Tracks the active window for undo, redo and the window menus, and has the host recheck
      // undo state.
      _lastActivatedWindow = e.DockControl;
      OnUndoModified();
    }

    private void sandDockManager_DockControlClosing (object sender, TD.SandDock.DockControlClosingEventArgs e)
    {
    }

    private void sandDockManager_ShowControlContextMenu (object sender, TD.SandDock.ShowControlContextMenuEventArgs e)
    {
      TD.SandDock.DockControl window = e.DockControl;
      // Tabbed documents get the float/dock menu; other dock windows get the float/dock/auto hide
      // menu.
      if (window is TD.SandDock.TabbedDocument) ctxDocMenu.Show(window, e.Position);
      else ctxWindow.Show(window, e.Position);
    }

    private void ctxWindow_Opening (object sender, CancelEventArgs e)
    {
      // Dock is offered only to floating windows, Float and Auto Hide only to docked ones, and the
      // check mark shows whether the window is collapsed.
      bool docked = (_lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Docked);
      btnDock.Visible = (_lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Floating);
      btnFloat.Visible = docked;
      btnAutoHide.Visible = docked;
      btnAutoHide.Checked = _lastActivatedWindow.Collapsed;
    }

    private void btnFloat_Click (object sender, EventArgs e)
    {
      if (!ReferenceEquals(null, _lastActivatedWindow) && (_lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Docked))
      {
        // The window is expanded before it floats.
        _lastActivatedWindow.Collapsed = false;
        _lastActivatedWindow.OpenFloating();
      }
    }

    private void btnDock_Click (object sender, EventArgs e)
    {
      if (!ReferenceEquals(null, _lastActivatedWindow) && (_lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Floating))
        _lastActivatedWindow.OpenDocked(TD.SandDock.WindowOpenMethod.OnScreenActivate);
    }

    private void btnAutoHide_Click (object sender, EventArgs e)
    {
      // Toggles the collapsed state of the last activated window.
      if (!ReferenceEquals(null, _lastActivatedWindow)) _lastActivatedWindow.Collapsed = !_lastActivatedWindow.Collapsed;
    }

    private void ctxDocMenu_Opening (object sender, CancelEventArgs e)
    {
      ContextMenuStrip ctx = sender as ContextMenuStrip;
      if (ctx != null)
      {
        // The document the menu was opened on becomes the target of the menu's commands.
        TD.SandDock.TabbedDocument doc = (ctx.SourceControl as TD.SandDock.TabbedDocument);
        if (doc != null)
        {
          _lastActivatedWindow = doc;
          mnuDockTab.Visible = (doc.DockSituation == TD.SandDock.DockSituation.Floating);
          mnuFloatTab.Visible = (doc.DockSituation == TD.SandDock.DockSituation.Document);
        }
      }
    }

    private void mnuFloatTab_Click (object sender, EventArgs e)
    {
      // Only a document in the document area can float.
      if (!ReferenceEquals(null, _lastActivatedWindow) && (_lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Document)) _lastActivatedWindow.OpenFloating();
    }

    private void mnuDockTab_Click (object sender, EventArgs e)
    {
      // A floating document goes back to the centre area.
      if (!ReferenceEquals(null, _lastActivatedWindow) && (_lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Floating))
        _lastActivatedWindow.OpenDocked(TD.SandDock.ContainerDockLocation.Center, TD.SandDock.WindowOpenMethod.OnScreenActivate);
    }

    #endregion
    # region Event

    private void OnDatabaseImport ()
    {
      // The handler is copied to a local before the check, so it stays the same between the test
      // and the call.
      EventHandler ev = DatabaseImport;
      if (!ReferenceEquals(ev, null)) ev(this, EventArgs.Empty);
    }

    private bool OnControlModified (bool modified)
    {
      EventHandler<ModifiedEventArgs> ev = ControlModified;
      // Without subscribers the value is kept as given; false is kept without raising the event.
      if (ReferenceEquals(ev, null)) return modified;
      if (!modified) return false;
      ModifiedEventArgs e = new ModifiedEventArgs(true);
      // Subscribers receive Modified true and may change it, and their answer is what gets stored.
      ev(this, e);
      return e.Modified;
    }

    private void OnUndoModified ()
    {
      EventHandler<ModifiedEventArgs> ev = UndoModified;
      if (ReferenceEquals(ev, null)) return;
      // Raised with Modified true whenever the active window changes or a page jump completes.
      ev(this, new ModifiedEventArgs(true));
    }

    #endregion
  }
}
