/*
 * Holds the working state of one dictation in the offline recognition queue: its original and
 * working file paths, its dictation properties, the action chosen for it, and the separated file
 * paths, result path and lengths filled in as it is processed. Rejection code and reason come from
 * the base class and can be copied from an earlier item through rejectInfo. The shorter
 * constructor uses the original path as the temporary path, so IsConverted stays false until
 * TemporaryDictationPath is assigned a different value.
 */
using ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition;
using System;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition.RecognitionItemInformation
{
    public class QueueItemRecognitionInformation : RecognitionItemInformationBase
    {
        /// <summary>
        /// The temporary path is stored as given. The base constructor copies the rejection code
        /// and reason from rejectInfo when it is not null.
        /// </summary>
        internal QueueItemRecognitionInformation(string originalDictationPath, string temporaryDictationPath,
            IDictationProperty dictProp, OfflineRecognitionAction recognitionAction, RecognitionItemInformationBase rejectInfo = null) :
                         base(originalDictationPath, rejectInfo)
        {
            Trace.LogEnter(nameof(QueueItemRecognitionInformation), nameof(QueueItemRecognitionInformation),
                "{0}, {1}, {2}", originalDictationPath, temporaryDictationPath, rejectInfo == null ? "" : rejectInfo.ToString());
            TemporaryDictationPath = temporaryDictationPath;
            DictationProperty = dictProp;
            RecognitionAction = recognitionAction;
        }

        /// <summary>
        /// Passing originalDictationPath twice makes IsConverted false at first. Entry is logged
        /// twice, once here and once in the chained constructor.
        /// </summary>
        internal QueueItemRecognitionInformation(string originalDictationPath, IDictationProperty dictProp, OfflineRecognitionAction recognitionAction,
            RecognitionItemInformationBase rejectInfo) : this(originalDictationPath, originalDictationPath, dictProp, recognitionAction, rejectInfo)
        {
            Trace.LogEnter(nameof(QueueItemRecognitionInformation), nameof(QueueItemRecognitionInformation), "{0}, {1}",
                originalDictationPath, rejectInfo == null ? "" : rejectInfo.ToString());
        }

        public bool IsConverted
        {
            // Compares path strings by value, so "a.dss" against "a.wav" gives true, while two
            // equal strings give false even if they are separate instances.
            get { return OriginalDictationPath != TemporaryDictationPath; }
        }

        public string TemporaryDictationPath { get; set; }
        public string TemporarySeparatedDictationFilePath { get; set; }
        public string TemporarySeparatedSpokenInstructionFilePath { get; set; }
        /// <summary>
        /// Only a non-empty separated instruction path counts; null or "" gives false.
        /// </summary>
        public bool HaveSpokenInstructionsBeenRemoved { get { return !String.IsNullOrEmpty(TemporarySeparatedSpokenInstructionFilePath); } }
        public OfflineRecognitionAction RecognitionAction { get; set; }
        /// <summary>
        /// Assigned only in the constructor and read-only after that.
        /// </summary>
        public IDictationProperty DictationProperty { get; private set; }
        public string ResultDocumentFilePath { get; set; }
        public int NewDictationLength { get; set; }
        public int NewSpecialInstructionLength { get; set; }
    }
}
