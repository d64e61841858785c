using System;

namespace ValdeZa.SpeechExec.Recognition
{
    /// <summary>
    /// A Dragon user profile could not be backed up.
    /// </summary>
    [Serializable]
    public class ProfileBackupException : RecognitionBaseException
    {
        public ProfileBackupException(string message, string localizedMessage) : base(message, localizedMessage) { }

        public ProfileBackupException(string message, string localizedMessage, Exception innerException) : base(message, localizedMessage, innerException) { }
    }

    /// <summary>
    /// A Dragon user profile could not be restored from its backup; a fatal one leaves the profile unusable.
    /// </summary>
    [Serializable]
    public class ProfileRestoreException : RecognitionBaseException
    {
        public ProfileRestoreException(string message, string localizedMessage) : base(message, localizedMessage) { }

        public ProfileRestoreException(string message, string localizedMessage, Exception innerException) : base(message, localizedMessage, innerException) { }

        public bool IsFatalError { get; set; }
    }

    /// <summary>
    /// A profile backup that is no longer needed could not be deleted.
    /// </summary>
    [Serializable]
    public class ProfileCleanupException : RecognitionBaseException
    {
        public ProfileCleanupException(string message, string localizedMessage) : base(message, localizedMessage) { }

        public ProfileCleanupException(string message, string localizedMessage, Exception innerException) : base(message, localizedMessage, innerException) { }

        public bool IsFatalError { get; set; }
    }
}
