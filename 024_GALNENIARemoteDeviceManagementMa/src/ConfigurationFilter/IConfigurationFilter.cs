namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter
{
    /// <summary>
    /// Holds the filter text last evaluated against the configurations.
    /// </summary>
    public interface IConfigurationFilter
    {
        /// <summary>
        /// Can be used to track the current evaluated filter
        /// </summary>
        string ConfigurationFilter
        {
            get;
            set;
        }
    }
}
