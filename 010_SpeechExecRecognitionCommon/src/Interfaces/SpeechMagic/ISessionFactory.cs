using SpeechExec.Recognition.Common.Data.SpeechMagic;

namespace SpeechExec.Recognition.Common.Interfaces.SpeechMagic {

    /// <summary>
    /// Factory interface for creating SpeechExec sessions
    /// </summary>
    public interface ISessionFactory {

        /// <summary>
        /// Determine whether the user can be loaded for the dictation session, if so, it does load the user for dictation to avoid a second call to the speech engine for the same info
        /// </summary>
        bool IsUserLoadedForDictationSession(UserProfile user);

        /// <summary>
        /// Opens a recording session from the given session info, apart from the profile check
        /// above.
        /// </summary>
        IRecorderSession CreateDictationSession(RecorderSessionInfo sessionInfo);

        /// <summary>
        /// Opens a session for editing text templates; it takes no session info.
        /// </summary>
        IAutotextEditorSession CreateAutotextEditorSession();

    }

}
