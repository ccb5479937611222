// Stands in for DevExpress WinForms (DevExpress.Utils and its Drawing, VisualEffects namespaces), over System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    // A list that tells when it changes: the base of the stand-in's collections.
    public partial class NotifyingCollection<T> : Collection<T>
    {
        internal event EventHandler Changed;
        public void AddRange(T[] items) { foreach (T item in items) Add(item); }
        protected virtual void OnAdded(T item) { }
        protected virtual void OnRemoved(T item) { }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnAdded(item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { T item = this[index]; base.RemoveItem(index); OnRemoved(item); Changed?.Invoke(this, EventArgs.Empty); }

        protected override void ClearItems()
        {
            var old = new List<T>(this);
            base.ClearItems();
            old.ForEach(OnRemoved);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }

    // Font and colours of a control (or a part of it); the owner applies what is set.
    public partial class AppearanceObject
    {
        private Font font;
        private Color backColor;

        public event EventHandler Changed;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public Font Font { get => font ?? Control.DefaultFont; set { font = value; RaiseChanged(); } }
        public Color ForeColor { get; set; }
        public Color BackColor { get => backColor; set { backColor = value; RaiseChanged(); } }
        private void RaiseChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public SizeF CalcTextSize(GraphicsCache cache, string text, int width) => cache.Graphics.MeasureString(text ?? "", Font, width);

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            using (var brush = new SolidBrush(ForeColor)) cache.Graphics.DrawString(text ?? "", Font, brush, bounds);
        }
    }

    // Appearances of a bar item in its states.
    public partial class StateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    internal static class ImageIconConverter
    {
        // A 32x32 icon made from the image, or null when that fails.
        public static Icon ToIcon(Image image)
        {
            try { return image == null ? null : Icon.FromHandle(new Bitmap(image, 32, 32).GetHicon()); }
            catch (Exception) { return null; }
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    // The Graphics a custom-draw event paints on.
    public partial class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
    }
}

namespace DevExpress.Utils.VisualEffects
{
    public enum BadgePaintStyle { Critical }

    // What a badge can be placed by (a bar item): Bounds are in Owner's client coordinates.
    public partial interface ISupportAdornerElement
    {
        Control Owner { get; }
        Rectangle Bounds { get; }
        bool IsVisible { get; }
        event EventHandler Changed;
    }

    // A control that paints the adorners placed on it after its own content (a bar's tool strip).
    internal interface IAdornerHost
    {
        event PaintEventHandler PaintAdorners;
    }

    public partial class AdornerElement
    {
        private bool visible = true;
        private ISupportAdornerElement target;
        private Control host;

        public bool Visible { get => visible; set { visible = value; Update(); } }
        internal AdornerUIManager Manager { get; set; }

        public ISupportAdornerElement TargetElement
        {
            get => target;
            set
            {
                if (target != null) target.Changed -= OnTargetChanged;
                target = value;
                if (target != null) target.Changed += OnTargetChanged;
                Update();
            }
        }

        private void OnTargetChanged(object sender, EventArgs e) => Update();

        // Hooks the painting of the target's owner and has it repainted.
        internal void Update()
        {
            Control owner = target?.Owner;
            if (owner != host)
            {
                if (host is IAdornerHost oldHost) oldHost.PaintAdorners -= OnHostPaint;
                host = owner;
                if (host is IAdornerHost newHost) newHost.PaintAdorners += OnHostPaint;
            }
            host?.Invalidate();
        }

        private void OnHostPaint(object sender, PaintEventArgs e)
        {
            if (Visible && Manager != null && target?.IsVisible == true) Paint(e.Graphics, target.Bounds, host.ClientRectangle);
        }

        internal virtual void Paint(Graphics g, Rectangle target, Rectangle area) { }
    }

    public partial class BadgeProperties
    {
        private string text = "";
        internal event EventHandler Changed;
        public string Text { get => text; set { text = value ?? ""; Changed?.Invoke(this, EventArgs.Empty); } }
        public BadgePaintStyle? PaintStyle { get; set; }
        public ContentAlignment? Location { get; set; }
    }

    // Shows Properties.Text in a small coloured box at a corner of its TargetElement while Visible.
    public partial class Badge : AdornerElement
    {
        private static readonly Font BadgeFont = new Font(Control.DefaultFont.FontFamily, 7f, FontStyle.Bold);

        public Badge() { Properties.Changed += (s, e) => Update(); }

        public BadgeProperties Properties { get; } = new BadgeProperties();

        internal override void Paint(Graphics g, Rectangle target, Rectangle area)
        {
            Size size = TextRenderer.MeasureText(Properties.Text, BadgeFont, Size.Empty, TextFormatFlags.NoPadding);
            size = new Size(Math.Max(size.Width + 4, size.Height), size.Height);
            string align = (Properties.Location ?? ContentAlignment.TopRight).ToString();
            int x = align.EndsWith("Left") ? target.Left : align.EndsWith("Center") ? target.Left + (target.Width - size.Width) / 2 : target.Right - size.Width;
            int y = align.StartsWith("Top") ? target.Top : align.StartsWith("Middle") ? target.Top + (target.Height - size.Height) / 2 : target.Bottom - size.Height;
            var box = new Rectangle(Math.Max(area.Left, Math.Min(x, area.Right - size.Width)), Math.Max(area.Top, y), size.Width, size.Height);
            using (var brush = new SolidBrush(Properties.PaintStyle == BadgePaintStyle.Critical ? Color.FromArgb(220, 40, 40) : Color.FromArgb(40, 110, 210)))
                g.FillRectangle(brush, box);
            TextRenderer.DrawText(g, Properties.Text, BadgeFont, box, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
        }
    }

    public partial class AdornerElementCollection : NotifyingCollection<AdornerElement>
    {
        private readonly AdornerUIManager owner;
        internal AdornerElementCollection(AdornerUIManager owner) { this.owner = owner; }
        protected override void OnAdded(AdornerElement item) { item.Manager = owner; item.Update(); }
        protected override void OnRemoved(AdornerElement item) { item.Manager = null; item.Update(); }
    }

    // Holds a form's badges; a badge shows (painted over its target) while it is in Elements and Visible.
    public partial class AdornerUIManager : Component
    {
        public AdornerUIManager(IContainer container) { Elements = new AdornerElementCollection(this); container?.Add(this); }
        public AdornerElementCollection Elements { get; }
    }
}
