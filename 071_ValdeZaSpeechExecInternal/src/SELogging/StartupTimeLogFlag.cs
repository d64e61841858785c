namespace ValdeZa.SpeechExec.Internal.SELogging
{
    /// <summary>
    /// Set by the first module that writes the start-up banner, so the banner is written once a process.
    /// </summary>
    public static class StartupTimeLogFlag
    {
        public static bool AssemblyInfoHasBeenLogged { get; set; }
    }
}
