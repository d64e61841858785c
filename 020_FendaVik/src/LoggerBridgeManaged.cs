using System;
using System.Runtime.ExceptionServices;

namespace FendaVik
{
    /// <summary>
    /// Receives log calls from the native logger and forwards them to the application's ILogger.
    /// </summary>
    public class LoggerBridgeManaged : System.IDisposable
    {
        private unsafe Logger* _internalLogger;
        private ILogger _loggerNative;
        private unsafe void DisposeUnmanaged()
        {
            // The native logger is destroyed only when the pointer is set. The pointer is cleared
            // afterwards, so repeated disposal does nothing.
            Logger* logger = this._internalLogger != default(Logger*) ? (Logger*)((void*)Normenex.Capture.Internal.Native.destroyLogger((IntPtr)(void*)this._internalLogger)) : default(Logger*);
            this._internalLogger = default(Logger*);
        }
        /// <summary>
        /// Handed to native factories; it stays valid only until this bridge is disposed.
        /// </summary>
        public unsafe Logger* GetNativeLogger()
        {
            return this._internalLogger;
        }
        /// <summary>
        /// Copies each null-terminated native string into a managed string before calling the
        /// logger, so the logger never holds native pointers.
        /// </summary>
        public unsafe void Log(FendaVik.LogLevel logLevel, char* module, char* message, char* className, char* methodName, int lineNumber)
        {
            string @string0 = null;
            string string1 = null;
            string string2 = null;
            string string3 = null;
            string0 = new string(module);
            string1 = new string(message);
            string2 = new string(className);
            string3 = new string(methodName);
            _loggerNative.Log(logLevel, @string0, string1, string2, string3, lineNumber);
        }
        /// <summary>
        /// Forwards the application's level, which the native side can query to filter records.
        /// </summary>
        public FendaVik.LogLevel LogLevel()
        {
            return _loggerNative.LogLevel();
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeUnmanaged();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
