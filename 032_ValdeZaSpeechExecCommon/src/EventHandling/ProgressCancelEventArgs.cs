/*
 * CancelEventArgs extended with a progress value, so a handler can read progress and set Cancel to
 * ask for a stop.
 */
using System.ComponentModel;

namespace ValdeZa.SpeechExec.Common.EventHandling
{
    /// <summary>
    /// Arguments structure for an ProgressCancelEventArgs.
    /// </summary>
    public class ProgressCancelEventArgs : CancelEventArgs
    {
        public ProgressCancelEventArgs(int progress, bool isCanceled)
            : base(isCanceled)
        {
            Trace.LogEnter("ProgressCancelEventArgs", "ProgressCancelEventArgs", "{0}, {1}", progress,
                           isCanceled);
            // Stored as given with no range check.
            Progress = progress;
            Cancel = isCanceled;
        }

        public int Progress { get; private set; }
    }
}
