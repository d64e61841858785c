/*
 * A check that either polls for a requested cancellation or throws when one was requested.
 */
namespace ValdeZa.SpeechExec.Core.Interfaces
{
    public interface ICancelableCallback
    {
        bool IsCancellationRequested { get; }

        void ThrowIfCancellationRequested();
    }
}
