// Stands in for DevExpress WinForms (DevExpress.Utils, .Drawing, .Menu, .Svg, .VisualEffects): a thin stand-in over System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None, Numeric, DateTime, Custom }

    public partial class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    public partial class TextOptions
    {
        private readonly AppearanceObject owner;
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        private WordWrap wordWrap;

        internal TextOptions(AppearanceObject owner) { this.owner = owner; }

        public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; owner.RaiseChanged(); } }
        public VertAlignment VAlignment { get { return vAlignment; } set { vAlignment = value; owner.RaiseChanged(); } }
        public WordWrap WordWrap { get { return wordWrap; } set { wordWrap = value; owner.RaiseChanged(); } }
        public Trimming Trimming { get; set; }
    }

    /// <summary>Font and colours of a control or a part of it; controls apply what is set.</summary>
    public partial class AppearanceObject
    {
        private Font font;
        private Color foreColor = Color.Empty;
        private Color backColor = Color.Empty;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions(this);
        }

        public event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }

        public Font Font
        {
            get { return font ?? Control.DefaultFont; }
            set { font = value; Options.UseFont = value != null; RaiseChanged(); }
        }

        public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = !value.IsEmpty; RaiseChanged(); } }
        public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = !value.IsEmpty; RaiseChanged(); } }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Image Image { get; set; }

        internal bool HasFont { get { return font != null; } }

        internal void RaiseChanged()
        {
            var handler = Changed;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public void Reset()
        {
            font = null;
            foreColor = Color.Empty;
            backColor = Color.Empty;
            RaiseChanged();
        }

        public SizeF CalcTextSize(GraphicsCache cache, string text, int width)
        {
            Graphics g = cache != null ? cache.Graphics : null;
            if (g != null) return g.MeasureString(text ?? "", Font, width);
            Size size = TextRenderer.MeasureText(text ?? "", Font, new Size(width, int.MaxValue), TextFormatFlags.WordBreak);
            return new SizeF(size.Width, size.Height);
        }

        public SizeF CalcTextSize(Graphics g, string text, int width)
        {
            return CalcTextSize(new GraphicsCache(g), text, width);
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            if (cache == null || cache.Graphics == null) return;
            Color color = foreColor.IsEmpty ? SystemColors.GrayText : foreColor;
            using (var brush = new SolidBrush(color))
            using (var format = new StringFormat())
            {
                if (TextOptions.HAlignment == HorzAlignment.Center) format.Alignment = StringAlignment.Center;
                if (TextOptions.HAlignment == HorzAlignment.Far) format.Alignment = StringAlignment.Far;
                cache.Graphics.DrawString(text ?? "", Font, brush, bounds, format);
            }
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, Brush brush)
        {
            if (cache == null || cache.Graphics == null) return;
            cache.Graphics.DrawString(text ?? "", Font, brush, bounds);
        }

        /// <summary>Applies the set font and colours to a control.</summary>
        internal void ApplyTo(Control control)
        {
            if (control == null) return;
            if (font != null) control.Font = font;
            if (!foreColor.IsEmpty) control.ForeColor = foreColor;
            if (!backColor.IsEmpty) control.BackColor = backColor;
        }
    }

    /// <summary>Appearances of a bar item in its states.</summary>
    public partial class StateAppearances
    {
        public StateAppearances()
        {
            Normal = new AppearanceObject();
            Hovered = new AppearanceObject();
            Pressed = new AppearanceObject();
            Disabled = new AppearanceObject();
        }

        public AppearanceObject Normal { get; private set; }
        public AppearanceObject Hovered { get; private set; }
        public AppearanceObject Pressed { get; private set; }
        public AppearanceObject Disabled { get; private set; }
    }

    public partial class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public IFormatProvider Format { get; set; }

        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return "";
            var formattable = value as IFormattable;
            if (formattable != null && !string.IsNullOrEmpty(FormatString))
            {
                try { return formattable.ToString(FormatString, Format); }
                catch (FormatException) { }
            }
            return Convert.ToString(value);
        }
    }

    /// <summary>Image set on a DevExpress control or item.</summary>
    public partial class ImageOptions
    {
        private Image image;

        public event EventHandler Changed;

        public Image Image { get { return image; } set { image = value; var h = Changed; if (h != null) h(this, EventArgs.Empty); } }
        public Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object Images { get; set; }
    }

    internal static class ImageIconConverter
    {
        /// <summary>Makes a 32x32 icon from an image; null when that fails.</summary>
        public static Icon ToIcon(Image image)
        {
            if (image == null) return null;
            try
            {
                using (var bmp = new Bitmap(32, 32, PixelFormat.Format32bppArgb))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.Transparent);
                        g.DrawImage(image, 0, 0, 32, 32);
                    }
                    var ms = new MemoryStream();
                    var w = new BinaryWriter(ms);
                    int xorSize = 32 * 32 * 4, andSize = 32 * 4;
                    w.Write((short)0); w.Write((short)1); w.Write((short)1);
                    w.Write((byte)32); w.Write((byte)32); w.Write((byte)0); w.Write((byte)0);
                    w.Write((short)1); w.Write((short)32); w.Write(40 + xorSize + andSize); w.Write(22);
                    w.Write(40); w.Write(32); w.Write(64); w.Write((short)1); w.Write((short)32);
                    w.Write(0); w.Write(xorSize + andSize); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
                    for (int y = 31; y >= 0; y--)
                    {
                        for (int x = 0; x < 32; x++)
                        {
                            Color c = bmp.GetPixel(x, y);
                            w.Write(c.B); w.Write(c.G); w.Write(c.R); w.Write(c.A);
                        }
                    }
                    w.Write(new byte[andSize]);
                    w.Flush();
                    ms.Position = 0;
                    return new Icon(ms);
                }
            }
            catch (Exception)
            {
                try
                {
                    using (var bmp = new Bitmap(image, 32, 32)) return Icon.FromHandle(bmp.GetHicon());
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Wraps the Graphics a custom-draw event paints on.</summary>
    public partial class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public GraphicsCache(PaintEventArgs e) : this(e != null ? e.Graphics : null) { }

        public Graphics Graphics { get; private set; }

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds)
        {
            if (Graphics != null) Graphics.DrawString(text, font, brush, bounds);
        }

        public void FillRectangle(Brush brush, Rectangle bounds)
        {
            if (Graphics != null) Graphics.FillRectangle(brush, bounds);
        }

        public void FillRectangle(Color color, Rectangle bounds)
        {
            using (var brush = new SolidBrush(color)) FillRectangle(brush, bounds);
        }

        public void Dispose() { }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>What a control's MenuManager is set to (a BarManager).</summary>
    public partial interface IDXMenuManager { }
}

namespace DevExpress.Utils.Svg
{
    public partial class SvgImage { }
}

namespace DevExpress.Utils.VisualEffects
{
    public enum BadgePaintStyle { Default, Critical, Information, Question, Warning }

    /// <summary>Something a badge can be placed by: bounds are in Owner's client coordinates.</summary>
    public partial interface ISupportAdornerElement
    {
        Control Owner { get; }
        Rectangle Bounds { get; }
        bool IsVisible { get; }
        event EventHandler Changed;
    }

    internal static class AdornerTargets
    {
        /// <summary>Bounds of a target element in the coordinates of host (by walking parents).</summary>
        public static bool TryGetBounds(ISupportAdornerElement element, Control host, out Rectangle bounds)
        {
            bounds = Rectangle.Empty;
            if (element == null || host == null || !element.IsVisible) return false;
            Control c = element.Owner;
            if (c == null) return false;
            Rectangle r = element.Bounds;
            while (c != null && c != host)
            {
                if (!c.Visible && c.IsHandleCreated) return false;
                r.Offset(c.Location);
                c = c.Parent;
            }
            if (c != host) return false;
            bounds = r;
            return true;
        }
    }

    /// <summary>Control-based adorner target (used by the stand-in's own controls).</summary>
    internal sealed class ControlAdornerTarget
    {
        private readonly Control control;
        public ControlAdornerTarget(Control control)
        {
            this.control = control;
            control.VisibleChanged += (s, e) => Raise();
            control.LocationChanged += (s, e) => Raise();
            control.SizeChanged += (s, e) => Raise();
        }
        public event EventHandler Changed;
        public Control Owner { get { return control.Parent; } }
        public Rectangle Bounds { get { return control.Bounds; } }
        public bool IsVisible { get { return control.Visible || !control.IsHandleCreated; } }
        private void Raise() { var h = Changed; if (h != null) h(control, EventArgs.Empty); }
    }

    public partial class AdornerElement
    {
        private bool visible = true;
        private ISupportAdornerElement target;

        public bool Visible { get { return visible; } set { visible = value; Update(); } }

        public ISupportAdornerElement TargetElement
        {
            get { return target; }
            set
            {
                if (target != null) target.Changed -= OnTargetChanged;
                target = value;
                if (target != null) target.Changed += OnTargetChanged;
                Update();
            }
        }

        public AdornerUIManager Manager { get; internal set; }
        public object Tag { get; set; }

        private void OnTargetChanged(object sender, EventArgs e) { Update(); }

        internal virtual void Update() { }
        internal virtual void Detach() { }
    }

    public partial class BadgeProperties
    {
        private string text = "";
        private BadgePaintStyle? paintStyle;
        private ContentAlignment? location;
        private Point? offset;

        public event EventHandler Changed;

        public string Text { get { return text; } set { text = value ?? ""; Raise(); } }
        public BadgePaintStyle? PaintStyle { get { return paintStyle; } set { paintStyle = value; Raise(); } }
        public ContentAlignment? Location { get { return location; } set { location = value; Raise(); } }
        public Point? Offset { get { return offset; } set { offset = value; Raise(); } }
        public Padding? TextMargin { get; set; }
        public Image Image { get; set; }
        public DefaultBoolean AllowGlyphSkinning { get; set; }

        private void Raise() { var h = Changed; if (h != null) h(this, EventArgs.Empty); }
    }

    /// <summary>Shows Properties.Text in a small label at a corner of its TargetElement while Visible.</summary>
    public partial class Badge : AdornerElement
    {
        private Label label;

        public Badge()
        {
            Properties = new BadgeProperties();
            Properties.Changed += (s, e) => Update();
        }

        public BadgeProperties Properties { get; private set; }

        /// <summary>The label that shows the badge (null until it is first shown).</summary>
        public Label DisplayLabel { get { return label; } }

        internal override void Update()
        {
            Control host = Manager != null ? Manager.Host : null;
            Rectangle target;
            if (!Visible || host == null || host.IsDisposed || !AdornerTargets.TryGetBounds(TargetElement, host, out target))
            {
                if (label != null) label.Visible = false;
                return;
            }
            if (label == null)
            {
                label = new Label
                {
                    AutoSize = true,
                    ForeColor = Color.White,
                    Font = new Font(Control.DefaultFont.FontFamily, 7.5f, FontStyle.Bold),
                    Padding = new Padding(2, 0, 2, 0),
                    TextAlign = ContentAlignment.MiddleCenter,
                    Name = "badge"
                };
            }
            label.BackColor = StyleColor(Properties.PaintStyle ?? BadgePaintStyle.Default);
            label.Text = Properties.Text;
            if (label.Parent != host) host.Controls.Add(label);
            Size size = label.PreferredSize;
            ContentAlignment align = Properties.Location ?? ContentAlignment.TopRight;
            int x, y;
            switch (align)
            {
                case ContentAlignment.TopLeft: case ContentAlignment.MiddleLeft: case ContentAlignment.BottomLeft:
                    x = target.Left - size.Width / 2; break;
                case ContentAlignment.TopCenter: case ContentAlignment.MiddleCenter: case ContentAlignment.BottomCenter:
                    x = target.Left + (target.Width - size.Width) / 2; break;
                default:
                    x = target.Right - size.Width / 2 - 2; break;
            }
            switch (align)
            {
                case ContentAlignment.MiddleLeft: case ContentAlignment.MiddleCenter: case ContentAlignment.MiddleRight:
                    y = target.Top + (target.Height - size.Height) / 2; break;
                case ContentAlignment.BottomLeft: case ContentAlignment.BottomCenter: case ContentAlignment.BottomRight:
                    y = target.Bottom - size.Height / 2; break;
                default:
                    y = target.Top - size.Height / 3; break;
            }
            if (Properties.Offset.HasValue) { x += Properties.Offset.Value.X; y += Properties.Offset.Value.Y; }
            x = Math.Max(0, Math.Min(x, Math.Max(0, host.ClientSize.Width - size.Width)));
            y = Math.Max(0, y);
            label.Location = new Point(x, y);
            int index = host.Controls.GetChildIndex(label);
            for (int i = 0; i < index; i++)
            {
                if (host.Controls[i].Name != "badge") { label.BringToFront(); break; }
            }
            label.Visible = true;
        }

        internal override void Detach()
        {
            if (label != null && label.Parent != null) label.Parent.Controls.Remove(label);
        }

        private static Color StyleColor(BadgePaintStyle style)
        {
            switch (style)
            {
                case BadgePaintStyle.Critical: return Color.FromArgb(220, 40, 40);
                case BadgePaintStyle.Information: return Color.FromArgb(40, 110, 210);
                case BadgePaintStyle.Question: return Color.FromArgb(120, 80, 200);
                case BadgePaintStyle.Warning: return Color.FromArgb(230, 150, 20);
                default: return Color.FromArgb(90, 90, 90);
            }
        }
    }

    public partial class AdornerElementCollection : IEnumerable<AdornerElement>
    {
        private readonly AdornerUIManager owner;
        private readonly List<AdornerElement> items = new List<AdornerElement>();

        internal AdornerElementCollection(AdornerUIManager owner) { this.owner = owner; }

        public int Count { get { return items.Count; } }
        public AdornerElement this[int index] { get { return items[index]; } }

        public void Add(AdornerElement element)
        {
            if (element == null || items.Contains(element)) return;
            items.Add(element);
            element.Manager = owner;
            element.Update();
        }

        public void AddRange(AdornerElement[] elements)
        {
            foreach (AdornerElement e in elements) Add(e);
        }

        public bool Remove(AdornerElement element)
        {
            if (!items.Remove(element)) return false;
            element.Detach();
            element.Manager = null;
            return true;
        }

        public void Clear()
        {
            foreach (AdornerElement e in items.ToArray()) Remove(e);
        }

        public bool Contains(AdornerElement element) { return items.Contains(element); }

        public IEnumerator<AdornerElement> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>Holds badges; places them over its Owner (or the first target's form).</summary>
    public partial class AdornerUIManager : Component, ISupportInitialize
    {
        private ContainerControl owner;
        private readonly HashSet<Control> watched = new HashSet<Control>();
        private bool updating;

        public AdornerUIManager() { Elements = new AdornerElementCollection(this); }
        public AdornerUIManager(IContainer container) : this() { if (container != null) container.Add(this); }

        public AdornerElementCollection Elements { get; private set; }

        public ContainerControl Owner
        {
            get { return owner; }
            set { owner = value; Watch(value); UpdateAll(); }
        }

        internal Control Host
        {
            get
            {
                if (owner != null) return owner;
                foreach (AdornerElement e in Elements)
                {
                    if (e.TargetElement != null && e.TargetElement.Owner != null)
                    {
                        Form f = e.TargetElement.Owner.FindForm();
                        if (f != null) { Watch(f); return f; }
                    }
                }
                return null;
            }
        }

        public void BeginInit() { }
        public void EndInit() { UpdateAll(); }

        /// <summary>Re-places every badge (also done when the owner or a target's strip lays out).</summary>
        public void UpdateAll()
        {
            if (updating) return;
            updating = true;
            try
            {
                foreach (AdornerElement e in Elements)
                {
                    if (e.TargetElement != null) Watch(e.TargetElement.Owner);
                    e.Update();
                }
            }
            finally { updating = false; }
        }

        private void Watch(Control c)
        {
            if (c == null || !watched.Add(c)) return;
            c.Layout += (s, e) => UpdateAll();
            c.SizeChanged += (s, e) => UpdateAll();
            c.VisibleChanged += (s, e) => UpdateAll();
        }
    }
}
