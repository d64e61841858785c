/*
 * Extends the check-box list dialog with a group of five radio buttons that choose a separator
 * string. InitializeComponent puts that group into the inherited panGrp area and resets the
 * inherited list. The constructor then hides the Up/Down buttons unless in design mode. Separator
 * maps the radio buttons to and from a string, while Editable switches the list panel, navigation
 * buttons and context menu together.
 */
using System.Windows.Forms;
using System.ComponentModel;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.Common.Resources;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
	/// <summary>
	/// Implements a form containing a listbox with items accompanied by check boxes. The user can use this form as
	/// a selection tool for specifying a group of selected items, and also re-order preferences by using the Up /
	/// Down navigation arrows.
	/// </summary>
	public class FrmCheckBoxListWithSeparator : FrmCheckBoxList
	{
		#region Designer variables
		private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle grpSeparator;
		private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radSpace;
		private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radNone;
		private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radHyphen;
		private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radDot;
		private ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle radUnderscore;
		private System.ComponentModel.IContainer components;
		#endregion

		private const string s_CLASS = "FrmCheckBoxListWithSeparator";

		protected override void Dispose(bool disposing)
		{
			Trace.LogEnter(s_CLASS, "Dispose", "{0}", disposing);
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The two SetChildIndex calls leave panList at child index 0 and grpSeparator at 1, so
		/// panList sits in front. Assigning an empty Items array clears the inherited list and
		/// refreshes its button states.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCheckBoxListWithSeparator));
			this.grpSeparator = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
			this.radUnderscore = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
			this.radDot = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
			this.radHyphen = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
			this.radNone = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
			this.radSpace = new ValdeZa.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
			this.panGrp.SuspendLayout();
			this.grpSeparator.SuspendLayout();
			this.SuspendLayout();
			// 
			// panList
			// 
			resources.ApplyResources(this.panList, "panList");
			// 
			// panGrp.ClientArea
			// 
			this.panGrp.ClientArea.Controls.Add(this.grpSeparator);
			this.panGrp.ClientArea.Controls.SetChildIndex(this.grpSeparator, 0);
			this.panGrp.ClientArea.Controls.SetChildIndex(this.panList, 0);
			// 
			// grpSeparator
			// 
			this.grpSeparator.Controls.Add(this.radUnderscore);
			this.grpSeparator.Controls.Add(this.radDot);
			this.grpSeparator.Controls.Add(this.radHyphen);
			this.grpSeparator.Controls.Add(this.radNone);
			this.grpSeparator.Controls.Add(this.radSpace);
			resources.ApplyResources(this.grpSeparator, "grpSeparator");
			this.grpSeparator.Name = "grpSeparator";
			this.grpSeparator.TabStop = false;
			// 
			// radUnderscore
			// 
			resources.ApplyResources(this.radUnderscore, "radUnderscore");
			this.radUnderscore.Name = "radUnderscore";
			// 
			// radDot
			// 
			resources.ApplyResources(this.radDot, "radDot");
			this.radDot.Name = "radDot";
			// 
			// radHyphen
			// 
			resources.ApplyResources(this.radHyphen, "radHyphen");
			this.radHyphen.Name = "radHyphen";
			// 
			// radNone
			// 
			resources.ApplyResources(this.radNone, "radNone");
			this.radNone.Name = "radNone";
			// 
			// radSpace
			// 
			this.radSpace.Checked = true;
			resources.ApplyResources(this.radSpace, "radSpace");
			this.radSpace.Name = "radSpace";
			this.radSpace.TabStop = true;
			// 
			// FrmCheckBoxListWithSeparator
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CheckedItems = new object[0];
			this.ContextMenuVisible = true;
			this.Items = new object[0];
			this.Name = "FrmCheckBoxListWithSeparator";
			this.NavigationButtonsVisible = true;
			this.panGrp.ResumeLayout(false);
			this.grpSeparator.ResumeLayout(false);
			this.grpSeparator.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Constructors / destructor
		public FrmCheckBoxListWithSeparator()
		{
            Trace.LogEnter(s_CLASS, "FrmCheckBoxListWithSeparator");
			
			InitializeComponent();
			if (this.DesignMode)
				return; // <--------- this block is here to allow to properly display in VS designer

			// for our scenario we don't want up and down buttons, so we turn them hardwired to off
			// the properties 'NavigationButtonsVisible' are now no longer available, as the end-developer now cannot freely decide about this
			this.NavigationButtonsVisible = false;
		}

		#endregion

		#region Public members
		public string Separator
		{
			get
			{
				// Falls back to a space when none of the other four buttons is checked.
				return (this.radDot.Checked ? "." :
						(this.radHyphen.Checked ? "-" :
						(this.radNone.Checked ? "" :
						(this.radUnderscore.Checked ? "_" : " "))));
			}
			// Any unrecognized value checks radSpace, so setting "x" then reads back " ".
			set
			{

                (value == "." ? this.radDot : 
				 value == "-" ? this.radHyphen : 
				 value == "" ? this.radNone : 
				 value == "_" ? this.radUnderscore : this.radSpace).Checked = true;
			}
		}

		public bool SeparatorControlsVisible
		{
			get{return this.grpSeparator.Visible;}
			set{this.grpSeparator.Visible = value;}
		}

		public bool Editable
		{
			get { return this.panList.Enabled; }
			set
			{
				// Setting false disables panList and hides the navigation buttons, usage hint and
				// context menu. Setting true shows the navigation buttons again, even though the
				// constructor hid them.
				this.NavigationButtonsVisible = this.ContextMenuVisible = this.panList.Enabled = value;
			}
		}




		#endregion
	}
}
