using System;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;

namespace SpeechExec.Recognition.Common.Interfaces.SpeechMagic {

    /// <summary>
    /// Every session is also an area navigator and must be disposed by its owner.
    /// </summary>
    public interface ISpeechMagicSession: IAreaNavigator, IDisposable {

        /// <summary>
        /// Tells dictation sessions apart from template editing sessions.
        /// </summary>
        SessionType SessionType {
            get;
        }

        /// <summary>
        /// Close the session and do not signal an error. Basically the session ends normally (e.g. user selects the end the speech enforcedly).
        /// </summary>
        void Close();

    }

}
