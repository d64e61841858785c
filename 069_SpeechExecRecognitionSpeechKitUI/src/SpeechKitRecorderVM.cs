using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Threading;
using ValdeZa.SpeechExec.Recognition.Enums;
using ValdeZa.SpeechExec.Recognition.Exceptions;
using ValdeZa.SpeechExec.Recognition.Resources;
using ValdeZa.SpeechExec.Recognition.Settings.UI.Resources;
using ValdeZa.SpeechExec.Recognition.WordProcessing;
using SpeechExec.Recognition.Common.Enums;
using SpeechExec.Recognition.Common.Enums.SpeechKit;
using SpeechExec.Recognition.Common.Interfaces.SpeechKit;
using SpeechExec.Recognition.SpeechKit.UI.Interfaces;
using SpeechExec.Recognition.SpeechKit.UI.Properties;
using SpeechExec.Recognition.UI.Common.Enums;
using SpeechExec.Recognition.UI.Common.EventArgs;
using SpeechExec.Recognition.UI.Common.Helpers;
using SpeechExec.Recognition.UI.Common.Resources;
using SpeechExec.Recognition.UI.Common.Styling;
using SpeechExec.Recognition.UI.Common.ViewModel;
using SpExec.Controls.Wpf.Common.ViewModels;
using SpExec.Core.UI.Wpf.Interfaces;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using RecognitionState = SpeechExec.Recognition.Common.Enums.RecognitionState;

namespace SpeechExec.Recognition.SpeechKit.UI.ViewModels
{
    /// <summary>
    /// View model for the SpeechKit recorder view.
    /// </summary>
    public class SpeechKitRecorderVM : SpeechKitEditorVMBase
    {
        /// <summary>Holds whether command processing is enabled.</summary>
        private bool _IsCommandProcessingEnabled;

        /// <summary>Holds whether the window has changed into compact mode.</summary>
        private bool _IsDisplayingCompactToolbar;

        /// <summary>Holds whether saving the dictation in an autosave file is ongoing.</summary>
        private bool _IsSavingDictationForRecovery;

        /// <summary>Holds the SpeechKit recognition state.</summary>
        private SpeechKitRecognitionState _SpeechKitRecognitionState;

        /// <summary>
        /// Timer used to update the RTF border line color state.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "The timer wrapper will always be disposed in the Deinitialize() method.")]
        private ThreadingTimerWrapper _timerBorderColorUpdate;

        /// <summary>
        /// Timer used for auto saving of dictation
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "The timer wrapper will always be disposed in the Deinitialize() method.")]
        private ThreadingTimerWrapper _timerAutoSave;
        /// <summary>
        /// Milliseconds between autosaves, or -1 once the timer is stopped; only a positive value
        /// re-arms the one-shot timer after each save.
        /// </summary>
        private int _autoSaveInterval;
        /// <summary>
        /// Period in seconds as last passed to StartAutoSaveTimer, kept so RestartAutoSaveTimer can
        /// reuse it.
        /// </summary>
        private int _autoSaveIntervalOriginal;
        /// <summary>
        /// Delay in seconds before the first autosave as last passed to StartAutoSaveTimer, kept
        /// for RestartAutoSaveTimer.
        /// </summary>
        private int _autoSaveIntervalAtStartOriginal;

        /// <summary>
        /// Raised when the dictation properties dialog should be shown.
        /// </summary>
        public event Action ShowDictationPropertiesDialogRequested;

        /// <summary>
        /// Raised when the recording state changes.
        /// </summary>
        public virtual event Action<RecognitionState> UIUpdateNeeded;

        /// <summary>
        /// Raised when the view should be told to set the cursor to the start.
        /// </summary>
        public event Action<bool> TrySetStartPosition;

        /// <summary>
        /// Raised when the the view should load content in to the RTF region.
        /// </summary>
        public event Action<string, bool> LoadRtfContent;

        /// <summary>
        /// Raised when the view should return the RTF content.
        /// </summary>
        public event Func<string> SaveRtfContent;

        /// <summary>
        /// Raised when the view should return the RTF text.
        /// </summary>
        public event Func<string> SaveRtfText;

        /// <summary>
        /// Raised when the view should convert and load the template content into its RTF canvas.
        /// </summary>
        public event Action AfterTemplateLoaded;

        /// <summary>
        /// Raised when the view should send the specified document via email.
        /// </summary>
        public event Action<RecognizerType, string, string> EmailDocument;

        /// <summary>
        /// Raised before a modal dialog is opened.
        /// </summary>
        public event Action BeforeModalDialogOpened;

        /// <summary>
        /// Raised after a modal dialog is closed.
        /// </summary>
        public event Action AfterModalDialogClosed;

        /// <summary>Holds the current state of the SpeechKit recorder.</summary>
        private RecognitionState _State = RecognitionState.Stopped;

        /// <summary>Holds the current state text.</summary>
        private string _StateText = string.Empty;
        /// <summary>
        /// Guards the autosave interval and timer changes, since the timer callback and the start
        /// and stop calls can run on different threads.
        /// </summary>
        private Object _autoSaveLockObject = new Object();
        
        /// <summary>Initializes a new instance of the <see cref="SpeechKitRecorderVM"/> class.</summary>
        /// <param name="session">The SpeechKit recorder session.</param>
        /// <param name="window">The SpeechKit recorder window.</param>
        /// <param name="dictPropsVM">The dictation properties view model.</param>
        public SpeechKitRecorderVM(ISpeechKitRecorderSession session, ISpeechKitRecorderWindow window, DictationPropertiesVM dictPropsVM)
            : base(session, window, dictPropsVM)
        {
            Trace.LogEnter("SpeechKitRecorderVM", "SpeechKitRecorderVM");
        }

        /// <summary>Initializes this instance.</summary>
        protected override void Initialize()
        {
            Trace.LogEnter("SpeechKitRecorderVM", "Initialize");
            base.Initialize();
            // Command processing starts enabled, so the document is protected only while
            // recognition is not idle.
            IsCommandProcessingEnabled = true;
            ToolbarStateVM = new ToolbarStateVM(new ToolbarItemState[] { });
            // The border timer flips the record standby colour on each tick, so the border blinks
            // while standby lasts.
            _timerBorderColorUpdate = ObjectFactory.GetInstance<ThreadingTimerWrapper>();
            _timerBorderColorUpdate.Initialize(UpdateRtfBorderColorDisplayingState);
            IsAutoSaveEnabled = true;
            _timerAutoSave = ObjectFactory.GetInstance<ThreadingTimerWrapper>();
            // The autosave timer is only created here; it stays idle until StartAutoSaveTimer is
            // called.
            _timerAutoSave.Initialize(AutoSaveDictation);
            DictationPropertiesVM.RegisterCommandAction(RaiseShowDictationPropertiesEvent);
            IsAutotextListVisible = true;
            IsDisplayingRecordingColorInRecordStandbyState = true;
            VolumeMeterVM = new SpeechKitVolumeMeterVM();
            ProfileInfo = string.Format(Resources.StatusBarProfile, RecorderSession.UserName, RecorderSession.Language, RecorderSession.Topic);
            var filePath = Path.GetFileName(Session.TempAudioFilePath);
            Title = string.Format(Resources.TitleRecorder, filePath);
            // These dependencies raise change notifications for derived properties such as
            // IsDocumentProtected, RtfBorderColor and IsInCommandMode when their source properties
            // change.
            this.AddPropertyDependecy(this, x => x.IsCommandProcessingEnabled, x => x.IsDocumentProtected);
            this.AddPropertyDependecy(this, x => x.State, x => x.IsDocumentProtected);
            this.AddPropertyDependecy(this, x => x.State, x => x.RtfBorderColor);
            this.AddPropertyDependecy(this, x => x.State, x => x.IsInCommandMode);
            this.AddPropertyDependecy(this, x => x.IsDisplayingCompactToolbar, x => x.IsDictationPropertyPanelVisible);           

            // The data context is set last so the view binds only after every property and
            // dependency is in place.
            Window.DataContext = this;
        }

        /// <summary>Deinitializes this instance.</summary>
        public void Deinitialize()
        {
            Trace.LogEnter("SpeechKitRecorderVM", "Deinitialize");
            // Both timers are stopped before they are disposed, so no callback is queued while
            // disposal runs.
            _timerBorderColorUpdate.Change(-1, -1);
            _timerBorderColorUpdate.Dispose();
            StopAutoSaveTimer();
            _timerAutoSave.Dispose();
        }

        internal override SpeechExec.Recognition.UI.Common.Enums.EditorType EditorType
        {
            get
            {
                return SpeechExec.Recognition.UI.Common.Enums.EditorType.SpeechKitRecorder;
            }
        }

        /// <summary>Gets the SpeechKit recorder session.</summary>
        /// <value>The SpeechKit recorder session.</value>
        public ISpeechKitRecorderSession RecorderSession
        {
            get
            {
                return Session;
            }
        }

        /// <summary>Gets the current state.</summary>
        /// <value>The current state.</value>
        [NotNotifyPropertyAttribute]
        public virtual RecognitionState State
        {
            get
            {
                return _State;
            }

            private set
            {
                // State changes are propagated only when the value really differs, so repeated
                // session events trigger no redundant UI updates.
                if (_State != value)
                {
                    _State = value;
                    UpdateStateChangeInvoked(value);
                }
            }
        }

        /// <summary>Gets the current state text.</summary>
        /// <value>The current state text.</value>
        public string StateText
        {
            get
            {
                return _StateText;
            }

            private set
            {
                if (_StateText != value)
                {
                    _StateText = value;
                    RaisePropertyChanged(_StateTextChangedArgs);
                }
            }
        }

        /// <summary>
        /// Gets the profile info.
        /// </summary>
        /// <value>
        /// The profile info.
        /// </value>
        [NotNotifyPropertyAttribute]
        public string ProfileInfo { get; private set; }

        /// <summary>
        /// Gets the object encapsulating the volume meter's view model.
        /// </summary>
        [NotNotifyPropertyAttribute]
        public virtual SpeechKitVolumeMeterVM VolumeMeterVM { get; private set; }

        /// <summary>
        /// Gets whether command processing is enabled.
        /// </summary>
        /// <value>Whether command processing is enabled.</value>
        public virtual bool IsCommandProcessingEnabled
        {
            get
            {
                return _IsCommandProcessingEnabled;
            }

            private set
            {
                if (_IsCommandProcessingEnabled != value)
                {
                    _IsCommandProcessingEnabled = value;
                    RaisePropertyChanged(_IsCommandProcessingEnabledChangedArgs);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the RTF content can be edited directly.
        /// </summary>
        /// <value><c>true</c> if the RTF content is protected; otherwise, <c>false</c>.</value>
        public bool IsDocumentProtected
        {
            get
            {
                // Editing is blocked whenever command processing is off or the session is in any
                // state other than Stop.
                return (!IsCommandProcessingEnabled) || SpeechKitRecognitionState != SpeechKitRecognitionState.Stop;
            }
        }

        /// <summary>
        /// Gets the RTF border color that represents the current recognition state of the dictation.
        /// </summary>
        public Color StatusColor
        {
            get
            {
                switch (State)
                {
                    case RecognitionState.Recording:
                    case RecognitionState.RecordStandby:
                        return RecognitionUIStyleConstants.DefaultRecordingColor;
                    case RecognitionState.CommandMode:
                        return RecognitionUIStyleConstants.DefaultCommandModeColor;
                    default:
                        return Color.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the color of the RTF border.
        /// </summary>
        public override Color RtfBorderColor
        {
            get
            {
                // The recording colour is used only while the session is actually recording and
                // the option is enabled; in every other case the base colour is used.
                if (SpeechKitRecognitionState == SpeechKitRecognitionState.Recording)
                {
                    if (!IsRecordingColorEnabled)
                    {
                        return base.RtfBorderColor;
                    }

                    return RecognitionUIStyleConstants.DefaultRecordingColor;
                }

                return base.RtfBorderColor;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the recognition is in command mode.
        /// </summary>
        public bool IsInCommandMode
        {
            get
            {
                return State == RecognitionState.CommandMode;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the RTF border color should be
        /// displayed in record standby mode.
        /// </summary>
        [NotNotifyPropertyAttribute]
        public bool IsDisplayingRecordingColorInRecordStandbyState { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the record standby feature is enabled.
        /// </summary>
        [NotNotifyPropertyAttribute]
        public bool IsRecordStandbyEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the feature for auto-stop when put on desk is
        /// enabled.
        /// </summary>
        /// <value><c>true</c> if auto-stop when put on desk is enabled; otherwise, <c>false</c>.</value>
        [NotNotifyPropertyAttribute]
        public bool IsAutoStopRecordingAfterPutOnDesk { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the RTF border color of the active window is changed when a recording is ongoing.
        /// </summary>
        [NotNotifyPropertyAttribute]
        public bool IsRecordingColorEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the dictation properties can be edited.
        /// </summary>
        [NotNotifyPropertyAttribute]
        public bool IsDictationPropertySupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the window has changed into compact mode.
        /// </summary>
        [NotNotifyPropertyAttribute]
        public virtual bool IsDisplayingCompactToolbar
        {
            get
            {
                return _IsDisplayingCompactToolbar;
            }

            set
            {
                if (_IsDisplayingCompactToolbar != value)
                {
                    _IsDisplayingCompactToolbar = value;
                    RaisePropertyChanged(_IsDisplayingCompactToolbarChangedArgs);
                    UpdateToolbarStateInvoked();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the dictation property panel is visible.
        /// </summary>
        /// <remarks>
        /// This property is always false when IsDisplayingCompactToolbar is true.
        /// </remarks>
        [NotNotifyPropertyAttribute]
        public override bool IsDictationPropertyPanelVisible
        {
            // The panel is always hidden in compact mode, whatever the base value says.
            get { return base.IsDictationPropertyPanelVisible && !IsDisplayingCompactToolbar; }
            set { base.IsDictationPropertyPanelVisible = value; }
        }

        /// <summary>
        /// Gets a value indicating whether saving the dictation in an autosave file is ongoing.
        /// </summary>
        public bool IsSavingDictationForRecovery
        {
            get
            {
                return _IsSavingDictationForRecovery;
            }

            private set
            {
                if (_IsSavingDictationForRecovery != value)
                {
                    _IsSavingDictationForRecovery = value;
                    RaisePropertyChanged(_IsSavingDictationForRecoveryChangedArgs);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the dictation should be periodically saved in an autosave file.
        /// </summary>
        [NotNotifyPropertyAttribute]
        public virtual bool IsAutoSaveEnabled { get; set; }

        /// <summary>
        /// Gets the current Speech Kit recognition state.
        /// </summary>
        public SpeechKitRecognitionState SpeechKitRecognitionState
        {
            get
            {
                return _SpeechKitRecognitionState;
            }

            set
            {
                if (_SpeechKitRecognitionState != value)
                {
                    _SpeechKitRecognitionState = value;
                    RaisePropertyChanged(_SpeechKitRecognitionStateChangedArgs);
                }
            }
        }

        /// <summary>
        /// Gets or sets the values corresponding to the keyword name 
        /// of the dictation properties to be filled in the template.
        /// </summary>
        [NotNotifyPropertyAttribute]
        public IDictionary<string, string> DictationPropertiesForTemplate { get; set; }

        /// <summary>
        /// Gets or sets the available template file paths.
        /// </summary>
        /// <value>The available template file paths.</value>
        [NotNotifyPropertyAttribute]
        public string[] AvailableTemplateFilePaths { get; set; }

        /// <summary>
        /// Gets or sets a value indicating how the dictation document should be emailed.
        /// </summary>
        [NotNotifyPropertyAttribute]
        public EmailDocumentOption EmailOption { get; set; }

        /// <summary>
        /// Determines whether the specified RTF tool is enabled.
        /// </summary>
        /// <param name="tool">The specified tool.</param>
        /// <returns>A value indicating whether the specified RTF tool is enabled.</returns>
        internal override bool IsRtfCommandEnabled(RtfCommand tool)
        {
            Trace.LogEnter("SpeechKitRecorderVM", "IsRtfToolEnabled", "{0}", tool);
            ToolbarHelper helper = ObjectFactory.GetInstance<ToolbarHelper>();
            switch (tool)
            {
                case RtfCommand.CharacterBold:
                case RtfCommand.CharacterItalic:
                case RtfCommand.CharacterUnderline:
                case RtfCommand.SpellingErrorPrevious:
                case RtfCommand.SpellingErrorNext:
                case RtfCommand.SpellingErrorRemoveAll:
                    return helper.IsSpeechKitRtfToolbarItemEnabled(IsDocumentProtected, SpeechKitRecognitionState, tool);
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// Returns true when validation failed and an error was shown, so the caller must stop.
        /// </summary>
        private bool ValidateDictationPropertyChanges()
        {
            Trace.LogEnter("CorrectionViewModel", "ValidateDictationPropertyChanges");

            string validationMessage = DictationPropertiesVM.ValidateDictationPropertyChanges();
            if (!string.IsNullOrEmpty(validationMessage))
            {
                // The modal dialog hooks are paired by try/finally, so AfterModalDialogClosed is
                // raised even if showing the error throws.
                OnBeforeModalDialogOpened();
                try
                {
                    ObjectFactory.GetInstance<IDialogDisplayer>().ShowErrorMessage(validationMessage);
                }
                finally
                {
                    OnAfterModalDialogClosed();
                }                
                return true;
            }

            return false;
        }

        /// <summary>
        /// Raised when the <see cref="ShowDictationPropertiesDialogRequested"/> event should be raised.
        /// </summary>
        internal virtual void RaiseShowDictationPropertiesEvent()
        {
            Trace.LogEnter("SpeechKitRecorderVM", "RaiseShowDictationPropertiesEvent");

            if (this.ValidateDictationPropertyChanges())
            {
                return;
            }

            if (ShowDictationPropertiesDialogRequested != null)
            {
                ShowDictationPropertiesDialogRequested();
            }

            // Visibility may have changed through the dialog, so bindings are refreshed even when
            // nobody handles the event.
            RaisePropertyChanged(_IsDictationPropertyPanelVisibleChangedArgs);
        }

        /// <summary>Updates the state and informs all interested parties of the change.</summary>
        /// <param name="state">The state of the SpeechKit session.</param>
        private void UpdateStateChangeInvoked(RecognitionState state)
        {
            Trace.LogEnter("SpeechKitRecorderVM", "UpdateStateChangeInvoked", "state = {0}", state);
            // State may be set from a session thread, so the update is re-posted to the UI thread
            // before it touches the timers or the bindings.
            if (Window.InvokeRequired)
            {
                Window.BeginInvoke(new Action<RecognitionState>(UpdateStateChangeInvoked), state);
            }
            else
            {
                if (IsRecordingColorEnabled && State == RecognitionState.RecordStandby)
                {
                    // In record standby with the recording colour enabled, the border toggles
                    // every 750 ms starting right away; otherwise blinking stops.
                    _timerBorderColorUpdate.Change(0, 750);
                }
                else
                {
                    _timerBorderColorUpdate.Change(-1, -1);
                }

                VolumeMeterVM.State = state;
                ToolbarStateVM.RaiseToolbarStateChangedEvent();
                UpdateStateText();
                RaisePropertyChanged(_StateChangedArgs);
                if (UIUpdateNeeded != null)
                {
                    UIUpdateNeeded(state);
                }
            }
        }

        /// <summary>Updates the text associated with the current state of the SpeechKit session.</summary>
        private void UpdateStateText()
        {
            // None shares the Stopped text, so no separate resource is needed for it.
            var current = State == RecognitionState.None ? RecognitionState.Stopped : State;
            var localizationKey = current.ToString().ToUpperInvariant();
            // For example, Recording looks up the resource key "AUDIO_STATE_RECORDING".
            var result = ToolbarStrings.ResourceManager.GetString("AUDIO_STATE_" + localizationKey);
            if (!string.IsNullOrEmpty(result))
            {
                // Removes the mnemonic ampersands, since the text is shown as a plain status
                // label.
                StateText = result.Replace("&", string.Empty);
            }
            else
            {
                // A missing resource shows a clearly marked placeholder instead of an empty
                // status.
                StateText = "!!!" + "Not Localized:" + State.ToString();
            }
        }

        /// <summary>Raises an event requiring the border color of the RTF control to be updated.</summary>
        /// <param name="state">The state.</param>
        [SuppressMessage("Microsoft.Performance", "CA1801:AvoidUnusedParameters", MessageId = "state", Justification = "Method is using anonymous delegate.")]
        private void UpdateRtfBorderColorDisplayingState(object state)
        {
            // Runs on a timer thread; only the raised notification is marshalled to the UI thread.
            IsDisplayingRecordingColorInRecordStandbyState = !IsDisplayingRecordingColorInRecordStandbyState;
            if (Window.InvokeRequired)
            {
                Window.BeginInvoke(new Action(() => RaisePropertyChanged(_RtfBorderColorChangedArgs)), null);
            }
            else
            {
                RaisePropertyChanged(_RtfBorderColorChangedArgs);
            }
        }

        /// <summary>Restarts the auto save timer with the original par value.</summary>
        public void RestartAutoSaveTimer()
        {
            Trace.LogEnter("SpeechKitRecorderVM", "RestartAutoSaveTimer");
            StartAutoSaveTimer(_autoSaveIntervalAtStartOriginal, _autoSaveIntervalOriginal);
        }

        /// <summary>Starts the auto save timer.</summary>
        /// <param name="autoSaveIntervalAtStart">Seconds until the first autosave</param>
        /// <param name="autoSavePeriod">Seconds between consecutive autoSaves</param>
        public void StartAutoSaveTimer(int autoSaveIntervalAtStart, int autoSavePeriod)
        {
            Trace.LogEnter("SpeechKitRecorderVM", "StartAutoSaveTimer", "autoSaveIntervalAtStart = {0}, autoSavePeriod = {1}", new Object[] { autoSaveIntervalAtStart, autoSavePeriod });
            lock(_autoSaveLockObject)
            {
                _autoSaveIntervalOriginal = autoSavePeriod;
                // Seconds are turned into milliseconds, for example 30 becomes 30000.
                _autoSaveInterval = autoSavePeriod * 1000;
                _autoSaveIntervalAtStartOriginal = autoSaveIntervalAtStart;                
                // One-shot timer with no period; each save re-arms it, so saves can never overlap.
                _timerAutoSave.Change(autoSaveIntervalAtStart * 1000, -1);
            }
        }

        /// <summary>Stops the auto save timer.</summary>
        public void StopAutoSaveTimer()
        {
            Trace.LogEnter("SpeechKitRecorderVM", "StopAutoSaveTimer");
            lock(_autoSaveLockObject)
            {
                // Setting -1 stops AutoSaveDictationInUIThread from re-arming the timer if a tick
                // is already in progress.
                _autoSaveInterval = -1;
                _timerAutoSave.Change(-1, -1);
            }
        }

        /// <summary>Saves the current dictation in an autosave file</summary>
        /// <param name="state">Timer state</param>
        [SuppressMessage("Microsoft.Performance", "CA1801:AvoidUnusedParameters", MessageId = "state", Justification = "Uses anonymous delegate")]
        private void AutoSaveDictation(object state)
        {
            Trace.LogEnter("SpeechKitRecorderVM", "AutoSaveDictation");  
            
            if(Window.InvokeRequired)
            {
                // The call blocks the timer thread until the RTF content has been read on the UI
                // thread.
                Window.Invoke(new Action(AutoSaveDictationInUIThread));
            }
            else
            {
                AutoSaveDictationInUIThread();
            }
        }

        /// <summary>Saves the current dictation in an autosave file</summary>
        private void AutoSaveDictationInUIThread()
        {
            if(IsAutoSaveEnabled)
            {
                IsSavingDictationForRecovery = true;
                // The content is read on the UI thread before the task starts, because only the
                // view can supply it.
                var rtfContent = GetRtfContent();

                // Continue to start task in windows message loop to ensure 
                // that ControlShowHelper.CreateTransparentControl executes 
                // in UI thread to show blocking form.
                Task task = new Task(() => RecorderSession.SaveDictationForRecovery(rtfContent));
                // The flag is cleared on the UI thread even if the save faults, because the
                // continuation runs regardless of the task outcome.
                task.ContinueWith(t2 => IsSavingDictationForRecovery = false, TaskScheduler.FromCurrentSynchronizationContext());
                task.Start();
            }

            // The timer is re-armed even while autosave is disabled, so saving resumes when the
            // flag is set back.
            lock(_autoSaveLockObject)
            {
                if(_autoSaveInterval > 0)
                {
                    _timerAutoSave.Change(_autoSaveInterval, -1);
                }
            }
        }

        /// <summary>
        /// Loads the template designated by the provided file path.
        /// </summary>
        /// <param name="templateDocumentPath">The template document path.</param>
        /// <param name="clearRTFControlUndoBufferAfterLoad">If set to <c>true</c>, the Undo/Redo buffer in the RTF control is cleard.</param>
        public void LoadTemplate(string templateDocumentPath, bool clearRTFControlUndoBufferAfterLoad)
        {
            Trace.LogEnter("SpeechKitRecorderVM", "LoadTemplate");
            IOOperation ioOperation = ObjectFactory.GetInstance<IOOperation>(true);
          
            // Stops before the current document is touched when the template is missing.
            if (!ioOperation.FileExists(templateDocumentPath))
            {
                throw new FileNotFoundException();
            }

            // The current content is captured first so it can be restored if a later step fails
            // after the view was replaced.
            string savedRtfContent = GetRtfContent();
            bool documentReplaced = false;
            try
            {
                TernManager.I.SetPictureCompatibility();
                TernManager.I.LoadFile(templateDocumentPath);
                TernManager.I.MassReplace(DictationPropertiesForTemplate);

                bool markerDetected = TernManager.I.EnsureTextualRecognitionMarker();
                if (LoadRtfContent != null)
                {
                    LoadRtfContent(TernManager.I.GetRtfText(), clearRTFControlUndoBufferAfterLoad);
                }

                // Set only after the view has loaded the template; failures before this point
                // leave the view untouched, so nothing is restored.
                documentReplaced = true;
                if (TrySetStartPosition != null)
                {
                    TrySetStartPosition(markerDetected);
                }

                if (AfterTemplateLoaded != null)
                {
                    AfterTemplateLoaded();
                }
            }
            catch (Exception ex)
            {
                // Rolls the view back to the saved content, then wraps the failure as a
                // TemplateException.
                if (documentReplaced && LoadRtfContent != null)
                {
                    LoadRtfContent(savedRtfContent, clearRTFControlUndoBufferAfterLoad);
                }

                throw new TemplateException("An error occured while reading the document template", RecognitionErrorStrings.ERROR_READING_TEMPLATE, ex);
            }
        }

        /// <summary>Gets the RTF content from the view.</summary>
        public string GetRtfContent()
        {
            Trace.LogEnter("SpeechKitRecorderVM", "GetRtfContent");
            // Returns null when no view has subscribed to the event.
            return SaveRtfContent != null ? SaveRtfContent() : null;
        }
        public string GetRtfText()
        {
            Trace.LogEnter("SpeechKitRecorderVM", "GetRtfText");
            return SaveRtfText != null ? SaveRtfText() : null;
        }


        /// <summary>Raised when the view should send the specified document via email.</summary>
        /// <param name="rtfPath">The path to the RTF file.</param>
        /// <param name="text">The plain text.</param>
        public void OnEmailDocument(string rtfPath, string text)
        {
            Trace.LogEnter("SpeechKitRecorderVM", "SendDocumentViaEmail");
            if (EmailDocument != null)
            {
                EmailDocument(RecognizerType.SpeechKit, rtfPath, text);
            }
        }

        /// <summary>Raised when the view should open a modal dialog.</summary>
        public void OnBeforeModalDialogOpened()
        {
            Trace.LogEnter("SpeechKitRecorderVM", "OnBeforeModalDialogOpened");
            if (BeforeModalDialogOpened != null)
            {
                BeforeModalDialogOpened();
            }
        }

        /// <summary>Raised when the view should close a modal dialog.</summary>
        public void OnAfterModalDialogClosed()
        {
            Trace.LogEnter("SpeechKitRecorderVM", "OnAfterModalDialogClosed");
            if (AfterModalDialogClosed != null)
            {
                AfterModalDialogClosed();
            }
        }

        /// <summary>Handles the PreviewWindowClosing event.</summary>
        /// <param name="e">The <see cref="ToolActionCancelEventArgs"/> instance 
        /// containing the event data.</param>
        protected override void PreviewWindowClosing(ToolActionCancelEventArgs e)
        {
            Trace.LogEnter("SpeechKitRecorderVM", "PreviewWindowClosing");
            base.PreviewWindowClosing(e);
            if (!e.Cancel)
            {
                // Closing waits behind a blocking form until any autosave in progress has
                // finished, so the recovery file is not left half written.
                Window.ExecuteActionWithBlockingForm(
                    handle =>
                    {
                        StopAutoSaveTimer();
                        // Polls every 100 ms; the continuation that clears the flag has to run on
                        // the UI synchronization context.
                        while(IsSavingDictationForRecovery)
                        {
                            Thread.Sleep(100);
                        }
                    },
                    Resources.WaitingForSpeechKit);
            }
        }

        /// <summary>
        /// Handler for the SpeechKit session state change event.
        /// </summary>
        /// <param name="state">The state.</param>
        private void SessionStateChanged(SpeechKitRecognitionState state)
        {
            Trace.LogEnter("SpeechKitRecorderVM", "SessionStateChanged", "state = {0}", state);
            RecognitionState newRecordingState;
            switch (state)
            {
                // Stop means Stopped; any state without a mapping becomes None, which is shown
                // with the Stopped text.
                case SpeechKitRecognitionState.Stop:
                    newRecordingState = RecognitionState.Stopped;
                    break;
                case SpeechKitRecognitionState.Recording:
                    newRecordingState = RecognitionState.Recording;
                    break;
                case SpeechKitRecognitionState.Paused:
                    newRecordingState = RecognitionState.Paused;
                    break;
                default:
                    newRecordingState = RecognitionState.None;
                    break;
            }

            State = newRecordingState;
        }

        private static readonly PropertyChangedEventArgs _IsCommandProcessingEnabledChangedArgs = ObservableObject.CreateArgs<SpeechKitRecorderVM>(o => o.IsCommandProcessingEnabled);
        private static readonly PropertyChangedEventArgs _StateChangedArgs = ObservableObject.CreateArgs<SpeechKitRecorderVM>(o => o.State);
        private static readonly PropertyChangedEventArgs _StateTextChangedArgs = ObservableObject.CreateArgs<SpeechKitRecorderVM>(o => o.StateText);
        private static readonly PropertyChangedEventArgs _RtfBorderColorChangedArgs = ObservableObject.CreateArgs<SpeechKitRecorderVM>(o => o.RtfBorderColor);
        private static readonly PropertyChangedEventArgs _IsDisplayingCompactToolbarChangedArgs = ObservableObject.CreateArgs<SpeechKitRecorderVM>(o => o.IsDisplayingCompactToolbar);
        private static readonly PropertyChangedEventArgs _IsSavingDictationForRecoveryChangedArgs = ObservableObject.CreateArgs<SpeechKitRecorderVM>(o => o.IsSavingDictationForRecovery);
        private static readonly PropertyChangedEventArgs _SpeechKitRecognitionStateChangedArgs = ObservableObject.CreateArgs<SpeechKitRecorderVM>(o => o.SpeechKitRecognitionState);
    }
}
