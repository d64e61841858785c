namespace GALNENIA.DeviceControlCenter.Common.Properties
{
    /// <summary>The strings of the Device Control Center's common assembly (Resources.resx), with the factory defaults of the devices (FactoryDefaults, XML).</summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("GALNENIA.DeviceControlCenter.Common.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string MessageBoxCaption => ResourceManager.GetString("MessageBoxCaption", resourceCulture);
        public static string ModifierKeyAlt => ResourceManager.GetString("ModifierKeyAlt", resourceCulture);
        public static string ModifierKeyControl => ResourceManager.GetString("ModifierKeyControl", resourceCulture);
        public static string ModifierKeyShift => ResourceManager.GetString("ModifierKeyShift", resourceCulture);
        public static string ModifierKeyWindows => ResourceManager.GetString("ModifierKeyWindows", resourceCulture);
        public static string FirmwareUpgradePage_Grid_CurrentStatus => ResourceManager.GetString("FirmwareUpgradePage_Grid_CurrentStatus", resourceCulture);
        public static string FirmwareUpgradePage_Grid_LatestStatus => ResourceManager.GetString("FirmwareUpgradePage_Grid_LatestStatus", resourceCulture);
        public static string FirmwareUpgradePage_Grid_NewerStatus => ResourceManager.GetString("FirmwareUpgradePage_Grid_NewerStatus", resourceCulture);
        public static string FirmwareUpgradePage_Grid_OlderStatus => ResourceManager.GetString("FirmwareUpgradePage_Grid_OlderStatus", resourceCulture);
        public static string ApplicationControlOperationElementEditorWindow_Hotkey_InvalidKey => ResourceManager.GetString("ApplicationControlOperationElementEditorWindow_Hotkey_InvalidKey", resourceCulture);
        public static string ApplicationControlOperationElementEditorWindow_Hotkey_NoncharKey => ResourceManager.GetString("ApplicationControlOperationElementEditorWindow_Hotkey_NoncharKey", resourceCulture);
        public static string ShowErrorWindow_FatalError => ResourceManager.GetString("ShowErrorWindow_FatalError", resourceCulture);
        public static string FactoryDefaults => ResourceManager.GetString("FactoryDefaults", resourceCulture);
    }
}
