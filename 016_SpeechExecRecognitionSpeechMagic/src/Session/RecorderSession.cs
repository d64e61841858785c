/*
 * Wraps one SpeechMagic core session so callers can record, play, wind and switch to command mode,
 * and turns the core session's state changes into AudioState events. Each transport call first
 * stops the session and waits on a ManualResetEvent. The core state handler sets that event on
 * Idle and resets it otherwise. The call then activates the dictation or command recognizer before
 * starting audio. Initialize must run before the transport and wizard members, and
 * CreateTextDocument before the save, export, scratch and autotext members, because those create
 * the settings, profile, TextDocument and Document they use. Recovery saves and autotext insertion
 * share one lock, and the export members write the document and audio to temporary files, convert
 * them, and register the dictation for adaptation through a data synchronization client.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.Core.IO;
using ValdeZa.SpeechExec.Core.Threading;
using SpeechExec.Core.WinAPI;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Commands;
using SpeechExec.Recognition.SpeechMagic.Constants;
using SpeechExec.Recognition.SpeechMagic.Data;
using SpeechExec.Recognition.SpeechMagic.Enums;
using SpeechExec.Recognition.SpeechMagic.Remote;
using SpeechExec.Recognition.SpeechMagic.Session.AudioDeviceSettings;
using SpeechExec.Recognition.SpeechMagic.Session.Helper;
using SpeechExec.Recognition.SpeechMagic.Session.Recognizers;
using SpeechMagic.Interop.SmIa;
using SpeechMagic.Interop.SmIaCore;
using SpeechMagic.Interop.SmIaDocumentConverter;
using SpeechMagic.InterActive.Editor;
using SpeechMagic.InterActive.Editor.TextInterface;
using DataSyncClient = SpeechExec.Recognition.Common.Interfaces.SpeechMagic.IDataSyncClient;
using DataSyncClientFactory = SpeechExec.Recognition.Common.Interfaces.SpeechMagic.IClientFactory;
using Trace = ValdeZa.SpeechExec.Trace;

namespace SpeechExec.Recognition.SpeechMagic.Session
{
    /// <summary>
    /// Explicit interface members route their work to the same core session through _sessionAudio,
    /// _recognizers, _commandExecutor and _autotextInserter.
    /// </summary>
    internal class RecorderSession : SessionBase, IRecorderSession
    {
        #region Events

        /// <summary>
        /// Occurs when the state of the session was changed (Start, Stop etc.).
        /// </summary>
        public event Action<AudioState> StateChanged;

        /// <summary>
        /// The session keeps no volume of its own; the PlaybackVolume getter asks this handler and
        /// returns 0 when nobody subscribed. With several subscribers, the value of the last one
        /// invoked is returned.
        /// </summary>
        public event Func<int> GetPlaybackVolumeRequested;

        /// <summary>
        /// The PlaybackVolume setter forwards the value here; with no subscriber the value is
        /// dropped.
        /// </summary>
        public event Action<int> SetPlaybackVolumeRequested;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RecorderSession"/> class.
        /// </summary>
        public RecorderSession(global::SpeechMagic.Interop.SmIaCore.Session session, IEditor editor)
            : base(editor)
        {
            Trace.LogEnter("RecorderSession", "RecorderSession");

            // Starts signaled, matching an idle new session; RequestAndWaitForIdleState only waits
            // on it when the core state is not Idle.
            SessionIsIdle = new ManualResetEvent(true);
            _session = session;
            // The same core session object is also used through its IAudio interface; the cast
            // throws InvalidCastException if the object does not support it.
            _sessionAudio = (IAudio)_session;
            // The recognizer utilizer and the command executor are both built around the same core
            // session passed in here.
            _recognizers = ObjectFactory.GetInstance<RecognizerUtilizer>(false, _session);
            _commandExecutor = ObjectFactory.GetInstance<CommandExecutor>(false, _session);
            _autotextInserter = ObjectFactory.GetInstance<AutotextInserter>();
        }

        #endregion

        #region Properties

        public override SessionType SessionType
        {
            get
            {
                return SessionType.Default;
            }
        }

        /// <summary>
        /// Created lazily by InitializeSpeechAccuracyTrainerIfNeeded on the first training request,
        /// then reused.
        /// </summary>
        protected ISpeechAccuracyTrainer SpeechAccuracyTrainer { get; set; }

        /// <summary>
        /// Assigned in InitializeDeviceSettings during Initialize; the IAudioWizard members
        /// dereference it, so they need Initialize first.
        /// </summary>
        protected SessionAudioDeviceSettingsConfigurator AudioDeviceHandler { get; set; }

        /// <summary>
        /// Core document component created in CreateTextDocument and made the session's active
        /// document; cast to IStandardDocument for scratch, save and autotext work.
        /// </summary>
        protected IDocument Document { get; set; }

        /// <summary>
        /// Assigned in Initialize; IsUserAlreadyLoaded tolerates it still being null.
        /// </summary>
        protected UserProfileWrapper CurrentProfile { get; set; }

        /// <summary>
        /// Signaled while the core session is Idle; after construction only _session_OnStateChanged
        /// sets or resets it.
        /// </summary>
        protected ManualResetEvent SessionIsIdle { get; private set; }

        /// <summary>
        /// True only while RequestAndWaitForIdleState runs; GetAudioState passes it to the
        /// converter so state events raised by an internal stop are converted with this flag.
        /// </summary>
        internal virtual bool IgnoreStopEvent { get; set; }

        internal RecorderSessionInfo SessionInfo { get; private set; }

        #endregion

        #region Private fields

        /// <summary>
        /// Cycles 1 to 5, so recovery saves rotate through document_0001.recovery to
        /// document_0005.recovery in the temporary path.
        /// </summary>
        private int _autoSaveDocumentPostfix = 1;

        /// <summary>
        /// Shared by SaveDictationForRecovery and InsertAutotext, so a recovery save and an
        /// autotext insertion never overlap.
        /// </summary>
        private object _AutoSaveInsertAutotextLocker = new object();
        private global::SpeechMagic.Interop.SmIaCore.Session _session;

        /// <summary>
        /// A session as the application level dictation component.
        /// </summary>
        private IAudio _sessionAudio;
        private RecognizerUtilizer _recognizers;
        private CommandExecutor _commandExecutor;
        private AutotextInserter _autotextInserter;
        private GrammarData[] _currentGrammars;

        #endregion

        #region IAudioSession Members

        AudioState IAudioSession.State
        {
            get
            {
                // Converted on each read with the same converter the state event uses, so polling
                // and events agree.
                return GetAudioState(_session.State);
            }
        }

        /// <summary>
        /// Handlers attach directly to the command executor; this session does not raise the event
        /// itself.
        /// </summary>
        event Action IAudioSession.CommandsChanged
        {
            add
            {
                _commandExecutor.CommandsChanged += value;
            }
            remove
            {
                _commandExecutor.CommandsChanged -= value;
            }
        }

        event Action<VocalCommandId> IAudioSession.CommandRecognized
        {
            add
            {
                _commandExecutor.CommandRecognized += value;
            }
            remove
            {
                _commandExecutor.CommandRecognized -= value;
            }
        }

        int IAudioSession.PlaybackVolume
        {
            get
            {
                return (GetPlaybackVolumeRequested == null)
                    ? 0
                    : GetPlaybackVolumeRequested();
            }
            set
            {
                if (SetPlaybackVolumeRequested != null)
                {
                    SetPlaybackVolumeRequested(value);
                }
            }
        }

        AutotextWithoutContext[] IAudioSession.AvailableAutotexts
        {
            get
            {
                return _autotextInserter.AvailableAutotexts;
            }
        }

        VocalCommand[] IAudioSession.AvailableCommands
        {
            get
            {
                return _commandExecutor.GetAvailableCommands();
            }
        }

        void IAudioSession.Record()
        {
            Trace.LogEnter("IAudioSession", "Record");

            // Stops anything running, waiting up to 5 seconds for Idle, and returns to dictation.
            // Recording then starts only from Idle or Paused, so if the wait timed out with the
            // session still busy, nothing is recorded.
            StopAndSwitchToDictationRecognizer();

            SessionState sessionState = _session.State;
            if (sessionState == SessionState.Idle || sessionState == SessionState.Paused)
            {
                _sessionAudio.Record();
            }
        }

        void IAudioSession.Stop()
        {
            Trace.LogEnter("IAudioSession", "Stop");

            // Passes false, unlike the other transport calls, so the resulting stop is converted
            // with IgnoreStopEvent off and can surface as a normal stop.
            StopAndSwitchToDictationRecognizer(false);
        }

        void IAudioSession.Play()
        {
            Trace.LogEnter("IAudioSession", "Play");

            StopAndSwitchToDictationRecognizer();
            // Unlike Record, playback starts only from Idle, not from Paused.
            if (_session.State == SessionState.Idle)
            {
                _sessionAudio.Play();
            }
        }

        void IAudioSession.FastRewind()
        {
            Trace.LogEnter("IAudioSession", "FastRewind");

            StopAndSwitchToDictationRecognizer();
            if (_session.State == SessionState.Idle)
            {
                _sessionAudio.FastRewind();
            }
        }

        void IAudioSession.FastForward()
        {
            Trace.LogEnter("IAudioSession", "FastForward");

            StopAndSwitchToDictationRecognizer();
            if (_session.State == SessionState.Idle)
            {
                _sessionAudio.FastForward();
            }
        }

        void IAudioSession.SwitchToCommandMode()
        {
            Trace.LogEnter("IAudioSession", "SwitchToCommandMode");

            // When command recognition is already active the session is left running and the
            // recognizer untouched; otherwise it is stopped and switched.
            if (!_recognizers.IsRecognizerActive(SpeechMagicRecognizerTypes.Command))
            {
                RequestAndWaitForIdleState(true);
                _recognizers.SetActiveRecognizer(SpeechMagicRecognizerTypes.Command);
            }

            // restart recording which should be in command mode
            SessionState sessionState = _session.State;
            // If the session is still recording with command recognition already active, no new
            // record call is made. Listeners are told directly via RecordingInCommand.
            if (sessionState == SessionState.Idle || sessionState == SessionState.Paused)
            {
                _sessionAudio.Record();
            }
            else
            {
                OnStateChanged(AudioState.RecordingInCommand);
            }
        }

        #endregion

        #region IAudioWizard Members

        bool IAudioWizard.IsAudioWizardNeeded
        {
            // Throws if Initialize has not yet created the device handler.
            get { return AudioDeviceHandler.IsAudioWizardNeeded; }
        }

        AudioWizardResult IAudioWizard.StartAudioWizard(IntPtr parentHandle)
        {
            Trace.LogEnter("IAudioSession", "StartAudioWizard");

            return AudioDeviceHandler.StartAudioWizard(parentHandle);
        }

        #endregion

        #region IRecorderSession Members

        string IRecorderSession.UserName
        {
            get { return CurrentProfile.UserName; }
        }

        string IRecorderSession.ContextName
        {
            get { return CurrentProfile.Context; }
        }

        int IRecorderSession.SignalLevel
        {
            get { return _sessionAudio.SignalLevel; }
        }

        void IRecorderSession.CreateTextDocumentInUIThread(IRtfEditor editorControl)
        {
            Trace.LogEnter("RecorderSession", "CreateTextDocumentInUIThread");

            if (editorControl.InvokeRequired)
            {
                /* avoid complex threading issues, as the document may be recreated in multiple threads;
                 * e.g. 'RefreshTextEditorContents' */
                editorControl.Invoke(new Action<IRtfEditor>(CreateTextDocument), new object[] { editorControl });
            }
            else
            {
                // Already on the editor's UI thread, so the document is created directly.
                CreateTextDocument(editorControl);
            }
        }

        void IRecorderSession.SaveDocument(string rtfFileName)
        {
            Trace.LogEnter("RecorderSession", "SaveDocument", "{0}", rtfFileName);
            // The main text document is written as RTF to the given path; exceptions propagate to
            // the caller.
            TextDocument.Save(rtfFileName, null);
        }

        void IRecorderSession.SaveDictationForRecovery()
        {
            Trace.LogEnter("RecorderSession", "SaveDictationForRecovery");

            // Measures only the time spent saving inside the lock, not the wait for the lock; used
            // below for the minimum duration.
            Stopwatch watch = null;

            Trace.Log("IRecorderSession.SaveDictationForRecovery BEFORE lock");
            // two autotexts can be added immediately after each other. Make sure the dictation is only saved once and properly.
            lock (_AutoSaveInsertAutotextLocker)
            {
                Trace.Log("IRecorderSession.SaveDictationForRecovery AFTER lock");

                watch = Stopwatch.StartNew();
                // try five times to save the document
                for (int saveAttempt = 0; saveAttempt < 5; saveAttempt++)
                {
                    try
                    {
                        // The postfix is incremented on every attempt, so each retry writes a
                        // fresh file name. Example: the first call writes document_0001.recovery
                        // and leaves the postfix at 2.
                        String filePath = Path.Combine(SessionInfo.TemporaryPath, string.Format("document_{0}.recovery", (_autoSaveDocumentPostfix++).ToString("D4")));
                        Trace.Log("IRecorderSession.SaveDictationForRecovery: calling TextDocument.Save " + filePath);
                        TextDocument.Save(filePath, null);
                        // Stops retrying after the first successful save.
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Failures are only logged at debug level; after five failed attempts the
                        // method returns without an error.
                        Trace.LogDebug("Could not auto-save SpeechMagic document for recovery.", ex);
                    }
                    finally
                    {
                        // Wraps the postfix back to 1 once it passes 5, e.g. after writing
                        // document_0005 it becomes 6 and is reset to 1.
                        if (_autoSaveDocumentPostfix > 5)
                        {
                            _autoSaveDocumentPostfix = 1;
                        }
                    }
                }

                watch.Stop();
            }

            Trace.Log("IRecorderSession.SaveDictationForRecovery: LEFT lock ");

            // make sure we wait at least 500ms before exiting this method (e.g InsertAutotext()), every things else would make processing autotexts overly complicated
            var sleepTime = 500 - (int)watch.ElapsedMilliseconds;
            // Pads the call to at least 500 ms of saving time. Example: a save taking 120 ms
            // sleeps 380 ms; a save taking 600 ms gives a negative value and no sleep.
            if (sleepTime > 0)
            {
                ObjectFactory.GetInstance<ProcessHelper>().Sleep(sleepTime);
            }
        }

        void IRecorderSession.InsertAutotext(string autotextName)
        {
            Trace.LogEnter("IRecorderSession", "InsertAutotext", "{0}", autotextName);

            // Insertion happens only while the core session is Idle; in any other state the
            // request is silently ignored.
            if (_session.State == SessionState.Idle)
            {
                InsertAutotext(autotextName);
            }
        }

        void IRecorderSession.ScratchThat()
        {
            Trace.LogEnter("RecorderSession", "ScratchThat");

            // Scratching is applied only while the dictation recognizer is active; in command mode
            // the call does nothing.
            if (_recognizers.IsRecognizerActive(SpeechMagicRecognizerTypes.Dictation))
            {
                ((IStandardDocument)Document).ScratchThat();
            }
        }

        void IRecorderSession.UndoScratchThat()
        {
            Trace.LogEnter("RecorderSession", "UndoScratchThat");

            if (_recognizers.IsRecognizerActive(SpeechMagicRecognizerTypes.Dictation))
            {
                ((IStandardDocument)Document).UndoScratchThat();
            }
        }

        bool IRecorderSession.ShowSpeechAccuracyTrainer(IntPtr parentHandle)
        {
            Trace.LogEnter("RecorderSession", "ShowSpeechAccuracyTrainer");
            // Any exception is swallowed. The result is false unless IsTrainingPossible returned
            // true, and stays true even if Train then throws.
            bool isTrainingPossible = false;

            try
            {
                InitializeSpeechAccuracyTrainerIfNeeded();

                // The trainer is opened once for the current profile and checks the current
                // Document before training against it.
                isTrainingPossible = SpeechAccuracyTrainer.IsTrainingPossible(Document);
                if (isTrainingPossible)
                {
                    SpeechAccuracyTrainer.Train(Document, (int)parentHandle);
                }
            }
            catch
            {
            }

            return isTrainingPossible;
        }

        void IRecorderSession.ExportAllTextToClipboard(IRtfEditor tempEditorControl)
        {
            Trace.LogEnter("RecorderSession", "ExportAllTextToClipboard");

            // The temporary file is disposed when the block ends; any exception inside is
            // swallowed without a trace entry.
            using (ITemporaryFile file = ObjectFactory.GetInstance<CoreIOOperation>().GetNewTempFile(SessionInfo.TemporaryPath))
            {
                try
                {
                    string tempFileName = file.FilePath;

                    // The main document is round-tripped through a temporary file into a second
                    // editor, wrapped as its own editor document under a new GUID, converted to
                    // plain text, and copied to the clipboard.
                    TextDocument.Save(tempFileName, null);

                    tempEditorControl.LoadDocument(tempFileName);

                    string id = ObjectFactory.GetInstance<IdentifierGenerator>(true).GenerateGuid().ToString();
                    ITextDocument tempTextDocument = Editor.NewDocument(id, tempEditorControl.Handle, tempFileName);

                    IDocumentConverter converter = ObjectFactory.GetInstance<IDocumentConverter, DocumentConverterClass>();
                    converter.ExportText(tempTextDocument);

                    tempEditorControl.CopyAllTextToClipboard();

                    // Removal and COM release happen only when every earlier step succeeded.
                    Editor.RemoveDocument(tempTextDocument.Id);

                    UnmanagedFunctionality unmanaged = ObjectFactory.GetInstance<UnmanagedFunctionality>();
                    unmanaged.ReleaseComObject(converter);
                    unmanaged.ReleaseComObject(tempTextDocument);
                }
                catch /* not trace here because of audio data protection */
                {

                }
            }
        }

        string IRecorderSession.ExportAndRegisterSessionForAdaptation()
        {
            Trace.LogEnter("RecorderSession", "ExportSessionForAdaptation");

            // The .wav path is the base of every file this export writes: for a temp name X it
            // produces X.wav, X.wav.srr and X.wav.rtf in the temporary path.
            string tempAudioFilePathForAdaptation = Path.Combine(SessionInfo.TemporaryPath,
                                                             ObjectFactory.GetInstance<IOOperation>().GetNewTempFileName() + ".wav");
            // The core document is locked while its recognition result and audio are written, then
            // unlocked.
            Document.Locked = true;
            ((IStandardDocument)Document).Save(tempAudioFilePathForAdaptation + ".srr", tempAudioFilePathForAdaptation);
            Document.Locked = false;

            /* also store the document with all autotexts
             * used in case the user aborts the record: to facilitate recovery of the autotext data, but audio data will be lost */
            TextDocument.Save(tempAudioFilePathForAdaptation + ".rtf", null);

            // Registration failures are logged and swallowed inside RegisterForAdaptation, so the
            // path is returned either way.
            RegisterForAdaptation(tempAudioFilePathForAdaptation);

            return tempAudioFilePathForAdaptation;
        }

        private void RegisterForAdaptation(string tempAudioFilePathForAdaptation)
        {
            Trace.LogEnter("RecorderSession", "RegisterForAdaptation");

            try
            {
                /* use the current user profile name and a unique identifier in the name of the dictation */
                string dictationName = CurrentProfile.UserName + "_" + ObjectFactory.GetInstance<IdentifierGenerator>(true).GenerateGuidWithTimeStamp();

                DataSyncClientFactory speechMagicClientFactory =
                    ObjectFactory.GetInstance<DataSyncClientFactory, ClientFactory>();

                // The data synch client gets the group legacy servers automatically depending on the installation (on prem or cloud)
                // reading all the entries from the config file.
                using (DataSyncClient client = speechMagicClientFactory.CreateDisposableDataSynchronizationClient(GroupSettingsManager.I.GetSpeechMagicDataSynchronizationServers(), null))
                {
                    // call the WS only once
                    client.RegisterDictationForAdaptation(dictationName, tempAudioFilePathForAdaptation);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError("Error occurred while registering SpeechMagic dictation for adaptation.", ex);
                // don't re-throw the exception
            }
        }

        void IRecorderSession.ExportSessionClean(string tempAudioFilePathForAdaptation,
                                                 string audioFilePath)
        {
            Trace.LogEnter("RecorderSession", "ExportSessionClean",
                           "tempAudioFilePathForAdaptation = {0}, audioFilePath = {1}",
                           tempAudioFilePathForAdaptation,
                           audioFilePath);

            // Expects the files written by ExportAndRegisterSessionForAdaptation. It reads
            // <temp>.srr with the temporary audio and writes the audio to audioFilePath. It then
            // converts the text and saves it as audioFilePath.rtf.
            IDocumentConverter converter = ObjectFactory.GetInstance<IDocumentConverter, DocumentConverterClass>();
            converter.ExportWav(tempAudioFilePathForAdaptation + ".srr", tempAudioFilePathForAdaptation, audioFilePath);
            converter.ExportText(TextDocument);
            TextDocument.Save(audioFilePath + ".rtf", null);
            // The COM converter is released explicitly rather than left to garbage collection.
            ObjectFactory.GetInstance<UnmanagedFunctionality>().ReleaseComObject(converter);
        }

        bool IRecorderSession.IsVocalCommandOrderChanged
        {
            get
            {
                // Reports whether the executor recorded any recognized vocal command.
                return _commandExecutor.IsVocalCommandRecognized;
            }
        }

        bool IRecorderSession.IsAutotextOrderChanged
        {
            get
            {
                // Reports whether the inserter recorded any inserted autotext.
                return _autotextInserter.IsAutotextInserted;
            }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Takes the session's settings, autotexts and command ranking, and follows the core session's state.
        /// </summary>
        internal virtual void Initialize(RecorderSessionInfo sessionInfo)
        {
            // SessionInfo and CurrentProfile are set first because the audio, autotext and command
            // setup below read them. The core state subscription is added last.
            SessionInfo = sessionInfo;
            CurrentProfile = new UserProfileWrapper(sessionInfo.UserProfile);
            InitializeAudioSettings();
            InitializeAutotextList();
            // The configured command order is handed to the executor together with the recognizers
            // it works with.
            _commandExecutor.InitializeVocalCommands(_recognizers, sessionInfo.VocalCommandsOrder);
            _session.OnStateChanged += _session_OnStateChanged;
        }

        internal virtual void CreateTextDocument(IRtfEditor rtfEditor)
        {
            Trace.LogEnter("RecorderSession", "CreateTextDocument");

            string id = ObjectFactory.GetInstance<IdentifierGenerator>(true).GenerateGuid().ToString();
            // A new editor document under a fresh GUID bound to the editor handle; the null file
            // argument is passed where other calls give a file path.
            TextDocument = Editor.NewDocument(id, rtfEditor.Handle, null);

            // Run after TextDocument is assigned, since it does nothing while TextDocument is
            // null.
            InitializeAutotextHighlightColor();

            Guid iidDocument = typeof(IStandardDocument).GUID;
            // The core document is created through its COM interface id, opened on the text
            // document and the temporary path, then made the session's active document.
            Document = (IDocument)_session.CreateComponent(ref iidDocument);
            Document.Open(TextDocument, SessionInfo.TemporaryPath);
            _session.ActiveDocument = Document;
        }

        #endregion

        #region Private methods

        private void InitializeAutotextHighlightColor()
        {
            Trace.LogEnter("RecorderSession", "InitializeAutotextHighlightColor");

            if (TextDocument != null)
            {
                // Packs the color as R + G·256 + B·65536. Example: R=255, G=128, B=0 gives 255 +
                // 32768 + 0 = 33023.
                TextDocument.VisualisationGuard.AutotextHighlightColor = SessionInfo.AutotextHighlightColor.R +
                    (SessionInfo.AutotextHighlightColor.G << 8) +
                    (SessionInfo.AutotextHighlightColor.B << 16);
            }
        }

        private void InitializeAudioSettings()
        {
            Trace.LogEnter("RecorderSession", "InitializeAudioSettings");

            _sessionAudio.SynchronousPlayback = true; // to be able to always overwrite the existing audio data
            _sessionAudio.AcousticFeedback = SessionInfo.AudioSettings.AcousticFeedback; // beeps for record start and stop
            _sessionAudio.AutoBackspaceInterval = SessionInfo.AudioSettings.AutoBackspaceInterval; // value is expressed in seconds
            _sessionAudio.WindingSpeed = SessionInfo.AudioSettings.WindingSpeed; // comparable to the slow on CDs
            // Device settings come after the audio properties and create the handler the audio
            // wizard uses.
            InitializeDeviceSettings();
        }

        private void InitializeDeviceSettings()
        {
            Trace.LogEnter("RecorderSession", "InitializeDeviceSettings");

            // The configurator is built around the same core session.
            AudioDeviceHandler = ObjectFactory.GetInstance<SessionAudioDeviceSettingsConfigurator>(false, _session);
        }

        /// <summary>
        /// The default true suppresses normal stop handling; only IAudioSession.Stop passes false.
        /// </summary>
        private void StopAndSwitchToDictationRecognizer(bool ignoreStopEvent = true)
        {
            Trace.LogEnter("RecorderSession", "StopAndSwitchToDictationRecognizer", "ignoreStopEvent = {0}", ignoreStopEvent);

            RequestAndWaitForIdleState(ignoreStopEvent);
            // Changes the recognizer only when dictation is not already active.
            _recognizers.SetActiveRecognizerIfNeeded(SpeechMagicRecognizerTypes.Dictation);
        }

        private void InitializeAutotextList()
        {
            Trace.LogEnter("RecorderSession", "InitializeAutotextList");

            // The same autotext list feeds both the inserter and the recognizer grammar, so spoken
            // autotext names match the insertable ones.
            _autotextInserter.Initialize(SessionInfo.Autotexts);
            _recognizers.UpdateAutotextNamesInGrammar(SessionInfo.Autotexts);
        }

        private void InitializeSpeechAccuracyTrainerIfNeeded()
        {
            Trace.LogEnter("RecorderSession", "InitializeSpeechAccuracyTrainerIfNeeded");

            // Created and opened only once. Open uses the profile's user, input channel, language
            // and context plus the current SpeechExec culture name.
            if (SpeechAccuracyTrainer == null)
            {
                Guid iidTrainer = typeof(ISpeechAccuracyTrainer).GUID;
                SpeechAccuracyTrainer = (ISpeechAccuracyTrainer)_session.CreateComponent(ref iidTrainer);
                // Copied to a local because Open takes the channel by ref.
                SInputChannel inputChannel = CurrentProfile.InputChannel;
                SpeechAccuracyTrainer.Open(CurrentProfile.UserName, ref inputChannel, CurrentProfile.Language, CurrentProfile.Context,
                                           CultureInfoManager.CurrentSpeechExecCultureInfo.Name, "",
                                           SpeechMagicConstants.SpeechAccuracyTrainerTemplate);
            }
        }

        private void OnStateChanged(AudioState state)
        {
            Trace.LogEnter("RecorderSession", "OnStateChanged", "state = {0}", state);

            if (StateChanged != null)
            {
                // Listeners are notified first; the command executor's state is updated afterwards
                // even when there are no listeners.
                StateChanged(state);
            }

            _commandExecutor.UpdateVocalCommandsState();
        }

        #endregion

        #region Internal methods

        internal virtual void RequestAndWaitForIdleState(bool ignoreStopEvent)
        {
            Trace.LogEnter("RecorderSession", "RequestAndWaitForIdleState", "ignoreStopEvent = {0}", ignoreStopEvent);

            try
            {
                // Set before stopping so the state events caused by this stop are converted with
                // the flag on; the finally clears it even if Stop or the wait throws.
                IgnoreStopEvent = ignoreStopEvent;

                SessionState state = _session.State;
                // Only playback and recording are actively stopped; other non-idle states are
                // simply waited out.
                if (state == SessionState.Play || state == SessionState.Record)
                {
                    _sessionAudio.Stop();
                }

                if (_session.State != SessionState.Idle)
                {
                    // Waits at most 5000 ms for the idle signal; the result is ignored, so callers
                    // continue after a timeout and re-check the state themselves.
                    SessionIsIdle.WaitOne(5000);
                }
            }
            finally
            {
                IgnoreStopEvent = false;
            }
        }

        internal virtual bool IsUserAlreadyLoaded(UserProfile user)
        {
            Trace.LogEnter("RecorderSession", "IsUserAlreadyLoaded", "{0}", user);

            // False when no profile has been loaded yet.
            return CurrentProfile != null && CurrentProfile.IsTheSameProfile(user);
        }

        internal virtual void InsertAutotext(string autotextName)
        {
            Trace.LogEnter("RecorderSession", "InsertAutotext", "{0}", autotextName);

            // Holding the lock keeps an insertion from running while a recovery save is writing
            // the document.
            lock (_AutoSaveInsertAutotextLocker)
            {
                _autotextInserter.InsertAutotext(
                    autotextName, (IStandardDocument)Document,
                    TextDocument, _recognizers);
            }
        }

        #endregion

        #region Converter implementations

        internal virtual AudioState GetAudioState(SessionState state)
        {
            Trace.LogEnter("RecorderSession", "GetAudioState", "state = {0}", state);

            // The audio state combines the core state, the audio interface's own state, whether
            // command recognition is active, and IgnoreStopEvent.
            return ObjectFactory.GetInstance<EnumConverter>().ToAudioState(
                state,
                _sessionAudio.AudioState,
                _recognizers.IsRecognizerActive(SpeechMagicRecognizerTypes.Command),
                IgnoreStopEvent);
        }

        #endregion

        #region Events implementation

        internal void _session_OnStateChanged(SessionState state)
        {
            Trace.LogEnter("RecorderSession", "_session_OnStateChanged", "state = {0}", state);

            AudioState newState = GetAudioState(state);
            // A None conversion raises no event, but the idle signal below is still updated.
            if (newState != AudioState.None)
            {
                OnStateChanged(newState);
            }

            // Keeps SessionIsIdle in step with the core state, which releases any
            // RequestAndWaitForIdleState waiting for Idle.
            if (state == SessionState.Idle)
            {
                SessionIsIdle.Set();
            }
            else
            {
                SessionIsIdle.Reset();
            }
        }

        #endregion
    }
}
