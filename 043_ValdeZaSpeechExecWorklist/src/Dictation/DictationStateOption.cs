using ValdeZa.SpeechExec.DictController;

namespace ValdeZa.SpeechExec.Worklist.Dictation
{
    /// <summary>
    /// A state that selected dictations may be set to, with the warning to show before the change (empty: none).
    /// Two options are equal when their states are.
    /// </summary>
    public class DictationStateOption
    {
        public DictationStateOption(enDictationState state)
            : this(state, "")
        {
        }

        public DictationStateOption(enDictationState state, string warningMessage)
        {
            State = state;
            WarningMessage = warningMessage;
        }

        public enDictationState State { get; private set; }

        public string WarningMessage { get; set; }

        public override bool Equals(object obj)
        {
            DictationStateOption other = obj as DictationStateOption;
            return other != null && other.State == State;
        }

        public override int GetHashCode()
        {
            return State.GetHashCode();
        }
    }
}
