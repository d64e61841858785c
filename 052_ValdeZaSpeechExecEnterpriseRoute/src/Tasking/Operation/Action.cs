/*
 * Abstract base for operations on a dictation; it stores the ActionType passed by the subclass
 * constructor and requires each subclass to supply its own Clone.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation
{
    /// <summary>
    /// Defines an Operation done on a DictationObeject
    /// </summary>
    [Serializable]
    public abstract class Action
    {
        protected ActionType m_actionType;

        public abstract Action Clone();

        public Action(ActionType actionType)
	    {
            Trace.LogEnter("Action", "Action");
            m_actionType = actionType;
	    }

        public ActionType ActionType
        {
            get { return m_actionType; }
        }
    }
}
