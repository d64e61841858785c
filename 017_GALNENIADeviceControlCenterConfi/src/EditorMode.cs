using System;

namespace GALNENIA.DeviceControlCenter.Configuration
{
    /// <summary>
    /// editor mode flags
    /// </summary>
    [Flags]
    public enum EditorMode
    {
        /// <summary>
        /// Embedded editing of configuration files is allowed
        /// </summary>
        AllowChangingConfig = 0x01,
        /// <summary>
        /// Button configuration is allowed
        /// </summary>
        AllowButtonConfig = 0x02,
        /// <summary>
        /// Show the device image
        /// </summary>
        ShowDeviceImage = 0x04,
        /// <summary>
        /// Allow device settings
        /// </summary>
        AllowDeviceSettings = 0x08,
        /// <summary>
        /// Allow editing of settings that are local to this device and are not changed when configurations are loaded
        /// </summary>
        AllowLocalOnlySettings = 0x10,
        /// <summary>
        /// Allow button configurations with meaning known only to the running application. 
        /// i.e. andy buttons can be added to device configurations.
        /// In and of itself this doesn't allow updates to the device, just lets them be configured. 
        /// Is usually used in conjunction with AllowButtonConfig
        /// </summary>
        AllowButtonConfigInApplicationControl = 0x20,

        /// <summary>
        /// No config allowed at all
        /// </summary>
        NoConfig = 0x00,
        Disabled = NoConfig,
        /// <summary>
        /// Full configuration of device, without application descriptions
        /// </summary>
        FullConfig = AllowChangingConfig + AllowButtonConfig + ShowDeviceImage +
            AllowDeviceSettings + AllowLocalOnlySettings,
        /// <summary>
        /// Footcontrol configuration
        /// </summary>
        FootcontrolConfig = AllowChangingConfig + AllowButtonConfig + ShowDeviceImage,
        /// <summary>
        /// Normal remote editing
        /// </summary>
        RemoteConfig = AllowChangingConfig + AllowDeviceSettings,
        /// <summary>
        /// Device Procesor Module
        /// </summary>
        DPMConfig = ShowDeviceImage + AllowButtonConfigInApplicationControl,
    }
}
