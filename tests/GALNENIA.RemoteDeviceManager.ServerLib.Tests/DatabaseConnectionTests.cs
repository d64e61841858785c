/*
 * Checks how the server keeps its database connection, through the static Database class. The
 * constructor and Dispose both delete the connection file and the extra-parameter file and clear
 * DatabaseStartupError, so each test starts unconfigured. WriteConnectionFile produces the
 * encrypted JSON with the encryptor the server itself exposes, which GetConnectionInfo must then
 * decrypt. The last test drives SetConnectionInfo with a two-second connect timeout and checks
 * that the failure leaves every piece of state unconfigured.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Server;
using Newtonsoft.Json;
using Xunit;

namespace GALNENIA.RemoteDeviceManager.ServerLib.Tests
{
    /// <summary>
    /// The server's connection file (encrypted JSON beside an optional sqlparameters.txt) and the path of a
    /// connection change up to the SQL Server it needs (none answers here).
    /// </summary>
    public class DatabaseConnectionTests : IDisposable
    {
        /// <summary>
        /// Reads a private static path property of Database by reflection, so the tests delete and
        /// write exactly the files the server uses; a wrong property name makes GetProperty return
        /// null and the call fail at once.
        /// </summary>
        private static string FilePath(string property) => (string)typeof(Database).GetProperty(property, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        private readonly string _ConnectionFile = FilePath("ConfigurationFilePath");
        private readonly string _ParameterFile = FilePath("AdditionalSQLConnectionParameterFilePath");

        public DatabaseConnectionTests()
        {
            // Cleans up before the test as well, since a file left by an earlier run would make
            // Configured true and break the first assertions.
            Dispose();
        }

        public void Dispose()
        {
            File.Delete(_ConnectionFile);
            File.Delete(_ParameterFile);
            // The startup error is static state shared by every test, so it is reset together with
            // the files.
            Database.DatabaseStartupError = null;
        }

        private void WriteConnectionFile(DatabaseConnectionInfo info)
        {
            // CreateDirectory does nothing when the folder already exists, so this is safe to
            // repeat on every call.
            Directory.CreateDirectory(Path.GetDirectoryName(_ConnectionFile));
            // The usings are disposed innermost first, so the writer flushes into the
            // CryptoStream, which writes its final padded block before the file closes; closing
            // them in another order would truncate the file and it would no longer decrypt.
            using (var transform = ManagementServerInterface.GetConfigurationFileEncryptionAlgorithm().CreateEncryptor())
            using (var file = new FileStream(_ConnectionFile, FileMode.Create))
            using (var crypto = new CryptoStream(file, transform, CryptoStreamMode.Write))
            using (var writer = new StreamWriter(crypto, Encoding.UTF8))
                new JsonSerializer().Serialize(writer, info);
        }

        [Fact]
        public void GetConnectionInfo_ReadsTheEncryptedFileAndTheExtraParameters()
        {
            Assert.False(Database.Configured);
            Assert.Null(Database.GetConnectionInfo().ServerName);

            WriteConnectionFile(new DatabaseConnectionInfo { ServerName = "127.0.0.1,22520", DatabaseName = "PRDM", UserName = "rdm", Password = "secret" });
            File.WriteAllText(_ParameterFile, "Connect Timeout=2");

            DatabaseConnectionInfo read = Database.GetConnectionInfo();
            Assert.Equal("127.0.0.1,22520", read.ServerName);
            Assert.Equal("PRDM", read.DatabaseName);
            Assert.Equal("secret", read.Password);
            Assert.Equal("Connect Timeout=2", read.AdditionalSQLParameters);
            Assert.True(Database.Configured);
            // The password must not appear in the raw bytes read back as text, which shows the
            // file holds ciphertext and not the JSON in clear.
            Assert.DoesNotContain("secret", File.ReadAllText(_ConnectionFile, Encoding.GetEncoding(28591)));
        }

        [Fact]
        public void GetConnectionString_RequiresUserAndPasswordWithoutIntegratedAuthentication()
        {
            Assert.Throws<RemoteDeviceManagementMissingConfigurationException>(() =>
                Database.GetConnectionString(new DatabaseConnectionInfo { ServerName = "127.0.0.1", DatabaseName = "PRDM", UserName = "rdm" }));

            // Integrated authentication needs no user or password, and the extra parameters are
            // carried into the string, which is why the builder reads ConnectTimeout as 2.
            string integrated = Database.GetConnectionString(new DatabaseConnectionInfo { ServerName = "127.0.0.1", DatabaseName = "PRDM", WindowsIntegratedAuthentication = true, AdditionalSQLParameters = "Connect Timeout=2" });
            var builder = new SqlConnectionStringBuilder(integrated);
            Assert.True(builder.IntegratedSecurity);
            Assert.Equal("PRDM", builder.InitialCatalog);
            Assert.Equal(2, builder.ConnectTimeout);
        }

        [Fact]
        public void SetConnectionInfo_WithoutAReachableServer_StoresTheErrorAndWritesNoFile()
        {
            var info = new DatabaseConnectionInfo { ServerName = "127.0.0.1,22520", DatabaseName = "PRDM", UserName = "rdm", Password = "secret", AdditionalSQLParameters = "Connect Timeout=2" };

            // ThrowsAny accepts any SqlException subclass. The connection attempt fails before
            // anything is stored, so no file may exist afterwards.
            Assert.ThrowsAny<SqlException>(() => Database.SetConnectionInfo(SetConnectionOperationType.SetConnection, info));

            Assert.False(File.Exists(_ConnectionFile));
            Assert.IsAssignableFrom<SqlException>(Database.DatabaseStartupError);
            Assert.False(Database.Configured);
            Assert.Throws<RemoteDeviceManagementDatabaseNotConfiguredException>(() => Database.CheckConfigured());
        }
    }
}
