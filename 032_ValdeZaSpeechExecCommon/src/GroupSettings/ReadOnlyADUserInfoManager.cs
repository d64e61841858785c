using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;

using Newtonsoft.Json;

using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Common.GroupSettings
{
    /// <summary>
    /// Class that maintains a read-only, static list of AD users and provides different mechanisms to access an AD user, idenitifed by username
    /// </summary>
    public class ReadOnlyADUserInfoManager
    {
        private static ReadOnlyADUserInfoManager _instance;

        #region Protected members

        protected string _ADUserInfoFilePath;

        protected Dictionary<string, ADUserInfoJson> _ADUsers;

        #endregion

        #region Public methods and properties

        /// <summary>
        /// [ReadOnlyADUserInfoManager Constructor]
        /// Protected constructor of the one-time instantiated class (Singleton pattern). Loads the Json file data into an object of ADUserInfoFileJson class (which is mapped directly to an AD user file's Json format specifically).
        /// Stores the entire data in a dictionary of ADUserInfoJson class objects.
        /// </summary>
        /// <param name="adUserInfoFilePath">[Required][string]Full path of the file containing the Json data</param>
        protected ReadOnlyADUserInfoManager(string adUserInfoFilePath)
        {
            Trace.LogEnter("ReadOnlyADUserInfoManager", "ReadOnlyADUserInfoManager", "{0}", adUserInfoFilePath);
            _ADUserInfoFilePath = adUserInfoFilePath;
            // Starts empty, so a missing or unreadable file leaves the manager working but with no
            // users.
            _ADUsers = new Dictionary<string, ADUserInfoJson>();
            LoadADUserInfoToMemory();
        }

        /// <summary>
        /// Instantiate/Initialize the single instance of this class at runtime
        /// </summary>
        /// <param name="adUserInfoFilePath">[Required][string] Full path of the file containing the Json data</param>
        public static void Initialize(string adUserInfoFilePath)
        {
            Trace.LogEnter("ReadOnlyADUserInfoManager", "Initialize", "{0}", adUserInfoFilePath);
            // Each call replaces the earlier instance without clearing it.
            _instance = new ReadOnlyADUserInfoManager(adUserInfoFilePath);
        }

        /// <summary>
        /// [Deinitialize]
        /// Clear the static variable
        /// </summary>
        public static void Deinitialize()
        {
            Trace.LogEnter("ReadOnlyADUserInfoManager", "Deinitialize");
            if (_instance != null)
            {
                _instance.DeinitializeInstance();
                _instance = null;
            }
        }

        /// <summary>
        /// [GetUserInfoByUserName]
        /// Retrieve the AD user info object corresponding the for user with userName
        /// </summary>
        /// <param name="userName">[Required][string]Name of the user whick needs to be looked up</param>
        /// <returns>[ADUserInfoJson] The class object containing complete AD user info for the specified user</returns>
        public ADUserInfoJson GetUserInfoByUserName(string userName)
        {
            Trace.LogEnter("ReadOnlyADUserInfoManager", "GetUserInfoByUserName");

            // Lookup is case-sensitive and throws on a null userName. After Deinitialize, _ADUsers
            // is null and this call would throw, although the instance is only reachable through
            // I, which throws first.
            if (!_ADUsers.ContainsKey(userName))
            {
                return null;
            }

            return _ADUsers[userName];
        }

        /// <summary>
        /// [Get] Returns instance of the ReadOnlyADUserInfoManager
        /// </summary>
        public static ReadOnlyADUserInfoManager I
        {
            get
            {
                if (_instance == null)
                {
                    // Access before Initialize, or after Deinitialize, fails here instead of
                    // returning null.
                    throw new Exception("Call ReadOnlyADUserInfoManager.Initialize(...) method before using the class!");
                }

                return _instance;
            }
        }

        #endregion

        #region Protected utility methods

        /// <summary>
        /// [DeinitializeInstance]
        /// Clear memory points at the time of de-initializing the object
        /// </summary>
        protected void DeinitializeInstance()
        {
            Trace.LogEnter("ReadOnlyADUserInfoManager", "DeinitializeInstance");
            if (_ADUsers != null)
            {
                _ADUsers.Clear();
                _ADUsers = null;
            }
        }

        /// <summary>
        /// [LoadADUserInfoToMemory]
        /// Function to de-serialize the Json object and store them in a memory dictionary
        /// </summary>
        protected void LoadADUserInfoToMemory()
        {
            Trace.LogEnter("ReadOnlyADUserInfoManager", "LoadADUserInfoToMemory");
            try
            {
                // A missing file is not an error: the dictionary stays empty and nothing is
                // logged.
                if (!DirectoryHelper.CommonFastFileExists(_ADUserInfoFilePath, FileExistsCheckMethod.FileExists))
                {
                    return;
                }

                ADUserInfoFileJson DeserializedadUserInfoFileJsonData = JsonConvert.DeserializeObject<ADUserInfoFileJson>(File.ReadAllText(_ADUserInfoFilePath));

                // ToDictionary throws on duplicate or null login names and on a missing user
                // array. The catch then logs it, and the empty dictionary from the constructor is
                // kept.
                _ADUsers = DeserializedadUserInfoFileJsonData.ActiveDirectoryUsers.ToDictionary(adUI => adUI.ADLoginName);

            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so Initialize never fails because of the file's
                // content.
                Trace.LogErrorC("Loading users from the ADUserInfo file " + _ADUserInfoFilePath + " has failed.", null, "LoadADUserInfoToMemory");
                Trace.LogErrorC(ex, "LoadADUserInfoToMemory");
            }
        }

        #endregion
    }
}
