namespace ValdeZa.SpeechExec.UICommon.Forms
{
	#region Namespaces

	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using ValdeZa.SpeechExec.Common.Property;
	using ValdeZa.SpeechExec.UICommon.Controls;
    using global::SpeechExec.Core.UI.WinForms.Styling;

    #endregion

	/// <summary>
	/// Dialog that shows a list of items with a description text above it.
	/// You can set the DataSource property to an <see cref="EnumValueCollection"></see> or fill the items directly.
	/// The FrmList has a ListBox with also set the appropriate styles.
	/// </summary>
	public class FrmList : FrmBase
	{
		private Button btnOK;
		private Button btnCancel;
		private ListBox listBox;
		private ExecUltraLabelCommonStyle lblDescription;
		private IContainer components;
        private Controls.ExecUltraPanelAsFrame panWindowFrame;
        private Controls.ExecUltraPanelAsFrame panListBoxFrame;

        #region Construction & Destruction

        /// <summary>
        /// Construction of the FrmList instance with initialization of subcontrols
        /// </summary>
        public FrmList()
		{
			Trace.LogEnter("FrmList", "FrmList");

			// This call is required by the Windows Form designer.
			InitializeComponent();

			// This runs after InitializeComponent, so it overrides the designer and resource
			// values.
			this.listBox.ForeColor = StyleConstants.DefaultForeColor;
			this.BackColor = StyleConstants.DefaultWindowBackgroundColor;

			// Escape now triggers the Cancel button. Its designer DialogResult of Cancel closes
			// the dialog.
			this.CancelButton = this.btnCancel;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			Trace.LogEnter("FrmList", "Dispose", "{0}", disposing);

			// InitializeComponent never assigns components, so this null check keeps Dispose from
			// throwing.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmList));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.listBox = new System.Windows.Forms.ListBox();
            this.lblDescription = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.panWindowFrame = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraPanelAsFrame();
            this.panListBoxFrame = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraPanelAsFrame();
            this.panWindowFrame.ClientArea.SuspendLayout();
            this.panWindowFrame.SuspendLayout();
            this.panListBoxFrame.ClientArea.SuspendLayout();
            this.panListBoxFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // listBox
            // 
            this.listBox.BackColor = System.Drawing.Color.White;
            this.listBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.listBox, "listBox");
            this.listBox.Name = "listBox";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblDescription.StyleSetName = "ULTRALABEL";
            // 
            // panWindowFrame
            // 
            resources.ApplyResources(this.panWindowFrame, "panWindowFrame");
            // 
            // panWindowFrame.ClientArea
            // 
            this.panWindowFrame.ClientArea.Controls.Add(this.panListBoxFrame);
            this.panWindowFrame.ClientArea.Controls.Add(this.lblDescription);
            this.panWindowFrame.Name = "panWindowFrame";
            this.panWindowFrame.StyleLibraryName = "NEWSTYLESET";
            this.panWindowFrame.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // panListBoxFrame
            // 
            resources.ApplyResources(this.panListBoxFrame, "panListBoxFrame");
            // 
            // panListBoxFrame.ClientArea
            // 
            this.panListBoxFrame.ClientArea.Controls.Add(this.listBox);
            this.panListBoxFrame.Name = "panListBoxFrame";
            this.panListBoxFrame.StyleLibraryName = "NEWSTYLESET";
            this.panListBoxFrame.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // FrmList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panWindowFrame);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmList";
            this.panWindowFrame.ClientArea.ResumeLayout(false);
            this.panWindowFrame.ResumeLayout(false);
            this.panListBoxFrame.ClientArea.ResumeLayout(false);
            this.panListBoxFrame.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

        #region Properties

        /// <summary>
        /// Set the data source of the list. Allowed data types are only <see cref="EnumValueCollection"></see>
        /// </summary>
        [Browsable(false)]
		public EnumValueCollection DataSource
		{
			set 
			{ 
				// No DisplayMember is set, so each bound entry is shown by its ToString text.
				this.listBox.DataSource = value; 
			}
		}

		/// <summary>
		/// Get or set all available items of the list
		/// </summary>
		[Browsable(false)]
		public object[] Items
		{
			get
			{
				// Copy all items to an array structure, so the caller can only read from that.
				object[] items = new object[this.listBox.Items.Count];
				// The caller gets a snapshot, so changing the array never changes the list. An
				// empty list gives an empty array.
				this.listBox.Items.CopyTo(items, 0); 
				return items;
			}

			set 
			{
				// Items cannot be changed while a DataSource is set, so Clear throws in that case.
				// A null value throws in AddRange after the list is already cleared.
				this.listBox.Items.Clear();
				this.listBox.Items.AddRange(value);
			}
		}
		
		/// <summary>
		/// Get or set the selection mode if more items of the list can be selected.
		/// </summary>
		[Browsable(false), DefaultValue(SelectionMode.One)]
		public SelectionMode SelectionMode
		{
			get { return this.listBox.SelectionMode; }
			// In a multi-select mode, SelectedItem and SelectedValue give only the first selected
			// entry. With SelectionMode.None, nothing can be selected.
			set { this.listBox.SelectionMode = value; }
		}		
		    
		/// <summary>
		/// Get or set the selected value
		/// </summary>
		[Browsable(false)]
		public object SelectedValue
		{
			get { return this.listBox.SelectedValue; }
			set { this.listBox.SelectedValue = value; }
		}

		/// <summary>
		/// Get or set the selected item
		/// </summary>
		[Browsable(false)]
		public object SelectedItem
		{
			get { return this.listBox.SelectedItem; }
			set { this.listBox.SelectedItem = value; }
		}		
    
		/// <summary>
		/// Get or set a description text. This text will be shown above the list control.
		/// </summary>
		[Browsable(false)]
		public string Description
		{
			get { return this.lblDescription.Text; }
			set { this.lblDescription.Text = value; }
		}		

        #endregion
        #region Events

        /// <summary>
        /// OK button clicked: set DialogResult to OK
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmList", "btnOK_Click");
			// Setting DialogResult on a form shown with ShowDialog closes it and returns this
			// value.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Cancel button clicked: set DialogResult to Cancel
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmList", "btnCancel_Click");
			DialogResult = DialogResult.Cancel;
		}

        #endregion
    }
}
