// Stand-in for Infragistics.Win.UltraWinEditors (Infragistics WinForms): text, combo, check, numeric, date and picture
// editors on the matching Windows Forms controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum EditorWithComboValueSource { Default, SelectedItem, CheckedItems }
    public enum CheckStyle { None, CheckBox }

    public class CheckedListSettings
    {
        public EditorWithComboValueSource EditorValueSource { get; set; }
        public CheckStyle CheckBoxStyle { get; set; }
        public string ListSeparator { get; set; } = ", ";
    }
}

namespace Infragistics.Win.UltraWinEditors
{
    public enum NumericType { Integer, Double, Decimal }

    public class EditorButton : Infragistics.Shared.KeyedSubObjectBase
    {
        public EditorButton() { }
        public EditorButton(string key) { Key = key; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public int Width { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        private Appearance appearance;
        public Appearance Appearance { get => appearance ?? (appearance = new Appearance()); set => appearance = value; }
        internal Button Button { get; set; }
    }

    /// <summary>A button that drops down a control under the editor.</summary>
    public class DropDownEditorButton : EditorButton
    {
        private ToolStripDropDown dropDown;
        public DropDownEditorButton() { }
        public DropDownEditorButton(string key) : base(key) { }
        public Control Control { get; set; }
        public void DropDown() { DropDown(null); }
        internal void DropDown(Action closed)
        {
            if (Control == null || Button == null) return;
            dropDown = new ToolStripDropDown { AutoSize = true, Padding = Padding.Empty };
            if (closed != null) dropDown.Closed += (s, e) => closed();
            dropDown.Items.Add(new ToolStripControlHost(Control) { AutoSize = false, Size = Control.Size, Padding = Padding.Empty });
            dropDown.Show(Button.Parent, new Point(0, Button.Parent.Height));
        }
        public void CloseUp() { dropDown?.Close(); }
    }

    public class EditorButtonsCollection : IEnumerable
    {
        private readonly List<EditorButton> items = new List<EditorButton>();
        private readonly Action<EditorButton> added;
        internal EditorButtonsCollection(Action<EditorButton> added) { this.added = added; }
        public int Count => items.Count;
        public EditorButton this[int index] => items[index];
        public EditorButton this[string key] => items.Find(b => b.Key == key);
        public EditorButton Add(EditorButton b) { items.Add(b); added(b); return b; }
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        public void Clear() { foreach (var b in items) b.Button?.Dispose(); items.Clear(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class EditorButtonEventArgs : EventArgs
    {
        public EditorButtonEventArgs(EditorButton button, object context) { Button = button; Context = context; }
        public EditorButton Button { get; }
        public object Context { get; }
    }

    public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

    public class BeforeEditorButtonDropDownEventArgs : CancelEventArgs
    {
        public BeforeEditorButtonDropDownEventArgs(DropDownEditorButton button, object context) { Button = button; Context = context; }
        public DropDownEditorButton Button { get; }
        public object Context { get; }
    }

    public delegate void BeforeEditorButtonDropDownEventHandler(object sender, BeforeEditorButtonDropDownEventArgs e);

    public class UltraTextEditor : TextBox, UltraControlBase, ISupportInitialize
    {
        private readonly AppearanceSlot appearance;
        public UltraTextEditor()
        {
            appearance = new AppearanceSlot(a => { AppearanceApplier.Apply(this, a); if (a.TextHAlign != HAlign.Default) TextAlign = AppearanceApplier.ToHorizontalAlignment(a.TextHAlign); });
            ButtonsRight = new EditorButtonsCollection(b => AddButton(b, DockStyle.Right));
        }
        /// <summary>A text box cannot be see-through: a transparent colour takes the parent's colour.</summary>
        public override Color BackColor
        {
            get => base.BackColor;
            set => base.BackColor = value.A < 255 ? (Parent != null ? Parent.BackColor : SystemColors.Window) : value;
        }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public AppearanceBase Appearance { get => appearance.Value; set => appearance.Value = value; }
        public EditorButtonsCollection ButtonsRight { get; }
        public bool AlwaysInEditMode { get; set; }
        /// <summary>
        /// Kept only: an empty editor shows no placeholder text here, unlike Infragistics, which
        /// draws NullText while the editor has no value.
        /// </summary>
        public string NullText { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public new UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public System.Windows.Forms.ScrollBars Scrollbars { get => ScrollBars; set => ScrollBars = value; }
        public object Value { get => Text; set => Text = value?.ToString() ?? ""; }
        public event EditorButtonEventHandler EditorButtonClick;
        public event EditorButtonEventHandler AfterEditorButtonCloseUp;
        public event BeforeEditorButtonDropDownEventHandler BeforeEditorButtonDropDown;
        public event EventHandler ValueChanged;

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); ValueChanged?.Invoke(this, e); }

        private void AddButton(EditorButton b, DockStyle side)
        {
            // Text, width, visibility and enabling are copied once when the button is added, so
            // later changes to the EditorButton never reach this Button, and its Appearance and
            // ButtonStyle are never applied; Infragistics reflects such changes on its buttons.
            var btn = new Button { Text = b.Text ?? "...", Dock = side, Width = b.Width > 0 ? b.Width : 22, Cursor = Cursors.Default, Visible = b.Visible, Enabled = b.Enabled };
            btn.Click += (s, e) =>
            {
                if (b is DropDownEditorButton dd)
                {
                    var args = new BeforeEditorButtonDropDownEventArgs(dd, null);
                    BeforeEditorButtonDropDown?.Invoke(this, args);
                    if (!args.Cancel) dd.DropDown(() => AfterEditorButtonCloseUp?.Invoke(this, new EditorButtonEventArgs(b, null)));
                }
                EditorButtonClick?.Invoke(this, new EditorButtonEventArgs(b, null));
            };
            b.Button = btn;
            Controls.Add(btn);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A combo box whose items are value-list items (a data value and its display text).</summary>
    public class UltraComboEditor : ComboBox, UltraControlBase, ISupportInitialize
    {
        private readonly AppearanceSlot appearance;
        private ValueList valueList;
        private bool rebuilding;

        public UltraComboEditor()
        {
            appearance = new AppearanceSlot(a => AppearanceApplier.Apply(this, a));
            ValueList = new ValueList();
            base.DropDownStyle = ComboBoxStyle.DropDown;
        }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public AppearanceBase Appearance { get => appearance.Value; set => appearance.Value = value; }
        /// <summary>
        /// Kept only: no check boxes are ever shown in the list and Value never becomes the checked
        /// items, unlike Infragistics when CheckBoxStyle is CheckBox.
        /// </summary>
        public CheckedListSettings CheckedListSettings { get; } = new CheckedListSettings();
        public bool AlwaysInEditMode { get; set; }
        /// <summary>
        /// Kept only, as is NullTextAppearance: nothing shows this text when the combo is empty,
        /// unlike Infragistics, which draws it while there is no value.
        /// </summary>
        public string NullText { get; set; }
        /// <summary>
        /// Hides ComboBox.AutoCompleteMode and only keeps the value, so typing never completes or
        /// suggests anything here, whereas Infragistics completes from the list.
        /// </summary>
        public new AutoCompleteMode AutoCompleteMode { get; set; }
        public ButtonDisplayStyle DropDownButtonDisplayStyle { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        /// <summary>
        /// Read-only disables the whole control here; in Infragistics a read-only combo stays
        /// enabled and focusable but refuses edits.
        /// </summary>
        public bool ReadOnly { get => !Enabled; set => Enabled = !value; }
        public bool LimitToList { get; set; }
        /// <summary>
        /// Kept only: no most-recently-used items are ever listed at the top, unlike Infragistics.
        /// </summary>
        public int MaxMRUItems { get; set; }
        public bool Nullable { get; set; } = true;
        public bool SyncWithCurrencyManager { get; set; } = true;
        public TextRenderingMode TextRenderingMode { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public AppearanceBase NullTextAppearance { get; set; } = new Appearance();
        public int DropDownListWidth { get => DropDownWidth; set { if (value > 0) DropDownWidth = value; } }
        public event EventHandler AfterCloseUp;
        public event CancelEventHandler BeforeDropDown;
        public event UIElementEventHandler MouseEnterElement;
        public event UIElementEventHandler MouseLeaveElement;
        protected override void OnDropDown(EventArgs e) { var a = new CancelEventArgs(); BeforeDropDown?.Invoke(this, a); if (a.Cancel) { DroppedDown = false; return; } base.OnDropDown(e); }
        protected override void OnDropDownClosed(EventArgs e) { base.OnDropDownClosed(e); AfterCloseUp?.Invoke(this, e); }
        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); MouseEnterElement?.Invoke(this, new UIElementEventArgs(new UIElement(this, ClientRectangle))); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); MouseLeaveElement?.Invoke(this, new UIElementEventArgs(new UIElement(this, ClientRectangle))); }
        protected override void OnValidating(CancelEventArgs e)
        {
            // A list limited to its items refuses typed text that names none of them.
            if (LimitToList && SelectedItem == null && !string.IsNullOrEmpty(Text) && DataSource == null && valueList.GetValue(Text, ref lastIndex) == null) e.Cancel = true;
            base.OnValidating(e);
        }
        private int lastIndex;

        public ValueList ValueList
        {
            get => valueList;
            set
            {
                if (valueList != null) valueList.ValueListItems.Changed -= ItemsChanged;
                valueList = value ?? new ValueList();
                valueList.ValueListItems.Changed += ItemsChanged;
                ItemsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>The items; a bound combo's follow its data source once the binding has filled the list.</summary>
        public new ValueListItemsCollection Items
        {
            get
            {
                if (DataSource != null && (valueList.ValueListItems.Count != base.Items.Count || builtFor != ValueMember + "|" + DisplayMember)) ItemsFromDataSource();
                return valueList.ValueListItems;
            }
        }

        public new DropDownStyle DropDownStyle
        {
            get => base.DropDownStyle == ComboBoxStyle.DropDownList ? Infragistics.Win.DropDownStyle.DropDownList : Infragistics.Win.DropDownStyle.DropDown;
            set => base.DropDownStyle = value == Infragistics.Win.DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }

        public new ValueListItem SelectedItem
        {
            get => base.SelectedItem as ValueListItem;
            set => base.SelectedItem = value;
        }

        /// <summary>An index that no item has yet (the list is filled later) selects nothing, where ComboBox throws.</summary>
        public new int SelectedIndex
        {
            get => base.SelectedIndex;
            set => base.SelectedIndex = value < base.Items.Count ? value : -1;
        }

        /// <summary>The data value of the selected item (or the bound value, or the typed text).</summary>
        public object Value
        {
            get
            {
                if (DataSource != null) return SelectedValue;
                if (SelectedItem != null) return SelectedItem.DataValue;
                return base.DropDownStyle == ComboBoxStyle.DropDownList || string.IsNullOrEmpty(Text) ? null : Text;
            }
            set
            {
                if (DataSource != null) { SelectedValue = value; return; }
                var item = valueList.FindByDataValue(value);
                if (item != null) base.SelectedItem = item;
                else { SelectedIndex = -1; if (base.DropDownStyle != ComboBoxStyle.DropDownList) Text = value?.ToString() ?? ""; }
            }
        }

        public event EventHandler ValueChanged;
        public event EventHandler SelectionChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (rebuilding) return;
            SelectionChanged?.Invoke(this, e);
            ValueChanged?.Invoke(this, e);
        }

        protected override void OnTextUpdate(EventArgs e) { base.OnTextUpdate(e); ValueChanged?.Invoke(this, e); }

        /// <summary>Binding a list (its members too) selects nothing on its own: no SelectionChanged is raised for it.</summary>
        public new object DataSource { get => base.DataSource; set => Bind(() => base.DataSource = value); }
        public new string DisplayMember { get => base.DisplayMember; set => Bind(() => base.DisplayMember = value); }
        public new string ValueMember { get => base.ValueMember; set => Bind(() => base.ValueMember = value); }
        private void Bind(Action set)
        {
            bool was = rebuilding;
            rebuilding = true;
            try { set(); } finally { rebuilding = was; }
        }

        protected override void OnDataSourceChanged(EventArgs e) { base.OnDataSourceChanged(e); ItemsFromDataSource(); }
        protected override void OnDisplayMemberChanged(EventArgs e) { base.OnDisplayMemberChanged(e); ItemsFromDataSource(); }
        protected override void OnValueMemberChanged(EventArgs e) { base.OnValueMemberChanged(e); ItemsFromDataSource(); }

        /// <summary>A bound combo's items, in the list's order: the value member's value, shown as the display member's text.</summary>
        private void ItemsFromDataSource()
        {
            if (DataSource == null) return;
            var items = new List<ValueListItem>();
            foreach (object o in base.Items) items.Add(new ValueListItem(FilterItemOnProperty(o, ValueMember), GetItemText(o)) { ListObject = o });
            valueList.ValueListItems.All = items.ToArray();
            builtFor = ValueMember + "|" + DisplayMember;
        }
        private string builtFor;

        private void ItemsChanged(object sender, EventArgs e)
        {
            if (DataSource != null) return;
            rebuilding = true;
            try
            {
                object selected = base.SelectedItem;
                base.Items.Clear();
                foreach (var i in valueList.ValueListItems) base.Items.Add(i);
                if (selected != null && base.Items.Contains(selected)) base.SelectedItem = selected;
            }
            finally { rebuilding = false; }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class UltraCheckEditor : CheckBox, UltraControlBase, ISupportInitialize
    {
        private readonly AppearanceSlot appearance;
        public UltraCheckEditor() { appearance = new AppearanceSlot(a => AppearanceApplier.Apply(this, a)); }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public DefaultableBoolean UseOsThemes { get; set; }
        public AppearanceBase Appearance { get => appearance.Value; set => appearance.Value = value; }
        /// <summary>
        /// Kept only: hovering never changes the look here, unlike Infragistics.
        /// </summary>
        public AppearanceBase HotTrackAppearance { get; set; } = new Appearance();
        public Color BackColorInternal { get => BackColor; set => BackColor = value; }
        public bool UseMnemonics { get => UseMnemonic; set => UseMnemonic = value; }
        public event EventHandler CheckedValueChanged;
        public event CheckEditor.BeforeCheckStateChangedHandler BeforeCheckStateChanged;

        protected override void OnClick(EventArgs e)
        {
            if (BeforeCheckStateChanged != null)
            {
                var args = new CancelableCheckStateEventArgs();
                BeforeCheckStateChanged(this, args);
                if (args.Cancel) return;
            }
            base.OnClick(e);
        }

        protected override void OnCheckStateChanged(EventArgs e) { base.OnCheckStateChanged(e); CheckedValueChanged?.Invoke(this, e); }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A numeric editor; its Value is boxed as int, double or decimal after NumericType.</summary>
    public class ValidationErrorEventArgs : EventArgs
    {
        public bool RetainFocus { get; set; } = true;
    }

    public delegate void ValidationErrorEventHandler(object sender, ValidationErrorEventArgs e);

    public class UltraNumericEditor : NumericUpDown, UltraControlBase
    {
        private readonly AppearanceSlot appearance;
        public UltraNumericEditor()
        {
            appearance = new AppearanceSlot(a => AppearanceApplier.Apply(this, a));
            base.Minimum = int.MinValue; base.Maximum = int.MaxValue;
        }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public AppearanceBase Appearance { get => appearance.Value; set => appearance.Value = value; }
        public NumericType NumericType { get; set; }
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
        /// <summary>
        /// MaskInput, PromptChar and MaskDisplayMode are only kept: typed text is never masked
        /// here, whereas Infragistics formats and restricts input by the mask.
        /// </summary>
        public string MaskInput { get; set; }
        /// <summary>
        /// Nullable only lets an empty text pass validation; Value still reads back a number, never
        /// null, and setting null stores 0 clamped into range, while Infragistics gives a null
        /// value for an empty nullable editor.
        /// </summary>
        public bool Nullable { get; set; }
        public bool AlwaysInEditMode { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public char PromptChar { get; set; } = '_';
        public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDisplayMode { get; set; }
        public string NullText { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation TabNavigation { get; set; }
        public object SpinIncrement { get => Box(Increment); set => Increment = Convert.ToDecimal(value); }
        public object MinValue { get => Box(Minimum); set => Minimum = Convert.ToDecimal(value); }
        public object MaxValue { get => Box(Maximum); set => Maximum = Convert.ToDecimal(value); }
        public new object Value { get => Box(base.Value); set => base.Value = Math.Min(Maximum, Math.Max(Minimum, Convert.ToDecimal(value ?? 0))); }

        /// <summary>Moves the caret as the masked editor would; the end of the text for AfterLastCharacter.</summary>
        public bool PerformAction(Infragistics.Win.UltraWinMaskedEdit.MaskedEditAction action, bool shift, bool control)
        {
            // Every action but AfterLastCharacter does nothing and returns false here, whereas
            // Infragistics performs each masked-edit action.
            if (action != Infragistics.Win.UltraWinMaskedEdit.MaskedEditAction.AfterLastCharacter) return false;
            Select(Text.Length, 0);
            return true;
        }

        protected virtual void OnAfterEnterEditMode(EventArgs args) { }
        protected override void OnEnter(EventArgs e) { base.OnEnter(e); OnAfterEnterEditMode(EventArgs.Empty); }

        /// <summary>Raised when the typed text is no number in range; RetainFocus (default true) keeps the focus.</summary>
        public event ValidationErrorEventHandler ValidationError;
        protected override void OnValidating(CancelEventArgs e)
        {
            decimal d;
            if (!(Nullable && Text.Length == 0) && (!decimal.TryParse(Text, out d) || d < Minimum || d > Maximum) && ValidationError != null)
            {
                ValidationErrorEventArgs args = new ValidationErrorEventArgs();
                ValidationError(this, args);
                e.Cancel = args.RetainFocus;
            }
            base.OnValidating(e);
        }

        private object Box(decimal d)
        {
            switch (NumericType)
            {
                case NumericType.Double: return (double)d;
                case NumericType.Decimal: return d;
                default: return (int)d;
            }
        }
    }

    public class UltraDateTimeEditor : DateTimePicker, UltraControlBase, ISupportInitialize
    {
        private readonly AppearanceSlot appearance;
        public UltraDateTimeEditor() { appearance = new AppearanceSlot(a => AppearanceApplier.Apply(this, a)); }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public AppearanceBase Appearance { get => appearance.Value; set => appearance.Value = value; }
        /// <summary>
        /// Kept only: the shown text follows Format and FormatString, never this mask as in
        /// Infragistics.
        /// </summary>
        public string MaskInput { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        /// <summary>
        /// Nullable shows the DateTimePicker's check box, and unchecking it makes Value null;
        /// Infragistics instead lets the text be cleared to an empty value, with no check box.
        /// </summary>
        public bool Nullable { get => ShowCheckBox; set => ShowCheckBox = value; }
        public bool ReadOnly { get => !Enabled; set => Enabled = !value; }
        public ButtonDisplayStyle SpinButtonDisplayStyle { get => ShowUpDown ? ButtonDisplayStyle.Always : ButtonDisplayStyle.Never; set => ShowUpDown = value == ButtonDisplayStyle.Always; }
        /// <summary>Kept only: the DateTimePicker always shows its drop-down button unless it spins.</summary>
        public ButtonDisplayStyle DropDownButtonDisplayStyle { get; set; }
        public string FormatString { get => CustomFormat; set { CustomFormat = value; Format = DateTimePickerFormat.Custom; } }
        public DateTime DateTime { get => base.Value; set => base.Value = value; }
        public new object Value { get => Checked || !ShowCheckBox ? (object)base.Value : null; set { if (value is DateTime d) { base.Value = d; Checked = true; } else if (ShowCheckBox) Checked = false; } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class UltraPictureBox : PictureBox, UltraControlBase
    {
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public new object Image { get => base.Image; set => base.Image = value as Image; }
        public Color BorderShadowColor { get; set; }
    }

    /// <summary>Lets a control (for example an activity indicator) stand as the editor of a grid column.</summary>
    public class UltraControlContainerEditor : Component
    {
        public UltraControlContainerEditor() { }
        public UltraControlContainerEditor(IContainer container) { container?.Add(this); }
        /// <summary>
        /// Only stored: nothing here draws with it, whereas Infragistics paints each cell's value
        /// with this control.
        /// </summary>
        public Control RenderingControl { get; set; }
    }

    public class DefaultEditorOwnerSettings
    {
        public int MaxLength { get; set; }
        public ValueList ValueList { get; set; }
        public Type DataType { get; set; }
        public string MaskInput { get; set; }
        public string Format { get; set; }
    }

    /// <summary>Holds the settings an embeddable editor uses when it stands alone.</summary>
    public class DefaultEditorOwner
    {
        public DefaultEditorOwner(DefaultEditorOwnerSettings settings) { Settings = settings ?? new DefaultEditorOwnerSettings(); }
        public DefaultEditorOwnerSettings Settings { get; }
    }
}
