using System.Windows.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.Workflow.Common;

namespace ValdeZa.SpeechExec.Worklist.Workflow
{
    public partial class WorkflowManager : DictationWorkflowBase
    {
        /// <summary>
        /// Process a barcode 'recognized' by an external bar-code scanner.
        /// </summary>
        /// <remarks>
        /// If a form that implements IBarcodeScan and is active,
        /// the barcode is forwarded to the form, otherwise ignored.
        /// </remarks>
        /// <param name="barcode">A barcode string</param>
        internal static void OnBarcodeScannedByDevice(string barcode)
        {
            Trace.LogEnter("WorkflowManager", "OnBarcodeScannedByDevice", "{0}", new object[] { barcode });

            // A top-most form that does not implement IBarcodeScan gives null here, so the barcode
            // is dropped just like it is for an inactive form.
            IBarcodeScan activeForm = FormManager.I.TopMostForm as IBarcodeScan;
            if (activeForm == null || !activeForm.IsActive)
            {
                return; // nothing to do - no active form that can process barcodes
            }

            BarcodeScanArgs args = new BarcodeScanArgs(barcode);
            // The scan options are read from the user settings at the time of each scan, so a
            // settings change applies to the next barcode.
            args.ConfirmScan = UserSettController.QuickAccess.BarCode_ConfirmScan;
            args.EventTriggeredScan = UserSettController.QuickAccess.BarCode_EnableEventTriggeredScan;
            args.ScanToPropertyIDs = UserSettController.QuickAccess.BarCode_ScanToPropertyIDs;

            activeForm.NewBarcodeScanned(args);
        }

        /// <summary>
        /// Only call this before any modal dialog that is processed after
        /// processExistingDictation is called is opened. The method will
        /// return true if the last action was saving, so the action should not
        /// be handled in this case.
        /// </summary>
        /// <remarks>
        /// Though this is not very elegant and would like to have a more general
        /// solution for this, it will do for now as this is not a critical bug
        /// and there is no general solution for this (except for using different
        /// threads).
        /// </remarks>
        internal static bool DictationFinishedAfterClick
        {
            // True only when none of the three flags is set, that is, the existing-dictation
            // dialog was not canceled and processing was neither canceled nor suspended.
            get { return (m_bPreProcExistingDialogCanceled == false &&
                          m_bProcExistingCanceled == false &&
                          m_bProcExistingSuspended == false);
            }
        }

        /// <summary>
        /// check, if the (new) user has any setting to start an additional dictation or to start the next waiting item
        /// </summary>
        internal static bool IsAutoStartingNewDictation(bool useRecognition, enDictationState previousDictationState)
        {
            // A follow-up dictation is offered only after a stopped dictation or, when recognition
            // is used, after recognition completed or stopped; every other state returns false
            // without asking.
            if ((previousDictationState == enDictationState.DICTATION_SUSPENDED) ||
                ((useRecognition) && ((previousDictationState == enDictationState.CORRECTION_PENDING) ||
                                     (previousDictationState == enDictationState.TRANSCRIPTION_PENDING))))
            {
                if (UserSettController.QuickAccess.Dict_AutoStartNextDictation)
                {
                    // Even with the auto-start setting on, the user must confirm with Yes; No or
                    // closing the box returns false.
                    return DialogResult.Yes == MessageBox.Show(FormManager.I.TopMostForm, WLStrings.MESSAGE_CONFIRM_AUTOSTART_NEXT_DICTATION, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
            }
            return false; // should only start a new dictation if the conditions are satisfied
        }

        /// <summary>
        /// dictates an existing dictation further
        /// </summary>
        internal static void dictateExistingDictation(string sDictFileSpec, IDictationProperty dictPropObj, bool startedFromWaitingList)
        {
            Trace.LogEnter("WorkflowManager", "dictateExistingDictation", "{0}", new object[] { sDictFileSpec });

            // Passing false for startedFromWaitingList is not possible here; the caller decides
            // whether the item came from the waiting list.
            processExistingDictation(sDictFileSpec, true, dictPropObj, startedFromWaitingList); // true = existing dictation should be continued
        }

        /// <summary>
        /// starts transcribing of an existing dictation
        /// </summary>
        internal static void transcribeExistingDictation(string sDictFileSpec, IDictationProperty dictPropObj)
        {
            Trace.LogEnter("WorkflowManager", "transcribeExistingDictation", "{0}", new object[] { sDictFileSpec });

            // Transcription never counts as started from the waiting list.
            processExistingDictation(sDictFileSpec, false, dictPropObj, false); // false = existing dictation should be started as transcription
        }

        /// <summary>
        /// is called to execute an existing dictation
        /// </summary>
        private static void processExistingDictation(string sDictFileSpec, bool bDictating, IDictationProperty startingDictPropObj, bool startedFromWaitingList)
        {
            Trace.LogEnter("WorkflowManager", "processExistingDictation", "{0}, {1}", new object[] { sDictFileSpec, bDictating });

            // no action is needed if one of these methods is already being processed - this could happen if endless clicking on dictate/transcribe were done
            if (IsDictationRunning)
            {
                return;
            }
            try
            {
                // The flag is set inside the try so that the finally always clears it, even if
                // processing throws; otherwise every later dictate or transcribe request would
                // return early for good.
                IsDictationRunning = true;

                processExistingDictationInner(sDictFileSpec, bDictating, startingDictPropObj, startedFromWaitingList);
            }
            finally
            {
                IsDictationRunning = false;
            }
        }
    }
}
