/*
 * Tree node for the mail delivery's sent folder: it hands its key and FolderType.SENT_FOLDER to
 * MailFolderNode and only traces its construction.
 */
using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Worklist.Controls.Treenodes
{
    /// <summary>The sent items of the mail delivery.</summary>
    internal class SentItemsFolderNode : MailFolderNode
    {
        public SentItemsFolderNode(string sKey)
            : base(sKey, FolderType.SENT_FOLDER)
        {
            Trace.LogEnter("SentItemsFolderNode", "SentItemsFolderNode", "{0}", sKey);
        }
    }
}
