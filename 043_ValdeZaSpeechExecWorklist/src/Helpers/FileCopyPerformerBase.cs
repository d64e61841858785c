/*
 * Drives a simulated percentage during dictation copies whose real progress is not reported. A
 * System.Threading.Timer raises the percent by one per tick up to 100 and writes it into the
 * progress label. It moves the progress bar only for a single-file copy.
 * AdaptationFileCopyPerformer restarts the timer for each file, copies it into the user's
 * adaptation folder and refreshes the worklist entry. Whatever happens, it then stops and disposes
 * the timer, fills the bar and signals End.
 */
using System;
using System.Threading;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Recognition.Offline.Adaptation;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.Forms;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// Base class for several copy modes
    /// Encapsulate the base parameters and copy routines
    /// </summary>
    internal abstract class FileCopyPerformerBase
    {
        #region fields

        /// <summary>
        /// At 300 ms per tick, counting from -1 up to 100 takes 101 ticks, about 30 seconds.
        /// </summary>
        private const int FAKE_COPY_TIMER_DEFAULT_INTERVAL_MILLISEC = 300;

        protected string[] m_arrFileSpecs;
        protected FileOpThreadParam m_threadParam;

        protected System.Threading.Timer m_fakeTimer = null;
        protected string m_sProgressLabelBase = "";
        /// <summary>
        /// Starts at -1 so the first tick shows 0%.
        /// </summary>
        protected int m_iLastProgressPercent = -1;

        #endregion

        /// <summary>
        /// Timer callback. Needed to fake a longer copy process.
        /// </summary>
        protected void copyTimerCallback(object timerStateInfo)
        {
            // Ticks are ignored if there is no parameter or progress callback.
            if (m_threadParam == null || m_threadParam.ProgressCallback == null)
                return;

            // Capped at 100, so a slow copy keeps showing "name 100%" until the timer stops.
            if (m_iLastProgressPercent < 100)
                m_iLastProgressPercent++;

            m_threadParam.ProgressCallback.SetProgressLabel(m_sProgressLabelBase + string.Format(" {0}%", m_iLastProgressPercent));

            // With several files the bar is left for per-file stepping; the timer only updates the
            // label.
            if (m_threadParam.FileSpecs.Length == 1)
            {
                m_threadParam.ProgressCallback.StepTo(m_iLastProgressPercent);
            }
        }

        protected void pauseFakeTimer()
        {
            if (m_fakeTimer != null)
            {
                // Infinite due time and period stop the callbacks without disposing, so the same
                // timer can be restarted for the next file.
                m_fakeTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        protected void restartFakeTimer()
        {
            if (m_fakeTimer != null)
            {
                // A due time of 0 fires the first tick immediately, then every 300 ms.
                m_fakeTimer.Change(0, FAKE_COPY_TIMER_DEFAULT_INTERVAL_MILLISEC);
            }
        }

        protected void restartFakeTimer(int fakeCopyTimerIntervalMillisec)
        {
            if (m_fakeTimer != null)
            {
                m_fakeTimer.Change(0, fakeCopyTimerIntervalMillisec);
            }
        }

        /// <summary>
        /// Gets the values set in innerCopyDictations() method.
        /// </summary>
        public FileOpThreadParam ThreadParam
        {
            // Returns the same object passed to the constructor.
            get { return m_threadParam; }
        }

        internal FileCopyPerformerBase(string[] arrFileSpecs, FileOpThreadParam threadParam)
        {
            m_arrFileSpecs = arrFileSpecs;
            m_threadParam = threadParam;
        }
    }

    internal sealed class AdaptationFileCopyPerformer : FileCopyPerformerBase
    {
        internal AdaptationFileCopyPerformer(string[] arrFileSpecs, FileOpThreadParam threadParam)
            : base(arrFileSpecs, threadParam) { }

        internal void CopyDictationForAdaptation()
        {
            // Begin is called only when there are files, yet the finally block calls StepToMax and
            // End in every case.
            if (m_arrFileSpecs.Length > 0)
                m_threadParam.ProgressCallback.Begin(0, 100);

            // The local and the field point to the same timer. The pause and restart helpers work
            // through the field, which is cleared after disposal.
            Timer fakeTimer = null; //created and destroyed in this routine
            try
            {
                // Created stopped; restartFakeTimer starts it for each file.
                m_fakeTimer = fakeTimer = new System.Threading.Timer(copyTimerCallback, null, Timeout.Infinite, Timeout.Infinite); //stop with timeout. timer must be disposed manually

                for (int i = 0; i < m_arrFileSpecs.Length; i++)
                {
                    string dictationFileSpec = m_arrFileSpecs[i];
                     m_sProgressLabelBase = DirectoryHelper.getFileName(dictationFileSpec);
                    // Resetting per file makes each file's label count up from 0%.
                    m_iLastProgressPercent = -1;
                    if (fakeTimer != null)
                        restartFakeTimer();

                    AdaptationCopyManager copyManager = new AdaptationCopyManager();
                    copyManager.DictPropControl = DictContWrapper.DictPropController;
                    // Copies into the configured user adaptation folder, then refreshes the
                    // worklist entry at the copy's DestinationFilePath.
                    copyManager.CopyDictationForAdaptation(dictationFileSpec,UserSettController.QuickAccess.USER_ADAPTATION_FOLDER_PATH);
                    
                    //refresh the folder to repaint the dictation item on the worklist
                    FolderDSManager.I.refreshDictationEntries(new string[] { copyManager.DestinationFilePath },
                                                                    true); // SPCHEXEC-5932

                } // for
            }
            catch (Exception err)
            {
                // The first failure stops the timer, logs, shows the error and skips any remaining
                // files.
                if (fakeTimer != null)
                    pauseFakeTimer();
                Trace.LogError(err);
                ErrorHelper.ShowErrorMessage(err);
            }
            finally // do not skip database actions because of exceptions
            {
                if (fakeTimer != null)
                    pauseFakeTimer();

                // SPCHEXEC-4995
                m_threadParam.ProgressCallback.StepToMax();

                if (fakeTimer != null)
                    fakeTimer.Dispose();
                // Clearing the field makes later pause or restart calls do nothing.
                m_fakeTimer = null;

                // Called last, after the timer is gone, on both the success and the error paths.
                m_threadParam.BeginEndCallback.End();
            }
        }
    }
}
