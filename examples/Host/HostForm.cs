using RAINBOWCOMHANDLERLib;
using RainbowData;
using System;
using System.IO;
using System.Windows.Forms;

namespace Host
{
	/// <summary>
	/// Example host: connects to the controller, reads its data and shows each module of SeldeVia on a tab.
	/// Command line: Host.exe [working folder] [device file]; without a device file the stand-in takes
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
			Application.Run(new HostForm(args.Length > 0 ? args[0] : "Work", args.Length > 1 ? args[1] : null));
		}
	}
}
