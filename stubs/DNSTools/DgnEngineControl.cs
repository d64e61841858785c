// Stand-in for the engine control of the Dragon NaturallySpeaking COM interop (DNSTools.DgnEngineControl): the
// interface as the program calls it, and its event delegates.
using System.Runtime.InteropServices;

namespace DNSTools
{
    public delegate void _DDgnEngineControlEvents_DialogClosedEventHandler(DgnDialogConstants Dialog);
    public delegate void _DDgnEngineControlEvents_DragonBarCommandTriggeredEventHandler(int Command);
    public delegate void _DDgnEngineControlEvents_DragonBarStatusChangedEventHandler(int Status);
    public delegate void _DDgnEngineControlEvents_LanguageChangedEventHandler(DgnLanguageConstants Language);
    public delegate void _DDgnEngineControlEvents_MimicDoneEventHandler();
    public delegate void _DDgnEngineControlEvents_RecognitionStartingEventHandler();
    public delegate void _DDgnEngineControlEvents_SpeakerChangedEventHandler();
    public delegate void _DDgnEngineControlEvents_SpeakerClosingEventHandler();
    public delegate void _DDgnEngineControlEvents_TopicChangedEventHandler();
    public delegate void _DDgnEngineControlEvents_UtteranceBeginEventHandler();
    public delegate void _DDgnEngineControlEvents_UtteranceEndEventHandler();
    public delegate void _DDgnEngineControlEvents_AudioSourceMoreDataRequiredEventHandler(int BytesRequired);
    public delegate void _DDgnEngineControlEvents_AudioSourceEndOfDataEventHandler();
    public delegate void _DDgnEngineControlEvents_TrainingStatusChangedEventHandler(int Status);
    public delegate void _DDgnEngineControlEvents_DragonBarMessageChangedEventHandler(string Message);
    public delegate void _DDgnEngineControlEvents_DragonBarCompatibilityStatusChangedEventHandler(int Status);
    public delegate void _DDgnEngineControlEvents_RecognitionModeChangedEventHandler(DgnRecognitionModeConstants Mode);
    public delegate void _DDgnEngineControlEvents_DragonBarDisplayModeChangedEventHandler(int Mode);
    public delegate void _DDgnEngineControlEvents_DragonBarStateChangedEventHandler(int State);
    public delegate void _DDgnEngineControlEvents_SignalQualityEventHandler(int Quality);

    /// <summary>The engine's version interface, beside the engine control.</summary>
    public interface IDgnEngine
    {
        void GetEngineVersion(ref short MajorNum, ref short MinorNum, ref short BuildNum);
    }

    public interface DgnEngineControl
    {
        void AudioPop(int Key);
        void AudioPushCLSID(string Clsid, bool AutoPop, ref object ppIUnkAudioFile, ref int Key);
        int AudioQuery { get; }
        bool AudioSetupComplete { get; }
        void AudioSetupWizard(string CommandLine);
        DgnStrings BaseSpeakerModels { get; }
        DgnStrings BaseTopicModels { get; }
        string DefaultSpeakerDirectory { get; }
        DgnDictationSourceConstants DictationSource { get; set; }
        void DictationSourceCreate(DgnDictationSourceConstants DictationSource, [Optional] object Speaker);
        void DictationSourceCreateEx(DgnDictationSourceConstants DictationSource, string BaseSpeakerModel, [Optional] object SpeakerName);
        void DictationSourceDelete(DgnDictationSourceConstants DictationSource, [Optional] object Speaker);
        string DictationSourceNameGet(DgnDictationSourceConstants DictationSource);
        void DlgShow(DgnDialogConstants Dialog, int hWndParent, [Optional] object Data, [Optional] object Flags);
        DgnDlgStatusConstants DlgStatusGet(DgnDialogConstants Dialog);
        IDgnBar DragonBar { get; }
        void EditCommandWizard(int hWndParent);
        bool EngineRunning { get; }
        void EngineSelect(IDgnSpeechEngine Engine);
        DgnEngineUIConstants EngineUI { get; set; }
        void EnterAdministrationMode(int ParentHWND);
        void GeneralTraining(string CommandLine);
        void GetEngineVersion(ref short MajorNum, ref short MinorNum, ref short BuildNum);
        void GetToolsVersion(ref short MajorNum, ref short MinorNum, ref short BuildNum);
        void GetToolsVersionEx(ref short MajorNum, ref short MinorNum, ref short BuildNum, ref short InternalBuildNum);
        string GetWindowModuleFileName(int hWnd);
        object ISRCentral { get; }
        object IServiceProvider { get; }
        int ImportMyCommands(string FileName, bool vbValidateByDTD = false);
        bool IsBusy { get; }
        IDgnLanguageConstantsCollection Languages { get; }
        void LeaveAdministrationMode();
        void LoadCompatibilityModules();
        void LogMessage(string MessageString);
        string MostRecentlyUsedSpeaker { get; }
        string MyCommandsActiveState { get; set; }
        void NewCommandWizard(int hWndParent);
        string PromptValue(ref string[] Values, string Description, int X = -1, int Y = -1);
        void RecognitionMimic(string Utterance, [Optional] object Parameter);
        DgnRecognitionModeConstants RecognitionMode { get; set; }
        void Register([Optional] object Flags);
        void RoamingUserBreakLockNow();
        IDgnNetworkDirectories RoamingUserNetworkDirectories { get; }
        string Speaker { get; set; }
        bool SpeakerCalibrated { get; }
        void SpeakerClose();
        void SpeakerCreate(string SpeakerName, [Optional] object SpeakerBasedOn);
        void SpeakerCreateWithDictationSource(string SpeakerName, DgnDictationSourceConstants DictationSource, string TopicBasedOn);
        void SpeakerCreateWithDictationSourceEx(string SpeakerName, DgnDictationSourceConstants DictationSource, string BaseSpeakerModel);
        void SpeakerDelete(string SpeakerName);
        string SpeakerDirectory { get; set; }
        void SpeakerExport(string SpeakerName, string DestinationDirectory, [Optional] object Flags);
        void SpeakerGetVersion(string SpeakerName, ref short MajorNum, ref short MinorNum, ref short Reserved1, ref short Reserved2);
        bool SpeakerLMECompleted { get; }
        bool SpeakerModified { get; }
        void SpeakerSave();
        void SpeakerTopicDictationSourceSelect(string Speaker, string Topic, DgnDictationSourceConstants DictationSource);
        void SpeakerTopicSelect(string Speaker, string Topic);
        int SpeakerTrainingTime { get; }
        DgnStrings Speakers { get; }
        IDgnSpeechEngine SpeechEngine { get; }
        IDgnSpeechEngines SpeechEngines { get; }
        string Topic { get; set; }
        int LocaleIdentifier { get; }
        DgnStrings DateFormatList { get; }
        void TopicCreate(string Speaker, string Topic, string TopicBasedOn);
        void TopicDelete(string Speaker, string Topic);
        void UnRegister(bool LockServer);
        void UnloadCompatibilityModules();
        void VocabularyBuilder(string CommandLine);
        string get_BaseSpeakerModel(string Speaker, DgnDictationSourceConstants DictationSource);
        DgnLanguageConstants get_BaseSpeakerModelLanguage(string BaseSpeakerModel);
        string get_BaseTopicModel(string Speaker, string Topic);
        DgnLanguageConstants get_BaseTopicModelLanguage(string BaseTopicModel);
        string get_BestBaseSpeakerModel(DgnDictationSourceConstants DictationSource, string BaseTopicModel);
        bool get_CompatibilityModule(DgnCompatibilityModuleConstants eModule, int hWndApp);
        IDgnDictationSourceConstantsCollection get_DictationSources([Optional] object Speaker);
        string get_EngineParam(string RegName, string UserOrAppName, string ValueName);
        bool get_GlobalDictation([Optional] object hWndApp);
        bool get_ItnOption(DgnItnOptionConstants Option);
        object get_Option(DgnEngineOptionConstants Option);
        string get_RecogParam(string Name);
        object get_RoamingUserOption(DgnRoamingUserOptionConstants Option);
        bool get_SpeakerDictationSourceTrained([Optional] object Speaker, [Optional] object DictationSource);
        bool get_SpeakerIsRoamingUserCache([Optional] object Speaker);
        DgnLanguageConstants get_SpeakerLanguage(string Speaker);
        bool get_SpeakerTrained(object Reserved);
        DgnStrings get_SpeakersInDirectory(string SpeakerDirectoryPath);
        DgnStrings get_Topics(string Speaker);
        void set_CompatibilityModule(DgnCompatibilityModuleConstants eModule, int hWndApp, bool Enable);
        void set_EngineParam(string RegName, string UserOrAppName, string ValueName, string Value);
        void set_GlobalDictation([Optional] object hWndApp, bool Enable);
        void set_GlobalDictationWindowClassSet(string WindowClass, bool value);
        void set_ItnOption(DgnItnOptionConstants Option, bool Enabled);
        void set_Option(DgnEngineOptionConstants Option, object Value);
        void set_RecogParam(string Name, string Value);
        void set_RoamingUserOption(DgnRoamingUserOptionConstants Option, object Value);
        void AudioSourceEnable(int Channels, int SamplesPerSecond, int BitsPerSample);
        void AudioSourceDisable();
        void AudioSourcePushData(ref byte Buffer, uint BufferSize, bool EndOfData);
        int MergeMyCommands(string DstFileName, string SrcFileName);
        void RecognitionMimicEx(DgnMimicTypeConstants type, DgnMimicFormatConstants Format, string Utterance, object Parameter);
        void TrainWordsFromFile(string WavFileName, string PhraseWrittenForm);
        double GetWaveFileSNR(string WaveFile);
        void AudioSourcePushDataEx(byte[] Buffer, bool EndOfData);
        void LogMsg(_FILETIME ftEventMomentUTC, long llCPUtimestamp, uint dwProcessID, uint dwThreadID, string MessageString);
        void LogMsgFromCsharp(long i64EventMomentUTC, long llCPUtimestamp, uint dwProcessID, uint dwThreadID, string MessageString);
        void ExportMyCommands(string FileName);
        void UnpackDictationSourceConstant(DgnDictationSourceConstants PackedDictationSource, out DgnDictationSourceConstants DictationSource, out int DictationSourceIndexNumber);
        string DictationSourceMicrophoneNameGet(string SpeakerName, DgnDictationSourceConstants DictationSource);
        void SpeakerForceClose(object SaveProfile);
        void SetDataLocationDirectory(object iUser, string DataPath);
        string[] DictationSourcesByPriority();
        void SpeakerCreateWithDictationSourceName(string SpeakerName, string DeviceName, string BaseSpeakerModel);
        void DictationSourceCreateWithDeviceName(string DeviceName, string bstrBaseSpeakerModel, object varSpeaker);
        object get_AdministrativeSetting(DgnAdminSettingsConstants Option);
        void set_AdministrativeSetting(DgnAdminSettingsConstants Option, object value);
        DgnTopicDomainConstants get_TopicDomain(string Speaker = "", string Topic = "");
        uint get_AcousticContainerSizeInMB(DgnDictationSourceConstants DictationSource, string Speaker = "");
        event _DDgnEngineControlEvents_DialogClosedEventHandler DialogClosed;
        event _DDgnEngineControlEvents_DragonBarCommandTriggeredEventHandler DragonBarCommandTriggered;
        event _DDgnEngineControlEvents_DragonBarStatusChangedEventHandler DragonBarStatusChanged;
        event _DDgnEngineControlEvents_LanguageChangedEventHandler LanguageChanged;
        event _DDgnEngineControlEvents_MimicDoneEventHandler MimicDone;
        event _DDgnEngineControlEvents_RecognitionStartingEventHandler RecognitionStarting;
        event _DDgnEngineControlEvents_SpeakerChangedEventHandler SpeakerChanged;
        event _DDgnEngineControlEvents_SpeakerClosingEventHandler SpeakerClosing;
        event _DDgnEngineControlEvents_TopicChangedEventHandler TopicChanged;
        event _DDgnEngineControlEvents_UtteranceBeginEventHandler UtteranceBegin;
        event _DDgnEngineControlEvents_UtteranceEndEventHandler UtteranceEnd;
        event _DDgnEngineControlEvents_AudioSourceMoreDataRequiredEventHandler AudioSourceMoreDataRequired;
        event _DDgnEngineControlEvents_AudioSourceEndOfDataEventHandler AudioSourceEndOfData;
        event _DDgnEngineControlEvents_TrainingStatusChangedEventHandler TrainingStatusChanged;
        event _DDgnEngineControlEvents_DragonBarMessageChangedEventHandler DragonBarMessageChanged;
        event _DDgnEngineControlEvents_DragonBarCompatibilityStatusChangedEventHandler DragonBarCompatibilityStatusChanged;
        event _DDgnEngineControlEvents_RecognitionModeChangedEventHandler RecognitionModeChanged;
        event _DDgnEngineControlEvents_DragonBarDisplayModeChangedEventHandler DragonBarDisplayModeChanged;
        event _DDgnEngineControlEvents_DragonBarStateChangedEventHandler DragonBarStateChanged;
        event _DDgnEngineControlEvents_SignalQualityEventHandler SignalQuality;
    }
}
