namespace FendaVik
{
    /// <summary>
    /// Application logger that receives native log records forwarded through LoggerBridgeManaged.
    /// </summary>
    public abstract class ILogger
    {
        /// <summary>
        /// Method to log messages specific to platform at desired log level 
        /// in the implementation of the class.
        /// </summary>
        /// <param name="logLevel">
        /// LogLevel of this log record.
        /// </param>
        /// <param name="module">
        /// The corresponding module name.
        /// </param>
        /// <param name="message">
        /// log message specific to where the module is utilized
        /// </param>
        public abstract void Log(LogLevel logLevel, string module, string message, string className, string methodName, int lineNumber);
        /// <summary>
        /// Method which allows the application specific logger to filter
        /// based on log levels. 
        /// </summary>
        public abstract LogLevel LogLevel();
    }
}
