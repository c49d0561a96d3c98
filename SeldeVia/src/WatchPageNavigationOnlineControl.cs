using System.ComponentModel;
using System.Windows.Forms;

namespace SeldeVia
{
    /// <summary>
    /// The navigation of the controller at Host:Port while online: the tree, breadcrumb, Back and
    /// Home of WatchPageNavigationControl with the live values of the controller.
    /// </summary>
    internal sealed class WatchPageNavigationOnlineControl : UserControl
    {
        private const string PropertyCategory = "Misc";

        private readonly WatchPageNavigationControl _navigation = new WatchPageNavigationControl { Dock = DockStyle.Fill };
        private readonly Label _lblController = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20 };

        public WatchPageNavigationOnlineControl(string host, int port)
        {
            Host = host;
            Port = port;
            Controls.Add(_navigation);
            Controls.Add(_lblController);
        }

        [Browsable(false), Category(PropertyCategory)]
        public string Host { get; private set; }

        [Browsable(false), Category(PropertyCategory)]
        public int Port { get; private set; }

        [Browsable(false), Category(PropertyCategory)]
        public WatchPageManager Manager
        {
            get { return _navigation.Manager; }
            set { _navigation.Manager = value; }
        }

        [Browsable(false), Category(PropertyCategory)]
        public string HelpNamespace
        {
            get { return _navigation.HelpNamespace; }
            set { _navigation.HelpNamespace = value; }
        }

        public void InitControl()
        {
            _navigation.InitControl();
            Manager.ContainerControl = this;
        }

        public void LoadControl()
        {
            _navigation.LoadControl();
        }

        /// <summary>
        /// Selects the page of the tree path (of the node type) in the tree and shows it.
        /// </summary>
        public void ShowPage(string path, RainbowData.WatchNode.PageType type)
        {
            _navigation.SetPage(_navigation.SelectTree(path, type));
        }

        public void Start()
        {
            _lblController.Text = string.Format("Controller {0}:{1}, BSP {2}", Host, Port, Manager.BspVersion);
            _navigation.Start();
        }

        /// <summary>
        /// Stops the pages and their change-of-value updates; restart keeps the view for the next
        /// Start, else the interface is released.
        /// </summary>
        public void Stop(bool restart = false)
        {
            _navigation.Stop();
            if (!restart)
                Manager.SetInterface(null);
        }
    }
}
