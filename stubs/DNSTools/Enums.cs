// Stand-in for the enumerations of the Dragon NaturallySpeaking COM interop (DNSTools): the constants the program uses.
namespace DNSTools
{
    public enum DgnDialogConstants
    {
        ADAPTIVE_LEARNING_ADAPTION_LIST_DLG = 1,
        ADD_WORD_DLG = 2,
        DGNDLG_AddWord = 3,
        DGNDLG_TrainWord = 4,
        DGNSTR_CORRECT_DLG = 5,
        DGNSTR_SELECTUSER_DLG = 6,
        IMPORT_WORD_LIST_DLG = 7,
        MANAGE_VOCABULARIES_DLG = 8,
        TOPIC_DLG = 9,
        VOCABULARY_EDITOR_DLG = 10,
        _automation_edit_custom_commands_mbox = 11,
        _knowledgebase_add_unrecognized_word = 12,
        _knowledgebase_open_voc_file = 13,
        _knowledgebase_voc_dlg = 14,
        _ml_dlg_learn_from_sent_emails = 15,
        _ml_dlg_manage_dictation_sources = 16,
        _ml_dlg_user_profile_upgrade_wizard = 17,
        _save_command_file_content_editor = 18,
        dgndlgAddNewWordDlg = 19,
        dgndlgAudioSetup = 20,
        dgndlgBuildDialog = 21,
        dgndlgBuilding = 22,
        dgndlgMyCmdBrowserCOC = 23,
        dgndlgMyCmdBrowserCOM = 24,
        dgndlgMyCmdNewCommand = 25,
        dgndlgMyCommands = 26,
        dgndlgVocAddCorrect = 27,
        mcBuilderOptionsDialog = 28,
        mcMCMBuilderOptionsDialog = 29,
    }
    [System.Flags]
    public enum DgnCompatibilityModuleConstants
    {
        dgncmod_All = 0,
        dgncmodAutoTexts = 1,
        dgncmodDgncomSendMessage = 2,
        dgncmodDgncomSendMessageEx = 4,
        dgncmodDialogRedirectors = 8,
        dgncmodEvrSplDialogsOut = 16,
        dgncmodMessageHandlerRedirectors = 32,
        dgncmodMyCommands = 64,
        dgncmodToolbarRedirectors = 128,
        dgncmodUIInsText = 256,
        dgncmodUIInsTransView = 512,
        dgncmodUnsupportedDialogs = 1024,
        dgncmodVktJumpTable = 2048,
    }
    public enum DgnDictationSourceConstants
    {
        DGNDICTSRCMICROPHONE = 1,
        DGNDICTSRCTAPE = 2,
        DGNDICTSRCRECORD = 3,
        dgndsrcUsb = 4,
        dgndsrcUsb2 = 5,
        DGNDICTSRCBLUETOOTHMICROPHONE = 6,
        DGNDICTSRCBLUETOOTHDIGITALMICROPHONE = 7,
        dgndsrcWaveFile = 8,
    }

    public enum DgnDlgStatusConstants
    {
        dgndlgsClosed = 0,
        dgndlgsOpen = 1,
        dgndlgsDisabledForThisUser = 2,
        dgndlgsDisabledNowButReEnabledLater = 3,
        dgndlgsUnsupported = 4,
    }

    public enum DgnLanguageConstants
    {
        DLC_ENU = 1033,
        DLC_ENG = 2057,
        DLC_DEU = 1031,
        DLC_FRA = 1036,
        DLC_NLD = 1043,
        DLC_ITA = 1040,
        DLC_ESP = 1034,
        DLC_JPN = 1041,
        DLC_PTG = 2070,
        DLC_MXS = 2058,
        DLC_ESM = 3082,
        DLC_ENA = 3081,
        DLC_ENB = 10249,
        DLC_ENI = 16393,
        DLC_USE = 33801,
        dgnlylEnglishUs = DLC_ENU,
        dgnlylEnglishUk = DLC_ENG,
        dgnlylGerman = DLC_DEU,
        dgnlylFrench = DLC_FRA,
        dgnlylCzech = 1029,
        dgnlylPolish = 1045,
        dgnlylUS_English_AM = DLC_USE,
        dgnlylUS_English_M7 = DLC_ENA,
    }

    public enum DgnMicStateConstants : short
    {
        dgnmicOff = 0,
        dgnmicOn = 1,
        dgnmicSleeping = 2,
        dgnmicDisabled = 3,
        DMSC_OFF = dgnmicOff,
        DgnMicStateConstants_kDgnMicOff = dgnmicOff,
        DgnMicStateConstants_kDgnMicOn = dgnmicOn,
    }

    public enum DgnMicVUConstants { dgnvuNormal = 0, dgnvuTooLoud = 1, dgnvuTooSoft = 2 }

    public enum DgnEngineUIConstants { dgneuiFull = 0, dgneuiMinimal = 1, dgneuiNone = 2 }

    public enum DgnRecognitionModeConstants { dgnrmNormal = 0, dgnrmDictation = 1, dgnrmCommand = 2, dgnrmPlayback = 3 }

    public enum DgnItnOptionConstants { dgnitnNumbers = 0, dgnitnDates = 1 }

    public enum DgnEngineOptionConstants { dgneoptDiskSpaceReservedForPlayback = 1, dgneoptValidateUsersWhileEnumerating = 2, dgneoptVistaRBDelay = 3 }

    public enum DgnRoamingUserOptionConstants
    {
        dgnrouRoamingEnabled = 1,
        dgnrouLocalCachePath = 2,
        RoamingUserOption_LocalCachePath = dgnrouLocalCachePath,
    }

    public enum DgnAdminSettingsConstants { dgnadmSkipProfileIntegrityCheck = 1, dgnadmCustomProfileFolder = 2 }

    public enum DgnTopicDomainConstants { dgntdGeneral = 0, dgntdMedical = 1, dgntdLegal = 2 }

    public enum DgnMimicTypeConstants { dgnmtText = 0, dgnmtCommand = 1 }

    public enum DgnMimicFormatConstants { dgnmfWritten = 0, dgnmfSpoken = 1 }

    public enum DgnDictationOptionConstants { dgndopLockMimic = 1, dgndopFormattingParmsEx = 2 }

    public enum DgnTranscriptionCommandSetConstants { dgntcscNone = 0, dgntcscLayoutTranscription = 1 }

    public enum DgnRegisterConstants { dgnrgsNone = 0, dgnrgsForeColor = 1 }

    public enum DgnDictationSessionLoadConstants { dgndslUseOwnSettings = 1, dgndslKeepVocabulary = 2, dgndslInTrainingMode = 4 }

    public enum DgnQCLWindowConstants { srclQCWin_Correction = 1 }

    public enum DgnPlaybackExOptionConstants { dgnpbeoNone = 0, dgnpbeoSetFocus = 1 }

    public enum DgnQuickCorrectTrainOptionConstants { dgnqctoDefault = 0 }
}
