// Stand-in for Infragistics.Win.UltraWinDock (Infragistics WinForms): docking panes become panels docked to the sides of
// the host; a pane can be closed and shown again, and the manager saves and loads which panes are open.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
    public enum DockedLocation { Floating, DockedLeft, DockedRight, DockedTop, DockedBottom }
    public enum ChildPaneStyle { Default, HorizontalSplit, VerticalSplit, TabGroup, SlidingGroup }
    public enum DockAreaLayoutStyle { Default, FillContainer, FixedSizePanesWithSplitters }
    public enum DragWindowStyle { Default, Standard, Layered, LayeredWithIndicators, SinglePane }
    public enum PaneDoubleClickAction { Default, None, ToggleDockedState, ToggleMaximize }
    public enum WindowStyle { Default, Office2003, WindowsVista, VisualStudio2005, Office2007, Standard }

    public class PaneSettings
    {
        public DefaultableBoolean AllowDockAsTab { get; set; }
        public DefaultableBoolean AllowClose { get; set; }
        public DefaultableBoolean AllowPin { get; set; }
        public DefaultableBoolean AllowMinimize { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowDragging { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockRight { get; set; }
        public DefaultableBoolean AllowDockTop { get; set; }
        public DefaultableBoolean AllowDockBottom { get; set; }
        public DefaultableBoolean ShowCaption { get; set; }
        public PaneDoubleClickAction DoubleClickAction { get; set; }
        public int PaddingTop { get; set; }
        public AppearanceBase CaptionAppearance { get; set; } = new Appearance();
    }

    public class GroupSettings
    {
        public Infragistics.Win.UltraWinTabs.TabSizing TabSizing { get; set; }
    }

    public abstract class DockablePaneBase : KeyedSubObjectBase
    {
        protected DockablePaneBase() { }
        public string Text { get; set; }
        public Size Size { get; set; }
        public Size MinimumSize { get; set; }
        public PaneSettings Settings { get; } = new PaneSettings();
        public DockAreaPane DockAreaPane { get; internal set; }
        public UltraDockManager Manager => DockAreaPane?.Manager;
    }

    /// <summary>A pane around one control of the host.</summary>
    public class DockableControlPane : DockablePaneBase
    {
        private bool closed;
        public DockableControlPane() { }
        public DockableControlPane(Control control) { Control = control; }
        public DockableControlPane(string key, string text, Control control) { Key = key; Text = text; Control = control; }
        /// <summary>
        /// This constructor ignores all its ids and indexes and sets no control, key or text,
        /// whereas Infragistics uses them to place the pane within the saved layout.
        /// </summary>
        public DockableControlPane(Guid id, Guid parentId, int parentIndex, Guid floatingParentId, int floatingIndex) { }

        public Control Control { get; set; }
        public Rectangle OriginalControlBounds { get; set; }
        public bool Closed { get => closed; set => SetClosed(value); }
        /// <summary>
        /// Always false here, since panes never slide out as flyouts; in Infragistics this is true
        /// while an unpinned pane is shown sliding out.
        /// </summary>
        public bool IsFlyoutPaneDisplayed => false;
        public bool Pinned { get; set; } = true;
        public bool IsVisible => !closed;

        /// <summary>The panel that shows the pane (its dockable window), or the control itself.</summary>
        internal Control Holder => Control?.Parent is DockableWindow w ? (Control)w : Control;

        public void Close() { SetClosed(true); }
        public void Show() { SetClosed(false); }
        public void Activate() { Show(); Control?.Focus(); }
        /// <summary>
        /// Only sets the flag, and the pane's panel neither moves nor changes, unlike Infragistics,
        /// which docks an unpinned pane back into its area.
        /// </summary>
        public void Pin() { Pinned = true; }

        internal void SetClosed(bool value)
        {
            if (closed == value) return;
            closed = value;
            var h = Holder;
            if (h != null) h.Visible = !value;
            var area = h?.Parent as WindowDockingArea;
            if (area != null) area.Visible = area.Controls.Cast<Control>().Any(c => c.Visible || (c is DockableWindow && !IsClosedWindow(c)));
            Manager?.RaisePaneVisibility(this, !value);
        }

        private bool IsClosedWindow(Control window)
        {
            var m = Manager;
            return m == null || m.ControlPanes.Cast<DockableControlPane>().Where(p => p.Holder == window).All(p => p.Closed);
        }
    }

    public class DockablePanesCollection : IEnumerable
    {
        private readonly List<DockablePaneBase> items = new List<DockablePaneBase>();
        private readonly DockAreaPane owner;
        internal DockablePanesCollection(DockAreaPane owner) { this.owner = owner; }
        public int Count => items.Count;
        public DockablePaneBase this[int index] => items[index];
        public DockablePaneBase this[string key] => items.Find(p => p.Key == key);
        public void Add(DockablePaneBase p) { p.DockAreaPane = owner; items.Add(p); }
        public void AddRange(DockablePaneBase[] panes) { foreach (var p in panes) Add(p); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>One side of the host holding panes.</summary>
    public class DockAreaPane : DockablePaneBase
    {
        public DockAreaPane(DockedLocation location) { DockedLocation = location; Panes = new DockablePanesCollection(this); }
        public DockAreaPane(DockedLocation location, Guid id) : this(location) { }

        public DockedLocation DockedLocation { get; set; }
        public DockablePanesCollection Panes { get; }
        public ChildPaneStyle ChildPaneStyle { get; set; }
        public int SelectedTabIndex { get; set; }
        public Size UnfilledSize { get; set; }
        public Guid DockedBefore { get; set; }
        public new UltraDockManager Manager { get; internal set; }
    }

    public class DockAreasCollection : IEnumerable
    {
        private readonly List<DockAreaPane> items = new List<DockAreaPane>();
        private readonly UltraDockManager manager;
        internal DockAreasCollection(UltraDockManager manager) { this.manager = manager; }
        public int Count => items.Count;
        public DockAreaPane this[int index] => items[index];
        public void Add(DockAreaPane p) { p.Manager = manager; items.Add(p); manager.Arrange(); }
        public void AddRange(DockAreaPane[] panes) { foreach (var p in panes) { p.Manager = manager; items.Add(p); } manager.Arrange(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class ControlPanesCollection : IEnumerable
    {
        private readonly UltraDockManager manager;
        internal ControlPanesCollection(UltraDockManager manager) { this.manager = manager; }
        private IEnumerable<DockableControlPane> All => manager.DockAreas.Cast<DockAreaPane>().SelectMany(a => a.Panes.Cast<DockablePaneBase>()).OfType<DockableControlPane>();
        public int Count => All.Count();
        public DockableControlPane this[int index] => All.ElementAt(index);
        public DockableControlPane this[string key] => All.FirstOrDefault(p => p.Key == key);
        public DockableControlPane this[Control control] => All.FirstOrDefault(p => p.Control == control);
        public bool Exists(string key) { return this[key] != null; }
        public IEnumerator GetEnumerator() { return All.ToList().GetEnumerator(); }
    }

    public class PaneEventArgs : EventArgs
    {
        public PaneEventArgs(DockablePaneBase pane) { Pane = pane; }
        public DockablePaneBase Pane { get; }
    }
    public delegate void PaneEventHandler(object sender, PaneEventArgs e);

    public class PaneDisplayedEventArgs : EventArgs { public PaneDisplayedEventArgs(DockableControlPane pane) { Pane = pane; } public DockableControlPane Pane { get; } }
    public delegate void PaneDisplayedEventHandler(object sender, PaneDisplayedEventArgs e);

    public class PaneHiddenEventArgs : EventArgs { public PaneHiddenEventArgs(DockableControlPane pane) { Pane = pane; } public DockableControlPane Pane { get; } }
    public delegate void PaneHiddenEventHandler(object sender, PaneHiddenEventArgs e);

    public class BeforeDockChangeEventArgs : CancelEventArgs
    {
        public BeforeDockChangeEventArgs(DockablePaneBase pane, DockedLocation newDockedLocation) { Pane = pane; NewDockedLocation = newDockedLocation; }
        public DockablePaneBase Pane { get; }
        public DockedLocation NewDockedLocation { get; }
    }
    public delegate void BeforeDockChangeEventHandler(object sender, BeforeDockChangeEventArgs e);

    /// <summary>Keeps the docking panes of a host; the designer's docking areas and windows are its panels.</summary>
    public class UltraDockManager : Component, ISupportInitialize
    {
        private Control host;
        private bool initializing;

        public UltraDockManager() { DockAreas = new DockAreasCollection(this); ControlPanes = new ControlPanesCollection(this); }
        public UltraDockManager(IContainer container) : this() { container?.Add(this); }

        public DockAreasCollection DockAreas { get; }
        public ControlPanesCollection ControlPanes { get; }
        public PaneSettings DefaultPaneSettings { get; } = new PaneSettings();
        public GroupSettings DefaultGroupSettings { get; } = new GroupSettings();
        public Control HostControl { get => host; set { host = value; Arrange(); } }
        public bool CompressUnpinnedTabs { get; set; }
        public DragWindowStyle DragWindowStyle { get; set; }
        public DockAreaLayoutStyle LayoutStyle { get; set; }
        public WindowStyle WindowStyle { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public UIElementBorderStyle BorderStyleUnpinnedTabArea { get; set; }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;

        public event PaneDisplayedEventHandler PaneDisplayed;
        public event PaneHiddenEventHandler PaneHidden;
        /// <summary>
        /// Neither dock-change event is ever raised by this stub, since panes cannot be dragged or
        /// redocked; in Infragistics they fire when a pane moves to another location.
        /// </summary>
        public event BeforeDockChangeEventHandler BeforeDockChange;
        public event PaneEventHandler AfterDockChange;

        internal void RaisePaneVisibility(DockableControlPane pane, bool shown)
        {
            if (shown) PaneDisplayed?.Invoke(this, new PaneDisplayedEventArgs(pane));
            else PaneHidden?.Invoke(this, new PaneHiddenEventArgs(pane));
        }

        /// <summary>Docks each designer docking area to the side its pane names, at the pane's size.</summary>
        internal void Arrange()
        {
            if (initializing || host == null) return;
            foreach (DockAreaPane area in DockAreas)
                foreach (var pane in area.Panes.OfType<DockableControlPane>())
                {
                    if (pane.Holder is DockableWindow w)
                    {
                        w.Dock = DockStyle.Fill;
                        if (w.Parent is WindowDockingArea wa)
                        {
                            // Floating and any other location fall through to DockStyle.Left, so a
                            // floating area is docked on the left here instead of showing in its
                            // own floating window as in Infragistics.
                            wa.Dock = area.DockedLocation == DockedLocation.DockedRight ? DockStyle.Right : area.DockedLocation == DockedLocation.DockedTop ? DockStyle.Top
                                : area.DockedLocation == DockedLocation.DockedBottom ? DockStyle.Bottom : DockStyle.Left;
                            if (!area.Size.IsEmpty) { if (wa.Dock == DockStyle.Left || wa.Dock == DockStyle.Right) wa.Width = area.Size.Width; else wa.Height = area.Size.Height; }
                        }
                    }
                    if (pane.Control != null && pane.Control.Parent is DockableWindow) pane.Control.Dock = DockStyle.Fill;
                }
        }

        /// <summary>Writes which panes are open, and their texts and sizes.</summary>
        public void SaveAsXML(Stream stream)
        {
            // The layout written holds only a key, the closed and pinned flags and a size per
            // pane, a format of this stub's own rather than the full Infragistics layout with
            // positions and floating windows.
            var doc = new XElement("DockLayout",
                ControlPanes.Cast<DockableControlPane>().Select(p => new XElement("Pane",
                    new XAttribute("Key", p.Key ?? ""), new XAttribute("Closed", p.Closed), new XAttribute("Pinned", p.Pinned),
                    new XAttribute("Width", p.Holder?.Parent?.Width ?? p.Size.Width), new XAttribute("Height", p.Holder?.Parent?.Height ?? p.Size.Height))));
            doc.Save(stream);
        }

        /// <summary>Reads a layout written by SaveAsXML: panes found by key are opened or closed as saved.</summary>
        public void LoadFromXML(Stream stream)
        {
            var doc = XElement.Load(stream);
            if (doc.Name != "DockLayout") throw new InvalidDataException("Not a dock layout.");
            foreach (var e in doc.Elements("Pane"))
            {
                // Only Pinned and Closed are restored, and keys with no matching pane are skipped;
                // saved sizes are never read back and pane positions never change, unlike
                // Infragistics, which restores the whole layout.
                var p = ControlPanes[(string)e.Attribute("Key")];
                if (p == null) continue;
                p.Pinned = (bool?)e.Attribute("Pinned") ?? true;
                p.SetClosed((bool?)e.Attribute("Closed") ?? false);
            }
        }

        void ISupportInitialize.BeginInit() { initializing = true; }
        void ISupportInitialize.EndInit() { initializing = false; Arrange(); }
    }

    /// <summary>A docking area panel of the designer.</summary>
    public class WindowDockingArea : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>The panel holding one pane's control inside a docking area.</summary>
    public class DockableWindow : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>Where unpinned panes would show their tabs; panes here stay pinned, so it stays empty.</summary>
    public class UnpinnedTabArea : Control
    {
        public UnpinnedTabArea() { Size = Size.Empty; }
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>Where an unpinned pane would slide out; panes here stay pinned, so it stays empty.</summary>
    public class AutoHideControl : Control
    {
        public AutoHideControl() { Size = Size.Empty; Visible = false; }
        public UltraDockManager Owner { get; set; }
    }
}

namespace Infragistics.Win.UltraWinDock.Resources
{
    /// <summary>Lets code replace the docking panes' own texts; they are only kept here.</summary>
    public static class Customizer
    {
        private static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        public static void SetCustomizedString(string name, string value) { strings[name] = value; }
    }
}
