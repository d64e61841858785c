/*
 * Event arguments for a cancellable step; Cancel starts as false, so the step goes ahead unless a
 * handler sets it to true.
 */
using System.ComponentModel;

namespace ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition
{
    public class CancelOfflineRecognitionAfterProfileLoadingEventArgs : CancelEventArgs
    {
        public CancelOfflineRecognitionAfterProfileLoadingEventArgs()
            : base(false)
        {
        }

    }
}
