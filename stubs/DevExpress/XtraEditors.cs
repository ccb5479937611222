// Stands in for DevExpress WinForms (DevExpress.XtraEditors, .LookAndFeel, .XtraRichEdit): each editor a thin class over a System.Windows.Forms control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.VisualEffects;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public partial class UserLookAndFeel
    {
        public string SkinName { get; set; } = "";
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public void SetSkinStyle(string skinName) { SkinName = skinName; }
    }
}

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum ImageAlignToText
    {
        None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom,
        TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight
    }

    /// <summary>The error mark of an editor (ErrorText), shown with an ErrorProvider.</summary>
    internal sealed class ErrorMark
    {
        private readonly Control owner;
        private ErrorProvider provider;
        private string text = "";
        private ErrorIconAlignment alignment = ErrorIconAlignment.MiddleRight;

        public ErrorMark(Control owner) { this.owner = owner; }

        public string Text
        {
            get { return text; }
            set
            {
                value = value ?? "";
                if (value == text) return;
                text = value;
                Apply();
            }
        }

        public ErrorIconAlignment Alignment { get { return alignment; } set { alignment = value; Apply(); } }

        private void Apply()
        {
            if (provider == null && text.Length == 0) return;
            try
            {
                if (provider == null) provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
                provider.SetIconAlignment(owner, alignment);
                provider.SetError(owner, text);
            }
            catch (Exception)
            {
                // the mark is decoration; ErrorText keeps the text
            }
        }
    }

    public partial class FormIconOptions
    {
        private readonly Form owner;
        private Image image;
        private Icon icon;

        internal FormIconOptions(Form owner) { this.owner = owner; }

        /// <summary>Sets the form's icon from an image (ignored when it cannot be converted).</summary>
        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                Icon converted = ImageIconConverter.ToIcon(value);
                if (converted != null) Icon = converted;
            }
        }

        public Icon Icon
        {
            get { return icon; }
            set
            {
                icon = value;
                if (value == null) return;
                try { owner.Icon = value; }
                catch (Exception) { }
            }
        }

        public bool ShowIcon { get { return owner.ShowIcon; } set { owner.ShowIcon = value; } }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
    }

    public partial class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions(this);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = new UserLookAndFeel();
        }

        public FormIconOptions IconOptions { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public bool AllowFormGlass { get; set; }
    }

    public partial class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = new UserLookAndFeel();
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    public static partial class XtraMessageBox
    {
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text, caption, buttons, icon, defaultButton); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
    }

    /// <summary>Text editor over TextBox: EditValue is its text; EditValueChanged follows TextChanged.</summary>
    public partial class TextEdit : TextBox, ISupportInitialize
    {
        private readonly RepositoryItemTextEdit properties;
        private readonly ErrorMark error;
        private int silent;

        public TextEdit()
        {
            error = new ErrorMark(this);
            properties = CreateProperties();
            properties.PropertiesChanged += (s, e) => ApplyProperties();
            properties.Appearance.Changed += (s, e) => properties.Appearance.ApplyTo(this);
        }

        protected virtual RepositoryItemTextEdit CreateProperties() { return new RepositoryItemTextEdit(); }

        public RepositoryItemTextEdit Properties { get { return properties; } }

        public virtual object EditValue
        {
            get { return Text; }
            set { Text = value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture); }
        }

        public event EventHandler EditValueChanged;

        public string ErrorText { get { return error.Text; } set { error.Text = value; } }
        public ErrorIconAlignment ErrorIconAlignment { get { return error.Alignment; } set { error.Alignment = value; } }
        public IDXMenuManager MenuManager { get; set; }
        public object StyleController { get; set; }
        public bool IsModified { get; set; }
        public bool EnterMoveNextControl { get; set; }

        public void BeginInit() { }
        public void EndInit() { ApplyProperties(); }

        /// <summary>Sets the text without raising EditValueChanged.</summary>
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
            IsModified = true;
            OnEditValueChanged(EventArgs.Empty);
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            error.Text = "";
            var handler = EditValueChanged;
            if (handler != null) handler(this, e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar)) return;
            if (properties.Mask.MaskType == MaskType.Numeric && !char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-' && e.KeyChar != ',')
                e.Handled = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (EnterMoveNextControl && e.KeyCode == Keys.Enter && Parent != null)
                Parent.SelectNextControl(this, true, true, true, true);
        }

        protected virtual void ApplyProperties()
        {
            ReadOnly = properties.ReadOnly;
            MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
            CharacterCasing = properties.CharacterCasing;
            if (properties.UseSystemPasswordChar) UseSystemPasswordChar = true;
            else if (properties.PasswordChar != '\0') PasswordChar = properties.PasswordChar;
        }
    }

    public partial class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = ScrollBars.Vertical;
        }

        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemMemoEdit(); }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            ScrollBars = Properties.ScrollBars;
            WordWrap = Properties.WordWrap;
            AcceptsTab = Properties.AcceptsTab;
        }
    }

    /// <summary>A button inside an editor; never takes the focus from the text.</summary>
    internal sealed class EditorButtonControl : Button
    {
        public EditorButtonControl()
        {
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            Cursor = Cursors.Default;
            Padding = Padding.Empty;
            Margin = Padding.Empty;
        }
    }

    /// <summary>TextEdit with buttons at its right side; a click raises ButtonClick.</summary>
    public partial class ButtonEdit : TextEdit
    {
        private readonly List<Button> buttonControls = new List<Button>();
        private string buttonsShown;
        private EditorButton defaultButton;

        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemButtonEdit(); }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick
        {
            add { Properties.ButtonClick += value; }
            remove { Properties.ButtonClick -= value; }
        }

        public event ButtonPressedEventHandler ButtonPressed
        {
            add { Properties.ButtonPressed += value; }
            remove { Properties.ButtonPressed -= value; }
        }

        /// <summary>Raises ButtonPressed and ButtonClick for the button (the first one when null).</summary>
        public void PerformClick(EditorButton button)
        {
            Properties.RaiseButtonClick(this, new ButtonPressedEventArgs(button ?? ShownButtons()[0]));
        }

        public void PerformClick() { PerformClick(null); }

        /// <summary>Buttons shown: the visible ones of Properties.Buttons, or a default one.</summary>
        protected virtual IList<EditorButton> ShownButtons()
        {
            var list = new List<EditorButton>();
            foreach (EditorButton b in Properties.Buttons)
                if (b.Visible) list.Add(b);
            if (Properties.Buttons.Count == 0)
                list.Add(defaultButton ?? (defaultButton = new EditorButton(Properties.DefaultButtonKind)));
            return list;
        }

        /// <summary>What a click on a shown button does.</summary>
        protected virtual void OnEditorButtonClick(EditorButton button)
        {
            Properties.RaiseButtonClick(this, new ButtonPressedEventArgs(button));
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (Properties.TextEditStyle != TextEditStyles.Standard) e.Handled = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            bool editKey = e.KeyCode == Keys.Delete || (e.Control && (e.KeyCode == Keys.V || e.KeyCode == Keys.X));
            if (Properties.TextEditStyle != TextEditStyles.Standard && editKey)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            IList<EditorButton> shown = ShownButtons();
            string key = "";
            foreach (EditorButton b in shown) key += b.Kind + "|" + b.DisplayText + "|" + b.Enabled + "|" + b.Width + "|" + b.IsLeft + ";";
            if (key == buttonsShown) return;
            buttonsShown = key;
            try
            {
                foreach (Button old in buttonControls)
                {
                    Controls.Remove(old);
                    old.Dispose();
                }
                buttonControls.Clear();
                for (int i = shown.Count - 1; i >= 0; i--)
                {
                    EditorButton eb = shown[i];
                    var button = new EditorButtonControl
                    {
                        Text = eb.DisplayText,
                        Image = eb.ImageOptions.Image,
                        Width = eb.Width > 0 ? eb.Width : 20,
                        Dock = eb.IsLeft ? DockStyle.Left : DockStyle.Right,
                        Enabled = eb.Enabled,
                        Font = new Font(Control.DefaultFont.FontFamily, 6.5f),
                        Tag = eb
                    };
                    button.Click += (s, e) => OnEditorButtonClick(eb);
                    buttonControls.Add(button);
                    Controls.Add(button);
                }
            }
            catch (Exception)
            {
                // buttons are shown where the platform lets a TextBox hold them; PerformClick works either way
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (buttonsShown == null) ApplyProperties();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (buttonsShown == null) ApplyProperties();
        }
    }

    /// <summary>Date editor: EditValue is a DateTime, or null while the text is empty.</summary>
    public partial class DateEdit : ButtonEdit
    {
        private ToolStripDropDown popup;

        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemDateEdit(); }

        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        public override object EditValue
        {
            get
            {
                DateTime d;
                return TryGetDate(out d) ? (object)d : null;
            }
            set { Text = Format(value); }
        }

        public DateTime DateTime
        {
            get
            {
                DateTime d;
                return TryGetDate(out d) ? d : DateTime.MinValue;
            }
            set { EditValue = value; }
        }

        public event EventHandler DateTimeChanged;

        private string DisplayPattern
        {
            get
            {
                if (!string.IsNullOrEmpty(Properties.DisplayFormat.FormatString)) return Properties.DisplayFormat.FormatString;
                if (Properties.Mask.UseMaskAsDisplayFormat && !string.IsNullOrEmpty(Properties.Mask.EditMask)) return Properties.Mask.EditMask;
                return "d";
            }
        }

        private string Format(object value)
        {
            if (value == null || value is DBNull) return "";
            if (value is DateTime) return ((DateTime)value).ToString(DisplayPattern, CultureInfo.CurrentCulture);
            string s = Convert.ToString(value, CultureInfo.CurrentCulture);
            DateTime d;
            if (TryParse(s, out d)) return d.ToString(DisplayPattern, CultureInfo.CurrentCulture);
            return s;
        }

        private bool TryParse(string s, out DateTime d)
        {
            s = (s ?? "").Trim();
            d = DateTime.MinValue;
            if (s.Length == 0) return false;
            return DateTime.TryParseExact(s, DisplayPattern, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
                || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
                || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
        }

        private bool TryGetDate(out DateTime d) { return TryParse(Text, out d); }

        protected override void OnEditValueChanged(EventArgs e)
        {
            base.OnEditValueChanged(e);
            var handler = DateTimeChanged;
            if (handler != null) handler(this, e);
        }

        protected override void OnLeave(EventArgs e)
        {
            DateTime d;
            if (TryGetDate(out d))
            {
                string shown = d.ToString(DisplayPattern, CultureInfo.CurrentCulture);
                if (shown != Text) SetTextSilently(shown);
            }
            base.OnLeave(e);
        }

        protected override void OnEditorButtonClick(EditorButton button)
        {
            base.OnEditorButtonClick(button);
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown || button.Kind == ButtonPredefines.Down)
                ShowPopup();
        }

        /// <summary>Opens a month calendar under the editor; picking a day sets EditValue.</summary>
        public void ShowPopup()
        {
            ClosePopup();
            if (Properties.ReadOnly) return;
            var calendar = new MonthCalendar { MaxSelectionCount = 1 };
            DateTime d;
            if (TryGetDate(out d)) calendar.SetDate(d);
            var host = new ToolStripControlHost(calendar) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = calendar.Size };
            popup = new ToolStripDropDown { Padding = Padding.Empty };
            popup.Items.Add(host);
            calendar.DateSelected += (s, e) =>
            {
                EditValue = e.Start;
                ClosePopup();
            };
            popup.Show(this, new Point(0, Height));
        }

        public void ClosePopup()
        {
            ToolStripDropDown p = popup;
            popup = null;
            if (p == null) return;
            try
            {
                p.Close();
                p.Dispose();
            }
            catch (Exception) { }
        }
    }

    /// <summary>Numeric editor: Value (decimal) is its text; Up/Down keys and its buttons step it.</summary>
    public partial class SpinEdit : ButtonEdit
    {
        public SpinEdit()
        {
            TextAlign = HorizontalAlignment.Right;
            SetTextSilently("0");
        }

        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemSpinEdit(); }

        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

        public decimal Value
        {
            get
            {
                decimal d;
                string s = Text.Trim();
                if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.CurrentCulture, out d)) return d;
                if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d)) return d;
                return 0m;
            }
            set
            {
                if (Properties.MaxValue > Properties.MinValue) value = Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, value));
                if (!Properties.IsFloatValue) value = decimal.Truncate(value);
                Text = value.ToString(CultureInfo.CurrentCulture);
            }
        }

        public override object EditValue
        {
            get { return Value; }
            set
            {
                if (value == null || value is DBNull) Text = "";
                else Value = Convert.ToDecimal(value, CultureInfo.CurrentCulture);
            }
        }

        protected override IList<EditorButton> ShownButtons()
        {
            return new List<EditorButton> { new EditorButton(ButtonPredefines.SpinDown), new EditorButton(ButtonPredefines.SpinUp) };
        }

        protected override void OnEditorButtonClick(EditorButton button)
        {
            base.OnEditorButtonClick(button);
            Step(button.Kind == ButtonPredefines.SpinUp || button.Kind == ButtonPredefines.Up ? 1 : -1);
        }

        private void Step(int direction)
        {
            if (!Properties.ReadOnly) Value = Value + direction * Properties.Increment;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Up) { Step(1); e.Handled = true; }
            else if (e.KeyCode == Keys.Down) { Step(-1); e.Handled = true; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar)) return;
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '-' && !(Properties.IsFloatValue && (e.KeyChar == '.' || e.KeyChar == ',')))
                e.Handled = true;
        }
    }

    /// <summary>Combo box over ComboBox: items come from Properties.Items; free text is kept.</summary>
    public partial class ComboBoxEdit : ComboBox, ISupportInitialize
    {
        private readonly RepositoryItemComboBox properties;
        private readonly ErrorMark error;
        private int syncing;

        public ComboBoxEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            error = new ErrorMark(this);
            properties = new RepositoryItemComboBox();
            properties.Items.Changed += (s, e) => SyncItems();
            properties.Appearance.Changed += (s, e) => properties.Appearance.ApplyTo(this);
        }

        public RepositoryItemComboBox Properties { get { return properties; } }

        /// <summary>The selected item, else the typed text (null when empty).</summary>
        public object EditValue
        {
            get
            {
                if (SelectedIndex >= 0) return SelectedItem;
                return Text.Length == 0 ? null : Text;
            }
            set
            {
                string text = value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
                int index = value == null ? -1 : Items.IndexOf(value);
                if (index < 0 && text.Length > 0) index = FindStringExact(text);
                if (index >= 0)
                {
                    SelectedIndex = index;
                }
                else
                {
                    if (SelectedIndex != -1) SelectedIndex = -1;
                    Text = text;
                }
            }
        }

        public event EventHandler EditValueChanged;

        public string ErrorText { get { return error.Text; } set { error.Text = value; } }
        public ErrorIconAlignment ErrorIconAlignment { get { return error.Alignment; } set { error.Alignment = value; } }
        public IDXMenuManager MenuManager { get; set; }
        public object StyleController { get; set; }

        public void BeginInit() { }
        public void EndInit() { SyncItems(); }

        public void ShowPopup() { DroppedDown = true; }
        public void ClosePopup() { DroppedDown = false; }

        private void SyncItems()
        {
            syncing++;
            try
            {
                string text = Text;
                BeginUpdate();
                Items.Clear();
                Items.AddRange(properties.Items.ToArray());
                EndUpdate();
                int index = text.Length > 0 ? FindStringExact(text) : -1;
                if (index >= 0) SelectedIndex = index;
                else if (Text != text) Text = text;
            }
            finally { syncing--; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (syncing > 0) return;
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (syncing > 0) return;
            error.Text = "";
            var handler = EditValueChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (properties.ReadOnly || properties.TextEditStyle != TextEditStyles.Standard) e.Handled = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (properties.ReadOnly && !e.Handled && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Delete))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
    }

    /// <summary>Look-up over ComboBox: shows DisplayMember of the DataSource's rows; EditValue is the ValueMember.</summary>
    public partial class LookUpEditBase : ComboBox, ISupportInitialize
    {
        private readonly RepositoryItemLookUpEditBase properties;
        private readonly ErrorMark error;
        private readonly List<object> values = new List<object>();
        private readonly List<object> rows = new List<object>();
        private object editValue;
        private int syncing;

        public LookUpEditBase()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            error = new ErrorMark(this);
            properties = CreateProperties();
            properties.PropertiesChanged += (s, e) => ReloadItems();
            properties.Appearance.Changed += (s, e) => properties.Appearance.ApplyTo(this);
        }

        protected virtual RepositoryItemLookUpEditBase CreateProperties() { return new RepositoryItemLookUpEditBase(); }

        public RepositoryItemLookUpEditBase Properties { get { return properties; } }

        public object EditValue
        {
            get { return editValue; }
            set { SetEditValue(value); }
        }

        /// <summary>The shown text: DisplayMember of the row whose ValueMember is EditValue (else EditValue itself, or NullText).
        /// Setting it picks the row with that display text (else EditValue becomes the text).</summary>
        public new string Text
        {
            get { return base.Text; }
            set
            {
                value = value ?? "";
                if (value.Length == 0) { SetEditValue(null); return; }
                ReloadItems();
                int index = IndexOfDisplay(value);
                SetEditValue(index >= 0 ? values[index] : value);
            }
        }

        public event EventHandler EditValueChanged;

        public string ErrorText { get { return error.Text; } set { error.Text = value; } }
        public ErrorIconAlignment ErrorIconAlignment { get { return error.Alignment; } set { error.Alignment = value; } }
        public IDXMenuManager MenuManager { get; set; }
        public object StyleController { get; set; }

        public void BeginInit() { }
        public void EndInit() { ReloadItems(); }

        /// <summary>The data source row of EditValue (a DataRowView for a DataTable), or null.</summary>
        public object GetSelectedDataRow()
        {
            ReloadItems();
            int index = IndexOfValue(editValue);
            return index >= 0 ? rows[index] : null;
        }

        public void ShowPopup() { ReloadItems(); DroppedDown = true; }
        public void ClosePopup() { DroppedDown = false; }

        private void SetEditValue(object value)
        {
            if (value is DBNull) value = null;
            bool changed = !DataHelper.ValuesEqual(editValue, value);
            editValue = value;
            ShowValue();
            if (!changed) return;
            error.Text = "";
            var handler = EditValueChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private int IndexOfValue(object value)
        {
            if (value == null) return -1;
            for (int i = 0; i < values.Count; i++)
                if (DataHelper.ValuesEqual(values[i], value)) return i;
            return -1;
        }

        private int IndexOfDisplay(string text)
        {
            for (int i = 0; i < Items.Count; i++)
                if (string.Equals(Convert.ToString(Items[i]), text, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        private string DisplayText(object value)
        {
            if (value == null) return properties.NullText;
            int index = IndexOfValue(value);
            return index >= 0 ? Convert.ToString(Items[index]) : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private void ShowValue()
        {
            syncing++;
            try
            {
                int index = IndexOfValue(editValue);
                if (index >= 0 && index < Items.Count)
                {
                    if (SelectedIndex != index) SelectedIndex = index;
                }
                else
                {
                    if (SelectedIndex != -1) SelectedIndex = -1;
                    string shown = DisplayText(editValue);
                    if (base.Text != shown) base.Text = shown;
                }
            }
            finally { syncing--; }
        }

        /// <summary>Reloads the shown rows from Properties.DataSource.</summary>
        private void ReloadItems()
        {
            syncing++;
            try
            {
                values.Clear();
                rows.Clear();
                var shown = new List<object>();
                IList list = DataHelper.GetList(properties.DataSource);
                string display = properties.DisplayMember.Length > 0 ? properties.DisplayMember : properties.ValueMember;
                if (list != null)
                {
                    foreach (object row in list)
                    {
                        rows.Add(row);
                        values.Add(DataHelper.GetValue(row, properties.ValueMember));
                        shown.Add(Convert.ToString(DataHelper.GetValue(row, display), CultureInfo.CurrentCulture));
                    }
                }
                BeginUpdate();
                Items.Clear();
                Items.AddRange(shown.ToArray());
                EndUpdate();
            }
            finally { syncing--; }
            ShowValue();
        }

        protected override void OnDropDown(EventArgs e)
        {
            ReloadItems();
            base.OnDropDown(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (syncing > 0) return;
            base.OnSelectedIndexChanged(e);
            if (SelectedIndex >= 0 && SelectedIndex < values.Count) SetEditValue(values[SelectedIndex]);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (syncing > 0) return;
            int index = IndexOfDisplay(base.Text);
            if (index >= 0 && !DataHelper.ValuesEqual(values[index], editValue)) SetEditValue(values[index]);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (properties.ReadOnly || properties.TextEditStyle == TextEditStyles.DisableTextEditor) e.Handled = true;
        }

        protected override void OnLeave(EventArgs e)
        {
            if (base.Text != DisplayText(editValue)) ShowValue();
            base.OnLeave(e);
        }
    }

    public partial class SearchLookUpEdit : LookUpEditBase
    {
        protected override RepositoryItemLookUpEditBase CreateProperties() { return new RepositoryItemSearchLookUpEdit(); }

        public new RepositoryItemSearchLookUpEdit Properties { get { return (RepositoryItemSearchLookUpEdit)base.Properties; } }
    }

    public partial class CheckEdit : CheckBox, ISupportInitialize
    {
        private readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();
        private readonly ErrorMark error;

        public CheckEdit()
        {
            error = new ErrorMark(this);
            properties.PropertiesChanged += (s, e) =>
            {
                if (properties.Caption.Length > 0) Text = properties.Caption;
                AutoCheck = !properties.ReadOnly;
            };
            properties.Appearance.Changed += (s, e) => properties.Appearance.ApplyTo(this);
        }

        public RepositoryItemCheckEdit Properties { get { return properties; } }

        public object EditValue
        {
            get { return Checked ? properties.ValueChecked : properties.ValueUnchecked; }
            set
            {
                if (value is bool) Checked = (bool)value;
                else Checked = value != null && Convert.ToString(value) == Convert.ToString(properties.ValueChecked);
            }
        }

        public event EventHandler EditValueChanged;

        public string ErrorText { get { return error.Text; } set { error.Text = value; } }
        public ErrorIconAlignment ErrorIconAlignment { get { return error.Alignment; } set { error.Alignment = value; } }
        public IDXMenuManager MenuManager { get; set; }
        public object StyleController { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            error.Text = "";
            var handler = EditValueChanged;
            if (handler != null) handler(this, e);
        }
    }

    public partial class SimpleButtonImageOptions : ImageOptions
    {
        public ImageAlignToText ImageToTextAlignment { get; set; }
        public int ImageToTextIndent { get; set; }
    }

    public partial class SimpleButton : Button, ISupportAdornerElement
    {
        private ControlAdornerTarget adorner;

        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            ImageOptions = new SimpleButtonImageOptions();
            ImageOptions.Changed += (s, e) =>
            {
                Image = ImageOptions.Image;
                if (Image != null) TextImageRelation = TextImageRelation.ImageBeforeText;
            };
            LookAndFeel = new UserLookAndFeel();
        }

        public AppearanceObject Appearance { get; private set; }
        public SimpleButtonImageOptions ImageOptions { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public bool AllowFocus { get; set; } = true;
        public object StyleController { get; set; }

        private ControlAdornerTarget Adorner { get { return adorner ?? (adorner = new ControlAdornerTarget(this)); } }
        Control ISupportAdornerElement.Owner { get { return Adorner.Owner; } }
        Rectangle ISupportAdornerElement.Bounds { get { return Adorner.Bounds; } }
        bool ISupportAdornerElement.IsVisible { get { return Adorner.IsVisible; } }
        event EventHandler ISupportAdornerElement.Changed { add { Adorner.Changed += value; } remove { Adorner.Changed -= value; } }
    }

    public partial class LabelControl : Label, ISupportAdornerElement
    {
        private LabelAutoSizeMode autoSizeMode;
        private ControlAdornerTarget adorner;

        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; private set; }
        public bool AllowHtmlString { get; set; }
        public bool LineVisible { get; set; }
        public object StyleController { get; set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
            }
        }

        private void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            bool center = Appearance.TextOptions.HAlignment == HorzAlignment.Center;
            bool far = Appearance.TextOptions.HAlignment == HorzAlignment.Far;
            switch (Appearance.TextOptions.VAlignment)
            {
                case VertAlignment.Top: TextAlign = center ? ContentAlignment.TopCenter : far ? ContentAlignment.TopRight : ContentAlignment.TopLeft; break;
                case VertAlignment.Bottom: TextAlign = center ? ContentAlignment.BottomCenter : far ? ContentAlignment.BottomRight : ContentAlignment.BottomLeft; break;
                default: TextAlign = center ? ContentAlignment.MiddleCenter : far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft; break;
            }
        }

        private ControlAdornerTarget Adorner { get { return adorner ?? (adorner = new ControlAdornerTarget(this)); } }
        Control ISupportAdornerElement.Owner { get { return Adorner.Owner; } }
        Rectangle ISupportAdornerElement.Bounds { get { return Adorner.Bounds; } }
        bool ISupportAdornerElement.IsVisible { get { return Adorner.IsVisible; } }
        event EventHandler ISupportAdornerElement.Changed { add { Adorner.Changed += value; } remove { Adorner.Changed -= value; } }
    }

    public partial class GroupControl : GroupBox, ISupportInitialize
    {
        public GroupControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            AppearanceCaption = new AppearanceObject();
        }

        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceCaption { get; private set; }
        public bool ShowCaption { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public Locations CaptionLocation { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public partial class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public enum Locations { Default, Top, Bottom, Left, Right }

    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }

    public partial class NavigatorButton
    {
        internal NavigatorButton(NavigatorButtonType type) { ButtonType = type; }
        public NavigatorButtonType ButtonType { get; private set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public string Hint { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object Tag { get; set; }
    }

    public partial class NavigatorButtons
    {
        private readonly Dictionary<NavigatorButtonType, NavigatorButton> buttons = new Dictionary<NavigatorButtonType, NavigatorButton>();

        public NavigatorButton First { get { return Get(NavigatorButtonType.First); } }
        public NavigatorButton PrevPage { get { return Get(NavigatorButtonType.PrevPage); } }
        public NavigatorButton Prev { get { return Get(NavigatorButtonType.Prev); } }
        public NavigatorButton Next { get { return Get(NavigatorButtonType.Next); } }
        public NavigatorButton NextPage { get { return Get(NavigatorButtonType.NextPage); } }
        public NavigatorButton Last { get { return Get(NavigatorButtonType.Last); } }
        public NavigatorButton Append { get { return Get(NavigatorButtonType.Append); } }
        public NavigatorButton Remove { get { return Get(NavigatorButtonType.Remove); } }
        public NavigatorButton Edit { get { return Get(NavigatorButtonType.Edit); } }
        public NavigatorButton EndEdit { get { return Get(NavigatorButtonType.EndEdit); } }
        public NavigatorButton CancelEdit { get { return Get(NavigatorButtonType.CancelEdit); } }

        public NavigatorButton Get(NavigatorButtonType type)
        {
            NavigatorButton b;
            if (!buttons.TryGetValue(type, out b)) buttons[type] = b = new NavigatorButton(type);
            return b;
        }
    }

    public partial class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button) { Button = button; }
        public NavigatorButton Button { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    /// <summary>A grid's navigator (no UI in the stand-in): PerformClick raises ButtonClick, then does the button's job unless handled.</summary>
    public partial class ControlNavigator
    {
        private readonly Action<NavigatorButtonType> defaultAction;

        internal ControlNavigator(Action<NavigatorButtonType> defaultAction)
        {
            this.defaultAction = defaultAction;
            Buttons = new NavigatorButtons();
        }

        public event NavigatorButtonClickEventHandler ButtonClick;

        public NavigatorButtons Buttons { get; private set; }
        public bool Visible { get; set; } = true;
        public string TextStringFormat { get; set; }

        public void PerformClick(NavigatorButtonType type)
        {
            var e = new NavigatorButtonClickEventArgs(Buttons.Get(type));
            var handler = ButtonClick;
            if (handler != null) handler(this, e);
            if (!e.Handled && defaultAction != null) defaultAction(type);
        }
    }
}

namespace DevExpress.XtraRichEdit
{
    public enum RichEditViewType { Simple, Draft, PrintLayout }
    public enum DocumentLayoutUnit { Document, Twip, Pixel }

    /// <summary>Rich text editor over RichTextBox.</summary>
    public partial class RichEditControl : RichTextBox
    {
        public RichEditViewType ActiveViewType { get; set; } = RichEditViewType.PrintLayout;
        public DocumentLayoutUnit LayoutUnit { get; set; }
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }

        public string RtfText { get { return Rtf; } set { Rtf = value; } }

        public event EventHandler ContentChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            var handler = ContentChanged;
            if (handler != null) handler(this, e);
        }
    }
}
