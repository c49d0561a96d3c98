/*
 * Shows one watch page as a list of rows, each bound through its Tag to an item of Property.Items,
 * and lets the user read, write, arrange and edit those items. A BackgroundWorker reads item
 * values off the UI thread. When it completes it either rebuilds all rows from Property.Items
 * (argument true) or refreshes the existing rows (argument false); callers that must wait pump
 * messages until it is idle. In engineering mode, clipboard, drag and drop and the lazily built
 * property panels change Property.Items and the list together, and each change is saved to an undo
 * manager whose handlers replay it through the same add, delete, move and copy helpers. The Init
 * flag is raised around changes made in code so that the selection, column-width and undo handlers
 * ignore them.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RainbowData;

#endregion

namespace SeldeVia
{
    /// <summary>
    /// Almost every member dereferences Manager, so the host must assign it before calling Start or
    /// LoadControl, and before any user event reaches the control.
    /// </summary>
    internal sealed class WatchPageControl : UserControl
    {
        #region Constants

        /// <summary>
        /// Category name shared by all the public properties below.
        /// </summary>
        private const string PropertyCategory = "Misc";

        #endregion

        #region Private

        /// <summary>
        /// Security level handed in by Settings. It stays -1 until then and decides whether a
        /// renamed page is announced outside engineering mode.
        /// </summary>
        private int _secLevel = -1;
        /// <summary>
        /// List row where the drop marker is drawn while something is dragged over this list, or -1
        /// when there is none. DoDragOver can also set it to Items.Count when the pointer is below
        /// the last row. RemoveItem reads it to tell a move inside the list from a plain removal.
        /// </summary>
        private int _dropItem = -1;
        /// <summary>
        /// Row of the item being dragged out of this list, or -1. Outside engineering mode,
        /// DoDragOver offers no effect while the pointer is still over this row.
        /// </summary>
        private int _dragItem = -1;
        /// <summary>
        /// Backing value for Modified. It holds whatever Manager.OnControlModified returned, not
        /// necessarily the value assigned.
        /// </summary>
        private bool _modified;
        /// <summary>
        /// True while the item context menu is open. The mouse and timer handlers hide the tooltip
        /// instead of showing it while this is set.
        /// </summary>
        private bool _menuOpened;
        /// <summary>
        /// Dock window last activated through the dock manager. The window context menu and its
        /// Float, Dock and Auto Hide commands act on it.
        /// </summary>
        private TD.SandDock.DockControl _lastActivatedWindow;
        /// <summary>
        /// Row and sub-item whose tooltip text was built last. MouseMove rebuilds the text only
        /// when the hovered cell differs from these two, and HideToolTip clears them to force a
        /// rebuild.
        /// </summary>
        private ListViewItem _lvToolTipItem;
        private int _toolTipSubItemIndex = -1;
        /// <summary>
        /// Tooltip text built by MouseMove and shown by timeItem_Tick once the hover delay has
        /// passed.
        /// </summary>
        private string _toolTipText = string.Empty;

        /// <summary>
        /// Template for new text rows, used by InsertText. It is replaced by the object text of the
        /// last inserted or edited text item.
        /// </summary>
        private string _lastTextAddingText = "%T";
        /// <summary>
        /// Template for object rows pasted in engineering mode. It is replaced when the item panel
        /// changes a valid item's object text.
        /// </summary>
        private string _lastTextAddingItem = "%T - %N";
        /// <summary>
        /// Undo stack for this page. Its HandleUndo and HandleRedo events are attached in the
        /// constructor and detached in ShutControl.
        /// </summary>
        private readonly RainbowData.UndoRedoManager _undoRedo = new RainbowData.UndoRedoManager();
        /// <summary>
        /// Snapshot of the page or item taken before the first change in an open property panel.
        /// ConfirmProperties stores it as the old side of a Modify entry and then clears it. One
        /// field serves all three panels; this works because ConfirmProperties closes every panel
        /// before another one is opened.
        /// </summary>
        private object _undoOldItem;

        #endregion

        #region Designer fields

        private System.ComponentModel.IContainer components;
        private ListViewEx.ListViewEx lvItems;
        private TD.SandDock.SandDockManager sandDockManager;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colValue;
        private System.Windows.Forms.ColumnHeader colDimension;
        private System.Windows.Forms.ContextMenuStrip ctxItem;
        private System.Windows.Forms.ToolStripMenuItem btnChangeValue;
        private System.Windows.Forms.ToolStripSeparator mnuSep3;
        private System.Windows.Forms.ToolStripMenuItem btnPaste;
        private System.Windows.Forms.ToolStripMenuItem btnDelete;
        private System.Windows.Forms.ToolTip ttItem;
        private System.Windows.Forms.ToolStripMenuItem btnCut;
        private System.Windows.Forms.ToolStripMenuItem btnCopy;
        private System.Windows.Forms.ToolStripSeparator mnuSep4;
        private System.Windows.Forms.ToolStripMenuItem btnArrange;
        private HelpProviderEx helpProvider;
        private System.Windows.Forms.ToolStripMenuItem mnuRefresh;
        private System.Windows.Forms.Timer timeItem;
        private System.ComponentModel.BackgroundWorker bgwReadItems;
        private System.Windows.Forms.ToolStripMenuItem btnCopyReadValue;
        private System.Windows.Forms.ToolStripSeparator mnuSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuSearchBrowser;
        private System.Windows.Forms.ToolStripMenuItem btnGotoPage;
        private System.Windows.Forms.ColumnHeader colPage;
        private System.Windows.Forms.ToolStripMenuItem btnAddText;
        private System.Windows.Forms.ToolStripMenuItem btnInsertText;
        private TD.SandDock.DockContainer dcProperties;
        private TD.SandDock.DockableWindow dwText;
        private TD.SandDock.DockableWindow dwItem;
        private TD.SandDock.DockableWindow dwPage;
        private WatchPageEditControl ucPageEdit;
        private WatchPageItemControl ucItemEdit;
        private WatchPageTextControl ucTextEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuUndo;
        private System.Windows.Forms.ToolStripMenuItem mnuRedo;
        private System.Windows.Forms.ToolStripSeparator mnuSep5;
        private System.Windows.Forms.ContextMenuStrip ctxWindow;
        private System.Windows.Forms.ToolStripMenuItem btnFloat;
        private System.Windows.Forms.ToolStripMenuItem btnDock;
        private System.Windows.Forms.ToolStripMenuItem btnAutoHide;
        private System.Windows.Forms.ToolStripMenuItem mnuReload;
        private System.Windows.Forms.ColumnHeader colWriteStatus;
        private System.Windows.Forms.ToolStripMenuItem mnuEditPage;
        private System.Windows.Forms.ToolStripSeparator mnuSep6;
        private System.Windows.Forms.ColumnHeader colComment;
        private System.Windows.Forms.ColumnHeader colMeasure;
        private System.Windows.Forms.ToolStripMenuItem btnCovReset;
        private System.Windows.Forms.ToolStripMenuItem mnuCov;
        private System.Windows.Forms.ToolStripSeparator mnuSep7;
        private System.Windows.Forms.ToolStripSeparator mnuSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuReference;

        #endregion

        #region Construct / Destruct

        /// <summary>
        /// Builds only the designer controls; the property panels are created later, on first use.
        /// The LostFocus and undo handlers attached here are removed again by ShutControl.
        /// </summary>
        public WatchPageControl()
        {
            InitializeComponent();
            lvItems.LostFocus += lvItems_LostFocus;
            _undoRedo.HandleUndo += _undoRedo_HandleUndo;
            _undoRedo.HandleRedo += _undoRedo_HandleRedo;
        }

        /// <summary>
        /// ShutControl runs before the components are disposed, so the background read is stopped
        /// and the handlers are detached while those controls still exist.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ShutControl();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Properties

        [Category(PropertyCategory), Browsable(false)]
        public bool Modified
        {
            get { return _modified; }
            // The value goes through Manager.OnControlModified and its result is stored, so
            // reading Modified back can differ from what was assigned.
            set { _modified = Manager.OnControlModified(value); }
        }

        [Browsable(false), Category(PropertyCategory)]
        public string HelpNamespace
        {
            get { return helpProvider.HelpNamespace; }
            set { helpProvider.HelpNamespace = value; }
        }

        /// <summary>
        /// Suppression flag. While it is true, selection changes don't open editors, column-width
        /// changes aren't copied into the page, the undo and redo handlers return, and MouseDown is
        /// ignored. It is a plain bool, not a counter, so a nested set/clear pair leaves it false
        /// for the outer caller.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public bool Init { private get; set; }

        /// <summary>
        /// Watch page shown in the list. Its Items collection is the model behind the rows.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        internal RainbowData.WatchPage Property { get; set; }

        [Category(PropertyCategory), Browsable(false)]
        public WatchPageManager Manager { get; set; }

        /// <summary>
        /// Set true by the completion handler after a full read has rebuilt the rows.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public bool Loaded { get; set; }

        /// <summary>
        /// On an inherited page, a valid id here replaces each item's own object id for writes,
        /// page calls and browser searches.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public RainbowData.ObjectId InheritedObjectId { get; set; }

        [Category(PropertyCategory), Browsable(false)]
        public string InheritedPath { get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public System.Windows.Forms.ImageList StateImageList
        {
            set
            {
                lvItems.SmallImageList = value;
            }
        }

        /// <summary>
        /// Widths are applied under Init, so the ColumnWidthChanged events they raise don't write
        /// the same widths back into Property.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public string ColumnWidths
        {
            get
            {
                return lvItems.ColumnWidths;
            }
            set
            {
                Init = true;
                lvItems.ColumnWidths = value;
                Init = false;
            }
        }

        /// <summary>
        /// True when no file is open, which means the online data is used, or when the open file is
        /// in edit mode. Paste, drag, delete and undo all check this before changing anything.
        /// </summary>
        private bool EditMode
        {
            get
            {
                return Manager.FileData == null || Manager.FileData.EditMode;
            }
        }

        #endregion

        #region Public Events

        #region ItemUpdated Event (Fires when assistant item was updated in this control.)

        /// <summary>
        /// Creates event args for the ItemUpdated event.
        /// </summary>
        public class UpdateItemEventArgs : EventArgs
        {
            /// <summary>
            /// Constructor
            /// </summary>
            public UpdateItemEventArgs(RainbowData.WatchPageItem o, RainbowData.WatchPageItem n)
            {
                // Holds the item as it was before and after an update.
                ItemOld = o;
                ItemNew = n;
            }
            public readonly RainbowData.WatchPageItem ItemOld;
            public readonly RainbowData.WatchPageItem ItemNew;

        }

        #endregion

        #region WatchItemSelected Event (Fires when watch item was clicked in control.) Fires also for control update

        public class WatchItemEventArgs : EventArgs
        {
            public WatchItemEventArgs(RainbowData.WatchPageItem i) { Item = i; }
            public readonly RainbowData.WatchPageItem Item;
        }

        #endregion

        #region ObjectIdSelected Event (Fires when an object ie becomes impoerant on a page)

        /// <summary>
        /// Creates event args for the ObjectIdSelected event.
        /// </summary>
        public class WatchPageEventArgs : EventArgs
        {
            /// <summary>
            /// Constructor
            /// </summary>
            public WatchPageEventArgs(string p, RainbowData.ObjectId o = null, bool t = false, RainbowData.WatchItem i = null, object d = null)
            {
                Path = p;
                Inherit = o;
                Toggle = t;
                Item = i;
                Data = d;
            }
            /// <summary>
            /// Item and Page are not readonly, unlike the other fields, so a receiver can fill them
            /// in after construction.
            /// </summary>
            public readonly string Path;
            public readonly RainbowData.ObjectId Inherit;
            public readonly bool Toggle;
            public RainbowData.WatchItem Item;
            public readonly object Data;
            public RainbowData.WatchPage Page;
        }

        #endregion

        #endregion

        #region Public

        /// <summary>
        /// Hides the COV column at start. mnuCov_Click adds it back at the end of the column list.
        /// </summary>
        public void InitControl()
        {
            lvItems.Columns.Remove(colMeasure);
        }

        /// <summary>
        /// Only the security level is kept; the language and unit arguments are not stored.
        /// </summary>
        public void Settings(int language, int engUnit, int secLevel)
        {
            _secLevel = secLevel;
        }

        /// <summary>
        /// The list looks active when the manager is online or in engineering mode.
        /// </summary>
        public void Start()
        {
            ShowActive(Manager.Online || Manager.Engineering);
        }

        /// <summary>
        /// Runs under Init so that repainting raises no selection handling.
        /// </summary>
        public void ShowActive(bool active)
        {
            Init = true;
            lvItems.BackColor = active ? SystemColors.Window : Definitions.InactiveColor;
            lvItems.Invalidate();
            Init = false;
        }

        /// <summary>
        /// Called when the page stops being live. With leave set, a running background read is not
        /// stopped. COV registration and COV updates stop in both cases, and a page without a name
        /// gets one through CheckEmptyPageName.
        /// </summary>
        public void Stop(bool leave = false)
        {
            Init = true;

            HideToolTip();

            CheckEmptyPageName(Property);

            if (!leave)
                StopUpdateItems();
            Manager.StopRegisterCov();
            Manager.StopCov();

            // In engineering mode the list keeps the window color; otherwise it shows the inactive
            // color.
            lvItems.BackColor = Manager.Engineering ? SystemColors.Window : Definitions.InactiveColor;
            lvItems.Invalidate();

            Init = false;
        }

        /// <summary>
        /// With confirm set, clears the selection and commits any open property panel as an undo
        /// entry. The panels are touched only if they were built before, so leaving the page never
        /// creates them.
        /// </summary>
        public void LeaveControl(bool confirm = true)
        {
            Init = true;

            HideToolTip();
            if (confirm)
            {
                UnselectItems();
                if (dcProperties != null)
                    ConfirmProperties();
            }

            Init = false;
        }

        /// <summary>
        /// Re-reads the values of the existing rows without rebuilding them, because
        /// StartUpdateItems starts the worker with argument false.
        /// </summary>
        public void UpdateControl()
        {
            Init = true;

            HideToolTip();
            Start();
            StartUpdateItems();
            Init = false;
        }

        /// <summary>
        /// Full reload. Columns are fitted to the mode, COV counters are reset, and a read is
        /// started whose completion replaces every row.
        /// </summary>
        public void LoadControl()
        {
            Init = true;

            HideToolTip();

            HideColumns();

            // Besides clearing the measure cells, CovReset resets each item's own COV data, which
            // the rebuilt rows will show.
            CovReset();

            StartLoadItems();

            Init = false;
        }

        /// <summary>
        /// Stops the read, COV registration and COV updates, then detaches handlers. Removing a
        /// handler that isn't attached does nothing, so a second call only repeats the stops.
        /// </summary>
        public void ShutControl()
        {
            HideToolTip();
            StopUpdateItems();

            Manager.StopRegisterCov();
            Manager.StopCov();

            lvItems.LostFocus -= lvItems_LostFocus;

            _undoRedo.HandleUndo -= _undoRedo_HandleUndo;
            _undoRedo.HandleRedo -= _undoRedo_HandleRedo;
        }

        /// <summary>
        /// Engineering mode drops the value column; runtime drops write status, dimension and page.
        /// A removed ColumnHeader reports Index -1, which is why every row builder and updater
        /// checks Index before touching a sub-item.
        /// </summary>
        private void HideColumns()
        {
            if (Manager.Engineering)
                lvItems.Columns.Remove(colValue);
            else
            {
                lvItems.Columns.Remove(colWriteStatus);
                lvItems.Columns.Remove(colDimension);
                lvItems.Columns.Remove(colPage);
            }
        }

        /// <summary>
        /// Runs under Init so that clearing the selection doesn't close or open property panels
        /// through SelectedIndexChanged.
        /// </summary>
        private void UnselectItems()
        {
            Init = true;
            lvItems.SelectedItems.Clear();
            Init = false;
        }

        /// <summary>
        /// Pumps messages until any background read has finished, so that the rows exist, then
        /// selects the row. ItemChanged is called directly because Init hides the selection event.
        /// An index at or past the end selects nothing.
        /// </summary>
        public void SelectItem(int index)
        {
            while (bgwReadItems.IsBusy)
                Application.DoEvents();

            UnselectItems();
            if (index < lvItems.Items.Count)
            {
                ListViewItem item = lvItems.Items[index];
                if (item != null)
                {
                    Init = true;
                    item.EnsureVisible();
                    item.Selected = true;
                    Init = false;

                    ItemChanged();
                }
            }
        }

        /// <summary>
        /// Selects every row whose watch item equals the given one, so several rows can end up
        /// selected. Unlike SelectItem it opens no editor and leaves the panels as they are.
        /// </summary>
        public void SelectItems(RainbowData.WatchItem watchitem)
        {
            while (bgwReadItems.IsBusy)
                Application.DoEvents();

            UnselectItems();
            Init = true;
            foreach (ListViewItem lvItem in lvItems.Items.Cast<ListViewItem>())
            {
                var wpItem = lvItem.Tag as RainbowData.WatchPageItem;
                if (wpItem != null)
                {
                    var item = wpItem.Item;
                    if (item != null && RainbowData.WatchItem.Equals(item, watchitem))
                    {
                        lvItem.EnsureVisible();
                        lvItem.Selected = true;
                    }
                }
            }
            Init = false;
        }

        #region Page editing

        /// <summary>
        /// Only in engineering mode and not in service mode. Any open panel is committed and closed
        /// first, and Modified is cleared before loading, so the page panel's first change makes
        /// ucPageEdit_ControlModified take the undo snapshot.
        /// </summary>
        public void EditPage()
        {
            if (Manager.Service || !Manager.Engineering)
                return;

            InitializePropertyComponent();
            ConfirmProperties();

            ucPageEdit.Modified = false;
            ucPageEdit.Manager = Manager;
            ucPageEdit.InitControl();
            ucPageEdit.SetProperty(Property);
            ucPageEdit.Tag = Property;
            ucPageEdit.Start();
            dwPage.Open(TD.SandDock.WindowOpenMethod.UseDockableWindowSize);
        }

        #endregion

        #region Undo and Redo public methods

        public bool CanUndo
        {
            get { return _undoRedo.CanUndo; }
        }

        public bool CanRedo
        {
            get { return _undoRedo.CanRedo; }
        }

        /// <summary>
        /// Undo and Redo raise the manager's events, which run the handlers below.
        /// </summary>
        public void Undo()
        {
            _undoRedo.Undo();
        }

        public void Redo()
        {
            _undoRedo.Redo();
        }

        #region Undo /Redo Event Handlers

        /// <summary>
        /// Each entry is a tuple of an action and two values; undo applies the old side. Add: Item3
        /// is the row the item got, so that row is deleted. Modify: Item3 is the old snapshot, and
        /// SetToItem and SetToPage each return on a null cast, so only the matching kind is
        /// applied. Remove: Item2 is a copy and Item3 its former row, so it is re-added there.
        /// Move: Item2 is the drop row and Item3 the original row.
        /// </summary>
        void _undoRedo_HandleUndo(object sender, RainbowData.DataEventArgs e)
        {
            if (Init || !EditMode)
                return;

            var changes = e.Data as Tuple<RainbowData.UndoRedoManager.Action, object, object>;
            if (changes == null)
                return;
            switch (changes.Item1)
            {
                case RainbowData.UndoRedoManager.Action.Add:
                    DeleteFromItem(Convert.ToInt32(changes.Item3));
                    break;
                case RainbowData.UndoRedoManager.Action.Modify:
                    SetToItem(changes.Item3 as RainbowData.WatchPageItem);
                    SetToPage(changes.Item3 as RainbowData.WatchPage);
                    break;
                case RainbowData.UndoRedoManager.Action.Remove:
                    AddToItem(changes.Item2 as RainbowData.WatchPageItem, Convert.ToInt32(changes.Item3));
                    break;
                case RainbowData.UndoRedoManager.Action.Move:
                    MoveItem(Convert.ToInt32(changes.Item2), Convert.ToInt32(changes.Item3));
                    break;
            }
            // Every replay, whatever the action, marks the page modified and refreshes the
            // manager's undo state.
            Manager.OnUndoModified();
            Modified = true;

        }

        /// <summary>
        /// Mirrors the undo handler using the new side. Add re-adds the Item2 copy at row Item3,
        /// Modify applies the Item2 snapshot, Remove deletes row Item3 again, and Move goes from
        /// the original row (Item3) to the drop row (Item2).
        /// </summary>
        void _undoRedo_HandleRedo(object sender, RainbowData.DataEventArgs e)
        {
            if (Init || !EditMode)
                return;

            var changes = e.Data as Tuple<RainbowData.UndoRedoManager.Action, object, object>;
            if (changes == null)
                return;
            switch (changes.Item1)
            {
                case RainbowData.UndoRedoManager.Action.Add:
                    AddToItem(changes.Item2 as RainbowData.WatchPageItem, Convert.ToInt32(changes.Item3));
                    break;
                case RainbowData.UndoRedoManager.Action.Modify:
                    SetToItem(changes.Item2 as RainbowData.WatchPageItem);
                    SetToPage(changes.Item2 as RainbowData.WatchPage);
                    break;
                case RainbowData.UndoRedoManager.Action.Remove:
                    DeleteFromItem(Convert.ToInt32(changes.Item3));
                    break;
                case RainbowData.UndoRedoManager.Action.Move:
                    MoveItem(Convert.ToInt32(changes.Item3), Convert.ToInt32(changes.Item2));
                    break;
            }
            Manager.OnUndoModified();
            Modified = true;
        }

        #endregion

        #endregion

        #region Drag and Drop

        /// <summary>
        /// Drop onto the list. A drop below the last row gives position -1, which PasteItem and
        /// AddToItem treat as append. When PasteItem reports false the effect is set to None, so
        /// the drag source won't remove its item.
        /// </summary>
        public void DoDragDrop(DragEventArgs e)
        {
            string data = e.Data.GetData(DataFormats.UnicodeText) as string;
            if (Manager.Service || !EditMode || string.IsNullOrEmpty(data))
                return;

             Point cp = lvItems.PointToClient(new Point(e.X, e.Y));
            var hitTest = lvItems.HitTest(cp);
            int pos = hitTest.Item == null ? -1 : hitTest.Item.Index;
            if (!PasteItem(data, ref pos))
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Picks the drag effect and moves the insertion marker. The effect starts at None and is
        /// returned as None for text IsPaste rejects. In service mode nothing is accepted, and
        /// outside engineering mode only page and page-item data pass IsPaste.
        /// </summary>
        public void DoDragOver(DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;

            if (!e.Data.GetDataPresent(DataFormats.UnicodeText))
                return;
            string data = e.Data.GetData(DataFormats.UnicodeText).ToString();
            if (Manager.Service || string.IsNullOrEmpty(data) || !IsPaste(data))
                return;

            Point cp = lvItems.PointToClient(new Point(e.X, e.Y));
            var hitTest = lvItems.HitTest(cp);
            // Below the last row the marker row is Items.Count. No row has that index, so no
            // insertion line is drawn, but the drop is still accepted.
            int pos = hitTest.Item == null ? lvItems.Items.Count : hitTest.Item.Index;
            if (Manager.Engineering)
            {
                // KeyState bit 8 is the Ctrl key in WinForms drag events, so Ctrl forces Copy.
                // Otherwise Move is used whenever the source allows it.
                if ((e.KeyState & 8) > 0)
                    e.Effect = DragDropEffects.Copy;
                else if ((e.AllowedEffect & DragDropEffects.Move) > 0)
                    e.Effect = DragDropEffects.Move;
                else
                    e.Effect = DragDropEffects.Copy;
            }
            else if (pos != _dragItem)
                e.Effect = IsItemMoved(data) ? DragDropEffects.Move : DragDropEffects.Copy;


            if (e.Effect == DragDropEffects.None)
                return;

            // The list is repainted only when the marker row actually changes, not on every
            // DragOver event.
            if (pos == _dropItem)
                return;

            _dropItem = pos;
            lvItems.Refresh();
        }

        /// <summary>
        /// Re-evaluates the page against the inherited object and pushes its items into the
        /// manager's data. Outside engineering mode the second argument of SetItems is true.
        /// </summary>
        public void GetText()
        {
            Manager.EvalPage(Property, InheritedObjectId);
            Manager.Data.SetItems(Property, !Manager.Engineering, InheritedObjectId);
        }

        /// <summary>
        /// Starts dragging one row. The page item is serialized while its Data holds this page's
        /// name, then Data is cleared again. The name travels in the text, so the drop side can
        /// tell a move within this page from a copy from elsewhere.
        /// </summary>
        private void DoDragDrop(ListViewItem item)
        {
            if (item == null)
                return;

            var wpi = item.Tag as RainbowData.WatchPageItem;
            if (wpi == null)
                return;

            wpi.Data = Property.Name;
            DataObject obj = new DataObject();
            obj.SetText(wpi.GetData(), TextDataFormat.UnicodeText);
            wpi.Data = string.Empty;

            if (!obj.ContainsText(TextDataFormat.UnicodeText))
                return;

            // _dragItem stops DoDragOver from offering a drop onto the source row itself;
            // _dropItem starts with no marker.
            _dragItem = item.Index;
            _dropItem = -1;

            // Control.DoDragDrop blocks until the drop ends. A drop on this same list runs
            // DoDragDrop(DragEventArgs) and PasteItem before this returns, so the copy is already
            // inserted and _dropItem still marks where.
            var drag = lvItems.DoDragDrop(obj, DragDropEffects.Copy | DragDropEffects.Move);
            bool move = DragDropEffects.Move == drag;
            // After a Move the source row is removed: always in engineering mode, otherwise only
            // when the drop landed in this list. Because _dropItem is still set, RemoveItem
            // records one Move undo entry instead of a Remove.
            if (move)
            {
                if (Manager.Engineering || (!Manager.Engineering && _dropItem >= 0))
                    RemoveItem(item);
            }

            _dragItem = -1;
            _dropItem = -1;
            lvItems.Refresh();
            // A move in engineering mode also tells the manager the page changed; the drag indexes
            // are reset first.
            if (move && Manager.Engineering)
                Manager.OnUpdatePage(Property.Name);
        }

        /// <summary>
        /// Tells whether text can be pasted or dropped here. Nothing is accepted in service mode,
        /// outside edit mode, without instance data, or for empty text. Outside engineering mode
        /// only a page link or a serialized page item qualifies.
        /// </summary>
        private bool IsPaste(string data)
        {
            if (Manager.Service || !EditMode || Manager.ObjectInstanceData == null || string.IsNullOrEmpty(data))
                return false;


            bool pasteObjext = RainbowData.WatchPage.HasData(data, Property.Name) ||
                    RainbowData.WatchPageItem.HasData(data);
            if (!Manager.Engineering)
                return pasteObjext;

            // In engineering mode the whole text is also tried as an object id. A real id is
            // accepted when either the current or the default instance data contains it; other
            // text may still be a watch item or watch text.
            var id = new RainbowData.ObjectId(data, -1);
            if (RainbowData.ObjectId.IsValidReal(id))
            {
                if (Manager.ObjectInstanceData.Contains(id))
                    pasteObjext = true;
                else
                    pasteObjext = pasteObjext || Manager.ObjectInstanceDataDefault.Contains(id);
            }
            else
                pasteObjext = pasteObjext || RainbowData.WatchItem.HasData(data) || RainbowData.WatchText.HasData(data);
            return pasteObjext;
        }

        /// <summary>
        /// True only for a serialized page item whose Data equals this page's name, meaning it was
        /// dragged out of this page by DoDragDrop(ListViewItem).
        /// </summary>
        private bool IsItemMoved(string data)
        {
            if (!RainbowData.WatchPageItem.HasData(data))
                return false;

            var wpi = RainbowData.WatchPageItem.Create(data);
            return string.Equals(wpi.Data, Property.Name);
        }

        /// <summary>
        /// Turns clipboard or drag text into a page item and inserts it at position, a list row or
        /// -1 to append; on return, position holds the row actually used. The text is tried as an
        /// object id (kept only in engineering mode), then as a page link, then as a serialized
        /// page item. Returns true for a new object item, or for a page item in engineering mode or
        /// moved within this page. A page link can be inserted and still return false.
        /// </summary>
        private bool PasteItem(string data, ref int position)
        {
            bool pasteObject = false;
            bool moveItem = false;

            if (string.IsNullOrEmpty(data))
                return false;

            // Object id
            RainbowData.WatchPageItem wpi = null;
            var id = new RainbowData.ObjectId(data, -1);
            if (id.Valid)
            {
                if (Manager.Engineering)
                {
                    // The object text comes from the remembered template, or the default one when
                    // empty, and is checked against the default instance data for this id.
                    string text = string.IsNullOrEmpty(_lastTextAddingItem) ? "%T - %N" : _lastTextAddingItem;
                    text = RainbowData.WatchData.CheckObjectText(text, Manager.ObjectInstanceDataDefault, id);
                    wpi = new RainbowData.WatchPageItem
                    {
                        ObjectText = text,
                        Item = new RainbowData.WatchItem(id, id.MemberId, id.MemberId),
                        Id = Property.NewItemId,
                        Description = "object"
                    };
                    wpi.Item.UpdateData(Manager.ObjectTypeDescription);
                    pasteObject = true;
                }
            }
            else
            {
                // Watch page
                if (RainbowData.WatchPage.HasData(data, Property.Name))
                {
                    var wp = RainbowData.WatchPage.Create(data);
                    wpi = new RainbowData.WatchPageItem(wp) { Id = Property.NewItemId };
                }

                // Watch item
                else if (RainbowData.WatchPageItem.HasData(data))
                {
                    // Watch item
                    wpi = RainbowData.WatchPageItem.Create(data);
                    wpi.Id = Property.NewItemId;
                    // Every pasted page item gets a fresh id. One whose Data names this page was
                    // dragged from here, so it is reinserted even outside engineering mode and
                    // even when unavailable.
                    moveItem = string.Equals(wpi.Data, Property.Name);
                    if (Manager.Engineering || moveItem)
                        pasteObject = true;
                }


            }

            if (wpi == null)
                return false;

            // The manager evaluates the item against this page and the inherited id before
            // wpi.Avail is read below.
            Manager.EvalObjectAvail(Property, wpi, InheritedObjectId);

            var item = wpi.Item;
            if (item != null && item.Valid)
            {
                if (!string.Equals(wpi.Description, "language"))
                    wpi.Description = "object";

                var need = Property;
                // Inherited pages are just using the mapping of parent page
                if (need.Inherited)
                {
                    var mi = need.LookupItem(wpi.Item);
                    if (mi != null)
                        wpi.Item = mi;
                }
                else
                {
                    // A non-inherited page replaces the pasted watch item with the matching
                    // instance from the open file, or from the online data when no file is open.
                    // UpdatePage then relates that item to this page.
                    var mi = Manager.FileData == null ? Manager.Data.LookupItem(wpi.Item) : // use online data
                        Manager.FileData.LookupItem(wpi.Item);
                    if (mi != null)
                        wpi.Item = mi;
                    RainbowData.WatchData.UpdatePage(wpi.Item, need);
                }
            }

            // Outside engineering mode an unavailable item is not inserted unless it is a move.
            // Moves save no Add entry here, and _dropItem is left set, because RemoveItem records
            // the whole move as a single Move entry.
            if (Manager.Engineering || moveItem || wpi.Avail)
            {
                lvItems.SelectedItems.Clear();
                position = AddToItem(wpi, position);
                if (!moveItem)
                {
                    _undoRedo.Save(RainbowData.UndoRedoManager.Action.Add, new RainbowData.WatchPageItem(wpi), position);
                    Manager.OnUndoModified();
                    _dropItem = -1;
                    lvItems.Refresh();
                }
            }
            return pasteObject;
        }

        /// <summary>
        /// Maps list row tab to a position in Property.Items and inserts there. It appends when tab
        /// is out of range or the row's item isn't found, and returns the model index. The mapping
        /// is needed because, outside engineering mode, unavailable items have no row, so row
        /// numbers and model indexes can differ.
        /// </summary>
        private int AddItemToPage(int tab, RainbowData.WatchPageItem wpi)
        {
            // Search for correct index in property
            int index;
            if (tab >= 0 && tab < lvItems.Items.Count)
            {
                ListViewItem lvItem = lvItems.Items[tab];
                index = GetWatchItemIndex(lvItem);
                if (index >= 0)
                    Property.Items.Insert(index, wpi);
                else
                {
                    index = Property.Items.Count;
                    Property.Items.Add(wpi);
                }
            }
            else
            {
                index = Property.Items.Count;
                Property.Items.Add(wpi);
            }
            return index;
        }

        #endregion

        #region Read items

        /// <summary>
        /// Cancels any running read and pumps messages until the worker is idle. Its completion
        /// handler, which may clear the list, therefore runs before the placeholder row is added. A
        /// full read is then started with argument true.
        /// </summary>
        private void StartLoadItems()
        {
            if (Property.Items == null || this.IsDisposed)
                return;

            // Stop background worker
            while (bgwReadItems.IsBusy)
            {
                bgwReadItems.CancelAsync();
                Application.DoEvents();
            }

            lvItems.Items.Clear();
            var item = AddTextOutputItem("Reading items...");
            lvItems.Items.Add(item);

            // Start background worker
            bgwReadItems.RunWorkerAsync(true);
        }

        /// <summary>
        /// Runs on the worker thread. TakeWhile checks CancellationPending before each item, so a
        /// cancel takes effect after the current item has been read.
        /// </summary>
        private void ReadItems(BackgroundWorker bgw)
        {
            var pages = Property.Items.TakeWhile(wpi => !bgw.CancellationPending);
            foreach (var row in pages)
                Manager.ReadItemValues(Property, row, InheritedObjectId, false);
        }

        /// <summary>
        /// Clipboard check used to enable Paste in the context menu; it is never true outside
        /// engineering mode or in service mode.
        /// </summary>
        private bool IsPaste()
        {
            if (Manager.Service || !Manager.Engineering)
                return false;

            string data = Clipboard.GetText(TextDataFormat.UnicodeText);
            return !string.IsNullOrEmpty(data) && IsPaste(data);
        }

        /// <summary>
        /// Read values in worker thread now
        /// </summary>
        private void StartUpdateItems()
        {
            // Waits for the read instead of cancelling it, since BackgroundWorker throws if
            // RunWorkerAsync is called while busy. A refresh read therefore always follows a
            // completed one.
            while (bgwReadItems.IsBusy)
                Application.DoEvents();

            bgwReadItems.RunWorkerAsync(false);
        }

        /// <summary>
        /// Requests cancellation repeatedly and pumps messages so the completion handler can run on
        /// the UI thread and clear IsBusy.
        /// </summary>
        private void StopUpdateItems()
        {
            while (bgwReadItems.IsBusy)
            {
                bgwReadItems.CancelAsync();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Rewrites an existing row's cells from its page item, using values from the last read;
        /// nothing is read from the device here. The image index is 0 when the item is available
        /// and its linked page is valid, -1 (no image) when available but the page is invalid, and
        /// 1 when unavailable.
        /// </summary>
        private void UpdateItem(ListViewItem item)
        {
            var wpi = item.Tag as RainbowData.WatchPageItem;
            if (wpi == null)
                return;

            int img = wpi.Avail ? (Manager.IsPageValid(wpi.Page) ? 0 : -1) : 1;

            item.ImageIndex = img;
            item.SubItems[colName.Index].Text = wpi.TextName;
            var mi = wpi.Item;
            var wt = wpi.Text;

            if (mi != null)
            {
                string format = Manager.GetFormat(mi, InheritedObjectId);
                if (colName.Index >= 0 && !Manager.Engineering)
                    item.SubItems[colName.Index].BackColor = Manager.Online ?
                        (mi.WriteableSec ? Definitions.ColorWriteable : SystemColors.Window)
                        : Definitions.InactiveColor;
                if (colValue.Index >= 0)
                {
                    // Offline the value shows "-". The formatted text is also stored in TextValue,
                    // which CovUpdate and ChangeItemValue use for the same cell.
                    string s = Manager.Online ? RainbowData.Functions.EvalPrintValue(mi.ValueRead, 
                        mi.EnumType, mi.EnumText, mi.DataType, format) : "-";
                    mi.TextValue = s.TrimStart();
                    var lvSubItem = item.SubItems[colValue.Index];
                    lvSubItem.Text = mi.TextValue;
                    lvSubItem.BackColor = Manager.Online || Manager.Engineering ?
                        (mi.WriteableSec ? Definitions.ColorWriteable : SystemColors.Window)
                        : Definitions.InactiveColor;
                }
                if (colWriteStatus.Index >= 0)
                {
                    // The write-state resource is a comma-separated list, indexed 2 for a write
                    // error, 0 for writable and 1 otherwise. A writable item without an error
                    // therefore shows the first entry.
                    string[] states = Strings.WatchPageItemWriteState.Split(',');
                    int index = mi.WriteError ? 2 : (mi.Writable ? 0 : 1);
                    var lvSubItem = item.SubItems[colWriteStatus.Index];
                    lvSubItem.Text = states[index];
                    lvSubItem.ForeColor = mi.WriteError ? Definitions.NotFoundColor : SystemColors.ControlText;
                }
                if (colDimension.Index >= 0)
                {
                    // The dimension cell shows the enum text only for items whose EnumType is
                    // Value; all others are left blank.
                    string s = mi.EnumType == RainbowData.EnumType.Value ? mi.EnumText : string.Empty;
                    item.SubItems[colDimension.Index].Text = s;
                }
            }
            else if (wt != null)
            {
                if (colValue.Index >= 0)
                    item.SubItems[colValue.Index].Text = string.Empty;
                if (colWriteStatus.Index >= 0)
                    item.SubItems[colWriteStatus.Index].Text = string.Empty;
                if (colDimension.Index >= 0)
                    item.SubItems[colDimension.Index].Text = string.Empty;
            }
            if (colPage.Index >= 0)
                item.SubItems[colPage.Index].Text = wpi.Page;
            if (colComment.Index >= 0)
                item.SubItems[colComment.Index].Text = wpi.Comment;
        }

        /// <summary>
        /// Re-evaluates the item and reads its values immediately (last argument true, unlike the
        /// worker's false). Then every row whose page item equals it is refreshed, with the text
        /// name copied into that row's own object in case it is a different instance.
        /// </summary>
        private void UpdateItem(RainbowData.WatchPageItem wpi)
        {
            Manager.EvalItem(Property, wpi, InheritedObjectId);
            Manager.ReadItemValues(Property, wpi, InheritedObjectId, true);

            RainbowData.WatchPageItem tag;
            foreach (var item in lvItems.Items.Cast<ListViewItem>())
            {
                tag = item.Tag as RainbowData.WatchPageItem;
                if (tag != null && RainbowData.WatchPageItem.Equals(wpi, tag))
                {
                    tag.TextName = wpi.TextName;
                    UpdateItem(item);
                }
            }
        }

        /// <summary>
        /// Finds the first row with this page-item id. An already selected row has its editor
        /// opened directly. Otherwise selecting the row raises SelectedIndexChanged, which opens it
        /// through ItemChanged while Init is false.
        /// </summary>
        private void SelectItemById(int id)
        {
            var item = lvItems.Items.Cast<ListViewItem>().FirstOrDefault(it =>
            {
                var t = it.Tag as RainbowData.WatchPageItem;
                return t != null && t.Id == id;
            });
            if (item == null)
                return;
            if (item.Selected)
                EditItem(item);
            else
                item.Selected = true;
        }

        /// <summary>
        /// Builds a row for a page item without adding it to the list; callers insert it. Sub-items
        /// are appended in column order, skipping removed columns, so each lands at its column's
        /// current Index. Returns null for a null item or for one with neither a watch item nor
        /// text.
        /// </summary>
        private ListViewItem AddItem(RainbowData.WatchPageItem wpi)
        {
            if (wpi == null)
                return null;

            int img = wpi.Avail ? (Manager.IsPageValid(wpi.Page) ? 0 : -1) : 1;
            var watchItem = wpi.Item;
            var wt = wpi.Text;

            // Watch Item
            if (watchItem != null)
            {
                string format = Manager.GetFormat(watchItem, InheritedObjectId);
                // With UseItemStyleForSubItems false, the per-cell background and the fixed-width
                // value font below take effect.
                var item = new ListViewItem(wpi.TextName) { ImageIndex = img, Tag = wpi, UseItemStyleForSubItems = false };

                if (colName.Index >= 0 && !Manager.Engineering)
                    item.SubItems[colName.Index].BackColor = watchItem.WriteableSec ? Definitions.ColorWriteable : SystemColors.Window;

                if (colValue.Index >= 0)
                {
                    string s = Manager.Online ? RainbowData.Functions.EvalPrintValue(watchItem.ValueRead, 
                        watchItem.EnumType, watchItem.EnumText, watchItem.DataType, format) : "-";
                    var subItem = item.SubItems.Add(new ListViewItem.ListViewSubItem(item, s.TrimStart()));
                    subItem.BackColor = watchItem.WriteableSec ? Definitions.ColorWriteable : SystemColors.Window;
                    // Values use a fixed-width font at the cell's current size.
                    subItem.Font = new Font(new FontFamily("Courier New"), subItem.Font.Size);
                }

                if (colWriteStatus.Index >= 0)
                {
                    string[] states = Strings.WatchPageItemWriteState.Split(',');
                    int index = watchItem.WriteError ? 2 : watchItem.Writable ? 0 : 1;
                    var subItem = item.SubItems.Add(new ListViewItem.ListViewSubItem(item, states[index]));
                    if (watchItem.WriteError)
                        subItem.ForeColor = Definitions.NotFoundColor;
                }

                if (colDimension.Index >= 0)
                {
                    string s = watchItem.EnumType == RainbowData.EnumType.Value ? watchItem.EnumText : string.Empty;
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, s));
                }

                if (colPage.Index >= 0)
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, wpi.Page));

                if (colComment.Index >= 0)
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, wpi.Comment));

                // Rows for COV items start with "-" in the measure column; other rows stay blank.
                if (colMeasure.Index >= 0)
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, watchItem.CovType != RainbowData.CovType.None ? "-" : string.Empty));

                return item;
            }

            // Text
            if (wt != null)
            {
                var item = new ListViewItem(wpi.TextName) { ImageIndex = img, Tag = wpi };
                if (colValue.Index >= 0)
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, string.Empty));

                if (colWriteStatus.Index >= 0)
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, string.Empty));

                if (colDimension.Index >= 0)
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, string.Empty));

                if (colPage.Index >= 0)
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, wpi.Page));

                if (colComment.Index >= 0)
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, wpi.Comment));

                return item;
            }
            return null;
        }

        /// <summary>
        /// Bold status row with no Tag. Every handler that casts Tag to a page item skips it.
        /// </summary>
        private static ListViewItem AddTextOutputItem(string text)
        {
            var item = new ListViewItem(text);
            item.Font = new Font(item.Font, FontStyle.Bold);
            return item;
        }

        /// <summary>
        /// Commits and closes any open panel, then opens the item panel for a watch item or the
        /// text panel for text. A page security level of zero or more overrides the manager's
        /// level; a negative one falls back to the manager.
        /// </summary>
        private void EditItem(ListViewItem lvi)
        {
            InitializePropertyComponent();
            ConfirmProperties();

            var wpi = lvi.Tag as RainbowData.WatchPageItem;
            if (wpi == null)
                return;

            // Edit watch item
            var mi = wpi.Item;
            if (mi != null)
            {
                // The mapping list offered in the item panel comes from the online data, whether
                // or not a file is open.
                var mapList = Manager.Data.BuildMapping();
                int sec = Property.SecurityLevel < 0 ? Manager.SecurityLevel : Property.SecurityLevel;
                int secWrite = Property.SecurityLevelWrite < 0 ? Manager.SecurityWrite : Property.SecurityLevelWrite;
                var mi_list = mapList.ToList();
                new RainbowData.WatchItemMap(mi, wpi.SecLevel, sec, secWrite);

                // Update mapping block if mapping is null or empty
                if (string.IsNullOrEmpty(mi.Mapping))
                    Manager.EvalItem(Property, wpi, InheritedObjectId);

                ucItemEdit.Modified = false;
                ucItemEdit.Manager = Manager;
                ucItemEdit.InitControl();
                ucItemEdit.InheritedObjectId = InheritedObjectId;
                ucItemEdit.MappingList = mi_list.ToArray();
                // Low COV items edit the page's Cov1 and high ones its Cov2; any other COV type
                // shows NaN.
                switch (mi.CovType)
                {
                    case RainbowData.CovType.Low:
                        ucItemEdit.Cov = Property.Cov1;
                        break;
                    case RainbowData.CovType.High:
                        ucItemEdit.Cov = Property.Cov2;
                        break;
                    default:
                        ucItemEdit.Cov = float.NaN;
                        break;
                }
                int visible = Property.SecurityLevel < 0 ? Manager.SecurityVisible : Property.SecurityLevel;
                int write = Property.SecurityLevelWrite < 0 ? Manager.SecurityWrite : Property.SecurityLevelWrite;
                ucItemEdit.SetSecurity(Manager.SecurityDescriptions, visible, write);
                ucItemEdit.SetProperty(Property, wpi);
                ucItemEdit.Tag = wpi;
                ucItemEdit.Start();
                dwItem.Open(TD.SandDock.WindowOpenMethod.UseDockableWindowSize);
            }

            var wt = wpi.Text;
            if (wt != null)
            {
                ucTextEdit.Modified = false;
                ucTextEdit.Manager = Manager;
                ucTextEdit.InitControl();
                int visible = Property.SecurityLevel < 0 ? Manager.SecurityVisible : Property.SecurityLevel;
                ucTextEdit.SetSecurity(Manager.SecurityDescriptions, visible);
                ucTextEdit.SetProperty(Property, wpi);
                ucTextEdit.Tag = wpi;
                ucTextEdit.Start();
                dwText.Open(TD.SandDock.WindowOpenMethod.UseDockableWindowSize);
            }
        }

        #endregion

        #region Edit and page details

        /// <summary>
        /// Asks the manager to open the page linked from a row, by default the first selected one.
        /// Returns false when there is no row or no link, so callers fall back to changing the
        /// value. The id passed is the inherited one on inherited pages; otherwise the text's id,
        /// or the watch item's id when there is no text.
        /// </summary>
        private bool CallPage(ListViewItem item = null)
        {
            if (item == null)
                item = lvItems.SelectedItems.Count > 0 ? lvItems.SelectedItems[0] : null;

            if (item == null)
                return false;

            var wpi = item.Tag as RainbowData.WatchPageItem;
            if (wpi == null || string.IsNullOrEmpty(wpi.Page))
                return false;

            RainbowData.ObjectId id = null;
            if (Property.Inherited && RainbowData.ObjectId.IsValid(InheritedObjectId))
                id = InheritedObjectId;
            else
            {
                if (wpi.Item != null)
                    id = wpi.Item.ObjectId;
                if (wpi.Text != null)
                    id = wpi.Text.ObjectId;
            }
            return Manager.OnGotoPage(wpi, id, InheritedPath);
        }

        /// <summary>
        /// Click on an entry in the referring-pages submenu. The entry's Tag holds the watch item
        /// and its text is the page name.
        /// </summary>
        void PageClick(object sender, EventArgs e)
        {
            var item = sender as ToolStripItem;
            if (item == null)
                return;

            var wi = item.Tag as RainbowData.WatchItem;
            Manager.OnGotoPageSelect(wi, item.Text);
        }

        /// <summary>
        /// Opens the dialog that suits the item and writes the result. The dialog is chosen by
        /// EnumType first: enumerations and value enums use the change-value form in enum mode, and
        /// bitfields use their own form. Everything else is chosen by DataType, with dedicated
        /// BACnet time, date and date-range forms. Nothing happens unless the item is writable at
        /// the current security level and is available.
        /// </summary>
        private void ChangeItemValue(ListViewItem item = null)
        {
            if (item == null)
                item = lvItems.SelectedItems.Count > 0 ? lvItems.SelectedItems[0] : null;

            if (item == null)
                return;

            var witem = item.Tag as RainbowData.WatchPageItem;
            if (witem == null)
                return;

            var watchItem = witem.Item;
            if (watchItem == null)
                return;

            if (watchItem.WriteableSec && witem.Avail)
            {
                object value = watchItem.ValueWrite;
                DialogResult r = DialogResult.None;
                string format = Manager.GetFormat(watchItem, InheritedObjectId);
                switch (watchItem.EnumType)
                {
                    default:
                        switch (watchItem.DataType)
                        {
                            case RainbowData.MDT_DATATYPES.BacnetTime:
                                var changeTimeForm = new ChangeBacNetTimeForm { Value = watchItem.ValueWrite, ItemName = item.Text };
                                r = changeTimeForm.ShowDialog(this);
                                if (DialogResult.OK == r)
                                    value = changeTimeForm.Value;
                                break;
                            case RainbowData.MDT_DATATYPES.BacnetDate:
                                var changeDateForm = new ChangeBacNetDateForm { Value = watchItem.ValueWrite, ItemName = item.Text };
                                r = changeDateForm.ShowDialog(this);
                                if (DialogResult.OK == r)
                                    value = changeDateForm.Value;
                                break;
                            case RainbowData.MDT_DATATYPES.BacnetDateRange:
                                var changeWeekForm = new ChangeBacNetWeekForm { Value = watchItem.ValueWrite, ItemName = item.Text };
                                r = changeWeekForm.ShowDialog(this);
                                if (DialogResult.OK == r)
                                    value = changeWeekForm.Value;
                                break;
                            default:
                                var changeValueForm = new WatchPageChangeValueForm();
                                changeValueForm.Value = watchItem.ValueWrite;
                                changeValueForm.ValueRead = watchItem.ValueRead;
                                changeValueForm.ItemName = item.Text;
                                changeValueForm.Format = format;
                                r = changeValueForm.ShowDialog(this);
                                if (DialogResult.OK == r)
                                    value = changeValueForm.Value;
                                break;
                        }
                        break;
                    case RainbowData.EnumType.Enumeration:
                    case RainbowData.EnumType.Value:
                        var changeEnumForm = new WatchPageChangeValueForm();
                        changeEnumForm.EnumerationText = watchItem.EnumText;
                        changeEnumForm.EnumerationType = watchItem.EnumType;
                        changeEnumForm.Format = format;
                        changeEnumForm.ValueRead = watchItem.ValueRead;
                        changeEnumForm.Value = watchItem.ValueWrite;
                        changeEnumForm.ItemName = item.Text;
                        r = changeEnumForm.ShowDialog(this);
                        if (DialogResult.OK == r)
                            value = changeEnumForm.Value;
                        break;
                    case RainbowData.EnumType.Bitfield:
                        var changeBitfieldItemForm = new ChangeBitFieldItemForm();
                        changeBitfieldItemForm.EnumerationText = watchItem.EnumText;
                        changeBitfieldItemForm.Value = watchItem.ValueWrite;
                        changeBitfieldItemForm.ItemName = item.Text;
                        r = changeBitfieldItemForm.ShowDialog(this);
                        if (DialogResult.OK == r)
                            value = changeBitfieldItemForm.Value;
                        break;
                }

                // Apply new value.  Ok when an item has been returned and device is in writeable state
                if (DialogResult.OK == r)
                {
                    // On an inherited page with a valid inherited id, the write goes to that
                    // object instead of the item's own.
                    var oi = Property.Inherited && RainbowData.ObjectId.IsValid(InheritedObjectId) ? InheritedObjectId : witem.Item.ObjectId;
                    // value is passed by ref, so the write can replace it. A null value afterwards
                    // skips the local update below.
                    if (witem.Item.WriteableSec)
                        Manager.WriteMember(oi, witem.Item, ref value);
                    else
                        value = null;
                    
                    // COV items are not re-read here; their cell is updated from TextValue by
                    // CovUpdate. Other items keep the written value, read their read member again
                    // and redraw the value cell.
                    if (value != null && (witem.Item.CovType == RainbowData.CovType.None))
                    {
                        witem.Item.ValueWrite = value;
                        var memberId = new RainbowData.ObjectId(oi, witem.Item.MemberRead);
                        witem.Item.ValueRead = Manager.ReadMember(memberId, true);

                        if (colValue.Index >= 0)
                        {
                            string s = RainbowData.Functions.EvalPrintValue(witem.Item.ValueRead, 
                            witem.Item.EnumType, witem.Item.EnumText, 
                            witem.Item.DataType, format);
                            witem.Item.TextValue = s.TrimStart();
                            item.SubItems[colValue.Index].Text = witem.Item.TextValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks before deleting: one selected row is named in the question, several use the generic
        /// text. No is the default button.
        /// </summary>
        private void DeleteItems()
        {
            if (Manager.Service || !Manager.Engineering || !EditMode || lvItems.SelectedItems.Count == 0)
                return;

            string message = Strings.QueryDeleteSelected;

            // Only one item selected
            if (lvItems.SelectedItems.Count == 1)
            {
                ListViewItem lvi = lvItems.SelectedItems[0];
                string name = lvi.Text;
                message = string.Format(Strings.QueryDelete, name);
            }

            if (DialogResult.Yes == System.Windows.Forms.MessageBox.Show(message, Text, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                foreach (ListViewItem item in lvItems.SelectedItems.Cast<ListViewItem>())
                    RemoveItem(item);
            }
        }

        /// <summary>
        /// Removes a row and its model entry and records undo. During a drag move within the list
        /// the copy is already inserted, so a Move entry is saved instead of a Remove. Example: row
        /// 5 dropped at 2 puts the copy at 2 and pushes the original to 6; 6 &gt; 2 gives index 5
        /// and Move(2, 5). Row 2 dropped at 5 leaves the original at 2; removing it shifts the copy
        /// to 4, so Move(4, 2) is saved.
        /// </summary>
        private void RemoveItem(ListViewItem item)
        {
            RainbowData.WatchPageItem wpi = item.Tag as RainbowData.WatchPageItem;
            if (wpi == null)
                return;

            if (_dropItem >= 0)
            {
                int index = item.Index;
                if (index > _dropItem)
                    index--;
                else
                    _dropItem--;
                _undoRedo.Save(RainbowData.UndoRedoManager.Action.Move, _dropItem, index);
            }
            else
                _undoRedo.Save(RainbowData.UndoRedoManager.Action.Remove, new RainbowData.WatchPageItem(wpi),
                               item.Index);
            Manager.OnUndoModified();

            // Listeners are told about the item before it leaves the model and the list.
            Manager.OnUpdatePageItem(wpi);

            int index2 = GetWatchItemIndex(item);
            if (index2 >= 0)
            {
                Property.Items.RemoveAt(index2);
                lvItems.Items.Remove(item);
            }

            Modified = true;
        }

        /// <summary>
        /// Finds the model index of a row's page item. First it counts rows sharing this row's Tag
        /// reference, up to and including the row, which gives occurrence n. Then it returns the
        /// index of the n-th reference-equal entry in Property.Items. Example: rows tagged A, B, A
        /// with the third row asked, n = 2; in items [A, X, B, A] the second A is at 3. Returns -1
        /// when none is found.
        /// </summary>
        private int GetWatchItemIndex(ListViewItem lvItem)
        {
            int result = -1;
            int index = 0;

            var items = lvItems.Items.Cast<ListViewItem>().ToList();
            foreach (ListViewItem lvi in items)
            {
                if (ReferenceEquals(lvi.Tag, lvItem.Tag))
                    index++;
                if (ReferenceEquals(lvi, lvItem))
                    break;
            }
            if (index > 0)
            {
                for (int i = 0; i < Property.Items.Count; i++)
                {
                    RainbowData.WatchPageItem tag = Property.Items[i];
                    if (!ReferenceEquals(tag, lvItem.Tag))
                        continue;
                    index--;
                    if (index == 0)
                    {
                        result = i;
                        break;
                    }
                }
            }
            return result;
        }


        #endregion

        #region Page and item details properties dialog

        /// <summary>
        /// Engineering only. For each open panel with changes, saves a Modify entry pairing a copy
        /// of the current object with the _undoOldItem snapshot, notifies the manager and closes
        /// the panel. Tags are cleared at the end, so late ControlModified events from closed
        /// panels return early.
        /// </summary>
        private void ConfirmProperties()
        {
            if (!Manager.Engineering)
                return;

            InitializePropertyComponent();

            if (dwPage.IsOpen)
            {
                if (ucPageEdit.Modified)
                {
                    var wp = ucPageEdit.Tag as RainbowData.WatchPage;
                    if (wp != null && _undoOldItem != null)
                    {
                        // A page renamed to an empty name gets a generated one before its snapshot
                        // is stored.
                        CheckEmptyPageName(wp);
                        _undoRedo.Save(RainbowData.UndoRedoManager.Action.Modify, new RainbowData.WatchPage(wp), _undoOldItem);
                        _undoOldItem = null;
                        Manager.OnUndoModified();
                        Manager.OnUpdatePage(Property.Name);
                    }
                    ucPageEdit.Modified = false;
                }
                dwPage.Close();
            }

            if (dwItem.IsOpen)
            {
                if (ucItemEdit.Modified)
                {
                    var item = ucItemEdit.Tag as RainbowData.WatchPageItem;
                    if (item != null && _undoOldItem != null)
                    {
                        _undoRedo.Save(RainbowData.UndoRedoManager.Action.Modify, new RainbowData.WatchPageItem(item), _undoOldItem);
                        _undoOldItem = null;
                        Manager.OnUndoModified();
                        Manager.OnUpdatePage(Property.Name);
                    }
                    ucItemEdit.Modified = false;
                }
                dwItem.Close();
            }

            if (dwText.IsOpen)
            {
                if (ucTextEdit.Modified)
                {
                    var item = ucTextEdit.Tag as RainbowData.WatchPageItem;
                    if (item != null && _undoOldItem != null)
                    {
                        _undoRedo.Save(RainbowData.UndoRedoManager.Action.Modify, new RainbowData.WatchPageItem(item), _undoOldItem);
                        _undoOldItem = null;
                        Manager.OnUndoModified();
                        Manager.OnUpdatePage(Property.Name);
                    }
                    ucTextEdit.Modified = false;
                }
                dwText.Close();
            }

            ucPageEdit.Tag = null;
            ucItemEdit.Tag = null;
            ucTextEdit.Tag = null;
        }

        /// <summary>
        /// Only with a file open: an empty page name is replaced by a new generated name and the
        /// control is marked modified. The change is announced in engineering mode, or when the
        /// page is visible at the current security level.
        /// </summary>
        private void CheckEmptyPageName(RainbowData.WatchPage wp)
        {
            if (string.IsNullOrEmpty(wp.Name) && Manager.FileData != null)
            {
                wp.Name = Manager.FileData.NewPageName(null);
                Modified = true;
                if (Manager.Engineering || wp.IsVisible(_secLevel))
                    Manager.OnUpdatePage(wp.Name);
            }
        }

        /// <summary>
        /// Applies a page panel change to the page. Old name, security and inheritance are kept
        /// first, so that the links, locks and mapping that depend on them can be updated
        /// afterwards.
        /// </summary>
        private void ucPageEdit_ControlModified(object sender, RainbowData.ModifiedEventArgs e)
        {
            RainbowData.WatchPage wp = ucPageEdit.Tag as RainbowData.WatchPage;
            if (wp == null)
                return;

            // The undo snapshot is taken only while the panel isn't yet marked modified, that is
            // before its first change. Later changes keep that first state as the undo target.
            if (!ucPageEdit.Modified)
                _undoOldItem = new RainbowData.WatchPage(wp);

            string oldName = wp.Name;
            int oldSec = wp.SecurityLevel;
            int oldSecW = wp.SecurityLevelWrite;
            bool oldInherited = wp.Inherited;
            ucPageEdit.UpdatePage(wp);

            Manager.EvalPage(wp, InheritedObjectId);

            // Update links to page inside item array
            if (string.Equals(oldName, wp.Name) == false)
                Manager.RenamePage(oldName, wp.Name);

            if (oldSec != wp.SecurityLevel || oldSecW != wp.SecurityLevelWrite)
                Manager.OnUpdatePage(wp.Name);

            // Switching inheritance rebuilds the pages. A page that was inherited first gets its
            // own mapping through UpdateMapping.
            if (oldInherited != wp.Inherited)
            {
                if (oldInherited)
                    Manager.Data.UpdateMapping(wp);
                Manager.Data.UpdatePages();
            }

            Modified = true;
            if (Manager.Engineering || wp.IsVisible(_secLevel))
                Manager.OnUpdatePage(wp.Name);
        }

        /// <summary>
        /// Applies an item panel change, re-reads the item, re-registers COV and notifies the
        /// manager. A changed page link announces the new target; a changed read or write security
        /// announces this page's lock.
        /// </summary>
        private void ucItemEdit_ControlModified(object sender, RainbowData.ModifiedEventArgs e)
        {
            RainbowData.WatchPageItem wpi = ucItemEdit.Tag as RainbowData.WatchPageItem;
            if (wpi == null)
                return;

            if (!ucItemEdit.Modified)
                _undoOldItem = new RainbowData.WatchPageItem(wpi);

            string oldPage = wpi.Page;
            int oldSec = wpi.SecLevel;
            int oldSecW = wpi.Item.SecLevelWrite;
            string oldText = wpi.ObjectText;
            ucItemEdit.UpdateItem(wpi);

            UpdateItem(wpi);
            Manager.RegisterCov(Property, wpi, InheritedObjectId);
            Modified = true;

            // Only a valid watch item whose object text actually changed updates the template for
            // the next pasted object.
            if (wpi.IsObjectText && !string.Equals(oldText, wpi.ObjectText) && wpi.Item.Valid)
                _lastTextAddingItem = wpi.ObjectText;

            // Update page link
            if (!string.Equals(wpi.Page, oldPage))
                Manager.OnUpdatePage(wpi.Page, InheritedObjectId);

            // Update page lock
            if (oldSec != wpi.SecLevel || oldSecW != wpi.Item.SecLevelWrite)
                Manager.OnUpdatePage(Property.Name);

            // Fire updated event
            Manager.OnUpdatePageItem(wpi);
        }

        /// <summary>
        /// Same flow as the item panel, without COV or write security. Any object text of a text
        /// item becomes the template for the next inserted text.
        /// </summary>
        private void ucTextEdit_ControlModified(object sender, RainbowData.ModifiedEventArgs e)
        {
            RainbowData.WatchPageItem wpi = ucTextEdit.Tag as RainbowData.WatchPageItem;
            if (wpi == null)
                return;

            if (!ucTextEdit.Modified)
                _undoOldItem = new RainbowData.WatchPageItem(wpi);

            string oldPage = wpi.Page;
            int oldSec = wpi.SecLevel;
            ucTextEdit.UpdateItem(wpi);

            UpdateItem(wpi);
            Modified = true;

            // Remember text if item content was edited
            if (wpi.IsObjectText)
                _lastTextAddingText = wpi.ObjectText;

            // Update page link
            if (!string.Equals(wpi.Page, oldPage))
                Manager.OnUpdatePage(wpi.Page, InheritedObjectId);

            // Update page lock
            if (oldSec != wpi.SecLevel)
                Manager.OnUpdatePage(Property.Name);

            // Fire updated event
            Manager.OnUpdatePageItem(wpi);
        }

        #endregion

        #region Background task handling

        /// <summary>
        /// Runs on the worker thread and passes its argument through as the result, so the
        /// completion handler knows whether to rebuild (true) or refresh (false).
        /// </summary>
        private void bgwReadItems_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            if (worker == null)
                return;

            if (worker.CancellationPending)
                e.Cancel = true;

            // Read the items of this page
            ReadItems(worker);

            e.Result = e.Argument;
        }

        /// <summary>
        /// The order matters: BackgroundWorker throws when Result is read after an error or a
        /// cancel, so those two cases are handled first. An error only raises a warning; a cancel
        /// replaces the list with a status row.
        /// </summary>
        private void bgwReadItems_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Manager.OnControlWarning(string.Format("Reading items, err={0}.", e.Error.Message));
                return;
            }

            if (e.Cancelled)
            {
                lvItems.Items.Clear();
                var item = AddTextOutputItem("Reading cancelled, try Refresh.");
                lvItems.Items.Add(item);
                return;
            }

            if (e.Result == null)
                return;

            lvItems.BeginUpdate();
            bool complete = Convert.ToBoolean(e.Result);
            if (complete)
            {
                lvItems.Items.Clear();
                // In engineering mode every item gets a row; otherwise only available items do.
                // This is why row numbers and model indexes can differ.
                foreach (var item in Property.Items.Where(i => Manager.Engineering || i.Avail))
                    lvItems.Items.Add(AddItem(item));
                Loaded = true;
            }
            else
            {
                foreach (var item in lvItems.Items.Cast<ListViewItem>())
                    UpdateItem(item);
            }
            lvItems.EndUpdate();

            // The manager is told after every read that completes without error or cancel, full or
            // partial.
            Manager.DoItemsRead(this);
        }

        #endregion

        #region Update and register COV updating

        /// <summary>
        /// Redraws every row from cached values without reading the device.
        /// </summary>
        internal void UpdateItems()
        {
            lvItems.BeginUpdate();
            for (int i = 0; i < lvItems.Items.Count; i++)
                UpdateItem(lvItems.Items[i]);
            lvItems.EndUpdate();
        }

        /// <summary>
        /// Copies TextValue and TextCov, prepared elsewhere, into the value and measure cells of
        /// available watch items. Rows without a watch item are left alone.
        /// </summary>
        internal void CovUpdate()
        {
            lvItems.BeginUpdate();

            RainbowData.WatchPageItem wpi;
            RainbowData.WatchItem item;
            foreach (var lvItem in lvItems.Items.Cast<ListViewItem>())
            {
                wpi = lvItem.Tag as RainbowData.WatchPageItem;
                if (wpi != null && wpi.Avail)
                {
                    item = wpi.Item;
                    if (item != null)
                    {
                        if (colValue.Index >= 0)
                            lvItem.SubItems[colValue.Index].Text = item.TextValue;

                        if (colMeasure.Index >= 0)
                            lvItem.SubItems[colMeasure.Index].Text = item.TextCov;
                    }
                }
            }
            lvItems.EndUpdate();
        }

        #endregion

        #region Control Events

        private void lstItems_DragDrop(object sender, DragEventArgs e)
        {
            DoDragDrop(e);
        }

        private void lstItems_DragOver(object sender, DragEventArgs e)
        {
            DoDragOver(e);
        }

        private void lvItems_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void lvItems_DragLeave(object sender, EventArgs e)
        {
            // Leaving the list removes the drop marker, so a later RemoveItem records a plain
            // Remove.
            _dropItem = -1;
            lvItems.Refresh();
        }

        /// <summary>
        /// Sets visibility from mode and selection each time the menu opens. A single selection
        /// gives witem; item commands need a watch item, and the goto command needs a page the
        /// online data knows. Editing commands need engineering mode, no service mode and edit
        /// mode. COV commands appear only outside engineering mode.
        /// </summary>
        private void ctxItem_Opening(object sender, CancelEventArgs e)
        {
            int count = lvItems.SelectedItems.Count;
            var witem = count == 1 ? lvItems.SelectedItems[0].Tag as RainbowData.WatchPageItem : null;
            bool itemSelected = witem != null && witem.Item != null;
            bool pageSelected = witem != null && Manager.Data.HasPage(witem.Page);

            mnuReference.Visible = false;
            mnuSep3.Visible = false;
            if (itemSelected && Manager.Engineering)
            {
                // The referring-pages submenu is refilled on each opening and shown only when more
                // than one page refers to the item.
                mnuReference.DropDownItems.Clear();
                var pages = witem.Item.ReferredPages;
                if (pages.Count > 1)
                {
                    // Select adds one entry per page as it enumerates, and each added entry gets
                    // the watch item as Tag and the click handler.
                    foreach (var wp in pages.Select(wp => mnuReference.DropDownItems.Add(wp.ToString())))
                    {
                        wp.Tag = witem.Item;
                        wp.Click += PageClick;
                    }
                    mnuReference.Visible = true;
                    mnuSep3.Visible = true;
                }
            }

            btnChangeValue.Visible = itemSelected;
            btnGotoPage.Visible = pageSelected;
            btnAddText.Visible = witem == null && !Manager.Service && Manager.Engineering && EditMode;
            btnInsertText.Visible = witem != null && !Manager.Service && Manager.Engineering && EditMode;
            mnuSep1.Visible = pageSelected || itemSelected || (!Manager.Service && Manager.Engineering && EditMode);

            mnuSearchBrowser.Visible = witem != null && !Manager.Service;
            mnuSearchBrowser.Enabled = RainbowData.ObjectId.IsValid(GetObjectIdFromItem(witem));
            mnuSep2.Visible = witem != null && !Manager.Service;

            btnCut.Visible = witem != null && !Manager.Service && Manager.Engineering && EditMode;
            btnCopy.Visible = witem != null;
            btnCopyReadValue.Visible = witem != null;
            btnPaste.Visible = !Manager.Service && Manager.Engineering && EditMode;
            btnPaste.Enabled = IsPaste();
            btnDelete.Visible = count > 0 && !Manager.Service && Manager.Engineering && EditMode;
            mnuSep4.Visible = !Manager.Service && Manager.Engineering || witem != null;

            mnuUndo.Visible = !Manager.Service && Manager.Engineering && EditMode;
            mnuUndo.Enabled = _undoRedo.CanUndo;
            mnuRedo.Visible = !Manager.Service && Manager.Engineering && EditMode;
            mnuRedo.Enabled = _undoRedo.CanRedo;
            mnuSep5.Visible = !Manager.Service && Manager.Engineering && EditMode;

            mnuEditPage.Visible = !Manager.Service && Manager.Engineering;
            mnuSep6.Visible = !Manager.Service && Manager.Engineering;

            mnuCov.Visible = !Manager.Service && !Manager.Engineering;
            mnuCov.Checked = colMeasure.Index >= 0;
            btnCovReset.Visible = !Manager.Service && !Manager.Engineering && colMeasure.Index >= 0;
            mnuSep7.Visible = !Manager.Service && !Manager.Engineering;

            if (itemSelected)
            {
                btnChangeValue.Enabled = Manager.Online && witem.Item.WriteableSec && witem.Avail;
                btnCopyReadValue.Enabled = witem.Item.ValueRead != null;
            }
            // A cancelled opening leaves the flag false, so tooltips keep working.
            _menuOpened = !e.Cancel;
            HideToolTip();
        }

        private void ctxItem_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            _menuOpened = false;
        }

        private void btnGotoPage_Click(object sender, EventArgs e)
        {
            CallPage();
        }

        private void btnChangeValue_Click(object sender, EventArgs e)
        {
            if (Manager.Online)
                ChangeItemValue();
        }

        /// <summary>
        /// Builds a new text item from the remembered template with a fresh id and the default home
        /// page as link. It is inserted before the first selected row, or appended when nothing is
        /// selected.
        /// </summary>
        private void InsertText()
        {
            var wi = new RainbowData.WatchPageItem()
            {
                ObjectText = string.IsNullOrEmpty(_lastTextAddingText) ? "%T" : 
                    _lastTextAddingText, Text = new RainbowData.WatchText(), Id = Property.NewItemId,
                Page = Manager.DefaultHome, Description = "page"
            };
            // Description starts as "page". It becomes "object" when the text contains device text
            // and "language" when all its keys exist in the global text; the language check runs
            // last, so it wins when both apply.
            if (RainbowData.WatchData.HasDeviceText(wi.ObjectText))
                wi.Description = "object";
            if (Manager.Data.GlobalText.HasAllKeys(wi.ObjectText, false))
                wi.Description = "language";
            int index = lvItems.SelectedIndices.Count > 0 ? lvItems.SelectedIndices[0] : -1;
            InsertText(wi, index);
        }

        /// <summary>
        /// Inserts before the selected row, or appends when index is -1. The undo entry stores the
        /// row the text got.
        /// </summary>
        private void InsertText(RainbowData.WatchPageItem wpi, int index = -1)
        {
            // Expand input
            Manager.EvalItem(Property, wpi, InheritedObjectId);

            if (wpi.IsObjectText)
                _lastTextAddingText = wpi.ObjectText;

            // The row is built before the model is touched, so an item that yields no row leaves
            // Property unchanged.
            var item = AddItem(wpi);
            if (item == null)
                return;

            // The model position comes from the row index through GetWatchItemIndex, while the
            // list insert uses the row index itself.
            AddItemToPage(index, wpi);
            item = index >= 0 ? lvItems.Items.Insert(index, item) : lvItems.Items.Add(item);

            Modified = true;
            item.EnsureVisible();
            lvItems.Focus();
            lvItems.SelectedItems.Clear();
            Init = true;
            item.Selected = true;
            Init = false;
            ItemChanged();

            if (!string.IsNullOrEmpty(wpi.Page))
                Manager.OnUpdatePage(wpi.Page, InheritedObjectId);
            Manager.OnUpdatePageItem(wpi);
            // The Add entry stores the row the item ended up at, which undo deletes.
            _undoRedo.Save(RainbowData.UndoRedoManager.Action.Add, new RainbowData.WatchPageItem(wpi), item.Index);
            Manager.OnUndoModified();

        }

        private void btnAddText_Click(object sender, EventArgs e)
        {
            if (!Manager.Service && Manager.Engineering)
                InsertText();
        }

        private void btnInsertText_Click(object sender, EventArgs e)
        {
            if (!Manager.Service && Manager.Engineering && lvItems.SelectedItems.Count > 0)
                InsertText();
        }

        /// <summary>
        /// Object id used for the browser search. For a watch item it is the item's object, or the
        /// inherited one on inherited pages, combined with MemberRead unless that is 0xffff. For
        /// text it is the text's object or the inherited one; otherwise null.
        /// </summary>
        private RainbowData.ObjectId GetObjectIdFromItem(RainbowData.WatchPageItem wpi)
        {
            if (wpi == null)
                return null;

            RainbowData.WatchItem item = wpi.Item;
            if (item != null)
            {
                var id = Property.Inherited && RainbowData.ObjectId.IsValid(InheritedObjectId) ? InheritedObjectId : item.ObjectId;
                if (item.MemberRead != 0xffff)
                    id = new RainbowData.ObjectId(id, item.MemberRead);
                return id;
            }
            var wt = wpi.Text;
            if (wt != null)
            {
                var oi = Property.Inherited && RainbowData.ObjectId.IsValid(InheritedObjectId) ? InheritedObjectId : wt.ObjectId;
                return oi;
            }
            return null;
        }

        private void mnuSearchBrowser_Click(object sender, EventArgs e)
        {
            if (Manager.Service || lvItems.SelectedItems.Count == 0)
                return;

            var item = lvItems.SelectedItems[0];
            var wpi = item.Tag as RainbowData.WatchPageItem;
            var objId = GetObjectIdFromItem(wpi);
            if (RainbowData.ObjectId.IsValid(objId))
                Manager.OnObjectIdSelect(objId);
        }

        /// <summary>
        /// Copies the serialized item to the clipboard, then removes it. RemoveItem records a
        /// Remove undo entry because no drag marker is set.
        /// </summary>
        private void btnCut_Click(object sender, EventArgs e)
        {
            if (Manager.Service || !Manager.Engineering || !EditMode || lvItems.SelectedItems.Count == 0)
                return;

            var item = lvItems.SelectedItems[0];
            var wpi = item.Tag as RainbowData.WatchPageItem;
            if (wpi == null)
                return;

            Clipboard.SetText(wpi.GetData(), TextDataFormat.UnicodeText);
            RemoveItem(item);
            Manager.OnUpdatePage(Property.Name);
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            if (lvItems.SelectedItems.Count == 0)
                return;

            var item = lvItems.SelectedItems[0];
            var wpi = item.Tag as RainbowData.WatchPageItem;
            if (wpi != null)
                Clipboard.SetText(wpi.GetData(), TextDataFormat.UnicodeText);
        }

        /// <summary>
        /// Puts the last read value, formatted as text, on the clipboard; nothing is copied if no
        /// value has been read.
        /// </summary>
        private void btnCopyReadValue_Click(object sender, EventArgs e)
        {
            if (lvItems.SelectedItems.Count == 0)
                return;

            var item = lvItems.SelectedItems[0];
            var wpi = item.Tag as RainbowData.WatchPageItem;
            if (wpi == null)
                return;

            var wi = wpi.Item;
            if (wi == null)
                return;

            var data = wi.ValueRead;
            if (data == null)
                return;

            var value = RainbowData.Objects.MemberInstanceDataAddress.GetValueText(data);
            Clipboard.SetText(value, TextDataFormat.UnicodeText);
        }

        /// <summary>
        /// Pastes before the first selected row, or appends when nothing is selected. The page is
        /// announced only when PasteItem reports true.
        /// </summary>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            string data = Clipboard.GetText(TextDataFormat.UnicodeText);
            if (Manager.Service || !Manager.Engineering || !EditMode || string.IsNullOrEmpty(data))
                return;

            int index = lvItems.SelectedItems.Count > 0 ? lvItems.SelectedItems[0].Index : -1;
            if (PasteItem(data, ref index))
                Manager.OnUpdatePage(Property.Name);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!EditMode)
                return;

            DeleteItems();
            Manager.OnUpdatePage(Property.Name);
        }

        private void mnuEditPage_Click(object sender, EventArgs e)
        {
            EditPage();
        }

        /// <summary>
        /// Does nothing while the measure column is hidden. Otherwise resets each COV item's
        /// counters and shows "-" for it, blanking all other rows.
        /// </summary>
        private void CovReset()
        {
            if (colMeasure.Index < 0)
                return;

            string text;
            RainbowData.WatchPageItem wpi;
            RainbowData.WatchItem wi;
            foreach (var item in lvItems.Items.Cast<ListViewItem>())
            {
                text = string.Empty;
                wpi = item.Tag as RainbowData.WatchPageItem;
                if (wpi != null)
                {
                    wi = wpi.Item;
                    if (wi != null && wi.CovType != RainbowData.CovType.None)
                    {
                        text = "-";
                        wi.TextCov = text;
                        wi.CovReset();
                    }
                }
                // Rows built while the column was hidden lack this cell, so it is added instead of
                // overwritten.
                if (item.SubItems.Count <= colMeasure.Index)
                    item.SubItems.Add(text);
                else
                    item.SubItems[colMeasure.Index].Text = text;
            }
        }

        /// <summary>
        /// Toggles the measure column. When it is shown again it is appended last, and CovReset
        /// fills its cells.
        /// </summary>
        private void mnuCov_Click(object sender, EventArgs e)
        {
            if (colMeasure.Index >= 0)
                lvItems.Columns.Remove(colMeasure);
            else
            {
                lvItems.Columns.Add(colMeasure);
                CovReset();
            }
        }

        private void btnCovReset_Click(object sender, EventArgs e)
        {
            CovReset();
        }

        #region Undo Redo

        /// <summary>
        /// Applies a page snapshot from undo or redo to the current page. It then renames links,
        /// refreshes links if security changed, reopens the page panel and navigates to the page by
        /// its new name.
        /// </summary>
        private void SetToPage(RainbowData.WatchPage wp)
        {
            if (wp == null)
                return;

            // Get the page from items database
            string oldName = Property.Name;
            string newName = wp.Name;
            int oldSec = Property.SecurityLevel;
            int newSec = wp.SecurityLevel;
            Property.Copy(wp);
            Manager.EvalPage(wp, InheritedObjectId);
            if (oldName != newName)
                Manager.RenamePage(oldName, newName);
            if (oldSec != newSec)
                Manager.OnUpdatePageLink(newName);
            EditPage();
            Manager.OnUpdatePage(newName);
            Manager.OnGotoPage(newName, false);
        }

        /// <summary>
        /// Copies a snapshot into every row item with the same id, redraws those rows, re-registers
        /// COV and selects the item, which reopens its editor.
        /// </summary>
        private void SetToItem(RainbowData.WatchPageItem wpi)
        {
            if (wpi == null)
                return;

            var items = lvItems.Items.Cast<ListViewItem>().Select(item => item.Tag as RainbowData.WatchPageItem).Where(i => i != null && RainbowData.WatchPageItem.EqualsId(i, wpi)).ToList();

            foreach (RainbowData.WatchPageItem i in items)
            {
                i.Copy(wpi);
                UpdateItem(i);
            }

            Manager.RegisterCov(Property, wpi, InheritedObjectId);
            SelectItemById(wpi.Id);
        }

        /// <summary>
        /// Inserts a page item at list row tab, or appends it when tab is out of range, and returns
        /// the row it got. The item is evaluated and read first, added to the model and, with a
        /// file open, its watch item is added to the file.
        /// </summary>
        private int AddToItem(RainbowData.WatchPageItem wpi, int tab)
        {
            if (wpi == null)
                return tab;

            Manager.EvalItem(Property, wpi, InheritedObjectId);
            Manager.ReadItemValues(Property, wpi, InheritedObjectId, true);
            var item = AddItem(wpi);
            if (item == null)
                return tab;

            // Add to tag
            if (AddItemToPage(tab, wpi) >= 0 && wpi.Item != null && Manager.FileData != null)
                Manager.FileData.AddItem(wpi.Item);

            item = tab >= 0 && tab < lvItems.Items.Count ? lvItems.Items.Insert(tab, item) : lvItems.Items.Add(item);
            tab = item.Index;
            Manager.RegisterCov(Property, wpi, InheritedObjectId);
            item.EnsureVisible();
            lvItems.Focus();
            item.Selected = true;
            Modified = true;

            Manager.OnUpdatePageItem(wpi);
            // The page is not announced when the item's Data names this page, which marks a move
            // within it.
            if (!string.Equals(wpi.Data, Property.Name))
                Manager.OnUpdatePage(Property.Name);

            return tab;
        }

        /// <summary>
        /// Removes the row at iIndexTab together with its model entry; an out-of-range row changes
        /// nothing.
        /// </summary>
        private void DeleteFromItem(int iIndexTab)
        {
            if (iIndexTab >= 0 && iIndexTab < lvItems.Items.Count)
            {
                ListViewItem lvItem = lvItems.Items[iIndexTab];
                int index = GetWatchItemIndex(lvItem);
                Property.Items.RemoveAt(index);
                lvItems.Items.Remove(lvItem);

                var wpi = lvItem.Tag as RainbowData.WatchPageItem;
                if (wpi == null)
                    return;
                Manager.OnUpdatePageItem(wpi);
                Manager.OnUpdatePage(Property.Name);
            }
        }

        /// <summary>
        /// Moves one row and its model entry. The model index is found with GetWatchItemIndex
        /// before removal; to is applied after the removal, so it is the final position, and an
        /// out-of-range to appends.
        /// </summary>
        private void MoveItem(int from, int to)
        {
            ListViewItem lvItem = lvItems.Items[from];
            var wpi = lvItem.Tag as RainbowData.WatchPageItem;
            if (wpi == null)
                return;

            int index = GetWatchItemIndex(lvItem);
            Property.Items.RemoveAt(index);
            lvItems.Items.Remove(lvItem);

            if (to >= 0 && to < lvItems.Items.Count)
                lvItems.Items.Insert(to, lvItem);
            else
                lvItems.Items.Add(lvItem);

            if (to >= 0 && to < Property.Items.Count)
                Property.Items.Insert(to, wpi);
            else
                Property.Items.Add(wpi);
        }

        /// <summary>
        /// Menu undo obeys the same Init and edit-mode guards as the handlers it triggers.
        /// </summary>
        private void mnuUndo_Click(object sender, EventArgs e)
        {
            if (Init || !EditMode)
                return;
            _undoRedo.Undo();
        }

        private void mnuRedo_Click(object sender, EventArgs e)
        {
            if (Init || !EditMode)
                return;
            _undoRedo.Redo();
        }
        #endregion

        private void btnArrange_Click(object sender, EventArgs e)
        {
            lvItems.ArrangeColumns();
        }

        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            UpdateControl();
        }

        /// <summary>
        /// Unlike Refresh, stops the read and COV, re-evaluates the page's items and rebuilds all
        /// rows.
        /// </summary>
        private void mnuReload_Click(object sender, EventArgs e)
        {
            // Stop background worker
            StopUpdateItems();

            Manager.StopRegisterCov();
            Manager.StopCov();

            // Reevaluate items
            GetText();

            // Load control
            LoadControl();
        }

        /// <summary>
        /// Clearing the remembered cell makes the next MouseMove rebuild the tooltip text, and
        /// turning off the timer stops a pending show.
        /// </summary>
        private void HideToolTip()
        {
            _toolTipSubItemIndex = -1;
            _lvToolTipItem = null;
            if (ttItem.Active)
            {
                ttItem.Hide(lvItems);
                ttItem.Active = false;
                ttItem.ToolTipTitle = string.Empty;
            }
            timeItem.Enabled = false;
        }

        /// <summary>
        /// Fires once per hover, since it disables itself. The text is shown at the pointer only
        /// when the menu is closed and the pointer is still over a row.
        /// </summary>
        private void timeItem_Tick(object sender, EventArgs e)
        {
            timeItem.Enabled = false;
            if (_menuOpened)
            {
                HideToolTip();
                return;
            }
            Point p = Cursor.Position;
            p = lvItems.PointToClient(p);
            ListViewItem item = lvItems.GetItemAt(p.X, p.Y);
            if (item == null)
            {
                HideToolTip();
                return;
            }

            ttItem.Show(_toolTipText, lvItems, p);
        }

        private void lvItems_ItemDrag(object sender, ItemDragEventArgs e)
        {
            var item = e.Item as ListViewItem;
            if (null == item)
                return;
            HideToolTip();
            DoDragDrop(item);
        }

        /// <summary>
        /// Selection changes made under Init are skipped; the code that made them calls ItemChanged
        /// itself when needed.
        /// </summary>
        private void lvItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!Init)
                ItemChanged();
        }

        /// <summary>
        /// In engineering mode, outside service mode, a single selected watch or text row opens its
        /// panel. Any other selection commits and closes the open panels.
        /// </summary>
        private void ItemChanged()
        {
            if (!Manager.Service && Manager.Engineering && lvItems.SelectedItems.Count == 1)
            {
                ListViewItem item = lvItems.SelectedItems[0];
                var data = item.Tag as RainbowData.WatchPageItem;
                if (data != null && (data.Item != null || data.Text != null))
                {
                    EditItem(item);
                }
            }
            else
                ConfirmProperties();
        }

        /// <summary>
        /// Builds the tooltip for the hovered cell when the row or sub-item changes. A watch item's
        /// name cell lists its ids and members, its value cell shows the read value and, for
        /// bitfields, each bit. A text item's name cell lists its object details. Every tooltip
        /// ends with the page link, the description and availability.
        /// </summary>
        private void lvItems_MouseMove(object sender, MouseEventArgs e)
        {
            ListViewItem item;
            int subItem = lvItems.GetSubItemAt(e.X, e.Y, out item);
            if (item == null || _menuOpened || Manager.Service)
            {
                HideToolTip();
                return;
            }

            if (!ReferenceEquals(_lvToolTipItem, item) || _toolTipSubItemIndex != subItem)
            {
                var data = item.Tag as RainbowData.WatchPageItem;
                if (data != null)
                {
                    var sb = new StringBuilder(300);
                    // Lines are counted from 1, so the first row shows Line=1.
                    sb.AppendFormat("Line={0}", item.Index + 1);
                    string title = string.Empty;
                    RainbowData.WatchItem mItem = data.Item;
                    RainbowData.WatchText mText = data.Text;
                    if (mItem != null)
                    {
                        title = "Item";
                        object value = null;
                        if (subItem == colValue.Index)
                            value = mItem.ValueRead;
                        if (value == null)
                        {
                            if (subItem == colName.Index)
                            {
                                title = colName.Text;
                                // Members print as four hex digits, e.g. member 26 shows as
                                // 0x001A.
                                sb.AppendFormat("{0}Object={1}{0}Read member=0x{2:X04}", Environment.NewLine, mItem.ObjectId.BuildNoMember(), mItem.MemberRead);
                                if (RainbowData.ObjectId.IsValid(data.EnableObjectId))
                                    sb.AppendFormat("{0}Enable object={1}", Environment.NewLine, data.EnableObjectId);
                                if (!string.IsNullOrEmpty(data.ObjectText))
                                    sb.AppendFormat("{0}Text={1}", Environment.NewLine, data.ObjectText);
                                if (mItem.MemberWrite != 0xffff)
                                    sb.AppendFormat("{0}Write member=0x{1:X04}", Environment.NewLine, mItem.MemberWrite);
                                if (!float.IsNaN(mItem.Cov))
                                    sb.AppendFormat("{0}COV={1}", Environment.NewLine, mItem.Cov);
                                if (!float.IsNaN(mItem.MappingCov))
                                    sb.AppendFormat("{0}Mapping COV={1}", Environment.NewLine, mItem.MappingCov);
                            }
                        }
                        else
                        {
                            sb.AppendFormat("{0}Value={1}", Environment.NewLine, RainbowData.Objects.MemberInstanceDataAddress.GetValueText(value));
                            RainbowData.EnumType et = mItem.EnumType;
                            if (et == RainbowData.EnumType.Unknown)
                                et = RainbowData.EnumType.None;

                            // The title is picked by the numeric EnumType value from this list
                            // after Unknown is mapped to None.
                            title = "Value,Value,Enumeration,Bitfield".Split(',')[(ushort)et];
                            if (et == RainbowData.EnumType.Bitfield)
                            {
                                // Bit i of the value matches the i-th '#' entry of the enum text.
                                // For example, value 5 with "A#B#C" gives A Active, B Passive and
                                // C Active.
                                uint bitValue = Convert.ToUInt32(value);
                                string[] bits = mItem.EnumText.Split('#');
                                for (int i = 0; i < bits.Length; i++)
                                    sb.AppendFormat("{0}{1} = {2}", Environment.NewLine, bits[i],
                                        (((bitValue >> i) & 1) > 0 ? "Active" : "Passive"));
                            }
                        }
                    }
                    else if (mText != null)
                    {
                        title = "Text";
                        if (subItem == colName.Index)
                        {
                            title = colName.Text;
                            switch (data.Description)
                            {
                                case "object":
                                case "language":
                                    if (RainbowData.ObjectId.IsValid(mText.ObjectId))
                                        sb.AppendFormat("{0}Object={1}", Environment.NewLine, mText.ObjectId);
                                    if (RainbowData.ObjectId.IsValid(data.EnableObjectId))
                                        sb.AppendFormat("{0}Enable object={1}", Environment.NewLine, data.EnableObjectId);
                                    if (!string.IsNullOrEmpty(data.ObjectText))
                                        sb.AppendFormat("{0}Text={1}", Environment.NewLine, data.ObjectText);
                                    break;
                            }
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(data.Page))
                        sb.AppendFormat("{0}Page link={1}", Environment.NewLine, data.Page);
                    sb.AppendFormat("{0}Item description={1}", Environment.NewLine, data.Description);

                    if (!data.Avail)
                        sb.AppendFormat("{0}temporary unavailable", Environment.NewLine);

                    // Show tool tip window and start tool tip timer
                    _lvToolTipItem = item;
                    _toolTipSubItemIndex = subItem;
                    ttItem.ToolTipTitle = title;
                    // The tooltip is reset and shown empty at the pointer here. The built text
                    // appears only when timeItem_Tick fires one interval later with the pointer
                    // still on a row.
                    ttItem.Active = false;
                    ttItem.IsBalloon = !ttItem.IsBalloon;
                    ttItem.IsBalloon = !ttItem.IsBalloon;
                    ttItem.Hide(lvItems);
                    ttItem.Show(string.Empty, lvItems, e.X, e.Y);
                    ttItem.Active = true;
                    _toolTipText = sb.ToString();
                    timeItem.Enabled = true;
                }
            }
        }

        /// <summary>
        /// MouseLeave can arrive while the cursor is still inside the list's client area; the
        /// tooltip is kept in that case.
        /// </summary>
        private void lvItems_MouseLeave(object sender, EventArgs e)
        {
            if (!lvItems.RectangleToScreen(lvItems.ClientRectangle).Contains(Cursor.Position))
                HideToolTip();
        }

        /// <summary>
        /// Runs under Init so the selection changes it causes open no editors. A click on a row
        /// while the page panel is open clears the selection. A double click first tries the page
        /// link and changes the value only when there is none and the manager is online.
        /// </summary>
        private void lvItems_MouseDown(object sender, MouseEventArgs e)
        {
            if (Init)
                return;
            Init = true;
            ListViewItem item = lvItems.GetItemAt(e.X, e.Y);
            if (null != item)
            {
                if (dwPage != null && dwPage.IsOpen)
                    lvItems.SelectedItems.Clear();
            }

            // When left mouse double click - change value or call page
            if (e.Clicks == 2 && !CallPage(item))
            {
                if (Manager.Online)
                    ChangeItemValue(item);
            }

            Init = false;
        }

        private void lvItems_MouseUp(object sender, MouseEventArgs e)
        {
            if (Init)
                return;

            // Back button press moves home
            if (e.Clicks == 1 && (e.Button == MouseButtons.XButton1))
                Manager.OnUpdatePage(string.Empty);
        }

        /// <summary>
        /// Stores user-changed widths in the page; width changes made under Init or in the designer
        /// are not stored.
        /// </summary>
        private void lvItems_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (!Init && !DesignMode && Property != null)
                Property.ColumnWidths = lvItems.ColumnWidths;
        }

        /// <summary>
        /// Hides the tooltip when the list loses focus, so a stale tip doesn't stay on screen.
        /// </summary>
        private void lvItems_LostFocus(object sender, EventArgs e)
        {
            Init = true;
            HideToolTip();
            Init = false;
        }

        /// <summary>
        /// Enter without modifiers follows the selected row's page link, or changes its value when
        /// online. Backspace asks the manager for the home page.
        /// </summary>
        private void lvItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (lvItems.SelectedItems.Count > 0 && e.KeyCode == Keys.Return && e.Modifiers == 0)
            {
                if (!CallPage())
                {
                    if (Manager.Online)
                        ChangeItemValue();
                }
                e.Handled = true;
            }

            // Back space moves to home page
            if (e.KeyCode == Keys.Back && e.Modifiers == 0)
            {
                Manager.OnUpdatePage(string.Empty);
                e.Handled = true;
            }
        }

        private void lvItems_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// The drop row skips default item drawing; its cells are drawn in DrawSubItem together
        /// with the insertion line.
        /// </summary>
        private void lvItems_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            if (!(_dropItem >= 0 && e.ItemIndex == _dropItem))
                e.DrawDefault = true;
        }

        /// <summary>
        /// Every cell uses default drawing. For the first cell of the drop row, an insertion line
        /// is drawn along the row's label bounds shifted one pixel right and one up.
        /// </summary>
        private void lvItems_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
            if (e.ColumnIndex == 0 && _dropItem >= 0 && e.ItemIndex == _dropItem)
            {
                Graphics g = e.Graphics;
                Rectangle r = lvItems.GetItemRect(_dropItem, ItemBoundsPortion.Label);
                r.Offset(1, -1);
                ListViewEx.ListViewEx.DrawItemLine(g, r);
            }
        }

        /// <summary>
        /// Dock appears only for a floating window; Float and Auto Hide appear only for a docked
        /// one, and Auto Hide is checked while the window is collapsed.
        /// </summary>
        private void ctxWindow_Opening(object sender, CancelEventArgs e)
        {
            bool docked = _lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Docked;
            btnDock.Visible = _lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Floating;
            btnFloat.Visible = docked;
            btnAutoHide.Visible = docked;
            btnAutoHide.Checked = _lastActivatedWindow.Collapsed;
        }

        private void btnFloat_Click(object sender, EventArgs e)
        {
            if (null != _lastActivatedWindow && _lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Docked)
            {
                _lastActivatedWindow.Collapsed = false;
                _lastActivatedWindow.OpenFloating();
            }
        }

        private void btnDock_Click(object sender, EventArgs e)
        {
            if (null != _lastActivatedWindow && _lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Floating)
                _lastActivatedWindow.OpenDocked(TD.SandDock.WindowOpenMethod.OnScreenActivate);
        }

        private void btnAutoHide_Click(object sender, EventArgs e)
        {
            if (null != _lastActivatedWindow)
                _lastActivatedWindow.Collapsed = !_lastActivatedWindow.Collapsed;
        }

        /// <summary>
        /// Remembers the window for the dock context menu.
        /// </summary>
        private void sandDockManager_DockControlActivated(object sender, TD.SandDock.DockControlEventArgs e)
        {
            _lastActivatedWindow = e.DockControl;
        }

        private void sandDockManager_ShowControlContextMenu(object sender, TD.SandDock.ShowControlContextMenuEventArgs e)
        {
            ctxWindow.Show(e.DockControl, e.Position);
        }

        #endregion

        #region Component designer

        /// <summary>
        /// Builds the dock container and the page, item and text panels once, on first use by
        /// EditPage, EditItem or ConfirmProperties. They share one container on the right, with the
        /// page panel as the selected tab.
        /// </summary>
        private void InitializePropertyComponent()
        {
            if (dcProperties == null)
            {

                #region Instantiate

                dcProperties = new TD.SandDock.DockContainer();
                dwText = new TD.SandDock.DockableWindow();
                ucTextEdit = new SeldeVia.WatchPageTextControl();
                dwPage = new TD.SandDock.DockableWindow();
                ucPageEdit = new SeldeVia.WatchPageEditControl();
                dwItem = new TD.SandDock.DockableWindow();
                ucItemEdit = new SeldeVia.WatchPageItemControl();
               
                #endregion

                #region Suspend Layout
                dcProperties.SuspendLayout();
                dwText.SuspendLayout();
                dwPage.SuspendLayout();
                dwItem.SuspendLayout();
                #endregion

                #region Dock Container Layout

                // 
                // dcProperties
                // 
                this.dcProperties.ContentSize = 275;
                this.dcProperties.Controls.Add(this.dwPage);
                this.dcProperties.Controls.Add(this.dwItem);
                this.dcProperties.Controls.Add(this.dwText);
                this.dcProperties.Dock = System.Windows.Forms.DockStyle.Right;
                this.helpProvider.SetHelpKeyword(this.dcProperties, "10605");
                this.helpProvider.SetHelpNavigator(this.dcProperties, System.Windows.Forms.HelpNavigator.TopicId);
                this.helpProvider.SetShowHelp(this.dcProperties, true);
                this.dcProperties.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(250F, 400F), new TD.SandDock.DockControl[] {
                        this.dwPage,
                        this.dwItem,
                        this.dwText}, this.dwPage)});
                this.dcProperties.Location = new System.Drawing.Point(715, 0);
                this.dcProperties.Manager = this.sandDockManager;
                this.dcProperties.Name = "dcProperties";
                this.dcProperties.Size = new System.Drawing.Size(279, 476);
                this.dcProperties.TabIndex = 1;
                // 
                // dwText
                // 
                this.dwText.Controls.Add(this.ucTextEdit);
                this.dwText.Guid = new System.Guid("6de47799-bd56-402f-89b6-8072a30e173f");
                this.helpProvider.SetTopicId(this.dwText, "10608");
                this.dwText.Location = new System.Drawing.Point(0, 0);
                this.dwText.Name = "dwText";
                this.dwText.PrimaryControl = this.ucTextEdit;
                this.dwText.Size = new System.Drawing.Size(275, 434);
                this.dwText.TabImage = SeldeVia.Properties.Resources.Text16x16;
                this.dwText.TabIndex = 0;
                this.dwText.TabText = "Text";
                this.dwText.Text = "Text Properties";
                this.dwText.ToolTipText = "Edit Text Properties";
                // 
                // ucTextEdit
                // 
                this.ucTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
                this.helpProvider.SetTopicId(this.ucTextEdit, "10608");
                this.ucTextEdit.Location = new System.Drawing.Point(0, 0);
                this.ucTextEdit.Name = "ucTextEdit";
                this.ucTextEdit.Size = new System.Drawing.Size(275, 434);
                this.ucTextEdit.TabIndex = 0;
                // Edits in the text panel reach ucTextEdit_ControlModified, which applies them and
                // takes the undo snapshot.
                this.ucTextEdit.ControlModified += new System.EventHandler<RainbowData.ModifiedEventArgs>(ucTextEdit_ControlModified);
                // 
                // dwPage
                // 
                this.dwPage.BorderStyle = TD.SandDock.Rendering.BorderStyle.Rectangular;
                this.dwPage.Controls.Add(this.ucPageEdit);
                this.dwPage.Guid = new System.Guid("7dd4e520-cc2b-4d28-9f20-c1877ea9a666");
                this.helpProvider.SetTopicId(this.dwPage, "10606");
                this.dwPage.Location = new System.Drawing.Point(4, 18);
                this.dwPage.Name = "dwPage";
                this.dwPage.PrimaryControl = this.ucPageEdit;
                this.dwPage.Size = new System.Drawing.Size(275, 434);
                this.dwPage.TabImage = SeldeVia.Properties.Resources.HMI16x16;
                this.dwPage.TabIndex = 2;
                this.dwPage.TabText = "Page";
                this.dwPage.Text = "Page Properties";
                this.dwPage.ToolTipText = "Edit Page Properties";
                // 
                // ucPageEdit
                // 
                this.ucPageEdit.Dock = System.Windows.Forms.DockStyle.Fill;
                this.helpProvider.SetTopicId(this.ucPageEdit, "10606");
                this.ucPageEdit.Location = new System.Drawing.Point(2, 2);
                this.ucPageEdit.Name = "ucPageEdit";
                this.ucPageEdit.Size = new System.Drawing.Size(271, 430);
                this.ucPageEdit.TabIndex = 0;
                // Edits in the page panel reach ucPageEdit_ControlModified.
                this.ucPageEdit.ControlModified += new System.EventHandler<RainbowData.ModifiedEventArgs>(ucPageEdit_ControlModified);
                // 
                // dwItem
                // 
                this.dwItem.Controls.Add(this.ucItemEdit);
                this.dwItem.Guid = new System.Guid("2a3d77be-ef50-4808-a20c-d5530daefbbf");
                this.helpProvider.SetTopicId(this.dwItem, "10607");
                this.dwItem.Location = new System.Drawing.Point(0, 0);
                this.dwItem.Name = "dwItem";
                this.dwItem.PrimaryControl = this.ucItemEdit;
                this.dwItem.Size = new System.Drawing.Size(275, 434);
                this.dwItem.TabImage = SeldeVia.Properties.Resources.Open16x16;
                this.dwItem.TabIndex = 1;
                this.dwItem.TabText = "Item";
                this.dwItem.Text = "Item Properties";
                this.dwItem.ToolTipText = "Edit Item Properties";
                // 
                // ucItemEdit
                //
                this.ucItemEdit.Dock = System.Windows.Forms.DockStyle.Fill;
                this.helpProvider.SetTopicId(this.ucItemEdit, "10607");
                this.ucItemEdit.Location = new System.Drawing.Point(0, 0);
                this.ucItemEdit.Name = "ucItemEdit";
                this.ucItemEdit.Size = new System.Drawing.Size(275, 434);
                this.ucItemEdit.TabIndex = 0;
                // Edits in the item panel reach ucItemEdit_ControlModified.
                this.ucItemEdit.ControlModified += new System.EventHandler<RainbowData.ModifiedEventArgs>(this.ucItemEdit_ControlModified);
                //
                // User Control
                //
                this.Controls.Add(this.dcProperties);

                #endregion

                #region Resume layout
                dwText.ResumeLayout(false);
                dcProperties.ResumeLayout(false);
                dwPage.ResumeLayout(false);
                dwItem.ResumeLayout(false);
                #endregion

                // All panels start closed; only EditPage and EditItem open them.
                dwPage.Close();
                dwItem.Close();
                dwText.Close();
            }
        }

        /// <summary>
        /// Designer layout. The column order here sets each column's starting Index, and the
        /// ColumnWidths string gives the widths in the same order. OwnerDraw enables the draw
        /// handlers that paint the drop marker, and WorkerSupportsCancellation is what allows
        /// CancelAsync.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.sandDockManager = new TD.SandDock.SandDockManager();
            this.lvItems = new ListViewEx.ListViewEx();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.colWriteStatus = new System.Windows.Forms.ColumnHeader();
            this.colDimension = new System.Windows.Forms.ColumnHeader();
            this.colPage = new System.Windows.Forms.ColumnHeader();
            this.colComment = new System.Windows.Forms.ColumnHeader();
            this.colMeasure = new System.Windows.Forms.ColumnHeader();
            this.ctxItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnChangeValue = new System.Windows.Forms.ToolStripMenuItem();
            this.btnGotoPage = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddText = new System.Windows.Forms.ToolStripMenuItem();
            this.btnInsertText = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSearchBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuReference = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCut = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCopyReadValue = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditPage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCov = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCovReset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReload = new System.Windows.Forms.ToolStripMenuItem();
            this.btnArrange = new System.Windows.Forms.ToolStripMenuItem();
            this.ttItem = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider = new SeldeVia.HelpProviderEx();
            this.ctxWindow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnFloat = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDock = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAutoHide = new System.Windows.Forms.ToolStripMenuItem();
            this.timeItem = new System.Windows.Forms.Timer(this.components);
            this.bgwReadItems = new System.ComponentModel.BackgroundWorker();
            this.ctxItem.SuspendLayout();
            this.ctxWindow.SuspendLayout();
            this.SuspendLayout();
            // 
            // sandDockManager
            // 
            this.sandDockManager.AllowKeyboardNavigation = false;
            this.sandDockManager.BorderStyle = TD.SandDock.Rendering.BorderStyle.VisualStudio;
            this.sandDockManager.DockSystemContainer = this;
            this.sandDockManager.OwnerForm = null;
            this.sandDockManager.ShowControlContextMenu += new TD.SandDock.ShowControlContextMenuEventHandler(this.sandDockManager_ShowControlContextMenu);
            this.sandDockManager.DockControlActivated += new TD.SandDock.DockControlEventHandler(this.sandDockManager_DockControlActivated);
            // 
            // lvItems
            // 
            this.lvItems.AllowColumnReorder = true;
            this.lvItems.AllowDrop = true;
            this.lvItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colValue,
            this.colWriteStatus,
            this.colDimension,
            this.colPage,
            this.colComment,
            this.colMeasure});
            this.lvItems.ColumnWidths = "200,100,70,70,80,200,100";
            this.lvItems.ContextMenuStrip = this.ctxItem;
            this.lvItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvItems.FullRowSelect = true;
            this.lvItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.helpProvider.SetHelpKeyword(this.lvItems, "");
            this.helpProvider.SetHelpString(this.lvItems, "");
            this.lvItems.HideSelection = false;
            this.lvItems.Location = new System.Drawing.Point(0, 0);
            this.lvItems.Name = "lvItems";
            this.lvItems.OwnerDraw = true;
            this.lvItems.ShowGroups = false;
            this.lvItems.Size = new System.Drawing.Size(994, 476);
            this.lvItems.SortableColumns = null;
            this.lvItems.TabIndex = 0;
            this.lvItems.UseCompatibleStateImageBehavior = false;
            this.lvItems.View = System.Windows.Forms.View.Details;
            this.lvItems.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lvItems_ColumnWidthChanged);
            this.lvItems.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lvItems_DrawColumnHeader);
            this.lvItems.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lvItems_DrawItem);
            this.lvItems.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lvItems_DrawSubItem);
            this.lvItems.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvItems_ItemDrag);
            this.lvItems.SelectedIndexChanged += new System.EventHandler(this.lvItems_SelectedIndexChanged);
            this.lvItems.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstItems_DragDrop);
            this.lvItems.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvItems_DragEnter);
            this.lvItems.DragOver += new System.Windows.Forms.DragEventHandler(this.lstItems_DragOver);
            this.lvItems.DragLeave += new System.EventHandler(this.lvItems_DragLeave);
            this.lvItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvItems_KeyDown);
            this.lvItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvItems_MouseDown);
            this.lvItems.MouseLeave += new System.EventHandler(this.lvItems_MouseLeave);
            this.lvItems.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvItems_MouseMove);
            this.lvItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvItems_MouseUp);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 200;
            // 
            // colValue
            // 
            this.colValue.Text = "Value";
            this.colValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colValue.Width = 100;
            // 
            // colWriteStatus
            // 
            this.colWriteStatus.Text = "Write Status";
            this.colWriteStatus.Width = 70;
            // 
            // colDimension
            // 
            this.colDimension.Text = "Dimension";
            this.colDimension.Width = 70;
            // 
            // colPage
            // 
            this.colPage.Text = "Page";
            this.colPage.Width = 80;
            // 
            // colComment
            // 
            this.colComment.Text = "Comment";
            this.colComment.Width = 200;
            // 
            // colMeasure
            // 
            this.colMeasure.Text = "COV/min";
            this.colMeasure.Width = 100;
            // 
            // ctxItem
            // 
            this.helpProvider.SetHelpKeyword(this.ctxItem, "");
            this.helpProvider.SetHelpString(this.ctxItem, "");
            this.ctxItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnChangeValue,
            this.btnGotoPage,
            this.btnAddText,
            this.btnInsertText,
            this.mnuSep1,
            this.mnuSearchBrowser,
            this.mnuSep2,
            this.mnuReference,
            this.mnuSep3,
            this.btnCut,
            this.btnCopy,
            this.btnCopyReadValue,
            this.btnPaste,
            this.btnDelete,
            this.mnuSep4,
            this.mnuUndo,
            this.mnuRedo,
            this.mnuSep5,
            this.mnuEditPage,
            this.mnuSep6,
            this.mnuCov,
            this.btnCovReset,
            this.mnuSep7,
            this.mnuRefresh,
            this.mnuReload,
            this.btnArrange});
            this.ctxItem.Name = "ctxItem";
            this.ctxItem.Size = new System.Drawing.Size(206, 486);
            this.ctxItem.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.ctxItem_Closed);
            this.ctxItem.Opening += new System.ComponentModel.CancelEventHandler(this.ctxItem_Opening);
            // 
            // btnChangeValue
            // 
            this.btnChangeValue.Name = "btnChangeValue";
            this.btnChangeValue.ShortcutKeyDisplayString = "Enter";
            this.btnChangeValue.Size = new System.Drawing.Size(205, 22);
            this.btnChangeValue.Text = "&Change value...";
            this.btnChangeValue.ToolTipText = "Change Value of Item if writeable";
            this.btnChangeValue.Click += new System.EventHandler(this.btnChangeValue_Click);
            // 
            // btnGotoPage
            // 
            this.btnGotoPage.Name = "btnGotoPage";
            this.btnGotoPage.ShortcutKeyDisplayString = "";
            this.btnGotoPage.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.btnGotoPage.Size = new System.Drawing.Size(205, 22);
            this.btnGotoPage.Text = "Goto Page";
            this.btnGotoPage.ToolTipText = "Popup Page That Is Linked To Item";
            this.btnGotoPage.Click += new System.EventHandler(this.btnGotoPage_Click);
            // 
            // btnAddText
            // 
            this.btnAddText.Name = "btnAddText";
            this.btnAddText.Size = new System.Drawing.Size(205, 22);
            this.btnAddText.Text = "Add &Text Item...";
            this.btnAddText.ToolTipText = "Add Text Item (Headline)";
            this.btnAddText.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnInsertText
            // 
            this.btnInsertText.Name = "btnInsertText";
            this.btnInsertText.Size = new System.Drawing.Size(205, 22);
            this.btnInsertText.Text = "Insert &Text Item...";
            this.btnInsertText.ToolTipText = "Insert Text Item At Current Position";
            this.btnInsertText.Click += new System.EventHandler(this.btnInsertText_Click);
            // 
            // mnuSep1
            // 
            this.mnuSep1.Name = "mnuSep1";
            this.mnuSep1.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuSearchBrowser
            // 
            this.mnuSearchBrowser.Name = "mnuSearchBrowser";
            this.mnuSearchBrowser.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Alt)));
            this.mnuSearchBrowser.Size = new System.Drawing.Size(205, 22);
            this.mnuSearchBrowser.Text = "Search in &Browser";
            this.mnuSearchBrowser.ToolTipText = "Search object by id in object browser";
            this.mnuSearchBrowser.Click += new System.EventHandler(this.mnuSearchBrowser_Click);
            // 
            // mnuSep2
            // 
            this.mnuSep2.Name = "mnuSep2";
            this.mnuSep2.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuReference
            // 
            this.mnuReference.Name = "mnuReference";
            this.mnuReference.Size = new System.Drawing.Size(205, 22);
            this.mnuReference.Text = "Referred by Pages";
            // 
            // mnuSep3
            // 
            this.mnuSep3.Name = "mnuSep3";
            this.mnuSep3.Size = new System.Drawing.Size(202, 6);
            // 
            // btnCut
            // 
            this.btnCut.Image = global::SeldeVia.Properties.Resources.Cut16x16;
            this.btnCut.Name = "btnCut";
            this.btnCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
            this.btnCut.Size = new System.Drawing.Size(205, 22);
            this.btnCut.Text = "&Cut";
            this.btnCut.ToolTipText = "Cut Current Item into Clipboard";
            this.btnCut.Click += new System.EventHandler(this.btnCut_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Image = global::SeldeVia.Properties.Resources.Copy16x16;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.btnCopy.Size = new System.Drawing.Size(205, 22);
            this.btnCopy.Text = "&Copy";
            this.btnCopy.ToolTipText = "Copy Item Into Clipboard";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnCopyReadValue
            // 
            this.btnCopyReadValue.Name = "btnCopyReadValue";
            this.btnCopyReadValue.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Alt)));
            this.btnCopyReadValue.Size = new System.Drawing.Size(205, 22);
            this.btnCopyReadValue.Text = "Copy Read Value";
            this.btnCopyReadValue.ToolTipText = "Copy Read Value into Clipboard";
            this.btnCopyReadValue.Click += new System.EventHandler(this.btnCopyReadValue_Click);
            // 
            // btnPaste
            // 
            this.btnPaste.Image = global::SeldeVia.Properties.Resources.Paste16x16;
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
            this.btnPaste.Size = new System.Drawing.Size(205, 22);
            this.btnPaste.Text = "&Paste";
            this.btnPaste.ToolTipText = "Paste Item from Clipboard into current Position";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::SeldeVia.Properties.Resources.Delete16x16;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.btnDelete.Size = new System.Drawing.Size(205, 22);
            this.btnDelete.Text = "&Delete";
            this.btnDelete.ToolTipText = "Delete Current Item";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // mnuSep4
            // 
            this.mnuSep4.Name = "mnuSep4";
            this.mnuSep4.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuUndo
            // 
            this.mnuUndo.Image = global::SeldeVia.Properties.Resources.Undo;
            this.mnuUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuUndo.Name = "mnuUndo";
            this.mnuUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control)));
            this.mnuUndo.Size = new System.Drawing.Size(205, 22);
            this.mnuUndo.Text = "Undo";
            this.mnuUndo.ToolTipText = "Undo last operation";
            this.mnuUndo.Click += new System.EventHandler(this.mnuUndo_Click);
            // 
            // mnuRedo
            // 
            this.mnuRedo.Image = global::SeldeVia.Properties.Resources.Redo;
            this.mnuRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuRedo.Name = "mnuRedo";
            this.mnuRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Y | System.Windows.Forms.Keys.Control)));
            this.mnuRedo.Size = new System.Drawing.Size(205, 22);
            this.mnuRedo.Text = "Redo";
            this.mnuRedo.ToolTipText = "Redo operation again";
            this.mnuRedo.Click += new System.EventHandler(this.mnuRedo_Click);
            // 
            // mnuSep5
            // 
            this.mnuSep5.Name = "mnuSep5";
            this.mnuSep5.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuEditPage
            // 
            this.mnuEditPage.Image = global::SeldeVia.Properties.Resources.Open16x16;
            this.mnuEditPage.Name = "mnuEditPage";
            this.mnuEditPage.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.mnuEditPage.Size = new System.Drawing.Size(205, 22);
            this.mnuEditPage.Text = "&Edit Page";
            this.mnuEditPage.ToolTipText = "Edit properties of currently selected page";
            this.mnuEditPage.Click += new System.EventHandler(this.mnuEditPage_Click);
            // 
            // mnuSep6
            // 
            this.mnuSep6.Name = "mnuSep6";
            this.mnuSep6.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuCov
            // 
            this.mnuCov.Name = "mnuCov";
            this.mnuCov.Size = new System.Drawing.Size(205, 22);
            this.mnuCov.Text = "COV measurement";
            this.mnuCov.ToolTipText = "Enable or disable  measurement of COV update speed";
            this.mnuCov.Click += new System.EventHandler(this.mnuCov_Click);
            // 
            // btnCovReset
            // 
            this.btnCovReset.Name = "btnCovReset";
            this.btnCovReset.Size = new System.Drawing.Size(205, 22);
            this.btnCovReset.Text = "Reset COV measurement";
            this.btnCovReset.ToolTipText = "Reset data of COV measurement";
            this.btnCovReset.Click += new System.EventHandler(this.btnCovReset_Click);
            // 
            // mnuSep7
            // 
            this.mnuSep7.Name = "mnuSep7";
            this.mnuSep7.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Image = global::SeldeVia.Properties.Resources.Refresh16x16;
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuRefresh.Size = new System.Drawing.Size(205, 22);
            this.mnuRefresh.Text = "&Refresh";
            this.mnuRefresh.ToolTipText = "Refresh all Items in List";
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // mnuReload
            // 
            this.mnuReload.Image = global::SeldeVia.Properties.Resources.Refresh16x16;
            this.mnuReload.Name = "mnuReload";
            this.mnuReload.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F5 | System.Windows.Forms.Keys.Control)));
            this.mnuReload.Size = new System.Drawing.Size(205, 22);
            this.mnuReload.Text = "Re&load";
            this.mnuReload.ToolTipText = "Read the values of all items in list and update the list";
            this.mnuReload.Click += new System.EventHandler(this.mnuReload_Click);
            // 
            // btnArrange
            // 
            this.btnArrange.Image = global::SeldeVia.Properties.Resources.ArrangeWindow16x16;
            this.btnArrange.Name = "btnArrange";
            this.btnArrange.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Alt)));
            this.btnArrange.Size = new System.Drawing.Size(205, 22);
            this.btnArrange.Text = "&Arrange Columns";
            this.btnArrange.ToolTipText = "Align Columns to Text";
            this.btnArrange.Click += new System.EventHandler(this.btnArrange_Click);
            // 
            // ttItem
            // 
            this.ttItem.AutoPopDelay = 5000;
            this.ttItem.InitialDelay = 1000;
            this.ttItem.IsBalloon = true;
            this.ttItem.ReshowDelay = 500;
            this.ttItem.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // ctxWindow
            // 
            this.helpProvider.SetHelpKeyword(this.ctxWindow, "");
            this.helpProvider.SetHelpString(this.ctxWindow, "");
            this.ctxWindow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFloat,
            this.btnDock,
            this.btnAutoHide});
            this.ctxWindow.Name = "ctxWindow";
            this.ctxWindow.Size = new System.Drawing.Size(129, 70);
            this.ctxWindow.Opening += new System.ComponentModel.CancelEventHandler(this.ctxWindow_Opening);
            // 
            // btnFloat
            // 
            this.btnFloat.Name = "btnFloat";
            this.btnFloat.Size = new System.Drawing.Size(128, 22);
            this.btnFloat.Text = "&Float";
            this.btnFloat.ToolTipText = "Float current dockable window";
            this.btnFloat.Click += new System.EventHandler(this.btnFloat_Click);
            // 
            // btnDock
            // 
            this.btnDock.Name = "btnDock";
            this.btnDock.Size = new System.Drawing.Size(128, 22);
            this.btnDock.Text = "&Dock";
            this.btnDock.ToolTipText = "Dock floating window to its original dock position";
            this.btnDock.Click += new System.EventHandler(this.btnDock_Click);
            // 
            // btnAutoHide
            // 
            this.btnAutoHide.Name = "btnAutoHide";
            this.btnAutoHide.Size = new System.Drawing.Size(128, 22);
            this.btnAutoHide.Text = "&Auto Hide";
            this.btnAutoHide.ToolTipText = "Enable auto hide mode for dockable window";
            this.btnAutoHide.Click += new System.EventHandler(this.btnAutoHide_Click);
            // 
            // timeItem
            // 
            this.timeItem.Interval = 1000;
            this.timeItem.Tick += new System.EventHandler(this.timeItem_Tick);
            // 
            // bgwReadItems
            // 
            this.bgwReadItems.WorkerSupportsCancellation = true;
            this.bgwReadItems.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwReadItems_DoWork);
            this.bgwReadItems.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwReadItems_RunWorkerCompleted);
            // 
            // WatchPageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvItems);
            this.helpProvider.SetHelpKeyword(this, "");
            this.helpProvider.SetHelpString(this, "");
            this.Name = "WatchPageControl";
            this.Size = new System.Drawing.Size(994, 476);
            this.ctxItem.ResumeLayout(false);
            this.ctxWindow.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
