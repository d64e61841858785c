/*
 * A dialog that asks for a GroupWise user name and password. Its two properties read and write the
 * text boxes directly, so the values live only in the controls. The OK and Cancel buttons close
 * the dialog through their designer-set DialogResult, and no handler runs in between.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Delivery.EmailExternalResources;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.Common;

namespace ValdeZa.SpeechExec.Delivery.Forms
{
	/// <summary>Implements the GroupWise Settings dialog.</summary>
	public class GroupWiseSettingsDialog : FrmBase
	{
	
#region Implementation
		
		#region Private members
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.TextBox tbUsername;
		private System.Windows.Forms.TextBox tbPassword;

		private System.ComponentModel.Container components = null;
		#endregion
        				
		#region Construction, Initialization & Destruction
		/// <summary>Standard constructor</summary>
		public GroupWiseSettingsDialog()
		{
			Trace.LogEnter("GroupWiseSettingsDialog", "GroupWiseSettingsDialog");

			InitializeComponent();

			// Administrators get a different help page.
			this.HelpID = Common.SystemSettings.AppType.I.IsAdmin ? (int)HelpIDs.HID_DELIVERY_NOVELL_GROUPWISE_ADMIN :
															 (int)HelpIDs.HID_DELIVERY_NOVELL_GROUPWISE;
		}

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Member access

		#region User name
		/// <summary>Gets or sets the user name</summary>
		public string Username
		{
			// There is no backing field, so a value set here is shown immediately, and reading
			// returns whatever the user has typed.
			get
			{
				return this.tbUsername.Text;
			}

			set
			{
				this.tbUsername.Text = value;
			}
		}
		#endregion

		#region Password
		/// <summary>Gets or sets the password</summary>
		public string Password
		{
			get
			{
				return this.tbPassword.Text;
			}

			set
			{
				this.tbPassword.Text = value;
			}
		}
		#endregion

		#endregion

		#endregion

		#region Class specific implementation
		/// <summary>
		/// Setting DialogResult on both buttons makes either one close the modal dialog with that
		/// result.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupWiseSettingsDialog));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tbUsername = new System.Windows.Forms.TextBox();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// tbUsername
			// 
			resources.ApplyResources(this.tbUsername, "tbUsername");
			this.tbUsername.Name = "tbUsername";
			// 
			// tbPassword
			// 
			resources.ApplyResources(this.tbPassword, "tbPassword");
			this.tbPassword.Name = "tbPassword";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.Name = "buttonOk";
			// 
			// GroupWiseSettingsDialog
			// 
			this.AcceptButton = this.buttonOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.tbUsername);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "GroupWiseSettingsDialog";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		
	}
}
