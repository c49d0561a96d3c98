using RAINBOWCOMHANDLERLib;
using RainbowData;
using SeldeVia;
using System;
using System.IO;
using System.Windows.Forms;

namespace Host
{
	/// <summary>
	/// Example host: connects to the controller, reads its data and shows each module of SeldeVia on a tab.
	/// Command line: Host.exe [working folder] [device file]. The working folder defaults to Work beside
	/// the program, which holds sample text files; without a device file the stand-in takes
	/// RAINBOW_DEVICE or its sample device.
	/// </summary>
	public sealed class HostForm : Form
	{
		/// <summary>
		/// Communication object.
		/// </summary>
		private readonly RainbowCommunication _com = new RainbowCommunication();

		/// <summary>
		/// Working folder of the modules' files.
		/// </summary>
		private readonly string _folder;

		/// <summary>
		/// Device data.
		/// </summary>
		private readonly CacheFiles _cache = new CacheFiles();

		/// <summary>
		/// Object browser, the target of the modules' ObjectIdSelect.
		/// </summary>
		private readonly ObjectBrowserControl _browser = new ObjectBrowserControl();

		/// <summary>
		/// Calendars, the target of the schedulers' ControlCalendar.
		/// </summary>
		private readonly CalendarsControl _calendars = new CalendarsControl();

		/// <summary>
		/// Schedulers.
		/// </summary>
		private readonly SchedulersControl _schedulers = new SchedulersControl();

		/// <summary>
		/// Watch pages.
		/// </summary>
		private readonly WatchPagesControl _watch = new WatchPagesControl();

		/// <summary>
		/// Text catalog.
		/// </summary>
		private readonly GlobalTextControl _texts = new GlobalTextControl();

		/// <summary>
		/// HMI language table.
		/// </summary>
		private readonly HmiLanguageControl _hmi = new HmiLanguageControl();

		/// <summary>
		/// Mapping editor.
		/// </summary>
		private readonly MappingEditControl _mapping = new MappingEditControl();

		/// <summary>
		/// Languages of the text files.
		/// </summary>
		private static readonly string[] Languages = { "English", "Deutsch" };

		/// <summary>
		/// Security levels offered by the modules' edit forms.
		/// </summary>
		private static readonly string[] SecurityDescriptions = { "0|Admin", "1|Service", "2|Operator", "3|User" };

		/// <summary>
		/// Module tabs.
		/// </summary>
		private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };

		/// <summary>
		/// Status line.
		/// </summary>
		private readonly Label _status = new Label { Dock = DockStyle.Bottom, AutoEllipsis = true };

		/// <summary>
		/// Initializes a new instance of the <see cref="HostForm"/> class.
		/// </summary>
		public HostForm(string folder, string device)
		{
			Text = "SeldeVia Host";
			Width = 1200;
			Height = 800;
			Controls.Add(_tabs);
			Controls.Add(_status);

			_folder = Directory.CreateDirectory(folder).FullName;
			_com.InterfaceParameter = device;
			_com.Connect();
		}

		/// <summary>
		/// Reads the device data; the modules start when it is read.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			_status.Text = "Reading device data";
			_cache.Online = true;
			_cache.ObjectTypeInformationFile = WorkFile("ObjTypeInfo.xml");
			_cache.ObjectTypeDescriptionFile = WorkFile("ObjTypeDesc.xml");
			_cache.ObjectInstanceDataFile = WorkFile("ObjInstData.xml");
			_cache.ControlFinished += OnRead;
			_cache.ControlError += OnMessage;
			_cache.ControlWarning += OnMessage;
			_cache.SetInterface(_com);
			_cache.Read(false, true);
		}

		/// <summary>
		/// Creates the modules on their tabs and starts them.
		/// </summary>
		private void OnRead(object sender, InformationEventArgs e)
		{
			_status.Text = e.Info == 0 ? "Online" : e.Text;

			_browser.ObjectTypeInformation = _cache.ObjectTypeInformation;
			_browser.ObjectTypeDescription = _cache.ObjectTypeDescription;
			_browser.ObjectInstanceData = _cache.ObjectInstanceData;
			_browser.ObjectInstanceDataDefault = _cache.ObjectInstanceDataDefault;
			_browser.ObjectCovFile = WorkFile("ObjectCov.txt");
			_browser.Online = true;
			_browser.ControlError += OnMessage;
			_browser.ControlWarning += OnMessage;
			Add("Objects", _browser);
			_browser.SetInterface(_com);
			_browser.Settings(0, 0, 0);
			_browser.LoadControl();
			_browser.Init();
			_browser.Start();

			_calendars.ObjectTypeDescriptionUnmanaged = _cache.ObjectTypeDescriptionUnmanaged;
			_calendars.ObjectInstanceData = _cache.ObjectInstanceData;
			_calendars.ObjectInstanceDataDefault = _cache.ObjectInstanceDataDefault;
			_calendars.ProjectDirectory = _folder;
			_calendars.SecurityDescriptions = SecurityDescriptions;
			_calendars.Online = true;
			_calendars.ObjectIdSelect += OnObjectIdSelect;
			_calendars.ControlError += OnMessage;
			Add("Calendars", _calendars);
			_calendars.Settings(0, 0, 0);
			_calendars.SetInterface(_com);
			_calendars.LoadControl();
			_calendars.UpdateControl();
			_calendars.Start();

			_schedulers.ObjectTypeDescriptionUnmanaged = _cache.ObjectTypeDescriptionUnmanaged;
			_schedulers.ObjectInstanceData = _cache.ObjectInstanceData;
			_schedulers.ObjectInstanceDataDefault = _cache.ObjectInstanceDataDefault;
			_schedulers.ProjectDirectory = _folder;
			_schedulers.SecurityDescriptions = SecurityDescriptions;
			_schedulers.Online = true;
			_schedulers.ObjectIdSelect += OnObjectIdSelect;
			_schedulers.ControlCalendar += OnControlCalendar;
			_schedulers.ControlError += OnMessage;
			_schedulers.ControlWarning += OnMessage;
			Add("Schedulers", _schedulers);
			_schedulers.Settings(0, 0, 0);
			_schedulers.SetInterface(_com);
			_schedulers.LoadControl();
			_schedulers.UpdateControl();
			_schedulers.Start();

			_watch.ObjectTypeInformation = _cache.ObjectTypeInformation;
			_watch.ObjectTypeDescription = _cache.ObjectTypeDescription;
			_watch.ObjectInstanceData = _cache.ObjectInstanceData;
			_watch.ObjectInstanceDataDefault = _cache.ObjectInstanceDataDefault;
			_watch.WorkingDirectory = _folder;
			_watch.GlobalTextFiles = new[] { WorkFile(Definitions.HMI.LanguageUserGlobalFile) };
			_watch.LanguageDescriptions = new[] { "0|English", "1|Deutsch" };
			_watch.SecurityDescriptions = SecurityDescriptions;
			_watch.DefaultHome = string.Empty;
			_watch.Online = true;
			_watch.ObjectIdSelect += OnObjectIdSelect;
			_watch.ControlError += OnMessage;
			_watch.ControlWarning += OnMessage;
			Add("Watch Pages", _watch);
			_watch.Settings(0, 0, 0);
			_watch.SetInterface(_com);
			_watch.LoadControl();
			_watch.Start();

			_texts.TextFiles = new[] { WorkFile(Definitions.HMI.LanguageUserGlobalFile) };
			_texts.EditMode = true;
			_texts.ControlError += OnMessage;
			_texts.ControlWarning += OnMessage;
			Add("Texts", _texts);
			_texts.LoadControl();

			_hmi.Languages = Languages;
			_hmi.LangFile = WorkFile(Definitions.HMI.LanguageUserFile);
			_hmi.ControlError += OnMessage;
			Add("HMI Languages", _hmi);
			_hmi.UpdateHeader();
			_hmi.LoadFile();

			_mapping.Languages = Languages;
			_mapping.LangFile = WorkFile("Mapping.txt");
			_mapping.EditMode = true;
			_mapping.ObjectIdSelect += OnObjectIdSelect;
			_mapping.ControlError += OnMessage;
			Add("Mapping", _mapping);
			_mapping.UpdateHeader();
			_mapping.LoadFile();
		}

		/// <summary>
		/// Stops the modules and saves their files.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			_browser.Stop();
			_browser.SaveControl();
			_calendars.Stop();
			_calendars.SaveControl();
			_schedulers.Stop();
			_schedulers.SaveControl();
			_watch.Stop();
			_watch.SaveControl();
			if (_texts.Modified)
			{
				_texts.Save();
			}
			if (_hmi.Modified)
			{
				_hmi.Save();
			}
			if (_mapping.Modified)
			{
				_mapping.Save();
			}
			_com.Disconnect();
			base.OnFormClosing(e);
		}

		/// <summary>
		/// Shows a module on a new tab.
		/// </summary>
		private void Add(string text, Control module)
		{
			var page = new TabPage(text);
			module.Dock = DockStyle.Fill;
			page.Controls.Add(module);
			_tabs.TabPages.Add(page);
		}

		/// <summary>
		/// Selects an object in the browser.
		/// </summary>
		private void OnObjectIdSelect(object sender, ObjectId.ObjectEventArgs e)
		{
			_tabs.SelectedTab = (TabPage)_browser.Parent;
			_browser.SelectObjectId(e.ObjectId);
		}

		/// <summary>
		/// Shows a scheduler's calendar.
		/// </summary>
		private void OnControlCalendar(object sender, ObjectId.ObjectEventArgs e)
		{
			_tabs.SelectedTab = (TabPage)_calendars.Parent;
			_calendars.Select(e.ObjectId);
		}

		/// <summary>
		/// Gets the path of a file in the working folder.
		/// </summary>
		private string WorkFile(string name)
		{
			return Path.Combine(_folder, name);
		}

		/// <summary>
		/// Shows a module's error or warning in the status line.
		/// </summary>
		private void OnMessage(object sender, ErrorMessageEventArgs e)
		{
			_status.Text = sender.GetType().Name + ": " + e.Message;
		}

		/// <summary>
		/// Main entry point.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.Run(new HostForm(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Work"), args.Length > 1 ? args[1] : null));
		}
	}
}
