/*
 * Keeps the enterprise manager's per-user settings in an EntManSettings store and exposes each
 * setting as a typed property. The store is loaded from a file under the roaming application-data
 * folder. Every property goes through GetConfigValue or SetConfigValue, which create the store
 * from ConfigFilePath on first use. Most getters cache the string in a field on first read, and
 * setters update field and store together, but changes stay in memory until SaveConfig writes the
 * store back to the file. License-server getters move older combined name:port keys into separate
 * name and port keys when the new keys are empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Configuration;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Resources;

namespace ValdeZa.SpeechExec.Enterprise.EMCommon.Manager
{
    /// <summary>
	/// Summary description for ConfigurationManager.
	/// </summary>

	public class ConfigurationManager 
	{
        /// <summary>
        /// General
        /// </summary>
		public static readonly string CONFIG_FILE_NAME = EMCommonStrings.CONFIG_FILE_NAME_PATH;
		public static readonly string SAVE_FILE_DIALOG_FILTER = EMCommonStrings.SAVE_FILE_DIALOG_FILTER;
        public static readonly string CONFIG_FILE_DIALOG_FILTER = EMCommonStrings.CONFIG_FILE_DIALOG_FILTER;
        /// <summary>
        /// Parsed once during type initialization. A resource string that is not a whole number
        /// makes Convert.ToInt32 throw there, and the class cannot be used after that. The value is
        /// passed as the role argument on every setItem call.
        /// </summary>
        public static readonly int CONFIG_ROLE = Convert.ToInt32(EMCommonStrings.CONFIG_ROLE);

        /// <summary>
        /// Database Related Config Items.
        /// </summary>
        public static readonly string CONFIG_USERID = "UserID";
        /// <summary>
        /// SetConfigValue hides the logged value for this key, and the Password property only ever
        /// stores Encrypt output under it.
        /// </summary>
        public static readonly string CONFIG_PASSWORD = "Password"; 
        public static readonly string CONFIG_WORKSTATIONID = "WorkstationID";
        public static readonly string CONFIG_DBTYPE = "DbType";
        public static readonly string CONFIG_INITIALCATALOG = "InitialCatalog";
        public static readonly string CONFIG_INEGRATED_SECURITY = "IntegratedSecurity";
        public static readonly string CONFIG_DATATSOURCE = "DataSource";

        /// <summary>
        /// Back-end Server Config
        /// </summary>
        public static readonly string CONFIG_BACKEND_SERVER_NAME = "BackEndSeverName";
        public static readonly string CONFIG_BACKEND_SERVER_PORT = "BackEndSeverPort";
        public static readonly string CONFIG_CHART_TYPE = "ChartType";        
        public static readonly string CONFIG_VERSION="Version";
        public static readonly string CONFIG_SEE_ROOT_DIR_PATH = "SEERootDirPath";

        /// <summary>
        /// The _OLD keys hold an earlier format: one comma-separated list of name:port entries, or
        /// a single name:port for the selected server. Only the two Import methods read them, and
        /// they convert them into the separate name and port keys that follow.
        /// </summary>
        public static readonly string CONFIG_LICENCE_SERVER_LIST_OLD = "LicServerList";
        public static readonly string CONFIG_LICENCE_SERVER_NAME_LIST = "LicServerNameList";
        public static readonly string CONFIG_LICENCE_SERVER_PORT_LIST = "LicServerPortList";
        public static readonly string CONFIG_SELECTED_LICENSE_SERVER_OLD = "SelLicServer";
        public static readonly string CONFIG_SELECTED_LICENSE_SERVER_NAME = "SelLicServerName";
        public static readonly string CONFIG_SELECTED_LICENSE_SERVER_PORT = "SelLicServerPort";
        public static readonly string CONFIG_SELECTED_STAT_TEXT = "SelStatText";
        public static readonly string CONFIG_SELECTED_STAT_TIME_VALUE_FORMAT = "SelStatTimeValueFormat";
        public static readonly string CONFIG_SELECTED_LOGIN_TYPE = "SelLoginType";
        public static readonly string CONFIG_SELECTED_USERNAME = "SelUsername";
        public static readonly string CONFIG_EM_VIEW_TYPE = "EMViewType";
        public static readonly string CONFIG_EM_USERREL_SHOW_ALL_TRANS = "EMUserRelShowAllTrans";
        public static readonly string CONFIG_EM_USERREL_EXPANDED_GROUP_NODES = "EMUserRelExpandedGroupNodes";
        public static readonly string CONFIG_EM_USERREL_SHOW_SYSTEM_CONFIG_LOCK_WARNING = "EMUserRelShowLockWarning";
        public static readonly string CONFIG_EM_TASK_TIMEOUT_IN_MILISECONDS = "EMTaskTimeoutInMiliseconds";
        public static readonly string CONFIG_EMS_EMS_SHOW_SAVE_CHANGES_WARNING = "EMSShowSaveChangesWarning";
        public static readonly string CONFIG_ESS_CONNECTION_TIMEOUT_SECONDS = "ESS.ConnectionTimeoutSeconds";
        /// <summary>
        /// Separates entries in the license-server name and port lists; the import builds both
        /// lists entry by entry, so the n-th name pairs with the n-th port.
        /// </summary>
        public static readonly char LIST_DELIMITER = ',';
        public static readonly string DEFAULT_BACKEND_SERVER_PORT = "49255";

        /// <summary>
        /// Used whenever a license-server port is absent or does not parse as an int.
        /// </summary>
        private const int DEFAULT_LICENSE_SERVER_PORT = 13667;

        /// <summary>
        /// The string cache fields start as null, meaning the store has not been read yet. After
        /// the first read they hold the stored text, and an empty string then means the key was
        /// read and had no value.
        /// </summary>
        private string m_ConfigFilePath;
        private string m_DataSource;
        private string m_UserId;
        private string m_Version;
		private string m_Password;
		private string m_InitialCatalog;
		private string m_WorkstationID;
		private bool   m_integratedSecurity;
		private string m_backEndServerName;
        private string m_backEndServerPort;
	    private int    m_chartType;
        private string _seerootDirPath;

        private string _selectedStatText;
        private string _licenceServerNameList;
        private string _licenceServerPortList;
        private string _selectedLicenseServerName;
        /// <summary>
        /// 0 is also the not-yet-read marker for SelectedLicenseServerPort, so a port stored as 0
        /// is read from the store again on every access.
        /// </summary>
        private int _selectedLicenseServerPort;
        // -1 means LoginType has not been accessed yet (or it has just been set), 0 means Trial and 1 means SEE
        private int _selectedLoginType = -1;

        private string _usernameList;
        private string _selectedUsername;
        /// <summary>
        /// Created by the first GetConfigValue or SetConfigValue call through
        /// InitalizeEntManSettings; null until then.
        /// </summary>
        private EntManSettings m_EntManSettings = null;
		/// <summary>
		/// Assigned only by Create, so Instance returns null until Create has run.
		/// </summary>
		private static ConfigurationManager m_Instance = null;
        private View m_ViewType;
        /// <summary>
        /// Holds the last list built by the getter or passed to the setter; the getter returns it
        /// unchanged when the stored value is empty.
        /// </summary>
        private List<int> m_expandedGroupNodes = null;

        /// <summary>
        /// Does not read the settings file; loading waits for the first property access.
        /// </summary>
        public ConfigurationManager()
        {
            Trace.LogEnter("ConfigurationManager", "ConfigurationManager");
        }

        /// <summary>
        /// Replaces any earlier shared instance, so that instance's cached fields and any unsaved
        /// changes in its store can no longer be reached through Instance.
        /// </summary>
        public static void Create()
		{
            Trace.LogEnter("ConfigurationManager", "Create");
            m_Instance = new ConfigurationManager();
		}

		/// <summary>
		/// Called from both GetConfigValue and SetConfigValue only while m_EntManSettings is null,
		/// so the file is loaded at most once per instance.
		/// </summary>
		private void InitalizeEntManSettings()
        {
            Trace.LogEnter("ConfigurationManager", "InitalizeEntManSettings");

            m_EntManSettings = new EntManSettings();
            m_EntManSettings.initFromFile(this.ConfigFilePath);
        }

        /// <summary>
        /// Changes only the in-memory store; nothing reaches disk until SaveConfig. The log entry
        /// shows asterisks instead of the value for the password key. Unlike GetConfigValue,
        /// exceptions from loading the store or from setItem pass on to the caller.
        /// </summary>
        public void SetConfigValue(string key, string value)
        {
            Trace.LogEnter("ConfigurationManager", "SetConfigValue", "{0}, {1}", new object[] { key, (key == ConfigurationManager.CONFIG_PASSWORD) ? "*****" : value });
            SettingID id = new SettingID(key);
            if (m_EntManSettings == null)
            {
                this.InitalizeEntManSettings();
            }
            m_EntManSettings.setItem(id, value, CONFIG_ROLE);
        }

        /// <summary>
        /// Returns the empty string both when the key has no string item and when anything throws,
        /// loading included, so callers cannot tell an unset key from a failed read. The property
        /// getters treat the empty string as not set.
        /// </summary>
        public string GetConfigValue(string key)
        {
            Trace.LogEnter("ConfigurationManager", "GetConfigValue", "{0}", new object[] { key });
            string retValue = "";
            SettingID id = new SettingID(key);

            try
            {
                // InitalizeEntManSettings assigns m_EntManSettings before initFromFile runs. If
                // loading throws, the store object stays assigned and loading is not tried again
                // on later calls.
                if (m_EntManSettings == null)
                {
                    this.InitalizeEntManSettings();
                }

                StringSettingItem item = m_EntManSettings.getStringItem(id);
                retValue = (item == null) ? "" : item.Value;
            }
            catch
            {
            }
            return retValue;
        }

        /// <summary>
        /// Writes the whole in-memory store. It first creates the folder of ConfigFilePath when
        /// DirectoryHelper.directoryExistsWithTimeout reports it missing. The store is not created
        /// here, so a GetConfigValue or SetConfigValue call must come first.
        /// </summary>
        public void SaveConfig()
        {
            Trace.LogEnter("ConfigurationManager", "SaveConfig");
            FileInfo file = new FileInfo(ConfigFilePath);
            if (!DirectoryHelper.directoryExistsWithTimeout(file.DirectoryName))
            {
                Directory.CreateDirectory(file.DirectoryName);
            }

            m_EntManSettings.saveToFile(this.ConfigFilePath);
        }

        /// <summary>
        /// Import the old type configuration value CONFIG_LICENCE_SERVER_LIST_OLD and
        /// convert it to two new settings CONFIG_LICENCE_SERVER_NAME_LIST and CONFIG_LICENCE_SERVER_PORT_LIST
        /// </summary>
        private void ImportLicenseServerListFromOldSettings()
        {
            Trace.LogEnter("ConfigurationManager", "ImportLicenseServerListFromOldSettings");
            string licenceServerList = GetConfigValue(ConfigurationManager.CONFIG_LICENCE_SERVER_LIST_OLD);

            // When the old key is empty nothing changes, and the caller keeps the empty name list
            // it just cached.
            if (!string.IsNullOrEmpty(licenceServerList)) {
                string[] separatedServers = licenceServerList.Split(new char[] { ConfigurationManager.LIST_DELIMITER }, StringSplitOptions.RemoveEmptyEntries);
                _licenceServerNameList = "";
                _licenceServerPortList = "";
                foreach (string server in separatedServers) {
                    string serverName;
                    string serverPort;
                    // Each entry splits at the first colon: 'alpha:1234' gives name alpha and port
                    // 1234, 'beta' gives name beta and DEFAULT_LICENSE_SERVER_PORT, and 'gamma:'
                    // or 'gamma:x' keep the name with the default port. An entry starting with a
                    // colon, such as ':5000', has i == 0, so the whole entry becomes the name and
                    // the port is the default.
                    int i = server.IndexOf(":");              
                    if (i > 0) {
                        serverName = server.Substring(0, i);
                        int portNum;
                        if (!int.TryParse(server.Substring(i + 1), out portNum)) {
                            portNum = DEFAULT_LICENSE_SERVER_PORT;   // If the port is empty, use this default port number
                        }
                        // Written from the parsed int, so a port stored as '0042' becomes '42'.
                        serverPort = portNum.ToString();
                    } else {
                        serverName = server;
                        serverPort = DEFAULT_LICENSE_SERVER_PORT.ToString();
                    }
                    // The delimiter is added through StringHelper.addPostfixIfNotEmpty before each
                    // append, and both lists grow in the same pass, which keeps names aligned with
                    // ports.
                    StringHelper.addPostfixIfNotEmpty(ref _licenceServerNameList, ConfigurationManager.LIST_DELIMITER.ToString());
                    _licenceServerNameList += serverName;
                    StringHelper.addPostfixIfNotEmpty(ref _licenceServerPortList, ConfigurationManager.LIST_DELIMITER.ToString());
                    _licenceServerPortList += serverPort;
                }

                // The fields already hold the converted lists, so a later LicenceServerPortList
                // read returns the moved ports from its field without reading the store.
                SetConfigValue(ConfigurationManager.CONFIG_LICENCE_SERVER_NAME_LIST, _licenceServerNameList);
                SetConfigValue(ConfigurationManager.CONFIG_LICENCE_SERVER_PORT_LIST, _licenceServerPortList);
            }
        }

        /// <summary>
        /// Import the old type configuration value CONFIG_SELECTED_LICENSE_SERVER_OLD and
        /// convert it to two new settings CONFIG_SELECTED_LICENSE_SERVER_NAME and CONFIG_SELECTED_LICENSE_SERVER_PORT
        /// </summary>
        private void ImportLicenseServerFromOldSettings()
        {
            Trace.LogEnter("ConfigurationManager", "ImportLicenseServerFromOldSettings");
            string licenceServer = GetConfigValue(ConfigurationManager.CONFIG_SELECTED_LICENSE_SERVER_OLD);
            if (!string.IsNullOrEmpty(licenceServer)) {
                {
                    // Same first-colon rule as the list import, applied to one server: 'lic:2000'
                    // gives name lic and port 2000, while 'lic' or 'lic:' gives the default port.
                    int i = licenceServer.IndexOf(":");
                    if (i > 0) {
                        _selectedLicenseServerName = licenceServer.Substring(0, i);
                        // TryParse writes straight into the field, so on failure the field holds 0
                        // until the default is assigned on the next line.
                        if (!int.TryParse(licenceServer.Substring(i + 1), out _selectedLicenseServerPort)) {
                            _selectedLicenseServerPort = DEFAULT_LICENSE_SERVER_PORT;   // If the port is empty, use this default port number
                        }
                    } else {
                        _selectedLicenseServerName = licenceServer;
                        _selectedLicenseServerPort = DEFAULT_LICENSE_SERVER_PORT;
                    }
                }
                // Because the cached fields were filled above, SelectedLicenseServerName and
                // SelectedLicenseServerPort return the moved values without another store read.
                SetConfigValue(ConfigurationManager.CONFIG_SELECTED_LICENSE_SERVER_NAME, _selectedLicenseServerName);
                SetConfigValue(ConfigurationManager.CONFIG_SELECTED_LICENSE_SERVER_PORT, _selectedLicenseServerPort.ToString());
            }
        }

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Most properties below follow the same cached pattern. The first get caches the read
        /// result, even an empty one, so later changes made directly through SetConfigValue with
        /// the same key are not seen by the property. The setter updates cache and store together.
        /// </summary>
        public String DataSource
        {
            get 
            {
				if( m_DataSource == null )
                    m_DataSource = GetConfigValue(ConfigurationManager.CONFIG_DATATSOURCE);
            
                return m_DataSource; 
            }
            set 
            {
                m_DataSource = value;
                SetConfigValue(ConfigurationManager.CONFIG_DATATSOURCE, m_DataSource);
            }
        }

	    public string UserId
	    {
            get 
            {
				if( m_UserId == null )
                    m_UserId = GetConfigValue(ConfigurationManager.CONFIG_USERID);
                return m_UserId;
            }
            set
            {
                m_UserId = value;
                SetConfigValue(ConfigurationManager.CONFIG_USERID, m_UserId);
            }
	    }

	    public string Password
	    {
            get 
            {
				if( m_Password == null )
                {
                    String encodedValue = GetConfigValue(ConfigurationManager.CONFIG_PASSWORD);
                    // An empty stored value is returned as is. Anything else goes through
                    // StringEncryptionManager.Decrypt, and its exceptions on text it cannot decode
                    // are not caught here.
                    m_Password = (encodedValue == "") ? encodedValue : StringEncryptionManager.Decrypt(encodedValue);
                }
                return m_Password;
            }
            set
            {
                m_Password = value;
                // Encrypt mixes in random bytes, so setting the same password twice stores
                // different text.
                SetConfigValue(ConfigurationManager.CONFIG_PASSWORD, StringEncryptionManager.Encrypt(m_Password));
            }
	    }

		/// <summary>
		/// Not cached: every get reads the key again. Empty gives false, and text Convert.ToBoolean
		/// cannot read, such as 'yes', throws and also gives false. The setter writes 'True' or
		/// 'False', which read back correctly.
		/// </summary>
		public bool IntegratedSecurity
		{
			get
			{
                try
                {
                    String encodedValue = GetConfigValue(ConfigurationManager.CONFIG_INEGRATED_SECURITY);
                    m_integratedSecurity = ( encodedValue != "" && Convert.ToBoolean(encodedValue) );
                }
                catch
                {
                    m_integratedSecurity = false;
                }
				return m_integratedSecurity;
			}
			set
			{
				m_integratedSecurity = value;
				SetConfigValue(ConfigurationManager.CONFIG_INEGRATED_SECURITY, m_integratedSecurity.ToString() );
			}
		}

		public string Version
		{
			get 
			{
				if( m_Version == null )
					m_Version = GetConfigValue(ConfigurationManager.CONFIG_VERSION);
            
				return m_Version; 
			}
			set 
			{
				m_Version = value;
				SetConfigValue(ConfigurationManager.CONFIG_VERSION, m_Version);
			}
		}

	    /// <summary>
	    /// Formed by plain string concatenation rather than Path.Combine, so any separator must
	    /// come from CONFIG_FILE_NAME. There is no setter, and the path is fixed after the first
	    /// read.
	    /// </summary>
	    public string ConfigFilePath
	    {
            get 
            {
				if( m_ConfigFilePath == null )
					m_ConfigFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + ConfigurationManager.CONFIG_FILE_NAME;
            
				return m_ConfigFilePath;
            }
	    }

        public String InitialCatalog
        {
            get
            {
                if (m_InitialCatalog == null)
                    m_InitialCatalog = GetConfigValue(ConfigurationManager.CONFIG_INITIALCATALOG);

                return m_InitialCatalog;
            }
            set
            {
                m_InitialCatalog = value;
                SetConfigValue(ConfigurationManager.CONFIG_INITIALCATALOG, m_InitialCatalog);
            }
        }

        public String WorkstationID
        {
            get
            {
                if (m_WorkstationID == null)
                    m_WorkstationID = GetConfigValue(ConfigurationManager.CONFIG_WORKSTATIONID);

                return m_WorkstationID;
            }
            set
            {
                m_WorkstationID = value;
                SetConfigValue(ConfigurationManager.CONFIG_WORKSTATIONID, m_WorkstationID);
            }
        }

		public string BackEndServerName
		{
			get
			{
				if( m_backEndServerName == null )
					m_backEndServerName = GetConfigValue(ConfigurationManager.CONFIG_BACKEND_SERVER_NAME);

				return m_backEndServerName;
			}
			set
			{
				m_backEndServerName = value;
				SetConfigValue(ConfigurationManager.CONFIG_BACKEND_SERVER_NAME, m_backEndServerName);
			}
		}

        /// <summary>
        /// Kept as text. DEFAULT_BACKEND_SERVER_PORT is not applied here, so an unset port reads as
        /// the empty string.
        /// </summary>
        public string BackEndServerPort
        {
            get
            {
                if (m_backEndServerPort == null)
                    m_backEndServerPort = GetConfigValue(ConfigurationManager.CONFIG_BACKEND_SERVER_PORT);

                return m_backEndServerPort;
            }
            set
            {
                m_backEndServerPort = value;
                SetConfigValue(ConfigurationManager.CONFIG_BACKEND_SERVER_PORT, m_backEndServerPort);
            }
        }

        /// <summary>
        /// Read again on every get rather than cached; an empty value gives ChartType.COLUMN.
        /// </summary>
        public ChartType ChartType
        {
            get
            {
                String usChartType = GetConfigValue(ConfigurationManager.CONFIG_CHART_TYPE);
                if (usChartType == "")
                {
                    m_chartType = (short)ChartType.COLUMN;
                }
                else
                {
                    // The stored text is the integer the setter wrote, so '2' gives (ChartType)2;
                    // Convert.ToInt16 accepts only whole numbers in the Int16 range.
                    m_chartType = Convert.ToInt16(usChartType);
                }
                return (ChartType)(m_chartType);
            }

            set
            {
                m_chartType = ((int)value);
                SetConfigValue(ConfigurationManager.CONFIG_CHART_TYPE, m_chartType.ToString());
            }
        }

        public string SEERootDirPath
        {
            get
            {
                if (_seerootDirPath == null)
                {
                    _seerootDirPath = GetConfigValue(ConfigurationManager.CONFIG_SEE_ROOT_DIR_PATH);
                }

                return _seerootDirPath;
            }
            set
            {
                _seerootDirPath = value;
                SetConfigValue(ConfigurationManager.CONFIG_SEE_ROOT_DIR_PATH, _seerootDirPath);
            }
        }

        /// <summary>
        /// Built again on each read from the cached SEERootDirPath. Each folder part passes through
        /// DirectoryHelper.addMissingBackslash before the file name is added. The three path
        /// properties below follow the same pattern with other folders.
        /// </summary>
        public string GroupDefinitionFile
        {
            get
            {
                return DirectoryHelper.addMissingBackslash(SEERootDirPath) +
                    DirectoryHelper.addMissingBackslash("SystemConfiguration") +
                    "SpeechExecEnterprise.groups";
            }
        }

        public string PropertyConfigPath
        {
            get
            {
                return DirectoryHelper.addMissingBackslash(SEERootDirPath) +
                    DirectoryHelper.addMissingBackslash("DictationProperties") +
                    "GALNENIA.SpeechExec.DictationPropConfiguration.xml";
            }
        }

        public string SupportAudioFormatsPath
        {
            get
            {
                return DirectoryHelper.addMissingBackslash(SEERootDirPath) +
                    DirectoryHelper.addMissingBackslash("SystemConfiguration") +
                    "GALNENIA.SpeechExec.SupportedAudioFormats.xml";
            }
        }

        /// <summary>
        /// Nests two folder levels under the root instead of one.
        /// </summary>
        public string UserMobileDeviceAssignmentsPath
        {
            get
            {
                return DirectoryHelper.addMissingBackslash(SEERootDirPath) +
                    DirectoryHelper.addMissingBackslash("SystemConfiguration") +
                    DirectoryHelper.addMissingBackslash("UserToMobileDeviceAssignment") +
                    "UserToMobileDeviceAssignment.xml";
            }
        }

        public static ConfigurationManager Instance
        {
            get
            {
                return m_Instance;
            }
        }

        public string SelStatText
        {
            get
            {
                if (_selectedStatText == null)
                {
                    _selectedStatText = GetConfigValue(ConfigurationManager.CONFIG_SELECTED_STAT_TEXT);
                }

                return _selectedStatText;
            }
            set
            {
                _selectedStatText = value;
                SetConfigValue(ConfigurationManager.CONFIG_SELECTED_STAT_TEXT, _selectedStatText);
            }
        }

        /// <summary>
        /// Stored as the enum's integer value, which Enum.TryParse also accepts as input.
        /// </summary>
        public TimeValueFormat SelectedStatisticsTimeValueFormat
        {
            get
            {
                TimeValueFormat selectedTimeValueFormat = TimeValueFormat.Default;
                // On a missing or unparseable value, TryParse puts default(TimeValueFormat) in the
                // out variable, replacing the initial assignment. That value is written back to
                // the store and returned, so a later SaveConfig keeps it.
                if(!Enum.TryParse<TimeValueFormat>(GetConfigValue(ConfigurationManager.CONFIG_SELECTED_STAT_TIME_VALUE_FORMAT), out selectedTimeValueFormat))
                {
                    // If there is no TimeValueFormat setting yet, we store the default one
                    SetConfigValue(ConfigurationManager.CONFIG_SELECTED_STAT_TIME_VALUE_FORMAT, ((int)selectedTimeValueFormat).ToString());
                }

                return selectedTimeValueFormat;
            }
            set
            {
                SetConfigValue(ConfigurationManager.CONFIG_SELECTED_STAT_TIME_VALUE_FORMAT, ((int)value).ToString());
            }
        }        

        public View ViewType
        {
            get
            {
                try
                {
                    // Convert.ToInt16 throws on the empty string or non-numeric text, and that
                    // case selects View.LargeIcon; the value is read again on every get.
                    m_ViewType = (View)Convert.ToInt16(GetConfigValue(ConfigurationManager.CONFIG_EM_VIEW_TYPE));
                }
                catch
                {
                    m_ViewType = View.LargeIcon;
                }

                return m_ViewType;
            }

            set
            {
                m_ViewType = value;
                SetConfigValue(ConfigurationManager.CONFIG_EM_VIEW_TYPE, Convert.ToString((int)m_ViewType));
            }
        }

        public string LicenceServerNameList
        {
            get
            {
                if (_licenceServerNameList == null)
                {
                    // When the new key is empty, the old combined list is converted, which also
                    // fills _licenceServerPortList. If neither key has a value, the empty string
                    // stays cached and the conversion is not tried again.
                    _licenceServerNameList = GetConfigValue(ConfigurationManager.CONFIG_LICENCE_SERVER_NAME_LIST);

                    if (string.IsNullOrEmpty(_licenceServerNameList)) {
                        ImportLicenseServerListFromOldSettings();
                    }
                }

                return _licenceServerNameList;
            }
            set
            {
                _licenceServerNameList = value;
                SetConfigValue(ConfigurationManager.CONFIG_LICENCE_SERVER_NAME_LIST, _licenceServerNameList);
            }
        }

        /// <summary>
        /// Never converts old values by itself. It returns converted ports only if
        /// LicenceServerNameList was read first in this instance; otherwise it reads the new port
        /// key directly.
        /// </summary>
        public string LicenceServerPortList
        {
            get
            {
                if (_licenceServerPortList == null)
                {
                    _licenceServerPortList = GetConfigValue(ConfigurationManager.CONFIG_LICENCE_SERVER_PORT_LIST);
                }

                return _licenceServerPortList;
            }
            set
            {
                _licenceServerPortList = value;
                SetConfigValue(ConfigurationManager.CONFIG_LICENCE_SERVER_PORT_LIST, _licenceServerPortList);
            }
        }

        /// <summary>
        /// Lookup order is the new name key, then conversion of the old combined value, then
        /// CommonRegistrySettings.CommonInstance.EMLicenseServerName. The registry value is only
        /// cached in the field, not written to the store. An empty final result stays cached, so
        /// the fallbacks do not run again.
        /// </summary>
        public string SelectedLicenseServerName
        {
            get
            {
                if (_selectedLicenseServerName == null)
                {
                    _selectedLicenseServerName = GetConfigValue(ConfigurationManager.CONFIG_SELECTED_LICENSE_SERVER_NAME);

                    if (string.IsNullOrEmpty(_selectedLicenseServerName)) {
                        ImportLicenseServerFromOldSettings();
                    }

                    // If configuration value for license server is still empty try to get it from registry
                    if (string.IsNullOrEmpty(_selectedLicenseServerName)) {
                        string licenseServerName = CommonRegistrySettings.CommonInstance.EMLicenseServerName;
                        if (!string.IsNullOrEmpty(licenseServerName)) {
                            _selectedLicenseServerName = licenseServerName;
                        }
                    }
                }

                return _selectedLicenseServerName;
            }
            set
            {
                _selectedLicenseServerName = value;
                SetConfigValue(ConfigurationManager.CONFIG_SELECTED_LICENSE_SERVER_NAME, _selectedLicenseServerName);
            }
        }

        /// <summary>
        /// A missing or non-numeric stored port gives DEFAULT_LICENSE_SERVER_PORT without writing
        /// it back. If ImportLicenseServerFromOldSettings ran earlier, its port is already in the
        /// field and is returned directly.
        /// </summary>
        public int SelectedLicenseServerPort
        {
            get
            {
                if (_selectedLicenseServerPort == 0) {
                    if (!int.TryParse(GetConfigValue(ConfigurationManager.CONFIG_SELECTED_LICENSE_SERVER_PORT), out _selectedLicenseServerPort)) {
                        _selectedLicenseServerPort = DEFAULT_LICENSE_SERVER_PORT;
                    }
                }

                return _selectedLicenseServerPort;
            }
            set
            {
                _selectedLicenseServerPort = value;
                SetConfigValue(ConfigurationManager.CONFIG_SELECTED_LICENSE_SERVER_PORT, _selectedLicenseServerPort.ToString());
            }
        }

        /// <summary>
        /// bool.Parse throws on empty or unrecognised text, so an unset key reads as true. It
        /// accepts the 'True' or 'False' text the setter writes, in any letter case.
        /// </summary>
        public bool ShowAllTranscriptionists
        {
            get
            {
                try
                {
                    return bool.Parse(GetConfigValue(ConfigurationManager.CONFIG_EM_USERREL_SHOW_ALL_TRANS));
                }
                catch
                {
                    return true;
                }
            }
            set
            {
                SetConfigValue(ConfigurationManager.CONFIG_EM_USERREL_SHOW_ALL_TRANS, value.ToString());
            }
        }

        public List<int> ExpandedGroupNodesInUserRelManager
        {
            get
            {
                try
                {
                    // The stored form is a comma-separated list of ints. Reading '3,,7,x' gives
                    // [3, 7]: the split drops empty entries, and entries int.Parse rejects are
                    // skipped one by one. A new list is built only when the stored value has
                    // entries.
                    string expandedGroupNodes = GetConfigValue(ConfigurationManager.CONFIG_EM_USERREL_EXPANDED_GROUP_NODES);
                    if (!string.IsNullOrEmpty(expandedGroupNodes))
                    {
                        char[] delimiter = new char[] { ',' };
                        string[] groupsToExpand = expandedGroupNodes.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                        if (groupsToExpand != null && groupsToExpand.Length > 0)
                        {
                            m_expandedGroupNodes = new List<int>();
                            foreach (string groupTag in groupsToExpand)
                            {
                                if (!string.IsNullOrEmpty(groupTag))
                                {
                                    try
                                    {
                                        m_expandedGroupNodes.Add(int.Parse(groupTag));
                                    }
                                    catch
                                    { }
                                }
                            }
                        }
                    }
                }
                catch
                { }

                // When the stored value is empty, this is the last list built or set, or null if
                // there is none.
                return m_expandedGroupNodes;
            }
            // [3, 7] is written as '3,7'. Null or an empty list writes the empty string, so the
            // next get returns this same field.
            set
            {
                m_expandedGroupNodes = value;
                string groupToSave = "";

                if (m_expandedGroupNodes != null && m_expandedGroupNodes.Count > 0)
                {
                    foreach (int group in m_expandedGroupNodes)
                    {
                        groupToSave += group + ",";
                    }

                    // Drops the comma the loop leaves after the last number.
                    if (!string.IsNullOrEmpty(groupToSave) && groupToSave.EndsWith(","))
                    {
                        groupToSave = groupToSave.Remove(groupToSave.Length - 1, 1);
                    }
                }

                SetConfigValue(ConfigurationManager.CONFIG_EM_USERREL_EXPANDED_GROUP_NODES, groupToSave);
            }
        }

        /// <summary>
        /// Same parsing and default of true as ShowAllTranscriptionists.
        /// </summary>
        public bool UserRelShowLockWarning
        {
            get
            {
                try
                {
                    return bool.Parse(GetConfigValue(ConfigurationManager.CONFIG_EM_USERREL_SHOW_SYSTEM_CONFIG_LOCK_WARNING));
                }
                catch
                {
                    return true;
                }
            }
            set
            {
                SetConfigValue(ConfigurationManager.CONFIG_EM_USERREL_SHOW_SYSTEM_CONFIG_LOCK_WARNING, value.ToString());
            }
        }

        /// <summary>
        /// The fallback choice reads the _selectedLicenseServerName field, not the
        /// SelectedLicenseServerName property. It therefore depends on whether that property or an
        /// import ran earlier in this instance. The derived type is cached but not written to the
        /// store.
        /// </summary>
        public int SelectedLoginType
        {
            get
            {
                // The key is parsed only while the field is still -1. A failed parse leaves 0 in
                // the field until one of the branches below overwrites it; a stored value that
                // parses is returned as is.
                if (_selectedLoginType == -1 && !int.TryParse(GetConfigValue(ConfigurationManager.CONFIG_SELECTED_LOGIN_TYPE), out _selectedLoginType)) {
                    // the Selected Login Setting does not exist yet

                    if (!string.IsNullOrEmpty(_selectedLicenseServerName)) {
                        // if the license servername has been used already set SEeE settings otherwise set the Trial
                        _selectedLoginType = (int)LoginType.SEE_SERVER;
                    } else {
                        _selectedLoginType = (int)LoginType.TRIAL;
                    }
                }

                return _selectedLoginType;
            }
            set
            {
                _selectedLoginType = value;
                SetConfigValue(ConfigurationManager.CONFIG_SELECTED_LOGIN_TYPE, _selectedLoginType.ToString());
            }
        }

        public string SelectedUsername
        {
            get
            {
                if (_selectedUsername == null)
                {
                    _selectedUsername = GetConfigValue(ConfigurationManager.CONFIG_SELECTED_USERNAME);
                }

                return _selectedUsername;
            }
            set
            {
                _selectedUsername = value;
                SetConfigValue(ConfigurationManager.CONFIG_SELECTED_USERNAME, _selectedUsername);
            }
        }
        #endregion

    }
}
