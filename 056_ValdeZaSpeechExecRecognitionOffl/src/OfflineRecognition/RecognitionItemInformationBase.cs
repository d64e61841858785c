using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Enums;
using ValdeZa.SpeechExec.Recognition.Helpers;

namespace ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition
{
    public class RecognitionItemInformationBase
    {
        public RecognitionItemInformationBase(string originalDictationPath)
        {
            // The reason text is left unset here, so it stays null until SetError or one of the
            // Rejected methods runs; ToString then prints only the code and path.
            Trace.LogEnter("RecognitionItemInformationBase", "RecognitionItemInformationBase", "{0}", originalDictationPath);

            //Set rejection code to Unplanned error.
            RejectionCode = RejectionCode.UnplannedError;

            //Set current file.
            OriginalDictationPath = originalDictationPath;
        }

        /// <summary>
        /// A null rejectInfo falls back to UnplannedError with an empty reason, which SetError
        /// replaces with the helper's text for that code.
        /// </summary>
        public RecognitionItemInformationBase(string originalDictationPath, RecognitionItemInformationBase rejectInfo)
            : this(originalDictationPath, rejectInfo == null ? RejectionCode.UnplannedError : rejectInfo.RejectionCode,
                rejectInfo == null ? "" : rejectInfo.RejectionReason)
        {
        }

        public RecognitionItemInformationBase(string originalDictationPath, RejectionCode rejectionCode, string rejectionReason = "")
        {
            Trace.LogEnter("RecognitionItemInformationBase", "RecognitionItemInformationBase", "{0}, {1}, {2}",
                            originalDictationPath, rejectionCode, rejectionReason);

            //Set current file.
            OriginalDictationPath = originalDictationPath;
            SetError(rejectionCode, rejectionReason);
        }

        /// <summary>
        /// Records the rejection and returns Rejected, so a caller can write "return
        /// info.Rejected(...)" as its chosen action.
        /// </summary>
        public OfflineRecognitionAction Rejected(RejectionCode rejectionCode, string rejectionReason = "")
        {
            SetError(rejectionCode, rejectionReason);
            return OfflineRecognitionAction.Rejected;
        }

        /// <summary>
        /// Unlike Rejected, this always takes the text from the helper, filling in formatParams; it
        /// never keeps a caller-supplied reason.
        /// </summary>
        public OfflineRecognitionAction RejectedWithFormatParams(RejectionCode rejectionCode, params object[] formatParams)
        {
            RejectionCode = rejectionCode;
            RejectionReason = RejectionHelper.GetReasonString(rejectionCode, formatParams);
            return OfflineRecognitionAction.Rejected;
        }

        /// <summary>
        /// Used in trace output, for example "UnplannedError &lt;reason&gt; : &lt;path&gt;".
        /// </summary>
        public override string ToString()
        {
            return RejectionCode + " " + RejectionReason + " : " + OriginalDictationPath;
        }

        /// <summary>
        /// Sets RejectionCode and RejectionReason.
        /// Reason shall be set to either:
        /// - rejectionReason if string is not empty
        /// - RejectionHelper.GetReasonString for the RejectionCode if string is empty
        /// </summary>
        /// <param name="rejectionCode">Rejection code for recognition exception</param>
        /// <param name="rejectionReason">
        /// Description of rejected reason in non-localized text
        /// For user interface descriptions, leave "rejectionReason" empty (null or "")
        /// Get rejection user interface description from RejectionHelper.GetReasonString()
        /// </param>
        private void SetError(RejectionCode rejectionCode, string rejectionReason)
        {
            RejectionCode = rejectionCode;
            RejectionReason = string.IsNullOrEmpty(rejectionReason) ? RejectionHelper.GetReasonString(rejectionCode) : rejectionReason;
        }

        public string OriginalDictationPath { get; private set; }

        public string RejectionReason { get; internal set; }

        public RejectionCode RejectionCode { get; internal set; }
    }
}
