/*
 * Holds the state of one offline recognition queue item. The base class supplies the original
 * dictation path and the rejection code and reason. This class adds a temporary working path, the
 * dictation properties, the chosen action, the paths of the separated dictation and spoken
 * instruction files, the result document path and the new lengths. When rejectInfo is given, its
 * code and reason carry over. Otherwise the base starts at UnplannedError with the helper's reason
 * text.
 */
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Enums;

namespace ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition
{
    public class QueueItemRecognitionInformation : RecognitionItemInformationBase
    {
        internal QueueItemRecognitionInformation(string originalDictationPath, string temporaryDictationPath,
                                                    IDictationProperty dictProp, OfflineRecognitionAction recognitionAction, RecognitionItemInformationBase rejectInfo = null)
            : base(originalDictationPath, rejectInfo)
        {
            Trace.LogEnter("QueueItemRecognitionInformation", "QueueItemRecognitionInformation", "{0}, {1}, {2}",
                    originalDictationPath, temporaryDictationPath, (rejectInfo == null) ? "" : rejectInfo.ToString());

            TemporaryDictationPath = temporaryDictationPath;
            DictationProperty = dictProp;
            RecognitionAction = recognitionAction;
        }

        /// <summary>
        /// Passes the original path as the temporary path too, so IsConverted starts false until
        /// TemporaryDictationPath is changed.
        /// </summary>
        internal QueueItemRecognitionInformation(string originalDictationPath, IDictationProperty dictProp,
            OfflineRecognitionAction recognitionAction, RecognitionItemInformationBase rejectInfo)
            : this(originalDictationPath, originalDictationPath, dictProp, recognitionAction, rejectInfo)
        {
            Trace.LogEnter("QueueItemRecognitionInformation", "QueueItemRecognitionInformation", "{0}, {1}",
                    originalDictationPath, (rejectInfo == null) ? "" : rejectInfo.ToString());
        }

        public bool IsConverted
        {
            get
            {
                // This is an ordinal string comparison, so "a.dss" and "A.dss" count as converted.
                return OriginalDictationPath != TemporaryDictationPath;
            }
        }

        public string TemporaryDictationPath { get; set; }

        public string TemporarySeparatedDictationFilePath { get; set; }

        public string TemporarySeparatedSpokenInstructionFilePath { get; set; }

        /// <summary>
        /// Both null and "" mean no spoken instruction file was separated.
        /// </summary>
        public bool HaveSpokenInstructionsBeenRemoved { get { return !string.IsNullOrEmpty(TemporarySeparatedSpokenInstructionFilePath); } }


        public OfflineRecognitionAction RecognitionAction { get; set; }

        /// <summary>
        /// Only the constructor can set this.
        /// </summary>
        public IDictationProperty DictationProperty { get; private set; }

        public string ResultDocumentFilePath { get; set; }

        /// <summary>
        /// New number of characters in the dictation after recognition
        /// </summary>
        public int NewDictationLength { get; set; }

        /// <summary>
        /// New number of characters in the spoken instruction
        /// </summary>
        public int NewSpecialInstructionLength { get; set; }
    }
}
