using ValdeZa.SpeechExec.DictController;

namespace ValdeZa.SpeechExec.Worklist.Dictation
{
    /// <summary>
    /// The state a dictation gets when its document is detached, with the warning to confirm first when the state
    /// changes.
    /// </summary>
    public class DocumentDetachOption : DictationStateOption
    {
        private readonly bool m_bHasWarning;

        public DocumentDetachOption(enDictationState state)
            : this(state, "", false)
        {
        }

        public DocumentDetachOption(enDictationState state, string warningMessage, bool hasWarning)
            : base(state, warningMessage)
        {
            m_bHasWarning = hasWarning;
        }

        public bool HasWarning
        {
            get { return m_bHasWarning; }
        }

        /// <summary>A detach that resets the dictation's state also drops its recognition data.</summary>
        public bool RemoveIsSrDictation
        {
            get { return m_bHasWarning; }
        }
    }
}
