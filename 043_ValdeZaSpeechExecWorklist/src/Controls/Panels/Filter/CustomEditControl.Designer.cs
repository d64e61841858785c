namespace ValdeZa.SpeechExec.Worklist.Controls.Panels.Filter
{
	partial class CustomEditControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinEditors.DropDownEditorButton dropDownEditorButton1 = new Infragistics.Win.UltraWinEditors.DropDownEditorButton();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			this.chkLstEditor = new System.Windows.Forms.CheckedListBox();
			this.cbEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.txtEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.dtpEditor = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.numEditor = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraNumEditor();
			((System.ComponentModel.ISupportInitialize)(this.cbEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtpEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numEditor)).BeginInit();
			this.SuspendLayout();
			// 
			// chkLstEditor
			// 
			this.chkLstEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.chkLstEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.chkLstEditor.CheckOnClick = true;
			this.chkLstEditor.FormattingEnabled = true;
			this.chkLstEditor.Location = new System.Drawing.Point(0, 0);
			this.chkLstEditor.Name = "chkLstEditor";
			this.chkLstEditor.Size = new System.Drawing.Size(140, 47);
			this.chkLstEditor.TabIndex = 14;
			this.chkLstEditor.Visible = false;
			this.chkLstEditor.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkLstEditor_ItemCheck);
			this.chkLstEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkLstEditor_KeyDown);
			this.chkLstEditor.SelectedValueChanged += new System.EventHandler(this.EditorValueChanged);
			// 
			// cbEditor
			// 
			this.cbEditor.AlwaysInEditMode = true;
			this.cbEditor.AutoSize = false;
			this.cbEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			this.cbEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cbEditor.Location = new System.Drawing.Point(0, 0);
			this.cbEditor.Name = "cbEditor";
			this.cbEditor.Size = new System.Drawing.Size(140, 21);
			this.cbEditor.TabIndex = 9;
			this.cbEditor.TabStop = false;
			this.cbEditor.Visible = false;
			this.cbEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editor_KeyDown);
			this.cbEditor.ValueChanged += new System.EventHandler(this.EditorValueChanged);
			// 
			// txtEditor
			// 
			this.txtEditor.AlwaysInEditMode = true;
			this.txtEditor.AutoSize = false;
			dropDownEditorButton1.Control = this.chkLstEditor;
			dropDownEditorButton1.Visible = false;
			this.txtEditor.ButtonsRight.Add(dropDownEditorButton1);
			this.txtEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			this.txtEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtEditor.Location = new System.Drawing.Point(0, 0);
			this.txtEditor.Name = "txtEditor";
			this.txtEditor.Size = new System.Drawing.Size(140, 21);
			this.txtEditor.StyleLibraryName = "NEWSTYLESET";
			this.txtEditor.StyleSetName = "ULTRATEXTEDITOR";
			this.txtEditor.TabIndex = 10;
			this.txtEditor.TabStop = false;
			this.txtEditor.AfterEditorButtonCloseUp += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.txtEditor_AfterEditorButtonCloseUp);
			this.txtEditor.BeforeEditorButtonDropDown += new Infragistics.Win.UltraWinEditors.BeforeEditorButtonDropDownEventHandler(this.txtEditor_BeforeEditorButtonDropDown);
			this.txtEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEditor_KeyDown);
			this.txtEditor.ValueChanged += new System.EventHandler(this.EditorValueChanged);
			// 
			// dtpEditor
			// 
			this.dtpEditor.AutoSize = false;
			this.dtpEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			this.dtpEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dtpEditor.Location = new System.Drawing.Point(0, 0);
			this.dtpEditor.MaskInput = "{date} {time}";
			this.dtpEditor.Name = "dtpEditor";
			this.dtpEditor.Nullable = false;
			this.dtpEditor.Size = new System.Drawing.Size(140, 21);
			this.dtpEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
			this.dtpEditor.TabIndex = 12;
			this.dtpEditor.TabStop = false;
			this.dtpEditor.Visible = false;
			this.dtpEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editor_KeyDown);
			this.dtpEditor.ValueChanged += new System.EventHandler(this.EditorValueChanged);
			// 
			// numEditor
			// 
			appearance1.TextHAlignAsString = "Left";
			this.numEditor.Appearance = appearance1;
			this.numEditor.AutoSize = false;
			this.numEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			this.numEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.numEditor.Location = new System.Drawing.Point(0, 0);
			this.numEditor.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.numEditor.Name = "numEditor";
			this.numEditor.PromptChar = ' ';
			this.numEditor.Size = new System.Drawing.Size(140, 21);
			this.numEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.numEditor.TabIndex = 13;
			this.numEditor.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
			this.numEditor.TabStop = false;
			this.numEditor.Visible = false;
			this.numEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editor_KeyDown);
			this.numEditor.ValueChanged += new System.EventHandler(this.EditorValueChanged);
			// 
			// CustomEditControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtEditor);
			this.Controls.Add(this.cbEditor);
			this.Controls.Add(this.numEditor);
			this.Controls.Add(this.dtpEditor);
			this.Controls.Add(this.chkLstEditor);
			this.Name = "CustomEditControl";
			this.Size = new System.Drawing.Size(140, 21);
			((System.ComponentModel.ISupportInitialize)(this.cbEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtpEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numEditor)).EndInit();
			this.ResumeLayout(false);
		}

		private Infragistics.Win.UltraWinEditors.UltraComboEditor cbEditor;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtEditor;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpEditor;
		private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraNumEditor numEditor;
		private System.Windows.Forms.CheckedListBox chkLstEditor;
	}
}
