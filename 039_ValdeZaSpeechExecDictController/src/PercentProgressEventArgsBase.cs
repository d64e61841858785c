namespace ValdeZa.SpeechExec.DictController {
    using ValdeZa.SpeechExec.Internal.ExceptionManagement;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Class with a Int32 indicating the percent progress.
    /// </summary>
    [ComVisible(false)]
    public class PercentProgressEventArgsBase : CancelEventArgs {
        /// <summary>
        /// No range check is done, so values below 0 or above 100 are kept as given.
        /// </summary>
        protected Int32 m_iProgressPercentage;

        /// <summary>
        /// Constructor with integer representing progress in percent
        /// </summary>
        /// <param name="iProgressPercentage"></param>
        public PercentProgressEventArgsBase(Int32 iProgressPercentage) {
            // Inherits Cancel from CancelEventArgs, so a handler can set Cancel to ask the running
            // conversion, split or join to stop.
            setProgressPercentage(iProgressPercentage);
        }

        /// <summary>
        /// Set the progress in percent.
        /// </summary>
        /// <param name="iNewProgressPercentage"></param>
        protected internal void setProgressPercentage(Int32 iNewProgressPercentage) {
            // protected internal so the producing code can reuse one instance and update its value
            // between raised events.
            m_iProgressPercentage = iNewProgressPercentage;
        }

        /// <summary>
        /// Get the progress in percent as an integer.
        /// </summary>
        public virtual Int32 ProgressPercentage {
            // Virtual so a subclass can report a derived or clamped value instead of the stored
            // one.
            get {
                return m_iProgressPercentage;
            }
        }
    }

    /// <summary>
    /// Event arguments class for handling progress gets updated
    /// </summary>
    [ComVisible(false)]
    public class ConversionProgressEventArgs : PercentProgressEventArgsBase {
        /// <summary>
        /// Initializes a new instance of the ConversionProgressEventArgs class.
        /// </summary>
        /// <param name="iProgressPercentage">the progress percentage</param>
        internal ConversionProgressEventArgs(Int32 iProgressPercentage) : base(iProgressPercentage) { }
    }

    /// <summary>
    /// Event arguments class for handling progress gets updated
    /// </summary>
    [ComVisible(false)]
    public class SplitProgressEventArgs : PercentProgressEventArgsBase {
        /// <summary>
        /// Initializes a new instance of the SplitProgressEventArgs class.
        /// </summary>
        /// <param name="iProgressPercentage">the progress percentage</param>
        internal SplitProgressEventArgs(Int32 iProgressPercentage) : base(iProgressPercentage) { }
    }

    /// <summary>
    /// Event arguments class for handling progress gets updated
    /// </summary>
    [ComVisible(false)]
    public class JoinProgressEventArgs : PercentProgressEventArgsBase {
        /// <summary>
        /// Initializes a new instance of the JoinProgressEventArgs class.
        /// </summary>
        /// <param name="iProgressPercentage">the progress percentage</param>
        internal JoinProgressEventArgs(Int32 iProgressPercentage) : base(iProgressPercentage) { }
    }
}
