/*
 * Binds the enterprise speech-service settings to the page's controls and moves the allowed
 * speech-recognition languages between a semicolon-separated setting and a grid.
 * GetSettingControlDescriptionList ties each setting ID to its control, its check-related controls
 * and its lock label. TransferSettingsToControls builds one dataset row per supported language
 * code, and TransferSettingsFromControls writes the checked codes back, only in system-admin mode.
 * PageSelected disables the inputs outside that mode. Each of the three enabling checkboxes raises
 * GetSettings with all three checkbox states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Data;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.Enterprise
{
    internal partial class EnterpriseSpeechServiceSettingsPage : SettingsPanelPageBase, IEnterpriseSpeechServiceSettingsPanelPage
    {
        /// <summary>
        /// Passed with UICommonStrings.ResourceManager to GridHelper.setGridDBColumnCaptions when
        /// the language grid's column captions are set.
        /// </summary>
        private const string ResourcePrefix = "DBCOL_NAME_SPEECH_SERVICE_";

        /// <summary>
        /// Arguments are the checked states of the enable-service, enable-TS and enable-SR
        /// checkboxes, in that order.
        /// </summary>
        public event Action<bool, bool, bool> GetSettings;

        public EnterpriseSpeechServiceSettingsPage(ISettingsPanel settingsPanel) : base(settingsPanel)
        {
            Trace.LogEnter("EnterpriseSpeechServiceSettingsPage", "EnterpriseSpeechServiceSettingsPage");

            InitializeComponent();

            // The template is copied before ApplyLayoutToGrid, so the page's own layout overrides
            // are the last ones set on each grid.
            TemplateFormWrapper.I.CopyGridTemplate(griEntSpeechServiceAllowedTSLanguages);
            ApplyLayoutToGrid(griEntSpeechServiceAllowedTSLanguages);

            TemplateFormWrapper.I.CopyGridTemplate(griEntSpeechServiceAllowedSRLanguages);
            ApplyLayoutToGrid(griEntSpeechServiceAllowedSRLanguages);

            // Hide the TS allowed languages panel and close the gap it leaves
            panEntSpeechServiceAllowedTSLanguages.Visible = false;
            // The hidden panel's height is how far the controls below move. With a 60-pixel panel,
            // the multi-speaker checkbox moves up 60, the TS group shrinks by 60, and the SR group
            // moves up 60 and grows by 60, so its bottom edge stays where it was.
            int diffTSComponentsHeigth = panEntSpeechServiceAllowedTSLanguages.Height;

            chkEntSpeechServiceEnableMultiSpeakerTS.Top -= diffTSComponentsHeigth;
            grpEntSpeechServiceTSSettings.Height -= diffTSComponentsHeigth;

            grpEntSpeechServiceSRSettings.Top -= diffTSComponentsHeigth;
            grpEntSpeechServiceSRSettings.Height += diffTSComponentsHeigth;
        }

        /// <summary>
        /// The master checkbox gets the address box and both subgroups as check-related controls.
        /// The TS checkbox gets the multi-speaker checkbox and the TS grid, and the SR checkbox
        /// gets the SR grid. Each language list and the address use their label for lock icon
        /// placement.
        /// </summary>
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter("EnterpriseSpeechServiceSettingsPage", "GetSettingControlDescriptionList");

            SettingControlDescriptionList list = new SettingControlDescriptionList();

            SettingControlDescription enableSpeechServiceControlDescription = list.AddNew(SettingIDs.Enterprise_IsSpeechServiceEnabled, chkEntEnableSpeechService);
            enableSpeechServiceControlDescription.AddCheckRelatedControl(txtEntSpeechServiceServiceAddress);
            enableSpeechServiceControlDescription.AddCheckRelatedControl(grpEntSpeechServiceTSSettings);
            enableSpeechServiceControlDescription.AddCheckRelatedControl(grpEntSpeechServiceSRSettings);

            SettingControlDescription serviceAddressControlDescription = list.AddNew(SettingIDs.Enterprise_SpeechServiceUrl, txtEntSpeechServiceServiceAddress);
            serviceAddressControlDescription.LockData.ControlWithLockIconPlacement = lblEntSpeechServiceServerAddress;
            serviceAddressControlDescription.LockData.AddLockRelatedControl(lblEntSpeechServiceServerAddress);

            SettingControlDescription enableTSControlDescription = list.AddNew(SettingIDs.Enterprise_IsSpeechServiceTSEnabled, chkEntSpeechServiceEnableTS);
            enableTSControlDescription.AddCheckRelatedControl(chkEntSpeechServiceEnableMultiSpeakerTS);
            enableTSControlDescription.AddCheckRelatedControl(griEntSpeechServiceAllowedTSLanguages);

            // This entry has no related controls of its own; it is registered as check-related
            // under the TS checkbox above.
            list.AddNew(SettingIDs.Enterprise_IsSpeechServiceMultiSpeakerTSEnabled, chkEntSpeechServiceEnableMultiSpeakerTS);

            SettingControlDescription allowedTSLanguagesControlDescription = list.AddNew(SettingIDs.Enterprise_SpeechServiceAllowedTSLanguageCodes, griEntSpeechServiceAllowedTSLanguages);
            allowedTSLanguagesControlDescription.LockData.ControlWithLockIconPlacement = lblEntSpeechServiceAllowedTSLanguages;
            allowedTSLanguagesControlDescription.LockData.AddLockRelatedControl(lblEntSpeechServiceAllowedTSLanguages);            

            SettingControlDescription enableSRControlDescription = list.AddNew(SettingIDs.Enterprise_IsSpeechServiceSREnabled, chkEntSpeechServiceEnableSR);
            enableSRControlDescription.AddCheckRelatedControl(griEntSpeechServiceAllowedSRLanguages);

            SettingControlDescription allowedSRLanguagesControlDescription = list.AddNew(SettingIDs.Enterprise_SpeechServiceAllowedSRLanguageCodes, griEntSpeechServiceAllowedSRLanguages);
            allowedSRLanguagesControlDescription.LockData.ControlWithLockIconPlacement = lblEntSpeechServiceAllowedSRLanguages;
            allowedSRLanguagesControlDescription.LockData.AddLockRelatedControl(lblEntSpeechServiceAllowedSRLanguages);

            return list;
        }

        /// <summary>
        /// Outside SYSTEM_ADMIN the page becomes read-only. Columns[0] and [1] are indexed, so the
        /// SR grid must already be bound by AddSpeechServiceLanguagesToGrid. The TS grid is not
        /// touched here.
        /// </summary>
        public override void PageSelected()
        {
            Trace.LogEnter("EnterpriseSpeechServiceSettingsPage", "PageSelected");

            if (this.SettingsPanel.WorkingStyle != SettingsWorkingStyleEnum.SYSTEM_ADMIN)
            {
                chkEntEnableSpeechService.Enabled = txtEntSpeechServiceServiceAddress.Enabled = chkEntSpeechServiceEnableTS.Enabled = chkEntSpeechServiceEnableMultiSpeakerTS.Enabled = chkEntSpeechServiceEnableSR.Enabled = false;
                griEntSpeechServiceAllowedSRLanguages.Columns[0].CellActivation = griEntSpeechServiceAllowedSRLanguages.Columns[1].CellActivation = Activation.NoEdit;
            }
        }

        /// <summary>
        /// Only the SR language list is written here, and only in SYSTEM_ADMIN mode, where
        /// PageSelected leaves the grid editable.
        /// </summary>
        public override void TransferSettingsFromControls()
        {
            Trace.LogEnter("EnterpriseSpeechServiceSettingsPage", "TransferSettingsFromControls");

            if (this.SettingsPanel.WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
            {
                SaveSpeechServiceLanguagesFromGrid(griEntSpeechServiceAllowedSRLanguages, SettingIDs.Enterprise_SpeechServiceAllowedSRLanguageCodes);
            }
        }

        public override void TransferSettingsToControls()
        {
            Trace.LogEnter("EnterpriseSpeechServiceSettingsPage", "TransferSettingsToControls");

            // Only the SR grid is filled; the TS grid, whose panel is hidden, is never bound on
            // this page.
            AddSpeechServiceLanguagesToGrid(griEntSpeechServiceAllowedSRLanguages, SettingIDs.Enterprise_SpeechServiceAllowedSRLanguageCodes);
        }

        /// <summary>
        /// Returns at most one pair. It holds the enable checkbox caption passed through
        /// StringHelper.RemoveAndCharactersFromString, and the entered address. A pair is added
        /// when the service is enabled and the address does not validate as Valid; focus then moves
        /// to the address box. The list is empty when the service is disabled.
        /// </summary>
        public override IEnumerable<KeyValuePair<string, string>> ValidateFolderSettings()
        {
            Trace.LogEnter("EnterpriseSpeechServiceSettingsPage", "ValidateFolderSettings");
            var result = new List<KeyValuePair<string, string>>();

            if (chkEntEnableSpeechService.Checked && DirectoryHelper.ValidateServiceUrl(txtEntSpeechServiceServiceAddress.Text) != ServiceUrlValidationResult.Valid)
            {
                result.Add(new KeyValuePair<string, string>(StringHelper.RemoveAndCharactersFromString(chkEntEnableSpeechService.Text),
                                                          txtEntSpeechServiceServiceAddress.Text));
                txtEntSpeechServiceServiceAddress.Focus();
            }

            return result;
        }

        /// <summary>
        /// Fixes the column layout and turns off row deletion, row selection and cell tips; column
        /// widths can still change, kept in sync by the Synchronized setting.
        /// </summary>
        private void ApplyLayoutToGrid(ExecUltraGrid grid)
        {
            Trace.LogEnter("EnterpriseSpeechServiceSettingsPage", "ApplyLayoutToGrid");

            UltraGridLayout layout = grid.DisplayLayout;
            UltraGridOverride ov = layout.Override;
            ov.AllowColSizing = AllowColSizing.Synchronized;
            ov.AllowColMoving = AllowColMoving.NotAllowed;
            ov.AllowColSwapping = AllowColSwapping.NotAllowed;
            ov.AllowDelete = DefaultableBoolean.False;
            ov.SelectTypeRow = SelectType.None;
            ov.TipStyleCell = TipStyle.Hide;
            layout.Appearance.TextHAlign = HAlign.Center;
        }

        /// <summary>
        /// Rows follow the order of SupportedLanguageCodes, and codes in the setting that are not
        /// supported are dropped. For supported {"en-US","de-DE"} and the setting "de-DE", the rows
        /// are (false, display of en-US, "en-US") and (true, display of de-DE, "de-DE"). Matching
        /// is exact string equality.
        /// </summary>
        private void AddSpeechServiceLanguagesToGrid(ExecUltraGrid grid, SettingID allowedLanguagesSettingID)
        {
            Trace.LogEnter("EnterpriseSpeechServiceSettingsPage", "AddSpeechServiceLanguagesToGrid");

            DSSPEECHSERVICELANGUAGE speechServiceLanguages = new DSSPEECHSERVICELANGUAGE();

            SELiveVoiceRecognitionLanguageHelper languageHelper = new SELiveVoiceRecognitionLanguageHelper();
            string[] supportedLanguages = SELiveVoiceRecognitionLanguageHelper.SupportedLanguageCodes;
            // Splitting an empty setting yields one empty entry, so no supported code is selected.
            string[] selectedLanguages = this.SettingsPanel.GetStringValue(allowedLanguagesSettingID).Split(';');

            foreach (string supportedLanguage in supportedLanguages)
            {
                bool languageSelected = selectedLanguages.Contains(supportedLanguage);

                speechServiceLanguages.LANGUAGES.
                    AddLANGUAGESRow
                        (
                            languageSelected,
                            languageHelper.GetLanguageDisplayedValue(supportedLanguage),
                            supportedLanguage
                        );
            }

            grid.DataSource = speechServiceLanguages;

            GridHelper.setGridDBColumnCaptions(grid, UICommonStrings.ResourceManager, ResourcePrefix);

            // The column indices follow the argument order of AddLANGUAGESRow. Column 0, the
            // allowed flag, is editable on click; column 1, the display name, is disabled; column
            // 2, the code, is hidden but still read back on save.
            grid.Columns[0].CellActivation = Activation.AllowEdit;
            grid.Columns[0].CellClickAction = CellClickAction.Edit;
            grid.Columns[1].CellActivation = Activation.Disabled;
            grid.Columns[2].Hidden = true;
        }

        private void SaveSpeechServiceLanguagesFromGrid(ExecUltraGrid grid, SettingID allowedLanguagesSettingID)
        {
            Trace.LogEnter("EnterpriseSpeechServiceSettingsPage", "SaveSpeechServiceLanguagesFromGrid");

            // Expects the dataset bound by AddSpeechServiceLanguagesToGrid, so
            // TransferSettingsToControls has to run before this.
            DSSPEECHSERVICELANGUAGE speechServiceLanguages = grid.DataSource as DSSPEECHSERVICELANGUAGE;
            List<string> allowedLanguages = new List<string>();

            foreach (DSSPEECHSERVICELANGUAGE.LANGUAGESRow speechServiceLanguage in speechServiceLanguages.LANGUAGES)
            {
                if (speechServiceLanguage.IsAllowed)
                {
                    allowedLanguages.Add(speechServiceLanguage.LanguageCode);
                }
            }

            // Codes keep row order. With rows en-US unchecked and de-DE and fr-FR checked, the
            // result is "de-DE;fr-FR"; with nothing checked it is an empty string, which
            // AddSpeechServiceLanguagesToGrid reads back as no selection.
            string allowedLanguagesString = string.Join(";", allowedLanguages.ToArray());

            this.SettingsPanel.SetStringValue(allowedLanguagesSettingID, allowedLanguagesString);
        }

        /// <summary>
        /// Sends all three states on every change, so a subscriber does not need to track which
        /// checkbox changed.
        /// </summary>
        private void OnGetSettings()
        {
            Trace.LogEnter("OnGetSettings", "OnGetSettings");

            GetSettings?.Invoke(chkEntEnableSpeechService.Checked, chkEntSpeechServiceEnableTS.Checked, chkEntSpeechServiceEnableSR.Checked);
        }

        /// <summary>
        /// All three CheckedChanged handlers, wired in InitializeComponent, only forward to
        /// OnGetSettings; the multi-speaker checkbox has no handler.
        /// </summary>
        private void chkEntEnableSpeechService_CheckedChanged(object sender, EventArgs e)
        {
            OnGetSettings();
        }

        private void chkEntSpeechServiceEnableTS_CheckedChanged(object sender, EventArgs e)
        {
            OnGetSettings();
        }

        private void chkEntSpeechServiceEnableSR_CheckedChanged(object sender, EventArgs e)
        {
            OnGetSettings();
        }
    }
}
