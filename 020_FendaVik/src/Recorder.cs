/*
 * Owns a native recorder object and can wire its logging to a managed ILogger through a
 * LoggerBridgeManaged. The bridge is built before the recorder because createRecorder receives the
 * bridge's native logger pointer at creation; when no logger is given, that pointer is null.
 * Dispose() destroys the native recorder and zeroes its pointer.
 */
using System;
using System.Runtime.ExceptionServices;

namespace FendaVik
{
    public class Recorder : System.IDisposable
    {
        private unsafe Normenex.Capture.Internal.IRecorder* recorder;

        private EnvironmentInformation _envInfo;
        private LoggerBridgeManaged _loggerBridge;
        private ACExceptionMapper exceptionMapper = null;
        private NotifySinkBridgeManaged _notifySinkBridge = null;
        public unsafe Recorder(ILogger logger)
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
            // With a null logger no bridge exists, so the native recorder is created with a null
            // logger pointer.
            recorder = Normenex.Capture.Internal.Native.createRecorder(_loggerBridge != null ? (Normenex.Capture.Internal.ILogger*)_loggerBridge.GetNativeLogger() : null);
        }

        /// <summary>
        /// Only a call with true destroys the native recorder; a call with false reaches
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
            // The field is zeroed after destroyRecorder, so this instance keeps no pointer to the
            // destroyed object.
            Normenex.Capture.Internal.Native.destroyRecorder((IntPtr)(void*)recorder);
            recorder = default(Normenex.Capture.Internal.IRecorder*);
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
