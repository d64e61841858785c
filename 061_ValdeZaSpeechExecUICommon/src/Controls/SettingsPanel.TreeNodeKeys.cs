/*
 * Part of the settings panel that drives its page tree: it detaches an external page's events when
 * that page asks to be hidden, and it declares the keys that name the tree's nodes. Some keys
 * carry a RelatedSettingsPanelPage attribute that ties them to a page type and a number. A
 * separate enum picks a tab page, and a delegate carries string event arguments. A small list
 * extension lets callers build node lists from calls that may return null, since each call hands
 * back the same list for chaining.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Infragistics.Win.UltraWinTree;

using ValdeZa.SpeechExec.Recognition.Settings.UI;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages;
using ValdeZa.SpeechExec.UICommon.Interfaces;

using SpeechExec.Core.UI.WinForms.Interfaces;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// Compenent for displaying and modifying program settings (2 panels version)
    /// </summary>
    public partial class SettingsPanel : TreeSettingsPanelBase, ISettingsPanel, IToolTipProvider
    {
        # region Private methods

        /// <summary>
        /// Answers a page's hide request only by calling DetachExternalPageEvents for that page, so
        /// it stops receiving the page's events. It does not hide, remove or dispose the page
        /// itself.
        /// </summary>
        private void HandleExternalPageHideRequested(SettingsPanelPageBase page)
        {
            DetachExternalPageEvents(page);
        }
        #endregion

        /// <summary>
        /// Identificators of disctionary tree nodes
        /// </summary>
        public enum TreeNodeKeysEnum
        {
            /// <summary>
            /// No member has an explicit value, so each key equals its zero-based position. The
            /// DICT_ block runs from DICT_TOP at 0 to DICT_DOCUMENT_LINK at 14. Inserting or moving
            /// a member renumbers every key after it.
            /// </summary>
            DICT_TOP,
            DICT_GENERAL_CONFIGURATION,
            DICT_FILENAME,
            DICT_AUTO_CONVERT,
            DICT_PROPERTY_DISPLAY_AUTHOR,
            DICT_PROPERTY_DISPLAY_TRAN,
            DICT_FINISH_DICTATION,
            DICT_AUTHOR_PROFILES,
            DICT_RECEIVE_TRANSCRIPTION_FINISHED_NOTIFICATION_AUTHOR,
            DICT_MANUAL_DELIVERY,
            DICT_OPEN_TRANSCRIPTION,
            DICT_FINISH_TRANSCRIPTION,
            DICT_RECEIVE_TRANSCRIPTION,
            DICT_USER_PREFERENCES,
            DICT_DOCUMENT_LINK,

            RULES_TOP,
            RULES_SUBFOLDER_CREATION,
            RULES_TEMPLATES,

            /// <summary>
            /// The WL_ block follows the three RULES_ keys (15 to 17), so WL_TOP is 18 and
            /// WL_ADVANCED is 32.
            /// </summary>
            WL_TOP,
            WL_STARTUP,
            WL_LAYOUT,
            WL_TOOLBAR,
            WL_ARCHIVE_PURGE,

            WL_AUTO_SEND_RECEIVE,
            WL_FILE_OPERATIONS,
            WL_NOTIFICATION,
            WL_FILELIST,
            WL_HOTKEYS,
            WL_VISIBILITY,
            WL_FOLDERS,
            WL_LICENSING,
            WL_LANGUAGE_SETTINGS,
            WL_ADVANCED,

            WL_DELIVERY_TOP,
            WL_DEL_MAIL,
            WL_DEL_FTP,
            WL_DEL_DIAL_UP,

            UPD_TOP,
            UPD_SPEECHEXEC,
            UPD_DPM,
            UPD_PROXY,

            MIKE_TOP,
            MIKE_GENERAL,
            MIKE_DEVICE_WIZARD,
            MIKE_BARCODE,

            FOOTC_TOP,
            FOOTC_GENERAL,
            FOOTC_DEVICE_WIZARD,

            DPM_TOP,
            /// <summary>
            /// The attribute links this key to the DpmDownloadPage type together with the number
            /// 23. DPM_TOP is 48 here, so this key's own value is 49.
            /// </summary>
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.DpmDownloadPage), 23)]
            DPM_DOWNLOAD,
            DPM_DOWNLOADED_DICTATIONS,
            DPM_AUTOMATIC_CONVERSION,
            DPM_DELIVERY_AFTER_DOWNLOAD,
            DPM_PATH,
            DPM_PROGRAM_OPTIONS,
            DPM_DEVICE_WIZARD,
            DPM_DEVICE_CONFIG,
            DPM_SR_OFFLINE,
            DPM_SR_EXTERNAL,

            SPAIR_TOP,
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SpeechAir.SpeechAirDownloadPage), 173)]
            SPAIR_DOWNLOAD,
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SpeechAir.SpeechAirDeviceConfigPage), 175)]
            SPAIR_DEVICE_CONFIG,

            SPONE_TOP,
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SpeechOne.SpeechOneDeviceConfigPage), 188)]
            SPONE_DEVICE_CONFIG,      

            PR_TOP,
            PR_FEATURES,
            PR_APPEARANCE,
            PR_PLAYBACK,
            PR_RECORDING,
            PR_SPEECHMIKE,
            PR_FOOTCONTROL,
            PR_AUDIO_DEVICE_SETTINGS,

            ENCRYPT_TOP,
            ENCRYPT_SETTINGS,
            
            /// <summary>
            /// This key is 74 because it comes after the ENCRYPT_ block (72 and 73), not beside the
            /// other DICT_ keys. Moving it into the DICT_ block would shift every value from 15
            /// upward.
            /// </summary>
            DICT_DPM_AUTO_DOWNLOAD,

            /// <summary>
            /// These three keys continue the count as 75, 76 and 77. They are not grouped with the
            /// PR_ or WL_ keys they share a prefix with.
            /// </summary>
            PR_TOP_FOR_NON_PRO,
            WL_AUTO_SEND,
            WL_AUTO_RECEIVE,

            DICT_MANUAL_DELIVERY_FOR_TRANSCRIBE,

            ENTERPRISE_TOP,
            ENTERPRISE_SETTINGS,
            ENTERPRISE_SYSTEM_VARIABLES,
            ENTERPRISE_WAITING_LIST,
            ENTERPRISE_INTEROPERABILITY,
            ENTERPRISE_PLUGINS,
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.Enterprise.EnterpriseSpeechServiceSettingsPage), 186)]
            ENTERPRISE_SPEECH_SERVICE_SETTINGS,

            /// <summary>
            /// The trailing numbers match the implicit values. 15 DICT, 3 RULES, 15 WL, 4 delivery,
            /// 4 UPD, 4 MIKE, 3 FOOTC, 11 DPM, 3 SPAIR, 2 SPONE, 8 PR, 2 ENCRYPT, then 1, 3, 1 and
            /// 7 more keys sum to 86. The numbers are plain comments, so they must be updated by
            /// hand if earlier keys change.
            /// </summary>
            SR_TOP,                                 // 86
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.SrGeneralConfigurationPage), 159)]
            SR_GENERAL,                             // 87
            SR_RECOGNITION_SYSTEM,                  // 88
            SR_OPTIONS,                             // 89

            /// <summary>
            /// This unnumbered key takes value 90 inside the SR_ run, which is why
            /// SR_DRAGON_OFFLINE_REC below is 91 and not 90.
            /// </summary>
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SRServer.EnterpriseSpeechRecognitionServerSettingsPage), 187)]
            ENTERPRISE_SPEECH_RECOGNITION_SERVER_SETTINGS,

            SR_DRAGON_OFFLINE_REC,                  // 91
            SR_DRAGON_ADAPTATION,                   // 92
            SR_EXTERNAL,                            // 93
            SR_RECORDING_SETTINGS,                  // 94
            DPM_SR_SETTINGS,                        // 95
            SR_TROUBLESHOOTING,                     // 96   
            SR_OFFLINE,                             // 97
            SR_CORRECTION_SETTINGS,                 // 98
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.SrDragonAutoSavePage), 165)]
            SR_DRAGON_AUTO_SAVE,			        // 99
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.SrSpeechMagicProfilesPage), 160)]
            SR_SPEECHMAGIC_PROFILES,                // 100
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.SrSpeechMagicRecordingSettingsPage), 161)]
            SR_SPEECHMAGIC_RECORDING_SETTINGS,      // 101
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.SrSpeechMagicRecorderAppearancePage), 162)]
            SR_SPEECHMAGIC_RECORDER_APPEARANCE,     // 102
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.SrSpeechMagicAutoSavePage), 166)]
            SR_SPEECHMAGIC_AUTO_SAVE,               // 103
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.SrSpeechMagicAutotextPage), 163)]
            SR_SPEECHMAGIC_AUTOTEXT_MANAGER,        // 104
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.SrSpeechMagicAdvancedPage), 20)]
            SR_SPEECHMAGIC_ADVANCED,                // 105
            // Speech Kit (Start)
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.SrSpeechKitServerAddressPage), 189)]
            SR_SPEECHKIT_SERVER_ADDRESS,            // 106
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.SrSpeechKitProfileSettings), 190)]
            SR_SPEECHKIT_PROFILE_SETTINGS,          // 107
            /// <summary>
            /// This attribute uses the number 23, the same number given to DPM_DOWNLOAD, while the
            /// other attributed keys here each have their own number.
            /// </summary>
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.SrSpeechKitLanguagesAndTopics), 23)]
            SR_SPEECHKIT_LANGUAGES_AND_TOPICS,      // 108
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.SrSpeechKitRecordingSettings), 191)]
            SR_SPEECHKIT_RECORDING_SETTINGS,        // 109
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.SrSpeechKitAutoSaveSettings), 192)]
            SR_SPEECHKIT_AUTO_SAVE_SETTINGS,        // 110
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.SpeechKit.SrSpeechKitSRServerSettings), 194)]
            SR_SPEECHKIT_SRSERVER_SETTINGS,         // 111
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.SpeechKit.SrSpeechKitBackgroundSRPage), 195)]
            SR_SPEECHKIT_BACKGROUND_SR,             // 112
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.SpeechKit.SrSpeechKitCorrectionSettings), 197)]
            SR_SPEECHKIT_CORRECTION_SETTINGS,       // 113
            /// <summary>
            /// As the last member, this key is 114 and has no trailing comma, so appending a key
            /// means adding a comma here first.
            /// </summary>
            [RelatedSettingsPanelPage(typeof(SettingsPanelPages.SR.SpeechKit.SrSpeechKitAdvancedSRServerSettings), 198)]
            SR_SPEECHKIT_ADVANCED_SRSERVER_SETTINGS // 114
            // Speech Kit (End)
        }

        /// <summary>
        /// Is used to switch between SettingPanel pages
        /// </summary>
        public enum SelectableTabPage
        {
            /// <summary>
            /// None is pinned to 0, so default(SelectableTabPage) is None and Filtering is 1.
            /// </summary>
            None = 0,
            Filtering,
        }

        /// <summary>
        /// Is used to generate events switch between different pages
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void StringEventHandler(object sender, StringEventArg e);
    }

    /// <summary>
    /// Extensions for list of <see cref="UltraTreeNode"/>
    /// </summary>
    static class UltraTreeNodeListExtensions
    {
        /// <summary>
        /// Adds item into list only if item is not Null
        /// </summary>
        /// <param name="origList">original list</param>
        /// <param name="newItem">item to add if not null</param>
        /// <returns>original list (with new item if not Null)</returns>
        internal static List<UltraTreeNode> AddIfNotNull(this List<UltraTreeNode> origList, UltraTreeNode newItem)
        {
            // A null item is skipped without error and the list comes back unchanged. If origList
            // itself is null, a null item returns null, but a non-null item throws
            // NullReferenceException at Add.
            if (newItem != null)
            {
                origList.Add(newItem);
            }

            // Returning the same list instance, not a copy, lets calls chain, as in
            // list.AddIfNotNull(a).AddIfNotNull(b), where only the non-null nodes end up in list.
            return origList;
        }
    }
}
