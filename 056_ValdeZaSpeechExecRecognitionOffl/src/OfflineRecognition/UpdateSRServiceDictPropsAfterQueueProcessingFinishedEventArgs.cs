/*
 * Carries a dictation's properties together with its final rejection code and text to event
 * handlers once queue processing finishes. All values are set in the constructor and are read-only
 * afterwards.
 */
using System;
using ValdeZa.SpeechExec.DictController;
using SpeechExec.Recognition.Common.Enums;

namespace ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition
{
    public class UpdateSRServiceDictPropsAfterQueueProcessingFinishedEventArgs : EventArgs
    {
        #region Constructor(s)
        /// <summary>
        /// No argument is checked, so null values are stored as they are.
        /// </summary>
        public UpdateSRServiceDictPropsAfterQueueProcessingFinishedEventArgs(IDictationProperty dictProp, RejectionCode rejectionCode, string rejectionText)
        {
            DictationProperty = dictProp;
            RejectionCode = rejectionCode;
            RejectionText = rejectionText;
        }
        #endregion
        #region Properties
        public IDictationProperty DictationProperty { get; private set; }

        public RejectionCode RejectionCode { get; private set; }

        public string RejectionText { get; private set; }
        #endregion
    }
}
