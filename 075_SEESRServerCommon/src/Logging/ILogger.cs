namespace SEESRServerCommon.Logging
{
    /// <summary>Where the SR service reports what an administrator must see (the event log).</summary>
    public interface ILogger
    {
        void LogError(string message);
    }
}
