// Stands in for DevExpress WinForms (DevExpress.XtraEditors, DevExpress.XtraRichEdit): each editor a thin class over a System.Windows.Forms control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }

    // An editor's error mark (ErrorText), shown with an ErrorProvider; a new value clears it.
    internal sealed class ErrorMark
    {
        private readonly Control owner;
        private ErrorProvider provider;
        private string text = "";
        private ErrorIconAlignment alignment = ErrorIconAlignment.MiddleRight;

        public ErrorMark(Control owner) { this.owner = owner; }
        public string Text { get => text; set { if ((value ?? "") != text) { text = value ?? ""; Apply(); } } }
        public ErrorIconAlignment Alignment { get => alignment; set { alignment = value; Apply(); } }

        private void Apply()
        {
            if (provider == null && text.Length == 0) return;
            try
            {
                provider = provider ?? new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
                provider.SetIconAlignment(owner, alignment);
                provider.SetError(owner, text);
            }
            catch (Exception) { }
        }
    }

    public partial class FormIconOptions
    {
        private readonly Form owner;
        private Image image;
        internal FormIconOptions(Form owner) { this.owner = owner; }

        // Sets the form's icon from the image; an image that cannot be converted leaves the icon as it was.
        public Image Image
        {
            get => image;
            set
            {
                image = value;
                Icon icon = ImageIconConverter.ToIcon(value);
                try { if (icon != null) owner.Icon = icon; }
                catch (Exception) { }
            }
        }
    }

    public partial class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions(this);
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public FormIconOptions IconOptions { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        // closes while disabled, as on Windows (Mono drops WM_CLOSE then)
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0010 && !Enabled)
            {
                Enabled = true;
            }
            base.WndProc(ref m);
        }
    }

    // Text editor over TextBox: EditValue is the text; EditValueChanged follows TextChanged.
    public partial class TextEdit : TextBox, ISupportInitialize
    {
        private readonly ErrorMark error;
        private int silent;

        public TextEdit()
        {
            error = new ErrorMark(this);
            Properties = CreateProperties();
            Properties.PropertiesChanged += (s, e) => ApplyProperties();
            Properties.Appearance.Changed += (s, e) => Properties.Appearance.ApplyTo(this);
        }

        public RepositoryItemTextEdit Properties { get; }
        public event EventHandler EditValueChanged;
        public string ErrorText { get => error.Text; set => error.Text = value; }
        public ErrorIconAlignment ErrorIconAlignment { get => error.Alignment; set => error.Alignment = value; }
        public IDXMenuManager MenuManager { get; set; }
        public virtual object EditValue { get => Text; set => Text = value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture); }
        public void BeginInit() { }
        public void EndInit() => ApplyProperties();

        protected virtual RepositoryItemTextEdit CreateProperties() => new RepositoryItemTextEdit();

        protected void SetTextSilently(string text)
        {
            silent++;
            try { Text = text; }
            finally { silent--; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (silent > 0) return;
            error.Text = "";
            EditValueChanged?.Invoke(this, e);
        }

        protected virtual void ApplyProperties()
        {
            ReadOnly = Properties.ReadOnly;
            MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            if (Properties.UseSystemPasswordChar) UseSystemPasswordChar = true;
        }
    }

    public partial class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = AcceptsReturn = true; ScrollBars = ScrollBars.Vertical; }
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemMemoEdit();
        protected override void ApplyProperties() { base.ApplyProperties(); ScrollBars = Properties.ScrollBars; WordWrap = Properties.WordWrap; }
    }

    // A button inside an editor: it never takes the focus and paints its own small caption.
    internal sealed class EditorButtonControl : Button
    {
        private readonly string caption;

        public EditorButtonControl(EditorButton button)
        {
            SetStyle(ControlStyles.Selectable, false);
            caption = button.DisplayText;
            Width = button.Width > 0 ? button.Width : 18;
            Dock = button.IsLeft ? DockStyle.Left : DockStyle.Right;
            Enabled = button.Enabled;
            Cursor = Cursors.Default;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, caption, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    // TextEdit with buttons at its side; a click raises ButtonClick (e.Button says which).
    public partial class ButtonEdit : TextEdit
    {
        private readonly List<Control> buttonControls = new List<Control>();
        private string buttonsShown;

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        public event ButtonPressedEventHandler ButtonClick { add => Properties.ButtonClick += value; remove => Properties.ButtonClick -= value; }
        public event ButtonPressedEventHandler ButtonPressed { add => Properties.ButtonPressed += value; remove => Properties.ButtonPressed -= value; }

        // Raises ButtonPressed and ButtonClick for the button (the first shown one when null).
        public void PerformClick(EditorButton button = null) => Properties.RaiseButtonClick(this, new ButtonPressedEventArgs(button ?? ShownButtons()[0]));

        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemButtonEdit();

        // The visible buttons, or one of the default kind while Properties.Buttons is empty.
        private List<EditorButton> ShownButtons()
        {
            var list = new List<EditorButton>();
            foreach (EditorButton b in Properties.Buttons) if (b.Visible) list.Add(b);
            if (Properties.Buttons.Count == 0) list.Add(new EditorButton(Properties.DefaultButtonKind));
            return list;
        }

        protected virtual void OnEditorButtonClick(EditorButton button) => PerformClick(button);

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (Properties.TextEditStyle != TextEditStyles.Standard) e.Handled = true;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (buttonsShown == null) ApplyProperties();
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            List<EditorButton> shown = ShownButtons();
            string key = string.Join(";", shown.ConvertAll(b => b.Kind + b.DisplayText + b.Enabled + b.Width + b.IsLeft));
            if (key == buttonsShown) return;
            buttonsShown = key;
            try
            {
                buttonControls.ForEach(c => { Controls.Remove(c); c.Dispose(); });
                buttonControls.Clear();
                for (int i = shown.Count - 1; i >= 0; i--)
                {
                    EditorButton eb = shown[i];
                    var button = new EditorButtonControl(eb);
                    button.Click += (s, e) => OnEditorButtonClick(eb);
                    buttonControls.Add(button);
                    Controls.Add(button);
                }
            }
            catch (Exception) { }
        }
    }

    // Date editor: EditValue is a DateTime, or null while the text is empty; its drop-down button opens a calendar.
    public partial class DateEdit : ButtonEdit
    {
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;

        public override object EditValue
        {
            get => TryParse(Text, out DateTime d) ? (object)d : null;
            set => Text = value is DateTime dt ? Format(dt) : TryParse(Convert.ToString(value), out DateTime d) ? Format(d) : value is DBNull ? "" : Convert.ToString(value);
        }

        public DateTime DateTime { get => TryParse(Text, out DateTime d) ? d : DateTime.MinValue; set => EditValue = value; }

        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemDateEdit();

        private string Pattern => Properties.DisplayFormat.FormatString.Length > 0 ? Properties.DisplayFormat.FormatString
            : Properties.Mask.UseMaskAsDisplayFormat && Properties.Mask.EditMask.Length > 0 ? Properties.Mask.EditMask : "d";

        private string Format(DateTime d) => d.ToString(Pattern, CultureInfo.CurrentCulture);

        private bool TryParse(string s, out DateTime d)
        {
            s = (s ?? "").Trim();
            d = DateTime.MinValue;
            return s.Length > 0 && (DateTime.TryParseExact(s, Pattern, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
                || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d));
        }

        protected override void OnLeave(EventArgs e)
        {
            if (TryParse(Text, out DateTime d) && Format(d) != Text) SetTextSilently(Format(d));
            base.OnLeave(e);
        }

        protected override void OnEditorButtonClick(EditorButton button)
        {
            base.OnEditorButtonClick(button);
            if (button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown || Properties.ReadOnly) return;
            var calendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (TryParse(Text, out DateTime d)) calendar.SetDate(d);
            var popup = new ToolStripDropDown { Padding = Padding.Empty };
            popup.Items.Add(new ToolStripControlHost(calendar) { Margin = Padding.Empty, AutoSize = false, Size = calendar.Size });
            calendar.DateSelected += (s, e) => { EditValue = e.Start; popup.Close(); };
            popup.Closed += (s, e) => BeginInvoke(new Action(popup.Dispose));
            popup.Show(this, new Point(0, Height));
        }
    }

    // Numeric editor: Value (decimal) is its text; the Up/Down keys and its button step it by Increment.
    public partial class SpinEdit : ButtonEdit
    {
        public SpinEdit() { TextAlign = HorizontalAlignment.Right; SetTextSilently("0"); }

        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

        public decimal Value
        {
            get => decimal.TryParse(Text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out decimal d) ? d : 0m;
            set
            {
                if (Properties.MaxValue > Properties.MinValue) value = Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, value));
                Text = (Properties.IsFloatValue ? value : decimal.Truncate(value)).ToString(CultureInfo.CurrentCulture);
            }
        }

        public override object EditValue { get => Value; set { if (value == null || value is DBNull) Text = ""; else Value = Convert.ToDecimal(value); } }
        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemSpinEdit();
        protected override void OnEditorButtonClick(EditorButton button) { base.OnEditorButtonClick(button); Step(button.Kind == ButtonPredefines.SpinDown ? -1 : 1); }
        private void Step(int direction) { if (!Properties.ReadOnly) Value += direction * Properties.Increment; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) { Step(e.KeyCode == Keys.Up ? 1 : -1); e.Handled = true; }
        }
    }

    // Combo box over ComboBox: its items are Properties.Items; text that is no item is kept.
    public partial class ComboBoxEdit : ComboBox, ISupportInitialize
    {
        private readonly ErrorMark error;
        private int syncing;

        public ComboBoxEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            error = new ErrorMark(this);
            Properties.Items.Changed += (s, e) => SyncItems();
            Properties.Appearance.Changed += (s, e) => Properties.Appearance.ApplyTo(this);
        }

        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();
        public event EventHandler EditValueChanged;
        public string ErrorText { get => error.Text; set => error.Text = value; }
        public ErrorIconAlignment ErrorIconAlignment { get => error.Alignment; set => error.Alignment = value; }
        public IDXMenuManager MenuManager { get; set; }
        public void BeginInit() { }
        public void EndInit() => SyncItems();

        // The selected item, else the typed text (null when empty).
        public object EditValue
        {
            get => SelectedIndex >= 0 ? SelectedItem : Text.Length == 0 ? null : Text;
            set
            {
                string text = value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
                int index = value == null ? -1 : Items.IndexOf(value);
                if (index < 0 && text.Length > 0) index = FindStringExact(text);
                if (index >= 0) { SelectedIndex = index; return; }
                if (SelectedIndex != -1) SelectedIndex = -1;
                Text = text;
            }
        }

        private void SyncItems()
        {
            syncing++;
            try
            {
                string text = Text;
                BeginUpdate();
                Items.Clear();
                foreach (object item in Properties.Items) Items.Add(item);
                EndUpdate();
                int index = text.Length > 0 ? FindStringExact(text) : -1;
                if (index >= 0) SelectedIndex = index;
                else if (Text != text) Text = text;
            }
            finally { syncing--; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e) { if (syncing == 0) base.OnSelectedIndexChanged(e); }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (syncing > 0) return;
            error.Text = "";
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard) e.Handled = true;
        }
    }

    // Look-up over ComboBox: lists the DisplayMember of the DataSource's rows; EditValue is the chosen row's ValueMember.
    public partial class LookUpEditBase : ComboBox, ISupportInitialize
    {
        private readonly ErrorMark error;
        private readonly List<object> values = new List<object>(), rows = new List<object>();
        private object editValue;
        private int syncing;

        public LookUpEditBase()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            error = new ErrorMark(this);
            Properties = CreateProperties();
            Properties.PropertiesChanged += (s, e) => ReloadItems();
            Properties.Appearance.Changed += (s, e) => Properties.Appearance.ApplyTo(this);
        }

        public RepositoryItemLookUpEditBase Properties { get; }
        public event EventHandler EditValueChanged;
        public string ErrorText { get => error.Text; set => error.Text = value; }
        public ErrorIconAlignment ErrorIconAlignment { get => error.Alignment; set => error.Alignment = value; }
        public IDXMenuManager MenuManager { get; set; }
        public object EditValue { get => editValue; set => SetEditValue(value); }
        public void BeginInit() { }
        public void EndInit() => ReloadItems();

        // The shown text: the display field of EditValue's row, else EditValue itself, or NullText while it is null.
        // Setting it picks the row with that display text (else EditValue becomes the text).
        public new string Text
        {
            get => base.Text;
            set
            {
                ReloadItems();
                int index = IndexOfDisplay(value ?? "");
                SetEditValue(string.IsNullOrEmpty(value) ? null : index >= 0 ? values[index] : value);
            }
        }

        // The data source row of EditValue (a DataRowView for a DataTable), or null.
        public object GetSelectedDataRow()
        {
            ReloadItems();
            int index = IndexOfValue(editValue);
            return index >= 0 ? rows[index] : null;
        }

        protected virtual RepositoryItemLookUpEditBase CreateProperties() => new RepositoryItemLookUpEditBase();

        private void SetEditValue(object value)
        {
            value = value is DBNull ? null : value;
            bool changed = !DataHelper.ValuesEqual(editValue, value);
            editValue = value;
            ShowValue();
            if (!changed) return;
            error.Text = "";
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private int IndexOfValue(object value) => value == null ? -1 : values.FindIndex(v => DataHelper.ValuesEqual(v, value));

        private int IndexOfDisplay(string text)
        {
            for (int i = 0; i < Items.Count; i++) if (string.Equals((string)Items[i], text, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        private string DisplayText => editValue == null ? Properties.NullText : IndexOfValue(editValue) is int i && i >= 0 ? (string)Items[i] : Convert.ToString(editValue);

        private void ShowValue()
        {
            syncing++;
            try
            {
                int index = IndexOfValue(editValue);
                if (SelectedIndex != index) SelectedIndex = index;
                if (index < 0 && base.Text != DisplayText) base.Text = DisplayText;
            }
            finally { syncing--; }
        }

        // Reloads the rows from Properties.DataSource (also each time the list drops down).
        private void ReloadItems()
        {
            syncing++;
            try
            {
                values.Clear();
                rows.Clear();
                BeginUpdate();
                Items.Clear();
                string display = Properties.DisplayMember.Length > 0 ? Properties.DisplayMember : Properties.ValueMember;
                foreach (object row in DataHelper.GetList(Properties.DataSource) ?? new object[0])
                {
                    rows.Add(row);
                    values.Add(DataHelper.GetValue(row, Properties.ValueMember));
                    Items.Add(Convert.ToString(DataHelper.GetValue(row, display)));
                }
                EndUpdate();
            }
            finally { syncing--; }
            ShowValue();
        }

        protected override void OnDropDown(EventArgs e) { ReloadItems(); base.OnDropDown(e); }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (syncing > 0) return;
            base.OnSelectedIndexChanged(e);
            if (SelectedIndex >= 0) SetEditValue(values[SelectedIndex]);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            int index = syncing > 0 ? -1 : IndexOfDisplay(base.Text);
            if (index >= 0) SetEditValue(values[index]);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (Properties.ReadOnly || Properties.TextEditStyle == TextEditStyles.DisableTextEditor) e.Handled = true;
        }

        protected override void OnLeave(EventArgs e)
        {
            if (base.Text != DisplayText) ShowValue();
            base.OnLeave(e);
        }
    }

    public partial class SearchLookUpEdit : LookUpEditBase
    {
        public new RepositoryItemSearchLookUpEdit Properties => (RepositoryItemSearchLookUpEdit)base.Properties;
        protected override RepositoryItemLookUpEditBase CreateProperties() => new RepositoryItemSearchLookUpEdit();
    }

    public partial class CheckEdit : CheckBox, ISupportInitialize
    {
        private readonly ErrorMark error;

        public CheckEdit()
        {
            error = new ErrorMark(this);
            Properties.PropertiesChanged += (s, e) => { if (Properties.Caption.Length > 0) Text = Properties.Caption; AutoCheck = !Properties.ReadOnly; };
        }

        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
        public event EventHandler EditValueChanged;
        public string ErrorText { get => error.Text; set => error.Text = value; }
        public ErrorIconAlignment ErrorIconAlignment { get => error.Alignment; set => error.Alignment = value; }
        public IDXMenuManager MenuManager { get; set; }
        public object EditValue { get => Checked ? Properties.ValueChecked : Properties.ValueUnchecked; set => Checked = value is bool b ? b : Equals(Convert.ToString(value), Convert.ToString(Properties.ValueChecked)); }
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            error.Text = "";
            EditValueChanged?.Invoke(this, e);
        }
    }

    public partial class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            ImageOptions.Changed += (s, e) => { Image = ImageOptions.Image; TextImageRelation = TextImageRelation.ImageBeforeText; };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public ImageOptions ImageOptions { get; } = new ImageOptions();
    }

    public partial class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) =>
            {
                Appearance.ApplyTo(this);
                HorzAlignment h = Appearance.TextOptions.HAlignment;
                TextAlign = h == HorzAlignment.Center ? ContentAlignment.MiddleCenter : h == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LabelAutoSizeMode AutoSizeMode { get => autoSizeMode; set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; } }
    }

    public partial class GroupControl : GroupBox, ISupportInitialize
    {
        public GroupControl() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() => PerformLayout();
    }

    public partial class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit() { }
        public void EndInit() => PerformLayout();
    }

    public partial class NavigatorButton
    {
        internal NavigatorButton(NavigatorButtonType type) { ButtonType = type; }
        public NavigatorButtonType ButtonType { get; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
    }

    public partial class NavigatorButtons
    {
        public NavigatorButton Append { get; } = new NavigatorButton(NavigatorButtonType.Append);
        public NavigatorButton Remove { get; } = new NavigatorButton(NavigatorButtonType.Remove);
        public NavigatorButton Edit { get; } = new NavigatorButton(NavigatorButtonType.Edit);
        public NavigatorButton EndEdit { get; } = new NavigatorButton(NavigatorButtonType.EndEdit);
        public NavigatorButton CancelEdit { get; } = new NavigatorButton(NavigatorButtonType.CancelEdit);
    }

    public partial class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button) { Button = button; }
        public NavigatorButton Button { get; }
        public bool Handled { get; set; }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    // A grid's navigator; the stand-in shows none, PerformClick raises ButtonClick.
    public partial class ControlNavigator
    {
        public event NavigatorButtonClickEventHandler ButtonClick;
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        public void PerformClick(NavigatorButton button) => ButtonClick?.Invoke(this, new NavigatorButtonClickEventArgs(button));
    }
}

namespace DevExpress.XtraRichEdit
{
    public enum RichEditViewType { Simple, Draft, PrintLayout }

    // Rich text editor over RichTextBox.
    public partial class RichEditControl : RichTextBox
    {
        public RichEditViewType ActiveViewType { get; set; }
        public string RtfText { get => Rtf; set => Rtf = value; }
    }
}
