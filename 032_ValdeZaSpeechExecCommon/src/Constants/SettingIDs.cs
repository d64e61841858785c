/*
 * Defines the string keys that identify the program's settings. Each key is wrapped once in a
 * SettingID and held in a public static field of a sealed class that can't be instantiated. The
 * fields are initialized in declaration order before any of them is first read, so reading a field
 * yields the object built from its own key text. The string is the only data each field passes to
 * SettingID. That text, not the field name, is what tells one setting from another: renaming a
 * field changes only source code, while editing a string makes the field address a different key.
 * Field prefixes and key prefixes mostly follow the section comments, but several fields carry a
 * key whose prefix differs from their own.
 */
using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Common.Constants
{
  /// <summary>
  /// All used setting IDs in the system are defined here.
  /// </summary>
  public sealed class SettingIDs
  {
    /// <summary>
    /// The private constructor, together with sealed, stops code outside the class from creating or
    /// deriving an instance. Every member is static and read through the class name, so an instance
    /// would hold no state of its own.
    /// </summary>
    private SettingIDs()
    {
    }

    //  User level Identifier default values must have a prefix: "USER_"
    public static SettingID  User_DisplayedName                                           = new SettingID("USER_DISPLAYED_NAME");

    /// <summary> The name of the dictation default properties of the logged user. </summary>
    public static SettingID User_DefaultDictationProperties                               = new SettingID("USER_DEFAULT_DICTATION_PROPERTIES"); 
    /// <summary>
    /// The class attaches no value, type or default to any SettingID. What is stored under a USER_
    /// key, or any other key here, is decided where the key is read or written, not in this class.
    /// </summary>
    public static SettingID User_RolesCreated                                             = new SettingID("USER_ROLES_CREATED");

    //  Level Identifier default values must have a prefix: "AUDIO_"
    public static SettingID Audio_AcousticFeedbackEnabled                                 = new SettingID("AUDIO_ACOUSTIC_FEEDBACK_ENABLED");
    /// <summary>
    /// Winding speed and voice activation level are bare keys with no range or unit attached. Any
    /// limits on the numbers kept under them are not expressed in this class.
    /// </summary>
    public static SettingID Audio_WindingSpeed                                            = new SettingID("AUDIO_WINDING_SPEED");
    public static SettingID Audio_VoiceActivationLevel                                    = new SettingID("AUDIO_VOICE_ACTIVATION_LEVEL");
    /// <summary>
    /// The auto-backspace flag and its two seconds keys are independent entries. Nothing here ties
    /// AUDIO_AUTOBACKSPACE_SECONDS to the enabled flag, and the _FOR_SEPLAYER variant two lines
    /// down has its own key, so the two second counts can hold different values.
    /// </summary>
    public static SettingID Audio_AutoBackspaceEnabled                                    = new SettingID("AUDIO_AUTOBACKSPACE_ENABLED");
    public static SettingID Audio_AutoBackspaceSeconds                                    = new SettingID("AUDIO_AUTOBACKSPACE_SECONDS");
    public static SettingID Audio_AutoBackspaceSecondsForSEPlayer                         = new SettingID("AUDIO_AUTOBACKSPACE_SECONDS_FOR_SEPLAYER");

    /// <summary>
    /// The standby and spoken-instruction indication keys are separate from
    /// AUDIO_ENABLE_RECORD_STANDBY two lines down. Turning standby on and signalling it
    /// acoustically are therefore stored under different texts.
    /// </summary>
    public static SettingID Audio_AcousticRecordStandbyIndication                         = new SettingID("AUDIO_ACOUSTIC_RECORD_STANDBY_INDICATION");
    public static SettingID Audio_AcousticSpokenInstructionIndication                     = new SettingID("AUDIO_ACOUSTIC_SPOKEN_INSTRUCTION_INDICATION");
    public static SettingID Audio_EnableRecordStandby                                     = new SettingID("AUDIO_ENABLE_RECORD_STANDBY");
    public static SettingID Audio_AcousticRecordingStartedIndication                      = new SettingID("AUDIO_ACOUSTIC_RECORDING_STARTED_INDICATION");
    /// <summary>
    /// This _LEVEL key goes with the recording-started indication flag on the line above. Each is
    /// looked up by its own text, and the class defines no range for the level.
    /// </summary>
    public static SettingID Audio_AcousticRecordingStartedIndicationLevel                 = new SettingID("AUDIO_ACOUSTIC_RECORDING_STARTED_INDICATION_LEVEL");
    public static SettingID Audio_AutoResumePlaybackAfterPosChange                        = new SettingID("AUDIO_AUTO_RESUME_PLAYBACK_AFTER_POS_CHANGE");
    public static SettingID Audio_PushToTalkEnabled                                       = new SettingID("AUDIO_PUSH_TO_TALK_ENABLED");

   //  Level Identifier default values must have a prefix: "DEL_"
    public static SettingID Del_EmailUseQuickSend                                         = new SettingID("DEL_EMAIL_USE_QUICKSEND");


    //  Level Identifier default values must have a prefix: "MANDEL_"
    public static SettingID ManDel_EMailEnabled                                           = new SettingID("MANDEL_EMAIL_ENABLED");
    /// <summary>
    /// This active mail profile key serves only the MANDEL_ group. The finish-time and
    /// download-time groups each declare their own active mail profile key, so the three contexts
    /// can point at different profiles.
    /// </summary>
    public static SettingID ManDel_ActiveMailProfileID                                    = new SettingID("MANDEL_ACTIVE_MAIL_PROFILE_ID");
    public static SettingID ManDel_AlwaysDisplayMailDialog                                = new SettingID("MANDEL_ALWAYS_DISPLAY_MAIL_DIALOG");
    /// <summary>
    /// The key text marks its value as XML, but nothing in this class parses, checks or defaults
    /// it. The same holds for the other _MAIL_CONTENTS_XML keys further down.
    /// </summary>
    public static SettingID ManDel_MailContentsXML                                        = new SettingID("MANDEL_MAIL_CONTENTS_XML");
    public static SettingID ManDel_FTPEnabled                                             = new SettingID("MANDEL_FTP_ENABLED");
    /// <summary>
    /// Leave, remove and ask-to-remove are three separate keys. The class does not make them
    /// exclusive, so any rule that only one of them applies lives outside this class.
    /// </summary>
    public static SettingID ManDel_LeaveOriginalDict                                      = new SettingID("MANDEL_LEAVE_ORIGINAL_DICT");
    public static SettingID ManDel_RemoveOriginalDict                                     = new SettingID("MANDEL_REMOVE_ORIGINAL_DICT");
    public static SettingID ManDel_AskToRemoveOriginalDict                                = new SettingID("MANDEL_ASK_TO_REMOVE_ORIGINAL_DICT");

    //  Level Identifier default values must have a prefix: "FOLDER_"
    public static SettingID Folder_OverrideSettingsItem                                   = new SettingID("FOLDER_OVERRIDESETTINGSITEM");
    /// <summary>
    /// Although listed under the FOLDER_ heading, this key and LAST_BROWSED_FOLDER_PATH on the next
    /// line carry no FOLDER_ prefix, and neither do their field names. Grouping by key text would
    /// not place them with FOLDER_OVERRIDESETTINGSITEM.
    /// </summary>
    public static SettingID DeletedFoldersList                                            = new SettingID("DELETED_FOLDERS_LIST");
    public static SettingID LastBrowsedFolderPath                                         = new SettingID("LAST_BROWSED_FOLDER_PATH");

    //  Level Identifier default values must have a prefix: "WL_", "DICT_", ...

    // WL_ settings User level 
    public static SettingID WL_HotkeyOverrideSettingsItem                                 = new SettingID("WL_HOTKEY_OVERRIDESETTINGSITEM");
    /// <summary>
    /// The items key spells HOTKEYS with an S and ends in a numeric suffix, while the override key
    /// on the line above uses HOTKEY. The text has to be copied exactly; it can't be derived from
    /// the field name.
    /// </summary>
    public static SettingID WL_HotkeyItems001                                             = new SettingID("WL_HOTKEYS_ITEMS_001");

    // DICT_ Account level

    public static SettingID Dict_ModeDSS                                                  = new SettingID("DICT_GENERAL_CONFIGURATION_DSS");
    /// <summary>
    /// This key and the one above it say GENERAL_CONFIGURATION where their field names say Mode.
    /// Searching key texts for the field wording will not find either of them.
    /// </summary>
    public static SettingID Dict_ModeDSSPro                                               = new SettingID("DICT_GENERAL_CONFIGURATION_DSS_PRO");
    /// <summary>
    /// The seven dialog keys split into four ending in _AUTH (new, edit, suspend, finish) and three
    /// ending in _TRAN (start, suspend, finish). The suspend key among the _AUTH ones lacks the
    /// DICT_ word its siblings carry before AUTH, so it can't be built by pattern from the others.
    /// </summary>
    public static SettingID Dict_DispDictPropDialogBeforeNewDictAuth                      = new SettingID("DICT_DISP_DICT_PROP_DIALOG_BEFORE_NEW_DICT_AUTH");
    public static SettingID Dict_DispDictPropDialogBeforeEditDictAuth                     = new SettingID("DICT_DISP_DICT_PROP_DIALOG_BEFORE_EDIT_DICT_AUTH");
    public static SettingID Dict_DispDictPropDialogWhenSuspendDictAuth                    = new SettingID("DICT_DISP_DICT_PROP_DIALOG_WHEN_SUSPEND_AUTH");
    public static SettingID Dict_DispDictPropDialogWhenFinishDictAuth                     = new SettingID("DICT_DISP_DICT_PROP_DIALOG_WHEN_FINISH_DICT_AUTH");
    public static SettingID Dict_DispDictPropDialogBeforeStartTran                        = new SettingID("DICT_DISP_DICT_PROP_DIALOG_BEFORE_START_TRAN");
    public static SettingID Dict_DispDictPropDialogAtSuspendTran                          = new SettingID("DICT_DISP_DICT_PROP_DIALOG_AT_SUSPEND_TRAN");
    public static SettingID Dict_DispDictPropDialogAtFinishTran                           = new SettingID("DICT_DISP_DICT_PROP_DIALOG_AT_FINISH_TRAN");

    /// <summary>
    /// The reuse flag and the property ID list on the next line are separate keys. The field name
    /// says Previous, but the key text leaves that word out.
    /// </summary>
    public static SettingID Dict_AutoReusePreviousDictPropAtNewDict                       = new SettingID("DICT_AUTO_REUSE_DICT_PROP_AT_NEW_DICT");
    public static SettingID Dict_AutoReusePreviousDictPropIDs                             = new SettingID("DICT_AUTO_REUSE_DICT_PROP_IDS");

    /// <summary>
    /// Renaming new files by dictation properties takes three keys: the flag, the property ID list
    /// and the separator. The DPM_ group declares a parallel trio under its own texts, so the two
    /// renaming setups are stored apart and can differ.
    /// </summary>
    public static SettingID Dict_RenameNewDictFilenameUsingDictProps                      = new SettingID("DICT_RENAME_NEW_DICT_FILENAME_USING_DICT_PROPS");
    public static SettingID Dict_RenameNewDictFilenameDictPropIDs                         = new SettingID("DICT_RENAME_NEW_DICT_FILENAME_DICT_PROP_IDS");
    public static SettingID Dict_RenameNewDictFilenameSeparator                           = new SettingID("DICT_RENAME_NEW_DICT_FILENAME_SEPARATOR");

    /// <summary>
    /// These six finish-time delivery keys mirror the MANDEL_ mail and FTP keys and the
    /// download-time keys one for one. Each context has its own texts, so editing one group's
    /// strings leaves the others untouched.
    /// </summary>
    public static SettingID Dict_SendByMailWhenDictFinished                               = new SettingID("DICT_SEND_BY_MAIL_WHEN_DICT_FINISHED");
    public static SettingID Dict_ActiveMailProfileIDWhenDictFinished                      = new SettingID("DICT_ACTIVE_MAIL_PROFILE_ID_WHEN_DICT_FINISHED");
    public static SettingID Dict_AlwaysDisplayMailDialogWhenDictFinished                  = new SettingID("DICT_ALWAYS_DISPLAY_MAIL_DIALOG_WHEN_DICT_FINISHED");
    public static SettingID Dict_MailContentsXMLWhenDictFinished                          = new SettingID("DICT_MAIL_CONTENTS_XML_WHEN_DICT_FINISHED");
    public static SettingID Dict_SendByFTPWhenDictFinished                                = new SettingID("DICT_SEND_BY_FTP_WHEN_DICT_FINISHED");
    public static SettingID Dict_RemoveSuccessfulDeliveriesFromFinish                     = new SettingID("DICT_REMOVE_SUCCESSFUL_DELIVERIES_FROM_FINISH");

    /// <summary>
    /// This key ends in an extra _SETTING_STRIKES_BACK after DICT_BACKUP_WHEN_DICT_FINISHED.
    /// DPM_BackupAfterDownload further down uses DICT_BACKUP_WHEN_DICT_FINISHED itself, so the two
    /// fields name different keys. Shortening this string would give both fields the same key text.
    /// </summary>
    public static SettingID Dict_BackupWhenDictFinished                                   = new SettingID("DICT_BACKUP_WHEN_DICT_FINISHED_SETTING_STRIKES_BACK");

    public static SettingID Dict_AutoStartNextDictation                                   = new SettingID("DICT_AUTO_START_NEXT_DICTATION");
    public static SettingID Dict_MoveSuspDictToDictSuspFolder                             = new SettingID("DICT_MOVE_SUSP_DICT_TO_DICT_SUSP_FOLDER");
    
    /// <summary>
    /// From here through DICT_FINISH_TRANS_ONLY_AT_THE_END, each key mentions TRANS yet keeps the
    /// DICT_ prefix. By text they therefore fall among the account-level DICT_ settings rather than
    /// forming a group of their own.
    /// </summary>
    public static SettingID Dict_MoveSuspTransToTransSuspFolderTrans                      = new SettingID("DICT_MOVE_SUSP_TRANS_TO_TRANS_SUSP_FOLDER_TRANS");
    public static SettingID Dict_DeleteWhenFinishedTrans                                  = new SettingID("DICT_DELETE_WHEN_FINISHED_TRANS");
    public static SettingID Dict_ArchiveWhenFinishedTrans                                 = new SettingID("DICT_ARCHIVE_WHEN_FINISHED_TRANS");
    public static SettingID Dict_StartNextTransWhenFinishedPrevious                       = new SettingID("DICT_START_NEXT_TRANS_WHEN_FINISHED_PREVIOUS");
    public static SettingID Dict_FinishTransOnlyAtTheEnd                                  = new SettingID("DICT_FINISH_TRANS_ONLY_AT_THE_END");

    /// <summary>
    /// No action, move to archive and delete from sent items are three independent keys. Nothing
    /// here makes them mutually exclusive, so a rule that only one is true would have to be kept by
    /// the code that sets them.
    /// </summary>
    public static SettingID Dict_AuthorNotifReceivedNoAction                              = new SettingID("DICT_AUTHOR_NOTIF_RECEIVED_NO_ACTION");
    public static SettingID Dict_AuthorNotifReceivedMoveToArchiveFromSentItems            = new SettingID("DICT_AUTHOR_NOTIF_RECEIVED_MOVETO_ARCHIVE_FROM_SENT_ITEMS");
    public static SettingID Dict_AuthorNotifReceivedDeleteFromSentItems                   = new SettingID("DICT_AUTHOR_NOTIF_RECEIVED_DELETE_FROM_SENT_ITEMS");

    /// <summary> Identifier of an external DSS audio-aware application that should start when transcription starts. </summary>
    public static SettingID Dict_ExternalApp1StartWhenTranscriptionStarts                 = new SettingID("DICT_EXTERNAL_APP1_START_WHEN_TRANSCRIPTION_STARTS");
    /// <summary> The file spec (wildcards allowed) of the external DSS audio-aware application that may be started automatically. </summary>
    public static SettingID Dict_ExternalApp1FileSpec                                     = new SettingID("DICT_EXTERNAL_APP1_FILESPEC");
    /// <summary>  The command line arguments of the external DSS audio-aware application that may be started automatically. </summary>
    public static SettingID Dict_ExternalApp1CommandLine                                  = new SettingID("DICT_EXTERNAL_APP1_COMMANDLINE");
  
    /// <summary>
    /// The Windows user name key and the custom user name key are stored separately. The class does
    /// not enforce that only one of them is set.
    /// </summary>
    public static SettingID Dict_UseWindowsUserName                                       = new SettingID("DICT_USE_WINDOWS_USER_NAME");
    public static SettingID Dict_UseCustomUserName                                        = new SettingID("DICT_USE_CUSTOM_USER_NAME");

    /// <summary>
    /// The values key and its _ENABLED flag on the next line are independent texts. This class
    /// declares no link between the list and the flag that switches it.
    /// </summary>
    public static SettingID Dict_CustomStringPropValues                                   = new SettingID("DICT_CUSTOM_STRING_PROP_VALUES");
    public static SettingID Dict_CustomStringPropValuesEnabled                            = new SettingID("DICT_CUSTOM_STRING_PROP_VALUES_ENABLED");

    /// <summary>
    /// Property order and hidden property IDs use two keys. WL_DICTATION_LIST_COLUMNS_ORDER and
    /// WL_HIDDEN_DICTATION_LIST_COLUMN_IDS further down follow the same split for list columns.
    /// </summary>
    public static SettingID Dict_DictPropsOrder                                           = new SettingID("DICT_DICT_PROPS_ORDER");
    public static SettingID Dict_HiddenDictPropIDs                                        = new SettingID("DICT_HIDDEN_DICT_PROP_IDS");

    /// <summary>
    /// The key text is just DICT_DOCUMENT_LINK and says nothing about opening automatically. Code
    /// that finds this setting by key must use that exact text rather than one built from the field
    /// name.
    /// </summary>
    public static SettingID Dict_AutomaticallyOpenLinkedDocument                          = new SettingID("DICT_DOCUMENT_LINK");

    //  Level Identifier default values must have a prefix: "DICT_ or "RULES_"

    // DICT_Account level
    public static SettingID Rules_AuthorProfiles                                          = new SettingID("DICT_AUTHOR_PROFILES");
    /// <summary>
    /// The Rules_ fields draw their keys from three prefixes. Rules_AuthorProfiles just above and
    /// the two create-subfolder keys use DICT_, this one uses RULES_, and the template keys use
    /// SR_. The field prefix only decides which heading a field sits under; its key text follows
    /// its own prefix.
    /// </summary>
    public static SettingID Rules_ActiveAuthorProfileName                                 = new SettingID("RULES_ACTIVE_AUTHOR_PROFILE_NAME");

    public static SettingID Rules_CreateFinishSubfolderByDictPropertyEnabled              = new SettingID("DICT_CREATE_FINISH_SUBFOLDER_BY_DICT_PROPERTY_ENABLED");
    /// <summary>
    /// The key ends in IDs with a lowercase s, unlike the all-capital text of its neighbours. As a
    /// string it differs from an upper-case spelling, so it must be kept character for character.
    /// </summary>
    public static SettingID Rules_CreateFinishSubfolderByDictPropertyIDs                  = new SettingID("DICT_CREATE_FINISH_SUBFOLDER_BY_DICT_PROPERTY_IDs"); 

    /// <summary>
    /// The template keys start with SR_ even though their fields are named Rules_. The enable flag,
    /// default path, user templates and DPM option are four independent entries.
    /// </summary>
    public static SettingID Rules_EnableTemplates                                         = new SettingID("SR_ENABLE_TEMPLATES");
    public static SettingID Rules_DefaultTemplatePath                                     = new SettingID("SR_DEFAULT_TEMPLATE_PATH");
    public static SettingID Rules_UserTemplates                                           = new SettingID("SR_USER_TEMPLATES");
    public static SettingID Rules_UseTemplatesForDPMDictations                            = new SettingID("SR_USE_TEMPLATES_FOR_DPM_DICTATIONS");

    /// <summary>
    /// Only this key and the two ENCR_USE_ keys below start with ENCR_. The other Encr_ fields map
    /// to DICT_ keys, so the Encr_ field prefix does not predict the key prefix.
    /// </summary>
    public static SettingID Encr_UseDssProEncryptionWhenRecordingNewDss                   = new SettingID("ENCR_USE_DSS_PRO_ENCRYPTION_WHEN_RECORDING_NEW_DSS");

    // Account level

    public static SettingID Encr_EncryptAllSuspendedFinishedAuth                          = new SettingID("DICT_ENCRYPT_ALL_FINISHED_AUTH");
    /// <summary>
    /// The field above mentions suspended and finished, while its key says only ALL_FINISHED. This
    /// field mentions mail and FTP, while its key says only SENT_BY_MAIL. The key text is what
    /// SettingID receives, so the field names are no guide when searching by key.
    /// </summary>
    public static SettingID Encr_EncryptSentByMailFtpAuth                                 = new SettingID("DICT_ENCRYPT_SENT_BY_MAIL_AUTH");
    public static SettingID Encr_MasterPassword                                           = new SettingID("DICT_ENCRYPT_PASSWORD");
    /// <summary>
    /// Always asking for the password, using the author profile password and using the master
    /// password are three distinct keys. No precedence among them is set in this class.
    /// </summary>
    public static SettingID Encr_AlwaysAskPwd                                             = new SettingID("DICT_ALWAYS_ASK_PWD_WHEN_DECRYPTING");
    public static SettingID Encr_UseAuthorProfilePwd                                      = new SettingID("ENCR_USE_AUTHOR_PROFILE_PWD");
    public static SettingID Encr_UseMasterPwd                                             = new SettingID("ENCR_USE_MASTER_PWD");
 
    /// <summary>
    /// This key shares the DICT_ENCRYPT_ stem with the master password key above. Nothing here
    /// links the two, so each is read and written on its own.
    /// </summary>
    public static SettingID Encr_EncryptPwdDeletingEnabled                                = new SettingID("DICT_ENCRYPT_PWD_DELETING_ENABLED");

    //  Level Identifier default values must have a prefix: "LIST_"
    public static SettingID List_PollingEnabled                                           = new SettingID("LIST_POLLING_ENABLED");
    /// <summary>
    /// Polling is switched by LIST_POLLING_ENABLED on the line above and timed by this key. No unit
    /// or range for the interval is declared here, and the network-folder polling flag at the end
    /// of this group is yet another key.
    /// </summary>
    public static SettingID List_PollingInterval                                          = new SettingID("LIST_POLLING_INTERVAL");
    /// <summary>
    /// The coloring threshold and the priority list are stored under separate texts. Any meaning
    /// the threshold has relative to the list is not expressed in this class.
    /// </summary>
    public static SettingID List_PriorityThresholdForColoring                             = new SettingID("LIST_PRIORITY_THRESHOLD_FOR_COLORING");
    public static SettingID List_DictationPriorityList                                    = new SettingID("LIST_DICTATION_PRIORITY_LIST");
    public static SettingID List_DictationInfoTooltipDisplaySeconds                       = new SettingID("LIST_DICTATION_INFO_TOOLTIP_DISPLAY_SECONDS");
    public static SettingID List_PollingWindowsNetworkFoldersEnabled                      = new SettingID("LIST_POLLING_WINDOWS_NETWORK_FOLDERS_ENABLED");

    //  Level Identifier default values must have a prefix: "NOTIF_"
    public static SettingID Notif_NotificationDisabled                                    = new SettingID("NOTIF_NOTIFICATION_DISABLED");
    /// <summary>
    /// NOTIF_NOTIFICATION_DISABLED just above is worded as DISABLED, while its neighbours say
    /// ENABLED, so reading it must not follow the same sense as theirs. The auto-close flag and
    /// NOTIF_AUTO_CLOSE_NOTIFICATION_SECONDS below form a flag-and-value pair.
    /// </summary>
    public static SettingID Notif_AutoCloseNotificationEnabled                            = new SettingID("NOTIF_AUTO_CLOSE_NOTIFICATION_ENABLED");
    public static SettingID Notif_AutoCloseNotificationSeconds                            = new SettingID("NOTIF_AUTO_CLOSE_NOTIFICATION_SECONDS");
    public static SettingID Notif_SoundNotificationEnabled                                = new SettingID("NOTIF_SOUND_NOTIFICATION_ENABLED");
    public static SettingID Notif_SoundNotificationFileSpec                               = new SettingID("NOTIF_SOUND_NOTIFICATION_FILESPEC");
    /// <summary>
    /// Notifying for all dictations and for urgent ones only are two keys, not one combined choice.
    /// Nothing here prevents both from being set.
    /// </summary>
    public static SettingID Notif_ForAllDictations                                        = new SettingID("NOTIF_FOR_ALL_DICTATIONS");
    public static SettingID Notif_ForUrgentDictationsOnly                                 = new SettingID("NOTIF_FOR_URGENT_DICTATIONS_ONLY");
    /// <summary>
    /// The reminder interval is in minutes by its key text, while the auto-close interval above is
    /// in seconds. The two numbers therefore use different units even though both time
    /// notifications.
    /// </summary>
    public static SettingID Notif_ReminderEnabled                                         = new SettingID("NOTIF_REMINDER_ENABLED");
    public static SettingID Notif_ReminderIntervalMinutes                                 = new SettingID("NOTIF_REMINDER_INTERVAL_MINUTES");
    /// <summary>
    /// The criteria flag and the criteria value are independent keys. The class holds no format for
    /// the criteria text.
    /// </summary>
    public static SettingID Notif_NotificationCriteriaEnabled                             = new SettingID("NOTIF_NOTIFICATION_CRITERIA_ENABLED");
    public static SettingID Notif_NotificationCriteria                                    = new SettingID("NOTIF_NOTIFICATION_CRITERIA");

    //  Level Identifier default values must have a prefix: "NEWDICT_"
    public static SettingID NewDict_WAVAudioFormatBinary                                  = new SettingID("NEWDICT_WAV_AUDIO_FORMAT_BINARY");
    /// <summary>
    /// File name prefix, counter width and counter value are three keys. Joining them into a file
    /// name and advancing the counter are both done elsewhere, not in this class.
    /// </summary>
    public static SettingID NewDict_FilenamePrefix                                        = new SettingID("NEWDICT_FILE_NAME_PREFIX");
    public static SettingID NewDict_FileCounterWidth                                      = new SettingID("NEWDICT_FILE_COUNTER_WIDTH");
    public static SettingID NewDict_FileCounterValue                                      = new SettingID("NEWDICT_FILE_COUNTER_VALUE");

    //  Level Identifier default values must have a prefix: "AUTOCONV_"
    public static SettingID AutoConv_AtOpenAutoConvEnabled                                = new SettingID("AUTOCONV_AT_OPEN_AUTOCONV_ENABLED");
    /// <summary>
    /// Auto-conversion is configured per occasion: at open, at finish and at DPM download, each an
    /// enabled flag followed by a key ending WAV_AUDIO_FORMAT_BINARY. The last-manual pair instead
    /// holds a target file format beside its format key, with no flag.
    /// </summary>
    public static SettingID AutoConv_AtOpenWAVAudioFormatBinary                           = new SettingID("AUTOCONV_AT_OPEN_WAV_AUDIO_FORMAT_BINARY");

    public static SettingID AutoConv_AtFinishAutoConvEnabled                              = new SettingID("AUTOCONV_AT_FINISH_AUTOCONV_ENABLED");
    public static SettingID AutoConv_AtFinishWAVAudioFormatBinary                         = new SettingID("AUTOCONV_AT_FINISH_WAV_AUDIO_FORMAT_BINARY");

    /// <summary>
    /// These last-manual keys are kept apart from the three per-occasion format keys around them. A
    /// manual choice stored here therefore does not change what the open, finish or download keys
    /// hold.
    /// </summary>
    public static SettingID AutoConv_LastManualTargetFileFormat                           = new SettingID("AUTOCONV_LAST_MANUAL_TARGET_FILEFORMAT");
    public static SettingID AutoConv_LastManualWAVAudioFormatBinary                       = new SettingID("AUTOCONV_LAST_MANUAL_WAV_AUDIO_FORMAT_BINARY");

    public static SettingID AutoConv_AtDPMDownloadAutoConvEnabled                         = new SettingID("AUTOCONV_AT_DPM_DOWNLOAD_AUTOCONV_ENABLED");
    public static SettingID AutoConv_AtDPMDownloadWAVAudioFormatBinary                    = new SettingID("AUTOCONV_AT_DPM_DOWNLOAD_WAV_AUDIO_FORMAT_BINARY");

    //  Level Identifier default values must have a prefix: "WL_"
    public static SettingID WL_PurgingEnabled                                             = new SettingID("WL_PURGING_ENABLED");
    /// <summary>
    /// Purging has several switches: general, manual, by COMMON_SETTS, by INDI_SETTS and for all
    /// folders, plus a day count and a do-not-purge-attached-documents flag. Each is its own key,
    /// and this class defines no rule for combining them.
    /// </summary>
    public static SettingID WL_PurgeManuallyEnabled                                       = new SettingID("WL_PURGE_MANUALLY_ENABLED");
    public static SettingID WL_PurgeByCommonSetts                                         = new SettingID("WL_PURGE_BY_COMMON_SETTS");
    public static SettingID WL_PurgeByIndiSetts                                           = new SettingID("WL_PURGE_BY_INDI_SETTS");
    public static SettingID WL_PurgingAllFoldersEnable                                    = new SettingID("WL_PURGING_ALL_FOLDERS_ENABLE");
    public static SettingID WL_PurgingDays                                                = new SettingID("WL_PURGING_DAYS");
    public static SettingID WL_DoNotPurgeAttachedDocuments                                = new SettingID("WL_DO_NOT_PURGE_ATTACHED_DOCUMENTS");

    /// <summary>
    /// The archive folder and the backup folder each get a folder flag, a day count and a KEEP_DOCS
    /// flag, beside the general WL_PURGING_DAYS. Each location therefore has its own day count key.
    /// </summary>
    public static SettingID WL_PurgeArchiveFolder                                         = new SettingID("WL_PURGE_ARCHIVE_FOLDER");
    public static SettingID WL_PurgeArchiveDays                                           = new SettingID("WL_PURGE_ARCHIVE_DAYS");
    public static SettingID WL_PurgeArchiveKeepDocs                                       = new SettingID("WL_PURGE_ARCHIVE_KEEP_DOCS");

    public static SettingID WL_PurgeBackupFolder                                          = new SettingID("WL_PURGE_BACKUP_FOLDER");
    public static SettingID WL_PurgeBackupDays                                            = new SettingID("WL_PURGE_BACKUP_DAYS");
    public static SettingID WL_PurgeBackupKeepDocs                                        = new SettingID("WL_PURGE_BACKUP_KEEP_DOCS");

    /// <summary>
    /// The auto-send flag and its minutes value are separate keys. No minimum or maximum for the
    /// minutes is declared here.
    /// </summary>
    public static SettingID WL_AutoSendEnabled                                            = new SettingID("WL_AUTO_SEND_ENABLED");
    public static SettingID WL_AutoSendMinutes                                            = new SettingID("WL_AUTO_SEND_MINUTES");

    /// <summary>
    /// Mail and FTP profile lists are both WL_ keys, but only FTP has a single active-profile key
    /// here. The active mail profile is chosen per context through the MANDEL_, WHEN_DICT_FINISHED
    /// and WHEN_DOWNLOADED keys.
    /// </summary>
    public static SettingID WL_EMailProfiles                                              = new SettingID("WL_EMAIL_PROFILES");
    public static SettingID WL_FTPProfiles                                                = new SettingID("WL_FTP_PROFILES");
    public static SettingID WL_FTPActiveProfileID                                         = new SettingID("WL_FTP_ACTIVE_PROFILE_ID");

    /// <summary>
    /// Dial-up uses a use flag, a profile name, and separate confirmations before connecting and
    /// before disconnecting. All four are independent texts.
    /// </summary>
    public static SettingID WL_DialUpUseDialUp                                            = new SettingID("WL_DIALUP_USE_DIALUP");
    public static SettingID WL_DialUpProfileName                                          = new SettingID("WL_DIALUP_PROFILE_NAME");
    public static SettingID WL_DialUpConfirmBeforeConnecting                              = new SettingID("WL_DIALUP_CONFIRM_BEFORE_CONNECTING");
    public static SettingID WL_DialUpConfirmBeforeDisconnecting                           = new SettingID("WL_DIALUP_CONFIRM_BEFORE_DISCONNECTING");


    public static SettingID WL_DeleteToRecycleBin                                         = new SettingID("WL_DELETE_TO_RECYCLE_BIN");
    public static SettingID WL_AutoResolveFilenameConflicts                               = new SettingID("WL_AUTO_RESOLVE_FILENAME_CONFLICTS");
    /// <summary>
    /// The Typist fields map to keys that say TRANSCRIPTIONIST instead, so those keys must be
    /// copied exactly. Delete and rename rights are split by role here, and the later pair splits
    /// deletion again by scope, ALL or ONLY_OWN.
    /// </summary>
    public static SettingID WL_AllowTypistToDeleteDictManually                            = new SettingID("WL_ALLOW_TRANSCRIPTIONIST_TO_DELETE_MANUALLY");
    public static SettingID WL_AllowTypistToRenameDictManually                            = new SettingID("WL_ALLOW_TRANSCRIPTIONIST_TO_RENAME_MANUALLY");
    public static SettingID WL_AllowAuthorToDeleteDictManually                            = new SettingID("WL_ALLOW_AUTHOR_TO_DELETE_MANUALLY");
    public static SettingID WL_AllowAuthorToRenameDictManually                            = new SettingID("WL_ALLOW_AUTHOR_TO_RENAME_MANUALLY");
    public static SettingID WL_AllowToDeleteDictManuallyAll                               = new SettingID("WL_ALLOW_TO_DELETE_DICT_MANUALLY_ALL");
    public static SettingID WL_AllowToDeleteDictManuallyOnlyOwn                           = new SettingID("WL_ALLOW_TO_DELETE_DICT_MANUALLY_ONLY_OWN");
    
    /// <summary>
    /// Modify rights come in prohibit and allow forms, for sound files and for all files, and for
    /// own files. Each is a separate key, and nothing here decides which one applies when they
    /// disagree.
    /// </summary>
    public static SettingID WL_AllowToModifyAllDict                                       = new SettingID("WL_ALLOW_TO_MODIFY_ALL_DICT");

    public static SettingID WL_ProhibitToModifySoundFile                                  = new SettingID("WL_PROHIBIT_TO_MODIFY_SOUND_FILE");
    public static SettingID WL_ProhibitToModifyAllFile                                    = new SettingID("WL_PROHIBIT_TO_MODIFY_ALL_FILE");

    public static SettingID WL_AllowToModifyOwnSoundFile                                  = new SettingID("WL_ALLOW_TO_MODIFY_OWN_SOUND_FILE");
    public static SettingID WL_AllowToModifyAllOwnFile                                    = new SettingID("WL_ALLOW_TO_MODIFY_ALL_OWN_FILE");

    /// <summary>
    /// The field says Dictations while the key ends DICTATION_FILE. The string is kept as written
    /// whatever the field is called.
    /// </summary>
    public static SettingID WL_AllowTakeOverDictations                                    = new SettingID("WL_ALLOW_TAKE_OVER_DICTATION_FILE");
    
    public static SettingID WL_WorklistVisibleWhenDictateTranscribeAppActive              = new SettingID("WL_WORKLIST_VISIBLE_WHEN_DICTATE_TRANSCRIBE_APP_ACTIVE");
    public static SettingID WL_ShowAppWhenDPMConnected                                    = new SettingID("WL_SHOW_APP_WHEN_DPM_CONNECTED");
    /// <summary>
    /// Dragging to the outside and dragging in from the outside are different keys: this one and
    /// WL_DRAG_DROP_DICT_FROM_OUTSIDE_ENFORCE_STATE_CHANGE two lines below.
    /// </summary>
    public static SettingID WL_DragDropDictOutsideWithMetadata                            = new SettingID("WL_DRAG_DROP_DICT_OUTSIDE_WITH_METADATA");

    public static SettingID WL_DragDropDictFromOutsideEnforceStateChange                  = new SettingID("WL_DRAG_DROP_DICT_FROM_OUTSIDE_ENFORCE_STATE_CHANGE");

    /// <summary>
    /// The field name uses Positions while the key uses the singular POSITION. The key string is
    /// the one passed to SettingID.
    /// </summary>
    public static SettingID WL_AutomaticallyResetDictationPositionsWhenChangingDictationState = new SettingID("WL_AUTOMATICALLY_RESET_DICTATION_POSITION_WHEN_CHANGING_DICTATION_STATE");

    public static SettingID WL_ShowAppWhenFinishingOrSuspendingTranscription               = new SettingID("WL_SHOW_APP_WHEN_FINISHING_OR_SUSPENDING_TRANSCRIPTION");
    public static SettingID WL_ShowAppWhenFinishingOrSuspendingRecording                  = new SettingID("WL_SHOW_APP_WHEN_FINISHING_OR_SUSPENDING_RECORDING");
    public static SettingID WL_CloseAppWhenClickingX                                      = new SettingID("WL_CLOSE_APP_WHEN_CLICKING_X");
    public static SettingID WL_CarouselUserPhotosFolder                                   = new SettingID("WL_CAROUSEL_USER_PHOTOS_FOLDER");

    public static SettingID WL_UseSoftwareRendererForWPF                                  = new SettingID("WL_USE_SOFTWARE_RENDERER_FOR_WPF");

    /// <summary>
    /// Auto-startup uses a use flag, a delay flag and a delay in seconds. The seconds value is a
    /// separate key from the delay flag that governs it.
    /// </summary>
    public static SettingID WL_StartupUseAutoStartup                                      = new SettingID("WL_STARTUP_USE_AUTO_STARTUP");
    public static SettingID WL_StartupDelayAutoStartup                                    = new SettingID("WL_STARTUP_DELAY_AUTO_STARTUP");
    public static SettingID WL_StartupDelaySeconds                                        = new SettingID("WL_STARTUP_DELAY_SECONDS");
    public static SettingID WL_StartupAutomaticallyCreateNewDictation                     = new SettingID("WL_STARTUP_AUTOMATICALLY_CREATE_NEW_DICTATION");
    public static SettingID WL_StartupNewUserWizard                                       = new SettingID("WL_STARTUP_NEW_USER_WIZARD");
    public static SettingID WL_StartupHiddenMode                                          = new SettingID("WL_STARTUP_HIDDEN_MODE");
    public static SettingID WL_StartupAutoLoadedFolder                                    = new SettingID("WL_STARTUP_AUTO_LOADED_FOLDER");
    public static SettingID WL_StartupDisableRedemption                                   = new SettingID("WL_STARTUP_DISABLE_REDEMPTION");

    /// <summary>
    /// Column order, hidden column IDs and the edit-in-column flag are the list-column counterparts
    /// of DICT_DICT_PROPS_ORDER and DICT_HIDDEN_DICT_PROP_IDS. Each holds its own value.
    /// </summary>
    public static SettingID WL_DictationListColumnsOrder                                  = new SettingID("WL_DICTATION_LIST_COLUMNS_ORDER");
    public static SettingID WL_HiddenDictationListColumnIDs                               = new SettingID("WL_HIDDEN_DICTATION_LIST_COLUMN_IDS");
    public static SettingID WL_DictationListColumnEditPropertiesEnabled                   = new SettingID("WL_DICTATION_LIST_COLUMN_EDIT_PROPERTIES_ENABLED"); 

    public static SettingID WL_Filters                                                    = new SettingID("WL_FILTERS");
    /// <summary>
    /// The lock key carries a trailing _SETTING that its field name leaves out.
    /// </summary>
    public static SettingID WL_FiltersLock                                                = new SettingID("WL_FILTERS_LOCK_SETTING");

    /// <summary>
    /// Archiving to an external folder uses a copy flag, the folder path, a rename flag and a
    /// decrypt flag. The rename key adds TO_DOC, which the field name does not have.
    /// </summary>
    public static SettingID WL_Archive_CopyAttachDocumentToExternalFolder                 = new SettingID("WL_ARCHIVE_COPY_ATTACHED_DOCUMENT_TO_EXTERNAL_FOLDER");
    public static SettingID WL_Archive_ExternalFolderPath                                 = new SettingID("WL_ARCHIVE_EXTERNAL_FOLDER_PATH");
    public static SettingID WL_Archive_RenameCopiedDocumentIfRtf                          = new SettingID("WL_ARCHIVE_RENAME_COPIED_DOCUMENT_TO_DOC_IF_RTF");
    public static SettingID WL_Archive_DecryptEncryptedDocument                           = new SettingID("WL_ARCHIVE_DECRYPT_ENCRYPTED_DOCUMENT");

    /// <summary>
    /// Each warning has its own display key, such as the archive visibility, local work and M4A
    /// ones below. Switching one off does not touch the others.
    /// </summary>
    public static SettingID WL_UseSrForNewDictationCommand                                = new SettingID("WL_USE_SR_FOR_NEW_DICTATION_COMMAND");
    public static SettingID WL_DisplayArchiveFolderVisibilityWarning                      = new SettingID("WL_DISPLAY_ARCHIVE_FOLDER_VISIBILIT_WARNING");
    public static SettingID WL_DisplayLocalWorkWarningAtClose                             = new SettingID("WL_DISPLAY_LOCAL_WORK_WARNING_AT_CLOSE");
    public static SettingID WL_DisplayM4aRecordingNotSupportedWarning                     = new SettingID("WL_DISPLAY_M4A_RECORDING_NOT_SUPPORTED_WARNING");
    public static SettingID WL_LanguageSettings                                           = new SettingID("WL_LANGUAGE_SETTINGS");
    public static SettingID WL_DragonCommandBindings                                      = new SettingID("WL_DRAGON_COMMAND_BINDINGS");

    public static SettingID WL_DoNotShowRecoveryLicenseInfoAgain                          = new SettingID("WL_DO_NOT_SHOW_RECOVERY_LICENSE_INFO_AGAIN");

    /// <summary>
    /// Toolbar item visibility has one key per edition text, STANDARD, PRO and ENTERPRISE, beside a
    /// single display-text flag shared by all three.
    /// </summary>
    public static SettingID WL_ToolbarDisplayToolbarItemText                              = new SettingID("WL_TOOLBAR_DISPLAY_TOOLBAR_ITEM_TEXT");
    public static SettingID WL_ToolbarItemsVisibilityStandard                             = new SettingID("WL_TOOLBAR_ITEMS_VISIBILITY_STANDARD");
    public static SettingID WL_ToolbarItemsVisibilityPro                                  = new SettingID("WL_TOOLBAR_ITEMS_VISIBILITY_PRO");
    public static SettingID WL_ToolbarItemsVisibilityEnterprise                           = new SettingID("WL_TOOLBAR_ITEMS_VISIBILITY_ENTERPRISE");

    /// <summary>
    /// Log level and log folder each pair an _ENABLED flag with the value it switches. The four
    /// keys are independent of each other.
    /// </summary>
    public static SettingID WL_CustomLogLevelEnabled                                      = new SettingID("WL_CUSTOM_LOG_LEVEL_ENABLED");
    public static SettingID WL_CustomLogLevel                                             = new SettingID("WL_CUSTOM_LOG_LEVEL");
    public static SettingID WL_CustomLogFolderPathEnabled                                 = new SettingID("WL_CUSTOM_LOG_FOLDER_PATH_ENABLED");
    public static SettingID WL_CustomLogFolderPath                                        = new SettingID("WL_CUSTOM_LOG_FOLDER_PATH");

    //  Level Identifier default values must have a prefix: "UPD_"
    public static SettingID UPD_CheckAutoForSpeechexecEnabled                             = new SettingID("UPD_CHECK_AUTO_FOR_SPEECHEXEC_ENABLED");
    /// <summary>
    /// Update checks are split by target, SPEECHEXEC and DPM. Each target has an automatic flag, a
    /// day count and a check-now flag.
    /// </summary>
    public static SettingID UPD_CheckAutoForSpeechexecDays                                = new SettingID("UPD_CHECK_AUTO_FOR_SPEECHEXEC_DAYS");
    public static SettingID UPD_CheckNowForSpeechexecEnabled                              = new SettingID("UPD_CHECK_NOW_FOR_SPEECHEXEC_ENABLED");
    public static SettingID UPD_CheckAutoForDPMEnabled                                    = new SettingID("UPD_CHECK_AUTO_FOR_DPM_ENABLED");
    public static SettingID UPD_CheckAutoForDPMDays                                       = new SettingID("UPD_CHECK_AUTO_FOR_DPM_DAYS");
    public static SettingID UPD_CheckNowForDPMEnabled                                     = new SettingID("UPD_CHECK_NOW_FOR_DPM_ENABLED");

    /// <summary>
    /// These UPD_ proxy keys are separate from the WL_PROXY_ keys below. The two proxy groups share
    /// no key text.
    /// </summary>
    public static SettingID UPD_UseProxyEnabled                                           = new SettingID("UPD_USE_PROXY_ENABLED");
    public static SettingID UPD_ProxyAddress                                              = new SettingID("UPD_PROXY_ADDRESS");
    public static SettingID UPD_ProxyPort                                                 = new SettingID("UPD_PROXY_PORT");

    /// <summary>
    /// Proxy of the program's own web access (061's InternetSettingsPage): the ProxyMode as an int,
    /// server and port, and the custom authentication with its encrypted user name and password.
    /// </summary>
    public static SettingID WL_Proxy_Mode                                                 = new SettingID("WL_PROXY_MODE");
    public static SettingID WL_Proxy_Address                                              = new SettingID("WL_PROXY_ADDRESS");
    public static SettingID WL_Proxy_Port                                                 = new SettingID("WL_PROXY_PORT");
    public static SettingID WL_Proxy_Auth_UseCustomProxyAuthentication                    = new SettingID("WL_PROXY_AUTH_USE_CUSTOM_PROXY_AUTHENTICATION");
    public static SettingID WL_Proxy_Auth_Username                                        = new SettingID("WL_PROXY_AUTH_USERNAME");
    public static SettingID WL_Proxy_Auth_Password                                        = new SettingID("WL_PROXY_AUTH_PASSWORD");

    //  Level Identifier default values must have a prefix: "DPM_"  
    public static SettingID DPM_AutoDownloadEnabled                                       = new SettingID("DPM_AUTO_DOWNLOAD_ENABLED");
    /// <summary>
    /// Automatic download, manual download and progress display are three flags. The class does not
    /// make automatic and manual exclusive.
    /// </summary>
    public static SettingID DPM_ManualDownloadEnabled                                     = new SettingID("DPM_MANUAL_DOWNLOAD_ENABLED");
    public static SettingID DPM_ShowDownloadProgress                                      = new SettingID("DPM_SHOW_DOWNLOAD_PROGRESS");

    /// <summary>
    /// The audio notification flag and sound file sit with the size-limit flag and maximum size
    /// below. Each pair is a flag followed by the value it switches, under separate keys.
    /// </summary>
    public static SettingID DPM_AudioNotifEnabled                                         = new SettingID("DPM_AUDIO_NOTIF_ENABLED");
    public static SettingID DPM_AudioNotifSoundfile                                       = new SettingID("DPM_AUDIO_NOTIF_SOUNDFILE");

    public static SettingID DPM_UseFileSizeLimitDuringDownload                            = new SettingID("DPM_USE_FILE_SIZE_LIMIT_DURING_DOWNLOAD");
    public static SettingID DPM_MaxFileSizeDuringDownload                                 = new SettingID("DPM_MAX_FILE_SIZE_DURING_DOWNLOAD");

    /// <summary>
    /// Path assignment has automatic and manual flags, plus the manual path and a
    /// delete-from-manual-path flag. Which flag wins if both are set is not fixed here.
    /// </summary>
    public static SettingID DPM_AssignPathAutomaticallyEnabled                            = new SettingID("DPM_ASSIGN_PATH_AUTOMATICALLY_ENABLED");
    public static SettingID DPM_AssignPathManuallyEnabled                                 = new SettingID("DPM_ASSIGN_PATH_MANUALLY_ENABLED");
    public static SettingID DPM_ManuallyAssignedPath                                      = new SettingID("DPM_MANUALLY_ASSIGNED_PATH");
    public static SettingID DPM_DeleteFilesFromManualPath                                 = new SettingID("DPM_DELETE_FILES_FROM_MANUAL_PATH");

    public static SettingID DPM_DeviceType                                                = new SettingID("DPM_DEVICE_TYPE");
    public static SettingID DPM_SynchronizeTimeEnabled                                    = new SettingID("DPM_SYNCHRONIZE_TIME_ENABLED");
    public static SettingID DPM_LoadDPMSettingsAutomatically                              = new SettingID("DPM_LOAD_DPM_SETTINGS_AUTOMATICALLY");
    public static SettingID DPM_StartExternalAppAfterDownloadEnabled                      = new SettingID("DPM_START_EXTERNAL_APP_AFTER_DOWNLOAD_ENABLED");
    public static SettingID DPM_StartExternalAppPath                                      = new SettingID("DPM_START_EXTERNAL_APP_PATH");
    /// <summary>
    /// This key reads DPM_START_EXTERNAL_COMMAND_LINE and leaves out the APP that both the field
    /// name and the path key on the line above contain.
    /// </summary>
    public static SettingID DPM_StartExternalAppCommandLine                               = new SettingID("DPM_START_EXTERNAL_COMMAND_LINE");

    /// <summary>
    /// Among the button keys, the config, wizard, import, export, PIN and PUK keys repeat DPM_
    /// after the prefix (DPM_DPM_...). The transfer and reset keys do not, and only the config and
    /// wizard fields show the doubled word in their names.
    /// </summary>
    public static SettingID DPM_DPMConfigButtonEnabled                                    = new SettingID("DPM_DPM_CONFIG_BUTTON_ENABLED");
    public static SettingID DPM_DPMWizardButtonEnabled                                    = new SettingID("DPM_DPM_WIZARD_BUTTON_ENABLED");
    public static SettingID DPM_ImportButtonEnabled                                       = new SettingID("DPM_DPM_IMPORT_BUTTON_ENABLED");
    public static SettingID DPM_ExportButtonEnabled                                       = new SettingID("DPM_DPM_EXPORT_BUTTON_ENABLED");
    public static SettingID DPM_TransferFromDPMButtonEnabled                              = new SettingID("DPM_TRANSFER_FROM_DPM_BUTTON_ENABLED");
    public static SettingID DPM_TransferToDPMButtonEnabled                                = new SettingID("DPM_TRANSFER_TO_DPM_BUTTON_ENABLED");
    public static SettingID DPM_ResetDeviceEnabled                                        = new SettingID("DPM_RESET_DEVICE_ENABLED");
    public static SettingID DPM_PINCodeButtonEnabled                                      = new SettingID("DPM_DPM_PIN_CODE_BUTTON_ENABLED");
    public static SettingID DPM_PUKCodeButtonEnabled                                      = new SettingID("DPM_DPM_PUK_CODE_BUTTON_ENABLED");

    /// <summary>
    /// The key stops at DPM_CREATE_DICTATION_PROPERTIES, without the AfterDownload that ends the
    /// field name.
    /// </summary>
    public static SettingID DPM_CreateDictationPropertiesAfterDownload                    = new SettingID("DPM_CREATE_DICTATION_PROPERTIES");
    /// <summary>
    /// From here to the enforce-pending key, the DPM_ fields map to DICT_ keys, so by text they
    /// fall among the DICT_ settings. The variants ending _AUTH, _TRAN or _TRANS are separate keys.
    /// </summary>
    public static SettingID DPM_DispDictPropDialogAfterDPMDownloadAuth                    = new SettingID("DICT_DISP_DICT_PROP_DIALOG_AFTER_DPM_DOWNLOAD_AUTH");
    public static SettingID DPM_DispDictPropDialogAfterDPMDownloadTran                    = new SettingID("DICT_DISP_DICT_PROP_DIALOG_AFTER_DPM_DOWNLOAD_TRAN");

    public static SettingID DPM_EncryptAfterDPMDownloadAuth                               = new SettingID("DICT_ENCRYPT_AFTER_DPM_DOWNLOAD_AUTH");
    public static SettingID DPM_EncryptAfterDPMDownloadTrans                              = new SettingID("DICT_ENCRYPT_AFTER_DPM_DOWNLOAD_TRANS");

    /// <summary>
    /// This key is the bare DICT_BACKUP_WHEN_DICT_FINISHED text. Dict_BackupWhenDictFinished above
    /// uses a longer string, so the two fields do not share a key.
    /// </summary>
    public static SettingID DPM_BackupAfterDownload                                       = new SettingID("DICT_BACKUP_WHEN_DICT_FINISHED");

    public static SettingID DPM_EnforceTranPendingStateForDPMDownloadedFiles              = new SettingID("DICT_ENFORCE_TRAN_PENDING_STATE_FOR_DPM_DOWNLOADED_FILES");

    /// <summary>
    /// These three renaming keys parallel the DICT_RENAME_NEW_DICT_FILENAME_ trio and are looked up
    /// independently. They hold their own property list and separator.
    /// </summary>
    public static SettingID DPM_RenameDownloadedDictFilenameUsingDictProps                = new SettingID("DPM_RENAME_DOWNLOADED_DICT_FILENAME_USING_DICT_PROPS");
    public static SettingID DPM_RenameDownloadedDictFilenameDictPropIDs                   = new SettingID("DPM_RENAME_DOWNLOADED_DICT_FILENAME_DICT_PROP_IDS");
    public static SettingID DPM_RenameDownloadedDictFilenameSeparator                     = new SettingID("DPM_RENAME_DOWNLOADED_DICT_FILENAME_SEPARATOR");

    /// <summary>
    /// Keys in this delivery group end in WHEN_DOWNLOADED while the fields end in AfterDownload.
    /// The group mirrors the six finish-time delivery keys one for one.
    /// </summary>
    public static SettingID DPM_SendByMailAfterDownload                                   = new SettingID("DPM_SEND_BY_MAIL_WHEN_DOWNLOADED");
    public static SettingID DPM_ActiveMailProfileIDAfterDownload                          = new SettingID("DPM_ACTIVE_MAIL_PROFILE_ID_WHEN_DOWNLOADED");
    public static SettingID DPM_AlwaysDisplayMailDialogAfterDownload                      = new SettingID("DPM_ALWAYS_DISPLAY_MAIL_DIALOG_WHEN_DOWNLOADED");
    public static SettingID DPM_MailContentsXMLAfterDownload                              = new SettingID("DPM_MAIL_CONTENTS_XML_WHEN_DOWNLOADED");
    public static SettingID DPM_SendByFTPAfterDownload                                    = new SettingID("DPM_SEND_BY_FTP_WHEN_DOWNLOADED");
    public static SettingID DPM_RemoveSuccessfulDeliveriesAfterDownload                   = new SettingID("DPM_REMOVE_SUCCESSFUL_DELIVERIES_WHEN_DOWNLOADED");

    /// <summary>
    /// SR after download has an on flag and a criteria flag, then the criteria as two keys: a
    /// property and a value. The criteria are not packed into one combined string here.
    /// </summary>
    public static SettingID DPM_SrEnabledAfterDownload                                    = new SettingID("DPM_SR_ENABLED_AFTER_DPM_DOWNLOAD");
    public static SettingID DPM_SrAfterDownloadCriteriaEnabled                            = new SettingID("DPM_SR_AFTER_DPM_DOWNLOAD_CRITERIA_ENABLED");
    public static SettingID DPM_SrAfterDownloadCriteriaProperty                           = new SettingID("DPM_SR_AFTER_DPM_DOWNLOAD_CRITERIA_PROPERTY");
    public static SettingID DPM_SrAfterDownloadCriteriaValue                              = new SettingID("DPM_SR_AFTER_DPM_DOWNLOAD_CRITERIA_VALUE");

    public static SettingID DPM_KeepSourceSubfolderStructure                              = new SettingID("DPM_KEEP_SOURCE_SUBFOLDER_STRUCTURE");


    /// <summary>
    /// Its key starts with DPM3_, not DPM_, though the field keeps the DPM_ prefix.
    /// </summary>
    public static SettingID DPM_DPM3WarningDoNotShowAgain                                 = new SettingID("DPM3_WARNING_DO_NOT_SHOW_AGAIN");

    //  Level Identifier default values must have a prefix of "SPAIR_"
    public static SettingID SpeechAir_AutoDownloadEnabled                                 = new SettingID("SPAIR_AUTO_DOWNLOAD_ENABLED");
    /// <summary>
    /// The SPAIR_ group keeps its own backup key, SPAIR_BACKUP_WHEN_DICT_FINISHED, which differs
    /// from both DICT_ backup texts and is therefore looked up on its own.
    /// </summary>
    public static SettingID SpeechAir_ManualDownloadEnabled                               = new SettingID("SPAIR_MANUAL_DOWNLOAD_ENABLED");
    public static SettingID SpeechAir_DeleteFilesAfterDownload                            = new SettingID("SPAIR_DELETE_FILES_AFTER_DOWNLOAD");
    public static SettingID SpeechAir_DispDictPropDialogAfterDownload                     = new SettingID("SPAIR_DISP_DICT_PROP_DIALOG_AFTER_DOWNLOAD");
    public static SettingID SpeechAir_EnforceTranPendingStateForDownloadedFiles           = new SettingID("SPAIR_ENFORCE_TRAN_PENDING_STATE_FOR_DOWNLOADED_FILES");
    public static SettingID SpeechAir_BackupAfterDownload                                 = new SettingID("SPAIR_BACKUP_WHEN_DICT_FINISHED");
    /// <summary>
    /// The download filter uses a type key and an author match value key. The match value is stored
    /// apart from the type it belongs to.
    /// </summary>
    public static SettingID SpeechAir_DownloadFilterType                                  = new SettingID("SPAIR_DOWNLOAD_FILTER_TYPE");
    public static SettingID SpeechAir_DownloadFilterAuthorMatchValue                      = new SettingID("SPAIR_DOWNLOAD_FILTER_AUTHOR_MATCH_VALUE");
    public static SettingID SpeechAir_SpeechAirWizardButtonEnabled                        = new SettingID("SPAIR_SPAIR_WIZARD_BUTTON_ENABLED");
    public static SettingID SpeechAir_SpeechAirManagementButtonEnabled                    = new SettingID("SPAIR_SPAIR_MANAGEMENT_BUTTON_ENABLED");
    public static SettingID SpeechAir_TargetLocationForDownload                           = new SettingID("SPAIR_TARGET_LOCATION_FOR_DOWNLOAD");

    //  Level Identifier default values must have a prefix of "SPONE_"
    public static SettingID SpeechOne_SpeechOneWizardButtonEnabled                        = new SettingID("SPONE_SPONE_WIZARD_BUTTON_ENABLED");
    /// <summary>
    /// The SPONE_ keys repeat their prefix inside the text (SPONE_SPONE_...), as the SPAIR_SPAIR_
    /// button keys just above do.
    /// </summary>
    public static SettingID SpeechOne_SpeechOneResetButtonEnabled                         = new SettingID("SPONE_SPONE_RESET_BUTTON_ENABLED");

    //  Level Identifier default values must have a prefix: "PR_"
    public static SettingID PR_PlayerUIMode                                               = new SettingID("PR_PLAYER_UI_MODE");
    /// <summary>
    /// The PR_ keys hold the UI mode, always-on-top, labels, instruction and index-marker switches,
    /// the temp-path flag, the devices and the title bar options. Each is a separate text.
    /// </summary>
    public static SettingID PR_PlayerAlwaysOnTop                                          = new SettingID("PR_PLAYER_ALWAYS_ON_TOP");
    public static SettingID PR_UserLabelsEnabled                                          = new SettingID("PR_USER_LABELS_ENABLED");
    public static SettingID PR_UserLabelIDs                                               = new SettingID("PR_USER_LABEL_IDS");
    public static SettingID PR_SpokenInstructionsEnabled                                  = new SettingID("PR_SPOKEN_INSTRUCTIONS_ENABLED");
    public static SettingID PR_CreateIndexMarkerEnabled                                   = new SettingID("PR_CREATE_INDEX_MARKER_ENABLED");
    public static SettingID PR_SpecialInstructionsEnabled                                 = new SettingID("PR_SPECIAL_INSTRUCTIONS_ENABLED");
    public static SettingID PR_UseTempPathForDictationEnabled                             = new SettingID("PR_USE_TEMP_PATH_FOR_DICTATION_ENABLED");
    /// <summary>
    /// Playback and recording devices use separate keys, so each can name a different device.
    /// </summary>
    public static SettingID PR_PlaybackDevice                                             = new SettingID("PR_PLAYBACK_DEVICE");
    public static SettingID PR_RecordingDevice                                            = new SettingID("PR_RECORDING_DEVICE");
    public static SettingID PR_CHK_PlayUnwantedQuality                                    = new SettingID("PR_CHK_PLAY_UNWANTED_QUALITY");
    public static SettingID PR_AdditionalInfoInTitleBar                                   = new SettingID("PR_ADDITIONAL_INFO_IN_TITLE_BAR");
    /// <summary>
    /// The key writes TITLE_BAR with an underscore where the field writes Titlebar. The title-bar
    /// info key on the line above follows the same form.
    /// </summary>
    public static SettingID PR_TitlebarInCompactMode                                      = new SettingID("PR_TITLE_BAR_IN_COMPACT_MODE");
    
    public static SettingID PR_SpecialInstructionToolsDisplayed                           = new SettingID("PR_SPECIAL_INSTRUCTION_TOOLS_DISPLAYED");
    public static SettingID PR_SpokenInstructionToolsDisplayed                            = new SettingID("PR_SPOKEN_INSTRUCTION_TOOLS_DISPLAYED");
    public static SettingID PR_EditToolsDisplayed                                         = new SettingID("PR_EDIT_TOOLS_DISPLAYED");
    
    public static SettingID PR_ForceAppendMode                                            = new SettingID("PR_FORCE_APPEND_MODE");
    public static SettingID PR_DisplaySpeechOneRecStbyWarning                             = new SettingID("PR_DISPLAY_SPEECHONE_RECSTBY_WARNING");
    public static SettingID PR_DestinationFolderVisible                                   = new SettingID("PR_DESTINATION_FOLDER_VISIBLE");

    //  Level Identifier default values must have a prefix of some other constant
    public static SettingID FootC_VECWarningDoNotShowAgain                                = new SettingID("FOOTC_VEC_WARNING_DO_NOT_SHOW_AGAIN"); 
    
    /// <summary>
    /// Keys under this heading use several prefixes, FOOTC_, SPEECHM_ and SPMIKE2_, rather than one
    /// shared prefix.
    /// </summary>
    public static SettingID SpeechM_EnableCMDForSpokenInstruction                         = new SettingID("SPEECHM_ENABLE_CMD_FOR_SPOKEN_INSTRUCTION");
    public static SettingID SpeechM_EOLDoubleClickForPriority                             = new SettingID("SPEECHM_EOL_DOUBLE_CLICK_FOR_PRIORITY");
    public static SettingID SpeechM_RECButtonCreateNewDictation                           = new SettingID("SPEECHM_REC_BUTTON_CREATE_NEW_DICTATION");
    public static SettingID SpeechM_PremiumAutoStopAfterPutOnDesk                         = new SettingID("SPEECHM_PREMIUM_AUTO_STOP_AFTER_PUT_ON_DESK");
    /// <summary>
    /// This key starts with SPMIKE2_, not SPEECHM_, though its field shares the SpeechM_ prefix
    /// with the lines above.
    /// </summary>
    public static SettingID SpeechM_SpeechMike2WarningDoNotShowAgain                      = new SettingID("SPMIKE2_WARNING_DO_NOT_SHOW_AGAIN");

    //  Level Identifier default values must have a prefix of "BARCODE_"
    public static SettingID BarCode_ConfirmScan                                           = new SettingID("BARCODE_CONFIRM_SCAN");
    /// <summary>
    /// Confirming scans, event-triggered scanning and the scan-to property ID list are three
    /// independent keys. The property ID for creating or opening a dictation below is yet another
    /// key.
    /// </summary>
    public static SettingID BarCode_EnableEventTriggeredScan                              = new SettingID("BARCODE_ENABLE_EVENT_TRIGGERED_SCAN");
    public static SettingID BarCode_ScanToPropertyIDs                                     = new SettingID("BARCODE_SCAN_TO_PROPERTY_IDS");

    public static SettingID BarCode_CreateOrOpenDictationWithPropertyID                   = new SettingID("BARCODE_CREATE_OR_OPEN_DICTATION_WITH_PROPERTY_ID");

    /// <summary>
    /// Do nothing, open, open-or-create and create are four separate keys, and the class does not
    /// make them exclusive. The two confirm keys below pair only with open and create; there is
    /// none for open-or-create.
    /// </summary>
    public static SettingID BarCode_DoNothingWithScannedBarcode                           = new SettingID("BARCODE_DO_NOTHING_WITH_SCANNED_BARCODE");
    public static SettingID BarCode_OpenDictationWithScannedBarcode                       = new SettingID("BARCODE_OPEN_DICTATION_WITH_SCANNED_BARCODE");
    public static SettingID BarCode_OpenOrCreateDictationWithScannedBarcode               = new SettingID("BARCODE_OPEN_OR_CREATE_DICTATION_WITH_SCANNED_BARCODE");
    public static SettingID BarCode_CreateDictationWithScannedBarcode                     = new SettingID("BARCODE_CREATE_DICTATION_WITH_SCANNED_BARCODE");

    public static SettingID BarCode_ConfirmOpenDictationWithScannedBarcode                = new SettingID("BARCODE_CONFIRM_OPEN_DICTATION_WITH_SCANNED_BARCODE");
    public static SettingID BarCode_ConfirmCreateDictationWithScannedBarcode              = new SettingID("BARCODE_CONFIRM_CREATE_DICTATION_WITH_SCANNED_BARCODE");


    /// <summary>
    /// License server keys appear in two places: these WL_ ones and the ENTERPRISE_LICENSE_SERVER_
    /// ones below. Each is a distinct text.
    /// </summary>
    public static SettingID WL_LicenseServer                                              = new SettingID("WL_LICENSE_SERVER");
    public static SettingID WL_UseLicenseServer                                           = new SettingID("WL_USE_LICENSE_SERVER");

    /// <summary>
    /// The backend and license server each have a single _ADDRESS key in the fields ending Old,
    /// plus separate _NAME and _PORT keys. The backend address key also lacks the BACKEND word that
    /// its name and port keys carry. All six are independent texts.
    /// </summary>
    public static SettingID Enterprise_BackendServerAddressOld                            = new SettingID("ENTERPRISE_SERVER_ADDRESS");
    public static SettingID Enterprise_BackendServerName                                  = new SettingID("ENTERPRISE_BACKEND_SERVER_NAME");
    public static SettingID Enterprise_BackendServerPort                                  = new SettingID("ENTERPRISE_BACKEND_SERVER_PORT");
    public static SettingID Enterprise_LicenseServerAddressOld                            = new SettingID("ENTERPRISE_LICENSE_SERVER_ADDRESS");
    public static SettingID Enterprise_LicenseServerName                                  = new SettingID("ENTERPRISE_LICENSE_SERVER_NAME");
    public static SettingID Enterprise_LicenseServerPort                                  = new SettingID("ENTERPRISE_LICENSE_SERVER_PORT");
    /// <summary>
    /// The waiting list has an enabled flag, a folder, an auto-start flag and an own-only flag for
    /// auto-start. The own-only key is separate from the auto-start key it narrows.
    /// </summary>
    public static SettingID Enterprise_System_Variables                                   = new SettingID("ENTERPRISE_SYSTEM_VARIABLES");
    public static SettingID Enterprise_WaitingListEnabled                                 = new SettingID("ENTERPRISE_WAITING_LIST_ENABLED");
    public static SettingID Enterprise_WaitingListFolder                                  = new SettingID("ENTERPRISE_WAITING_LIST_FOLDER");
    public static SettingID Enterprise_WaitingListAutomaticallyStartNewDictation          = new SettingID("ENTERPRISE_WAITING_LIST_AUTOMATICALLY_START_NEW_DICTATION");
    public static SettingID Enterprise_WaitingListAutomaticallyStartNewDictationOwnOnly   = new SettingID("ENTERPRISE_WAITING_LIST_AUTOMATICALLY_START_NEW_DICTATION_OWN_ONLY");
    /// <summary>
    /// Field and key wording differ here: the key reads
    /// CREATE_DATA_EXCHANGE_FILE_DURING_DICTATION_WORKFLOW. The folder-path field on the next line
    /// uses a key ending FILE_PATH.
    /// </summary>
    public static SettingID Enterprise_DataExchangeFileCreationDuringDictationWorkflowEnabled    = new SettingID("ENTERPRISE_CREATE_DATA_EXCHANGE_FILE_DURING_DICTATION_WORKFLOW");
    public static SettingID Enterprise_DataExchangeFolderPath                             = new SettingID("ENTERPRISE_DATA_EXCHANGE_FILE_PATH");
    /// <summary>
    /// The speech service has a flag and a URL, then TS and SR blocks that each hold an enabled
    /// flag, the chosen language codes and the allowed language codes. A multi-speaker flag belongs
    /// to TS only. This class does not check that chosen codes lie within the allowed ones.
    /// </summary>
    public static SettingID Enterprise_IsSpeechServiceEnabled                             = new SettingID("ENTERPRISE_IS_SPEECH_SERVICE_ENABLED");
    public static SettingID Enterprise_SpeechServiceUrl                                   = new SettingID("ENTERPRISE_SPEECH_SERVICE_URL");
    public static SettingID Enterprise_IsSpeechServiceTSEnabled                           = new SettingID("ENTERPRISE_IS_SPEECH_SERVICE_TS_ENABLED");
    public static SettingID Enterprise_SpeechServiceTSLanguageCodes                       = new SettingID("ENTERPRISE_SPEECH_SERVICE_TS_LANGUAGE_CODES");
    public static SettingID Enterprise_SpeechServiceAllowedTSLanguageCodes                = new SettingID("ENTERPRISE_SPEECH_SERVICE_ALLOWED_TS_LANGUAGE_CODES");
    public static SettingID Enterprise_IsSpeechServiceMultiSpeakerTSEnabled               = new SettingID("ENTERPRISE_IS_SPEECH_SERVICE_MULTI_SPEAKER_TS_ENABLED");
    public static SettingID Enterprise_IsSpeechServiceSREnabled                           = new SettingID("ENTERPRISE_IS_SPEECH_SERVICE_SR_ENABLED");
    public static SettingID Enterprise_SpeechServiceSRLanguageCodes                       = new SettingID("ENTERPRISE_SPEECH_SERVICE_SR_LANGUAGE_CODES");
    public static SettingID Enterprise_SpeechServiceAllowedSRLanguageCodes                = new SettingID("ENTERPRISE_SPEECH_SERVICE_ALLOWED_SR_LANGUAGE_CODES");
    public static SettingID Enterprise_AutoImportDictPropsFromSEEConfigService            = new SettingID("ENTERPRISE_AUTO_IMPORT_DICT_PROPS_FROM_SEE_CONFIG_SERVICE");
    public static SettingID Enterprise_MasterDataServiceUrl                               = new SettingID("ENTERPRISE_MASTER_DATA_SERVICE_URL");
    public static SettingID Enterprise_ShowMasterDataWarningAtDeviceDownload              = new SettingID("ENTERPRISE_SHOW_MASTER_DATA_WARNING_AT_DEVICE_DOWNLOAD");
    public static SettingID Enterprise_EnablePrefillDPMDictationsWithMasterData           = new SettingID("ENTERPRISE_ENABLE_PREFILL_DPM_DICTATIONS_WITH_MASTER_DATA");
    
    //PDFWL section for extension capabilities
    public static SettingID Ext_UseDictationExtensibility                                 = new SettingID("EXTENSIBILITY_ENABLED");
    /// <summary>
    /// The Ext_ fields map to keys starting with EXTENSIBILITY_. The enable key above is just
    /// EXTENSIBILITY_ENABLED.
    /// </summary>
    public static SettingID Ext_ExtensionsPath                                            = new SettingID("EXTENSIBILITY_EXTENSIONS_PATH");
    public static SettingID Ext_DoNotShowImportMetadataConfirmationAgain                  = new SettingID("EXTENSIBILITY_DO_NOT_SHOW_IMPORT_METADATA_CONFIRMATION_AGAIN");
    public static SettingID Ext_UseTransEditorForEMIS                                     = new SettingID("EXTENSIBILITY_USE_TRANS_EDITOR_FOR_EMIS");
    public static SettingID Ext_UsePlayerForEMIS                                          = new SettingID("EXTENSIBILITY_USE_PLAYER_FOR_EMIS");

    //SR section designated for supporting SR capabilities
    public static SettingID SR_Master_DisableAll                                          = new SettingID("SR_MASTER_DISABLE_ALL");
    /// <summary>
    /// The disable-all key above and these allow keys are independent entries. Nothing in this
    /// class makes DISABLE_ALL override them.
    /// </summary>
    public static SettingID SR_Master_AllowDragon                                         = new SettingID("SR_MASTER_ALLOW_DRAGON");
    public static SettingID SR_Master_AllowSpeechMagic                                    = new SettingID("SR_MASTER_ALLOW_SPEECHMAGIC");
    public static SettingID SR_Master_AllowSpeechKit                                      = new SettingID("SR_MASTER_ALLOW_SPEECHKIT");
    /// <summary>
    /// The SR_DRAGON_ user name, topic, speaker and roaming directory are separate keys. The
    /// offline speaker key further down is another text again, so it is kept apart from
    /// SR_DRAGON_SPEAKER.
    /// </summary>
    public static SettingID SR_UseDragonRecognition                                       = new SettingID("SR_USE_DRAGON_RECOGNITION");
    public static SettingID SR_DragonUserName                                             = new SettingID("SR_DRAGON_USERNAME");
    public static SettingID SR_DragonTopic                                                = new SettingID("SR_DRAGON_TOPIC");
    public static SettingID SR_DragonSpeaker                                              = new SettingID("SR_DRAGON_SPEAKER");
    public static SettingID SR_DragonRoamingDirectory                                     = new SettingID("SR_DRAGON_ROAMING_DIRECTORY");
    public static SettingID SR_DragonAllowToShutDown                                      = new SettingID("SR_DRAGON_ALLOW_TO_SHUTDOWN");
    public static SettingID SR_ShowDragonAAWarning                                        = new SettingID("SR_SHOW_DRAGON_AA_WARNING");

    public static SettingID SR_DragonOfflineSpeaker                                       = new SettingID("SR_DRAGON_OFFLINE_SPEAKER");

    public static SettingID SR_ShowCreateDragonProfileWarning                             = new SettingID("SR_SHOW_CREATE_DRAGON_PROFILE_WARNING");

    /// <summary>
    /// The three finish choices each have one key, while SR_DICT_FINISH_OPTIONS further down is a
    /// single key of its own. The class keeps no link between them.
    /// </summary>
    public static SettingID SR_DictFinishDisplayCorrectionWindow                          = new SettingID("SR_DICT_FINISH_DISPLAY_CORR_WINDOW");
    public static SettingID SR_DictFinishSendToCorrWithoutCorrWindow                      = new SettingID("SR_DICT_FINISH_SEND_TO_CORR_WITHOUT_CORR_WINDOW");
    public static SettingID SR_DictFinishFinishWithoutCorrWindow                          = new SettingID("SR_DICT_FINISH_FINISH_WITHOUT_CORR_WINDOW");

    /// <summary>
    /// The two recording format keys, QUALITY_PLAY and NATIVE, are separate flags. Nothing here
    /// makes them exclusive.
    /// </summary>
    public static SettingID SR_RecordingFormat_QualityPlay                                = new SettingID("SR_RECORDING_FORMAT_QUALITY_PLAY");
    public static SettingID SR_RecordingFormat_Native                                     = new SettingID("SR_RECORDING_FORMAT_NATIVE");

    public static SettingID SR_Context_Adaptation_Enabled                                 = new SettingID("SR_CONTEXT_ADAPTATION_ENABLED");

    public static SettingID SR_Online_Recognition_Enabled                                 = new SettingID("SR_ONLINE_RECOGNITION_ENABLED");
    public static SettingID SR_Batch_Recognition_Enabled                                  = new SettingID("SR_BATCH_RECOGNITION_ENABLED");

    /// <summary>
    /// This frame-and-background pair has counterparts under SR_SPEECHMAGIC_ and SR_SPEECHKIT_
    /// keys. Each pair uses its own text.
    /// </summary>
    public static SettingID SR_UseRecordingFrameAndBackgroundColor                        = new SettingID("SR_USE_RECORDING_FRAME_AND_BACKGROUND_COLOR");
    public static SettingID SR_RecordingBackground                                        = new SettingID("SR_RECORDING_BACKGROUND");

    public static SettingID SR_AllowToModifyDragonNSAppsIni                               = new SettingID("SR_ALLOW_TO_MODIFY_DRAGON_NSAPPSINI");

    /// <summary>
    /// Unlike the other keys, this one is written in mixed case, SR_Email_Document. It is a
    /// different string from an upper-case spelling.
    /// </summary>
    public static SettingID SR_Email_Document                                             = new SettingID("SR_Email_Document");
    public static SettingID SR_Offline_Queue_Content                                      = new SettingID("SR_OFFLINE_QUEUE_CONTENT");

    public static SettingID SR_DictFinishOptions                                          = new SettingID("SR_DICT_FINISH_OPTIONS");

    /// <summary>
    /// The word order differs between field and key: the key is SR_ENABLE_COLLECT_ADAPTATION.
    /// </summary>
    public static SettingID SR_CollectAdaptationEnabled                                   = new SettingID("SR_ENABLE_COLLECT_ADAPTATION");

    public static SettingID SR_AdaptationOfAllRoamingProfileEnabled                       = new SettingID("SR_ADAPTATION_OF_ALL_ROAMING_PROFILE_ENABLED");

    public static SettingID SR_AdaptationFolderMonitorTimer                               = new SettingID("SR_ADAPTATION_FOLDER_MONITOR_TIMER");

    public static SettingID SR_StartQueueAutomaticallyAfterDictationWasAdded              = new SettingID("SR_START_QUEUE_AUTOMATICALLY_AFTER_DICTATION_WAS_ADDED");
    public static SettingID SR_ShowQueueDoesNotRunWarningAfterDictationWasAdded           = new SettingID("SR_SHOW_QUEUE_DOES_NOT_RUN_WARNING_AFTER_DICTATION_WAS_ADDED");

    //process affinity setup
    public static SettingID SR_IsDragonProcessAffinityMaskUsed                            = new SettingID("SR_IS_DRAGON_PROCESS_AFFINITY_MASK_USED");

    /// <summary>
    /// Export after online recognition and export after correction each pair an action key with a
    /// path key. The SR_SPEECHKIT_ section at the end repeats both pairs under its own texts.
    /// </summary>
    public static SettingID SR_OnlineRecognitionFinishExportAction                        = new SettingID("SR_ONLINE_RECOGNITION_FINISH_EXPORT_ACTION");
    public static SettingID SR_OnlineRecognitionFinishExportPath                          = new SettingID("SR_ONLINE_RECOGNITION_FINISH_EXPORT_PATH");
    public static SettingID SR_CorrectionFinishExportAction                               = new SettingID("SR_CORRECTION_FINISH_EXPORT_ACTION");
    public static SettingID SR_CorrectionFinishExportPath                                 = new SettingID("SR_CORRECTION_FINISH_EXPORT_PATH");

    /// <summary>
    /// Correction auto-backspace here counts words. The SR_SPEECHKIT_ correction auto-backspace
    /// below uses a seconds key instead, so the two are not interchangeable.
    /// </summary>
    public static SettingID SR_CorrectionEnableHighlight                                  = new SettingID("SR_CORRECTION_ENABLE_HIGHLIGHT");
    public static SettingID SR_CorrectionEnableAutoBackspace                              = new SettingID("SR_CORRECTION_ENABLE_AUTOBACKSPACE");
    public static SettingID SR_CorrectionAutoBackspaceWordsCount                          = new SettingID("SR_CORRECTION_AUTOBACKSPACE_WORDS_COUNT");
    

    public static SettingID SR_CorrectionUseDigitalTranscriptionWorkflowForPending        = new SettingID("SR_CORRECTION_USE_DIGITAL_TRANS_WORKFLOW_FOR_PENDING");

    /// <summary>
    /// The flag and the selection mode for offline profiles are two keys. The mode's permitted
    /// values are not defined in this class.
    /// </summary>
    public static SettingID SR_UseSpecificDragonProfileForOfflineRecognition              = new SettingID("SR_USE_SPECIFIC_DRAGON_PROFILE_FOR_OFFLINE_RECOGNITION");
    public static SettingID SR_DragonProfileSelectionModeForOfflineRecognition            = new SettingID("SR_DRAGON_PROFILE_SELECTION_MODE_FOR_OFFLINE_RECOGNITION");

    /// <summary>
    /// Queue watching for the enterprise folder has a first-level flag and a levels count. The
    /// SR_SERVER_SPEECHKIT_ keys further down carry the same pair for their queue path.
    /// </summary>
    public static SettingID SR_QueueForEnterpriseEnabled                                  = new SettingID("SR_QUEUE_FOR_ENTERPRISE_ENABLED");
    public static SettingID SR_QueueForEnterpriseFolder                                   = new SettingID("SR_QUEUE_FOR_ENTERPRISE_FOLDER");
    public static SettingID SR_QueueForEnterpriseWatchFirstLevelSubfolders                = new SettingID("SR_QUEUE_FOR_ENTERPRISE_WATCH_FIRST_LEVEL_SUBFOLDERS");
    public static SettingID SR_QueueForEnterpriseWatchedSubfolderLevels                   = new SettingID("SR_QUEUE_FOR_ENTERPRISE_WATCHED_SUBFOLDER_LEVELS");
    
    /// <summary>
    /// Vocabulary extension and acoustic adaptation scheduling each use three keys: a flag, the
    /// schedule and the last execution time. The time of the latest run is therefore stored apart
    /// from the schedule.
    /// </summary>
    public static SettingID SR_VocabularyExtensionSchedulingEnabled                       = new SettingID("SR_VOCABULARY_EXTENSION_SCHEDULING_ENABLED");
    public static SettingID SR_VocabularyExtensionSchedule                                = new SettingID("SR_VOCABULARY_EXTENSION_SCHEDULE");
    public static SettingID SR_VocabularyExtensionScheduleLastExecTime                    = new SettingID("SR_VOCABULARY_EXTENSION_SCHEDULE_LAST_EXEC_TIME");

    public static SettingID SR_AcousticAdaptationSchedulingEnabled                        = new SettingID("SR_ACOUSTIC_ADAPTATION_SCHEDULING_ENABLED");
    public static SettingID SR_AcousticAdaptationSchedule                                 = new SettingID("SR_ACOUSTIC_ADAPTATION_SCHEDULE");
    public static SettingID SR_AcousticAdaptationScheduleLastExecTime                     = new SettingID("SR_ACOUSTIC_ADAPTATION_SCHEDULE_LAST_EXEC_TIME");

    /// <summary>
    /// Autosave uses an after-open value and a period value, both in seconds by their key text. The
    /// SR_SPEECHMAGIC_ and SR_SPEECHKIT_ keys below repeat the pair.
    /// </summary>
    public static SettingID SR_Dragon_AutoSaveSeconds_AfterOpen                           = new SettingID("SR_DRAGON_AUTOSAVE_SECONDS_AFTER_OPEN");
    public static SettingID SR_Dragon_AutoSaveSeconds_Period                              = new SettingID("SR_DRAGON_AUTOSAVE_SECONDS_PERIOD");

    public static SettingID SR_Dragon_ExcludeSpokenInstructionsBeforeOfflineRecognition   = new SettingID("SR_DRAGON_EXCLUDE_SPOKEN_INSTRUCTIONS_BEFORE_OFFLINE_RECOGNITION");
    public static SettingID SR_Dragon_AutoResetDuringOfflineSR                            = new SettingID("SR_DRAGON_AUTO_RESET_DURING_OFFLINE_SR");

    /// <summary>
    /// SpeechLive dictations queued to offline Dragon recognition (061's DragonAndSpeechLivePage): on/off, all or
    /// filtered ("PropertyName;Value"), the state and the document format (0 RTF, 1 TXT) after recognition.
    /// </summary>
    public static SettingID SR_Dragon_SpeechLiveAutoQueueDictations                       = new SettingID("SR_DRAGON_SPEECHLIVE_AUTO_QUEUE_DICTATIONS");
    public static SettingID SR_Dragon_SpeechLiveQueueMode                                 = new SettingID("SR_DRAGON_SPEECHLIVE_QUEUE_MODE");
    public static SettingID SR_Dragon_SpeechLiveQueueFilterCriteria                       = new SettingID("SR_DRAGON_SPEECHLIVE_QUEUE_FILTER_CRITERIA");
    public static SettingID SR_Dragon_SpeechLiveStateAfterRecognition                     = new SettingID("SR_DRAGON_SPEECHLIVE_STATE_AFTER_RECOGNITION");
    public static SettingID SR_Dragon_SpeechLiveTargetDocumentFormat                      = new SettingID("SR_DRAGON_SPEECHLIVE_TARGET_DOCUMENT_FORMAT");

    /// <summary>
    /// The custom profile folder flag and path exist in a plain form and in an SR_SERVER_ form
    /// below. The two forms are distinct keys, so each can point to a different folder.
    /// </summary>
    public static SettingID SR_Dragon_UseCustomDragonProfileFolderPath                    = new SettingID("SR_DRAGON_USE_CUSTOM_DRAGON_PROFILE_FOLDER_PATH");
    public static SettingID SR_Dragon_CustomDragonProfileFolderPath                       = new SettingID("SR_DRAGON_CUSTOM_DRAGON_PROFILE_FOLDER_PATH");

    public static SettingID SR_Server_Dragon_UseCustomDragonProfileFolderPath             = new SettingID("SR_SERVER_DRAGON_USE_CUSTOM_DRAGON_PROFILE_FOLDER_PATH");
    public static SettingID SR_Server_Dragon_CustomDragonProfileFolderPath                = new SettingID("SR_SERVER_DRAGON_CUSTOM_DRAGON_PROFILE_FOLDER_PATH");
    /// <summary>
    /// The restart mode and the restart delay in minutes are independent keys. No mode values are
    /// defined here.
    /// </summary>
    public static SettingID SR_Server_Dragon_AttemptServiceRestartMode                    = new SettingID("SR_SERVER_DRAGON_ATTEMPT_SERVICE_RESTART_MODE");
    public static SettingID SR_Server_Dragon_AttemptServiceRestartAfterXMinutes           = new SettingID("SR_SERVER_DRAGON_ATTEMPT_SERVICE_RESTART_AFTER_X_MINUTES");

    /// <summary>
    /// The key ends FOR_PROFILE_ENUMERATION, wording the field name does not contain.
    /// </summary>
    public static SettingID SR_Dragon_SkipIntegrityCheckOfDragonProfiles                  = new SettingID("SR_DRAGON_SKIP_INTEGRITY_CHECK_FOR_PROFILE_ENUMERATION");

    /// <summary>
    /// The retry count's key ends MAX_RETRY_NUM while the field says MaxRetryCount. The key is the
    /// text SettingID receives.
    /// </summary>
    public static SettingID SR_QueueAutoRetryNospeechIdxEnabled                           = new SettingID("SR_QUEUE_AUTO_RETRY_NOSPEECH_IDX_ENABLED");
    public static SettingID SR_QueueAutoRetryNospeechIdxMaxRetryCount                     = new SettingID("SR_QUEUE_AUTO_RETRY_NOSPEECH_IDX_MAX_RETRY_NUM");

    /// <summary> Preference setting for the Dragon Text Formatting Settings. </summary>
    public static SettingID SR_Dragon_TextFormattingSettings                              = new SettingID("SR_DRAGON_TEXT_FORMATTING_SETTINGS");


    //Speech Magic Section ------------------------------
    /// <summary>
    ///  Identifier for the Speech Magic "User name" setting.
    /// </summary>
    public static SettingID SR_SpeechMagic_UserName                                       = new SettingID("SR_SPEECHMAGIC_USERNAME");

    /// <summary>
    ///  Identifier for the Speech Magic "Context" setting.
    /// </summary>
    public static SettingID SR_SpeechMagic_Context                                        = new SettingID("SR_SPEECHMAGIC_CONTEXT");

    /// <summary>
    ///  Identifier for the Speech Magic "InputChannel" preferred value.
    /// </summary>
    public static SettingID SR_SpeechMagic_InputChannel                                   = new SettingID("SR_SPEECHMAGIC_INPUTCHANNEL");

    /// <summary>
    ///  Identifier for the Speech Magic Recorder mode "Compact Configuration".
    /// </summary>
    public static SettingID SR_SpeechMagic_RecorderCompactMode                            = new SettingID("SR_SPEECHMAGIC_RECORDER_COMPACT_MODE");

    /// <summary>
    ///  Identifier for the Speech Magic Recorder window docking state "Command Exploring".
    /// </summary>
    public static SettingID SR_SpeechMagic_RecorderShowCommandExplorer                    = new SettingID("SR_SPEECHMAGIC_RECORDER_SHOW_COMMAND_EXPLORER");

    /// <summary>
    ///  Identifier for the Speech Magic Recorder window docking state "Text Library Exploring".
    /// </summary>
    public static SettingID SR_SpeechMagic_RecorderShowAutotextExplorer                   = new SettingID("SR_SPEECHMAGIC_RECORDER_SHOW_AUTOTEXT_EXPLORER");

    /// <summary>
    ///  Identifier for the Speech Magic "OrderOfGroups" preferred value, 
    ///  which includes the 'voice commands' groups order in this setting
    /// </summary>
    public static SettingID SR_SpeechMagic_VocalCommandsOrder                             = new SettingID("SR_SPEECHMAGIC_VOCAL_COMMANDS_ORDER");

    /// <summary>
    ///  Identifier for the Speech Magic "Keeping" preferred value.
    /// </summary>
    public static SettingID SR_SpeechMagic_KeepSoundFileAndDocument                       = new SettingID("SR_SPEECHMAGIC_KEEP_SOUND_FILE_AND_DOCUMENT");

    /// <summary>
    ///  Identifier for the Speech Magic "AskForConfirmationAtFinish" setting.
    /// </summary>
    public static SettingID SR_SpeechMagic_AskForConfirmationAtFinish                     = new SettingID("SR_SPEECHMAGIC_ASK_FOR_CONFIRMATION_AT_FINISH");

    /// <summary>
    ///  Identifier for the Speech Magic field highlight color setting.
    /// </summary>
    public static SettingID SR_SpeechMagic_UseRecordingFrameAndBackgroundColor            = new SettingID("SR_SPEECHMAGIC_USE_RECORDING_FRAME_AND_BACKGROUND_COLOR");

    /// <summary>
    ///  Identifier for the Speech Magic text editor background color setting.
    /// </summary>
    public static SettingID SR_SpeechMagic_RecordingBackgroundColor                       = new SettingID("SR_SPEECHMAGIC_RECORDING_BACKGROUND_COLOR");

    /// <summary>
    ///  Identifier for the Speech Magic autotext highlight color setting.
    /// </summary>
    public static SettingID SR_SpeechMagic_AutotextHighlightColor                         = new SettingID("SR_SPEECHMAGIC_AUTOTEXT_HIGHLIGHT_COLOR");

    /// <summary>
    ///  Identifier for the Speech Magic Recorders "Zoom Level" setting.
    /// </summary>
    public static SettingID SR_SpeechMagic_DefaultZoomLevel                               = new SettingID("SR_SPEECHMAGIC_DEFAULT_ZOOM_LEVEL");

    /// <summary>
    ///  Identifier for the 'former' Speech Magic Group level Autotext definitions.
    /// </summary>
    public static SettingID SR_SpeechMagic_GroupLevelAutotexts                            = new SettingID("SR_SPEECHMAGIC_GROUPLEVEL_AUTO_TEXT_DEFINITIONS");

    /// <summary>
    ///  Identifier for the 'former' Zone level Autotext definitions.
    /// </summary>
    public static SettingID SR_SpeechMagic_UserLevelAutotexts                             = new SettingID("SR_SPEECHMAGIC_USERLEVEL_AUTO_TEXT_DEFINITIONS");

    /// <summary>
    /// Identifier for the base wait hours before checking Autotext sync during SR execution.
    /// </summary>
    public static SettingID SR_SpeechMagic_UserSyncBasePeriodHours                        = new SettingID("SR_SPEECHMAGIC_USER_SYNC_BASE_PERIOD_HOURS");

    /// <summary>
    /// Identifier for the maximum additional random offset in minutes to avoid all processes checking Autotext sync simultaneously.
    /// </summary>
    public static SettingID SR_SpeechMagic_UserSyncMaxRandomOffsetMinutes                 = new SettingID("SR_SPEECHMAGIC_USER_SYNC_MAXIMUM_RANDOM_OFFSET_MINUTES");

    /// <summary>
    /// Identifier for the AutoSave setting after open or correct for Speech Magic.
    /// </summary>
    public static SettingID SR_SpeechMagic_AutoSaveSeconds_AfterOpen                      = new SettingID("SR_SPEECHMAGIC_AUTOSAVE_SECONDS_AFTER_OPEN");

    /// <summary>
    /// Identifier for the AutoSave period setting in ongoing corrections for Speech Magic.
    /// </summary>
    public static SettingID SR_SpeechMagic_AutoSaveSeconds_Period                         = new SettingID("SR_SPEECHMAGIC_AUTOSAVE_SECONDS_PERIOD");

    //SpeechKit section -----------------------

    /// <summary>
    /// Speechkit Server name.
    /// </summary>
    public static SettingID SR_SpeechKit_ServerName                                       = new SettingID("SR_SPEECHKIT_SERVER_NAME");

    /// <summary>
    /// Speechkit Server port number.
    /// </summary>
    public static SettingID SR_SpeechKit_ServerPort                                       = new SettingID("SR_SPEECHKIT_SERVER_PORT");

    /// <summary>
    /// Speechkit Organization Authentication Token.
    /// </summary>
    public static SettingID SR_SpeechKit_OrganizationToken                                = new SettingID("SR_SPEECHKIT_ORGANIZATION_TOKEN");

    /// <summary>
    /// Display user profile selection.
    /// </summary>
    public static SettingID SR_SpeechKit_ShowSelectProfile                                = new SettingID("SR_SPEECHKIT_SHOW_SELECT_PROFILE");

    /// <summary>
    /// Predifined user profile to use if display of user profile selection is disabled.
    /// </summary>
    public static SettingID SR_SpeechKit_UsePredefinedProfile                             = new SettingID("SR_SPEECHKIT_USE_PREDEFINED_PROFILE");

    /// <summary>
    /// Profile name to be used in predefined profile selection.
    /// </summary>
    public static SettingID SR_SpeechKit_ProfileName                                      = new SettingID("SR_SPEECHKIT_PROFILE_NAME");

    /// <summary>
    /// Display language and topic selection.
    /// </summary>
    public static SettingID SR_SpeechKit_ShowSelectLanguageAndTopic                       = new SettingID("SR_SPEECHKIT_SHOW_SELECT_LANGUAGE_TOPIC");

    /// <summary>
    /// Predefined language and topic name to use if display of language and topic selection is disabled.
    /// </summary>
    public static SettingID SR_SpeechKit_UsePredefinedLanguageAndTopic                    = new SettingID("SR_SPEECHKIT_USE_PREDEFINED_LANGUAGE_TOPIC");

    /// <summary>
    /// Language and topic to use in predefined language selection.
    /// </summary>
    public static SettingID SR_SpeechKit_LanguageAndTopic                                 = new SettingID("SR_SPEECHKIT_LANGUAGE_TOPIC");

    /// <summary>
    /// List of profile names from the server.
    /// </summary>
    public static SettingID SR_SpeechKit_ProfileNamesList                                 = new SettingID("SR_SPEECHKIT_PROFILE_NAMES_LIST");

    /// <summary>
    /// List of language and topics from the server.
    /// </summary>
    public static SettingID SR_SpeechKit_LanguageAndTopicsList                            = new SettingID("SR_SPEECHKIT_LANGUAGE_AND_TOPICS_LIST");

    /// <summary>
    /// The AutoSave seconds to use after open during correction.
    /// </summary>
    public static SettingID SR_SpeechKit_AutoSaveSeconds_AfterOpen                        = new SettingID("SR_SPEECHKIT_AUTOSAVE_SECONDS_AFTER_OPEN");

    /// <summary>
    /// The AutoSave seconds to use if no events have arrived in the specified seconds since the ongoing correction.
    /// </summary>
    public static SettingID SR_SpeechKit_AutoSaveSeconds_Period                           = new SettingID("SR_SPEECHKIT_AUTOSAVE_SECONDS_PERIOD");

    /// <summary>
    /// Identifier for the Speechkit field highlight color setting.
    /// </summary>
    public static SettingID SR_SpeechKit_UseRecordingFrameAndBackgroundColor              = new SettingID("SR_SPEECHKIT_USE_RECORDING_FRAME_AND_BACKGROUND_COLOR");

    /// <summary>
    /// Identifier for the Speechkit text editor background color setting.
    /// </summary>
    public static SettingID SR_SpeechKit_RecordingBackgroundColor                         = new SettingID("SR_SPEECHKIT_RECORDING_BACKGROUND_COLOR");

    /// <summary>
    /// Identifier for the Speechkit Recorder compact mode option setting.
    /// </summary>
    public static SettingID SR_SpeechKit_RecorderCompactMode                              = new SettingID("SR_SPEECHKIT_RECORDER_COMPACT_MODE");

    /// <summary>
    /// Identifier for the Speech Kit Recorders "Zoom Level" setting.
    /// </summary>
    public static SettingID SR_SpeechKit_DefaultZoomLevel                                 = new SettingID("SR_SPEECHKIT_DEFAULT_ZOOM_LEVEL");

    /// <summary>
    /// Identifier for the Speechkit action at recording finish after Online Recognition setting.
    /// </summary>
    public static SettingID SR_SpeechKit_OnlineRecognitionFinishExportAction              = new SettingID("SR_SPEECHKIT_ONLINE_RECOGNITION_FINISH_EXPORT_ACTION");

    /// <summary>
    /// Identifier for the Speechkit destination path at recording finish after Online Recognition setting.
    /// </summary>
    public static SettingID SR_SpeechKit_OnlineRecognitionFinishExportPath                = new SettingID("SR_SPEECHKIT_ONLINE_RECOGNITION_FINISH_EXPORT_PATH");

    /// <summary>
    /// Identifier for the Speech Kit Correction editor's "Zoom Level" setting.
    /// </summary>
    public static SettingID SR_SpeechKit_CorrectionZoomLevel                              = new SettingID("SR_SPEECHKIT_CORRECTION_ZOOM_LEVEL");   

    /// <summary>
    /// Identifier for the Speech Kit action at recording finish after Correction setting.
    /// </summary>
    public static SettingID SR_SpeechKit_CorrectionFinishExportAction                     = new SettingID("SR_SPEECHKIT_CORRECTION_FINISH_EXPORT_ACTION");

    /// <summary>
    /// Identifier for the Speechkit destination path at recording finish after Correction setting.
    /// </summary>
    public static SettingID SR_SpeechKit_CorrectionFinishExportPath                       = new SettingID("SR_SPEECHKIT_CORRECTION_FINISH_EXPORT_PATH");

    /// <summary>
    /// Identifier for the Speech Kit enable listening to imperfect audio setting.
    /// </summary>
    public static SettingID SR_SpeechKit_CorrectionAllowListeningToImperfectAudio         = new SettingID("SR_SPEECHKIT_CORRECTION_ALLOW_LISTENING_TO_IMPERFECT_AUDIO");
    /// <summary>
    /// Syncing audio with text and the imperfect-audio player visibility are two more
    /// SR_SPEECHKIT_CORRECTION_ flags. Each is separate from the allow-listening key above.
    /// </summary>
    public static SettingID SR_SpeechKit_CorrectionSyncAudioWithText                      = new SettingID("SR_SPEECHKIT_CORRECTION_SYNC_AUDIO_WITH_TEXT");
    public static SettingID SR_SpeechKit_CorrectionImperfectAudioPlayerVisible            = new SettingID("SR_SPEECHKIT_CORRECTION_IMPERFECT_AUDIO_PLAYER_VISIBLE");

    /// <summary>
    /// Identifier for the Speech Kit enable auto backspace setting.
    /// </summary>
       public static SettingID SR_SpeechKit_CorrectionEnableAutoBackspace                 = new SettingID("SR_SPEECHKIT_CORRECTION_ENABLE_AUTOBACKSPACE");

    /// <summary>
    /// Identifier for the Speech Kit auto backspace seconds setting.
    /// </summary>
    public static SettingID SR_SpeechKit_CorrectionAutoBackspaceSeconds                   = new SettingID("SR_SPEECHKIT_CORRECTION_AUTOBACKSPACE_SECONDS");

    /// <summary>
    /// The key keeps the SR_SPEECHKIT_CORRECTION_ prefix but shortens the field's FootControl to
    /// FOOTC, the same abbreviation used in FOOTC_VEC_WARNING_DO_NOT_SHOW_AGAIN.
    /// </summary>
    public static SettingID SR_SpeechKit_CorrectionFootControlWarningDoNotShowAgain = new SettingID("SR_SPEECHKIT_CORRECTION_FOOTC_WARNING_DO_NOT_SHOW_AGAIN");

    /// <summary>
    /// Identifier for the Speech Kit SR Server watched queue path setting.
    /// </summary>
    public static SettingID SR_SpeechKit_SRServerQueuedDictationsPath                     = new SettingID("SR_SERVER_SPEECHKIT_QUEUED_DICTATIONS_PATH");

    /// <summary>
    /// Identifier for the Speech Kit SR Server Watch First Level Subfolders setting.
    /// </summary>
    public static SettingID SR_SpeechKit_SRServerWatchFirstLevelSubfolders                = new SettingID("SR_SERVER_SPEECHKIT_WATCH_FIRST_LEVEL_SUBFOLDERS");

    /// <summary>
    /// Identifier for multiple Speech Kit SR Server Watched Subfolder levels setting.
    /// </summary>
    public static SettingID SR_SpeechKit_SRServerWatchedSubfolderLevels                   = new SettingID("SR_SERVER_SPEECHKIT_WATCHED_SUBFOLDER_LEVELS");

    /// <summary>
    /// Identifier for the Speech Kit SR Server number of retries when recognition fails.
    /// </summary>
    public static SettingID SR_SpeechKit_SRServerMaxNumberOfRetries                       = new SettingID("SR_SERVER_SPEECHKIT_MAX_NUMBER_OF_RETRIES");

    /// <summary>
    /// Identifier for the Speech Kit factor of audio length for timeout calculation setting.
    /// </summary>
    public static SettingID SR_SpeechKit_SRServerAudioLengthBasedTimeoutFactor            = new SettingID("SR_SERVER_SPEECHKIT_AUDIO_LENGTH_BASED_TIMEOUT_FACTOR");

    /// <summary>
    /// Identifier for the Speech Kit extra number of seconds for timeout calculation setting.
    /// </summary>
    public static SettingID SR_SpeechKit_SRServerExtraTimeoutInSeconds                    = new SettingID("SR_SERVER_SPEECHKIT_EXTRA_TIMEOUT_IN_SECONDS");

    /// <summary>
    /// Identifier for the Speech Kit maximum number of parallel processed jobs setting.
    /// </summary>
    public static SettingID SR_SpeechKit_SRServerMaxNumberOfJobs                          = new SettingID("SR_SERVER_SPEECHKIT_MAX_NUMBER_OF_JOBS");

    /// <summary>
    ///  Identifier for the Speech Kit "Enable Background SR" setting.
    /// </summary>
    public static SettingID SR_SpeechKit_EnableBackgroundSR                               = new SettingID("SR_SPEECHKIT_ENABLE_BACKGROUND_SR");

    /// <summary>
    ///  Identifier for the Speech Kit "Background SR Output Folder path is 'Finished Subfolder'" setting.
    /// </summary>
    public static SettingID SR_SpeechKit_BackgroundSRUseFinishedFolder                    = new SettingID("SR_SPEECHKIT_BACKGROUND_SR_USE_FINISHED_FOLDER");

    /// <summary>
    ///  Identifier for the Speech Kit "Background SR Use Custom Output Folder" setting.
    /// </summary>
    public static SettingID SR_SpeechKit_BackgroundSRUseCustomFolder                      = new SettingID("SR_SPEECHKIT_BACKGROUND_SR_USE_CUSTOM_FOLDER");

    /// <summary>
    ///  Identifier for the Speech Kit "Background SR Output Folder path" setting.
    /// </summary>
    public static SettingID SR_SpeechKit_BackgroundSROutputFolderPath                     = new SettingID("SR_SPEECHKIT_BACKGROUND_SR_OUTPUT_FOLDER_PATH");

    /// <summary>
    ///  Identifier for the Speech Kit 'Display Output Folder Visibility Warning for Author' setting.
    /// </summary>
    public static SettingID SR_SpeechKit_BackgroundSRDisplayOutputFolderVisibilityWarning = new SettingID("SR_SPEECHKIT_BACKGROUND_SR_DISPLAY_OUTPUT_FOLDER_VISIBILITY_WARNING");


    /// <summary>
    ///  Identifier for the Speech Kit "Use 'Author' property for Offline SR" setting.
    /// </summary>
    public static SettingID SR_SpeechKit_UseAuthorPropertyForOfflineSR                     = new SettingID("SR_SPEECHKIT_USE_AUTHOR_PROPERTY_FOR_OFFLINE_SR");

    /// <summary>
    ///  Identifier for the Speech Kit "Use 'predefined profile name' for Offline SR" setting.
    /// </summary>
    public static SettingID SR_SpeechKit_UsePredefinedProfileNameForOfflineSR             = new SettingID("SR_SPEECHKIT_USE_PREDEFINED_PROFILE_NAME_FOR_OFFLINE_SR");

    /// <summary> Preference setting for the Speech Kit Text Formatting Settings. </summary>
    public static SettingID SR_SpeechKit_TextFormattingSettings                           = new SettingID("SR_SPEECHKIT_TEXT_FORMATTING_SETTINGS");
  }
}
