using System.Threading;

namespace SEESRServerCommon.Server.Signals
{
    /// <summary>
    /// The stop signal of an SR server's worker thread: set by Stop, waited on by the worker between its rounds.
    /// </summary>
    public class Signals
    {
        public readonly ManualResetEvent StopRequested = new ManualResetEvent(false);
    }
}
