namespace ValdeZa.SpeechExec.Core.Interfaces
{
    /// <summary>
    /// Progress values are meant to lie within the range given to SetRange.
    /// </summary>
    public interface IBasicProgressCallback : ICancelableCallback
    {
        /// <summary>
        /// Sets the minimum and the maximum for the progress range.
        /// Usually the range is between 0 and 100 percent.
        /// If the range is smaller then 100% the values should be set accordingly.
        /// </summary>
        /// <param name="minimum">Minimum value</param>
        /// <param name="maximum">Maximum value</param>
        void SetRange(int minimum, int maximum);

        /// <summary>
        /// Sets the progress indicator status.
        /// </summary>
        /// <param name="progressLabel">Progress indicator status</param>
        void SetProgressLabel(string progressLabel);

        /// <summary>
        /// Sets the progress indicator directly to a certain value
        /// </summary>
        /// <param name="val"></param>
        void StepTo(int val);
    }
}
