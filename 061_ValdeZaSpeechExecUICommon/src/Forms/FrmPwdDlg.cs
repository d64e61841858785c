/*
 * Shows a modal password dialog with one or two masked entry boxes and an optional explanation
 * label below them. A caller subscribes to OKButtonClick. Pressing OK raises it with a
 * CancelEventArgs: if no handler sets Cancel, the dialog closes with DialogResult.OK; otherwise it
 * stays open with the first box focused and selected. Callers read the entries either as typed
 * text or encrypted through the shared static Encryption instance. Showing the explanation label
 * or the confirmation box changes the form height by that control's height, so toggle them only
 * through their properties.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;

using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
	/// <summary>
	/// Dialog window to enter password.
	/// </summary>
	public class FrmPwdDlg : FrmBase
	{
        private UltraButton btnOK;
        private UltraButton btnCancel;
        private Controls.ExecUltraPanelAsFrame panel2;
        private Controls.ExecUltraLabelCommonStyle lblNewPwd1;
        private Controls.ExecUltraLabelCommonStyle lblNewPwd2;
        private ExecUltraTextEditorCommonStyle txtNewPwd2;
        private ExecUltraTextEditorCommonStyle txtNewPwd1;
        private ExecUltraLabelCommonStyle lblAuthorProfExplanation;

        /// <summary>
        /// Static, so every dialog instance encrypts through this one object; NewPassword1 and
        /// NewPassword2 both use it.
        /// </summary>
        public static Encryption EncryptionObject = new Encryption();

        // Required designer field.
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public FrmPwdDlg()
		{
            Trace.LogEnter("FrmPwdDlg", "FrmPwdDlg");

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.BackColor = global::SpeechExec.Core.UI.WinForms.Styling.StyleConstants.DefaultWindowBackgroundColor;

            // Deactivate restoring the size of the form because it can be longer as the MinimumSize of the corresponding window class and the restoring doesn't respect the MinimumSize...
	        this.RestoreSizeInFirstPaint = false;

            /*
             * Important note: Do not directly change "Visible" of "lblAuthorProfExplanation", as we
             * will not increase / reduce dialog's height in that case!
             */
            setAuthorProfileExplanationVisible( false, false );

            // Both entries are capped at 16 characters of input.
            txtNewPwd1.MaxLength = txtNewPwd2.MaxLength = 16;
            // Re-applies to both boxes the same masking character that InitializeComponent
            // assigns.
            txtNewPwd2.PasswordChar = txtNewPwd1.PasswordChar = (char) 0x2A;
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            Trace.LogEnter("FrmPwdDlg", "Dispose", "{0}", disposing);

            // The designer container is released only on an explicit Dispose; the base is called
            // in both cases.
            if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
        }

        /// <summary>
        /// Occurs when the Password Dialog window "OK" button click.
        /// </summary>
        public event CancelEventHandler OKButtonClick; 
        #region Public properties
        /// <summary>
        /// Raw typed text, not encrypted.
        /// </summary>
        public virtual string NewPassword1Plain
        {
            get
            {
                return txtNewPwd1.Text;
            }
        }
        public virtual string NewPassword2Plain
        {
            get
            {
                return txtNewPwd2.Text;
            }
        }
        /// <summary>
        /// An empty first box yields "" without calling EncryptString; any other text is encrypted
        /// with the shared Encryption instance.
        /// </summary>
        public virtual string NewPassword1
        {
            get
            {
                return (txtNewPwd1.Text == "") ? "" : EncryptionObject.EncryptString(this.txtNewPwd1.Text);
            }
        }
        /// <summary>
        /// Unlike NewPassword1, passes the text to EncryptString even when the box is empty.
        /// </summary>
        public virtual string NewPassword2
        {
            get
            {
                return EncryptionObject.EncryptString(this.txtNewPwd2.Text);
            }
        }
        public virtual string NewPassword1Label
        {
            set
            {
                lblNewPwd1.Text = value;
            }
        }

        /// <summary>
        /// Changes only the text; visibility and form height stay as they are, whereas
        /// DescriptionText also shows or hides the label.
        /// </summary>
        public virtual string AuthorProfileExplanationLabel
        {
            set
            {
                lblAuthorProfExplanation.Text = value;
            }
        }

        /// <summary>
        /// Description of the password change shown below the password fields.
        /// If the string is empty (null or ""), the text will be hidden.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string DescriptionText
        {
            set
            {
                lblAuthorProfExplanation.Text = value;

                // Null or "" hides the label; any other text shows it.
                bool bVisible = (false == String.IsNullOrEmpty( value ));

                // Passing true skips the height change when visibility already matches, so setting
                // "abc" twice grows the form only once.
                setAuthorProfileExplanationVisible( bVisible, true );
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool CancelButtonEnabled
        {
            get
            {
                // Also read by FrmPwdDlg_Closing to decide whether a cancelling close is refused.
                return btnCancel.Enabled;
            }
            set
            {
                btnCancel.Enabled = value;
            }
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Set caption text of password dialog.
        /// </summary>
        /// <param name="caption">Caption text.</param>
        public void SetCaption(string caption)
        {
            Trace.LogEnter("FrmPwdDlg", "SetCaption", "{0}", caption);
            this.Text = caption;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Sets visibility of the Author Profile Password Message and modifies dialog's height by +/- label's height.
        /// </summary>
        private void setAuthorProfileExplanationVisible( bool bVisible, bool bCheckExistingVisibility )
        {
            Trace.LogEnter("FrmPwdDlg", "setAuthorProfileExplanationVisible", "{0}, {1}", bVisible, bCheckExistingVisibility);

            // With the check skipped, as in the constructor's call, the height changes
            // unconditionally. That call therefore hides the label and shrinks the form by its
            // height exactly once.
            if (bCheckExistingVisibility)
            {
                if (lblAuthorProfExplanation.Visible == bVisible)
                    return;
            }

            lblAuthorProfExplanation.Visible = bVisible;
            // Height shifts by exactly the label height: with a 26-pixel label, showing adds 26
            // and hiding subtracts 26.
            this.Height += lblAuthorProfExplanation.Height * (bVisible ? 1 : -1);
        }

        /// <summary>
        /// Needed for some dialogs that re-use this class in order to display different controls, such as the encryption
        /// dialog in SpeechMagic (see frmPwdInput).
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ConfirmPasswordEditable
        {
            get
            {
                // Reports only Enabled, although the setter sets Visible to the same value.
                return txtNewPwd2.Enabled;
            }
            set
            {
                /*
                 * Activates/deactivates the "Confirm Password" inputbox and shrinks the window size accordingly.
                 */
                txtNewPwd2.Visible
                    = lblNewPwd2.Visible
                    = txtNewPwd2.Enabled
                    = lblNewPwd2.Enabled
                    = value;

                // There is no existing-state check here, so each set changes the height. Set it
                // once per real state change.
                this.Height += txtNewPwd2.Height * (value ? 1 : -1);
                // Places the explanation label 9 pixels below whichever password label is now the
                // last visible one.
                lblAuthorProfExplanation.Top = (value ? lblNewPwd2.Bottom : lblNewPwd1.Bottom) + 9;
            }
        }

        /// <summary>
        /// Method for OK button event.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmPwdDlg", "btnOK_Click");

            // Starts uncancelled; a handler sets Cancel to true to reject the entries and keep the
            // dialog open.
            CancelEventArgs arg = new CancelEventArgs();
            arg.Cancel = false;
            /* OK button click action. */
            OnOKButtonClick(this, arg);
            // With no subscribers, Cancel stays false and OK is always accepted.
            if (false == arg.Cancel) //user entered correct passwords
            {
                // Assigning DialogResult on a modal form closes it.
                this.DialogResult = DialogResult.OK;
            } 
            else
            {
                //display cursor in textbox when reason is wrong password
                selectTextBoxAndText(txtNewPwd1);
            }
        }

        private void selectTextBoxAndText(Infragistics.Win.UltraWinEditors.UltraTextEditor txtBox)
        {
            Trace.LogEnter("FrmPwdDlg", "selectTextBoxAndText");
            // Focus first, then select all, so the next keystroke replaces the rejected entry.
            txtBox.Focus();
            txtBox.SelectAll();
        }

        //Raising OKButtonClick event.
        protected virtual void OnOKButtonClick(object sender, CancelEventArgs e)
        {
            Trace.LogEnter("FrmPwdDlg", "OnOKButtonClick");
            // Null means nobody has subscribed, and raising the event would throw.
            if (OKButtonClick != null)
            {
                OKButtonClick(sender, e);
            }
        }

        /// <summary>
        /// Event handler to prevent closing of form if Cancel button is disabled
        /// </summary>
        private void FrmPwdDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Trace.LogEnter("FrmPwdDlg", "FrmPwdDlg_Closing");
            // A title-bar close of a modal dialog also leaves DialogResult as Cancel. While the
            // Cancel button is disabled, any close ending in Cancel is refused.
            if (this.DialogResult == DialogResult.Cancel && CancelButtonEnabled == false)
            {
                e.Cancel = true;
            }
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPwdDlg));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.panel2 = new Controls.ExecUltraPanelAsFrame();
            this.lblAuthorProfExplanation = new Controls.ExecUltraLabelCommonStyle();
            this.lblNewPwd2 = new Controls.ExecUltraLabelCommonStyle();
            this.txtNewPwd2 = new Controls.ExecUltraTextEditorCommonStyle();
            this.lblNewPwd1 = new Controls.ExecUltraLabelCommonStyle();
            this.txtNewPwd1 = new Controls.ExecUltraTextEditorCommonStyle();
            this.panel2.ClientArea.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPwd2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPwd1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            //
            // panel2.ClientArea
            // 
            this.panel2.ClientArea.Controls.Add(this.lblAuthorProfExplanation);
            this.panel2.ClientArea.Controls.Add(this.lblNewPwd2);
            this.panel2.ClientArea.Controls.Add(this.txtNewPwd2);
            this.panel2.ClientArea.Controls.Add(this.lblNewPwd1);
            this.panel2.ClientArea.Controls.Add(this.txtNewPwd1);
            this.panel2.Name = "panel2";
            this.panel2.StyleLibraryName = "NEWSTYLESET";
            this.panel2.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // lblAuthorProfExplanation
            // 
            resources.ApplyResources(this.lblAuthorProfExplanation, "lblAuthorProfExplanation");
            this.lblAuthorProfExplanation.Name = "lblAuthorProfExplanation";
            this.lblAuthorProfExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblAuthorProfExplanation.StyleSetName = "ULTRALABEL";
            // 
            // lblNewPwd2
            // 
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            this.lblNewPwd2.Appearance = appearance1;
            resources.ApplyResources(this.lblNewPwd2, "lblNewPwd2");
            this.lblNewPwd2.Name = "lblNewPwd2";
            this.lblNewPwd2.StyleLibraryName = "NEWSTYLESET";
            this.lblNewPwd2.StyleSetName = "ULTRALABEL";
            // 
            // txtNewPwd2
            // 
            resources.ApplyResources(this.txtNewPwd2, "txtNewPwd2");
            this.txtNewPwd2.Name = "txtNewPwd2";
            this.txtNewPwd2.PasswordChar = '*';
            this.txtNewPwd2.StyleLibraryName = "NEWSTYLESET";
            this.txtNewPwd2.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // lblNewPwd1
            // 
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            this.lblNewPwd1.Appearance = appearance2;
            resources.ApplyResources(this.lblNewPwd1, "lblNewPwd1");
            this.lblNewPwd1.Name = "lblNewPwd1";
            this.lblNewPwd1.StyleLibraryName = "NEWSTYLESET";
            this.lblNewPwd1.StyleSetName = "ULTRALABEL";
            // 
            // txtNewPwd1
            // 
            resources.ApplyResources(this.txtNewPwd1, "txtNewPwd1");
            this.txtNewPwd1.Name = "txtNewPwd1";
            this.txtNewPwd1.PasswordChar = '*';
            this.txtNewPwd1.StyleLibraryName = "NEWSTYLESET";
            this.txtNewPwd1.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // FrmPwdDlg
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmPwdDlg";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmPwdDlg_Closing);
            this.panel2.ClientArea.ResumeLayout(false);
            this.panel2.ClientArea.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPwd2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPwd1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
        #endregion
    }
}
