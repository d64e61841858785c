/*
 * Reads login settings and Speech Service settings from the configuration kept under a root
 * folder. Login settings come from one groups file that all users share. Speech Service settings
 * come from the system default settings file that GroupSettingsManager resolves for a user and
 * role, read one setting at a time.
 */
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Enterprise.ServiceCommon.Data;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Shared;

namespace Enterprise.ServiceCommon.Authentication
{
    /// <summary>
    /// What a service reads of a user from the SEE root: the login settings of the group definition,
    /// the system settings file of the user's group and the user's Speech Service settings in it.
    /// </summary>
    public class SEERootSettingsRetriever
    {
        private readonly string _SEERoot;
        private readonly string _UserName;

        public SEERootSettingsRetriever(string seeRoot, string userName)
        {
            _SEERoot = seeRoot;
            _UserName = userName;
        }

        public LoginSettings GetLoginSettings()
        {
            ValdeZa.SpeechExec.Trace.LogEnter("SEERootSettingsRetriever", "GetLoginSettings", "userName: {0}", _UserName);

            var groups = new DSGROUPSETT();
            // The path is the root joined with SystemConfiguration and the groups file name, so
            // the root must be the folder that contains SystemConfiguration.
            groups.ReadXml(Path.Combine(_SEERoot, "SystemConfiguration", "SpeechExecEnterprise.groups"));
            return groups.GetLoginSettings();
        }

        /// <summary>
        /// The system default settings file of the group the user is in.
        /// </summary>
        public string GetGroupDefinitionFilePath(string userName, enWorklistUserRoleEnum role)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("SEERootSettingsRetriever", "GetGroupDefinitionFilePath", "userName: {0}, role: {1}", userName, role);

            // This uses the userName argument, not the one given to the constructor.
            return new GroupSettingsManager(_SEERoot, userName, role, false, false).SystemDefaultSettingsFile;
        }

        public SpeechServiceSettings GetSpeechServiceSettings(string userName, enWorklistUserRoleEnum role)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("SEERootSettingsRetriever", "GetSpeechServiceSettings", "userName: {0}, role: {1}", userName, role);

            string groupSettingsFile = GetGroupDefinitionFilePath(userName, role);
            // A missing or empty setting reads as ""; only the first value of a multi-valued
            // setting is used.
            string Read(SettingID id)
            {
                StringCollection value = SettingsXMLHelper.GetSettingValue(groupSettingsFile, id.ID, role);
                return value != null && value.Count > 0 ? value[0] : "";
            }
            // bool.TryParse accepts "true" or "false" in any case; "", "1" and "yes" all read as
            // false.
            bool IsTrue(SettingID id) => bool.TryParse(Read(id), out bool value) && value;

            // AllowedSRLanguageCodes is split on ';' with empty parts dropped: "en-US;;de-DE;"
            // gives two codes, and an empty setting gives an empty array, never null.
            return new SpeechServiceSettings
            {
                IsSpeechServiceEnabled = IsTrue(SettingIDs.Enterprise_IsSpeechServiceEnabled),
                SpeechServiceUrl = Read(SettingIDs.Enterprise_SpeechServiceUrl),
                IsTSEnabled = IsTrue(SettingIDs.Enterprise_IsSpeechServiceTSEnabled),
                IsMultiSpeakerTSEnabled = IsTrue(SettingIDs.Enterprise_IsSpeechServiceMultiSpeakerTSEnabled),
                IsSREnabled = IsTrue(SettingIDs.Enterprise_IsSpeechServiceSREnabled),
                AllowedSRLanguageCodes = Read(SettingIDs.Enterprise_SpeechServiceAllowedSRLanguageCodes).Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries)
            };
        }
    }
}
