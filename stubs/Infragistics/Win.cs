// Stand-in for the core of Infragistics.Win (Infragistics WinForms): the control base contract, value lists,
// UI elements used for hit tests, and the embeddable editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>What every Ultra control carries: the style set the style library would give it.</summary>
    public interface UltraControlBase
    {
        string StyleLibraryName { get; set; }
        string StyleSetName { get; set; }
        bool UseAppStyling { get; set; }
    }

    public class ValueListItem : KeyedSubObjectBase
    {
        public ValueListItem() { }
        public ValueListItem(object dataValue) : this(dataValue, null) { }
        public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }

        public object DataValue { get; set; }
        private string displayText;
        public string DisplayText { get => displayText ?? DataValue?.ToString() ?? ""; set => displayText = value; }
        /// <summary>The object of the bound list the item stands for.</summary>
        public object ListObject { get; set; }
        public bool Enabled { get; set; } = true;
        public CheckState CheckState { get; set; }
        private Appearance appearance;
        public Appearance Appearance { get => appearance ?? (appearance = new Appearance()); set => appearance = value; }
        public int Index => ValueList?.ValueListItems.IndexOf(this) ?? -1;
        public ValueList ValueList { get; internal set; }
        public override string ToString() { return DisplayText; }
    }

    public class ValueListItemsCollection : IEnumerable<ValueListItem>, IEnumerable
    {
        private readonly List<ValueListItem> items = new List<ValueListItem>();
        private readonly ValueList owner;
        internal event EventHandler Changed;

        public ValueListItemsCollection() { }
        internal ValueListItemsCollection(ValueList owner) { this.owner = owner; }

        public int Count => items.Count;
        public ValueListItem this[int index] => items[index];
        public ValueListItem this[string key] => items.Find(i => i.Key == key);

        public ValueListItem Add(object dataValue) { return Add(new ValueListItem(dataValue)); }
        public ValueListItem Add(object dataValue, string displayText) { return Add(new ValueListItem(dataValue, displayText)); }
        public ValueListItem Add(ValueListItem item) { item.ValueList = owner; items.Add(item); Changed?.Invoke(this, EventArgs.Empty); return item; }
        public void AddRange(ValueListItem[] newItems) { foreach (var i in newItems) Add(i); }
        public void Insert(int index, ValueListItem item) { item.ValueList = owner; items.Insert(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        public void Remove(ValueListItem item) { items.Remove(item); Changed?.Invoke(this, EventArgs.Empty); }
        public void RemoveAt(int index) { items.RemoveAt(index); Changed?.Invoke(this, EventArgs.Empty); }
        public void Clear() { items.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
        public bool Contains(ValueListItem item) { return items.Contains(item); }
        /// <summary>Whether an item has the key.</summary>
        public bool Contains(string key) { return items.Exists(i => i.Key == key); }
        public int IndexOf(ValueListItem item) { return items.IndexOf(item); }
        public ValueListItem[] All { get => items.ToArray(); set { Clear(); AddRange(value); } }
        public IEnumerator<ValueListItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>A list of data values with display texts, used by combo editors and grid columns.</summary>
    public class ValueList : KeyedSubObjectBase, IValueList
    {
        public ValueList() { ValueListItems = new ValueListItemsCollection(this); }
        public ValueList(int key) : this() { Key = key.ToString(); }

        public ValueListItemsCollection ValueListItems { get; }
        public ValueListDisplayStyle DisplayStyle { get; set; }
        public int MaxDropDownItems { get; set; }
        public int SelectedItemIndex { get; set; } = -1;
        public int ItemCount => ValueListItems.Count;
        private Appearance appearance;
        public Appearance Appearance { get => appearance ?? (appearance = new Appearance()); set => appearance = value; }

        public ValueListItem FindByDataValue(object dataValue)
        {
            foreach (var i in ValueListItems) if (Equals(i.DataValue, dataValue) || (i.DataValue != null && dataValue != null && i.DataValue.ToString() == dataValue.ToString())) return i;
            return null;
        }

        public string GetText(object dataValue, ref int index)
        {
            var i = FindByDataValue(dataValue);
            index = i?.Index ?? -1;
            return i?.DisplayText;
        }

        public object GetValue(string text, ref int index)
        {
            foreach (var i in ValueListItems) if (i.DisplayText == text) { index = i.Index; return i.DataValue; }
            index = -1;
            return null;
        }

        public object GetValue(int index) { return index >= 0 && index < ValueListItems.Count ? ValueListItems[index].DataValue : null; }

        public IList CheckedItems
        {
            get { var l = new List<ValueListItem>(); foreach (var i in ValueListItems) if (i.CheckState == CheckState.Checked) l.Add(i); return l; }
        }
    }

    public interface IValueList
    {
        string GetText(object dataValue, ref int index);
        object GetValue(string text, ref int index);
    }

    public class ValueListsCollection : IEnumerable
    {
        private readonly List<ValueList> items = new List<ValueList>();
        public int Count => items.Count;
        public ValueList this[int index] => items[index];
        public ValueList this[string key] => items.Find(v => v.Key == key);
        public ValueList Add(string key) { var v = new ValueList { Key = key }; items.Add(v); return v; }
        public ValueList Add(ValueList v) { items.Add(v); return v; }
        public bool Exists(string key) { return this[key] != null; }
        public void Remove(ValueList v) { items.Remove(v); }
        public void Remove(string key) { items.RemoveAll(v => v.Key == key); }
        public void Clear() { items.Clear(); }
        public bool Contains(ValueList v) { return items.Contains(v); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>A piece of a control's surface, found by a point; its context tells the row, cell or node under it.</summary>
    public class UIElement
    {
        private readonly Dictionary<Type, object> contexts = new Dictionary<Type, object>();
        private readonly Func<Point, UIElement> hitTest;

        public UIElement(Control control, Rectangle rect, UIElement parent = null, Func<Point, UIElement> hitTest = null)
        {
            Control = control; Rect = rect; Parent = parent; this.hitTest = hitTest;
        }

        public Control Control { get; }
        public UIElement Parent { get; }
        public Rectangle Rect { get; }
        /// <summary>
        /// Gives the full Rect, so border widths are never subtracted, unlike Infragistics, where
        /// RectInsideBorders is the rectangle inside the element's borders.
        /// </summary>
        public Rectangle RectInsideBorders => Rect;
        public bool Enabled => Control?.Enabled ?? false;

        public ISelectableItem SelectableItem { get; protected set; }

        internal void AddContext(object context) { if (context != null) contexts[context.GetType()] = context; }

        public object GetContext(Type type) { return GetContext(type, true); }

        public object GetContext(Type type, bool checkParentElementContexts)
        {
            foreach (var kv in contexts) if (type.IsAssignableFrom(kv.Key)) return kv.Value;
            return checkParentElementContexts ? Parent?.GetContext(type, true) : null;
        }

        public object GetContext() { foreach (var kv in contexts) return kv.Value; return null; }

        public UIElement GetAncestor(Type type)
        {
            for (UIElement e = this; e != null; e = e.Parent) if (type.IsInstanceOfType(e)) return e;
            return null;
        }

        /// <summary>The element under the mouse pointer.</summary>
        public UIElement LastElementEntered => Control == null ? null : ElementFromPoint(Control.PointToClient(Cursor.Position));
        public UIElement ElementFromPoint(Point point) { return hitTest != null ? hitTest(point) : (Rect.Contains(point) ? this : null); }

        /// <summary>
        /// Empty in this stub, so no child elements are ever created or refreshed, unlike
        /// Infragistics, where this builds the element's child elements.
        /// </summary>
        public virtual void VerifyChildElements() { }
        public void Invalidate() { Control?.Invalidate(Rect); }
        /// <summary>
        /// The argument is ignored here and the element's whole Rect is invalidated either way,
        /// whereas Infragistics uses it to choose whether child elements are invalidated too.
        /// </summary>
        public void Invalidate(bool invalidateChildElements) { Invalidate(); }
    }

    public class ImageUIElement : UIElement
    {
        public ImageUIElement(Control control, Rectangle rect, UIElement parent) : base(control, rect, parent) { }
    }

    public class UIElementEventArgs : EventArgs
    {
        public UIElementEventArgs(UIElement element) { Element = element; }
        public UIElement Element { get; }
    }

    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

    /// <summary>Changes the cursor a control shows over an element.</summary>
    public interface IUIElementCursorFilter
    {
        void BeforeSetCursor(UIElement element, bool adjustableCursor, ref Cursor cursor);
    }

    [Flags]
    public enum DrawPhase { None = 0, BeforeDrawElement = 1, AfterDrawElement = 2, BeforeDrawFocus = 4, BeforeDrawBackColor = 8, BeforeDrawBorders = 16, BeforeDrawForeground = 32, BeforeDrawImage = 64 }

    public class UIElementDrawParams
    {
        public UIElement Element { get; set; }
        public Graphics Graphics { get; set; }
    }

    /// <summary>Lets code skip or change the drawing of elements; the Windows Forms controls draw themselves, so it is only kept.</summary>
    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }

    public interface ISelectionManager { }

    /// <summary>Base of the editors that a grid cell or an editor control uses.</summary>
    public class EmbeddableEditorBase
    {
        /// <summary>
        /// Always false in this stub, even while a cell or editor control is being edited, unlike
        /// Infragistics, where it reflects the editor's current edit state.
        /// </summary>
        public virtual bool IsInEditMode => false;
        public virtual object Value { get; set; }
    }

    public class EditorWithText : EmbeddableEditorBase
    {
        public EditorWithText() { }
        public EditorWithText(object owner) { }
        public TextBox TextBox { get; internal set; }
        public int SelectionStart { get => TextBox?.SelectionStart ?? 0; set { if (TextBox != null) TextBox.SelectionStart = value; } }
        public int SelectionLength { get => TextBox?.SelectionLength ?? 0; set { if (TextBox != null) TextBox.SelectionLength = value; } }
        public string SelectedText { get => TextBox?.SelectedText; set { if (TextBox != null) TextBox.SelectedText = value; } }
    }

    public class EditorWithCombo : EditorWithText
    {
        public EditorWithCombo() { }
        public EditorWithCombo(object owner) { }
        public IValueList ValueList { get; set; }
    }

    public class CheckEditor : EmbeddableEditorBase
    {
        public ContentAlignment CheckAlign { get; set; } = ContentAlignment.MiddleCenter;
        public delegate void BeforeCheckStateChangedHandler(object sender, CancelableCheckStateEventArgs e);
    }

    public class CancelableCheckStateEventArgs : System.ComponentModel.CancelEventArgs
    {
        public CancelableCheckStateEventArgs() { }
    }

    /// <summary>The default value of an integer property that may be left unset.</summary>
    public struct DefaultableInteger
    {
        private readonly int? value;
        public DefaultableInteger(int value) { this.value = value; }
        public bool IsDefault => value == null;
        public int Value => value ?? 0;
        public static DefaultableInteger Default => new DefaultableInteger();
        public static implicit operator DefaultableInteger(int v) { return new DefaultableInteger(v); }
    }

    /// <summary>Windows-style tool tip, shown over a point of a control.</summary>
    public class ToolTip : IDisposable
    {
        private readonly System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();
        private readonly Control owner;
        public ToolTip(Control owner) { this.owner = owner; }
        public string ToolTipText { get; set; }
        public string ToolTipTitle { get; set; }
        public int AutoPopDelay { get => tip.AutoPopDelay; set => tip.AutoPopDelay = value; }
        public int InitialDelay { get => tip.InitialDelay; set => tip.InitialDelay = value; }
        /// <summary>
        /// DisplayStyle, DisplayShadow and Appearance are only stored and never reach the Windows
        /// Forms tip, so they do not change how it looks, unlike the Infragistics tool tip, which
        /// draws with them.
        /// </summary>
        public ToolTipDisplayStyle DisplayStyle { get; set; }
        public bool DisplayShadow { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public void Show() { Show(owner != null ? owner.PointToClient(Cursor.Position) : Point.Empty); }
        /// <summary>
        /// With no owner control, Show does nothing and never throws.
        /// </summary>
        public void Show(Point location) { if (owner != null) { tip.ToolTipTitle = ToolTipTitle ?? ""; tip.Show(ToolTipText ?? "", owner, location); } }
        public void Hide() { if (owner != null) tip.Hide(owner); }
        public void Dispose() { tip.Dispose(); }
    }

    public static class Office2007ColorTable
    {
        public static class Colors
        {
            public static Color GroupBoxContentAreaGradientDark => Color.FromArgb(209, 223, 240);
            public static Color GroupBoxContentAreaGradientLight => Color.FromArgb(232, 241, 252);
            public static Color OutlookNavPaneGroupHeaderForecolor => Color.FromArgb(21, 66, 139);
            public static Color OutlookNavPaneGroupHeaderGradientLight => Color.FromArgb(227, 239, 255);
            public static Color OutlookNavPaneGroupHeaderGradientDark => Color.FromArgb(173, 209, 255);
            public static Color OutlookNavPaneHotGroupHeaderGradientLight => Color.FromArgb(255, 254, 228);
            public static Color OutlookNavPaneHotGroupHeaderGradientDark => Color.FromArgb(255, 216, 118);
        }
    }
}
