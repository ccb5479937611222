// Stands in for DevExpress WinForms (DevExpress.XtraEditors.Controls, .Mask, .Repository): editor settings ("Properties") and their helper types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Combo,
        SpinUp, SpinDown, SpinRight, SpinLeft, Ellipsis, Delete, DropDown, Separator, Search, Clear
    }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    /// <summary>A button of a ButtonEdit (shown at its right side).</summary>
    public partial class EditorButton
    {
        private ButtonPredefines kind = ButtonPredefines.Ellipsis;
        private string caption = "";
        private bool visible = true;
        private bool enabled = true;

        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { this.kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption) { this.kind = kind; this.caption = caption ?? ""; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft)
            : this(kind, caption)
        {
            Width = width;
            this.enabled = enabled;
            this.visible = visible;
            IsLeft = isLeft;
        }

        internal event EventHandler Changed;

        public ButtonPredefines Kind { get { return kind; } set { kind = value; Raise(); } }
        public string Caption { get { return caption; } set { caption = value ?? ""; Raise(); } }
        public bool Visible { get { return visible; } set { visible = value; Raise(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Raise(); } }
        public int Width { get; set; } = -1;
        public bool IsLeft { get; set; }
        public bool IsDefaultButton { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public int Index { get; internal set; }

        private void Raise() { var h = Changed; if (h != null) h(this, EventArgs.Empty); }

        /// <summary>Text the stand-in shows on the button for its kind.</summary>
        internal string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(caption)) return caption;
                switch (kind)
                {
                    case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: case ButtonPredefines.SpinDown: return "v";
                    case ButtonPredefines.Up: case ButtonPredefines.SpinUp: return "^";
                    case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "x";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.OK: return "OK";
                    case ButtonPredefines.Left: case ButtonPredefines.SpinLeft: return "<";
                    case ButtonPredefines.Right: case ButtonPredefines.SpinRight: return ">";
                    case ButtonPredefines.Search: return "?";
                    case ButtonPredefines.Glyph: return "";
                    default: return "...";
                }
            }
        }
    }

    public partial class EditorButtonCollection : IEnumerable<EditorButton>
    {
        private readonly List<EditorButton> items = new List<EditorButton>();

        internal event EventHandler Changed;

        public int Count { get { return items.Count; } }
        public EditorButton this[int index] { get { return items[index]; } }

        public int Add(EditorButton button)
        {
            items.Add(button);
            button.Index = items.Count - 1;
            button.Changed += OnButtonChanged;
            Raise();
            return items.Count - 1;
        }

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton b in buttons)
            {
                items.Add(b);
                b.Index = items.Count - 1;
                b.Changed += OnButtonChanged;
            }
            Raise();
        }

        public void Insert(int index, EditorButton button)
        {
            items.Insert(index, button);
            button.Changed += OnButtonChanged;
            Reindex();
            Raise();
        }

        public void Remove(EditorButton button)
        {
            if (items.Remove(button)) { button.Changed -= OnButtonChanged; Reindex(); Raise(); }
        }

        public void RemoveAt(int index) { Remove(items[index]); }

        public void Clear()
        {
            foreach (EditorButton b in items) b.Changed -= OnButtonChanged;
            items.Clear();
            Raise();
        }

        public int IndexOf(EditorButton button) { return items.IndexOf(button); }

        private void Reindex() { for (int i = 0; i < items.Count; i++) items[i].Index = i; }
        private void OnButtonChanged(object sender, EventArgs e) { Raise(); }
        private void Raise() { var h = Changed; if (h != null) h(this, EventArgs.Empty); }

        public IEnumerator<EditorButton> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public partial class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>Items of a ComboBoxEdit (Properties.Items).</summary>
    public partial class ComboBoxItemCollection : IList
    {
        private readonly List<object> items = new List<object>();
        private int updateCount;

        internal event EventHandler Changed;

        public int Count { get { return items.Count; } }
        public object this[int index] { get { return items[index]; } set { items[index] = value; Raise(); } }

        public int Add(object item) { items.Add(item); Raise(); return items.Count - 1; }
        public void AddRange(object[] values) { items.AddRange(values); Raise(); }
        public void AddRange(ICollection values) { foreach (object o in values) items.Add(o); Raise(); }
        public void Insert(int index, object item) { items.Insert(index, item); Raise(); }
        public void Remove(object item) { if (items.Remove(item)) Raise(); }
        public void RemoveAt(int index) { items.RemoveAt(index); Raise(); }
        public void Clear() { items.Clear(); Raise(); }
        public bool Contains(object item) { return items.Contains(item); }
        public int IndexOf(object item) { return items.IndexOf(item); }
        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { if (updateCount > 0) updateCount--; Raise(); }

        internal object[] ToArray() { return items.ToArray(); }

        private void Raise()
        {
            if (updateCount > 0) return;
            var h = Changed;
            if (h != null) h(this, EventArgs.Empty);
        }

        bool IList.IsReadOnly { get { return false; } }
        bool IList.IsFixedSize { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        bool ICollection.IsSynchronized { get { return false; } }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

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
    public enum MaskType { None, Simple, Regular, RegEx, Numeric, DateTime, DateTimeAdvancingCaret, Custom, TimeSpan }

    public partial class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
        public bool SaveLiteral { get; set; } = true;
        public bool BeepOnError { get; set; }
        public char PlaceHolder { get; set; } = '_';
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor; the editor applies them when they change.</summary>
    public partial class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;
        private string nullText = "";

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceReadOnly = new AppearanceObject();
            AppearanceDisabled = new AppearanceObject();
            AppearanceFocused = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
        }

        internal event EventHandler PropertiesChanged;

        public string Name { get; set; }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }
        public string NullText { get { return nullText; } set { nullText = value ?? ""; OnPropertiesChanged(); } }
        public bool AutoHeight { get; set; } = true;
        public bool AllowFocused { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceReadOnly { get; private set; }
        public AppearanceObject AppearanceDisabled { get; private set; }
        public AppearanceObject AppearanceFocused { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public object Tag { get; set; }

        public virtual void BeginInit() { }
        public virtual void EndInit() { OnPropertiesChanged(); }

        protected internal void OnPropertiesChanged()
        {
            var h = PropertiesChanged;
            if (h != null) h(this, EventArgs.Empty);
        }
    }

    public partial class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        private CharacterCasing characterCasing = CharacterCasing.Normal;
        private char passwordChar;
        private bool useSystemPasswordChar;

        public RepositoryItemTextEdit() { Mask = new MaskProperties(); }

        public int MaxLength { get { return maxLength; } set { maxLength = value; OnPropertiesChanged(); } }
        public CharacterCasing CharacterCasing { get { return characterCasing; } set { characterCasing = value; OnPropertiesChanged(); } }
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnPropertiesChanged(); } }
        public bool UseSystemPasswordChar { get { return useSystemPasswordChar; } set { useSystemPasswordChar = value; OnPropertiesChanged(); } }
        public MaskProperties Mask { get; private set; }
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool ValidateOnEnterKey { get; set; }
    }

    public partial class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars scrollBars = ScrollBars.Vertical;
        private bool wordWrap = true;

        public ScrollBars ScrollBars { get { return scrollBars; } set { scrollBars = value; OnPropertiesChanged(); } }
        public bool WordWrap { get { return wordWrap; } set { wordWrap = value; OnPropertiesChanged(); } }
        public bool AcceptsTab { get; set; }
        public int LinesCount { get; set; }
    }

    public partial class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.Changed += (s, e) => OnPropertiesChanged();
        }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        public EditorButtonCollection Buttons { get; private set; }
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnPropertiesChanged(); } }

        /// <summary>Kind of the button shown when Buttons is empty.</summary>
        protected internal virtual ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Ellipsis; } }

        /// <summary>Raises ButtonPressed and ButtonClick with the given editor as sender.</summary>
        protected internal void RaiseButtonClick(object editor, ButtonPressedEventArgs e)
        {
            var pressed = ButtonPressed;
            if (pressed != null) pressed(editor, e);
            var click = ButtonClick;
            if (click != null) click(editor, e);
        }
    }

    public partial class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        protected internal override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Combo; } }
        public Size PopupFormSize { get; set; }
        public Size PopupFormMinSize { get; set; }
        public bool ShowPopupShadow { get; set; } = true;
    }

    public partial class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(); }

        public ComboBoxItemCollection Items { get; private set; }
        public int DropDownRows { get; set; } = 7;
        public bool Sorted { get; set; }
        public bool ImmediatePopup { get; set; }
        public bool AutoComplete { get; set; } = true;
    }

    public partial class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        protected internal override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.SpinUp; } }
    }

    public partial class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit() { CalendarTimeProperties = new RepositoryItemTimeEdit(); }

        public RepositoryItemTimeEdit CalendarTimeProperties { get; private set; }
        public DateTime MinValue { get; set; } = DateTime.MinValue;
        public DateTime MaxValue { get; set; } = DateTime.MinValue;
        public DefaultBoolean ShowToday { get; set; }
        public DefaultBoolean VistaDisplayMode { get; set; }
        public DefaultBoolean VistaEditTime { get; set; }
    }

    public partial class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        protected internal override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.SpinUp; } }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1m;
        public bool IsFloatValue { get; set; } = true;
    }

    /// <summary>Settings of a look-up: where its rows come from and which fields show and give the value.</summary>
    public partial class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object dataSource;
        private string displayMember = "";
        private string valueMember = "";

        public object DataSource { get { return dataSource; } set { dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value ?? ""; OnPropertiesChanged(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value ?? ""; OnPropertiesChanged(); } }
        public bool ShowClearButton { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
    }

    public partial class RepositoryItemSearchLookUpEdit : RepositoryItemLookUpEditBase
    {
        private GridView view;

        /// <summary>The popup's grid view (its Columns name the fields shown).</summary>
        public GridView View
        {
            get { return view ?? (view = new GridView()); }
            set { view = value; }
        }

        public GridView PopupView { get { return View; } set { View = value; } }
        public bool ShowAddNewButton { get; set; }
        public int PopupFilterMode { get; set; }
    }

    public partial class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "";

        public string Caption { get { return caption; } set { caption = value ?? ""; OnPropertiesChanged(); } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public bool AllowGrayed { get; set; }
    }

    public partial class RepositoryItemCollection : IEnumerable<RepositoryItem>
    {
        private readonly List<RepositoryItem> items = new List<RepositoryItem>();

        public int Count { get { return items.Count; } }
        public RepositoryItem this[int index] { get { return items[index]; } }
        public int Add(RepositoryItem item) { items.Add(item); return items.Count - 1; }
        public void AddRange(RepositoryItem[] range) { items.AddRange(range); }
        public void Remove(RepositoryItem item) { items.Remove(item); }
        public void Clear() { items.Clear(); }

        public IEnumerator<RepositoryItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }
}
