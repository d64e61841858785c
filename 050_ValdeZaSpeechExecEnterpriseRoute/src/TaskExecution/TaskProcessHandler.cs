using ValdeZa.SpeechExec.Internal;


namespace ValdeZa.SpeechExec.Enterprise.Router.TaskExecution
{
    /// <summary>
    /// The task processingdelegate handler
    /// </summary>
    /// <param name="args"><see cref="TaskProcessEventArgs"/> instance</param>
    internal delegate void TaskProcessHandler(TaskProcessEventArgs args);
}
