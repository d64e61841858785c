/*
 * Names the web drive synchronization progress stages, with None as the zero default.
 */
namespace ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition
{
    public enum WebDriveSynchronizationProgressType
    {
        None,
        SynchronizeSource,
        UploadCheckedOut,
        UploadCheckedIn
    }
}
