namespace ValdeZa.SpeechExec.Enterprise.EMCommon.Enums
{
    /// <summary>
    /// The login the Enterprise Manager last used (ConfigurationManager.SelectedLoginType): 0 Trial, 1 SEE server.
    /// </summary>
    public enum LoginType
    {
        TRIAL = 0,
        SEE_SERVER = 1
    }
}
