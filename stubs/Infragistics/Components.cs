// Stand-in for the smaller Infragistics WinForms components: status bar, tool tip manager, data source, progress bar,
// activity indicator, formatted link label, IG menus, style manager and Excel export, on their Windows Forms counterparts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>Turns the formatted (XML) text of the Ultra controls into plain text.</summary>
    internal static class FormattedText
    {
        /// <summary>
        /// Imitates smaller Infragistics WinForms components on plain Windows Forms controls.
        /// Formatted text is reduced to plain text by removing its tags, so line breaks survive but
        /// bold, colours and fonts are lost. Status panels become labels of a StatusStrip, and tool
        /// tips go through a Windows Forms ToolTip. The data source is a bindable list with a
        /// single band, and the grid exporter writes an XML spreadsheet.
        /// </summary>
        public static string ToPlain(string formatted)
        {
            if (string.IsNullOrEmpty(formatted)) return formatted ?? "";
            string s = Regex.Replace(formatted, @"<br\s*/?>|</p>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<[^>]+>", "");
            return WebUtility.HtmlDecode(s.Replace("&nbsp;", " "));
        }
    }
}

namespace Infragistics.Win.UltraWinStatusBar
{
    public enum PanelSizingMode { Default, Fixed, Automatic, Adjustable, Spring }
    public enum PanelStyle { Default, Text, Button, StateButton, Date, Time, ControlContainer, Progress, Marquee }
    public enum ViewStyle { Default, Standard, Office2003, Office2007, VisualStudio2005 }

    public class UltraStatusPanel : KeyedSubObjectBase
    {
        internal readonly ToolStripStatusLabel Label = new ToolStripStatusLabel();
        private PanelSizingMode sizingMode;
        public UltraStatusPanel() { Label.TextAlign = ContentAlignment.MiddleLeft; }
        public override string Key { get => Label.Name; set => Label.Name = value; }
        public string Text { get => Label.Text; set => Label.Text = value; }
        public string ToolTipText { get => Label.ToolTipText; set => Label.ToolTipText = value; }
        /// <summary>A panel that sizes automatically keeps sizing to its whole text.</summary>
        public int Width { get => Label.Width; set { Label.AutoSize = sizingMode == PanelSizingMode.Automatic; Label.Width = value; } }
        public int MinWidth { get; set; }
        public bool Visible { get => Label.Visible; set => Label.Visible = value; }
        public bool Enabled { get => Label.Enabled; set => Label.Enabled = value; }
        /// <summary>
        /// Style is only stored, and every panel shows as a text label, while the library shows the
        /// date, the time, a progress bar or a button for those styles.
        /// </summary>
        public PanelStyle Style { get; set; }
        public UIElementBorderStyle BorderStyle { get => Label.BorderSides == ToolStripStatusLabelBorderSides.None ? UIElementBorderStyle.None : UIElementBorderStyle.Solid; set => Label.BorderSides = value == UIElementBorderStyle.None || value == UIElementBorderStyle.Default ? ToolStripStatusLabelBorderSides.None : ToolStripStatusLabelBorderSides.All; }
        public DefaultableBoolean WrapText { get; set; }
        private ToolStripControlHost host;
        /// <summary>The control a ControlContainer panel shows.</summary>
        public Control Control
        {
            get => host?.Control;
            set
            {
                var bar = Label.Owner;
                int at = bar?.Items.IndexOf(host ?? (ToolStripItem)Label) ?? -1;
                if (host != null) bar?.Items.Remove(host);
                host = value == null ? null : new ToolStripControlHost(value);
                if (bar == null) return;
                if (host != null) { Label.Visible = false; bar.Items.Insert(Math.Max(0, at + 1), host); } else Label.Visible = true;
            }
        }
        public PanelSizingMode SizingMode
        {
            get => sizingMode;
            set { sizingMode = value; Label.Spring = value == PanelSizingMode.Spring; if (value == PanelSizingMode.Automatic) Label.AutoSize = true; }
        }
        public AppearanceBase Appearance { get; set; } = new Appearance();
    }

    public class StatusPanelsCollection : IEnumerable
    {
        private readonly List<UltraStatusPanel> items = new List<UltraStatusPanel>();
        private readonly UltraStatusBar bar;
        internal StatusPanelsCollection(UltraStatusBar bar) { this.bar = bar; }
        public int Count => items.Count;
        public UltraStatusPanel this[int index] => items[index];
        public UltraStatusPanel this[string key] => items.Find(p => p.Key == key);
        public UltraStatusPanel Add(string key) { var p = new UltraStatusPanel { Key = key }; Add(p); return p; }
        public UltraStatusPanel Add(PanelStyle style) { var p = new UltraStatusPanel { Style = style }; Add(p); return p; }
        public void Add(UltraStatusPanel p) { items.Add(p); bar.Items.Add(p.Label); }
        public void AddRange(UltraStatusPanel[] panels) { foreach (var p in panels) Add(p); }
        public bool Exists(string key) { return this[key] != null; }
        public void Clear() { items.Clear(); bar.Items.Clear(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class UltraStatusBar : StatusStrip, UltraControlBase, ISupportInitialize
    {
        public UltraStatusBar() { Panels = new StatusPanelsCollection(this); SizingGrip = false; }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public StatusPanelsCollection Panels { get; }
        public ViewStyle ViewStyle { get; set; }
        public AppearanceBase Appearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool WrapText { get; set; }
        public new string Text { get => Panels.Count > 0 ? Panels[0].Text : base.Text; set { if (Panels.Count > 0) Panels[0].Text = value; else base.Text = value; } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipInfo
    {
        public UltraToolTipInfo() { }
        public UltraToolTipInfo(string toolTipText, ToolTipImage image, string toolTipTitle, DefaultableBoolean enabled)
        {
            ToolTipText = toolTipText; ToolTipImage = image; ToolTipTitle = toolTipTitle; Enabled = enabled;
        }
        public string ToolTipText { get; set; }
        public string ToolTipTextFormatted { get; set; }
        /// <summary>
        /// The title, image and appearance are stored but never shown here, and only the plain text
        /// reaches the Windows Forms ToolTip, while the library shows the title above the text.
        /// </summary>
        public string ToolTipTitle { get; set; }
        public ToolTipImage ToolTipImage { get; set; }
        public DefaultableBoolean Enabled { get; set; }
        public AppearanceBase Appearance { get; set; } = new Appearance();
        internal string PlainText => ToolTipText ?? FormattedText.ToPlain(ToolTipTextFormatted);
    }


    /// <summary>Gives controls tool tips, on a Windows Forms ToolTip.</summary>
    public class UltraToolTipManager : Component
    {
        private readonly System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();
        private readonly Dictionary<Control, UltraToolTipInfo> infos = new Dictionary<Control, UltraToolTipInfo>();

        public UltraToolTipManager() { }
        public UltraToolTipManager(IContainer container) { container?.Add(this); }

        public Control ContainingControl { get; set; }
        public int AutoPopDelay { get => tip.AutoPopDelay; set => tip.AutoPopDelay = value; }
        public int InitialDelay { get => tip.InitialDelay; set => tip.InitialDelay = value; }
        public bool Enabled { get => tip.Active; set => tip.Active = value; }
        public ToolTipDisplayStyle DisplayStyle { get => tip.IsBalloon ? ToolTipDisplayStyle.BalloonTip : ToolTipDisplayStyle.Standard; set => tip.IsBalloon = value == ToolTipDisplayStyle.BalloonTip; }
        public AppearanceBase Appearance { get; set; } = new Appearance();

        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            if (control == null) return;
            if (info == null) { infos.Remove(control); tip.SetToolTip(control, null); return; }
            infos[control] = info;
            tip.SetToolTip(control, info.Enabled == DefaultableBoolean.False ? null : info.PlainText);
        }

        public void HideToolTip() { if (ContainingControl != null) tip.Hide(ContainingControl); }

        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }
}

namespace Infragistics.Win.UltraWinDataSource
{
    public class UltraDataColumn : KeyedSubObjectBase
    {
        public UltraDataColumn(string key) { Key = key; }
        public Type DataType { get; set; } = typeof(string);
        public object DefaultValue { get; set; }
        public DefaultableBoolean ReadOnly { get; set; }
        public DefaultableBoolean AllowDBNull { get; set; }
    }

    public class UltraDataColumnsCollection : IEnumerable
    {
        private readonly List<UltraDataColumn> items = new List<UltraDataColumn>();
        public int Count => items.Count;
        public UltraDataColumn this[int index] => items[index];
        public UltraDataColumn this[string key] => items.Find(c => c.Key == key);
        public UltraDataColumn Add(string key) { return Add(key, typeof(string)); }
        public UltraDataColumn Add(string key, Type type) { var c = new UltraDataColumn(key) { DataType = type }; items.Add(c); return c; }
        public void AddRange(object[] columns) { foreach (UltraDataColumn c in columns) items.Add(c); }
        public bool Exists(string key) { return this[key] != null; }
        public int IndexOf(string key) { return items.FindIndex(c => c.Key == key); }
        public void Clear() { items.Clear(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class UltraDataBand
    {
        public UltraDataBand(string key) { Key = key; }
        public string Key { get; set; }
        public UltraDataColumnsCollection Columns { get; } = new UltraDataColumnsCollection();
        public DefaultableBoolean AllowAdd { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        /// <summary>
        /// AllowAdd, AllowDelete and ReadOnly of the band are only stored here, and the rows list
        /// always allows adding, editing and removing, while in the library they limit what a bound
        /// grid may do.
        /// </summary>
        public DefaultableBoolean ReadOnly { get; set; }
    }

    /// <summary>A row of the data source: one value for each column.</summary>
    public class UltraDataRow
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal UltraDataRow(UltraDataRowsCollection owner) { Owner = owner; }
        internal UltraDataRowsCollection Owner { get; set; }
        public object Tag { get; set; }
        public int Index => Owner?.IndexOf(this) ?? -1;
        public UltraDataBand Band => Owner?.Band;

        public object this[string key]
        {
            get { if (!Band.Columns.Exists(key)) throw new ArgumentException("No column " + key); object v; return values.TryGetValue(key, out v) ? v : Band.Columns[key].DefaultValue; }
            set { if (!Band.Columns.Exists(key)) throw new ArgumentException("No column " + key); values[key] = value; Owner?.Changed(this); }
        }

        public object this[int index] { get => this[Band.Columns[index].Key]; set => this[Band.Columns[index].Key] = value; }
        internal void SetQuiet(string key, object value) { values[key] = value; }
        public object GetCellValue(string key) { return this[key]; }
        public void SetCellValue(string key, object value) { this[key] = value; }
        public object GetCellValue(UltraDataColumn column) { return this[column.Key]; }
        public void SetCellValue(UltraDataColumn column, object value) { this[column.Key] = value; }
    }

    /// <summary>The rows, as a bindable list whose properties are the band's columns.</summary>
    public class UltraDataRowsCollection : IBindingList, ITypedList
    {
        private readonly List<UltraDataRow> items = new List<UltraDataRow>();
        internal UltraDataRowsCollection(UltraDataBand band) { Band = band; }
        internal UltraDataBand Band { get; }

        public int Count => items.Count;
        public UltraDataRow this[int index] => items[index];
        object IList.this[int index] { get => items[index]; set => throw new NotSupportedException(); }

        public UltraDataRow Add() { return Add(new object[0]); }
        public UltraDataRow Add(object[] values)
        {
            var r = new UltraDataRow(this);
            for (int i = 0; i < values.Length && i < Band.Columns.Count; i++) r.SetQuiet(Band.Columns[i].Key, values[i]);
            items.Add(r);
            ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemAdded, items.Count - 1));
            return r;
        }

        public UltraDataRow Insert(int index, object[] values) { var r = Add(values); items.Remove(r); items.Insert(index, r); Reset(); return r; }
        public void Remove(UltraDataRow row) { int i = items.IndexOf(row); if (i >= 0) RemoveAt(i); }
        public void RemoveAt(int index) { items[index].Owner = null; items.RemoveAt(index); ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, index)); }
        public void Clear() { items.Clear(); Reset(); }
        public int IndexOf(UltraDataRow row) { return items.IndexOf(row); }
        internal void Changed(UltraDataRow row) { ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemChanged, items.IndexOf(row))); }
        internal void Reset() { ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.Reset, -1)); }

        public event ListChangedEventHandler ListChanged;

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return new PropertyDescriptorCollection(Band.Columns.Cast<UltraDataColumn>().Select(c => (PropertyDescriptor)new ColumnDescriptor(c)).ToArray());
        }
        public string GetListName(PropertyDescriptor[] listAccessors) { return Band.Key; }

        private sealed class ColumnDescriptor : PropertyDescriptor
        {
            private readonly UltraDataColumn column;
            public ColumnDescriptor(UltraDataColumn column) : base(column.Key, null) { this.column = column; }
            public override Type ComponentType => typeof(UltraDataRow);
            public override bool IsReadOnly => column.ReadOnly == DefaultableBoolean.True;
            public override Type PropertyType => column.DataType ?? typeof(object);
            public override bool CanResetValue(object component) { return false; }
            public override object GetValue(object component) { return ((UltraDataRow)component)[column.Key]; }
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { ((UltraDataRow)component)[column.Key] = value; }
            public override bool ShouldSerializeValue(object component) { return false; }
        }

        public bool AllowNew => true;
        public bool AllowEdit => true;
        public bool AllowRemove => true;
        public bool SupportsChangeNotification => true;
        public bool SupportsSearching => false;
        public bool SupportsSorting => false;
        public bool IsSorted => false;
        public PropertyDescriptor SortProperty => null;
        public ListSortDirection SortDirection => ListSortDirection.Ascending;
        public object AddNew() { return Add(); }
        public void AddIndex(PropertyDescriptor property) { }
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction) { throw new NotSupportedException(); }
        public int Find(PropertyDescriptor property, object key) { throw new NotSupportedException(); }
        public void RemoveIndex(PropertyDescriptor property) { }
        public void RemoveSort() { }
        public bool IsReadOnly => false;
        public bool IsFixedSize => false;
        public object SyncRoot => this;
        public bool IsSynchronized => false;
        int IList.Add(object value) { throw new NotSupportedException(); }
        bool IList.Contains(object value) { return items.Contains(value as UltraDataRow); }
        int IList.IndexOf(object value) { return items.IndexOf(value as UltraDataRow); }
        void IList.Insert(int index, object value) { throw new NotSupportedException(); }
        void IList.Remove(object value) { Remove(value as UltraDataRow); }
        public void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }
    }

    /// <summary>A data source whose bands, columns and rows the code fills; grids bind its rows.</summary>
    public class UltraDataSource : Component, IListSource, ISupportInitialize
    {
        /// <summary>
        /// Only one band, named Band 0, exists here, while the library's bands can have child bands
        /// with rows of their own.
        /// </summary>
        public UltraDataSource() { Band = new UltraDataBand("Band 0"); Rows = new UltraDataRowsCollection(Band); }
        public UltraDataSource(IContainer container) : this() { container?.Add(this); }
        public UltraDataBand Band { get; }
        public UltraDataRowsCollection Rows { get; }
        public bool ContainsListCollection => false;
        public IList GetList() { return Rows; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { Rows.Reset(); }
    }

    /// <summary>A named value handed to the data source (used for report parameters).</summary>
    public class PropertyItem
    {
        public PropertyItem() { }
        public PropertyItem(string name, object value) { Name = name; Value = value; }
        public string Name { get; set; }
        public object Value { get; set; }
    }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    public enum ProgressBarStyle { Default, Continuous, Segmented, SegmentedPartial, Marquee }

    public class UltraProgressBar : System.Windows.Forms.ProgressBar, UltraControlBase
    {
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public AppearanceBase Appearance { get; set; } = new Appearance();
        public AppearanceBase FillAppearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
        /// <summary>
        /// Only Marquee and Segmented change the bar, and Default and SegmentedPartial give a
        /// continuous bar. The getter reads Segmented back as Continuous, while the library returns
        /// the style that was set.
        /// </summary>
        public new ProgressBarStyle Style
        {
            get => base.Style == System.Windows.Forms.ProgressBarStyle.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
            set => base.Style = value == ProgressBarStyle.Marquee ? System.Windows.Forms.ProgressBarStyle.Marquee : value == ProgressBarStyle.Segmented ? System.Windows.Forms.ProgressBarStyle.Blocks : System.Windows.Forms.ProgressBarStyle.Continuous;
        }
        public DefaultableBoolean UseFlatMode { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        /// <summary>
        /// Stored only, and no percentage text is drawn here, while the library shows the percent
        /// in the bar.
        /// </summary>
        public string PercentFormat { get; set; }
        public void IncrementValue(int increment) { Value = Math.Max(Minimum, Math.Min(Maximum, Value + increment)); }
    }
}

namespace Infragistics.Win.UltraActivityIndicator
{
    public enum ActivityIndicatorViewStyle { Default, Standard, Aero }

    /// <summary>An activity indicator: a marquee progress bar that runs between Start and Stop.</summary>
    public class UltraActivityIndicator : System.Windows.Forms.ProgressBar, UltraControlBase
    {
        public UltraActivityIndicator() { Style = System.Windows.Forms.ProgressBarStyle.Marquee; MarqueeAnimationSpeed = 0; }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public ActivityIndicatorViewStyle ViewStyle { get; set; }
        public bool AnimationEnabled { get => MarqueeAnimationSpeed > 0; set { if (value) Start(); else Stop(); } }
        public AppearanceBase Appearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
        public void Start() { MarqueeAnimationSpeed = 50; }
        /// <summary>
        /// resetPosition is ignored here, while in the library it also moves the moving marker back
        /// to its start.
        /// </summary>
        public void Start(bool resetPosition) { Start(); }
        public void Stop() { MarqueeAnimationSpeed = 0; }
        public void Stop(bool resetPosition) { Stop(); }
    }
}

namespace Infragistics.Win.FormattedLinkLabel
{
    public class LinkClickedEventArgs : EventArgs
    {
        public LinkClickedEventArgs(string linkText) { LinkText = linkText; }
        public string LinkText { get; }
    }
    public delegate void LinkClickedEventHandler(object sender, LinkClickedEventArgs e);

    /// <summary>A label showing formatted text; its links are the &lt;a href&gt; parts.</summary>
    public class UltraFormattedLinkLabel : LinkLabel, UltraControlBase
    {
        private string value;
        private readonly List<string> hrefs = new List<string>();

        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public AppearanceBase Appearance { get; set; } = new Appearance();

        public object Value
        {
            get => value;
            // Only the link spans survive. Bold, colours, fonts and images of the formatted text
            // are dropped, while the library draws them.
            set
            {
                this.value = value?.ToString() ?? "";
                hrefs.Clear();
                Links.Clear();
                var text = new System.Text.StringBuilder();
                var links = new List<LinkArea>();
                int pos = 0;
                foreach (Match m in Regex.Matches(this.value, "<a[^>]*href=\"([^\"]*)\"[^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                {
                    text.Append(FormattedText.ToPlain(this.value.Substring(pos, m.Index - pos)));
                    string linkText = FormattedText.ToPlain(m.Groups[2].Value);
                    links.Add(new LinkArea(text.Length, linkText.Length));
                    hrefs.Add(WebUtility.HtmlDecode(m.Groups[1].Value));
                    text.Append(linkText);
                    pos = m.Index + m.Length;
                }
                text.Append(FormattedText.ToPlain(this.value.Substring(pos)));
                Text = text.ToString();
                Links.Clear();
                for (int i = 0; i < links.Count; i++) Links.Add(links[i].Start, links[i].Length, hrefs[i]);
            }
        }

        public new event LinkClickedEventHandler LinkClicked;

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            var href = e.Link.LinkData as string ?? "";
            var args = new LinkClickedEventArgs(href);
            LinkClicked?.Invoke(this, args);
            // A link opens here only when no handler is attached, while the library lets a handler
            // cancel the opening through its event arguments.
            if (href.Length > 0 && LinkClicked == null) { try { System.Diagnostics.Process.Start(href); } catch (Exception) { } }
        }
    }


    /// <summary>A read-only rich text view of formatted text.</summary>
    public class UltraFormattedTextEditor : Label, UltraControlBase
    {
        private string value;
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public AppearanceBase Appearance { get; set; } = new Appearance();
        /// <summary>
        /// ReadOnly has no effect, and the text is never editable here, while the library lets the
        /// text be edited when it is false.
        /// </summary>
        public bool ReadOnly { get; set; } = true;
        public object Value { get => value; set { this.value = value?.ToString() ?? ""; Text = FormattedText.ToPlain(this.value); } }
        public bool WrapText { get; set; } = true;
    }
}

namespace Infragistics.Win.IGControls
{
    public enum MenuStyle { Default, OfficeXP, Office2003, VistaMenuStyle }

    public class IGMenuItem : MenuItem
    {
        public IGMenuItem() { }
        public IGMenuItem(string text) : base(text) { }
        public IGMenuItem(string text, EventHandler onClick) : base(text, onClick) { }
        /// <summary>
        /// Image and Style are stored but never drawn, so the item shows as a plain Windows Forms
        /// menu item, while the library draws the image and the menu style.
        /// </summary>
        public Image Image { get; set; }
        public MenuStyle Style { get; set; }
    }

    public class IGContextMenu : ContextMenu
    {
        public IGContextMenu() { }
        public IGContextMenu(MenuItem[] items) : base(items) { }
        public MenuStyle Style { get; set; }
        public ImageList ImageList { get; set; }
    }
}

namespace Infragistics.Win.AppStyling
{
    /// <summary>The application style library: an .isl file is accepted, and no style is applied.</summary>
    public static class StyleManager
    {

        public static void Load(Stream stream) { Load(stream, true, null); }
        public static void Load(Stream stream, bool updateStyleSets, string styleLibraryName)
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream));
        }
        public static void Load(string fileName) { using (var s = File.OpenRead(fileName)) Load(s); }
    }
}

namespace Infragistics.Win.AppStyling.Definitions
{
    // Named by a using directive only.
    internal static class NamespaceAnchor { }
}

namespace Infragistics.Win.UIElementExtensions
{
    // Named by a using directive only.
    internal static class NamespaceAnchor { }
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum MaskMode { Raw, IncludeLiterals, IncludePromptChars, IncludeBoth, IncludeLiteralsWithPadding }
    public enum MaskedEditAction { Default, AfterLastCharacter, NextField }
    public enum MaskedEditTabNavigation { NextControl, NextSection }
}

namespace Infragistics.Win.UltraWinScrollBar
{
    public class ScrollBarUIElement : UIElement { public ScrollBarUIElement(Control c, Rectangle r, UIElement p) : base(c, r, p) { } }
    public class ScrollThumbUIElement : UIElement { public ScrollThumbUIElement(Control c, Rectangle r, UIElement p) : base(c, r, p) { } }
    public class ScrollTrackUIElement : UIElement { public ScrollTrackUIElement(Control c, Rectangle r, UIElement p) : base(c, r, p) { } }
    public class ScrollTrackSubAreaUIElement : UIElement { public ScrollTrackSubAreaUIElement(Control c, Rectangle r, UIElement p) : base(c, r, p) { } }
}

namespace Infragistics.Win.UltraWinErrorProvider
{
    public class UltraErrorProvider : ErrorProvider
    {
        public UltraErrorProvider() { }
        public UltraErrorProvider(IContainer container) : base(container) { }
    }
}

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    using Infragistics.Win.UltraWinGrid;

    /// <summary>Writes the visible columns and rows of a grid to an Excel workbook (XML Spreadsheet 2003).</summary>
    public class UltraGridExcelExporter : Component
    {
        public UltraGridExcelExporter() { }
        public UltraGridExcelExporter(IContainer container) { container?.Add(this); }

        public void Export(UltraGrid grid, string fileName)
        {
            using (var stream = File.Create(fileName)) Export(grid, stream);
        }

        public void Export(UltraGrid grid, Stream stream)
        {
            // Only the first band and its top-level rows are written, with each cell's raw value
            // and no formatting, while the library also writes child bands and cell formats
            // through its Excel workbook.
            var band = grid.DisplayLayout.Bands.Count > 0 ? grid.DisplayLayout.Bands[0] : null;
            var cols = band == null ? new List<UltraGridColumn>() : band.Columns.Where(c => !c.Hidden).OrderBy(c => c.Header.VisiblePosition).ToList();
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            using (var w = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true }))
            {
                w.WriteStartDocument();
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", ss);
                w.WriteAttributeString("xmlns", "ss", null, ss);
                w.WriteStartElement("Worksheet", ss);
                w.WriteAttributeString("Name", ss, "Sheet1");
                w.WriteStartElement("Table", ss);
                WriteRow(w, ss, cols.Select(c => (object)c.Header.Caption));
                foreach (UltraGridRow r in grid.Rows)
                    if (!r.Hidden) WriteRow(w, ss, cols.Select(c => r.Cells[c].Value));
                w.WriteEndElement(); w.WriteEndElement(); w.WriteEndElement();
                w.WriteEndDocument();
            }
        }

        private static void WriteRow(XmlWriter w, string ss, IEnumerable<object> values)
        {
            w.WriteStartElement("Row", ss);
            foreach (var v in values)
            {
                w.WriteStartElement("Cell", ss);
                w.WriteStartElement("Data", ss);
                bool number = v is int || v is long || v is short || v is double || v is float || v is decimal;
                w.WriteAttributeString("Type", ss, number ? "Number" : v is DateTime ? "DateTime" : "String");
                w.WriteString(v == null || v is DBNull ? "" : v is DateTime d ? d.ToString("s") : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                w.WriteEndElement(); w.WriteEndElement();
            }
            w.WriteEndElement();
        }
    }
}

namespace Infragistics.Excel
{
    // Named by a using directive only.
    internal static class NamespaceAnchor { }
}
