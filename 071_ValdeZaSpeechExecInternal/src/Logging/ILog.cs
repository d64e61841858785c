namespace ValdeZa.SpeechExec.Internal.Logging
{
    /// <summary>
    /// The logger of one module, as the per-assembly Trace classes use it.
    /// </summary>
    public interface ILog
    {
        bool IsDebugEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsWarnEnabled { get; }
        bool IsErrorEnabled { get; }
        bool IsUsageLogEnabled { get; }
        void Debug(object message);
        void Info(object message);
        void Warn(object message);
        void Error(object message);
        void Fatal(object message);
        void UsageLog(object message);
    }
}
