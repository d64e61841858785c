using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Logging;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// Event afgs containing the current audio position needed for the offline recognition.
    /// </summary>
    public sealed class OfflineRecognitionMakeChangesEventArgs : System.EventArgs
    {
        /// <summary>
        /// Position in milliseconds, fixed when the event args are created.
        /// </summary>
        private int _currentAudioPositionMillisec = 0;

        /// <summary>
        /// Initializes the OfflineRecognitionMakeChangesEventArgs class
        /// </summary>
        /// <param name="currentAudioPositionMillisec">current audio position</param>
        public OfflineRecognitionMakeChangesEventArgs(int currentAudioPositionMillisec)
        {
          Trace.LogEnter("OfflineRecognitionMakeChangesEventArgs", "OfflineRecognitionMakeChangesEventArgs", "{0}", currentAudioPositionMillisec);
          // Has no setter, so handlers cannot change the position that was passed to them.
          _currentAudioPositionMillisec = currentAudioPositionMillisec; 
        }

        /// <summary>
        /// Current AudioPosition in milliseconds
        /// </summary>
        public int CurrentAudioPositionMillisec
        {
            get { return _currentAudioPositionMillisec; }
        }

    }
}
