// The typed DataSet of the Remote Device Manager configuration database (PRDM2): the tables, relations and typed
// members that the console, server, web service and updater use. Columns are declared as "Name:type" (i int,
// s string, b bool, x byte[], d DateTime, l long); a typed property throws StrongTypingException on a null value,
// like generated DataSet code.
namespace GALNENIA.RemoteDeviceManagement.Common {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class PRDM2Config : DataSet {

        public PRDM2Config() {
            InitClass();
        }

        protected PRDM2Config(SerializationInfo info, StreamingContext context) : base(info, context, false) {
            InitClass();
            GetSerializationData(info, context);
        }

        private void InitClass() {
            DataSetName = "PRDM2Config";
            Namespace = "http://tempuri.org/PRDM2Config.xsd";
            Tables.Add(new SystemInfoDataTable());
            Tables.Add(new OrganizationalUnitDataTable());
            Tables.Add(new OrganizationalUnit_AuthorPINLinkingDataTable());
            Tables.Add(new ConfigurationDataTable());
            Tables.Add(new ConfigurationDisplayListDataTable());
            Tables.Add(new TemplateDataTable());
            Tables.Add(new DPMConfigurationDataTable());
            Tables.Add(new DPMConfiguration_LastKnownValueDataTable());
            Tables.Add(new DPM4ConfigurationDataTable());
            Tables.Add(new DPM4Configuration_LastKnownValueDataTable());
            Tables.Add(new SpeechMikeConfigurationDataTable());
            Tables.Add(new SpeechMikeConfiguration_LastKnownValueDataTable());
            Tables.Add(new FootControlConfigurationDataTable());
            Tables.Add(new FootControlConfiguration_LastKnownValueDataTable());
            Tables.Add(new SpeechAirPDRConfigurationDataTable());
            Tables.Add(new SpeechAirPDRConfiguration_LastKnownValueDataTable());
            Tables.Add(new SpeechAirPDRConfigurationWLANDataTable());
            Tables.Add(new SpeechAirPDRConfigurationInstallAppDataTable());
            Tables.Add(new SpeechAirPDRConfigurationUninstallAppDataTable());
            Tables.Add(new WLANDataTable());
            Tables.Add(new FileDataTable());
            Tables.Add(new ImageDataTable());
            Tables.Add(new ImageWithFileDataTable());
            Tables.Add(new BitmapDataTable());
            Tables.Add(new FirmwareDataTable());
            Tables.Add(new FirmwareWithFileDataTable());
            Tables.Add(new FirmwareFileDataTable());
            Tables.Add(new AndroidAppDataTable());
            Tables.Add(new AndroidAppWithFileDataTable());
            Tables.Add(new UpdaterHelperDataTable());
            Tables.Add(new LastKnownValueUploadHelperDataTable());
            Tables.Add(new ClientInfoDataTable());
            AddRelation("FK_Configuration_DPMConfiguration", "DPMConfiguration", "Id", "Configuration", "DPMConfigurationId");
            AddRelation("FK_Configuration_DPMConfiguration_LastKnownValue", "DPMConfiguration_LastKnownValue", "Id", "Configuration", "DPMConfigurationLastKnownValueId");
            AddRelation("FK_Template_DPMConfiguration", "DPMConfiguration", "Id", "Template", "DPMConfigurationId");
            AddRelation("FK_Configuration_DPM4Configuration", "DPM4Configuration", "Id", "Configuration", "DPM4ConfigurationId");
            AddRelation("FK_Configuration_DPM4Configuration_LastKnownValue", "DPM4Configuration_LastKnownValue", "Id", "Configuration", "DPM4ConfigurationLastKnownValueId");
            AddRelation("FK_Template_DPM4Configuration", "DPM4Configuration", "Id", "Template", "DPM4ConfigurationId");
            AddRelation("FK_Configuration_SpeechMikeConfiguration", "SpeechMikeConfiguration", "Id", "Configuration", "SpeechMikeConfigurationId");
            AddRelation("FK_Configuration_SpeechMikeConfiguration_LastKnownValue", "SpeechMikeConfiguration_LastKnownValue", "Id", "Configuration", "SpeechMikeConfigurationLastKnownValueId");
            AddRelation("FK_Template_SpeechMikeConfiguration", "SpeechMikeConfiguration", "Id", "Template", "SpeechMikeConfigurationId");
            AddRelation("FK_Configuration_FootControlConfiguration", "FootControlConfiguration", "Id", "Configuration", "FootControlConfigurationId");
            AddRelation("FK_Configuration_FootControlConfiguration_LastKnownValue", "FootControlConfiguration_LastKnownValue", "Id", "Configuration", "FootControlConfigurationLastKnownValueId");
            AddRelation("FK_Template_FootControlConfiguration", "FootControlConfiguration", "Id", "Template", "FootControlConfigurationId");
            AddRelation("FK_Configuration_SpeechAirPDRConfiguration", "SpeechAirPDRConfiguration", "Id", "Configuration", "SpeechAirPDRConfigurationId");
            AddRelation("FK_Configuration_SpeechAirPDRConfiguration_LastKnownValue", "SpeechAirPDRConfiguration_LastKnownValue", "Id", "Configuration", "SpeechAirPDRConfigurationLastKnownValueId");
            AddRelation("FK_Template_SpeechAirPDRConfiguration", "SpeechAirPDRConfiguration", "Id", "Template", "SpeechAirPDRConfigurationId");
            AddRelation("FK_Configuration_OrganizationalUnit", "OrganizationalUnit", "Id", "Configuration", "OrganizationalUnitId");
            AddRelation("FK_SpeechAirPDRConfigurationWLAN_SpeechAirPDRConfiguration", "SpeechAirPDRConfiguration", "Id", "SpeechAirPDRConfigurationWLAN", "SpeechAirPDRConfigurationId");
            AddRelation("FK_SpeechAirPDRConfigurationInstallApp_SpeechAirPDRConfiguration", "SpeechAirPDRConfiguration", "Id", "SpeechAirPDRConfigurationInstallApp", "SpeechAirPDRConfigurationId");
            AddRelation("FK_SpeechAirPDRConfigurationUninstallApp_SpeechAirPDRConfiguration", "SpeechAirPDRConfiguration", "Id", "SpeechAirPDRConfigurationUninstallApp", "SpeechAirPDRConfigurationId");
            AddRelation("FK_SpeechAirPDRConfigurationWLAN_WLAN", "WLAN", "Id", "SpeechAirPDRConfigurationWLAN", "WLANId");
            AddRelation("SpeechAirPDRConfiguration_ImageWithFile", "SpeechAirPDRConfiguration", "WallpaperImageId", "ImageWithFile", "Id");
            AddRelation("SpeechAirPDRConfiguration_FirmwareWithFile", "SpeechAirPDRConfiguration", "FirmwareId", "FirmwareWithFile", "Id");
            AddRelation("SpeechAirPDRConfigurationInstallApp_AndroidAppWithFile", "SpeechAirPDRConfigurationInstallApp", "AndroidAppId", "AndroidAppWithFile", "Id");
            AddRelation("FK_DPMConfiguration_FirmwareFile", "FirmwareFile", "Id", "DPMConfiguration", "FirmwareFileId");
            AddRelation("FK_DPM4Configuration_FirmwareFile", "FirmwareFile", "Id", "DPM4Configuration", "FirmwareFileId");
            AddRelation("FK_SpeechMikeConfiguration_FirmwareFile", "FirmwareFile", "Id", "SpeechMikeConfiguration", "FirmwareFileId");
            AddRelation("FK_DPMConfiguration_Firmware", "Firmware", "Id", "DPMConfiguration", "FirmwareId");
            AddRelation("FK_DPM4Configuration_Firmware", "Firmware", "Id", "DPM4Configuration", "FirmwareId");
            AddRelation("FK_SpeechMikeConfiguration_Firmware", "Firmware", "Id", "SpeechMikeConfiguration", "FirmwareId");
            AddRelation("FK_DPM4Configuration_Image", "Image", "Id", "DPM4Configuration", "WelcomeScreenImageId");
            AddRelation("FK_DPM4Configuration_Bitmap", "Bitmap", "Id", "DPM4Configuration", "WelcomeScreenBitmapId");
        }

        private void AddRelation(string name, string parentTable, string parentColumn, string childTable, string childColumn) {
            Relations.Add(new DataRelation(name, Tables[parentTable].Columns[parentColumn], Tables[childTable].Columns[childColumn], false));
        }

        public SystemInfoDataTable SystemInfo => (SystemInfoDataTable)Tables["SystemInfo"];
        public OrganizationalUnitDataTable OrganizationalUnit => (OrganizationalUnitDataTable)Tables["OrganizationalUnit"];
        public OrganizationalUnit_AuthorPINLinkingDataTable OrganizationalUnit_AuthorPINLinking => (OrganizationalUnit_AuthorPINLinkingDataTable)Tables["OrganizationalUnit_AuthorPINLinking"];
        public ConfigurationDataTable Configuration => (ConfigurationDataTable)Tables["Configuration"];
        public ConfigurationDisplayListDataTable ConfigurationDisplayList => (ConfigurationDisplayListDataTable)Tables["ConfigurationDisplayList"];
        public TemplateDataTable Template => (TemplateDataTable)Tables["Template"];
        public DPMConfigurationDataTable DPMConfiguration => (DPMConfigurationDataTable)Tables["DPMConfiguration"];
        public DPMConfiguration_LastKnownValueDataTable DPMConfiguration_LastKnownValue => (DPMConfiguration_LastKnownValueDataTable)Tables["DPMConfiguration_LastKnownValue"];
        public DPM4ConfigurationDataTable DPM4Configuration => (DPM4ConfigurationDataTable)Tables["DPM4Configuration"];
        public DPM4Configuration_LastKnownValueDataTable DPM4Configuration_LastKnownValue => (DPM4Configuration_LastKnownValueDataTable)Tables["DPM4Configuration_LastKnownValue"];
        public SpeechMikeConfigurationDataTable SpeechMikeConfiguration => (SpeechMikeConfigurationDataTable)Tables["SpeechMikeConfiguration"];
        public SpeechMikeConfiguration_LastKnownValueDataTable SpeechMikeConfiguration_LastKnownValue => (SpeechMikeConfiguration_LastKnownValueDataTable)Tables["SpeechMikeConfiguration_LastKnownValue"];
        public FootControlConfigurationDataTable FootControlConfiguration => (FootControlConfigurationDataTable)Tables["FootControlConfiguration"];
        public FootControlConfiguration_LastKnownValueDataTable FootControlConfiguration_LastKnownValue => (FootControlConfiguration_LastKnownValueDataTable)Tables["FootControlConfiguration_LastKnownValue"];
        public SpeechAirPDRConfigurationDataTable SpeechAirPDRConfiguration => (SpeechAirPDRConfigurationDataTable)Tables["SpeechAirPDRConfiguration"];
        public SpeechAirPDRConfiguration_LastKnownValueDataTable SpeechAirPDRConfiguration_LastKnownValue => (SpeechAirPDRConfiguration_LastKnownValueDataTable)Tables["SpeechAirPDRConfiguration_LastKnownValue"];
        public SpeechAirPDRConfigurationWLANDataTable SpeechAirPDRConfigurationWLAN => (SpeechAirPDRConfigurationWLANDataTable)Tables["SpeechAirPDRConfigurationWLAN"];
        public SpeechAirPDRConfigurationInstallAppDataTable SpeechAirPDRConfigurationInstallApp => (SpeechAirPDRConfigurationInstallAppDataTable)Tables["SpeechAirPDRConfigurationInstallApp"];
        public SpeechAirPDRConfigurationUninstallAppDataTable SpeechAirPDRConfigurationUninstallApp => (SpeechAirPDRConfigurationUninstallAppDataTable)Tables["SpeechAirPDRConfigurationUninstallApp"];
        public WLANDataTable WLAN => (WLANDataTable)Tables["WLAN"];
        public FileDataTable File => (FileDataTable)Tables["File"];
        public ImageDataTable Image => (ImageDataTable)Tables["Image"];
        public ImageWithFileDataTable ImageWithFile => (ImageWithFileDataTable)Tables["ImageWithFile"];
        public BitmapDataTable Bitmap => (BitmapDataTable)Tables["Bitmap"];
        public FirmwareDataTable Firmware => (FirmwareDataTable)Tables["Firmware"];
        public FirmwareWithFileDataTable FirmwareWithFile => (FirmwareWithFileDataTable)Tables["FirmwareWithFile"];
        public FirmwareFileDataTable FirmwareFile => (FirmwareFileDataTable)Tables["FirmwareFile"];
        public AndroidAppDataTable AndroidApp => (AndroidAppDataTable)Tables["AndroidApp"];
        public AndroidAppWithFileDataTable AndroidAppWithFile => (AndroidAppWithFileDataTable)Tables["AndroidAppWithFile"];
        public UpdaterHelperDataTable UpdaterHelper => (UpdaterHelperDataTable)Tables["UpdaterHelper"];
        public LastKnownValueUploadHelperDataTable LastKnownValueUploadHelper => (LastKnownValueUploadHelperDataTable)Tables["LastKnownValueUploadHelper"];
        public ClientInfoDataTable ClientInfo => (ClientInfoDataTable)Tables["ClientInfo"];

        /// <summary>What an UpdaterHelper row names: a configuration or a firmware file the updater already has.</summary>
        public enum UpdaterHelperType {
            Configuration = 1,
            FirmwareFile = 2,
        }

        /// <summary>The name of the table that holds the device settings of a device model (LFH).</summary>
        public static string GetDeviceConfigurationTableName(int LFH) {
            switch (Device.DeviceInfo.GetDeviceType(LFH)) {
                case Device.DeviceType.DPM3: return "DPMConfiguration";
                case Device.DeviceType.DPM4: return "DPM4Configuration";
                case Device.DeviceType.FootControl: return "FootControlConfiguration";
                case Device.DeviceType.SpeechAir:
                case Device.DeviceType.PDRAndroid:
                case Device.DeviceType.PDRiOS: return "SpeechAirPDRConfiguration";
                case Device.DeviceType.Unknown: throw new RemoteDeviceManagementInternalException("unknown LFH " + LFH);
                default: return "SpeechMikeConfiguration";
            }
        }

        /// <summary>Encrypts a secret setting (PIN, password, key) for its byte[] column: AES-256-CBC over UTF-8.</summary>
        public static byte[] EncryptString(string value) {
            if (value == null)
                return null;
            using (var aes = SecretAlgorithm())
            using (var encryptor = aes.CreateEncryptor()) {
                byte[] plain = System.Text.Encoding.UTF8.GetBytes(value);
                return encryptor.TransformFinalBlock(plain, 0, plain.Length);
            }
        }

        /// <summary>Reads back a value written by EncryptString.</summary>
        public static string DecryptString(byte[] value) {
            if (value == null)
                return null;
            using (var aes = SecretAlgorithm())
            using (var decryptor = aes.CreateDecryptor())
                return System.Text.Encoding.UTF8.GetString(decryptor.TransformFinalBlock(value, 0, value.Length));
        }

        private static System.Security.Cryptography.Aes SecretAlgorithm() {
            var aes = System.Security.Cryptography.Aes.Create();
            aes.Key = new byte[32];
            aes.IV = new byte[16];
            aes.Mode = System.Security.Cryptography.CipherMode.CBC;
            aes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            return aes;
        }


        /// <summary>Base of the typed tables: columns from a "Name:type" list, the key from a list of names.</summary>
        public abstract class PRDM2DataTable<TRow> : TypedTableBase<TRow> where TRow : DataRow {
            protected PRDM2DataTable(string name, string key, string columns) {
                TableName = name;
                foreach (string column in columns.Split(' ')) {
                    string[] parts = column.Split(':');
                    Columns.Add(parts[0], ColumnType(parts[1]));
                }
                if (key != null)
                    PrimaryKey = Array.ConvertAll(key.Split(' '), k => Columns[k]);
            }

            private static Type ColumnType(string code) {
                switch (code) {
                    case "i": return typeof(int);
                    case "s": return typeof(string);
                    case "b": return typeof(bool);
                    case "x": return typeof(byte[]);
                    case "d": return typeof(DateTime);
                    case "l": return typeof(long);
                    default: throw new ArgumentException("unknown column type " + code);
                }
            }

            public int Count => Rows.Count;
            public TRow this[int index] => (TRow)Rows[index];
            protected override Type GetRowType() => typeof(TRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => (DataRow)Activator.CreateInstance(typeof(TRow), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new object[] { builder }, null);
        }

        /// <summary>Base of the typed rows.</summary>
        public abstract class PRDM2DataRow : DataRow {
            protected PRDM2DataRow(DataRowBuilder builder) : base(builder) {
            }

            protected T Get<T>(string column) {
                object value = this[column];
                if (value is DBNull)
                    throw new StrongTypingException("The value for column '" + column + "' in table '" + Table.TableName + "' is DBNull.", null);
                return (T)value;
            }
        }

        public partial class SystemInfoDataTable : PRDM2DataTable<SystemInfoRow> {
            public SystemInfoDataTable() : base("SystemInfo", "Id", "Id:i DatabaseVersion:i LicenseServerAddress:s LicenseServerPort:i LicenseAcquired:b SecureModeEnabled:b ADSynchronizationEnabled:b RefreshPeriod:i AuthorPINLinkingMode:i KeywordListDistributionMode:i KeywordListPath:s LANAdapterExportPath:s ADImportKeyword1TextMode:i WorkstationAssignmentModeEnabled:b") {
            }

            public SystemInfoRow NewSystemInfoRow() => (SystemInfoRow)NewRow();
            public void AddSystemInfoRow(SystemInfoRow row) => Rows.Add(row);
            public SystemInfoRow FindById(int Id) => (SystemInfoRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class SystemInfoRow : PRDM2DataRow {
            internal SystemInfoRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public string LicenseServerAddress { get => Get<string>("LicenseServerAddress"); set => this["LicenseServerAddress"] = value; }
            public bool IsLicenseServerAddressNull() => IsNull("LicenseServerAddress");
            public int LicenseServerPort { get => Get<int>("LicenseServerPort"); set => this["LicenseServerPort"] = value; }
            public bool IsLicenseServerPortNull() => IsNull("LicenseServerPort");
            public bool LicenseAcquired { get => Get<bool>("LicenseAcquired"); set => this["LicenseAcquired"] = value; }
            public bool SecureModeEnabled { get => Get<bool>("SecureModeEnabled"); set => this["SecureModeEnabled"] = value; }
            public bool ADSynchronizationEnabled { get => Get<bool>("ADSynchronizationEnabled"); set => this["ADSynchronizationEnabled"] = value; }
            public int RefreshPeriod { get => Get<int>("RefreshPeriod"); set => this["RefreshPeriod"] = value; }
            public int AuthorPINLinkingMode { get => Get<int>("AuthorPINLinkingMode"); set => this["AuthorPINLinkingMode"] = value; }
            public int KeywordListDistributionMode { get => Get<int>("KeywordListDistributionMode"); set => this["KeywordListDistributionMode"] = value; }
            public string KeywordListPath { get => Get<string>("KeywordListPath"); set => this["KeywordListPath"] = value; }
            public bool IsKeywordListPathNull() => IsNull("KeywordListPath");
            public void SetKeywordListPathNull() => this["KeywordListPath"] = DBNull.Value;
            public string LANAdapterExportPath { get => Get<string>("LANAdapterExportPath"); set => this["LANAdapterExportPath"] = value; }
            public bool IsLANAdapterExportPathNull() => IsNull("LANAdapterExportPath");
            public void SetLANAdapterExportPathNull() => this["LANAdapterExportPath"] = DBNull.Value;
            public int ADImportKeyword1TextMode { get => Get<int>("ADImportKeyword1TextMode"); set => this["ADImportKeyword1TextMode"] = value; }
            public bool WorkstationAssignmentModeEnabled { get => Get<bool>("WorkstationAssignmentModeEnabled"); set => this["WorkstationAssignmentModeEnabled"] = value; }
        }

        public partial class OrganizationalUnitDataTable : PRDM2DataTable<OrganizationalUnitRow> {
            public OrganizationalUnitDataTable() : base("OrganizationalUnit", "Id", "Id:i Name:s ParentId:i AuthorPINLinkingList:x") {
            }

            public OrganizationalUnitRow NewOrganizationalUnitRow() => (OrganizationalUnitRow)NewRow();
            public void AddOrganizationalUnitRow(OrganizationalUnitRow row) => Rows.Add(row);
            public OrganizationalUnitRow FindById(int Id) => (OrganizationalUnitRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class OrganizationalUnitRow : PRDM2DataRow {
            internal OrganizationalUnitRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public string Name { get => Get<string>("Name"); set => this["Name"] = value; }
            public byte[] AuthorPINLinkingList { get => Get<byte[]>("AuthorPINLinkingList"); set => this["AuthorPINLinkingList"] = value; }
        }

        public partial class OrganizationalUnit_AuthorPINLinkingDataTable : PRDM2DataTable<OrganizationalUnit_AuthorPINLinkingRow> {
            public OrganizationalUnit_AuthorPINLinkingDataTable() : base("OrganizationalUnit_AuthorPINLinking", "Id", "Id:i OrganizationalUnitId:i AuthorName:s PIN:s") {
            }

            public OrganizationalUnit_AuthorPINLinkingRow NewOrganizationalUnit_AuthorPINLinkingRow() => (OrganizationalUnit_AuthorPINLinkingRow)NewRow();
            public void AddOrganizationalUnit_AuthorPINLinkingRow(OrganizationalUnit_AuthorPINLinkingRow row) => Rows.Add(row);
            public OrganizationalUnit_AuthorPINLinkingRow FindById(int Id) => (OrganizationalUnit_AuthorPINLinkingRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
            public DataColumn OrganizationalUnitIdColumn => Columns["OrganizationalUnitId"];
        }

        public partial class OrganizationalUnit_AuthorPINLinkingRow : PRDM2DataRow {
            internal OrganizationalUnit_AuthorPINLinkingRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public int OrganizationalUnitId { get => Get<int>("OrganizationalUnitId"); set => this["OrganizationalUnitId"] = value; }
            public bool IsOrganizationalUnitIdNull() => IsNull("OrganizationalUnitId");
            public void SetOrganizationalUnitIdNull() => this["OrganizationalUnitId"] = DBNull.Value;
            public string AuthorName { get => Get<string>("AuthorName"); set => this["AuthorName"] = value; }
            public string PIN { get => Get<string>("PIN"); set => this["PIN"] = value; }
        }

        public partial class ConfigurationDataTable : PRDM2DataTable<ConfigurationRow> {
            public ConfigurationDataTable() : base("Configuration", "Id", "Id:i Name:s LFH:i Serial:s Login:s Status:i OrganizationalUnitId:i LastModified:d LastConnectedTime:d LastConnectedComputer:s UpdateStatus:i DPMConfigurationId:i DPMConfigurationLastKnownValueId:i DPM4ConfigurationId:i DPM4ConfigurationLastKnownValueId:i SpeechMikeConfigurationId:i SpeechMikeConfigurationLastKnownValueId:i FootControlConfigurationId:i FootControlConfigurationLastKnownValueId:i SpeechAirPDRConfigurationId:i SpeechAirPDRConfigurationLastKnownValueId:i Comment:s ADUser:s") {
            }

            public ConfigurationRow NewConfigurationRow() => (ConfigurationRow)NewRow();
            public void AddConfigurationRow(ConfigurationRow row) => Rows.Add(row);
            public ConfigurationRow FindById(int Id) => (ConfigurationRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
            public DataColumn LFHColumn => Columns["LFH"];
            public DataColumn SerialColumn => Columns["Serial"];
            public DataColumn LoginColumn => Columns["Login"];
            public DataColumn OrganizationalUnitIdColumn => Columns["OrganizationalUnitId"];
            public DataColumn DPMConfigurationIdColumn => Columns["DPMConfigurationId"];
            public DataColumn DPM4ConfigurationIdColumn => Columns["DPM4ConfigurationId"];
            public DataColumn SpeechMikeConfigurationIdColumn => Columns["SpeechMikeConfigurationId"];
            public DataColumn SpeechAirPDRConfigurationIdColumn => Columns["SpeechAirPDRConfigurationId"];
        }

        public partial class ConfigurationRow : PRDM2DataRow {
            internal ConfigurationRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public string Name { get => Get<string>("Name"); set => this["Name"] = value; }
            public int LFH { get => Get<int>("LFH"); set => this["LFH"] = value; }
            public string Serial { get => Get<string>("Serial"); set => this["Serial"] = value; }
            public bool IsSerialNull() => IsNull("Serial");
            public string Login { get => Get<string>("Login"); set => this["Login"] = value; }
            public bool IsLoginNull() => IsNull("Login");
            public int Status { get => Get<int>("Status"); set => this["Status"] = value; }
            public int OrganizationalUnitId { get => Get<int>("OrganizationalUnitId"); set => this["OrganizationalUnitId"] = value; }
            public bool IsOrganizationalUnitIdNull() => IsNull("OrganizationalUnitId");
            public void SetOrganizationalUnitIdNull() => this["OrganizationalUnitId"] = DBNull.Value;
            public global::System.DateTime LastModified { get => Get<global::System.DateTime>("LastModified"); set => this["LastModified"] = value; }
            public global::System.DateTime LastConnectedTime { get => Get<global::System.DateTime>("LastConnectedTime"); set => this["LastConnectedTime"] = value; }
            public bool IsLastConnectedTimeNull() => IsNull("LastConnectedTime");
            public string LastConnectedComputer { get => Get<string>("LastConnectedComputer"); set => this["LastConnectedComputer"] = value; }
            public int UpdateStatus { get => Get<int>("UpdateStatus"); set => this["UpdateStatus"] = value; }
            public bool IsUpdateStatusNull() => IsNull("UpdateStatus");
            public int DPMConfigurationId { get => Get<int>("DPMConfigurationId"); set => this["DPMConfigurationId"] = value; }
            public bool IsDPMConfigurationIdNull() => IsNull("DPMConfigurationId");
            public int DPMConfigurationLastKnownValueId { get => Get<int>("DPMConfigurationLastKnownValueId"); set => this["DPMConfigurationLastKnownValueId"] = value; }
            public int DPM4ConfigurationId { get => Get<int>("DPM4ConfigurationId"); set => this["DPM4ConfigurationId"] = value; }
            public bool IsDPM4ConfigurationIdNull() => IsNull("DPM4ConfigurationId");
            public int DPM4ConfigurationLastKnownValueId { get => Get<int>("DPM4ConfigurationLastKnownValueId"); set => this["DPM4ConfigurationLastKnownValueId"] = value; }
            public int SpeechMikeConfigurationId { get => Get<int>("SpeechMikeConfigurationId"); set => this["SpeechMikeConfigurationId"] = value; }
            public bool IsSpeechMikeConfigurationIdNull() => IsNull("SpeechMikeConfigurationId");
            public int SpeechMikeConfigurationLastKnownValueId { get => Get<int>("SpeechMikeConfigurationLastKnownValueId"); set => this["SpeechMikeConfigurationLastKnownValueId"] = value; }
            public int FootControlConfigurationId { get => Get<int>("FootControlConfigurationId"); set => this["FootControlConfigurationId"] = value; }
            public bool IsFootControlConfigurationIdNull() => IsNull("FootControlConfigurationId");
            public int FootControlConfigurationLastKnownValueId { get => Get<int>("FootControlConfigurationLastKnownValueId"); set => this["FootControlConfigurationLastKnownValueId"] = value; }
            public int SpeechAirPDRConfigurationId { get => Get<int>("SpeechAirPDRConfigurationId"); set => this["SpeechAirPDRConfigurationId"] = value; }
            public bool IsSpeechAirPDRConfigurationIdNull() => IsNull("SpeechAirPDRConfigurationId");
            public int SpeechAirPDRConfigurationLastKnownValueId { get => Get<int>("SpeechAirPDRConfigurationLastKnownValueId"); set => this["SpeechAirPDRConfigurationLastKnownValueId"] = value; }
            public bool IsSpeechAirPDRConfigurationLastKnownValueIdNull() => IsNull("SpeechAirPDRConfigurationLastKnownValueId");
            public DPMConfigurationRow DPMConfigurationRow { get => (DPMConfigurationRow)GetParentRow(Table.ParentRelations["FK_Configuration_DPMConfiguration"]); set => SetParentRow(value, Table.ParentRelations["FK_Configuration_DPMConfiguration"]); }
            public DPMConfiguration_LastKnownValueRow DPMConfiguration_LastKnownValueRow { get => (DPMConfiguration_LastKnownValueRow)GetParentRow(Table.ParentRelations["FK_Configuration_DPMConfiguration_LastKnownValue"]); set => SetParentRow(value, Table.ParentRelations["FK_Configuration_DPMConfiguration_LastKnownValue"]); }
            public DPM4ConfigurationRow DPM4ConfigurationRow { get => (DPM4ConfigurationRow)GetParentRow(Table.ParentRelations["FK_Configuration_DPM4Configuration"]); set => SetParentRow(value, Table.ParentRelations["FK_Configuration_DPM4Configuration"]); }
            public DPM4Configuration_LastKnownValueRow DPM4Configuration_LastKnownValueRow { get => (DPM4Configuration_LastKnownValueRow)GetParentRow(Table.ParentRelations["FK_Configuration_DPM4Configuration_LastKnownValue"]); set => SetParentRow(value, Table.ParentRelations["FK_Configuration_DPM4Configuration_LastKnownValue"]); }
            public SpeechMikeConfigurationRow SpeechMikeConfigurationRow { get => (SpeechMikeConfigurationRow)GetParentRow(Table.ParentRelations["FK_Configuration_SpeechMikeConfiguration"]); set => SetParentRow(value, Table.ParentRelations["FK_Configuration_SpeechMikeConfiguration"]); }
            public SpeechMikeConfiguration_LastKnownValueRow SpeechMikeConfiguration_LastKnownValueRow { get => (SpeechMikeConfiguration_LastKnownValueRow)GetParentRow(Table.ParentRelations["FK_Configuration_SpeechMikeConfiguration_LastKnownValue"]); set => SetParentRow(value, Table.ParentRelations["FK_Configuration_SpeechMikeConfiguration_LastKnownValue"]); }
            public FootControlConfigurationRow FootControlConfigurationRow { get => (FootControlConfigurationRow)GetParentRow(Table.ParentRelations["FK_Configuration_FootControlConfiguration"]); set => SetParentRow(value, Table.ParentRelations["FK_Configuration_FootControlConfiguration"]); }
            public FootControlConfiguration_LastKnownValueRow FootControlConfiguration_LastKnownValueRow { get => (FootControlConfiguration_LastKnownValueRow)GetParentRow(Table.ParentRelations["FK_Configuration_FootControlConfiguration_LastKnownValue"]); set => SetParentRow(value, Table.ParentRelations["FK_Configuration_FootControlConfiguration_LastKnownValue"]); }
            public SpeechAirPDRConfigurationRow SpeechAirPDRConfigurationRow { get => (SpeechAirPDRConfigurationRow)GetParentRow(Table.ParentRelations["FK_Configuration_SpeechAirPDRConfiguration"]); set => SetParentRow(value, Table.ParentRelations["FK_Configuration_SpeechAirPDRConfiguration"]); }
            public SpeechAirPDRConfiguration_LastKnownValueRow SpeechAirPDRConfiguration_LastKnownValueRow { get => (SpeechAirPDRConfiguration_LastKnownValueRow)GetParentRow(Table.ParentRelations["FK_Configuration_SpeechAirPDRConfiguration_LastKnownValue"]); set => SetParentRow(value, Table.ParentRelations["FK_Configuration_SpeechAirPDRConfiguration_LastKnownValue"]); }
            public OrganizationalUnitRow OrganizationalUnitRow { get => (OrganizationalUnitRow)GetParentRow(Table.ParentRelations["FK_Configuration_OrganizationalUnit"]); set => SetParentRow(value, Table.ParentRelations["FK_Configuration_OrganizationalUnit"]); }
        }

        public partial class ConfigurationDisplayListDataTable : PRDM2DataTable<ConfigurationDisplayListRow> {
            public ConfigurationDisplayListDataTable() : base("ConfigurationDisplayList", "Id", "Id:i Name:s") {
            }

            public ConfigurationDisplayListRow NewConfigurationDisplayListRow() => (ConfigurationDisplayListRow)NewRow();
            public void AddConfigurationDisplayListRow(ConfigurationDisplayListRow row) => Rows.Add(row);
            public ConfigurationDisplayListRow FindById(int Id) => (ConfigurationDisplayListRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class ConfigurationDisplayListRow : PRDM2DataRow {
            internal ConfigurationDisplayListRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public string Name { get => Get<string>("Name"); set => this["Name"] = value; }
        }

        public partial class TemplateDataTable : PRDM2DataTable<TemplateRow> {
            public TemplateDataTable() : base("Template", "Id", "Id:i Name:s LFH:i LastModified:d DPMConfigurationId:i DPM4ConfigurationId:i SpeechMikeConfigurationId:i FootControlConfigurationId:i SpeechAirPDRConfigurationId:i Comment:s") {
            }

            public TemplateRow NewTemplateRow() => (TemplateRow)NewRow();
            public void AddTemplateRow(TemplateRow row) => Rows.Add(row);
            public TemplateRow FindById(int Id) => (TemplateRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
            public DataColumn LFHColumn => Columns["LFH"];
            public DataColumn DPMConfigurationIdColumn => Columns["DPMConfigurationId"];
            public DataColumn DPM4ConfigurationIdColumn => Columns["DPM4ConfigurationId"];
            public DataColumn SpeechMikeConfigurationIdColumn => Columns["SpeechMikeConfigurationId"];
            public DataColumn SpeechAirPDRConfigurationIdColumn => Columns["SpeechAirPDRConfigurationId"];
        }

        public partial class TemplateRow : PRDM2DataRow {
            internal TemplateRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public string Name { get => Get<string>("Name"); set => this["Name"] = value; }
            public int LFH { get => Get<int>("LFH"); set => this["LFH"] = value; }
            public global::System.DateTime LastModified { get => Get<global::System.DateTime>("LastModified"); set => this["LastModified"] = value; }
            public int DPMConfigurationId { get => Get<int>("DPMConfigurationId"); set => this["DPMConfigurationId"] = value; }
            public bool IsDPMConfigurationIdNull() => IsNull("DPMConfigurationId");
            public int DPM4ConfigurationId { get => Get<int>("DPM4ConfigurationId"); set => this["DPM4ConfigurationId"] = value; }
            public bool IsDPM4ConfigurationIdNull() => IsNull("DPM4ConfigurationId");
            public int SpeechMikeConfigurationId { get => Get<int>("SpeechMikeConfigurationId"); set => this["SpeechMikeConfigurationId"] = value; }
            public bool IsSpeechMikeConfigurationIdNull() => IsNull("SpeechMikeConfigurationId");
            public int FootControlConfigurationId { get => Get<int>("FootControlConfigurationId"); set => this["FootControlConfigurationId"] = value; }
            public bool IsFootControlConfigurationIdNull() => IsNull("FootControlConfigurationId");
            public int SpeechAirPDRConfigurationId { get => Get<int>("SpeechAirPDRConfigurationId"); set => this["SpeechAirPDRConfigurationId"] = value; }
            public bool IsSpeechAirPDRConfigurationIdNull() => IsNull("SpeechAirPDRConfigurationId");
            public DPMConfigurationRow DPMConfigurationRow { get => (DPMConfigurationRow)GetParentRow(Table.ParentRelations["FK_Template_DPMConfiguration"]); set => SetParentRow(value, Table.ParentRelations["FK_Template_DPMConfiguration"]); }
            public DPM4ConfigurationRow DPM4ConfigurationRow { get => (DPM4ConfigurationRow)GetParentRow(Table.ParentRelations["FK_Template_DPM4Configuration"]); set => SetParentRow(value, Table.ParentRelations["FK_Template_DPM4Configuration"]); }
            public SpeechMikeConfigurationRow SpeechMikeConfigurationRow { get => (SpeechMikeConfigurationRow)GetParentRow(Table.ParentRelations["FK_Template_SpeechMikeConfiguration"]); set => SetParentRow(value, Table.ParentRelations["FK_Template_SpeechMikeConfiguration"]); }
            public FootControlConfigurationRow FootControlConfigurationRow { get => (FootControlConfigurationRow)GetParentRow(Table.ParentRelations["FK_Template_FootControlConfiguration"]); set => SetParentRow(value, Table.ParentRelations["FK_Template_FootControlConfiguration"]); }
            public SpeechAirPDRConfigurationRow SpeechAirPDRConfigurationRow { get => (SpeechAirPDRConfigurationRow)GetParentRow(Table.ParentRelations["FK_Template_SpeechAirPDRConfiguration"]); set => SetParentRow(value, Table.ParentRelations["FK_Template_SpeechAirPDRConfiguration"]); }
        }

        public partial class DPMConfigurationDataTable : PRDM2DataTable<DPMConfigurationRow> {
            public DPMConfigurationDataTable() : base("DPMConfiguration", "Id", "Id:i FirmwareFileId:i ProtectDevice:b BarcodeScanButton:i BarcodeMode:i FourPosSwitch:i FunctionKey:i EOLButtonEnabled:b DeleteFilesAfterDownload:b Keyword1String:s DownloadFilter:i KeywordInputOptions:s Keyword4Content20:s Keyword4Content19:s Keyword4Content18:s Keyword4Content17:s Keyword4Content16:s Keyword4Content15:s Keyword4Content14:s Keyword4Content13:s Keyword4Content12:s Keyword4Content11:s Keyword4Content10:s Keyword4Content9:s Keyword4Content8:s Keyword4Content7:s Keyword4Content6:s Keyword4Content5:s Keyword4Content4:s Keyword4Content3:s Keyword4Content2:s Keyword4Content1:s Keyword4Usage:s Keyword3Content20:s Keyword3Content19:s Keyword3Content18:s Keyword3Content17:s Keyword3Content16:s Keyword3Content15:s Keyword3Content14:s Keyword3Content13:s Keyword3Content12:s Keyword3Content11:s Keyword3Content10:s Keyword3Content9:s Keyword3Content8:s Keyword3Content7:s Keyword3Content6:s Keyword3Content5:s Keyword3Content4:s Keyword3Content3:s Keyword3Content2:s Keyword3Content1:s Keyword3Usage:s Keyword2Content20:s Keyword2Content19:s Keyword2Content18:s Keyword2Content17:s Keyword2Content16:s Keyword2Content15:s Keyword2Content14:s Keyword2Content13:s Keyword2Content12:s Keyword2Content11:s Keyword2Content10:s Keyword2Content9:s Keyword2Content8:s Keyword2Content7:s Keyword2Content6:s Keyword2Content5:s Keyword2Content4:s Keyword2Content3:s Keyword2Content2:s Keyword2Content1:s Keyword2Usage:s Keyword1Content20:s Keyword1Content19:s Keyword1Content18:s Keyword1Content17:s Keyword1Content16:s Keyword1Content15:s Keyword1Content14:s Keyword1Content13:s Keyword1Content12:s Keyword1Content11:s Keyword1Content10:s Keyword1Content9:s Keyword1Content8:s Keyword1Content7:s Keyword1Content6:s Keyword1Content5:s Keyword1Content4:s Keyword1Content3:s Keyword1Content2:s Keyword1Content1:s Keyword1Usage:s RequiredInputType:i UserStringCount:i DateTimeFormat:i Appearance:i RecordNotify:b OneFile:b VoiceActivation:b NoiseReduction:b DeviceBeep:b DLSButtonEnabled:b FileNamePrefixString:s FileNamePrefixType:i MicrophoneSensitivity:i PCMEnabled:b RecordingMode:i ProMode:b AppendMode:b LockTime:i EnableUSBAudio:b USBHighPowerMode:b LowerArea:i CueReviewSound:b SynchronizeDateTime:b SliderJumpBackTime:i MassStorageWriteProtection:b ObligatoryKeywordSelection:b FirmwareId:i") {
            }

            public DPMConfigurationRow NewDPMConfigurationRow() => (DPMConfigurationRow)NewRow();
            public void AddDPMConfigurationRow(DPMConfigurationRow row) => Rows.Add(row);
            public DPMConfigurationRow FindById(int Id) => (DPMConfigurationRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class DPMConfigurationRow : PRDM2DataRow {
            internal DPMConfigurationRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public int FirmwareFileId { get => Get<int>("FirmwareFileId"); set => this["FirmwareFileId"] = value; }
            public bool IsFirmwareFileIdNull() => IsNull("FirmwareFileId");
            public int BarcodeMode { get => Get<int>("BarcodeMode"); set => this["BarcodeMode"] = value; }
            public bool IsBarcodeModeNull() => IsNull("BarcodeMode");
            public string Keyword1Content1 { get => Get<string>("Keyword1Content1"); set => this["Keyword1Content1"] = value; }
            public int MicrophoneSensitivity { get => Get<int>("MicrophoneSensitivity"); set => this["MicrophoneSensitivity"] = value; }
            public bool ProMode { get => Get<bool>("ProMode"); set => this["ProMode"] = value; }
            public int FirmwareId { get => Get<int>("FirmwareId"); set => this["FirmwareId"] = value; }
            public bool IsFirmwareIdNull() => IsNull("FirmwareId");
            public FirmwareFileRow FirmwareFileRow { get => (FirmwareFileRow)GetParentRow(Table.ParentRelations["FK_DPMConfiguration_FirmwareFile"]); set => SetParentRow(value, Table.ParentRelations["FK_DPMConfiguration_FirmwareFile"]); }
            public FirmwareRow FirmwareRow { get => (FirmwareRow)GetParentRow(Table.ParentRelations["FK_DPMConfiguration_Firmware"]); set => SetParentRow(value, Table.ParentRelations["FK_DPMConfiguration_Firmware"]); }
        }

        public partial class DPMConfiguration_LastKnownValueDataTable : PRDM2DataTable<DPMConfiguration_LastKnownValueRow> {
            public DPMConfiguration_LastKnownValueDataTable() : base("DPMConfiguration_LastKnownValue", "Id", "Id:i FirmwareVersion:s ProtectDevice:b BarcodeScanButton:i BarcodeMode:i FourPosSwitch:i FunctionKey:i EOLButtonEnabled:b DeleteFilesAfterDownload:b Keyword1String:s DownloadFilter:i KeywordInputOptions:s Keyword4Content20:s Keyword4Content19:s Keyword4Content18:s Keyword4Content17:s Keyword4Content16:s Keyword4Content15:s Keyword4Content14:s Keyword4Content13:s Keyword4Content12:s Keyword4Content11:s Keyword4Content10:s Keyword4Content9:s Keyword4Content8:s Keyword4Content7:s Keyword4Content6:s Keyword4Content5:s Keyword4Content4:s Keyword4Content3:s Keyword4Content2:s Keyword4Content1:s Keyword4Usage:s Keyword3Content20:s Keyword3Content19:s Keyword3Content18:s Keyword3Content17:s Keyword3Content16:s Keyword3Content15:s Keyword3Content14:s Keyword3Content13:s Keyword3Content12:s Keyword3Content11:s Keyword3Content10:s Keyword3Content9:s Keyword3Content8:s Keyword3Content7:s Keyword3Content6:s Keyword3Content5:s Keyword3Content4:s Keyword3Content3:s Keyword3Content2:s Keyword3Content1:s Keyword3Usage:s Keyword2Content20:s Keyword2Content19:s Keyword2Content18:s Keyword2Content17:s Keyword2Content16:s Keyword2Content15:s Keyword2Content14:s Keyword2Content13:s Keyword2Content12:s Keyword2Content11:s Keyword2Content10:s Keyword2Content9:s Keyword2Content8:s Keyword2Content7:s Keyword2Content6:s Keyword2Content5:s Keyword2Content4:s Keyword2Content3:s Keyword2Content2:s Keyword2Content1:s Keyword2Usage:s Keyword1Content20:s Keyword1Content19:s Keyword1Content18:s Keyword1Content17:s Keyword1Content16:s Keyword1Content15:s Keyword1Content14:s Keyword1Content13:s Keyword1Content12:s Keyword1Content11:s Keyword1Content10:s Keyword1Content9:s Keyword1Content8:s Keyword1Content7:s Keyword1Content6:s Keyword1Content5:s Keyword1Content4:s Keyword1Content3:s Keyword1Content2:s Keyword1Content1:s Keyword1Usage:s RequiredInputType:i UserStringCount:i DateTimeFormat:i Appearance:i RecordNotify:b OneFile:b VoiceActivation:b NoiseReduction:b DeviceBeep:b DLSButtonEnabled:b FileNamePrefixString:s FileNamePrefixType:i MicrophoneSensitivity:i PCMEnabled:b RecordingMode:i ProMode:b AppendMode:b LockTime:i EnableUSBAudio:b USBHighPowerMode:b LowerArea:i CueReviewSound:b SynchronizeDateTime:b SliderJumpBackTime:i MassStorageWriteProtection:b ObligatoryKeywordSelection:b") {
            }

            public DPMConfiguration_LastKnownValueRow NewDPMConfiguration_LastKnownValueRow() => (DPMConfiguration_LastKnownValueRow)NewRow();
            public void AddDPMConfiguration_LastKnownValueRow(DPMConfiguration_LastKnownValueRow row) => Rows.Add(row);
            public DPMConfiguration_LastKnownValueRow FindById(int Id) => (DPMConfiguration_LastKnownValueRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class DPMConfiguration_LastKnownValueRow : PRDM2DataRow {
            internal DPMConfiguration_LastKnownValueRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public string FirmwareVersion { get => Get<string>("FirmwareVersion"); set => this["FirmwareVersion"] = value; }
            public int BarcodeMode { get => Get<int>("BarcodeMode"); set => this["BarcodeMode"] = value; }
            public bool IsBarcodeModeNull() => IsNull("BarcodeMode");
            public string Keyword1Content1 { get => Get<string>("Keyword1Content1"); set => this["Keyword1Content1"] = value; }
            public int MicrophoneSensitivity { get => Get<int>("MicrophoneSensitivity"); set => this["MicrophoneSensitivity"] = value; }
            public bool ProMode { get => Get<bool>("ProMode"); set => this["ProMode"] = value; }
        }

        public partial class DPM4ConfigurationDataTable : PRDM2DataTable<DPM4ConfigurationRow> {
            public DPM4ConfigurationDataTable() : base("DPM4Configuration", "Id", "Id:i DictationRecordingMode:i DictationMicrophoneSensitivity:i DictationMicrophoneDirectivityInHand:i DictationMicrophoneDirectivityOnDesk:i SRRecordingMode:i SRMicrophoneSensitivity:i SRMicrophoneDirectivityInHand:i SRMicrophoneDirectivityOnDesk:i MeetingRecordingMode:i MeetingMicrophoneSensitivity:i MeetingMicrophoneDirectivityInHand:i MeetingMicrophoneDirectivityOnDesk:i PersonalRecordingMode:i PersonalMicrophoneSensitivity:i PersonalMicrophoneDirectivityInHand:i PersonalMicrophoneDirectivityOnDesk:i ActiveRecordingProfile:i FileNamePrefixType:i FileNamePrefixString:s DLSButtonEnabled:b DeviceBeep:b NoiseReduction:b VoiceActivation:b OneFile:b RecordNotify:b Appearance:i KeywordDisplayArea1String:i KeywordDisplayArea2String:i KeywordDisplayArea3String:i KeywordDisplayArea4String:i Backlight:i DateTimeFormat:i SynchronizeDateTime:b CueReviewSound:b EnableUSBAudio:b USBHighPowerMode:b SliderJumpBackTime:i ObligatoryKeywordSelection:b FootpedalMode:i Keyword1Usage:s Keyword1Content1:s Keyword1Content2:s Keyword1Content3:s Keyword1Content4:s Keyword1Content5:s Keyword1Content6:s Keyword1Content7:s Keyword1Content8:s Keyword1Content9:s Keyword1Content10:s Keyword1Content11:s Keyword1Content12:s Keyword1Content13:s Keyword1Content14:s Keyword1Content15:s Keyword1Content16:s Keyword1Content17:s Keyword1Content18:s Keyword1Content19:s Keyword1Content20:s Keyword1Content21:s Keyword1Content22:s Keyword1Content23:s Keyword1Content24:s Keyword1Content25:s Keyword1Content26:s Keyword1Content27:s Keyword1Content28:s Keyword1Content29:s Keyword1Content30:s Keyword1Content31:s Keyword1Content32:s Keyword1Content33:s Keyword1Content34:s Keyword1Content35:s Keyword1Content36:s Keyword1Content37:s Keyword1Content38:s Keyword1Content39:s Keyword1Content40:s Keyword2Usage:s Keyword2Content1:s Keyword2Content2:s Keyword2Content3:s Keyword2Content4:s Keyword2Content5:s Keyword2Content6:s Keyword2Content7:s Keyword2Content8:s Keyword2Content9:s Keyword2Content10:s Keyword2Content11:s Keyword2Content12:s Keyword2Content13:s Keyword2Content14:s Keyword2Content15:s Keyword2Content16:s Keyword2Content17:s Keyword2Content18:s Keyword2Content19:s Keyword2Content20:s Keyword2Content21:s Keyword2Content22:s Keyword2Content23:s Keyword2Content24:s Keyword2Content25:s Keyword2Content26:s Keyword2Content27:s Keyword2Content28:s Keyword2Content29:s Keyword2Content30:s Keyword2Content31:s Keyword2Content32:s Keyword2Content33:s Keyword2Content34:s Keyword2Content35:s Keyword2Content36:s Keyword2Content37:s Keyword2Content38:s Keyword2Content39:s Keyword2Content40:s Keyword3Usage:s Keyword3Content1:s Keyword3Content2:s Keyword3Content3:s Keyword3Content4:s Keyword3Content5:s Keyword3Content6:s Keyword3Content7:s Keyword3Content8:s Keyword3Content9:s Keyword3Content10:s Keyword3Content11:s Keyword3Content12:s Keyword3Content13:s Keyword3Content14:s Keyword3Content15:s Keyword3Content16:s Keyword3Content17:s Keyword3Content18:s Keyword3Content19:s Keyword3Content20:s Keyword3Content21:s Keyword3Content22:s Keyword3Content23:s Keyword3Content24:s Keyword3Content25:s Keyword3Content26:s Keyword3Content27:s Keyword3Content28:s Keyword3Content29:s Keyword3Content30:s Keyword3Content31:s Keyword3Content32:s Keyword3Content33:s Keyword3Content34:s Keyword3Content35:s Keyword3Content36:s Keyword3Content37:s Keyword3Content38:s Keyword3Content39:s Keyword3Content40:s Keyword4Usage:s Keyword4Content1:s Keyword4Content2:s Keyword4Content3:s Keyword4Content4:s Keyword4Content5:s Keyword4Content6:s Keyword4Content7:s Keyword4Content8:s Keyword4Content9:s Keyword4Content10:s Keyword4Content11:s Keyword4Content12:s Keyword4Content13:s Keyword4Content14:s Keyword4Content15:s Keyword4Content16:s Keyword4Content17:s Keyword4Content18:s Keyword4Content19:s Keyword4Content20:s Keyword4Content21:s Keyword4Content22:s Keyword4Content23:s Keyword4Content24:s Keyword4Content25:s Keyword4Content26:s Keyword4Content27:s Keyword4Content28:s Keyword4Content29:s Keyword4Content30:s Keyword4Content31:s Keyword4Content32:s Keyword4Content33:s Keyword4Content34:s Keyword4Content35:s Keyword4Content36:s Keyword4Content37:s Keyword4Content38:s Keyword4Content39:s Keyword4Content40:s Keyword1BarcodeScan:b Keyword2BarcodeScan:b Keyword3BarcodeScan:b Keyword4BarcodeScan:b Keyword1Mandatory:b Keyword2Mandatory:b Keyword3Mandatory:b Keyword4Mandatory:b DownloadFilter:i Keyword1String:s DeleteFilesAfterDownload:b EOLButtonEnabled:b FourPosSwitch:i BarcodeScanButton:i PlusButtonEnabled:b MinusButtonEnabled:b SmartButton1StopNewConfiguration:i SmartButton1StopConfiguration:i SmartButton1RecordConfiguration:i SmartButton1RecordStandbyConfiguration:i SmartButton1PlayConfiguration:i SmartButton2StopNewConfiguration:i SmartButton2StopConfiguration:i SmartButton2RecordConfiguration:i SmartButton2RecordStandbyConfiguration:i SmartButton2PlayConfiguration:i SmartButton3StopNewConfiguration:i SmartButton3StopConfiguration:i SmartButton3RecordConfiguration:i SmartButton3RecordStandbyConfiguration:i SmartButton3PlayConfiguration:i ProtectDevice:b EditMode:i LockTime:i FirmwareFileId:i MassStorageWriteProtection:b WelcomeScreenBitmapId:i SecuritySettings:x WelcomeScreenImageId:i FirmwareId:i PIN:s EncryptionPassword:s") {
            }

            public DPM4ConfigurationRow NewDPM4ConfigurationRow() => (DPM4ConfigurationRow)NewRow();
            public void AddDPM4ConfigurationRow(DPM4ConfigurationRow row) => Rows.Add(row);
            public DPM4ConfigurationRow FindById(int Id) => (DPM4ConfigurationRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class DPM4ConfigurationRow : PRDM2DataRow {
            internal DPM4ConfigurationRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public string Keyword1Content1 { get => Get<string>("Keyword1Content1"); set => this["Keyword1Content1"] = value; }
            public int EditMode { get => Get<int>("EditMode"); set => this["EditMode"] = value; }
            public int FirmwareFileId { get => Get<int>("FirmwareFileId"); set => this["FirmwareFileId"] = value; }
            public bool IsFirmwareFileIdNull() => IsNull("FirmwareFileId");
            public int WelcomeScreenBitmapId { get => Get<int>("WelcomeScreenBitmapId"); set => this["WelcomeScreenBitmapId"] = value; }
            public bool IsWelcomeScreenBitmapIdNull() => IsNull("WelcomeScreenBitmapId");
            public bool IsSecuritySettingsNull() => IsNull("SecuritySettings");
            public void SetSecuritySettingsNull() => this["SecuritySettings"] = DBNull.Value;
            public byte[] SecuritySettings { get => Get<byte[]>("SecuritySettings"); set => this["SecuritySettings"] = value; }
            /// <summary>The device PIN and encryption password that the updater writes with the security settings.</summary>
            public string PIN { get => IsNull("PIN") ? null : Get<string>("PIN"); set => this["PIN"] = value; }
            public string EncryptionPassword { get => Get<string>("EncryptionPassword"); set => this["EncryptionPassword"] = value; }
            public int WelcomeScreenImageId { get => Get<int>("WelcomeScreenImageId"); set => this["WelcomeScreenImageId"] = value; }
            public bool IsWelcomeScreenImageIdNull() => IsNull("WelcomeScreenImageId");
            public void SetWelcomeScreenImageIdNull() => this["WelcomeScreenImageId"] = DBNull.Value;
            public int FirmwareId { get => Get<int>("FirmwareId"); set => this["FirmwareId"] = value; }
            public bool IsFirmwareIdNull() => IsNull("FirmwareId");
            public FirmwareFileRow FirmwareFileRow { get => (FirmwareFileRow)GetParentRow(Table.ParentRelations["FK_DPM4Configuration_FirmwareFile"]); set => SetParentRow(value, Table.ParentRelations["FK_DPM4Configuration_FirmwareFile"]); }
            public FirmwareRow FirmwareRow { get => (FirmwareRow)GetParentRow(Table.ParentRelations["FK_DPM4Configuration_Firmware"]); set => SetParentRow(value, Table.ParentRelations["FK_DPM4Configuration_Firmware"]); }
            public ImageRow ImageRow { get => (ImageRow)GetParentRow(Table.ParentRelations["FK_DPM4Configuration_Image"]); set => SetParentRow(value, Table.ParentRelations["FK_DPM4Configuration_Image"]); }
            public BitmapRow BitmapRow { get => (BitmapRow)GetParentRow(Table.ParentRelations["FK_DPM4Configuration_Bitmap"]); set => SetParentRow(value, Table.ParentRelations["FK_DPM4Configuration_Bitmap"]); }
        }

        public partial class DPM4Configuration_LastKnownValueDataTable : PRDM2DataTable<DPM4Configuration_LastKnownValueRow> {
            public DPM4Configuration_LastKnownValueDataTable() : base("DPM4Configuration_LastKnownValue", "Id", "Id:i DictationRecordingMode:i DictationMicrophoneSensitivity:i DictationMicrophoneDirectivityInHand:i DictationMicrophoneDirectivityOnDesk:i SRRecordingMode:i SRMicrophoneSensitivity:i SRMicrophoneDirectivityInHand:i SRMicrophoneDirectivityOnDesk:i MeetingRecordingMode:i MeetingMicrophoneSensitivity:i MeetingMicrophoneDirectivityInHand:i MeetingMicrophoneDirectivityOnDesk:i PersonalRecordingMode:i PersonalMicrophoneSensitivity:i PersonalMicrophoneDirectivityInHand:i PersonalMicrophoneDirectivityOnDesk:i ActiveRecordingProfile:i FileNamePrefixType:i FileNamePrefixString:s DLSButtonEnabled:b DeviceBeep:b NoiseReduction:b VoiceActivation:b OneFile:b RecordNotify:b Appearance:i KeywordDisplayArea1String:i KeywordDisplayArea2String:i KeywordDisplayArea3String:i KeywordDisplayArea4String:i Backlight:i DateTimeFormat:i SynchronizeDateTime:b CueReviewSound:b EnableUSBAudio:b USBHighPowerMode:b SliderJumpBackTime:i ObligatoryKeywordSelection:b FootpedalMode:i Keyword1Usage:s Keyword1Content1:s Keyword1Content2:s Keyword1Content3:s Keyword1Content4:s Keyword1Content5:s Keyword1Content6:s Keyword1Content7:s Keyword1Content8:s Keyword1Content9:s Keyword1Content10:s Keyword1Content11:s Keyword1Content12:s Keyword1Content13:s Keyword1Content14:s Keyword1Content15:s Keyword1Content16:s Keyword1Content17:s Keyword1Content18:s Keyword1Content19:s Keyword1Content20:s Keyword1Content21:s Keyword1Content22:s Keyword1Content23:s Keyword1Content24:s Keyword1Content25:s Keyword1Content26:s Keyword1Content27:s Keyword1Content28:s Keyword1Content29:s Keyword1Content30:s Keyword1Content31:s Keyword1Content32:s Keyword1Content33:s Keyword1Content34:s Keyword1Content35:s Keyword1Content36:s Keyword1Content37:s Keyword1Content38:s Keyword1Content39:s Keyword1Content40:s Keyword2Usage:s Keyword2Content1:s Keyword2Content2:s Keyword2Content3:s Keyword2Content4:s Keyword2Content5:s Keyword2Content6:s Keyword2Content7:s Keyword2Content8:s Keyword2Content9:s Keyword2Content10:s Keyword2Content11:s Keyword2Content12:s Keyword2Content13:s Keyword2Content14:s Keyword2Content15:s Keyword2Content16:s Keyword2Content17:s Keyword2Content18:s Keyword2Content19:s Keyword2Content20:s Keyword2Content21:s Keyword2Content22:s Keyword2Content23:s Keyword2Content24:s Keyword2Content25:s Keyword2Content26:s Keyword2Content27:s Keyword2Content28:s Keyword2Content29:s Keyword2Content30:s Keyword2Content31:s Keyword2Content32:s Keyword2Content33:s Keyword2Content34:s Keyword2Content35:s Keyword2Content36:s Keyword2Content37:s Keyword2Content38:s Keyword2Content39:s Keyword2Content40:s Keyword3Usage:s Keyword3Content1:s Keyword3Content2:s Keyword3Content3:s Keyword3Content4:s Keyword3Content5:s Keyword3Content6:s Keyword3Content7:s Keyword3Content8:s Keyword3Content9:s Keyword3Content10:s Keyword3Content11:s Keyword3Content12:s Keyword3Content13:s Keyword3Content14:s Keyword3Content15:s Keyword3Content16:s Keyword3Content17:s Keyword3Content18:s Keyword3Content19:s Keyword3Content20:s Keyword3Content21:s Keyword3Content22:s Keyword3Content23:s Keyword3Content24:s Keyword3Content25:s Keyword3Content26:s Keyword3Content27:s Keyword3Content28:s Keyword3Content29:s Keyword3Content30:s Keyword3Content31:s Keyword3Content32:s Keyword3Content33:s Keyword3Content34:s Keyword3Content35:s Keyword3Content36:s Keyword3Content37:s Keyword3Content38:s Keyword3Content39:s Keyword3Content40:s Keyword4Usage:s Keyword4Content1:s Keyword4Content2:s Keyword4Content3:s Keyword4Content4:s Keyword4Content5:s Keyword4Content6:s Keyword4Content7:s Keyword4Content8:s Keyword4Content9:s Keyword4Content10:s Keyword4Content11:s Keyword4Content12:s Keyword4Content13:s Keyword4Content14:s Keyword4Content15:s Keyword4Content16:s Keyword4Content17:s Keyword4Content18:s Keyword4Content19:s Keyword4Content20:s Keyword4Content21:s Keyword4Content22:s Keyword4Content23:s Keyword4Content24:s Keyword4Content25:s Keyword4Content26:s Keyword4Content27:s Keyword4Content28:s Keyword4Content29:s Keyword4Content30:s Keyword4Content31:s Keyword4Content32:s Keyword4Content33:s Keyword4Content34:s Keyword4Content35:s Keyword4Content36:s Keyword4Content37:s Keyword4Content38:s Keyword4Content39:s Keyword4Content40:s Keyword1BarcodeScan:b Keyword2BarcodeScan:b Keyword3BarcodeScan:b Keyword4BarcodeScan:b Keyword1Mandatory:b Keyword2Mandatory:b Keyword3Mandatory:b Keyword4Mandatory:b DownloadFilter:i Keyword1String:s DeleteFilesAfterDownload:b EOLButtonEnabled:b FourPosSwitch:i BarcodeScanButton:i PlusButtonEnabled:b MinusButtonEnabled:b SmartButton1StopNewConfiguration:i SmartButton1StopConfiguration:i SmartButton1RecordConfiguration:i SmartButton1RecordStandbyConfiguration:i SmartButton1PlayConfiguration:i SmartButton2StopNewConfiguration:i SmartButton2StopConfiguration:i SmartButton2RecordConfiguration:i SmartButton2RecordStandbyConfiguration:i SmartButton2PlayConfiguration:i SmartButton3StopNewConfiguration:i SmartButton3StopConfiguration:i SmartButton3RecordConfiguration:i SmartButton3RecordStandbyConfiguration:i SmartButton3PlayConfiguration:i ProtectDevice:b EditMode:i LockTime:i FirmwareVersion:s MassStorageWriteProtection:b SecuritySettings:x WelcomeScreenBitmapId:i WelcomeScreenImageId:i PIN:s EncryptionPassword:s") {
            }

            public DPM4Configuration_LastKnownValueRow NewDPM4Configuration_LastKnownValueRow() => (DPM4Configuration_LastKnownValueRow)NewRow();
            public void AddDPM4Configuration_LastKnownValueRow(DPM4Configuration_LastKnownValueRow row) => Rows.Add(row);
            public DPM4Configuration_LastKnownValueRow FindById(int Id) => (DPM4Configuration_LastKnownValueRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class DPM4Configuration_LastKnownValueRow : PRDM2DataRow {
            internal DPM4Configuration_LastKnownValueRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public string Keyword1Content1 { get => Get<string>("Keyword1Content1"); set => this["Keyword1Content1"] = value; }
            public int EditMode { get => Get<int>("EditMode"); set => this["EditMode"] = value; }
            public string FirmwareVersion { get => Get<string>("FirmwareVersion"); set => this["FirmwareVersion"] = value; }
            public bool IsSecuritySettingsNull() => IsNull("SecuritySettings");
            public void SetSecuritySettingsNull() => this["SecuritySettings"] = DBNull.Value;
            public int WelcomeScreenBitmapId { get => Get<int>("WelcomeScreenBitmapId"); set => this["WelcomeScreenBitmapId"] = value; }
            public bool IsWelcomeScreenBitmapIdNull() => IsNull("WelcomeScreenBitmapId");
            public int WelcomeScreenImageId { get => Get<int>("WelcomeScreenImageId"); set => this["WelcomeScreenImageId"] = value; }
            public bool IsWelcomeScreenImageIdNull() => IsNull("WelcomeScreenImageId");
            public void SetWelcomeScreenImageIdNull() => this["WelcomeScreenImageId"] = DBNull.Value;
        }

        public partial class SpeechMikeConfigurationDataTable : PRDM2DataTable<SpeechMikeConfigurationRow> {
            public SpeechMikeConfigurationDataTable() : base("SpeechMikeConfiguration", "Id", "Id:i Button1:i Button2:i Button3:i Button4:i Button5:i Button6:i 4PositionSwitch1:i 4PositionSwitch2:i 4PositionSwitch3:i 4PositionSwitch4:i ButtonUnderneath1:i ButtonUnderneath2:i MouseButtonLeft:i MouseButtonRight:i ScrollWheelButton:i FunctionButton1:i FunctionButton2:i FunctionButton3:i FunctionButton4:i Button1MapBarcode:b Button2MapBarcode:b Button3MapBarcode:b Button4MapBarcode:b Button5MapBarcode:b Button6MapBarcode:b 4PositionSwitch1MapBarcode:b 4PositionSwitch2MapBarcode:b 4PositionSwitch3MapBarcode:b 4PositionSwitch4MapBarcode:b ButtonUnderneath1MapBarcode:b ButtonUnderneath2MapBarcode:b MouseButtonLeftMapBarcode:b MouseButtonRightMapBarcode:b ScrollWheelButtonMapBarcode:b FunctionButton1MapBarcode:b FunctionButton2MapBarcode:b FunctionButton3MapBarcode:b FunctionButton4MapBarcode:b ScrollWheel:b ScrollWheelVolume:b Trackball:b SwitchClicks:b LowPowerMode:b Lock:b TrackballSensitivity:i BarcodeMode:i Haptical:b PickAndDropTime:i SleepModeTime:i SwitchOffTime:i DynamicTrackball:b AcousticalWarning:b GapDetectionMode:i OORDisconnectTimeout:i FirmwareFileId:i FirmwareId:i GapDetection:b Button7:i Button7MapBarcode:b MotionControl:i ScrollWheelOnFKeys:b VoicePromptLanguage:i") {
            }

            public SpeechMikeConfigurationRow NewSpeechMikeConfigurationRow() => (SpeechMikeConfigurationRow)NewRow();
            public void AddSpeechMikeConfigurationRow(SpeechMikeConfigurationRow row) => Rows.Add(row);
            public SpeechMikeConfigurationRow FindById(int Id) => (SpeechMikeConfigurationRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class SpeechMikeConfigurationRow : PRDM2DataRow {
            internal SpeechMikeConfigurationRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public int Button2 { get => Get<int>("Button2"); set => this["Button2"] = value; }
            public int TrackballSensitivity { get => Get<int>("TrackballSensitivity"); set => this["TrackballSensitivity"] = value; }
            public int BarcodeMode { get => Get<int>("BarcodeMode"); set => this["BarcodeMode"] = value; }
            public bool IsBarcodeModeNull() => IsNull("BarcodeMode");
            public int FirmwareFileId { get => Get<int>("FirmwareFileId"); set => this["FirmwareFileId"] = value; }
            public bool IsFirmwareFileIdNull() => IsNull("FirmwareFileId");
            public int FirmwareId { get => Get<int>("FirmwareId"); set => this["FirmwareId"] = value; }
            public bool IsFirmwareIdNull() => IsNull("FirmwareId");
            public int MotionControl { get => Get<int>("MotionControl"); set => this["MotionControl"] = value; }
            public int VoicePromptLanguage { get => Get<int>("VoicePromptLanguage"); set => this["VoicePromptLanguage"] = value; }
            public FirmwareFileRow FirmwareFileRow { get => (FirmwareFileRow)GetParentRow(Table.ParentRelations["FK_SpeechMikeConfiguration_FirmwareFile"]); set => SetParentRow(value, Table.ParentRelations["FK_SpeechMikeConfiguration_FirmwareFile"]); }
            public FirmwareRow FirmwareRow { get => (FirmwareRow)GetParentRow(Table.ParentRelations["FK_SpeechMikeConfiguration_Firmware"]); set => SetParentRow(value, Table.ParentRelations["FK_SpeechMikeConfiguration_Firmware"]); }
        }

        public partial class SpeechMikeConfiguration_LastKnownValueDataTable : PRDM2DataTable<SpeechMikeConfiguration_LastKnownValueRow> {
            public SpeechMikeConfiguration_LastKnownValueDataTable() : base("SpeechMikeConfiguration_LastKnownValue", "Id", "Id:i Button1:i Button2:i Button3:i Button4:i Button5:i Button6:i 4PositionSwitch1:i 4PositionSwitch2:i 4PositionSwitch3:i 4PositionSwitch4:i ButtonUnderneath1:i ButtonUnderneath2:i MouseButtonLeft:i MouseButtonRight:i ScrollWheelButton:i FunctionButton1:i FunctionButton2:i FunctionButton3:i FunctionButton4:i Button1MapBarcode:b Button2MapBarcode:b Button3MapBarcode:b Button4MapBarcode:b Button5MapBarcode:b Button6MapBarcode:b 4PositionSwitch1MapBarcode:b 4PositionSwitch2MapBarcode:b 4PositionSwitch3MapBarcode:b 4PositionSwitch4MapBarcode:b ButtonUnderneath1MapBarcode:b ButtonUnderneath2MapBarcode:b MouseButtonLeftMapBarcode:b MouseButtonRightMapBarcode:b ScrollWheelButtonMapBarcode:b FunctionButton1MapBarcode:b FunctionButton2MapBarcode:b FunctionButton3MapBarcode:b FunctionButton4MapBarcode:b ScrollWheel:b ScrollWheelVolume:b Trackball:b SwitchClicks:b LowPowerMode:b Lock:b TrackballSensitivity:i BarcodeMode:i Haptical:b PickAndDropTime:i SleepModeTime:i SwitchOffTime:i DynamicTrackball:b AcousticalWarning:b GapDetectionMode:i OORDisconnectTimeout:i FirmwareVersion:s GapDetection:b Button7:i Button7MapBarcode:b MotionControl:i ScrollWheelOnFKeys:b VoicePromptLanguage:i") {
            }

            public SpeechMikeConfiguration_LastKnownValueRow NewSpeechMikeConfiguration_LastKnownValueRow() => (SpeechMikeConfiguration_LastKnownValueRow)NewRow();
            public void AddSpeechMikeConfiguration_LastKnownValueRow(SpeechMikeConfiguration_LastKnownValueRow row) => Rows.Add(row);
            public SpeechMikeConfiguration_LastKnownValueRow FindById(int Id) => (SpeechMikeConfiguration_LastKnownValueRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class SpeechMikeConfiguration_LastKnownValueRow : PRDM2DataRow {
            internal SpeechMikeConfiguration_LastKnownValueRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public int Button2 { get => Get<int>("Button2"); set => this["Button2"] = value; }
            public int TrackballSensitivity { get => Get<int>("TrackballSensitivity"); set => this["TrackballSensitivity"] = value; }
            public int BarcodeMode { get => Get<int>("BarcodeMode"); set => this["BarcodeMode"] = value; }
            public bool IsBarcodeModeNull() => IsNull("BarcodeMode");
            public string FirmwareVersion { get => Get<string>("FirmwareVersion"); set => this["FirmwareVersion"] = value; }
            public int MotionControl { get => Get<int>("MotionControl"); set => this["MotionControl"] = value; }
            public int VoicePromptLanguage { get => Get<int>("VoicePromptLanguage"); set => this["VoicePromptLanguage"] = value; }
        }

        public partial class FootControlConfigurationDataTable : PRDM2DataTable<FootControlConfigurationRow> {
            public FootControlConfigurationDataTable() : base("FootControlConfiguration", "Id", "Id:i Pedal1:i Pedal2:i Pedal3:i Pedal4:i FirmwareFileId:i") {
            }

            public FootControlConfigurationRow NewFootControlConfigurationRow() => (FootControlConfigurationRow)NewRow();
            public void AddFootControlConfigurationRow(FootControlConfigurationRow row) => Rows.Add(row);
            public FootControlConfigurationRow FindById(int Id) => (FootControlConfigurationRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class FootControlConfigurationRow : PRDM2DataRow {
            internal FootControlConfigurationRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public int FirmwareFileId { get => Get<int>("FirmwareFileId"); set => this["FirmwareFileId"] = value; }
            public bool IsFirmwareFileIdNull() => IsNull("FirmwareFileId");
        }

        public partial class FootControlConfiguration_LastKnownValueDataTable : PRDM2DataTable<FootControlConfiguration_LastKnownValueRow> {
            public FootControlConfiguration_LastKnownValueDataTable() : base("FootControlConfiguration_LastKnownValue", "Id", "Id:i Pedal1:i Pedal2:i Pedal3:i Pedal4:i FirmwareVersion:s") {
            }

            public FootControlConfiguration_LastKnownValueRow NewFootControlConfiguration_LastKnownValueRow() => (FootControlConfiguration_LastKnownValueRow)NewRow();
            public void AddFootControlConfiguration_LastKnownValueRow(FootControlConfiguration_LastKnownValueRow row) => Rows.Add(row);
            public FootControlConfiguration_LastKnownValueRow FindById(int Id) => (FootControlConfiguration_LastKnownValueRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class FootControlConfiguration_LastKnownValueRow : PRDM2DataRow {
            internal FootControlConfiguration_LastKnownValueRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public string FirmwareVersion { get => Get<string>("FirmwareVersion"); set => this["FirmwareVersion"] = value; }
        }

        public partial class SpeechAirPDRConfigurationDataTable : PRDM2DataTable<SpeechAirPDRConfigurationRow> {
            public SpeechAirPDRConfigurationDataTable() : base("SpeechAirPDRConfiguration", "Id", "Id:i OS_PRDMServerAddress:s OS_PRDMServerPollInterval:i WLANEnabled:b UserNetworksEnabled:b BluetoothEnabled:b VPNEnabled:b WallpaperImageId:i AutorotateScreenEnabled:b UninstallAppEnabled:b SmartButtonStartApp:s LocationAccessEnabled:b ScreenLockMode:i ScreenLockPINData:x ScreenLockPasswordData:x ShowOwnerInfoOnLockscreen:b OwnerInfo:s VisiblePasswordsEnabled:b UnknownSourcesEnabled:b CameraEnabled:b Language:i SpellCheckerEnabled:b AutomaticDateTimeEnabled:b NTPServerAddress:s TimeZone:i Use24HourFormatEnabled:b DateFormat:i FirmwareId:i DeveloperOptionsEnabled:b PDR_PRDMServerAddress:s PDR_PRDMServerPollInterval:i DataListURL:s DataListRefreshInterval:i DataListVisibleColumn1:i DataListVisibleColumn2:i DataListAuthorColumn:i SliderConfiguration:i SmartButton:i RecordScreenText1:i RecordScreenText2:i RecordScreenText3:i RecordScreenText4:i DeleteDictations:i SendAfterEOLEnabled:b VoiceActivationEnabled:b EditMode:i MicrophoneSensitivity:i MicrophoneDirectivityInHand:i MicrophoneDirectivityOnDesk:i RecordNotificationBeepEnabled:b JumpBackTime:i AudioFormat:i NetworkShare_Path:s NetworkShare_Username:s NetworkShare_Password:s NetworkShare_SubfolderType:i EmailSendingEnabled:b MobileServer1URL:s MobileServer1Username:s MobileServer1Password:s MobileServer2URL:s MobileServer2Username:s MobileServer2Password:s MobileServer3URL:s MobileServer3Username:s MobileServer3Password:s MobileServer4URL:s MobileServer4Username:s MobileServer4Password:s MobileServer5URL:s MobileServer5Username:s MobileServer5Password:s DictationHubEnabled:b SpeechLiveEnabled:b Author1:s Author2:s Author3:s Author4:s Author5:s Author6:s Author7:s Author8:s Author9:s Author10:s Author11:s Author12:s Author13:s Author14:s Author15:s Author16:s Author17:s Author18:s Author19:s Author20:s DefaultAuthorIndex:i Worktype1:s Worktype2:s Worktype3:s Worktype4:s Worktype5:s Worktype6:s Worktype7:s Worktype8:s Worktype9:s Worktype10:s Worktype11:s Worktype12:s Worktype13:s Worktype14:s Worktype15:s Worktype16:s Worktype17:s Worktype18:s Worktype19:s Worktype20:s DefaultWorktypeIndex:i Category1:s Category2:s Category3:s Category4:s Category5:s Category6:s Category7:s Category8:s Category9:s Category10:s Category11:s Category12:s Category13:s Category14:s Category15:s Category16:s Category17:s Category18:s Category19:s Category20:s DefaultCategoryIndex:i Delivery1:s Delivery2:s Delivery3:s Delivery4:s Delivery5:s Delivery6:s Delivery7:s Delivery8:s Delivery9:s Delivery10:s Delivery11:s Delivery12:s Delivery13:s Delivery14:s Delivery15:s Delivery16:s Delivery17:s Delivery18:s Delivery19:s Delivery20:s DefaultDeliveryIndex:i MandatoryAuthorEnabled:b MandatoryWorktypeEnabled:b MandatoryCategoryEnabled:b MandatoryBarcodeEnabled:b MandatoryDataListEnabled:b MandatoryDeliveryEnabled:b UseEncryption:b EncryptionKeyData:x AudioQuality:i PushToTalkEnabled:b ApplicationCodeData:x PowerSaving:i DictationMode:b EMSURL:s") {
            }

            public SpeechAirPDRConfigurationRow NewSpeechAirPDRConfigurationRow() => (SpeechAirPDRConfigurationRow)NewRow();
            public void AddSpeechAirPDRConfigurationRow(SpeechAirPDRConfigurationRow row) => Rows.Add(row);
            public SpeechAirPDRConfigurationRow FindById(int Id) => (SpeechAirPDRConfigurationRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class SpeechAirPDRConfigurationRow : PRDM2DataRow {
            internal SpeechAirPDRConfigurationRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public bool WLANEnabled { get => Get<bool>("WLANEnabled"); set => this["WLANEnabled"] = value; }
            public bool UserNetworksEnabled { get => Get<bool>("UserNetworksEnabled"); set => this["UserNetworksEnabled"] = value; }
            public bool BluetoothEnabled { get => Get<bool>("BluetoothEnabled"); set => this["BluetoothEnabled"] = value; }
            public bool VPNEnabled { get => Get<bool>("VPNEnabled"); set => this["VPNEnabled"] = value; }
            public int WallpaperImageId { get => Get<int>("WallpaperImageId"); set => this["WallpaperImageId"] = value; }
            public bool IsWallpaperImageIdNull() => IsNull("WallpaperImageId");
            public void SetWallpaperImageIdNull() => this["WallpaperImageId"] = DBNull.Value;
            public bool AutorotateScreenEnabled { get => Get<bool>("AutorotateScreenEnabled"); set => this["AutorotateScreenEnabled"] = value; }
            public bool UninstallAppEnabled { get => Get<bool>("UninstallAppEnabled"); set => this["UninstallAppEnabled"] = value; }
            public string SmartButtonStartApp { get => Get<string>("SmartButtonStartApp"); set => this["SmartButtonStartApp"] = value; }
            public bool LocationAccessEnabled { get => Get<bool>("LocationAccessEnabled"); set => this["LocationAccessEnabled"] = value; }
            public int ScreenLockMode { get => Get<int>("ScreenLockMode"); set => this["ScreenLockMode"] = value; }
            public bool ShowOwnerInfoOnLockscreen { get => Get<bool>("ShowOwnerInfoOnLockscreen"); set => this["ShowOwnerInfoOnLockscreen"] = value; }
            public string OwnerInfo { get => Get<string>("OwnerInfo"); set => this["OwnerInfo"] = value; }
            public bool VisiblePasswordsEnabled { get => Get<bool>("VisiblePasswordsEnabled"); set => this["VisiblePasswordsEnabled"] = value; }
            public bool UnknownSourcesEnabled { get => Get<bool>("UnknownSourcesEnabled"); set => this["UnknownSourcesEnabled"] = value; }
            public bool CameraEnabled { get => Get<bool>("CameraEnabled"); set => this["CameraEnabled"] = value; }
            public int Language { get => Get<int>("Language"); set => this["Language"] = value; }
            public bool SpellCheckerEnabled { get => Get<bool>("SpellCheckerEnabled"); set => this["SpellCheckerEnabled"] = value; }
            public bool AutomaticDateTimeEnabled { get => Get<bool>("AutomaticDateTimeEnabled"); set => this["AutomaticDateTimeEnabled"] = value; }
            public string NTPServerAddress { get => Get<string>("NTPServerAddress"); set => this["NTPServerAddress"] = value; }
            public int TimeZone { get => Get<int>("TimeZone"); set => this["TimeZone"] = value; }
            public bool Use24HourFormatEnabled { get => Get<bool>("Use24HourFormatEnabled"); set => this["Use24HourFormatEnabled"] = value; }
            public int DateFormat { get => Get<int>("DateFormat"); set => this["DateFormat"] = value; }
            public int FirmwareId { get => Get<int>("FirmwareId"); set => this["FirmwareId"] = value; }
            public bool IsFirmwareIdNull() => IsNull("FirmwareId");
            public bool DeveloperOptionsEnabled { get => Get<bool>("DeveloperOptionsEnabled"); set => this["DeveloperOptionsEnabled"] = value; }
            public string PDR_PRDMServerAddress { get => Get<string>("PDR_PRDMServerAddress"); set => this["PDR_PRDMServerAddress"] = value; }
            public int PDR_PRDMServerPollInterval { get => Get<int>("PDR_PRDMServerPollInterval"); set => this["PDR_PRDMServerPollInterval"] = value; }
            public string DataListURL { get => Get<string>("DataListURL"); set => this["DataListURL"] = value; }
            public int DataListRefreshInterval { get => Get<int>("DataListRefreshInterval"); set => this["DataListRefreshInterval"] = value; }
            public int DataListVisibleColumn1 { get => Get<int>("DataListVisibleColumn1"); set => this["DataListVisibleColumn1"] = value; }
            public int DataListVisibleColumn2 { get => Get<int>("DataListVisibleColumn2"); set => this["DataListVisibleColumn2"] = value; }
            public int DataListAuthorColumn { get => Get<int>("DataListAuthorColumn"); set => this["DataListAuthorColumn"] = value; }
            public int SliderConfiguration { get => Get<int>("SliderConfiguration"); set => this["SliderConfiguration"] = value; }
            public int SmartButton { get => Get<int>("SmartButton"); set => this["SmartButton"] = value; }
            public int DeleteDictations { get => Get<int>("DeleteDictations"); set => this["DeleteDictations"] = value; }
            public bool SendAfterEOLEnabled { get => Get<bool>("SendAfterEOLEnabled"); set => this["SendAfterEOLEnabled"] = value; }
            public bool VoiceActivationEnabled { get => Get<bool>("VoiceActivationEnabled"); set => this["VoiceActivationEnabled"] = value; }
            public int EditMode { get => Get<int>("EditMode"); set => this["EditMode"] = value; }
            public int MicrophoneSensitivity { get => Get<int>("MicrophoneSensitivity"); set => this["MicrophoneSensitivity"] = value; }
            public int MicrophoneDirectivityInHand { get => Get<int>("MicrophoneDirectivityInHand"); set => this["MicrophoneDirectivityInHand"] = value; }
            public int MicrophoneDirectivityOnDesk { get => Get<int>("MicrophoneDirectivityOnDesk"); set => this["MicrophoneDirectivityOnDesk"] = value; }
            public bool RecordNotificationBeepEnabled { get => Get<bool>("RecordNotificationBeepEnabled"); set => this["RecordNotificationBeepEnabled"] = value; }
            public int JumpBackTime { get => Get<int>("JumpBackTime"); set => this["JumpBackTime"] = value; }
            public int AudioFormat { get => Get<int>("AudioFormat"); set => this["AudioFormat"] = value; }
            public bool EmailSendingEnabled { get => Get<bool>("EmailSendingEnabled"); set => this["EmailSendingEnabled"] = value; }
            public bool DictationHubEnabled { get => Get<bool>("DictationHubEnabled"); set => this["DictationHubEnabled"] = value; }
            public bool SpeechLiveEnabled { get => Get<bool>("SpeechLiveEnabled"); set => this["SpeechLiveEnabled"] = value; }
            public string Author1 { get => Get<string>("Author1"); set => this["Author1"] = value; }
            public string Author2 { get => Get<string>("Author2"); set => this["Author2"] = value; }
            public bool IsAuthor2Null() => IsNull("Author2");
            public string Author3 { get => Get<string>("Author3"); set => this["Author3"] = value; }
            public string Author4 { get => Get<string>("Author4"); set => this["Author4"] = value; }
            public string Author5 { get => Get<string>("Author5"); set => this["Author5"] = value; }
            public string Author6 { get => Get<string>("Author6"); set => this["Author6"] = value; }
            public string Author7 { get => Get<string>("Author7"); set => this["Author7"] = value; }
            public string Author8 { get => Get<string>("Author8"); set => this["Author8"] = value; }
            public string Author9 { get => Get<string>("Author9"); set => this["Author9"] = value; }
            public string Author10 { get => Get<string>("Author10"); set => this["Author10"] = value; }
            public string Author11 { get => Get<string>("Author11"); set => this["Author11"] = value; }
            public string Author12 { get => Get<string>("Author12"); set => this["Author12"] = value; }
            public string Author13 { get => Get<string>("Author13"); set => this["Author13"] = value; }
            public string Author14 { get => Get<string>("Author14"); set => this["Author14"] = value; }
            public string Author15 { get => Get<string>("Author15"); set => this["Author15"] = value; }
            public string Author16 { get => Get<string>("Author16"); set => this["Author16"] = value; }
            public string Author17 { get => Get<string>("Author17"); set => this["Author17"] = value; }
            public string Author18 { get => Get<string>("Author18"); set => this["Author18"] = value; }
            public string Author19 { get => Get<string>("Author19"); set => this["Author19"] = value; }
            public string Author20 { get => Get<string>("Author20"); set => this["Author20"] = value; }
            public int DefaultAuthorIndex { get => Get<int>("DefaultAuthorIndex"); set => this["DefaultAuthorIndex"] = value; }
            public int DefaultWorktypeIndex { get => Get<int>("DefaultWorktypeIndex"); set => this["DefaultWorktypeIndex"] = value; }
            public int DefaultCategoryIndex { get => Get<int>("DefaultCategoryIndex"); set => this["DefaultCategoryIndex"] = value; }
            public int DefaultDeliveryIndex { get => Get<int>("DefaultDeliveryIndex"); set => this["DefaultDeliveryIndex"] = value; }
            public bool MandatoryAuthorEnabled { get => Get<bool>("MandatoryAuthorEnabled"); set => this["MandatoryAuthorEnabled"] = value; }
            public bool MandatoryWorktypeEnabled { get => Get<bool>("MandatoryWorktypeEnabled"); set => this["MandatoryWorktypeEnabled"] = value; }
            public bool MandatoryCategoryEnabled { get => Get<bool>("MandatoryCategoryEnabled"); set => this["MandatoryCategoryEnabled"] = value; }
            public bool MandatoryBarcodeEnabled { get => Get<bool>("MandatoryBarcodeEnabled"); set => this["MandatoryBarcodeEnabled"] = value; }
            public bool MandatoryDataListEnabled { get => Get<bool>("MandatoryDataListEnabled"); set => this["MandatoryDataListEnabled"] = value; }
            public bool MandatoryDeliveryEnabled { get => Get<bool>("MandatoryDeliveryEnabled"); set => this["MandatoryDeliveryEnabled"] = value; }
            public bool UseEncryption { get => Get<bool>("UseEncryption"); set => this["UseEncryption"] = value; }
            public int AudioQuality { get => Get<int>("AudioQuality"); set => this["AudioQuality"] = value; }
            public bool PushToTalkEnabled { get => Get<bool>("PushToTalkEnabled"); set => this["PushToTalkEnabled"] = value; }
            public int PowerSaving { get => Get<int>("PowerSaving"); set => this["PowerSaving"] = value; }
            public bool DictationMode { get => Get<bool>("DictationMode"); set => this["DictationMode"] = value; }
            public string EMSURL { get => Get<string>("EMSURL"); set => this["EMSURL"] = value; }
            public SpeechAirPDRConfigurationWLANRow[] GetSpeechAirPDRConfigurationWLANRows() => Array.ConvertAll(GetChildRows(Table.ChildRelations["FK_SpeechAirPDRConfigurationWLAN_SpeechAirPDRConfiguration"]), r => (SpeechAirPDRConfigurationWLANRow)r);
            public SpeechAirPDRConfigurationInstallAppRow[] GetSpeechAirPDRConfigurationInstallAppRows() => Array.ConvertAll(GetChildRows(Table.ChildRelations["FK_SpeechAirPDRConfigurationInstallApp_SpeechAirPDRConfiguration"]), r => (SpeechAirPDRConfigurationInstallAppRow)r);
            public SpeechAirPDRConfigurationUninstallAppRow[] GetSpeechAirPDRConfigurationUninstallAppRows() => Array.ConvertAll(GetChildRows(Table.ChildRelations["FK_SpeechAirPDRConfigurationUninstallApp_SpeechAirPDRConfiguration"]), r => (SpeechAirPDRConfigurationUninstallAppRow)r);
            public ImageWithFileRow[] GetImageWithFileRows() => Array.ConvertAll(GetChildRows(Table.ChildRelations["SpeechAirPDRConfiguration_ImageWithFile"]), r => (ImageWithFileRow)r);
            public FirmwareWithFileRow[] GetFirmwareWithFileRows() => Array.ConvertAll(GetChildRows(Table.ChildRelations["SpeechAirPDRConfiguration_FirmwareWithFile"]), r => (FirmwareWithFileRow)r);
        }

        public partial class SpeechAirPDRConfiguration_LastKnownValueDataTable : PRDM2DataTable<SpeechAirPDRConfiguration_LastKnownValueRow> {
            public SpeechAirPDRConfiguration_LastKnownValueDataTable() : base("SpeechAirPDRConfiguration_LastKnownValue", "Id", "Id:i OS:x PDR:x") {
            }

            public SpeechAirPDRConfiguration_LastKnownValueRow NewSpeechAirPDRConfiguration_LastKnownValueRow() => (SpeechAirPDRConfiguration_LastKnownValueRow)NewRow();
            public void AddSpeechAirPDRConfiguration_LastKnownValueRow(SpeechAirPDRConfiguration_LastKnownValueRow row) => Rows.Add(row);
            public SpeechAirPDRConfiguration_LastKnownValueRow FindById(int Id) => (SpeechAirPDRConfiguration_LastKnownValueRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class SpeechAirPDRConfiguration_LastKnownValueRow : PRDM2DataRow {
            internal SpeechAirPDRConfiguration_LastKnownValueRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public byte[] OS { get => Get<byte[]>("OS"); set => this["OS"] = value; }
            public bool IsOSNull() => IsNull("OS");
            public void SetOSNull() => this["OS"] = DBNull.Value;
            public byte[] PDR { get => Get<byte[]>("PDR"); set => this["PDR"] = value; }
            public bool IsPDRNull() => IsNull("PDR");
            public void SetPDRNull() => this["PDR"] = DBNull.Value;
        }

        public partial class SpeechAirPDRConfigurationWLANDataTable : PRDM2DataTable<SpeechAirPDRConfigurationWLANRow> {
            public SpeechAirPDRConfigurationWLANDataTable() : base("SpeechAirPDRConfigurationWLAN", "SpeechAirPDRConfigurationId WLANId", "SpeechAirPDRConfigurationId:i WLANId:i") {
            }

            public SpeechAirPDRConfigurationWLANRow NewSpeechAirPDRConfigurationWLANRow() => (SpeechAirPDRConfigurationWLANRow)NewRow();
            public void AddSpeechAirPDRConfigurationWLANRow(SpeechAirPDRConfigurationWLANRow row) => Rows.Add(row);
            public DataColumn SpeechAirPDRConfigurationIdColumn => Columns["SpeechAirPDRConfigurationId"];
        }

        public partial class SpeechAirPDRConfigurationWLANRow : PRDM2DataRow {
            internal SpeechAirPDRConfigurationWLANRow(DataRowBuilder builder) : base(builder) {
            }

            public int SpeechAirPDRConfigurationId { get => Get<int>("SpeechAirPDRConfigurationId"); set => this["SpeechAirPDRConfigurationId"] = value; }
            public bool IsSpeechAirPDRConfigurationIdNull() => IsNull("SpeechAirPDRConfigurationId");
            public SpeechAirPDRConfigurationRow SpeechAirPDRConfigurationRow { get => (SpeechAirPDRConfigurationRow)GetParentRow(Table.ParentRelations["FK_SpeechAirPDRConfigurationWLAN_SpeechAirPDRConfiguration"]); set => SetParentRow(value, Table.ParentRelations["FK_SpeechAirPDRConfigurationWLAN_SpeechAirPDRConfiguration"]); }
            public WLANRow WLANRow { get => (WLANRow)GetParentRow(Table.ParentRelations["FK_SpeechAirPDRConfigurationWLAN_WLAN"]); set => SetParentRow(value, Table.ParentRelations["FK_SpeechAirPDRConfigurationWLAN_WLAN"]); }
        }

        public partial class SpeechAirPDRConfigurationInstallAppDataTable : PRDM2DataTable<SpeechAirPDRConfigurationInstallAppRow> {
            public SpeechAirPDRConfigurationInstallAppDataTable() : base("SpeechAirPDRConfigurationInstallApp", "SpeechAirPDRConfigurationId AndroidAppId", "SpeechAirPDRConfigurationId:i AndroidAppId:i") {
            }

            public SpeechAirPDRConfigurationInstallAppRow NewSpeechAirPDRConfigurationInstallAppRow() => (SpeechAirPDRConfigurationInstallAppRow)NewRow();
            public void AddSpeechAirPDRConfigurationInstallAppRow(SpeechAirPDRConfigurationInstallAppRow row) => Rows.Add(row);
            public DataColumn SpeechAirPDRConfigurationIdColumn => Columns["SpeechAirPDRConfigurationId"];
        }

        public partial class SpeechAirPDRConfigurationInstallAppRow : PRDM2DataRow {
            internal SpeechAirPDRConfigurationInstallAppRow(DataRowBuilder builder) : base(builder) {
            }

            public int SpeechAirPDRConfigurationId { get => Get<int>("SpeechAirPDRConfigurationId"); set => this["SpeechAirPDRConfigurationId"] = value; }
            public bool IsSpeechAirPDRConfigurationIdNull() => IsNull("SpeechAirPDRConfigurationId");
            public int AndroidAppId { get => Get<int>("AndroidAppId"); set => this["AndroidAppId"] = value; }
            public SpeechAirPDRConfigurationRow SpeechAirPDRConfigurationRow { get => (SpeechAirPDRConfigurationRow)GetParentRow(Table.ParentRelations["FK_SpeechAirPDRConfigurationInstallApp_SpeechAirPDRConfiguration"]); set => SetParentRow(value, Table.ParentRelations["FK_SpeechAirPDRConfigurationInstallApp_SpeechAirPDRConfiguration"]); }
            public AndroidAppWithFileRow[] GetAndroidAppWithFileRows() => Array.ConvertAll(GetChildRows(Table.ChildRelations["SpeechAirPDRConfigurationInstallApp_AndroidAppWithFile"]), r => (AndroidAppWithFileRow)r);
        }

        public partial class SpeechAirPDRConfigurationUninstallAppDataTable : PRDM2DataTable<SpeechAirPDRConfigurationUninstallAppRow> {
            public SpeechAirPDRConfigurationUninstallAppDataTable() : base("SpeechAirPDRConfigurationUninstallApp", "SpeechAirPDRConfigurationId PackageName", "SpeechAirPDRConfigurationId:i PackageName:s") {
            }

            public SpeechAirPDRConfigurationUninstallAppRow NewSpeechAirPDRConfigurationUninstallAppRow() => (SpeechAirPDRConfigurationUninstallAppRow)NewRow();
            public void AddSpeechAirPDRConfigurationUninstallAppRow(SpeechAirPDRConfigurationUninstallAppRow row) => Rows.Add(row);
            public DataColumn SpeechAirPDRConfigurationIdColumn => Columns["SpeechAirPDRConfigurationId"];
        }

        public partial class SpeechAirPDRConfigurationUninstallAppRow : PRDM2DataRow {
            internal SpeechAirPDRConfigurationUninstallAppRow(DataRowBuilder builder) : base(builder) {
            }

            public int SpeechAirPDRConfigurationId { get => Get<int>("SpeechAirPDRConfigurationId"); set => this["SpeechAirPDRConfigurationId"] = value; }
            public bool IsSpeechAirPDRConfigurationIdNull() => IsNull("SpeechAirPDRConfigurationId");
            public string PackageName { get => Get<string>("PackageName"); set => this["PackageName"] = value; }
            public SpeechAirPDRConfigurationRow SpeechAirPDRConfigurationRow { get => (SpeechAirPDRConfigurationRow)GetParentRow(Table.ParentRelations["FK_SpeechAirPDRConfigurationUninstallApp_SpeechAirPDRConfiguration"]); set => SetParentRow(value, Table.ParentRelations["FK_SpeechAirPDRConfigurationUninstallApp_SpeechAirPDRConfiguration"]); }
        }

        public partial class WLANDataTable : PRDM2DataTable<WLANRow> {
            public WLANDataTable() : base("WLAN", "Id", "Id:i SSID:s SecurityMode:i WEPPasswordText:s WPAPasswordText:s ProxyMode:i ProxyHostName:s ProxyPort:i ProxyByPass:s") {
            }

            public WLANRow NewWLANRow() => (WLANRow)NewRow();
            public void AddWLANRow(WLANRow row) => Rows.Add(row);
            public WLANRow FindById(int Id) => (WLANRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class WLANRow : PRDM2DataRow {
            internal WLANRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public string SSID { get => Get<string>("SSID"); set => this["SSID"] = value; }
            public int SecurityMode { get => Get<int>("SecurityMode"); set => this["SecurityMode"] = value; }
            public string WEPPasswordText { get => Get<string>("WEPPasswordText"); set => this["WEPPasswordText"] = value; }
            public string WPAPasswordText { get => Get<string>("WPAPasswordText"); set => this["WPAPasswordText"] = value; }
            public int ProxyMode { get => Get<int>("ProxyMode"); set => this["ProxyMode"] = value; }
            public string ProxyHostName { get => Get<string>("ProxyHostName"); set => this["ProxyHostName"] = value; }
            public int ProxyPort { get => Get<int>("ProxyPort"); set => this["ProxyPort"] = value; }
            public string ProxyByPass { get => Get<string>("ProxyByPass"); set => this["ProxyByPass"] = value; }
            public SpeechAirPDRConfigurationWLANRow[] GetSpeechAirPDRConfigurationWLANRows() => Array.ConvertAll(GetChildRows(Table.ChildRelations["FK_SpeechAirPDRConfigurationWLAN_WLAN"]), r => (SpeechAirPDRConfigurationWLANRow)r);
        }

        public partial class FileDataTable : PRDM2DataTable<FileRow> {
            public FileDataTable() : base("File", "Id", "Id:i Type:s OriginalName:s Size:l ContentSize:l Hash:x Completed:b LastModified:d") {
            }

            public FileRow NewFileRow() => (FileRow)NewRow();
            public void AddFileRow(FileRow row) => Rows.Add(row);
            public FileRow FindById(int Id) => (FileRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class FileRow : PRDM2DataRow {
            internal FileRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public string Type { get => Get<string>("Type"); set => this["Type"] = value; }
            public string OriginalName { get => Get<string>("OriginalName"); set => this["OriginalName"] = value; }
            public long Size { get => Get<long>("Size"); set => this["Size"] = value; }
            public long ContentSize { get => Get<long>("ContentSize"); set => this["ContentSize"] = value; }
            public byte[] Hash { get => Get<byte[]>("Hash"); set => this["Hash"] = value; }
            public bool Completed { get => Get<bool>("Completed"); set => this["Completed"] = value; }
            public bool IsCompletedNull() => IsNull("Completed");
            public global::System.DateTime LastModified { get => Get<global::System.DateTime>("LastModified"); set => this["LastModified"] = value; }
        }

        public partial class ImageDataTable : PRDM2DataTable<ImageRow> {
            public ImageDataTable() : base("Image", "Id", "Id:i Type:i FileId:i Name:s") {
            }

            public ImageRow NewImageRow() => (ImageRow)NewRow();
            public void AddImageRow(ImageRow row) => Rows.Add(row);
            public ImageRow FindById(int Id) => (ImageRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class ImageRow : PRDM2DataRow {
            internal ImageRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public ImageType Type { get => (ImageType)Get<int>("Type"); set => this["Type"] = (int)value; }
            public int FileId { get => Get<int>("FileId"); set => this["FileId"] = value; }
            public bool IsFileIdNull() => IsNull("FileId");
            public string Name { get => Get<string>("Name"); set => this["Name"] = value; }
        }

        public partial class ImageWithFileDataTable : PRDM2DataTable<ImageWithFileRow> {
            public ImageWithFileDataTable() : base("ImageWithFile", "Id", "Id:i Type:i FileId:i Name:s OriginalName:s Size:l Hash:x Completed:b") {
            }

            public ImageWithFileRow NewImageWithFileRow() => (ImageWithFileRow)NewRow();
            public void AddImageWithFileRow(ImageWithFileRow row) => Rows.Add(row);
            public ImageWithFileRow FindById(int Id) => (ImageWithFileRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class ImageWithFileRow : PRDM2DataRow {
            internal ImageWithFileRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public ImageType Type { get => (ImageType)Get<int>("Type"); set => this["Type"] = (int)value; }
            public int FileId { get => Get<int>("FileId"); set => this["FileId"] = value; }
            public bool IsFileIdNull() => IsNull("FileId");
            public string Name { get => Get<string>("Name"); set => this["Name"] = value; }
            public string OriginalName { get => Get<string>("OriginalName"); set => this["OriginalName"] = value; }
            public long Size { get => Get<long>("Size"); set => this["Size"] = value; }
            public byte[] Hash { get => Get<byte[]>("Hash"); set => this["Hash"] = value; }
            public bool Completed { get => Get<bool>("Completed"); set => this["Completed"] = value; }
            public bool IsCompletedNull() => IsNull("Completed");
            public SpeechAirPDRConfigurationRow SpeechAirPDRConfigurationRow { get => (SpeechAirPDRConfigurationRow)GetParentRow(Table.ParentRelations["SpeechAirPDRConfiguration_ImageWithFile"]); set => SetParentRow(value, Table.ParentRelations["SpeechAirPDRConfiguration_ImageWithFile"]); }
        }

        public partial class BitmapDataTable : PRDM2DataTable<BitmapRow> {
            public BitmapDataTable() : base("Bitmap", "Id", "Id:i FileName:s FileContent:x") {
            }

            public BitmapRow NewBitmapRow() => (BitmapRow)NewRow();
            public void AddBitmapRow(BitmapRow row) => Rows.Add(row);
            public BitmapRow FindById(int Id) => (BitmapRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class BitmapRow : PRDM2DataRow {
            internal BitmapRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public string FileName { get => Get<string>("FileName"); set => this["FileName"] = value; }
            public byte[] FileContent { get => Get<byte[]>("FileContent"); set => this["FileContent"] = value; }
        }

        public partial class FirmwareDataTable : PRDM2DataTable<FirmwareRow> {
            public FirmwareDataTable() : base("Firmware", "Id", "Id:i Type:i Version:s FileId:i") {
            }

            public FirmwareRow NewFirmwareRow() => (FirmwareRow)NewRow();
            public void AddFirmwareRow(FirmwareRow row) => Rows.Add(row);
            public FirmwareRow FindById(int Id) => (FirmwareRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class FirmwareRow : PRDM2DataRow {
            internal FirmwareRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public Device.FirmwareFileDeviceType Type { get => (Device.FirmwareFileDeviceType)Get<int>("Type"); set => this["Type"] = (int)value; }
            public string Version { get => Get<string>("Version"); set => this["Version"] = value; }
            public int FileId { get => Get<int>("FileId"); set => this["FileId"] = value; }
            public bool IsFileIdNull() => IsNull("FileId");
        }

        public partial class FirmwareWithFileDataTable : PRDM2DataTable<FirmwareWithFileRow> {
            public FirmwareWithFileDataTable() : base("FirmwareWithFile", "Id", "Id:i Type:i Version:s FileId:i OriginalName:s Size:l Hash:x Completed:b LastChangeTime:d") {
            }

            public FirmwareWithFileRow NewFirmwareWithFileRow() => (FirmwareWithFileRow)NewRow();
            public void AddFirmwareWithFileRow(FirmwareWithFileRow row) => Rows.Add(row);
            public FirmwareWithFileRow FindById(int Id) => (FirmwareWithFileRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class FirmwareWithFileRow : PRDM2DataRow {
            internal FirmwareWithFileRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public Device.FirmwareFileDeviceType Type { get => (Device.FirmwareFileDeviceType)Get<int>("Type"); set => this["Type"] = (int)value; }
            public string Version { get => Get<string>("Version"); set => this["Version"] = value; }
            public int FileId { get => Get<int>("FileId"); set => this["FileId"] = value; }
            public bool IsFileIdNull() => IsNull("FileId");
            public string OriginalName { get => Get<string>("OriginalName"); set => this["OriginalName"] = value; }
            public long Size { get => Get<long>("Size"); set => this["Size"] = value; }
            public byte[] Hash { get => Get<byte[]>("Hash"); set => this["Hash"] = value; }
            public bool Completed { get => Get<bool>("Completed"); set => this["Completed"] = value; }
            public bool IsCompletedNull() => IsNull("Completed");
            public SpeechAirPDRConfigurationRow SpeechAirPDRConfigurationRow { get => (SpeechAirPDRConfigurationRow)GetParentRow(Table.ParentRelations["SpeechAirPDRConfiguration_FirmwareWithFile"]); set => SetParentRow(value, Table.ParentRelations["SpeechAirPDRConfiguration_FirmwareWithFile"]); }
        }

        public partial class FirmwareFileDataTable : PRDM2DataTable<FirmwareFileRow> {
            public FirmwareFileDataTable() : base("FirmwareFile", "Id", "Id:i DeviceType:i FileName:s Version:s FileVersion:s FirmwareFile:x LastModified:d") {
            }

            public FirmwareFileRow NewFirmwareFileRow() => (FirmwareFileRow)NewRow();
            public void AddFirmwareFileRow(FirmwareFileRow row) => Rows.Add(row);
            public FirmwareFileRow FindById(int Id) => (FirmwareFileRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class FirmwareFileRow : PRDM2DataRow {
            internal FirmwareFileRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public int DeviceType { get => Get<int>("DeviceType"); set => this["DeviceType"] = value; }
            public string FileName { get => Get<string>("FileName"); set => this["FileName"] = value; }
            public string Version { get => Get<string>("Version"); set => this["Version"] = value; }
            public string FileVersion { get => Get<string>("FileVersion"); set => this["FileVersion"] = value; }
            public byte[] FirmwareFile { get => Get<byte[]>("FirmwareFile"); set => this["FirmwareFile"] = value; }
            public void SetFirmwareFileNull() => this["FirmwareFile"] = DBNull.Value;
            public global::System.DateTime LastModified { get => Get<global::System.DateTime>("LastModified"); set => this["LastModified"] = value; }
        }

        public partial class AndroidAppDataTable : PRDM2DataTable<AndroidAppRow> {
            public AndroidAppDataTable() : base("AndroidApp", "Id", "Id:i Type:i PackageName:s VersionCode:l VersionName:s DisplayName:s FileId:i") {
            }

            public AndroidAppRow NewAndroidAppRow() => (AndroidAppRow)NewRow();
            public void AddAndroidAppRow(AndroidAppRow row) => Rows.Add(row);
            public AndroidAppRow FindById(int Id) => (AndroidAppRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class AndroidAppRow : PRDM2DataRow {
            internal AndroidAppRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public AndroidAppType Type { get => (AndroidAppType)Get<int>("Type"); set => this["Type"] = (int)value; }
            public string PackageName { get => Get<string>("PackageName"); set => this["PackageName"] = value; }
            public long VersionCode { get => Get<long>("VersionCode"); set => this["VersionCode"] = value; }
            public string VersionName { get => Get<string>("VersionName"); set => this["VersionName"] = value; }
            public string DisplayName { get => Get<string>("DisplayName"); set => this["DisplayName"] = value; }
            public int FileId { get => Get<int>("FileId"); set => this["FileId"] = value; }
            public bool IsFileIdNull() => IsNull("FileId");
        }

        public partial class AndroidAppWithFileDataTable : PRDM2DataTable<AndroidAppWithFileRow> {
            public AndroidAppWithFileDataTable() : base("AndroidAppWithFile", "Id", "Id:i Type:i PackageName:s VersionCode:l VersionName:s DisplayName:s FileId:i OriginalName:s Size:l Hash:x Completed:b") {
            }

            public AndroidAppWithFileRow NewAndroidAppWithFileRow() => (AndroidAppWithFileRow)NewRow();
            public void AddAndroidAppWithFileRow(AndroidAppWithFileRow row) => Rows.Add(row);
            public AndroidAppWithFileRow FindById(int Id) => (AndroidAppWithFileRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class AndroidAppWithFileRow : PRDM2DataRow {
            internal AndroidAppWithFileRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public AndroidAppType Type { get => (AndroidAppType)Get<int>("Type"); set => this["Type"] = (int)value; }
            public string PackageName { get => Get<string>("PackageName"); set => this["PackageName"] = value; }
            public long VersionCode { get => Get<long>("VersionCode"); set => this["VersionCode"] = value; }
            public string VersionName { get => Get<string>("VersionName"); set => this["VersionName"] = value; }
            public string DisplayName { get => Get<string>("DisplayName"); set => this["DisplayName"] = value; }
            public int FileId { get => Get<int>("FileId"); set => this["FileId"] = value; }
            public bool IsFileIdNull() => IsNull("FileId");
            public string OriginalName { get => Get<string>("OriginalName"); set => this["OriginalName"] = value; }
            public long Size { get => Get<long>("Size"); set => this["Size"] = value; }
            public byte[] Hash { get => Get<byte[]>("Hash"); set => this["Hash"] = value; }
            public bool Completed { get => Get<bool>("Completed"); set => this["Completed"] = value; }
            public bool IsCompletedNull() => IsNull("Completed");
            public SpeechAirPDRConfigurationInstallAppRow SpeechAirPDRConfigurationInstallAppRow { get => (SpeechAirPDRConfigurationInstallAppRow)GetParentRow(Table.ParentRelations["SpeechAirPDRConfigurationInstallApp_AndroidAppWithFile"]); set => SetParentRow(value, Table.ParentRelations["SpeechAirPDRConfigurationInstallApp_AndroidAppWithFile"]); }
        }

        public partial class UpdaterHelperDataTable : PRDM2DataTable<UpdaterHelperRow> {
            public UpdaterHelperDataTable() : base("UpdaterHelper", null, "Id:i Type:i LastModified:d") {
            }

            public UpdaterHelperRow NewUpdaterHelperRow() => (UpdaterHelperRow)NewRow();
            public void AddUpdaterHelperRow(UpdaterHelperRow row) => Rows.Add(row);
            public DataColumn IdColumn => Columns["Id"];

            public UpdaterHelperRow AddUpdaterHelperRow(int Id, int Type, DateTime LastModified) {
                var row = NewUpdaterHelperRow();
                row.ItemArray = new object[] { Id, Type, LastModified };
                AddUpdaterHelperRow(row);
                return row;
            }
        }

        public partial class UpdaterHelperRow : PRDM2DataRow {
            internal UpdaterHelperRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public int Type { get => Get<int>("Type"); set => this["Type"] = value; }
            public global::System.DateTime LastModified { get => Get<global::System.DateTime>("LastModified"); set => this["LastModified"] = value; }
        }

        public partial class LastKnownValueUploadHelperDataTable : PRDM2DataTable<LastKnownValueUploadHelperRow> {
            public LastKnownValueUploadHelperDataTable() : base("LastKnownValueUploadHelper", "Id", "Id:i LFH:i Serial:s Login:s LastConnectedTime:d LastConnectedComputer:s UpdateStatus:i FirmwareUpdateStatus:i DPMConfigurationLastKnownValueId:i DPM4ConfigurationLastKnownValueId:i SpeechMikeConfigurationLastKnownValueId:i FootControlConfigurationLastKnownValueId:i") {
            }

            public LastKnownValueUploadHelperRow NewLastKnownValueUploadHelperRow() => (LastKnownValueUploadHelperRow)NewRow();
            public void AddLastKnownValueUploadHelperRow(LastKnownValueUploadHelperRow row) => Rows.Add(row);
            public LastKnownValueUploadHelperRow FindById(int Id) => (LastKnownValueUploadHelperRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];
            public DataColumn LFHColumn => Columns["LFH"];
            public DataColumn SerialColumn => Columns["Serial"];
            public DataColumn LoginColumn => Columns["Login"];
        }

        public partial class LastKnownValueUploadHelperRow : PRDM2DataRow {
            internal LastKnownValueUploadHelperRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
            public int LFH { get => Get<int>("LFH"); set => this["LFH"] = value; }
            public string Serial { get => Get<string>("Serial"); set => this["Serial"] = value; }
            public bool IsSerialNull() => IsNull("Serial");
            public string Login { get => Get<string>("Login"); set => this["Login"] = value; }
            public bool IsLoginNull() => IsNull("Login");
            public global::System.DateTime LastConnectedTime { get => Get<global::System.DateTime>("LastConnectedTime"); set => this["LastConnectedTime"] = value; }
            public bool IsLastConnectedTimeNull() => IsNull("LastConnectedTime");
            public string LastConnectedComputer { get => Get<string>("LastConnectedComputer"); set => this["LastConnectedComputer"] = value; }
            public int UpdateStatus { get => Get<int>("UpdateStatus"); set => this["UpdateStatus"] = value; }
            public bool IsUpdateStatusNull() => IsNull("UpdateStatus");
            public int FirmwareUpdateStatus { get => Get<int>("FirmwareUpdateStatus"); set => this["FirmwareUpdateStatus"] = value; }
            public bool IsFirmwareUpdateStatusNull() => IsNull("FirmwareUpdateStatus");
            public int DPMConfigurationLastKnownValueId { get => Get<int>("DPMConfigurationLastKnownValueId"); set => this["DPMConfigurationLastKnownValueId"] = value; }
            public int DPM4ConfigurationLastKnownValueId { get => Get<int>("DPM4ConfigurationLastKnownValueId"); set => this["DPM4ConfigurationLastKnownValueId"] = value; }
            public int SpeechMikeConfigurationLastKnownValueId { get => Get<int>("SpeechMikeConfigurationLastKnownValueId"); set => this["SpeechMikeConfigurationLastKnownValueId"] = value; }
            public int FootControlConfigurationLastKnownValueId { get => Get<int>("FootControlConfigurationLastKnownValueId"); set => this["FootControlConfigurationLastKnownValueId"] = value; }
        }

        public partial class ClientInfoDataTable : PRDM2DataTable<ClientInfoRow> {
            public ClientInfoDataTable() : base("ClientInfo", "Id", "Id:i Licensed:b") {
            }

            public ClientInfoRow NewClientInfoRow() => (ClientInfoRow)NewRow();
            public void AddClientInfoRow(ClientInfoRow row) => Rows.Add(row);
            public ClientInfoRow FindById(int Id) => (ClientInfoRow)Rows.Find(new object[] { Id });
            public DataColumn IdColumn => Columns["Id"];

            public ClientInfoRow AddClientInfoRow(int Id, bool Licensed) {
                var row = NewClientInfoRow();
                row.ItemArray = new object[] { Id, Licensed };
                AddClientInfoRow(row);
                return row;
            }
        }

        public partial class ClientInfoRow : PRDM2DataRow {
            internal ClientInfoRow(DataRowBuilder builder) : base(builder) {
            }

            public int Id { get => Get<int>("Id"); set => this["Id"] = value; }
        }
    }
}
