namespace ValdeZa.SpeechExec.Worklist.Helpers.Workflow
{
    /// <summary>How a dictation is opened (WorkflowHelper): the action, read-only or not, and the message that tells the
    /// user why nothing opens.</summary>
    public sealed class WorkflowDetails
    {
        public WorkflowDetails(WorkflowAction action, bool isReadOnly = false, string message = null)
        {
            Action = action;
            IsReadOnly = isReadOnly;
            Message = message;
        }

        public WorkflowAction Action { get; }

        public bool IsReadOnly { get; }

        public string Message { get; }
    }
}
