/*
 * Builds a settings page for SpeechOne devices with a wizard group and a reset group. Each button
 * raises its own event carrying a SpeechOneRelatedConfigurationEventArgs tagged ShowWizard or
 * ResetDevice, so subscribers do the actual work. In admin mode the enable check boxes are shown
 * and the buttons hidden, and in every other mode it is the reverse.
 * GetSettingControlDescriptionList pairs each check box with its button under a setting ID.
 */
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.UICommon.Interfaces;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SpeechOne
{
    internal class SpeechOneDeviceConfigPage : SettingsPanelPageBase, ISpeechOneDeviceConfigPage
    {
        private System.ComponentModel.IContainer components;
        private ExecUltraGroupBoxCommonStyle grbSpeechOneWizard;
        private ExecUltraLabelCommonStyle lblSpeechOneWizardExplanation;
        private ExecUltraButton btnStartSpeechOneWizard;
        private ExecUltraGroupBoxCommonStyle grbSpeechOneResetDevice;
        private ExecUltraLabelCommonStyle lblSpeechOneResetDeviceExplanation;
        private ExecUltraButton btnSpeechOneResetDevice;
        private ExecCheckBoxCommonStyle chkEnableSpeechOneWizard;
        private ExecCheckBoxCommonStyle chkEnableSpeechOneReset;

        /// <summary>
        /// Both events use the same args type, and the enum value inside says which action was
        /// requested.
        /// </summary>
        public event Action<SpeechOneRelatedConfigurationEventArgs> ShowWizard;

        public event Action<SpeechOneRelatedConfigurationEventArgs> ResetDevice;

        public SpeechOneDeviceConfigPage(ISettingsPanel settingsPanel):
            base(settingsPanel)
        {
            InitializeComponent();

            // Runs after InitializeComponent, because the buttons are created there.
            TemplateFormWrapper.I.InitLinkButtonAppearance(btnStartSpeechOneWizard);
            TemplateFormWrapper.I.InitLinkButtonAppearance(btnSpeechOneResetDevice);

            // Admin mode shows the check boxes that control whether users get the buttons, and
            // users see only the buttons.
            if (SpExec.Common.Environment.ApplicationInfo.I.IsInAdminMode)
            {
                btnStartSpeechOneWizard.Visible = false;
                btnSpeechOneResetDevice.Visible = false;
            }
            else
            {
                chkEnableSpeechOneWizard.Visible = false;
                chkEnableSpeechOneReset.Visible = false;
            }
        }

        #region Implementation of ISettingsPanelPage

        public override void TransferSettingsFromControls()
        {
            Trace.LogEnter("SpeechOneDeviceConfigPage", "TransferSettingsFromControls");
        }

        public override void TransferSettingsToControls()
        {
            Trace.LogEnter("SpeechOneDeviceConfigPage", "TransferSettingsToControls");
        }

        public override void PageSelected()
        {
            Trace.LogEnter("SpeechOneDeviceConfigPage", "PageSelected");
        }

        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter("SpeechOneDeviceConfigPage", "GetSettingControlDescriptionList");

            SettingControlDescriptionList settingControlDescriptionList = new SettingControlDescriptionList();
            SettingControlDescription settingControlDescription;

            // Each setting ID is bound to its check box, and the related button is attached as the
            // control that check box governs.
            settingControlDescription = settingControlDescriptionList.AddNew(SettingIDs.SpeechOne_SpeechOneWizardButtonEnabled, chkEnableSpeechOneWizard, true, false);
            settingControlDescription.AddCheckRelatedControl(btnStartSpeechOneWizard);

            settingControlDescription = settingControlDescriptionList.AddNew(SettingIDs.SpeechOne_SpeechOneResetButtonEnabled, chkEnableSpeechOneReset, true, false);
            settingControlDescription.AddCheckRelatedControl(btnSpeechOneResetDevice);
            return settingControlDescriptionList;
        }

        #endregion Implementation of ISettingsPanelPage

        #region Private Methodes

        private void btnStartSpeechOneWizard_Click(object sender ,EventArgs e)
        {
            Trace.LogEnter("SpeechOneDeviceConfigPage", "btnStartSpeechOneWizard_Click");
            // Carries the ShowWizard type, so one handler subscribed to both events can tell the
            // requests apart.
            ShowWizard?.Invoke(new SpeechOneRelatedConfigurationEventArgs(SpeechOneRelatedConfigurationTypeEnum.ShowWizard));
        }

        private void btnSpeechOneResetDevice_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SpeechOneDeviceConfigPage", "btnSpeechOneResetDevice_Click");
            // The page asks for no confirmation before raising ResetDevice, and with no subscriber
            // the click does nothing.
            ResetDevice?.Invoke(new SpeechOneRelatedConfigurationEventArgs(SpeechOneRelatedConfigurationTypeEnum.ResetDevice));
        }

        #endregion Private Methodes

        /// <summary>
        /// Disposes the designer container before the base control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: text, sizes and positions come from the class resources, and both Click
        /// handlers are wired here, so renaming a handler needs a change here too.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeechOneDeviceConfigPage));
            this.grbSpeechOneResetDevice = new ExecUltraGroupBoxCommonStyle();
            this.btnSpeechOneResetDevice = new ExecUltraButton();
            this.lblSpeechOneResetDeviceExplanation = new ExecUltraLabelCommonStyle();
            this.grbSpeechOneWizard = new ExecUltraGroupBoxCommonStyle();
            this.btnStartSpeechOneWizard = new ExecUltraButton();
            this.lblSpeechOneWizardExplanation = new ExecUltraLabelCommonStyle();
            this.chkEnableSpeechOneWizard = new ExecCheckBoxCommonStyle();
            this.chkEnableSpeechOneReset = new ExecCheckBoxCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechOneResetDevice)).BeginInit();
            this.grbSpeechOneResetDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechOneWizard)).BeginInit();
            this.grbSpeechOneWizard.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbSpeechOneResetDevice
            // 
            resources.ApplyResources(this.grbSpeechOneResetDevice, "grbSpeechOneResetDevice");
            this.grbSpeechOneResetDevice.Controls.Add(this.btnSpeechOneResetDevice);
            this.grbSpeechOneResetDevice.Controls.Add(this.lblSpeechOneResetDeviceExplanation);
            this.grbSpeechOneResetDevice.Controls.Add(this.chkEnableSpeechOneReset);
            this.grbSpeechOneResetDevice.Name = "grbSpeechOneResetDevice";
            this.grbSpeechOneResetDevice.StyleLibraryName = "NEWSTYLESET";
            this.grbSpeechOneResetDevice.StyleSetName = "ULTRAGRPBOX";
            // 
            // btnSpeechOneResetDevice
            // 
            resources.ApplyResources(this.btnSpeechOneResetDevice, "btnSpeechOneResetDevice");
            this.btnSpeechOneResetDevice.Name = "btnSpeechOneResetDevice";
            this.btnSpeechOneResetDevice.Click += new System.EventHandler(this.btnSpeechOneResetDevice_Click);
            // 
            // lblSpeechOneResetDeviceExplanation
            // 
            resources.ApplyResources(this.lblSpeechOneResetDeviceExplanation, "lblSpeechOneResetDeviceExplanation");
            this.lblSpeechOneResetDeviceExplanation.Name = "lblSpeechOneResetDeviceExplanation";
            this.lblSpeechOneResetDeviceExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblSpeechOneResetDeviceExplanation.StyleSetName = "ULTRALABEL";
            // 
            // grbSpeechOneWizard
            // 
            resources.ApplyResources(this.grbSpeechOneWizard, "grbSpeechOneWizard");
            this.grbSpeechOneWizard.Controls.Add(this.btnStartSpeechOneWizard);
            this.grbSpeechOneWizard.Controls.Add(this.lblSpeechOneWizardExplanation);
            this.grbSpeechOneWizard.Controls.Add(this.chkEnableSpeechOneWizard);
            this.grbSpeechOneWizard.Name = "grbSpeechOneWizard";
            this.grbSpeechOneWizard.StyleLibraryName = "NEWSTYLESET";
            this.grbSpeechOneWizard.StyleSetName = "ULTRAGRPBOX";
            // 
            // btnStartSpeechOneWizard
            // 
            resources.ApplyResources(this.btnStartSpeechOneWizard, "btnStartSpeechOneWizard");
            this.btnStartSpeechOneWizard.Name = "btnStartSpeechOneWizard";
            this.btnStartSpeechOneWizard.Click += new System.EventHandler(this.btnStartSpeechOneWizard_Click);
            // 
            // lblSpeechOneWizardExplanation
            // 
            resources.ApplyResources(this.lblSpeechOneWizardExplanation, "lblSpeechOneWizardExplanation");
            this.lblSpeechOneWizardExplanation.Name = "lblSpeechOneWizardExplanation";
            this.lblSpeechOneWizardExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblSpeechOneWizardExplanation.StyleSetName = "ULTRALABEL";
            // 
            // chkEnableSpeechOneWizard
            // 
            resources.ApplyResources(this.chkEnableSpeechOneWizard, "chkEnableSpeechOneWizard");
            this.chkEnableSpeechOneWizard.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.chkEnableSpeechOneWizard.Name = "chkEnableSpeechOneWizard";
            this.chkEnableSpeechOneWizard.UseVisualStyleBackColor = true;
            // 
            // chkEnableSpeechOneReset
            // 
            resources.ApplyResources(this.chkEnableSpeechOneReset, "chkEnableSpeechOneReset");
            this.chkEnableSpeechOneReset.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.chkEnableSpeechOneReset.Name = "chkEnableSpeechOneReset";
            this.chkEnableSpeechOneReset.UseVisualStyleBackColor = true;
            // 
            // SpeechOneDeviceConfigPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grbSpeechOneResetDevice);
            this.Controls.Add(this.grbSpeechOneWizard);
            this.Name = "SpeechOneDeviceConfigPage";
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechOneResetDevice)).EndInit();
            this.grbSpeechOneResetDevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechOneWizard)).EndInit();
            this.grbSpeechOneWizard.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
