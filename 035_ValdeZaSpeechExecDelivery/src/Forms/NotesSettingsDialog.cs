/*
 * Collects a sender and a password in two text boxes, exposed as Sender and Password, so values
 * set before showing pre-fill the boxes and reading them afterwards returns what the user typed.
 * OK and Cancel close the dialog only through their DialogResult values and the form's Accept and
 * Cancel buttons, with no click handlers; layout and texts come from resources.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.Delivery.Forms
{
	/// <summary>
	/// Summary description for NotesSettingsDialog.
	/// </summary>
	public class NotesSettingsDialog : FrmBase
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textSender;
		private System.Windows.Forms.TextBox textPassword;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NotesSettingsDialog()
		{
			Trace.LogEnter("NotesSettingsDialog", "NotesSettingsDialog");
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Masks the password on screen only; the Password property still returns the plain
			// text.
			this.textPassword.PasswordChar = '*';
			// Picks the help topic according to the IsAdmin flag of AppType.I.
			this.HelpID = ((AppType.I.IsAdmin) ? 2 : 55);
		}

		public string Sender
		{
			get { return this.textSender.Text; }
			set
			{
				this.textSender.Text = value;
			}
		}

		public string Password
		{
			get { return this.textPassword.Text; }
			set
			{
				this.textPassword.Text = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotesSettingsDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textSender = new System.Windows.Forms.TextBox();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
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
            // textSender
            // 
            resources.ApplyResources(this.textSender, "textSender");
            this.textSender.Name = "textSender";
            // 
            // textPassword
            // 
            resources.ApplyResources(this.textPassword, "textPassword");
            this.textPassword.Name = "textPassword";
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            // 
            // NotesSettingsDialog
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.textSender);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "NotesSettingsDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}
