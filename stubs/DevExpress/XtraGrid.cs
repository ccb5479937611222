// Stands in for DevExpress WinForms (DevExpress.Data, DevExpress.XtraGrid and its Views/Columns): GridControl over DataGridView, GridView answering for its rows.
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
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public partial class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle) { }
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow)
        {
            Action = action;
            ControllerRow = controllerRow;
        }
        public CollectionChangeAction Action { get; private set; }
        public int ControllerRow { get; private set; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    /// <summary>Reads lists and fields the way WinForms binding does (DataTable rows come as DataRowViews).</summary>
    internal static class DataHelper
    {
        public static IList GetList(object dataSource)
        {
            if (dataSource == null) return null;
            var source = dataSource as IListSource;
            if (source != null && !source.ContainsListCollection) return source.GetList();
            var list = dataSource as IList;
            if (list != null) return list;
            var items = dataSource as IEnumerable;
            if (items != null && !(dataSource is string)) return new ArrayList(items.Cast<object>().ToList());
            return null;
        }

        public static object GetValue(object item, string member)
        {
            if (item == null) return null;
            if (string.IsNullOrEmpty(member)) return item;
            var view = item as DataRowView;
            DataRow row = view != null ? view.Row : item as DataRow;
            if (row != null)
            {
                if (!row.Table.Columns.Contains(member) || row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached && view == null) return null;
                return view != null ? view[member] : row[member];
            }
            PropertyDescriptor pd = TypeDescriptor.GetProperties(item).Find(member, true);
            return pd != null ? pd.GetValue(item) : null;
        }

        public static bool SetValue(object item, string member, object value)
        {
            if (item == null || string.IsNullOrEmpty(member)) return false;
            var view = item as DataRowView;
            DataRow row = view != null ? view.Row : item as DataRow;
            if (row != null)
            {
                if (!row.Table.Columns.Contains(member)) return false;
                row[member] = value ?? DBNull.Value;
                return true;
            }
            PropertyDescriptor pd = TypeDescriptor.GetProperties(item).Find(member, true);
            if (pd == null || pd.IsReadOnly) return false;
            pd.SetValue(item, value);
            return true;
        }

        public static bool ValuesEqual(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a == null || b == null) return a == null && b == null;
            return Equals(a, b) || string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.Ordinal);
        }

        /// <summary>What stays the same for a row while the list is re-sorted (the DataRow itself).</summary>
        public static object KeyOf(object item)
        {
            var view = item as DataRowView;
            return view != null ? view.Row : item;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public partial class OptionsColumn
    {
        private readonly GridColumn owner;
        private bool allowEdit = true;
        private bool readOnly;

        internal OptionsColumn(GridColumn owner) { this.owner = owner; }

        public bool AllowEdit { get { return allowEdit; } set { allowEdit = value; owner.Changed(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; owner.Changed(); } }
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool AllowSize { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool TabStop { get; set; } = true;
    }

    public partial class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
    }

    /// <summary>A grid column: FieldName names the data field shown; Visible/VisibleIndex say where.</summary>
    public partial class GridColumn
    {
        private string caption = "";
        private string fieldName = "";
        private int visibleIndex = -1;
        private int width = 75;
        private RepositoryItem columnEdit;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn(this);
            OptionsFilter = new OptionsColumnFilter();
            DisplayFormat = new FormatInfo();
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
        }

        public string Name { get; set; } = "";
        public string Caption { get { return caption; } set { caption = value ?? ""; Changed(); } }
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(); } }
        public int Width { get { return width; } set { width = value; Changed(); } }
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value < 0 ? -1 : value; Changed(); } }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                if (!value) { VisibleIndex = -1; return; }
                int next = 0;
                if (View != null) foreach (GridColumn c in View.Columns) if (c != this && c.Visible) next = Math.Max(next, c.VisibleIndex + 1);
                VisibleIndex = next;
            }
        }

        public OptionsColumn OptionsColumn { get; private set; }
        public OptionsColumnFilter OptionsFilter { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; Changed(); } }
        public ColumnSortOrder SortOrder { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public string UnboundExpression { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public ColumnView View { get; internal set; }
        public int AbsoluteIndex { get { return View != null ? View.Columns.IndexOf(this) : -1; } }

        public void BestFit() { }

        internal void Changed()
        {
            if (View != null) View.OnColumnsChanged();
        }

        public override string ToString() { return caption.Length > 0 ? caption : fieldName; }
    }

    public partial class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly ColumnView view;
        private readonly List<GridColumn> items = new List<GridColumn>();

        internal GridColumnCollection(ColumnView view) { this.view = view; }

        public int Count { get { return items.Count; } }
        public GridColumn this[int index] { get { return items[index]; } }

        /// <summary>The column with this FieldName (else this Name), or null.</summary>
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); } }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return items.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.Ordinal))
                ?? items.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
        }

        public GridColumn ColumnByName(string name) { return items.FirstOrDefault(c => c.Name == name); }

        public int Add(GridColumn column)
        {
            Attach(column);
            view.OnColumnsChanged();
            return items.Count - 1;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn c in columns) Attach(c);
            view.OnColumnsChanged();
        }

        public GridColumn AddField(string fieldName)
        {
            var c = new GridColumn { FieldName = fieldName, Name = "col" + fieldName, Caption = fieldName };
            Add(c);
            return c;
        }

        public GridColumn AddVisible(string fieldName) { return AddVisible(fieldName, fieldName); }

        public GridColumn AddVisible(string fieldName, string caption)
        {
            var c = new GridColumn { FieldName = fieldName, Name = "col" + fieldName, Caption = caption };
            Attach(c);
            c.Visible = true;
            view.OnColumnsChanged();
            return c;
        }

        public void Remove(GridColumn column)
        {
            if (items.Remove(column)) { column.View = null; view.OnColumnsChanged(); }
        }

        public void Clear()
        {
            foreach (GridColumn c in items) c.View = null;
            items.Clear();
            view.OnColumnsChanged();
        }

        public int IndexOf(GridColumn column) { return items.IndexOf(column); }
        public bool Contains(GridColumn column) { return items.Contains(column); }

        private void Attach(GridColumn column)
        {
            if (column == null || items.Contains(column)) return;
            items.Add(column);
            column.View = view;
        }

        public IEnumerator<GridColumn> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public partial class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public partial class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public partial class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row)
        {
            RowHandle = rowHandle;
            Row = row;
        }
        public int RowHandle { get; private set; }
        public object Row { get; private set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }

    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    /// <summary>Arguments of a custom-draw event (CustomDrawEmptyForeground): paint on Cache within Bounds.</summary>
    public partial class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance)
        {
            Cache = cache;
            Bounds = bounds;
            Appearance = appearance;
        }
        public GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache != null ? Cache.Graphics : null; } }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool Handled { get; set; }

        /// <summary>Draws the default content (the empty grid shows nothing more).</summary>
        public void DefaultDraw() { }
    }

    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);

    public partial class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown;

        public string Name { get; set; } = "";
        public string ViewCaption { get; set; } = "";
        public object Tag { get; set; }
        public virtual int RowCount { get { return 0; } }
        public bool IsLoading { get; private set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (value != null) value.AttachView(this);
            }
        }

        public virtual void BeginInit() { IsLoading = true; }
        public virtual void EndInit()
        {
            IsLoading = false;
            if (gridControl != null) gridControl.Rebuild();
        }

        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void LayoutChanged() { if (gridControl != null) gridControl.Rebuild(); }
        public virtual void RefreshData() { if (gridControl != null) gridControl.Refresh(); }

        internal virtual void OnDataChanged() { }
        internal void RaiseClick(EventArgs e) { var h = Click; if (h != null) h(this, e); }
        internal void RaiseDoubleClick(EventArgs e) { var h = DoubleClick; if (h != null) h(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { var h = KeyDown; if (h != null) h(this, e); }
        internal void RaiseMouseDown(MouseEventArgs e) { var h = MouseDown; if (h != null) h(this, e); }
    }

    /// <summary>Rows and columns of a grid: row handles are indexes into the data source's list (a DataTable's DefaultView) in display order.</summary>
    public partial class ColumnView : BaseView
    {
        private readonly HashSet<object> selected = new HashSet<object>();
        private int focused;

        public ColumnView() { Columns = new GridColumnCollection(this); }

        public event CellValueChangedEventHandler CellValueChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event ValidateRowEventHandler ValidateRow;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event InitNewRowEventHandler InitNewRow;
        public event CancelEventHandler ShowingEditor;

        public GridColumnCollection Columns { get; private set; }
        public GridColumn FocusedColumn { get; set; }
        public string ActiveFilterString { get; set; } = "";

        /// <summary>The rows shown (the data source's list).</summary>
        internal IList List { get { return GridControl != null ? DataHelper.GetList(GridControl.DataSource) : null; } }

        internal virtual bool MultiSelectOn { get { return false; } }
        internal virtual bool CheckBoxSelectOn { get { return false; } }
        internal virtual bool EditableOn { get { return true; } }

        public override int RowCount { get { IList list = List; return list != null ? list.Count : 0; } }
        public int DataRowCount { get { return RowCount; } }
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }
        public bool IsEmpty { get { return RowCount == 0; } }
        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount; }
        public bool IsDataRow(int rowHandle) { return IsValidRowHandle(rowHandle); }
        public bool IsNewItemRow(int rowHandle) { return rowHandle == GridControl.NewItemRowHandle; }

        public int FocusedRowHandle
        {
            get
            {
                int count = RowCount;
                if (count == 0 || focused < 0) return GridControl.InvalidRowHandle;
                return Math.Min(focused, count - 1);
            }
            set
            {
                int old = FocusedRowHandle;
                focused = value < 0 ? -1 : value;
                if (MultiSelectOn && !CheckBoxSelectOn && IsValidRowHandle(value))
                {
                    selected.Clear();
                    selected.Add(KeyOf(value));
                }
                if (GridControl != null) GridControl.ShowFocused(FocusedRowHandle);
                if (old != FocusedRowHandle) RaiseFocusedRowChanged(old, FocusedRowHandle);
            }
        }

        public object GetRow(int rowHandle)
        {
            IList list = List;
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }

        public DataRow GetDataRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            var view = row as DataRowView;
            return view != null ? view.Row : row as DataRow;
        }

        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }
        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }

        public object GetRowCellValue(int rowHandle, GridColumn column) { return column != null ? GetRowCellValue(rowHandle, column.FieldName) : null; }
        public object GetRowCellValue(int rowHandle, string fieldName) { return DataHelper.GetValue(GetRow(rowHandle), fieldName); }
        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return column != null ? column.DisplayFormat.GetDisplayText(GetRowCellValue(rowHandle, column)) : "";
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            GridColumn column = Columns.ColumnByFieldName(fieldName);
            return column != null ? GetRowCellDisplayText(rowHandle, column) : Convert.ToString(GetRowCellValue(rowHandle, fieldName));
        }

        public string GetFocusedDisplayText() { return FocusedColumn != null ? GetRowCellDisplayText(FocusedRowHandle, FocusedColumn) : ""; }

        /// <summary>Writes the value into the row's field and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column != null) SetRowCellValue(rowHandle, column.FieldName, value);
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            if (!DataHelper.SetValue(GetRow(rowHandle), fieldName, value)) return;
            RaiseCellValueChanged(rowHandle, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName }, value);
        }

        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(FocusedRowHandle, column, value); }
        public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(FocusedRowHandle, fieldName, value); }

        /// <summary>Adds a row to the data source (a new DataRow for a DataTable) and focuses it.</summary>
        public virtual void AddNewRow()
        {
            IList list = List;
            if (list == null) return;
            object added;
            var dataView = list as DataView;
            var bindingList = list as IBindingList;
            if (dataView != null)
            {
                DataRow row = dataView.Table.NewRow();
                dataView.Table.Rows.Add(row);
                added = row;
            }
            else if (bindingList != null && bindingList.AllowNew)
            {
                added = bindingList.AddNew();
                var cancelAddNew = list as ICancelAddNew;
                if (cancelAddNew != null) cancelAddNew.EndNew(list.IndexOf(added));
                added = DataHelper.KeyOf(added);
            }
            else return;
            int handle = HandleOfKey(added);
            FocusedRowHandle = handle;
            var init = InitNewRow;
            if (init != null) init(this, new InitNewRowEventArgs(handle));
        }

        public void DeleteRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            object key = KeyOf(rowHandle);
            DeleteKey(key);
            selected.Remove(key);
        }

        public virtual void DeleteSelectedRows()
        {
            int[] handles = GetSelectedRows();
            if (handles.Length == 0) return;
            var keys = handles.Select(KeyOf).ToList();
            foreach (object key in keys) DeleteKey(key);
            selected.ExceptWith(keys);
            RaiseSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        /// <summary>Checked rows (CheckBoxRowSelect), selected rows (MultiSelect), else the focused row.</summary>
        public int[] GetSelectedRows()
        {
            int count = RowCount;
            if (count == 0) return new int[0];
            if (!MultiSelectOn)
            {
                int f = FocusedRowHandle;
                return IsValidRowHandle(f) ? new[] { f } : new int[0];
            }
            var result = new List<int>();
            for (int i = 0; i < count; i++)
                if (selected.Contains(KeyOf(i))) result.Add(i);
            return result.ToArray();
        }

        public bool IsRowSelected(int rowHandle)
        {
            return Array.IndexOf(GetSelectedRows(), rowHandle) >= 0;
        }

        public void SelectRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            if (!MultiSelectOn) { FocusedRowHandle = rowHandle; return; }
            if (selected.Add(KeyOf(rowHandle))) ChangedSelection(CollectionChangeAction.Add, rowHandle);
        }

        public void UnselectRow(int rowHandle)
        {
            if (IsValidRowHandle(rowHandle) && selected.Remove(KeyOf(rowHandle))) ChangedSelection(CollectionChangeAction.Remove, rowHandle);
        }

        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            for (int i = Math.Min(startRowHandle, endRowHandle); i <= Math.Max(startRowHandle, endRowHandle); i++)
                if (IsValidRowHandle(i)) selected.Add(KeyOf(i));
            ChangedSelection(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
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

        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = RowCount - 1; }
        public void MoveNext() { if (FocusedRowHandle < RowCount - 1) FocusedRowHandle = FocusedRowHandle + 1; }
        public void MovePrev() { if (FocusedRowHandle > 0) FocusedRowHandle = FocusedRowHandle - 1; }

        public bool CloseEditor() { return GridControl == null || GridControl.EndEdit(); }
        public bool PostEditor() { return GridControl == null || GridControl.CommitEdit(DataGridViewDataErrorContexts.Commit); }
        public bool UpdateCurrentRow() { return CloseEditor(); }
        public void ShowEditor() { if (GridControl != null) GridControl.BeginEdit(true); }
        public void HideEditor() { if (GridControl != null) GridControl.CancelEdit(); }
        public void RefreshRow(int rowHandle) { RefreshData(); }

        /// <summary>Makes one column per field of the data source.</summary>
        public void PopulateColumns()
        {
            if (GridControl != null) PopulateColumns(GridControl.DataSource);
        }

        public void PopulateColumns(object dataSource)
        {
            IList list = DataHelper.GetList(dataSource);
            if (list == null) return;
            PropertyDescriptorCollection props = ListBindingHelper.GetListItemProperties(list);
            Columns.Clear();
            int index = 0;
            foreach (PropertyDescriptor pd in props)
            {
                if (typeof(IList).IsAssignableFrom(pd.PropertyType) && pd.PropertyType != typeof(byte[])) continue;
                Columns.Add(new GridColumn { FieldName = pd.Name, Caption = pd.DisplayName, Name = "col" + pd.Name, VisibleIndex = index++ });
            }
        }

        public void BestFitColumns()
        {
            if (GridControl == null) return;
            try { GridControl.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells); }
            catch (Exception) { }
        }

        internal object KeyOf(int rowHandle) { return DataHelper.KeyOf(GetRow(rowHandle)); }

        internal int HandleOfKey(object key)
        {
            IList list = List;
            if (list == null || key == null) return GridControl.InvalidRowHandle;
            for (int i = 0; i < list.Count; i++)
                if (ReferenceEquals(DataHelper.KeyOf(list[i]), key)) return i;
            return GridControl.InvalidRowHandle;
        }

        internal bool IsKeySelected(int rowHandle) { return selected.Contains(KeyOf(rowHandle)); }

        /// <summary>Called by the grid when the user changes the selection in it.</summary>
        internal void SetSelectionFromGrid(IEnumerable<int> rowHandles)
        {
            selected.Clear();
            foreach (int h in rowHandles) if (IsValidRowHandle(h)) selected.Add(KeyOf(h));
            RaiseSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        internal void ToggleKey(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            object key = KeyOf(rowHandle);
            if (!selected.Remove(key)) selected.Add(key);
            ChangedSelection(selected.Contains(key) ? CollectionChangeAction.Add : CollectionChangeAction.Remove, rowHandle);
        }

        /// <summary>Called by the grid when its current row changes.</summary>
        internal void SetFocusedFromGrid(int rowHandle)
        {
            int old = FocusedRowHandle;
            focused = rowHandle;
            if (old != FocusedRowHandle) RaiseFocusedRowChanged(old, FocusedRowHandle);
        }

        internal override void OnDataChanged()
        {
            focused = 0;
            var keys = new HashSet<object>();
            for (int i = 0; i < RowCount; i++) keys.Add(KeyOf(i));
            selected.IntersectWith(keys);
        }

        internal void OnColumnsChanged()
        {
            if (GridControl != null) GridControl.Rebuild();
        }

        internal void RaiseCellValueChanged(int rowHandle, GridColumn column, object value)
        {
            var h = CellValueChanged;
            if (h != null) h(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        internal bool RaiseValidateRow(int rowHandle, out string errorText)
        {
            errorText = null;
            var h = ValidateRow;
            if (h == null) return true;
            var e = new ValidateRowEventArgs(rowHandle, GetRow(rowHandle));
            h(this, e);
            errorText = e.ErrorText;
            return e.Valid;
        }

        internal bool RaiseValidatingEditor(object value, out string errorText)
        {
            errorText = null;
            var h = ValidatingEditor;
            if (h == null) return true;
            var e = new BaseContainerValidateEditorEventArgs(value);
            h(this, e);
            errorText = e.ErrorText;
            return e.Valid;
        }

        internal bool RaiseShowingEditor()
        {
            var h = ShowingEditor;
            if (h == null) return true;
            var e = new CancelEventArgs();
            h(this, e);
            return !e.Cancel;
        }

        private void ChangedSelection(CollectionChangeAction action, int rowHandle)
        {
            if (GridControl != null) GridControl.ShowSelection();
            RaiseSelectionChanged(action, rowHandle);
        }

        private void RaiseSelectionChanged(CollectionChangeAction action, int rowHandle)
        {
            var h = SelectionChanged;
            if (h != null) h(this, new SelectionChangedEventArgs(action, rowHandle));
        }

        private void RaiseFocusedRowChanged(int old, int now)
        {
            var h = FocusedRowChanged;
            if (h != null) h(this, new FocusedRowChangedEventArgs(old, now));
        }

        private void DeleteKey(object key)
        {
            var row = key as DataRow;
            if (row != null)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached) row.Delete();
                return;
            }
            IList list = List;
            if (list != null && !list.IsReadOnly && !list.IsFixedSize) list.Remove(key);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum GridEditingMode { Default, Inplace, EditForm, EditFormInplace, EditFormInplaceHideCurrentRow }

    /// <summary>Base of the options classes: setting an option that changes the grid tells the view.</summary>
    public partial class ViewOptionsBase
    {
        internal event EventHandler Changed;

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            var h = Changed;
            if (h != null) h(this, EventArgs.Empty);
        }
    }

    public partial class GridOptionsView : ViewOptionsBase
    {
        private bool showColumnHeaders = true;
        private bool showIndicator = true;
        private bool columnAutoWidth = true;

        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowColumnHeaders { get { return showColumnHeaders; } set { Set(ref showColumnHeaders, value); } }
        public bool ShowIndicator { get { return showIndicator; } set { Set(ref showIndicator, value); } }
        public bool ColumnAutoWidth { get { return columnAutoWidth; } set { Set(ref columnAutoWidth, value); } }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool ShowHorizontalLines { get; set; } = true;
        public bool ShowVerticalLines { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool AllowCellMerge { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowViewCaption { get; set; }
        public bool BestFitMaxRowCount { get; set; }
    }

    public partial class GridOptionsBehavior : ViewOptionsBase
    {
        private bool editable = true;
        private bool readOnly;

        public bool Editable { get { return editable; } set { Set(ref editable, value); } }
        public bool ReadOnly { get { return readOnly; } set { Set(ref readOnly, value); } }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool AutoSelectAllInEditor { get; set; } = true;
        public GridEditingMode EditingMode { get; set; }
        public bool AllowFixedGroups { get; set; }
    }

    public partial class GridOptionsSelection : ViewOptionsBase
    {
        private bool multiSelect;
        private GridMultiSelectMode multiSelectMode;

        public bool MultiSelect { get { return multiSelect; } set { Set(ref multiSelect, value); } }
        public GridMultiSelectMode MultiSelectMode { get { return multiSelectMode; } set { Set(ref multiSelectMode, value); } }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; } = true;
        public int CheckBoxSelectorColumnWidth { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; }
        public bool ResetSelectionClickOutsideCheckboxSelector { get; set; }
    }

    public partial class GridOptionsFind
    {
        public bool AlwaysVisible { get; set; }
        public bool AllowFindPanel { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowFindButton { get; set; } = true;
        public string FindNullPrompt { get; set; }
    }

    public partial class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowRowSizing { get; set; }
    }

    public partial class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
    }

    public partial class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
    }

    public partial class GridOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;
        public bool PrintHeader { get; set; } = true;
    }

    public partial class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
    }

    public partial class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public object CellValue { get; internal set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public partial class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }
        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool HighPriority { get; set; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public partial class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public partial class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
        }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
        public object CellValue { get; internal set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public partial class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
    }

    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    /// <summary>The grid's main view: columns, options, selection and the grid's DevExpress-named events.</summary>
    public partial class GridView : ColumnView
    {
        public GridView()
        {
            OptionsView = new GridOptionsView();
            OptionsBehavior = new GridOptionsBehavior();
            OptionsSelection = new GridOptionsSelection();
            OptionsView.Changed += (s, e) => OnColumnsChanged();
            OptionsBehavior.Changed += (s, e) => OnColumnsChanged();
            OptionsSelection.Changed += (s, e) => OnColumnsChanged();
            OptionsFind = new GridOptionsFind();
            OptionsCustomization = new GridOptionsCustomization();
            OptionsMenu = new GridOptionsMenu();
            OptionsDetail = new GridOptionsDetail();
            OptionsPrint = new GridOptionsPrint();
            Appearance = new GridViewAppearances();
        }

        public GridView(GridControl grid) : this() { GridControl = grid; }

        public event CustomDrawEventHandler CustomDrawEmptyForeground;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event RowClickEventHandler RowClick;
#pragma warning disable 67 // raised by no stand-in editor; handlers may subscribe
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
#pragma warning restore 67

        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public GridOptionsFind OptionsFind { get; private set; }
        public GridOptionsCustomization OptionsCustomization { get; private set; }
        public GridOptionsMenu OptionsMenu { get; private set; }
        public GridOptionsDetail OptionsDetail { get; private set; }
        public GridOptionsPrint OptionsPrint { get; private set; }
        public GridViewAppearances Appearance { get; private set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int RowHeight { get; set; } = -1;
        public int IndicatorWidth { get; set; } = -1;
        public string GroupPanelText { get; set; } = "";
        public string NewItemRowText { get; set; } = "";

        internal override bool MultiSelectOn { get { return OptionsSelection.MultiSelect; } }
        internal override bool CheckBoxSelectOn { get { return OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect; } }
        internal override bool EditableOn { get { return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly; } }

        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }
        public void ShowFindPanel() { }
        public void HideFindPanel() { }

        internal void RaiseCustomDrawEmptyForeground(Graphics graphics, Rectangle bounds)
        {
            var h = CustomDrawEmptyForeground;
            if (h == null) return;
            var appearance = new AppearanceObject();
            appearance.ForeColor = SystemColors.GrayText;
            h(this, new CustomDrawEventArgs(new GraphicsCache(graphics), bounds, appearance));
        }

        /// <summary>Row/cell colours from Appearance.Row and the RowStyle/RowCellStyle handlers.</summary>
        internal void StyleCell(int rowHandle, GridColumn column, object value, DataGridViewCellStyle style)
        {
            var appearance = new AppearanceObject();
            Copy(Appearance.Row, appearance);
            if (column != null) Copy(column.AppearanceCell, appearance);
            var rowStyle = RowStyle;
            if (rowStyle != null) rowStyle(this, new RowStyleEventArgs(rowHandle, appearance));
            var cellStyle = RowCellStyle;
            if (cellStyle != null && column != null) cellStyle(this, new RowCellStyleEventArgs(rowHandle, column, appearance) { CellValue = value });
            if (appearance.HasFont) style.Font = appearance.Font;
            if (!appearance.ForeColor.IsEmpty) style.ForeColor = appearance.ForeColor;
            if (!appearance.BackColor.IsEmpty) style.BackColor = appearance.BackColor;
        }

        internal bool HasStyleHandlers
        {
            get { return RowStyle != null || RowCellStyle != null || Appearance.Row.HasFont || !Appearance.Row.BackColor.IsEmpty || !Appearance.Row.ForeColor.IsEmpty || Columns.Any(c => c.AppearanceCell.HasFont || !c.AppearanceCell.BackColor.IsEmpty || !c.AppearanceCell.ForeColor.IsEmpty); }
        }

        internal void RaiseRowClick(RowClickEventArgs e)
        {
            var h = RowClick;
            if (h != null) h(this, e);
        }

        private static void Copy(AppearanceObject from, AppearanceObject to)
        {
            if (from.HasFont) to.Font = from.Font;
            if (!from.ForeColor.IsEmpty) to.ForeColor = from.ForeColor;
            if (!from.BackColor.IsEmpty) to.BackColor = from.BackColor;
        }
    }
}

namespace DevExpress.XtraGrid
{
    public partial class GridViewCollection : IEnumerable<BaseView>
    {
        private readonly GridControl owner;
        private readonly List<BaseView> items = new List<BaseView>();

        internal GridViewCollection(GridControl owner) { this.owner = owner; }

        public int Count { get { return items.Count; } }
        public BaseView this[int index] { get { return items[index]; } }

        public void Add(BaseView view)
        {
            if (view == null || items.Contains(view)) return;
            items.Add(view);
            if (view.GridControl == null) view.GridControl = owner;
        }

        public void AddRange(BaseView[] views) { foreach (BaseView v in views) Add(v); }
        public void Remove(BaseView view) { items.Remove(view); }
        public bool Contains(BaseView view) { return items.Contains(view); }

        public IEnumerator<BaseView> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>Grid over DataGridView: shows its DataSource's rows in the columns of its MainView (a GridView).</summary>
    public partial class GridControl : DataGridView, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;
        private const string CheckColumnName = "DX_CheckboxSelector";

        private object dataSource;
        private BaseView mainView;
        private int initCount;
        private int building;
        private ButtonEdit inplaceButtonEdit;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            BackgroundColor = SystemColors.Window;
            ViewCollection = new GridViewCollection(this);
            RepositoryItems = new RepositoryItemCollection();
            EmbeddedNavigator = new ControlNavigator(NavigatorAction);
            LookAndFeel = new UserLookAndFeel();

            CurrentCellChanged += OnGridCurrentCellChanged;
            SelectionChanged += OnGridSelectionChanged;
            CellValueChanged += OnGridCellValueChanged;
            CellMouseDown += OnGridCellMouseDown;
            CellMouseClick += OnGridCellMouseClick;
            CellContentClick += OnGridCellContentClick;
            ColumnHeaderMouseClick += OnGridColumnHeaderMouseClick;
            CellFormatting += OnGridCellFormatting;
            CellValidating += OnGridCellValidating;
            RowValidating += OnGridRowValidating;
            CellBeginEdit += OnGridCellBeginEdit;
            DataBindingComplete += (s, e) => ShowSelection();
            DataError += (s, e) => e.ThrowException = false;
        }

        /// <summary>The rows to show (a DataTable, DataView, BindingSource or list).</summary>
        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                bool changed = !ReferenceEquals(dataSource, value);
                dataSource = value;
                Rebuild();
                if (changed && View != null) View.OnDataChanged();
                ShowSelection();
            }
        }

        public BaseView MainView
        {
            get
            {
                if (mainView == null) MainView = new GridView();
                return mainView;
            }
            set
            {
                if (mainView == value) return;
                mainView = value;
                if (value != null)
                {
                    ViewCollection.Add(value);
                    if (value.GridControl != this) value.GridControl = this;
                }
                Rebuild();
            }
        }

        public BaseView DefaultView { get { return MainView; } }
        public BaseView FocusedView { get { return MainView; } set { } }
        public GridViewCollection ViewCollection { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public bool UseEmbeddedNavigator { get; set; }
        public ControlNavigator EmbeddedNavigator { get; private set; }
        public IDXMenuManager MenuManager { get; set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public bool ShowOnlyPredefinedDetails { get; set; }

        private ColumnView View { get { return MainView as ColumnView; } }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            Rebuild();
        }

        public void BeginUpdate() { initCount++; }
        public void EndUpdate() { EndInit(); }

        public void RefreshDataSource()
        {
            Rebuild();
            Refresh();
        }

        internal void AttachView(BaseView view)
        {
            ViewCollection.Add(view);
            if (mainView == null) MainView = view;
        }

        /// <summary>Rebuilds the columns and options from the view and binds the data source.</summary>
        internal void Rebuild()
        {
            ColumnView view = mainView as ColumnView;
            if (initCount > 0 || (view != null && view.IsLoading) || building > 0) return;
            building++;
            try
            {
                var grid = view as GridView;
                if (view != null && view.Columns.Count == 0 && dataSource != null && (grid == null || grid.OptionsBehavior.AutoPopulateColumns))
                    view.PopulateColumns(dataSource);
                bool multi = view != null && view.MultiSelectOn;
                bool check = view != null && view.CheckBoxSelectOn;
                MultiSelect = multi && !check;
                SelectionMode = grid != null && multi && grid.OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect
                    ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
                if (grid != null)
                {
                    ColumnHeadersVisible = grid.OptionsView.ShowColumnHeaders;
                    RowHeadersVisible = grid.OptionsView.ShowIndicator;
                    AutoSizeColumnsMode = grid.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                }
                BuildColumns(view, check);
                if (!ReferenceEquals(base.DataSource, dataSource))
                {
                    try { base.DataSource = dataSource; }
                    catch (Exception) { base.DataSource = null; }
                }
            }
            finally { building--; }
        }

        private void BuildColumns(ColumnView view, bool check)
        {
            Columns.Clear();
            if (view == null) return;
            if (check)
            {
                Columns.Add(new DataGridViewCheckBoxColumn
                {
                    Name = CheckColumnName,
                    HeaderText = "",
                    Width = 30,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                });
            }
            bool editable = view.EditableOn;
            int n = 0;
            foreach (GridColumn c in view.Columns.Where(x => x.Visible).OrderBy(x => x.VisibleIndex))
            {
                DataGridViewColumn col;
                var buttonItem = c.ColumnEdit as RepositoryItemButtonEdit;
                if (c.ColumnEdit is RepositoryItemCheckEdit) col = new DataGridViewCheckBoxColumn();
                else if (buttonItem != null && !(buttonItem is RepositoryItemPopupBase))
                {
                    string text = buttonItem.Buttons.Count > 0 ? buttonItem.Buttons[0].DisplayText : "...";
                    col = new DataGridViewButtonColumn { Text = text, UseColumnTextForButtonValue = string.IsNullOrEmpty(c.FieldName) };
                }
                else col = new DataGridViewTextBoxColumn();
                col.Name = "dx" + (n++) + "_" + c.FieldName;
                col.DataPropertyName = c.FieldName;
                col.HeaderText = c.Caption.Length > 0 ? c.Caption : c.FieldName;
                col.Width = c.Width > 0 ? c.Width : 75;
                if (c.Width > 0) col.FillWeight = c.Width;
                col.ReadOnly = !editable || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly || (c.ColumnEdit != null && c.ColumnEdit.ReadOnly);
                col.SortMode = DataGridViewColumnSortMode.Automatic;
                if (!string.IsNullOrEmpty(c.DisplayFormat.FormatString)) col.DefaultCellStyle.Format = c.DisplayFormat.FormatString;
                col.Tag = c;
                Columns.Add(col);
            }
        }

        private bool IsCheckColumn(int columnIndex)
        {
            return columnIndex >= 0 && columnIndex < Columns.Count && Columns[columnIndex].Name == CheckColumnName;
        }

        /// <summary>Moves the grid's current row to the view's focused row.</summary>
        internal void ShowFocused(int rowHandle)
        {
            if (building > 0 || rowHandle < 0 || rowHandle >= Rows.Count) return;
            building++;
            try
            {
                DataGridViewColumn first = Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                if (first != null && (CurrentCell == null || CurrentCell.RowIndex != rowHandle)) CurrentCell = Rows[rowHandle].Cells[first.Index];
            }
            catch (Exception) { }
            finally { building--; }
        }

        /// <summary>Shows the view's selection: check marks (CheckBoxRowSelect) or selected rows.</summary>
        internal void ShowSelection()
        {
            ColumnView view = View;
            if (view == null || building > 0) return;
            building++;
            try
            {
                int count = Math.Min(Rows.Count, view.RowCount);
                if (view.CheckBoxSelectOn && Columns.Contains(CheckColumnName))
                {
                    int index = Columns[CheckColumnName].Index;
                    for (int i = 0; i < count; i++) Rows[i].Cells[index].Value = view.IsKeySelected(i);
                }
                else if (view.MultiSelectOn)
                {
                    for (int i = 0; i < count; i++) Rows[i].Selected = view.IsKeySelected(i);
                }
            }
            catch (Exception) { }
            finally { building--; }
        }

        private void OnGridCurrentCellChanged(object sender, EventArgs e)
        {
            if (building > 0 || CurrentCell == null || View == null) return;
            View.SetFocusedFromGrid(CurrentCell.RowIndex);
        }

        private void OnGridSelectionChanged(object sender, EventArgs e)
        {
            ColumnView view = View;
            if (building > 0 || view == null || !view.MultiSelectOn || view.CheckBoxSelectOn) return;
            var handles = new List<int>();
            foreach (DataGridViewRow row in SelectedRows) handles.Add(row.Index);
            if (SelectionMode == DataGridViewSelectionMode.CellSelect)
                foreach (DataGridViewCell cell in SelectedCells) if (!handles.Contains(cell.RowIndex)) handles.Add(cell.RowIndex);
            view.SetSelectionFromGrid(handles);
        }

        private void OnGridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (building > 0 || e.RowIndex < 0 || e.ColumnIndex < 0 || View == null) return;
            var column = Columns[e.ColumnIndex].Tag as GridColumn;
            if (column != null) View.RaiseCellValueChanged(e.RowIndex, column, View.GetRowCellValue(e.RowIndex, column));
        }

        private void OnGridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (View == null) return;
            View.RaiseMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
            if (e.Button != MouseButtons.Right || e.RowIndex < 0) return;
            if (View.MultiSelectOn && !View.CheckBoxSelectOn && View.IsKeySelected(e.RowIndex)) return;
            View.FocusedRowHandle = e.RowIndex;
        }

        private void OnGridCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var grid = View as GridView;
            if (grid == null || e.RowIndex < 0) return;
            if (e.Button == MouseButtons.Left && IsCheckColumn(e.ColumnIndex)) grid.ToggleKey(e.RowIndex);
            grid.RaiseRowClick(new RowClickEventArgs(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta), e.RowIndex));
        }

        private void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(Columns[e.ColumnIndex] is DataGridViewButtonColumn)) return;
            var column = Columns[e.ColumnIndex].Tag as GridColumn;
            var item = column != null ? column.ColumnEdit as RepositoryItemButtonEdit : null;
            if (item == null) return;
            if (inplaceButtonEdit == null) inplaceButtonEdit = new ButtonEdit();
            inplaceButtonEdit.EditValue = View.GetRowCellValue(e.RowIndex, column);
            EditorButton button = item.Buttons.Count > 0 ? item.Buttons[0] : new EditorButton();
            item.RaiseButtonClick(inplaceButtonEdit, new ButtonPressedEventArgs(button));
        }

        private void OnGridColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            ColumnView view = View;
            if (view == null || !IsCheckColumn(e.ColumnIndex)) return;
            if (view.SelectedRowsCount == view.RowCount) view.ClearSelection();
            else view.SelectAll();
        }

        private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var grid = View as GridView;
            if (grid == null || e.RowIndex < 0 || e.ColumnIndex < 0 || !grid.HasStyleHandlers) return;
            grid.StyleCell(e.RowIndex, Columns[e.ColumnIndex].Tag as GridColumn, e.Value, e.CellStyle);
        }

        private void OnGridCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (View == null || e.RowIndex < 0 || !IsCurrentCellInEditMode) return;
            string error;
            if (!View.RaiseValidatingEditor(e.FormattedValue, out error))
            {
                e.Cancel = true;
                Rows[e.RowIndex].ErrorText = error ?? "Invalid value";
            }
            else Rows[e.RowIndex].ErrorText = "";
        }

        private void OnGridRowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (View == null || e.RowIndex < 0 || building > 0 || !IsCurrentRowDirty) return;
            string error;
            if (!View.RaiseValidateRow(e.RowIndex, out error))
            {
                e.Cancel = true;
                Rows[e.RowIndex].ErrorText = error ?? "Invalid row";
            }
        }

        private void OnGridCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (View != null && !View.RaiseShowingEditor()) e.Cancel = true;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (View != null) View.RaiseClick(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (View != null) View.RaiseDoubleClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (View != null) View.RaiseKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Space && View != null && View.CheckBoxSelectOn && CurrentCell != null)
            {
                View.ToggleKey(CurrentCell.RowIndex);
                e.Handled = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var grid = View as GridView;
            if (grid == null || grid.RowCount > 0) return;
            int top = ColumnHeadersVisible ? ColumnHeadersHeight : 0;
            var bounds = new Rectangle(0, top, ClientSize.Width, Math.Max(0, ClientSize.Height - top));
            try { grid.RaiseCustomDrawEmptyForeground(e.Graphics, bounds); }
            catch (Exception) { }
        }

        private void NavigatorAction(NavigatorButtonType type)
        {
            ColumnView view = View;
            if (view == null) return;
            switch (type)
            {
                case NavigatorButtonType.First: view.MoveFirst(); break;
                case NavigatorButtonType.Prev: case NavigatorButtonType.PrevPage: view.MovePrev(); break;
                case NavigatorButtonType.Next: case NavigatorButtonType.NextPage: view.MoveNext(); break;
                case NavigatorButtonType.Last: view.MoveLast(); break;
                case NavigatorButtonType.Append: view.AddNewRow(); break;
                case NavigatorButtonType.Remove: view.DeleteRow(view.FocusedRowHandle); break;
                case NavigatorButtonType.EndEdit: view.CloseEditor(); break;
                case NavigatorButtonType.CancelEdit: view.HideEditor(); break;
            }
        }
    }
}
