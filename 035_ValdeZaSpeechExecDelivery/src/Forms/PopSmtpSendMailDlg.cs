using System.Diagnostics;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Delivery.Commands;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Delivery.Properties;

using ValdeZa.SpeechExec.Common.Configuration;
using ValdeZa.SpeechExec.Common.DataObjects;
using ValdeZa.SpeechExec.Common.Definitions;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Delivery.Forms
{
    /// <summary>
    /// SendMailDlg for POP/SMTP delivery. It differs from the base only in keeping the recipient
    /// button disabled.
    /// </summary>
    internal sealed class PopSmtpSendMailDlg : SendMailDlg
    {
        private System.ComponentModel.IContainer components;

        public PopSmtpSendMailDlg()
        {
            Trace.LogEnter("PopSmtpSendMailDlg", "PopSmtpSendMailDlg");

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }


        // We're NOT going to have the recipient selection dialog for the POP/SMTP case
        public override void TransferSettingsToControls()
        {
            Trace.LogEnter("PopSmtpSendMailDlg", "TransferSettingsToControls");

            // The base fills the controls first. Disabling afterwards overrides whatever the base
            // set on the recipient button.
            base.TransferSettingsToControls();
            // Runs on every transfer, so repeated calls leave the button disabled each time.
            ChangeRecipientButtonEnabledState(false);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is created in InitializeComponent, and the null check still guards the
            // dispose call.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion


    }

}
