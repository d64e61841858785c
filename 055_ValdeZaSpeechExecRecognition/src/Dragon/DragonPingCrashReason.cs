namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// The DragonPingCrashReason class defines an enumeration of possible reasons for a 
    /// Dragon crash. This signals the fact that Dragon Ping has been unavailable
    /// for a certain number of seconds too long. This may mean the Dragon has crashed
    /// and should be marked Not Connected, or could be that the user opened a dialog and we
    /// should not recover Dragon quite yet.
    /// </summary>
    public enum DragonPingCrashReason
    {
        /// <summary> Dragon has crashed for some unknown reason. </summary>
        DragonCrashed = 0,

        /// <summary> User opening a dialog - Dragon may have not actually crashed. </summary>
        DragonUserOpenCrashed = 1
    }    
}
