using ValdeZa.SpeechExec.Core.Interfaces;

namespace ValdeZa.SpeechExec.Core.Interfaces
{
    /// <summary>
    /// Common progress callback interfface
    /// </summary>
    /// <remarks>
    /// The usage of <see cref="Begin"/> and <see cref="End"/> is
    /// mandatory, extend <see cref="AbstractProgress"/> for an easier implementation.
    /// <para>
    /// If <see cref="Begin"/> and <see cref="End"/> are not used this implementation
    /// is not in a valid state and might throw exceptions if used.
    /// </para>
    /// </remarks>
    public interface IProgressCallback : IBeginEndCallback, IBasicProgressCallback, ICancelableCallback
    {
        /// <summary>
        /// Starts progress monitoring.
        /// </summary>
        /// <param name="minimum">Minimum value</param>
        /// <param name="maximum">Maximum value</param>
        void Begin(int minimum, int maximum);

        /// <summary>
        /// Increments the progress to its maximum.
        /// 
        /// Note: End should usually not be called.
        /// </summary>
        void StepToMax();

        /// <summary>
        /// Increments the progress by val
        /// </summary>
        /// <param name="val"></param>
        void Increment(int val);

        /// <summary>
        /// Return the current progressbarValue
        /// </summary>
        /// <returns></returns>
        int ProgressValue
        {
            // Current position within the range given to Begin or SetRange.
            get;
        }

        /// <summary>
        /// To see if the progress is aborted
        /// </summary>
        bool IsAborting
        {
            get;
        }
    }
}
