/*
 * Lets the user try out a dictation device by recording, playing back and winding a short sound
 * through the shared SmAudioControl recorder. Loading subscribes to the parent window's activation
 * events, the recorder's events and the device's button and wireless events, and unloading stops
 * the recorder and removes every one of them. Device buttons and the page's command bindings both
 * funnel into DeviceEventHandler, which turns each press or release into a recorder call chosen by
 * the recorder's current state. Recorder events come back through the dispatcher and are mirrored
 * into the toggle buttons, position slider, volume bar and the device's display. Three flags carry
 * state between calls: whether the page is activated, whether the built-in test file is open, and
 * a one-shot flag that swallows the event after a play release that stopped a recording.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using PIA.SMEXAudio;
using PIA.SpMikeCtrl;
using GALNENIA.Common.Logger;
using GALNENIA.DeviceControlCenter.Common;

namespace GALNENIA.DeviceControlCenter.Configuration
{
    /// <summary>
    /// Interaction logic for DeviceTestPage.xaml
    /// </summary>
    public partial class DeviceTestPage : PageBase
    {
        public DeviceTestPage()
        {
            Trace.LogEnter("DeviceTestPage", "DeviceTestPage");

            InitializeComponent();
        }

        /// <summary>
        /// Routed command owned by this page type; the handlers below tell its operations apart by
        /// the command parameter string.
        /// </summary>
        public static RoutedCommand OperationsCommand = new RoutedCommand("DeviceTestPage_OperationsCommand", typeof(DeviceTestPage));

        #region Privat Fields

        /// <summary>
        /// Window whose Activated and Deactivated events were subscribed on load, kept so unload
        /// detaches from that same window; it stays null when the page had no parent window.
        /// </summary>
        private Window _PreviousParentWindow;
        /// <summary>
        /// Set once PlaybackTest has opened the built-in sound, cleared by NewDictation; while set,
        /// record presses are dropped and the Record command cannot execute.
        /// </summary>
        private bool _IsBuiltInAudioOpen = false;
        /// <summary>
        /// Gate for DeviceEventHandler: Activate sets it, StopAndDeactivate clears it, so device
        /// buttons only drive the recorder while the page's window is active.
        /// </summary>
        private bool _IsActivated = false;
        /// <summary>
        /// One-shot flag: a play release that stops a recording sets it, and the very next
        /// DeviceEventHandler call consumes it, whatever its event type.
        /// </summary>
        private bool _IgnoreNextEventIfRecordPressed = false;

        #endregion

        #region Privat Methods

        /// <summary>
        /// The page is shown: it follows its window's activation, the recorder's state and the device's buttons.
        /// </summary>
        private void PageBase_Loaded(object sender, RoutedEventArgs e)
        {
            Trace.LogEnter("DeviceTestPage", "PageBase_Loaded");

            // When there is no parent window, no activation tracking is set up and the page stays
            // activated from load until unload.
            _PreviousParentWindow = GetParentWindow();
            if (_PreviousParentWindow != null)
            {
                _PreviousParentWindow.Activated += ParentWindowActivated;
                _PreviousParentWindow.Deactivated += ParentWindowDeactivated;
            }
            // These events belong to shared recorder and device objects rather than to the page,
            // so each subscription must be removed in PageBase_Unloaded; otherwise the handlers
            // would keep firing and keep the page referenced after it is gone.
            SmExAudioWrapper.SmAudioControl.StateChanged += SmAudioControl_StateChanged;
            SmExAudioWrapper.SmAudioControl.SoundPositionChanged += SmAudioControl_SoundPositionChanged;
            SmExAudioWrapper.SmAudioControl.SoundLengthChanged += SmAudioControl_SoundLengthChanged;
            SmExAudioWrapper.SmAudioControl.VolumeChanged += SmAudioControl_VolumeChanged;
            SpeechMike.Control.SPMEventButton += SpeechMike_SPMEventButton;
            SpeechMike.Control.SPMEventWirelessStatusChanged += SpeechMike_SPMEventWirelessStatusChanged;
            // Window Activated only reports later activations, so the page starts out activated
            // here.
            this.Activate();
        }

        private void PageBase_Unloaded(object sender, RoutedEventArgs e)
        {
            Trace.LogEnter("DeviceTestPage", "PageBase_Unloaded");

            // Stops any running recording or playback and clears the gate before the handlers are
            // detached, so the recorder is not left running once the page is gone.
            StopAndDeactivate();
            if (_PreviousParentWindow != null)
            {
                _PreviousParentWindow.Activated -= ParentWindowActivated;
                _PreviousParentWindow.Deactivated -= ParentWindowDeactivated;
                _PreviousParentWindow = null;
            }
            SmExAudioWrapper.SmAudioControl.StateChanged -= SmAudioControl_StateChanged;
            SmExAudioWrapper.SmAudioControl.SoundPositionChanged -= SmAudioControl_SoundPositionChanged;
            SmExAudioWrapper.SmAudioControl.SoundLengthChanged -= SmAudioControl_SoundLengthChanged;
            SmExAudioWrapper.SmAudioControl.VolumeChanged -= SmAudioControl_VolumeChanged;
            SpeechMike.Control.SPMEventButton -= SpeechMike_SPMEventButton;
            SpeechMike.Control.SPMEventWirelessStatusChanged -= SpeechMike_SPMEventWirelessStatusChanged;
        }

        // The recorder reports from its own thread; the handlers below touch the page, so they run on its dispatcher.
        private void SmAudioControl_StateChanged(SmXAudioState NewState) { Dispatcher.BeginInvoke(new Action(() => SmAudioControl_State(NewState))); }
        private void SmAudioControl_SoundPositionChanged(int NewPosition) { Dispatcher.BeginInvoke(new Action(() => SmAudioControl_SoundPosition(NewPosition))); }
        private void SmAudioControl_SoundLengthChanged(int NewLength) { Dispatcher.BeginInvoke(new Action(() => SmAudioControl_SoundLength(NewLength))); }
        private void SmAudioControl_VolumeChanged(int NewLevel) { Dispatcher.BeginInvoke(new Action(() => SmAudioControl_Volume(NewLevel))); }

        /// <summary>
        /// Losing window focus stops the recorder and closes the gate; device buttons are then
        /// ignored until ParentWindowActivated runs again.
        /// </summary>
        private void ParentWindowDeactivated(object sender, EventArgs e)
        {
            Trace.LogEnter("DeviceTestPage", "ParentWindowDeactivated");

            StopAndDeactivate();
        }

        private void ParentWindowActivated(object sender, EventArgs e)
        {
            Trace.LogEnter("DeviceTestPage", "ParentWindowActivated");

            this.Activate();
        }

        /// <summary>
        /// Only opens the gate; it does not start or resume anything on the recorder.
        /// </summary>
        internal void Activate()
        {
            Trace.LogEnter("DeviceTestPage", "Activate");

            this._IsActivated = true;
        }

        /// <summary>
        /// The stop is skipped when no file is open; UncheckAll resets the toggles at once instead
        /// of waiting for the dispatched state event.
        /// </summary>
        internal void StopAndDeactivate()
        {
            Trace.LogEnter("DeviceTestPage", "StopAndDeactivate");

            if (SmExAudioWrapper.SmAudioControl.State != SmXAudioState.SmXEmpty)
            {
                SmExAudioWrapper.SmAudioControl.Stop();
                UncheckAll();
            }

            this._IsActivated = false;
        }

        /// <summary>
        /// Stopping at drag start keeps position events from playback moving the slider while the
        /// user drags it.
        /// </summary>
        private void PositionSlider_DragStarted(object sender, DragStartedEventArgs e)
        {
            Trace.LogEnter("DeviceTestPage", "PositionSlider_DragStarted");

            if (SmExAudioWrapper.SmAudioControl.State != SmXAudioState.SmXEmpty)
            {
                SmExAudioWrapper.SmAudioControl.Stop();
            }
        }

        /// <summary>
        /// Seeks to where the slider was dropped; the recorder stays stopped, so playback is not
        /// resumed.
        /// </summary>
        private void PositionSlider_DragCompleted(object sender, DragCompletedEventArgs e)
        { 
            Trace.LogEnter("DeviceTestPage", "PositionSlider_DragCompleted");

            if (SmExAudioWrapper.SmAudioControl.State != SmXAudioState.SmXEmpty)
            {
                SmExAudioWrapper.SmAudioControl.SoundPosition = (int)this.PositionSlider.Value;
            }
        }

        /// <summary>
        /// Device callback: the push-to-talk check box decides whether releasing record ends a
        /// recording. Any exception is logged and shown instead of escaping into the device
        /// library.
        /// </summary>
        private void SpeechMike_SPMEventButton(int lDeviceID, spmControlDeviceEvent EventId)
        {
            Trace.LogEnter("DeviceTestPage", "SpeechMike_SPMEventButton", "EventId = {0}", EventId.ToString());

            try
            {
                DeviceEventHandler(EventId, PushToTalkCheck.IsChecked.Value);
            }
            catch (Exception ex)
            {
                Trace.LogException(ex, "DeviceTestPage.SpeechMike_SPMEventButton");
                ShowErrorWindow.ShowError(ex, false);
            }
        }

        /// <summary>
        /// Runs without checking the activation gate, so leaving wireless range stops the recorder
        /// even while the test tab is not in use.
        /// </summary>
        private void SpeechMike_SPMEventWirelessStatusChanged(int lDeviceID, spmWirelessStatus enWirelessStatus)
        {
            Trace.LogEnter("DeviceTestPage", "SpeechMike_SPMEventWirelessStatusChanged", "enWirelessStatus = {0}", enWirelessStatus.ToString());

            try
            {
                if (enWirelessStatus == spmWirelessStatus.spmWirelessStatusOutOfRange)  // bluetooth connecetion lost
                {
                    Trace.LogInfo("WirelessStatusOutOfRange: stopping testrecorder");
                    // stop the current playing
                    SmExAudioWrapper.SmAudioControl.Stop();
                }
            }
            catch (Exception ex)
            {
                Trace.LogException(ex, "DeviceTestPage.SpeechMike_SPMEventWirelessStatusChanged");
                ShowErrorWindow.ShowError(ex, false);
            }
        }

        /// <summary>
        /// Maps one device button event to a recorder call. The same event can do different things
        /// depending on the recorder state; for example, a record press records into a new file
        /// when none is open, but resumes recording from the current position during playback.
        /// </summary>
        private void DeviceEventHandler(spmControlDeviceEvent EventId, bool pushToTalkEnabled)
        {
            Trace.LogEnter("DeviceTestPage", "DeviceEventHandler", "EventId = {0}; pushToTalkEnabled = {1}", EventId.ToString(), pushToTalkEnabled);

            // Read and cleared before any early return, so the flag applies to exactly one event,
            // even one that is ignored or is not a record press.
            bool ignoreCurrentRecordButtonPressed = _IgnoreNextEventIfRecordPressed;
            _IgnoreNextEventIfRecordPressed = false;

            // Events are also dropped when the test tab is not selected, even though the window is
            // active and the page is activated.
            DeviceConfigurationPage deviceConfigurationPage = (DeviceConfigurationPage)Application.Current.MainWindow.FindResource("DeviceConfigurationPage");

            if (!_IsActivated || !deviceConfigurationPage.DeviceTestTab.IsSelected)
            {
                Trace.LogInfo("DeviceTestPage.DeviceEventHandler (EventId = {0}): ignoring because test recorder is not activated", EventId);
                return;
            }

            switch (EventId)
            {
                // EOL starts an empty dictation and clears the built-in flag; requerying makes WPF
                // re-run CommandBinding_CanExecute so the Record command becomes available again.
                case spmControlDeviceEvent.spmEOLPressed:   // EOL button
                    Trace.LogInfo("DeviceTestPage.DeviceEventHandler(EOL):New");
                    NewDictation();
                    CommandManager.InvalidateRequerySuggested();
                    break;

                case spmControlDeviceEvent.spmRecordPressed:
                    // The built-in test sound is never recorded over; the user must start a new
                    // dictation first.
                    if (_IsBuiltInAudioOpen)
                    {
                        Trace.LogInfo("DeviceTestPage.DeviceEventHandler(Record):Built-in");
                        break;
                    }

                    if (ignoreCurrentRecordButtonPressed)
                    {
                        Trace.LogInfo("DeviceTestPage.DeviceEventHandler(Record):ignoreCurrentRecordPressed");
                        break;
                    }

                    // Empty: create a file and record. Recording: stop, unless push-to-talk is on,
                    // where the release at spmRecordReleased stops instead. Any other state (play,
                    // pause, winding) records from the current position.
                    switch (SmExAudioWrapper.SmAudioControl.State)
                    {
                        case SmXAudioState.SmXEmpty:
                            Trace.LogInfo("DeviceTestPage.DeviceEventHandler(Record):New and Record");
                            NewDictation();
                            SmExAudioWrapper.SmAudioControl.Record();
                            break;

                        case SmXAudioState.SmXRecord:
                            if (pushToTalkEnabled)
                                break;

                            Trace.LogInfo("DeviceTestPage.DeviceEventHandler(Record):Stop");
                            SmExAudioWrapper.SmAudioControl.Stop();
                            break;

                        default:
                            Trace.LogInfo("DeviceTestPage.DeviceEventHandler(Record):Record");
                            SmExAudioWrapper.SmAudioControl.Record();
                            break;
                    }
                    break;

                case spmControlDeviceEvent.spmRecordReleased: /* record button release: Stops recording only in push2talk mode. */
                    // Example: with push-to-talk on, press starts recording from empty, a second
                    // press while recording does nothing, and this release stops it.
                    if (pushToTalkEnabled && !_IsBuiltInAudioOpen)
                    {
                        Trace.LogInfo("DeviceTestPage.DeviceEventHandler(RecordRelease):Stop");
                        SmExAudioWrapper.SmAudioControl.Stop();
                    }
                    break;

                // Pause or winding turns into play, play or recording stops; an empty recorder is
                // left untouched.
                case spmControlDeviceEvent.spmPlayStopTogglePressed:
                    switch (SmExAudioWrapper.SmAudioControl.State)
                    {
                        case SmXAudioState.SmXPause:
                        case SmXAudioState.SmXRewind:
                        case SmXAudioState.SmXFwd:
                            Trace.LogInfo("DeviceTestPage.DeviceEventHandler(PlayStopToggle):Play");
                            SmExAudioWrapper.SmAudioControl.Play();
                            break;

                        case SmXAudioState.SmXPlay:
                        case SmXAudioState.SmXRecord:
                            Trace.LogInfo("DeviceTestPage.DeviceEventHandler(PlayStopToggle):Stop");
                            SmExAudioWrapper.SmAudioControl.Stop();
                            break;
                    }
                    break;

                case spmControlDeviceEvent.spmPlayPressed:
                    // Play is refused while recording and when no file is open; every other state
                    // plays.
                    if (SmExAudioWrapper.SmAudioControl.State == SmXAudioState.SmXRecord
                        || SmExAudioWrapper.SmAudioControl.State == SmXAudioState.SmXEmpty)
                        break;

                    Trace.LogInfo("DeviceTestPage.DeviceEventHandler(Play):Play");
                    SmExAudioWrapper.SmAudioControl.Play();
                    break;

                case spmControlDeviceEvent.spmPlayReleased:  // play button release
                    // Releasing play stops both playback and recording; other states are left as
                    // they are.
                    switch (SmExAudioWrapper.SmAudioControl.State)
                    {
                        case SmXAudioState.SmXRecord:
                            Trace.LogInfo("DeviceTestPage.DeviceEventHandler(PlayRelease):Stop");
                            SmExAudioWrapper.SmAudioControl.Stop();
                            this._IgnoreNextEventIfRecordPressed = true;    // ignore 'record' event for current play button press if record button is known to send 'record' event after 'play' event.
                            break;

                        case SmXAudioState.SmXPlay:
                            Trace.LogInfo("DeviceTestPage.DeviceEventHandler(PlayRelease):Stop");
                            SmExAudioWrapper.SmAudioControl.Stop();
                            break;
                    }
                    break;

                case spmControlDeviceEvent.spmFastRewindPressed:  // rewind button press: Plays reverse while pressed.
                    switch (SmExAudioWrapper.SmAudioControl.State)
                    {
                        case SmXAudioState.SmXPause:
                        case SmXAudioState.SmXPlay:
                        case SmXAudioState.SmXFwd:
                        case SmXAudioState.SmXRecord:
                            Trace.LogInfo("DeviceTestPage.DeviceEventHandler(FastRewind):FastRewind");
                            SmExAudioWrapper.SmAudioControl.FastRewind();
                            break;
                    }
                    break;

                case spmControlDeviceEvent.spmFastRewindReleased:    // rewind button release: Stops playing reverse.
                    // Stops only when still rewinding, so a release arriving after the state
                    // changed otherwise has no effect.
                    switch (SmExAudioWrapper.SmAudioControl.State)
                    {
                        case SmXAudioState.SmXRewind:
                            Trace.LogInfo("DeviceTestPage.DeviceEventHandler(FastRewind):Stop");
                            SmExAudioWrapper.SmAudioControl.Stop();
                            break;
                    }
                    break;

                case spmControlDeviceEvent.spmFastForwardPressed:
                    // Mirrors the rewind case: forward winding starts from pause, play, rewind or
                    // recording.
                    switch (SmExAudioWrapper.SmAudioControl.State)
                    {
                        case SmXAudioState.SmXPause:
                        case SmXAudioState.SmXPlay:
                        case SmXAudioState.SmXRewind:
                        case SmXAudioState.SmXRecord:
                            Trace.LogInfo("DeviceTestPage.DeviceEventHandler(FastForward):FastForward");
                            SmExAudioWrapper.SmAudioControl.FastForward();
                            break;
                    }
                    break;

                case spmControlDeviceEvent.spmFastForwardReleased:
                    // As with rewind, only an ongoing forward wind is stopped.
                    switch (SmExAudioWrapper.SmAudioControl.State)
                    {
                        case SmXAudioState.SmXFwd:
                            Trace.LogInfo("DeviceTestPage.DeviceEventHandler(FastForward):Stop");
                            SmExAudioWrapper.SmAudioControl.Stop();
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs on the dispatcher. All four toggles are cleared first and then at most one is
        /// checked, so pause and empty leave every toggle unchecked.
        /// </summary>
        private void SmAudioControl_State(SmXAudioState NewState)
        {
            Trace.LogEnter("DeviceTestPage", "SmAudioControl_State", "NewState = {0}", NewState.ToString());

            try
            {
                UncheckAll();

                switch (NewState)
                {
                    case SmXAudioState.SmXFwd:
                        this.FastForwardButton.IsChecked = true;
                        break;
                    case SmXAudioState.SmXRewind:
                        this.FastRewindButton.IsChecked = true;
                        break;
                    case SmXAudioState.SmXPlay:
                        this.PlayButton.IsChecked = true;
                        break;
                    case SmXAudioState.SmXRecord:
                        this.RecordButton.IsChecked = true;
                        break;
                }

                // The device display shows overwrite recording only while recording; every other
                // state shows stop.
                if (NewState == SmXAudioState.SmXRecord)
                {
                    Trace.LogInfo("DeviceTestPage.SmAudioControl_State / DisplayState=RecordOverwrite");
                    SpeechMike.Control.DisplayState(0, spmDisplayState.spmDSOverwriteRecording);
                }
                else
                {
                    Trace.LogInfo("DeviceTestPage.SmAudioControl_State / DisplayState=Stop");
                    SpeechMike.Control.DisplayState(0, spmDisplayState.spmDSStop);
                }
            }
            catch (Exception ex)
            {
                Trace.LogException(ex, "DeviceTestPage.SmAudioControl_State");
                ShowErrorWindow.ShowError(ex, false);
            }
        }

        /// <summary>
        /// Slider value follows the recorder position, in the same units as the length that sets
        /// its maximum.
        /// </summary>
        private void SmAudioControl_SoundPosition(int NewPosition)
        {
            Trace.LogEnter("DeviceTestPage", "SmAudioControl_SoundPosition", "NewPosition = {0}", NewPosition.ToString());

            try
            {
                this.PositionSlider.Value = NewPosition;
            }
            catch (Exception ex)
            {
                Trace.LogException(ex, "DeviceTestPage.SmAudioControl_SoundPosition");
                ShowErrorWindow.ShowError(ex, false);
            }
        }

        private void SmAudioControl_SoundLength(int NewLength)
        {
            Trace.LogEnter("DeviceTestPage", "SmAudioControl_SoundLength", "NewLength = {0}", NewLength.ToString());

            try
            {
                // The slider's maximum tracks the sound length so that its full range covers the
                // whole sound.
                this.PositionSlider.Maximum = NewLength;

                // Once the reported length reaches 60000, the recorder is stopped, which caps how
                // long the test recording can grow.
                if (NewLength >= 60000)
                {
                    SmExAudioWrapper.SmAudioControl.Stop();
                }
            }
            catch (Exception ex)
            {
                Trace.LogException(ex, "DeviceTestPage.SmAudioControl_SoundLength");
                ShowErrorWindow.ShowError(ex, false);
            }
        }

        private void SmAudioControl_Volume(int NewLevel)
        {
            Trace.LogEnter("DeviceTestPage", "SmAudioControl_Volume", "NewLevel = {0}", NewLevel.ToString());

            try
            {
                // The progress bar shows the level exactly as the recorder reports it, with no
                // scaling.
                this.VolumeProgressBar.Value = NewLevel;
            }
            catch (Exception ex)
            {
                Trace.LogException(ex, "DeviceTestPage.SmAudioControl_Volume");
                ShowErrorWindow.ShowError(ex, false);
            }
        }

        #endregion

        #region "Shortcuts"

        /// <summary>
        /// Only resets the four toggles on the page; the recorder state is not changed.
        /// </summary>
        private void UncheckAll()
        {
            Trace.LogEnter("DeviceTestPage", "UncheckAll");

            this.FastRewindButton.IsChecked = false;
            this.FastForwardButton.IsChecked = false;
            this.PlayButton.IsChecked = false;
            this.RecordButton.IsChecked = false;
        }

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            Trace.LogEnter("DeviceTestPage", "CommandBinding_CanExecute", "Parameter = {0}", e.Parameter);

            // The parameter is cast to string, so a null parameter falls to the else branch.
            // Record also requires that the built-in sound is not open, matching the guard in
            // DeviceEventHandler.
            if ((string)e.Parameter == "Record")
            {
                e.CanExecute = !_IsBuiltInAudioOpen && IsActivePage;
            }
            else
            {
                e.CanExecute = IsActivePage;
            }
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Trace.LogEnter("DeviceTestPage", "CommandBinding_Executed", "Parameter = {0}", e.Parameter);

            // Unknown parameters match no case and leave the event unhandled.
            switch (e.Parameter.ToString())
            {
                case "NewDictation":
                    NewDictation();
                    e.Handled = true;
                    break;

                case "PlaybackTest":
                    PlaybackTest();
                    e.Handled = true;
                    break;

                case "MoveToStart":
                    MoveToStart();
                    e.Handled = true;
                    break;

                case "FastRewindShortcut":
                    // Shortcut variants flip the toggle themselves and then send press or release
                    // according to the new state; the plain variants read a toggle that the button
                    // has already flipped by being clicked. Push-to-talk is always passed as off.
                    this.FastRewindButton.IsChecked = !this.FastRewindButton.IsChecked;
                    DeviceEventHandler(this.FastRewindButton.IsChecked.Value ? spmControlDeviceEvent.spmFastRewindPressed : spmControlDeviceEvent.spmFastRewindReleased, false);
                    e.Handled = true;
                    break;

                case "FastRewind":
                    // Example: clicking an unchecked rewind toggle checks it and sends a press,
                    // and clicking it again unchecks it and sends a release.
                    DeviceEventHandler(this.FastRewindButton.IsChecked.Value ? spmControlDeviceEvent.spmFastRewindPressed : spmControlDeviceEvent.spmFastRewindReleased, false);
                    e.Handled = true;
                    break;

                case "FastForwardShortcut":
                    this.FastForwardButton.IsChecked = !this.FastForwardButton.IsChecked;
                    DeviceEventHandler(this.FastForwardButton.IsChecked.Value ? spmControlDeviceEvent.spmFastForwardPressed : spmControlDeviceEvent.spmFastForwardReleased, false);
                    e.Handled = true;
                    break;

                case "FastForward":
                    DeviceEventHandler(this.FastForwardButton.IsChecked.Value ? spmControlDeviceEvent.spmFastForwardPressed : spmControlDeviceEvent.spmFastForwardReleased, false);
                    e.Handled = true;
                    break;

                case "Stop":
                    // Stop goes straight to the recorder and so bypasses the activation gate and
                    // the tab check.
                    SmExAudioWrapper.SmAudioControl.Stop();
                    e.Handled = true;
                    break;

                case "PlayShortcut":
                    this.PlayButton.IsChecked = !this.PlayButton.IsChecked;
                    DeviceEventHandler(this.PlayButton.IsChecked.Value ? spmControlDeviceEvent.spmPlayPressed : spmControlDeviceEvent.spmPlayReleased, false);
                    break;

                case "Play":
                    DeviceEventHandler(this.PlayButton.IsChecked.Value ? spmControlDeviceEvent.spmPlayPressed : spmControlDeviceEvent.spmPlayReleased, false);
                    break;

                case "Record":
                    // The Record command only ever sends a press; with push-to-talk passed as off,
                    // a second Record while recording stops.
                    DeviceEventHandler(spmControlDeviceEvent.spmRecordPressed, false);
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Closes any open file before creating a new one, so the recorder holds one file at a
        /// time.
        /// </summary>
        private void NewDictation()
        {
            Trace.LogEnter("DeviceTestPage", "NewDictationCommandHandler");

            if (SmExAudioWrapper.SmAudioControl.State != SmXAudioState.SmXEmpty)
            {
                SmExAudioWrapper.SmAudioControl.CloseFile();
            }

            // Set before NewFile so that the setting applies to the file being created.
            SmExAudioWrapper.SmAudioControl.RecordStandbyAfterNewFile = false;
            SmExAudioWrapper.SmAudioControl.NewFile();

            // Cleared after the new file exists, which re-enables record presses.
            _IsBuiltInAudioOpen = false;
        }

        /// <summary>
        /// Replaces any open file with the bundled test sound and starts playing it at once.
        /// </summary>
        private void PlaybackTest()
        {
            Trace.LogEnter("DeviceTestPage", "PlaybackTestCommandHandler");

            if (SmExAudioWrapper.SmAudioControl.State != SmXAudioState.SmXEmpty)
            {
                SmExAudioWrapper.SmAudioControl.CloseFile();
            }

            SmExAudioWrapper.SmAudioControl.OpenFile(Helpers.MakePath(@"Resources\BuiltInTest.wav"));
            SmExAudioWrapper.SmAudioControl.Play();

            // Set only after OpenFile and Play return, so it stays unchanged if either of them
            // throws.
            _IsBuiltInAudioOpen = true;
        }

        /// <summary>
        /// Seeks to the start only when a file is open; the recorder state, such as playing or
        /// paused, is left unchanged.
        /// </summary>
        private void MoveToStart()
        {
            Trace.LogEnter("DeviceTestPage", "MoveToStartCommandHandler");

            if (SmExAudioWrapper.SmAudioControl.State != SmXAudioState.SmXEmpty)
            {
                SmExAudioWrapper.SmAudioControl.SoundPosition = 0;
            }
        }

        #endregion
    }
}
