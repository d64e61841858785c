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

        private bool _IsSelected;

        /// <summary>Selected in the tree (bound two-way); ConfigurationFilterTreeBuilder sets it to keep the selection.</summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set { SetValue(ref _IsSelected, value); }
        }

        /// <summary>
        /// The item itself: the tree binds "Row.IsSelected" for every item, as the device rows among them are
        /// DataRowViews whose Row (a ConfigurationRow) holds IsSelected.
        /// </summary>
        public ConfigurationFilterBase Row
        {
            get { return this; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
