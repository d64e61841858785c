/*
 * Gives the worklist typed access to the user's settings, read on demand. Every property goes
 * through the static S accessor to the controller's current instance and reads one item, so
 * nothing is cached and a value changed elsewhere shows on the next read. Bool, Int and Str unwrap
 * the typed items, and Ids splits comma lists. The three FolderPath overloads turn a folder type,
 * a folder ID or a folder item into a resolved path. A few properties pick their setting or folder
 * by RoleInfo.IsAuthor at each read. ForceNonAutoResolveFilenameConflicts and IsSrLicenseAvailable
 * live only in this instance and are never written to the settings.
 */
using System;
using System.IO;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// Typed access to the user's settings (UserSettController.QuickAccess): each property reads the setting of its
    /// name from the loaded user settings, the folder paths come from the user's folder items with their variables
    /// resolved. Written settings are saved at once without firing the settings-changed event.
    /// </summary>
    internal sealed class UserSettingQuickAccessClass
    {
        /// <summary>
        /// Looks up the controller instance on every access instead of holding it, so each property
        /// reads whatever settings UserSettController.I holds at that moment.
        /// </summary>
        private static UserSettController S => UserSettController.I;

        /// <summary>
        /// Bool, Int and Str unwrap the typed item the controller returns for the ID. Every
        /// property below calls one of them per read, so two reads can differ if the setting
        /// changed in between.
        /// </summary>
        private static bool Bool(SettingID id) => S.getBoolItem(id).BoolValue;

        private static int Int(SettingID id) => S.getIntItem(id).IntValue;

        private static string Str(SettingID id) => S.getStringItem(id).Value;

        /// <summary>A setting that lists IDs (property IDs, language codes) separated by commas.</summary>
        private static string[] Ids(SettingID id) => Str(id).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// The FolderType and folder-ID overloads both look up a FolderItem and pass it on to the
        /// FolderItem overload, so the empty-item rule and the path resolution live in one place.
        /// </summary>
        private static string FolderPath(FolderType type) => FolderPath(S.getFolderItem(type));

        private static string FolderPath(string folderID) => FolderPath(S.getFolderItem(folderID));

        /// <summary>
        /// A missing folder item yields an empty string, not null, so callers get "" for an
        /// unconfigured folder and must test for emptiness before using the result as a path.
        /// </summary>
        private static string FolderPath(FolderItem item) => item == null ? "" : DirectoryHelper.resolvePath(item.Path);

        /// <summary>Set while a job must ask before overwriting, whatever WL_AutoResolveFilenameConflicts says.</summary>
        internal bool ForceNonAutoResolveFilenameConflicts { get; set; }

        /// <summary>Whether a speech recognition licence was granted to this session; none is until one is.</summary>
        internal bool IsSrLicenseAvailable { get; set; }

        /// <summary>The system's chimes sound, played for a notification whose own sound file is missing.</summary>
        internal string ChimesDotWavFile => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Media", "chimes.wav");

        /// <summary>
        /// Folder paths are looked up and resolved again on each read; none is stored.
        /// </summary>
        internal string AUTH_FINISH_FOLDER_PATH => FolderPath(FolderType.AUTH_FINISH_FOLDER);

        internal string AUTH_SUSPENDED_FOLDER_PATH => FolderPath(FolderType.AUTH_SUSPENDED_FOLDER);

        internal bool Audio_IsRecordStandByEnabled => Bool(SettingIDs.Audio_EnableRecordStandby);

        internal bool Audio_PushToTalkEnabled => Bool(SettingIDs.Audio_PushToTalkEnabled);

        internal bool AutoConv_AtFinishAutoConvEnabled => Bool(SettingIDs.AutoConv_AtFinishAutoConvEnabled);

        /// <summary>
        /// Returns only the WAVEFORMATEX of the audio item, unlike NewDict_WAVAudioFormatBinary,
        /// which hands back the whole AudioSettingItem.
        /// </summary>
        internal WAVEFORMATEX AutoConv_AtFinishWAVAudioFormatBinary => S.getAudioItem(SettingIDs.AutoConv_AtFinishWAVAudioFormatBinary).WaveFormatEX;

        internal bool AutoConv_AtOpenAutoConvEnabled => Bool(SettingIDs.AutoConv_AtOpenAutoConvEnabled);

        internal WAVEFORMATEX AutoConv_AtOpenWAVAudioFormatBinary => S.getAudioItem(SettingIDs.AutoConv_AtOpenWAVAudioFormatBinary).WaveFormatEX;

        internal bool BarCode_ConfirmScan => Bool(SettingIDs.BarCode_ConfirmScan);

        internal bool BarCode_EnableEventTriggeredScan => Bool(SettingIDs.BarCode_EnableEventTriggeredScan);

        /// <summary>
        /// Split by Ids with empty entries removed: "P1,,P2," gives ["P1", "P2"], and an empty
        /// setting gives an empty array. Entries are not trimmed, so "P1, P2" keeps the leading
        /// space in " P2".
        /// </summary>
        internal string[] BarCode_ScanToPropertyIDs => Ids(SettingIDs.BarCode_ScanToPropertyIDs);

        /// <summary>
        /// Picks the author or the transcriptionist archive folder by RoleInfo.IsAuthor at the time
        /// of the read, so this path follows a change of role.
        /// </summary>
        internal string COMMON_ARCHIVE_PATH => FolderPath(RoleInfo.IsAuthor ? FolderType.AUTH_ARCHIVE_FOLDER : FolderType.TRAN_ARCHIVE_FOLDER);

        internal bool DPM_AssignPathManuallyEnabled => Bool(SettingIDs.DPM_AssignPathManuallyEnabled);

        internal bool DPM_AutoDownloadEnabled => Bool(SettingIDs.DPM_AutoDownloadEnabled);

        internal bool DPM_DPMConfigButtonEnabled => Bool(SettingIDs.DPM_DPMConfigButtonEnabled);

        internal bool DPM_DPMWizardButtonEnabled => Bool(SettingIDs.DPM_DPMWizardButtonEnabled);

        internal ValdeZa.SpeechExec.DPM.Enums.enDpmDeviceType DPM_DeviceType
        {
            // Stored as an int and cast back without a range check, so a stored number that
            // matches no enDpmDeviceType member comes through as that raw value.
            get { return (ValdeZa.SpeechExec.DPM.Enums.enDpmDeviceType)Int(SettingIDs.DPM_DeviceType); }
            // Writes the enum's int value, the same form the getter casts back.
            set { S.setIntItemValue(SettingIDs.DPM_DeviceType, (int)value, false); }
        }

        internal bool DPM_LoadDPMSettingsAutomatically => Bool(SettingIDs.DPM_LoadDPMSettingsAutomatically);

        internal string DPM_ManuallyAssignedPath => Str(SettingIDs.DPM_ManuallyAssignedPath);

        internal bool DPM_SynchronizeTimeEnabled => Bool(SettingIDs.DPM_SynchronizeTimeEnabled);

        internal bool Del_EmailUseQuickSend => Bool(SettingIDs.Del_EmailUseQuickSend);

        internal bool Dict_ArchiveWhenFinishedTrans => Bool(SettingIDs.Dict_ArchiveWhenFinishedTrans);

        internal bool Dict_AutoReusePreviousDictPropAtNewDict => Bool(SettingIDs.Dict_AutoReusePreviousDictPropAtNewDict);

        internal string[] Dict_AutoReusePreviousDictPropIDs => Ids(SettingIDs.Dict_AutoReusePreviousDictPropIDs);

        internal bool Dict_AutoStartNextDictation => Bool(SettingIDs.Dict_AutoStartNextDictation);

        internal bool Dict_BackupWhenDictFinished => Bool(SettingIDs.Dict_BackupWhenDictFinished);

        internal bool Dict_DeleteWhenFinishedTrans => Bool(SettingIDs.Dict_DeleteWhenFinishedTrans);

        /// <summary>
        /// Returned as the raw stored string, not split like the string[] ID lists; any parsing of
        /// the order is left to the caller.
        /// </summary>
        internal string Dict_DictPropsOrder => Str(SettingIDs.Dict_DictPropsOrder);

        internal bool Dict_FinishTransOnlyAtTheEnd => Bool(SettingIDs.Dict_FinishTransOnlyAtTheEnd);

        /// <summary>
        /// The hidden IDs also come back unsplit, unlike the string[] properties, so callers split
        /// them themselves.
        /// </summary>
        internal string Dict_HiddenDictPropIDs => Str(SettingIDs.Dict_HiddenDictPropIDs);

        internal bool Dict_ModeDSS => Bool(SettingIDs.Dict_ModeDSS);

        internal bool Dict_ModeDSSPro => Bool(SettingIDs.Dict_ModeDSSPro);

        internal bool Dict_MoveSuspDictToDictSuspFolder => Bool(SettingIDs.Dict_MoveSuspDictToDictSuspFolder);

        internal bool Dict_MoveSuspTransToTransSuspFolderTrans => Bool(SettingIDs.Dict_MoveSuspTransToTransSuspFolderTrans);

        internal bool Dict_RemoveSuccessfulDeliveriesFromFinish => Bool(SettingIDs.Dict_RemoveSuccessfulDeliveriesFromFinish);

        internal bool Dict_StartNextTransWhenFinishedPrevious => Bool(SettingIDs.Dict_StartNextTransWhenFinishedPrevious);

        internal bool Encr_EncryptAllSuspendedFinishedAuth => Bool(SettingIDs.Encr_EncryptAllSuspendedFinishedAuth);

        internal bool Encr_EncryptSentByMailFtpAuth => Bool(SettingIDs.Encr_EncryptSentByMailFtpAuth);

        internal string Encr_MasterPassword => Str(SettingIDs.Encr_MasterPassword);

        internal bool Encr_UseAuthorProfilePwd => Bool(SettingIDs.Encr_UseAuthorProfilePwd);

        internal bool Encr_UseDssProEncryptionWhenRecordingNewDss => Bool(SettingIDs.Encr_UseDssProEncryptionWhenRecordingNewDss);

        internal bool Encr_UseMasterPwd => Bool(SettingIDs.Encr_UseMasterPwd);

        /// <summary>
        /// The Ent_ properties read the Enterprise_ setting IDs, and several property names differ
        /// from their setting IDs. Search by setting ID when tracing where a value comes from.
        /// </summary>
        internal bool Ent_EnablePrefillDPMDictationsWithMasterData => Bool(SettingIDs.Enterprise_EnablePrefillDPMDictationsWithMasterData);

        internal bool Ent_IsSpeechLiveServiceEnabled => Bool(SettingIDs.Enterprise_IsSpeechServiceEnabled);

        internal bool Ent_IsSpeechLiveServiceMultiSpeakerTSEnabled => Bool(SettingIDs.Enterprise_IsSpeechServiceMultiSpeakerTSEnabled);

        internal bool Ent_IsSpeechLiveServiceSREnabled => Bool(SettingIDs.Enterprise_IsSpeechServiceSREnabled);

        internal bool Ent_IsSpeechLiveServiceTSEnabled => Bool(SettingIDs.Enterprise_IsSpeechServiceTSEnabled);

        /// <summary>
        /// Comma-separated language codes split by Ids; an empty setting gives an empty array.
        /// </summary>
        internal string[] Ent_SpeechLiveServiceAllowedSRLanguageCodes => Ids(SettingIDs.Enterprise_SpeechServiceAllowedSRLanguageCodes);

        internal string Ent_SpeechLiveServiceUrl => Str(SettingIDs.Enterprise_SpeechServiceUrl);

        internal bool List_PollingEnabled => Bool(SettingIDs.List_PollingEnabled);

        internal int List_PollingInterval => Int(SettingIDs.List_PollingInterval);

        internal bool List_PollingWindowsNetworkFoldersEnabled => Bool(SettingIDs.List_PollingWindowsNetworkFoldersEnabled);

        internal bool ManDel_AskToRemoveOriginalDict => Bool(SettingIDs.ManDel_AskToRemoveOriginalDict);

        internal string ManDel_MailContentsXML => Str(SettingIDs.ManDel_MailContentsXML);

        internal bool ManDel_RemoveOriginalDict => Bool(SettingIDs.ManDel_RemoveOriginalDict);

        /// <summary>
        /// Hands back the whole audio item rather than just its format, so callers reach the format
        /// and the item's other members themselves.
        /// </summary>
        internal AudioSettingItem NewDict_WAVAudioFormatBinary => S.getAudioItem(SettingIDs.NewDict_WAVAudioFormatBinary);

        internal bool Notif_ForUrgentDictationsOnly => Bool(SettingIDs.Notif_ForUrgentDictationsOnly);

        /// <summary>
        /// Inverts the stored flag: the setting holds "disabled", so a stored true reads here as
        /// false and a stored false as true.
        /// </summary>
        internal bool Notif_NotificationEnabled => !Bool(SettingIDs.Notif_NotificationDisabled);

        internal bool Notif_ReminderEnabled => Bool(SettingIDs.Notif_ReminderEnabled);

        internal bool PR_CreateIndexMarkerEnabled => Bool(SettingIDs.PR_CreateIndexMarkerEnabled);

        internal bool PR_DisplaySpeechOneRecStbyWarning
        {
            get { return Bool(SettingIDs.PR_DisplaySpeechOneRecStbyWarning); }
            set { S.setBoolItemValue(SettingIDs.PR_DisplaySpeechOneRecStbyWarning, value, false); }
        }

        /// <summary>
        /// Reads PR_EditToolsDisplayed; the property and setting names differ.
        /// </summary>
        internal bool PR_EditToolsEnabled => Bool(SettingIDs.PR_EditToolsDisplayed);

        internal bool PR_ForceAppendMode => Bool(SettingIDs.PR_ForceAppendMode);

        internal string PR_PlaybackDevice => Str(SettingIDs.PR_PlaybackDevice);

        internal bool PR_PlayerAlwaysOnTop => Bool(SettingIDs.PR_PlayerAlwaysOnTop);

        internal string PR_RecordingDevice => Str(SettingIDs.PR_RecordingDevice);

        internal bool PR_UseTempPathForDictationEnabled => Bool(SettingIDs.PR_UseTempPathForDictationEnabled);

        internal bool PR_UserLabelsEnabled => Bool(SettingIDs.PR_UserLabelsEnabled);

        internal string Rules_ActiveAuthorProfileName => Str(SettingIDs.Rules_ActiveAuthorProfileName);

        internal bool Rules_CreateFinishSubfolderByDictPropertyEnabled => Bool(SettingIDs.Rules_CreateFinishSubfolderByDictPropertyEnabled);

        internal string[] Rules_CreateFinishSubfolderByDictPropertyIDs => Ids(SettingIDs.Rules_CreateFinishSubfolderByDictPropertyIDs);

        internal bool SR_CollectAdaptationEnabled => Bool(SettingIDs.SR_CollectAdaptationEnabled);

        /// <summary>
        /// A plain int, read and written as is; the meaning of its values is decided by the
        /// callers.
        /// </summary>
        internal int SR_DictFinishOptions
        {
            get { return Int(SettingIDs.SR_DictFinishOptions); }
            set { S.setIntItemValue(SettingIDs.SR_DictFinishOptions, value, false); }
        }

        internal bool SR_DragonAllowToShutDown => Bool(SettingIDs.SR_DragonAllowToShutDown);

        internal int SR_DragonOfflineSpeaker => Int(SettingIDs.SR_DragonOfflineSpeaker);

        internal string SR_DragonRoamingDirectory => Str(SettingIDs.SR_DragonRoamingDirectory);

        internal int SR_DragonSpeaker => Int(SettingIDs.SR_DragonSpeaker);

        internal string SR_DragonTopic => Str(SettingIDs.SR_DragonTopic);

        internal string SR_DragonUserName => Str(SettingIDs.SR_DragonUserName);

        internal bool SR_SpeechKit_BackgroundSR_Enabled => Bool(SettingIDs.SR_SpeechKit_EnableBackgroundSR);

        internal string SR_SpeechMagic_UserName => Str(SettingIDs.SR_SpeechMagic_UserName);

        internal int SR_SpeechMagic_UserSyncBasePeriodHours => Int(SettingIDs.SR_SpeechMagic_UserSyncBasePeriodHours);

        internal int SR_SpeechMagic_UserSyncMaxRandomOffsetMinutes => Int(SettingIDs.SR_SpeechMagic_UserSyncMaxRandomOffsetMinutes);

        internal bool SR_UseDragonRecognition => Bool(SettingIDs.SR_UseDragonRecognition);

        internal bool SpeechAir_AutoDownloadEnabled => Bool(SettingIDs.SpeechAir_AutoDownloadEnabled);

        internal bool SpeechM_PremiumAutoStopAfterPutOnDesk => Bool(SettingIDs.SpeechM_PremiumAutoStopAfterPutOnDesk);

        internal bool SpeechM_RECButtonCreateNewDictation => Bool(SettingIDs.SpeechM_RECButtonCreateNewDictation);

        internal string TRAN_PENDING_FOLDER_PATH => FolderPath(FolderType.TRAN_PENDING_FOLDER);

        internal string TRAN_SUSPENDED_FOLDER_PATH => FolderPath(FolderType.TRAN_SUSPENDED_FOLDER);

        /// <summary>
        /// Uses the folder-ID overload, because the adaptation folders are chosen by FolderItem ID
        /// constants. The author or transcriptionist ID is picked by RoleInfo.IsAuthor.
        /// </summary>
        internal string USER_ADAPTATION_FOLDER_PATH => FolderPath(RoleInfo.IsAuthor ? FolderItem.USER_ADAPTATION_FOLDER_AUTHOR_ID : FolderItem.USER_ADAPTATION_FOLDER_TRANS_ID);

        internal string USER_BACKUP_PATH => FolderPath(FolderType.BACKUP_FOLDER);

        internal string USER_LOCALWORK_PATH => FolderPath(FolderType.LOCAL_WORK_FOLDER);

        internal string USER_TEMP_PATH => FolderPath(FolderType.TEMP_FOLDER);

        /// <summary>
        /// Reads only the "all" flag; WL_AllowToDeleteDictOrFolderManually also accepts the
        /// only-own flag.
        /// </summary>
        internal bool WL_AllowToDeleteDictManuallyAll => Bool(SettingIDs.WL_AllowToDeleteDictManuallyAll);

        /// <summary>
        /// True when either flag is set. All false and only-own true gives true; both false gives
        /// false. Which items the user may delete under only-own is not decided here.
        /// </summary>
        internal bool WL_AllowToDeleteDictOrFolderManually => Bool(SettingIDs.WL_AllowToDeleteDictManuallyAll) || Bool(SettingIDs.WL_AllowToDeleteDictManuallyOnlyOwn);

        /// <summary>
        /// Reads the author or the typist rename setting, depending on RoleInfo.IsAuthor at each
        /// read.
        /// </summary>
        internal bool WL_AllowToRenameDictManually => Bool(RoleInfo.IsAuthor ? SettingIDs.WL_AllowAuthorToRenameDictManually : SettingIDs.WL_AllowTypistToRenameDictManually);

        internal bool WL_Archive_RenameCopiedDocumentToDocIfRtf => Bool(SettingIDs.WL_Archive_RenameCopiedDocumentIfRtf);

        internal bool WL_Archive_CopyAttachedDocumentToAnExternalFolder => Bool(SettingIDs.WL_Archive_CopyAttachDocumentToExternalFolder);

        internal bool WL_Archive_DecryptEncryptedDocument => Bool(SettingIDs.WL_Archive_DecryptEncryptedDocument);

        internal string WL_Archive_ExternalFolderPath => Str(SettingIDs.WL_Archive_ExternalFolderPath);

        internal bool WL_AutoResolveFilenameConflicts => Bool(SettingIDs.WL_AutoResolveFilenameConflicts);

        internal bool WL_AutomaticallyResetDictationPositionsWhenChangingDictationState => Bool(SettingIDs.WL_AutomaticallyResetDictationPositionsWhenChangingDictationState);

        internal bool WL_CloseAppWhenClickingX => Bool(SettingIDs.WL_CloseAppWhenClickingX);

        internal bool WL_DeleteToRecycleBin => Bool(SettingIDs.WL_DeleteToRecycleBin);

        internal bool WL_DictationListColumnEditPropertiesEnabled => Bool(SettingIDs.WL_DictationListColumnEditPropertiesEnabled);

        internal string WL_DictationListColumnsOrder
        {
            get { return Str(SettingIDs.WL_DictationListColumnsOrder); }
            set { S.setStringItemValue(SettingIDs.WL_DictationListColumnsOrder, value, false); }
        }

        internal bool WL_DisplayArchiveFolderVisibilityWarning
        {
            get { return Bool(SettingIDs.WL_DisplayArchiveFolderVisibilityWarning); }
            set { S.setBoolItemValue(SettingIDs.WL_DisplayArchiveFolderVisibilityWarning, value, false); }
        }

        internal bool WL_DisplayLocalWorkWarningAtClose => Bool(SettingIDs.WL_DisplayLocalWorkWarningAtClose);

        internal bool WL_DoNotPurgeAttachedDocuments => Bool(SettingIDs.WL_DoNotPurgeAttachedDocuments);

        /// <summary>
        /// Reads WL_DragDropDictFromOutsideEnforceStateChange; the property name drops the From.
        /// </summary>
        internal bool WL_DragDropDictOutsideEnforceStateChange => Bool(SettingIDs.WL_DragDropDictFromOutsideEnforceStateChange);

        internal bool WL_DragDropDictOutsideWithMetadata => Bool(SettingIDs.WL_DragDropDictOutsideWithMetadata);

        internal string WL_HiddenDictationListColumnIDs
        {
            get { return Str(SettingIDs.WL_HiddenDictationListColumnIDs); }
            set { S.setStringItemValue(SettingIDs.WL_HiddenDictationListColumnIDs, value, false); }
        }

        internal int WL_LanguageSettings => Int(SettingIDs.WL_LanguageSettings);

        internal bool WL_ProhibitToModifyAllFile => Bool(SettingIDs.WL_ProhibitToModifyAllFile);

        /// <summary>
        /// Day counts come back as stored ints with no range check here, so zero or negative values
        /// pass through unchanged.
        /// </summary>
        internal int WL_PurgeArchiveDays => Int(SettingIDs.WL_PurgeArchiveDays);

        internal bool WL_PurgeArchiveFolder => Bool(SettingIDs.WL_PurgeArchiveFolder);

        internal bool WL_PurgeArchiveKeepDocs => Bool(SettingIDs.WL_PurgeArchiveKeepDocs);

        internal int WL_PurgeBackupDays => Int(SettingIDs.WL_PurgeBackupDays);

        internal bool WL_PurgeBackupFolder => Bool(SettingIDs.WL_PurgeBackupFolder);

        internal bool WL_PurgeBackupKeepDocs => Bool(SettingIDs.WL_PurgeBackupKeepDocs);

        internal bool WL_PurgeByCommonSetts => Bool(SettingIDs.WL_PurgeByCommonSetts);

        internal bool WL_PurgeManuallyEnabled => Bool(SettingIDs.WL_PurgeManuallyEnabled);

        internal bool WL_PurgingAllFoldersEnable => Bool(SettingIDs.WL_PurgingAllFoldersEnable);

        internal int WL_PurgingDays => Int(SettingIDs.WL_PurgingDays);

        internal bool WL_PurgingEnabled => Bool(SettingIDs.WL_PurgingEnabled);

        internal bool WL_ShowAppWhenDPMConnected => Bool(SettingIDs.WL_ShowAppWhenDPMConnected);

        internal bool WL_StartupAutomaticallyCreateNewDictation => Bool(SettingIDs.WL_StartupAutomaticallyCreateNewDictation);

        internal bool WL_StartupDelayAutoStartup => Bool(SettingIDs.WL_StartupDelayAutoStartup);

        /// <summary>
        /// Returned as stored, with no check against WL_StartupDelayAutoStartup; combining the two
        /// is left to the caller.
        /// </summary>
        internal int WL_StartupDelaySeconds => Int(SettingIDs.WL_StartupDelaySeconds);

        internal bool WL_StartupHiddenMode => Bool(SettingIDs.WL_StartupHiddenMode);

        /// <summary>
        /// Has a setter, like the column, warning and finish-option settings; all setters here pass
        /// false as the controller's third argument.
        /// </summary>
        internal bool WL_StartupNewUserWizard
        {
            get { return Bool(SettingIDs.WL_StartupNewUserWizard); }
            set { S.setBoolItemValue(SettingIDs.WL_StartupNewUserWizard, value, false); }
        }

        internal bool WL_ToolbarDisplayToolbarItemText => Bool(SettingIDs.WL_ToolbarDisplayToolbarItemText);

        internal bool WL_UseSoftwareRendererForWPF => Bool(SettingIDs.WL_UseSoftwareRendererForWPF);

        internal bool WL_UseSrForNewDictationCommand => Bool(SettingIDs.WL_UseSrForNewDictationCommand);
    }
}
