// Stands in for DevExpress WinForms (DevExpress.XtraEditors, DevExpress.XtraRichEdit): each editor a thin class over a System.Windows.Forms control.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    // An editor's error mark (ErrorText): an error icon inside the editor, clear of its button, drop-down arrow
    // or scroll bar, with the text as its tool tip; a new value clears it.
    internal sealed class ErrorMark
    {
        private readonly Control owner;
        private PictureBox icon;
        private ToolTip tip;
        private string text = "";
        private ErrorIconAlignment alignment = ErrorIconAlignment.MiddleRight;

        public ErrorMark(Control owner) { this.owner = owner; owner.Resize += (s, e) => Place(); }
        public string Text { get => text; set { if ((value ?? "") != text) { text = value ?? ""; Apply(); } } }
        public ErrorIconAlignment Alignment { get => alignment; set { alignment = value; Place(); } }

        private void Apply()
        {
            if (icon == null && text.Length == 0) return;
            if (icon == null)
            {
                icon = new PictureBox { Size = new Size(16, 16), SizeMode = PictureBoxSizeMode.Zoom, Image = SystemIcons.Error.ToBitmap(), Cursor = Cursors.Default };
                tip = new ToolTip();
                owner.Controls.Add(icon);
            }
            tip.SetToolTip(icon, text);
            icon.Visible = text.Length > 0;
            Place();
        }

        private void Place()
        {
            if (icon == null) return;
            bool left = alignment == ErrorIconAlignment.TopLeft || alignment == ErrorIconAlignment.MiddleLeft || alignment == ErrorIconAlignment.BottomLeft;
            int side = left || !(owner is ComboBox || (owner as TextBox)?.ScrollBars == ScrollBars.Vertical) ? 0 : SystemInformation.VerticalScrollBarWidth;
            foreach (Control c in owner.Controls)
            {
                if (c != icon && c.Visible && c.Dock == (left ? DockStyle.Left : DockStyle.Right)) side += c.Width;
            }
            icon.Location = new Point(left ? side + 1 : owner.ClientSize.Width - side - icon.Width - 1, Math.Max(0, (owner.ClientSize.Height - icon.Height) / 2));
            icon.BringToFront();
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
        public XtraForm() { IconOptions = new FormIconOptions(this); }

        public FormIconOptions IconOptions { get; }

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

    // Text editor over TextBox: EditValueChanged follows TextChanged.
    public partial class TextEdit : TextBox
    {
        private readonly ErrorMark error;
        private int silent;

        public TextEdit()
        {
            error = new ErrorMark(this);
            Properties.PropertiesChanged += (s, e) => ReadOnly = Properties.ReadOnly;
        }

        public RepositoryItem Properties { get; } = new RepositoryItem();
        public event EventHandler EditValueChanged;
        public string ErrorText { get => error.Text; set => error.Text = value; }
        public ErrorIconAlignment ErrorIconAlignment { get => error.Alignment; set => error.Alignment = value; }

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
    }

    public partial class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = AcceptsReturn = true; ScrollBars = ScrollBars.Vertical; }
    }

    // The button inside a ButtonEdit: it never takes the focus and paints its own small caption.
    internal sealed class EditorButtonControl : Button
    {
        public EditorButtonControl()
        {
            SetStyle(ControlStyles.Selectable, false);
            Width = 18;
            Dock = DockStyle.Right;
            Cursor = Cursors.Default;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, "...", Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    // TextEdit with a button at its side; a click on it raises ButtonClick.
    public partial class ButtonEdit : TextEdit
    {
        /// <summary>
        /// Always holds exactly one fixed button, unlike the DevExpress ButtonEdit, which builds
        /// its buttons from Properties.Buttons.
        /// </summary>
        public ButtonEdit()
        {
            var button = new EditorButtonControl();
            button.Click += (s, e) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs());
            Controls.Add(button);
        }

        public event ButtonPressedEventHandler ButtonClick;
    }

    // Date editor: EditValue is a DateTime, or null while the text is empty.
    public partial class DateEdit : TextEdit
    {
        /// <summary>
        /// There is no calendar drop-down in this stub, unlike the DevExpress DateEdit; dates are
        /// only typed and parsed from the text.
        /// </summary>
        public object EditValue
        {
            get => TryParse(Text, out DateTime d) ? (object)d : null;
            set => Text = value is DateTime dt ? Format(dt) : TryParse(Convert.ToString(value), out DateTime d) ? Format(d) : value is DBNull ? "" : Convert.ToString(value);
        }

        public DateTime DateTime => TryParse(Text, out DateTime d) ? d : DateTime.MinValue;

        private static string Format(DateTime d) => d.ToString("d", CultureInfo.CurrentCulture);

        private static bool TryParse(string s, out DateTime d)
        {
            s = (s ?? "").Trim();
            d = DateTime.MinValue;
            return s.Length > 0 && (DateTime.TryParseExact(s, "d", CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
                || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d));
        }

        protected override void OnLeave(EventArgs e)
        {
            if (TryParse(Text, out DateTime d) && Format(d) != Text) SetTextSilently(Format(d));
            base.OnLeave(e);
        }
    }

    // Combo box over ComboBox: its items are Properties.Items; text that is no item is kept.
    public partial class ComboBoxEdit : ComboBox
    {
        private readonly ErrorMark error;
        private int syncing;

        public ComboBoxEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            error = new ErrorMark(this);
            Properties.Items.Changed += (s, e) => SyncItems();
        }

        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();
        public string ErrorText { get => error.Text; set => error.Text = value; }
        public ErrorIconAlignment ErrorIconAlignment { get => error.Alignment; set => error.Alignment = value; }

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
            if (syncing == 0) error.Text = "";
        }
    }

    // Look-up over ComboBox: lists the DisplayMember of the DataSource's rows; EditValue is the chosen row's ValueMember.
    public partial class SearchLookUpEdit : ComboBox
    {
        private readonly ErrorMark error;
        private readonly List<object> values = new List<object>();
        private object editValue;
        private int syncing;

        /// <summary>
        /// Rows appear as a plain ComboBox list of display texts, with none of the search box and
        /// grid popup of the DevExpress SearchLookUpEdit.
        /// </summary>
        public SearchLookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            error = new ErrorMark(this);
            Properties.PropertiesChanged += (s, e) => ReloadItems();
        }

        public RepositoryItemSearchLookUpEdit Properties { get; } = new RepositoryItemSearchLookUpEdit();
        public event EventHandler EditValueChanged;
        public string ErrorText { get => error.Text; set => error.Text = value; }
        public ErrorIconAlignment ErrorIconAlignment { get => error.Alignment; set => error.Alignment = value; }
        public object EditValue { get => editValue; set => SetEditValue(value); }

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
                BeginUpdate();
                Items.Clear();
                string display = Properties.DisplayMember.Length > 0 ? Properties.DisplayMember : Properties.ValueMember;
                foreach (object row in DataHelper.GetList(Properties.DataSource) ?? new object[0])
                {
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

        protected override void OnLeave(EventArgs e)
        {
            if (base.Text != DisplayText) ShowValue();
            base.OnLeave(e);
        }
    }

    public partial class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties.PropertiesChanged += (s, e) => { if (Properties.Caption.Length > 0) Text = Properties.Caption; }; }
        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
    }

    public partial class SimpleButton : Button { }

    // A label; one with its own Appearance shows its text centred vertically.
    public partial class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => { Font = Appearance.Font; TextAlign = ContentAlignment.MiddleLeft; };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public partial class GroupControl : GroupBox { }

    public partial class NavigatorButtonClickEventArgs : EventArgs { }
}

namespace DevExpress.XtraRichEdit
{
    // Rich text editor over RichTextBox.
    public partial class RichEditControl : RichTextBox { }
}
