// Stand-in for Infragistics.Win.UltraWinToolbars (Infragistics WinForms): the toolbars manager's tools and toolbars become
// MenuStrips/ToolStrips in the dock areas, and context menus; a click raises ToolClick with the tool.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Top, Bottom, Left, Right, Floating }
    public enum ToolbarStyle { Default, Office2000, OfficeXP, Office2003, VisualStudio2005, Office2007, Office2010, Office2013, WindowsVista }
    public enum ToolDisplayStyle { Default, DefaultForToolType, ImageOnlyOnToolbars, ImageAndText, TextOnlyAlways, TextOnlyInMenus }
    public enum DropDownArrowStyle { Default, None, Standard, Segmented }
    public enum GrabHandleStyle { Default, None, Always, Caption, Office2000, OfficeXP, VisualStudio2005 }
    public enum StateButtonMenuDisplayStyle { Default, DisplayCheckmark, DisplayToolImage }

    public class AppearancesSet
    {
        public AppearanceBase Appearance { get; set; } = new Appearance();
        public AppearanceBase PressedAppearance { get; set; } = new Appearance();
        public AppearanceBase HotTrackAppearance { get; set; } = new Appearance();
        public AppearanceBase AppearanceOnMenu { get; set; } = new Appearance();
        public AppearanceBase PressedAppearanceOnToolbar { get; set; } = new Appearance();
    }

    /// <summary>The properties all instances of a tool share: caption, state, shortcut and images.</summary>
    public class SharedProps : SubObjectBase
    {
        public string Caption { get => Get<string>(""); set => Set(value); }
        public bool Enabled { get => Get(true); set => Set(value); }
        public bool Visible { get => Get(true); set => Set(value); }
        public Shortcut Shortcut { get => Get<Shortcut>(); set => Set(value); }
        public string ToolTipText { get => Get<string>(); set => Set(value); }
        public string ToolTipTitle { get => Get<string>(); set => Set(value); }
        public string DescriptionOnMenu { get => Get<string>(); set => Set(value); }
        public string Category { get => Get<string>(); set => Set(value); }
        public ToolDisplayStyle DisplayStyle { get => Get<ToolDisplayStyle>(); set => Set(value); }
        public int Width { get => Get<int>(); set => Set(value); }
        public AppearancesSet AppearancesSmall { get; } = new AppearancesSet();
        public AppearancesSet AppearancesLarge { get; } = new AppearancesSet();
    }

    /// <summary>The properties of one instance of a tool on one toolbar or menu.</summary>
    public class InstanceProps : SubObjectBase
    {
        public bool IsFirstInGroup { get => Get<bool>(); set => Set(value); }
        public string ButtonGroup { get => Get<string>(); set => Set(value); }
        public int Width { get => Get<int>(); set => Set(value); }
        public string Caption { get => Get<string>(); set => Set(value); }
        public DefaultableBoolean Visible { get => Get<DefaultableBoolean>(); set => Set(value); }
        public ToolDisplayStyle DisplayStyle { get => Get<ToolDisplayStyle>(); set => Set(value); }
        public AppearancesSet AppearancesSmall { get; } = new AppearancesSet();
    }

    public abstract class ToolBase : KeyedSubObjectBase
    {
        private readonly List<ToolStripItem> items = new List<ToolStripItem>();
        private SharedProps sharedProps;

        protected ToolBase(string key)
        {
            Key = key;
            InstanceProps = new InstanceProps();
            InstanceProps.SubObjectPropChanged += (s, e) => ToolbarsManager?.RequestRebuild();
        }

        public SharedProps SharedPropsInternal
        {
            get
            {
                if (sharedProps == null) { sharedProps = new SharedProps(); sharedProps.SubObjectPropChanged += (s, e) => RootTool.RefreshItems(); }
                return sharedProps;
            }
        }

        /// <summary>Shared by every instance: the root tool's (the one in the manager's Tools).</summary>
        public SharedProps SharedProps => RootTool.SharedPropsInternal;
        public InstanceProps InstanceProps { get; }
        public UltraToolbarsManager ToolbarsManager { get => manager ?? Owner?.Manager; internal set => manager = value; }
        private UltraToolbarsManager manager;
        internal ToolsCollectionBase Owner { get; set; }
        public bool IsRootTool => Owner is RootToolsCollection || Owner == null;
        public bool OwnerIsToolbar => Owner?.Toolbar != null;

        public event ToolClickEventHandler ToolClick;
        public event ToolDropdownEventHandler AfterToolCloseup;
        public event ToolKeyEventHandler ToolKeyDown;
        internal void OnToolClick(ToolClickEventArgs e) { ToolClick?.Invoke(this, e); }
        internal void OnAfterToolCloseup() { AfterToolCloseup?.Invoke(this, new ToolDropdownEventArgs(this)); }
        internal void OnToolKeyDown(KeyEventArgs e) { ToolKeyDown?.Invoke(this, new ToolKeyEventArgs(this, e.KeyData)); }
        public bool EnabledResolved => SharedProps.Enabled;
        public bool VisibleResolved => SharedProps.Visible && InstanceProps.Visible != DefaultableBoolean.False;
        internal string CaptionResolved => InstanceProps.Caption ?? SharedProps.Caption;

        internal ToolBase RootTool
        {
            get
            {
                if (IsRootTool) return this;
                var m = ToolbarsManager;
                return m != null && m.Tools.Exists(Key) ? m.Tools[Key] : this;
            }
        }

        /// <summary>A new instance of this tool, with the same key and kind, for a toolbar or menu.</summary>
        internal ToolBase CreateInstance()
        {
            var t = (ToolBase)Activator.CreateInstance(GetType(), Key);
            return t;
        }

        internal ToolStripItem CreateItem(bool inMenu)
        {
            var item = CreateItemCore(inMenu);
            item.Name = Key;
            item.Tag = this;
            RootTool.items.Add(item);
            RootTool.UpdateItem(item, this);
            return item;
        }

        protected virtual ToolStripItem CreateItemCore(bool inMenu)
        {
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += (s, e) => ToolbarsManager?.RaiseToolClick(this);
            return item;
        }

        internal void RefreshItems()
        {
            items.RemoveAll(i => i.IsDisposed);
            foreach (var i in items) UpdateItem(i, (ToolBase)i.Tag);
        }

        protected virtual void UpdateItem(ToolStripItem item, ToolBase instance)
        {
            var sp = SharedProps;
            item.Text = instance.CaptionResolved ?? "";
            item.Enabled = sp.Enabled;
            item.Visible = sp.Visible && instance.InstanceProps.Visible != DefaultableBoolean.False;
            item.ToolTipText = sp.ToolTipText ?? "";
            // Only the small image list is searched here, whatever UseLargeImages or
            // ImageSizeLarge say, so large images are never shown on the strips as they can be in
            // Infragistics.
            var img = AppearanceApplier.ResolveImage(sp.AppearancesSmall.Appearance.Image ?? sp.AppearancesLarge.Appearance.Image, ToolbarsManager?.ImageListSmall as ImageList);
            if (img != null) item.Image = img;
            if (item is ToolStripMenuItem mi && sp.Shortcut != Shortcut.None)
            {
                try { mi.ShortcutKeys = (Keys)sp.Shortcut; } catch (InvalidEnumArgumentException) { return; }
                // Mono names the digit keys by their enum names (Ctrl+D1); the menu shows the digit, as .NET does (Ctrl+1).
                mi.ShortcutKeyDisplayString = System.Text.RegularExpressions.Regex.Replace(new KeysConverter().ConvertToString(mi.ShortcutKeys), @"\bD(\d)$", "$1");
            }
            if (!(item is ToolStripMenuItem) && !(item is ToolStripControlHost))
                item.DisplayStyle = img == null || sp.DisplayStyle == ToolDisplayStyle.TextOnlyAlways ? ToolStripItemDisplayStyle.Text
                    : sp.DisplayStyle == ToolDisplayStyle.ImageAndText ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
        }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
    }

    /// <summary>A button that stays pressed; in an option set only one of the set is checked.</summary>
    public class StateButtonTool : ToolBase
    {
        private bool isChecked;
        private OptionSet optionSet;
        public StateButtonTool(string key) : base(key) { }
        public StateButtonTool(string key, string optionSetKey) : base(key) { pendingOptionSet = string.IsNullOrEmpty(optionSetKey) ? null : optionSetKey; }
        private string pendingOptionSet;

        public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }
        public OptionSet OptionSet
        {
            get { var r = (StateButtonTool)RootTool; if (r.optionSet == null && r.pendingOptionSet != null) r.optionSet = r.ToolbarsManager?.OptionSets[r.pendingOptionSet]; return r.optionSet; }
            set { ((StateButtonTool)RootTool).optionSet = value; }
        }

        public bool Checked
        {
            get => ((StateButtonTool)RootTool).isChecked;
            set
            {
                var root = (StateButtonTool)RootTool;
                if (root.isChecked == value) return;
                if (!value && root.optionSet != null && !root.optionSet.AllowAllUp) return;
                root.isChecked = value;
                if (value && root.optionSet != null && root.ToolbarsManager != null)
                    foreach (ToolBase t in root.ToolbarsManager.Tools)
                        if (t != root && t is StateButtonTool s && s.optionSet == root.optionSet) s.SetCheckedQuietly(false);
                root.RefreshItems();
            }
        }

        private void SetCheckedQuietly(bool value) { isChecked = value; RefreshItems(); }

        /// <summary>Sets the state without a ToolClick (the Ultra method of the same purpose).</summary>

        protected override ToolStripItem CreateItemCore(bool inMenu)
        {
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += (s, e) =>
            {
                var root = (StateButtonTool)RootTool;
                bool next = root.optionSet != null && !root.optionSet.AllowAllUp ? true : !root.isChecked;
                Checked = next;
                ToolbarsManager?.RaiseToolClick(this);
            };
            return item;
        }

        protected override void UpdateItem(ToolStripItem item, ToolBase instance)
        {
            base.UpdateItem(item, instance);
            if (item is ToolStripMenuItem mi) mi.Checked = isChecked;
            else if (item is ToolStripButton b) b.Checked = isChecked;
        }
    }

    public class OptionSet : KeyedSubObjectBase
    {
        public OptionSet() { }
        public OptionSet(string key) { Key = key; }
        public OptionSet(bool allowAllUp, string key) { AllowAllUp = allowAllUp; Key = key; }
        public bool AllowAllUp { get; set; } = true;
    }

    public class OptionSetsCollection : IEnumerable
    {
        private readonly List<OptionSet> items = new List<OptionSet>();
        public int Count => items.Count;
        public OptionSet this[int index] => items[index];
        public OptionSet this[string key] => items.Find(o => o.Key == key);
        public OptionSet Add(OptionSet o) { items.Add(o); return o; }
        public OptionSet Add(bool allowAllUp, string key) { return Add(new OptionSet(allowAllUp, key)); }
        public bool Exists(string key) { return this[key] != null; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>A menu (or drop-down button) holding instances of other tools.</summary>
    public class PopupMenuTool : ToolBase
    {
        private readonly ToolsCollection ownTools;
        public PopupMenuTool(string key) : base(key) { ownTools = new ToolsCollection(null, this); }

        /// <summary>The menu's items: one collection, the root tool's, whether asked of it or of an instance.</summary>
        public ToolsCollection Tools => (RootTool as PopupMenuTool ?? this).ownTools;
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public PopupMenuSettings Settings { get; } = new PopupMenuSettings();
        public bool IsOpen => openItems.Any(i => i is ToolStripDropDownItem d && d.DropDown.Visible);
        private readonly List<ToolStripItem> openItems = new List<ToolStripItem>();

        protected override ToolStripItem CreateItemCore(bool inMenu)
        {
            ToolStripDropDownItem item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            item.DropDownItems.Add(new ToolStripSeparator());
            item.DropDownClosed += (s, e) => OnAfterToolCloseup();
            item.DropDownOpening += (s, e) =>
            {
                var m = ToolbarsManager;
                // The Cancel of these event args is never read on this path, so the drop-down
                // opens even when a handler cancels it; Infragistics keeps it closed, as the
                // context menu path of this stub does.
                m?.RaiseBeforeToolDropdown(this);
                item.DropDownItems.Clear();
                m?.FillItems(item.DropDownItems, Tools, true);
            };
            openItems.Add(item);
            return item;
        }

        public void ShowPopup() { ToolbarsManager?.ShowPopup(Key); }
        public void ShowPopup(Point location) { ToolbarsManager?.ShowPopup(Key, location); }
        /// <summary>Opens the popup at the screen point; the owner control is not needed here.</summary>
        public void ShowPopup(Point location, Control owner) { ShowPopup(location); }
        public void ClosePopup() { foreach (var i in openItems) if (i is ToolStripDropDownItem d) d.HideDropDown(); }
    }

    public class PopupMenuSettings
    {
        public AppearanceBase Appearance { get; set; } = new Appearance();
        public DefaultableBoolean AllowHiding { get; set; }
    }

    public class ComboBoxTool : ToolBase
    {
        private ValueList valueList = new ValueList();
        private object value;
        public ComboBoxTool(string key) : base(key) { }
        private ComboBoxTool Root => (ComboBoxTool)RootTool;
        public DropDownStyle DropDownStyle { get; set; }
        public ValueList ValueList { get => Root.valueList; set { Root.valueList = value ?? new ValueList(); Root.RefreshItems(); } }
        public object Value { get => Root.value; set { Root.value = value; Root.RefreshItems(); } }
        public string Text { get => Root.value?.ToString() ?? ""; set => Value = value; }
        public int SelectedIndex
        {
            get { var i = ValueList.FindByDataValue(Value); return i?.Index ?? -1; }
            set => Value = value >= 0 && value < ValueList.ValueListItems.Count ? ValueList.ValueListItems[value].DataValue : null;
        }
        public ValueListItem SelectedItem => ValueList.FindByDataValue(Value);

        protected override ToolStripItem CreateItemCore(bool inMenu)
        {
            var cb = new ToolStripComboBox();
            if (InstanceProps.Width > 0) cb.Width = InstanceProps.Width;
            cb.DropDownStyle = DropDownStyle == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            bool updating = false;
            cb.Tag = updating;
            EventHandler changed = (s, e) =>
            {
                if (cb.Tag is bool u && u) return;
                var root = Root;
                root.value = cb.SelectedItem is ValueListItem i ? i.DataValue : cb.Text;
            };
            cb.SelectedIndexChanged += changed;
            cb.TextUpdate += changed;
            cb.DropDownClosed += (s, e) => OnAfterToolCloseup();
            cb.KeyDown += (s, e) => OnToolKeyDown(e);
            return cb;
        }

        protected override void UpdateItem(ToolStripItem item, ToolBase instance)
        {
            base.UpdateItem(item, instance);
            var cb = item as ToolStripComboBox;
            if (cb == null) return;
            item.Tag = true;
            try
            {
                cb.Items.Clear();
                foreach (var i in valueList.ValueListItems) cb.Items.Add(i);
                var sel = valueList.FindByDataValue(value);
                if (sel != null) cb.SelectedItem = sel; else cb.Text = value?.ToString() ?? "";
            }
            finally { item.Tag = instance; }
        }
    }

    /// <summary>A combo box tool listing the installed font families.</summary>
    public class FontListTool : ComboBoxTool
    {
        public FontListTool(string key) : base(key)
        {
            foreach (var f in FontFamily.Families) ValueList.ValueListItems.Add(f.Name, f.Name);
        }
    }

    public class ToolsCollectionBase : IEnumerable<ToolBase>, IEnumerable
    {
        protected readonly List<ToolBase> Items = new List<ToolBase>();
        private readonly object sync = new object();

        internal virtual UltraToolbarsManager Manager => null;
        internal virtual UltraToolbar Toolbar => null;
        internal virtual PopupMenuTool Popup => null;

        public int Count => Items.Count;
        public ToolBase this[int index] => Items[index];
        public ToolBase this[string key]
        {
            get
            {
                var t = Items.Find(x => x.Key == key);
                if (t == null) throw new KeyNotFoundException("No tool with the key " + key);
                return t;
            }
        }
        public object SyncRoot => sync;
        public bool Exists(string key) { return Items.Exists(x => x.Key == key); }
        public bool Contains(ToolBase tool) { return Items.Contains(tool); }
        public int IndexOf(string key) { return Items.FindIndex(x => x.Key == key); }
        public int IndexOf(ToolBase tool) { return Items.IndexOf(tool); }
        public void RemoveAt(int index) { Items[index].Owner = null; Items.RemoveAt(index); Manager?.RequestRebuild(); }
        public void Remove(ToolBase tool) { int i = Items.IndexOf(tool); if (i >= 0) RemoveAt(i); }
        public void Clear() { foreach (var t in Items) t.Owner = null; Items.Clear(); Manager?.RequestRebuild(); }
        public ToolBase[] All => Items.ToArray();
        public IEnumerator<ToolBase> GetEnumerator() { return Items.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The manager's tools: one root tool for each key.</summary>
    public class RootToolsCollection : ToolsCollectionBase
    {
        private readonly UltraToolbarsManager manager;
        internal RootToolsCollection(UltraToolbarsManager manager) { this.manager = manager; }
        internal override UltraToolbarsManager Manager => manager;

        public ToolBase Add(ToolBase tool)
        {
            if (Exists(tool.Key)) throw new ArgumentException("A tool with the key " + tool.Key + " already exists.");
            tool.Owner = this;
            tool.ToolbarsManager = manager;
            Items.Add(tool);
            manager.RequestRebuild();
            return tool;
        }

        public void AddRange(ToolBase[] tools) { foreach (var t in tools) Add(t); }

        /// <summary>Removes the tool; an instance (of a menu or toolbar) stands for the root tool of its key.</summary>
        public new void Remove(ToolBase tool) { int i = Items.IndexOf(tool); if (i < 0) i = IndexOf(tool.Key); if (i >= 0) RemoveAt(i); }
    }

    /// <summary>The tools on a toolbar or menu: instances of root tools.</summary>
    public class ToolsCollection : ToolsCollectionBase
    {
        private readonly UltraToolbar toolbar;
        private readonly PopupMenuTool popup;
        internal ToolsCollection(UltraToolbar toolbar, PopupMenuTool popup) { this.toolbar = toolbar; this.popup = popup; }
        internal override UltraToolbarsManager Manager => toolbar?.ToolbarsManager ?? popup?.ToolbarsManager;
        internal override UltraToolbar Toolbar => toolbar;
        internal override PopupMenuTool Popup => popup;

        /// <summary>Adds an instance of the tool (a new one if the tool is a root tool or stands elsewhere).</summary>
        public ToolBase Add(ToolBase tool)
        {
            var inst = tool.Owner != null || (Manager != null && Manager.Tools.Contains(tool)) ? tool.CreateInstance() : tool;
            inst.Owner = this;
            Items.Add(inst);
            Manager?.RequestRebuild();
            return inst;
        }

        public void AddRange(ToolBase[] tools) { foreach (var t in tools) Add(t); }

        public ToolBase AddTool(string key)
        {
            var m = Manager ?? throw new InvalidOperationException("The collection belongs to no toolbars manager.");
            return Add(m.Tools[key]);
        }

        public void AddToolRange(string[] keys) { foreach (var k in keys) AddTool(k); }

        public ToolBase InsertTool(int index, string key)
        {
            var t = AddTool(key);
            Items.Remove(t); Items.Insert(Math.Min(index, Items.Count), t);
            return t;
        }
    }

    public class ToolbarSettings
    {
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
        public DefaultableBoolean AllowDockTop { get; set; }
        public DefaultableBoolean AllowDockBottom { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockRight { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean FillEntireRow { get; set; }
        public DefaultableBoolean UseLargeImages { get; set; }
        public TextPlacement CaptionPlacement { get; set; }
        public int ToolSpacing { get; set; }
        public GrabHandleStyle GrabHandleStyle { get; set; }
        public ToolDisplayStyle ToolDisplayStyle { get; set; }
        public AppearanceBase HotTrackAppearance { get; set; } = new Appearance();
        public AppearanceBase PressedAppearance { get; set; } = new Appearance();
        public AppearanceBase CaptionAppearance { get; set; } = new Appearance();
    }

    public class UltraToolbar : KeyedSubObjectBase
    {
        private bool visible = true;
        public UltraToolbar() : this(null) { }
        public UltraToolbar(string key) { Key = key; Tools = new ToolsCollection(this, null); }

        public UltraToolbarsManager ToolbarsManager { get; internal set; }
        public ToolsCollection Tools { get; }
        public string Text { get; set; }
        public DockedPosition DockedPosition { get; set; }
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public Size FloatingSize { get; set; }
        public bool IsMainMenuBar { get; set; }
        public bool ShowInToolbarList { get; set; } = true;
        /// <summary>The designer's name for Tools.</summary>
        public ToolsCollection NonInheritedTools => Tools;
        public bool Visible { get => visible; set { visible = value; ToolbarsManager?.RequestRebuild(); } }
        public ToolbarSettings Settings { get; } = new ToolbarSettings();
        internal ToolStrip Strip { get; set; }
        public UIElement UIElement => Strip == null ? null : new UIElement(Strip, Strip.ClientRectangle);
    }

    public class ToolbarsCollection : IEnumerable<UltraToolbar>, IEnumerable
    {
        private readonly List<UltraToolbar> items = new List<UltraToolbar>();
        private readonly UltraToolbarsManager manager;
        internal ToolbarsCollection(UltraToolbarsManager manager) { this.manager = manager; }
        public int Count => items.Count;
        public UltraToolbar this[int index] => items[index];
        public UltraToolbar this[string key] => items.Find(t => t.Key == key);
        public bool Exists(string key) { return this[key] != null; }
        public UltraToolbar Add(UltraToolbar t) { t.ToolbarsManager = manager; items.Add(t); manager.RequestRebuild(); return t; }
        public UltraToolbar Add(string key) { return Add(new UltraToolbar(key)); }
        public UltraToolbar AddToolbar(string key) { return Add(key); }
        public void AddRange(UltraToolbar[] toolbars) { foreach (var t in toolbars) Add(t); }
        public void Remove(UltraToolbar t) { items.Remove(t); manager.RequestRebuild(); }
        public void Clear() { items.Clear(); manager.RequestRebuild(); }
        public IEnumerator<UltraToolbar> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public class ToolClickEventArgs : EventArgs
    {
        /// <summary>
        /// The list item argument is dropped in this stub, while the Infragistics class keeps it
        /// for handlers of list tools.
        /// </summary>
        public ToolClickEventArgs(ToolBase tool, object listToolItem) { Tool = tool; }
        public ToolBase Tool { get; }
    }
    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class ToolDropdownEventArgs : EventArgs
    {
        public ToolDropdownEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; }
    }
    public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);

    public class ToolKeyEventArgs : KeyEventArgs
    {
        public ToolKeyEventArgs(ToolBase tool, Keys keyData) : base(keyData) { Tool = tool; }
        public ToolBase Tool { get; }
    }
    public delegate void ToolKeyEventHandler(object sender, ToolKeyEventArgs e);

    public class BeforeDisplayCustomizeDialogEventArgs : CancelEventArgs { }
    public delegate void BeforeDisplayCustomizeDialogEventHandler(object sender, BeforeDisplayCustomizeDialogEventArgs e);

    /// <summary>The ribbon of the manager: it is never shown here.</summary>
    public class Ribbon
    {
        public bool Visible { get; set; }
        public ApplicationMenu ApplicationMenu { get; } = new ApplicationMenu();
    }

    public class ApplicationMenu
    {
        public bool Visible { get; set; }
    }

    public class BeforeToolDropdownEventArgs : CancelEventArgs
    {
        public BeforeToolDropdownEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; }
    }
    public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);

    public class BeforeToolbarListDropdownEventArgs : CancelEventArgs
    {
        public PopupMenuTool Popup { get; set; }
    }
    public delegate void BeforeToolbarListDropdownEventHandler(object sender, BeforeToolbarListDropdownEventArgs e);

    /// <summary>Holds the tools and toolbars of a form and shows them as tool strips in its dock areas.</summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private readonly List<UltraToolbarsDockArea> areas = new List<UltraToolbarsDockArea>();
        private Control container;
        private bool initializing;
        private bool rebuildPending;
        private bool rebuildPosted;

        public UltraToolbarsManager() { Tools = new RootToolsCollection(this); Toolbars = new ToolbarsCollection(this); }
        public UltraToolbarsManager(IContainer container) : this() { container?.Add(this); }

        public RootToolsCollection Tools { get; }
        public ToolbarsCollection Toolbars { get; }
        public OptionSetsCollection OptionSets { get; } = new OptionSetsCollection();
        public ToolbarSettings ToolbarSettings { get; } = new ToolbarSettings();
        public int DesignerFlags { get; set; }
        public Type DockWithinContainerBaseType { get; set; }
        public ToolbarStyle Style { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public bool ShowQuickCustomizeButton { get; set; }
        public bool LockToolbars { get; set; }
        public DefaultableBoolean AlwaysShowMenusExpanded { get; set; }
        public bool UseLargeImagesOnToolbar { get; set; }
        public bool Office2007UICompatibility { get; set; }
        public Size ImageSizeSmall { get; set; } = new Size(16, 16);
        public Size ImageSizeLarge { get; set; } = new Size(32, 32);
        public Ribbon Ribbon { get; } = new Ribbon();

        private int updateDepth;
        public void BeginUpdate() { updateDepth++; }
        public void EndUpdate() { if (updateDepth > 0 && --updateDepth == 0 && rebuildPending) RequestRebuild(); }
        public string SettingsKey { get; set; }
        /// <summary>
        /// SettingsKey and SaveSettings are only stored here, so customized toolbar layouts are
        /// never saved or restored as Infragistics does with them.
        /// </summary>
        public bool SaveSettings { get; set; }
        public object ImageListSmall { get; set; }
        public object ImageListLarge { get; set; }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public DefaultableBoolean UseOsThemes { get; set; }
        public AppearanceBase Appearance { get; set; } = new Appearance();

        public Control DockWithinContainer
        {
            get => container;
            set
            {
                if (container != null) container.HandleCreated -= OnContainerHandleCreated;
                container = value;
                if (container != null) container.HandleCreated += OnContainerHandleCreated;
                RequestRebuild();
            }
        }

        public event ToolClickEventHandler ToolClick;
        public event BeforeToolDropdownEventHandler BeforeToolDropdown;
        /// <summary>
        /// Neither of these two events is ever raised in this stub, while Infragistics raises them
        /// before showing the toolbar list and the customize dialog.
        /// </summary>
        public event BeforeToolbarListDropdownEventHandler BeforeToolbarListDropdown;
        public event BeforeDisplayCustomizeDialogEventHandler BeforeDisplayCustomizeDialog;

        internal void RaiseToolClick(ToolBase tool)
        {
            var e = new ToolClickEventArgs(tool, null);
            tool.OnToolClick(e);
            if (tool.RootTool != tool) tool.RootTool.OnToolClick(e);
            ToolClick?.Invoke(this, e);
        }
        internal void RaiseBeforeToolDropdown(ToolBase tool) { BeforeToolDropdown?.Invoke(this, new BeforeToolDropdownEventArgs(tool)); }

        internal void Register(UltraToolbarsDockArea area) { if (!areas.Contains(area)) areas.Add(area); RequestRebuild(); }
        internal void Unregister(UltraToolbarsDockArea area) { areas.Remove(area); }

        private void OnContainerHandleCreated(object sender, EventArgs e) { if (rebuildPending) Rebuild(); }

        /// <summary>Rebuilds the tool strips once the form is shown and initialization or the update has ended.</summary>
        internal void RequestRebuild()
        {
            rebuildPending = true;
            if (initializing || updateDepth > 0 || rebuildPosted) return;
            var c = container ?? areas.FirstOrDefault();
            if (c == null || !c.IsHandleCreated) return;
            rebuildPosted = true;
            c.BeginInvoke((Action)(() => { rebuildPosted = false; if (rebuildPending) Rebuild(); }));
        }

        /// <summary>Puts a tool strip for each visible toolbar in the dock area of its position.</summary>
        internal void Rebuild()
        {
            rebuildPending = false;
            foreach (var area in areas)
            {
                area.SuspendLayout();
                foreach (Control c in area.Controls.Cast<Control>().ToList()) { area.Controls.Remove(c); c.Dispose(); }
                // A Floating toolbar goes only into an area whose position is Floating, which
                // docks at the top, and never into a floating window of its own as in
                // Infragistics.
                foreach (var tb in Toolbars.Where(t => t.Visible && t.DockedPosition == area.DockedPosition).OrderByDescending(t => t.DockedRow).ThenByDescending(t => t.DockedColumn))
                {
                    ToolStrip strip = tb.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
                    // The grip is hidden on every strip, whatever GrabHandleStyle or LockToolbars
                    // say, and toolbars cannot be dragged, unlike Infragistics toolbars, which
                    // users can move by their grab handles.
                    strip.GripStyle = ToolStripGripStyle.Hidden;
                    strip.Text = tb.Text;
                    strip.ShowItemToolTips = true;
                    bool vertical = area.DockedPosition == DockedPosition.Left || area.DockedPosition == DockedPosition.Right;
                    if (vertical) { strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow; strip.Dock = DockStyle.Left; }
                    else strip.Dock = DockStyle.Top;
                    FillItems(strip.Items, tb.Tools, tb.IsMainMenuBar);
                    tb.Strip = strip;
                    area.Controls.Add(strip);
                }
                area.ResumeLayout(true);
            }
        }

        internal void FillItems(ToolStripItemCollection target, ToolsCollectionBase tools, bool inMenu)
        {
            foreach (ToolBase t in tools)
            {
                if (t.InstanceProps.IsFirstInGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(t.CreateItem(inMenu || t.Owner?.Popup != null));
            }
        }

        public void SetContextMenuUltra(Control control, string popupMenuKey)
        {
            if (control == null) return;
            // The menu is looked up by its key when it opens: it may be made after it is joined.
            if (string.IsNullOrEmpty(popupMenuKey)) { control.ContextMenuStrip = null; return; }
            control.ContextMenuStrip = BuildContextMenu(popupMenuKey);
        }


        private ContextMenuStrip BuildContextMenu(string key)
        {
            var menu = new ContextMenuStrip { Tag = key };
            menu.Items.Add(new ToolStripSeparator());
            menu.Opening += (s, e) =>
            {
                var popup = Tools.Exists(key) ? Tools[key] as PopupMenuTool : null;
                if (popup == null) { e.Cancel = true; return; }
                var args = new BeforeToolDropdownEventArgs(popup);
                BeforeToolDropdown?.Invoke(this, args);
                if (args.Cancel) { e.Cancel = true; return; }
                menu.Items.Clear();
                FillItems(menu.Items, popup.Tools, true);
                e.Cancel = menu.Items.Count == 0;
            };
            return menu;
        }

        public void ShowPopup(string key) { ShowPopup(key, Cursor.Position); }
        /// <summary>
        /// The owner argument is ignored in this stub and the menu always opens at the cursor.
        /// </summary>
        public void ShowPopup(string key, Control owner) { ShowPopup(key, Cursor.Position); }
        public void ShowPopup(string key, Point screenLocation) { BuildContextMenu(key).Show(screenLocation); }

        void ISupportInitialize.BeginInit() { initializing = true; }
        void ISupportInitialize.EndInit() { initializing = false; RequestRebuild(); }
    }

    /// <summary>The strip of a form edge that holds the toolbars docked there.</summary>
    public class UltraToolbarsDockArea : Panel
    {
        private DockedPosition position;
        private UltraToolbarsManager manager;

        public UltraToolbarsDockArea() { AutoSize = true; AutoSizeMode = AutoSizeMode.GrowAndShrink; Dock = DockStyle.Top; }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }

        public DockedPosition DockedPosition
        {
            get => position;
            set
            {
                position = value;
                Dock = value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right : DockStyle.Top;
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get => manager;
            set { manager?.Unregister(this); manager = value; manager?.Register(this); }
        }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); manager?.RequestRebuild(); }
    }
}

namespace Infragistics.Win.UltraWinToolbars.SpecialToolSupport
{
    // Named by a using directive only.
    internal static class NamespaceAnchor { }
}

namespace Infragistics.Win.UltraWinToolbars.Resources
{
    /// <summary>Lets code replace the toolbars' own texts; they are only kept here.</summary>
    public static class Customizer
    {
        private static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        public static void SetCustomizedString(string name, string value) { strings[name] = value; }
    }
}
