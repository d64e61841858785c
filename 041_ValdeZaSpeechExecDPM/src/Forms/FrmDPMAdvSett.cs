using System;
using System.Windows.Forms;
using System.Resources;
using ValdeZa.SpeechExec.Common.XPlatform;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Exceptions;

namespace ValdeZa.SpeechExec.DPM.Forms
{
    /// <summary>
    /// Advanced settings of the selected DPM.
    /// </summary>
    public partial class FrmDPMAdvSett : FrmBase
    {
        /// <summary>
        /// event to notify user that the ConfigurePINCodeButton was clicked
        /// </summary>
        public event EventHandler ConfigurePINCodeButtonClicked;
        /// <summary>
        /// event to notify user that the ConfigurePUKCodeButton was clicked
        /// </summary>
        public event EventHandler ConfigurePUKCodeButtonClicked;
        /// <summary>
        /// event to notify user to accept Encryption Setting Button
        /// </summary>
        public event TransferEncryptionSettingEvent AcceptEncryptionSettingButtonClicked;
        /// <summary>
        /// event to notify user that the transfer of the keywords button was clicked
        /// </summary>
        public event TransferKeywordsEvent TransferKeywordsButtonClicked;
        /// <summary>
        /// event to confirm the user that the changes about encrypting the device will be discarded
        /// </summary>
        public event EncryptionCheckedEvent DiscardEncryptionChanges;
        /// <summary>
        /// event to confirm the user that he cannot transfer settings of another device type
        /// </summary>
        public event DifferentDeviceTypeEvent DiscardTransferSettingsToDifferentDeviceType;

        /// <summary>
        /// is raised when an DpmComException was thrown during transfer settings
        /// </summary>
        public event TemplatedVoidDelegate<string> ErrorDuringTransferSettings;

        /// <summary>
        /// Constructs the advanced dialog.
        /// </summary>
        /// <param name="devSettings">Device settings.</param>
        /// <param name="profColl">Author profile collection.</param>
        /// <param name="selectedNodeKey">SettingsPanel that shall be opened (Name of the UserControl)</param>
        /// <param name="kwMappings">All keywords from all currently available Keyword Description files </param>
        public FrmDPMAdvSett(DeviceSettings devSettings, SpExec.Common.Profiles.ProfileCollection profColl, string selectedNodeKey, string[] kwMappings)
        {
            Trace.LogEnter(nameof(FrmDPMAdvSett), nameof(FrmDPMAdvSett), "{0}", selectedNodeKey);
            this.InitializeComponent();

            // Styling
            this.BackColor = global::SpeechExec.Core.UI.WinForms.Styling.StyleConstants.DefaultWindowBackgroundColor;

            // Profiles and keyword mappings are assigned before Settings, as the control may use
            // them when the settings are applied.
            this.dpmAdvSett1.AuthorProfiles = profColl;
            this.dpmAdvSett1.KeywordMappings = kwMappings;
            this.dpmAdvSett1.Settings = devSettings;
            // The control's events are forwarded through this form's public events, so callers
            // subscribe here rather than on the inner control.
            this.dpmAdvSett1.ConfigurePINCodeButtonClicked +=
                this.dpmAdvSett1_ConfigurePINCodeButtonClicked;
            this.dpmAdvSett1.ConfigurePUKCodeButtonClicked +=
                this.dpmAdvSett1_ConfigurePUKCodeButtonClicked;
            this.dpmAdvSett1.AcceptEncryptionSettingButtonClicked +=
                this.dpmAdvSett1_AcceptEncryptionSettingButtonClicked;
            this.dpmAdvSett1.TransferKeywordsButtonClicked +=
                this.dpmAdvSett1_TransferKeywordsButtonClicked;

            // Chooses which settings panel opens first; the key is the name of the panel's
            // UserControl.
            this.dpmAdvSett1.SelectedTreeNodeKey = selectedNodeKey;

            // update device type and "connected" flag
            string sDevType = DPMDeviceTypeEnum.getItemText(devSettings.DeviceType);
            // A connected device gets a prefix in the title so the user can tell a live device
            // from stored settings, e.g. " (" + prefix + model text + ")".
            if (devSettings.Connected)
            {
                sDevType = Resources.DPMStrings.CONNECTED_DPM + sDevType;
            }
            this.Text += " (" + sDevType + ")";
        }

        /// <summary>
        /// Opens a specific help page for DPM in advanced dialog.
        /// </summary>
        public override void ShowHelp()
        {
            Trace.LogEnter(nameof(FrmDPMAdvSett), nameof(ShowHelp));
            // The help page depends on the panel currently shown, so the ID is taken from the
            // inner control at call time.
            this.HelpID = this.dpmAdvSett1.HelpID;
            base.ShowHelp();
        }

        /// <summary>
        /// Transfers the settings.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">Arguments of the event.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmDPMAdvSett), nameof(btnOK_Click));
            // checks if any keyword has invalid characters
            if (DPMAdvSett.KeywordsInvalid)
            {
                // show message box with the keyword detail
                KeywordsBinding.MsgInvalidCharInput(enDpmSettProperties.SetKeywordUsageString, this.Text);
            }
            else
            {
                // Only when encryption is checked does the caller get a chance to veto closing;
                // with no subscriber the form proceeds.
                bool bAccept = dpmAdvSett1.EncryptionChecked;

                // A true result from the handler means the user chose to discard, so the form
                // stays open with no transfer and no DialogResult.
                if (bAccept && DiscardEncryptionChanges != null
                    && DiscardEncryptionChanges())
                {
                    // don't close the form
                }
                else
                {
                    // The caller decides whether the settings may go to this device type; true
                    // aborts without closing.
                    if (this.DiscardTransferSettingsToDifferentDeviceType != null
                        && this.DiscardTransferSettingsToDifferentDeviceType((enDpmDeviceType)this.dpmAdvSett1.Settings.DeviceType))
                    {
                        return;
                    }

                    // The keyword grid is updated before the transfer so pending grid edits are
                    // included.
                    this.dpmAdvSett1.UpdateKeywordsGrid();
                    try
                    {
                        this.dpmAdvSett1.transferSettingsFromControls();
                    }

                    catch (Exceptions.ExDpmComException ex)
                    {
                        Trace.LogError(ex);
                        if (ErrorDuringTransferSettings != null)
                        {
                            ErrorDuringTransferSettings(ex.ErrorString);
                        }
                        return;
                    }

                    // Setting DialogResult closes the modal dialog; this is reached only after a
                    // successful transfer.
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Cancels the transfer..
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">Arguments of the event.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmDPMAdvSett), nameof(btnCancel_Click));
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// handles event "ConfigurePINCodeButtonClicked"
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">Arguments of the event.</param>
        private void dpmAdvSett1_ConfigurePINCodeButtonClicked(object sender,
            System.EventArgs e)
        {
            Trace.LogEnter(nameof(FrmDPMAdvSett), nameof(dpmAdvSett1_ConfigurePINCodeButtonClicked));
            if (ConfigurePINCodeButtonClicked != null)
            {
                ConfigurePINCodeButtonClicked(sender, e);
            }
        }

        /// <summary>
        /// handles event "ConfigurePUKCodeButtonClicked"
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">Arguments of the event.</param>
        private void dpmAdvSett1_ConfigurePUKCodeButtonClicked(object sender,
            System.EventArgs e)
        {
            Trace.LogEnter(nameof(FrmDPMAdvSett), nameof(dpmAdvSett1_ConfigurePUKCodeButtonClicked));
            if (ConfigurePUKCodeButtonClicked != null)
            {
                ConfigurePUKCodeButtonClicked(sender, e);
            }
        }

        /// <summary>
        /// Handles the encryption setting button clicked by the user.
        /// Tells the Controlling Window to accept the encryption settings.
        /// </summary>
        /// <param name="encType">AES or TEA?</param>
        /// <param name="authorProfileName">author profile name.</param>
        /// <returns>true, if settings where accepted. false otherwise</returns>
        private bool dpmAdvSett1_AcceptEncryptionSettingButtonClicked(enEncryptionType encType, string authorProfileName)
        {
            Trace.LogEnter(nameof(FrmDPMAdvSett), nameof(dpmAdvSett1_AcceptEncryptionSettingButtonClicked), "{0}", authorProfileName);
            // With no subscriber the encryption settings count as not accepted.
            return AcceptEncryptionSettingButtonClicked != null && AcceptEncryptionSettingButtonClicked(encType, authorProfileName);
        }

        /// <summary>
        /// Handles the button for transferring keywords to a DPM Device Pressed.
        /// </summary>
        /// <param name="success">child class DPM-Advanced settings was transfered successfull.
        /// </param>
        private void dpmAdvSett1_TransferKeywordsButtonClicked(bool success)
        {
            Trace.LogEnter(nameof(FrmDPMAdvSett), nameof(dpmAdvSett1_TransferKeywordsButtonClicked), "{0}", success);
            if (TransferKeywordsButtonClicked != null)
            {
                TransferKeywordsButtonClicked(success);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("FrmDPMAdvSett", "Dispose", "{0}", new object[] { disposing });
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDPMAdvSett));
            this.dpmAdvSett1 = new ValdeZa.SpeechExec.DPM.Forms.DPMAdvSett();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnHelp = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // dpmAdvSett1
            // 
            resources.ApplyResources(this.dpmAdvSett1, "dpmAdvSett1");
            this.dpmAdvSett1.AppType = ((ValdeZa.SpeechExec.Common.Enums.WorklistAppType)(0));
            this.dpmAdvSett1.Name = "dpmAdvSett1";
            this.dpmAdvSett1.SelectedTreeNodeKey = "";
            this.dpmAdvSett1.Settings = null;
            this.dpmAdvSett1.SettingsObject = null;
            this.dpmAdvSett1.UserRole = ((ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum)(-1));
            this.dpmAdvSett1.WorkingStyle = ((ValdeZa.SpeechExec.UICommon.Controls.SettingsWorkingStyleEnum)(-1));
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
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            // 
            // FrmDPMAdvSett
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dpmAdvSett1);
            this.Name = "FrmDPMAdvSett";
            this.ResumeLayout(false);

        }
        #endregion

        private DPMAdvSett dpmAdvSett1;
        private Infragistics.Win.Misc.UltraButton btnOK;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraButton btnHelp;
        private System.ComponentModel.IContainer components = null;
    }
}
