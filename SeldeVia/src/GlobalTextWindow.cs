/*
 * A top-most tool window that hosts a GlobalTextControl for picking one key from the entries in
 * TextFiles. Each time it becomes visible it reloads the control and places itself just below
 * ReferenceControl, with the right edges aligned. Confirming or double-clicking copies the
 * control's Key, raises ControlModified with ReferenceControl as sender, and hides the window,
 * while Escape only hides it. ReferenceControl must be set before the window is shown, or it
 * neither reloads nor moves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RainbowData;

namespace SeldeVia
{
    public sealed partial class GlobalTextWindow : Form
    {
        private const string PropertyCategory = "Misc";

        public event EventHandler<ModifiedEventArgs> ControlModified;

        public GlobalTextWindow()
        {
            InitializeComponent();
            Control.Text = this.Text;
            Control.EnableFilter = false;
        }
        /// <summary>
        /// ShutControl runs here and also on FormClosing, so one window can call it twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Control.ShutControl();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Category(PropertyCategory)]
        public Control ReferenceControl { private get; set; }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Category(PropertyCategory)]
        public GlobalTextControl Control { get; private set; }

        public string[] TextFiles { private get; set; }

        public string Key { get; set; }

        /// <summary>
        /// Loads the control outside the show path, passing false where the VisibleChanged handler
        /// passes true.
        /// </summary>
        public void LoadControl()
        {
            Control.TextFiles = TextFiles;
            Control.UpdateControl(false);
        }

        private void ucGlobal_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
                this.ActiveControl = Control;
        }

        private void GlobalTextWindow_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding also fires VisibleChanged, and nothing should reload while the window goes
            // away.
            if (!Visible)
                return;

            Control reference = ReferenceControl;
            if (reference == null)
                return;

            Control.TextFiles = TextFiles;
            Control.UpdateControl(true);

            // we calculate location of our window from supplied reference control
            Rectangle screenRect = reference.RectangleToScreen(reference.ClientRectangle);
            // right edge
            int x = screenRect.Right - Width;
            // attach below edge
            Location = new Point(x, screenRect.Bottom);
        }

        private void GlobalTextWindow_Activated(object sender, EventArgs e)
        {
            if (Visible)
                Control.Focus();
        }

        private void ucGlobal_DoubleClick(object sender, EventArgs e)
        {
            Key = Control.Key;
            // An empty selection keeps the window open and raises no event.
            if (string.IsNullOrEmpty(Key))
                return;
            OnControlModified();
            this.Hide();
        }

        private void ucGlobal_ControlEscape(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void ucGlobal_ControlConfirm(object sender, EventArgs e)
        {
            Key = Control.Key;
            if (string.IsNullOrEmpty(Key))
                return;
            OnControlModified();
            this.Hide();
        }

        private void GlobalTextWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            Control.ShutControl();
        }

        private void OnControlModified()
        {
            var h = ControlModified;
            // Copying the delegate to a local first means a handler removed between the null test
            // and the call cannot leave a null to invoke.
            if (object.ReferenceEquals(null, h))
                return;
            var n = new ModifiedEventArgs(true);
            // Subscribers get the reference control, not this window, as sender, so they can tell
            // which field the picked key belongs to.
            h(ReferenceControl, n);
        }

    }
}
