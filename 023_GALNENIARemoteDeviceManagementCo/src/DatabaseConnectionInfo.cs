using System;

namespace GALNENIA.RemoteDeviceManagement.Common
{
    /// <summary>
    /// Class for holding database connection parameters
    /// </summary>
    [Serializable()]
    public class DatabaseConnectionInfo
    {
        /// <summary>
        /// Servername
        /// </summary>
        public string ServerName;

        /// <summary>
        /// Database name
        /// </summary>
        public string DatabaseName;

        /// <summary>
        /// Are we using windows integrated authentication?
        /// </summary>
        public bool WindowsIntegratedAuthentication;

        /// <summary>
        /// Username to use in SQL authentication
        /// </summary>
        public string UserName;

        /// <summary>
        /// Corresponding password
        /// </summary>
        public string Password;

        /// <summary>
        /// Additional SQL Authentication parameters
        /// </summary>
        public string AdditionalSQLParameters;
    }
}
