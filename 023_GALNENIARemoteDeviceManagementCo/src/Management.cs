using GALNENIA.RemoteDeviceManagement.Common.Device;
using System;

namespace GALNENIA.RemoteDeviceManagement.Common
{
	/// <summary>
	/// NotYetDetermined is 0, so it is the value of a field that was never assigned.
	/// </summary>
	public enum LicensingMode
	{
		NotYetDetermined = 0,
		Dedicated = 1,
		Enterprise = 2,
		Expired = 3,
		Error = 4
	}

	/// <summary>
	/// Options for AndroidApp upload
	/// </summary>
	public enum AndroidAppType
	{
		Installable = 1,
		Uninstallable = 2,

		// The management console's (024) names: an app to install, and an app the device came with.
		Application = Installable,
		BaseApplication = Uninstallable
	}

	/// <summary>
	/// File type identifiers
	/// </summary>
	public static class FileType
	{
		/// <summary>
		/// These are const, so their values are compiled into every assembly that reads them.
		/// Changing one requires rebuilding all callers, and any stored or transmitted values must
		/// still match.
		/// </summary>
		public const string Firmware = "FW";
		public const string Image = "IMG";
		public const string AndroidApp = "APK";
	}

	/// <summary>
	/// Service contract between the console and the server. Most calls pass a PRDM2Config DataSet
	/// that holds only the changed rows, and the server returns the updated data.
	/// </summary>
	public interface IManagement2
	{
		ServerInfoDS GetServerInfo(Version clientVersion);
		void CheckServerForUpdater(Version clientVersion);

		PRDM2Config GetConfigList();

		PRDM2Config.OrganizationalUnitDataTable SaveOrganizationalUnit(PRDM2Config.OrganizationalUnitDataTable orgUnitList);
		PRDM2Config SaveConfiguration(PRDM2Config changes);
		PRDM2Config GetConfigurationForUpdater(string userName, PRDM2Config.UpdaterHelperDataTable updaterHelper);
		PRDM2Config GetSerialConfigurationForUpdater(SerialConfigID id);
		DatabaseConnectionInfo GetDatabaseConnectionInfo();
		void SetDatabaseConnectionInfo(SetConnectionOperationType operation, DatabaseConnectionInfo connectionInfo);

		void UploadLastKnownValue(PRDM2Config upload);

		PRDM2Config GetServerSettings();
		void SetServerSettings(PRDM2Config data, SetServerSettingsMode mode);

		/// <summary>
		/// Upload a firmware file to the server using file deduplication
		/// </summary>
		/// <param name="changes">changes to the PRDM2Config database with an attached FirmwareFileContentDataTable row</param>
		/// <returns>updated PRDM2Config params</returns>
		PRDM2Config SaveFirmwareFile(PRDM2Config changes);

		/// <summary>
		/// Takes the firmware enum, not DeviceType, because the numbering differs.
		/// </summary>
		void SetFirmwareFileToAllDevices(FirmwareFileDeviceType deviceType, int firmwareFileId);
		bool SetLicenseKey(string newLicenseKey);

		/// <summary>
		/// Returns the allowed number of configurations and the number currently in use. Compare
		/// the two to see whether another configuration may be added.
		/// </summary>
		void CheckNumberOfConfigurations(out int limit, out int current);

		/// <summary>
		/// returns the 'display columns' of one row config by config id
		/// </summary>
		PRDM2Config GetConfigurationDisplayRow(int configurationId);

		/// <summary>
		/// Returns the org unit and author PIN linking
		/// </summary>
		PRDM2Config.OrganizationalUnit_AuthorPINLinkingDataTable GetOrganizationalUnitAuthorPINLinking(int organizationalUnitId);

		/// <summary>
		/// Saves the org unit and author PIN linking
		/// </summary>
		void SaveOrganizationalUnitAuthorPINLinking(int organizationalUnitId, PRDM2Config.OrganizationalUnit_AuthorPINLinkingDataTable linkingList);

		/// <summary>
		/// Moves the selected configurations to another organizational unit.
		/// Configurations in state CONFIGURATIONSTATE_NEW will be changed, configurations
		/// in state CONFIGURATIONSTATE_CONFIRMED will be cloned)
		/// </summary>
		void MoveConfigurationsToOrganizationalUnit(int[] configIdList, int targetOrgUnitId);

		PRDM2Config LoadTemplate(int templateId);

		/// <summary>
		/// Used only to save GlobalConfiguration templates. 
		/// Other templates have to be saved using SaveConfiguration.
		/// </summary>
		void SaveTemplate(PRDM2Config data);

		/// <summary>
		/// Used only to save GlobalConfiguration templates.
		/// Other templates have to be deleted by setting the DELETED flag in SaveConfiguration.
		/// </summary>
		void DeleteTemplate(int templateId);

		/// <summary>
		/// The template is looked up by device model code, not by template id.
		/// </summary>
		PRDM2Config LoadTemplateByLFH(int LFH);

		/// <summary>
		/// Loads all DPM configurations given in params
		/// </summary>
		/// <param name="configIdList">Configurations</param>
		/// <returns>Loaded DataSet</returns>
		PRDM2Config LoadDPMConfigurationsForExport(int[] configIdList);

		void SetWelcomeScreenToAll(int imageId);

		void ChangeAssignmentMode(bool workstationAssignmentModeEnabled);
	}

	/// <summary>
	/// New is 0, so a state that was never set reads as New.
	/// </summary>
	public enum ConfigurationState
	{
		New = 0,
		Confirmed = 1,
		// The management console's (024) names: a new device's group, and the confirmed devices not yet in a unit.
		Active = New,
		Unassigned = Confirmed
	}

	/// <summary>
	/// Operation types for SetDatabaseConnectionInfo()
	/// </summary>
	public enum SetConnectionOperationType
	{
		CreateDatabase = 0,
		CreateObjects = 1,
		SetConnection = 2
	}

	/// <summary>
	/// Mode flags to control the behavior of the SetServerSettings() call 
	/// when saving different setting ranges.
	/// </summary>
	public enum SetServerSettingsMode
	{
		/// <summary>Store all database options (except user, password, ...) from the database options window</summary>
		Complete = 0,

		/// <summary>Store AuthorPIN options</summary>
		AuthorPINLinking = 1,

		/// <summary>Store Keyword distribution options</summary>
		KeywordListDistribution = 2,

		/// <summary>Store LANAdapterExportPath (may be empty)</summary>
		LANAdapterExport = 3
	}

	/// <summary>
	/// Image types handled of firmware files
	/// </summary>
	public enum ImageType
	{
		/// <summary>Used for 'Welcome text' images of the DPM4</summary>
		DPM4WelcomeScreen = 1,

		/// <summary>Used for wallpaper images of SpeechAir</summary>
		SpeechAirWallpaper = 2,

		// The management console's (024) names: the DPM4 welcome screen (a 200x50 bitmap) and the SpeechAir wallpaper.
		Header = DPM4WelcomeScreen,
		WelcomeScreenImage = DPM4WelcomeScreen,
		WelcomeScreen = SpeechAirWallpaper,
		Wallpaper = SpeechAirWallpaper
	}

	/// <summary> Linking mode. </summary>
	public enum DPM4LinkMode
	{
		/// <summary>
		/// The linking of each device is specified at org-unit level
		/// by the setting of the linked device list on the organizational unit.
		/// </summary>
		SpecifiedAtOrgUnitLevel = 1,

		/// <summary>
		/// The linking of each device is cleared. The linking lists of the organizational units
		/// are not affected. This can be used to remove all linking of the device, eg. 
		/// for a re-assignement in a big hospital.
		/// </summary>
		ClearLinkingOnDevices = 2,

		/// <summary>
		/// Leave the linking as it is unchanged. The change of the linking (when the configuration
		/// using the bootmanager file will be accepted) will have no affect to the linking on the device.
		/// </summary>
		DontChangeDevices = 3,

		/// <summary>The updater client's (027) names of the three modes.</summary>
		enabled = SpecifiedAtOrgUnitLevel,
		disabled = ClearLinkingOnDevices,
		factoryDefault = DontChangeDevices,
		// The management console's (024) names in its author PIN and keyword list windows.
		AlwaysBeDeviceManager = SpecifiedAtOrgUnitLevel, Distribute = SpecifiedAtOrgUnitLevel,
		NeverBeDeviceManager = ClearLinkingOnDevices, Clear = ClearLinkingOnDevices,
		DoNotChange = DontChangeDevices, NoChange = DontChangeDevices
	}
}
