/*
 * Event data for splitting spoken instructions out of a dictation. The source path is fixed at
 * construction, while the temporary file paths, new lengths and empty-dictation flag stay settable
 * afterwards.
 */
using System;

namespace ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition
{
    public class SpokenInstructionSeparationEventArgs : EventArgs
    {
        public SpokenInstructionSeparationEventArgs(string dictationFilePath)
        {
            DictationFilePath = dictationFilePath;
        }

        public string DictationFilePath { get; private set; }

        public string TempDictationFilePath { get; set; }

        public string TempSpokenInstructionFilePath { get; set; }

        public int NewDictationLength { get; set; }

        public int NewSpecialInstructionLength { get; set; }

        public bool IsDictationLengthNullAfterSeparation { get; set; }
    }
}
