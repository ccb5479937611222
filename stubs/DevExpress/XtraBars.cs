// Stands in for DevExpress WinForms (DevExpress.XtraBars): bars as ToolStrips, items as tool strip and menu items, PopupMenu as a ContextMenuStrip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.VisualEffects;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never }
    public enum BarDockStyle { Top, Bottom }

    public partial class ItemClickEventArgs : EventArgs { }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    // One link of a bar, sub-menu or popup menu to an item.
    public partial class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    // Makes the tool strip items of links; each BarItem keeps track of the tool strip items that show it.
    internal static class LinkBuilder
    {
        public static void Fill(ToolStripItemCollection target, IEnumerable<LinkPersistInfo> links, bool inMenu, int depth)
        {
            Forget(target);
            target.Clear();
            if (depth > 8) return;
            foreach (LinkPersistInfo info in links.Where(i => i.Item != null)) target.Add(info.Item.CreateView(inMenu, depth));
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

    // A command shown in bars and menus; Caption, Visibility and ItemAppearance.Normal.BackColor apply wherever it shows.
    public partial class BarItem : ISupportAdornerElement
    {
        private string caption = "";
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private EventHandler changed;

        public BarItem() { ItemAppearance.Normal.Changed += (s, e) => UpdateViews(); }

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;

        public string Caption { get => caption; set { caption = value ?? ""; UpdateViews(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; UpdateViews(); } }
        public string Name { get; set; } = "";
        public StateAppearances ItemAppearance { get; } = new StateAppearances();
        internal List<ToolStripItem> Views { get; } = new List<ToolStripItem>();

        // Raises ItemPress and ItemClick, as a click on the item does.
        public void PerformClick()
        {
            var e = new ItemClickEventArgs();
            ItemPress?.Invoke(this, e);
            ItemClick?.Invoke(this, e);
        }

        internal ToolStripItem CreateView(bool inMenu, int depth)
        {
            ToolStripItem view = CreateToolItem(inMenu, depth);
            view.Tag = this;
            Views.Add(view);
            UpdateView(view);
            return view;
        }

        protected virtual ToolStripItem CreateToolItem(bool inMenu, int depth)
        {
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += (s, e) => PerformClick();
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
            view.DisplayStyle = ToolStripItemDisplayStyle.Text;
            view.Available = visibility == BarItemVisibility.Always;
            view.BackColor = ItemAppearance.Normal.BackColor;
            if (view.Owner is ToolStripDropDown shown && shown.Visible) shown.Size = shown.GetPreferredSize(Size.Empty);
        }

        // a badge is placed by the item's button in a bar (not by its menu items)
        private ToolStripItem BarView => Views.FirstOrDefault(v => v.Owner != null && !(v.Owner is ToolStripDropDown));
        Control ISupportAdornerElement.Owner => BarView?.Owner;
        Rectangle ISupportAdornerElement.Bounds => BarView?.Bounds ?? Rectangle.Empty;
        bool ISupportAdornerElement.IsVisible => BarView?.Available == true;
        event EventHandler ISupportAdornerElement.Changed { add => changed += value; remove => changed -= value; }
    }

    public partial class BarButtonItem : BarItem { }

    // A sub-menu: its links drop down from it; opening it raises ItemPress and ItemClick.
    public partial class BarSubItem : BarItem
    {
        public NotifyingCollection<LinkPersistInfo> LinksPersistInfo { get; } = new NotifyingCollection<LinkPersistInfo>();

        protected override ToolStripItem CreateToolItem(bool inMenu, int depth)
        {
            ToolStripDropDownItem item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            LinkBuilder.Fill(item.DropDownItems, LinksPersistInfo, true, depth + 1);
            item.DropDownOpening += (s, e) => PerformClick();
            return item;
        }
    }

    // A toolbar, shown as a ToolStrip in the manager's dock control for its DockStyle.
    public partial class Bar
    {
        public string BarName { get; set; } = "";
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public NotifyingCollection<LinkPersistInfo> LinksPersistInfo { get; } = new NotifyingCollection<LinkPersistInfo>();

        // The ToolStrip that shows the bar (null until the manager has a form).
        internal ToolStrip Strip { get; private set; }

        internal void Build()
        {
            Strip = Strip ?? new BarStrip { GripStyle = ToolStripGripStyle.Hidden, Name = BarName, LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow };
            Strip.Dock = DockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : System.Windows.Forms.DockStyle.Top;
            LinkBuilder.Fill(Strip.Items, LinksPersistInfo, false, 0);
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

    // The area at one side of the form where the manager puts the bars docked there.
    public partial class BarDockControl : Control
    {
        public BarDockControl() { CausesValidation = false; }
    }

    // Owns the bars and items of a form and shows the bars on it.
    public partial class BarManager : Component, ISupportInitialize
    {
        private Control form;
        private int initCount;

        public BarManager(IContainer container) { container?.Add(this); }

        public NotifyingCollection<Bar> Bars { get; } = new NotifyingCollection<Bar>();
        public NotifyingCollection<BarItem> Items { get; } = new NotifyingCollection<BarItem>();
        public NotifyingCollection<BarDockControl> DockControls { get; } = new NotifyingCollection<BarDockControl>();
        public Control Form { get => form; set { form = value; Rebuild(); } }

        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0) initCount--; Rebuild(); }

        // Builds a ToolStrip per bar and puts it into the dock control of its side (else onto the form).
        private void Rebuild()
        {
            if (initCount > 0 || form == null) return;
            Bars.ToList().ForEach(b => b.Build());
            foreach (IGrouping<Control, Bar> side in Bars.GroupBy(b => (Control)DockControls.FirstOrDefault(d => d.Dock == b.Strip.Dock && !d.IsDisposed) ?? form))
            {
                Control host = side.Key;
                host.SuspendLayout();
                foreach (Bar bar in side)
                {
                    if (bar.Strip.Parent != host) host.Controls.Add(bar.Strip);
                    bar.Strip.SendToBack();
                }
                host.ResumeLayout(true);
                if (host is BarDockControl) host.Height = side.Sum(b => b.Strip.PreferredSize.Height);
            }
        }
    }

    // A context menu of item links, shown at a screen point.
    public partial class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip menu;

        public PopupMenu(IContainer container) { container?.Add(this); }

        public NotifyingCollection<LinkPersistInfo> LinksPersistInfo { get; } = new NotifyingCollection<LinkPersistInfo>();
        public BarManager Manager { get; set; }
        public string Name { get; set; } = "";
        public void BeginInit() { }
        public void EndInit() { }

        public void ShowPopup(Point screenPoint)
        {
            if (menu == null)
            {
                menu = new ContextMenuStrip();
                LinkBuilder.Fill(menu.Items, LinksPersistInfo, true, 0);
            }
            try { menu.Show(screenPoint); }
            catch (Exception) { }
        }

        public void HidePopup() { if (menu?.Visible == true) menu.Close(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && menu != null) { LinkBuilder.Forget(menu.Items); menu.Dispose(); menu = null; }
            base.Dispose(disposing);
        }
    }
}
