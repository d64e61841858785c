/*
 * Owns a native player object and can wire its logging to a managed ILogger through a
 * LoggerBridgeManaged. The bridge is built before the player because createPlayer receives the
 * bridge's native logger pointer at creation; when no logger is given, that pointer is null.
 * Dispose() destroys the native player and zeroes its pointer.
 */
using System;
using System.Runtime.ExceptionServices;

namespace FendaVik
{
    public class Player : System.IDisposable
    {
        private unsafe Normenex.Capture.Internal.IPlayer* player;
        private EnvironmentInformation _envInfo;
        private LoggerBridgeManaged _loggerBridge;
        private ACExceptionMapper exceptionMapper = null;
        private NotifySinkBridgeManaged _notifySinkBridge = null;
        public unsafe Player(ILogger logger)
        {
            exceptionMapper = new ACExceptionMapper();

            if (logger != null)
            {
                _loggerBridge = new LoggerBridgeManaged(logger);
            }

            if (_envInfo != null)
            {
                _envInfo = new EnvironmentInformation(logger);
            }
            // With a null logger no bridge exists, so the native player is created with a null
            // logger pointer.
            player = Normenex.Capture.Internal.Native.createPlayer(_loggerBridge != null ? (Normenex.Capture.Internal.ILogger*)_loggerBridge.GetNativeLogger() : null);

        }

        /// <summary>
        /// Only a call with true destroys the native player; a call with false reaches
        /// DisposeManaged, which has no body.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeUnmanaged();
            }
            else
            {
                DisposeManaged();
            }
        }
        private unsafe void DisposeUnmanaged()
        {
            // Zeroing the field after destroyPlayer leaves this instance holding no pointer to the
            // destroyed object.
            Normenex.Capture.Internal.Native.destroyPlayer((IntPtr)(void*)player);
            player = default(Normenex.Capture.Internal.IPlayer*);
        }
        private void DisposeManaged()
        {
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
