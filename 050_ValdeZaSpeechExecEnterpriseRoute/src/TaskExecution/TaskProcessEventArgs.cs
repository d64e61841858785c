using System.ComponentModel;

using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;

namespace ValdeZa.SpeechExec.Enterprise.Router.TaskExecution
{
    #region Task progress event argument object

    /// <summary>
	/// This event argument can be used to cancel the copy/move operation. If plugin sets the 'Cancel'
	/// property to true, then the copy/move operation will stop.
	/// </summary>
    internal sealed class TaskProcessEventArgs : CancelEventArgs
    {
        private Task m_task;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="task">Performed task.</param>
        internal TaskProcessEventArgs(Task task) : base()
        {
            m_task = task;
        }


        /// <summary>
        /// Performed task.
        /// </summary>
        internal Task Task
        {
            get { return m_task; }
        }
    }

    #endregion
}
