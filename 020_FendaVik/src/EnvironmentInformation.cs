/*
 * Holds a pointer to a native environment-information object made by
 * Native.createEnvironmentInformation, and can route that object's logging to a managed ILogger
 * through a LoggerBridgeManaged. The bridge has to exist before the native object, because its
 * native logger pointer is handed over at creation; with a null logger the pointer passed is null.
 * Dispose() destroys whichever native pointer the instance holds at that moment and then zeroes
 * it.
 */
using System;
using System.Runtime.ExceptionServices;


namespace FendaVik
{
    public class EnvironmentInformation : System.IDisposable
    {
        private ACExceptionMapper exceptionMapper = null;
        private LoggerBridgeManaged _loggerBridge;
        private NotifySinkBridgeManaged _notifySinkBridge = null;
        public unsafe EnvironmentInformation(ILogger logger)
        {
            exceptionMapper = new ACExceptionMapper();

            if (logger != null)
            {
                _loggerBridge = new LoggerBridgeManaged(logger);
            }
            // Passes the bridge's native logger, when there is one, so native log output from this object reaches the
            // application logger.
            environmentInformation = Normenex.Capture.Internal.Native.createEnvironmentInformation(_loggerBridge != null ? (Normenex.Capture.Internal.ILogger*)_loggerBridge.GetNativeLogger() : null);

        }
        private unsafe Normenex.Capture.Internal.IEnvironmentInformation* environmentInformation;
        /// <summary>
        /// Only a call with true destroys the native object; a call with false reaches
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
            Normenex.Capture.Internal.Native.destroyEnvironmentInformation(environmentInformation);
            environmentInformation = default(Normenex.Capture.Internal.IEnvironmentInformation*);
        }
        private void DisposeManaged()
        {
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Replaces the held pointer without destroying the old one; the new pointer becomes the
        /// one Dispose destroys, so this instance then owns it.
        /// </summary>
        public unsafe void SetNativeEnvironment(Normenex.Capture.Internal.IEnvironmentInformation* unmanagedEnvInfo)
        {
            environmentInformation = unmanagedEnvInfo;
        }
    }
}
