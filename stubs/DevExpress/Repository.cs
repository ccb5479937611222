// Stands in for DevExpress WinForms (DevExpress.XtraEditors.Controls, .Mask, .Repository): editor settings ("Properties") and their helper types.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Combo, SpinUp, SpinDown, Ellipsis, Delete, DropDown, Search, Clear }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    // A button of a ButtonEdit, shown at its side.
    public partial class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption) : this(kind) { Caption = caption ?? ""; }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public int Width { get; set; } = -1;
        public bool IsLeft { get; set; }
        public object Tag { get; set; }

        internal string DisplayText => Caption.Length > 0 || Kind == ButtonPredefines.Glyph ? Caption
            : Kind == ButtonPredefines.SpinUp || Kind == ButtonPredefines.Up ? "^" : Kind.ToString().Contains("Down") || Kind == ButtonPredefines.Combo ? "v" : Kind == ButtonPredefines.Close || Kind == ButtonPredefines.Delete || Kind == ButtonPredefines.Clear ? "x" : "...";
    }

    public partial class EditorButtonCollection : NotifyingCollection<EditorButton> { }
    public partial class ComboBoxItemCollection : NotifyingCollection<object> { }

    public partial class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public partial class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Simple, Regular, RegEx, Numeric, DateTime, DateTimeAdvancingCaret, Custom }

    public partial class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    // Settings of an editor; the editor applies them when they change (and at EndInit).
    public partial class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;
        private string nullText = "";

        internal event EventHandler PropertiesChanged;
        public string Name { get; set; }
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnPropertiesChanged(); } }
        public string NullText { get => nullText; set { nullText = value ?? ""; OnPropertiesChanged(); } }
        public bool AutoHeight { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public void BeginInit() { }
        public void EndInit() => OnPropertiesChanged();
        protected internal void OnPropertiesChanged() => PropertiesChanged?.Invoke(this, EventArgs.Empty);
    }

    public partial class RepositoryItemTextEdit : RepositoryItem
    {
        public int MaxLength { get; set; }
        public bool UseSystemPasswordChar { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();
    }

    public partial class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
    }

    public partial class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() { Buttons.Changed += (s, e) => OnPropertiesChanged(); }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }

        // Kind of the button shown while Buttons is empty.
        protected internal virtual ButtonPredefines DefaultButtonKind => ButtonPredefines.Ellipsis;

        // Raises ButtonPressed and ButtonClick with the editor as sender.
        protected internal void RaiseButtonClick(object editor, ButtonPressedEventArgs e)
        {
            ButtonPressed?.Invoke(editor, e);
            ButtonClick?.Invoke(editor, e);
        }
    }

    public partial class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        protected internal override ButtonPredefines DefaultButtonKind => ButtonPredefines.Combo;
    }

    public partial class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public partial class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();
    }

    public partial class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        protected internal override ButtonPredefines DefaultButtonKind => ButtonPredefines.SpinUp;
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1m;
        public bool IsFloatValue { get; set; } = true;
    }

    // Where a look-up's rows come from, which field it shows and which field is the value.
    public partial class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object dataSource;
        private string displayMember = "", valueMember = "";

        public object DataSource { get => dataSource; set { dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; OnPropertiesChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; OnPropertiesChanged(); } }
    }

    public partial class RepositoryItemSearchLookUpEdit : RepositoryItemLookUpEditBase
    {
        private GridView view;

        // The popup's grid view; its Columns name the fields of the rows.
        public GridView View { get => view ?? (view = new GridView()); set => view = value; }
        public GridView PopupView { get => View; set => View = value; }
    }

    public partial class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "";
        public string Caption { get => caption; set { caption = value ?? ""; OnPropertiesChanged(); } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
    }

    public partial class RepositoryItemCollection : NotifyingCollection<RepositoryItem> { }
}
