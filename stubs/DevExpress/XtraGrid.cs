// Stands in for DevExpress WinForms (DevExpress.Data, DevExpress.XtraGrid and its Columns/Views): GridControl over DataGridView, GridView answering for its rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data
{
    public partial class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public CollectionChangeAction Action { get; }
        public int ControllerRow { get; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    // Reads the rows of a DataTable, DataView or BindingSource as WinForms binding does: DataRowViews in display order.
    internal static class DataHelper
    {
        public static IList GetList(object dataSource) => dataSource is IListSource source && !source.ContainsListCollection ? source.GetList() : dataSource as IList;
        public static DataRow RowOf(object item) => item is DataRowView view ? view.Row : item as DataRow;

        public static object GetValue(object item, string member)
        {
            DataRow row = RowOf(item);
            if (string.IsNullOrEmpty(member)) return item;
            return row == null || !row.Table.Columns.Contains(member) || row.RowState == DataRowState.Deleted ? null : item is DataRowView v ? v[member] : row[member];
        }

        public static bool ValuesEqual(object a, object b)
        {
            a = a is DBNull ? null : a;
            b = b is DBNull ? null : b;
            return a == null || b == null ? a == b : Equals(a, b) || Convert.ToString(a, CultureInfo.InvariantCulture) == Convert.ToString(b, CultureInfo.InvariantCulture);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public partial class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
    }

    // A grid column: FieldName names the data field it shows; Visible and VisibleIndex say where.
    public partial class GridColumn
    {
        private string caption = "", fieldName = "";
        private int width = 75, visibleIndex = -1;

        public string Name { get; set; } = "";
        public string Caption { get => caption; set { caption = value ?? ""; Changed(); } }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }
        public int Width { get => width; set { width = value; Changed(); } }
        public int MinWidth { get; set; } = 20;
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = value < 0 ? -1 : value; Changed(); } }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public RepositoryItem ColumnEdit { get; set; }
        public ColumnView View { get; internal set; }

        public bool Visible
        {
            get => visibleIndex >= 0;
            set
            {
                if (!value) VisibleIndex = -1;
                else if (visibleIndex < 0) VisibleIndex = View == null ? 0 : View.Columns.Where(c => c != this && c.Visible).Select(c => c.VisibleIndex + 1).DefaultIfEmpty(0).Max();
            }
        }

        private void Changed() => View?.GridControl?.Rebuild();
    }

    public partial class GridColumnCollection : NotifyingCollection<GridColumn>
    {
        private readonly ColumnView view;

        internal GridColumnCollection(ColumnView view) { this.view = view; }

        // The column with this FieldName (else with this Name), or null.
        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName);
        public GridColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));

        public GridColumn AddVisible(string fieldName, string caption = null)
        {
            var column = new GridColumn { FieldName = fieldName, Caption = caption ?? fieldName, Name = "col" + fieldName };
            Add(column);
            column.Visible = true;
            return column;
        }

        protected override void OnAdded(GridColumn item) => item.View = view;
        protected override void OnRemoved(GridColumn item) => item.View = null;
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public partial class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public partial class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public partial class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; }
        public object Row { get; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }

    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    // Arguments of a custom-draw event (CustomDrawEmptyForeground): paint with Cache within Bounds.
    public partial class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance) { Cache = cache; Bounds = bounds; Appearance = appearance; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache?.Graphics;
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }

        public void DefaultDraw() { }
    }

    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);

    public partial class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public event EventHandler DoubleClick;

        public string Name { get; set; } = "";
        public virtual int RowCount => 0;
        public bool IsLoading { get; private set; }

        public GridControl GridControl
        {
            get => gridControl;
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                value?.AttachView(this);
            }
        }

        public void BeginInit() => IsLoading = true;
        public void EndInit() { IsLoading = false; gridControl?.Rebuild(); }
        public void LayoutChanged() => gridControl?.Rebuild();
        public void RefreshData() => gridControl?.Refresh();

        internal virtual void OnDataChanged() { }
        internal void RaiseDoubleClick(EventArgs e) => DoubleClick?.Invoke(this, e);
    }

    // Rows and columns of a grid. Row handles index the data source's list (a DataTable's DefaultView) in display order.
    public partial class ColumnView : BaseView
    {
        private readonly HashSet<object> selected = new HashSet<object>();
        private int focused;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            Columns.Changed += (s, e) => GridControl?.Rebuild();
        }

        public event CellValueChangedEventHandler CellValueChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event SelectionChangedEventHandler SelectionChanged;
#pragma warning disable 67 // declared for handlers; the stand-in does not validate
        public event ValidateRowEventHandler ValidateRow;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
#pragma warning restore 67

        public GridColumnCollection Columns { get; }
        public GridColumn FocusedColumn { get; set; }
        internal IList List => DataHelper.GetList(GridControl?.DataSource);
        internal virtual bool MultiSelectOn => false;
        internal virtual bool CheckBoxSelectOn => false;
        internal virtual bool EditableOn => true;

        public override int RowCount => List?.Count ?? 0;
        public int SelectedRowsCount => GetSelectedRows().Length;
        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < RowCount;

        public int FocusedRowHandle
        {
            get => RowCount == 0 || focused < 0 ? GridControl.InvalidRowHandle : Math.Min(focused, RowCount - 1);
            set
            {
                int old = FocusedRowHandle;
                focused = value < 0 ? -1 : value;
                if (MultiSelectOn && !CheckBoxSelectOn && IsValidRowHandle(value))
                {
                    selected.Clear();
                    selected.Add(KeyOf(value));
                }
                GridControl?.ShowFocused(FocusedRowHandle);
                RaiseFocusedRowChanged(old);
            }
        }

        public object GetRow(int rowHandle)
        {
            IList list = List;
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }

        public DataRow GetDataRow(int rowHandle) => DataHelper.RowOf(GetRow(rowHandle));
        public DataRow GetFocusedDataRow() => GetDataRow(FocusedRowHandle);
        public object GetRowCellValue(int rowHandle, GridColumn column) => GetRowCellValue(rowHandle, column?.FieldName);
        public object GetRowCellValue(int rowHandle, string fieldName) => string.IsNullOrEmpty(fieldName) ? null : DataHelper.GetValue(GetRow(rowHandle), fieldName);
        public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(FocusedRowHandle, fieldName);

        // Writes the value into the row's field and raises CellValueChanged.
        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            DataRow row = GetDataRow(rowHandle);
            if (row == null || fieldName == null || !row.Table.Columns.Contains(fieldName)) return;
            row[fieldName] = value ?? DBNull.Value;
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName }, value));
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value) { if (column != null) SetRowCellValue(rowHandle, column.FieldName, value); }
        public void SetFocusedRowCellValue(string fieldName, object value) => SetRowCellValue(FocusedRowHandle, fieldName, value);

        // Adds a new DataRow to the shown table and focuses it.
        public void AddNewRow()
        {
            DataTable table = (List as DataView)?.Table ?? ((List as BindingSource)?.List as DataView)?.Table;
            if (table == null) return;
            DataRow row = table.NewRow();
            table.Rows.Add(row);
            FocusedRowHandle = Enumerable.Range(0, RowCount).FirstOrDefault(i => GetDataRow(i) == row);
        }

        public void DeleteRow(int rowHandle) => Delete(new[] { rowHandle });
        public void DeleteSelectedRows() => Delete(GetSelectedRows());

        private void Delete(int[] rowHandles)
        {
            List<DataRow> rows = rowHandles.Select(GetDataRow).Where(r => r != null && r.RowState != DataRowState.Deleted).ToList();
            selected.ExceptWith(rows);
            rows.ForEach(r => r.Delete());
            if (rows.Count > 0) RaiseSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        // The checked rows (CheckBoxRowSelect), the selected rows (MultiSelect), else the focused row.
        public int[] GetSelectedRows()
        {
            if (!MultiSelectOn) return IsValidRowHandle(FocusedRowHandle) ? new[] { FocusedRowHandle } : new int[0];
            return Enumerable.Range(0, RowCount).Where(i => selected.Contains(KeyOf(i))).ToArray();
        }

        public bool IsRowSelected(int rowHandle) => GetSelectedRows().Contains(rowHandle);

        public void SelectRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            if (!MultiSelectOn) FocusedRowHandle = rowHandle;
            else if (selected.Add(KeyOf(rowHandle))) ChangedSelection(CollectionChangeAction.Add, rowHandle);
        }

        public void UnselectRow(int rowHandle)
        {
            if (IsValidRowHandle(rowHandle) && selected.Remove(KeyOf(rowHandle))) ChangedSelection(CollectionChangeAction.Remove, rowHandle);
        }

        public void SelectAll()
        {
            if (!MultiSelectOn) return;
            for (int i = 0; i < RowCount; i++) selected.Add(KeyOf(i));
            ChangedSelection(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        public void ClearSelection()
        {
            selected.Clear();
            ChangedSelection(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        public bool CloseEditor() => GridControl?.EndEdit() ?? true;
        public bool UpdateCurrentRow() => CloseEditor();

        // Makes one visible column per field of the data source.
        public void PopulateColumns() => PopulateColumns(GridControl?.DataSource);

        public void PopulateColumns(object dataSource)
        {
            IList list = DataHelper.GetList(dataSource);
            if (list == null) return;
            Columns.Clear();
            foreach (PropertyDescriptor pd in ListBindingHelper.GetListItemProperties(list))
                if (!typeof(IList).IsAssignableFrom(pd.PropertyType) || pd.PropertyType == typeof(byte[]))
                    Columns.Add(new GridColumn { FieldName = pd.Name, Caption = pd.DisplayName, Name = "col" + pd.Name, VisibleIndex = Columns.Count });
        }

        // A row is kept selected by its DataRow, which stays the same while the view is sorted again.
        private object KeyOf(int rowHandle) => GetDataRow(rowHandle) ?? GetRow(rowHandle);
        internal bool IsKeySelected(int rowHandle) => selected.Contains(KeyOf(rowHandle));

        // The grid tells the rows the user selected in it.
        internal void SetSelectionFromGrid(IEnumerable<int> rowHandles)
        {
            selected.Clear();
            foreach (int h in rowHandles) if (IsValidRowHandle(h)) selected.Add(KeyOf(h));
            RaiseSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        internal void ToggleRow(int rowHandle)
        {
            if (IsKeySelected(rowHandle)) UnselectRow(rowHandle);
            else SelectRow(rowHandle);
        }

        // The grid tells that its current row changed.
        internal void SetFocusedFromGrid(int rowHandle)
        {
            int old = FocusedRowHandle;
            focused = rowHandle;
            RaiseFocusedRowChanged(old);
        }

        internal override void OnDataChanged()
        {
            focused = 0;
            selected.IntersectWith(Enumerable.Range(0, RowCount).Select(KeyOf));
        }

        internal void RaiseCellValueChanged(int rowHandle, GridColumn column) =>
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, GetRowCellValue(rowHandle, column)));

        private void ChangedSelection(CollectionChangeAction action, int rowHandle)
        {
            GridControl?.ShowSelection();
            RaiseSelectionChanged(action, rowHandle);
        }

        private void RaiseSelectionChanged(CollectionChangeAction action, int rowHandle) =>
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(action, rowHandle));

        private void RaiseFocusedRowChanged(int old)
        {
            if (old != FocusedRowHandle) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(old, FocusedRowHandle));
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum NewItemRowPosition { None, Top, Bottom }

    public partial class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowFooter { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
    }

    public partial class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
    }

    public partial class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
    }

    public partial class GridOptionsFind
    {
        public bool AlwaysVisible { get; set; }
    }

    public partial class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem) { RowHandle = rowHandle; Column = column; RepositoryItem = repositoryItem; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    // The grid's main view: columns, options (read when the grid is built or bound) and the DevExpress-named events.
    public partial class GridView : ColumnView
    {
        public GridView() { }
        public GridView(GridControl grid) { GridControl = grid; }

        public event CustomDrawEventHandler CustomDrawEmptyForeground;
#pragma warning disable 67 // declared for handlers; the stand-in has no in-place editors to swap
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
#pragma warning restore 67

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        internal override bool MultiSelectOn => OptionsSelection.MultiSelect;
        internal override bool CheckBoxSelectOn => MultiSelectOn && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect;
        internal override bool EditableOn => OptionsBehavior.Editable && !OptionsBehavior.ReadOnly;

        internal void RaiseCustomDrawEmptyForeground(Graphics graphics, Rectangle bounds) =>
            CustomDrawEmptyForeground?.Invoke(this, new CustomDrawEventArgs(new GraphicsCache(graphics), bounds, new AppearanceObject { ForeColor = SystemColors.GrayText }));
    }
}

namespace DevExpress.XtraGrid
{
    public partial class GridViewCollection : NotifyingCollection<BaseView>
    {
        private readonly GridControl owner;
        internal GridViewCollection(GridControl owner) { this.owner = owner; }
        protected override void OnAdded(BaseView item) { if (item.GridControl == null) item.GridControl = owner; }
    }

    // Grid over DataGridView: shows its DataSource's rows in the visible columns of its MainView (a GridView).
    public partial class GridControl : DataGridView, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        private const string CheckColumnName = "DX_CheckboxSelector";

        private object dataSource;
        private BaseView mainView;
        private int initCount, building;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = AllowUserToDeleteRows = AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            ViewCollection = new GridViewCollection(this);
            CurrentCellChanged += (s, e) => { if (building == 0 && CurrentCell != null) View?.SetFocusedFromGrid(CurrentCell.RowIndex); };
            SelectionChanged += (s, e) => { if (building == 0 && View?.MultiSelectOn == true && !View.CheckBoxSelectOn) View.SetSelectionFromGrid(SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct()); };
            CellValueChanged += (s, e) => { if (building == 0 && e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Tag is GridColumn c) View?.RaiseCellValueChanged(e.RowIndex, c); };
            CellMouseDown += OnGridCellMouseDown;
            CellMouseClick += OnGridCellMouseClick;
            DataBindingComplete += (s, e) => ShowSelection();
            DataError += (s, e) => e.ThrowException = false;
        }

        // The rows to show: a DataTable (its DefaultView), DataView, BindingSource or list.
        public new object DataSource
        {
            get => dataSource;
            set
            {
                bool changed = !ReferenceEquals(dataSource, value);
                dataSource = value;
                Rebuild();
                if (changed) View?.OnDataChanged();
                ShowSelection();
            }
        }

        public BaseView MainView
        {
            get { if (mainView == null) MainView = new GridView(); return mainView; }
            set
            {
                if (mainView == value) return;
                mainView = value;
                if (value != null) { ViewCollection.Add(value); value.GridControl = this; }
                Rebuild();
            }
        }

        public GridViewCollection ViewCollection { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public bool UseEmbeddedNavigator { get; set; }
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public IDXMenuManager MenuManager { get; set; }
        private ColumnView View => MainView as ColumnView;

        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0) initCount--; Rebuild(); }
        public void RefreshDataSource() { Rebuild(); Refresh(); }

        internal void AttachView(BaseView view)
        {
            if (!ViewCollection.Contains(view)) ViewCollection.Add(view);
            if (mainView == null) MainView = view;
        }

        // Builds the columns and the selection mode from the view, then binds the data source.
        internal void Rebuild()
        {
            var view = mainView as ColumnView;
            var grid = view as GridView;
            if (initCount > 0 || view?.IsLoading == true || building > 0) return;
            building++;
            try
            {
                if (view != null && view.Columns.Count == 0 && dataSource != null && grid?.OptionsBehavior.AutoPopulateColumns != false) view.PopulateColumns(dataSource);
                bool check = view?.CheckBoxSelectOn == true;
                MultiSelect = view?.MultiSelectOn == true && !check;
                if (grid != null)
                {
                    ColumnHeadersVisible = grid.OptionsView.ShowColumnHeaders;
                    RowHeadersVisible = grid.OptionsView.ShowIndicator;
                    AutoSizeColumnsMode = grid.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                }
                Columns.Clear();
                if (check) Columns.Add(new DataGridViewCheckBoxColumn { Name = CheckColumnName, HeaderText = "", Width = 30, ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable, AutoSizeMode = DataGridViewAutoSizeColumnMode.None });
                foreach (GridColumn c in view?.Columns.Where(x => x.Visible).OrderBy(x => x.VisibleIndex) ?? Enumerable.Empty<GridColumn>())
                {
                    DataGridViewColumn col = c.ColumnEdit is RepositoryItemCheckEdit ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    col.Name = "dx" + Columns.Count + "_" + c.FieldName;
                    col.DataPropertyName = c.FieldName;
                    col.HeaderText = c.Caption.Length > 0 ? c.Caption : c.FieldName;
                    col.Width = c.Width > 0 ? c.Width : 75;
                    col.FillWeight = col.Width;
                    col.ReadOnly = !view.EditableOn || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly || c.ColumnEdit?.ReadOnly == true;
                    col.DefaultCellStyle.Format = c.DisplayFormat.FormatString;
                    if (c.AppearanceCell.HasFont) col.DefaultCellStyle.Font = c.AppearanceCell.Font;
                    if (!c.AppearanceCell.BackColor.IsEmpty) col.DefaultCellStyle.BackColor = c.AppearanceCell.BackColor;
                    col.Tag = c;
                    Columns.Add(col);
                }
                if (!ReferenceEquals(base.DataSource, dataSource))
                {
                    try { base.DataSource = dataSource; }
                    catch (Exception) { base.DataSource = null; }
                }
            }
            finally { building--; }
        }

        private bool IsCheckColumn(int columnIndex) => columnIndex >= 0 && columnIndex < Columns.Count && Columns[columnIndex].Name == CheckColumnName;

        // Moves the grid's current row to the view's focused row.
        internal void ShowFocused(int rowHandle)
        {
            DataGridViewColumn first = Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            if (building > 0 || rowHandle < 0 || rowHandle >= Rows.Count || first == null || CurrentCell?.RowIndex == rowHandle) return;
            building++;
            try { CurrentCell = Rows[rowHandle].Cells[first.Index]; }
            catch (Exception) { }
            finally { building--; }
        }

        // Shows the view's selection: check marks (CheckBoxRowSelect) or selected rows.
        internal void ShowSelection()
        {
            ColumnView view = View;
            if (view == null || building > 0 || !view.MultiSelectOn) return;
            if (view.CheckBoxSelectOn != Columns.Contains(CheckColumnName)) Rebuild();
            building++;
            try
            {
                int check = view.CheckBoxSelectOn ? Columns[CheckColumnName].Index : -1;
                for (int i = 0; i < Math.Min(Rows.Count, view.RowCount); i++)
                {
                    if (check >= 0) Rows[i].Cells[check].Value = view.IsKeySelected(i);
                    else Rows[i].Selected = view.IsKeySelected(i);
                }
            }
            catch (Exception) { }
            finally { building--; }
        }

        // A right click focuses the row under the mouse (as the menu that follows expects).
        private void OnGridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            ColumnView view = View;
            if (view == null || e.Button != MouseButtons.Right || e.RowIndex < 0) return;
            if (!view.MultiSelectOn || view.CheckBoxSelectOn || !view.IsKeySelected(e.RowIndex)) view.FocusedRowHandle = e.RowIndex;
        }

        private void OnGridCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.Button == MouseButtons.Left && IsCheckColumn(e.ColumnIndex)) View.ToggleRow(e.RowIndex);
        }

        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); View?.RaiseDoubleClick(e); }

        // While there are no rows, the view's CustomDrawEmptyForeground paints over the empty area.
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!(View is GridView grid) || grid.RowCount > 0) return;
            int top = ColumnHeadersVisible ? ColumnHeadersHeight : 0;
            try { grid.RaiseCustomDrawEmptyForeground(e.Graphics, new Rectangle(0, top, ClientSize.Width, Math.Max(0, ClientSize.Height - top))); }
            catch (Exception) { }
        }
    }
}
