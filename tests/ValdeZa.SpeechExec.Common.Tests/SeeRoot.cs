/*
 * The constructor writes system defaults with a license server name for the Author role and saves
 * them. It then hands the saved file to the helper, which derives the group definition in
 * SystemConfiguration. Last it writes a one-entry supported formats list and an empty dictation
 * property configuration. AddUserToNewGroup reads and rewrites that group file, so it relies on
 * the constructor having run first; for a subclass this always holds.
 */
using System.IO;
using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.Tests
{
    /// <summary>
    /// An SEE root folder as an Enterprise Manager sets it up, made with the program's own code: a
    /// system default settings file, the group definition created for it, the supported formats
    /// and the dictation property configuration.
    /// </summary>
    public class SeeRoot : TempFolder
    {
        /// <summary>
        /// These path properties are recomputed from Folder on every read; GroupFile and
        /// SystemDefaultsFile both sit inside SystemConfiguration.
        /// </summary>
        protected string SystemConfiguration { get { return Path.Combine(Folder, "SystemConfiguration"); } }
        protected string GroupFile { get { return Path.Combine(SystemConfiguration, "SpeechExecEnterprise.groups"); } }
        protected string SystemDefaultsFile { get { return Path.Combine(SystemConfiguration, "GALNENIA.SpeechExec.SystemDefaultSettings.xml"); } }

        protected SeeRoot()
        {
            Directory.CreateDirectory(SystemConfiguration);
            Directory.CreateDirectory(Path.Combine(Folder, "DictationProperties"));
            Directory.CreateDirectory(Path.Combine(Folder, "UserConfiguration"));

            // The defaults are written to sysdef.xml in the root, outside SystemConfiguration.
            // saveToFile must come before the helper call, because the helper is given only the
            // path.
            string sysFile = Path.Combine(Folder, "sysdef.xml");
            SysSettings sys = SysSettingsController.CreateNewSystemSettings(sysFile);
            sys.setItem(SettingIDs.Enterprise_LicenseServerName, "group-license-host", (int)enWorklistUserRoleEnum.Author);
            sys.saveToFile(sysFile);
            SEERootDirHelper.CreateGroupDefFileForSysDefFileIfValid(sysFile, SystemConfiguration);

            SupportedAudioFormats.writeToFile(Path.Combine(SystemConfiguration, "GALNENIA.SpeechExec.SupportedAudioFormats.xml"),
                new[] { SupportedAudioFormats.QUALITYPLAY });
            File.WriteAllText(Path.Combine(Folder, "DictationProperties", "GALNENIA.SpeechExec.DictationPropConfiguration.xml"), "<DictationPropConfiguration />");
        }

        /// <summary>
        /// Adds a group with its own copy of the system defaults and puts the user in it.
        /// </summary>
        protected void AddUserToNewGroup(string groupName, string userName, string licenseHost)
        {
            // The file is named after the group, so group Night gives
            // Night.GroupSystemDefaultSettings.xml. The group row stores that bare name, not the
            // full path.
            string fileName = groupName + ".GroupSystemDefaultSettings.xml";
            SysSettings sys = SysSettingsController.CreateNewSystemSettings(Path.Combine(SystemConfiguration, fileName));
            sys.setItem(SettingIDs.Enterprise_LicenseServerName, licenseHost, (int)enWorklistUserRoleEnum.Author);
            sys.saveToFile(Path.Combine(SystemConfiguration, fileName));

            DSGROUPSETT groups = new DSGROUPSETT();
            // The existing file is read first so that earlier groups and users are kept when it is
            // rewritten below.
            groups.ReadXml(GroupFile);
            // AddGROUPRow returns the new row, and its GRP_ID is what links the user row to the
            // group.
            DSGROUPSETT.GROUPRow group = groups.GROUP.AddGROUPRow(groupName, fileName, -1);
            DSGROUPSETT.USERRow user = groups.USER.NewUSERRow();
            user.USR_NAME = userName;
            user.USR_GRP_ID = group.GRP_ID;
            groups.USER.AddUSERRow(user);
            // The file is overwritten only after the user row is added, so the new group and its
            // member are saved together.
            using (var writer = new StreamWriter(GroupFile))
            {
                groups.WriteXml(writer);
            }
        }
    }
}
