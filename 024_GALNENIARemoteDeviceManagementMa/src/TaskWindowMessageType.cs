namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Determines the type of Task Window message window icon to use
    /// </summary>
    public enum TaskWindowMessageType
    {
        /// <summary>
        /// Question icon
        /// </summary>
        Question,

        /// <summary>
        /// Warning icon
        /// </summary>
        Warning
    }
}
