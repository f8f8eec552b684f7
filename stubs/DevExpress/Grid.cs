// Stand-in for the DevExpress controls (DevExpress.XtraGrid): a GridControl hosts, for its main view
// and its detail level, a WinForms DataGridView that the view (GridView, BandedGridView) drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Shows DataSource through MainView's grid; the grid of a level's view sits below it and shows
    /// the child rows (by the level's RelationName) of the focused main row.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        BaseView mainView;
        object dataSource;

        public GridControl()
        {
            LevelTree = new GridLevelTree(AddLevel);
            Font = AppearanceObject.DefaultFont;
            Size = new Size(400, 200);
        }

        public GridLevelTree LevelTree { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public DXCollection<RepositoryItem> RepositoryItems { get; } = new DXCollection<RepositoryItem>();
        public DXCollection<BaseView> ViewCollection { get; } = new DXCollection<BaseView>();

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                (mainView as GridView)?.Bind(value);
                ShowDetail();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView is GridView) Controls.Remove(((GridView)mainView).grid);
                mainView = value;
                GridView view = value as GridView;
                if (view == null) return;
                Host(view, DockStyle.Fill);
                Controls.SetChildIndex(view.grid, 0);
                view.Bind(dataSource);
            }
        }

        void Host(GridView view, DockStyle dock)
        {
            view.GridControl = this;
            view.grid.Dock = dock;
            view.grid.ContextMenuStrip = ContextMenuStrip;
            Controls.Add(view.grid);
        }

        void AddLevel(GridLevelNode node)
        {
            GridView view = node.LevelTemplate as GridView;
            if (view == null) return;
            // Each level's view gets its own grid, docked under a splitter at a third of the
            // control's height, for the focused main row only; DevExpress instead expands detail
            // views inside the main view beneath each master row.
            view.grid.Height = Height / 3;
            Host(view, DockStyle.Bottom);
            Controls.Add(new Splitter { Dock = DockStyle.Bottom });
            if (mainView is GridView) Controls.SetChildIndex(((GridView)mainView).grid, 0);
            ShowDetail();
        }

        /// <summary>Binds each level's view to the child rows of the focused main row.</summary>
        internal void ShowDetail()
        {
            GridView main = mainView as GridView;
            DataRowView row = main?.Item(main.FocusedRowHandle) as DataRowView;
            foreach (GridLevelNode node in LevelTree.Nodes)
                (node.LevelTemplate as GridView)?.Bind(GridView.Children(row, node.RelationName));
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            foreach (GridLevelNode node in LevelTree.Nodes)
                if (node.LevelTemplate is GridView) ((GridView)node.LevelTemplate).grid.Height = Height / 3;
            base.OnSizeChanged(e);
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            foreach (Control c in Controls) c.ContextMenuStrip = ContextMenuStrip;
            base.OnContextMenuStripChanged(e);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class GridLevelTree
    {
        internal GridLevelTree(Action<GridLevelNode> added) { Nodes = new DXCollection<GridLevelNode>(added); }
        public DXCollection<GridLevelNode> Nodes { get; }
    }

    public class GridLevelNode
    {
        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool FixedWidth { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public bool AllowIncrementalSearch { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool AllowMove { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
    }

    public class GridColumnSummaryItem
    {
        /// <summary>
        /// Only stored: no summary value is computed or shown here, unlike DevExpress, which shows
        /// it in the view's footer.
        /// </summary>
        public SummaryItemType SummaryType { get; set; }
    }

    /// <summary>
    /// A column of a view: FieldName names the shown field; Visible/VisibleIndex place it. A
    /// visible column without an index goes last; a hidden one loses its index.
    /// </summary>
    public class GridColumn
    {
        internal GridView View;
        string fieldName = "", caption = "", toolTip;
        bool visible;
        int visibleIndex = -1, width = 75, minWidth, imageIndex = -1;
        RepositoryItem columnEdit;

        public string Name { get; set; } = "";
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; View?.Rebuild(); } }
        public string Caption { get { return caption; } set { caption = value ?? ""; View?.Update(this); } }
        public string ToolTip { get { return toolTip; } set { toolTip = value; View?.Update(this); } }
        public int Width { get { return width; } set { width = value; View?.Update(this); } }
        public int MinWidth { get { return minWidth; } set { minWidth = value; View?.Update(this); } }
        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; View?.Rebuild(); } }
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                visibleIndex = !value ? -1 : visibleIndex >= 0 ? visibleIndex : View == null ? 0 : View.Columns.Max(c => c.visibleIndex) + 1;
                View?.Rebuild();
            }
        }
        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; visible = value >= 0; View?.Rebuild(); }
        }
        /// <summary>Index of the header image in the view's Images.</summary>
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; View?.grid.Invalidate(); } }
        public StringAlignment ImageAlignment { get; set; }
        public int AbsoluteIndex { get { return View?.Columns.IndexOf(this) ?? -1; } }
        public int ColumnHandle { get { return AbsoluteIndex; } }
        public bool ShowUnboundExpressionMenu { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

        internal void Resized(int newWidth) { width = newWidth; }
    }

    /// <summary>Columns by position, or by FieldName (null when no column has it).</summary>
    public class GridColumnCollection : DXCollection<GridColumn>
    {
        internal GridColumnCollection(Action<GridColumn> added) : base(added) { }
        public GridColumn this[string fieldName] { get { return this.FirstOrDefault(c => c.FieldName == fieldName); } }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component { }

    /// <summary>
    /// These argument types carry nothing here, nor does ColumnHeaderCustomDrawEventArgs, whereas
    /// DevExpress passes the row handle, column and value for CellValueChanged, the previous and
    /// new focused row handles for FocusedRowChanged, and the Graphics and bounds to draw with for
    /// RowCellCustomDraw.
    /// </summary>
    public class CellValueChangedEventArgs : EventArgs { }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class FocusedRowChangedEventArgs : EventArgs { }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public class RowCellCustomDrawEventArgs : EventArgs { }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
    public class ColumnEventArgs : EventArgs { }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>What lies under a point: a column header (InColumn), a data cell (InRowCell), a row.</summary>
    public class GridHitInfo
    {
        public GridColumn Column { get; internal set; }
        public bool InColumn { get; internal set; }
        public bool InRowCell { get; internal set; }
        public int RowHandle { get; internal set; } = GridView.InvalidRowHandle;
        /// <summary>
        /// Always false here, as the view has no group or filter panel; DevExpress gives true for a
        /// point over those panels.
        /// </summary>
        public bool InGroupPanel { get { return false; } }
        public bool InFilterPanel { get { return false; } }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { RowFocus }
    public enum GridMenuType { Column, Group, Summary }
    public enum GridMultiSelectMode { RowSelect, CellSelect }
    [Flags] public enum ScrollStyleFlags { None }

    public class ColumnHeaderCustomDrawEventArgs : EventArgs { }
    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    /// <summary>Lets a handler colour one cell through Appearance.</summary>
    public class RowCellStyleEventArgs : EventArgs
    {
        internal RowCellStyleEventArgs(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    /// <summary>Lets a handler give a row's indicator cell a text (Info.DisplayText).</summary>
    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        internal RowIndicatorCustomDrawEventArgs(int rowHandle) { RowHandle = rowHandle; Info.IsRowIndicator = true; }
        public int RowHandle { get; }
        public IndicatorObjectInfoArgs Info { get; } = new IndicatorObjectInfoArgs();
    }
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class DXMenuItem
    {
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class GridViewMenu
    {
        public List<DXMenuItem> Items { get; } = new List<DXMenuItem>();
        public GridView View { get; internal set; }
    }

    public class GridMenuEventArgs : EventArgs
    {
        public bool Allow { get; set; } = true;
        public GridHitInfo HitInfo { get; internal set; }
        public GridViewMenu Menu { get; internal set; }
        public GridMenuType MenuType { get; internal set; }
    }

    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool FocusLeaveOnTab { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
    }

    public class GridOptionsNavigation
    {
        public bool UseTabKey { get; set; } = true;
    }

    /// <summary>PrintDetails with ExpandAllDetails puts every row's detail rows into print and export.</summary>
    public class GridOptionsPrint
    {
        public bool PrintDetails { get; set; }
        public bool ExpandAllDetails { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool InvertSelection { get; set; }
    }

    public class GridOptionsView
    {
        /// <summary>
        /// Only stored: this view has no group panel and no grouping, so no row handle stands for a
        /// group row, as negative handles do in DevExpress.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public bool ShowIndicator { get; set; } = true;
    }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
    }

    /// <summary>
    /// A view of rows. A row handle is the position of a shown row (after sorting and filtering);
    /// the data source index is its position in the bound DataTable's Rows (or in the bound list).
    /// </summary>
    public class GridView : BaseView, ISupportInitialize
    {
        internal const int InvalidRowHandle = int.MinValue;
        internal readonly DataGridView grid = new DataGridView();
        object source;
        IList list;
        string filter = "";
        int init, indicatorWidth = -1, focused = InvalidRowHandle;
        bool rebuilding;
        GridColumn focusedColumn;

        public GridView()
        {
            Columns = new GridColumnCollection(c => { c.View = this; Rebuild(); });
            Appearance = this is BandedGridView ? new BandedViewAppearances() : new GridViewAppearances();
            grid.BindingContext = new BindingContext();
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = grid.AllowUserToResizeRows = false;
            grid.BackgroundColor = SystemColors.Window;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.MouseClick += (s, e) => Click?.Invoke(this, e);
            grid.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            grid.CurrentCellChanged += (s, e) => OnFocus();
            grid.CellBeginEdit += OnBeginEdit;
            // The options are read at each click, as code may change them after the columns were made;
            // ShowingEditor (in OnBeginEdit) may still make the cell read-only.
            grid.CellClick += (s, e) =>
            {
                GridColumn c = ColumnOf(e.ColumnIndex);
                if (e.RowIndex < 0 || c == null || !OptionsBehavior.Editable || !c.OptionsColumn.AllowEdit) return;
                grid.Columns[e.ColumnIndex].ReadOnly = false;
                grid.BeginEdit(true);
            };
            grid.CurrentCellDirtyStateChanged += (s, e) => { if (grid.CurrentCell is DataGridViewCheckBoxCell) grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            grid.CellValueChanged += (s, e) => { if (e.RowIndex >= 0) CellValueChanged?.Invoke(this, new CellValueChangedEventArgs()); };
            grid.EditingControlShowing += (s, e) =>
            {
                e.Control.KeyDown -= OnEditKey;
                e.Control.KeyDown += OnEditKey;
                e.Control.KeyPress -= OnEditChar;
                e.Control.KeyPress += OnEditChar;
            };
            grid.Leave += (s, e) => PostEditor();
            grid.CellFormatting += OnFormatting;
            grid.CellPainting += OnCellPainting;
            grid.Paint += OnPaintBands;
            grid.ColumnWidthChanged += (s, e) => ColumnOf(e.Column.Index)?.Resized(e.Column.Width);
        }

        public event EventHandler Click, DoubleClick, ColumnFilterChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event RowCellStyleEventHandler RowCellStyle;
        public event CancelEventHandler ShowingEditor;

        public string Name { get; set; }
        public object Tag { get; set; }
        public GridColumnCollection Columns { get; }
        /// <summary>An ImageList whose images the column headers show by ImageIndex.</summary>
        public object Images { get; set; }
        public GridViewAppearances Appearance { get; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public BorderStyles BorderStyle { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ScrollStyleFlags ScrollStyle { get; set; }
        public string GroupPanelText { get; set; }
        public string PaintStyleName { get; set; }
        public string ViewCaption { get; set; }

        public GridControl GridControl { get; set; }

        public int IndicatorWidth
        {
            get { return indicatorWidth; }
            set { indicatorWidth = value; if (value >= 4) grid.RowHeadersWidth = value; }
        }

        /// <summary>A DataView-syntax row filter, such as "Name LIKE '%a%'".</summary>
        public string ActiveFilterString
        {
            get { return filter; }
            set
            {
                value = value ?? "";
                if (value == filter) return;
                filter = value;
                // Rows are filtered only when the bound list is a DataView (a DataTable or
                // DataView source); for other lists the string is kept and the event raised but
                // all rows stay, while DevExpress filters any source. DevExpress criteria
                // functions such as Contains([Name], 'a') are not DataView syntax.
                if (list is DataView) ((DataView)list).RowFilter = value;
                ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void ClearColumnsFilter() { ActiveFilterString = ""; }

        public int RowCount { get { return list?.Count ?? 0; } }
        public int DataRowCount { get { return RowCount; } }

        public int FocusedRowHandle
        {
            get { return grid.CurrentCell?.RowIndex ?? InvalidRowHandle; }
            set
            {
                if (value < 0 || value >= grid.Rows.Count || grid.Columns.Count == 0) return;
                int col = grid.CurrentCell?.ColumnIndex ?? grid.Columns.Cast<DataGridViewColumn>().OrderBy(d => d.DisplayIndex).First().Index;
                grid.CurrentCell = grid.Rows[value].Cells[col];
            }
        }

        /// <summary>The column of the current cell, else the first shown column.</summary>
        public GridColumn FocusedColumn { get { return focusedColumn ?? ShownNow().FirstOrDefault(); } }

        public void MoveNext() { FocusedRowHandle = FocusedRowHandle + 1; }
        public void MovePrev() { if (FocusedRowHandle > 0) FocusedRowHandle = FocusedRowHandle - 1; }

        public void SelectRow(int rowHandle)
        {
            if (rowHandle >= 0 && rowHandle < grid.Rows.Count) grid.Rows[rowHandle].Selected = true;
        }

        public void SelectAll() { grid.SelectAll(); }

        internal object Item(int rowHandle)
        {
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }

        public DataRow GetDataRow(int rowHandle) { return (Item(rowHandle) as DataRowView)?.Row; }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            object item = Item(rowHandle);
            if (item == null) return -1;
            DataTable table = source as DataTable;
            return table != null ? table.Rows.IndexOf(((DataRowView)item).Row) : rowHandle;
        }

        public int GetFocusedDataSourceRowIndex() { return GetDataSourceRowIndex(FocusedRowHandle); }

        public int GetRowHandle(int dataSourceIndex)
        {
            for (int h = 0; h < RowCount; h++)
                if (GetDataSourceRowIndex(h) == dataSourceIndex) return h;
            return InvalidRowHandle;
        }

        public object GetRowCellValue(int rowHandle, string fieldName) { return Value(Item(rowHandle), fieldName); }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column) { return Text(column, Item(rowHandle)); }

        static object Value(object item, string field)
        {
            return item == null || string.IsNullOrEmpty(field) ? null : TypeDescriptor.GetProperties(item).Find(field, true)?.GetValue(item);
        }

        static string Text(GridColumn column, object item)
        {
            object value = Value(item, column.FieldName);
            string format = column.DisplayFormat.FormatString;
            // Only a plain format such as "N2" takes effect; DevExpress also accepts the composite
            // form "{0:N2}", which here goes to ToString unchanged.
            return value is IFormattable && !string.IsNullOrEmpty(format) ? ((IFormattable)value).ToString(format, null) : Convert.ToString(value);
        }

        internal static DataView Children(DataRowView row, string relation)
        {
            return row != null && relation != null && row.Row.Table.ChildRelations.Contains(relation) ? row.CreateChildView(relation) : null;
        }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            if (grid.Parent == GridControl && GridControl != null) pt.Offset(-grid.Left, -grid.Top);
            DataGridView.HitTestInfo t = grid.HitTest(pt.X, pt.Y);
            GridHitInfo hi = new GridHitInfo();
            if (t.Type == DataGridViewHitTestType.Cell)
            {
                hi.InRowCell = true;
                hi.RowHandle = t.RowIndex;
                hi.Column = ColumnOf(t.ColumnIndex);
            }
            else if (t.Type == DataGridViewHitTestType.RowHeader)
                hi.RowHandle = t.RowIndex;
            else if (t.Type == DataGridViewHitTestType.ColumnHeader && pt.Y >= BandHeight())
            {
                hi.InColumn = true;
                hi.Column = ColumnOf(t.ColumnIndex);
            }
            // A point on a band caption, in the top half of a banded header, gives an empty hit,
            // where DevExpress reports the band under it.
            return hi;
        }

        public void BestFitColumns()
        {
            foreach (DataGridViewColumn d in grid.Columns)
                if (!ColumnOf(d.Index).OptionsColumn.FixedWidth) grid.AutoResizeColumn(d.Index, DataGridViewAutoSizeColumnMode.AllCells);
        }

        public void PostEditor() { grid.EndEdit(); }

        public void RefreshData()
        {
            if (list != null) ((CurrencyManager)grid.BindingContext[list]).Refresh();
        }

        public void LayoutChanged() { Rebuild(); }

        void ISupportInitialize.BeginInit() { init++; }
        void ISupportInitialize.EndInit() { if (--init == 0) Rebuild(); }

        internal void Bind(object dataSource)
        {
            source = dataSource;
            DataTable table = dataSource as DataTable;
            list = table != null ? new DataView(table) : dataSource as IList ?? (dataSource as IListSource)?.GetList();
            if (list is DataView && filter != "") ((DataView)list).RowFilter = filter;
            Rebuild();
        }

        internal virtual IEnumerable<GridColumn> Shown() { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex); }

        internal GridColumn[] ShownNow()
        {
            return grid.Columns.Cast<DataGridViewColumn>().OrderBy(d => d.DisplayIndex).Select(d => (GridColumn)d.Tag).ToArray();
        }

        GridColumn ColumnOf(int index) { return index >= 0 && index < grid.Columns.Count ? grid.Columns[index].Tag as GridColumn : null; }

        DataGridViewColumn ColumnFor(GridColumn column) { return grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(d => d.Tag == column); }

        bool CanEdit(GridColumn c)
        {
            return c != null && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly;
        }

        int BandHeight() { return this is BandedGridView ? grid.ColumnHeadersHeight / 2 : 0; }

        /// <summary>Makes the grid's columns and options follow the view.</summary>
        internal void Rebuild()
        {
            if (init > 0) return;
            rebuilding = true;
            int row = FocusedRowHandle;
            grid.DataSource = null;
            grid.Columns.Clear();
            PropertyDescriptorCollection props = list == null ? null : ListBindingHelper.GetListItemProperties(list);
            foreach (GridColumn c in Shown())
            {
                Type type = props?.Find(c.FieldName, true)?.PropertyType;
                DataGridViewColumn d = type == typeof(bool) ? new DataGridViewCheckBoxColumn()
                    : type == typeof(byte[]) || c.ColumnEdit is RepositoryItemPictureEdit ? new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom }
                    : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                d.Tag = c;
                d.DataPropertyName = c.FieldName;
                d.ReadOnly = !(OptionsBehavior.Editable && c.OptionsColumn.AllowEdit);
                d.SortMode = d is DataGridViewImageColumn || c.OptionsColumn.AllowSort == DefaultBoolean.False ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;
                d.Resizable = c.OptionsColumn.FixedWidth ? DataGridViewTriState.False : DataGridViewTriState.True;
                d.DefaultCellStyle.Format = c.DisplayFormat.FormatString;
                if (d is DataGridViewImageColumn) d.DefaultCellStyle.NullValue = null;
                if (c.ColumnEdit is RepositoryItemMemoEdit) d.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                Update(c, d);
                grid.Columns.Add(d);
            }
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.SelectionMode = OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect
                ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            grid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            grid.StandardTab = OptionsBehavior.FocusLeaveOnTab || !OptionsNavigation.UseTabKey;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.DisplayedCells : DataGridViewAutoSizeRowsMode.None;
            grid.ColumnHeadersHeight = (grid.Font.Height + 9) * (this is BandedGridView ? 2 : 1);
            grid.DataSource = list;
            rebuilding = false;
            FocusedRowHandle = row >= 0 && row < RowCount ? row : 0;
            OnFocus();
        }

        internal void Update(GridColumn c, DataGridViewColumn d = null)
        {
            d = d ?? ColumnFor(c);
            if (d == null) return;
            d.HeaderText = !c.OptionsColumn.ShowCaption ? "" : c.Caption != "" ? c.Caption : c.FieldName;
            d.ToolTipText = c.ToolTip ?? "";
            d.MinimumWidth = Math.Max(2, c.MinWidth);
            d.Width = Math.Max(d.MinimumWidth, c.Width);
        }

        void OnFocus()
        {
            DataGridViewCell cell = grid.CurrentCell;
            if (rebuilding || (cell == null && RowCount > 0)) return; // the grid is refilling its rows
            if (cell != null) focusedColumn = ColumnOf(cell.ColumnIndex);
            int handle = cell?.RowIndex ?? InvalidRowHandle;
            if (handle == focused) return;
            focused = handle;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs());
            if (GridControl?.MainView == this) GridControl.ShowDetail();
        }

        void OnBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            CancelEventArgs a = new CancelEventArgs();
            ShowingEditor?.Invoke(this, a);
            e.Cancel = a.Cancel || !CanEdit(ColumnOf(e.ColumnIndex));
        }

        // Enter closes the editor and saves its value (Mono's grid leaves it open).
        void OnEditKey(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { PostEditor(); e.Handled = true; }
        }

        /// <summary>A RegEx mask takes only the keystrokes that leave text it matches.</summary>
        void OnEditChar(object sender, KeyPressEventArgs e)
        {
            TextBox box = sender as TextBox;
            MaskProperties mask = (ColumnOf(grid.CurrentCell.ColumnIndex)?.ColumnEdit as RepositoryItemTextEdit)?.Mask;
            if (box == null || mask == null || mask.MaskType != MaskType.RegEx || char.IsControl(e.KeyChar)) return;
            string text = box.Text.Remove(box.SelectionStart, box.SelectionLength).Insert(box.SelectionStart, e.KeyChar.ToString());
            // Each keystroke must leave text that already matches the whole pattern: under
            // \d+(\.\d)? typing "1" passes but "1." fails, so "1.5" cannot be typed, whereas
            // DevExpress's RegEx mask accepts such unfinished input. Numeric and
            // DateTimeAdvancingCaret masks are not enforced here at all.
            e.Handled = !Regex.IsMatch(text, "^(?:" + mask.EditMask + ")$");
        }

        void OnFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (RowCellStyle == null || e.RowIndex < 0 || e.RowIndex >= RowCount) return;
            RowCellStyleEventArgs a = new RowCellStyleEventArgs(e.RowIndex, ColumnOf(e.ColumnIndex));
            RowCellStyle(this, a);
            // Only the handler's back and fore colours are used; any other setting made on its
            // Appearance is dropped, whereas DevExpress applies the whole appearance.
            if (!a.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = a.Appearance.BackColor;
            if (!a.Appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = a.Appearance.ForeColor;
        }

        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            Rectangle r = e.CellBounds;
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                CustomDrawCell?.Invoke(this, new RowCellCustomDrawEventArgs());
            else if (e.RowIndex >= 0 && CustomDrawRowIndicator != null)
            {
                RowIndicatorCustomDrawEventArgs a = new RowIndicatorCustomDrawEventArgs(e.RowIndex);
                CustomDrawRowIndicator(this, a);
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                if (a.Info.DisplayText != null)
                    TextRenderer.DrawText(e.Graphics, a.Info.DisplayText, e.CellStyle.Font, r, e.CellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                e.Handled = true;
            }
            else if (e.RowIndex < 0 && e.ColumnIndex >= 0)
            {
                CustomDrawColumnHeader?.Invoke(this, new ColumnHeaderCustomDrawEventArgs());
                GridColumn c = ColumnOf(e.ColumnIndex);
                ImageList images = Images as ImageList;
                Image image = images != null && c.ImageIndex >= 0 && c.ImageIndex < images.Images.Count ? images.Images[c.ImageIndex] : null;
                int top = BandHeight();
                if (image == null && top == 0) return;
                e.PaintBackground(r, false);
                r = new Rectangle(r.X + 2, r.Y + top, r.Width - 4, r.Height - top);
                if (image != null)
                {
                    int x = c.ImageAlignment == StringAlignment.Center ? r.X + (r.Width - image.Width) / 2 : c.ImageAlignment == StringAlignment.Far ? r.Right - image.Width : r.X;
                    e.Graphics.DrawImage(image, x, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
                    r = new Rectangle(r.X + image.Width, r.Y, r.Width - image.Width, r.Height);
                }
                TextRenderer.DrawText(e.Graphics, grid.Columns[e.ColumnIndex].HeaderText, e.CellStyle.Font, r, e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                e.Handled = true;
            }
        }

        /// <summary>Draws each band's caption over the top half of its columns' headers.</summary>
        void OnPaintBands(object sender, PaintEventArgs e)
        {
            BandedGridView banded = this as BandedGridView;
            if (banded == null || !grid.ColumnHeadersVisible) return;
            foreach (GridBand band in banded.Bands)
            {
                Rectangle r = Rectangle.Empty;
                foreach (DataGridViewColumn d in grid.Columns)
                {
                    Rectangle cell = ((BandedGridColumn)d.Tag).OwnerBand == band ? grid.GetCellDisplayRectangle(d.Index, -1, false) : Rectangle.Empty;
                    if (!cell.IsEmpty) r = r.IsEmpty ? cell : Rectangle.Union(r, cell);
                }
                if (r.IsEmpty) continue;
                r.Height = BandHeight();
                e.Graphics.FillRectangle(SystemBrushes.Control, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                TextRenderer.DrawText(e.Graphics, band.Caption, grid.Font, r, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        /// <summary>One printed or exported line: column captions (Header) or one row's texts.</summary>
        internal class Line
        {
            public int Level;
            public bool Header;
            public GridColumn[] Columns;
            public string[] Texts;
        }

        static Line Row(int level, GridColumn[] columns, object item)
        {
            return new Line
            {
                Level = level, Header = item == null, Columns = columns,
                Texts = columns.Select(c => item == null ? (c.OptionsColumn.ShowCaption ? (c.Caption != "" ? c.Caption : c.FieldName) : "") : Text(c, item)).ToArray()
            };
        }

        /// <summary>The shown rows as lines; with OptionsPrint.PrintDetails each row is followed by its
        /// detail rows (all rows with ExpandAllDetails, else only the focused row, whose details show).</summary>
        internal List<Line> Report()
        {
            GridColumn[] columns = ShownNow();
            List<Line> lines = new List<Line> { Row(0, columns, null) };
            for (int h = 0; h < RowCount; h++)
            {
                lines.Add(Row(0, columns, Item(h)));
                if (!OptionsPrint.PrintDetails || GridControl == null || (!OptionsPrint.ExpandAllDetails && h != FocusedRowHandle)) continue;
                foreach (GridLevelNode node in GridControl.LevelTree.Nodes)
                {
                    DataView children = Children(Item(h) as DataRowView, node.RelationName);
                    GridView detail = node.LevelTemplate as GridView;
                    if (children == null || detail == null || children.Count == 0) continue;
                    GridColumn[] detailColumns = detail.ShownNow();
                    lines.Add(Row(1, detailColumns, null));
                    foreach (DataRowView child in children) lines.Add(Row(1, detailColumns, child));
                }
            }
            return lines;
        }

        const string Sheet = "urn:schemas-microsoft-com:office:spreadsheet";

        /// <summary>Writes the shown rows to an Excel (XML spreadsheet) file.</summary>
        public void ExportToXls(string filePath)
        {
            using (XmlWriter w = XmlWriter.Create(filePath))
            {
                // The file is XML Spreadsheet markup whatever its extension, not the binary XLS
                // format that DevExpress writes for ExportToXls.
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", Sheet);
                w.WriteAttributeString("xmlns", "ss", null, Sheet);
                w.WriteStartElement("Worksheet", Sheet);
                w.WriteAttributeString("Name", Sheet, ViewCaption ?? Name ?? "Sheet1");
                w.WriteStartElement("Table", Sheet);
                foreach (Line line in Report())
                {
                    w.WriteStartElement("Row", Sheet);
                    for (int i = 0; i < line.Texts.Length; i++)
                    {
                        w.WriteStartElement("Cell", Sheet);
                        if (i == 0 && line.Level > 0) w.WriteAttributeString("Index", Sheet, (line.Level + 1).ToString());
                        w.WriteStartElement("Data", Sheet);
                        // Each cell is typed String and holds the display text, so numbers and
                        // dates arrive in Excel as text; DevExpress exports them as typed values.
                        w.WriteAttributeString("Type", Sheet, "String");
                        w.WriteString(line.Texts[i]);
                        w.WriteEndElement();
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndDocument();
            }
        }

        /// <summary>Writes the shown rows to a comma-separated UTF-8 file.</summary>
        public void ExportToCsv(string filePath)
        {
            File.WriteAllLines(filePath, Report().Select(l => new string(',', l.Level) + string.Join(",", l.Texts.Select(Csv))), Encoding.UTF8);
        }

        static string Csv(string s)
        {
            return s.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? s : "\"" + s.Replace("\"", "\"\"") + "\"";
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedViewAppearances : GridViewAppearances
    {
        public AppearanceObject BandPanel { get; } = new AppearanceObject();
        public AppearanceObject BandPanelBackground { get; } = new AppearanceObject();
    }

    /// <summary>A column of a band; it shows in its band's order.</summary>
    public class BandedGridColumn : GridColumn
    {
        internal GridBand OwnerBand;
    }

    public class OptionsBand
    {
        public bool AllowMove { get; set; } = true;
    }

    /// <summary>A caption over a group of columns.</summary>
    public class GridBand
    {
        internal BandedGridView View;
        string caption;

        public GridBand()
        {
            Columns = new DXCollection<BandedGridColumn>(c => { c.OwnerBand = this; View?.Rebuild(); });
        }

        public string Caption { get { return caption; } set { caption = value; View?.grid.Invalidate(); } }
        public string Name { get; set; }
        public object Tag { get; set; }
        public int Width { get; set; }
        public DXCollection<BandedGridColumn> Columns { get; }
        public OptionsBand OptionsBand { get; } = new OptionsBand();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
    }

    /// <summary>A GridView whose visible columns show band by band, under their band captions.</summary>
    public class BandedGridView : GridView
    {
        public BandedGridView()
        {
            Bands = new DXCollection<GridBand>(b => { b.View = this; Rebuild(); });
        }

        public DXCollection<GridBand> Bands { get; }
        public new BandedViewAppearances Appearance { get { return (BandedViewAppearances)base.Appearance; } }

        internal override IEnumerable<GridColumn> Shown()
        {
            return Bands.SelectMany(b => b.Columns).Where(c => c.Visible);
        }
    }
}
