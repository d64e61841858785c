using ValdeZa.SpeechExec.DictController;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>A transcriptionist's notification mail about one of the author's dictations, as the delivery received it.</summary>
    internal class AuthorMailNotifParam
    {
        internal string DictationName { get; set; }

        internal enDictationState DictationState { get; set; }

        /// <summary>The mail's attachments may be saved (they lie in ReceivingPath).</summary>
        internal bool SaveAttachmentsEnabled { get; set; }

        internal string ReceivingPath { get; set; }

        internal string[] Attachments { get; set; }
    }
}
