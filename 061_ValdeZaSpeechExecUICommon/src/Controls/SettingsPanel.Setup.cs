using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages;
using ValdeZa.SpeechExec.UICommon.Controls.Treenodes;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// How the settings panel is put together: the pages that a tree key names (RelatedSettingsPanelPage)
    /// get a tab of their own, the tree holds one node per key under the node of its group (the keys
    /// ending in _TOP), and the controls are tied to their setting IDs. A page's check box governs the
    /// controls it names (AddCheckRelatedControl) through the panel's ControlAccessHelper.
    /// </summary>
    public partial class SettingsPanel
    {
        /// <summary>The tab page of each tree key whose page the designer holds (key name, tab page name).</summary>
        private static readonly Dictionary<string, string> TreeNodeTabPages = new Dictionary<string, string>
        {
            { "DICT_GENERAL_CONFIGURATION", "tpDictGeneralConfig" }, { "DICT_PROPERTY_DISPLAY_AUTHOR", "tpDictProp" },
            { "DICT_PROPERTY_DISPLAY_TRAN", "tpDictProp" }, { "DICT_FINISH_DICTATION", "tpDictFinishDictCommon" },
            { "DICT_AUTHOR_PROFILES", "tpRulesAuthorProfiles" }, { "DICT_RECEIVE_TRANSCRIPTION_FINISHED_NOTIFICATION_AUTHOR", "tpDictReceiveTransFinishedNotif" },
            { "DICT_OPEN_TRANSCRIPTION", "tpDictOpenSuspendTrans" }, { "DICT_FINISH_TRANSCRIPTION", "tpDictFinishTranscriptionTrans" },
            { "DICT_USER_PREFERENCES", "tpDictUserPrefs" }, { "DICT_AUTO_CONVERT", "tpDictAutoConvert" },
            { "DICT_MANUAL_DELIVERY", "tpDictManualDelivery" }, { "DICT_DOCUMENT_LINK", "tpDictDocumentLink" },
            { "RULES_SUBFOLDER_CREATION", "tpRulesSubfolders" }, { "RULES_TEMPLATES", "tpRulesTemplates" },
            { "WL_STARTUP", "tpWLStartup" }, { "WL_LAYOUT", "tpWLLayout" }, { "WL_TOOLBAR", "tpWLToolbar" },
            { "WL_ARCHIVE_PURGE", "tpWLArchivePurge" }, { "WL_FILE_OPERATIONS", "tpWLFileOperations" },
            { "WL_FILELIST", "tpWLFilelist" }, { "WL_HOTKEYS", "tpWLHotkeys" }, { "WL_VISIBILITY", "tpWLVisibility" },
            { "WL_FOLDERS", "tpWLFolders" }, { "WL_LICENSING", "tpWLLicensing" }, { "WL_LANGUAGE_SETTINGS", "tpWLLanguageSettings" },
            { "WL_ADVANCED", "tpWLAdvanced" }, { "WL_NOTIFICATION", "tpWLNotif" }, { "WL_AUTO_SEND", "tpWLAutoSend" },
            { "WL_DEL_MAIL", "tpDelEmail" }, { "WL_DEL_FTP", "tpDelFTP" }, { "WL_DEL_DIAL_UP", "tpDelDialUp" },
            { "UPD_SPEECHEXEC", "tpUpdSpeechExec" }, { "UPD_DPM", "tpUpdDPM" }, { "UPD_PROXY", "tpUpdProxy" },
            { "MIKE_DEVICE_WIZARD", "tpMikeWizard" }, { "MIKE_BARCODE", "tpWLBarcode" }, { "FOOTC_DEVICE_WIZARD", "tpFootControlWizard" },
            { "DPM_DOWNLOADED_DICTATIONS", "tpDPMDownloadedDicts" }, { "DPM_AUTOMATIC_CONVERSION", "tpDPMAutoConv" },
            { "DPM_DELIVERY_AFTER_DOWNLOAD", "tpDPMDeliveryAfterDownload" }, { "DPM_PATH", "tpDPMPath" },
            { "DPM_PROGRAM_OPTIONS", "tpDPMProgramOptions" }, { "DPM_DEVICE_WIZARD", "tpDPMWizard" }, { "DPM_DEVICE_CONFIG", "tpDPMAdvConf" },
            { "PR_FEATURES", "tpPRFeatures" }, { "PR_APPEARANCE", "tpPRAppearance" }, { "PR_PLAYBACK", "tpPRPlayback" },
            { "PR_RECORDING", "tpPRRecording" }, { "PR_SPEECHMIKE", "tpPRSpeechMike" }, { "PR_FOOTCONTROL", "tpPRFootControl" },
            { "PR_AUDIO_DEVICE_SETTINGS", "tpPRAudioDeviceSettings" }, { "ENCRYPT_SETTINGS", "tpEncryptEncryptCommon" },
            { "ENTERPRISE_SETTINGS", "tpEnterpriseSettings" }, { "ENTERPRISE_SYSTEM_VARIABLES", "tpEnterpriseSystemVariables" },
            { "ENTERPRISE_WAITING_LIST", "tpEnterpriseWaitingList" }, { "ENTERPRISE_INTEROPERABILITY", "tpEnterpriseInteroperability" },
            { "ENTERPRISE_PLUGINS", "tpEnterprisePlugins" }, { "SR_RECOGNITION_SYSTEM", "tpSrSettings" }, { "SR_OPTIONS", "tpSrOptions" },
            { "SR_DRAGON_OFFLINE_REC", "tpSrOfflineDragonRec" }, { "SR_DRAGON_ADAPTATION", "tpSrDragonAdaptation" },
            { "SR_EXTERNAL", "tpSRExternal" }, { "SR_RECORDING_SETTINGS", "tpSrRecordingSettings" }, { "DPM_SR_SETTINGS", "tpDpmSrSettings" },
            { "SR_TROUBLESHOOTING", "tpSrTroubleshooting" }, { "SR_OFFLINE", "tpSROffline" }, { "SR_CORRECTION_SETTINGS", "tpSrDragonCorrection" },
        };

        protected override void initAfterConstruction()
        {
            Trace.LogEnter("SettingsPanel", "initAfterConstruction");
            base.initAfterConstruction();

            panExtensionCustomControl.ClientArea.Controls.Add(_emisTranscriptionModeControl);
            m_audPRNewDict = new AudioSettingItemWrapperControl(lblPRNewDictAudioSettings) { Name = "m_audPRNewDict", ConversionMode = false };
            m_audConvOpen = new AudioSettingItemWrapperControl(lblDictAutoConvAtFileOpenAudioSettings) { Name = "m_audConvOpen" };
            m_audConvFinish = new AudioSettingItemWrapperControl(lblDictAutoConvAtDictFinishAudioSettings) { Name = "m_audConvFinish" };
            m_audConvDPMDownload = new AudioSettingItemWrapperControl(lblDPMAutoConvWhenDownloadingAudioSettings) { Name = "m_audConvDPMDownload" };
            m_emailContDictFinish = new EmailContentsWrapperControl(profEmail, "m_emailContDictFinish");
            m_emailContManualDelivery = new EmailContentsWrapperControl(profEmail, "m_emailContManualDelivery");
            m_emailContDPMDownload = new EmailContentsWrapperControl(profEmail, "m_emailContDPMDownload");

            CreateSettingsPanelPages();
            addTabToHelpIDRelations();
        }

        /// <summary>
        /// Makes the page of each tree key that names one and shows it on a tab of its own, keyed by
        /// the tree key.
        /// </summary>
        private void CreateSettingsPanelPages()
        {
            foreach (FieldInfo field in typeof(TreeNodeKeysEnum).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                RelatedSettingsPanelPageAttribute attribute = (RelatedSettingsPanelPageAttribute)Attribute.GetCustomAttribute(field, typeof(RelatedSettingsPanelPageAttribute));
                if (attribute == null || !typeof(SettingsPanelPageBase).IsAssignableFrom(attribute.TabPageType) || _tabPagesMapping.ContainsKey(field.Name))
                {
                    continue;
                }
                SettingsPanelPageBase page = (SettingsPanelPageBase)Activator.CreateInstance(attribute.TabPageType, new object[] { this });
                page.Dock = DockStyle.Fill;
                AttachToExternalPageEvents(page);
                UltraTabPageControl tabPage = new UltraTabPageControl { Name = "tp" + field.Name };
                tabPage.Controls.Add(page);
                tab.Controls.Add(tabPage);
                tab.Tabs.Add(new UltraTab(tabPage.Name, "") { TabPage = tabPage });
                _tabPagesMapping.Add(field.Name, page);
            }
        }

        /// <summary>The help topic of each page's tab, from the key's RelatedSettingsPanelPage.</summary>
        private void addTabToHelpIDRelations()
        {
            foreach (FieldInfo field in typeof(TreeNodeKeysEnum).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                RelatedSettingsPanelPageAttribute attribute = (RelatedSettingsPanelPageAttribute)Attribute.GetCustomAttribute(field, typeof(RelatedSettingsPanelPageAttribute));
                if (attribute != null)
                {
                    m_hshTabToHelpIDRelation["tp" + field.Name] = attribute.HelpID;
                }
            }
        }

        /// <summary>
        /// One node per tree key, under the node of its group (the key of the same prefix that ends in
        /// _TOP); a node shows the tab of its page. The delivery keys (WL_DEL_) go under WL_DELIVERY_TOP,
        /// the speech recognition server's key under SR_TOP, where the code shows and hides it, and in an
        /// edition other than Pro the player and recorder group is the top node PR_TOP_FOR_NON_PRO.
        /// </summary>
        protected override void addAllTreeNodes()
        {
            base.addAllTreeNodes();
            string playerTop = (IsProAppType ? TreeNodeKeysEnum.PR_TOP : TreeNodeKeysEnum.PR_TOP_FOR_NON_PRO).ToString();
            Dictionary<string, SettingsTreeNode> groups = new Dictionary<string, SettingsTreeNode>();
            foreach (string key in Enum.GetNames(typeof(TreeNodeKeysEnum)))
            {
                if (key.EndsWith("_TOP"))
                {
                    groups[key.Substring(0, key.Length - "_TOP".Length)] = createTopNode(key == "PR_TOP" ? playerTop : key, null);
                }
            }
            groups["WL_DEL"] = groups["WL_DELIVERY"];
            groups["ENTERPRISE_SPEECH_RECOGNITION_SERVER"] = groups["SR"];
            foreach (string key in Enum.GetNames(typeof(TreeNodeKeysEnum)))
            {
                if (key.EndsWith("_TOP") || key == TreeNodeKeysEnum.PR_TOP_FOR_NON_PRO.ToString())
                {
                    continue;
                }
                SettingsTreeNode group = null;
                string prefix = key;
                while (group == null && prefix.IndexOf('_') > 0)
                {
                    prefix = prefix.Substring(0, prefix.LastIndexOf('_'));
                    groups.TryGetValue(prefix, out group);
                }
                createNewNode(group, key, GetTabPageOfTreeNode(key));
            }
        }

        private UltraTabPageControl GetTabPageOfTreeNode(string key)
        {
            string tabPageName;
            if (_tabPagesMapping.ContainsKey(key))
            {
                tabPageName = "tp" + key;
            }
            else if (!TreeNodeTabPages.TryGetValue(key, out tabPageName))
            {
                return null;
            }
            UltraTab ultraTab = getUltraTabByName(tabPageName);
            return ultraTab == null ? null : ultraTab.TabPage;
        }

        /// <summary>The pages write their own settings after the controls tied to settings.</summary>
        public override void transferSettingsFromControls()
        {
            base.transferSettingsFromControls();
            foreach (SettingsPanelPageBase page in _tabPagesMapping.Values)
            {
                page.TransferSettingsFromControls();
            }
        }

        /// <summary>
        /// The folders, the hotkeys and the controls of the pages, each to its setting; a page's check
        /// box enables the controls it governs.
        /// </summary>
        protected override void setSettIDsToControls()
        {
            Trace.LogEnter("SettingsPanel", "setSettIDsToControls");
            base.setSettIDsToControls();
            setSettIDToCtl(SettingIDs.Folder_OverrideSettingsItem, panFolderList);
            setSettIDToCtl(SettingIDs.WL_HotkeyOverrideSettingsItem, hotKeyConfiguration);
            foreach (SettingsPanelPageBase page in _tabPagesMapping.Values)
            {
                foreach (SettingControlDescription description in page.GetSettingControlDescriptionList())
                {
                    setSettIDToCtl(description.SettingID, description.Control);
                }
                page.WatchCheckRelatedControls(_controlAccessHelper);
            }
        }
    }
}
