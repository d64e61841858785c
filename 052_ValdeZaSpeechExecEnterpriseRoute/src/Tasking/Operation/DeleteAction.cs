/*
 * Describes deleting a dictation, with a single flag about removing empty subfolders; the
 * constructor fixes the type as DeleteDictation.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation
{
    /// <summary>
    /// Action descriping a cutom Delete action
    /// </summary>
    [Serializable]
    public class DeleteAction : Action
    {
        private bool m_deleteEmptySubfolders;

        public DeleteAction(bool deleteEmptySubfolders) : base(ActionType.DeleteDictation)
        {
            Trace.LogEnter("DeleteAction", "DeleteAction", "{0}", deleteEmptySubfolders);
            m_deleteEmptySubfolders = deleteEmptySubfolders;
        }

        public bool DeleteEmptySubfolders
        {
            get { return m_deleteEmptySubfolders; }
            set { m_deleteEmptySubfolders = value; }
        }

        public override Action Clone()
        {
            Trace.LogEnter("DeleteAction", "Clone");
            // The clone holds only a copied bool, so later changes to either action do not affect
            // the other.
            return new DeleteAction(m_deleteEmptySubfolders);
        }
    }
}
