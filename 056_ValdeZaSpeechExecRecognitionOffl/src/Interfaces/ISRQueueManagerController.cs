using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition.RecognitionItemInformation;

namespace ValdeZa.SpeechExec.Recognition.Offline.Interfaces
{
    /// <summary>
    /// The control side of the speech recognition queue (the SR server's queue manager): dictations are added to it and
    /// it is started.
    /// </summary>
    public interface ISRQueueManagerController
    {
        /// <summary>
        /// Queues the dictation for recognition. The result tells whether it was taken (RejectionCode NotRejected) or
        /// why not; null counts as taken.
        /// </summary>
        QueueItemRecognitionInformation Add(string dictationFilePath, IDictationProperty dictationProperty);

        /// <summary>True for the test e-mail dictation the SR server sends itself (file name in lower case).</summary>
        bool IsSrServerTestEmailDictation(string lowerCaseFileName);

        /// <summary>Checks that Dragon answers before the queue starts.</summary>
        void PingDragon();

        void Start();
    }
}
