using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using ToolTip = System.Windows.Forms.ToolTip;

namespace ValdeZa.SpeechExec.Worklist.Controls.Panels.Filter
{
    /// <summary>
    /// Implements a combo box, which hides its content, shows a label only, if the combo box is inactive;
    /// displays the content only, when the user has focus the combo box;
    /// </summary>
    public class CustomComboBox : UserControl
    {
        #region Non-standard members
        #region Components

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Infragistics.Win.UltraWinEditors.UltraComboEditor combo;
        private Infragistics.Win.Misc.UltraLabel label;
        private ToolTip toolTip;

        #endregion Components

        #region Module variables

        /// <summary>
        /// True matches the designer state, where the combo starts hidden and only the label shows.
        /// </summary>
        private bool showTextOnlyWhenInactive = true;
        #endregion Module variables

        #region Events

        /// <summary>
        /// Occurs when a new selection was made.
        /// </summary>
        [Browsable(true), Category("Property changed"), Description("Occurs when selection changes.")]
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Occurs when FullText changes.
        /// </summary>
        [Browsable(true), Category("Property changed"), Description("Occurs FullText property value changes.")]
        public event EventHandler TextChanged;

        #endregion Events

        #region Constructor

        /// <summary>
        /// Constructor of CustomComboBox.
        /// </summary>
        public CustomComboBox()
        {
            Trace.LogEnter("CustomComboBox", "CustomComboBox");
            InitializeComponent();
            // Same minimum height rule as in OnSizeChanged, applied once the designer size is
            // known.
            label.MinimumSize = new Size(0, Height);
        }

        #endregion Constructor

        #region Public methods

        /// <summary>
        /// Updates the FullText property by concatenation of the text values fromALabel and AComboBox.
        /// </summary>
        public void UpdateText()
        {
            Trace.LogEnter("CustomComboBox", "UpdateText");
            // Text holds only the caption prefix, and the combo text is appended to it. For
            // example, "Author: " plus "All" gives "Author: All". Assigning label.Text fires
            // label_TextChanged, which raises TextChanged and refreshes both tooltips.
            label.Text = base.Text + combo.Text;
        }

        /// <summary>
        /// Hides the AComboBox and shows the ALabel, but only if ShowTextOnlyWhenInactive is true.
        /// </summary>
        public void ShowTextOnly()
        {
            Trace.LogEnter("CustomComboBox", "ShowTextOnly");
            // When the flag is false the combo stays permanently visible and every collapse
            // request is ignored.
            if (!showTextOnlyWhenInactive)
                return;

            if (!label.Visible)
            {
                label.Visible = true;
                // The combo is sent behind the label before it is hidden. If it still holds focus
                // afterwards, focus is handed to the label so it does not stay on a hidden
                // control.
                combo.SendToBack();
                combo.Visible = false;
                if (combo.Focused)
                    label.Focus();
            }
        }

        /// <summary>
        /// Hides the ALabel and shows the AComboBox.
        /// </summary>
        public void ShowComboBox()
        {
            Trace.LogEnter("CustomComboBox", "ShowComboBox");

            // A read-only combo is never revealed, so hover and focus keep showing the label.
            if (!combo.Visible && !combo.ReadOnly)
            {
                combo.BringToFront();
                combo.Visible = true;
                label.Visible = false;
            }
        }

        /// <summary>
        /// Shows the AComboBox and pops up its dropDown list, if ReadOnly is false.
        /// </summary>
        public void DoDropDown()
        {
            Trace.LogEnter("CustomComboBox", "DoDropDown");
            // Read-only blocks both revealing the combo and opening its list.
            if (!combo.ReadOnly)
            {
                ShowComboBox();
                combo.DroppedDown = true;
            }
        }

        /// <summary>
        /// Closes AComboBox dropDown list and calls ShowTextOnly, if ShowTextOnlyWhenInactive is true.
        /// </summary>
        /// <param name="hideComboBox">Specifies, whether combo box must be hide.</param>
        public void CloseDropDown(bool hideComboBox)
        {
            Trace.LogEnter("CustomComboBox", "CloseDropDown", "{0}", hideComboBox);
            // The list is always closed. With hideComboBox false the combo stays visible.
            combo.DroppedDown = false;
            if (hideComboBox)
                ShowTextOnly();
        }

        /// <summary>
        /// Refreshes the tool tip for AComboBox and ALabel controls.
        /// </summary>
        public void RefreshTooltip()
        {
            Trace.LogEnter("CustomComboBox", "RefreshTooltip");
            // Tooltips are rebuilt only while active. label_TextChanged sets them regardless of
            // this state.
            if (toolTip.Active)
            {
                toolTip.RemoveAll();
                toolTip.SetToolTip(label, label.Text);
                toolTip.SetToolTip(combo, label.Text);
            }
        }

        #endregion Public methods

        #region Protected methods

        /// <summary>
        /// Calls ShowTextOnly method.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            Trace.LogEnter("CustomComboBox", "OnMouseLeave");
            // Leaving the control area collapses it back to the label, if the mode allows.
            ShowTextOnly();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Stores the new value of label MinimumSize.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            Trace.LogEnter("CustomComboBox", "OnSizeChanged");
            if (label.AutoSize)
            {
                // An auto-sized label would otherwise shrink to its text height, so its minimum
                // height is kept equal to the control height.
                label.MinimumSize = new Size(0, Height);
            }

            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Calls ShowComboBox method.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            Trace.LogEnter("CustomComboBox", "OnGotFocus");
            // The base focus handling runs before the combo is revealed.
            base.OnGotFocus(e);
            ShowComboBox();
        }

        /// <summary>
        /// Calls ShowTextOnly method.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e)
        {
            Trace.LogEnter("CustomComboBox", "OnLostFocus");

            // Focus moving onto the inner combo or label also raises LostFocus here, so collapse
            // only once focus has left the whole control. Otherwise the combo would hide while the
            // user is using it. The base handler is skipped for those inner moves too.
            if (!ContainsFocus)
            {
                base.OnLostFocus(e);
                ShowTextOnly();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Docking to fill replaces the designer anchor and offset, so the label covers the
            // whole control from load on. An auto-sized label keeps its own size instead.
            if (!label.AutoSize)
                label.Dock = DockStyle.Fill;
        }

        #endregion Protected methods
        #region Event memebers

        private void label_SizeChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("CustomComboBox", "label_SizeChanged");
            SuspendLayout();
            // The control and the combo follow the label width. For example, an auto-sized label
            // growing to 150 makes both 150 wide. Layout is suspended so both assignments apply in
            // one pass.
            Width = combo.Width = label.Width;
            ResumeLayout();
        }

        private void label_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("CustomComboBox", "label_TextChanged");
            // This event reports changes of the label text, that is FullText, and not changes of
            // the caption set through Text.
            if (TextChanged != null)
                TextChanged(this, EventArgs.Empty);
        
            // Both inner controls carry the full text as tooltip, because either one may be
            // showing.
            toolTip.SetToolTip(label, label.Text);
            toolTip.SetToolTip(combo, label.Text);
        }

        private void label_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            Trace.LogEnter("CustomComboBox", "label_MouseEnterElement");
            // Hovering the label reveals the combo, unless it is read-only.
            ShowComboBox();
        }

        /// <summary>
        /// Calls ShowTextOnly method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void combo_LostFocus(object sender, EventArgs e)
        {
            Trace.LogEnter("CustomComboBox", "combo_LostFocus");
            // Losing focus on the combo collapses to the label, if the mode allows.
            ShowTextOnly();
        }

        /// <summary>
        /// Calls ShowTextOnly method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void combo_AfterCloseUp(object sender, EventArgs e)
        {
            Trace.LogEnter("CustomComboBox", "combo_AfterCloseUp");
            // Closing the list collapses to the label, if the mode allows.
            ShowTextOnly();
        }

        /// <summary>
        /// Calls ShowTextOnly method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void combo_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            Trace.LogEnter("CustomComboBox", "combo_MouseLeaveElement");
            // Leaving the combo while its list is open must not collapse it. The collapse then
            // happens in combo_AfterCloseUp.
            if (!combo.DroppedDown)
                ShowTextOnly();
        }

        private void combo_SelectionChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("CustomComboBox", "combo_SelectionChanged");
            // The label text is rebuilt before SelectionChanged is raised, so handlers already see
            // the new FullText.
            UpdateText();
            if (SelectionChanged != null)
                SelectionChanged(this, e);
        }

        #endregion Event members

        #endregion Non-standard members

        #region Component Designer generated code
        #region Non-standard members

        #region Properties

        #region Behavior

        /// <summary>
        /// Gets or sets the behaviors of the ComboBox, either allowing the user to type a value or forcing them to make a selection from the list.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        public Infragistics.Win.DropDownStyle DropDownStyle
        {
            get { return combo.DropDownStyle; }
            // Passes straight through to the inner combo.
            set { combo.DropDownStyle = value; }
        }

        #endregion Behavior

        #region Data

        /// <summary>
        /// Gets the collection of ValueListItem objects that are associated with the UltraComboEditor control. You can programmatically associate a list of items with a UltraComboEditor at design time or by setting the value of the DataSource property to an IBindingList or IList object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Localizable(true)]
        [MergableProperty(false)]
        [Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        public Infragistics.Win.ValueListItemsCollection Items
        {
            get { return combo.Items; }
        }

        /// <summary>
        /// Gets or sets the index of the item in the Items that is currently selected.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get { return combo.SelectedIndex; }
            set { combo.SelectedIndex = value; }
        }

        /// <summary>
        /// Gets or sets the value list item that is currently selected.
        /// </summary>
        [Browsable(false)]
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Infragistics.Win.ValueListItem SelectedItem
        {
            get { return combo.SelectedItem; }
            set { combo.SelectedItem = value; }
        }

        /// <summary>
        /// Returns or sets the currently selected item's value. No value (null) will be returned when no item is selected.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]
        [DefaultValue("")]
        public object Value
        {
            get { return combo.Value; }
            set { combo.Value = value; }
        }

        /// <summary>
        /// Gets or sets the object that the ValueListItemsCollection of the UltraComboEditor is based on.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [AttributeProvider(typeof(IListSource))]
        [DefaultValue("")]
        public object DataSource
        {
            get { return combo.DataSource; }
            set 
            { 
                combo.DataSource = value; 
                // The first item is selected whenever the new source has items. An empty source
                // leaves the selection as it was.
                if (combo.Items.Count > 0)
                    combo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Gets or sets the property or column to be displayed in ComboBox.
        /// </summary>
        [DefaultValue("")]
        [TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        public string DisplayMember
        {
            get { return combo.DisplayMember; }
            set { combo.DisplayMember = value; }
        }
        /// <summary>
        /// Gets or sets the property or column whose contents determine the value associated with the selected item in the ComboBox.
        /// </summary>
        [DefaultValue("")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        public string ValueMember
        {
            get { return combo.ValueMember; }
            set { combo.ValueMember = value; }
        }

        #endregion Data

        #region Text

        /// <summary>
        /// AutoSize for the label control.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool AutoSize
        {
            get { return label.AutoSize; }
            set
            {
                // Layout is suspended so the label resize and the resulting width updates in
                // label_SizeChanged apply together.
                SuspendLayout();
                label.AutoSize = value;
                ResumeLayout();
            }
        }

        /// <summary>
        /// Sets Text for the label control.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), Bindable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }

            set
            {
                // The label is overwritten with the bare caption, so the combo part is missing
                // from FullText until UpdateText runs again or the selection changes.
                base.Text = label.Text = value;
            }
        }

        /// <summary>
        /// Determines whether the combo box should be shown non-editable, when it has no focus.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowTextOnlyWhenInactive
        {
            get { return showTextOnlyWhenInactive; }

            set
            {
                // Applies the new mode at once. False reveals the combo, unless it is read-only.
                // True collapses to the label.
                showTextOnlyWhenInactive = value;
                if(!value)
                    ShowComboBox();
                else
                   ShowTextOnly();
            }
        }

        /// <summary>
        /// Gets the full text as the concatenation of the label and the combo box texts.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), Bindable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FullText
        {
            // Reads the label, so it holds the caption plus combo text only after UpdateText has
            // run.
            get { return label.Text; }
        }

        #endregion Text

        #region State

        /// <summary>
        /// Determines whether F4 is pressed or items in the drop-down list.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ReadOnly
        {
            get { return combo.ReadOnly; }
            set { combo.ReadOnly = value; }
        }

        #endregion State

        #region ToolTip

        /// <summary>
        /// Gets or sets a value indicating whether toolTip is active for the CustomComboBox.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ToolTipActive
        {
            get { return toolTip.Active; }
            set { toolTip.Active = value; }
        }

        #endregion ToolTip

        #endregion Properties
        #endregion Non-standard member

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container holds the tooltip. The combo and the label are disposed by the base
            // class through Controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance comboAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance labelAppearance = new Infragistics.Win.Appearance();
            this.combo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.label = new Infragistics.Win.Misc.UltraLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.combo)).BeginInit();
            this.SuspendLayout();
            // 
            // combo
            // 
            comboAppearance.TextHAlignAsString = "Left";
            comboAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            comboAppearance.TextVAlignAsString = "Middle";
            this.combo.Appearance = comboAppearance;
            this.combo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.combo.DropDownListWidth = -1;
            this.combo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.combo.LimitToList = true;
            this.combo.Location = new System.Drawing.Point(0, 0);
            this.combo.Name = "combo";
            this.combo.Nullable = false;
            this.combo.Size = new System.Drawing.Size(120, 21);
            this.combo.StyleLibraryName = "NEWSTYLESET";
            this.combo.StyleSetName = "ULTRACOMBO";
            this.combo.TabIndex = 0;
            this.combo.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            this.combo.Visible = false;
            this.combo.SelectionChanged += new System.EventHandler(this.combo_SelectionChanged);
            this.combo.AfterCloseUp += new System.EventHandler(this.combo_AfterCloseUp);
            this.combo.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.combo_MouseLeaveElement);
            this.combo.LostFocus += new System.EventHandler(this.combo_LostFocus);
            // 
            // label
            // 
            this.label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            labelAppearance.TextHAlignAsString = "Left";
            labelAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            labelAppearance.TextVAlignAsString = "Middle";
            this.label.Appearance = labelAppearance;
            this.label.Location = new System.Drawing.Point(1, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(119, 21);
            this.label.StyleLibraryName = "NEWSTYLESET";
            this.label.StyleSetName = "ULTRALABEL";
            this.label.TabIndex = 1;
            this.label.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            this.label.UseMnemonic = false;
            this.label.WrapText = false;
            this.label.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.label_MouseEnterElement);
            this.label.SizeChanged += new System.EventHandler(this.label_SizeChanged);
            this.label.TextChanged += new System.EventHandler(this.label_TextChanged);
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 250;
            this.toolTip.ShowAlways = true;
            // 
            // CustomComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label);
            this.Controls.Add(this.combo);
            this.Name = "CustomComboBox";
            this.Size = new System.Drawing.Size(120, 21);
            ((System.ComponentModel.ISupportInitialize)(this.combo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
