using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.Worklist.Forms.AutoDismiss
{
    /// <summary>A dialog that answers itself when its countdown ends: AutoDismissDialogResult is then its result.</summary>
    internal class FrmAutoDismissBase : FrmBase
    {
        /// <summary>Ticks the countdown (once a second, on the dialog's thread) while it runs.</summary>
        protected readonly System.Timers.Timer timAutoClose;

        internal FrmAutoDismissBase()
        {
            timAutoClose = new System.Timers.Timer(1000) { SynchronizingObject = this, AutoReset = true };
        }

        internal DialogResult AutoDismissDialogResult { get; set; } = DialogResult.Cancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timAutoClose.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
