/*
 * Builds an Entity Framework connection string for the master data SQL Server database from
 * appSettings and opens a MasterDataDatabase context with it. Every setting is read through
 * ReadAndValidateSQLConnectionSetting, which rejects blank values and the template placeholders in
 * placeholderValues. Server and database are required. The authentication flag falls back to
 * Windows authentication when it is missing or cannot be parsed. User name and password are read
 * and decoded from base64 only when SQL authentication is on.
 */
using ValdeZa.SpeechExec;
using SEEConfigServiceForIIS.MasterData.Model;
using System;
using System.Collections.Generic;
using System.Configuration;

namespace SEEConfigServiceForIIS.MasterData
{
    public class MasterDataConnectionManager
    {
        /// <summary>
        /// A setting equal to one of these strings is treated as not configured, so an unedited
        /// Web.config fails with a ConfigurationErrorsException instead of connecting with
        /// placeholder text.
        /// </summary>
        public static List<string> placeholderValues = new List<string>
        {
            "%ADD_MSSQL_HOST\\SERVERNAME_HERE%",
            "%ADD_MSSQL_DATABASE_NAME_HERE%",
            "%ADD_MSSQL_SQLAUTHENTICATION_USERNAME_IN_BASE64_HERE%",
            "%ADD_MSSQL_SQLAUTHENTICATION_PASSWORD_IN_BASE64_HERE%"
        };

        /// <summary>
        /// Creates the master data context with the connection string.
        /// </summary>
        public MasterDataDatabase CreateContext()
        {
            Trace.LogEnter(nameof(MasterDataConnectionManager), nameof(CreateContext));

            // Settings are read on every call, so a configuration error comes out here as an
            // exception before any context exists.
            return new MasterDataDatabase(BuildConnectionString());
        }

        public string BuildConnectionString()
        {
            Trace.LogEnter(nameof(MasterDataConnectionManager), nameof(BuildConnectionString));

            var settings = ConfigurationManager.AppSettings;

            //get server, database name, authentication type settings from web.config
            var host = ReadAndValidateSQLConnectionSetting("MasterData.MSSQL.Server");
            // A missing server or database setting throws out of this method, with no fallback.
            var dbName = ReadAndValidateSQLConnectionSetting("MasterData.MSSQL.Database");

            bool useSQLAuth = false;
            var strUseSQLAuth = string.Empty;
            try
            {
                // ToLower lets "True" or "TRUE" parse. A missing setting throws, is only logged,
                // and leaves the string empty, which leads to the fallback below.
                strUseSQLAuth = ReadAndValidateSQLConnectionSetting("MasterData.MSSQL.UseSQLAuthentication").ToLower();
            }
            catch (Exception ex)
            {
                //use ms windows authentication
                Trace.LogError(ex);
            }

            // A failed TryParse leaves useSQLAuth false, so an empty value or "yes" both select
            // Windows authentication.
            if (strUseSQLAuth == null || !bool.TryParse(strUseSQLAuth, out useSQLAuth))
            {
                Trace.LogError(new ConfigurationErrorsException("Not supported value provided for 'MasterData.MSSQL.UseSQLAuthentication' in Web.config! Supported values: true, false"));
                Trace.Log("Using Windows Authentication as fallback!");
            }

            //SQL Authentication
            string username = "";
            string password = "";
            // Credentials are read only for SQL authentication, so a Windows authentication setup
            // needs neither setting.
            if (useSQLAuth)
            {
                username = GetBase64StoredSettingValue("MasterData.MSSQL.SQLAuthentication.Username");
                password = GetBase64StoredSettingValue("MasterData.MSSQL.SQLAuthentication.Password");
            }
            var sqlAuthSubstring = $"user id={username};password={password}";

            //Windows Authentication
            var windowsAuthSubstring = "integrated security=True";

            // The metadata part names the three model resources, and the quoted inner string is
            // what SqlClient receives. For example, host "db01", database "Master" and Windows
            // authentication give "data source=db01;initial catalog=Master;integrated
            // security=True;…".
            return $@"metadata=res://*/MasterData.Model.MasterDataDB.csdl|res://*/MasterData.Model.MasterDataDB.ssdl|res://*/MasterData.Model.MasterDataDB.msl;provider=System.Data.SqlClient;provider connection string=""data source={host};initial catalog={dbName};{(useSQLAuth ? sqlAuthSubstring : windowsAuthSubstring)};MultipleActiveResultSets=True;App=EntityFramework""";
        }

        #region Helper Methods
        private string GetBase64StoredSettingValue(string settingName)
        {
            Trace.LogEnter(nameof(MasterDataConnectionManager), nameof(GetBase64StoredSettingValue));

            try
            {
                // Base64 that is not valid raises a FormatException, which is turned into a
                // ConfigurationErrorsException naming the setting. A missing setting's exception
                // comes from the reader and passes through the second catch unchanged after
                // logging.
                var bytes = Convert.FromBase64String(ReadAndValidateSQLConnectionSetting(settingName));
                return System.Text.Encoding.UTF8.GetString(bytes);
            }
            catch (FormatException)
            {
                var message = $"Invalid or missing value provided for '{settingName}' in Web.config!";
                Trace.LogError(message);
                throw new ConfigurationErrorsException(message);
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw;
            }
        }

        private string ReadAndValidateSQLConnectionSetting(string settingName)
        {
            Trace.LogEnter(nameof(MasterDataConnectionManager), nameof(ReadAndValidateSQLConnectionSetting), "settingName: {0}", settingName);
            if (string.IsNullOrWhiteSpace(settingName))
            {
                throw new ArgumentException("settingName cannot be empty or null!");
            }

            string configValue = null;

            configValue = ConfigurationManager.AppSettings[settingName];
            // Placeholder matching is exact and case-sensitive, and a whitespace-only value counts
            // as missing just like null.
            if (!string.IsNullOrWhiteSpace(configValue) && !placeholderValues.Contains(configValue))
            {
                return configValue;
            }

            //if setting is not found throw exception.
            var message = $"Invalid or missing value provided for '{settingName}' in Web.config!";
            Trace.LogError(message);
            throw new ConfigurationErrorsException(message);
        }
        #endregion
    }
}
