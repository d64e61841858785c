/*
 * Lists the Dragon user profiles found under the active profiles folder in one combo box and the
 * selected user's vocabularies (topics) in a second one, and turns a row of link buttons on or
 * off. When a button is clicked, the page builds a DragonProfile from the two selections and
 * raises ShowDragonDialog so that its owner can open the matching Dragon dialog. The view model is
 * attached once and pushes IsSrEnabled changes into the enabled state. PageSelected fills the
 * users and selects the stored user and topic. A change of user reloads the topic list. The
 * profiles folder is the roaming path when roaming is active and valid, or Dragon's default
 * speaker directory otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel;

using Infragistics.Win;
using Infragistics.Win.Misc;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using System.Diagnostics;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
    internal class SrVocabularyPage : SettingsPanelPageBase
    {
        public ExecUltraGroupBoxCommonStyle VocabularyGroupBox { get { return grbSrVocabulary; } }
        public ExecUltraButton BtnManageVocabularies { get { return btnManageVocabularies; } }
        public ExecUltraButton BtnLearnFromSentEmails { get { return btnLearnFromSentEmails; } }

        /// <summary>
        /// The setter takes a value only while the field is still null. Later assignments are
        /// ignored, so the PropertyChanged handler is attached once, and CustomDispose detaches
        /// that same handler.
        /// </summary>
        SrViewModel _SrViewModel = null;
        public SrViewModel SrViewModel
        {
            private get => _SrViewModel;
            set
            {
                if (_SrViewModel == null)
                {
                    _SrViewModel = value;

                    _SrViewModel.PropertyChanged += _SrViewModel_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Set only by PreSelectDragonUserAndVocabularyIfExists. It is true when at least one
        /// Dragon user was found. It gates every control except the user combo box, and it stops
        /// the user combo's change handler from looking up topics for the "profile not found"
        /// placeholder entry.
        /// </summary>
        bool _DragonUsersAvailable = false;

        public SrVocabularyPage(ISettingsPanel settingsPanel) : base(settingsPanel)
        {
            Trace.LogEnterC();
            InitializeComponent();
            InitializeStyles();
        }

        /// <summary>
        /// Only IsSrEnabled changes re-evaluate the controls. Other view-model properties are
        /// ignored here, and failures are logged at debug level only.
        /// </summary>
        private void _SrViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Trace.LogEnterC();
            try
            {
                if (e.PropertyName == nameof(_SrViewModel.IsSrEnabled) )
                {
                    UpdateUIEnabled();
                }
            }
            catch (Exception ex)
            {
                Trace.LogDebug(ex);
            }
        }

        private void UpdateUIEnabled()
        {
            Trace.LogEnterC();
            UpdateUIEnabledInner(_SrViewModel.IsSrEnabled);
        }

        /// <summary>
        /// Worked case: SR enabled, users found, Dragon major version 13, not DMPE4 EU. Every
        /// dependent control is enabled except the sent-emails button and its label and the Manage
        /// Vocabularies button, because those also need version 14 or higher. The user combo box
        /// depends on IsSrEnabled alone, so the placeholder entry stays readable when no users
        /// exist.
        /// </summary>
        private void UpdateUIEnabledInner(bool IsSrEnabled)
        {
            Trace.LogEnterC();
            try
            {
                bool isDragon14 = SingletonManager.DragonEnvironment.DragonMajorVersion >= 14;
                bool IsDMPE4VersionEU = SingletonManager.DragonEnvironment.DragonProductInfo.IsDMPE4VersionEU;

                cmbDragonUsers.Enabled = IsSrEnabled;
                cmbDragonVocabulary.Enabled = IsSrEnabled && _DragonUsersAvailable;
                lblPersonalizeVocabulary.Enabled = IsSrEnabled && _DragonUsersAvailable;
                btnAddWordOrPhrase.Enabled = IsSrEnabled && _DragonUsersAvailable;
                btnOpenVocabularyEditor.Enabled = IsSrEnabled && _DragonUsersAvailable;
                lblVocabularyEditorExplanation.Enabled = IsSrEnabled && _DragonUsersAvailable;
                btnImportListOfWordsOrPhrases.Enabled = IsSrEnabled && _DragonUsersAvailable;
                btnLearnFromSpecificDocuments.Enabled = IsSrEnabled && _DragonUsersAvailable;
                lblLearnFromSpecificDocumentsExplanation.Enabled = IsSrEnabled && _DragonUsersAvailable;
                btnLearnFromSentEmails.Enabled = IsSrEnabled && _DragonUsersAvailable && isDragon14 && !IsDMPE4VersionEU;
                lblLearnFromSentEmailsExplanation.Enabled = IsSrEnabled && _DragonUsersAvailable && isDragon14 && !IsDMPE4VersionEU;
                lblMoreOptions.Enabled = IsSrEnabled && _DragonUsersAvailable;
                btnManageVocabularies.Enabled = IsSrEnabled && _DragonUsersAvailable && isDragon14;
                btnManageMyCommands.Enabled = IsSrEnabled && _DragonUsersAvailable;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }


        /// <summary>
        /// Gives the seven action buttons the link-button look. The labels and combo boxes keep
        /// their designer styles.
        /// </summary>
        private void InitializeStyles()
        {
            Trace.LogEnterC();
            try
            {
                TemplateFormWrapper.I.InitLinkButtonAppearance(btnAddWordOrPhrase);
                TemplateFormWrapper.I.InitLinkButtonAppearance(btnOpenVocabularyEditor);
                TemplateFormWrapper.I.InitLinkButtonAppearance(btnImportListOfWordsOrPhrases);
                TemplateFormWrapper.I.InitLinkButtonAppearance(btnLearnFromSpecificDocuments);
                TemplateFormWrapper.I.InitLinkButtonAppearance(btnLearnFromSentEmails);
                TemplateFormWrapper.I.InitLinkButtonAppearance(btnManageVocabularies);
                TemplateFormWrapper.I.InitLinkButtonAppearance(btnManageMyCommands);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }
        

        /// <summary>
        /// This page registers no setting controls and its two transfer methods do nothing, so it
        /// takes no part in the panel's transfer between controls and settings. Its combo boxes are
        /// filled from Dragon in PageSelected instead.
        /// </summary>
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            return new SettingControlDescriptionList();
        }

        public override void TransferSettingsFromControls()
        {
        }

        public override void TransferSettingsToControls()
        {
        }

        /// <summary>
        /// The lists are filled first so that _DragonUsersAvailable is current before the enabled
        /// state is worked out again.
        /// </summary>
        public override void PageSelected()
        {
            PreSelectDragonUserAndVocabularyIfExists();
            UpdateUIEnabled();
        }

        private void PreSelectDragonUserAndVocabularyIfExists()
        {
            Trace.LogEnterC();
            try
            {
                // When SR is disabled, both combo boxes keep whatever they held before.
                if (_SrViewModel.IsSrEnabled)
                {
                    string dragonPath = GetDragonProfilesPath();

                    cmbDragonUsers.Items.Clear();

                    List<string> users = null;
                    users = SingletonManager.DragonWrapper.GetUsers(dragonPath);

                    if (users != null && users.Count > 0)
                    {
                        // The flag is set before the items are added and selected, so the
                        // selection made next is not skipped by
                        // cmbDragonUsers_SelectedIndexChanged. That handler fills
                        // cmbDragonVocabulary, and only then can the stored topic be selected in
                        // it.
                        _DragonUsersAvailable = true;
                        UpdateUIEnabled();
                        // Users are shown in alphabetical order. The fallback to index 0 therefore
                        // picks the alphabetically first user.
                        users.Sort();
                        cmbDragonUsers.Items.AddRange(users.ToArray());

                        SelectItemInComboBoxByNameIfExists(cmbDragonUsers, _SrViewModel.SelectedDragonUser.Name);
                        SelectItemInComboBoxByNameIfExists(cmbDragonVocabulary, _SrViewModel.SelectedDragonTopic.Name);
                    }
                    else
                    {
                        // No users were found: a single placeholder entry is shown and selected.
                        // Because the flag is already false, the change handler returns early, and
                        // the vocabulary list stays empty.
                        _DragonUsersAvailable = false;
                        cmbDragonUsers.Items.Add(Resources.UICommonStrings.SR_DRAGON_PROFILE_NOT_FOUND);
                        cmbDragonVocabulary.Items.Clear();
                        cmbDragonUsers.SelectedIndex = 0;
                        UpdateUIEnabled();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Matches by exact string equality, and items that are not strings never match. If nothing
        /// matches, the first item is selected. Example: items ["Anna", "Ben"] and name "Carl" give
        /// SelectedIndex 0, which is "Anna". An empty list returns without changing the selection.
        /// </summary>
        private void SelectItemInComboBoxByNameIfExists(ComboBox cmb, string itemName)
        {
            Trace.LogEnterC();
            try
            {
                if (cmb.Items.Count == 0)
                {
                    return;
                }

                bool itemFound = false;

                foreach (var item in cmb.Items)
                {
                    if ((item as string) == itemName)
                    {
                        cmb.SelectedItem = item;
                        itemFound = true;
                        break;
                    }
                }

                if (itemFound == false)
                {
                    cmb.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Detaching the handler stops the view model from keeping a reference to this page and
        /// from calling UpdateUIEnabled on disposed controls.
        /// </summary>
        private void CustomDispose()
        {
            Trace.LogEnterC();
            try
            {
                if (_SrViewModel != null)
                {
                    _SrViewModel.PropertyChanged -= _SrViewModel_PropertyChanged;
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                CustomDispose();
            }

            base.Dispose(disposing);
        }

        private void cmbDragonUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the topic lookup while the only entry is the placeholder.
            if (!_DragonUsersAvailable)
            {
                return;
            }

            UpdateVocabularyListBySelectedUser();
        }

        /// <summary>
        /// Roaming is used only when it is both enabled and valid; otherwise the default speaker
        /// directory is used. A blank result or an exception is logged and returns an empty string,
        /// which callers pass on to DragonWrapper unchanged.
        /// </summary>
        private string GetDragonProfilesPath()
        {
            string dragonPath = string.Empty;

            try
            {
                if (_SrViewModel.IsRoamingEnabled && _SrViewModel.IsRoamingPathValid)
                {
                    dragonPath = _SrViewModel.RoamingPath;
                }
                else
                {
                    dragonPath = SingletonManager.DragonWrapper.DefaultSpeakerDirectory;
                }

                if (!String.IsNullOrWhiteSpace(dragonPath))
                {
                    return dragonPath;
                }

                Trace.LogError("Invalid or non existing Dragon profile path!");
                return string.Empty;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Reloads the topics for the selected user and keeps the previous topic if the new user
        /// has one by that name. Example: previous topic "Medical" and new topics ["General",
        /// "Medical"] give index 0 first, then FindStringExact moves it to 1. If no topics are
        /// returned, the vocabulary list is left empty and the profile cache is not cleared.
        /// </summary>
        private void UpdateVocabularyListBySelectedUser()
        {
            try
            {
                if (_DragonUsersAvailable)
                {
                    // The wait cursor is reset in the finally block on every path out of the
                    // method.
                    Cursor.Current = Cursors.WaitCursor;

                    var userName = cmbDragonUsers.SelectedItem as string;
                    // Read before the Clear call below removes the items, so the earlier choice
                    // can be restored.
                    var currentTopic = cmbDragonVocabulary.SelectedItem as string;

                    if (!String.IsNullOrWhiteSpace(userName))
                    {
                        string dragonPath = GetDragonProfilesPath();

                        List<string> topics = null;
                        // A failed lookup is logged with the user and the path and is treated as
                        // an empty topic list.
                        try
                        {
                            topics = SingletonManager.DragonWrapper.GetTopicsByUser(dragonPath, userName);
                        }
                        catch (Exception ex)
                        {
                            Trace.LogError("Failed to get Topics for '" + userName + "'user from path: '" + dragonPath + "'", ex);
                        }

                        cmbDragonVocabulary.Items.Clear();

                        if (topics != null && topics.Count > 0)
                        {
                            cmbDragonVocabulary.Items.AddRange(topics.ToArray());
                            cmbDragonVocabulary.SelectedIndex = 0;

                            try
                            {
                                if (topics.Contains(currentTopic))
                                {
                                    cmbDragonVocabulary.SelectedIndex = cmbDragonVocabulary.FindStringExact(currentTopic);
                                }

                                // Runs only after topics were found, so the view model's user list
                                // is rebuilt from a cleared profile cache.
                                SingletonManager.DragonProfileManager.ClearProfileCache();
                                _SrViewModel.UpdateUserList();
                            }
                            catch (Exception ex)
                            {
                                Trace.LogError(ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The page opens no Dragon dialog itself. Every action button has an effect only through
        /// the handler attached to this event.
        /// </summary>
        public event Action<ShowDragonDialogEventArgs> ShowDragonDialog;

        private void ShowDragonDialogAfterPreparation(DNSTools.DgnDialogConstants dialogToShow, bool IsDragonDialogModal)
        {
            try
            {
                // Both builder-options dialogs are mapped to the variant the installed product
                // supports. Example: Manage My Commands asks for the MCM variant, and it is
                // replaced by the plain builder dialog when custom-command management is not
                // supported.
                if ((dialogToShow == DNSTools.DgnDialogConstants.mcBuilderOptionsDialog) || (dialogToShow == DNSTools.DgnDialogConstants.mcMCMBuilderOptionsDialog))
                {
                    if (SingletonManager.DragonEnvironment.DragonProductInfo.IsManageCustomCommandsSupported)
                    {
                        dialogToShow = DNSTools.DgnDialogConstants.mcMCMBuilderOptionsDialog;
                    }
                    else
                    {
                        dialogToShow = DNSTools.DgnDialogConstants.mcBuilderOptionsDialog;
                    }
                }

                // Having no selection in either combo box, or an empty source list for the user,
                // throws here. The exception is logged and no event is raised. Only the user's
                // first dictation source is used.
                string dragonUser = cmbDragonUsers.SelectedItem.ToString();
                string dragonTopic = cmbDragonVocabulary.SelectedItem.ToString();
                int sourceId = SingletonManager.DragonWrapper.GetSourcesByUser(GetDragonProfilesPath(), dragonUser)[0].DictationSourceId;

                // The roaming path goes into the profile only when roaming is active; otherwise it
                // stays an empty string.
                string roamingPath = "";
                if (_SrViewModel.IsRoamingEnabled && _SrViewModel.IsRoamingPathValid)
                {
                    roamingPath = GetDragonProfilesPath();
                }
                DragonProfile dragonProfile = new DragonProfile(dragonUser, dragonTopic, sourceId, -1, roamingPath);

                ShowDragonDialogEventArgs eventArgs = new ShowDragonDialogEventArgs(dialogToShow, IsDragonDialogModal);
                eventArgs.DragonProfileToOpen = dragonProfile;
                ShowDragonDialog(eventArgs);

            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// SaveUser runs after the event call returns, even if the preparation step failed and only
        /// logged an error.
        /// </summary>
        private void btnAddWordOrPhrase_Click(object sender, EventArgs e)
        {
            ShowDragonDialogAfterPreparation(DNSTools.DgnDialogConstants.ADD_WORD_DLG, IsDragonDialogModal: false);
            SingletonManager.DragonWrapper.SaveUser();
        }

        private void btnOpenVocabularyEditor_Click(object sender, EventArgs e)
        {
            ShowDragonDialogAfterPreparation(DNSTools.DgnDialogConstants.VOCABULARY_EDITOR_DLG, IsDragonDialogModal: false);
            SingletonManager.DragonWrapper.SaveUser();
        }

        private void btnImportListOfWordsOrPhrases_Click(object sender, EventArgs e)
        {
            ShowDragonDialogAfterPreparation(DNSTools.DgnDialogConstants.IMPORT_WORD_LIST_DLG, IsDragonDialogModal: true);
        }

        private void btnLearnFromSpecificDocuments_Click(object sender, EventArgs e)
        {
            ShowDragonDialogAfterPreparation(DNSTools.DgnDialogConstants.ADAPTIVE_LEARNING_ADAPTION_LIST_DLG, IsDragonDialogModal: true);
        }

        private void btnLearnFromSentEmails_Click(object sender, EventArgs e)
        {
            ShowDragonDialogAfterPreparation(DNSTools.DgnDialogConstants.TOPIC_DLG, IsDragonDialogModal: false);
        }

        /// <summary>
        /// The topics are reloaded afterwards so that vocabularies added or removed in the dialog
        /// show up. The current topic stays selected if it still exists.
        /// </summary>
        private void btnManageVocabularies_Click(object sender, EventArgs e)
        {
            ShowDragonDialogAfterPreparation(DNSTools.DgnDialogConstants.MANAGE_VOCABULARIES_DLG, IsDragonDialogModal: false);
            UpdateVocabularyListBySelectedUser();
        }

        /// <summary>
        /// The MCM variant may be swapped for the plain builder dialog inside
        /// ShowDragonDialogAfterPreparation.
        /// </summary>
        private void btnManageMyCommands_Click(object sender, EventArgs e)
        {
            ShowDragonDialogAfterPreparation(DNSTools.DgnDialogConstants.mcMCMBuilderOptionsDialog, IsDragonDialogModal: false);
        }

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrVocabularyPage));
            this.btnManageMyCommands = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraButton();
            this.btnManageVocabularies = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraButton();
            this.lblMoreOptions = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabel();
            this.lblLearnFromSentEmailsExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabel();
            this.btnLearnFromSentEmails = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraButton();
            this.lblLearnFromSpecificDocumentsExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabel();
            this.btnLearnFromSpecificDocuments = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraButton();
            this.btnImportListOfWordsOrPhrases = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraButton();
            this.lblVocabularyEditorExplanation = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabel();
            this.btnOpenVocabularyEditor = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraButton();
            this.btnAddWordOrPhrase = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraButton();
            this.lblPersonalizeVocabulary = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabel();
            this.grbSrVocabulary = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.cmbDragonVocabulary = new ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle();
            this.lblVocabulary = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.cmbDragonUsers = new ValdeZa.SpeechExec.UICommon.Controls.ExecComboBoxCommonStyle();
            this.lblUserName = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblSelectProfileAndVocabulary = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grbSrVocabulary)).BeginInit();
            this.grbSrVocabulary.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnManageMyCommands
            // 
            resources.ApplyResources(this.btnManageMyCommands, "btnManageMyCommands");
            this.btnManageMyCommands.Name = "btnManageMyCommands";
            this.btnManageMyCommands.Click += new System.EventHandler(this.btnManageMyCommands_Click);
            // 
            // btnManageVocabularies
            // 
            resources.ApplyResources(this.btnManageVocabularies, "btnManageVocabularies");
            this.btnManageVocabularies.Name = "btnManageVocabularies";
            this.btnManageVocabularies.Click += new System.EventHandler(this.btnManageVocabularies_Click);
            // 
            // lblMoreOptions
            // 
            resources.ApplyResources(this.lblMoreOptions, "lblMoreOptions");
            this.lblMoreOptions.Name = "lblMoreOptions";
            // 
            // lblLearnFromSentEmailsExplanation
            // 
            resources.ApplyResources(this.lblLearnFromSentEmailsExplanation, "lblLearnFromSentEmailsExplanation");
            this.lblLearnFromSentEmailsExplanation.Name = "lblLearnFromSentEmailsExplanation";
            // 
            // btnLearnFromSentEmails
            // 
            resources.ApplyResources(this.btnLearnFromSentEmails, "btnLearnFromSentEmails");
            this.btnLearnFromSentEmails.Name = "btnLearnFromSentEmails";
            this.btnLearnFromSentEmails.Click += new System.EventHandler(this.btnLearnFromSentEmails_Click);
            // 
            // lblLearnFromSpecificDocumentsExplanation
            // 
            resources.ApplyResources(this.lblLearnFromSpecificDocumentsExplanation, "lblLearnFromSpecificDocumentsExplanation");
            this.lblLearnFromSpecificDocumentsExplanation.Name = "lblLearnFromSpecificDocumentsExplanation";
            // 
            // btnLearnFromSpecificDocuments
            // 
            resources.ApplyResources(this.btnLearnFromSpecificDocuments, "btnLearnFromSpecificDocuments");
            this.btnLearnFromSpecificDocuments.Name = "btnLearnFromSpecificDocuments";
            this.btnLearnFromSpecificDocuments.Click += new System.EventHandler(this.btnLearnFromSpecificDocuments_Click);
            // 
            // btnImportListOfWordsOrPhrases
            // 
            resources.ApplyResources(this.btnImportListOfWordsOrPhrases, "btnImportListOfWordsOrPhrases");
            this.btnImportListOfWordsOrPhrases.Name = "btnImportListOfWordsOrPhrases";
            this.btnImportListOfWordsOrPhrases.Click += new System.EventHandler(this.btnImportListOfWordsOrPhrases_Click);
            // 
            // lblVocabularyEditorExplanation
            // 
            resources.ApplyResources(this.lblVocabularyEditorExplanation, "lblVocabularyEditorExplanation");
            this.lblVocabularyEditorExplanation.Name = "lblVocabularyEditorExplanation";
            // 
            // btnOpenVocabularyEditor
            // 
            resources.ApplyResources(this.btnOpenVocabularyEditor, "btnOpenVocabularyEditor");
            this.btnOpenVocabularyEditor.Name = "btnOpenVocabularyEditor";
            this.btnOpenVocabularyEditor.Click += new System.EventHandler(this.btnOpenVocabularyEditor_Click);
            // 
            // btnAddWordOrPhrase
            // 
            resources.ApplyResources(this.btnAddWordOrPhrase, "btnAddWordOrPhrase");
            this.btnAddWordOrPhrase.Name = "btnAddWordOrPhrase";
            this.btnAddWordOrPhrase.Click += new System.EventHandler(this.btnAddWordOrPhrase_Click);
            // 
            // lblPersonalizeVocabulary
            // 
            resources.ApplyResources(this.lblPersonalizeVocabulary, "lblPersonalizeVocabulary");
            this.lblPersonalizeVocabulary.Name = "lblPersonalizeVocabulary";
            // 
            // grbSrVocabulary
            // 
            resources.ApplyResources(this.grbSrVocabulary, "grbSrVocabulary");
            this.grbSrVocabulary.Controls.Add(this.cmbDragonVocabulary);
            this.grbSrVocabulary.Controls.Add(this.lblVocabulary);
            this.grbSrVocabulary.Controls.Add(this.cmbDragonUsers);
            this.grbSrVocabulary.Controls.Add(this.lblUserName);
            this.grbSrVocabulary.Controls.Add(this.lblSelectProfileAndVocabulary);
            this.grbSrVocabulary.Name = "grbSrVocabulary";
            this.grbSrVocabulary.StyleLibraryName = "NEWSTYLESET";
            this.grbSrVocabulary.StyleSetName = "ULTRAGRPBOX";
            // 
            // cmbDragonVocabulary
            // 
            resources.ApplyResources(this.cmbDragonVocabulary, "cmbDragonVocabulary");
            this.cmbDragonVocabulary.BackColor = System.Drawing.Color.White;
            this.cmbDragonVocabulary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDragonVocabulary.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbDragonVocabulary.FormattingEnabled = true;
            this.cmbDragonVocabulary.Name = "cmbDragonVocabulary";
            // 
            // lblVocabulary
            // 
            resources.ApplyResources(this.lblVocabulary, "lblVocabulary");
            this.lblVocabulary.Name = "lblVocabulary";
            this.lblVocabulary.StyleLibraryName = "NEWSTYLESET";
            this.lblVocabulary.StyleSetName = "ULTRALABEL";
            // 
            // cmbDragonUsers
            // 
            resources.ApplyResources(this.cmbDragonUsers, "cmbDragonUsers");
            this.cmbDragonUsers.BackColor = System.Drawing.Color.White;
            this.cmbDragonUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDragonUsers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.cmbDragonUsers.FormattingEnabled = true;
            this.cmbDragonUsers.Name = "cmbDragonUsers";
            this.cmbDragonUsers.SelectedIndexChanged += new System.EventHandler(this.cmbDragonUsers_SelectedIndexChanged);
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.StyleLibraryName = "NEWSTYLESET";
            this.lblUserName.StyleSetName = "ULTRALABEL";
            // 
            // lblSelectProfileAndVocabulary
            // 
            resources.ApplyResources(this.lblSelectProfileAndVocabulary, "lblSelectProfileAndVocabulary");
            this.lblSelectProfileAndVocabulary.Name = "lblSelectProfileAndVocabulary";
            this.lblSelectProfileAndVocabulary.StyleLibraryName = "NEWSTYLESET";
            this.lblSelectProfileAndVocabulary.StyleSetName = "ULTRALABEL";
            // 
            // SrVocabularyPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnManageMyCommands);
            this.Controls.Add(this.btnManageVocabularies);
            this.Controls.Add(this.lblMoreOptions);
            this.Controls.Add(this.lblLearnFromSentEmailsExplanation);
            this.Controls.Add(this.btnLearnFromSentEmails);
            this.Controls.Add(this.lblLearnFromSpecificDocumentsExplanation);
            this.Controls.Add(this.btnLearnFromSpecificDocuments);
            this.Controls.Add(this.btnImportListOfWordsOrPhrases);
            this.Controls.Add(this.lblVocabularyEditorExplanation);
            this.Controls.Add(this.btnOpenVocabularyEditor);
            this.Controls.Add(this.btnAddWordOrPhrase);
            this.Controls.Add(this.lblPersonalizeVocabulary);
            this.Controls.Add(this.grbSrVocabulary);
            this.Name = "SrVocabularyPage";
            ((System.ComponentModel.ISupportInitialize)(this.grbSrVocabulary)).EndInit();
            this.grbSrVocabulary.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it
        /// through the null check.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected ExecUltraGroupBoxCommonStyle grbSrVocabulary;
        protected ExecUltraLabelCommonStyle lblSelectProfileAndVocabulary;
        protected ExecUltraLabelCommonStyle lblUserName;
        private ExecComboBoxCommonStyle cmbDragonVocabulary;
        protected ExecUltraLabelCommonStyle lblVocabulary;
        private ExecComboBoxCommonStyle cmbDragonUsers;
        private ExecUltraLabel lblPersonalizeVocabulary;
        private ExecUltraButton btnAddWordOrPhrase;
        private ExecUltraButton btnOpenVocabularyEditor;
        private ExecUltraLabel lblVocabularyEditorExplanation;
        private ExecUltraButton btnImportListOfWordsOrPhrases;
        private ExecUltraButton btnLearnFromSpecificDocuments;
        private ExecUltraLabel lblLearnFromSpecificDocumentsExplanation;
        private ExecUltraButton btnLearnFromSentEmails;
        private ExecUltraLabel lblLearnFromSentEmailsExplanation;
        private ExecUltraLabel lblMoreOptions;
        private ExecUltraButton btnManageVocabularies;
        private ExecUltraButton btnManageMyCommands;
    }
}
