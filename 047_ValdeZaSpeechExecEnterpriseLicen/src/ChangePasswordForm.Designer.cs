using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager
{
    public class ChangePasswordForm : FormBase
    {
        private UltraLabel OldPasswordLbl;
        internal UltraTextEditor OldPasswordTxt;
        internal UltraTextEditor NewPasswordTxt;
        private UltraLabel NewPasswordLbl;
        private UltraTextEditor ConfirmPasswordTxt;
        private UltraLabel ConfirmPasswordLbl;
        private UltraButton CancelBtn;
        private UltraButton OKBtn;
        private System.ComponentModel.IContainer components;

        public ChangePasswordForm()
        {
            Trace.LogEnter("ChangePasswordForm", "ChangePasswordForm");
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("ChangePasswordForm", "Dispose", "{0}", disposing);

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangePasswordForm));
            this.OldPasswordLbl = new Infragistics.Win.Misc.UltraLabel();
            this.OldPasswordTxt = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.NewPasswordTxt = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.NewPasswordLbl = new Infragistics.Win.Misc.UltraLabel();
            this.ConfirmPasswordTxt = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ConfirmPasswordLbl = new Infragistics.Win.Misc.UltraLabel();
            this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
            this.OKBtn = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.OldPasswordTxt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewPasswordTxt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConfirmPasswordTxt)).BeginInit();
            this.SuspendLayout();
            // 
            // OldPasswordLbl
            // 
            resources.ApplyResources(this.OldPasswordLbl, "OldPasswordLbl");
            this.OldPasswordLbl.Name = "OldPasswordLbl";
            this.OldPasswordLbl.StyleLibraryName = "SEE_EM";
            this.OldPasswordLbl.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // OldPasswordTxt
            // 
            resources.ApplyResources(this.OldPasswordTxt, "OldPasswordTxt");
            this.OldPasswordTxt.Name = "OldPasswordTxt";
            this.OldPasswordTxt.PasswordChar = '*';
            // 
            // NewPasswordTxt
            // 
            resources.ApplyResources(this.NewPasswordTxt, "NewPasswordTxt");
            this.NewPasswordTxt.Name = "NewPasswordTxt";
            this.NewPasswordTxt.PasswordChar = '*';
            // 
            // NewPasswordLbl
            // 
            resources.ApplyResources(this.NewPasswordLbl, "NewPasswordLbl");
            this.NewPasswordLbl.Name = "NewPasswordLbl";
            this.NewPasswordLbl.StyleLibraryName = "SEE_EM";
            this.NewPasswordLbl.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // ConfirmPasswordTxt
            // 
            resources.ApplyResources(this.ConfirmPasswordTxt, "ConfirmPasswordTxt");
            this.ConfirmPasswordTxt.Name = "ConfirmPasswordTxt";
            this.ConfirmPasswordTxt.PasswordChar = '*';
            // 
            // ConfirmPasswordLbl
            // 
            resources.ApplyResources(this.ConfirmPasswordLbl, "ConfirmPasswordLbl");
            this.ConfirmPasswordLbl.Name = "ConfirmPasswordLbl";
            this.ConfirmPasswordLbl.StyleLibraryName = "SEE_EM";
            this.ConfirmPasswordLbl.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Name = "CancelBtn";
            // 
            // OKBtn
            // 
            resources.ApplyResources(this.OKBtn, "OKBtn");
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Name = "OKBtn";
            // 
            // ChangePasswordForm
            // 
            this.AcceptButton = this.OKBtn;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.CancelBtn;
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.ConfirmPasswordTxt);
            this.Controls.Add(this.ConfirmPasswordLbl);
            this.Controls.Add(this.NewPasswordTxt);
            this.Controls.Add(this.NewPasswordLbl);
            this.Controls.Add(this.OldPasswordTxt);
            this.Controls.Add(this.OldPasswordLbl);
            this.Controls.Add(this.OKBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ChangePasswordForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ChangePasswordForm_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.OldPasswordTxt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewPasswordTxt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConfirmPasswordTxt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Event handlers

        private void ChangePasswordForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Trace.LogEnter("ChangePasswordForm", "ChangePasswordForm_Closing");

            if (DialogResult == DialogResult.OK && (NewPasswordTxt.TextLength != ConfirmPasswordTxt.TextLength || NewPasswordTxt.Text != ConfirmPasswordTxt.Text))
            {
                OldPasswordTxt.Text = string.Empty;
                NewPasswordTxt.Text = string.Empty;
                ConfirmPasswordTxt.Text = string.Empty;
                MessageBox.Show(this, LicensingGlobals.GetString("ERROR_CHANGE_PASSWORD_CONFIRMATION"), LicensingGlobals.GetString("MANAGER_MSGBOX_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Cancel = true;
            }

        }
        #endregion
    }
}
