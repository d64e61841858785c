/*
 * Holds the identity of one installed app (its package name, numeric version code, version name
 * and display name) as values fixed at construction, since the setters are private and only the
 * constructor calls them. Each property read and each constructor assignment is logged on entry.
 */
using System;

namespace GALNENIA.SpeechAir.Common.Configuration
{
    internal class InstalledApp : SDK.IInstalledApp
    {
        private static NLog.ILogger logger = SDKLog.Factory.GetCurrentClassLogger();
        private string _PackageName;
        private long _VersionCode;
        private string _VersionName;
        private string _DisplayName;
        public string PackageName { get { try { SDKLog.Enter(logger, "PackageName"); return _PackageName; } catch (Exception e) { SDKLog.Exception(logger, e); throw; } } private set { SDKLog.Enter(logger, "set_PackageName", null, value); _PackageName = value; } }
        public long VersionCode { get { try { SDKLog.Enter(logger, "VersionCode"); return _VersionCode; } catch (Exception e) { SDKLog.Exception(logger, e); throw; } } private set { SDKLog.Enter(logger, "set_VersionCode", null, value); _VersionCode = value; } }
        public string VersionName { get { try { SDKLog.Enter(logger, "VersionName"); return _VersionName; } catch (Exception e) { SDKLog.Exception(logger, e); throw; } } private set { SDKLog.Enter(logger, "set_VersionName", null, value); _VersionName = value; } }
        public string DisplayName { get { try { SDKLog.Enter(logger, "DisplayName"); return _DisplayName; } catch (Exception e) { SDKLog.Exception(logger, e); throw; } } private set { SDKLog.Enter(logger, "set_DisplayName", null, value); _DisplayName = value; } }
        /// <summary>
        /// Assigns through the private setters rather than the fields so each value is logged; no
        /// argument is checked, so null strings are stored as given.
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
