/*
 * Acts as one filter-value editor that stacks a text editor, a combo, a date/time editor and a
 * numeric editor in the same space, plus a checked list that drops down from the text editor's
 * button. Setting EditType calls UpdateEditType, which configures the matching child and makes it
 * the only visible one through ShowEditor. Value, Clear and ReadOnly then read or write whichever
 * child the current type selects, and Value's setter parses a string for that type. Value changes
 * from every child are funnelled through EditorValueChanged into ValueChanged. A Return key in any
 * child is re-raised as this control's KeyDown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Controls;


namespace ValdeZa.SpeechExec.Worklist.Controls.Panels.Filter
{
	public partial class CustomEditControl : UserControl
	{
		/// <summary>
		/// Backs ReadOnly. It is kept apart from txtEditor.ReadOnly because CheckedList mode forces
		/// the text editor read-only, so the child's flag cannot tell whether the user locked the
		/// control.
		/// </summary>
		private bool locked;
		private EditType editType;

		// Constrs
		public CustomEditControl()
		{
            Trace.LogEnter("CustomEditControl", "CustomEditControl");
            InitializeComponent();
		}


		// Properties 
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool AutoSize
		{
			// The setter is empty, so assigning AutoSize, whether in code or in the designer, has
			// no effect on the control.
			set
			{
			}
		}

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(EditType.Text)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public EditType EditType
		{
			// Setting the type reconfigures the children at once. In List mode the first combo
			// item is selected only if nothing is selected then, so items added later are not
			// selected automatically.
			set 
			{ 
				editType = value;
				UpdateEditType();
			}
			get
			{
				return editType;
			}
		}

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{ 
			// Always maps to txtEditor, whatever the EditType. For TextWithList the typed text
			// lives in cbEditor and is read through Value instead.
			get
			{
				return txtEditor.Text;
			}
			set
			{
				txtEditor.Text = value;
			}
		}

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ValueListItemsCollection ListItems
		{
			get
			{
				return cbEditor.Items;
			}
		}

		[RefreshProperties(RefreshProperties.Repaint)]
		[AttributeProvider(typeof(System.ComponentModel.IListSource))]
		[DefaultValue("")]
		public object ListDataSource
		{ 
			get
			{
				return cbEditor.DataSource;
			}
			set
			{
				cbEditor.DataSource = value;
				cbEditor.DataBindings.Clear();
			}
		}

		[TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		public string ListDisplayMember
		{
			get
			{
				return cbEditor.DisplayMember;
			}
			set
			{
				cbEditor.DisplayMember = value;
			}
		}

		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		public string ListValueMember
		{
			get
			{
				return cbEditor.ValueMember;
			}
			set
			{
				cbEditor.ValueMember = value;
			}
		}

		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue(DropDownStyle.DropDownList)]
		public DropDownStyle ListDropDownStyle
		{
			get
			{
				return cbEditor.DropDownStyle;
			}
			set
			{
				cbEditor.DropDownStyle = value;
			}
		}

		[Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CheckedListBox.ObjectCollection CheckedListItems
		{
			get
			{
				return chkLstEditor.Items;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Value
		{
			get
			{
				switch (editType)
				{
					case EditType.List:
						// An ExecId item value is unwrapped to its integer Id, so callers get back
						// the number the setter accepts. Any other value is returned unchanged.
						ValdeZa.SpeechExec.Common.IDs.ExecId id = cbEditor.Value as ValdeZa.SpeechExec.Common.IDs.ExecId;
						if (id != null)
							return id.Id;
						else
							return cbEditor.Value;

					case EditType.Date:
					case EditType.DateTime:
						return dtpEditor.Value;

					case EditType.CheckedList:
						// Checked items are combined as bit flags by OR. For example, checked
						// items with Ids 1 and 4 give 5, and no checked items give 0. The foreach
						// casts every checked item to EnumValue.
						int checkedEnum = 0;
						foreach (EnumValue item in chkLstEditor.CheckedItems)
						{
							checkedEnum = checkedEnum | item.Value.Id;						
						}
						return checkedEnum;

					case EditType.Int:
					case EditType.Double:
						return numEditor.Value;

					case EditType.TextWithList:
						return cbEditor.Text;

					case EditType.Text:
					default:
						return txtEditor.Text;
				}
			}
			set
			{
				int intValue;
				// The setter expects strings, because a non-string becomes null through "as
				// string" and every TryParse then fails. For example, "12" sets intConverted and
				// intValue to 12.
				bool intConverted = int.TryParse(value as string, out intValue);
				switch (editType)
				{
					case EditType.List:
						// Numeric strings are wrapped in ExecId so the combo matches items by Id:
						// "3" becomes new ExecId(3). A non-numeric value is assigned as it is.
						cbEditor.Value = intConverted ? new ValdeZa.SpeechExec.Common.IDs.ExecId(intValue) : value;
						break;

					case EditType.Date:
					case EditType.DateTime:
						DateTime dateValue;		            
                        // An unparsable string leaves the current date unchanged, since dtpEditor
                        // is not nullable.
                        if (DateTime.TryParse(value as string, out dateValue))
							dtpEditor.Value = dateValue;
						break;

					case EditType.CheckedList:
						if (intConverted)
						{		
							// Each item is checked only when all of its bits are present in
							// intValue. For example, 5 checks the items with Ids 1 and 4 and
							// unchecks the one with Id 2. An item with Id 0 always ends up
							// checked, because 0 & x equals 0.
							for (int i = 0; i < chkLstEditor.Items.Count; i++)
							{
								EnumValue item = chkLstEditor.Items[i] as EnumValue;
								chkLstEditor.SetItemChecked(i, (item.Value.Id & intValue) == item.Value.Id);
							}                            
						}
						break;
					
					case EditType.Int:
						if (intConverted)
							numEditor.Value = intValue;
						break;

					case EditType.Double:
						double doubleValue;
                        // Double.TryParse uses the current culture, so the accepted decimal
                        // separator depends on the user's settings.
                        if (Double.TryParse(value as string, out doubleValue))
							numEditor.Value = doubleValue;
						break;

                    case EditType.TextWithList:
                        cbEditor.Text = value as string;
                        break;

                    case EditType.Text:
                    default:
						txtEditor.Text = value as string;
						break;
				}
			}
		}

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ReadOnly
		{
			get
			{
				return locked;
			}
			set
			{
				locked = value;
				cbEditor.ReadOnly = locked;
				txtEditor.ReadOnly = numEditor.ReadOnly = dtpEditor.ReadOnly = locked;
				// Spin buttons are hidden while locked. The checked list has no ReadOnly of its
				// own; its drop-down is cancelled in txtEditor_BeforeEditorButtonDropDown instead.
				dtpEditor.SpinButtonDisplayStyle = locked ? ButtonDisplayStyle.Never : ButtonDisplayStyle.OnMouseEnter;
			}
		}

		[Browsable(true)]
		[Category("Property changed")]
		[Description("Occurs when value changed.")]
		public event EventHandler ValueChanged;


		// Methods
		public void Clear()
		{
			Trace.LogEnter("CustomEditControl", "Clear");
		    switch (editType)
			{
				case EditType.List:
					// List resets to the first item rather than to no selection. Date types reset
					// to the current time because the editor is not nullable, and numeric types
					// reset to 0.
					cbEditor.SelectedIndex = 0;
					break;

				case EditType.Date:
				case EditType.DateTime:
					dtpEditor.Value = DateTime.Now;
					break;

				case EditType.CheckedList:
					foreach (int index in chkLstEditor.CheckedIndices)
					{
						chkLstEditor.SetItemChecked(index, false);
					}
					break;

				case EditType.Int:
				case EditType.Double:
					numEditor.Value = 0;
					break;

                case EditType.TextWithList:
                    cbEditor.Text = "";
                    break;
                 
                case EditType.Text:
                default:
					txtEditor.Text = "";
					break;
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
            Trace.LogEnter("CustomEditControl", "OnGotFocus");
            base.OnGotFocus(e);
            // Focus goes to the first visible child. ShowEditor hides every other child, so this
            // is the editor for the current EditType.
            foreach (Control control in Controls)
            {
                if (control.Visible)
                {
                    control.Focus();
                    break;
                }
            }
		}
		

		// Implementation
		private void UpdateEditType()
		{
            Trace.LogEnter("CustomEditControl", "UpdateEditType");
            switch (editType)
			{
				case EditType.Text:
                {
					ShowEditor(txtEditor);
                    // Undoes the forced read-only state left by CheckedList mode, but only when
                    // the control itself is not locked.
                    if (!ReadOnly)
					    txtEditor.ReadOnly = false;
					txtEditor.ButtonsRight[0].Visible = false;
				    break;
				}
                case EditType.TextWithList:
                {
                    // TextWithList reuses the combo in DropDown style so free text can be typed.
                    // List switches the same combo back to DropDownList.
                    cbEditor.DropDownStyle = DropDownStyle.DropDown;
                    ShowEditor(cbEditor);
                    break;
                }
                case EditType.CheckedList:
				{
					ShowEditor(txtEditor);
					// In CheckedList mode the text box becomes a read-only summary, and its button
					// drops down chkLstEditor.
					txtEditor.ReadOnly = true;
					txtEditor.ButtonsRight[0].Visible = true;
					break;
				}

				case EditType.List:
				{
					cbEditor.DropDownStyle = DropDownStyle.DropDownList;
					ShowEditor(cbEditor);
					if (cbEditor.SelectedItem == null)
						cbEditor.SelectedIndex = 0;
                    break;
				}

				case EditType.Date:
				case EditType.DateTime:
				{
					// The same editor serves both date types; only the mask decides whether the
					// time part is edited.
					dtpEditor.MaskInput = (editType == EditType.DateTime) ? "{date} {time}" : "{date}";
					ShowEditor(dtpEditor);
					break;
				}

				case EditType.Int:
				case EditType.Double:
				{
					numEditor.NumericType = (editType == EditType.Int) ? NumericType.Integer : NumericType.Double;					
					ShowEditor(numEditor);
					break;
				}
			}
		}

		private void ShowEditor(Control editor)
		{
			Trace.LogEnter("CustomEditControl", "ShowEditor");
			editor.Show();
			// Brings the chosen editor to the top of the z-order. Every other child is hidden,
			// chkLstEditor included.
			editor.BringToFront();
			foreach (Control control in Controls)
				if (!control.Equals(editor))
					control.Hide();
		}

		private void txtEditor_BeforeEditorButtonDropDown(object sender, BeforeEditorButtonDropDownEventArgs e)
		{
			Trace.LogEnter("CustomEditControl", "txtEditor_BeforeEditorButtonDropDown");
			// Makes the drop-down as wide as the text box. Opening it is cancelled while the
			// control is ReadOnly.
			chkLstEditor.Width = txtEditor.Width;
			e.Cancel = ReadOnly;
		}

		private void txtEditor_AfterEditorButtonCloseUp(object sender, EditorButtonEventArgs e)
		{
			Trace.LogEnter("CustomEditControl", "txtEditor_AfterEditorButtonCloseUp");
			// Rebuilds the summary from the checked items as "A;B;C" once the list closes, then
			// moves the caret to the end.
			string spec = "";
			foreach (EnumValue item in chkLstEditor.CheckedItems)
			{
				StringHelper.addPostfixIfNotEmpty(ref spec, ";");
				spec += item.Text;
			}
			txtEditor.Text = spec;
			txtEditor.SelectionStart = txtEditor.Text.Length;
		}

		private void txtEditor_KeyDown(object sender, KeyEventArgs e)
		{
			Trace.LogEnter("CustomEditControl", "txtEditor_KeyDown");
			// Return is forwarded to this control's KeyDown. Any other key except Escape or Tab
			// opens the checked list when its button is visible, so typing in CheckedList mode
			// opens the list instead.
			if (e.KeyData == Keys.Return)
			{
				OnKeyDown(e);				
			}
			else if (e.KeyData != Keys.Escape && e.KeyData != Keys.Tab && txtEditor.ButtonsRight[0].Visible)
			{
				// drop down the checked list of enum values
				DropDownEditorButton button = txtEditor.ButtonsRight[0] as DropDownEditorButton;
				if (button != null)
					button.DropDown();
			}
		}

		private void editor_KeyDown(object sender, KeyEventArgs e)
		{
			Trace.LogEnter("CustomEditControl", "editor_KeyDown");
			if (e.KeyData == Keys.Return)
			{
				OnKeyDown(e);
			}
		}

		private void chkLstEditor_KeyDown(object sender, KeyEventArgs e)
		{
			Trace.LogEnter("CustomEditControl", "chkLstEditor_KeyDown");
			// Return is forwarded. Escape or Tab closes the drop-down and returns focus to the
			// text box.
			if (e.KeyData == Keys.Return)
			{
		        OnKeyDown(e);
			}
			else if (e.KeyData == Keys.Escape || e.KeyData == Keys.Tab || e.KeyData == Keys.Return)
			{
				DropDownEditorButton button = txtEditor.ButtonsRight[0] as DropDownEditorButton;
				if (button != null)
				{
			    	button.CloseUp();
					txtEditor.Focus();
				}
			}
		}

		private void chkLstEditor_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			Trace.LogEnter("CustomEditControl", "chkLstEditor_ItemCheck");
			string spec = "";
			// ItemCheck fires before the item's state changes. The item being toggled is therefore
			// judged by e.NewValue, and the others by their current state, so the summary shows
			// the state after the change.
			for (int i = 0; i < chkLstEditor.Items.Count; i++)
			{
				if ((e.Index != i && chkLstEditor.GetItemChecked(i)) ||
				    (e.Index == i && e.NewValue == CheckState.Checked))
				{
					EnumValue item = chkLstEditor.Items[i] as EnumValue;
					StringHelper.addPostfixIfNotEmpty(ref spec, ";");
					spec += item.Text;
				}
			}
			txtEditor.Text = spec;
		}

		private void EditorValueChanged(object sender, System.EventArgs e)
		{
			Trace.LogEnter("CustomEditControl", "EditorValueChanged");

            // Raised for whichever child changed, including changes made through Value or Clear.
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }
	}
}
