using System;

namespace ValdeZa.SpeechExec.Core.Interfaces
{
    /// <summary>
    /// Common logger interface
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Should be logged if [Error]
        /// </summary>
        /// <param name="exception">Represents errors that occur during application execution</param>
        void Error(Exception exception);

        /// <summary>
        /// Should be logged if [Error]
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"> Represents errors that occur during application execution</param>
        void Error(string message, Exception exception = null);

        /// <summary>
        /// Logs a entry/exit in a method
        /// </summary>
        /// <param name="message" > Should be logged if [information]</param>
        void Info(string message);

        /// <summary>
        /// Should be logged if [Verbose] (mostly used for debug purpose)
        /// </summary>
        /// <param name="message"> Message must be logged</param>
        /// <param name="isEnter">Indicate if the message is about entering a method</param>
        /// <param name="isExit">Indicate if the message is about exiting a method</param>
        void Debug(string message, bool isEnter = false, bool isExit = false);

        /// <summary>
        /// Should be logged if [Verbose]
        /// </summary>
        /// <param name="exception">Represents errors that occur during application execution</param>
        void Debug(Exception exception);
    }
}
