/*
 * Binds the recorder window to an audio manager. It caches the state, position and length from the
 * manager's events, and it exposes relay commands whose work runs through Run. Run turns COM and
 * audio failures into ExecBaseExceptions, then either shows them or hands them to the application.
 * Finish, suspend, exit and delete selection first raise CommandExecuting, then do their default
 * work unless the manager's default-handling table switches it off. A stopwatch adds up the time
 * spent in recording states. Deinitialize removes the three event handlers this object added to
 * the manager.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Input;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Recorder.Types.Audio;
using SpExec.Recorder.Types.UI;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.AudioManager.Enums;
using ValdeZa.SpeechExec.AudioManager.Exceptions;
using ValdeZa.SpeechExec.Shared.Exceptions;
using AudioManagerClass = ValdeZa.SpeechExec.AudioManager.AudioManager;

namespace SpExec.Recorder.UI.Wpf.Mvvm
{
    /// <summary>
    /// The recorder window's audio: its buttons and sliders play, record, position and edit the
    /// dictation through the audio manager, and report the errors through the error displayer.
    /// The finish, suspend, exit and delete commands tell the application first and then, unless it
    /// switched their default handling off, do their own work.
    /// </summary>
    public class AudioManagerVM : ObservableObject
    {
        private readonly AudioManagerClass _audioManager;
        private readonly IErrorDisplayer _errorDisplayer;
        /// <summary>
        /// It runs only while the manager reports Record or RecordInsert, and it is never reset, so
        /// it adds up every recording period of this instance.
        /// </summary>
        private readonly Stopwatch _recordingTime = new Stopwatch();
        /// <summary>
        /// These three are filled from the manager here and then only by its events. The getters
        /// read these copies and not the manager.
        /// </summary>
        private AudioState _state;
        private int _position;
        private int _length;
        private enTitleBarText _titleBarTextStyle;
        private string _customTitleBarText;

        /// <summary>Raised before a command that the application hears about runs.</summary>
        public event Action<UIControlEvent> CommandExecuting;

        public AudioManagerVM(AudioManagerClass audioManager, IErrorDisplayer errorDisplayer)
        {
            _audioManager = audioManager;
            _errorDisplayer = errorDisplayer;
            // Errors are shown by default until the host sets this to false to receive them as
            // events instead.
            IsDisplayingErrorMessages = true;
            _state = audioManager.State;
            _position = audioManager.SoundPosition;
            _length = audioManager.SoundLength;
            // While these subscriptions remain, the manager holds a reference to this object;
            // Deinitialize removes them.
            audioManager.AudioStateChanged += OnAudioStateChanged;
            audioManager.SoundPositionChanged += OnSoundPositionChanged;
            audioManager.SoundLengthChanged += OnSoundLengthChanged;

            // Record and Play pass an Operation, so an audio device in use is mapped by the
            // matching error-displayer handler. Stop passes Operation.Other and gets only the
            // general conversion.
            RecordCommand = new RelayCommand(() => Run(_audioManager.Record, Operation.Record), () => CanEdit);
            PlayCommand = new RelayCommand(() => Run(_audioManager.Play, Operation.Playback), () => IsFileOpen);
            StopCommand = new RelayCommand(() => Run(_audioManager.Stop), () => IsFileOpen);
            InsertOverwriteCommand = new RelayCommand(ToggleInsertOverwrite, () => CanEdit);
            MarkBeginCommand = new RelayCommand(() => SelectionStart = Position, () => CanEdit);
            MarkEndCommand = new RelayCommand(() => SelectionEnd = Position, () => CanEdit);
            // Delete and undo have no CanExecute, so they are always enabled. A failure inside
            // them is caught and reported by Run.
            DeleteSelectionCommand = new RelayCommand(() => RunUIControlEvent(UIControlEvent.DeleteSelectionClicked, _audioManager.DeleteSelection));
            UndoDeleteSelectionCommand = new RelayCommand(() => Run(_audioManager.UndoDeleteSelection));
            // Finish needs an open file. Suspend and Exit are always enabled; Exit checks for an
            // open file itself.
            FinishCommand = new RelayCommand(() => RunUIControlEvent(UIControlEvent.FinishClicked, Finish), () => IsFileOpen);
            SuspendCommand = new RelayCommand(() => RunUIControlEvent(UIControlEvent.SuspendClicked, Suspend));
            ExitCommand = new RelayCommand(() => RunUIControlEvent(UIControlEvent.ExitClicked, Exit));
            // Close and the custom buttons only notify the application. They do no work of their
            // own and don't consult the default-handling table.
            CloseCommand = new RelayCommand(() => RaiseCommandExecuting(UIControlEvent.CloseClicked));
            Custom1Command = new RelayCommand(() => RaiseCommandExecuting(UIControlEvent.CustomButton1Clicked));
            Custom2Command = new RelayCommand(() => RaiseCommandExecuting(UIControlEvent.CustomButton2Clicked));
            Custom3Command = new RelayCommand(() => RaiseCommandExecuting(UIControlEvent.CustomButton3Clicked));
            Custom4Command = new RelayCommand(() => RaiseCommandExecuting(UIControlEvent.CustomButton4Clicked));
            // The PCM sounds of the audio engine carry no spoken instructions to move between.
            GoToPreviousSpokenInstructionCommand = new RelayCommand(() => { }, () => false);
            GoToNextSpokenInstructionCommand = new RelayCommand(() => { }, () => false);
            // Recording a special instruction needs a special-instruction file and a recorder.
            // Playing and stopping it need only the file.
            RecordSpecialInstructionCommand = new RelayCommand(() => Run(_audioManager.SpecialInstruction.Record, Operation.Record), () => HasSpecialInstruction && _audioManager.IsRecorder);
            PlaySpecialInstructionCommand = new RelayCommand(() => Run(_audioManager.SpecialInstruction.Play, Operation.Playback), () => HasSpecialInstruction);
            StopSpecialInstructionCommand = new RelayCommand(() => Run(_audioManager.SpecialInstruction.Stop), () => HasSpecialInstruction);
        }

        #region Commands

        public ICommand RecordCommand { get; }
        public ICommand PlayCommand { get; }
        public ICommand StopCommand { get; }
        /// <summary>Switches recording between inserting and overwriting.</summary>
        public ICommand InsertOverwriteCommand { get; }
        public ICommand MarkBeginCommand { get; }
        public ICommand MarkEndCommand { get; }
        public ICommand DeleteSelectionCommand { get; }
        public ICommand UndoDeleteSelectionCommand { get; }
        public ICommand FinishCommand { get; }
        public ICommand SuspendCommand { get; }
        public ICommand ExitCommand { get; }
        public ICommand CloseCommand { get; }
        public ICommand Custom1Command { get; }
        public ICommand Custom2Command { get; }
        public ICommand Custom3Command { get; }
        public ICommand Custom4Command { get; }
        public ICommand GoToPreviousSpokenInstructionCommand { get; }
        public ICommand GoToNextSpokenInstructionCommand { get; }
        public ICommand RecordSpecialInstructionCommand { get; }
        public ICommand PlaySpecialInstructionCommand { get; }
        public ICommand StopSpecialInstructionCommand { get; }

        #endregion

        #region Properties

        /// <summary>Errors are shown to the user; otherwise they go to the application's error event.</summary>
        public bool IsDisplayingErrorMessages { get; set; }

        public AudioState State
        {
            // This returns the cached state from the last AudioStateChanged event, while
            // IsFileOpen and CanEdit query the manager's live state.
            get { return _state; }
        }

        public bool IsFileOpen
        {
            // NoSoundFile shares its value with Idle and NoFileOpen, so any of the three means no
            // file.
            get { return _audioManager.State != AudioState.NoSoundFile; }
        }

        /// <summary>A recorder may change the open dictation unless it is write-protected.</summary>
        public bool CanEdit
        {
            get { return IsFileOpen && _audioManager.IsRecorder && !_audioManager.IsDictationOpenedReadOnly; }
        }

        /// <summary>Position in milliseconds; the window's slider moves it.</summary>
        public int Position
        {
            get { return _position; }
            set
            {
                // Only the upper bound is clamped. For example, with a length of 60000 and the
                // check on, 75000 becomes 60000. A negative value passes through unchanged.
                if (ShouldCheckSoundPosition && value > _audioManager.SoundLength)
                {
                    value = _audioManager.SoundLength;
                }
                // The setter doesn't change _position or raise PropertyChanged; the cached value
                // moves only when the manager raises SoundPositionChanged. A failure is reported
                // by Run and not thrown.
                Run(() => _audioManager.SoundPosition = value);
            }
        }

        /// <summary>Length of the dictation in milliseconds.</summary>
        public int Length
        {
            get { return _length; }
        }

        /// <summary>When set, a position beyond the end of the sound moves to its end.</summary>
        public bool ShouldCheckSoundPosition { get; set; }

        public bool IsInsertMode
        {
            get { return _audioManager.RecordMode == RecordMode.Insert; }
        }

        public int SelectionStart
        {
            get { return _audioManager.SelectionStart; }
            set
            {
                _audioManager.SelectionStart = value;
                // The change is raised after the manager has been written, and the getter reads
                // the manager back, so bindings see whatever value the manager kept.
                RaisePropertyChanged(nameof(SelectionStart));
            }
        }

        public int SelectionEnd
        {
            get { return _audioManager.SelectionEnd; }
            set
            {
                _audioManager.SelectionEnd = value;
                RaisePropertyChanged(nameof(SelectionEnd));
            }
        }

        /// <summary>Playback volume, 0..100, kept in the audio settings.</summary>
        public int Volume
        {
            get { return _audioManager.AudioSettings.Volume; }
            set
            {
                // Volume and Speed are not cached, so the getters always read the current audio
                // settings.
                _audioManager.AudioSettings.Volume = value;
                RaisePropertyChanged(nameof(Volume));
            }
        }

        /// <summary>Playback speed, 0..100 (50 is normal speed), kept in the audio settings.</summary>
        public int Speed
        {
            get { return _audioManager.AudioSettings.Speed; }
            set
            {
                _audioManager.AudioSettings.Speed = value;
                RaisePropertyChanged(nameof(Speed));
            }
        }

        /// <summary>Time spent recording since the recorder was created, in milliseconds.</summary>
        public long TotalOnlineTimeMiliSeconds
        {
            // Only time in Record or RecordInsert counts. A recording already running when this
            // object is built counts only from the next state event.
            get { return _recordingTime.ElapsedMilliseconds; }
        }

        public TitleBarAdditionalInfoType TitleBarAdditionalInfoType { get; set; }

        public enTitleBarText TitleBarTextStyle
        {
            get { return _titleBarTextStyle; }
            set
            {
                _titleBarTextStyle = value;
                // Title is computed from this style, so the change is raised for Title rather than
                // for TitleBarTextStyle itself.
                RaisePropertyChanged(nameof(Title));
            }
        }

        public string CustomTitleBarText
        {
            get { return _customTitleBarText; }
            set
            {
                _customTitleBarText = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        /// <summary>The window title: the dictation's file name and the text the title style asks for.</summary>
        public string Title
        {
            get
            {
                // Path.GetFileName returns null for a null path, and an empty string for a path
                // that ends in a separator. Below, both count as having no file name.
                string fileName = Path.GetFileName(_audioManager.FilePath);
                switch (TitleBarTextStyle)
                {
                    case enTitleBarText.None:
                        return fileName;
                    case enTitleBarText.Custom:
                        // For example, "memo.wav" with the custom text "Draft" gives "memo.wav -
                        // Draft"; with no file name, the custom text alone is shown, and it may be
                        // null.
                        return string.IsNullOrEmpty(fileName) ? CustomTitleBarText : fileName + " - " + CustomTitleBarText;
                    default:
                        // Every style other than None and Custom ends in "Recorder" or "Player",
                        // chosen by IsRecorder, as in "memo.wav - Recorder".
                        string mode = _audioManager.IsRecorder ? "Recorder" : "Player";
                        return string.IsNullOrEmpty(fileName) ? mode : fileName + " - " + mode;
                }
            }
        }

        private bool HasSpecialInstruction
        {
            // Both the special-instruction object and a non-empty file name are needed. This check
            // enables the three special-instruction commands.
            get { return _audioManager.SpecialInstruction != null && !string.IsNullOrEmpty(_audioManager.SpecialInstruction.FileName); }
        }

        #endregion

        public void Deinitialize()
        {
            // This removes the handlers added in the constructor and stops the stopwatch, so the
            // elapsed time no longer grows.
            _audioManager.AudioStateChanged -= OnAudioStateChanged;
            _audioManager.SoundPositionChanged -= OnSoundPositionChanged;
            _audioManager.SoundLengthChanged -= OnSoundLengthChanged;
            _recordingTime.Stop();
        }

        #region Command work

        /// <summary>What an audio operation does, for the errors of an audio device in use.</summary>
        private enum Operation
        {
            Other,
            Playback,
            Record
        }

        private void ToggleInsertOverwrite()
        {
            // The current mode is read through IsInsertMode and flipped. This runs outside Run, so
            // an exception from the manager reaches the command's caller.
            _audioManager.RecordMode = IsInsertMode ? RecordMode.Overwrite : RecordMode.Insert;
            RaisePropertyChanged(nameof(IsInsertMode));
        }

        /// <summary>Stops, saves a changed dictation and closes it.</summary>
        private void Finish()
        {
            // Stopping comes before saving and closing. Because Finish runs inside Run, a failing
            // step skips every later one: a failed save leaves the dictation open and
            // DictationClosed is not raised.
            StopIfRunning();
            if (_audioManager.FileModified)
            {
                _audioManager.Save();
            }
            // The dictation is closed before the closed notification, so listeners see it already
            // closed.
            _audioManager.CloseInSdk();
            _audioManager.RaiseDictationClosed();
        }

        /// <summary>Stops and saves; the dictation stays open and the window is hidden.</summary>
        private void Suspend()
        {
            StopIfRunning();
            if (_audioManager.FileModified)
            {
                _audioManager.Save();
            }
            // Unlike Finish, Suspend doesn't close the dictation; only the hide notification is
            // raised.
            _audioManager.RaiseHideNeeded();
        }

        /// <summary>Closes the dictation without saving it.</summary>
        private void Exit()
        {
            // With no file open, Exit skips stopping and closing but still raises DictationClosed.
            // A changed dictation is discarded without being saved.
            if (IsFileOpen)
            {
                StopIfRunning();
                _audioManager.CloseInSdk();
            }
            _audioManager.RaiseDictationClosed();
        }

        private void StopIfRunning()
        {
            AudioState state = _audioManager.State;
            // Any state other than Stop and NoSoundFile counts as running, including pauses, fast
            // winding and special-instruction states.
            if (state != AudioState.Stop && state != AudioState.NoSoundFile)
            {
                _audioManager.Stop();
            }
        }

        internal void RaiseCommandExecuting(UIControlEvent uiControlEvent)
        {
            // Handlers run synchronously. RunUIControlEvent calls this outside Run, so a handler's
            // exception leaves the command and the default work is skipped.
            CommandExecuting?.Invoke(uiControlEvent);
        }

        /// <summary>
        /// Tells the application, then does the command's own work unless the application handles
        /// the event itself.
        /// </summary>
        private void RunUIControlEvent(UIControlEvent uiControlEvent, Action defaultHandling)
        {
            RaiseCommandExecuting(uiControlEvent);
            bool enabled;
            // An event missing from the table keeps default handling on; only an entry set to
            // false turns it off. For example, FinishClicked mapped to false makes the Finish
            // button only notify the application.
            if (!_audioManager.UIControlEventDefaultHandling.TryGetValue(uiControlEvent, out enabled) || enabled)
            {
                // The default work goes through Run, so its failures are reported like those of
                // any audio operation.
                Run(defaultHandling);
            }
        }

        /// <summary>
        /// Runs an audio operation; a failure is shown or reported, and never leaves the window.
        /// </summary>
        private void Run(Action action, Operation functionality = Operation.Other)
        {
            try
            {
                action();
            }
            catch (COMException ex)
            {
                // The raw COM message is used only when conversion gives null and the error is
                // being shown.
                ReportError(ConvertComException(ex, functionality), ex.Message);
            }
            catch (AudioCOMException ex)
            {
                // The AudioCOMException is rewrapped as a COMException with the same HResult so
                // that the same converters apply; its localized message becomes the fallback text.
                ReportError(ConvertComException(new COMException(ex.Message, ex.HResult), functionality), ex.LocalizedMessage);
            }
            catch (ExecBaseException ex)
            {
                // Errors that are already converted are reported as they are.
                ReportError(ex, ex.Message);
            }
        }

        private ExecBaseException ConvertComException(COMException ex, Operation functionality)
        {
            ExecBaseException deviceError = null;
            if (functionality == Operation.Playback)
            {
                deviceError = _errorDisplayer.HandleDeviceOpenErrorDuringPlayback(ex);
            }
            else if (functionality == Operation.Record)
            {
                deviceError = _errorDisplayer.HandleDeviceOpenErrorDuringRecording(ex);
            }
            // The device handlers return null for errors that are not a device in use, and then
            // the general conversion applies. Operation.Other goes straight to the general
            // conversion.
            return deviceError ?? _errorDisplayer.ConvertComExceptionToExecBaseException(ex);
        }

        private void ReportError(ExecBaseException error, string fallbackMessage)
        {
            if (IsDisplayingErrorMessages)
            {
                // The converted error's text is shown when there is one; otherwise the fallback
                // message is shown.
                _errorDisplayer.ShowErrorMessage(error != null ? _errorDisplayer.ConvertExecBaseExceptionMessage(error) : fallbackMessage);
            }
            else if (error != null)
            {
                // When errors are not being displayed, a null conversion result is dropped and
                // nothing reaches the application.
                _errorDisplayer.SendUIErrorEvent(error);
            }
        }

        #endregion

        #region Audio manager events

        private void OnAudioStateChanged(AudioState state)
        {
            _state = state;
            // Only Record and RecordInsert run the stopwatch; RecordSpecialInstruction,
            // RecordSpokenInstruction and RecordPause stop it.
            if (state == AudioState.Record || state == AudioState.RecordInsert)
            {
                _recordingTime.Start();
            }
            else
            {
                _recordingTime.Stop();
            }
            RaisePropertyChanged(nameof(State));
            // Title is raised on every state change so that bindings read the file name and mode
            // again.
            RaisePropertyChanged(nameof(Title));
        }

        private void OnSoundPositionChanged(int position)
        {
            // Position events are the only thing that updates this cache; the Position setter
            // doesn't touch it.
            _position = position;
            RaisePropertyChanged(nameof(Position));
        }

        private void OnSoundLengthChanged(int length)
        {
            _length = length;
            RaisePropertyChanged(nameof(Length));
        }

        #endregion
    }
}
