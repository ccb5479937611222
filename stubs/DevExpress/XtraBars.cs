// Stands in for DevExpress WinForms (DevExpress.XtraBars): bars as ToolStrips, items as tool strip and menu items, PopupMenu as a ContextMenuStrip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.VisualEffects;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    [Flags]
    public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8 }

    public partial class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public partial class BarItemImageOptions : ImageOptions
    {
        public Image LargeImage { get; set; }
    }

    public partial class BarItemLink
    {
        internal BarItemLink(LinkPersistInfo info) { Info = info; }
        internal LinkPersistInfo Info { get; }
        public BarItem Item => Info.Item;
        public bool BeginGroup { get => Info.BeginGroup; set => Info.BeginGroup = value; }
    }

    // One link of a bar, sub-menu or popup menu to an item.
    public partial class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; Link = new BarItemLink(this); }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item) { PaintStyle = paintStyle; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, bool beginGroup, BarItemPaintStyle paintStyle) : this(item, beginGroup) { PaintStyle = paintStyle; }

        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemLink Link { get; }
    }

    public partial class LinksInfo : NotifyingCollection<LinkPersistInfo>
    {
        internal static BarItemLink AddLink(LinksInfo links, BarItem item)
        {
            var info = new LinkPersistInfo(item);
            links.Add(info);
            return info.Link;
        }
    }

    // Makes the tool strip items of links; each BarItem keeps track of the tool strip items that show it.
    internal static class LinkBuilder
    {
        public static void Fill(ToolStripItemCollection target, LinksInfo links, bool inMenu, int depth)
        {
            Forget(target);
            target.Clear();
            if (depth > 8) return;
            foreach (LinkPersistInfo info in links.Where(i => i.Item != null))
            {
                if (info.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(info.Item.CreateView(inMenu, info.Link, depth));
            }
        }

        public static void Forget(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                if (item is ToolStripDropDownItem dropDown && dropDown.HasDropDownItems) Forget(dropDown.DropDownItems);
                (item.Tag as BarItem)?.Views.Remove(item);
            }
        }
    }

    // A command shown in bars and menus; Caption, Visibility, Enabled and ItemAppearance.Normal apply wherever it shows.
    public partial class BarItem : ISupportAdornerElement
    {
        private string caption = "";
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private bool enabled = true;
        private EventHandler changed;

        public BarItem()
        {
            ImageOptions.Changed += (s, e) => UpdateViews();
            ItemAppearance.Normal.Changed += (s, e) => UpdateViews();
        }

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;

        public string Caption { get => caption; set { caption = value ?? ""; UpdateViews(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; UpdateViews(); } }
        public bool Enabled { get => enabled; set { enabled = value; UpdateViews(); } }
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string Hint { get; set; }
        public object Tag { get; set; }
        public BarManager Manager { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public StateAppearances ItemAppearance { get; } = new StateAppearances();
        public BarItemPaintStyle PaintStyle { get; set; }
        public Image Glyph { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        internal List<ToolStripItem> Views { get; } = new List<ToolStripItem>();

        // Raises ItemPress and ItemClick, as a click on the item does.
        public void PerformClick() => RaiseClick(null);

        internal void RaiseClick(BarItemLink link)
        {
            var e = new ItemClickEventArgs(this, link);
            ItemPress?.Invoke(this, e);
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
        }

        internal ToolStripItem CreateView(bool inMenu, BarItemLink link, int depth)
        {
            ToolStripItem view = CreateToolItem(inMenu, link, depth);
            view.Tag = this;
            Views.Add(view);
            UpdateView(view);
            return view;
        }

        protected virtual ToolStripItem CreateToolItem(bool inMenu, BarItemLink link, int depth)
        {
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += (s, e) => RaiseClick(link);
            return item;
        }

        private void UpdateViews()
        {
            Views.ForEach(UpdateView);
            changed?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateView(ToolStripItem view)
        {
            view.Text = caption;
            view.Image = ImageOptions.Image;
            view.DisplayStyle = view.Image != null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            view.Available = visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime;
            view.Enabled = enabled;
            view.ToolTipText = Hint;
            view.BackColor = ItemAppearance.Normal.BackColor;
            view.ForeColor = ItemAppearance.Normal.ForeColor;
            if (view.Owner is ToolStripDropDown shown && shown.Visible) shown.Size = shown.GetPreferredSize(Size.Empty);
        }

        // a badge is placed by the item's button in a bar (not by its menu items)
        private ToolStripItem BarView => Views.FirstOrDefault(v => v.Owner != null && !(v.Owner is ToolStripDropDown));
        Control ISupportAdornerElement.Owner => BarView?.Owner;
        Rectangle ISupportAdornerElement.Bounds => BarView?.Bounds ?? Rectangle.Empty;
        bool ISupportAdornerElement.IsVisible => BarView?.Available == true;
        event EventHandler ISupportAdornerElement.Changed { add => changed += value; remove => changed -= value; }
    }

    public partial class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }
    }

    // A sub-menu: its links drop down from it; opening it raises ItemPress and ItemClick.
    public partial class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo.Changed += (s, e) =>
            {
                foreach (ToolStripDropDownItem v in Views.OfType<ToolStripDropDownItem>().ToList()) LinkBuilder.Fill(v.DropDownItems, LinksPersistInfo, true, 1);
            };
        }

        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarItemLink AddItem(BarItem item) => LinksInfo.AddLink(LinksPersistInfo, item);

        protected override ToolStripItem CreateToolItem(bool inMenu, BarItemLink link, int depth)
        {
            ToolStripDropDownItem item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            LinkBuilder.Fill(item.DropDownItems, LinksPersistInfo, true, depth + 1);
            item.DropDownOpening += (s, e) => RaiseClick(link);
            return item;
        }
    }

    public partial class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
        public bool DrawSizeGrip { get; set; }
    }

    // A toolbar, shown as a ToolStrip in the manager's dock control for its DockStyle.
    public partial class Bar
    {
        public Bar() { LinksPersistInfo.Changed += (s, e) => Manager?.Rebuild(); }

        public Bar(BarManager manager, string name) : this() { BarName = Text = name; manager?.Bars.Add(this); }

        public string BarName { get; set; } = "";
        public string Text { get; set; } = "";
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public int Offset { get; set; }
        public bool Visible { get; set; } = true;
        public BarOptions OptionsBar { get; } = new BarOptions();
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarManager Manager { get; internal set; }

        // The ToolStrip that shows the bar (null until the manager has a form).
        public ToolStrip Strip { get; private set; }

        public BarItemLink AddItem(BarItem item) => LinksInfo.AddLink(LinksPersistInfo, item);

        internal ToolStrip Build()
        {
            Strip = Strip ?? new BarStrip { GripStyle = ToolStripGripStyle.Hidden, Name = BarName };
            bool vertical = DockStyle == BarDockStyle.Left || DockStyle == BarDockStyle.Right;
            Strip.LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
            Strip.Dock = DockStyle == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left : DockStyle == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right
                : DockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : System.Windows.Forms.DockStyle.Top;
            LinkBuilder.Fill(Strip.Items, LinksPersistInfo, false, 0);
            Strip.Visible = Visible;
            return Strip;
        }
    }

    // A bar's ToolStrip; it paints the badges of its items after the items.
    internal sealed class BarStrip : ToolStrip, IAdornerHost
    {
        public event PaintEventHandler PaintAdorners;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PaintAdorners?.Invoke(this, e);
        }
    }

    public partial class Bars : NotifyingCollection<Bar>
    {
        private readonly BarManager owner;
        internal Bars(BarManager owner) { this.owner = owner; Changed += (s, e) => owner.Rebuild(); }
        protected override void OnAdded(Bar item) => item.Manager = owner;
        protected override void OnRemoved(Bar item) { item.Strip?.Parent?.Controls.Remove(item.Strip); item.Manager = null; }
    }

    public partial class BarItems : NotifyingCollection<BarItem>
    {
        private readonly BarManager owner;
        internal BarItems(BarManager owner) { this.owner = owner; }
        protected override void OnAdded(BarItem item) => item.Manager = owner;
    }

    // The area at one side of the form where the manager puts the bars docked there.
    public partial class BarDockControl : Control
    {
        private BarManager manager;
        public BarDockControl() { CausesValidation = false; }
        public BarManager Manager { get => manager; set { manager = value; if (value != null && !value.DockControls.Contains(this)) value.DockControls.Add(this); } }
    }

    public partial class BarDockControls : NotifyingCollection<BarDockControl>
    {
        private readonly BarManager owner;
        internal BarDockControls(BarManager owner) { this.owner = owner; Changed += (s, e) => owner.Rebuild(); }
        protected override void OnAdded(BarDockControl item) { if (item.Manager != owner) item.Manager = owner; }
    }

    // Owns the bars and items of a form and shows the bars on it.
    public partial class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        private Control form;
        private int initCount;

        public BarManager()
        {
            Bars = new Bars(this);
            Items = new BarItems(this);
            DockControls = new BarDockControls(this);
        }

        public BarManager(IContainer container) : this() { container?.Add(this); }

        public event ItemClickEventHandler ItemClick;

        public Bars Bars { get; }
        public BarItems Items { get; }
        public BarDockControls DockControls { get; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public object Images { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public Control Form { get => form; set { form = value; Rebuild(); } }

        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0) initCount--; Rebuild(); }

        internal void RaiseItemClick(ItemClickEventArgs e) => ItemClick?.Invoke(this, e);

        // Builds a ToolStrip per bar and puts it into the dock control of its side (else onto the form).
        internal void Rebuild()
        {
            if (initCount > 0 || form == null) return;
            var docked = Bars.Where(b => b.DockStyle != BarDockStyle.None && b.DockStyle != BarDockStyle.Standalone).ToList();
            docked.ForEach(b => b.Build());
            foreach (IGrouping<Control, Bar> side in docked.GroupBy(b => (Control)DockControls.FirstOrDefault(d => d.Dock == b.Strip.Dock && !d.IsDisposed) ?? form))
            {
                Control host = side.Key;
                host.SuspendLayout();
                foreach (Bar bar in side.OrderByDescending(b => b.DockRow).ThenByDescending(b => b.DockCol))
                {
                    if (bar.Strip.Parent != host) host.Controls.Add(bar.Strip);
                    bar.Strip.SendToBack();
                }
                host.ResumeLayout(true);
                if (!(host is BarDockControl dock)) continue;
                bool vertical = dock.Dock == DockStyle.Left || dock.Dock == DockStyle.Right;
                int size = side.Where(b => b.Visible).Sum(b => vertical ? b.Strip.PreferredSize.Width : b.Strip.PreferredSize.Height);
                if (vertical) dock.Width = size;
                else dock.Height = size;
            }
        }
    }

    // A context menu of item links, shown at a screen point.
    public partial class PopupMenu : Component, ISupportInitialize
    {
        private bool dirty = true;

        public PopupMenu() { LinksPersistInfo.Changed += (s, e) => dirty = true; }

        public PopupMenu(IContainer container) : this() { container?.Add(this); }

        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarManager Manager { get; set; }
        public string Name { get; set; } = "";
        public bool Opened => DisplayMenu?.Visible == true;

        // The ContextMenuStrip the menu shows as (null before the first ShowPopup).
        public ContextMenuStrip DisplayMenu { get; private set; }

        public BarItemLink AddItem(BarItem item) => LinksInfo.AddLink(LinksPersistInfo, item);
        public void BeginInit() { }
        public void EndInit() => dirty = true;

        public void ShowPopup(Point screenPoint)
        {
            if (DisplayMenu == null)
            {
                DisplayMenu = new ContextMenuStrip();
                DisplayMenu.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            }
            if (dirty) LinkBuilder.Fill(DisplayMenu.Items, LinksPersistInfo, true, 0);
            dirty = false;
            try { DisplayMenu.Show(screenPoint); }
            catch (Exception) { }
            Popup?.Invoke(this, EventArgs.Empty);
        }

        public void ShowPopup(BarManager manager, Point screenPoint) { Manager = manager ?? Manager; ShowPopup(screenPoint); }
        public void HidePopup() { if (Opened) DisplayMenu.Close(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && DisplayMenu != null) { LinkBuilder.Forget(DisplayMenu.Items); DisplayMenu.Dispose(); DisplayMenu = null; }
            base.Dispose(disposing);
        }
    }
}
