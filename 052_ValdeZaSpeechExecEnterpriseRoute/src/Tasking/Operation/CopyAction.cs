/*
 * Describes copying a dictation to a destination folder, with a flag for a flat copy. Both values
 * stay settable after construction, and Clone copies them into a new action.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation
{
    /// <summary>
    /// Action descriping a copy action
    /// </summary>
    [Serializable]
    public class CopyAction : Action
    {
        private string m_destFolderPath;
        private bool m_flatCopy;

        public  CopyAction(string destFolderPath, bool flatCopy) : base(ActionType.CopyDictation)
        {
            Trace.LogEnter("CopyAction", "CopyAction", "{0}, {1}", destFolderPath, flatCopy);
            m_destFolderPath = destFolderPath;
            m_flatCopy = flatCopy;
        }

        public bool FlatCopy
        {
            get { return m_flatCopy; }
            set { m_flatCopy = value; }
        }

        public string DestFolderPath
        {
            get { return m_destFolderPath; }
            set { m_destFolderPath = value; }
        }

        public override Action Clone()
        {
            Trace.LogEnter("CopyAction", "Clone");
            // Both fields are a string and a bool, so the clone shares nothing mutable with the
            // original.
            return new CopyAction(m_destFolderPath, m_flatCopy);
        }
    }
}
