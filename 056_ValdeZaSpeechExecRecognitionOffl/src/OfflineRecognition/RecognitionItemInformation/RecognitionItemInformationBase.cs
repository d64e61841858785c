/*
 * Keeps a dictation's original path with a rejection code and reason text, and records rejections
 * so that callers can return OfflineRecognitionAction.Rejected in one step. When a caller gives no
 * reason text, SetError fills it from RejectionHelper for the code. RejectedWithFormatParams
 * always builds the text from the helper. Exception and DragonProfilePath are plain settable slots
 * that this class never reads.
 */
using ValdeZa.SpeechExec.Recognition.Helpers;
using SpeechExec.Recognition.Common.Enums;
using System;

namespace ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition.RecognitionItemInformation
{
    public class RecognitionItemInformationBase
    {
        /// <summary>
        /// Starts unrejected with RejectionCode.NotRejected and leaves RejectionReason null rather than
        /// filling in a default text.
        /// </summary>
        public RecognitionItemInformationBase(string originalDictationPath)
        {
            Trace.LogEnter(nameof(RecognitionItemInformationBase), nameof(RecognitionItemInformationBase),
                "{0}", originalDictationPath);

            RejectionCode = RejectionCode.NotRejected;
            OriginalDictationPath = originalDictationPath;
        }

        /// <summary>
        /// A null rejectInfo yields RejectionCode.NotRejected with an empty reason, which SetError then
        /// replaces with the helper's text for None.
        /// </summary>
        public RecognitionItemInformationBase(string originalDictationPath, RecognitionItemInformationBase rejectInfo) :
            this(originalDictationPath,
                rejectInfo == null ? RejectionCode.NotRejected : rejectInfo.RejectionCode,
                rejectInfo == null ? string.Empty : rejectInfo.RejectionReason)
        {
        }

        /// <summary>
        /// A null or empty rejectionReason is replaced with the helper's default text for
        /// rejectionCode.
        /// </summary>
        public RecognitionItemInformationBase(string originalDictationPath, RejectionCode rejectionCode, string rejectionReason = "")
        {
            Trace.LogEnter(nameof(RecognitionItemInformationBase), nameof(RecognitionItemInformationBase),
                "{0}, {1}, {2}",
                originalDictationPath, rejectionCode, rejectionReason);

            OriginalDictationPath = originalDictationPath;
            SetError(rejectionCode, rejectionReason);
        }

        public string OriginalDictationPath { get; private set; }
        /// <summary>
        /// The setter is internal, so code outside this assembly can only read the reason.
        /// </summary>
        public string RejectionReason { get; internal set; }
        public RejectionCode RejectionCode { get; internal set; }

        public Exception Exception { get; set; }

        public string DragonProfilePath { get; set; }

        /// <summary>
        /// For example, Rejected(code) with no reason stores the helper text for code and returns
        /// Rejected.
        /// </summary>
        public OfflineRecognitionAction Rejected(RejectionCode rejectionCode, string rejectionReason = "")
        {
            SetError(rejectionCode, rejectionReason);
            return OfflineRecognitionAction.Rejected;
        }

        /// <summary>
        /// Any reason text from the caller is ignored here: the reason is always built by the
        /// helper from the code and formatParams.
        /// </summary>
        public OfflineRecognitionAction RejectedWithFormatParams(RejectionCode rejectionCode, params object[] formatParams)
        {
            RejectionCode = rejectionCode;
            RejectionReason = RejectionHelper.GetReasonString(rejectionCode, formatParams);
            return OfflineRecognitionAction.Rejected;
        }

        public override string ToString()
        {
            // The result looks like "<code> <reason> : <path>". A null reason from the first
            // constructor appears as empty text.
            return RejectionCode + " " + RejectionReason + " : " + OriginalDictationPath;
        }

        private void SetError(RejectionCode rejectionCode, string rejectionReason)
        {
            RejectionCode = rejectionCode;
            // The caller's text takes priority only when it is non-empty.
            RejectionReason = string.IsNullOrEmpty(rejectionReason) ? RejectionHelper.GetReasonString(rejectionCode) : rejectionReason;
        }
    }
}
