using System.Collections.ObjectModel;
using System.Linq;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter
{
    using Common;

    /// <summary>
    /// Base for the fixed nodes that hold per-LFH special device groups.
    /// </summary>
    public abstract class SpecialUnitBase : ConfigurationUnitBase
    {
        #region Fields

        protected ObservableCollection<SpecialDeviceGroup> _DeviceGroups = new ObservableCollection<SpecialDeviceGroup>();

        #endregion

        #region Properties

        public ObservableCollection<SpecialDeviceGroup> DeviceGroups
        {
            get
            {
                return _DeviceGroups;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a special group device
        /// </summary>
        /// <param name="lfh">
        /// Identifier LFH (type of device)
        /// </param>
        /// <param name="state">
        /// The state.
        /// </param>
        /// <returns>
        /// <see cref="SpecialDeviceGroup"/> instance
        /// </returns>
        /// <remarks>
        /// Specialized interface comes into action if the configfilter is building the tree
        /// </remarks>
        protected SpecialDeviceGroup AddSpecialGroup(int lfh, ConfigurationState state)
        {
            SpecialDeviceGroup item = null;
            // At most one group per LFH; a repeated LFH adds nothing and returns null, which
            // callers use to avoid attaching handlers twice.
            if (!_DeviceGroups.Any(d => d.LFH == lfh))
            {
                // ParentDescription is the parent's display name at creation time.
                item = new SpecialDeviceGroup(lfh, state) { ParentDescription = Name };
                _DeviceGroups.Add(item);
            }

            return item;
        }

        #endregion
    }
}
