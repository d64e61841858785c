using System;
using System.Threading;

namespace SEESRServiceExe
{
    /// <summary>
    /// Creates a named mutex for the process lifetime; only the process that creates it gets
    /// IsFirst true, and every later copy sees false.
    /// </summary>
    public class SingleInstance : IDisposable
    {
        // A unique name to identify this instance. Mutexes require a globally unique name. This name is fine.
        private const string SPEECHEXEC_SRSERVER_MUTEX_NAME = "SEESRService_8437687326587365";

        // Our global mutex, and a variable for determining if this instance of the process owns it.
        private Mutex m_mtxSrServerSingleInstance = null;
        private bool m_bCommonOwnedByThisProcess;

        // Result of the check.
        private bool m_bIsFirst = false; 

        public SingleInstance()
        {
            ValdeZa.SpeechExec.Trace.LogEnter("SingleInstance", "SingleInstance");
            RunCheck();
        }

        public void RunCheck()
        {
            ValdeZa.SpeechExec.Trace.LogEnterC();
            try
            {
                // With initiallyOwned true, the out flag is true only if this call created the
                // mutex and now owns it; if the name already exists, the flag is false. Creation
                // errors are logged and rethrown, so startup stops.
                m_mtxSrServerSingleInstance = new Mutex(true, SPEECHEXEC_SRSERVER_MUTEX_NAME, out m_bCommonOwnedByThisProcess);
            }
            catch (Exception ex)
            {
                ValdeZa.SpeechExec.Trace.LogErrorC(ex);
                throw;
            }

            // Determine if we own the mutex.
            if (m_bCommonOwnedByThisProcess == true)
            {
                ValdeZa.SpeechExec.Trace.LogDebug("IsFirst instance: " + m_bCommonOwnedByThisProcess);
                m_bIsFirst = true;
            }
            else
            {
                // A second copy reports to the event log as well, because Main then exits without
                // any console output.
                var eventLogger = new SEESRServerCommon.Logging.EventLogger();
                eventLogger.LogError("Another instance of the Speech Recognition Server is already running.");
            }
        }

        // Flag: Has Dispose already been called? required for IDisposable pattern.
        private bool m_isValueAlreadyDisposed = false;

        /// <summary>
        /// Releases only when owned and clears the flag, so repeated calls do nothing. ReleaseMutex
        /// throws when called from a thread other than the one that created the mutex.
        /// </summary>
        public void DisposeManagedState()
        {
            ValdeZa.SpeechExec.Trace.LogEnter("SingleInstance", "DisposeManagedState");
            if (m_bCommonOwnedByThisProcess)
            {
                try
                {
                    m_mtxSrServerSingleInstance.ReleaseMutex();
                }
                catch (Exception)
                {
                    // Mutex has been abandoned.
                }
                m_bCommonOwnedByThisProcess = false;
            }
        }

        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool disposing)
        {
            ValdeZa.SpeechExec.Trace.LogEnterC(loggedParameterInfo: $"disposing: {disposing}", ClassName: "SingleInstance");

            if (!m_isValueAlreadyDisposed)
            {
                // The disposed flag is set even when disposing is false, so a later Dispose(true)
                // no longer releases the mutex.
                if (disposing)
                {
                    DisposeManagedState();
                }
                m_isValueAlreadyDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }

        /// <summary>
        /// Set once, in RunCheck.
        /// </summary>
        internal bool IsFirst
        {
            get
            {
                return m_bIsFirst;
            }
        }

    }
}
