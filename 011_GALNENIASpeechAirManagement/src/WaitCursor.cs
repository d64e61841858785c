/*
 * Shows the wait cursor across the application until the dispatcher has finished its queued work.
 * It sets Mouse.OverrideCursor and queues a reset at ApplicationIdle priority, which runs only
 * after pending higher-priority work. The flag stops repeated calls made before that reset from
 * queuing extra resets.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using NLog;
using GALNENIA.SpeechAir.Common;

namespace GALNENIA.SpeechAir.Management {

    static class WaitCursor {

        static ILogger      logger = SDKLog.Factory.GetCurrentClassLogger();

        static bool         _WaitCursorSet = false;

        public static void ShowUntilIdle() {

            SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name );

            if( _WaitCursorSet == true )            // already set, do nothing
                return;

            _WaitCursorSet = true;

            Mouse.OverrideCursor = Cursors.Wait;

            Application.Current.Dispatcher.BeginInvoke( DispatcherPriority.ApplicationIdle,
                (System.Action)(() => {

                    SDKLog.Enter( logger, System.Reflection.MethodInfo.GetCurrentMethod().Name + "/SetBack" );

                    _WaitCursorSet = false;

                    Mouse.OverrideCursor = null;

                })
            );

        } // ShowUntilIdle

    } // class

} // GALNENIA.SpeechAir.Management
