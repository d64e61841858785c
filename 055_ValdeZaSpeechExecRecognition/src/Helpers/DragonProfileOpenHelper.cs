/*
 * Opens a speech profile on a dedicated worker thread and reports the outcome through an
 * AsyncResult whose value is an exception, or null on success. OpenDragonProfile blocks on that
 * result and rethrows any reported exception on the calling thread.
 */
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Core.Threading;
using ValdeZa.SpeechExec.Recognition.Dragon;
using System.Threading;

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    public class DragonProfileOpenHelper
    {
        public DragonProfileOpenHelper()
        {
        }

        public virtual AsyncResult<System.Exception> BeginAsyncStartProfileOpening(System.AsyncCallback completedCallback)
        {
            Trace.LogEnter("DragonProfileOpenHelper", "BeginStartProfileOpening");

            // The worker is a low-priority background STA thread carrying the caller's cultures.
            // SetApartmentState must be called before Start.
            Thread threadPerformer = new Thread(new ParameterizedThreadStart(new DragonProfileOpenPerformer().DoProfileOpening));
            threadPerformer.Priority = ThreadPriority.Lowest;
            threadPerformer.IsBackground = true;
            threadPerformer.Name = "Dragon Profile Opening thread";
            threadPerformer.SetApartmentState(ApartmentState.STA);
            threadPerformer.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            threadPerformer.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            // The performer receives this object as its thread argument.
            AsyncResult<System.Exception> asyncResult = new AsyncResult<System.Exception>(completedCallback, null);

            threadPerformer.Start(asyncResult);

            return asyncResult;
        }

        public virtual void OpenDragonProfile(DragonProfile profile)
        {
            // With no callback, EndInvoke blocks until the worker sets the result; a non-null
            // exception is rethrown here.
            System.Exception error = this.BeginAsyncStartProfileOpening(null).EndInvoke();
            if (error != null)
            {
                throw error;
            }
        }
    }
}
