using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;


namespace ValdeZa.SpeechExec.Enterprise.Router.TaskLogging
{
    /// <summary>
    /// A manager for task logging.
    /// </summary>
    internal interface ILogManager
    {
        /// <summary>
        /// Log the specified task.
        /// </summary>
        void LogTask(ITask task, string message);
    }
}
