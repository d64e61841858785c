/*
 * Carries the task an event is about to its handler, exposed read-only through Task.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking
{
    [Serializable]
    public class TaskEventArgs
    {
        private ITask m_task;

        public TaskEventArgs(ITask task)
        {
            m_task = task;
        }

        public ITask Task => m_task;
    }
}
