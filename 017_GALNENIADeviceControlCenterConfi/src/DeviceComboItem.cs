namespace GALNENIA.DeviceControlCenter.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media.Imaging;
    using System.Xml.Linq;

    using GALNENIA.Common.Logger;
    using GALNENIA.DeviceControlCenter.Common;
    /// <summary>
    /// Represents an item for the active device ComboBox
    /// </summary>
    /// <remarks>The <see cref="DeviceComboItemConverter"/> supplies 
    /// and list and the matching <see cref="DeviceInfo"/></remarks>
    internal class DeviceComboItem
    {
        #region Variables
        /// <summary>
        /// <see cref="BitmapImage"/> to display when SpeechMike is active
        /// </summary>
        private static BitmapImage _SpeechMikeIcon;

        /// <summary>
        /// <see cref="BitmapImage"/> to display when SpeechMikeAir is active
        /// </summary>
        private static BitmapImage _SpeechMikeAirIcon;

        /// <summary>
        /// <see cref="BitmapImage"/> to display when FootControl is active
        /// </summary>
        private static BitmapImage _FootControlIcon;

        /// <summary>
        /// <see cref="BitmapImage"/> to display when no device is active
        /// </summary>
        private static BitmapImage _NoDeviceIcon;


        /// <summary>
        /// <see cref="BitmapImage"/> to display when DPM is active
        /// </summary>
        private static BitmapImage _DPMIcon;

        /// <summary>
        /// Initializes the static BitmapImages for the item
        /// </summary>
        static DeviceComboItem()
        {
            // These icons are built once per type and shared by every item, so all combo entries
            // of one category reference the same BitmapImage.
            Trace.LogEnter("DeviceComboItem", "static DeviceComboItem");

            _SpeechMikeIcon = new BitmapImage(new Uri("Resources/devices_mike.png", UriKind.Relative));
            _SpeechMikeAirIcon = new BitmapImage(new Uri("Resources/devices_air.png", UriKind.Relative));
            _FootControlIcon = new BitmapImage(new Uri("Resources/devices_foot.png", UriKind.Relative));
            _NoDeviceIcon = new BitmapImage(new Uri("Resources/devices_noactive.png", UriKind.Relative));
            _DPMIcon = new BitmapImage(new Uri("Resources/devices_DPM.png", UriKind.Relative));
        }

        /// <summary>
        /// Constructor for a specified device
        /// </summary>
        /// <param name="deviceInfo">Device to be encapsulated into this item</param>
        public DeviceComboItem(DeviceInfo deviceInfo)
        {
            Trace.LogEnter("DeviceComboItem", "DeviceComboItem");
            DeviceInfo = deviceInfo;
        }
        #endregion Variables

        #region Properties

        /// <summary>
        /// Gets the device object associated with this item (may be null if no device connected).
        /// </summary>
        public DeviceInfo DeviceInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the display name of the device (from the DCC.xml file's Devices section).
        /// </summary>
        public string DisplayName
        {
            get
            {
                Trace.LogEnter("DeviceComboItem", "get_DisplayName");
                if (DeviceInfo == null)
                {
                    // A null DeviceInfo stands for the "no device connected" item, so the name
                    // comes from resources and the defaults document is never read.
                    return global::GALNENIA.DeviceControlCenter.Configuration.Properties.Resources.NoDeviceConnected_ComboItem;
                }

                string displayName = null;
                // The full defaults document is parsed again on every read of this property, so a
                // binding that reads it often pays that cost each time.
                XElement dccRootElemnt = XElement.Parse(Helpers.FactoryDefaults);
                IEnumerable<XElement> deviceElements = dccRootElemnt.Element("Devices").Elements("Device");
                try
                {
                    // First throws when no Device element carries this LFH, and the cast to int
                    // throws on an LFH attribute that is not a number; both cases fall through to
                    // the fallback text below.
                    XElement device = deviceElements.Where(l => (int)l.Attribute("LFH") == DeviceInfo.LFH).First();
                    displayName = (string)device.Attribute("Name");
                }
                catch (Exception ex)
                {
                    Trace.LogException(ex, "DeviceComboItem/DisplayName");
                    // The fallback puts the raw LFH into the display text, so an unlisted device
                    // still gets a label and the combo box keeps working.
                    displayName = string.Format("(unknown device LFH={0})", DeviceInfo.LFH);
                }

                return displayName;
            }
        }

        /// <summary>
        /// Gets an icon for the device's type (<see cref="DeviceCategory"/>) 
        /// </summary>
        public BitmapImage Icon
        {
            get
            {
                Trace.LogEnter("DeviceComboItem", "get_Icon");

                if (DeviceInfo == null)
                {
                    return _NoDeviceIcon;
                }


                // SpeechMikeLight has no icon of its own and shares the SpeechMike icon. A
                // category not listed here yields a null icon rather than the no-device icon.
                switch (DeviceInfo.Category)
                {
                    case DeviceCategory.SpeechMike:
                        return _SpeechMikeIcon;
                    case DeviceCategory.SpeechMikeAir:
                        return _SpeechMikeAirIcon;
                    case DeviceCategory.FootControl:
                        return _FootControlIcon;
                    case DeviceCategory.SpeechMikeLight:
                        return _SpeechMikeIcon;
                    case DeviceCategory.DPM:
                        return _DPMIcon;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Gets the ID of the device from the SpeechMike Library.
        /// </summary>
        public int Id
        {
            get
            {
                Trace.LogEnter("DeviceComboItem", "get_Id");
                // Unlike DisplayName and Icon, this does not check for null and throws on the "no
                // device connected" item.
                return DeviceInfo.Id;
            }
        }
        #endregion Properties
    }
}
