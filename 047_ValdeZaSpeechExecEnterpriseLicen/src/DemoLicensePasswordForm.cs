/*
 * Fixed-size dialog with one masked password box and OK/Cancel buttons whose DialogResult values
 * close it. The text box is internal, so code in the same assembly reads the entered password
 * after ShowDialog returns.
 */
using Infragistics.Win.Misc;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager
{
	public class DemoLicensePasswordForm : FormBase
	{
		private Infragistics.Win.Misc.UltraLabel lblNewPwd1;
		/// <summary>
		/// Internal rather than private so the caller can read Text once the dialog returns OK.
		/// </summary>
		internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtNewPwd1;
		private Infragistics.Win.Misc.UltraButton btnOK;
		private Infragistics.Win.Misc.UltraButton btnCancel;
		private Infragistics.Win.Misc.UltraLabel lblExplanation;
		private System.ComponentModel.IContainer components;

		public DemoLicensePasswordForm()
		{
			Trace.LogEnter("DemoLicensePasswordForm","DemoLicensePasswordForm");
			
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			Trace.LogEnter("DemoLicensePasswordForm","Dispose", "{0}", disposing);

			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DemoLicensePasswordForm));
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            this.lblNewPwd1 = new Infragistics.Win.Misc.UltraLabel();
            this.txtNewPwd1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.lblExplanation = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPwd1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNewPwd1
            // 
            resources.ApplyResources(this.lblNewPwd1, "lblNewPwd1");
            this.lblNewPwd1.Name = "lblNewPwd1";
            this.lblNewPwd1.StyleLibraryName = "SEE_EM";
            this.lblNewPwd1.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // txtNewPwd1
            // 
            resources.ApplyResources(this.txtNewPwd1, "txtNewPwd1");
            this.txtNewPwd1.Name = "txtNewPwd1";
            this.txtNewPwd1.PasswordChar = '*';
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Appearance = appearance7;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            appearance8.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Appearance = appearance8;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // lblExplanation
            // 
            resources.ApplyResources(this.lblExplanation, "lblExplanation");
            this.lblExplanation.Name = "lblExplanation";
            this.lblExplanation.StyleLibraryName = "SEE_EM";
            this.lblExplanation.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // DemoLicensePasswordForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblExplanation);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtNewPwd1);
            this.Controls.Add(this.lblNewPwd1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DemoLicensePasswordForm";
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPwd1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
	}
}
