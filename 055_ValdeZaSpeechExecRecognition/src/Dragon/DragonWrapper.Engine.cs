/*
 * Manages the engine's lifetime and the objects attached to it. CreateEngine registers a new
 * engine, subscribes to its events and hands it to DragonStopper, while DragonInitializeMarker
 * keeps a process-wide initialized flag that DeInitializeDragonEngine clears. Online recognition
 * adds the dictation object, the microphone and the voice command menu on top of the engine, each
 * guarded by its own flag, and UnprepareOnlineRecognition removes them in reverse order. Every
 * dialog goes through ShowDialog, which raises DialogShown, attaches the dialog-closed tracking
 * and raises DialogClosed itself when the dialog cannot be opened.
 */
using System;
using System.Reflection;
using DNSTools;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Recognition.Dragon.Wrapper;
using ValdeZa.SpeechExec.Recognition.Helpers;
using RecognitionState = SpeechExec.Recognition.Common.Enums.RecognitionState;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// The engine's life cycle: the engine, microphone, voice command and playback hook-ups, the online and
    /// offline preparation, and the Dragon dialogs that the recognizer model opens.
    /// </summary>
    public partial class DragonWrapper
    {
        /// <summary>
        /// This value is passed as the flags argument of MenuCreate.
        /// </summary>
        private const int VoiceCommandMenuFlags = 0;

        #region - Engine -

        /// <summary>
        /// Creates and registers the engine and follows its utterance and speaker events. Does nothing while an engine
        /// is in use (the background recognizer calls it each time it attaches its events).
        /// </summary>
        public void InitializeEngine()
        {
            // Both conditions must hold. An engine object left behind by a failed creation, with
            // the flag still false, is replaced.
            if (_engine != null && _isInitialized)
            {
                return;
            }
            CreateEngine();
        }

        /// <summary>Creates a new engine (also after Dragon was shut down while an engine was in use).</summary>
        private void CreateEngine()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            // KillDragon runs first only when the marker asks for it and no engine has been
            // initialized yet.
            if (DragonInitializeMarker.KillDragonBeforeInit && !DragonInitializeMarker.IsInitialized)
            {
                KillDragon(-1, false);
            }

            _engine = ObjectFactory.GetInstance<DgnEngineControl, DgnEngineWrapper>(false);
            _engine.Register(null);
            _engine.UtteranceBegin += _engine_UtteranceBegin;
            _engine.UtteranceEnd += _engine_UtteranceEnd;
            _engine.SpeakerChanged += _engine_SpeakerChanged;

            // The stopper gets the same engine, so it follows the same utterance events.
            DragonStopper.Initialize(_engine, this);

            // The flags are set only after registration and subscription succeed. If Register
            // throws, _isInitialized stays false and the next InitializeEngine creates a new
            // engine.
            _isInitialized = true;
            DragonInitializeMarker.IsInitialized = true;
            // A freshly created engine clears any earlier crash mark.
            DragonInitializeMarker.DragonSubSytemCrashed = false;
        }

        private void DeInitializeDragonEngine(bool keepDragonWrapper)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", keepDragonWrapper);

            if (_engine != null)
            {
                // Failures while tearing down are only logged, so the reference and the flags are
                // still reset afterwards.
                try
                {
                    _engine.UtteranceBegin -= _engine_UtteranceBegin;
                    _engine.UtteranceEnd -= _engine_UtteranceEnd;
                    _engine.SpeakerChanged -= _engine_SpeakerChanged;
                    // The dialog-closed handler must be detached before the reference is cleared,
                    // because DetachEngineDialogClosed does nothing when _engine is null.
                    DetachDialogClosedWithoutHandler();
                    _engine.UnRegister(false);
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }
                _engine = null;
            }
            // The flags are reset even when there was no engine.
            _isInitialized = false;
            DragonInitializeMarker.IsInitialized = false;
        }

        /// <summary>
        /// Set while _engine_DialogClosed is subscribed, so the handler is never added twice.
        /// </summary>
        private bool _isDialogClosedAttached;

        /// <summary>Set while the SR plug-in follows the dialogs (AttachDialogClosedHandler): it gets the "closed" states.</summary>
        private bool _isDialogClosedForPlugIn;

        /// <summary>
        /// Follows the engine's dialog-closed event while a Dragon dialog is open, so that DialogClosed is raised with
        /// the state of the dialog that closed (ShowingCorrectionDlg, ShowingAddNewWord, ...), as the online recognizer
        /// expects.
        /// </summary>
        public void AttachDialogClosedWithoutHandler()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            // False makes _engine_DialogClosed report through ToRecognitionState.
            _isDialogClosedForPlugIn = false;
            AttachEngineDialogClosed();
        }

        public void DetachDialogClosedWithoutHandler()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            DetachEngineDialogClosed();
        }

        /// <summary>
        /// As AttachDialogClosedWithoutHandler, for the SR plug-in that waits for a Dragon dialog to close:
        /// DialogClosed is raised with SelectSpeakerDialogClosed for the "select user" dialog, DictationDlgClosed for
        /// the transcription of wave files (the correction dialog given files) and CorrectionDlgClosed for any other.
        /// </summary>
        public void AttachDialogClosedHandler()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            _isDialogClosedForPlugIn = true;
            AttachEngineDialogClosed();
        }

        public void DetachDialogClosedHandler()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            DetachEngineDialogClosed();
            _isDialogClosedForPlugIn = false;
        }

        private void AttachEngineDialogClosed()
        {
            // A second attach does nothing. Without an engine nothing is attached and the flag
            // stays false.
            if (!_isDialogClosedAttached && _engine != null)
            {
                _engine.DialogClosed += _engine_DialogClosed;
                _isDialogClosedAttached = true;
            }
        }

        private void DetachEngineDialogClosed()
        {
            if (_isDialogClosedAttached && _engine != null)
            {
                _engine.DialogClosed -= _engine_DialogClosed;
            }
            // The flag is cleared in every case, so a later attach on a new engine subscribes
            // again.
            _isDialogClosedAttached = false;
        }

        /// <summary>A closed engine dialog ends the dialog state of the recognizer.</summary>
        private void _engine_DialogClosed(DgnDialogConstants dialog)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", dialog);
            // For example, a closing correction dialog gives DictationDlgClosed in plug-in mode
            // and ShowingCorrectionDlg otherwise.
            DialogClosed?.Invoke(_isDialogClosedForPlugIn ? ToClosedState(dialog) : ToRecognitionState(dialog));
        }

        private static RecognitionState ToClosedState(DgnDialogConstants dialog)
        {
            switch (dialog)
            {
                case DgnDialogConstants.DGNSTR_SELECTUSER_DLG:
                    return RecognitionState.SelectSpeakerDialogClosed;
                case DgnDialogConstants.DGNSTR_CORRECT_DLG:
                    return RecognitionState.DictationDlgClosed;
                default:
                    // Every dialog other than the two above maps to CorrectionDlgClosed.
                    return RecognitionState.CorrectionDlgClosed;
            }
        }

        private static RecognitionState ToRecognitionState(DgnDialogConstants dialog)
        {
            switch (dialog)
            {
                case DgnDialogConstants.dgndlgAddNewWordDlg:
                    return RecognitionState.ShowingAddNewWord;
                case DgnDialogConstants.dgndlgBuildDialog:
                    return RecognitionState.TrainingWord;
                case DgnDialogConstants.dgndlgVocAddCorrect:
                    return RecognitionState.ShowingVocabularyEditor;
                case DgnDialogConstants.dgndlgMyCmdNewCommand:
                    return RecognitionState.ShowingAddNewDragonCommand;
                case DgnDialogConstants.dgndlgMyCmdBrowserCOC:
                case DgnDialogConstants.dgndlgMyCmdBrowserCOM:
                    return RecognitionState.ShowingDragonCommandBrowser;
                case DgnDialogConstants.DGNSTR_CORRECT_DLG:
                    return RecognitionState.ShowingCorrectionDlg;
                default:
                    // Dialogs not listed here map to None.
                    return RecognitionState.None;
            }
        }

        #endregion

        #region - Microphone and voice commands -

        private void InitializeMic()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            _mic = ObjectFactory.GetInstance<DgnMicBtn, DgnMicBtnClass>(false);
            _mic.Register(0);
            _mic.MicStateChanged += _mic_MicStateChanged;
            _mic.VUMeter += _mic_VUMeter;
            // The current microphone state is read at once, so it is known before the first
            // MicStateChanged arrives.
            _actualDragonState = (short)_mic.MicState;
            _isMicInitialized = true;
        }

        private void DeinitializeMic()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            // The flag is cleared first, so a later PrepareOnlineRecognition creates a new
            // microphone even if unregistering fails.
            _isMicInitialized = false;
            if (_mic != null)
            {
                try
                {
                    _mic.MicStateChanged -= _mic_MicStateChanged;
                    _mic.VUMeter -= _mic_VUMeter;
                    _mic.UnRegister();
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }
                _mic = null;
            }
        }

        /// <summary>
        /// The voice command menu of the recorder; its commands are active only while the program records.
        /// </summary>
        private void InitializeVoiceCmd()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            _voiceCmd = ObjectFactory.GetInstance<DgnVoiceCmd, DgnVoiceCmdClass>(false);
            _voiceCmd.Register("");
            _voiceCmd.CommandRecognize += OnVoiceCommandRecognized;
            // The menu takes the language of the current speaker, so a speaker must be loaded,
            // which PrepareOnlineRecognition checks.
            _iVoiceMenu = _voiceCmd.MenuCreate("SpeechExec", "Recorder", _engine.get_SpeakerLanguage(null), "", VoiceCommandMenuFlags);
            foreach (Enums.VoiceCommand command in Enum.GetValues(typeof(Enums.VoiceCommand)))
            {
                // The regex puts a space wherever a lower-case letter is followed by an upper-case
                // one, so an enum name such as PlayBack becomes the spoken phrase "play back".
                string spoken = System.Text.RegularExpressions.Regex.Replace(command.ToString(), "(?<=[a-z])(?=[A-Z])", " ").ToLowerInvariant();
                // The enum value serves as the command id, so a recognized command can be mapped
                // back to its enum member.
                _iVoiceMenu.Add(spoken, (int)command, command.ToString());
            }
            // The menu starts inactive.
            _iVoiceMenu.Active = false;
            _isVoiceCmdInitialized = true;
        }

        private void DeinitializeVoiceCmd()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            _isVoiceCmdInitialized = false;
            if (_voiceCmd != null)
            {
                try
                {
                    _voiceCmd.CommandRecognize -= OnVoiceCommandRecognized;
                    _voiceCmd.UnRegister();
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }
                _voiceCmd = null;
                _iVoiceMenu = null;
            }
        }

        #endregion

        #region - Online and offline recognition -

        /// <summary>
        /// Prepares live dictation: the dictation object with playback, the microphone and the voice commands.
        /// </summary>
        public virtual void PrepareOnlineRecognition()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            try
            {
                CheckInitializedState();
                RepairCompatibilityModulesIfRequired(false);
                InitializeCustomForOnlineRec();
                // The microphone and the voice commands are created only once. Their flags make
                // repeated preparation add nothing twice.
                if (!_isMicInitialized)
                {
                    InitializeMic();
                }
                // Without a loaded speaker the voice commands are skipped, and a later call adds
                // them once a speaker exists.
                if (!_isVoiceCmdInitialized && !string.IsNullOrEmpty(_engine.Speaker))
                {
                    InitializeVoiceCmd();
                }
            }
            catch (DragonBaseException)
            {
                // Exceptions that already belong to the DragonBaseException family pass through
                // unchanged. Any other exception is wrapped in DragonCallException, so callers
                // catch a single family.
                throw;
            }
            catch (Exception ex)
            {
                throw new DragonCallException(ex);
            }
        }

        public virtual void UnprepareOnlineRecognition()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);
            // Teardown runs in the reverse order of preparation.
            DeinitializeVoiceCmd();
            DeinitializeMic();
            UnpreparePlayback();
        }

        private void InitPlayBack()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            _dictCustom.MakeChanges += _dictCustom_MakeChanges;
            _dictCustom.GetChanges += _dictCustom_GetChanges;
            _dictCustom.PlaybackBeginning += _dictCustom_PlaybackBeginning;
            _dictCustom.PlaybackStopped += _dictCustom_PlaybackStopped;
            _dictCustom.PlaybackNowPlaying += _dictCustom_PlaybackNowPlaying;
            _dictCustom.PlaybackNoSpeech += _dictCustom_PlaybackNoSpeech;
            // The playback timer's handler is attached together with the dictation events and
            // removed with them in DeInitPlayBack.
            _playbackTimer.Elapsed += _playbackTimer_Tick;
        }

        private void DeInitPlayBack()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            // The timer is stopped before its handler is detached. It is also detached when the
            // dictation object is already gone.
            _playbackTimer.Stop();
            _playbackTimer.Elapsed -= _playbackTimer_Tick;
            if (_dictCustom != null)
            {
                _dictCustom.MakeChanges -= _dictCustom_MakeChanges;
                _dictCustom.GetChanges -= _dictCustom_GetChanges;
                _dictCustom.PlaybackBeginning -= _dictCustom_PlaybackBeginning;
                _dictCustom.PlaybackStopped -= _dictCustom_PlaybackStopped;
                _dictCustom.PlaybackNowPlaying -= _dictCustom_PlaybackNowPlaying;
                _dictCustom.PlaybackNoSpeech -= _dictCustom_PlaybackNoSpeech;
            }
        }

        private void RegisterDictCustomEventsForOffline()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            _dictCustom.MakeChanges += _dictCustom_MakeChangesOffline;
            _dictCustom.TranscriptionStopped += _dictCustom_TranscriptionStopped;
        }

        private void UnRegisterDictCustomEventsForOffline()
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name);

            if (_dictCustom != null)
            {
                // The offline MakeChanges handler has its own detach method, so it can also be
                // removed on its own.
                innerDetachMakeChangesOfflineEventHandler();
                _dictCustom.TranscriptionStopped -= _dictCustom_TranscriptionStopped;
            }
        }

        private void innerDetachMakeChangesOfflineEventHandler()
        {
            if (_dictCustom != null)
            {
                _dictCustom.MakeChanges -= _dictCustom_MakeChangesOffline;
            }
        }

        #endregion

        #region - Dialogs -

        private void ShowDialog(DgnDialogConstants dialog, RecognitionState state, int parent, object data)
        {
            // Both checks run before DialogShown, so a failed check raises no events.
            CheckInitializedState();
            CheckDialogAvailable(dialog);
            DialogShown?.Invoke(state);
            // The closed tracking runs in recognition mode, so the dialog's close reports the
            // state raised just before.
            AttachDialogClosedWithoutHandler();
            try
            {
                ShowAPIDialog(dialog, parent, data);
            }
            catch (Exception ex)
            {
                // When the dialog cannot be opened, DialogClosed is raised with the same state to
                // pair with DialogShown before the exception is wrapped.
                DialogClosed?.Invoke(state);
                throw new DragonCallException(ex);
            }
        }

        public virtual void ShowVocabularyEditor(int parent)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", parent);
            ShowDialog(DgnDialogConstants.dgndlgVocAddCorrect, RecognitionState.ShowingVocabularyEditor, parent, null);
        }

        public virtual void AddNewWord(int parent)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", parent);
            ShowDialog(DgnDialogConstants.dgndlgAddNewWordDlg, RecognitionState.ShowingAddNewWord, parent, null);
        }

        /// <summary>The train-word dialog for the given words (those of the selection).</summary>
        public virtual void TrainWord(int parent, string[] words)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", parent);
            // The words are handed to the dialog as its data.
            ShowDialog(DgnDialogConstants.dgndlgBuildDialog, RecognitionState.TrainingWord, parent, words);
        }

        public virtual void ShowAddNewDragonCommand(int parentHandle)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", parentHandle);
            ShowDialog(DgnDialogConstants.dgndlgMyCmdNewCommand, RecognitionState.ShowingAddNewDragonCommand, parentHandle, null);
        }

        public virtual void ShowDragonCommandBrowser(int parentHandle)
        {
            Trace.LogEnter(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "{0}", parentHandle);
            // The COM browser dialog is opened. On closing, both browser dialogs map to
            // ShowingDragonCommandBrowser.
            ShowDialog(DgnDialogConstants.dgndlgMyCmdBrowserCOM, RecognitionState.ShowingDragonCommandBrowser, parentHandle, null);
        }

        #endregion
    }
}
