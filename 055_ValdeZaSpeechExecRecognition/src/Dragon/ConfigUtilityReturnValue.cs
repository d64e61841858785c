namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// Exit codes of the configuration tool that changes Dragon settings with administrator rights.
    /// </summary>
    public enum ConfigUtilityReturnValue
    {
        Success = 0,
        ErrorRoamingSettingsChange = 1,
        ErrorNoPermisionToChangeDragon = 2,
        UserCanceled = 4,
        Failure = 500,
    }
}
