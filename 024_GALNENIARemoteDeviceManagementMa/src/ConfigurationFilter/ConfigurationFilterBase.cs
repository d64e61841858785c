namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter
{
    /// <summary>
    /// Base of the items of the configuration tree (organizational units, new and unassigned devices, device groups):
    /// the name shown and the context menu (a resource key of the configuration page) it opens.
    /// </summary>
    public abstract class ConfigurationFilterBase : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase
    {
        public abstract string Name { get; }

        public abstract string ContextMenuName { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
