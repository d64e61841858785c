using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Adaptation;
using ValdeZa.SpeechExec.Recognition.Adaptation.Enums;
using ValdeZa.SpeechExec.Recognition.Data;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Offline.Adaptation.EventHandling;
using ValdeZa.SpeechExec.Recognition.Resources;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Recognition.Offline.Adaptation
{
    /// <summary>
    /// The adaptation of Dragon profiles from the finished dictations in the adaptation folder: which dictations are
    /// suitable (AdaptationManagerHelper), adding their unknown words, adapting the language model, and the acoustic
    /// adaptation run (AcousticAdaptationPerformer). The conversion of a dictation's audio into a format Dragon
    /// takes is asked of the host (AcousticAdaptationConversionStart), which reports back through
    /// RaiseAdaptationConversionProgress/Finished/Failed.
    /// </summary>
    public class AdaptationManager
    {
        private static readonly object _lock = new object();
        private static AdaptationManager _instance;

        private readonly AdaptationManagerHelper _helper;

        public AdaptationManager()
        {
            Trace.LogEnter("AdaptationManager", "AdaptationManager");
            _helper = ObjectFactory.GetInstance<AdaptationManagerHelper>(true);
            _helper.PreviewGetDictationsProgress += Helper_PreviewGetDictationsProgress;
        }

        /// <summary>The adaptation manager of the process (created on first use, through the object factory).</summary>
        public static AdaptationManager I
        {
            get
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = ObjectFactory.GetInstance<AdaptationManager>(false);
                    }
                    return _instance;
                }
            }
        }

        /// <summary>Drops the manager of the process, so that the next use creates a new one.</summary>
        public static void Reset()
        {
            lock (_lock)
            {
                _instance = null;
            }
        }

        #region Events

        /// <summary>Progress of collecting the dictations for adaptation.</summary>
        public event DictCollectProgressEventHandler GetDictationsProgress;

        /// <summary>The host is to convert the dictation's audio into the format given (then Finished or Failed).</summary>
        public event Action<string, WAVEFORMATEX> AcousticAdaptationConversionStart;

        public event ProgressEventHandler AdaptationConversionProgress;

        public event VoidDelegate AdaptationConversionFinished;

        public event Action<Exception> AdaptationConversionFailed;

        /// <summary>Every step of an acoustic adaptation run.</summary>
        public event Action<AdaptationProgressEventArgs> AcousticAdaptationProgress;

        public event Action<AdaptationFinishReason> AcousticAdaptationFinished;

        #endregion

        #region Properties

        /// <summary>The dictation controller through which the dictations are read and changed.</summary>
        public DictationPropertyControl DictPropControl { get; set; }

        /// <summary>The folder the dictations for adaptation are copied to (AdaptationCopyManager).</summary>
        public string AdaptationFolderPath { get; set; }

        #endregion

        #region Collecting dictations

        /// <summary>The properties of every dictation in the adaptation folder.</summary>
        public virtual IDictationProperty[] GetDictationPropertyObjectsForAdaptationFolder()
        {
            Trace.LogEnter("AdaptationManager", "GetDictationPropertyObjectsForAdaptationFolder");
            CheckAdaptationFolder();
            return _helper.GetDictationPropertyObjectsForFolder(DictPropControl, AdaptationFolderPath) ?? new IDictationProperty[0];
        }

        /// <summary>
        /// The dictations of the adaptation folder (or the preloaded ones) that are suitable for the adaptation asked
        /// for, grouped by Dragon profile. Progress is reported through GetDictationsProgress when
        /// fireDictCollectProgress is set. Dragon is asked on the thread of invokeForm. Throws
        /// AdaptationFolderPathAccessibleException when the folder cannot be reached.
        /// </summary>
        public virtual AdaptationInformation[] GetDictationsForAdaptation(AdaptationMode adaptationMode, bool fireDictCollectProgress,
                                                                         ISynchronizeInvoke invokeForm, IDictationProperty[] preloadedDictationInfo)
        {
            Trace.LogEnter("AdaptationManager", "GetDictationsForAdaptation", "{0}, {1}", adaptationMode, fireDictCollectProgress);
            if (invokeForm != null && invokeForm.InvokeRequired)
            {
                return (AdaptationInformation[])invokeForm.Invoke(
                    new Func<AdaptationMode, bool, ISynchronizeInvoke, IDictationProperty[], AdaptationInformation[]>(GetDictationsForAdaptation),
                    new object[] { adaptationMode, fireDictCollectProgress, null, preloadedDictationInfo });
            }

            if (preloadedDictationInfo == null)
            {
                CheckAdaptationFolder();
            }

            DragonWrapper wrapper = SingletonManager.DragonWrapper;
            DragonProfile usedProfile = wrapper.UsedDragonProfile;
            bool isRoamingUsed = wrapper.IsRoamingUsed;
            string roamingPath = isRoamingUsed ? wrapper.GetFirstRoamingUserNetworkDirectory() : "";
            string roamingLocalCachePath = isRoamingUsed ? wrapper.GetLocalRoamingCachePath(roamingPath) : "";
            DragonUser[] dragonUsers = AppType.I.IsAuthor
                ? new DragonUser[0]
                : SingletonManager.DragonProfileManager.GetUsers(isRoamingUsed ? roamingPath : "").ToArray();

            if (preloadedDictationInfo != null)
            {
                return _helper.GetDictationsForAdaptationInBackground(usedProfile, isRoamingUsed, roamingPath, roamingLocalCachePath,
                                                                      dragonUsers, adaptationMode, preloadedDictationInfo);
            }
            return _helper.GetDictationsForAdaptation(DictPropControl, AdaptationFolderPath, usedProfile, isRoamingUsed, roamingPath,
                                                      roamingLocalCachePath, dragonUsers, adaptationMode, fireDictCollectProgress);
        }

        private void CheckAdaptationFolder()
        {
            if (string.IsNullOrEmpty(AdaptationFolderPath) || _helper.IsFolderPathNotExists(AdaptationFolderPath))
            {
                throw new AdaptationFolderPathAccessibleException("The adaptation folder '" + AdaptationFolderPath + "' is not accessible.",
                    RecognitionErrorStrings.ADAPTATION_ERROR_ADAPTATION_FOLDER_NOT_ACCESSIBLE);
            }
        }

        private void Helper_PreviewGetDictationsProgress(DictCollectProgressEventArgs e, bool fireDictCollectProgress)
        {
            if (fireDictCollectProgress)
            {
                RaiseGetDictationProgressEvent(e);
            }
        }

        public virtual void RaiseGetDictationProgressEvent(DictCollectProgressEventArgs e)
        {
            Trace.LogEnter("AdaptationManager", "RaiseGetDictationProgressEvent", "{0}", e.Description);
            DictCollectProgressEventHandler handler = GetDictationsProgress;
            if (handler != null)
            {
                handler(e);
            }
        }

        #endregion

        #region Vocabulary and language model

        /// <summary>The words of the text that the open Dragon profile does not know.</summary>
        public virtual string[] GetUnknownWordsForCurrentProfile(string fileContent)
        {
            return _helper.GetUnknownWordsForCurrentProfile(fileContent);
        }

        public virtual void AddUnknownWordsToCurrentProfile(VocabularyEntry[] unknownWords, ProgressEventHandler progressCallback)
        {
            _helper.AddUnknownWordsToCurrentProfile(unknownWords, progressCallback);
        }

        /// <summary>Adapts the language model of the profile to the text of the document (Dragon's vocabulary builder).</summary>
        public virtual void AdaptLanguageModel(string documentFilePath, DragonProfile dragonProfile, bool isOnlineRecognition)
        {
            _helper.AdaptLanguageModel(documentFilePath, dragonProfile, isOnlineRecognition);
        }

        #endregion

        #region Acoustic adaptation

        /// <summary>
        /// Runs the acoustic adaptation over the suitable dictations of the adaptation folder; Dragon is called on the
        /// thread of invokeForm (null: this thread). Progress and the end are reported through AcousticAdaptationProgress
        /// and AcousticAdaptationFinished.
        /// </summary>
        public virtual AdaptationFinishReason PerformAcousticAdaptation(Form invokeForm)
        {
            Trace.LogEnter("AdaptationManager", "PerformAcousticAdaptation");
            var performer = new AcousticAdaptationPerformer(this);
            performer.AdaptationProgress += RaiseAcousticAdaptationProgressEvent;
            try
            {
                return performer.Perform(invokeForm);
            }
            finally
            {
                performer.AdaptationProgress -= RaiseAcousticAdaptationProgressEvent;
            }
        }

        private void RaiseAcousticAdaptationProgressEvent(AdaptationProgressEventArgs e)
        {
            Action<AdaptationProgressEventArgs> handler = AcousticAdaptationProgress;
            if (handler != null)
            {
                handler(e);
            }
        }

        public virtual void RaiseAcousticAdaptationFinishedEvent(AdaptationFinishReason reason)
        {
            Trace.LogEnter("AdaptationManager", "RaiseAcousticAdaptationFinishedEvent", "{0}", reason);
            Action<AdaptationFinishReason> handler = AcousticAdaptationFinished;
            if (handler != null)
            {
                handler(reason);
            }
        }

        /// <summary>
        /// Asks the host to convert the dictation's audio. With no host listening the conversion fails at once
        /// (AdaptationConversionFailed), so that the performer waiting for it goes on.
        /// </summary>
        public virtual void RaiseAcousticAdaptationConversionStart(string dictationFilePath, WAVEFORMATEX targetFormat)
        {
            Trace.LogEnter("AdaptationManager", "RaiseAcousticAdaptationConversionStart", "{0}", dictationFilePath);
            Action<string, WAVEFORMATEX> handler = AcousticAdaptationConversionStart;
            if (handler != null)
            {
                handler(dictationFilePath, targetFormat);
            }
            else
            {
                RaiseAdaptationConversionFailed(new InvalidOperationException("No converter for the audio of " + dictationFilePath + "."));
                RaiseAdaptationConversionFinished();
            }
        }

        public virtual void RaiseAdaptationConversionProgress(PercentProgressEventArgsBase e)
        {
            ProgressEventHandler handler = AdaptationConversionProgress;
            if (handler != null)
            {
                handler(e);
            }
        }

        public virtual void RaiseAdaptationConversionFinished()
        {
            VoidDelegate handler = AdaptationConversionFinished;
            if (handler != null)
            {
                handler();
            }
        }

        public virtual void RaiseAdaptationConversionFailed(Exception ex)
        {
            Action<Exception> handler = AdaptationConversionFailed;
            if (handler != null)
            {
                handler(ex);
            }
        }

        #endregion
    }
}
