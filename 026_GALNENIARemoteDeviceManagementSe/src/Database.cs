/*
 * Manages the SQL Server connection settings kept in an encrypted JSON file, opens connections
 * from them, and creates, checks and upgrades the database schema. GetConnectionInfo decrypts the
 * file and adds an optional plain text file of extra connection string parameters; the cache built
 * on it feeds ConnectionString, and Connection and OpenConnectionAsync open connections only while
 * Configured holds. SetConnectionInfo and Startup both go through CheckDatabase, which rejects old
 * servers and runs upgrade scripts in order. Their failures are stored in DatabaseStartupError,
 * which makes Configured false until a later call resets it. GetNextId and FillIds take blocks of
 * ids from a stored sequence procedure for new DataTable rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters;
using GALNENIA.RemoteDeviceManagement.Server.Properties;

namespace GALNENIA.RemoteDeviceManagement.Server
{
    internal static class Database
    {
        /// <summary>
        /// Connection info is fetched through this cache, which is built on GetConnectionInfo with
        /// a one-minute span, instead of decrypting the file on every connection; SetConnectionInfo
        /// clears it after rewriting the file.
        /// </summary>
        private static readonly Cache<DatabaseConnectionInfo> _DatabaseConnectionInfoCache =
            new ThreadSafeCache<DatabaseConnectionInfo>(GetConnectionInfo, TimeSpan.FromMinutes(1));
        /// <summary>
        /// Holds the last failure from Startup or SetConnectionInfo; while it is non-null,
        /// Configured is false and every connection request throws the not-configured exception.
        /// </summary>
        private static Exception _DatabaseStartupError;
        /// <summary>
        /// The schema version CheckDatabase requires; raising it means appending the new upgrade
        /// script to every branch of the version chain there.
        /// </summary>
        private const int c_CurrentDatabaseVersion = 47;

        /// <summary>
        /// The encrypted JSON settings file under the common application data folder; whether it
        /// exists is half of the Configured test.
        /// </summary>
        private static string ConfigurationFilePath { get; } = System.IO.Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                , @"Zentevik Speech\Remote Device Manager\IIS Web Service\connection.data");

        /// <summary>
        /// An optional plain text file whose whole content is appended to the connection string; it
        /// is not encrypted and overrides any AdditionalSQLParameters value from the JSON.
        /// </summary>
        private static string AdditionalSQLConnectionParameterFilePath { get; } = System.IO.Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), 
                @"Zentevik Speech\Remote Device Manager\IIS Web Service\sqlparameters.txt");

        /// <summary>
        /// True only when the settings file exists and no startup error is stored; a file that
        /// exists but cannot be decrypted still counts until a connection attempt fails.
        /// </summary>
        internal static bool Configured
        {
            get
            {
                if (!File.Exists(ConfigurationFilePath))
                    return false;
                if (DatabaseStartupError != null)
                    return false;
                return true;
            }
        }

        internal static Exception DatabaseStartupError
        {
            get => _DatabaseStartupError;
            // Non-null values are logged as they are stored, so each recorded startup failure
            // shows up in the trace; null clears the state without logging.
            set
            {
                if (value != null)
                    Trace.LogException(value, "saving DatabaseStartupError");
                _DatabaseStartupError = value;
            }
        }

        /// <summary>
        /// The guard in front of each connection opener, so callers get the not-configured
        /// exception instead of a SQL error.
        /// </summary>
        internal static void CheckConfigured()
        {
            if (!Configured)
                throw new RemoteDeviceManagementDatabaseNotConfiguredException();
        }

        /// <summary>
        /// Each read opens a brand-new connection, so the caller owns it and must close or dispose
        /// it; reading the property twice opens two connections.
        /// </summary>
        internal static SqlConnection Connection
        {
            get
            {
                CheckConfigured();

                var cnn = new SqlConnection(ConnectionString);
                cnn.Open();
                return cnn;
            }
        }

        /// <summary>
        /// Same checks and ownership as Connection, but opens asynchronously; the not-configured
        /// exception is still thrown synchronously before the first await.
        /// </summary>
        internal static async Task<SqlConnection> OpenConnectionAsync()
        {
            CheckConfigured();

            var connection = new SqlConnection(ConnectionString);
            await connection.OpenAsync();
            return connection;
        }

        /// <summary>
        /// Built from the cached info, so a settings change takes effect on the next read only
        /// after the cache has been cleared or has expired.
        /// </summary>
        private static string ConnectionString => GetConnectionString(_DatabaseConnectionInfoCache.Get());

        /// <summary>
        /// Builds the connection string from the settings, throwing the missing-configuration
        /// exception when a required value is absent.
        /// </summary>
        internal static string GetConnectionString(DatabaseConnectionInfo dci)
        {
            Trace.LogEnter("Database", "GetConnectionString");
            // Server and database names must be non-empty; with SQL authentication the user name
            // must be non-empty and the password non-null, so an empty password is accepted but a
            // missing one is not.
            if (dci.ServerName == null || dci.ServerName.Length == 0 ||
                dci.DatabaseName == null || dci.DatabaseName.Length == 0 ||
                !dci.WindowsIntegratedAuthentication &&
                (dci.UserName == null || dci.UserName.Length == 0 || dci.Password == null))
                throw new RemoteDeviceManagementMissingConfigurationException();

            var csb = new SqlConnectionStringBuilder
            {
                ApplicationName = "Zentevik Remote Device Manager",
                DataSource = dci.ServerName,
                InitialCatalog = dci.DatabaseName,
                IntegratedSecurity = dci.WindowsIntegratedAuthentication
            };
            // With integrated security the user name and password are left out of the string, even
            // if they are set.
            if (!dci.WindowsIntegratedAuthentication)
            {
                csb.UserID = dci.UserName;
                csb.Password = dci.Password;
            }
            var cs = csb.ConnectionString;

            // The extra parameters are appended verbatim after a semicolon, so they must already
            // be in key=value form; for example "Encrypt=True" yields "...;Encrypt=True".
            if (!string.IsNullOrEmpty(dci.AdditionalSQLParameters))
            {
                cs = cs + ";" + dci.AdditionalSQLParameters;
            }

            return cs;
        }

        /// <summary>
        /// Reads the settings by decrypting the file with the algorithm from
        /// ManagementServerInterface and deserializing the UTF-8 JSON with Newtonsoft.Json.
        /// </summary>
        internal static DatabaseConnectionInfo GetConnectionInfo()
        {
            // With no file, an empty settings object is returned instead of throwing, leaving it
            // to GetConnectionString to reject the missing values.
            if (!File.Exists(ConfigurationFilePath))
                return new DatabaseConnectionInfo();

            // The streams are nested so that decryption happens while reading, and the usings
            // dispose them in reverse order once deserialization is done.
            using (var transform = ManagementServerInterface.GetConfigurationFileEncryptionAlgorithm().CreateDecryptor())
            using (var fileStream = new FileStream(ConfigurationFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var cryptoStream = new CryptoStream(fileStream, transform, CryptoStreamMode.Read))
            using (var sr = new StreamReader(cryptoStream, Encoding.UTF8))
            {
                var result = (DatabaseConnectionInfo)new JsonSerializer().Deserialize(sr, typeof(DatabaseConnectionInfo));

                // Read only after the main file, so when the extra file is present its raw text,
                // line breaks included, replaces whatever the JSON held.
                if (File.Exists(AdditionalSQLConnectionParameterFilePath))
                {
                    using (var fileStreamAdditional = new FileStream(AdditionalSQLConnectionParameterFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (var srAdditional = new StreamReader(fileStreamAdditional))
                    {
                        result.AdditionalSQLParameters = srAdditional.ReadToEnd();
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Validates the given settings against the server, optionally creating the database and
        /// its objects first, then saves them encrypted and makes them the live settings.
        /// </summary>
        internal static void SetConnectionInfo(SetConnectionOperationType operation, DatabaseConnectionInfo dci)
        {
            // Clearing the stored error first lets a successful call lift the not-configured state
            // left by an earlier failure.
            DatabaseStartupError = null;
            try
            {
                if (operation == SetConnectionOperationType.CreateDatabase)
                {
                    // The database may not exist yet, so the create script runs against master
                    // with the same server and credentials; the extra SQL parameters are not
                    // copied to this connection.
                    var dci2 = new DatabaseConnectionInfo
                    {
                        ServerName = dci.ServerName,
                        DatabaseName = "master",
                        WindowsIntegratedAuthentication = dci.WindowsIntegratedAuthentication,
                        UserName = dci.UserName,
                        Password = dci.Password
                    };
                    
                    // Passing false checks only that the server is reachable and new enough,
                    // because master has no version table to read.
                    CheckDatabase(dci2, false);
                    // The database name is placed into the script's brackets through
                    // string.Format, so a closing bracket in it is doubled to stay part of the name.
                    var script = string.Format(Resources.CreateDatabase, dci.DatabaseName?.Replace("]", "]]"));
                    ExecuteScript(dci2, script);
                }
                // CreateDatabase falls through into this branch too, so a new database always gets
                // its objects before the full check.
                if (operation == SetConnectionOperationType.CreateDatabase
                    || operation == SetConnectionOperationType.CreateObjects)
                {
                    CheckDatabase(dci, false);
                    ExecuteScript(dci, Resources.CreateObjects_PRDM2_V1);
                }
                // The full check runs for every operation, including a plain connect, and upgrades
                // an existing schema before the settings are saved.
                CheckDatabase(dci, true);
                // The settings folder may not exist on first use; the file is written only after
                // every database step has succeeded.
                Directory.CreateDirectory(Path.GetDirectoryName(ConfigurationFilePath));
                // FileMode.Create truncates any earlier settings file, and FileShare.None keeps
                // readers out while it is being rewritten.
                using (var transform = ManagementServerInterface.GetConfigurationFileEncryptionAlgorithm().CreateEncryptor())
                using (var fileStream = new FileStream(ConfigurationFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                using (var cryptoStream = new CryptoStream(fileStream, transform, CryptoStreamMode.Write))
                using (var sw = new StreamWriter(cryptoStream, Encoding.UTF8))
                {
                    new JsonSerializer().Serialize(sw, dci);
                }
                // Runs only after the file is written, so the license manager is told about a
                // connection that is already saved.
                EnterpriseLicenseManager.I.DatabaseConnected();

                // Clearing the cache makes the next ConnectionString read pick up the new file
                // instead of info loaded before the rewrite.
                _DatabaseConnectionInfoCache.Clear();
            }
            catch (Exception ex)
            {
                // Storing the error makes Configured false until a later call succeeds, and the
                // rethrow still reports the failure to the caller.
                DatabaseStartupError = ex;
                throw;
            }
        }

        /// <summary>
        /// Opens a connection to check the server version and, when checkDatabase is true, reads
        /// the schema version and runs whatever upgrade chain brings it to
        /// c_CurrentDatabaseVersion.
        /// </summary>
        internal static void CheckDatabase(DatabaseConnectionInfo dci, bool checkDatabase)
        {
            Trace.LogEnter("Database", "CheckDatabase");
            SqlConnection cnn = null;
            try
            {
                cnn = new SqlConnection(GetConnectionString(dci));
                cnn.Open();
                // ServerVersion is parsed as a dotted version so its major part can be compared;
                // text that Version cannot parse throws.
                var ver = new Version(cnn.ServerVersion);
                Trace.LogInfo("MSSQL ServerVersion: {0} ({1})", cnn.ServerVersion, ver.ToString());
                // A server whose major version is below 10 is rejected; for example "9.00.1399"
                // gives major 9 and throws.
                if (ver.Major < 10)
                {
                    Trace.LogError("MSSQL ServerVersion: {0} ({1})", cnn.ServerVersion, ver.ToString());
                    throw new RemoteDeviceManagementMSSQLVersionException();
                }
                if (checkDatabase)
                {

                    var adapter = new SystemInfoTableAdapter();
                    adapter.SetConnection(cnn);

                    var databaseVersion = adapter.GetDatabaseVersion();

                    // A missing version row means the database was not created by these scripts,
                    // so it is rejected instead of upgraded.
                    if (databaseVersion == null)
                    {
                        Trace.LogError("Database version not found");
                        throw new RemoteDeviceManagementDatabaseVersionException();
                    }

                    // A matching version skips every script; otherwise each branch runs all later
                    // steps up to version 47, so starting from 44 runs V44_V45, V45_V46 and
                    // V46_V47 in that order.
                    if (databaseVersion != c_CurrentDatabaseVersion)
                    {
                        // Each upgrade script runs on its own connection through ExecuteScript
                        // while this connection stays open; a failing step throws and leaves the
                        // steps already run applied.
                        if (databaseVersion == 25)
                        {
                            ExecuteScript(dci, Resources.Upgrade_V1_V2);
                            ExecuteScript(dci, Resources.Upgrade_V26_V28);
                            ExecuteScript(dci, Resources.Upgrade_V32_V33);
                            ExecuteScript(dci, Resources.Upgrade_V33_V35);
                            ExecuteScript(dci, Resources.Upgrade_V35_V37);
                            ExecuteScript(dci, Resources.Upgrade_V37_V39);
                            ExecuteScript(dci, Resources.Upgrade_V39_V41);
                            // The two data conversions run between the V39_V41 and V41_V42 scripts
                            // in every branch starting at 39 or lower, because later scripts
                            // expect converted data.
                            UpgradeConverter.BitmapsToImages(dci);
                            UpgradeConverter.FirmwareFilesToFirmwares(dci);
                            ExecuteScript(dci, Resources.Upgrade_V41_V42);
                            ExecuteScript(dci, Resources.Upgrade_V42_V44);
                            ExecuteScript(dci, Resources.Upgrade_V44_V45);
                            ExecuteScript(dci, Resources.Upgrade_V45_V46);
                            ExecuteScript(dci, Resources.Upgrade_V46_V47);
                        }
                        else if (databaseVersion == 29)
                        {
                            ExecuteScript(dci, Resources.Upgrade_V26_V28);
                            ExecuteScript(dci, Resources.Upgrade_V32_V33);
                            ExecuteScript(dci, Resources.Upgrade_V33_V35);
                            ExecuteScript(dci, Resources.Upgrade_V35_V37);
                            ExecuteScript(dci, Resources.Upgrade_V37_V39);
                            ExecuteScript(dci, Resources.Upgrade_V39_V41);
                            UpgradeConverter.BitmapsToImages(dci);
                            UpgradeConverter.FirmwareFilesToFirmwares(dci);
                            ExecuteScript(dci, Resources.Upgrade_V41_V42);
                            ExecuteScript(dci, Resources.Upgrade_V42_V44);
                            ExecuteScript(dci, Resources.Upgrade_V44_V45);
                            ExecuteScript(dci, Resources.Upgrade_V45_V46);
                            ExecuteScript(dci, Resources.Upgrade_V46_V47);
                        }
                        else if (databaseVersion == 32)
                        {
                            ExecuteScript(dci, Resources.Upgrade_V32_V33);
                            ExecuteScript(dci, Resources.Upgrade_V33_V35);
                            ExecuteScript(dci, Resources.Upgrade_V35_V37);
                            ExecuteScript(dci, Resources.Upgrade_V37_V39);
                            ExecuteScript(dci, Resources.Upgrade_V39_V41);
                            UpgradeConverter.BitmapsToImages(dci);
                            UpgradeConverter.FirmwareFilesToFirmwares(dci);
                            ExecuteScript(dci, Resources.Upgrade_V41_V42);
                            ExecuteScript(dci, Resources.Upgrade_V42_V44);
                            ExecuteScript(dci, Resources.Upgrade_V44_V45);
                            ExecuteScript(dci, Resources.Upgrade_V45_V46);
                            ExecuteScript(dci, Resources.Upgrade_V46_V47);
                        }
                        else if (databaseVersion == 33)
                        {
                            ExecuteScript(dci, Resources.Upgrade_V33_V35);
                            ExecuteScript(dci, Resources.Upgrade_V35_V37);
                            ExecuteScript(dci, Resources.Upgrade_V37_V39);
                            ExecuteScript(dci, Resources.Upgrade_V39_V41);
                            UpgradeConverter.BitmapsToImages(dci);
                            UpgradeConverter.FirmwareFilesToFirmwares(dci);
                            ExecuteScript(dci, Resources.Upgrade_V41_V42);
                            ExecuteScript(dci, Resources.Upgrade_V42_V44);
                            ExecuteScript(dci, Resources.Upgrade_V44_V45);
                            ExecuteScript(dci, Resources.Upgrade_V45_V46);
                            ExecuteScript(dci, Resources.Upgrade_V46_V47);
                        }
                        else if (databaseVersion == 35)
                        {
                            ExecuteScript(dci, Resources.Upgrade_V35_V37);
                            ExecuteScript(dci, Resources.Upgrade_V37_V39);
                            ExecuteScript(dci, Resources.Upgrade_V39_V41);
                            UpgradeConverter.BitmapsToImages(dci);
                            UpgradeConverter.FirmwareFilesToFirmwares(dci);
                            ExecuteScript(dci, Resources.Upgrade_V41_V42);
                            ExecuteScript(dci, Resources.Upgrade_V42_V44);
                            ExecuteScript(dci, Resources.Upgrade_V44_V45);
                            ExecuteScript(dci, Resources.Upgrade_V45_V46);
                            ExecuteScript(dci, Resources.Upgrade_V46_V47);
                        }
                        else if (databaseVersion == 37)
                        {
                            ExecuteScript(dci, Resources.Upgrade_V37_V39);
                            ExecuteScript(dci, Resources.Upgrade_V39_V41);
                            UpgradeConverter.BitmapsToImages(dci);
                            UpgradeConverter.FirmwareFilesToFirmwares(dci);
                            ExecuteScript(dci, Resources.Upgrade_V41_V42);
                            ExecuteScript(dci, Resources.Upgrade_V42_V44);
                            ExecuteScript(dci, Resources.Upgrade_V44_V45);
                            ExecuteScript(dci, Resources.Upgrade_V45_V46);
                            ExecuteScript(dci, Resources.Upgrade_V46_V47);
                        }
                        else if (databaseVersion == 39)
                        {
                            ExecuteScript(dci, Resources.Upgrade_V39_V41);
                            UpgradeConverter.BitmapsToImages(dci);
                            UpgradeConverter.FirmwareFilesToFirmwares(dci);
                            ExecuteScript(dci, Resources.Upgrade_V41_V42);
                            ExecuteScript(dci, Resources.Upgrade_V42_V44);
                            ExecuteScript(dci, Resources.Upgrade_V44_V45);
                            ExecuteScript(dci, Resources.Upgrade_V45_V46);
                            ExecuteScript(dci, Resources.Upgrade_V46_V47);
                        }
                        else if (databaseVersion == 41)
                        {
                            // Versions 41 and above skip the bitmap and firmware conversions and
                            // run only the remaining scripts.
                            ExecuteScript(dci, Resources.Upgrade_V41_V42);
                            ExecuteScript(dci, Resources.Upgrade_V42_V44);
                            ExecuteScript(dci, Resources.Upgrade_V44_V45);
                            ExecuteScript(dci, Resources.Upgrade_V45_V46);
                            ExecuteScript(dci, Resources.Upgrade_V46_V47);
                        }
                        else if (databaseVersion == 42)
                        {
                            ExecuteScript(dci, Resources.Upgrade_V42_V44);
                            ExecuteScript(dci, Resources.Upgrade_V44_V45);
                            ExecuteScript(dci, Resources.Upgrade_V45_V46);
                            ExecuteScript(dci, Resources.Upgrade_V46_V47);
                        }
                        else if (databaseVersion == 44)
                        {
                            ExecuteScript(dci, Resources.Upgrade_V44_V45);
                            ExecuteScript(dci, Resources.Upgrade_V45_V46);
                            ExecuteScript(dci, Resources.Upgrade_V46_V47);
                        }
                        else if (databaseVersion == 45)
                        {
                            ExecuteScript(dci, Resources.Upgrade_V45_V46);
                            ExecuteScript(dci, Resources.Upgrade_V46_V47);
                        }
                        else if (databaseVersion == 46)
                        {
                            ExecuteScript(dci, Resources.Upgrade_V46_V47);
                        }
                        else
                        {
                            // Any stored version not listed above, such as 40 or a version above
                            // 47, has no upgrade path and is rejected.
                            Trace.LogError("Invalid DatabaseVersion or unsupported upgrade path");
                            throw new RemoteDeviceManagementDatabaseVersionException();
                        }
                    }
                }
            }
            finally
            {
                // The connection is closed on every path, including when an upgrade step or the
                // version check throws.
                if (cnn != null && cnn.State != ConnectionState.Closed)
                    cnn.Close();
            }
        }

        /// <summary>
        /// Rolls back a transaction that may be null, swallowing any rollback error so the caller's
        /// original exception is the one rethrown.
        /// </summary>
        internal static void RollbackTran(SqlTransaction tran)
        {
            Trace.LogEnter("Database", "RollbackTran");
            try
            {
                if (tran != null) tran.Rollback();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reserves count consecutive ids for a table from the sequence procedure, using its own
        /// connection and transaction, and returns the value the procedure returns.
        /// </summary>
        internal static int GetNextId(string tableName, int count)
        {
            Trace.LogEnter("Database", "GetNextId", args: tableName);
            SqlConnection cnn = null;
            SqlTransaction tran = null;
            try
            {
                cnn = Connection;
                // The call runs in its own committed transaction, so the reserved ids stay used
                // even if the caller's later work is rolled back.
                tran = cnn.BeginTransaction();
                var cmd = new SqlCommand
                {
                    CommandText = "[PRDM2_SequenceGenerator]",
                    CommandType = CommandType.StoredProcedure,
                    Connection = cnn,
                    Transaction = tran,
                    Parameters = {{"@Name", SqlDbType.NVarChar, 50}}
                };
                cmd.Parameters["@Name"].Value = tableName;
                cmd.Parameters.Add("@Count", SqlDbType.Int);
                cmd.Parameters["@Count"].Value = count;
                // The procedure's result comes back as a return value, not a result set, which is
                // why this parameter is read after execution.
                cmd.Parameters.Add(new SqlParameter("@Return", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false,
                    (byte) 10, (byte) 0, "", DataRowVersion.Current, null));
                cmd.ExecuteNonQuery();
                tran.Commit();
                // The return value is read after the commit; it is filled in by ExecuteNonQuery,
                // not by the commit.
                var res = (int)cmd.Parameters["@Return"].Value;
                return res;
            }
            catch (Exception ex)
            {
                Trace.LogException(ex, "Database.GetNextId");
                // Rolls back before rethrowing, so a failed call leaves no open transaction on the
                // connection that the finally block closes.
                RollbackTran(tran);
                throw;
            }
            finally
            {
                if (cnn != null && cnn.State != ConnectionState.Closed)
                    cnn.Close();
            }
        }

        /// <summary>
        /// Gives every current row whose id column is zero or negative a real id and copies that id
        /// into the first foreign-key column of each named child relation.
        /// </summary>
        internal static void FillIds(DataTable data, string columnName, params string[] childRelationNameLists)
        {
            // Ids of zero or below mark rows that have no database id yet; deleted rows are left
            // out through CurrentRows.
            var rows = data.Select(string.Format("{0} <= 0", columnName), null, DataViewRowState.CurrentRows);
            if (rows == null || rows.Length == 0)
                return;
            // One call reserves a block for all rows; the return value is used as the first id, so
            // with 3 rows and a return of 100 the rows get 100, 101 and 102.
            var id = GetNextId(data.TableName, rows.Length);
            foreach (var row in rows)
            {
                var newId = id++;
                foreach (var childRelationName in childRelationNameLists)
                {
                    // Only the first child column of each relation is updated, so a relation must
                    // have a single-column foreign key.
                    var fk = data.ChildRelations[childRelationName].ChildColumns[0].ColumnName;
                    foreach (var childRow in row.GetChildRows(childRelationName))
                    {
                        childRow[fk] = newId;
                    }
                }
                // The children are given the new id explicitly before the parent's id changes, so
                // they never depend on the relation to carry the change to them.
                row[columnName] = newId;
            }
        }

        /// <summary>
        /// Runs a script batch by batch over one connection, using lines that read GO as
        /// separators, the way SQL tools do.
        /// </summary>
        internal static void ExecuteScript(DatabaseConnectionInfo dci, string SQLScript)
        {
            var sr = new StringReader(SQLScript);
            var script = new StringBuilder();
            SqlConnection cnn = null;
            try
            {
                cnn = new SqlConnection(GetConnectionString(dci));
                cnn.Open();
                while (true)
                {
                    var line = sr.ReadLine();
                    // A separator must be the whole line, matched without regard to case, so "go"
                    // splits but " GO" or "GO;" is added to the batch; a null line ends the input.
                    if (line == null || string.Compare(line, "GO", true) == 0)
                    {

                        var command = script.ToString().Trim();

                        // Empty batches, such as those from two GO lines in a row or a trailing
                        // GO, are skipped.
                        if (command.Length != 0)
                        {
                            new SqlCommand(command, cnn).ExecuteNonQuery();
                        }

                        // The last batch is flushed before leaving, so a script without a final GO
                        // still runs its last part; for "A", "GO", "B" the batches "A" and "B"
                        // run.
                        if (line == null)                                                                 
                            break;
                        // A new builder starts the next batch so that text from earlier batches is
                        // not sent again.
                        script = new StringBuilder();
                    }
                    else
                        script.AppendLine(line);
                }
            }
            finally
            {
                if (cnn != null && cnn.State != ConnectionState.Closed)
                    cnn.Close();
            }
        }

        /// <summary>
        /// Checks and upgrades the configured database when the service starts, retrying SQL
        /// failures and recording any final failure in DatabaseStartupError.
        /// </summary>
        internal static void Startup()
        {
            Trace.LogEnter("Database", "Startup");
            // The error is cleared before Configured is tested, so a failure from an earlier run
            // does not by itself block this attempt.
            DatabaseStartupError = null;
            if (Configured)
            {
                // Allows five attempts: each SqlException lowers the count, and the fifth failure
                // brings it to 0, so at most four 15-second waits happen.
                var connectRetry = 5;
                while (true)
                {
                    try
                    {
                        // The settings are read directly from the file here, not through the
                        // cache.
                        CheckDatabase(GetConnectionInfo(), true);

                        EnterpriseLicenseManager.I.DatabaseConnected();
                    }
                    catch (SqlException ex)
                    {
                        Trace.LogException(ex, "connectRetry={0}", connectRetry);
                        connectRetry--;
                        // When the count reaches zero the last SQL error is stored, which leaves
                        // Configured false until SetConnectionInfo or another Startup succeeds.
                        if (connectRetry == 0)
                        {
                            DatabaseStartupError = ex;
                            break;
                        }
                        // wait a bit and retry the connection one more time
                        Thread.Sleep(TimeSpan.FromSeconds(15));
                        continue;
                    }
                    catch (Exception ex)
                    {
                        // Errors that are not SQL errors, such as an unsupported schema version or
                        // an unreadable settings file, are stored at once with no retry.
                        DatabaseStartupError = ex;
                    }
                    // Both the success path and a stored non-SQL error leave the loop here; only a
                    // SqlException with retries left goes round again.
                    break;
                }
            }
            else
                Trace.LogWarn("No database configuration has specified");
        }
    }
}
