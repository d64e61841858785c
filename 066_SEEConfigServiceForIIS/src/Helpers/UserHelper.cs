/*
 * Does the file work behind the user endpoints. SetupGroupSettingsManager must run first: it sets
 * the app type and registry settings for the role and returns the GroupSettingsManager whose paths
 * the other methods use, and CreateNewSystemSettingsInstance reads that app type.
 * ZipNeededSEERootFiles checks that the user's central config exists and has roles created. It
 * then writes a version block and a zip of group, system and user files into one in-memory stream
 * for download. SynchronizeToRemote writes the upload to a temp file, lets UserConfigHelper merge
 * it into the user's central config, and deletes the temp file whatever happens.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using SEEConfigServiceForIIS.Enums;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.UserSettings;
using ICSharpCode.SharpZipLib.Zip;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.GroupSettings;

namespace SEEConfigServiceForIIS.Helpers
{
    public class UserHelper
    {
        public HttpResponseMessage SynchronizeToRemote(int userRole, string userName, string seeRootDir, GroupSettingsManager groupSettingsManager, Stream requestStream)
        {
            Trace.LogEnter("UserHelper","SynchronizeToRemote");

            var ret = false;
            // A user without a central XML file named after the account gets 410 before any temp
            // file is written.
            if (!File.Exists(Path.Combine(groupSettingsManager.CentralUserConfigDirectoryPath, userName + ".xml")))
            {
                return new HttpResponseMessage(HttpStatusCode.Gone) { ReasonPhrase = Properties.Resources.UserNotBelongToGroupReason };
            }

            SpeechExecEnvironment sExecEnv = new SpeechExecEnvironment(
                groupSettingsManager.SystemDefaultSettingsFile,
                groupSettingsManager.DictPropConfigFile,
                groupSettingsManager.SupportedAudioFormatsFile,
                groupSettingsManager.CentralUserConfigDirectoryPath,
                userName,
                "");
            var dataFilePath = new DirectoryHelper().WriteTextToTempFile(userName, requestStream);
            SysSettings newSystemSettingsInstance = CreateNewSystemSettingsInstance(groupSettingsManager.SystemDefaultSettingsFile);
            // The finally deletes the temp file even when synchronization throws; that exception
            // still propagates and UserController turns it into a 500.
            try
            {
                var userConfigHelper = new UserConfigHelper(seeRootDir, sExecEnv, dataFilePath, (enWorklistUserRoleEnum)userRole, newSystemSettingsInstance);
                ret = userConfigHelper.SynchronizeToRemoteUserConfigFile();
            }
            finally
            {
                ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.deleteFile(dataFilePath);
            }

            // A false result from the synchronizer becomes 500 with a reason text; only true gives
            // 200 with no body.
            if (!ret)
            {
                return new HttpResponseMessage(HttpStatusCode.InternalServerError) { ReasonPhrase = Properties.Resources.InternalServerErrorReason };
            }

            return new HttpResponseMessage(HttpStatusCode.OK);
        }

        public HttpResponseMessage ZipNeededSEERootFiles(int userRole, string userName, GroupSettingsManager groupSettingsManager)
        {
            Trace.LogEnter("UserHelper", "ZipNeededSEERootFiles", "userRole: {0}", userRole);

            string userConfigFile = Path.Combine(groupSettingsManager.CentralUserConfigDirectoryPath, userName + ".xml");

            SettingItemBase objRolesCreated = null;

            var newSystemSettingsInstance = CreateNewSystemSettingsInstance(groupSettingsManager.SystemDefaultSettingsFile);
            // The settings are loaded from the user's path before the existence check below, so
            // this call runs even when the file is missing.
            UserSettings coUserSettings = new UserSettings(true, (enWorklistUserRoleEnum)userRole, false, false, newSystemSettingsInstance);
            coUserSettings.initFromFile(userConfigFile, false, false, newSystemSettingsInstance, false);
            objRolesCreated = coUserSettings.getItem(SettingIDs.User_RolesCreated, userRole);

            // Any of three cases gives 410: no file, no RolesCreated item for this role, or an
            // item whose value compares equal to "false".
            if (!File.Exists(userConfigFile) || objRolesCreated == null || StringHelper.compare(objRolesCreated.Value, "false", true))
            {
                return new HttpResponseMessage(HttpStatusCode.Gone) { ReasonPhrase = Properties.Resources.UserNotBelongToGroupReason };
            }

            // The version data goes in before the zip, so the body is that block followed by the
            // archive, and a reader must consume the block first.
            MemoryStreamWrapper memoryStreamWrapper = new MemoryStreamWrapper();
            var seeConfigServerVersionData = ConfigServerVersionValidator.GetVersionData();
            memoryStreamWrapper.Write(seeConfigServerVersionData, 0, seeConfigServerVersionData.Length);
            using (ZipOutputStream zipOutputStream = new ZipOutputStream(memoryStreamWrapper.MemoryStream))
            {
                // Stops disposal of the zip stream from closing the memory stream, which must stay
                // open to become the response content.
                zipOutputStream.IsStreamOwner = false;
                zipOutputStream.SetLevel(3);
                AddFileToZip(zipOutputStream, groupSettingsManager.DictPropConfigFile, Path.Combine("DictationProperties", @"GALNENIA.SpeechExec.DictationPropConfiguration.xml"));
                AddFileToZip(zipOutputStream, groupSettingsManager.MasterDataAssignmentsFile, Path.Combine("DictationProperties", "MasterDataAssociations.xml"));
                AddFileToZip(zipOutputStream, groupSettingsManager.SupportedAudioFormatsFile, Path.Combine("SystemConfiguration", @"GALNENIA.SpeechExec.SupportedAudioFormats.xml"));
                // A system settings file with the standard name is packed once. Any other name is
                // packed under its own name, and the standard file from the same directory is
                // added too: Custom.xml in directory D yields SystemConfiguration/Custom.xml plus
                // SystemConfiguration/GALNENIA.SpeechExec.SystemDefaultSettings.xml read from D.
                if (StringHelper.compare(Path.GetFileName(groupSettingsManager.SystemDefaultSettingsFile), "GALNENIA.SpeechExec.SystemDefaultSettings.xml", true))
                {
                    AddFileToZip(zipOutputStream, groupSettingsManager.SystemDefaultSettingsFile, Path.Combine("SystemConfiguration", "GALNENIA.SpeechExec.SystemDefaultSettings.xml"));
                }
                else
                {
                    AddFileToZip(zipOutputStream, groupSettingsManager.SystemDefaultSettingsFile, Path.Combine("SystemConfiguration", Path.GetFileName(groupSettingsManager.SystemDefaultSettingsFile)));
                    var fileInSEERoot = Path.Combine(Path.GetDirectoryName(groupSettingsManager.SystemDefaultSettingsFile), "GALNENIA.SpeechExec.SystemDefaultSettings.xml");
                    AddFileToZip(zipOutputStream, fileInSEERoot, Path.Combine("SystemConfiguration", "GALNENIA.SpeechExec.SystemDefaultSettings.xml"));
                }
                AddFileToZip(zipOutputStream, groupSettingsManager.GroupDefinitionFile, Path.Combine("SystemConfiguration", @"SpeechExecEnterprise.groups"));
                var configRootFile = Path.Combine(Path.GetDirectoryName(groupSettingsManager.SystemDefaultSettingsFile), "SpeechExecEnterpriseConfigurationRoot.settings");
                AddFileToZip(zipOutputStream, configRootFile, Path.Combine("SystemConfiguration", "SpeechExecEnterpriseConfigurationRoot.settings"));

                AddFileToZip(zipOutputStream, groupSettingsManager.UserRelationshipFile, Path.Combine("SystemConfiguration", "UserRelationships"));
                AddFileToZip(zipOutputStream, userConfigFile, Path.Combine("UserConfiguration", userName + ".xml"));

                // Finish writes the archive's closing directory; it must come before the rewind
                // below so the stream holds a complete zip.
                zipOutputStream.Finish();
            }
            // Rewinds so StreamContent sends from the first byte, version block included.
            memoryStreamWrapper.Seek(0, SeekOrigin.Begin);

            var result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(memoryStreamWrapper.MemoryStream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/seconfig");
            // The length counts the version block plus the archive.
            result.Content.Headers.ContentLength = memoryStreamWrapper.Length;
            return result;
        }

        private void AddFileToZip(ZipOutputStream zipStream, string fileToAdd, string fileNameInZip)
        {
            Trace.LogEnter("UserHelper", "AddFileToZip", "fileToAdd: {0}, fileNameInZip: {1}", fileToAdd, fileNameInZip);
            // Any failure, such as a missing file, is logged and the entry skipped, so the package
            // can lack files while the response is still 200.
            try
            {
                using (FileStream fileStream = File.OpenRead(fileToAdd))
                {
                    // The whole file is buffered in memory, and the entry size is set from it
                    // before writing.
                    byte[] buffer = new byte[fileStream.Length];
                    fileStream.Read(buffer, 0, buffer.Length);

                    ZipEntry entry = new ZipEntry(fileNameInZip)
                    {
                        Size = buffer.Length
                    };
                    zipStream.PutNextEntry(entry);
                    zipStream.Write(buffer, 0, buffer.Length);
                    zipStream.CloseEntry();
                    zipStream.Flush();
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        private SysSettings CreateNewSystemSettingsInstance(string systemDefaultSettingsFile)
        {
            DetermineSettFileRetVal ret = new DetermineSettFileRetVal();
            // When the app type is both enterprise and admin, the file is not assigned here; if
            // SysSettFile is then null or empty the method returns null, which callers pass
            // straight to UserSettings or UserConfigHelper.
            if (!AppType.I.IsEnterprise || !AppType.I.IsAdmin)
            {
                // standalone, user application only
                ret.SysSettFile = systemDefaultSettingsFile;
            }

            if (ret.SysSettFile == null || ret.SysSettFile == "")
            {
                return null;
            }

            return SysSettingsController.CreateNewSystemSettings(ret.SysSettFile, ret.Saveable);
        }

        public GroupSettingsManager SetupGroupSettingsManager(int userRole, string userName, string seeRootDir)
        {
            Trace.LogEnter("UserHelper", "SetupGroupSettingsManager",
                "userRole: {0}, userName: {1}, seeRootDir: {2}", userRole, userName, seeRootDir);

            enWorklistUserRoleEnum se_userrole = (enWorklistUserRoleEnum)userRole;

            // Only the Author role counts as worklist; every other role value passes false.
            bool isWorklist = (se_userrole == enWorklistUserRoleEnum.Author);
            // These calls set state on AppType.I and CommonRegistrySettings rather than on this
            // helper, and CreateNewSystemSettingsInstance later reads AppType.I, so this setup
            // must run before the zip or synchronize call.
            AppType.I.SetAppTypeAndRoleForCommon(ValdeZa.SpeechExec.Common.Enums.WorklistAppType.PRO, isWorklist, true, false);

            CommonRegistrySettings.initialize(false, ValdeZa.SpeechExec.Common.Enums.WorklistAppType.PRO, se_userrole, true, ValdeZa.SpeechExec.Common.Enums.ManagerAppType.NONE);
            return new GroupSettingsManager(seeRootDir, userName, se_userrole, false, false);
        }
    }
}
