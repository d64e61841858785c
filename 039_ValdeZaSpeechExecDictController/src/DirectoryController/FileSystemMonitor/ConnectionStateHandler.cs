using System;
using System.Timers;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.DictController.DirectoryController.FileSystemMonitor
{
    /// <summary> Class for network directory path connection state handling </summary>
    public class ConnectionStateHandler
    {
        # region declaration of events

        /// <summary> connection state event, fired when a directory has been connected/disconnected</summary>
        public event ConnectionStateEventHandler ConnectionStateEvent;

        # endregion

        # region private members

            /// <summary> internal directory path </summary>
            private string            m_strPath;
            /// <summary> timer interval in milliseconds </summary>
            private long              m_lTimerInterval;
            /// <summary> asynchronous or synchronous mode </summary>
            private bool              m_bAsyncMode;
            /// <summary> indicator to send connected (true) or disconnected (false) </summary>
            private bool              m_bSendConnected;
            /// <summary> timer to call the internal methods </summary>
            private System.Timers.Timer StateTimer = new System.Timers.Timer();
            /// <summary> true between Start and Stop </summary>
            private bool              m_bRunning;
            /// <summary> guards m_bRunning together with timer start/stop </summary>
            private readonly object   m_StateLock = new object();

            # endregion

            # region constructor

            /// <summary> constructor </summary>
            /// <param name="strPath"> directory path to check the connection for </param>
            /// <param name="TimerInterval"> timer in milliseconds </param>
            public ConnectionStateHandler(string strPath, long TimerInterval)
            {
                // The timer is one-shot (AutoReset false) and OnStateTimer restarts it, so checks
                // never overlap even when a directory check is slow.
                Trace.LogEnter("ConnectionStateHandler", "ConnectionStateHandler", "{0}", strPath);
                m_bAsyncMode = false;
                m_strPath = strPath;
                m_lTimerInterval = TimerInterval;

                // timer event
                StateTimer.Elapsed += new ElapsedEventHandler(OnStateTimer);
                StateTimer.Interval = m_lTimerInterval;

                StateTimer.Enabled = false;
                StateTimer.AutoReset = false;
            }

            /// <summary> callback from the state timer</summary>
            private void OnStateTimer(object source, ElapsedEventArgs e)
            {
                Trace.LogEnter("ConnectionStateHandler", "OnStateTimer");

                // turn off timer
                StateTimer.Stop();

                // In async mode the timer keeps polling and raises an event only on a state
                // change. m_bSendConnected starts false, so a first check that finds the directory
                // connected raises nothing, while a first failed check raises "disconnected". In
                // sync mode polling continues until the directory is reachable, raises "connected"
                // once and then stops.
                if (m_bAsyncMode)
                {
                    // check for connect (send only change)
                    bool bConnected = Connected;

                    if (bConnected && m_bSendConnected)
                    {
                        if (ConnectionStateEvent != null)
                        {
                            ConnectionStateEvent(true);
                        }
                        m_bSendConnected = false;
                    }
                    if (!bConnected && !m_bSendConnected)
                    {
                        if (ConnectionStateEvent != null)
                        {
                            ConnectionStateEvent(false);
                        }
                        m_bSendConnected = true;
                    }

                    // re-start timer
                    lock (m_StateLock) { if (m_bRunning) StateTimer.Start(); }
                }
                else
                {
                    // check for connect
                    if (Connected)
                    {
                        if (ConnectionStateEvent != null)
                        {
                            ConnectionStateEvent(true);
                        }
                    }
                    else
                    {
                        // re-start timer
                        lock (m_StateLock) { if (m_bRunning) StateTimer.Start(); }
                    }
                }
            }

            # endregion

            # region public properties

            /// <summary> directory connected </summary>
            /// <value> true: connected </value>
            /// <remarks>
            /// Read only
            /// </remarks>
            public bool Connected
            {
                get
                {
                    // An empty path always counts as disconnected. A timeout or exception while
                    // checking also counts as disconnected.
                    if (String.IsNullOrEmpty(m_strPath))
                    {
                        return false;
                    }
                    bool bExist = false;
                    try
                    {
                        bExist = DirectoryHelper.directoryExistsWithTimeout(m_strPath);
                    }
                    catch { }
                    return bExist;
                }
            }

            # endregion

        #region public methods

        /// <summary> start watching the connection state</summary>
        /// <param name="bAsyncMode"> true: send notification on changes / false: send notification only when connected </param>
        public void Start(bool bAsyncMode)
        {
            // Calling Start again replaces the mode. The m_bSendConnected flag is kept from
            // before.
            Trace.LogEnter("ConnectionStateHandler", "Start", "{0}", bAsyncMode);
            m_bAsyncMode = bAsyncMode;

            // Start timer
            lock (m_StateLock) { m_bRunning = true; StateTimer.Start(); }
        }

        /// <summary> stop watching the connection state</summary>
        public void Stop()
        {
            Trace.LogEnter("ConnectionStateHandler", "Stop");
            // Stop timer
            lock (m_StateLock) { m_bRunning = false; StateTimer.Stop(); }
        }
        #endregion
    }
}
