using System;

using ValdeZa.SpeechExec.Core.EventHandling;

namespace ValdeZa.SpeechExec.Core.Threading
{
    /// <summary>
    /// What to do with exceptions
    /// </summary>
    public enum LogWhen
    {
        /// <summary>
        /// VoidDelegate was called:
        /// - Entry
        /// - Stop waiting
        /// - Call the automation task
        /// - VoidDelegate is finished
        /// - Exception was thrown in VoidDelegate
        /// - Call VoidDelegate
        /// </summary>
        Always,

        /// <summary>
        /// No trace log info
        /// - Call VoidDelegate
        /// </summary>
        OnlyLastError,

        /// <summary>
        /// No trace log info at all
        /// </summary>
        None,

        /// <summary>
        /// Same as None
        /// </summary>
        Never = None
    }
}
