// The TableAdapters of the PRDM2Config DataSet: each reads and writes one table of the SQL Server database (see
// PRDM2TableAdapter), with the queries the server and web service run.
namespace GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters {
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public partial class SystemInfoTableAdapter : PRDM2TableAdapter<PRDM2Config.SystemInfoDataTable> {
        /// <summary>
        /// Passing null as the SELECT makes the base generate SELECT, INSERT, UPDATE and DELETE
        /// from the typed table's columns and primary key. The other adapters that pass null work
        /// the same way.
        /// </summary>
        public SystemInfoTableAdapter() : base("PRDM2_SystemInfo", null) {
        }

        /// <summary>
        /// ExecuteScalar gives null when the table has no row and DBNull when the column is NULL.
        /// The as int? cast turns both of these, and any value not boxed as int, into null, so
        /// callers must handle a missing version.
        /// </summary>
        public virtual int? GetDatabaseVersion() => ExecuteScalar("SELECT TOP 1 [DatabaseVersion] FROM [PRDM2_SystemInfo]") as int?;

        /// <summary>
        /// The UPDATE has no WHERE, so it sets the flag on every row. The result is the number of
        /// rows updated, which is 0 on an empty table.
        /// </summary>
        public virtual int SetLicenseAcquired() => ExecuteNonQuery("UPDATE [PRDM2_SystemInfo] SET [LicenseAcquired] = 1");

        /// <summary>Switches the mode only where it still has the old value; returns the rows changed.</summary>
        public virtual int ChangeWorkstationAssignmentModeEnabled(bool newValue, bool oldValue) => ExecuteNonQuery(
            "UPDATE [PRDM2_SystemInfo] SET [WorkstationAssignmentModeEnabled] = @New WHERE [WorkstationAssignmentModeEnabled] = @Old",
            new SqlParameter("@New", newValue), new SqlParameter("@Old", oldValue));
    }

    public partial class OrganizationalUnitTableAdapter : PRDM2TableAdapter<PRDM2Config.OrganizationalUnitDataTable> {
        public OrganizationalUnitTableAdapter() : base("PRDM2_OrganizationalUnit", null) {
        }

        /// <summary>
        /// Runs the generated SELECT through FillWhere, so the table is cleared first
        /// (ClearBeforeFill defaults to true). It then holds one row, or none when no unit has this
        /// Id, and that row count is returned.
        /// </summary>
        public virtual int FillById(PRDM2Config.OrganizationalUnitDataTable dataTable, int id) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", id));
    }

    public partial class OrganizationalUnit_AuthorPINLinkingTableAdapter : PRDM2TableAdapter<PRDM2Config.OrganizationalUnit_AuthorPINLinkingDataTable> {
        public OrganizationalUnit_AuthorPINLinkingTableAdapter() : base("PRDM2_OrganizationalUnit_AuthorPINLinking", null) {
        }

        /// <summary>
        /// Loads all linking rows of one organizational unit. A unit with no links leaves the table
        /// empty and returns 0.
        /// </summary>
        public virtual int FillByOrganizationalUnitId(PRDM2Config.OrganizationalUnit_AuthorPINLinkingDataTable dataTable, int organizationalUnitId) => FillWhere(dataTable, "[OrganizationalUnitId] = @Id", new SqlParameter("@Id", organizationalUnitId));

        /// <summary>
        /// Deletes with a direct command rather than the adapter's DeleteCommand, so rows of this
        /// unit already loaded into a DataTable stay there unchanged. Returns the number of rows
        /// deleted.
        /// </summary>
        public virtual int DeleteByOrganizationalUnitId(int organizationalUnitId) => ExecuteNonQuery("DELETE FROM [PRDM2_OrganizationalUnit_AuthorPINLinking] WHERE [OrganizationalUnitId] = @Id", new SqlParameter("@Id", organizationalUnitId));
    }

    public partial class ConfigurationTableAdapter : PRDM2TableAdapter<PRDM2Config.ConfigurationDataTable> {
        public ConfigurationTableAdapter() : base("PRDM2_Configuration", null) {
        }

        public virtual int FillById(PRDM2Config.ConfigurationDataTable dataTable, int id) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", id));
        /// <summary>
        /// Keeps only configurations bound to a device serial. User configurations without a serial
        /// and group configurations are left out.
        /// </summary>
        public virtual int FillSerialConfigurations(PRDM2Config.ConfigurationDataTable dataTable) => FillWhere(dataTable, "[Serial] IS NOT NULL");
        /// <summary>
        /// A null serial is sent as DBNull. Under SQL Server's default ANSI_NULLS setting, [Serial]
        /// = NULL is true for no row, so a null serial fills nothing and group configurations
        /// cannot be found through this method.
        /// </summary>
        public virtual int FillBySerialAndLFH(PRDM2Config.ConfigurationDataTable dataTable, string serial, int LFH) => FillWhere(dataTable, "[Serial] = @Serial AND [LFH] = @LFH", new SqlParameter("@Serial", (object)serial ?? DBNull.Value), new SqlParameter("@LFH", LFH));

        /// <summary>The configuration a last known value belongs to: by serial, or by login for login based configurations.</summary>
        public virtual int FillForLastKnownValueSave(PRDM2Config.ConfigurationDataTable dataTable, int LFH, string serial, string login = null) => FillWhere(dataTable, "[LFH] = @LFH AND ([Serial] = @Serial OR [Login] = @Login)", new SqlParameter("@LFH", LFH), new SqlParameter("@Serial", (object)serial ?? DBNull.Value), new SqlParameter("@Login", (object)login ?? DBNull.Value));

        /// <summary>The group configuration (no serial, no login) of a device model in an organizational unit.</summary>
        public virtual int FillGroupConfigurationByLFHAndOrgUnit(PRDM2Config.ConfigurationDataTable dataTable, int LFH, int organizationalUnitId) => FillWhere(dataTable, "[LFH] = @LFH AND [OrganizationalUnitId] = @OrganizationalUnitId AND [Serial] IS NULL AND [Login] IS NULL", new SqlParameter("@LFH", LFH), new SqlParameter("@OrganizationalUnitId", organizationalUnitId));

        /// <summary>What an updater client may apply: the user's own configurations, every device (serial) configuration and the group configurations.</summary>
        public virtual int FillForUpdater(PRDM2Config.ConfigurationDataTable dataTable, string userName) => FillWhere(dataTable, "[Login] = @Login OR [Serial] IS NOT NULL OR ([Login] IS NULL AND [OrganizationalUnitId] IS NOT NULL)", new SqlParameter("@Login", (object)userName ?? DBNull.Value));

        /// <summary>In secure mode only the user's own configurations and the group configurations of the user's organizational units.</summary>
        public virtual int FillForUpdaterSecure(PRDM2Config.ConfigurationDataTable dataTable, string userName) => FillWhere(dataTable, "[Login] = @Login OR ([Serial] IS NULL AND [Login] IS NULL AND [OrganizationalUnitId] IN (SELECT [OrganizationalUnitId] FROM [PRDM2_Configuration] WHERE [Login] = @Login))", new SqlParameter("@Login", (object)userName ?? DBNull.Value));

        /// <summary>The configurations that count against the licence limit: those of a device or a user.</summary>
        public virtual object GetConfigurationCount() => ExecuteScalar("SELECT COUNT(*) FROM [PRDM2_Configuration] WHERE [Serial] IS NOT NULL OR [Login] IS NOT NULL");

        /// <summary>
        /// Removes every configuration that has a login in one statement, including any that also
        /// carry a serial. Returns the count deleted; already loaded DataTables are not touched.
        /// </summary>
        public virtual int DeleteAllLoginBasedConfigurations() => ExecuteNonQuery("DELETE FROM [PRDM2_Configuration] WHERE [Login] IS NOT NULL");
    }

    public partial class ConfigurationDisplayListTableAdapter : PRDM2TableAdapter<PRDM2Config.ConfigurationDisplayListDataTable> {
        public ConfigurationDisplayListTableAdapter() : base("PRDM2_ConfigurationDisplayList", null) {
        }

        /// <summary>
        /// Fills from whatever the base SELECT over PRDM2_ConfigurationDisplayList returns,
        /// narrowed to one Id; an unknown id leaves the table empty.
        /// </summary>
        public virtual int FillById(PRDM2Config.ConfigurationDisplayListDataTable dataTable, int id) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", id));
    }

    public partial class TemplateTableAdapter : PRDM2TableAdapter<PRDM2Config.TemplateDataTable> {
        public TemplateTableAdapter() : base("PRDM2_Template", null) {
        }

        public virtual int FillById(PRDM2Config.TemplateDataTable dataTable, int id) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", id));

        /// <summary>
        /// Deletes directly by key and returns 1 when the template existed, 0 otherwise.
        /// </summary>
        public virtual int DeleteById(int id) => ExecuteNonQuery("DELETE FROM [PRDM2_Template] WHERE [Id] = @Id", new SqlParameter("@Id", id));
    }

    public partial class DPMConfigurationTableAdapter : PRDM2TableAdapter<PRDM2Config.DPMConfigurationDataTable> {
        public DPMConfigurationTableAdapter() : base("PRDM2_DPMConfiguration", null) {
        }

        public virtual int FillById(PRDM2Config.DPMConfigurationDataTable dataTable, int id) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", id));
    }

    public partial class DPMConfiguration_LastKnownValueTableAdapter : PRDM2TableAdapter<PRDM2Config.DPMConfiguration_LastKnownValueDataTable> {
        public DPMConfiguration_LastKnownValueTableAdapter() : base("PRDM2_DPMConfiguration_LastKnownValue", null) {
        }

        /// <summary>
        /// Like the other FillById methods, this filters on the row's own Id, not on the Id of any
        /// parent configuration.
        /// </summary>
        public virtual int FillById(PRDM2Config.DPMConfiguration_LastKnownValueDataTable dataTable, int id) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", id));
    }

    public partial class DPM4ConfigurationTableAdapter : PRDM2TableAdapter<PRDM2Config.DPM4ConfigurationDataTable> {
        public DPM4ConfigurationTableAdapter() : base("PRDM2_DPM4Configuration", null) {
        }

        public virtual int FillById(PRDM2Config.DPM4ConfigurationDataTable dataTable, int id) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", id));
    }

    public partial class DPM4Configuration_LastKnownValueTableAdapter : PRDM2TableAdapter<PRDM2Config.DPM4Configuration_LastKnownValueDataTable> {
        public DPM4Configuration_LastKnownValueTableAdapter() : base("PRDM2_DPM4Configuration_LastKnownValue", null) {
        }

        public virtual int FillById(PRDM2Config.DPM4Configuration_LastKnownValueDataTable dataTable, int id) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", id));
    }

    public partial class SpeechMikeConfigurationTableAdapter : PRDM2TableAdapter<PRDM2Config.SpeechMikeConfigurationDataTable> {
        public SpeechMikeConfigurationTableAdapter() : base("PRDM2_SpeechMikeConfiguration", null) {
        }

        public virtual int FillById(PRDM2Config.SpeechMikeConfigurationDataTable dataTable, int id) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", id));
    }

    public partial class SpeechMikeConfiguration_LastKnownValueTableAdapter : PRDM2TableAdapter<PRDM2Config.SpeechMikeConfiguration_LastKnownValueDataTable> {
        public SpeechMikeConfiguration_LastKnownValueTableAdapter() : base("PRDM2_SpeechMikeConfiguration_LastKnownValue", null) {
        }

        public virtual int FillById(PRDM2Config.SpeechMikeConfiguration_LastKnownValueDataTable dataTable, int id) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", id));
    }

    public partial class FootControlConfigurationTableAdapter : PRDM2TableAdapter<PRDM2Config.FootControlConfigurationDataTable> {
        public FootControlConfigurationTableAdapter() : base("PRDM2_FootControlConfiguration", null) {
        }

        public virtual int FillById(PRDM2Config.FootControlConfigurationDataTable dataTable, int id) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", id));
    }

    public partial class FootControlConfiguration_LastKnownValueTableAdapter : PRDM2TableAdapter<PRDM2Config.FootControlConfiguration_LastKnownValueDataTable> {
        public FootControlConfiguration_LastKnownValueTableAdapter() : base("PRDM2_FootControlConfiguration_LastKnownValue", null) {
        }

        public virtual int FillById(PRDM2Config.FootControlConfiguration_LastKnownValueDataTable dataTable, int id) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", id));
    }

    public partial class SpeechAirPDRConfigurationTableAdapter : PRDM2TableAdapter<PRDM2Config.SpeechAirPDRConfigurationDataTable> {
        public SpeechAirPDRConfigurationTableAdapter() : base("PRDM2_SpeechAirPDRConfiguration", null) {
        }

        public virtual int FillById(PRDM2Config.SpeechAirPDRConfigurationDataTable dataTable, int id) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", id));
    }

    public partial class SpeechAirPDRConfiguration_LastKnownValueTableAdapter : PRDM2TableAdapter<PRDM2Config.SpeechAirPDRConfiguration_LastKnownValueDataTable> {
        public SpeechAirPDRConfiguration_LastKnownValueTableAdapter() : base("PRDM2_SpeechAirPDRConfiguration_LastKnownValue", null) {
        }

        public virtual int FillById(PRDM2Config.SpeechAirPDRConfiguration_LastKnownValueDataTable dataTable, int id) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", id));
    }

    public partial class SpeechAirPDRConfigurationWLANTableAdapter : PRDM2TableAdapter<PRDM2Config.SpeechAirPDRConfigurationWLANDataTable> {
        public SpeechAirPDRConfigurationWLANTableAdapter() : base("PRDM2_SpeechAirPDRConfigurationWLAN", null) {
        }

        /// <summary>
        /// Filters on the parent configuration's Id rather than the rows' own key, so it can load
        /// zero or many WLAN rows for one SpeechAirPDR configuration.
        /// </summary>
        public virtual int FillBySpeechAirPDRConfigurationId(PRDM2Config.SpeechAirPDRConfigurationWLANDataTable dataTable, int speechAirPDRConfigurationId) => FillWhere(dataTable, "[SpeechAirPDRConfigurationId] = @Id", new SqlParameter("@Id", speechAirPDRConfigurationId));
    }

    public partial class SpeechAirPDRConfigurationInstallAppTableAdapter : PRDM2TableAdapter<PRDM2Config.SpeechAirPDRConfigurationInstallAppDataTable> {
        public SpeechAirPDRConfigurationInstallAppTableAdapter() : base("PRDM2_SpeechAirPDRConfigurationInstallApp", null) {
        }

        /// <summary>
        /// Loads all install-app rows of one SpeechAirPDR configuration, in whatever order the
        /// server returns them.
        /// </summary>
        public virtual int FillBySpeechAirPDRConfigurationId(PRDM2Config.SpeechAirPDRConfigurationInstallAppDataTable dataTable, int speechAirPDRConfigurationId) => FillWhere(dataTable, "[SpeechAirPDRConfigurationId] = @Id", new SqlParameter("@Id", speechAirPDRConfigurationId));
    }

    public partial class SpeechAirPDRConfigurationUninstallAppTableAdapter : PRDM2TableAdapter<PRDM2Config.SpeechAirPDRConfigurationUninstallAppDataTable> {
        public SpeechAirPDRConfigurationUninstallAppTableAdapter() : base("PRDM2_SpeechAirPDRConfigurationUninstallApp", null) {
        }

        /// <summary>
        /// Same parent filter as the install list, applied to the apps to remove.
        /// </summary>
        public virtual int FillBySpeechAirPDRConfigurationId(PRDM2Config.SpeechAirPDRConfigurationUninstallAppDataTable dataTable, int speechAirPDRConfigurationId) => FillWhere(dataTable, "[SpeechAirPDRConfigurationId] = @Id", new SqlParameter("@Id", speechAirPDRConfigurationId));
    }

    public partial class WLANTableAdapter : PRDM2TableAdapter<PRDM2Config.WLANDataTable> {
        /// <summary>
        /// Defines no query of its own, so callers use the inherited Fill, GetData and Update over
        /// the whole PRDM2_WLAN table.
        /// </summary>
        public WLANTableAdapter() : base("PRDM2_WLAN", null) {
        }
    }

    public partial class FileTableAdapter : PRDM2TableAdapter<PRDM2Config.FileDataTable> {
        public FileTableAdapter() : base("PRDM2_File", null) {
        }

        public virtual int FillById(PRDM2Config.FileDataTable dataTable, int id) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", id));

        /// <summary>
        /// Returns a new table instead of filling the caller's; the table is empty when no file has
        /// this id.
        /// </summary>
        public virtual PRDM2Config.FileDataTable GetDataById(int id) {
            var dataTable = new PRDM2Config.FileDataTable();
            FillById(dataTable, id);
            return dataTable;
        }

        /// <summary>
        /// Finds the stored file with this type, size and hash (a finished or a broken off upload), or adds an empty one;
        /// returns its row.
        /// </summary>
        public virtual PRDM2Config.FileDataTable BeginUpload(string type, string originalName, byte[] hash, long size, DateTime now) {
            // Checking and inserting in one batch, with UPDLOCK and HOLDLOCK holding the searched
            // key range for the surrounding transaction, makes a concurrent call for the same
            // type, size and hash wait instead of adding its own row. The new Id is the return
            // value of the PRDM2_SequenceGenerator procedure. Content starts as the empty binary
            // 0x rather than NULL, because the .WRITE used by AddChunk cannot append to a NULL
            // column. When the row already exists, originalName and now are not used.
            ExecuteNonQuery(@"IF NOT EXISTS (SELECT * FROM [PRDM2_File] WITH (UPDLOCK, HOLDLOCK) WHERE [Type] = @Type AND [Size] = @Size AND [Hash] = @Hash)
BEGIN
    DECLARE @Id int
    EXEC @Id = [PRDM2_SequenceGenerator] @Name = N'File', @Count = 1
    INSERT INTO [PRDM2_File] ([Id], [Type], [OriginalName], [Size], [ContentSize], [Hash], [Completed], [LastModified], [Content])
    VALUES (@Id, @Type, @OriginalName, @Size, 0, @Hash, 0, @Now, 0x)
END",
                new SqlParameter("@Type", type), new SqlParameter("@OriginalName", originalName), new SqlParameter("@Size", size),
                new SqlParameter("@Hash", hash), new SqlParameter("@Now", now));
            // Reads back by type, size and hash instead of by Id, so the row is returned whether
            // it was just inserted or already existed. Its Completed and ContentSize values tell
            // the caller whether the file is whole or where to resume the upload.
            var dataTable = new PRDM2Config.FileDataTable();
            FillWhere(dataTable, "[Type] = @Type AND [Size] = @Size AND [Hash] = @Hash",
                new SqlParameter("@Type", type), new SqlParameter("@Size", size), new SqlParameter("@Hash", hash));
            return dataTable;
        }

        /// <summary>Appends a chunk to a file whose content so far ends at startPosition; returns the row, or none.</summary>
        public virtual PRDM2Config.FileDataTable AddChunk(int id, long startPosition, byte[] chunk, DateTime now) {
            // The table stays empty unless exactly one row was updated, so an empty result tells
            // the caller the chunk was refused.
            var dataTable = new PRDM2Config.FileDataTable();
            // .WRITE with a NULL offset appends the chunk to the end of Content, and ContentSize
            // grows by the chunk's length. The WHERE accepts the chunk only if startPosition
            // equals the stored size and the file is not completed. For example, with ContentSize
            // 65536, a 32768-byte chunk sent at start 65536 raises the size to 98304; sending the
            // same chunk again at 65536 then matches no row. Completed is never set here.
            if (ExecuteNonQuery(@"UPDATE [PRDM2_File] SET [Content].WRITE(@Chunk, NULL, NULL), [ContentSize] = [ContentSize] + DATALENGTH(@Chunk), [LastModified] = @Now
WHERE [Id] = @Id AND [ContentSize] = @Start AND [Completed] = 0",
                new SqlParameter("@Chunk", chunk), new SqlParameter("@Now", now), new SqlParameter("@Id", id), new SqlParameter("@Start", startPosition)) == 1)
                FillById(dataTable, id);
            return dataTable;
        }
    }

    public partial class ImageTableAdapter : PRDM2TableAdapter<PRDM2Config.ImageDataTable> {
        public ImageTableAdapter() : base("PRDM2_Image", null) {
        }

        public virtual int FillById(PRDM2Config.ImageDataTable dataTable, int id) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", id));
        /// <summary>
        /// FileId is not unique in this filter, so several images sharing one file all load.
        /// </summary>
        public virtual int FillByFileId(PRDM2Config.ImageDataTable dataTable, int fileId) => FillWhere(dataTable, "[FileId] = @FileId", new SqlParameter("@FileId", fileId));

        /// <summary>
        /// Removes only the image row; the PRDM2_File row it refers to is left in place.
        /// </summary>
        public virtual int DeleteById(int id) => ExecuteNonQuery("DELETE FROM [PRDM2_Image] WHERE [Id] = @Id", new SqlParameter("@Id", id));
    }

    public partial class ImageWithFileTableAdapter : PRDM2TableAdapter<PRDM2Config.ImageWithFileDataTable> {
        /// <summary>
        /// Because it has its own SELECT, this adapter is read only: the base builds no INSERT,
        /// UPDATE or DELETE. The inner JOIN leaves out images whose file row is missing.
        /// </summary>
        public ImageWithFileTableAdapter() : base("PRDM2_ImageWithFile", @"SELECT i.[Id], i.[Type], i.[FileId], i.[Name], f.[OriginalName], f.[Size], f.[Hash], f.[Completed] FROM [PRDM2_Image] i JOIN [PRDM2_File] f ON f.[Id] = i.[FileId]") {
        }

        /// <summary>
        /// The filter runs on the derived table, so [Id] here is the image Id from the select list,
        /// not the file Id.
        /// </summary>
        public virtual int FillByImageId(PRDM2Config.ImageWithFileDataTable dataTable, int imageId) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", imageId));
    }

    public partial class BitmapTableAdapter : PRDM2TableAdapter<PRDM2Config.BitmapDataTable> {
        public BitmapTableAdapter() : base("PRDM2_Bitmap", null) {
        }
    }

    public partial class FirmwareTableAdapter : PRDM2TableAdapter<PRDM2Config.FirmwareDataTable> {
        public FirmwareTableAdapter() : base("PRDM2_Firmware", null) {
        }

        public virtual int FillById(PRDM2Config.FirmwareDataTable dataTable, int id) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", id));
        /// <summary>
        /// Returns every firmware row that refers to this file; zero rows means no firmware uses
        /// it.
        /// </summary>
        public virtual int FillByFileId(PRDM2Config.FirmwareDataTable dataTable, int fileId) => FillWhere(dataTable, "[FileId] = @FileId", new SqlParameter("@FileId", fileId));

        public virtual int DeleteById(int id) => ExecuteNonQuery("DELETE FROM [PRDM2_Firmware] WHERE [Id] = @Id", new SqlParameter("@Id", id));
    }

    public partial class FirmwareWithFileTableAdapter : PRDM2TableAdapter<PRDM2Config.FirmwareWithFileDataTable> {
        /// <summary>
        /// Read only for the same reason as ImageWithFileTableAdapter. The inner JOIN requires a
        /// file row for every firmware.
        /// </summary>
        public FirmwareWithFileTableAdapter() : base("PRDM2_FirmwareWithFile", @"SELECT w.[Id], w.[Type], w.[Version], w.[FileId], f.[OriginalName], f.[Size], f.[Hash], f.[Completed] FROM [PRDM2_Firmware] w JOIN [PRDM2_File] f ON f.[Id] = w.[FileId]") {
        }

        /// <summary>
        /// As with images, [Id] is the firmware Id from the joined select list.
        /// </summary>
        public virtual int FillByFirmwareId(PRDM2Config.FirmwareWithFileDataTable dataTable, int firmwareId) => FillWhere(dataTable, "[Id] = @Id", new SqlParameter("@Id", firmwareId));
    }

    public partial class FirmwareFileTableAdapter : PRDM2TableAdapter<PRDM2Config.FirmwareFileDataTable> {
        /// <summary>
        /// Has no custom SELECT, so it gets generated write commands as long as its typed table
        /// declares a primary key.
        /// </summary>
        public FirmwareFileTableAdapter() : base("PRDM2_FirmwareFile", null) {
        }
    }

    public partial class AndroidAppTableAdapter : PRDM2TableAdapter<PRDM2Config.AndroidAppDataTable> {
        public AndroidAppTableAdapter() : base("PRDM2_AndroidApp", null) {
        }

        /// <summary>
        /// A null package name becomes DBNull, and under SQL Server's default ANSI_NULLS setting it
        /// matches no row.
        /// </summary>
        public virtual int FillByPackageName(PRDM2Config.AndroidAppDataTable dataTable, string packageName) => FillWhere(dataTable, "[PackageName] = @PackageName", new SqlParameter("@PackageName", (object)packageName ?? DBNull.Value));

        /// <summary>
        /// Deletes directly by key and returns 1 when the app existed, 0 otherwise.
        /// </summary>
        public virtual int DeleteById(int id) => ExecuteNonQuery("DELETE FROM [PRDM2_AndroidApp] WHERE [Id] = @Id", new SqlParameter("@Id", id));

        /// <summary>Records an app a device reports as installed, to offer it for uninstalling, unless the package is known.</summary>
        public virtual int AddUninstallable(string packageName, string displayName) => ExecuteNonQuery(@"IF NOT EXISTS (SELECT * FROM [PRDM2_AndroidApp] WHERE [PackageName] = @PackageName)
BEGIN
    DECLARE @Id int
    EXEC @Id = [PRDM2_SequenceGenerator] @Name = N'AndroidApp', @Count = 1
    INSERT INTO [PRDM2_AndroidApp] ([Id], [Type], [PackageName], [DisplayName]) VALUES (@Id, 2, @PackageName, @DisplayName)
END", new SqlParameter("@PackageName", packageName), new SqlParameter("@DisplayName", (object)displayName ?? DBNull.Value));
    }

    public partial class AndroidAppWithFileTableAdapter : PRDM2TableAdapter<PRDM2Config.AndroidAppWithFileDataTable> {
        /// <summary>
        /// The LEFT JOIN keeps apps that have no matching file row, such as those added by
        /// AddUninstallable, which sets no FileId; their file columns come back null. This adapter
        /// is read only.
        /// </summary>
        public AndroidAppWithFileTableAdapter() : base("PRDM2_AndroidAppWithFile", @"SELECT a.[Id], a.[Type], a.[PackageName], a.[VersionCode], a.[VersionName], a.[DisplayName], a.[FileId], f.[OriginalName], f.[Size], f.[Hash], f.[Completed] FROM [PRDM2_AndroidApp] a LEFT JOIN [PRDM2_File] f ON f.[Id] = a.[FileId]") {
        }
    }
}
