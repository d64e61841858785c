namespace GALNENIA.RemoteDeviceManagement.Common {
    public partial class Res {
        
        /// <summary>
        ///   Looks up a localized string similar to French.
        /// </summary>
        public static string Settings_SMPII_VoicePromptLanguage_spmVoicePromptLanguageFrench {
            get {
                return ResourceManager.GetString("Settings_SMPII_VoicePromptLanguage_spmVoicePromptLanguageFrench", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to German.
        /// </summary>
        public static string Settings_SMPII_VoicePromptLanguage_spmVoicePromptLanguageGerman {
            get {
                return ResourceManager.GetString("Settings_SMPII_VoicePromptLanguage_spmVoicePromptLanguageGerman", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Italian.
        /// </summary>
        public static string Settings_SMPII_VoicePromptLanguage_spmVoicePromptLanguageItalian {
            get {
                return ResourceManager.GetString("Settings_SMPII_VoicePromptLanguage_spmVoicePromptLanguageItalian", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Japanese.
        /// </summary>
        public static string Settings_SMPII_VoicePromptLanguage_spmVoicePromptLanguageJapanese {
            get {
                return ResourceManager.GetString("Settings_SMPII_VoicePromptLanguage_spmVoicePromptLanguageJapanese", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spanish.
        /// </summary>
        public static string Settings_SMPII_VoicePromptLanguage_spmVoicePromptLanguageSpanish {
            get {
                return ResourceManager.GetString("Settings_SMPII_VoicePromptLanguage_spmVoicePromptLanguageSpanish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No, Keep The App.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingAndroidApp_Button_Cancel_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingAndroidApp_Button_Cancel_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingAndroidApp_Button_Cancel_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingAndroidApp_Button_Cancel_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes, Delete and Restart.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingAndroidApp_Button_Yes_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingAndroidApp_Button_Yes_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingAndroidApp_Button_Yes_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingAndroidApp_Button_Yes_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple selected Android Apps will be deleted. Do you want to continue?.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingAndroidApp_Message {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingAndroidApp_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No, Keep The Configuration.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingDeviceConfiguration_Button_Cancel_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingDeviceConfiguration_Button_Cancel_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingDeviceConfiguration_Button_Cancel_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingDeviceConfiguration_Button_Cancel_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes, Permanently Delete.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingDeviceConfiguration_Button_Yes_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingDeviceConfiguration_Button_Yes_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingDeviceConfiguration_Button_Yes_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingDeviceConfiguration_Button_Yes_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple selected Configurations will be deleted. Do you want to continue?.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingDeviceConfiguration_Message {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingDeviceConfiguration_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No, Keep the Device Group.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingDeviceGroup_Button_Cancel_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingDeviceGroup_Button_Cancel_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingDeviceGroup_Button_Cancel_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingDeviceGroup_Button_Cancel_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes, Permanently Delete.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingDeviceGroup_Button_Yes_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingDeviceGroup_Button_Yes_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingDeviceGroup_Button_Yes_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingDeviceGroup_Button_Yes_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple selected Device groups will be deleted. Do you want to continue?.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingDeviceGroup_Message {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingDeviceGroup_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No, Keep the Firmware File.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingFirmwareFile_Button_Cancel_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingFirmwareFile_Button_Cancel_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingFirmwareFile_Button_Cancel_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingFirmwareFile_Button_Cancel_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes, Permanently Delete.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingFirmwareFile_Button_Yes_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingFirmwareFile_Button_Yes_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingFirmwareFile_Button_Yes_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingFirmwareFile_Button_Yes_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple selected Firmware Files will be deleted. Do you want to continue?.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingFirmwareFile_Message {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingFirmwareFile_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No, Keep the Images.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingImage_Button_Cancel_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingImage_Button_Cancel_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingImage_Button_Cancel_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingImage_Button_Cancel_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes, Permanently Delete.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingImage_Button_Yes_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingImage_Button_Yes_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingImage_Button_Yes_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingImage_Button_Yes_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple selected Images will be deleted. Do you want to continue?.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingImage_Message {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingImage_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No, Keep the Association.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingLinkings_Button_Cancel_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingLinkings_Button_Cancel_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingLinkings_Button_Cancel_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingLinkings_Button_Cancel_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes, Permanently Delete.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingLinkings_Button_Yes_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingLinkings_Button_Yes_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingLinkings_Button_Yes_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingLinkings_Button_Yes_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple selected Link associations will be deleted. Do you want to continue?.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingLinkings_Message {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingLinkings_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No, Keep Org Unit.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingOrganizationalUnit_Button_Cancel_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingOrganizationalUnit_Button_Cancel_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingOrganizationalUnit_Button_Cancel_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingOrganizationalUnit_Button_Cancel_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes, Permanently Delete.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingOrganizationalUnit_Button_Yes_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingOrganizationalUnit_Button_Yes_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingOrganizationalUnit_Button_Yes_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingOrganizationalUnit_Button_Yes_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple selected Org Units will be deleted. Do you want to continue?.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingOrganizationalUnit_Message {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingOrganizationalUnit_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No, Keep the Template.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingTemplate_Button_Cancel_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingTemplate_Button_Cancel_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingTemplate_Button_Cancel_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingTemplate_Button_Cancel_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes, Permanently Delete.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingTemplate_Button_Yes_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingTemplate_Button_Yes_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingTemplate_Button_Yes_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingTemplate_Button_Yes_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple selected Templates will be deleted. Do you want to continue?.
        /// </summary>
        public static string TaskWindow_ConfirmDeletingTemplate_Message {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeletingTemplate_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No, Keep the Configuration.
        /// </summary>
        public static string TaskWindow_ConfirmDeviceConfigrationDrop_Cancel_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeviceConfigrationDrop_Cancel_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string TaskWindow_ConfirmDeviceConfigrationDrop_Cancel_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeviceConfigrationDrop_Cancel_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overwrite Settings in Org. Unit.
        /// </summary>
        public static string TaskWindow_ConfirmDeviceConfigrationDrop_TitleOrgUnit {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeviceConfigrationDrop_TitleOrgUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overwrite Settings in Template.
        /// </summary>
        public static string TaskWindow_ConfirmDeviceConfigrationDrop_TitleTemplate {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeviceConfigrationDrop_TitleTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overwrite Settings in Unassigned Devices.
        /// </summary>
        public static string TaskWindow_ConfirmDeviceConfigrationDrop_TitleUnassigned {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeviceConfigrationDrop_TitleUnassigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes, Copy Settings.
        /// </summary>
        public static string TaskWindow_ConfirmDeviceConfigrationDrop_Yes_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeviceConfigrationDrop_Yes_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string TaskWindow_ConfirmDeviceConfigrationDrop_Yes_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmDeviceConfigrationDrop_Yes_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string TaskWindow_ConfirmSettingFirmwareFileToAllConfig_Button_Cancel_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmSettingFirmwareFileToAllConfig_Button_Cancel_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string TaskWindow_ConfirmSettingFirmwareFileToAllConfig_Button_Cancel_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmSettingFirmwareFileToAllConfig_Button_Cancel_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assign Firmware File.
        /// </summary>
        public static string TaskWindow_ConfirmSettingFirmwareFileToAllConfig_Button_Yes_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmSettingFirmwareFileToAllConfig_Button_Yes_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assign.
        /// </summary>
        public static string TaskWindow_ConfirmSettingFirmwareFileToAllConfig_Button_Yes_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmSettingFirmwareFileToAllConfig_Button_Yes_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to set {FILE} as firmware file to following {NUMBER} configurations?.
        /// </summary>
        public static string TaskWindow_ConfirmSettingFirmwareFileToAllConfig_Message {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmSettingFirmwareFileToAllConfig_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string TaskWindow_ConfirmSettingImageToAllConfig_Button_Cancel_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmSettingImageToAllConfig_Button_Cancel_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string TaskWindow_ConfirmSettingImageToAllConfig_Button_Cancel_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmSettingImageToAllConfig_Button_Cancel_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Image.
        /// </summary>
        public static string TaskWindow_ConfirmSettingImageToAllConfig_Button_Yes_Description {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmSettingImageToAllConfig_Button_Yes_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assign.
        /// </summary>
        public static string TaskWindow_ConfirmSettingImageToAllConfig_Button_Yes_Title {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmSettingImageToAllConfig_Button_Yes_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to set {FILE} as add-on image (*.img) to following {NUMBER} configurations?.
        /// </summary>
        public static string TaskWindow_ConfirmSettingImageToAllConfig_Message {
            get {
                return ResourceManager.GetString("TaskWindow_ConfirmSettingImageToAllConfig_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Device Description.
        /// </summary>
        public static string TemplateConfigurationHeader_TemplateItemDescription {
            get {
                return ResourceManager.GetString("TemplateConfigurationHeader_TemplateItemDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string TemplateSelectorWindow_CancelButton {
            get {
                return ResourceManager.GetString("TemplateSelectorWindow_CancelButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comment.
        /// </summary>
        public static string TemplateSelectorWindow_CommentColumnTitle {
            get {
                return ResourceManager.GetString("TemplateSelectorWindow_CommentColumnTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device:.
        /// </summary>
        public static string TemplateSelectorWindow_DeviceLabel {
            get {
                return ResourceManager.GetString("TemplateSelectorWindow_DeviceLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last modified.
        /// </summary>
        public static string TemplateSelectorWindow_LastModifiedColumnTitle {
            get {
                return ResourceManager.GetString("TemplateSelectorWindow_LastModifiedColumnTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string TemplateSelectorWindow_NameColumnTitle {
            get {
                return ResourceManager.GetString("TemplateSelectorWindow_NameColumnTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string TemplateSelectorWindow_OKButton {
            get {
                return ResourceManager.GetString("TemplateSelectorWindow_OKButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Template.
        /// </summary>
        public static string TemplateSelectorWindow_Title {
            get {
                return ResourceManager.GetString("TemplateSelectorWindow_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to end the Remote Device Manager Client application<br /> now?.
        /// </summary>
        public static string TerminateApplicationConfirmation {
            get {
                return ResourceManager.GetString("TerminateApplicationConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The configuration name must be unique..
        /// </summary>
        public static string UnqiueNameError {
            get {
                return ResourceManager.GetString("UnqiueNameError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do not show this dialog again..
        /// </summary>
        public static string UnsupportedDeviceWindow_HideWarningCheck {
            get {
                return ResourceManager.GetString("UnsupportedDeviceWindow_HideWarningCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can use all available Remote Device Manager Client as well<br />
        ///as Authenticated Software Distribution functions via this device. Settings or files uploaded can be<br />
        ///applied on any supported device..
        /// </summary>
        public static string UnsupportedDeviceWindow_Label1 {
            get {
                return ResourceManager.GetString("UnsupportedDeviceWindow_Label1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The firmware file is the device specific part of the authenticated image. It is the update part used to go from version to version when the devices accepts smaller update files to save space and/or time.<br />
        ///For this purpose, you should not limit yourself to only upload a partial image, but upload the complete authenticated image..
        /// </summary>
        public static string UnsupportedDeviceWindow_Label2 {
            get {
                return ResourceManager.GetString("UnsupportedDeviceWindow_Label2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This should only be used if you need to upload partial firmware file to the ADM. A partial image cannot be used without its associated authenticated image. Using only a partial image will generate undesirable results..
        /// </summary>
        public static string UnsupportedDeviceWindow_Link {
            get {
                return ResourceManager.GetString("UnsupportedDeviceWindow_Link", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string UnsupportedDeviceWindow_OKButton {
            get {
                return ResourceManager.GetString("UnsupportedDeviceWindow_OKButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsupported Device.
        /// </summary>
        public static string UnsupportedDeviceWindow_Title {
            get {
                return ResourceManager.GetString("UnsupportedDeviceWindow_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Now.
        /// </summary>
        public static string UpdateNowMenu {
            get {
                return ResourceManager.GetString("UpdateNowMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remote Device Manager Client.
        /// </summary>
        public static string Updater_Caption {
            get {
                return ResourceManager.GetString("Updater_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Completed: update to default config..
        /// </summary>
        public static string Updater_CompletedDefaultConfig {
            get {
                return ResourceManager.GetString("Updater_CompletedDefaultConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Completed: update to user defined config..
        /// </summary>
        public static string Updater_CompletedUserConfig {
            get {
                return ResourceManager.GetString("Updater_CompletedUserConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connected to server..
        /// </summary>
        public static string Updater_Connected {
            get {
                return ResourceManager.GetString("Updater_Connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error: could not connect to server..
        /// </summary>
        public static string Updater_ConnectError {
            get {
                return ResourceManager.GetString("Updater_ConnectError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connecting to server....
        /// </summary>
        public static string Updater_ConnectingToServer {
            get {
                return ResourceManager.GetString("Updater_ConnectingToServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error: could not read all setting(s) from the device..
        /// </summary>
        public static string Updater_DeviceReadSettingsError {
            get {
                return ResourceManager.GetString("Updater_DeviceReadSettingsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error: updating to factory settings..
        /// </summary>
        public static string Updater_DeviceResetError {
            get {
                return ResourceManager.GetString("Updater_DeviceResetError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating to factory settings..
        /// </summary>
        public static string Updater_DeviceResetSuccessful {
            get {
                return ResourceManager.GetString("Updater_DeviceResetSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error(s) while updating..
        /// </summary>
        public static string Updater_DeviceUpdateError {
            get {
                return ResourceManager.GetString("Updater_DeviceUpdateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating successful..
        /// </summary>
        public static string Updater_DeviceUpdateSuccessful {
            get {
                return ResourceManager.GetString("Updater_DeviceUpdateSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connecting to DPM...
        /// </summary>
        public static string Updater_DPMFirmwareUpgradeBegin {
            get {
                return ResourceManager.GetString("Updater_DPMFirmwareUpgradeBegin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm firmware upload was aborted due to an error...
        /// </summary>
        public static string Updater_DPMFirmwareUpgradeError {
            get {
                return ResourceManager.GetString("Updater_DPMFirmwareUpgradeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware upgrade process has started for one or more Dock..
        /// </summary>
        public static string Updater_DPMFirmwareUpgradeSuccessful {
            get {
                return ResourceManager.GetString("Updater_DPMFirmwareUpgradeSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remote Device Manager Client: Error..
        /// </summary>
        public static string Updater_Error {
            get {
                return ResourceManager.GetString("Updater_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error..
        /// </summary>
        public static string Updater_Error_Limit {
            get {
                return ResourceManager.GetString("Updater_Error_Limit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error(s) while extracting firmware to device..
        /// </summary>
        public static string Updater_FirmwareUpdateError {
            get {
                return ResourceManager.GetString("Updater_FirmwareUpdateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting firmware to device was successful..
        /// </summary>
        public static string Updater_FirmwareUpdateSuccesful {
            get {
                return ResourceManager.GetString("Updater_FirmwareUpdateSuccesful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remote Device Manager Client: Firmware Update Confirmation..
        /// </summary>
        public static string Updater_FirmwareUpgradeWindowTitle {
            get {
                return ResourceManager.GetString("Updater_FirmwareUpgradeWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connect to {SERVER}:{PORT} ?
        ///Please confirm that you want to continue.
        ///The firmware file {FILE},
        ///of type {TYPE}, will be uploaded to the Authenticated Device Manager (ADM)..
        /// </summary>
        public static string Updater_FirmwareUploadWindow_Message {
            get {
                return ResourceManager.GetString("Updater_FirmwareUploadWindow_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning: the ADM wireless module will need to be updated when connected to your SM3 Device..
        /// </summary>
        public static string Updater_FirmwareUploadWindow_SM3Warning {
            get {
                return ResourceManager.GetString("Updater_FirmwareUploadWindow_SM3Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning: the ADM wireless module will need to be updated when connected to your SMA Device..
        /// </summary>
        public static string Updater_FirmwareUploadWindow_SMAWarning {
            get {
                return ResourceManager.GetString("Updater_FirmwareUploadWindow_SMAWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning: the ADM wireless module will need to be updated when connected to your SMP2.2 via an AirBridge..
        /// </summary>
        public static string Updater_FirmwareUploadWindow_SMPA_SO_ViaAirBridge_Warning {
            get {
                return ResourceManager.GetString("Updater_FirmwareUploadWindow_SMPA_SO_ViaAirBridge_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning: the ADM wireless module will need to be updated when connected to your SMP2.2 via a Dock..
        /// </summary>
        public static string Updater_FirmwareUploadWindow_SMPA_SO_ViaDock_Warning {
            get {
                return ResourceManager.GetString("Updater_FirmwareUploadWindow_SMPA_SO_ViaDock_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Completed: update to default footcontrol config.
        /// </summary>
        public static string Updater_FootControl_CompletedDefaultConfig {
            get {
                return ResourceManager.GetString("Updater_FootControl_CompletedDefaultConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Completed: update to user defined footcontrol config.
        /// </summary>
        public static string Updater_FootControl_CompletedUserConfig {
            get {
                return ResourceManager.GetString("Updater_FootControl_CompletedUserConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No footcontrol configuration found.
        /// </summary>
        public static string Updater_FootControl_NoConfig {
            get {
                return ResourceManager.GetString("Updater_FootControl_NoConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No device configuration for footcontrol found.
        /// </summary>
        public static string Updater_FootControl_NoDeviceConfig {
            get {
                return ResourceManager.GetString("Updater_FootControl_NoDeviceConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device listening on port.
        /// </summary>
        public static string Updater_LFHDevice {
            get {
                return ResourceManager.GetString("Updater_LFHDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device listening on serial port.
        /// </summary>
        public static string Updater_LFHSerialDevice {
            get {
                return ResourceManager.GetString("Updater_LFHSerialDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WARNING: Before continuing, be carefull pressing a USER key is required on the device. Do not wait too long otherwise the upgrade operation will be aborted. It is recommended that you first end voice recognition on your device..
        /// </summary>
        public static string Updater_Message_ConfirmFirmwareUpgrade_SM3 {
            get {
                return ResourceManager.GetString("Updater_Message_ConfirmFirmwareUpgrade_SM3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WARNING: Before continuing, be carefull pressing a USER key is required on the device. Do not wait too long otherwise the upgrade operation will be aborted. It is recommended that you first end voice recognition on your device..
        /// </summary>
        public static string Updater_Message_ConfirmFirmwareUpgrade_SMA {
            get {
                return ResourceManager.GetString("Updater_Message_ConfirmFirmwareUpgrade_SMA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WARNING: Before continuing, be carefull pressing a USER key is required on the device. To do so, switch to main menu on your device. Do not wait too long otherwise the upgrade operation will be aborted. If the device is connected to an AirBridge, you must use the USER key of the device. In this situation, the user key of the AirBridge cannot be used..
        /// </summary>
        public static string Updater_Message_ConfirmFirmwareUpgrade_SMPA_SO_ViaAirBridge {
            get {
                return ResourceManager.GetString("Updater_Message_ConfirmFirmwareUpgrade_SMPA_SO_ViaAirBridge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WARNING: Before continuing, be carefull pressing a USER key is required on the device. Do not wait too long otherwise the upgrade operation will be aborted. If the device is connected to a Dock, you must use the USER key of the device if the device is powered on. Otherwise, you must use the USER key of the Dock..
        /// </summary>
        public static string Updater_Message_ConfirmFirmwareUpgrade_SMPA_SO_ViaDock {
            get {
                return ResourceManager.GetString("Updater_Message_ConfirmFirmwareUpgrade_SMPA_SO_ViaDock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are about to reset all settings of the selected device(s) to factory setting. Are you sure you want to continue?.
        /// </summary>
        public static string Updater_Message_ConfirmResetToFactoryDefault {
            get {
                return ResourceManager.GetString("Updater_Message_ConfirmResetToFactoryDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm firmware upload was aborted due to an error.
        ///A USER language key must be pressed at the same time as the POWER key at power-ON..
        /// </summary>
        public static string Updater_Message_FirmwareUpgradeEarlyError_SM3 {
            get {
                return ResourceManager.GetString("Updater_Message_FirmwareUpgradeEarlyError_SM3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm firmware upload was aborted due to an error.
        ///The user key must be pressed at the same time as the POWER key at power-ON..
        /// </summary>
        public static string Updater_Message_FirmwareUpgradeEarlyError_SMA {
            get {
                return ResourceManager.GetString("Updater_Message_FirmwareUpgradeEarlyError_SMA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New device attached, Editing OrgUnit/TemplateDevice settings disabled..
        /// </summary>
        public static string Updater_NewDevice {
            get {
                return ResourceManager.GetString("Updater_NewDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No configuration found for device.
        /// </summary>
        public static string Updater_NoConfig {
            get {
                return ResourceManager.GetString("Updater_NoConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No device configuration for device found.
        /// </summary>
        public static string Updater_NoDeviceConfig {
            get {
                return ResourceManager.GetString("Updater_NoDeviceConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No factory setting found.
        /// </summary>
        public static string Updater_NoFactorySettingsFound {
            get {
                return ResourceManager.GetString("Updater_NoFactorySettingsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connecting to device....
        /// </summary>
        public static string Updater_SMFirmwareUpgradeBegin {
            get {
                return ResourceManager.GetString("Updater_SMFirmwareUpgradeBegin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suppress Connection Messages.
        /// </summary>
        public static string Updater_SupressConnectionMessagesMenu {
            get {
                return ResourceManager.GetString("Updater_SupressConnectionMessagesMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating SpeechAir on USB device....
        /// </summary>
        public static string Updater_UpdatingSpeechAir {
            get {
                return ResourceManager.GetString("Updater_UpdatingSpeechAir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating SpeechAir on USB device is ongoing..
        /// </summary>
        public static string Updater_UpdatingSpeechAirMessage {
            get {
                return ResourceManager.GetString("Updater_UpdatingSpeechAirMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remote Device Manager Client.
        /// </summary>
        public static string UpdaterCaption {
            get {
                return ResourceManager.GetString("UpdaterCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        public static System.Drawing.Icon UpdaterClient_16x16 {
            get {
                object obj = ResourceManager.GetObject("UpdaterClient_16x16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        public static System.Drawing.Icon UpdaterClientIcon {
            get {
                object obj = ResourceManager.GetObject("UpdaterClientIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Known Value.
        /// </summary>
        public static string ViewConfig_LastKnownValue {
            get {
                return ResourceManager.GetString("ViewConfig.LastKnownValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Value.
        /// </summary>
        public static string ViewConfig_NewValue {
            get {
                return ResourceManager.GetString("ViewConfig.NewValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overwrite.
        /// </summary>
        public static string ViewConfig_Overwrite {
            get {
                return ResourceManager.GetString("ViewConfig.Overwrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setting Name.
        /// </summary>
        public static string ViewConfig_SettingName {
            get {
                return ResourceManager.GetString("ViewConfig.SettingName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not authenticated user..
        /// </summary>
        public static string WebService_SecureModeAccess_NoAuthenticatedUser {
            get {
                return ResourceManager.GetString("WebService_SecureModeAccess_NoAuthenticatedUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient user.
        ///Authentication for service {0} was carried out as user {1}, but resource could only be retrieved {2} authentication..
        /// </summary>
        public static string WebService_SecureModeAccess_NoPermission {
            get {
                return ResourceManager.GetString("WebService_SecureModeAccess_NoPermission", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SMPII Wireless upgrade through backward compatible CIS.
        /// </summary>
        public static string WirelessCombinedFirmwareFormat {
            get {
                return ResourceManager.GetString("WirelessCombinedFirmwareFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete this network?.
        /// </summary>
        public static string WLANConfigurationPage_DeleteWLANConfirmation {
            get {
                return ResourceManager.GetString("WLANConfigurationPage_DeleteWLANConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proxy Mode.
        /// </summary>
        public static string WLANConfigurationPage_ProxyModeColumn {
            get {
                return ResourceManager.GetString("WLANConfigurationPage_ProxyModeColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security Mode.
        /// </summary>
        public static string WLANConfigurationPage_SecurityModeColumn {
            get {
                return ResourceManager.GetString("WLANConfigurationPage_SecurityModeColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network (SSID).
        /// </summary>
        public static string WLANConfigurationPage_SSIDColumn {
            get {
                return ResourceManager.GetString("WLANConfigurationPage_SSIDColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string WLANEditorWindow_CancelButton {
            get {
                return ResourceManager.GetString("WLANEditorWindow_CancelButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string WLANEditorWindow_OKButton {
            get {
                return ResourceManager.GetString("WLANEditorWindow_OKButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password:.
        /// </summary>
        public static string WLANEditorWindow_Password {
            get {
                return ResourceManager.GetString("WLANEditorWindow_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bypass in case of local address.
        /// </summary>
        public static string WLANEditorWindow_ProxyByPass {
            get {
                return ResourceManager.GetString("WLANEditorWindow_ProxyByPass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proxy Server.
        /// </summary>
        public static string WLANEditorWindow_ProxyGroup {
            get {
                return ResourceManager.GetString("WLANEditorWindow_ProxyGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proxy Mode:.
        /// </summary>
        public static string WLANEditorWindow_ProxyMode {
            get {
                return ResourceManager.GetString("WLANEditorWindow_ProxyMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port:.
        /// </summary>
        public static string WLANEditorWindow_ProxyPort {
            get {
                return ResourceManager.GetString("WLANEditorWindow_ProxyPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The proxy server port must be in the range 0 - 65535..
        /// </summary>
        public static string WLANEditorWindow_ProxyPortError {
            get {
                return ResourceManager.GetString("WLANEditorWindow_ProxyPortError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Address:.
        /// </summary>
        public static string WLANEditorWindow_ProxyServerAddress {
            get {
                return ResourceManager.GetString("WLANEditorWindow_ProxyServerAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security.
        /// </summary>
        public static string WLANEditorWindow_SecurityGroup {
            get {
                return ResourceManager.GetString("WLANEditorWindow_SecurityGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security Mode:.
        /// </summary>
        public static string WLANEditorWindow_SecurityMode {
            get {
                return ResourceManager.GetString("WLANEditorWindow_SecurityMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network Name (SSID):.
        /// </summary>
        public static string WLANEditorWindow_SSID {
            get {
                return ResourceManager.GetString("WLANEditorWindow_SSID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must enter a SSID..
        /// </summary>
        public static string WLANEditorWindow_SSIDError {
            get {
                return ResourceManager.GetString("WLANEditorWindow_SSIDError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wi-Fi Network.
        /// </summary>
        public static string WLANEditorWindow_Title {
            get {
                return ResourceManager.GetString("WLANEditorWindow_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The SSID must be unique..
        /// </summary>
        public static string WLANEditorWindow_UniqeSSIDError {
            get {
                return ResourceManager.GetString("WLANEditorWindow_UniqeSSIDError", resourceCulture);
            }
        }
    }
}
