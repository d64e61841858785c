/*
 * Adapts a managed ILogger for the native logging layer. GetNativeLogger exposes the native Logger
 * pointer. Log turns raw character pointers into strings and forwards them, and LogLevel passes
 * the level query through to the wrapped ILogger.
 */
using System;
using System.Runtime.ExceptionServices;

namespace FendaVik
{
    public class LoggerBridgeManaged : System.IDisposable
    {
        private unsafe Logger* _internalLogger;
        private ILogger _loggerNative;
        private unsafe void DisposeUnmanaged()
        {
            // Calls destroyLogger only when a pointer is held, then zeroes the field, so a
            // repeated Dispose skips the native call.
            Logger* logger = this._internalLogger != default(Logger*) ? (Logger*)((void*)Normenex.Capture.Internal.Native.destroyLogger((IntPtr)(void*)this._internalLogger)) : default(Logger*);
            this._internalLogger = default(Logger*);
        }
        public unsafe Logger* GetNativeLogger()
        {
            return this._internalLogger;
        }
        /// <summary>
        /// Each pointer is read up to its terminating null character; a null pointer becomes an
        /// empty string rather than throwing.
        /// </summary>
        public unsafe void Log(FendaVik.LogLevel logLevel, char* module, char* message, char* className, char* methodName, int lineNumber)
        {
            _loggerNative.Log(logLevel, new string(module), new string(message), new string(className), new string(methodName), lineNumber);
        }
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
