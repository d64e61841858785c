/*
 * Pairs entry and exit trace records around a block and mirrors info and error messages to the
 * console. LogEnter stores the class, function and argument data, and Dispose writes the matching
 * return record from them, so LogEnter must be called before the using block ends or the return
 * record carries empty names. Each console line starts with a local timestamp to the millisecond;
 * errors print in red and other text in white.
 */
using ValdeZa.SpeechExec;
using System;

namespace TORDALOR.Enterprise.HealthScannerServer.Logging
{
    public class HealthScannerLogger : IDisposable
    {
        private string _ClassName = "";
        private string _functionName = "";
        private string _argumentFormat = "";
        /// <summary>
        /// Null means no arguments were given; Dispose then passes a one-element array holding an
        /// empty string.
        /// </summary>
        private object[] _args;
        public void LogEnter(string ClassName, string functionName)
        {
            _ClassName = ClassName;
            _functionName = functionName;
            _argumentFormat = "";
            _args = null;

            Trace.LogEnter(ClassName, functionName);
        }
        public void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            _ClassName = ClassName;
            _functionName = functionName;
            _argumentFormat = argumentFormat;
            _args = args;

            Trace.LogEnter(ClassName, functionName, argumentFormat, args);
        }
        public void LogInfo(string text)
        {
            Trace.Log(text);

            ConsoleLog(text);
        }

        public void LogError(string text)
        {
            Trace.LogError(text);

            ConsoleLog(text, textColor: ConsoleColor.Red);
        }
        /// <summary>
        /// Prints the message and then the full ToString text, so the message appears twice on the
        /// console.
        /// </summary>
        public void LogError(Exception ex)
        {
            Trace.LogError(ex);

            ConsoleLog(ex.Message, textColor: ConsoleColor.Red);
            ConsoleLog(ex.ToString(), textColor: ConsoleColor.Red);
        }
        public void LogError(string text, Exception ex)
        {
            Trace.LogError(text, ex);

            ConsoleLog(text, textColor: ConsoleColor.Red);
            ConsoleLog(ex.Message, textColor: ConsoleColor.Red);
            ConsoleLog(ex.ToString(), textColor: ConsoleColor.Red);
        }
        /// <summary>
        /// The color applies to this one line only and is reset right after writing it.
        /// </summary>
        private void ConsoleLog(string text, ConsoleColor textColor = ConsoleColor.White)
        {
            Console.ForegroundColor = textColor;

            Console.WriteLine("[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "] " + text);

            Console.ResetColor();
        }

        #region IDisposable Support
        public void Dispose()
        {
            // Uses whatever the last LogEnter stored; a second LogEnter on the same instance
            // replaces the names for this return record.
            Trace.LogReturn(_ClassName, _functionName, _argumentFormat, _args ?? new object[] { "" });
        }

        #endregion
    }
}
