namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    /// <summary>
    /// Process-wide state of the Dragon engine hook-up: whether it is initialized, whether a running Dragon is ended
    /// before initializing, and whether the Dragon subsystem crashed (the program must then be restarted).
    /// </summary>
    public static class DragonInitializeMarker
    {
        public static bool IsInitialized { get; set; }

        public static bool KillDragonBeforeInit { get; set; }

        public static bool DragonSubSytemCrashed { get; set; }
    }
}
