using System;
using ValdeZa.SpeechExec.Recognition.Offline.Backup;

namespace ValdeZa.SpeechExec.Recognition.Offline.Interfaces
{
    /// <summary>The state side of the speech recognition queue, for the components that follow it.</summary>
    public interface ISRQueueManagerStatus
    {
        /// <summary>True while the queue works on its dictations.</summary>
        bool IsQueueRunning { get; }

        /// <summary>The number of dictations being recognized now.</summary>
        int ActiveCount { get; }

        /// <summary>Raised before a recognition, to get a licence; a handler sets LicenseError when none was had.</summary>
        event EventHandler<RequestingLicenseEventArgs> RequestingLicense;

        /// <summary>Raised with the result files of a recognition (after it and after the document processing), to back them up.</summary>
        event Action<RecognitionResultBackupEventArgs> FilesReadyForRecognitionResultBackup;
    }

    public class RequestingLicenseEventArgs : EventArgs
    {
        /// <summary>Null when the licence was had, otherwise why not.</summary>
        public Exception LicenseError { get; set; }
    }
}
