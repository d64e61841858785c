namespace GALNENIA.RemoteDeviceManagement.Common {
    public partial class Res {

        public static string ManagementConsole_ChangeLoginAssignmentModeWindow_WarningLabel {
            get {
                return ResourceManager.GetString("ManagementConsole_ChangeLoginAssignmentModeWindow_WarningLabel", resourceCulture);
            }
        }
        
        public static string ManagementConsole_CheckNumberOfDevices_CurrentNumberOfDevices {
            get {
                return ResourceManager.GetString("ManagementConsole_CheckNumberOfDevices_CurrentNumberOfDevices", resourceCulture);
            }
        }
        
        public static string ManagementConsole_CheckNumberOfDevices_DeviceLimit {
            get {
                return ResourceManager.GetString("ManagementConsole_CheckNumberOfDevices_DeviceLimit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_CheckNumberOfDevices_Unlimited {
            get {
                return ResourceManager.GetString("ManagementConsole_CheckNumberOfDevices_Unlimited", resourceCulture);
            }
        }
        
        public static string ManagementConsole_CheckNumberOfDevicesWindow_Title {
            get {
                return ResourceManager.GetString("ManagementConsole_CheckNumberOfDevicesWindow_Title", resourceCulture);
            }
        }

        public static string ManagementConsole_ConfigurationColumn_Comment {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationColumn_Comment", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationColumn_DeviceType {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationColumn_DeviceType", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationColumn_FirmwareVersion {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationColumn_FirmwareVersion", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationColumn_Id {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationColumn_Id", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationColumn_LastModified {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationColumn_LastModified", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationColumn_LFH {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationColumn_LFH", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationColumn_Login {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationColumn_Login", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationColumn_OrganizationalUnit {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationColumn_OrganizationalUnit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationColumn_Serial {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationColumn_Serial", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationColumn_Status {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationColumn_Status", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationColumn_UpdateStatus {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationColumn_UpdateStatus", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationLimitReached_Title {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationLimitReached_Title", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationLimitReachedWindow_ContactText {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationLimitReachedWindow_ContactText", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationLimitReachedWindow_ErrorText {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationLimitReachedWindow_ErrorText", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationLimitReachedWindow_Title {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationLimitReachedWindow_Title", resourceCulture);
            }
        }

        public static string ManagementConsole_ConfigurationPage_3Pedal_FootControl {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_3Pedal_FootControl", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_4Pedal_FootControl {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_4Pedal_FootControl", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_AddDevice {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_AddDevice", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_AddDeviceEllipse {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_AddDeviceEllipse", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_AddDeviceGroup {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_AddDeviceGroup", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_AddOrganizationalUnit {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_AddOrganizationalUnit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Applications_InlineHelp {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Applications_InlineHelp", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_ConfigList_InlineHelp {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_ConfigList_InlineHelp", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_ConfigStateConfirmed {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_ConfigStateConfirmed", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_ConfigStateNew {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_ConfigStateNew", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_CreateTemplateFromGroupConfig {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_CreateTemplateFromGroupConfig", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_CreateTemplateFromGroupConfig_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_CreateTemplateFromGroupConfig_Tooltip", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_DeleteDeviceConfiguration {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_DeleteDeviceConfiguration", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_DeleteDeviceGroup {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_DeleteDeviceGroup", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_DeleteOrgUnit {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_DeleteOrgUnit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_DeviceConfigTabHeader {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_DeviceConfigTabHeader", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_DeviceListTabHeader {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_DeviceListTabHeader", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_EditDeviceConfiguration {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_EditDeviceConfiguration", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_EditDeviceGroupSettings {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_EditDeviceGroupSettings", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_ExportExtensionFilter {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_ExportExtensionFilter", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_FilterTree_AllConfigurations_InlineHelp {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_FilterTree_AllConfigurations_InlineHelp", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_FilterTree_CustomFilter_InlineHelp {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_FilterTree_CustomFilter_InlineHelp", resourceCulture);
            }
        }

        public static string ManagementConsole_ConfigurationPage_Frmware_InlineHelp {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Frmware_InlineHelp", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Frmware_InlineHelp_V37 {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Frmware_InlineHelp_V37", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_GroupConfigTabHeader {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_GroupConfigTabHeader", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Images_InlineHelp {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Images_InlineHelp", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_MoveToOrganizationalUnit {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_MoveToOrganizationalUnit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_MoveToOrganizationalUnit_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_MoveToOrganizationalUnit_Tooltip", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_MoveToOrganizationalUnit1 {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_MoveToOrganizationalUnit1", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_NewDevices {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_NewDevices", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_OrgUnitSetupAuthorPINLinking {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_OrgUnitSetupAuthorPINLinking", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_OrgUnitSetupAuthorPINLinking_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_OrgUnitSetupAuthorPINLinking_Tooltip", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_RenameOrgUnit {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_RenameOrgUnit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplateConfigurationPage {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplateConfigurationPage", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplateConfigurationPage_InlineHelp {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplateConfigurationPage_InlineHelp", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplateConfigurationPage_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplateConfigurationPage_Tooltip", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplateListPage {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplateListPage", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplateListPage_CommentHeader {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplateListPage_CommentHeader", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplateListPage_DeviceTypeNameHeader {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplateListPage_DeviceTypeNameHeader", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplateListPage_InlineHelp {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplateListPage_InlineHelp", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplateListPage_LastModifiedHeader {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplateListPage_LastModifiedHeader", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplateListPage_LFHHeader {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplateListPage_LFHHeader", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplateListPage_NameHeader {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplateListPage_NameHeader", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplateListPage_ToolbarAdd {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplateListPage_ToolbarAdd", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplateListPage_ToolbarAdd_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplateListPage_ToolbarAdd_Tooltip", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplateListPage_ToolbarDelete {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplateListPage_ToolbarDelete", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplateListPage_ToolbarDelete_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplateListPage_ToolbarDelete_Tooltip", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplateListPage_ToolbarEdit {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplateListPage_ToolbarEdit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplateListPage_ToolbarEdit_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplateListPage_ToolbarEdit_Tooltip", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplateListPage_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplateListPage_Tooltip", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Templates_AddMenu {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Templates_AddMenu", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Templates_Category_DPM3 {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Templates_Category_DPM3", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Templates_Category_DPM4 {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Templates_Category_DPM4", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Templates_Category_Footcontrol {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Templates_Category_Footcontrol", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Templates_Category_PDRAndroid {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Templates_Category_PDRAndroid", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Templates_Category_SpeechAir {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Templates_Category_SpeechAir", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Templates_Category_SpeechMike2 {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Templates_Category_SpeechMike2", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Templates_Category_SpeechMike3 {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Templates_Category_SpeechMike3", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Templates_Category_SpeechMikeAir {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Templates_Category_SpeechMikeAir", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Templates_Category_SpeechMikePremium {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Templates_Category_SpeechMikePremium", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Templates_Category_SpeechMikePremiumAir {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Templates_Category_SpeechMikePremiumAir", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Templates_Category_SpeechMikePremiumII {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Templates_Category_SpeechMikePremiumII", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Templates_Category_SpeechOne {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Templates_Category_SpeechOne", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Templates_DeleteMenu {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Templates_DeleteMenu", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Templates_EditMenu {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Templates_EditMenu", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Templates_TreeRoot {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Templates_TreeRoot", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TemplatesPageHeader {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TemplatesPageHeader", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Toolbar_Add {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Toolbar_Add", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Toolbar_Delete {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Toolbar_Delete", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Toolbar_Edit {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Toolbar_Edit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Toolbar_Export {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Toolbar_Export", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Toolbar_MoveToOrganizationalUnit {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Toolbar_MoveToOrganizationalUnit", resourceCulture);
            }
        }

        public static string ManagementConsole_ConfigurationPage_Tooltip_Add {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Tooltip_Add", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Tooltip_AddDevice {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Tooltip_AddDevice", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Tooltip_AddDeviceEllipse {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Tooltip_AddDeviceEllipse", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Tooltip_AddDeviceGroup {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Tooltip_AddDeviceGroup", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Tooltip_AddOrganizationalUnit {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Tooltip_AddOrganizationalUnit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Tooltip_ConfigListTab {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Tooltip_ConfigListTab", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Tooltip_Delete {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Tooltip_Delete", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Tooltip_DeleteDeviceConfiguration {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Tooltip_DeleteDeviceConfiguration", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Tooltip_DeleteDeviceGroup {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Tooltip_DeleteDeviceGroup", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Tooltip_DeleteOrgUnit {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Tooltip_DeleteOrgUnit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Tooltip_Edit {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Tooltip_Edit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Tooltip_EditDeviceConfiguration {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Tooltip_EditDeviceConfiguration", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Tooltip_EditDeviceGroupSettings {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Tooltip_EditDeviceGroupSettings", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Tooltip_Export {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Tooltip_Export", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Tooltip_MoveToOrganizationalUnit {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Tooltip_MoveToOrganizationalUnit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Tooltip_RenameOrgUnit {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Tooltip_RenameOrgUnit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_Tooltip_ViewConfigTab {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_Tooltip_ViewConfigTab", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_TreeRoot {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_TreeRoot", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_UnassignedDevices {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_UnassignedDevices", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_UpdateStatusFailed {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_UpdateStatusFailed", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_UpdateStatusSuccessful {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_UpdateStatusSuccessful", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_ViewConfig_InlineHelp {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_ViewConfig_InlineHelp", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConfigurationPage_WLANs_InlineHelp {
            get {
                return ResourceManager.GetString("ManagementConsole_ConfigurationPage_WLANs_InlineHelp", resourceCulture);
            }
        }

        public static string ManagementConsole_ConnectToServerWindow_ServerAddress {
            get {
                return ResourceManager.GetString("ManagementConsole_ConnectToServerWindow_ServerAddress", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConnectToServerWindow_ServerPort {
            get {
                return ResourceManager.GetString("ManagementConsole_ConnectToServerWindow_ServerPort", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ConnectToServerWindow_Title {
            get {
                return ResourceManager.GetString("ManagementConsole_ConnectToServerWindow_Title", resourceCulture);
            }
        }

        public static string ManagementConsole_DatabaseOptionsWindow_ADKeyword1Mode_Description {
            get {
                return ResourceManager.GetString("ManagementConsole_DatabaseOptionsWindow_ADKeyword1Mode_Description", resourceCulture);
            }
        }
        
        public static string ManagementConsole_DatabaseOptionsWindow_ADKeyword1Mode_FriendlyNameRadio {
            get {
                return ResourceManager.GetString("ManagementConsole_DatabaseOptionsWindow_ADKeyword1Mode_FriendlyNameRadio", resourceCulture);
            }
        }
        
        public static string ManagementConsole_DatabaseOptionsWindow_ADKeyword1Mode_Group {
            get {
                return ResourceManager.GetString("ManagementConsole_DatabaseOptionsWindow_ADKeyword1Mode_Group", resourceCulture);
            }
        }
        
        public static string ManagementConsole_DatabaseOptionsWindow_ADKeyword1Mode_LogonNameRadio {
            get {
                return ResourceManager.GetString("ManagementConsole_DatabaseOptionsWindow_ADKeyword1Mode_LogonNameRadio", resourceCulture);
            }
        }
        
        public static string ManagementConsole_DatabaseOptionsWindow_ApplicationMode {
            get {
                return ResourceManager.GetString("ManagementConsole_DatabaseOptionsWindow_ApplicationMode", resourceCulture);
            }
        }
        
        public static string ManagementConsole_DatabaseOptionsWindow_EnterpriseMode {
            get {
                return ResourceManager.GetString("ManagementConsole_DatabaseOptionsWindow_EnterpriseMode", resourceCulture);
            }
        }
        
        public static string ManagementConsole_DatabaseOptionsWindow_ImmediateMode {
            get {
                return ResourceManager.GetString("ManagementConsole_DatabaseOptionsWindow_ImmediateMode", resourceCulture);
            }
        }
        
        public static string ManagementConsole_DatabaseOptionsWindow_Minutes {
            get {
                return ResourceManager.GetString("ManagementConsole_DatabaseOptionsWindow_Minutes", resourceCulture);
            }
        }
        
        public static string ManagementConsole_DatabaseOptionsWindow_RefreshInterval {
            get {
                return ResourceManager.GetString("ManagementConsole_DatabaseOptionsWindow_RefreshInterval", resourceCulture);
            }
        }
        
        public static string ManagementConsole_DatabaseOptionsWindow_SecureModeEnabledCheck {
            get {
                return ResourceManager.GetString("ManagementConsole_DatabaseOptionsWindow_SecureModeEnabledCheck", resourceCulture);
            }
        }
        
        public static string ManagementConsole_DatabaseOptionsWindow_SecureModeEnabledDescription {
            get {
                return ResourceManager.GetString("ManagementConsole_DatabaseOptionsWindow_SecureModeEnabledDescription", resourceCulture);
            }
        }
        
        public static string ManagementConsole_DatabaseOptionsWindow_SecureModeEnabledGroup {
            get {
                return ResourceManager.GetString("ManagementConsole_DatabaseOptionsWindow_SecureModeEnabledGroup", resourceCulture);
            }
        }
        
        public static string ManagementConsole_DatabaseOptionsWindow_Title {
            get {
                return ResourceManager.GetString("ManagementConsole_DatabaseOptionsWindow_Title", resourceCulture);
            }
        }
        
        public static string ManagementConsole_Default {
            get {
                return ResourceManager.GetString("ManagementConsole_Default", resourceCulture);
            }
        }
        
        public static string ManagementConsole_DeviceOptions_Tooltip_DistributedMode {
            get {
                return ResourceManager.GetString("ManagementConsole_DeviceOptions_Tooltip_DistributedMode", resourceCulture);
            }
        }
        
        public static string ManagementConsole_DeviceOptions_Tooltip_LocalMode {
            get {
                return ResourceManager.GetString("ManagementConsole_DeviceOptions_Tooltip_LocalMode", resourceCulture);
            }
        }

        public static string ManagementConsole_EditorWindow_ADUserLabel {
            get {
                return ResourceManager.GetString("ManagementConsole_EditorWindow_ADUserLabel", resourceCulture);
            }
        }
        
        public static string ManagementConsole_EditorWindow_ApplyTemplate {
            get {
                return ResourceManager.GetString("ManagementConsole_EditorWindow_ApplyTemplate", resourceCulture);
            }
        }
        
        public static string ManagementConsole_EditorWindow_Comment {
            get {
                return ResourceManager.GetString("ManagementConsole_EditorWindow_Comment", resourceCulture);
            }
        }
    }
}
