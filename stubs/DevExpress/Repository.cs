// Stands in for DevExpress WinForms (DevExpress.XtraEditors.Controls, .Repository): editor settings ("Properties") and their helper types.
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Controls
{
    public partial class ComboBoxItemCollection : NotifyingCollection<object> { }

    public partial class ButtonPressedEventArgs : EventArgs { }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public partial class BaseContainerValidateEditorEventArgs : EventArgs { }
}

namespace DevExpress.XtraEditors.Repository
{
    // Settings of an editor; the editor applies them when they change.
    public partial class RepositoryItem
    {
        private bool readOnly;
        private string nullText = "";

        internal event EventHandler PropertiesChanged;
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnPropertiesChanged(); } }
        public string NullText { get => nullText; set { nullText = value ?? ""; OnPropertiesChanged(); } }
        protected void OnPropertiesChanged() => PropertiesChanged?.Invoke(this, EventArgs.Empty);
    }

    public partial class RepositoryItemComboBox : RepositoryItem
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    // Where a look-up's rows come from, which field it shows and which field is the value.
    public partial class RepositoryItemSearchLookUpEdit : RepositoryItem
    {
        private object dataSource;
        private string displayMember = "", valueMember = "";
        private GridView view;

        public object DataSource { get => dataSource; set { dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; OnPropertiesChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; OnPropertiesChanged(); } }

        // The popup's grid view; its Columns name the fields of the rows.
        public GridView View { get => view ?? (view = new GridView()); set => view = value; }
        public GridView PopupView { get => View; set => View = value; }
    }

    public partial class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "";
        public string Caption { get => caption; set { caption = value ?? ""; OnPropertiesChanged(); } }
    }
}
