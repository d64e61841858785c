namespace GALNENIA.RemoteDeviceManagement.Common {
    // The Res strings that the programs read and none of the other Res pieces declares.
    public partial class Res {

        /// <summary>
        ///   Looks up a localized string similar to Remote Device Manager.
        /// </summary>
        public static string MessageBoxCaption {
            get {
                return ResourceManager.GetString("MessageBoxCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PRDMServer.
        /// </summary>
        public static string ServiceName {
            get {
                return ResourceManager.GetString("ServiceName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zentevik Remote Device Manager Server.
        /// </summary>
        public static string ServiceDisplayName {
            get {
                return ResourceManager.GetString("ServiceDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Firmware files|*.bin;*.SAFW;*.img;*.zip|All files|*.*.
        /// </summary>
        public static string ManagementConsole_ConfigurationPage_FirmwareFileExtensionFilter {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_FirmwareFileExtensionFilter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Multiple items selected.
        /// </summary>
        public static string MultipleItemsSelected {
            get {
                return ResourceManager.GetString("MultipleItemsSelected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SpeechAir.
        /// </summary>
        public static string NewEditorWindow_OSPageHeader {
            get {
                return ResourceManager.GetString("NewEditorWindow_OSPageHeader", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Dictation Recorder.
        /// </summary>
        public static string NewEditorWindow_PDRPageHeader {
            get {
                return ResourceManager.GetString("NewEditorWindow_PDRPageHeader", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The value is not valid..
        /// </summary>
        public static string NewEditorWindow_ValidatorError {
            get {
                return ResourceManager.GetString("NewEditorWindow_ValidatorError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No templates were found for this device..
        /// </summary>
        public static string NoTemplatesFoundForDevice {
            get {
                return ResourceManager.GetString("NoTemplatesFoundForDevice", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This author PIN is linked twice..
        /// </summary>
        public static string OrgUnitAuthorPINLinkingViewModel_DuplicateError {
            get {
                return ResourceManager.GetString("OrgUnitAuthorPINLinkingViewModel_DuplicateError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The line is not valid..
        /// </summary>
        public static string OrgUnitAuthorPINLinkingViewModel_LineError {
            get {
                return ResourceManager.GetString("OrgUnitAuthorPINLinkingViewModel_LineError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Serial number encrypted.
        /// </summary>
        public static string SerialNumberEncrypted {
            get {
                return ResourceManager.GetString("SerialNumberEncrypted", resourceCulture);
            }
        }
    }
}
