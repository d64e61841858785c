namespace SEESRServerCommon.Server
{
    /// <summary>
    /// An engine's SR server as the service host drives it. Start throws when a blocking
    /// precondition of the engine fails.
    /// </summary>
    public interface ISRServiceFunctionality
    {
        void Start();

        void Stop();
    }
}
