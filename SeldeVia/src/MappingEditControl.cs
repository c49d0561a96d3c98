/*
 * Edits a tab-separated mapping file in a filterable grid. LoadFile turns each file line into one
 * row, and Save writes the rows back. Column 0 holds an object id, or a plain number in member
 * mode, followed by member id, application, two communication columns and one column per language.
 * A row is a comment row when its header uses the shared italic font. Context menu, clipboard,
 * drag-drop and cell editing all go through a few helpers that keep the row headers numbered and
 * set Modified. The _init flag is shared state: it blocks reentry into the editing commands and
 * keeps SelectionChanged idle while code changes the selection.
 */
using RainbowData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SeldeVia
{
    public sealed class MappingEditControl : UserControl, IModifiable
    {
        /// <summary>
        /// Groups the public properties under "Misc" in the designer's property grid.
        /// </summary>
        private const string PropertyCategory = "Misc";
        /// <summary>
        /// A line or pasted row that starts with this character is a comment row. Save writes a
        /// literal '#' for the same purpose, so both must change together.
        /// </summary>
        private const char CommentChar = '#';
        /// <summary>
        /// The row index is zero-padded to four digits, for example 7 becomes "0007". RowComparer
        /// orders rows by this text ordinally, which follows numeric order for indices 0 to 9999.
        /// </summary>
        private const string RowHeaderFmt = "{0:D04}";
        /// <summary>
        /// FindObject skips the member comparison for an id with this member value. PasteObjectId
        /// stores MemIdApplicationDef in its place.
        /// </summary>
        private const ushort AnyMember = 0xFFFF;
        /// <summary>
        /// Member id written into column 1 when a pasted or dropped id carries the AnyMember
        /// wildcard and the member cell is still empty.
        /// </summary>
        private const ushort MemIdApplicationDef = 0x1100;
        /// <summary>
        /// ctxMapping_Opening enables "Search in Browser" only when the current row's id parses to
        /// a type below this value.
        /// </summary>
        private const int MinApplicationObjectType = 0xE000;
        private IContainer components;
        private DataGridViewFiltering.DataGridViewFilter dgvMapping;
        private ContextMenuStrip ctxMapping;
        private ToolStripMenuItem mnuSearch;
        private ToolStripMenuItem mnuClearSearch;
        private ToolStripMenuItem mnuNextSearch;
        private ToolStripMenuItem mnuPrevSearch;
        private ToolStripSeparator mnuSep1;
        private ToolStripMenuItem mnuSort;
        private ToolStripMenuItem mnuSortDescending;
        private ToolStripMenuItem mnuSortAscending;
        private ToolStripSeparator mnuSep2;
        private ToolStripMenuItem mnuDefineFilter;
        private ToolStripMenuItem mnuClearFilter;
        private ToolStripSeparator mnuSep4;
        private ToolStripMenuItem mnuCopy;
        private ToolStripMenuItem mnuPaste;
        private ToolStripSeparator mnuSep6;
        private ToolStripMenuItem mnuReload;
        private ToolStripMenuItem mnuCut;
        private ToolStripMenuItem mnuDel;
        private ToolStripSeparator mnuSep7;
        private HelpProviderEx helpProvider;
        private ToolStripSeparator mnuSep3;
        private ToolStripMenuItem mnuSearchBrowser;
        private ToolStripMenuItem mnuInsert;
        private ToolStripMenuItem mnuComment;
        private ContextMenuStrip ctxDrop;
        private ToolStripMenuItem mnuDropInsert;
        private ToolStripMenuItem mnuDropReplace;
        private DataGridViewTextBoxColumn colObjId;
        private DataGridViewTextBoxColumn colObjType;
        private DataGridViewTextBoxColumn colMemId;
        private DataGridViewTextBoxColumn colAppl;
        private DataGridViewTextBoxColumn colCom1;
        private DataGridViewTextBoxColumn colCom2;
        private ToolStripMenuItem mnuDropSearchAppend;
        private ToolStripMenuItem mnuSortClear;
        private ToolStripSeparator mnuSep5;
        private ToolStripMenuItem mnuAdd;
        private ToolStripMenuItem mnuSelectIcon;
        private ToolStripSeparator mnuSep8;
        /// <summary>
        /// Set while code changes the grid on purpose. Every handler that tests it returns at once,
        /// so a command cannot restart itself through the grid events it raises.
        /// </summary>
        private bool _init;
        /// <summary>
        /// Width of the selection's bounding box in columns, written by EvalSelection and 0 when
        /// nothing is selected. Copy puts it in the clipboard header, and the paste helpers use it
        /// as the size of the target block.
        /// </summary>
        private int _selColNum;
        /// <summary>
        /// Height of the selection's bounding box in rows, written alongside _selColNum by
        /// EvalSelection.
        /// </summary>
        private int _selRowNum;
        /// <summary>
        /// Set during DragOver when the right mouse button is held over an accepted cell. DragDrop
        /// then shows ctxDrop instead of pasting at once.
        /// </summary>
        private bool _showDropMenu;
        private bool _modified;
        private readonly System.Drawing.Font _fontComment;

        private EventHandler<ObjectId.ObjectEventArgs> _objectIdSelect;

        private EventHandler<ModifiedEventArgs> _controlModified;

        private EventHandler<ErrorMessageEventArgs> _controlError;

        /// <summary>
        /// Holds the grid's context menu while a cell editor is open, and is null otherwise.
        /// </summary>
        private ContextMenuStrip _ctrlCurrentMenu;

        /// <summary>
        /// Set by tb_KeyDown when the last key in the cell editor was a plain arrow key.
        /// CellValidating uses it once, and a mouse down clears it.
        /// </summary>
        private bool _leaveByArrow;

        /// <summary>
        /// Column for the sort and filter commands. It is taken from the last header click, cell
        /// mouse down or context-menu hit test, and is -1 until then.
        /// </summary>
        private int _curCol = -1;
        private int _curRow = -1;
        /// <summary>
        /// Text dropped with the right button, kept until one of the ctxDrop commands uses it. It
        /// is reset at every drop and drag leave.
        /// </summary>
        private string _dropData = string.Empty;
        /// <summary>
        /// Matches handed over by the search dialog. Next and Previous step through this list, and
        /// Clear Search empties it.
        /// </summary>
        private readonly DataGridViewSearchForm.CellSearchList _searchList = new DataGridViewSearchForm.CellSearchList();
        /// <summary>
        /// A single search dialog is kept for the life of the control, so its settings and position
        /// survive between searches.
        /// </summary>
        private readonly DataGridViewSearchForm _dlgSearch = new DataGridViewSearchForm();

        /// <summary>
        /// Raised through OnObjectIdSelect by "Search in Browser", with an id parsed from the
        /// current row's columns 0 and 1.
        /// </summary>
        public event EventHandler<ObjectId.ObjectEventArgs> ObjectIdSelect
        {
            // This retries the compare-and-swap until no other thread replaced the delegate
            // between the read and the swap. The remove accessors and the other events follow the
            // same pattern.
            add
            {
                EventHandler<ObjectId.ObjectEventArgs> objectEventArgs = _objectIdSelect;
                EventHandler<ObjectId.ObjectEventArgs> listeningControlsObjectEventArgsEventHandler;
                do
                {
                    listeningControlsObjectEventArgsEventHandler = objectEventArgs;
                    EventHandler<ObjectId.ObjectEventArgs> value2 =
                      (EventHandler<ObjectId.ObjectEventArgs>)
                        Delegate.Combine(listeningControlsObjectEventArgsEventHandler, value);
                    objectEventArgs =
                      Interlocked.CompareExchange(
                        ref _objectIdSelect,
                        value2,
                        listeningControlsObjectEventArgsEventHandler);
                }
                while (objectEventArgs != listeningControlsObjectEventArgsEventHandler);
            }
            remove
            {
                EventHandler<ObjectId.ObjectEventArgs> a2 = _objectIdSelect;
                EventHandler<ObjectId.ObjectEventArgs> a;
                do
                {
                    a = a2;
                    EventHandler<ObjectId.ObjectEventArgs> value2 =
                      (EventHandler<ObjectId.ObjectEventArgs>)
                        Delegate.Remove(a, value);
                    a2 = Interlocked.CompareExchange(
                      ref _objectIdSelect,
                      value2,
                      a);
                }
                while (a2 != a);
            }
        }

        /// <summary>
        /// Raised only when Modified is set to true. A handler can veto the change by clearing
        /// e.Modified.
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified
        {
            add
            {
                EventHandler<ModifiedEventArgs> modifiedEventArgs = _controlModified;
                EventHandler<ModifiedEventArgs> delegateEventHandler;
                do
                {
                    delegateEventHandler = modifiedEventArgs;
                    EventHandler<ModifiedEventArgs> value2 =
                      (EventHandler<ModifiedEventArgs>) Delegate.Combine(delegateEventHandler, value);
                    modifiedEventArgs =
                      Interlocked.CompareExchange(
                        ref _controlModified,
                        value2,
                        delegateEventHandler);
                }
                while (modifiedEventArgs != delegateEventHandler);
            }
            remove
            {
                EventHandler<ModifiedEventArgs> a2 = _controlModified;
                EventHandler<ModifiedEventArgs> a;
                do
                {
                    a = a2;
                    EventHandler<ModifiedEventArgs> value2 =
                      (EventHandler<ModifiedEventArgs>) Delegate.Remove(a, value);
                    a2 = Interlocked.CompareExchange(
                      ref _controlModified,
                      value2,
                      a);
                }
                while (a2 != a);
            }
        }

        /// <summary>
        /// Receives the file errors that LoadFile and Save catch. Without a subscriber,
        /// OnControlError shows a message box instead.
        /// </summary>
        public event EventHandler<ErrorMessageEventArgs> ControlError
        {
            add
            {
                EventHandler<ErrorMessageEventArgs> errorMessageEventArgs = _controlError;
                EventHandler<ErrorMessageEventArgs> delegateEventHandler;
                do
                {
                    delegateEventHandler = errorMessageEventArgs;
                    EventHandler<ErrorMessageEventArgs> value2 =
                      (EventHandler<ErrorMessageEventArgs>) Delegate.Combine(delegateEventHandler, value);
                    errorMessageEventArgs =
                      Interlocked.CompareExchange(
                        ref _controlError,
                        value2,
                        delegateEventHandler);
                }
                while (errorMessageEventArgs != delegateEventHandler);
            }
            remove
            {
                EventHandler<ErrorMessageEventArgs> a2 = _controlError;
                EventHandler<ErrorMessageEventArgs> a;
                do
                {
                    a = a2;
                    EventHandler<ErrorMessageEventArgs> value2 =
                      (EventHandler<ErrorMessageEventArgs>) Delegate.Remove(a, value);
                    a2 = Interlocked.CompareExchange(
                      ref _controlError,
                      value2,
                      a);
                }
                while (a2 != a);
            }
        }
        /// <summary>
        /// Builds the grid, six template columns and two context menus, and wires their events.
        /// AllowUserToAddRows is false, so rows only come from loading, AddRow, InsertRow and
        /// paste. UpdateHeader later clears these columns and adds wrapper columns built from the
        /// templates. Both menus are created with the components container, so Dispose releases
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            dgvMapping = new DataGridViewFiltering.DataGridViewFilter();
            colObjId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colObjType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colMemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colAppl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCom1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCom2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ctxMapping = new System.Windows.Forms.ContextMenuStrip(components);
            mnuSearch = new System.Windows.Forms.ToolStripMenuItem();
            mnuClearSearch = new System.Windows.Forms.ToolStripMenuItem();
            mnuNextSearch = new System.Windows.Forms.ToolStripMenuItem();
            mnuPrevSearch = new System.Windows.Forms.ToolStripMenuItem();
            mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
            mnuSort = new System.Windows.Forms.ToolStripMenuItem();
            mnuSortDescending = new System.Windows.Forms.ToolStripMenuItem();
            mnuSortAscending = new System.Windows.Forms.ToolStripMenuItem();
            mnuSortClear = new System.Windows.Forms.ToolStripMenuItem();
            mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
            mnuDefineFilter = new System.Windows.Forms.ToolStripMenuItem();
            mnuClearFilter = new System.Windows.Forms.ToolStripMenuItem();
            mnuSep3 = new System.Windows.Forms.ToolStripSeparator();
            mnuSearchBrowser = new System.Windows.Forms.ToolStripMenuItem();
            mnuSep4 = new System.Windows.Forms.ToolStripSeparator();
            mnuCut = new System.Windows.Forms.ToolStripMenuItem();
            mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            mnuSep5 = new System.Windows.Forms.ToolStripSeparator();
            mnuSelectIcon = new System.Windows.Forms.ToolStripMenuItem();
            mnuSep6 = new System.Windows.Forms.ToolStripSeparator();
            mnuAdd = new System.Windows.Forms.ToolStripMenuItem();
            mnuInsert = new System.Windows.Forms.ToolStripMenuItem();
            mnuComment = new System.Windows.Forms.ToolStripMenuItem();
            mnuSep7 = new System.Windows.Forms.ToolStripSeparator();
            mnuDel = new System.Windows.Forms.ToolStripMenuItem();
            mnuSep8 = new System.Windows.Forms.ToolStripSeparator();
            mnuReload = new System.Windows.Forms.ToolStripMenuItem();
            helpProvider = new HelpProviderEx();
            ctxDrop = new System.Windows.Forms.ContextMenuStrip(components);
            mnuDropReplace = new System.Windows.Forms.ToolStripMenuItem();
            mnuDropInsert = new System.Windows.Forms.ToolStripMenuItem();
            mnuDropSearchAppend = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(dgvMapping)).BeginInit();
            ctxMapping.SuspendLayout();
            ctxDrop.SuspendLayout();
            SuspendLayout();
            dgvMapping.AllowDrop = true;
            dgvMapping.AllowUserToAddRows = false;
            dgvMapping.AllowUserToResizeRows = false;
            dgvMapping.BackgroundColor = System.Drawing.SystemColors.Window;
            dgvMapping.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvMapping.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colObjId, colObjType, colMemId, colAppl, colCom1, colCom2 });
            dgvMapping.ContextMenuStrip = ctxMapping;
            dgvMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            helpProvider.SetHelpKeyword(dgvMapping, "");
            helpProvider.SetHelpString(dgvMapping, "");
            dgvMapping.Location = new System.Drawing.Point(0, 0);
            dgvMapping.Name = "dgvMapping";
            dgvMapping.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dgvMapping.RowHeadersWidth = 70;
            dgvMapping.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvMapping.Size = new System.Drawing.Size(781, 292);
            dgvMapping.TabIndex = 0;
            dgvMapping.CellEndEdit += dgvMapping_CellEndEdit;
            dgvMapping.CellMouseDown += dgvMapping_CellMouseDown;
            dgvMapping.CellValidating += dgvMapping_CellValidating;
            dgvMapping.ColumnHeaderMouseClick += dgvMapping_ColumnHeaderMouseClick;
            dgvMapping.ColumnHeaderMouseDoubleClick += dgvMapping_ColumnHeaderMouseDoubleClick;
            dgvMapping.EditingControlShowing += dgvMapping_EditingControlShowing;
            dgvMapping.SelectionChanged += dgvMapping_SelectionChanged;
            dgvMapping.DragDrop += dgvMapping_DragDrop;
            dgvMapping.DragOver += dgvMapping_DragOver;
            dgvMapping.DragLeave += dgvMapping_DragLeave;
            colObjId.HeaderText = "Object Id";
            colObjId.Name = "colObjId";
            colObjId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colObjType.HeaderText = "Object Type";
            colObjType.Name = "colObjType";
            colObjType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colObjType.Width = 120;
            colMemId.HeaderText = "Member Id";
            colMemId.Name = "colMemId";
            colMemId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colAppl.HeaderText = "Application";
            colAppl.Name = "colAppl";
            colAppl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colCom1.HeaderText = "Communication 1";
            colCom1.Name = "colCom1";
            colCom1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colCom1.Width = 140;
            colCom2.HeaderText = "Communication 2";
            colCom2.Name = "colCom2";
            colCom2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colCom2.Width = 140;
            helpProvider.SetHelpKeyword(ctxMapping, "");
            helpProvider.SetHelpString(ctxMapping, "");
            ctxMapping.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuSearch, mnuClearSearch, mnuNextSearch, mnuPrevSearch, mnuSep1, mnuSort, mnuSep2, mnuDefineFilter, mnuClearFilter, mnuSep3, mnuSearchBrowser, mnuSep4, mnuCut, mnuCopy, mnuPaste, mnuSep5, mnuSelectIcon, mnuSep6, mnuAdd, mnuInsert, mnuComment, mnuSep7, mnuDel, mnuSep8, mnuReload });
            ctxMapping.Name = "ctxGobal";
            ctxMapping.Size = new System.Drawing.Size(208, 426);
            ctxMapping.Opening += ctxMapping_Opening;
            mnuSearch.Image = Properties.Resources.Search16x16;
            mnuSearch.Name = "mnuSearch";
            mnuSearch.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            mnuSearch.Size = new System.Drawing.Size(207, 22);
            mnuSearch.Text = "Search...";
            mnuSearch.ToolTipText = "Search for text";
            mnuSearch.Click += mnuSearch_Click;
            mnuClearSearch.Name = "mnuClearSearch";
            mnuClearSearch.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Space) | System.Windows.Forms.Keys.Back) | System.Windows.Forms.Keys.MButton) | System.Windows.Forms.Keys.RButton));
            mnuClearSearch.Size = new System.Drawing.Size(207, 22);
            mnuClearSearch.Text = "Clear Search";
            mnuClearSearch.ToolTipText = "Clear current search selection";
            mnuClearSearch.Click += mnuClearSearch_Click;
            mnuNextSearch.Name = "mnuNextSearch";
            mnuNextSearch.ShortcutKeys = System.Windows.Forms.Keys.F3;
            mnuNextSearch.Size = new System.Drawing.Size(207, 22);
            mnuNextSearch.Text = "Next Match";
            mnuNextSearch.ToolTipText = "Go to next match of current search";
            mnuNextSearch.Click += mnuNextSearch_Click;
            mnuPrevSearch.Name = "mnuPrevSearch";
            mnuPrevSearch.ShortcutKeys = (((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F3)));
            mnuPrevSearch.Size = new System.Drawing.Size(207, 22);
            mnuPrevSearch.Text = "Previous Match";
            mnuPrevSearch.ToolTipText = "Go to previous match of current search";
            mnuPrevSearch.Click += mnuPrevSearch_Click;
            mnuSep1.Name = "mnuSep1";
            mnuSep1.Size = new System.Drawing.Size(204, 6);
            mnuSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuSortDescending, mnuSortAscending, mnuSortClear });
            mnuSort.Name = "mnuSort";
            mnuSort.Size = new System.Drawing.Size(207, 22);
            mnuSort.Text = "Sort";
            mnuSort.ToolTipText = "Sort column";
            mnuSortDescending.Name = "mnuSortDescending";
            mnuSortDescending.Size = new System.Drawing.Size(136, 22);
            mnuSortDescending.Text = "Descending";
            mnuSortDescending.ToolTipText = "Sort column in descending order";
            mnuSortDescending.Click += mnuSortDescending_Click;
            mnuSortAscending.Name = "mnuSortAscending";
            mnuSortAscending.Size = new System.Drawing.Size(136, 22);
            mnuSortAscending.Text = "Ascending";
            mnuSortAscending.ToolTipText = "Sort column in ascending order";
            mnuSortAscending.Click += mnuSortAscending_Click;
            mnuSortClear.Name = "mnuSortClear";
            mnuSortClear.Size = new System.Drawing.Size(136, 22);
            mnuSortClear.Text = "Clear";
            mnuSortClear.ToolTipText = "Clear sort order";
            mnuSortClear.Click += mnuSortClear_Click;
            mnuSep2.Name = "mnuSep2";
            mnuSep2.Size = new System.Drawing.Size(204, 6);
            mnuDefineFilter.Image = Properties.Resources.Filter16x16;
            mnuDefineFilter.Name = "mnuDefineFilter";
            mnuDefineFilter.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F)));
            mnuDefineFilter.Size = new System.Drawing.Size(207, 22);
            mnuDefineFilter.Text = "Define Filter...";
            mnuDefineFilter.ToolTipText = "Enter a filter wildcard for the column";
            mnuDefineFilter.Click += mnuDefineFilter_Click;
            mnuClearFilter.Name = "mnuClearFilter";
            mnuClearFilter.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Space) | System.Windows.Forms.Keys.Back) | System.Windows.Forms.Keys.MButton) | System.Windows.Forms.Keys.RButton));
            mnuClearFilter.Size = new System.Drawing.Size(207, 22);
            mnuClearFilter.Text = "Clear Filter";
            mnuClearFilter.ToolTipText = "Clear the filter selection of the column";
            mnuClearFilter.Click += mnuClearFilter_Click;
            mnuSep3.Name = "mnuSep3";
            mnuSep3.Size = new System.Drawing.Size(204, 6);
            mnuSearchBrowser.Name = "mnuSearchBrowser";
            mnuSearchBrowser.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.B)));
            mnuSearchBrowser.Size = new System.Drawing.Size(207, 22);
            mnuSearchBrowser.Text = "Search in &Browser";
            mnuSearchBrowser.ToolTipText = "Search object by id in object browser";
            mnuSearchBrowser.Click += mnuSearchBrowser_Click;
            mnuSep4.Name = "mnuSep4";
            mnuSep4.Size = new System.Drawing.Size(204, 6);
            mnuCut.Image = Properties.Resources.Cut16x16;
            mnuCut.Name = "mnuCut";
            mnuCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            mnuCut.Size = new System.Drawing.Size(207, 22);
            mnuCut.Text = "Cut";
            mnuCut.ToolTipText = "Cut selected text and move it into clipboard";
            mnuCut.Click += mnuCut_Click;
            mnuCopy.Image = Properties.Resources.Copy16x16;
            mnuCopy.Name = "mnuCopy";
            mnuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            mnuCopy.Size = new System.Drawing.Size(207, 22);
            mnuCopy.Text = "&Copy";
            mnuCopy.ToolTipText = "Copy content of current cell into clipboard";
            mnuCopy.Click += mnuCopy_Click;
            mnuPaste.Image = Properties.Resources.Paste16x16;
            mnuPaste.Name = "mnuPaste";
            mnuPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            mnuPaste.Size = new System.Drawing.Size(207, 22);
            mnuPaste.Text = "Paste";
            mnuPaste.ToolTipText = "Paste content from clipboard into current cell";
            mnuPaste.Click += mnuPaste_Click;
            mnuSep5.Name = "mnuSep5";
            mnuSep5.Size = new System.Drawing.Size(204, 6);
            mnuSelectIcon.Name = "mnuSelectIcon";
            mnuSelectIcon.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S)));
            mnuSelectIcon.Size = new System.Drawing.Size(207, 22);
            mnuSelectIcon.Text = "&Select Icons...";
            mnuSelectIcon.ToolTipText = "Open char map to select user defined icons";
            mnuSelectIcon.Click += mnuSelectIcon_Click;
            mnuSep6.Name = "mnuSep6";
            mnuSep6.Size = new System.Drawing.Size(204, 6);
            mnuAdd.Name = "mnuAdd";
            mnuAdd.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            mnuAdd.Size = new System.Drawing.Size(207, 22);
            mnuAdd.Text = "Add Row";
            mnuAdd.ToolTipText = "Insert Line at current selection";
            mnuAdd.Click += mnuAdd_Click;
            mnuInsert.Name = "mnuInsert";
            mnuInsert.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Space) | System.Windows.Forms.Keys.Back) | System.Windows.Forms.Keys.MButton) | System.Windows.Forms.Keys.LButton));
            mnuInsert.Size = new System.Drawing.Size(207, 22);
            mnuInsert.Text = "Insert Row";
            mnuInsert.ToolTipText = "Insert Line at current selection";
            mnuInsert.Click += mnuInsert_Click;
            mnuComment.Name = "mnuComment";
            mnuComment.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C)));
            mnuComment.Size = new System.Drawing.Size(207, 22);
            mnuComment.Text = "Comment Row";
            mnuComment.ToolTipText = "Mark current row as comment row";
            mnuComment.Click += mnuComment_Click;
            mnuSep7.Name = "mnuSep7";
            mnuSep7.Size = new System.Drawing.Size(204, 6);
            mnuDel.Image = Properties.Resources.Delete16x16;
            mnuDel.Name = "mnuDel";
            mnuDel.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            mnuDel.Size = new System.Drawing.Size(207, 22);
            mnuDel.Text = "&Delete";
            mnuDel.Click += mnuDel_Click;
            mnuSep8.Name = "mnuSep8";
            mnuSep8.Size = new System.Drawing.Size(204, 6);
            mnuReload.Image = Properties.Resources.Refresh16x16;
            mnuReload.Name = "mnuReload";
            mnuReload.ShortcutKeys = System.Windows.Forms.Keys.F5;
            mnuReload.Size = new System.Drawing.Size(207, 22);
            mnuReload.Text = "&Reload";
            mnuReload.ToolTipText = "Reload file content ";
            mnuReload.Click += mnuReload_Click;
            helpProvider.SetHelpKeyword(ctxDrop, "");
            helpProvider.SetHelpString(ctxDrop, "");
            ctxDrop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuDropReplace, mnuDropInsert, mnuDropSearchAppend });
            ctxDrop.Name = "ctxDrop";
            ctxDrop.Size = new System.Drawing.Size(165, 70);
            ctxDrop.Opening += ctxDrop_Opening;
            mnuDropReplace.Name = "mnuDropReplace";
            mnuDropReplace.Size = new System.Drawing.Size(164, 22);
            mnuDropReplace.Text = "Replace";
            mnuDropReplace.ToolTipText = "Replace content of dropped cell";
            mnuDropReplace.Click += mnuDropReplace_Click;
            mnuDropInsert.Name = "mnuDropInsert";
            mnuDropInsert.Size = new System.Drawing.Size(164, 22);
            mnuDropInsert.Text = "Insert";
            mnuDropInsert.ToolTipText = "Insert row and drop content to selected column";
            mnuDropInsert.Click += mnuDropInsert_Click;
            mnuDropSearchAppend.Name = "mnuDropSearchAppend";
            mnuDropSearchAppend.Size = new System.Drawing.Size(164, 22);
            mnuDropSearchAppend.Text = "&Select or Append";
            mnuDropSearchAppend.ToolTipText = "Search for object id and select or append if not found";
            mnuDropSearchAppend.Click += mnuDropSearchAppend_Click;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(dgvMapping);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            helpProvider.SetHelpKeyword(this, "10402");
            helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            helpProvider.SetHelpString(this, "");
            Name = "MappingEditControl";
            Size = new System.Drawing.Size(781, 292);
            Load += MappingEditControl_Load;
            ((System.ComponentModel.ISupportInitialize)(dgvMapping)).EndInit();
            ctxMapping.ResumeLayout(false);
            ctxDrop.ResumeLayout(false);
            ResumeLayout(false);
        }

        public MappingEditControl()
        {
            InitializeComponent();
            // The handler is attached once here and stays attached for the life of the control,
            // because the dialog is reused.
            _dlgSearch.ControlSearch += dlgSearch_ControlSearch;
            // This instance is the comment marker that IsComment compares by reference, so it must
            // not be replaced while rows use it.
            _fontComment = new Font(FontFamily.GenericMonospace, Font.SizeInPoints, System.Drawing.FontStyle.Italic);
            // Copy writes Text as the tag of a multi-cell clipboard block, and ParsePasteMultiple
            // accepts only blocks whose tag equals Text. Controls with different Text therefore
            // read each other's blocks as plain tab-separated text.
            Text = "MapEdit";
        }

        /// <summary>
        /// Disposing components also disposes the two context menus, which were created with that
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool Modified
        {
            get => _modified;
            // Setting the value goes through OnControlModified, so a ControlModified subscriber
            // can refuse the change to true.
            set => _modified = OnControlModified(value);
        }

        /// <summary>
        /// Passed straight through to the help provider, which InitializeComponent sets to open a
        /// topic id for this control.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string HelpNamespace
        {
            get => helpProvider.HelpNamespace;
            set => helpProvider.HelpNamespace = value;
        }

        /// <summary>
        /// Switches column 0 between an object-id column and a numeric column. This affects the
        /// comparers, the commenting rule in PasteCell and Delete, and whether browser search is
        /// offered. Set it before UpdateHeader, which chooses the column 0 template from it.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool UseMember { get; set; }

        /// <summary>
        /// Write-only list of language names, used as the headers of the columns from index 5 on.
        /// UpdateHeader enumerates it, so it must be set before that call.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string[] Languages { private get; set; }

        /// <summary>
        /// Path that LoadFile reads and Save overwrites. When it is null or empty, both methods do
        /// nothing.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public string LangFile { get; set; }

        /// <summary>
        /// Folder handed to Functions.CopyIcon when the Select Icons command runs.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public string FontFolder { private get; set; }

        /// <summary>
        /// When false, the editing commands, header-click sorting and drag-drop return early, and
        /// LoadFile adds no trailing blank row. Copy, search, filter and reload still work.
        /// </summary>
        [Category(PropertyCategory)]
        [DefaultValue(false)]
        public bool EditMode
        {
            get => dgvMapping.EditMode == DataGridViewEditMode.EditOnKeystrokeOrF2;
            set
            {
                // Off means that cells are edited only by code and clicks select whole rows. On
                // means that typing or F2 starts editing and the row header selects rows.
                dgvMapping.EditMode = value ? DataGridViewEditMode.EditOnKeystrokeOrF2 : DataGridViewEditMode.EditProgrammatically;
                dgvMapping.SelectionMode = value ? DataGridViewSelectionMode.RowHeaderSelect : DataGridViewSelectionMode.FullRowSelect;
            }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public void UpdateHeader()
        {
            dgvMapping.Columns.Clear();
            // Column 0 is the type column in member mode and the id column otherwise. Columns 0 to
            // 4 are fixed, and language columns follow in Languages order from index 5. That order
            // must match the file layout. Languages must be set before this call.
            var column = UseMember ? colObjType : colObjId;
            // Each fixed column is a new wrapper column built from a template, so settings made on
            // the template columns after this call do not reach the grid.
            dgvMapping.Columns.Add(new DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader(column, null));
            dgvMapping.Columns.Add(new DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader(colMemId, null));
            dgvMapping.Columns.Add(new DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader(colAppl, null));
            dgvMapping.Columns.Add(new DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader(colCom1, null));
            dgvMapping.Columns.Add(new DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader(colCom2, null));

            // Language columns get programmatic sort mode, like the fixed columns, so a header
            // click does not reorder rows by itself and only the Sort method changes the order.
            var mapping = Languages.Select(
                lang => new DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader(lang, null) { SortMode = DataGridViewColumnSortMode.Programmatic });
            foreach (var item in mapping)
            {
                dgvMapping.Columns.Add(item);
            }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public void LoadFile()
        {
            // With no file set, nothing happens and the grid keeps its rows.
            if (string.IsNullOrEmpty(LangFile))
            {
                return;
            }

            // Suspend stays on for the whole load and is cleared after the catch clauses. DoFilter
            // then runs once, after all rows are in the grid.
            dgvMapping.Suspend = true;
            dgvMapping.ClearSelection();
            dgvMapping.Rows.Clear();
            try
            {
                // FileShare.ReadWrite lets the file be read while another process has it open for
                // writing. With detection on, StreamReader picks the encoding from a byte order
                // mark and reads UTF-8 when there is none, so the UTF-16 files that Save writes
                // load back correctly.
                using (var fs = File.Open(LangFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var sr = new StreamReader(fs, true))
                {
                    bool changed = false;
                    // Zero-based file line counter. The first line gets the header "0000".
                    var row = 0;
                    while (!sr.EndOfStream)
                    {
                        var strLine = sr.ReadLine();

                        /*
                        this may happen, if StreamReader() is not able to parse utf-8 correctly.
                        It then returns null at the end of the document.
                        */
                        if (strLine == null)
                        {
                            row++;
                            continue;
                        }

                        // The header shows the file line number, and this count includes lines
                        // skipped as null. Rows are created hidden.
                        var dgvRow = new DataGridViewRow { Visible = false, HeaderCell = { Value = string.Format(RowHeaderFmt, row) } };
                        /*
                         * File format 
                         * objectId\tMemberId\tApplication\tcomment_1\tcomment_2\tlang1\tlang2\t...
                         */
                        var cells = new List<string>(strLine.Split('\t'));
                        var comment = false;
                        if (cells.Count > 0)
                        {
                            // A leading '#' marks a comment row. The marker and any whitespace
                            // after it are stripped, so "#  a" loads as "a" and is saved back as
                            // "#a".
                            if (cells[0].StartsWith(CommentChar.ToString(CultureInfo.InvariantCulture)))
                            {
                                cells[0] = cells[0].Substring(1).TrimStart();
                                comment = true;
                            }
                        }
                        // Lines with fewer than two fields also load as comment rows. An empty
                        // line splits into one empty field, so blank lines survive a load/save
                        // round trip as blank comment rows.
                        if (!comment && cells.Count >= 2)
                        {
                            // Fields beyond the current column count are dropped, so UpdateHeader
                            // must run first. Only plain rows flag the file as changed, yet the
                            // cell loop below also cuts extra fields from comment rows.
                            var expectedCount = dgvMapping.Columns.Count;
                            if (cells.Count > expectedCount)
                            {
                                cells.RemoveRange(expectedCount, cells.Count - expectedCount);
                                changed = true;
                            }
                        }
                        else
                        {
                            comment = true;
                        }

                        for (var col = 0; (col < cells.Count) && (col < dgvMapping.ColumnCount); col++)
                        {
                            var cell = new DataGridViewTextBoxCell { Value = cells[col] };
                            dgvRow.Cells.Add(cell);
                        }
                        // Comment runs before the row is added to the grid. It styles the header
                        // and the cells created from the file's fields.
                        Comment(comment, dgvRow);
                        dgvMapping.Rows.Add(dgvRow);
                        row++;
                    }

                    // A trimmed file marks the control modified only in EditMode.
                    if (changed && EditMode)
                    {
                        Modified = true;
                    }
                }

                // _init stays set while the trailing blank row is added, so handlers that check it
                // stay idle. AddRow sets Modified, so an EditMode load that appends this row
                // leaves the control modified.
                _init = true;
                if (EditMode)
                {
                    // The blank row is added when the grid is empty or its last row holds any
                    // text. A file ending in an empty line already ends with a blank comment row,
                    // so nothing is appended.
                    if ((dgvMapping.RowCount == 0) || !IsLastRowEmpty())
                    {
                        AddRow(false);
                    }
                }
                _init = false;
            }
            catch (FileNotFoundException ex)
            {
                // FileNotFoundException derives from IOException, so it must be caught first to
                // report the file name. The IOException clause covers other errors such as a file
                // locked by another process.
                OnControlError($"File={ex.FileName}, Error={ex.Message}");
            }
            catch (IOException iex)
            {
                OnControlError($"{iex.Message} Close the other process, please.");
            }
            // This runs after either catch clause, so the grid leaves suspended mode even when the
            // file was missing or locked.
            dgvMapping.Suspend = false;
            DataGridViewFiltering.DoFilter(dgvMapping);
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Save()
        {
            var result = false;
            if (!String.IsNullOrEmpty(LangFile))
            {
                // The wait cursor is set for the write, and the finally block restores the
                // previous cursor even when an exception escapes.
                var cursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // FileMode.Create truncates an existing file. Encoding.Unicode makes the
                    // writer start with a UTF-16 byte order mark, which LoadFile's encoding
                    // detection recognises.
                    using (var fs = File.Open(LangFile, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                    using (var sw = new StreamWriter(fs, Encoding.Unicode))
                    {
                        var lstCells = new List<string>(dgvMapping.Columns.Count);
                        foreach (DataGridViewRow row in dgvMapping.Rows)
                        {
                            lstCells.Clear();
                            // Null cell values are written as empty fields, so a row never
                            // contains the text of a null reference.
                            lstCells.AddRange(from DataGridViewCell cell in row.Cells
                                              select ReferenceEquals(cell.Value, null) ? string.Empty : cell.Value.ToString());

                            // Trailing empty fields are dropped before joining. For example,
                            // ["a","b","",""] is written as "a\tb".
                            var n = 0;
                            for (var i = lstCells.Count - 1; i >= 0; i--)
                            {
                                if (!string.IsNullOrEmpty(lstCells[i])) break;
                                n++;
                            }
                            if (n > 0) lstCells.RemoveRange(lstCells.Count - n, n);
                            var strLine = string.Join('\t'.ToString(CultureInfo.InvariantCulture), lstCells);
                            // A commented row that holds any non-blank text gets the '#' prefix.
                            // LoadFile strips that prefix again.
                            if (IsComment(row))
                            {
                                if (lstCells.Any(s => !string.IsNullOrWhiteSpace(s)))
                                {
                                    strLine = '#' + strLine;
                                }
                                else
                                {
                                    strLine = string.Empty; // remove empty / whitespace comments
                                }
                            }
                            // Every grid row produces exactly one output line, including blank
                            // ones. For example, comment row ["note","",""] becomes "#note", a
                            // comment row with only spaces becomes an empty line, and a plain row
                            // ["A1","5","","x"] becomes "A1\t5\t\tx".
                            sw.WriteLine(strLine);
                        }
                    }
                    // Modified is cleared only after the writer has been disposed without an
                    // IOException. Other exceptions pass through and leave it set.
                    Modified = false;
                    result = true;
                }
                catch (IOException iex)
                {
                    OnControlError($"{iex.Message} Close the other process, please.");
                }
                finally
                {
                    Cursor.Current = cursor;
                }
            }
            // Returns true only when the file was written and Modified was cleared. It returns
            // false when LangFile is empty or an IOException was reported.
            return result;
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public void Stop()
        {
            // Passes -1 where mnuClearFilter_Click passes a single column index.
            DataGridViewFiltering.ClearFilter(dgvMapping, true, -1);
        }

        #region Search

        /// <summary>
        /// The dialog is modeless and owned by the grid. A second request brings the open dialog
        /// forward instead of reapplying Settings to it.
        /// </summary>
        private void Search()
        {
            if (_dlgSearch.Visible)
            {
                _dlgSearch.Activate();
                return;
            }
            _dlgSearch.Settings(dgvMapping);
            _dlgSearch.Show(dgvMapping);
        }

        /// <summary>
        /// The search result list is taken over with its wrap setting, and the grid jumps to the
        /// current match.
        /// </summary>
        private void dlgSearch_ControlSearch(object sender, EventArgs e)
        {
            _searchList.Set(_dlgSearch.SearchList, _dlgSearch.Wrap);
            SearchShow();
            // After the current cell moves to the match, the context menu is shown and hidden at
            // once, and the grid is selected and focused. The same sequence follows a direct drop
            // in dgvMapping_DragDrop.
            ctxMapping.Show(dgvMapping.PointToScreen(dgvMapping.Location));
            ctxMapping.Hide();
            dgvMapping.Select();
            dgvMapping.Focus();
        }

        private void SearchShow()
        {
            // Nothing happens until the dialog has supplied a valid list. Clearing the selection
            // first leaves only the match as the current cell.
            if (!_searchList.IsValid) return;
            dgvMapping.ClearSelection();
            var current = _searchList.Get();
            dgvMapping.CurrentCell = current;
        }

        private void SearchNext()
        {
            // Next and Prev move the list's cursor. Whether they wrap at the ends depends on the
            // Wrap setting taken from the dialog.
            if (!_searchList.IsValid) return;
            _searchList.Next();
            SearchShow();
        }

        private void SearchPrev()
        {
            if (!_searchList.IsValid) return;
            _searchList.Prev();
            SearchShow();
        }
        #endregion

        #region Id based operations

        /// <summary>
        /// Returns the index of the first plain row whose column 0 equals the id and whose column 1
        /// equals its member. The member check is skipped for AnyMember. An invalid id returns -1,
        /// and comment rows are never matched.
        /// </summary>
        private int FindObject(ObjectId objectId)
        {
            var result = -1;
            if (!ObjectId.IsValid(objectId))
            {
                return result;
            }
            // ColumnComparer for column 0 compares parsed object ids, or unsigned 16-bit numbers
            // in member mode. For column 1 it compares member numbers, so "0x1100" in a cell and
            // the number 0x1100 can match if ConvertString reads both the same way.
            var comparerObj = new ColumnComparer(UseMember, 0);
            var comparerMem = new ColumnComparer(UseMember, 1);
            for (var i = 0; i < dgvMapping.RowCount; i++)
            {
                var row = dgvMapping.Rows[i];
                if (IsComment(row))
                {
                    continue;
                }
                // A non-zero result moves on to the next row. The loop returns only on a match, so
                // the final return is -1 whatever the last comparison gave.
                result = comparerObj.Compare(row.Cells[0].Value, objectId);
                if (result == 0)
                {
                    if (objectId.MemberId != AnyMember)
                    {
                        result = comparerMem.Compare(row.Cells[1].Value, objectId.MemberId);
                    }
                    if (result == 0)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
        #endregion

        #region dgvMapping manipulation

        /// <summary>
        /// A single selected cell goes to the clipboard as bare text. Larger selections become a
        /// tagged block that ParsePasteMultiple can read back.
        /// </summary>
        private void Copy()
        {
            var cells = dgvMapping.SelectedCells;
            if (cells.Count > 0)
            {
                var sb = new StringBuilder();
                if (1 == cells.Count)
                {
                    var value = dgvMapping.SelectedCells[0];
                    sb.Append(ReferenceEquals(value.Value, null) ? string.Empty : value.Value.ToString());
                }
                else
                {
                    // A multi-cell copy starts with a header line of control Text, column count
                    // and row count. For example, a 2-column by 3-row block starts with
                    // "MapEdit\t2\t3". ParsePasteMultiple accepts a block only when the first
                    // field equals Text. A single cell is copied as bare text with no header.
                    sb.Append(Text);
                    sb.Append('\t');
                    sb.Append(_selColNum.ToString(CultureInfo.InvariantCulture));
                    sb.Append('\t');
                    sb.Append(_selRowNum.ToString(CultureInfo.InvariantCulture));
                    sb.Append('\n');

                    if (_selColNum < 0)
                    {
                        var rows = dgvMapping.SelectedRows.Cast<DataGridViewRow>().ToList();
                        // RowComparer orders by header text, so rows are written in file order
                        // rather than in the order they were selected.
                        rows.Sort(new RowComparer());
                        foreach (var row in rows)
                        {
                            // Each row is written as all its cells joined by tabs, with '#' first
                            // for a comment row. This is the same form that the whole-row path in
                            // PasteMultiple reads back.
                            if (IsComment(row))
                            {
                                sb.Append('#');
                            }
                            var first = true;
                            foreach (var cell in row.Cells.Cast<DataGridViewCell>())
                            {
                                if (first)
                                {
                                    first = false;
                                }
                                else
                                {
                                    sb.Append('\t');
                                }
                                sb.Append(ReferenceEquals(cell.Value, null) ? string.Empty : cell.Value.ToString());
                            }
                            sb.Append('\n');
                        }
                    }
                    else
                    {
                        // For example, selected cells a at row 2 col 3, b at row 2 col 4, c at row
                        // 3 col 3 and d at row 3 col 4 are written as "a\tb\nc\td\n".
                        var datacells = dgvMapping.SelectedCells.Cast<DataGridViewCell>().ToList();
                        // Cells are ordered by row, then column. A tab is written between columns
                        // and a newline when the row changes.
                        datacells.Sort(new CellComparePosition());
                        if (datacells.Any())
                        {
                            var row = -1;
                            var col = -1;
                            var first = true;
                            foreach (var cell in datacells)
                            {
                                if (first)
                                {
                                    first = false;
                                    row = cell.RowIndex;
                                    col = cell.ColumnIndex;
                                }
                                // A row change writes only the newline and no leading tab, even
                                // though the column index jumps back to the left edge.
                                if (row != cell.RowIndex)
                                {
                                    sb.Append('\n');
                                }
                                else if (col != cell.ColumnIndex)
                                {
                                    sb.Append('\t');
                                }
                                sb.Append(ReferenceEquals(cell.Value, null) ? string.Empty : cell.Value.ToString());

                                row = cell.RowIndex;
                                col = cell.ColumnIndex;
                            }

                            // The block always ends with a newline. In ParsePasteMultiple the row
                            // count in the header keeps the empty text after it from becoming an
                            // extra pasted line.
                            sb.Append('\n');
                        }
                    }
                }

                if (sb.Length > 0)
                {
                    // The only way to reach this point with an empty builder is a single selected
                    // cell with no text. In that case the clipboard keeps its previous content.
                    Clipboard.SetText(sb.ToString(), TextDataFormat.UnicodeText);
                }
            }
        }

        private void Delete()
        {
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            var cells = dgv.SelectedCells;
            if (cells.Count > 0)
            {
                var changed = false;
                var selected = new List<DataGridViewRow>(cells.Count);
                // Cells of fully selected rows collect their row once per cell. Rows.Contains
                // below skips the repeats after the first removal. Rows hidden by the filter are
                // never touched.
                foreach (var cell in cells.Cast<DataGridViewCell>())
                {
                    var row = dgv.Rows[cell.RowIndex];
                    if (!row.Visible) continue;
                    if (row.Selected)
                    {
                        selected.Add(row);
                    }
                    else
                    {
                        // A cell in a row that is only partly selected is cleared rather than
                        // deleted. Clearing column 0 in non-member mode comments the row, because
                        // it no longer has an id.
                        cell.Value = string.Empty;
                        if ((cell.ColumnIndex == 0) && !UseMember)
                        {
                            Comment(true, row);
                        }
                        changed = true;
                    }
                }
                if (selected.Any())
                {
                    // Sorting by Index puts the highest selected row last, which is what the
                    // append test below reads.
                    selected.Sort(new RowComparePosition());
                    // Rows are removed only after confirmation, and the default button is No.
                    var dialogResult = DialogResult.Yes == MessageBox.Show(
                                                  "Do you want to delete selected rows?",
                                                  Text,
                                                  MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Question,
                                                  MessageBoxDefaultButton.Button2);
                    if (dialogResult)
                    {
                        // Deleting the last row appends a fresh blank row. Any other deletion
                        // renumbers every header, because indices shifted.
                        var append = selected.Last().Index == dgv.RowCount - 1;
                        foreach (var row in selected.Where(row => dgv.Rows.Contains(row)))
                        {
                            dgv.Rows.Remove(row);
                        }
                        if (append)
                        {
                            AddRow();
                        }
                        else
                        {
                            foreach (var row in dgv.Rows.Cast<DataGridViewRow>())
                            {
                                // For example, removing row 0003 of six rows renumbers the
                                // remaining rows 0000 to 0004.
                                row.HeaderCell.Value = string.Format(RowHeaderFmt, row.Index);
                            }
                        }
                        changed = true;
                    }
                }
                // EvalSelection recomputes the selection box after rows were removed or cells
                // cleared. It may also select more cells to fill the box out to a rectangle.
                EvalSelection(dgv);
                if (changed)
                {
                    Modified = true;
                }
            }
        }

        private int AddRow(bool select = true)
        {
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            // The new row always goes at the end. Its header gets its index, and the control is
            // marked modified.
            var row = dgv.Rows.Add();
            if (select)
            {
                // With select true, the current cell moves to column 0 of the new row. LoadFile
                // and CheckInput pass false so that the current cell stays put.
                dgv.CurrentCell = dgv[0, row];
            }

            dgv.Rows[row].HeaderCell.Value = string.Format(RowHeaderFmt, row);
            Modified = true;
            return row;
        }

        /// <summary>
        /// Returns true for an empty grid as well, so LoadFile tests RowCount separately. Null and
        /// "" count as empty, but a cell holding only spaces counts as text.
        /// </summary>
        private bool IsLastRowEmpty()
        {
            var result = true;
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            if (dgv.RowCount > 0)
            {
                var row = dgv.Rows[dgv.RowCount - 1];
                for (var col = 0; col < dgv.ColumnCount; col++)
                {
                    var cell = row.Cells[col];
                    var value = cell.Value;
                    if (!ReferenceEquals(value, null))
                    {
                        var data = value.ToString();
                        if (!string.IsNullOrEmpty(data))
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        private int InsertRow()
        {
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            var cells = dgv.SelectedCells;
            int row;
            if (cells.Count > 0)
            {
                var selected = new List<DataGridViewCell>(cells.Cast<DataGridViewCell>());
                selected.Sort(new CellComparePosition());
                // The new row goes above the topmost, leftmost selected cell, or at the end when
                // nothing is selected. Headers from that point down are renumbered.
                row = selected[0].RowIndex;
                // Rows.Insert pushes the row at that index and all rows below it down by one,
                // which is why their headers are rewritten next.
                dgv.Rows.Insert(row);
            }
            else
            {
                row = dgv.Rows.Add();
            }
            dgv.CurrentCell = dgv[0, row];

            // For example, inserting at index 3 in a six-row grid rewrites the headers of rows 3
            // to 6 as 0003 to 0006.
            for (var i = row; i < dgv.RowCount; i++)
            {
                dgv.Rows[i].HeaderCell.Value = string.Format(RowHeaderFmt, i);
            }
            return row;
        }

        /// <summary>
        /// Returns false without touching the row when the text does not parse as an object id. On
        /// success it uncomments the row, moves to column 2 and marks the control modified.
        /// </summary>
        private bool PasteObjectId(string data, int ri)
        {
            var objectId = new ObjectId(data, -1);
            if (!objectId.Valid) return false;
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            var row = dgv.Rows[ri];
            // Column 0 receives text built from the parsed parts, not the raw dropped text, so
            // equal ids are stored in one form.
            row.Cells[0].Value = ObjectId.Build(objectId.Type, objectId.UniqueId, objectId.Name);
            // An id that carries the AnyMember wildcard is stored with MemIdApplicationDef as its
            // member. An existing non-empty member cell is kept.
            var memId = objectId.MemberId == AnyMember ? MemIdApplicationDef : objectId.MemberId;
            var value = row.Cells[1].Value;
            if (ReferenceEquals(value, null) || string.IsNullOrEmpty(value.ToString()))
            {
                row.Cells[1].Value = ObjectId.Build(memId);
            }
            // The current cell moves to column 2, the first column after the id and member pair.
            dgv.CurrentCell = row.Cells[2];
            Comment(false, row);
            row.Selected = true;
            Modified = true;
            return true;
        }

        private void PasteCell(DataGridView dgv, string data, int col, int row)
        {
            // Targets outside the grid are dropped without error. Writing column 0 in non-member
            // mode comments the row unless the text is a valid object id.
            if ((col < dgv.ColumnCount) && (row < dgv.RowCount))
            {
                dgv[col, row].Value = data;
                if ((col == 0) && !UseMember)
                {
                    // activate comment if data is not a valid object id or trash
                    var valid = ObjectId.IsValid(data);
                    Comment(!valid, dgv.Rows[row]);
                }
            }
        }

        private void PasteSimple(string data, int col, int row)
        {
            PasteCell(dgvMapping, data, col, row);
            Modified = true;
        }

        private static Tuple<int, int, string[][]> ParsePasteData(string data)
        {
            var selectedColumn = 0;
            var selectedRow = 0;
            var delimiter = '\n'.ToString(CultureInfo.InvariantCulture);
            // CRLF is turned into LF and empty lines are dropped. The column count is the widest
            // line. For example, "a\tb\r\nc\r\n" gives 2 columns, 2 rows.
            data = data.Replace(Environment.NewLine, delimiter); // remove standard Windows line break if any
            var lines = data.Split(delimiter.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            var paste = new List<string[]>(lines.Length);
            if (lines.Length > 0)
            {
                foreach (var strLine in lines.Select(line => line.Split('\t')))
                {
                    if (selectedColumn < strLine.Length)
                    {
                        selectedColumn = strLine.Length;
                    }
                    paste.Add(strLine);
                }
                selectedRow = paste.Count;
            }
            // The tuple holds (columns, rows, lines). Text with no non-empty lines gives (0, 0,
            // empty), and Paste treats only (1, 1) as a single value.
            return new Tuple<int, int, string[][]>(selectedColumn, selectedRow, paste.ToArray());
        }

        // expected MS EXCEL like multi paste string 
        private Tuple<int, int, string[][]> ParsePasteMultiple(string data)
        {
            var selectedColumn = 0;
            var selectedRow = 0;
            var paste = new List<string[]>();
            var lines = data.Split('\n');
            if (lines.Length > 0)
            {
                var header = lines[0].Split('\t');
                // The block is accepted only if it carries this control's Text tag. Otherwise (0,
                // 0, empty) is returned and Paste falls back to ParsePasteData. A negative row
                // count in the header means that every following line is taken.
                if ((header.Length >= 3) && (header[0] == Text))
                {
                    ConvertString.ToInt32(header[1], ref selectedColumn);
                    ConvertString.ToInt32(header[2], ref selectedRow);
                    var lastRow = selectedRow >= 0 ? selectedRow : lines.Length - 1;
                    paste.Capacity = lines.Length;
                    for (var i = 1; (i < lines.Length) && (i <= lastRow); i++)
                    {
                        var strLine = lines[i].Split('\t');
                        paste.Add(strLine);
                    }
                }
            }
            return new Tuple<int, int, string[][]>(selectedColumn, selectedRow, paste.ToArray());
        }

        /// <summary>
        /// Writes one value into each cell of a block _selColNum wide and _selRowNum high, starting
        /// at col and row. For example, with a 2-by-3 selection, pasting "x" at column 1, row 4
        /// fills columns 1 to 2 of rows 4 to 6. Cells outside the grid are skipped by PasteCell.
        /// </summary>
        private bool PasteSingleToMultiple(string cell, int col, int row)
        {
            var result = false;
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            if ((col >= 0) && (row >= 0))
            {
                for (var r = 0; r < _selRowNum; r++)
                {
                    var rowi = r + row;
                    for (var c = 0; c < _selColNum; c++)
                    {
                        var coli = c + col;
                        PasteCell(dgv, cell, coli, rowi);
                    }
                }
                result = true;
                Modified = true;
            }
            return result;
        }

        private bool PasteMultiple(string[][] data, int selCol, int selRow, int coli, int rowi)
        {
            var result = false;
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            if ((coli >= 0) && (rowi >= 0))
            {
                // A negative row count means that whole rows are pasted, as many as the grid has
                // rows.
                if (selRow < 0)
                {
                    // By lines
                    selRow = dgv.RowCount;
                }
                DialogResult dialogResult;
                // A negative column count in the clipboard header means that whole rows are
                // pasted.
                if (selCol < 0)
                {
                    // must insert selected rows
                    dialogResult = _selColNum < 0 
                                       ? MessageBox.Show(
                                             "Do you want to overwrite selected rows?",
                                             Text,
                                             MessageBoxButtons.YesNoCancel,
                                             MessageBoxIcon.Question,
                                             MessageBoxDefaultButton.Button3)
                                       : DialogResult.No;
                    // No inserts all pasted rows before rowi. Yes overwrites the selected rows and
                    // inserts only the surplus, so 5 rows pasted over 3 selected insert 2. Cancel
                    // returns true so that Paste does not fall back to a plain cell paste.
                    switch (dialogResult)
                    {
                        case DialogResult.No:
                            dgv.Rows.Insert(rowi, selRow);
                            break;
                        case DialogResult.Yes:
                            if (selRow > _selRowNum)
                            {
                                dgv.Rows.Insert(rowi + _selRowNum, selRow - _selRowNum);
                            }
                            break;
                        case DialogResult.Cancel:
                            return true;
                    }

                    // Each pasted line that starts with '#' comments its target row and loses the
                    // marker, and any other line uncomments its row. Fields beyond the grid's
                    // column count are dropped.
                    for (var r = rowi; r < rowi + selRow; r++)
                    {
                        var row = dgv.Rows[r];
                        var paste = data[r - rowi];
                        var comment = paste[0].StartsWith(CommentChar.ToString(CultureInfo.InvariantCulture));
                        Comment(comment, row);
                        if (comment)
                        {
                            paste[0] = paste[0].Substring(1).TrimStart();
                        }
                        for (var c = 0; (c < paste.Length) && (c < dgv.ColumnCount); c++)
                        {
                            row.Cells[c].Value = paste[c];
                        }
                    }
                    // When the pasted rows reach the bottom, a blank row is appended so that an
                    // empty row stays last.
                    if (rowi + selRow >= dgv.RowCount) // append missing rows
                    {
                        dgv.Rows.Add();
                    }

                    for (var i = rowi; i < dgv.RowCount; i++)
                    {
                        dgv.Rows[i].HeaderCell.Value = string.Format(RowHeaderFmt, i);
                    }
                    result = true;
                    Modified = true;
                }
                else // append new cells to existing rows or overwrite existing cells
                {
                    // must expand columns and shrink rows of pasted data
                    var newColumns = selCol + coli - dgv.ColumnCount;
                    dialogResult = newColumns > 0 ? MessageBox.Show(
                                             "Paste block will be truncated, Continue?",
                                             Text,
                                             MessageBoxButtons.YesNo,
                                             MessageBoxIcon.Question,
                                             MessageBoxDefaultButton.Button2) : DialogResult.Yes;
                    if (DialogResult.Yes != dialogResult) return true;

                    // These are the rows missing below the grid. For example, 3 lines pasted at
                    // row 8 of 10 give 1. One more row is added when the last line holds text, so
                    // that a blank row stays at the end.
                    var newRows = selRow + rowi - dgv.RowCount; // counting of existing rows
                    var paste = data.Last();
                    // count of data lines from clipboard + input text is not empty, else it is
                    // only an empty filling line on the end
                    if ((paste.Length > 1) || ((paste.Length == 1) && (!string.IsNullOrEmpty(paste[0]))))
                    {
                        newRows++;
                    }

                    if (newRows > 0)
                    {
                        // insert new rows to the end
                        var row = dgv.RowCount;
                        dgv.Rows.Add(newRows);
                        for (var i = 0; i < newRows; i++)
                        {
                            var cgRow = dgv.Rows[row];
                            cgRow.HeaderCell.Value = string.Format(RowHeaderFmt, row);
                            // A new row filled from a column other than 0 has no id, so it starts
                            // as a comment row.
                            Comment(coli > 0, cgRow);
                            row++;
                        }
                    }
                    if (newColumns > 0)
                    {
                        selCol -= newColumns; // skip last cells of clipboard data
                    }
                    // Paste rows
                    for (var r = 0; r < selRow && r < data.Length; r++)
                    {
                        var row = r + rowi;
                        var line = data[r];
                        // Paste columns
                        for (var c = 0; c < selCol && c < line.Length; c++)
                        {
                            var col = c + coli;
                            // Writing goes through PasteCell, so cells outside the grid are
                            // skipped and a non-id value in column 0 comments its row when not in
                            // member mode.
                            PasteCell(dgv, line[c], col, row);
                        }
                    }
                    result = true;
                    Modified = true;
                }
            }
            return result;
        }

        private void Paste(string data, int coli, int rowi)
        {
            var pasted = false;
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            if ((coli >= 0) && (rowi >= 0))
            {
                // A block tagged with this control's Text is tried first. Untagged text returns
                // (0, 0) and is parsed again as plain tab-separated lines.
                var paste = ParsePasteMultiple(data);

                if ((0 == paste.Item1) && (0 == paste.Item2))
                {
                    paste = ParsePasteData(data);
                }
                // A 1x1 paste that is a valid object id looks for an existing row first. It
                // selects that row when found and otherwise appends a new row for the id. Any
                // other single value fills the current selection block, starting at the target
                // cell.
                var pasteObject = 1 == paste.Item1 && 1 == paste.Item2;
                if (pasteObject)
                {
                    // The whole clipboard string is parsed as an id, not just the parsed cell.
                    var objectId = new ObjectId(data, -1);
                    var valid = objectId.Valid;
                    if (valid)
                    {
                        // From here on rowi refers to the found or appended row, and the final
                        // CheckInput examines that row.
                        rowi = FindObject(objectId);

                        if (rowi >= 0)
                        {
                            var row = dgv.Rows[rowi];
                            dgv.CurrentCell = row.Cells[2];
                            row.Selected = true;
                            pasted = true;
                        }
                        else
                        {
                            // append new line 
                            rowi = AddRow();
                            pasted = PasteObjectId(data, rowi);
                        }
                    }
                    else
                    {
                        // 1x1 data string
                        pasted = PasteSingleToMultiple(paste.Item3[0][0], coli, rowi) ||
                                 PasteMultiple(paste.Item3, paste.Item1, paste.Item2, coli, rowi);
                    }
                }
                else
                {
                    pasted = PasteMultiple(paste.Item3, paste.Item1, paste.Item2, coli, rowi);
                }
            }
            if (!pasted)
            {
                // The fallback writes the raw clipboard text into the single target cell.
                PasteSimple(data, coli, rowi);
            }
            CheckInput(coli, rowi);
        }

        /// <summary>
        /// is expected to be called after initial file loading and copy & paste
        /// </summary>
        private void CheckInput(int col, int row)
        {
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            var cell = dgv[col, row];
            if (!ReferenceEquals(cell.Value, null) && !string.IsNullOrEmpty(cell.Value.ToString()))
            {
                // For example, in a 10-row grid, text written into row 9 appends a row. Text in
                // row 8 appends one only when row 9 already holds text. Either way an empty row
                // stays at the bottom.
                if (row == dgv.RowCount - 1 || row == dgv.RowCount - 2 && !IsLastRowEmpty())
                {
                    AddRow(false);
                }
            }
        }

        private void SortClear()
        {
            // Only the header glyphs change. The rows keep their current order.
            for (var i = 0; i < dgvMapping.ColumnCount; i++)
            {
                dgvMapping.Columns[i].HeaderCell.SortGlyphDirection = SortOrder.None;
            }
        }

        private void Sort(SortOrder so = SortOrder.None)
        {
            // _curCol must be a valid column index. The header click handler passes the clicked
            // column, and the menu handlers check the range before calling.
            DataGridViewColumnHeaderCell headerCell = dgvMapping.Columns[_curCol].HeaderCell;
            var so1 = ListSortDirection.Ascending;
            var so2 = headerCell.SortGlyphDirection;
            // With no explicit order the click toggles the sort. None and Descending go to
            // Ascending, and Ascending goes to Descending.
            if (so == SortOrder.None)
            {
                switch (so2)
                {
                    case SortOrder.None:
                    case SortOrder.Descending:
                        so2 = SortOrder.Ascending;
                        so1 = ListSortDirection.Ascending;
                        break;
                    case SortOrder.Ascending:
                        so2 = SortOrder.Descending;
                        so1 = ListSortDirection.Descending;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (so)
                {
                    case SortOrder.Descending:
                        so2 = SortOrder.Descending;
                        so1 = ListSortDirection.Descending;
                        break;
                    case SortOrder.Ascending:
                        so2 = SortOrder.Ascending;
                        so1 = ListSortDirection.Ascending;
                        break;
                    default:
                        break;
                }
            }

            // GridComparer sorts by _curCol and flips its result for descending order.
            var comparer = new GridComparer(UseMember, _curCol, so1);

            var sorted = new List<DataGridViewRow>(dgvMapping.RowCount);
            var rows = new List<DataGridViewRow>(dgvMapping.RowCount);
            // Comment rows act as fixed barriers, and only each run of plain rows between them is
            // sorted. For example, A3 A1 #x A2 A0 becomes A1 A3 #x A0 A2 when ascending. List.Sort
            // is not stable, so rows with equal keys may swap places.
            foreach (DataGridViewRow row in dgvMapping.Rows)
            {
                if (!IsComment(row))
                {
                    sorted.Add(row);
                }
                else
                {
                    if (sorted.Count > 0)
                    {
                        sorted.Sort(comparer);
                        rows.AddRange(sorted);
                        sorted.Clear();
                    }
                    rows.Add(row);
                }
            }
            if (sorted.Count > 0)
            {
                sorted.Sort(comparer);
                rows.AddRange(sorted);
                sorted.Clear();
            }
            {
                // Headers are renumbered in the new order before the rows are put back. The grid
                // is then cleared and refilled, because the rows are reordered as objects rather
                // than moved in place.
                var row = 0;
                foreach (var r in rows)
                {
                    r.HeaderCell.Value = string.Format(RowHeaderFmt, row++);
                }
                dgvMapping.ClearSelection();
                dgvMapping.Rows.Clear();
                dgvMapping.Rows.AddRange(rows.ToArray());
                // The sort glyph is cleared on every column so that only the column just sorted
                // shows one.
                SortClear();
                headerCell.SortGlyphDirection = so2;
            }
        }
        #endregion Selection

        #region Commenting

        /// <summary>
        /// This is the only place that sets or clears the comment marker. It sets the header font
        /// that IsComment tests, and gives every cell the italic font and the inactive back colour,
        /// or resets them to the grid default.
        /// </summary>
        private void Comment(bool comment, DataGridViewRow row)
        {
            row.HeaderCell.Style.Font = comment ? _fontComment : null;
            for (var i = 0; i < row.Cells.Count; i++)
            {
                var cell = row.Cells[i];
                cell.Style.Font = comment ? _fontComment : null;
                cell.Style.BackColor = comment ? Definitions.InactiveColor : dgvMapping.DefaultCellStyle.BackColor;
            }
        }

        /// <summary>
        /// Applies the same state to every row, as mnuComment_Click does for a multi-row selection.
        /// </summary>
        private void Comment(bool comment, IEnumerable<DataGridViewRow> rows)
        {
            foreach (var row in rows)
            {
                Comment(comment, row);
            }
        }

        /// <summary>
        /// A row counts as commented only when its header cell font is this exact _fontComment
        /// instance. The comment state lives in the row style, not in the cell data, so any other
        /// code that assigns a header font changes how IsComment sees the row.
        /// </summary>
        private bool IsComment(DataGridViewRow row) => ReferenceEquals(row.HeaderCell.Style.Font, _fontComment);

        /// <summary>
        /// Returns 1 when every row is commented, 0 when none is, and -1 when they are mixed or the
        /// sequence is empty. For example, rows [#, #] give 1, rows [#, plain] give -1, and no rows
        /// give -1.
        /// </summary>
        private int IsComment(IEnumerable<DataGridViewRow> rows)
        {
            var result = -1;
            foreach (var row in rows)
            {
                switch (result)
                {
                    case 0:
                        if (IsComment(row)) return -1;
                        break;
                    case 1:
                        if (!IsComment(row)) return -1;
                        break;
                    case -1:
                        result = IsComment(row) ? 1 : 0;
                        break;
                }
            }
            return result;
        }

        #endregion

        private void MappingEditControl_Load(object sender, EventArgs e)
        {
            // The search dialog gets the grid as its reference control once the control has
            // loaded.
            _dlgSearch.ReferenceControl = dgvMapping;
        }

        private void dgvMapping_SelectionChanged(object sender, EventArgs e)
        {
            // The _init guard makes this a no-op while other code changes the selection on
            // purpose.
            if (_init) return;
            var dgv = sender as DataGridView;
            _init = true; // avoid recursive calls
            EvalSelection(dgv);
            _init = false;
        }

        /// <summary>
        /// Finds the bounding rectangle of the selected cells and selects every cell inside it, so
        /// a scattered Ctrl-click selection becomes a full rectangle. For example, cells at column
        /// 1, row 2 and column 3, row 5 give columns 1 to 3 and rows 2 to 5, so _selColNum is 3 and
        /// _selRowNum is 4. Selecting cells raises SelectionChanged again, which the caller must
        /// guard with _init.
        /// </summary>
        private void EvalSelection(DataGridView dgv)
        {
            _selColNum = 0;
            _selRowNum = 0;
            var cnt = dgv.SelectedCells.Count;
            if (cnt == 0)
            {
                return;
            }
            var colLo = int.MaxValue;
            var colHi = Int32.MinValue;
            var rowLo = int.MaxValue;
            var rowHi = Int32.MinValue;
            var cells = dgv.SelectedCells.Cast<DataGridViewCell>();
            foreach (var cell in cells)
            {
                var col = cell.ColumnIndex;
                var row = cell.RowIndex;
                if (col < colLo)
                {
                    colLo = col;
                }
                if (col > colHi)
                {
                    colHi = col;
                }
                if (row < rowLo)
                {
                    rowLo = row;
                }
                if (row > rowHi)
                {
                    rowHi = row;
                }
            }
            // force cell selection
            for (var rowIx = rowLo; rowIx <= rowHi; rowIx++)
            {
                for (var colIx = colLo; colIx <= colHi; colIx++)
                {
                    dgv[colIx, rowIx].Selected = true;
                }
            }
            _selRowNum = rowHi - rowLo + 1;
            _selColNum = colHi - colLo + 1;
        }


        private void dgvMapping_DragOver(object sender, DragEventArgs e)
        {
            // Both values are reset on every DragOver event, so a target left earlier does not
            // keep its effect or menu flag.
            _showDropMenu = false;
            e.Effect = DragDropEffects.None;
            if (!(sender is DataGridView dgv)) return;
            if (!EditMode) return;
            if (!e.Data.GetDataPresent(DataFormats.UnicodeText)) return;

            var clientPoint = dgv.PointToClient(new Point(e.X, e.Y));
            var hitTest = dgv.HitTest(clientPoint.X, clientPoint.Y);
            // Column and row headers refuse the drop. With the effect left at None, the grid
            // raises no DragDrop for that position.
            if (hitTest.Type != DataGridViewHitTestType.Cell) return;
            var col = hitTest.ColumnIndex;
            var row = hitTest.RowIndex;
            if ((col >= 0) && (row >= 0))
            {
                var cell = dgv[col, row];
                // The current cell follows the hover, so the drop menu handlers act on the cell
                // under the pointer.
                dgv.CurrentCell = cell;
                var data = e.Data.GetData(DataFormats.UnicodeText) as string;
                // Columns 0 and 1 accept only text that parses as an object id, and the other
                // columns accept only text that does not. Holding the right button over a valid
                // target makes the drop open ctxDrop instead of pasting directly.
                if (col < 2)
                {
                    if (ObjectId.IsValid(data))
                    {
                        _showDropMenu = !((MouseButtons & MouseButtons.Right) == 0);
                        e.Effect = DragDropEffects.Copy;
                    }
                }
                else if (!ObjectId.IsValid(data))
                {
                    _showDropMenu = !((MouseButtons & MouseButtons.Right) == 0);
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        private void dgvMapping_DragLeave(object sender, EventArgs e)
        {
            _dropData = string.Empty;
            _showDropMenu = false;
        }

        private void dgvMapping_DragDrop(object sender, DragEventArgs e)
        {
            // The pending text is cleared first, so a refused drop leaves nothing for ctxDrop to
            // use.
            _dropData = string.Empty;
            if (!(sender is DataGridView dgv)) return;
            if (!EditMode) return;
            if (!e.Data.GetDataPresent(DataFormats.UnicodeText)) return;

            var clientPoint = dgv.PointToClient(new Point(e.X, e.Y));
            var hitTest = dgv.HitTest(clientPoint.X, clientPoint.Y);
            if (hitTest.Type != DataGridViewHitTestType.Cell) return;
            var data = e.Data.GetData(DataFormats.UnicodeText) as string;

            if (_showDropMenu)
            {
                // The dropped text is kept for the ctxDrop handlers, which clear it after use.
                // ctxDrop_Opening cancels the menu when it is empty.
                _dropData = data;
                ctxDrop.Show(dgv, clientPoint);
            }
            else
            {
                // A direct drop tries to store an object id first, whatever column was hit. If the
                // text is not an id, the raw text goes into the hit cell.
                if (!PasteObjectId(data, hitTest.RowIndex))
                {
                    PasteSimple(data, hitTest.ColumnIndex, hitTest.RowIndex);
                }
                CheckInput(hitTest.ColumnIndex, hitTest.RowIndex);
                ctxMapping.Show(dgv.PointToScreen(dgv.Location));
                ctxMapping.Hide();
                dgv.Select();
                dgv.Focus();
            }
        }

        private void dgvMapping_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            _curCol = e.ColumnIndex;
            _curRow = e.ColumnIndex;
            // Clearing the arrow flag on a mouse down lets a click that leaves an edited cell
            // validate normally.
            _leaveByArrow = false;
            if (!(sender is DataGridView dgv)) return;
            // A right click moves the current cell to the clicked cell, so context menu commands
            // act on it.
            if (((e.Button & MouseButtons.Right) != 0) && (e.ColumnIndex >= 0) && (e.RowIndex >= 0))
            {
                dgv.CurrentCell = dgv[e.ColumnIndex, e.RowIndex];
            }
        }

        private void dgvMapping_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!(sender is DataGridView dgv)) return;
            if (!EditMode) return;
            // Edits that end while _init is set are ignored. Otherwise non-empty text can append
            // the trailing blank row, and any edit that ends sets Modified, whether or not the
            // text changed.
            if (!_init)
            {
                var cell = dgv[e.ColumnIndex, e.RowIndex];
                var value = ReferenceEquals(cell.Value, null) ? string.Empty : cell.Value.ToString();
                if (!string.IsNullOrEmpty(value))
                {
                    CheckInput(e.ColumnIndex, e.RowIndex);
                }
                Modified = true;
            }
            // The menu is put back even when EditMode is on and _init is set, because this step
            // sits outside that check.
            if (!ReferenceEquals(_ctrlCurrentMenu, null))
            {
                dgv.ContextMenuStrip = _ctrlCurrentMenu;
                _ctrlCurrentMenu = null;
            }
        }

        private void dgvMapping_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (!(sender is DataGridView dgv)) return;
            if (!(e.Control is TextBox tb)) return;

            // While a cell is edited the grid's context menu is detached, so its shortcut keys
            // such as Ctrl+C, Ctrl+V, Delete and Insert reach the text box. CellEndEdit puts the
            // menu back.
            _ctrlCurrentMenu = dgv.ContextMenuStrip;
            dgv.ContextMenuStrip = null;
            // The grid reuses its editing TextBox, so the handler is removed before it is added to
            // keep only one subscription.
            tb.PreviewKeyDown -= tb_KeyDown;
            tb.PreviewKeyDown += tb_KeyDown;
        }

        private void tb_KeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // KeyData includes the modifier keys, so only plain arrow keys count. For example,
            // Shift+Left does not set the flag.
            _leaveByArrow = e.KeyData == Keys.Up || e.KeyData == Keys.Down ||
                            e.KeyData == Keys.Left || e.KeyData == Keys.Right;
        }

        private void dgvMapping_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // When the last key in the editor was an arrow key, validation is cancelled once. This
            // keeps the cell in edit mode instead of letting the arrow key leave it.
            if (!_leaveByArrow) return;
            _leaveByArrow = false;
            e.Cancel = true;
        }

        private void dgvMapping_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            _curCol = e.ColumnIndex;
            if (!(sender is DataGridView dgv)) return;
            // Defining a filter by double click does not depend on EditMode.
            DataGridViewFiltering.DefineFilter(dgv, _curCol);
        }

        private void dgvMapping_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            _curCol = e.ColumnIndex;
            // A single header click sorts only in EditMode, and each sort marks the control
            // modified because the saved line order changes.
            if (!EditMode) return;
            Sort();
            Modified = true;
        }

        private void ctxMapping_Opening(object sender, CancelEventArgs e)
        {
            var isEdit = EditMode;
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            // The hit test uses the mouse pointer position, so a menu opened from the keyboard
            // still reads the cell under the pointer.
            var mousePoint = dgv.PointToClient(Cursor.Position);
            var hitTest = dgv.HitTest(mousePoint.X, mousePoint.Y);
            _curCol = hitTest.ColumnIndex;
            _curRow = hitTest.RowIndex;
            if ((_curRow >= 0) && (_curCol < 0) && (dgv.SelectedRows.Count == 0))
            {
                // Because the document for DgvSelectedRows and OnRightClickSelectsRows does not tell me imperatively 
                // to do this, I must do it here for avoiding empty selection on right click in MappingEditControl
                dgv.ClearSelection();
                dgv.Rows[_curRow].Selected = true;
            }
            // Outside EditMode the sort, cut, paste, icon, row and delete items are hidden.
            // Search, filter, copy and reload stay visible.
            mnuSort.Visible = isEdit;
            mnuSep2.Visible = isEdit;
            mnuSortDescending.Visible = isEdit;
            mnuSortDescending.Checked = dgv.SortOrder == SortOrder.Descending;
            mnuSortAscending.Visible = isEdit;
            mnuSortAscending.Checked = dgv.SortOrder == SortOrder.Ascending;

            var selected = dgv.SelectedCells.Count > 0;
            mnuCut.Visible = isEdit;
            mnuCut.Enabled = selected;
            mnuCopy.Enabled = selected;
            mnuPaste.Visible = isEdit;
            // Paste needs a selected cell and text on the clipboard. Only the top-left header case
            // below relaxes this.
            mnuPaste.Enabled = selected && Clipboard.ContainsText();
            mnuSelectIcon.Visible = isEdit;

            mnuSep6.Visible = isEdit;
            mnuAdd.Visible = isEdit;
            mnuInsert.Visible = isEdit;
            mnuComment.Visible = isEdit;
            mnuComment.Checked = false;
            if (selected && isEdit)
            {
                // Several selected rows set the Comment item to checked, unchecked or
                // indeterminate through the IsComment overload for a sequence of rows.
                var selectedRows = dgv.SelectedRows;
                if (selectedRows.Count > 0)
                {
                    var commented = IsComment(selectedRows.Cast<DataGridViewRow>());
                    switch (commented)
                    {
                        case 0:
                            mnuComment.CheckState = CheckState.Unchecked;
                            break;
                        case 1:
                            mnuComment.CheckState = CheckState.Checked;
                            break;
                        case -1:
                            mnuComment.CheckState = CheckState.Indeterminate;
                            break;
                    }
                }
                else
                {
                    // With no whole rows selected, the check mark shows the state of the current
                    // row.
                    var current = dgv.CurrentRow;
                    if (!ReferenceEquals(current, null))
                    {
                        mnuComment.Checked = IsComment(current);
                    }
                }
            }
            mnuSep7.Visible = isEdit;
            mnuDel.Visible = isEdit;
            mnuSep8.Visible = isEdit;
            mnuDel.Enabled = selected;
            mnuClearSearch.Enabled = _searchList.IsValid;
            mnuNextSearch.Enabled = _searchList.IsValid;
            mnuPrevSearch.Enabled = _searchList.IsValid;
            // Browser search and its separator exist only outside member mode, where column 0
            // holds object ids.
            mnuSearchBrowser.Visible = !UseMember;
            mnuSep4.Visible = !UseMember;
            if (!UseMember && selected)
            {
                var valid = false;
                var row = dgv.CurrentRow;
                if (!ReferenceEquals(row, null) && !IsComment(row))
                {
                    var cell = row.Cells[0];
                    if (!ReferenceEquals(cell, null) && !ReferenceEquals(cell.Value, null))
                    {
                        var data = cell.Value.ToString();
                        var objectId = new ObjectId(data, -1);
                        // Browser search is offered only for a plain current row whose column 0
                        // parses to a type below MinApplicationObjectType.
                        if (objectId.Type < MinApplicationObjectType)
                        {
                            valid = true;
                        }
                    }
                }
                mnuSearchBrowser.Enabled = valid;
            }
            else
            {
                mnuSearchBrowser.Enabled = false;
            }

            switch (hitTest.Type)
            {
                case DataGridViewHitTestType.ColumnHeader:
                    {
                        if (_curCol < 0 || _curCol >= dgv.ColumnCount)
                        {
                            break;
                        }
                        var col = dgv.Columns[_curCol];
                        if (ReferenceEquals(col, null))
                        {
                            break;
                        }
                        // A right click on a column header selects the whole column. _init is held
                        // so that SelectionChanged does not run EvalSelection once per cell.
                        _init = true;
                        dgv.ClearSelection();
                        for (var row = dgv.RowCount - 1; row >= 0; row--)
                        {
                            dgv[_curCol, row].Selected = true;
                        }
                        EvalSelection(dgv);
                        _init = false;

                        break;
                    }
                // From the top-left header, paste is offered even with no selection or clipboard
                // text. mnuPaste_Click pastes at 0,0 only when the grid is empty.
                case DataGridViewHitTestType.TopLeftHeader:
                    mnuPaste.Visible = isEdit;
                    mnuPaste.Enabled = true;
                    break;
            }
        }

        private void mnuSearch_Click(object sender, EventArgs e) => Search();

        /// <summary>
        /// Clearing the list also disables Clear, Next and Previous the next time the menu opens.
        /// </summary>
        private void mnuClearSearch_Click(object sender, EventArgs e) => _searchList.Clear();

        private void mnuNextSearch_Click(object sender, EventArgs e) => SearchNext();

        private void mnuPrevSearch_Click(object sender, EventArgs e) => SearchPrev();

        private void mnuSortDescending_Click(object sender, EventArgs e)
        {
            if (!EditMode) return;
            // _curCol comes from the hit test in ctxMapping_Opening, which is -1 when the menu was
            // opened outside any column.
            if (_curCol >= 0 && _curCol < dgvMapping.Columns.Count)
            {
                Sort(SortOrder.Descending);
                Modified = true;
            }

        }

        private void mnuSortAscending_Click(object sender, EventArgs e)
        {
            if (!EditMode) return;
            if (_curCol >= 0 && _curCol < dgvMapping.Columns.Count)
            {
                Sort(SortOrder.Ascending);
                Modified = true;
            }
        }

        private void mnuSortClear_Click(object sender, EventArgs e)
        {
            // Clearing the glyphs does not depend on EditMode and does not mark the control
            // modified.
            SortClear();
        }

        private void mnuDefineFilter_Click(object sender, EventArgs e)
        {
            // The filter applies to the column under the pointer when the menu opened.
            DataGridViewFiltering.DefineFilter(dgvMapping, _curCol);
        }

        private void mnuClearFilter_Click(object sender, EventArgs e)
        {
            DataGridViewFiltering.ClearFilter(dgvMapping, true, _curCol);
        }

        private void mnuSearchBrowser_Click(object sender, EventArgs e)
        {
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            var row = dgv.CurrentRow;
            if (ReferenceEquals(row, null)) return;
            var cell = row.Cells[0];
            if (ReferenceEquals(cell, null) || ReferenceEquals(cell.Value, null)) return;
            var text = cell.Value.ToString();
            if (string.IsNullOrEmpty(text)) return;
            cell = row.Cells[1];
            if (!ReferenceEquals(cell, null) && !ReferenceEquals(cell.Value, null))
            {
                // Member text is appended after a space, so that ObjectId parses both parts
                // together.
                text += " " + cell.Value;
            }
            OnObjectIdSelect(new ObjectId(text, -1));
        }

        private void mnuCut_Click(object sender, EventArgs e)
        {
            // _init serves as a reentrancy guard for the editing commands and also keeps selection
            // handling idle while they change the grid.
            if (_init) return;
            if (!EditMode) return;
            _init = true;
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            // While a cell editor is open, cut acts on the editor's text. Otherwise the selection
            // is copied before Delete runs, so the clipboard holds the data even if the user
            // answers No to the delete question.
            var control = dgv.EditingControl as TextBox;
            if (ReferenceEquals(control, null))
            {
                Copy();
                Delete();
            }
            else
            {
                control.Cut();
            }
            _init = false;
        }

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            // Copy does not check EditMode or _init, so it also works when the grid is read-only.
            var control = dgv.EditingControl as TextBox;
            if (ReferenceEquals(control, null))
            {
                Copy();
            }
            else
            {
                control.Copy();
            }
        }

        private void mnuPaste_Click(object sender, EventArgs e)
        {
            if (_init) return;
            if (!EditMode) return;
            _init = true;
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            var control = dgv.EditingControl as TextBox;
            if (ReferenceEquals(control, null))
            {
                var data = Clipboard.GetText();
                // Clipboard text that is empty or only whitespace is ignored.
                if (!string.IsNullOrWhiteSpace(data))
                {
                    if (dgv.SelectedCells.Count > 0)
                    {
                        var cells = new List<DataGridViewCell>(dgv.SelectedCells.Cast<DataGridViewCell>());
                        // The paste target is the topmost, then leftmost, selected cell, whatever
                        // order the selection was made in.
                        cells.Sort(new CellComparePosition());
                        var cell = cells[0];
                        Paste(data, cell.ColumnIndex, cell.RowIndex);
                    }
                    else
                    {
                        if (dgv.RowCount == 0)
                        {
                            Paste(data, 0, 0);
                        }
                    }
                }
            }
            else
            {
                control.Paste();
            }
            _init = false;
        }

        private void mnuSelectIcon_Click(object sender, EventArgs e)
        {
            // The character map opens only when the icon font could be copied.
            if (Functions.CopyIcon(FontFolder))
            {
                System.Diagnostics.Process.Start("charmap.exe");
            }
        }

        private void mnuAdd_Click(object sender, EventArgs e)
        {
            if (_init) return;
            if (!EditMode) return;
            _init = true;
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            var control = dgv.EditingControl as TextBox;
            if (ReferenceEquals(control, null))
            {
                // Outside cell editing, a row is added at the end of the grid and becomes current.
                AddRow();
            }
            else
            {
                control.Paste();
            }
            _init = false;
        }

        private void mnuInsert_Click(object sender, EventArgs e)
        {
            if (_init) return;
            if (!EditMode) return;
            _init = true;
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            var control = dgv.EditingControl as TextBox;
            if (ReferenceEquals(control, null))
            {
                // Outside cell editing, a row is inserted above the topmost selected cell, or at
                // the end when nothing is selected.
                InsertRow();
            }
            else
            {
                control.Paste();
            }
            _init = false;
        }

        private void mnuComment_Click(object sender, EventArgs e)
        {
            if (_init) return;
            if (!EditMode) return;
            _init = true;
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            if (dgv.SelectedCells.Count > 0)
            {
                var selectedRows = dgv.SelectedRows;
                if (selectedRows.Count > 1)
                {

                    var commented = IsComment(selectedRows.Cast<DataGridViewRow>());
                    // When the selected rows are all plain (0) or mixed (-1), all of them are
                    // commented. They are uncommented only when every one is already commented
                    // (1).
                    Comment(commented <= 0, selectedRows.Cast<DataGridViewRow>());
                }
                else
                {
                    // With at most one selected row, the row of the first selected cell is
                    // selected and its comment state is toggled.
                    var rowIndex = dgv.SelectedCells[0].RowIndex;
                    var row = dgv.Rows[rowIndex];
                    row.Selected = true;
                    var commented = IsComment(row);
                    Comment(!commented, row);
                }
                // Modified is set whenever a selection exists, even when the comment state does
                // not change.
                Modified = true;
            }
            _init = false;
        }

        private void mnuDel_Click(object sender, EventArgs e)
        {
            if (_init) return;
            if (!EditMode) return;
            _init = true;
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            var control = dgv.EditingControl as TextBox;
            // When a cell editor is open, nothing happens here, and the editor handles the key
            // itself.
            if (ReferenceEquals(control, null))
            {
                Delete();
            }
            _init = false;
        }

        private void mnuReload_Click(object sender, EventArgs e)
        {
            // Reloading replaces all rows from LangFile without asking about unsaved edits, and
            // does not reset Modified.
            LoadFile();
            DataGridViewFiltering.DoFilter(dgvMapping);
        }

        private void ctxDrop_Opening(object sender, CancelEventArgs e)
        {
            if (!EditMode)
            {
                e.Cancel = true;
                return;
            }
            var selected = dgvMapping.SelectedCells.Count > 0;
            // The drop menu opens only with a selected cell and pending drop text.
            e.Cancel = !selected || string.IsNullOrEmpty(_dropData);
        }

        private void mnuDropReplace_Click(object sender, EventArgs e)
        {
            if (!EditMode) return;
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            if (dgv.SelectedCells.Count > 0)
            {
                // Replace acts on the first entry of SelectedCells. It stores an object id when
                // the text parses as one, and otherwise writes the raw text into that cell.
                var cell = dgv.SelectedCells[0];
                if (!PasteObjectId(_dropData, cell.RowIndex))
                {
                    PasteSimple(_dropData, cell.ColumnIndex, cell.RowIndex);
                }
                _dropData = string.Empty;
            }
        }

        private void mnuDropInsert_Click(object sender, EventArgs e)
        {
            if (!EditMode) return;
            var row = InsertRow();
            if (row >= 0)
            {
                // If the dropped text is not an object id, the inserted row stays blank, and the
                // pending text is still cleared.
                PasteObjectId(_dropData, row);
                _dropData = string.Empty;
            }
        }

        private void mnuDropSearchAppend_Click(object sender, EventArgs e)
        {
            if (!EditMode) return;
            DataGridViewFiltering.DataGridViewFilter dgv = dgvMapping;
            var cells = dgv.SelectedCells;
            if (cells.Count > 0)
            {
                var selected = cells.Cast<DataGridViewCell>().ToList();
                // Paste at column 0: a single-line id selects its existing row or appends a new
                // one, and other text is pasted starting at column 0 of the first selected cell's
                // row.
                Paste(_dropData, 0, selected[0].RowIndex);
                _dropData = string.Empty;
            }
        }
        #region IModifiable

        /// <summary>
        /// With no subscriber the value passes through unchanged. With a subscriber, false is
        /// returned at once and nobody is told. True is offered to the handler, which may veto it
        /// by clearing e.Modified.
        /// </summary>
        public bool OnControlModified(bool modified)
        {
            var handlerc = _controlModified;
            if (ReferenceEquals(handlerc, null)) return modified;
            if (!modified) return false;
            var e = new ModifiedEventArgs(true);
            handlerc(this, e);
            return e.Modified;
        }

        private void OnControlError(string message)
        {
            var handlerc = _controlError;
            // Without a ControlError subscriber the message is shown in a message box.
            if (ReferenceEquals(handlerc, null))
            {
                MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                var e = new ErrorMessageEventArgs(message);
                handlerc(this, e);
            }
        }
        #endregion
        private void OnObjectIdSelect(ObjectId objectId)
        {
            var handler = _objectIdSelect;
            if (ReferenceEquals(handler, null)) return;
            // Selections are dropped when there is no subscriber or the id is invalid.
            if (!ObjectId.IsValid(objectId)) return;
            var e = new ObjectId.ObjectEventArgs(objectId);
            handler(this, e);
        }

        #region Sorting | Selection

        /// <summary>
        /// Orders rows by one column for Sort. Column 0 compares unsigned 16-bit numbers in member
        /// mode and parsed object ids otherwise. Column 1 compares member numbers, and other
        /// columns compare text ordinally. For example, "10" and "9" sort as 9 before 10 in column
        /// 1 but "10" before "9" in column 3.
        /// </summary>
        private class GridComparer : IComparer, IComparer<DataGridViewRow>
        {
            private readonly bool _useMem;
            private readonly int _column;
            private readonly ListSortDirection _lsd;

            public GridComparer(bool useMem, int column, ListSortDirection lsd)
            {
                _useMem = useMem;
                _column = column;
                _lsd = lsd;
            }

            /// <summary>
            /// The non-generic form lets the class serve wherever an IComparer is expected. A value
            /// that is not a row arrives as null.
            /// </summary>
            public int Compare(object x, object y) => Compare(x as DataGridViewRow, y as DataGridViewRow);

            public int Compare(DataGridViewRow x, DataGridViewRow y)
            {
                var valx = x.Cells[_column].Value;
                var valy = y.Cells[_column].Value;
                var textx = ReferenceEquals(valx, null) ? string.Empty : valx.ToString();
                var texty = ReferenceEquals(valy, null) ? string.Empty : valy.ToString();
                int iResult;
                switch (_column)
                {
                    case 0:
                        if (_useMem)
                        {
                            // Text that cannot be converted counts as 0, so it sorts with the
                            // lowest numbers.
                            var valuex = ConvertString.ToUInt16(textx, 0);
                            var valuey = ConvertString.ToUInt16(texty, 0);
                            if (valuex < valuey)
                            {
                                iResult = -1;
                            }
                            else
                            {
                                iResult = valuex > valuey ? 1 : 0;
                            }
                        }
                        else
                        {
                            // Valid ids come before text that is not an id when ascending. Two
                            // invalid values compare equal.
                            var v1 = new ObjectId(textx, -1);
                            var v2 = new ObjectId(texty, -1);
                            var valid1 = v1.Valid;
                            var valid2 = v2.Valid;
                            if (valid1)
                            {
                                iResult = valid2 ? v1.CompareTo(v2) : -1;
                            }
                            else
                            {
                                iResult = valid2 ? 1 : 0;
                            }
                        }
                        break;
                    case 1:
                        {
                            var valuex = ConvertString.ToUInt16(textx, 0);
                            var valuey = ConvertString.ToUInt16(texty, 0);
                            if (valuex < valuey)
                            {
                                iResult = -1;
                            }
                            else
                            {
                                iResult = valuex > valuey ? 1 : 0;
                            }
                            break;
                        }
                    default:
                        iResult = string.CompareOrdinal(textx, texty);
                        break;
                }

                if (_lsd == ListSortDirection.Descending)
                {
                    // Negating the result reverses the order and keeps equal keys at 0.
                    iResult = -iResult;
                }

                return iResult;
            }
        }

        private class RowComparer : IComparer, IComparer<DataGridViewRow>
        {
            public int Compare(DataGridViewRow x, DataGridViewRow y)
            {
                // This compares the row header text, not Index. It relies on headers holding
                // RowHeaderFmt numbers that are kept current.
                var textx = ReferenceEquals(x, null) ? string.Empty : x.HeaderCell.Value.ToString();
                var texty = ReferenceEquals(y, null) ? string.Empty : y.HeaderCell.Value.ToString();

                return string.CompareOrdinal(textx, texty);
            }

            /// <summary>
            /// The non-generic overload lets RowComparer also sort non-generic row collections. A
            /// value that is not a row is passed as null.
            /// </summary>
            public int Compare(object x, object y) => Compare(x as DataGridViewRow, y as DataGridViewRow);
        }

        private class RowComparePosition : IComparer, IComparer<DataGridViewRow>
        {
            /// <summary>
            /// Row indices are never negative, so this subtraction cannot overflow.
            /// </summary>
            public int Compare(DataGridViewRow x, DataGridViewRow y) => x.Index - y.Index;

            public int Compare(object x, object y) => Compare(x as DataGridViewRow, y as DataGridViewRow);
        }

        /// <summary>
        /// Orders cells row by row, then by column within a row. For example, cells at row 2 col 1,
        /// row 1 col 3 and row 1 col 0 sort as row 1 col 0, row 1 col 3, row 2 col 1. Copy,
        /// InsertRow and the paste commands rely on the first entry being the top-left cell.
        /// </summary>
        private class CellComparePosition : IComparer, IComparer<DataGridViewCell>
        {
            public int Compare(DataGridViewCell x, DataGridViewCell y)
            {
                var result = x.RowIndex - y.RowIndex;
                if (result == 0)
                {
                    result = x.ColumnIndex - y.ColumnIndex;
                }
                return result;
            }

            public int Compare(object x, object y) => Compare(x as DataGridViewCell, y as DataGridViewCell);
        }

        private class ColumnComparer : IComparer
        {
            private readonly bool _useMem;
            private readonly int _column;
            /// <summary>
            /// Records whether the last Compare call converted both values. It is false after a
            /// null argument, an invalid id or a column other than 0 and 1.
            /// </summary>
            private bool _handled;

            public ColumnComparer(bool useMem, int column = -1)
            {
                _useMem = useMem;
                _column = column;
            }

            /// <summary>
            /// Reports only the most recent Compare call, because each call resets the flag first.
            /// </summary>
            public bool IsHandled() => _handled;

            /// <summary>
            /// Null on either side returns -1 and is never 0, so empty cells never match in
            /// FindObject. Subtracting two ushort values cannot overflow an int. For example, 3 -
            /// 65535 gives -65532.
            /// </summary>
            public int Compare(object x, object y)
            {
                var result = -1;
                _handled = false;
                if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
                {
                    return result;
                }
                // Columns other than 0 and 1 fall through the switch and return -1 with _handled
                // false.
                switch (_column)
                {
                    case 0:
                        var sx = x.ToString();
                        var sy = y.ToString();
                        if (_useMem)
                        {
                            var vx = ConvertString.ToUInt16(sx, 0);
                            var vy = ConvertString.ToUInt16(sy, 0);
                            result = vx - vy;
                            _handled = true;
                        }
                        else
                        {
                            // When either side is not a valid id, result stays -1, so text that is
                            // not an id never counts as equal in FindObject.
                            var left = new ObjectId(sx, -1);
                            var right = new ObjectId(sy, -1);
                            if (left.Valid && right.Valid)
                            {
                                result = left.CompareTo(right);
                                _handled = true;
                            }
                        }
                        break;
                    case 1:
                        // The member value may arrive as a cell string or as the numeric MemberId
                        // passed by FindObject, so both forms are converted to ushort.
                        var vxint = x is string ? ConvertString.ToUInt16(x.ToString(), 0) : Convert.ToUInt16(x);
                        var vyint = y is string ? ConvertString.ToUInt16(y.ToString(), 0) : Convert.ToUInt16(y);
                        result = vxint - vyint;
                        _handled = true;
                        break;
                }

                return result;
            }
        }

        #endregion
    }
}
