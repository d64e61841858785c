/*
 * Reads and writes string values under fixed keys in the HKEY_LOCAL_MACHINE registry hive: the
 * enterprise manager root key, a workflow-manager key and DPM_CONNECT_KEY. Every reader opens its
 * key, fetches one value, closes the key in a finally block and turns any failure into an empty
 * string, so callers only need to check for empty. The writer compares the current value read-only
 * first. It opens or creates the key for writing only when that value differs or could not be
 * read.
 */
using System;
using Microsoft.Win32;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Enterprise.EMCommon.Manager
{
    /// <summary>
    /// Summary description for EMRegistryManager.
    /// </summary>
    /// 
    public class EMRegistryManager
    {
        #region Private Members

        private const string LAN_DOCKING_STATION_FILENAME = "Administration Tool - LAN Docking Station.exe";
        private const string LAN_DOCKING_STATION_REGISTRY_KEY_PATH = @"Installer\Assemblies\";
        private const string LAN_DOCKING_STATION_REGISTRY_KEY_FOLDER_SEPARATOR = "|";
        private const string LAN_DOCKING_STATION_FILE_FOLDER_SEPARATOR = @"\\";
        private const string DPM_CONNECT_KEY = @"SOFTWARE\Zentevik Speech\DPM Connect\Administrator\";
        private const string DPM_CONNECT_LOCATION = @"Location";
        private const string ENTERPRISE_MANAGER_ROOT_KEY = @"SOFTWARE\Zentevik Speech\SpeechExec\EnterpriseManager\";
        private const string WORKFLOW_MANAGER_ROOT_KEY = @"SOFTWARE\Zentevik Speech\SpeechExec\WorkflowManager\";
        private const string WORKFLOW_MANAGER_FILENAME = "GALNENIA.SpeechExec.WorkflowManager.exe";
        private const string WORKFLOW_MANAGER_PATH_KEY = @"Path";
        private const string WORKFLOW_MANAGER_FILE_FOLDER_SEPARATOR = @"\\";

        #endregion

        #region Constructor

        public EMRegistryManager()
        {
            Trace.LogEnter("EMRegistryManager", "EMRegistryManager");
        }

        #endregion

        #region PUBLIC METHODS

		public static string GetSEERootDirPath()
        {
            Trace.LogEnter("EMRegistryManager", "GetSEERootDirPath");
            return GetRegistryValueFromEntManRootKey("SEE_Root");
        }

		/// <summary>
		/// A missing key makes OpenSubKey return null, and the resulting NullReferenceException is
		/// caught. So a missing key and a missing value both give the empty string, since
		/// Convert.ToString also turns a null value into the empty string. Non-string values come
		/// back in their ToString form.
		/// </summary>
		internal static string GetRegistryValueFromEntManRootKey(string regKey)
        {
            Trace.LogEnter("EMRegistryManager", "GetRegistryValueFromEntManRootKey", "{0}", new object[] { regKey });
            string outValue = "";

            RegistryKey registryKey = null;
            try
            {
                registryKey = Registry.LocalMachine.OpenSubKey(ENTERPRISE_MANAGER_ROOT_KEY);
                outValue = Convert.ToString(registryKey.GetValue(regKey));
            }
            catch
            {
                outValue = "";
            }
            finally
            {
                if (registryKey != null)
                {
                    registryKey.Close();
                }
            }

            return outValue;
        }


        /// <summary>
        /// Returns SetRegistryValueInEntManRootKey's result: true if the value already matched or
        /// was written.
        /// </summary>
        public static bool SetSEERootDirPath(string value)
        {
            Trace.LogEnter("EMRegistryManager", "SetSEERootDirPath", "{0}", new object[] { value });
            return SetRegistryValueInEntManRootKey("SEE_Root", value);
        }

        internal static bool SetRegistryValueInEntManRootKey(string regKey, string value)
        {
            Trace.LogEnter("EMRegistryManager", "SetRegistryValueInEntManRootKey", "{0}, {1}", new object[] { regKey, value });
            RegistryKey registryKey = null;
            try
            {
                registryKey = Registry.LocalMachine.OpenSubKey(ENTERPRISE_MANAGER_ROOT_KEY, false);
                if (registryKey != null)
                {
                    string currentValue = registryKey.GetValue(regKey) as string;
                    // A match that ignores letter case counts as already set: 'C:\Root' against
                    // 'c:\root' returns true without any write, so no write access is needed.
                    // String.Compare also treats two nulls as equal.
                    if (String.Compare(currentValue, value, true) == 0)
                    {
                        return true;
                    }
                }
            }
            catch
            {}
            bool bDoCreate = false;
            registryKey = null;
            try
            {
                // Write access is requested separately. If the key cannot be opened writable,
                // CreateSubKey is tried next, which opens the key if it exists or creates it.
                registryKey = Registry.LocalMachine.OpenSubKey(ENTERPRISE_MANAGER_ROOT_KEY, true);
                if (registryKey != null)
                {
                    bDoCreate = true;
                }
            }
            catch { }

            if (!bDoCreate)
            {
                try
                {
                    registryKey = Registry.LocalMachine.CreateSubKey(ENTERPRISE_MANAGER_ROOT_KEY);
                }
                catch { }
            }

            // False when neither attempt produced a key.
            if (registryKey == null)
            {
                return false;
            }
            bool bReturn = false;
            try
            {
                // A string passed to SetValue is stored as a REG_SZ value; a failure is logged and
                // gives false.
                registryKey.SetValue(regKey, value);
                bReturn = true;
            }
            catch (Exception ex)
            {
                Trace.LogError(string.Format("EMRegistryManager.SetRegistryValueInEntManRootKey() - could not set registry value. RegistryKey: {0}, Value: {1}. Exception: " + ex, regKey, value));
            }
            finally
            {
                if (registryKey != null)
                {
                    registryKey.Close();
                }
            }

            return bReturn;
        }

        public static string GetWorkflowManagerFilePath()
        {
            Trace.LogEnter("EMRegistryManager", "GetWorkflowManagerFilePath");
            
            string outValue = "";

            RegistryKey registryKey = null;
            try
            {
                registryKey = Registry.LocalMachine.OpenSubKey(WORKFLOW_MANAGER_ROOT_KEY);
                outValue = Convert.ToString(registryKey.GetValue(WORKFLOW_MANAGER_PATH_KEY));
            }
            catch
            {
                outValue = "";
            }
            finally
            {
                if (registryKey != null)
                {
                    registryKey.Close();
                }
            }

            // A stored Path of 'C:\WF' becomes 'C:\WF' followed by
            // WORKFLOW_MANAGER_FILE_FOLDER_SEPARATOR, which is two backslashes, and
            // WORKFLOW_MANAGER_FILENAME. An empty or missing Path stays empty, with nothing added.
            if(outValue != "")
	            outValue += WORKFLOW_MANAGER_FILE_FOLDER_SEPARATOR + WORKFLOW_MANAGER_FILENAME;

            return outValue;
        }
        
        /// <summary>
        /// Returns the stored Location value unchanged, with no file name added. The null check
        /// means a missing key returns the empty string without reaching the catch.
        /// </summary>
        public static string GetDPMConnectFilePath()
        {
            Trace.LogEnter("EMRegistryManager", "GetDPMConnectFilePath");
            string outValue = "";

            RegistryKey registryKey = null;
            try
            {
                registryKey = Registry.LocalMachine.OpenSubKey(DPM_CONNECT_KEY);
                if (registryKey != null)
                {
                    outValue = Convert.ToString(registryKey.GetValue(DPM_CONNECT_LOCATION));
                }
            }
            catch
            {
                outValue = "";
            }
            finally
            {
                if (registryKey != null)
                {
                    registryKey.Close();
                }
            }

            return outValue;
        }

        #endregion
    }
}
