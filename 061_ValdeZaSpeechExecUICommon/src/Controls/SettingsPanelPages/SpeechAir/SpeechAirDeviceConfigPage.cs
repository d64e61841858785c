/*
 * Builds a settings page with two groups: one raises ShowWizard for a SpeechAir setup wizard, and
 * the other launches an external management program. In admin mode the action buttons are hidden
 * and the enable check boxes are shown. In every other mode it is the reverse.
 * GetSettingControlDescriptionList pairs each check box with its button under a setting ID for the
 * settings framework. Launching the program takes its path from a machine-wide registry override
 * or a fixed path under the 32-bit Program Files folder, checks that the file exists, and passes a
 * language switch obtained through GetLanguageSettings.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.UIHelper;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SpeechAir
{
    internal class SpeechAirDeviceConfigPage : SettingsPanelPageBase, ISpeechAirSettingsPanelPage
    {
        private System.ComponentModel.IContainer components;
        private ExecUltraGroupBoxCommonStyle grbSpeechAirWizard;
        private ExecUltraLabelCommonStyle lblSpeechAirWizardExplanation;
        private Infragistics.Win.Misc.UltraButton btnSpeechAirWizard;
        private ExecUltraGroupBoxCommonStyle grbSpeechAirManagementSoftware;
        private Infragistics.Win.Misc.UltraButton btnSpeechAirManagementSoftware;
        private ExecUltraLabelCommonStyle lblSpeechAirManagementSoftwareExplanation;
        private ExecCheckBoxCommonStyle chkEnableSpeechAirManagement;
        private ExecCheckBoxCommonStyle chkEnableSpeechAirWizard;

        /// <summary>
        /// Raised with empty args; the page only notifies subscribers and does no wizard work
        /// itself.
        /// </summary>
        public event Action<SpeechAirRelatedConfigurationEventArgs> ShowWizard;
        /// <summary>
        /// Queried only when the management program is started, and its int result is cast to
        /// SupportedLanguageEnum. With several subscribers only the last one's return value is
        /// used, as with any multicast delegate.
        /// </summary>
        public event Func<int> GetLanguageSettings;

        public SpeechAirDeviceConfigPage(ISettingsPanel settingsPanel)
            : base(settingsPanel)
        {
            Trace.LogEnter("SpeechAirDeviceConfigPage", "SpeechAirDeviceConfigPage");

            InitializeComponent();

            // Must follow InitializeComponent, because the buttons do not exist before it runs.
            TemplateFormWrapper.I.InitLinkButtonAppearance(btnSpeechAirWizard);
            TemplateFormWrapper.I.InitLinkButtonAppearance(btnSpeechAirManagementSoftware);

            // Admin mode shows the check boxes that decide whether users later get the buttons.
            // Users see only the buttons themselves.
            if (SpExec.Common.Environment.ApplicationInfo.I.IsInAdminMode)
            {
                btnSpeechAirWizard.Visible = false;
                btnSpeechAirManagementSoftware.Visible = false;
            }
            else
            {
                chkEnableSpeechAirWizard.Visible = false;
                chkEnableSpeechAirManagement.Visible = false;
            }
        }

        #region Implementation of ISettingsPanelPage

        public override void TransferSettingsFromControls()
        {
            Trace.LogEnter("SpeechAirDeviceConfigPage", "TransferSettingsFromControls");
        }

        public override void TransferSettingsToControls()
        {
            Trace.LogEnter("SpeechAirDeviceConfigPage", "TransferSettingsToControls");
        }

        public override void PageSelected()
        {
            Trace.LogEnter("SpeechAirDeviceConfigPage", "PageSelected");
        }

        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter("SpeechAirDeviceConfigPage", "GetSettingControlDescriptionList");

            SettingControlDescriptionList settingControlDescriptionList = new SettingControlDescriptionList();
            SettingControlDescription settingControlDescription;

            // Each entry binds a setting ID to its check box, and AddCheckRelatedControl attaches
            // the button that the check box governs.
            settingControlDescription = settingControlDescriptionList.AddNew(SettingIDs.SpeechAir_SpeechAirWizardButtonEnabled, chkEnableSpeechAirWizard, true, false);
            settingControlDescription.AddCheckRelatedControl(btnSpeechAirWizard);

            settingControlDescription = settingControlDescriptionList.AddNew(SettingIDs.SpeechAir_SpeechAirManagementButtonEnabled, chkEnableSpeechAirManagement, true, false);
            settingControlDescription.AddCheckRelatedControl(btnSpeechAirManagementSoftware);
            return settingControlDescriptionList;
        }

        #endregion Implementation of ISettingsPanelPage

        #region Private Methodes

        private void btnSpeechAirWizard_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SpeechAirDeviceConfigPage", "btnSpeechAirWizard_Click");
            // With no subscriber the click has no effect.
            ShowWizard?.Invoke(new SpeechAirRelatedConfigurationEventArgs());
        }

        private void btnSpeechAirManagementSoftware_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SpeechAirDeviceConfigPage", "btnSpeechAirManagementSoftware_Click");
            string speechAirManagerPath = "";

            // Any registry failure, including a non-string value, is swallowed and treated like a
            // missing override.
            try
            {
                speechAirManagerPath = GetSpeechAirManagerPathRegValue();
            }
            catch
            {
                speechAirManagerPath = null;
            }

            // Both null and an empty override select the fixed default location.
            if (string.IsNullOrEmpty(speechAirManagerPath))
            {
                speechAirManagerPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), @"Zentevik Speech\Zentevik SpeechAir Management Software\GALNENIA.SpeechAir.Management.exe");
            }

            // The existence check runs after the fallback, so an override pointing at a missing
            // file produces the error. It does not retry the default path.
            if (!System.IO.File.Exists(speechAirManagerPath))
            {
                MessageBox.Show(UICommonStrings.ERROR_CANNOT_START_SPEECHAIR_MANAGEMENT_SOFTWARE, UICommonStrings.CAPTION_CANNOT_START_SPEECHAIR_MANAGEMENT_SOFTWARE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // English is kept when nobody answers GetLanguageSettings or when the returned value
            // has no entry in the abbreviation table.
            string language = LanguageSettingsHelper.SupportedLanguageAbbreviations[SupportedLanguageEnum.English];

            if (GetLanguageSettings != null)
            {
                var spExecLanguage = (SupportedLanguageEnum)GetLanguageSettings();
                if (LanguageSettingsHelper.SupportedLanguageAbbreviations.ContainsKey(spExecLanguage))
                {
                    language = LanguageSettingsHelper.SupportedLanguageAbbreviations[spExecLanguage];
                }
            }

            // The program receives a single argument, "/language:" followed by the chosen
            // abbreviation.
            string switches = $"/language:{language}";

            try
            {
                // The button is disabled and the wait cursor shown while starting. The finally
                // block restores both even if Process.Start throws, and such errors are only
                // logged. The two-second sleep holds the UI thread before that restore.
                btnSpeechAirManagementSoftware.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
                System.Diagnostics.Process.Start(speechAirManagerPath, switches);
                System.Threading.Thread.Sleep(2000);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                btnSpeechAirManagementSoftware.Enabled = true;
            }
        }

        /// <summary>
        /// Reads out the path for the speech air management exe.
        /// </summary>
        /// <returns></returns>
        private string GetSpeechAirManagerPathRegValue()
        {
            Trace.LogEnter("CommonRegistrySettings", "GetSpeechAirManagerPathRegValue");

            // Opens the key read-only and returns null when the key or the value is absent. The
            // explicit cast at the end throws for a non-string value, and the caller's catch turns
            // that into the default path.
            object valueObject = null;
            string regValueName = @"SpAirManagerPathOverride";

            var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Zentevik Speech\SpeechExec\SpeechAir", false);
            if (key != null)
            {
                if (Array.IndexOf(key.GetValueNames(), regValueName) != -1)
                {
                    valueObject = key.GetValue(regValueName);
                }

                // The key is closed before returning whether or not the value was found.
                key.Close();
            }

            return (string)valueObject;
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
        /// Designer layout: text, sizes and positions come from the class resources through
        /// ApplyResources, and the Click handlers are wired here. Renaming a handler needs a
        /// matching change in this method.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeechAirDeviceConfigPage));
            this.grbSpeechAirManagementSoftware = new ExecUltraGroupBoxCommonStyle();
            this.btnSpeechAirManagementSoftware = new Infragistics.Win.Misc.UltraButton();
            this.lblSpeechAirManagementSoftwareExplanation = new ExecUltraLabelCommonStyle();
            this.chkEnableSpeechAirManagement = new ExecCheckBoxCommonStyle();
            this.grbSpeechAirWizard = new ExecUltraGroupBoxCommonStyle();
            this.btnSpeechAirWizard = new Infragistics.Win.Misc.UltraButton();
            this.lblSpeechAirWizardExplanation = new ExecUltraLabelCommonStyle();
            this.chkEnableSpeechAirWizard = new ExecCheckBoxCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechAirManagementSoftware)).BeginInit();
            this.grbSpeechAirManagementSoftware.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechAirWizard)).BeginInit();
            this.grbSpeechAirWizard.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbSpeechAirManagementSoftware
            // 
            resources.ApplyResources(this.grbSpeechAirManagementSoftware, "grbSpeechAirManagementSoftware");
            this.grbSpeechAirManagementSoftware.Controls.Add(this.btnSpeechAirManagementSoftware);
            this.grbSpeechAirManagementSoftware.Controls.Add(this.lblSpeechAirManagementSoftwareExplanation);
            this.grbSpeechAirManagementSoftware.Controls.Add(this.chkEnableSpeechAirManagement);
            this.grbSpeechAirManagementSoftware.Name = "grbSpeechAirManagementSoftware";
            this.grbSpeechAirManagementSoftware.StyleLibraryName = "NEWSTYLESET";
            this.grbSpeechAirManagementSoftware.StyleSetName = "ULTRAGRPBOX";
            // 
            // btnSpeechAirManagementSoftware
            // 
            resources.ApplyResources(this.btnSpeechAirManagementSoftware, "btnSpeechAirManagementSoftware");
            this.btnSpeechAirManagementSoftware.Name = "btnSpeechAirManagementSoftware";
            this.btnSpeechAirManagementSoftware.Click += new System.EventHandler(this.btnSpeechAirManagementSoftware_Click);
            // 
            // lblSpeechAirManagementSoftwareExplanation
            // 
            resources.ApplyResources(this.lblSpeechAirManagementSoftwareExplanation, "lblSpeechAirManagementSoftwareExplanation");
            this.lblSpeechAirManagementSoftwareExplanation.Name = "lblSpeechAirManagementSoftwareExplanation";
            this.lblSpeechAirManagementSoftwareExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblSpeechAirManagementSoftwareExplanation.StyleSetName = "ULTRALABEL";
            // 
            // chkEnableSpeechAirManagement
            // 
            resources.ApplyResources(this.chkEnableSpeechAirManagement, "chkEnableSpeechAirManagement");
            this.chkEnableSpeechAirManagement.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.chkEnableSpeechAirManagement.Name = "chkEnableSpeechAirManagement";
            this.chkEnableSpeechAirManagement.UseVisualStyleBackColor = true;
            // 
            // grbSpeechAirWizard
            // 
            resources.ApplyResources(this.grbSpeechAirWizard, "grbSpeechAirWizard");
            this.grbSpeechAirWizard.Controls.Add(this.btnSpeechAirWizard);
            this.grbSpeechAirWizard.Controls.Add(this.lblSpeechAirWizardExplanation);
            this.grbSpeechAirWizard.Controls.Add(this.chkEnableSpeechAirWizard);
            this.grbSpeechAirWizard.Name = "grbSpeechAirWizard";
            this.grbSpeechAirWizard.StyleLibraryName = "NEWSTYLESET";
            this.grbSpeechAirWizard.StyleSetName = "ULTRAGRPBOX";
            // 
            // btnSpeechAirWizard
            // 
            resources.ApplyResources(this.btnSpeechAirWizard, "btnSpeechAirWizard");
            this.btnSpeechAirWizard.Name = "btnSpeechAirWizard";
            this.btnSpeechAirWizard.Click += new System.EventHandler(this.btnSpeechAirWizard_Click);
            // 
            // lblSpeechAirWizardExplanation
            // 
            resources.ApplyResources(this.lblSpeechAirWizardExplanation, "lblSpeechAirWizardExplanation");
            this.lblSpeechAirWizardExplanation.Name = "lblSpeechAirWizardExplanation";
            this.lblSpeechAirWizardExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblSpeechAirWizardExplanation.StyleSetName = "ULTRALABEL";
            // 
            // chkEnableSpeechAirWizard
            // 
            resources.ApplyResources(this.chkEnableSpeechAirWizard, "chkEnableSpeechAirWizard");
            this.chkEnableSpeechAirWizard.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
            this.chkEnableSpeechAirWizard.Name = "chkEnableSpeechAirWizard";
            this.chkEnableSpeechAirWizard.UseVisualStyleBackColor = true;
            // 
            // SpeechAirDeviceConfigPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grbSpeechAirManagementSoftware);
            this.Controls.Add(this.grbSpeechAirWizard);
            this.Name = "SpeechAirDeviceConfigPage";
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechAirManagementSoftware)).EndInit();
            this.grbSpeechAirManagementSoftware.ResumeLayout(false);
            this.grbSpeechAirManagementSoftware.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSpeechAirWizard)).EndInit();
            this.grbSpeechAirWizard.ResumeLayout(false);
            this.grbSpeechAirWizard.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
