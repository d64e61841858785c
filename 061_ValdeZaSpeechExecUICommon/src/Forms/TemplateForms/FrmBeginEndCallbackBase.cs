using System;
using System.Threading;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Core.Interfaces;

namespace ValdeZa.SpeechExec.UICommon.Forms.TemplateForms
{
    /// <summary>
    /// Base of the progress dialogs that a worker drives: Begin and End may be called from any thread and run
    /// DoBegin and DoEnd on the dialog's thread, once the dialog is shown.
    /// </summary>
    public class FrmBeginEndCallbackBase : FrmBase, IBeginEndCallback
    {
        private readonly int _uiThreadId = Thread.CurrentThread.ManagedThreadId;
        /// <summary>
        /// Set once the dialog is loaded; a worker waits for it before it calls into the dialog.
        /// </summary>
        protected readonly ManualResetEvent InitSynchEvent = new ManualResetEvent(false);

        public void Begin()
        {
            RunOnDialogThread(DoBegin);
        }

        public void End()
        {
            RunOnDialogThread(DoEnd);
        }

        protected virtual void DoBegin()
        {
        }

        protected virtual void DoEnd()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitSynchEvent.Set();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                InitSynchEvent.Close();
            }
            base.Dispose(disposing);
        }

        private void RunOnDialogThread(MethodInvoker action)
        {
            if (Thread.CurrentThread.ManagedThreadId == _uiThreadId)
            {
                action();
                return;
            }
            // A worker waits until the dialog is up, so that End cannot come before the dialog that it closes.
            InitSynchEvent.WaitOne();
            if (!IsDisposed)
            {
                Invoke(action);
            }
        }
    }
}
