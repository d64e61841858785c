using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;

namespace ValdeZa.SpeechExec.Enterprise.Router.TaskManagement
{
    /// <summary>
    /// task change handler.
    /// </summary>
    /// <param name="task">task object</param>
    internal delegate void TaskChangeHandler(Task task);
}
