/*
 * Keeps one instance running by means of a named auto-reset system event: the first process
 * creates it and starts a background thread that waits on it, while a later process finds it
 * already existing and can set it so the first process raises ActivateReceived. CheckAndInit must
 * be called first, since ActivateOtherInstance and Stop both use the handle it opens.
 * ActivateReceived is raised on the waiting thread, not on the UI thread. Stop sets a second event
 * to end that thread, waits for it to finish, then closes the named handle.
 */
using System;
using System.Threading;
using NLog;
using GALNENIA.SpeechAir.Common;

namespace GALNENIA.SpeechAir.Management {

    static class SingleInstanceApp {

        const string                c_Name = "ZentevikSpeechAirManager_SingleInstance";

        static ILogger          logger = SDKLog.Factory.GetCurrentClassLogger();


        #region Interface

        static internal bool CheckAndInit() {

            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name );

            // createdNew tells whether this call made the event; false means another process
            // already holds the name, and the handle opened here is kept so ActivateOtherInstance
            // can set it.
            _SingleInstanceEvent = new EventWaitHandle( false, EventResetMode.AutoReset, c_Name, out bool createdNew );

            if( createdNew == false ) {

                logger.Debug( "single instance event already exists" );

                return false;

            } // if


            // create a thread for checking the single instance event
            _StopActivateReceiverThreadEvent = new ManualResetEvent( false );

            _ActivateReceiverThread = new Thread( new ThreadStart( ActivateReceiverThread ) );
            _ActivateReceiverThread.Name = "ActivateReceiver";
            // A background thread does not keep the process alive if Stop is never called.
            _ActivateReceiverThread.IsBackground = true;
            _ActivateReceiverThread.Priority = ThreadPriority.BelowNormal;
            _ActivateReceiverThread.SetApartmentState( ApartmentState.STA );
            _ActivateReceiverThread.Start();

            return true;

        } // CheckAndInit


        static internal void ActivateOtherInstance() {

            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name );

            _SingleInstanceEvent.Set();

        } // ActivateOtherInstance


        static internal event Action ActivateReceived;


        static internal void Stop() {

            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name );

            _StopActivateReceiverThreadEvent?.Set();
            // The null-conditional calls cover the instance that found the event already existing,
            // where no stop event or thread was created.
            _ActivateReceiverThread?.Join();

            _SingleInstanceEvent.Close();

        } // Stop


        #endregion

        #region Implementation

        static EventWaitHandle          _SingleInstanceEvent = null;

        static Thread                   _ActivateReceiverThread = null;
        static ManualResetEvent         _StopActivateReceiverThreadEvent = null;


        static void ActivateReceiverThread() {

            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name );

            for( ;;) {

                try {
                
                    // Index 0 is the activation event and index 1 the stop event; the auto-reset
                    // activation event releases this wait once for each Set.
                    switch( WaitHandle.WaitAny( new WaitHandle[] { _SingleInstanceEvent, _StopActivateReceiverThreadEvent } ) ) {

                    case 0:
                        logger.Debug( "activation event arrived in ActivateReceiverThread" );

                        ActivateReceived?.Invoke();

                        break;

                    case 1:
                        logger.Debug( "stop thread arrived in ActivateReceiverThread" );
                        return;

                    default:
                        throw new InvalidOperationException( "INTERNAL ERROR: unknown event in ActivateReceiverThread" );

                    } // switch event

                } // try

                catch( Exception ex ) {

                    // Exceptions, including any thrown by ActivateReceived handlers, are logged
                    // and shown, and the loop keeps waiting.
                    SDKLog.Exception( logger, ex );

                    App.ShowException( ex );

                } // catch

            } // for

        } // ActivateReceiverThread

        #endregion

    } // class

} // namespace
