namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter
{
    using GALNENIA.RemoteDeviceManagement.Common;

    /// <summary>
    /// Where a configuration stands in the tree: unsaved, saved without a group, saved in a group,
    /// or a group itself.
    /// </summary>
    internal enum ConfigurationType
    {
        /// <summary>
        /// The new item row has not yet been persisted to the database
        /// This occurs when the + button is clicked to add a configuration
        /// The configuration is shown in the tree but not yet persisted to the database
        /// This type of item can be discarded before being persisted to the database if it is
        /// no longer required for example if the + button is clicked when a new configuration
        /// has not just been added
        /// </summary>
        New,

        /// <summary>
        /// This is a saved configuration that is not part of a group
        /// </summary>
        Unassigned,

        /// <summary>
        /// This is a saved configuration that has been manually assigned to a group
        /// </summary>
        Assigned,

        /// <summary>
        /// This is a configuration group
        /// </summary>
        Group
    } 
}
