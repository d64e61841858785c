/*
 * Receives dictations reported by an external list source, screens each one and adds the accepted
 * ones to the recognition queue through the queue manager controller. The constructor subscribes
 * to the source's NewDictationArrived event. Each report is moved onto the given form's thread
 * when a form is present, then checked by CheckDictationSupported before Add is called. A
 * dictation counts as queued when Add returns null or a result with NotRejected, and only then is
 * DictationAddedToQueue raised. Exceptions from the add step and from rejection logging are caught
 * and logged, not passed back to the source.
 */
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Offline.Interfaces;
using ValdeZa.SpeechExec.Common.Utility;
using System;
using System.IO;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Resources;
using System.Windows.Forms;
using ValdeZa.SpeechExec;
using global::SpeechExec.Recognition.Common.Enums;

namespace ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition
{
    public class ExternalRecognitionListCoordinator
    {
        private IExternalRecognitionListSource _externalRecognitionListSource;
        private ISRQueueManagerController _queueManagerController;
        /// <summary>
        /// Optional form whose thread handles new dictations; when null, the thread that raised the
        /// source's event does the work.
        /// </summary>
        private Form _invokeForm;
        public event Action DictationAddedToQueue;

        /// <summary>
        /// Without a form (the SR server): new dictations are handled on the thread that reports them.
        /// </summary>
        public ExternalRecognitionListCoordinator(IExternalRecognitionListSource externalRecognitionListSource, ISRQueueManagerController queueManagerController)
            : this(externalRecognitionListSource, queueManagerController, null)
        {
        }

        /// <summary>
        /// Only the initial constructor for ExternalRecognitionListCoordinator passes invokeForm
        /// </summary>
        /// <param name="externalRecognitionListSource"></param>
        /// <param name="queueManagerController"></param>
        /// <param name="invokeForm"></param>
        public ExternalRecognitionListCoordinator(IExternalRecognitionListSource externalRecognitionListSource, ISRQueueManagerController queueManagerController, Form invokeForm)
        {
            Trace.LogDebug("ExternalRecognitionListCoordinator");
            _externalRecognitionListSource = externalRecognitionListSource;
            _queueManagerController = queueManagerController;
            _invokeForm = invokeForm;
            // From here on, every dictation the source reports goes through OnNewDictationArrived.
            _externalRecognitionListSource.NewDictationArrived += OnNewDictationArrived;
        }

        private void OnNewDictationArrived(IDictationProperty dictProp)
        {
            Trace.LogDebug("OnNewDictationArrived", dictProp.DictationFileName);
            // Copied into a local so that the checks and the Invoke all use the same reference.
            Form targetForm = _invokeForm;
            // When called off the form's thread, the method re-enters itself on that thread
            // through the blocking Invoke and returns; in the nested call InvokeRequired is false,
            // so the work runs there. A disposed form is not used, and the work then runs on the
            // calling thread.
            if (targetForm != null && !targetForm.IsDisposed && targetForm.InvokeRequired)
            {
                targetForm.Invoke((Action<IDictationProperty>)OnNewDictationArrived, new object[] { dictProp });
                return;
            }
            // The dictation is screened before the queue is touched; only NotRejected goes on to
            // Add, and any other code is only logged.
            RejectionCode dictRejectionCode = CheckDictationSupported(dictProp);
            if (dictRejectionCode == RejectionCode.NotRejected)
            {
                // Lets the general catch tell whether the failure came after a successful add, for
                // example from a DictationAddedToQueue handler; in that case the not-added line is
                // not written and only the error is.
                bool bDictationAdded = false;
                try
                {
                    var bAdded = _queueManagerController.Add(dictProp.DictationFileName, dictProp);

                    //Currently not all branches of Add() incorporate the rejection code
                    if (bAdded == null || bAdded.RejectionCode == RejectionCode.NotRejected)
                    {
                        // Reached when Add returned null or a NotRejected result; both count as
                        // queued.
                        bDictationAdded = true;
                        Trace.Log(NotLocalized.SRQUEUE_LOG_DICT_ADDED + " " + dictProp.DictationFileName);

                        // Raised synchronously, on the form's thread when a form was given.
                        DictationAddedToQueue?.Invoke();
                    }
                    else
                    {
                        Trace.Log($"{NotLocalized.SRQUEUE_LOG_DICT_NOT_ADDED} {dictProp.DictationFileName} {bAdded.RejectionCode} {bAdded.RejectionReason}");
                    }
                }
                catch (RecognitionRejectException rre)
                {
                    // Add can also reject by throwing; the code and information carried by the
                    // exception are logged and the dictation is dropped.
                    Trace.Log($"{NotLocalized.SRQUEUE_LOG_DICT_NOT_ADDED} {dictProp.DictationFileName} {rre.RejectionCode} {rre.RejectionInformation}");
                }
                catch (Exception ex)
                {
                    if (!bDictationAdded)
                    {
                        Trace.Log(NotLocalized.SRQUEUE_LOG_DICT_NOT_ADDED + " " + dictProp.DictationFileName + " " + ex.ToString());
                    }
                    Trace.LogError(ex);
                }
            }
            else
            {
                // Wrapped so that a failure while building the reason text is itself only logged;
                // the dictation is dropped either way.
                try
                {
                    Trace.LogErrorC($"Adding dictation '{dictProp?.DictationFileName}' failed with RejectionCode: {dictRejectionCode}, " +
                        $"Reason: {RejectionHelper.GetReasonString(dictRejectionCode)}");
                }
                catch (Exception ex)
                {
                    Trace.LogErrorC(ex);
                }
            }
        }

        /// <summary>
        /// Verify that the dictation is supported for recognition
        /// </summary>
        /// <returns><see cref="RejectionCode.NotRejected"/> for the supported dictation, otherwise appropriate <see cref="RejectionCode"/></returns>
        private RejectionCode CheckDictationSupported(IDictationProperty dictProp)
        {
            var defaultAcceptRejectCode = RejectionCode.NotRejected;

            // Matching is done on the lower-cased file name without its folder, so C:\In\Test.DSS
            // is checked as test.dss; a match skips every other check below.
            if (_queueManagerController.IsSrServerTestEmailDictation(Path.GetFileName(dictProp.DictationFileName).ToLower()))
            {
                return RejectionCode.NotRejected;
            }
            // Checked before the state, so a dictation matching IsDragonDictation is rejected even
            // when it is in TRANSCRIPTION_PENDING state.
            if (DirectoryHelper.IsDragonDictation(dictProp.DictationFileName))
            {
                return LogAndReturnRejectCode(dictProp, RejectionCode.DICTATION_IS_DRA_FILE);
            }
            // Any state other than TRANSCRIPTION_PENDING is rejected.
            if (dictProp.State != enDictationState.TRANSCRIPTION_PENDING)
            {
                return LogAndReturnRejectCode(dictProp, RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_NOT_TRAN_PENDING_STATE);
            }

            return defaultAcceptRejectCode;
        }

        /// <summary>
        /// Using the ExternalRecognitionListCoordinator class for testing where the Recognition service classes are not robustly initialised. 
        /// So it's too risky to rely on the RejectionHelper etc being usable.
        /// </summary>
        private RejectionCode LogAndReturnRejectCode(IDictationProperty dictProp, RejectionCode rejectCode)
        {
            // The rejection code is returned even if building or writing the log line throws.
            try
            {
                var reasonString = RejectionHelper.GetReasonString(rejectCode);
                Trace.Log($"{NotLocalized.SRQUEUE_LOG_DICT_NOT_ADDED} {dictProp.DictationFileName} {rejectCode} {reasonString}");
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }
            return rejectCode;
        }
    }
}
