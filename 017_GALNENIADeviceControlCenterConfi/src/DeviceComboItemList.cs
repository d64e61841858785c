namespace GALNENIA.DeviceControlCenter.Configuration
{
    using System.Collections.ObjectModel;

	using GALNENIA.Common.Logger;
    /// <summary>
    /// List of items for the active device combo box.
    /// </summary>
    /// <remarks>Created in XAML, filled by the <see cref="DeviceComboItemConverter"/>.</remarks>
    internal class DeviceComboItemList : ObservableCollection<DeviceComboItem>
    {
        #region Constructors

        /// <summary>
        /// Constructor for a new empty list.
        /// </summary>
        public DeviceComboItemList()
        {
        }

        #endregion Constructors
    }
}
