namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// Determines option of admin interface
    /// </summary>
    public enum SettingsWorkingStyleEnum
    {
        /// <summary>
        /// User's settings only.
        /// </summary>
        USER,
        /// <summary>
        /// Both user's and admin's (specific for current user only).
        /// </summary>
        SINGLE_USER_ADMIN,
        /// <summary>
        /// Admin's settings only.
        /// </summary>
        SYSTEM_ADMIN,
        /// <summary>
        /// User's settings on a networked (enterprise) workstation, where the server settings are the admin's.
        /// </summary>
        NETWORK_USER
    };
}
