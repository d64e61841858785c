// Stand-in for Infragistics.Win.UltraWinTabControl (Infragistics WinForms): a TabControl whose tabs have keys, can be
// hidden, share controls across pages, and raise SelectedTabChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabOrientation { Default, TopLeft, TopRight, BottomLeft, BottomRight, LeftTop, LeftBottom, RightTop, RightBottom }
    public enum TabScrollButtons { Default, None, Never, Always, Automatic }
    public enum TabSizing { Default, AutoSize, Fixed, Justified, SizeToFit, Compressed, TabsPerRow }
}

namespace Infragistics.Win.UltraWinTabControl
{
    using Infragistics.Win.UltraWinTabs;

    public enum UltraTabControlStyle { Default, Standard, Flat, HotTrackFlat, Wizard, VisualStudio, VisualStudio2005, PropertyPage, PropertyPage2003, Office2003, Office2007Ribbon, Office2010, OneNote, Excel, StateButtons, NotePage, NotePageFlat }
    public enum ViewStyle { Default, Standard, Office2003, Office2007, VisualStudio2005, Office2010, Office2013 }

    public class UltraTabPageControl : TabPage
    {
        public UltraTab Tab { get; internal set; }
    }

    /// <summary>Holds the controls that every tab shows; they are moved onto the selected page.</summary>
    public class UltraTabSharedControlsPage : UltraTabPageControl
    {
    }

    public class SharedControlsCollection : IEnumerable
    {
        internal readonly List<Control> Items = new List<Control>();
        public int Count => Items.Count;
        public void AddRange(Control[] controls) { foreach (var c in controls) if (!Items.Contains(c)) Items.Add(c); }
        public void Add(Control c) { if (!Items.Contains(c)) Items.Add(c); }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class UltraTab : KeyedSubObjectBase
    {
        private string text;
        private bool visible = true;
        private bool enabled = true;
        private UltraTabPageControl tabPage;

        public UltraTab() { }
        public UltraTab(string key, string text) { Key = key; this.text = text; }

        public UltraTabControlBase TabControl { get; internal set; }
        public string Text { get => text ?? ""; set { text = value; if (tabPage != null) tabPage.Text = value ?? ""; } }
        public string ToolTipText { get => tabPage?.ToolTipText; set { if (tabPage != null) tabPage.ToolTipText = value; } }
        public UltraTabPageControl TabPage
        {
            get => tabPage;
            set { tabPage = value; if (value != null) { value.Tab = this; if (text != null) value.Text = text; } }
        }
        public int Index => TabControl?.Tabs.IndexOf(this) ?? -1;
        public int VisibleIndex => TabControl == null || !visible ? -1 : TabControl.Tabs.Cast<UltraTab>().Where(t => t.Visible).ToList().IndexOf(this);
        public bool Visible { get => visible; set { visible = value; TabControl?.SyncPages(); } }
        public bool Enabled { get => enabled; set { enabled = value; if (tabPage != null) tabPage.Enabled = value; } }
        public bool Selected { get => TabControl?.SelectedTab == this; set { if (value && TabControl != null) TabControl.SelectedTab = this; } }
        public bool Active { get => Selected; set => Selected = value; }
        /// <summary>
        /// Appearance objects are only stored in this stub and never change how the tab is drawn,
        /// unlike Infragistics, where they set the tab's colors, fonts and images.
        /// </summary>
        public AppearanceBase Appearance { get; set; } = new Appearance();
        public AppearanceBase ActiveAppearance { get; set; } = new Appearance();
        public AppearanceBase SelectedAppearance { get; set; } = new Appearance();
    }

    public class UltraTabsCollection : IEnumerable<UltraTab>, IEnumerable
    {
        private readonly List<UltraTab> items = new List<UltraTab>();
        private readonly UltraTabControlBase owner;
        internal UltraTabsCollection(UltraTabControlBase owner) { this.owner = owner; }

        public int Count => items.Count;
        public UltraTab this[int index] => items[index];
        public UltraTab this[string key] => items.Find(t => t.Key == key);
        public bool Exists(string key) { return items.Exists(t => t.Key == key); }
        public bool Contains(UltraTab tab) { return items.Contains(tab); }
        public bool Contains(string key) { return Exists(key); }
        public int IndexOf(UltraTab tab) { return items.IndexOf(tab); }
        public UltraTab Add() { return Add(null, null); }
        public UltraTab Add(string key) { return Add(key, key); }
        public UltraTab Add(string key, string text) { var t = new UltraTab(key, text); AddTab(t); owner.SyncPages(); return t; }
        public int Add(UltraTab tab) { AddTab(tab); owner.SyncPages(); return items.Count - 1; }
        public void AddRange(UltraTab[] tabs) { foreach (var t in tabs) AddTab(t); owner.SyncPages(); }
        public UltraTab Insert(int index, string key, string text) { var t = new UltraTab(key, text); items.Insert(index, t); Attach(t); owner.SyncPages(); return t; }

        private void AddTab(UltraTab t) { items.Add(t); Attach(t); }

        private void Attach(UltraTab t)
        {
            t.TabControl = owner;
            if (t.TabPage == null) t.TabPage = new UltraTabPageControl();
            if (t.Text.Length == 0 && t.Key != null && t.TabPage.Text.Length == 0) t.TabPage.Text = t.Key;
        }

        public void Remove(UltraTab t) { if (items.Remove(t)) { owner.TabPages.Remove(t.TabPage); t.TabControl = null; owner.SyncPages(); } }
        public void RemoveAt(int index) { Remove(items[index]); }
        public void Clear() { foreach (var t in items.ToArray()) Remove(t); }
        public IEnumerator<UltraTab> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public class SelectedTabChangedEventArgs : EventArgs
    {
        public SelectedTabChangedEventArgs(UltraTab tab) { Tab = tab; }
        public UltraTab Tab { get; }
    }
    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    public class UltraTabControlBase : TabControl, UltraControlBase, ISupportInitialize
    {
        private UltraTabControlStyle style;
        private UltraTab lastSelected;
        private UltraTabSharedControlsPage sharedPage;
        private List<Control> sharedList;
        private bool syncing;
        private bool initializing;

        public UltraTabControlBase() { Tabs = new UltraTabsCollection(this); }

        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public DefaultableBoolean UseOsThemes { get; set; }
        public UltraTabsCollection Tabs { get; }
        public SharedControlsCollection SharedControls { get; } = new SharedControlsCollection();
        public AppearanceBase Appearance { get; set; } = new Appearance();
        public AppearanceBase HotTrackAppearance { get; set; } = new Appearance();
        public AppearanceBase TabHeaderAreaAppearance { get; set; } = new Appearance();
        public DefaultableBoolean UseHotTracking { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public DefaultableInteger InterTabSpacing { get; set; }
        public DefaultableInteger SpaceBeforeTabs { get; set; }
        public Size TabPadding { get => new Size(Padding.X, Padding.Y); set => Padding = new Point(value.Width, value.Height); }
        /// <summary>
        /// TabSizing and ScrollButtons are stored but change nothing in this stub; in Infragistics
        /// they decide how tabs are sized and whether scroll buttons appear.
        /// </summary>
        public TabSizing TabSizing { get; set; }
        public TabScrollButtons ScrollButtons { get; set; }
        public Size ImageSize { get; set; }
        /// <summary>
        /// The draw filter is kept but never called in this stub, unlike Infragistics, which passes
        /// the control's elements to it while drawing.
        /// </summary>
        public IUIElementDrawFilter DrawFilter { get; set; }

        public TabOrientation TabOrientation
        {
            // Only the side survives here: setting BottomRight reads back as BottomLeft and
            // RightBottom as RightTop, whereas Infragistics returns the orientation that was set.
            get => Alignment == TabAlignment.Bottom ? TabOrientation.BottomLeft : Alignment == TabAlignment.Left ? TabOrientation.LeftTop : Alignment == TabAlignment.Right ? TabOrientation.RightTop : TabOrientation.TopLeft;
            set => Alignment = value == TabOrientation.BottomLeft || value == TabOrientation.BottomRight ? TabAlignment.Bottom
                : value == TabOrientation.LeftTop || value == TabOrientation.LeftBottom ? TabAlignment.Left
                : value == TabOrientation.RightTop || value == TabOrientation.RightBottom ? TabAlignment.Right : TabAlignment.Top;
        }

        /// <summary>The Wizard style shows no tab headers: the code moves between the pages.</summary>
        public UltraTabControlStyle Style
        {
            get => style;
            set
            {
                style = value;
                if (value == UltraTabControlStyle.Wizard) { base.Appearance = TabAppearance.FlatButtons; ItemSize = new Size(0, 1); SizeMode = TabSizeMode.Fixed; }
            }
        }

        public UltraTabSharedControlsPage SharedControlsPage
        {
            get => sharedPage;
            set { sharedPage = value; sharedList = null; ShowShared(); }
        }

        public UltraTab SelectedTab
        {
            get => (base.SelectedTab as UltraTabPageControl)?.Tab is UltraTab t && Tabs.Contains(t) ? t : null;
            set
            {
                // No tab selected: the next tab chosen raises SelectedTabChanged, even when its page is the one shown.
                if (value == null) { lastSelected = null; return; }
                if (value.TabPage == null || !TabPages.Contains(value.TabPage)) return;
                if (base.SelectedTab != value.TabPage) base.SelectedTab = value.TabPage;
                else if (lastSelected != value) OnSelectedIndexChanged(EventArgs.Empty);
            }
        }

        public UltraTab ActiveTab { get => SelectedTab; set => SelectedTab = value; }

        public event SelectedTabChangedEventHandler SelectedTabChanged;

        protected override Control.ControlCollection CreateControlsInstance() { return new TabControls(this); }

        private sealed class TabControls : ControlCollection
        {
            private readonly UltraTabControlBase owner;
            public TabControls(UltraTabControlBase owner) : base(owner) { this.owner = owner; }
            public override void Add(Control value)
            {
                // The shared page is no tab: it only holds the controls every tab shows.
                if (value is UltraTabSharedControlsPage p) { if (owner.sharedPage == null) owner.sharedPage = p; return; }
                base.Add(value);
            }
        }

        /// <summary>Shows the pages of the visible tabs, in the order of the tabs.</summary>
        internal void SyncPages()
        {
            if (syncing) return;
            syncing = true;
            try
            {
                var wanted = Tabs.Where(t => t.Visible && t.TabPage != null).Select(t => (TabPage)t.TabPage).ToList();
                var selected = base.SelectedTab;
                foreach (TabPage p in TabPages.Cast<TabPage>().ToList())
                    if (p is UltraTabPageControl u && u.Tab != null && !wanted.Contains(p)) TabPages.Remove(p);
                for (int i = 0; i < wanted.Count; i++)
                {
                    int at = TabPages.IndexOf(wanted[i]);
                    if (at == i) continue;
                    if (at >= 0) TabPages.Remove(wanted[i]);
                    TabPages.Insert(Math.Min(i, TabPages.Count), wanted[i]);
                }
                if (selected != null && TabPages.Contains(selected)) base.SelectedTab = selected;
            }
            finally { syncing = false; }
            OnSelectedIndexChanged(EventArgs.Empty);
        }

        private void ShowShared()
        {
            var page = base.SelectedTab;
            if (page == null) return;
            if (sharedList == null)
            {
                sharedList = new List<Control>(SharedControls.Items);
                if (sharedPage != null) foreach (Control c in sharedPage.Controls) if (!sharedList.Contains(c)) sharedList.Add(c);
            }
            foreach (var c in sharedList) if (c.Parent != page) { page.Controls.Add(c); c.BringToFront(); }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (syncing) return;
            ShowShared();
            // While the designer code builds it, no tab counts as chosen: the first one chosen afterwards raises the event.
            if (initializing) return;
            var now = SelectedTab;
            if (now == lastSelected) return;
            var before = lastSelected;
            lastSelected = now;
            SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(now));
        }

        void ISupportInitialize.BeginInit() { initializing = true; }
        void ISupportInitialize.EndInit() { SyncPages(); initializing = false; }
    }

    public class UltraTabControl : UltraTabControlBase { }

    /// <summary>A strip of tabs over one shared page.</summary>
    public class UltraTabStripControl : UltraTabControlBase { }
}
