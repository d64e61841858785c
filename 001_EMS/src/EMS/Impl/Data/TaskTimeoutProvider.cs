/*
 * Supplies the task timeout, in milliseconds, to the task helper in ValdeZa.SpeechExec.Core. It
 * returns the configured communication timeout, or 5000 when reading the configuration throws.
 */
using ValdeZa.SpeechExec.Core.Threading;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec;
using EMS.Impl.Helpers;

namespace EMS.Impl.Data
{
    /// <summary>
    /// This class implements the ITaskHelperTaskTimeoutProvider interface from ValdeZa.SpeechExec.Core project.
    /// </summary>
    class TaskTimeoutProvider : ITaskHelperTaskTimeoutProvider
    {
        public const int DEFAULT_TASK_TIMEOUT_IN_MILISECONDS = 5000;

        public int GetTaskTimeoutInMiliseconds()
        {
            // -1 is never returned, because either the try assigns the configured value or the
            // catch assigns the default.
            int taskTimeout = -1;

            try
            {
                // The configured value is not range-checked, so a zero or negative setting is
                // returned unchanged.
                taskTimeout = ObjectFactory.GetInstance<ConfigurationHelper>(false).CommunicationTimeoutInMilliseconds;
            }
            catch (System.Exception e)
            {
                Trace.LogError(e);
                taskTimeout = DEFAULT_TASK_TIMEOUT_IN_MILISECONDS;
            }

            return taskTimeout;
        }
    }
}
