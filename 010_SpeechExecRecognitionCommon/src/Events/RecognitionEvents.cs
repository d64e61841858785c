using System;
using System.ComponentModel;

namespace SpeechExec.Recognition.Common.Events
{
    /// <summary>Raised when the background recognition of a dictation has finished and its result document is saved.</summary>
    public delegate void RecognitionFinishedHandler(RecognitionFinishedEventArgs e);

    /// <summary>Raised while a dictation is recognized in the background; a handler may cancel the recognition.</summary>
    public delegate void RecognitionProgressHandler(RecognitionProgressEventArgs e);

    /// <summary>Raised when the background recognition of a dictation failed.</summary>
    public delegate void RecognitionFailedHandler(RecognitionFailedEventArgs e);

    public class RecognitionFinishedEventArgs : EventArgs
    {
        public RecognitionFinishedEventArgs(string dictationFilePath, string resultDocumentFilePath)
        {
            DictationFilePath = dictationFilePath;
            ResultDocumentFilePath = resultDocumentFilePath;
        }

        /// <summary>The dictation as it was given for recognition (not its local temporary copy).</summary>
        public string DictationFilePath { get; private set; }

        /// <summary>The document holding the recognized text.</summary>
        public string ResultDocumentFilePath { get; private set; }

        /// <summary>True when the recognizer's word index marks the audio as holding no speech.</summary>
        public bool IsNOSPEECHPresentInIDX { get; set; }
    }

    public class RecognitionProgressEventArgs : CancelEventArgs
    {
        public RecognitionProgressEventArgs(string dictationFilePath, int progressPercentage)
        {
            DictationFilePath = dictationFilePath;
            ProgressPercentage = progressPercentage;
        }

        public string DictationFilePath { get; private set; }

        /// <summary>0 to 99 while the recognition runs.</summary>
        public int ProgressPercentage { get; private set; }
    }

    public class RecognitionFailedEventArgs : EventArgs
    {
        public RecognitionFailedEventArgs(string dictationFilePath, Exception rejectException)
        {
            DictationFilePath = dictationFilePath;
            RejectException = rejectException;
        }

        public string DictationFilePath { get; private set; }

        /// <summary>Why the dictation was rejected (a RecognitionRejectException of the recognition library).</summary>
        public Exception RejectException { get; private set; }
    }
}
