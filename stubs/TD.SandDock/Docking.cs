// Stand-in for the TD.SandDock docking library: the manager, its dockable windows and tabbed
// documents, the dock containers, layout systems, enums and event arguments, built on WinForms'
// own controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TD.SandDock
{
    /// <summary>Where a dock control is shown; None while it is closed.</summary>
    public enum DockSituation { None, Docked, Document, Floating }

    /// <summary>How a window is opened; every method opens, selects and activates it.</summary>
    public enum WindowOpenMethod { OnScreenActivate, UseDockableWindowSize, OnActivate }

    /// <summary>What Close does besides taking the control out of its container.</summary>
    public enum DockControlCloseAction { HideOnly, Dispose }

    /// <summary>Center is the document area.</summary>
    public enum ContainerDockLocation { Center }

    public delegate void DockControlEventHandler(object sender, DockControlEventArgs e);

    public delegate void DockControlClosingEventHandler(object sender, DockControlClosingEventArgs e);

    public delegate void ShowControlContextMenuEventHandler(object sender, ShowControlContextMenuEventArgs e);

    public delegate void ActiveFilesListEventHandler(object sender, ActiveFilesListEventArgs e);

    public class DockControlEventArgs : EventArgs
    {
        public DockControlEventArgs(DockControl dockControl) => DockControl = dockControl;

        public DockControl DockControl { get; }
    }

    public class DockControlClosingEventArgs : DockControlEventArgs
    {
        public DockControlClosingEventArgs(DockControl dockControl) : base(dockControl) { }
    }

    public class ShowControlContextMenuEventArgs : DockControlEventArgs
    {
        public ShowControlContextMenuEventArgs(DockControl dockControl, Point position) : base(dockControl) => Position = position;

        /// <summary>Where the menu opens, in the dock control's client coordinates.</summary>
        public Point Position { get; }
    }

    public class ActiveFilesListEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Holds the dockable windows and tabbed documents; the documents are shown as tabs in a
    /// document area that fills DockSystemContainer, made when the first one opens.
    /// </summary>
    public class SandDockManager : Component
    {
        internal readonly List<DockControl> DockControls = new List<DockControl>();
        internal DockContainer Documents;
        internal DockControl Active;

        public event DockControlEventHandler DockControlActivated;

        public event DockControlClosingEventHandler DockControlClosing;

        public event ShowControlContextMenuEventHandler ShowControlContextMenu;

        /// <summary>Never raised: the document area has no list of open documents to show.</summary>
#pragma warning disable CS0067
        public event ActiveFilesListEventHandler ShowActiveFilesList;
#pragma warning restore CS0067

        public bool AllowKeyboardNavigation { get; set; }

        public Rendering.BorderStyle BorderStyle { get; set; }

        public bool SelectTabsOnDrag { get; set; }

        public Control DockSystemContainer { get; set; }

        /// <summary>Owner of the floating windows; null means the form of DockSystemContainer.</summary>
        public Form OwnerForm { get; set; }

        public DockControl[] GetDockControls() => DockControls.ToArray();

        public DockControl[] GetDockControls(DockSituation situation) => DockControls.Where(dc => dc.DockSituation == situation).ToArray();

        /// <summary>The layout is not kept between runs: nothing loads it back.</summary>
        public void SaveLayout() { }

        internal DockContainer DocumentArea
        {
            get
            {
                if (Documents == null)
                {
                    Documents = new DockContainer { Dock = DockStyle.Fill, Manager = this };
                    DockSystemContainer.Controls.Add(Documents);
                    Documents.BringToFront();
                }
                return Documents;
            }
        }

        internal void Add(DockControl dc)
        {
            dc.Manager = this;
            if (!DockControls.Contains(dc)) DockControls.Add(dc);
        }

        internal void Activate(DockControl dc)
        {
            if (dc == Active) return;
            DockControl old = Active;
            Active = dc;
            (old?.Parent as DockContainer)?.ApplySize();
            (dc.Parent as DockContainer)?.ApplySize();
            DockControlActivated?.Invoke(this, new DockControlEventArgs(dc));
        }

        internal void OnClosing(DockControl dc)
        {
            DockControlClosing?.Invoke(this, new DockControlClosingEventArgs(dc));
            if (dc == Active) Active = null;
        }

        internal void OnContextMenu(DockControl dc, Point position) => ShowControlContextMenu?.Invoke(this, new ShowControlContextMenuEventArgs(dc, position));
    }

    /// <summary>
    /// A window that lives as a tab in a DockContainer: docked, in the document area or in a
    /// floating form.
    /// </summary>
    public abstract class DockControl : ContainerControl
    {
        private string _tabText;
        private bool _collapsed;
        internal SandDockManager Manager;
        internal DockContainer Home;

        public bool AllowClose { get; set; } = true;

        public DockControlCloseAction CloseAction { get; set; }

        public Size FloatingSize { get; set; } = new Size(250, 400);

        public bool IsOpen => Parent != null;

        /// <summary>Text of the tab; the control's Text until set.</summary>
        public string TabText
        {
            get => _tabText ?? Text;
            set { _tabText = value; Parent?.Invalidate(); }
        }

        /// <summary>A collapsed (auto hide) window shows only its tab while it is not active.</summary>
        public bool Collapsed
        {
            get => _collapsed;
            set { _collapsed = value; (Parent as DockContainer)?.ApplySize(); }
        }

        public DockSituation DockSituation
        {
            get
            {
                DockContainer c = Parent as DockContainer;
                if (c == null) return DockSituation.None;
                if (c.Floats) return DockSituation.Floating;
                return c == Manager?.Documents ? DockSituation.Document : DockSituation.Docked;
            }
        }

        /// <summary>Opens the control where it was docked last (a new document in the document area).</summary>
        public void Open()
        {
            if (!IsOpen) (Home ?? Manager.DocumentArea).Controls.Add(this);
            ShowTab();
        }

        public void OpenDocked(WindowOpenMethod method) => MoveTo(Home ?? Manager.DocumentArea);

        public void OpenDocked(ContainerDockLocation location, WindowOpenMethod method) => MoveTo(Manager.DocumentArea);

        public void OpenFloating()
        {
            DockContainer c = new DockContainer { Dock = DockStyle.Fill, Floats = true, Manager = Manager };
            Form form = new Form
            {
                Text = Text,
                ClientSize = FloatingSize,
                FormBorderStyle = FormBorderStyle.SizableToolWindow,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                Location = Cursor.Position,
                Owner = Manager.OwnerForm ?? Manager.DockSystemContainer.FindForm()
            };
            form.Controls.Add(c);
            // Closing the floating form docks its window back.
            form.FormClosing += (sender, e) =>
            {
                if (e.CloseReason != CloseReason.UserClosing || !(c.Selected is DockControl dc)) return;
                e.Cancel = true;
                dc.OpenDocked(WindowOpenMethod.OnActivate);
            };
            MoveTo(c);
            form.Show();
        }

        /// <summary>Raises DockControlClosing, takes the control out of its container and disposes it if CloseAction says so.</summary>
        public void Close()
        {
            if (!IsOpen) return;
            Manager?.OnClosing(this);
            DockContainer from = (DockContainer)Parent;
            from.Controls.Remove(this);
            Leave(from);
            if (CloseAction == DockControlCloseAction.Dispose) Dispose();
        }

        private void MoveTo(DockContainer target)
        {
            DockContainer from = Parent as DockContainer;
            target.Controls.Add(this);
            if (from != target) Leave(from);
            ShowTab();
        }

        // A floating form goes away with its window.
        private static void Leave(DockContainer from)
        {
            if (from != null && from.Floats) from.FindForm().Dispose();
        }

        private void ShowTab()
        {
            ((DockContainer)Parent).Select(this);
            Manager?.Activate(this);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            Manager?.Activate(this);
        }

        protected override void Dispose(bool disposing)
        {
            Manager?.DockControls.Remove(this);
            base.Dispose(disposing);
        }
    }

    public class DockableWindow : DockControl
    {
        public Guid Guid { get; set; }

        public Image TabImage { get; set; }

        public string ToolTipText { get; set; }

        public Control PrimaryControl { get; set; }

        public Rendering.BorderStyle BorderStyle { get; set; }

        public void Open(WindowOpenMethod method) => Open();
    }

    public class TabbedDocument : DockControl
    {
        public TabbedDocument(SandDockManager manager, Control control, string text)
        {
            manager.Add(this);
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            Text = text;
        }

        public DockingRules DockingRules { get; } = new DockingRules();
    }

    /// <summary>Where a document may be put; kept as plain values.</summary>
    public class DockingRules
    {
        public bool AllowDockLeft { get; set; } = true;

        public bool AllowDockRight { get; set; } = true;

        public bool AllowDockTop { get; set; } = true;

        public bool AllowDockBottom { get; set; } = true;

        public bool AllowTab { get; set; } = true;

        public bool AllowFloat { get; set; } = true;
    }

    /// <summary>
    /// Holds dock controls as tabs; docked to an edge it is ContentSize wide (or high), or only as
    /// wide as its tabs while the selected window is collapsed; it hides when it holds none.
    /// </summary>
    public class DockContainer : TabHost
    {
        private int _contentSize;
        private SandDockManager _manager;
        internal bool Floats;

        public int ContentSize
        {
            get => _contentSize;
            set { _contentSize = value; ApplySize(); }
        }

        public SandDockManager Manager
        {
            get => _manager;
            set { _manager = value; foreach (DockControl dc in Pages) value.Add(dc); }
        }

        /// <summary>Selects the selected control of each control layout in it.</summary>
        public SplitLayoutSystem LayoutSystem
        {
            set
            {
                foreach (ControlLayoutSystem layout in value.LayoutSystems.OfType<ControlLayoutSystem>())
                    if (Pages.Contains(layout.SelectedControl)) Select(layout.SelectedControl);
            }
        }

        internal void ApplySize()
        {
            DockControl dc = Selected as DockControl;
            int size = dc != null && dc.Collapsed && dc != _manager?.Active ? StripHeight : _contentSize;
            if (Dock == DockStyle.Left || Dock == DockStyle.Right) Width = size;
            else if (Dock == DockStyle.Top || Dock == DockStyle.Bottom) Height = size;
        }

        internal override void OnSelectedChanged() => ApplySize();

        internal override void OnPagesChanged() => Visible = Pages.Count > 0;

        protected override void OnControlAdded(ControlEventArgs e)
        {
            DockControl dc = (DockControl)e.Control;
            if (!Floats) dc.Home = this;
            _manager?.Add(dc);
            base.OnControlAdded(e);
        }

        internal override void OnTabMouseDown(Control page, MouseEventArgs e)
        {
            Select(page);
            _manager?.Activate((DockControl)page);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right && PageAt(e.Location) is DockControl dc)
                _manager?.OnContextMenu(dc, dc.PointToClient(PointToScreen(e.Location)));
        }
    }

    /// <summary>A layout as the designer gives it; only which window each part selects is kept.</summary>
    public abstract class LayoutSystemBase
    {
    }

    public class SplitLayoutSystem : LayoutSystemBase
    {
        public SplitLayoutSystem(SizeF workingSize, Orientation splitMode, LayoutSystemBase[] layoutSystems) => LayoutSystems = layoutSystems;

        public LayoutSystemBase[] LayoutSystems { get; }
    }

    public class ControlLayoutSystem : LayoutSystemBase
    {
        public ControlLayoutSystem(SizeF workingSize, DockControl[] controls, DockableWindow selectedControl) => SelectedControl = selectedControl;

        public DockableWindow SelectedControl { get; }
    }
}
