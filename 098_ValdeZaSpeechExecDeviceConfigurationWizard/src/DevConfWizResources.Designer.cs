namespace ValdeZa.SpeechExec.AudioManager
{
    /// <summary>
    /// The texts of DevConfWizResources.resx.
    /// </summary>
    public class DevConfWizResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal DevConfWizResources()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("ValdeZa.SpeechExec.AudioManager.DevConfWizResources", typeof(DevConfWizResources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>Looks up a localized string similar to Unsupported devices.</summary>
        public static string TitleVECWarning => ResourceManager.GetString("TitleVECWarning", Culture);

        /// <summary>Looks up a localized string similar to The following connected devices are no longer supported by this version:.</summary>
        public static string TextVECWarning => ResourceManager.GetString("TextVECWarning", Culture);

        /// <summary>Looks up a localized string similar to Device configuration.</summary>
        public static string TitleDeviceConfiguration => ResourceManager.GetString("TitleDeviceConfiguration", Culture);

        /// <summary>Looks up a localized string similar to No device of this type is connected..</summary>
        public static string MessageNoDeviceConnected => ResourceManager.GetString("MessageNoDeviceConnected", Culture);

        /// <summary>Looks up a localized string similar to Hands-free mode.</summary>
        public static string TextHandsFreeMode => ResourceManager.GetString("TextHandsFreeMode", Culture);

        /// <summary>Looks up a localized string similar to OK.</summary>
        public static string ButtonOK => ResourceManager.GetString("ButtonOK", Culture);

        /// <summary>Looks up a localized string similar to Cancel.</summary>
        public static string ButtonCancel => ResourceManager.GetString("ButtonCancel", Culture);

        /// <summary>Looks up a localized string similar to {0} (firmware {1}, serial number {2}).</summary>
        public static string MessageDeviceInfo => ResourceManager.GetString("MessageDeviceInfo", Culture);
    }
}
