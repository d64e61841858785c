/*
 * Exposes localized display text as read-only static string properties on Res. Each property
 * returns the value stored under a key that matches its own name exactly. Every getter passes that
 * key and resourceCulture to ResourceManager.GetString, so culture fallback and the loading of
 * resource sets happen inside ResourceManager rather than here. No getter shares state with
 * another or depends on call order. The only shared inputs are ResourceManager and
 * resourceCulture, and both are read afresh on each access. Keys follow a
 * ManagementConsole_Window_Element pattern, and Tooltip variants are kept as separate entries.
 */
namespace GALNENIA.RemoteDeviceManagement.Common {
    public partial class Res {
        
        /// <summary>
        /// Reads the entry whose key is this property's exact name. The same two-argument GetString
        /// pattern repeats unchanged for every property below, so any change to how lookup works
        /// would have to be made in each getter.
        /// </summary>
        public static string ManagementConsole_EditorWindow_ErrorHeaderTooltip {
            get {
                // GetString tries resourceCulture first and then walks toward the neutral culture.
                // With resourceCulture set to de-AT, the key is sought in de-AT, then de, then the
                // neutral resources, and the first hit wins. If no culture holds the key, the call
                // returns null, so callers get null rather than an exception.
                return ResourceManager.GetString("ManagementConsole_EditorWindow_ErrorHeaderTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing is cached in this property. Each read performs a fresh lookup, so assigning a
        /// new resourceCulture takes effect on the very next access.
        /// </summary>
        public static string ManagementConsole_EditorWindow_InlineHelp {
            get {
                // When resourceCulture is null, ResourceManager uses the reading thread's
                // CurrentUICulture instead. The text then follows the UI culture of whichever
                // thread reads the property.
                return ResourceManager.GetString("ManagementConsole_EditorWindow_InlineHelp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key text LFH is kept exactly as it stands. The string literal, not the property
        /// name, is what binds to the stored value, so it must match the resource entry character
        /// for character.
        /// </summary>
        public static string ManagementConsole_EditorWindow_LFH {
            get {
                // Renaming only the property leaves lookup working. Editing only the literal
                // breaks it: a key with no entry makes GetString return null in every culture.
                return ResourceManager.GetString("ManagementConsole_EditorWindow_LFH", resourceCulture);
            }
        }
        
        /// <summary>
        /// There is no setter, so the displayed text can only be changed in the resource data. Code
        /// cannot override it at run time through this property.
        /// </summary>
        public static string ManagementConsole_EditorWindow_Login {
            get {
                // GetString throws InvalidOperationException if the entry under this key holds a
                // non-string object. A resource changed to an image or another type would
                // therefore fail when this property is read.
                return ResourceManager.GetString("ManagementConsole_EditorWindow_Login", resourceCulture);
            }
        }
        
        public static string ManagementConsole_EditorWindow_Name {
            get {
                // If no usable resource set can be located, not even the neutral one,
                // ResourceManager throws MissingManifestResourceException. That failure surfaces
                // on the first property read, whichever property it is.
                return ResourceManager.GetString("ManagementConsole_EditorWindow_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is separate from
        /// ManagementConsole_OrganizationalUnitNameInputWindow_OrgUnitLabel further down. The two
        /// are looked up independently, so translating one leaves the other unchanged.
        /// </summary>
        public static string ManagementConsole_EditorWindow_OrganizationalUnit {
            get {
                return ResourceManager.GetString("ManagementConsole_EditorWindow_OrganizationalUnit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Save and SaveAsTemplate are distinct keys even though one is a prefix of the other.
        /// GetString matches whole keys only, so a lookup for Save can never return the
        /// SaveAsTemplate text.
        /// </summary>
        public static string ManagementConsole_EditorWindow_Save {
            get {
                return ResourceManager.GetString("ManagementConsole_EditorWindow_Save", resourceCulture);
            }
        }
        
        public static string ManagementConsole_EditorWindow_SaveAsTemplate {
            get {
                return ResourceManager.GetString("ManagementConsole_EditorWindow_SaveAsTemplate", resourceCulture);
            }
        }
        
        public static string ManagementConsole_EditorWindow_Serial {
            get {
                return ResourceManager.GetString("ManagementConsole_EditorWindow_Serial", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each Title property belongs to one window, and there is no shared title key. Every
        /// window's title is therefore translated on its own.
        /// </summary>
        public static string ManagementConsole_EditorWindow_Title {
            get {
                return ResourceManager.GetString("ManagementConsole_EditorWindow_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key spells ToolTip with a capital second T, unlike the Tooltip spelling used by
        /// most other keys. ResourceManager compares keys case-sensitively unless its IgnoreCase is
        /// set, so the resource entry must keep this exact casing.
        /// </summary>
        public static string ManagementConsole_EditorWindow_ToolTip_InheritedGroupValue {
            get {
                return ResourceManager.GetString("ManagementConsole_EditorWindow_ToolTip_InheritedGroupValue", resourceCulture);
            }
        }
        
        /// <summary>
        /// Shares the EditorWindow_ToolTip_ segment with the key above, so both entries need the
        /// same capitalization in the resource data for the lookup to hit.
        /// </summary>
        public static string ManagementConsole_EditorWindow_ToolTip_LastKnownValue {
            get {
                return ResourceManager.GetString("ManagementConsole_EditorWindow_ToolTip_LastKnownValue", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four EnableADSynchronizationWindow keys form one window's set of texts. Adding a
        /// control to that window means adding both a property here and an entry with the identical
        /// key in the resource data.
        /// </summary>
        public static string ManagementConsole_EnableADSynchronizationWindow_ConfirmCheck {
            get {
                return ResourceManager.GetString("ManagementConsole_EnableADSynchronizationWindow_ConfirmCheck", resourceCulture);
            }
        }
        
        public static string ManagementConsole_EnableADSynchronizationWindow_NextButton {
            get {
                return ResourceManager.GetString("ManagementConsole_EnableADSynchronizationWindow_NextButton", resourceCulture);
            }
        }
        
        public static string ManagementConsole_EnableADSynchronizationWindow_Title {
            get {
                return ResourceManager.GetString("ManagementConsole_EnableADSynchronizationWindow_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The string comes back verbatim. If the stored text holds placeholders or line breaks,
        /// turning them into final output is left to the caller.
        /// </summary>
        public static string ManagementConsole_EnableADSynchronizationWindow_WarningLabel {
            get {
                return ResourceManager.GetString("ManagementConsole_EnableADSynchronizationWindow_WarningLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// The EnterpriseLicensingWindow keys run from CancelButton to Unlicensed in sorted order.
        /// The whole class lists keys alphabetically, ignoring case, with an underscore sorting
        /// before letters; that is why RegistrationKey_Invalid comes before
        /// RegistrationKeyInputWindow_RegistrationKey.
        /// </summary>
        public static string ManagementConsole_EnterpriseLicensingWindow_CancelButton {
            get {
                return ResourceManager.GetString("ManagementConsole_EnterpriseLicensingWindow_CancelButton", resourceCulture);
            }
        }
        
        public static string ManagementConsole_EnterpriseLicensingWindow_CurrentModeLabel {
            get {
                return ResourceManager.GetString("ManagementConsole_EnterpriseLicensingWindow_CurrentModeLabel", resourceCulture);
            }
        }
        
        public static string ManagementConsole_EnterpriseLicensingWindow_DefaultButton {
            get {
                return ResourceManager.GetString("ManagementConsole_EnterpriseLicensingWindow_DefaultButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// Demo, Licensed and Unlicensed are three separate keys. Choosing which one to show does
        /// not happen here; each getter returns only its own text.
        /// </summary>
        public static string ManagementConsole_EnterpriseLicensingWindow_Demo {
            get {
                return ResourceManager.GetString("ManagementConsole_EnterpriseLicensingWindow_Demo", resourceCulture);
            }
        }
        
        public static string ManagementConsole_EnterpriseLicensingWindow_ErrorLabel {
            get {
                return ResourceManager.GetString("ManagementConsole_EnterpriseLicensingWindow_ErrorLabel", resourceCulture);
            }
        }
        
        public static string ManagementConsole_EnterpriseLicensingWindow_Licensed {
            get {
                return ResourceManager.GetString("ManagementConsole_EnterpriseLicensingWindow_Licensed", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read repeats the GetString call. After the first load of a culture's resource set,
        /// ResourceManager keeps that set, so later reads do not reload it.
        /// </summary>
        public static string ManagementConsole_EnterpriseLicensingWindow_PleaseWaitText {
            get {
                return ResourceManager.GetString("ManagementConsole_EnterpriseLicensingWindow_PleaseWaitText", resourceCulture);
            }
        }
        
        public static string ManagementConsole_EnterpriseLicensingWindow_SaveButton {
            get {
                return ResourceManager.GetString("ManagementConsole_EnterpriseLicensingWindow_SaveButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// ServerAddressEmptyError and ServerPortParseError only supply message text. No address or
        /// port is checked by these getters.
        /// </summary>
        public static string ManagementConsole_EnterpriseLicensingWindow_ServerAddressEmptyError {
            get {
                return ResourceManager.GetString("ManagementConsole_EnterpriseLicensingWindow_ServerAddressEmptyError", resourceCulture);
            }
        }
        
        public static string ManagementConsole_EnterpriseLicensingWindow_ServerAddressLabel {
            get {
                return ResourceManager.GetString("ManagementConsole_EnterpriseLicensingWindow_ServerAddressLabel", resourceCulture);
            }
        }
        
        public static string ManagementConsole_EnterpriseLicensingWindow_ServerPortLabel {
            get {
                return ResourceManager.GetString("ManagementConsole_EnterpriseLicensingWindow_ServerPortLabel", resourceCulture);
            }
        }
        
        public static string ManagementConsole_EnterpriseLicensingWindow_ServerPortParseError {
            get {
                return ResourceManager.GetString("ManagementConsole_EnterpriseLicensingWindow_ServerPortParseError", resourceCulture);
            }
        }
        
        public static string ManagementConsole_EnterpriseLicensingWindow_Title {
            get {
                return ResourceManager.GetString("ManagementConsole_EnterpriseLicensingWindow_Title", resourceCulture);
            }
        }
        
        public static string ManagementConsole_EnterpriseLicensingWindow_Unlicensed {
            get {
                return ResourceManager.GetString("ManagementConsole_EnterpriseLicensingWindow_Unlicensed", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Error_ keys carry an Error segment instead of a window name, so the key itself does
        /// not tie a message to any one window. Changing a message's wording changes it for every
        /// reader of that property.
        /// </summary>
        public static string ManagementConsole_Error_CouldNotAddOrgUnit {
            get {
                return ResourceManager.GetString("ManagementConsole_Error_CouldNotAddOrgUnit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_Error_CouldNotBuildConfigTree {
            get {
                return ResourceManager.GetString("ManagementConsole_Error_CouldNotBuildConfigTree", resourceCulture);
            }
        }
        
        public static string ManagementConsole_Error_CouldNotDeleteOrgUnit {
            get {
                return ResourceManager.GetString("ManagementConsole_Error_CouldNotDeleteOrgUnit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_Error_CouldNotGetConfigList {
            get {
                return ResourceManager.GetString("ManagementConsole_Error_CouldNotGetConfigList", resourceCulture);
            }
        }
        
        public static string ManagementConsole_Error_CouldNotReadIntroductionDocument {
            get {
                return ResourceManager.GetString("ManagementConsole_Error_CouldNotReadIntroductionDocument", resourceCulture);
            }
        }
        
        public static string ManagementConsole_Error_CouldNotReadTroubleShooterDocument {
            get {
                return ResourceManager.GetString("ManagementConsole_Error_CouldNotReadTroubleShooterDocument", resourceCulture);
            }
        }
        
        public static string ManagementConsole_Error_CouldNotRenameOrgUnit {
            get {
                return ResourceManager.GetString("ManagementConsole_Error_CouldNotRenameOrgUnit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_Error_CouldNotSaveFile {
            get {
                return ResourceManager.GetString("ManagementConsole_Error_CouldNotSaveFile", resourceCulture);
            }
        }
        
        public static string ManagementConsole_Error_DeviceGroupNotEmpty {
            get {
                return ResourceManager.GetString("ManagementConsole_Error_DeviceGroupNotEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        /// OrgUnitAlreadyExists and OrgUnitNotEmpty are fetched like every other key. The
        /// conditions they name are not tested by these getters.
        /// </summary>
        public static string ManagementConsole_Error_OrgUnitAlreadyExists {
            get {
                return ResourceManager.GetString("ManagementConsole_Error_OrgUnitAlreadyExists", resourceCulture);
            }
        }
        
        public static string ManagementConsole_Error_OrgUnitNotEmpty {
            get {
                return ResourceManager.GetString("ManagementConsole_Error_OrgUnitNotEmpty", resourceCulture);
            }
        }
        
        public static string ManagementConsole_Error_SpecifyServer {
            get {
                return ResourceManager.GetString("ManagementConsole_Error_SpecifyServer", resourceCulture);
            }
        }
        
        /// <summary>
        /// FirmwareFilesPage and FirmwareListPage are different key prefixes. A translation entered
        /// under one page's key is never found through the other page's property.
        /// </summary>
        public static string ManagementConsole_FirmwareFilesPage_Toolbar_SetToAll {
            get {
                return ResourceManager.GetString("ManagementConsole_FirmwareFilesPage_Toolbar_SetToAll", resourceCulture);
            }
        }
        
        public static string ManagementConsole_FirmwareFilesPage_Tooltip_Add {
            get {
                return ResourceManager.GetString("ManagementConsole_FirmwareFilesPage_Tooltip_Add", resourceCulture);
            }
        }
        
        public static string ManagementConsole_FirmwareFilesPage_Tooltip_Delete {
            get {
                return ResourceManager.GetString("ManagementConsole_FirmwareFilesPage_Tooltip_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        /// Tooltip_SetToAllConfigurations and Toolbar_SetToAll are separate keys, so the toolbar
        /// caption and its tooltip can be localized independently.
        /// </summary>
        public static string ManagementConsole_FirmwareFilesPage_Tooltip_SetToAllConfigurations {
            get {
                return ResourceManager.GetString("ManagementConsole_FirmwareFilesPage_Tooltip_SetToAllConfigurations", resourceCulture);
            }
        }
        
        public static string ManagementConsole_FirmwareListPage_CompletedColumn {
            get {
                return ResourceManager.GetString("ManagementConsole_FirmwareListPage_CompletedColumn", resourceCulture);
            }
        }
        
        /// <summary>
        /// FirmwareListPage and ImageListPage each have their own LastChangeTimeColumn key. The
        /// identical suffix does not make them share a value, so both need a translation.
        /// </summary>
        public static string ManagementConsole_FirmwareListPage_LastChangeTimeColumn {
            get {
                return ResourceManager.GetString("ManagementConsole_FirmwareListPage_LastChangeTimeColumn", resourceCulture);
            }
        }
        
        public static string ManagementConsole_FirmwareListPage_OpenFilter {
            get {
                return ResourceManager.GetString("ManagementConsole_FirmwareListPage_OpenFilter", resourceCulture);
            }
        }
        
        public static string ManagementConsole_FirmwareListPage_OpenTitle {
            get {
                return ResourceManager.GetString("ManagementConsole_FirmwareListPage_OpenTitle", resourceCulture);
            }
        }
        
        public static string ManagementConsole_FirmwareListPage_OriginalNameColumn {
            get {
                return ResourceManager.GetString("ManagementConsole_FirmwareListPage_OriginalNameColumn", resourceCulture);
            }
        }
        
        public static string ManagementConsole_FirmwareListPage_VersionColumn {
            get {
                return ResourceManager.GetString("ManagementConsole_FirmwareListPage_VersionColumn", resourceCulture);
            }
        }
        
        /// <summary>
        /// HideHelp and ShowHelp are separate keys with no link between them. Switching between the
        /// two texts is up to the caller, and each read costs one lookup.
        /// </summary>
        public static string ManagementConsole_HideHelp {
            get {
                return ResourceManager.GetString("ManagementConsole_HideHelp", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ImageListPage_AddButton {
            get {
                return ResourceManager.GetString("ManagementConsole_ImageListPage_AddButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each _Tooltip key sits directly after its base key, as ImageListPage_AddButton is
        /// followed by ImageListPage_AddButton_Tooltip. A key that is a prefix of a longer key
        /// sorts first.
        /// </summary>
        public static string ManagementConsole_ImageListPage_AddButton_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_ImageListPage_AddButton_Tooltip", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ImageListPage_CompletedColumn {
            get {
                return ResourceManager.GetString("ManagementConsole_ImageListPage_CompletedColumn", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ImageListPage_DeleteButton {
            get {
                return ResourceManager.GetString("ManagementConsole_ImageListPage_DeleteButton", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ImageListPage_DeleteButton_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_ImageListPage_DeleteButton_Tooltip", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ImageListPage_IdColumn {
            get {
                return ResourceManager.GetString("ManagementConsole_ImageListPage_IdColumn", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ImageListPage_ImageTypeError {
            get {
                return ResourceManager.GetString("ManagementConsole_ImageListPage_ImageTypeError", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ImageListPage_LastChangeTimeColumn {
            get {
                return ResourceManager.GetString("ManagementConsole_ImageListPage_LastChangeTimeColumn", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ImageListPage_OpenFilter {
            get {
                return ResourceManager.GetString("ManagementConsole_ImageListPage_OpenFilter", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ImageListPage_OpenTitle {
            get {
                return ResourceManager.GetString("ManagementConsole_ImageListPage_OpenTitle", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ImageListPage_OriginalNameColumn {
            get {
                return ResourceManager.GetString("ManagementConsole_ImageListPage_OriginalNameColumn", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ImageListPage_PreviewButton {
            get {
                return ResourceManager.GetString("ManagementConsole_ImageListPage_PreviewButton", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ImageListPage_PreviewButton_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_ImageListPage_PreviewButton_Tooltip", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ImageListPage_SetToAllButton {
            get {
                return ResourceManager.GetString("ManagementConsole_ImageListPage_SetToAllButton", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ImageListPage_SetToAllButton_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_ImageListPage_SetToAllButton_Tooltip", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ImageListPage_TypeColumn {
            get {
                return ResourceManager.GetString("ManagementConsole_ImageListPage_TypeColumn", resourceCulture);
            }
        }
        
        /// <summary>
        /// Several KeywordListSettingWindow labels have a matching _Description key, each read
        /// through its own getter. Nothing here ensures both exist in every culture, so one can
        /// fall back to neutral text while its partner is translated.
        /// </summary>
        public static string ManagementConsole_KeywordListSettingWindow_Browse {
            get {
                return ResourceManager.GetString("ManagementConsole_KeywordListSettingWindow_Browse", resourceCulture);
            }
        }
        
        public static string ManagementConsole_KeywordListSettingWindow_ClearLinkingOnDevices {
            get {
                return ResourceManager.GetString("ManagementConsole_KeywordListSettingWindow_ClearLinkingOnDevices", resourceCulture);
            }
        }
        
        public static string ManagementConsole_KeywordListSettingWindow_ClearLinkingOnDevices_Description {
            get {
                return ResourceManager.GetString("ManagementConsole_KeywordListSettingWindow_ClearLinkingOnDevices_Description", resourceCulture);
            }
        }
        
        public static string ManagementConsole_KeywordListSettingWindow_DontChangeDevices {
            get {
                return ResourceManager.GetString("ManagementConsole_KeywordListSettingWindow_DontChangeDevices", resourceCulture);
            }
        }
        
        public static string ManagementConsole_KeywordListSettingWindow_DontChangeDevices_Description {
            get {
                return ResourceManager.GetString("ManagementConsole_KeywordListSettingWindow_DontChangeDevices_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// DPMVersionInfoLabel sorts after DontChangeDevices_Description because the ordering
        /// ignores case: "Do" comes before "DP" once both are compared in the same letter case.
        /// </summary>
        public static string ManagementConsole_KeywordListSettingWindow_DPMVersionInfoLabel {
            get {
                return ResourceManager.GetString("ManagementConsole_KeywordListSettingWindow_DPMVersionInfoLabel", resourceCulture);
            }
        }
        
        public static string ManagementConsole_KeywordListSettingWindow_Mode {
            get {
                return ResourceManager.GetString("ManagementConsole_KeywordListSettingWindow_Mode", resourceCulture);
            }
        }
        
        public static string ManagementConsole_KeywordListSettingWindow_Path {
            get {
                return ResourceManager.GetString("ManagementConsole_KeywordListSettingWindow_Path", resourceCulture);
            }
        }
        
        public static string ManagementConsole_KeywordListSettingWindow_SpecifiedAtOrgUnitLevel {
            get {
                return ResourceManager.GetString("ManagementConsole_KeywordListSettingWindow_SpecifiedAtOrgUnitLevel", resourceCulture);
            }
        }
        
        public static string ManagementConsole_KeywordListSettingWindow_SpecifiedAtOrgUnitLevel_Description {
            get {
                return ResourceManager.GetString("ManagementConsole_KeywordListSettingWindow_SpecifiedAtOrgUnitLevel_Description", resourceCulture);
            }
        }
        
        public static string ManagementConsole_KeywordListSettingWindow_Title {
            get {
                return ResourceManager.GetString("ManagementConsole_KeywordListSettingWindow_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// Being static, like every property here, it is read through the class name without an
        /// instance of Res.
        /// </summary>
        public static string ManagementConsole_MainWindow_Caption {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Caption", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_HelpMenu_About {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_HelpMenu_About", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_HelpMenu_ShowHelp {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_HelpMenu_ShowHelp", resourceCulture);
            }
        }
        
        /// <summary>
        /// MainWindow keys carry a further segment such as ServerMenu, TabControl, Toolbar or
        /// Tooltip. That segment is only part of the key text; ResourceManager treats each key as a
        /// single opaque string.
        /// </summary>
        public static string ManagementConsole_MainWindow_ServerMenu_ADImport {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_ServerMenu_ADImport", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_ServerMenu_ADImport_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_ServerMenu_ADImport_Tooltip", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_ServerMenu_ChangeLicenseServer {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_ServerMenu_ChangeLicenseServer", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_ServerMenu_CheckNumberOfDevices {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_ServerMenu_CheckNumberOfDevices", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_ServerMenu_ConnectToServer {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_ServerMenu_ConnectToServer", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_ServerMenu_DatabaseSettings {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_ServerMenu_DatabaseSettings", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_ServerMenu_LANAdapterSettings {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_ServerMenu_LANAdapterSettings", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_ServerMenu_LANAdapterSettings_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_ServerMenu_LANAdapterSettings_Tooltip", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_ServerMenu_LoginAssignmentMode {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_ServerMenu_LoginAssignmentMode", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_ServerMenu_LoginAssignmentMode_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_ServerMenu_LoginAssignmentMode_Tooltip", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_ServerMenu_Options {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_ServerMenu_Options", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key puts Tooltip before the element name (ServerMenu_Tooltip_ConnectToServer),
        /// while other menu tooltips put it after (ServerMenu_ADImport_Tooltip). Either form works
        /// as long as the resource entry matches the literal exactly.
        /// </summary>
        public static string ManagementConsole_MainWindow_ServerMenu_Tooltip_ConnectToServer {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_ServerMenu_Tooltip_ConnectToServer", resourceCulture);
            }
        }
        
        /// <summary>
        /// The TabControl keys supply only the text for each tab; the set of tabs is not defined
        /// here. Adding a tab's text needs a new property and a matching resource entry.
        /// </summary>
        public static string ManagementConsole_MainWindow_TabControl_AndroidAppList {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_TabControl_AndroidAppList", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_TabControl_Configuration {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_TabControl_Configuration", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_TabControl_FirmwareFiles {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_TabControl_FirmwareFiles", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_TabControl_ImageList {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_TabControl_ImageList", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_TabControl_Introduction {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_TabControl_Introduction", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_TabControl_Troubleshooter {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_TabControl_Troubleshooter", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_TabControl_WLANConfiguration {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_TabControl_WLANConfiguration", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Toolbar_AuthorPINLinkButton {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Toolbar_AuthorPINLinkButton", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Toolbar_AuthorPINLinkButton_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Toolbar_AuthorPINLinkButton_Tooltip", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Toolbar_Exit {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Toolbar_Exit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Toolbar_Help {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Toolbar_Help", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Toolbar_KeywordListButton {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Toolbar_KeywordListButton", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Toolbar_KeywordListButton_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Toolbar_KeywordListButton_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// Toolbar_Refresh and Tooltip_Refresh are read separately, and each read takes
        /// resourceCulture as it is at that moment. If the culture changes between the two reads,
        /// the caption and tooltip can come back in different languages.
        /// </summary>
        public static string ManagementConsole_MainWindow_Toolbar_Refresh {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Toolbar_Refresh", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Toolbar_Server {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Toolbar_Server", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MainWindow_Tooltip_ keys run from About to WLANConfiguration. Keeping new tooltip
        /// keys in this sorted run makes duplicates easy to spot, and C# rejects two properties
        /// with the same name in one class at compile time.
        /// </summary>
        public static string ManagementConsole_MainWindow_Tooltip_About {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Tooltip_About", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Tooltip_AndroidAppList {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Tooltip_AndroidAppList", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Tooltip_ChangeLicenseServer {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Tooltip_ChangeLicenseServer", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Tooltip_CheckNumberOfDevices {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Tooltip_CheckNumberOfDevices", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Tooltip_ConfigurationPage {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Tooltip_ConfigurationPage", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Tooltip_DatabaseSettings {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Tooltip_DatabaseSettings", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Tooltip_Exit {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Tooltip_Exit", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Tooltip_FirmwareFilesPage {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Tooltip_FirmwareFilesPage", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Tooltip_Help {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Tooltip_Help", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Tooltip_ImageList {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Tooltip_ImageList", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Tooltip_IntroductionPage {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Tooltip_IntroductionPage", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Tooltip_Options {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Tooltip_Options", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Tooltip_Refresh {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Tooltip_Refresh", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Tooltip_Server {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Tooltip_Server", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Tooltip_ShowHelp {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Tooltip_ShowHelp", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Tooltip_TroubleshooterPage {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Tooltip_TroubleshooterPage", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MainWindow_Tooltip_WLANConfiguration {
            get {
                return ResourceManager.GetString("ManagementConsole_MainWindow_Tooltip_WLANConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        /// MessageBoxTitle and ManagementConsole_OK have no window segment, so the key is not tied
        /// to any one window. Editing either text changes it for every reader of that property.
        /// </summary>
        public static string ManagementConsole_MessageBoxTitle {
            get {
                return ResourceManager.GetString("ManagementConsole_MessageBoxTitle", resourceCulture);
            }
        }
        
        public static string ManagementConsole_MoveToOrgUnitWindow_Title {
            get {
                return ResourceManager.GetString("ManagementConsole_MoveToOrgUnitWindow_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// NewEditorWindow_InlineHelp and EditorWindow_InlineHelp are unrelated keys despite the
        /// shared suffix. Lookup never falls back from one to the other.
        /// </summary>
        public static string ManagementConsole_NewEditorWindow_InlineHelp {
            get {
                return ResourceManager.GetString("ManagementConsole_NewEditorWindow_InlineHelp", resourceCulture);
            }
        }
        
        public static string ManagementConsole_OK {
            get {
                return ResourceManager.GetString("ManagementConsole_OK", resourceCulture);
            }
        }
        
        public static string ManagementConsole_OrganizationalUnitNameInputWindow_OrgUnitLabel {
            get {
                return ResourceManager.GetString("ManagementConsole_OrganizationalUnitNameInputWindow_OrgUnitLabel", resourceCulture);
            }
        }
        
        public static string ManagementConsole_OrganizationalUnitNameInputWindow_Title {
            get {
                return ResourceManager.GetString("ManagementConsole_OrganizationalUnitNameInputWindow_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// RegistrationKey_Invalid and RegistrationKey_Valid hold only the two result texts;
        /// deciding which one applies is not done here. If one key is missing from the data, only
        /// that property returns null.
        /// </summary>
        public static string ManagementConsole_RegistrationKey_Invalid {
            get {
                return ResourceManager.GetString("ManagementConsole_RegistrationKey_Invalid", resourceCulture);
            }
        }
        
        public static string ManagementConsole_RegistrationKey_Valid {
            get {
                return ResourceManager.GetString("ManagementConsole_RegistrationKey_Valid", resourceCulture);
            }
        }
        
        public static string ManagementConsole_RegistrationKeyInputWindow_RegistrationKey {
            get {
                return ResourceManager.GetString("ManagementConsole_RegistrationKeyInputWindow_RegistrationKey", resourceCulture);
            }
        }
        
        public static string ManagementConsole_RegistrationKeyNameInputWindow_Title {
            get {
                return ResourceManager.GetString("ManagementConsole_RegistrationKeyNameInputWindow_Title", resourceCulture);
            }
        }
        
        public static string ManagementConsole_ShowHelp {
            get {
                return ResourceManager.GetString("ManagementConsole_ShowHelp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three StatusInfo keys are ConnectedToServer, Connecting and NotConnected. No
        /// connection state is tracked here; each getter returns only its fixed text for the
        /// current culture.
        /// </summary>
        public static string ManagementConsole_StatusInfo_ConnectedToServer {
            get {
                return ResourceManager.GetString("ManagementConsole_StatusInfo_ConnectedToServer", resourceCulture);
            }
        }
        
        public static string ManagementConsole_StatusInfo_Connecting {
            get {
                return ResourceManager.GetString("ManagementConsole_StatusInfo_Connecting", resourceCulture);
            }
        }
        
        public static string ManagementConsole_StatusInfo_NotConnected {
            get {
                return ResourceManager.GetString("ManagementConsole_StatusInfo_NotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        /// TroubleShooterPage uses a capital S, while the two MainWindow keys spell it
        /// Troubleshooter. Each spelling must be reproduced exactly in the resource data, because
        /// lookup compares case.
        /// </summary>
        public static string ManagementConsole_TroubleShooterPage_Connect {
            get {
                return ResourceManager.GetString("ManagementConsole_TroubleShooterPage_Connect", resourceCulture);
            }
        }
        
        /// <summary>
        /// The WLANConfigurationPage toolbar keys come in caption and _Tooltip pairs for Add and
        /// Delete. Each member of a pair is a separate lookup.
        /// </summary>
        public static string ManagementConsole_WLANConfigurationPage_Toolbar_Add {
            get {
                return ResourceManager.GetString("ManagementConsole_WLANConfigurationPage_Toolbar_Add", resourceCulture);
            }
        }
        
        public static string ManagementConsole_WLANConfigurationPage_Toolbar_Add_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_WLANConfigurationPage_Toolbar_Add_Tooltip", resourceCulture);
            }
        }
        
        public static string ManagementConsole_WLANConfigurationPage_Toolbar_Delete {
            get {
                return ResourceManager.GetString("ManagementConsole_WLANConfigurationPage_Toolbar_Delete", resourceCulture);
            }
        }
        
        public static string ManagementConsole_WLANConfigurationPage_Toolbar_Delete_Tooltip {
            get {
                return ResourceManager.GetString("ManagementConsole_WLANConfigurationPage_Toolbar_Delete_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last key in the sorted list. A new key that sorts after
        /// ManagementConsole_WLANConfigurationPage_Toolbar_Edit belongs at this end of the class to
        /// keep the order.
        /// </summary>
        public static string ManagementConsole_WLANConfigurationPage_Toolbar_Edit {
            get {
                return ResourceManager.GetString("ManagementConsole_WLANConfigurationPage_Toolbar_Edit", resourceCulture);
            }
        }
    }
}
