/*
 * Stops Dragon recording without cutting off an utterance that is still being recognised. Stop
 * picks one of three paths from the mic state and the utterance flag: nothing is recording, no
 * utterance is running, or an utterance is running. In the last case the mic is muted, and after
 * the utterance ends a one-second timer switches it off. Every path ends in
 * OnDragonRecordingStopped, reached either directly or through the mic-state handler once the mic
 * reports off. _stopInProgress, _isUtteranceInProgress and the muter's state are shared between
 * Stop and the engine, mic and timer handlers.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Input;

using DNSTools;

using SpeechExec.Core.WinAPI;

using Timer = System.Windows.Forms.Timer;


namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    public partial class DragonStopper
    {
        private DgnMicBtn _mic;
        private DgnEngineControl _engine;
        private IMuter _muter;

        public event Action DragonRecordingStopped;

        /// <summary>
        /// Set between the utterance-begin and utterance-end handlers, so Stop can tell whether
        /// switching the mic off now would cut speech short.
        /// </summary>
        private bool _isUtteranceInProgress;
        /// <summary>
        /// True from Stop until the stopped event is raised, so utterance ends that happen outside
        /// a stop never start the buffer timer.
        /// </summary>
        private bool _stopInProgress;

        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread; it is used one-shot, because
        /// the tick handler stops it first.
        /// </summary>
        private Timer _timerCheckBuffer;

        /// <summary>
        /// The muter is stored before anything else so the handlers have it; old engine and mic
        /// hookups are removed before the new ones are made.
        /// </summary>
        public virtual void Initialize(DgnEngineControl engine, IMuter muter)
        {
            Trace.LogEnter("DragonStopper", "Initialize");
            _muter = muter;
            DeinitilizeEngine();
            DeinitializeMic();
            InitializeEngine(engine);
            InitializeMic();
            InitializeTimer();
        }

        /// <summary>
        /// If the mic is not off and no utterance is running, the stopped event is not raised here;
        /// it comes later from _mic_MicStateChanged when the mic reports off.
        /// </summary>
        public virtual void Stop()
        {
            
            Trace.LogEnter("DragonStopper", "Stop");
            try
            {
                Trace.LogDebug("Stopping Dragon from Micstate: " + _mic.MicState.ToString());
                _stopInProgress = true;
                if (_mic.MicState == DgnMicStateConstants.DMSC_OFF)
                {
                    // The mic is already off, so no state change will arrive; Escape is sent and
                    // the event is raised at once.
                    SendEscToDesktop();

                    OnDragonRecordingStopped();
                }
                else if (!_isUtteranceInProgress)
                    _mic.MicState = DgnMicStateConstants.DMSC_OFF;
                else
                {
                    // An utterance is still running: muting keeps new audio out, and the buffer
                    // check switches the mic off once the utterance has ended.
                    Trace.LogDebug("Muting microphone");
                    _muter.IsMuted = true;
                }
            }
            catch (Exception ex)
            {
                // Raising the event even on failure means a caller waiting for the stop is never
                // left hanging.
                Trace.Log(ex.Message);
                OnDragonRecordingStopped();
            }
        }         
        
        public void Deinitialize()
        {
            Trace.LogEnter("DragonStopper", "Deinitialize");
            DeinitilizeEngine();
            DeinitializeMic();
            DeinitializeTimer();
        }

        private void _engine_UtteranceBegin()
        {
            Trace.LogEnter("DragonStopper", "_engine_UtteranceBegin");
            _isUtteranceInProgress = true;
        }

        /// <summary>
        /// A stop that muted the mic mid-utterance continues here; the timer gives the engine a
        /// second before the mic is switched off.
        /// </summary>
        private void _engine_UtteranceEnd()
        {
            Trace.LogEnter("DragonStopper", "_engine_UtteranceEnd");
            _isUtteranceInProgress = false;

            if (!_stopInProgress)
                return;

            if (_muter.IsMuted)
                StartBufferCheckTimer();
        }

        private void _timerCheckBuffer_Elapsed(object sender, EventArgs e)
        {
            Trace.LogEnter("DragonStopper", "_timerCheckBuffer_Elapsed");
            StopBufferCheckTimer();

            // Re-checked because during the second the mic may have been unmuted or a new
            // utterance may have begun; in that case the next utterance end restarts the timer.
            if (_muter.IsMuted && !_isUtteranceInProgress)
                _mic.MicState = DgnMicStateConstants.DMSC_OFF;
        }

        /// <summary>
        /// Any change to off, whether caused by Stop or not, unmutes the mic and raises the stopped
        /// event.
        /// </summary>
        private void _mic_MicStateChanged(ref short NewState)
        {
            Trace.LogEnter("DragonStopper", "_mic_MicStateChanged");
            if (NewState == (short)DgnMicStateConstants.DMSC_OFF)
            {
                Trace.Log("Unmuting microphone");
                _muter.IsMuted = false;
                OnDragonRecordingStopped();
            }
        }

        private void OnDragonRecordingStopped()
        {
            Trace.LogEnter("DragonStopper", "OnDragonRecordingStopped");
            // Cleared before the handlers run, so a handler that calls Stop again starts a fresh
            // stop.
            _stopInProgress = false;
            if (DragonRecordingStopped != null)
                DragonRecordingStopped();
        }

        private void InitializeTimer()
        {
            Trace.LogEnter("DragonStopper", "InitializeTimer");
            _timerCheckBuffer = new Timer();
            _timerCheckBuffer.Interval = 1000;
            _timerCheckBuffer.Tick += new EventHandler(_timerCheckBuffer_Elapsed);
        }

        private void DeinitializeTimer()
        {
            Trace.LogEnter("DragonStopper", "DeinitializeTimer");
            if (_timerCheckBuffer != null)
            {
                _timerCheckBuffer.Stop();
                _timerCheckBuffer.Tick -= new EventHandler(_timerCheckBuffer_Elapsed);
                // The empty using block disposes the timer.
                using (_timerCheckBuffer) ;
                _timerCheckBuffer = null;
            }
        }

        private void StartBufferCheckTimer()
        {
            Trace.LogEnter("DragonStopper", "StartBufferCheckTimer");
            // Stopping first makes a repeated start reset the full 1000 ms wait instead of keeping
            // the old countdown.
            StopBufferCheckTimer();
            _timerCheckBuffer.Start();
        }

        private void StopBufferCheckTimer()
        {
            Trace.LogEnter("DragonStopper", "StopBufferCheckTimer");
            if (_timerCheckBuffer.Enabled)
                _timerCheckBuffer.Stop();
        }

        /// <summary>
        /// Sends an Escape key press. If the foreground window belongs to OUTLOOK or WINWORD, the
        /// desktop is brought to the front first, so the key goes there, and focus is given back
        /// afterwards. Errors are logged and swallowed.
        /// </summary>
        private static void SendEscToDesktop()
        {
            Trace.LogEnter("DragonStopper", "SendEscToDesktop");
            try
            {
                var currentWindow = WinApiFunctionality.GetForegroundWindow();
                Trace.Log("SendEscToDesktop/currentWindow= " + currentWindow.ToString());

                //workaround for TP #14211
                
                if (currentWindow != IntPtr.Zero)
                {
                    var currentProcessName = WinApiProcessHelper.GetProcessNameFromWindow(currentWindow);
                    // The process-name comparison ignores case, so "winword" matches too.
                    if (string.Compare(currentProcessName, "OUTLOOK", true) == 0 ||
                        string.Compare(currentProcessName, "WINWORD", true) == 0)
                    {
                        var desktopWindow = WinApiFunctionality.GetDesktopWindow();
                        Trace.Log("SendEscToDesktop/desktopWindow=" + desktopWindow.ToString());

                        var ret = WinApiFunctionality.SetForegroundWindow(desktopWindow);
                        Trace.Log("SendEscToDesktop/SetForegroundWindow(desktop)=" + ret.ToString());

                        // If the desktop could not take focus, Escape goes to the application
                        // window and nothing is restored.
                        if (!ret)
                            currentWindow = IntPtr.Zero;
                    }
                    else
                    {
                        // For any other process, Escape goes to the current foreground window and
                        // no focus switch or restore happens.
                        currentWindow = IntPtr.Zero;
                        Trace.Log("SendEscToDesktop/skipping to change to desktop because target is natspeak");
                    }
                }
                new Hotkey(Key.Escape, ModifierKeys.None).GetInputList().SendInput();

                if (currentWindow != IntPtr.Zero)
                {
                    Trace.Log("SendEscToDesktop/Sleep (50)");

                    // A short pause before focus is restored to the window saved earlier.
                    Thread.Sleep(50);

                    var ret = WinApiFunctionality.SetForegroundWindow(currentWindow);
                    Trace.Log("SendEscToDesktop/SetForegroundWindow(restore)=" + ret.ToString());
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }
        }
    }
}
