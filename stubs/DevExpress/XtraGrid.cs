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
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data
{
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
    }

    // A grid column: FieldName names the data field it shows; Visible and VisibleIndex say where.
    public partial class GridColumn
    {
        private string caption = "", fieldName = "";
        private int visibleIndex = -1;

        public string Name { get; set; } = "";
        public string Caption { get => caption; set { caption = value ?? ""; Changed(); } }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = value < 0 ? -1 : value; Changed(); } }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public RepositoryItem ColumnEdit { get; set; }
        internal GridView View { get; set; }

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
        private readonly GridView view;

        internal GridColumnCollection(GridView view) { this.view = view; }

        // The column with this FieldName, or null.
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));

        protected override void OnAdded(GridColumn item) => item.View = view;
        protected override void OnRemoved(GridColumn item) => item.View = null;
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public partial class CellValueChangedEventArgs : EventArgs { }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public partial class ValidateRowEventArgs : EventArgs { }

    // Arguments of a custom-draw event (CustomDrawEmptyForeground): paint with Cache within Bounds.
    public partial class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance) { Cache = cache; Bounds = bounds; Appearance = appearance; }
        public GraphicsCache Cache { get; }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }

        /// <summary>
        /// DefaultDraw paints nothing in this stub, whereas in DevExpress it paints the element the
        /// way the grid would by default.
        /// </summary>
        public void DefaultDraw() { }
    }

    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);

    public partial class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; } = "";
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
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// This enumeration lacks the CellSelect value that the DevExpress enumeration also has.
    /// </summary>
    public enum GridMultiSelectMode { RowSelect, CheckBoxRowSelect }

    public partial class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public partial class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
    }

    public partial class CustomRowCellEditEventArgs : EventArgs { }

    // The grid's main view: its columns, options and rows. Row handles index the data source's list (a DataTable's DefaultView) in display order.
    public partial class GridView : BaseView
    {
        private readonly HashSet<object> selected = new HashSet<object>();
        private int focused;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            Columns.Changed += (s, e) => GridControl?.Rebuild();
        }

        public event CellValueChangedEventHandler CellValueChanged;
        public event CustomDrawEventHandler CustomDrawEmptyForeground;

        public GridColumnCollection Columns { get; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        internal IList List => DataHelper.GetList(GridControl?.DataSource);
        internal bool MultiSelectOn => OptionsSelection.MultiSelect;
        internal bool CheckBoxSelectOn => MultiSelectOn && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect;
        internal bool EditableOn => OptionsBehavior.Editable && !OptionsBehavior.ReadOnly;

        public int RowCount => List?.Count ?? 0;
        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < RowCount;

        public int FocusedRowHandle
        {
            get => RowCount == 0 || focused < 0 ? GridControl.InvalidRowHandle : Math.Min(focused, RowCount - 1);
            set
            {
                focused = value < 0 ? -1 : value;
                if (MultiSelectOn && !CheckBoxSelectOn && IsValidRowHandle(value))
                {
                    selected.Clear();
                    selected.Add(KeyOf(value));
                }
                GridControl?.ShowFocused(FocusedRowHandle);
            }
        }

        public object GetRow(int rowHandle)
        {
            IList list = List;
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }

        public DataRow GetDataRow(int rowHandle) => DataHelper.RowOf(GetRow(rowHandle));
        public object GetRowCellValue(int rowHandle, string fieldName) => string.IsNullOrEmpty(fieldName) ? null : DataHelper.GetValue(GetRow(rowHandle), fieldName);

        // Writes the value into the row's field and raises CellValueChanged.
        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            DataRow row = GetDataRow(rowHandle);
            // Only a column of a DataRow's own table is written, so for any other kind of list
            // item the call does nothing here, while DevExpress sets the field of any bound
            // object.
            if (row == null || fieldName == null || !row.Table.Columns.Contains(fieldName)) return;
            row[fieldName] = value ?? DBNull.Value;
            RaiseCellValueChanged();
        }

        // Adds a new DataRow to the shown table and focuses it.
        public void AddNewRow()
        {
            // Only a DataView, or a BindingSource over one, yields a table, so any other source
            // gets no row. The row also goes straight into the table here. DevExpress adds rows to
            // other binding lists too, and first focuses a pending new-item row
            // (GridControl.NewItemRowHandle) until that row is posted.
            DataTable table = (List as DataView)?.Table ?? ((List as BindingSource)?.List as DataView)?.Table;
            if (table == null) return;
            DataRow row = table.NewRow();
            table.Rows.Add(row);
            FocusedRowHandle = Enumerable.Range(0, RowCount).FirstOrDefault(i => GetDataRow(i) == row);
        }

        public void DeleteSelectedRows()
        {
            List<DataRow> rows = GetSelectedRows().Select(GetDataRow).Where(r => r != null && r.RowState != DataRowState.Deleted).ToList();
            selected.ExceptWith(rows);
            rows.ForEach(r => r.Delete());
        }

        // The checked rows (CheckBoxRowSelect), the selected rows (MultiSelect), else the focused row.
        public int[] GetSelectedRows()
        {
            if (!MultiSelectOn) return IsValidRowHandle(FocusedRowHandle) ? new[] { FocusedRowHandle } : new int[0];
            return Enumerable.Range(0, RowCount).Where(i => selected.Contains(KeyOf(i))).ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            if (!MultiSelectOn) FocusedRowHandle = rowHandle;
            else if (selected.Add(KeyOf(rowHandle))) GridControl?.ShowSelection();
        }

        public void UnselectRow(int rowHandle)
        {
            if (IsValidRowHandle(rowHandle) && selected.Remove(KeyOf(rowHandle))) GridControl?.ShowSelection();
        }

        // Makes one visible column per field of the data source.
        public void PopulateColumns(object dataSource)
        {
            IList list = DataHelper.GetList(dataSource);
            if (list == null) return;
            Columns.Clear();
            foreach (PropertyDescriptor pd in ListBindingHelper.GetListItemProperties(list))
                if (!typeof(IList).IsAssignableFrom(pd.PropertyType) || pd.PropertyType == typeof(byte[]))
                    Columns.Add(new GridColumn { FieldName = pd.Name, Caption = pd.DisplayName, VisibleIndex = Columns.Count });
        }

        // A row is kept selected by its DataRow, which stays the same while the view is sorted again.
        private object KeyOf(int rowHandle) => GetDataRow(rowHandle) ?? GetRow(rowHandle);
        internal bool IsKeySelected(int rowHandle) => selected.Contains(KeyOf(rowHandle));

        // The grid tells the rows the user selected in it.
        internal void SetSelectionFromGrid(IEnumerable<int> rowHandles)
        {
            selected.Clear();
            foreach (int h in rowHandles) if (IsValidRowHandle(h)) selected.Add(KeyOf(h));
        }

        internal void ToggleRow(int rowHandle)
        {
            if (IsKeySelected(rowHandle)) UnselectRow(rowHandle);
            else SelectRow(rowHandle);
        }

        // The grid tells that its current row changed.
        internal void SetFocusedFromGrid(int rowHandle) => focused = rowHandle;

        internal void OnDataChanged()
        {
            focused = 0;
            selected.IntersectWith(Enumerable.Range(0, RowCount).Select(KeyOf));
        }

        internal void RaiseCellValueChanged() => CellValueChanged?.Invoke(this, new CellValueChangedEventArgs());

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
        private const string CheckColumnName = "DX_CheckboxSelector";

        private object dataSource;
        private BaseView mainView;
        private int initCount, building;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = AllowUserToDeleteRows = AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            BackgroundColor = SystemColors.Window;
            ViewCollection = new GridViewCollection(this);
            CurrentCellChanged += (s, e) => { if (building == 0 && CurrentCell != null) View?.SetFocusedFromGrid(CurrentCell.RowIndex); };
            SelectionChanged += (s, e) => { if (building == 0 && View?.MultiSelectOn == true && !View.CheckBoxSelectOn) View.SetSelectionFromGrid(SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct()); };
            CellValueChanged += (s, e) => { if (building == 0 && e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Tag is GridColumn) View?.RaiseCellValueChanged(); };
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
        private GridView View => MainView as GridView;

        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0) initCount--; Rebuild(); }

        internal void AttachView(BaseView view)
        {
            if (!ViewCollection.Contains(view)) ViewCollection.Add(view);
            if (mainView == null) MainView = view;
        }

        // Builds the columns and the selection mode from the view, then binds the data source.
        internal void Rebuild()
        {
            var view = mainView as GridView;
            if (initCount > 0 || view?.IsLoading == true || building > 0) return;
            building++;
            try
            {
                if (view != null && view.Columns.Count == 0 && dataSource != null) view.PopulateColumns(dataSource);
                bool check = view?.CheckBoxSelectOn == true;
                MultiSelect = view?.MultiSelectOn == true && !check;
                Columns.Clear();
                if (check) Columns.Add(new DataGridViewCheckBoxColumn { Name = CheckColumnName, HeaderText = "", Width = 30, ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable, AutoSizeMode = DataGridViewAutoSizeColumnMode.None });
                foreach (GridColumn c in view?.Columns.Where(x => x.Visible).OrderBy(x => x.VisibleIndex) ?? Enumerable.Empty<GridColumn>())
                {
                    Columns.Add(new DataGridViewTextBoxColumn
                    {
                        Name = "dx" + Columns.Count + "_" + c.FieldName,
                        DataPropertyName = c.FieldName,
                        HeaderText = c.Caption.Length > 0 ? c.Caption : c.FieldName,
                        Width = 75,
                        FillWeight = 75,
                        ReadOnly = !view.EditableOn || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly || c.ColumnEdit?.ReadOnly == true,
                        Tag = c,
                    });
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
            GridView view = View;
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
            GridView view = View;
            if (view == null || e.Button != MouseButtons.Right || e.RowIndex < 0) return;
            if (!view.MultiSelectOn || view.CheckBoxSelectOn || !view.IsKeySelected(e.RowIndex)) view.FocusedRowHandle = e.RowIndex;
        }

        private void OnGridCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.Button == MouseButtons.Left && IsCheckColumn(e.ColumnIndex)) View.ToggleRow(e.RowIndex);
        }

        // While there are no rows, the view's CustomDrawEmptyForeground paints over the empty area.
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (View == null || View.RowCount > 0) return;
            int top = ColumnHeadersVisible ? ColumnHeadersHeight : 0;
            try { View.RaiseCustomDrawEmptyForeground(e.Graphics, new Rectangle(0, top, ClientSize.Width, Math.Max(0, ClientSize.Height - top))); }
            catch (Exception) { }
        }
    }
}
