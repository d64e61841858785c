namespace ValdeZa.SpeechExec.Core.Interfaces
{
    /// <summary>
    /// Begin and End bracket a monitored operation and are meant to be called as a pair.
    /// </summary>
    public interface IBeginEndCallback
    {
        /// <summary>
        /// Starts progress monitoring.
        /// </summary>
        void Begin();

        /// <summary>
        /// Ends progress monitoring.
        /// </summary>
        void End();
    }
}
