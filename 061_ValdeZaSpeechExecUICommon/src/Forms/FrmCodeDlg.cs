/*
 * Shows a dialog for entering a new code of at most four characters, twice, plus an optional PUK,
 * in either PIN or PUK mode. SetPINCode switches the labels between PIN and PUK wording, and its
 * getter reads that wording back, while HasPUKCode and ConfirmCodeEditable show or hide entries
 * and resize the form. Pressing OK first raises OKButtonClick so a subscriber can veto, then
 * checks for an empty code, and in PIN mode passes the plain codes to SetPINEvent, counting
 * failures through PINChangeAttemptNumber. Callers read the entries back through properties that
 * return either plain text or text encrypted with the shared EncryptionObject.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Resources;

using ValdeZa.SpeechExec.UICommon.Resources;

using SpExec.Core.UI.Resources;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// Attribute a PIN/PUK Code
    /// </summary>
    public class FrmCodeDlg : ValdeZa.SpeechExec.UICommon.Forms.FrmBase
    {
        #region Private Attributes

        /// <summary>
        /// Tracks whether the PUK row is shown. It starts true, so the first HasPUKCode = false
        /// hides the row and shrinks the form, while setting true first does nothing.
        /// </summary>
        private bool m_bShowPUK = true;
        /// <summary>
        /// Remaining attempts; btnOK_Click decrements it on each ArgumentException from
        /// SetPINEvent.
        /// </summary>
        private int m_iPINChangeAttemptNumber = 10;
        #region Controls
        private Infragistics.Win.Misc.UltraButton btnOK;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraPanelAsFrame panel2;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle txtNewCode2;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle txtNewCode1;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle txtPUKCode;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblNewCode2;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblNewCode1;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblPUKCode;
        private System.ComponentModel.IContainer components;
        #endregion
        #endregion Private Attributes

        #region Destructors
        /// <summary>
        /// Dispose method
        /// </summary>
        /// <param name="disposing"></param>
        override protected void Dispose( bool disposing )
        {
            Trace.LogEnter("FrmCodeDlg", "Dispose", "{0}", disposing);

            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion Destructors

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCodeDlg));
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.panel2 = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraPanelAsFrame();
            this.lblPUKCode = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.txtPUKCode = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
            this.lblNewCode2 = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.txtNewCode2 = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
            this.lblNewCode1 = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.txtNewCode1 = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
            this.panel2.ClientArea.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPUKCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewCode2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewCode1)).BeginInit();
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
            this.panel2.ClientArea.Controls.Add(this.lblPUKCode);
            this.panel2.ClientArea.Controls.Add(this.txtPUKCode);
            this.panel2.ClientArea.Controls.Add(this.lblNewCode2);
            this.panel2.ClientArea.Controls.Add(this.txtNewCode2);
            this.panel2.ClientArea.Controls.Add(this.lblNewCode1);
            this.panel2.ClientArea.Controls.Add(this.txtNewCode1);
            this.panel2.Name = "panel2";
            this.panel2.StyleLibraryName = "NEWSTYLESET";
            this.panel2.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // lblPUKCode
            // 
            resources.ApplyResources(this.lblPUKCode, "lblPUKCode");
            this.lblPUKCode.Name = "lblPUKCode";
            this.lblPUKCode.StyleLibraryName = "NEWSTYLESET";
            this.lblPUKCode.StyleSetName = "ULTRALABEL";
            // 
            // txtPUKCode
            // 
            resources.ApplyResources(this.txtPUKCode, "txtPUKCode");
            this.txtPUKCode.Name = "txtPUKCode";
            this.txtPUKCode.PasswordChar = '*';
            this.txtPUKCode.StyleLibraryName = "NEWSTYLESET";
            this.txtPUKCode.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // lblNewCode2
            // 
            resources.ApplyResources(this.lblNewCode2, "lblNewCode2");
            this.lblNewCode2.Name = "lblNewCode2";
            this.lblNewCode2.StyleLibraryName = "NEWSTYLESET";
            this.lblNewCode2.StyleSetName = "ULTRALABEL";
            // 
            // txtNewCode2
            // 
            resources.ApplyResources(this.txtNewCode2, "txtNewCode2");
            this.txtNewCode2.Name = "txtNewCode2";
            this.txtNewCode2.PasswordChar = '*';
            this.txtNewCode2.StyleLibraryName = "NEWSTYLESET";
            this.txtNewCode2.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // lblNewCode1
            // 
            resources.ApplyResources(this.lblNewCode1, "lblNewCode1");
            this.lblNewCode1.Name = "lblNewCode1";
            this.lblNewCode1.StyleLibraryName = "NEWSTYLESET";
            this.lblNewCode1.StyleSetName = "ULTRALABEL";
            // 
            // txtNewCode1
            // 
            resources.ApplyResources(this.txtNewCode1, "txtNewCode1");
            this.txtNewCode1.Name = "txtNewCode1";
            this.txtNewCode1.PasswordChar = '*';
            this.txtNewCode1.StyleLibraryName = "NEWSTYLESET";
            this.txtNewCode1.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // FrmCodeDlg
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmCodeDlg";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmCodeDlg_Closing);
            this.panel2.ClientArea.ResumeLayout(false);
            this.panel2.ClientArea.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPUKCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewCode2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewCode1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        #region Public Members

        #region Class Members
        /// <summary>
        /// Static, so every FrmCodeDlg instance shares one Encryption object, and replacing it
        /// affects all of them.
        /// </summary>
        public static Encryption EncryptionObject = new Encryption();
        #endregion Class Members

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public FrmCodeDlg()
        {
            Trace.LogEnter("FrmCodeDlg", "FrmCodeDlg");
            InitializeComponent();
            RestoreSizeInFirstPaint = false;
            //DLM-0017766 : Copy&Paste Security Issue
            txtNewCode1.MaxLength = txtNewCode2.MaxLength = txtPUKCode.MaxLength = 4;
            // Masks both new-code entries; the PUK entry already gets its mask in
            // InitializeComponent.
            txtNewCode1.PasswordChar = txtNewCode2.PasswordChar = '*';
            // Set standard background color 
            this.BackColor = global::SpeechExec.Core.UI.WinForms.Styling.StyleConstants.DefaultWindowBackgroundColor;
        }
        #endregion Constructors

        #region Events
        /// <summary>
        /// Event when OK button is pressed
        /// </summary>
        public event System.ComponentModel.CancelEventHandler OKButtonClick;
        /// <summary>
        /// Event when PIN Code may be changed has to be set
        /// </summary>
        public event SetPINEventHandler SetPINEvent;
        #endregion Events

        #region Properties
        #region Access Properties
        /// <summary>
        /// New PIN Code (not encrypted)
        /// </summary>
        public virtual string NewCode1Plain
        {
            get{ return txtNewCode1.Text;}
        }
        /// <summary>
        /// New PIN Code confirmation (not encrypted)
        /// </summary>
        public virtual string NewCode2Plain
        {
            get{ return txtNewCode2.Text;}
        }

        /// <summary>
        /// New PIN Code encrypted
        /// </summary>
        public virtual string NewCode1
        {
            // Encrypts on every read, so each access calls EncryptString again instead of
            // returning a stored value.
            get{ return EncryptionObject.EncryptString(txtNewCode1.Text);}
        }
        /// <summary>
        /// New PIN Code confirmation encrypted
        /// </summary>
        public virtual string NewCode2
        {
            get{ return EncryptionObject.EncryptString(txtNewCode2.Text);}
        }
        /// <summary>
        /// PUK code
        /// </summary>
        public string PUKCode
        {
            // An empty entry is returned as is rather than encrypted, so callers can test for ""
            // to see that no PUK was typed.
            get{ if(txtPUKCode.Text != "") return EncryptionObject.EncryptString(txtPUKCode.Text); else return txtPUKCode.Text;}
        }
        /// <summary>
        /// To activate the cancel button
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool CancelButtonEnabled
        {
            // Also governs FrmCodeDlg_Closing: while the button is disabled, closes with a Cancel
            // result are refused.
            set{ btnCancel.Enabled = value;}
            get{ return btnCancel.Enabled;}
        }
        /// <summary>
        /// To show and enable the confirmation code entry
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ConfirmCodeEditable
        {
            set{ txtNewCode2.Enabled = lblNewCode2.Enabled = txtNewCode2.Visible = lblNewCode2.Visible = value;
                // Each set moves the form height by one editor height, adding it for true and
                // removing it for false, without comparing against the current state.
                this.Height += txtNewCode2.Height*(value?1:-1);}
            get{ return txtNewCode2.Enabled;}
        }

        /// <summary>
        /// Define if it has to be a PIN or a PUK code request
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool SetPINCode
        {
            // true rewrites PUK to PIN in both labels; false rewrites PIN to PUK and also hides
            // the PUK row through HasPUKCode.
            set{if(value) 
                {lblNewCode1.Text = lblNewCode1.Text.Replace("PUK","PIN");
                lblNewCode2.Text = lblNewCode2.Text.Replace("PUK","PIN");
                }
                else
                {
                    //changed for hotfix DLM-0017738
                    HasPUKCode = false;
                    lblNewCode1.Text = lblNewCode1.Text.Replace("PIN","PUK");
                    lblNewCode2.Text = lblNewCode2.Text.Replace("PIN","PUK");
            }
            }
            // Mode is read back from the label wording, so before SetPINCode is set it reflects
            // whatever text the resources gave lblNewCode1.
            get{return lblNewCode1.Text.IndexOf("PIN") > -1;}

        }

        /// <summary>
        /// Define if Code Entry contains also PUK code
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool HasPUKCode
        {
            // Acts only on a change, so repeated sets with the same value leave visibility and
            // height alone; for example, false then true shrinks and then regrows the form by one
            // label height.
            set{if(m_bShowPUK != value)
            {
                m_bShowPUK = value;
                this.txtPUKCode.Visible = this.lblPUKCode.Visible = value;
                this.Height += lblPUKCode.Height*(value?1:-1);
            }}
            get{return m_bShowPUK;}
        }

        /// <summary>
        /// PIN change attempt number. if PIN sending fail, this property decrease
        /// </summary>
        public int PINChangeAttemptNumber
        {
            set { m_iPINChangeAttemptNumber = value; }
            get { return m_iPINChangeAttemptNumber; }
        }
        #endregion Access Properties
        #endregion Properties

        #region Methods

        /// <summary>
        /// Handle Okay Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmCodeDlg", "btnOK_Click");

            // Cancel starts false; an OKButtonClick subscriber sets it to true to keep the dialog
            // open, and the else branch then refocuses the first entry.
            System.ComponentModel.CancelEventArgs args = new System.ComponentModel.CancelEventArgs(false);
            this.OnOKButtonClick(this,args);
            if (!args.Cancel)
            {
                // An empty new code is rejected outright in PUK mode; in PIN mode the user must
                // confirm clearing the PIN.
                if (NewCode1Plain == "")
                {
                    if (!SetPINCode)
                    {
                        System.Windows.Forms.MessageBox.Show(this, UICommonStrings.ERROR_PIN_OR_PUK_CODE_IS_SHORT, Strings.ERROR_GENERIC_TITLE,
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        selectTextBoxAndText(txtNewCode1);
                        return;
                    }
                    if (DialogResult.No ==
                        System.Windows.Forms.MessageBox.Show(this, UICommonStrings.MESSAGE_CLEAR_PIN_CODE,
                            CommonStrings.WARNING, System.Windows.Forms.MessageBoxButtons.YesNo,
                            System.Windows.Forms.MessageBoxIcon.Warning))
                    {
                        selectTextBoxAndText(txtNewCode1);
                        return;
                    }
                }
                // Only PIN mode calls SetPINEvent; in PUK mode the dialog just closes with OK and
                // the caller reads the codes back.
                if (this.SetPINCode)
                {
                    // SetPINEvent gets the plain new code, or "0000" when it is empty, and the
                    // plain PUK text, or "0000" when the PUK row is hidden, not the encrypted form
                    // that PUKCode returns.
                    try
                    {
                        //changed for hotfix DLM-0017738
                        this.SetPINEvent((NewCode1Plain == "" ? "0000" : NewCode1Plain),
                            (HasPUKCode ? txtPUKCode.Text : "0000"));
                    }
                    catch (System.ArgumentException)
                    {
                        // Pre-decrement: starting from 10, the first ArgumentException leaves 9
                        // and shows that count, and the tenth leaves 0 and takes the
                        // no-more-attempts branch.
                        if (--PINChangeAttemptNumber > 0)
                        {
                            System.Windows.Forms.MessageBox.Show(this,
                                string.Format(UICommonStrings.ERROR_PIN_CODE_CANNOT_BE_CHANGED_WRONG_PUK, PINChangeAttemptNumber),
                                Strings.ERROR_GENERIC_TITLE, System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
                            selectTextBoxAndText(txtNewCode1);
                            return;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(this,
                                string.Format(UICommonStrings.ERROR_PIN_CODE_CANNOT_BE_CHANGED_WRONG_PUK_NO_MORE_ATTEMPT, 10),
                                Strings.ERROR_GENERIC_TITLE, System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
                            // Then it returns, leaving the Cancel result in place.
                            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(this, ex.Message,
                            Strings.ERROR_GENERIC_TITLE, System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                // Reached after any success, and after any
                // exception other than ArgumentException.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // Reached when an OKButtonClick subscriber cancelled; the dialog stays open.
                selectTextBoxAndText(txtNewCode1);
            }
        }

        /// <summary>
        /// Focus then SelectAll, so the next keystrokes replace the whole rejected entry.
        /// </summary>
        private void selectTextBoxAndText(UltraTextEditor txtBox)
        {
            Trace.LogEnter("FrmCodeDlg", "selectTextBoxAndText");
            txtBox.Focus();
            txtBox.SelectAll();        
        }

        /// <summary>
        /// To treat the OK button click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnOKButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Trace.LogEnter("FrmCodeDlg", "OnOKButtonClick");
            // With no subscribers, args.Cancel stays false and OK processing goes on.
            if (OKButtonClick != null)
            {
                OKButtonClick(sender, e);
            }
        }


        #endregion Methods
        #endregion

        private void FrmCodeDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Trace.LogEnter("FrmCodeDlg", "FrmCodeDlg_Closing");
            // Refuses any close that would end with a Cancel result while the Cancel button is
            // disabled.
            if (this.DialogResult == DialogResult.Cancel && CancelButtonEnabled == false)
            {
                e.Cancel = true;
            }
        }
    }
}
