// Stands in for DevExpress WinForms (DevExpress.XtraBars): bars as ToolStrips, items as tool strip / menu items, PopupMenu as a ContextMenuStrip.
using System;
using System.Collections;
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
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarStaticItemSize { None, Content, Spring }

    [Flags]
    public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8, KeyTip = 16, ImageIndex = 32 }

    public partial class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public partial class BarItemImageOptions : ImageOptions
    {
        public Image LargeImage { get; set; }
        public Image DisabledImage { get; set; }
        public int LargeImageIndex { get; set; } = -1;
    }

    public partial class BarItemLink
    {
        private readonly LinkPersistInfo info;

        internal BarItemLink(LinkPersistInfo info) { this.info = info; }

        public BarItem Item { get { return info.Item; } }
        public bool BeginGroup { get { return info.BeginGroup; } set { info.BeginGroup = value; } }
        public string Caption { get { return Item != null ? Item.Caption : ""; } }
        public BarItemPaintStyle PaintStyle { get { return info.PaintStyle; } set { info.PaintStyle = value; } }
    }

    /// <summary>One link of a bar, sub-menu or popup menu to an item.</summary>
    public partial class LinkPersistInfo
    {
        private BarItemLink link;
        private bool beginGroup;

        public LinkPersistInfo(BarItem item) { Item = item; }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; this.beginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) { Item = item; UserDefine = userDefine; PaintStyle = paintStyle; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, bool beginGroup, BarItemPaintStyle paintStyle) : this(userDefine, item, paintStyle) { this.beginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup) : this(item, beginGroup) { UserDefine = userDefine; Caption = caption; }

        internal event EventHandler Changed;

        public BarItem Item { get; private set; }
        public BarLinkUserDefines UserDefine { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public string Caption { get; set; }
        public bool BeginGroup { get { return beginGroup; } set { beginGroup = value; var h = Changed; if (h != null) h(this, EventArgs.Empty); } }
        public BarItemLink Link { get { return link ?? (link = new BarItemLink(this)); } }
    }

    public partial class LinksInfo : IEnumerable<LinkPersistInfo>
    {
        private readonly List<LinkPersistInfo> items = new List<LinkPersistInfo>();

        internal event EventHandler Changed;

        public int Count { get { return items.Count; } }
        public LinkPersistInfo this[int index] { get { return items[index]; } }

        public int Add(LinkPersistInfo info)
        {
            items.Add(info);
            info.Changed += OnChanged;
            OnChanged(this, EventArgs.Empty);
            return items.Count - 1;
        }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo i in infos) { items.Add(i); i.Changed += OnChanged; }
            OnChanged(this, EventArgs.Empty);
        }

        public void Insert(int index, LinkPersistInfo info)
        {
            items.Insert(index, info);
            info.Changed += OnChanged;
            OnChanged(this, EventArgs.Empty);
        }

        public void Remove(LinkPersistInfo info)
        {
            if (items.Remove(info)) { info.Changed -= OnChanged; OnChanged(this, EventArgs.Empty); }
        }

        public void Clear()
        {
            foreach (LinkPersistInfo i in items) i.Changed -= OnChanged;
            items.Clear();
            OnChanged(this, EventArgs.Empty);
        }

        private void OnChanged(object sender, EventArgs e) { var h = Changed; if (h != null) h(this, EventArgs.Empty); }

        public IEnumerator<LinkPersistInfo> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>The links of a bar, sub-menu or popup menu, as items (ItemLinks.Add(item)).</summary>
    public partial class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly LinksInfo links;

        internal BarItemLinkCollection(LinksInfo links) { this.links = links; }

        public int Count { get { return links.Count; } }
        public BarItemLink this[int index] { get { return links[index].Link; } }

        public BarItemLink Add(BarItem item) { return Add(item, false); }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var info = new LinkPersistInfo(item, beginGroup);
            links.Add(info);
            return info.Link;
        }

        public void AddRange(BarItem[] items) { foreach (BarItem i in items) Add(i); }

        public void Remove(BarItemLink link)
        {
            LinkPersistInfo info = links.FirstOrDefault(i => i.Link == link);
            if (info != null) links.Remove(info);
        }

        public void Clear() { links.Clear(); }

        public IEnumerator<BarItemLink> GetEnumerator() { return links.Select(i => i.Link).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Makes tool strip items for links (each item keeps track of the tool strip items that show it).</summary>
    internal static class LinkBuilder
    {
        public static void Fill(ToolStripItemCollection target, LinksInfo links, bool inMenu, int depth)
        {
            Forget(target);
            target.Clear();
            if (depth > 8) return;
            foreach (LinkPersistInfo info in links)
            {
                if (info.Item == null) continue;
                if (info.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(info.Item.CreateView(inMenu, info.Link, depth));
            }
        }

        public static void Forget(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                var dropDown = item as ToolStripDropDownItem;
                if (dropDown != null && dropDown.HasDropDownItems) Forget(dropDown.DropDownItems);
                var barItem = item.Tag as BarItem;
                if (barItem != null) barItem.ForgetView(item);
            }
        }
    }

    /// <summary>A command shown in bars and menus: Caption, Visibility, ItemAppearance apply to every place it shows.</summary>
    public partial class BarItem : ISupportAdornerElement
    {
        private readonly List<ToolStripItem> views = new List<ToolStripItem>();
        private string caption = "";
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private bool enabled = true;
        private string hint;

        public BarItem()
        {
            ImageOptions = new BarItemImageOptions();
            ImageOptions.Changed += (s, e) => UpdateViews();
            ItemAppearance = new StateAppearances();
            ItemAppearance.Normal.Changed += (s, e) => UpdateViews();
        }

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;
#pragma warning disable 67 // no double click in the stand-in
        public event ItemClickEventHandler ItemDoubleClick;
#pragma warning restore 67

        public string Caption { get { return caption; } set { caption = value ?? ""; UpdateViews(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; UpdateViews(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; UpdateViews(); } }
        public string Hint { get { return hint; } set { hint = value; UpdateViews(); } }
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public BarManager Manager { get; set; }
        public BarItemImageOptions ImageOptions { get; private set; }
        public StateAppearances ItemAppearance { get; private set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public Keys ItemShortcut { get; set; }
        public string Description { get; set; }
        public Image Glyph { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }
        public Image LargeGlyph { get { return ImageOptions.LargeImage; } set { ImageOptions.LargeImage = value; } }
        public int ImageIndex { get { return ImageOptions.ImageIndex; } set { ImageOptions.ImageIndex = value; } }

        /// <summary>Raises ItemPress and ItemClick, as a click on the item does.</summary>
        public void PerformClick() { RaiseClick(null); }

        internal void RaiseClick(BarItemLink link)
        {
            var e = new ItemClickEventArgs(this, link);
            var press = ItemPress;
            if (press != null) press(this, e);
            var click = ItemClick;
            if (click != null) click(this, e);
            if (Manager != null) Manager.RaiseItemClick(e);
        }

        internal ToolStripItem CreateView(bool inMenu, BarItemLink link, int depth)
        {
            ToolStripItem view = CreateToolItem(inMenu, link, depth);
            view.Tag = this;
            views.Add(view);
            UpdateView(view);
            return view;
        }

        protected virtual ToolStripItem CreateToolItem(bool inMenu, BarItemLink link, int depth)
        {
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += (s, e) => RaiseClick(link);
            return item;
        }

        internal void ForgetView(ToolStripItem view) { views.Remove(view); }

        internal IList<ToolStripItem> Views { get { return views; } }

        protected void UpdateViews()
        {
            foreach (ToolStripItem v in views) UpdateView(v);
            var h = changed;
            if (h != null) h(this, EventArgs.Empty);
        }

        protected virtual void UpdateView(ToolStripItem view)
        {
            view.Text = caption;
            view.Image = ImageOptions.Image;
            view.DisplayStyle = ImageOptions.Image != null && (PaintStyle != BarItemPaintStyle.Caption || view is ToolStripMenuItem)
                ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            view.Available = visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime;
            view.Enabled = enabled;
            view.ToolTipText = hint;
            AppearanceObject normal = ItemAppearance.Normal;
            view.BackColor = normal.BackColor;
            view.ForeColor = normal.ForeColor;
            if (normal.HasFont) view.Font = normal.Font;
        }

        // ISupportAdornerElement: a badge is placed by the item's button in a bar
        private EventHandler changed;

        private ToolStripItem BarView
        {
            get { return views.FirstOrDefault(v => v.Owner != null && !(v.Owner is ToolStripDropDown)); }
        }

        Control ISupportAdornerElement.Owner { get { ToolStripItem v = BarView; return v != null ? v.Owner : null; } }
        Rectangle ISupportAdornerElement.Bounds { get { ToolStripItem v = BarView; return v != null ? v.Bounds : Rectangle.Empty; } }
        bool ISupportAdornerElement.IsVisible { get { ToolStripItem v = BarView; return v != null && v.Available; } }
        event EventHandler ISupportAdornerElement.Changed { add { changed += value; } remove { changed -= value; } }
    }

    public partial class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Caption = caption; if (manager != null) manager.Items.Add(this); }

        public BarButtonStyle ButtonStyle { get; set; }
        public bool Down { get; set; }
        public bool AllowAllUp { get; set; }
        public int GroupIndex { get; set; }
    }

    public partial class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; }
        public int Width { get; set; }
        public StringAlignment TextAlignment { get; set; }

        protected override ToolStripItem CreateToolItem(bool inMenu, BarItemLink link, int depth)
        {
            return new ToolStripLabel();
        }
    }

    /// <summary>A sub-menu: its links drop down from it; opening it raises ItemPress and ItemClick.</summary>
    public partial class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo = new LinksInfo();
            ItemLinks = new BarItemLinkCollection(LinksPersistInfo);
            LinksPersistInfo.Changed += (s, e) => RefillViews();
        }

        public BarSubItem(BarManager manager, string caption) : this()
        {
            Caption = caption;
            if (manager != null) manager.Items.Add(this);
        }

        public LinksInfo LinksPersistInfo { get; private set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public BarItemPaintStyle MenuAppearance { get; set; }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { ItemLinks.AddRange(items); }
        public void ClearLinks() { ItemLinks.Clear(); }

        protected override ToolStripItem CreateToolItem(bool inMenu, BarItemLink link, int depth)
        {
            ToolStripDropDownItem item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            LinkBuilder.Fill(item.DropDownItems, LinksPersistInfo, true, depth + 1);
            item.DropDownOpening += (s, e) => RaiseClick(link);
            return item;
        }

        private void RefillViews()
        {
            foreach (ToolStripItem v in Views.ToArray())
            {
                var dropDown = v as ToolStripDropDownItem;
                if (dropDown != null) LinkBuilder.Fill(dropDown.DropDownItems, LinksPersistInfo, true, 1);
            }
        }
    }

    public partial class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowDelete { get; set; }
        public bool AllowRename { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool DrawBorder { get; set; } = true;
        public bool DrawSizeGrip { get; set; }
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool RotateWhenVertical { get; set; } = true;
        public bool Hidden { get; set; }
    }

    /// <summary>A toolbar: shown as a ToolStrip in the manager's dock control for its DockStyle.</summary>
    public partial class Bar
    {
        private bool visible = true;

        public Bar()
        {
            OptionsBar = new BarOptions();
            LinksPersistInfo = new LinksInfo();
            ItemLinks = new BarItemLinkCollection(LinksPersistInfo);
            LinksPersistInfo.Changed += (s, e) => { if (Manager != null) Manager.Rebuild(); };
        }

        public Bar(BarManager manager) : this() { if (manager != null) manager.Bars.Add(this); }
        public Bar(BarManager manager, string name) : this(manager) { BarName = name; Text = name; }

        public string BarName { get; set; } = "";
        public string Text { get; set; } = "";
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public int Offset { get; set; }
        public BarOptions OptionsBar { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public BarManager Manager { get; internal set; }
        public bool Visible { get { return visible; } set { visible = value; if (Strip != null) Strip.Visible = value; } }
        public bool IsMainMenu { get { return Manager != null && Manager.MainMenu == this; } }
        public bool IsStatusBar { get { return Manager != null && Manager.StatusBar == this; } }

        /// <summary>The ToolStrip that shows this bar (null until the manager's form is known).</summary>
        public ToolStrip Strip { get; private set; }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { ItemLinks.AddRange(items); }
        public void ClearLinks() { ItemLinks.Clear(); }

        internal ToolStrip Build()
        {
            if (Strip == null)
            {
                Strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Stretch = true, Name = string.IsNullOrEmpty(BarName) ? "bar" : BarName };
            }
            bool vertical = DockStyle == BarDockStyle.Left || DockStyle == BarDockStyle.Right;
            Strip.LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
            Strip.Dock = vertical ? (DockStyle == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left : System.Windows.Forms.DockStyle.Right)
                : DockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : System.Windows.Forms.DockStyle.Top;
            Strip.SuspendLayout();
            LinkBuilder.Fill(Strip.Items, LinksPersistInfo, false, 0);
            Strip.ResumeLayout();
            Strip.Visible = visible;
            return Strip;
        }
    }

    public partial class Bars : IEnumerable<Bar>
    {
        private readonly BarManager owner;
        private readonly List<Bar> items = new List<Bar>();

        internal Bars(BarManager owner) { this.owner = owner; }

        public int Count { get { return items.Count; } }
        public Bar this[int index] { get { return items[index]; } }
        public Bar this[string barName] { get { return items.FirstOrDefault(b => b.BarName == barName); } }

        public int Add(Bar bar)
        {
            if (!items.Contains(bar)) { items.Add(bar); bar.Manager = owner; }
            owner.Rebuild();
            return items.IndexOf(bar);
        }

        public void AddRange(Bar[] bars)
        {
            foreach (Bar b in bars) if (!items.Contains(b)) { items.Add(b); b.Manager = owner; }
            owner.Rebuild();
        }

        public void Remove(Bar bar)
        {
            if (!items.Remove(bar)) return;
            if (bar.Strip != null && bar.Strip.Parent != null) bar.Strip.Parent.Controls.Remove(bar.Strip);
            bar.Manager = null;
        }

        public IEnumerator<Bar> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public partial class BarItems : IEnumerable<BarItem>
    {
        private readonly BarManager owner;
        private readonly List<BarItem> items = new List<BarItem>();

        internal BarItems(BarManager owner) { this.owner = owner; }

        public int Count { get { return items.Count; } }
        public BarItem this[int index] { get { return items[index]; } }
        public BarItem this[string name] { get { return items.FirstOrDefault(i => i.Name == name); } }

        public int Add(BarItem item)
        {
            if (!items.Contains(item))
            {
                items.Add(item);
                item.Manager = owner;
                if (item.Id == 0) item.Id = owner.GetNewItemId();
            }
            return items.IndexOf(item);
        }

        public void AddRange(BarItem[] range) { foreach (BarItem i in range) if (!items.Contains(i)) { items.Add(i); i.Manager = owner; } }
        public void Remove(BarItem item) { if (items.Remove(item)) item.Manager = null; }
        public bool Contains(BarItem item) { return items.Contains(item); }

        public IEnumerator<BarItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>Area at one side of the form where the manager puts the bars docked there.</summary>
    public partial class BarDockControl : Control
    {
        private BarManager manager;

        public BarDockControl() { CausesValidation = false; }

        public BarManager Manager
        {
            get { return manager; }
            set
            {
                manager = value;
                if (value != null) value.DockControls.Add(this);
            }
        }
    }

    public partial class BarDockControls : IEnumerable<BarDockControl>
    {
        private readonly BarManager owner;
        private readonly List<BarDockControl> items = new List<BarDockControl>();

        internal BarDockControls(BarManager owner) { this.owner = owner; }

        public int Count { get { return items.Count; } }
        public BarDockControl this[int index] { get { return items[index]; } }

        public void Add(BarDockControl control)
        {
            if (control == null || items.Contains(control)) return;
            items.Add(control);
            if (control.Manager != owner) control.Manager = owner;
            owner.Rebuild();
        }

        public void AddRange(BarDockControl[] controls) { foreach (BarDockControl c in controls) Add(c); }

        public IEnumerator<BarDockControl> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>Owns the bars and items of a form and shows the bars on it.</summary>
    public partial class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        private Control form;
        private int initCount;
        private int maxItemId;

        public BarManager()
        {
            Bars = new Bars(this);
            Items = new BarItems(this);
            DockControls = new BarDockControls(this);
        }

        public BarManager(IContainer container) : this() { if (container != null) container.Add(this); }

        public event ItemClickEventHandler ItemClick;

        public Bars Bars { get; private set; }
        public BarItems Items { get; private set; }
        public BarDockControls DockControls { get; private set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public bool ShowFullMenus { get; set; }
        public bool ShowScreenTipsInToolbars { get; set; } = true;
        public object Controller { get; set; }

        public int MaxItemId
        {
            get { return Math.Max(maxItemId, Items.Count == 0 ? 0 : Items.Max(i => i.Id) + 1); }
            set { maxItemId = value; }
        }

        public Control Form
        {
            get { return form; }
            set { form = value; Rebuild(); }
        }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            Rebuild();
        }

        public int GetNewItemId() { int id = MaxItemId; maxItemId = id + 1; return id; }

        internal void RaiseItemClick(ItemClickEventArgs e)
        {
            var h = ItemClick;
            if (h != null) h(this, e);
        }

        /// <summary>Builds a ToolStrip per bar and puts it in the dock control for its side (or on the form).</summary>
        internal void Rebuild()
        {
            if (initCount > 0 || form == null) return;
            var hosts = new Dictionary<Control, List<Bar>>();
            foreach (Bar bar in Bars)
            {
                bar.Build();
                if (bar.DockStyle == BarDockStyle.None || bar.DockStyle == BarDockStyle.Standalone) continue;
                DockStyle dock = bar.Strip.Dock;
                Control host = DockControls.FirstOrDefault(d => d.Dock == dock && !d.IsDisposed) ?? form;
                List<Bar> list;
                if (!hosts.TryGetValue(host, out list)) hosts[host] = list = new List<Bar>();
                list.Add(bar);
            }
            foreach (KeyValuePair<Control, List<Bar>> pair in hosts)
            {
                Control host = pair.Key;
                host.SuspendLayout();
                foreach (Bar bar in pair.Value.OrderByDescending(b => b.DockRow).ThenByDescending(b => b.DockCol))
                {
                    if (bar.Strip.Parent != host) host.Controls.Add(bar.Strip);
                    bar.Strip.SendToBack();
                }
                host.ResumeLayout(true);
                var dockControl = host as BarDockControl;
                if (dockControl == null) continue;
                int size = 0;
                foreach (Bar bar in pair.Value)
                {
                    if (!bar.Visible) continue;
                    Size preferred = bar.Strip.PreferredSize;
                    size += dockControl.Dock == DockStyle.Left || dockControl.Dock == DockStyle.Right ? preferred.Width : preferred.Height;
                }
                if (dockControl.Dock == DockStyle.Left || dockControl.Dock == DockStyle.Right) dockControl.Width = size;
                else dockControl.Height = size;
            }
        }
    }

    /// <summary>A context menu of item links, shown at a screen point.</summary>
    public partial class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip menu;
        private bool dirty = true;

        public PopupMenu()
        {
            LinksPersistInfo = new LinksInfo();
            ItemLinks = new BarItemLinkCollection(LinksPersistInfo);
            LinksPersistInfo.Changed += (s, e) => dirty = true;
        }

        public PopupMenu(IContainer container) : this() { if (container != null) container.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }

        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public LinksInfo LinksPersistInfo { get; private set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public BarManager Manager { get; set; }
        public string Name { get; set; } = "";
        public string MenuCaption { get; set; }
        public bool ShowCaption { get; set; }
        public bool Opened { get { return menu != null && menu.Visible; } }
        public bool Visible { get { return Opened; } }

        /// <summary>The ContextMenuStrip the menu is shown as (null before the first ShowPopup).</summary>
        public ContextMenuStrip DisplayMenu { get { return menu; } }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { ItemLinks.AddRange(items); }
        public void ClearLinks() { ItemLinks.Clear(); }

        public void BeginInit() { }
        public void EndInit() { dirty = true; }

        public void ShowPopup(BarManager manager, Point screenPoint)
        {
            if (manager != null) Manager = manager;
            ShowPopup(screenPoint);
        }

        public void ShowPopup(Point screenPoint)
        {
            var before = BeforePopup;
            if (before != null)
            {
                var e = new CancelEventArgs();
                before(this, e);
                if (e.Cancel) return;
            }
            if (menu == null)
            {
                menu = new ContextMenuStrip();
                menu.Closed += (s, e) => { var h = CloseUp; if (h != null) h(this, EventArgs.Empty); };
            }
            if (dirty)
            {
                LinkBuilder.Fill(menu.Items, LinksPersistInfo, true, 0);
                dirty = false;
            }
            try { menu.Show(screenPoint); }
            catch (Exception) { }
            var popup = Popup;
            if (popup != null) popup(this, EventArgs.Empty);
        }

        public void HidePopup()
        {
            if (menu != null && menu.Visible) menu.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && menu != null)
            {
                LinkBuilder.Forget(menu.Items);
                menu.Dispose();
                menu = null;
            }
            base.Dispose(disposing);
        }
    }
}
