/*
 * Holds one installed app's package name, version code, version name and display name. All four
 * are set once by the constructor through private setters and read back through public getters.
 * Each read and each write passes through SDKLog, and the getters log any exception before
 * rethrowing it.
 */
using NLog;
using GALNENIA.SpeechAir.SDK;
using System;

namespace GALNENIA.SpeechAir.Common.Configuration
{
    internal class InstalledApp : IInstalledApp
    {
        //SA Logger
        static NLog.ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        /// <summary>
        /// Backing fields, assigned only through the private setters. No value is checked, so null
        /// strings are stored as given.
        /// </summary>
        string _PackageName;
        long _VersionCode;
        string _VersionName;
        string _DisplayName;

        public string PackageName
        {
            get
            {
                // The try/catch only logs and rethrows, which keeps the getter shape the same
                // across all four properties.
                try
                {
                    SDKLog.Enter(logger, "PackageName");
                    return _PackageName;
                }
                catch (Exception e)
                {
                    SDKLog.Exception(logger, e);
                    throw;
                }
            }
            // Private, so only the constructor can assign it and the object stays unchanged after
            // construction.
            private set
            {
                SDKLog.Enter(logger, "set_PackageName", value);
                _PackageName = value;
            }
        }

        /// <summary>
        /// The version code is a long, stored as given with no range check.
        /// </summary>
        public long VersionCode
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "VersionCode");
                    return _VersionCode;
                }
                catch (Exception e)
                {
                    SDKLog.Exception(logger, e);
                    throw;
                }
            }
            private set
            {
                SDKLog.Enter(logger, "set_VersionCode", value);
                _VersionCode = value;
            }
        }

        public string VersionName
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "VersionName");
                    return _VersionName;
                }
                catch (Exception e)
                {
                    SDKLog.Exception(logger, e);
                    throw;
                }
            }
            private set
            {
                SDKLog.Enter(logger, "set_VersionName", value);
                _VersionName = value;
            }
        }

        public string DisplayName
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "DisplayName");
                    return _DisplayName;
                }
                catch (Exception e)
                {
                    SDKLog.Exception(logger, e);
                    throw;
                }
            }
            private set
            {
                SDKLog.Enter(logger, "set_DisplayName", value);
                _DisplayName = value;
            }
        }

        /// <summary>
        /// Assigns through the setters rather than the fields, so each initial value is also
        /// logged.
        /// </summary>
        public InstalledApp(string packageName, long versionCode, string versionName, string displayName)
        {
            PackageName = packageName;
            VersionCode = versionCode;
            VersionName = versionName;
            DisplayName = displayName;
        }
    }
}
