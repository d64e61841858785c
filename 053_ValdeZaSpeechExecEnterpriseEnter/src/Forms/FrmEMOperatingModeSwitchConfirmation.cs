/*
 * Confirmation dialog for an operating-mode switch. The OK button's enabled state follows the
 * confirmation check box, so OK can be pressed only while the box is ticked. Per the designer, OK
 * returns DialogResult.OK and Cancel returns DialogResult.Cancel to the caller.
 */
using System;
using System.Windows.Forms;


using ValdeZa.SpeechExec.UICommon.Forms;
using Infragistics.Win.Misc;



namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    public partial class FrmEMOperatingModeSwitchConfirmation : FrmBase
    {
        public FrmEMOperatingModeSwitchConfirmation()
        {
            Trace.LogEnter("FrmEMOperatingModeSwitchConfirmation", "FrmEMOperatingModeSwitchConfirmation");

            InitializeComponent();
        }

        /// <summary>
        /// Event handler for confirm switch check box checked change
        /// </summary>
        private void chkConfirmSwitch_CheckedChanged( object sender, EventArgs e )
        {
            Trace.LogEnter( "FrmEMOperatingModeSwitchConfirmation", "chkConfirmSwitch_CheckedChanged" );

            // Ticking the box enables OK and unticking disables it again, so OK is usable only
            // while the switch is confirmed.
            btnOK.Enabled = chkConfirmSwitch.Checked;
        }

        #region ShowHelp

        /// <summary>
        /// Show help for the form.
        /// </summary>
        public override void ShowHelp()
        {
            Trace.LogEnter("FrmEMOperatingModeSwitchConfirmation", "ShowHelp");

            //Set the Help ID
            this.HelpID = 4;

            base.ShowHelp();
        }
        #endregion
    }
}
