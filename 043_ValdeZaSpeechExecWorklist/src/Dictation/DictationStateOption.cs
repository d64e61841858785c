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

        /// <summary>The state's name as the lists show it.</summary>
        public string Name => NameOf(State);

        /// <summary>
        /// A state's name: the worklist's texts for the states a user sets by hand (suspended, for transcription),
        /// the enum member's words for the others ("TRANSCRIPTION_FINISHED": "Transcription finished").
        /// </summary>
        public static string NameOf(enDictationState state)
        {
            switch (state)
            {
                case enDictationState.TRANSCRIPTION_PENDING:
                    return UICommon.Resources.UICommonStrings.DICT_STATE_TRANSCRIPTION_PENDING.Replace("&", "");
                case enDictationState.DICTATION_SUSPENDED:
                    return UICommon.Resources.UICommonStrings.DICT_STATE_DICTATION_SUSPENDED.Replace("&", "");
                case enDictationState.TRANSCRIPTION_SUSPENDED:
                    return UICommon.Resources.UICommonStrings.DICT_STATE_TRANSCRIPTION_SUSPENDED.Replace("&", "");
                default:
                    string words = state.ToString().Replace('_', ' ').ToLowerInvariant();
                    return words.Length == 0 ? words : char.ToUpperInvariant(words[0]) + words.Substring(1);
            }
        }

        public override string ToString() => Name;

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
