/*
 * Tests SettingsXMLHelper, which edits a saved system settings file directly as XML, on files
 * first written through SysSettings. Each test builds its file with CreateSystemSettingsFile in
 * its own TempFolder, so no file is shared between tests. ValidateXml runs after every change to
 * show the edit kept the file valid against its schema. The folder test also reloads the edited
 * file through SysSettingsController to show that the XML edits and the data set agree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;
using Xunit;
using FolderAttribute = ValdeZa.SpeechExec.Common.SystemSettings.SettingsXMLHelper.FolderAttribute;

namespace ValdeZa.SpeechExec.Common.Tests
{
    public class SettingsXmlHelperTests : TempFolder
    {
        /// <summary>
        /// Writes a system settings file in the test's folder with one known value, the license
        /// server name for the Author role, so later reads have something to compare with.
        /// </summary>
        private string CreateSystemSettingsFile()
        {
            string file = Path.Combine(Folder, "sys.xml");
            SysSettings sys = SysSettingsController.CreateNewSystemSettings(file);
            sys.setItem(SettingIDs.Enterprise_LicenseServerName, "xml-host", (int)enWorklistUserRoleEnum.Author);
            sys.saveToFile(file);
            return file;
        }

        [Fact]
        public void FoldersAreAddedChangedAndDeletedInPlace()
        {
            string file = CreateSystemSettingsFile();
            SettingsXMLHelper.ValidateXml(file);
            Assert.Equal(SettingsType.SYSTEM, SettingsXMLHelper.GetFileType(file));
            Assert.Equal("xml-host", SettingsXMLHelper.GetSettingValue(file, SettingIDs.Enterprise_LicenseServerName.ID, enWorklistUserRoleEnum.Author)[0]);

            // The folder is added to the Author role only. The Transcriptionist list is checked to
            // show that each role keeps its own folder list.
            var folder = new FolderItem("xmlfolder1", FolderType.AUTH_ARCHIVE_FOLDER, @"D:\Old", "Old archive", true, false, true);
            SettingsXMLHelper.AddFolder(file, folder, enWorklistUserRoleEnum.Author, false);
            SettingsXMLHelper.ValidateXml(file);
            Assert.Contains(SettingsXMLHelper.GetFolders(file, enWorklistUserRoleEnum.Author), f => f.ID == "xmlfolder1" && f.DisplayName == "Old archive");
            Assert.DoesNotContain(SettingsXMLHelper.GetFolders(file, enWorklistUserRoleEnum.Transcriptionist), f => f.ID == "xmlfolder1");

            // Attributes are keyed first by folder ID, then by attribute. SetFoldersAttributes
            // returns how many folders it changed, here the single one named.
            var attributes = new Dictionary<string, Dictionary<FolderAttribute, string>>
            {
                { "xmlfolder1", new Dictionary<FolderAttribute, string> { { FolderAttribute.DISPLAY_NAME, "New archive" }, { FolderAttribute.VISIBLE, "false" } } }
            };
            Assert.Equal(1, SettingsXMLHelper.SetFoldersAttributes(file, enWorklistUserRoleEnum.Author, attributes));
            SettingsXMLHelper.ValidateXml(file);
            FolderItem changed = SettingsXMLHelper.GetFolders(file, enWorklistUserRoleEnum.Author).Single(f => f.ID == "xmlfolder1");
            Assert.Equal("New archive", changed.DisplayName);
            Assert.False(changed.Visible);

            // The edited file still loads as a data set.
            SysSettings reloaded = SysSettingsController.CreateNewSystemSettings(file);
            Assert.Equal("New archive", reloaded.getFolderItem("xmlfolder1", (int)enWorklistUserRoleEnum.Author).DisplayName);

            // The first delete reports true. The second finds nothing to remove and reports false
            // rather than throwing.
            Assert.True(SettingsXMLHelper.DeleteFolder(file, enWorklistUserRoleEnum.Author, "xmlfolder1"));
            Assert.False(SettingsXMLHelper.DeleteFolder(file, enWorklistUserRoleEnum.Author, "xmlfolder1"));
            SettingsXMLHelper.ValidateXml(file);
            Assert.DoesNotContain(SettingsXMLHelper.GetFolders(file, enWorklistUserRoleEnum.Author), f => f.ID == "xmlfolder1");
        }

        [Fact]
        public void TheSelfTestPassesOnAFileOfThisDataSet()
        {
            // SelfTest passes on a freshly written file as long as it throws nothing.
            SettingsXMLHelper.SelfTest(CreateSystemSettingsFile());
        }

        [Fact]
        public void AnUnknownElementIsRejectedByBothValidators()
        {
            string file = CreateSystemSettingsFile();
            // Renaming the SETTINGSTYPE element makes the file invalid for both validators.
            // ValidateXml throws, validateFile returns false, and validateFileValRes reports a
            // line number above zero.
            File.WriteAllText(file, File.ReadAllText(file).Replace("<SETTINGSTYPE ", "<SETTINGSKIND "));

            Assert.Throws<ExSettingsXmlValidation>(() => SettingsXMLHelper.ValidateXml(file));
            Assert.False(SettingsValidator.validateFile(file));
            SettingsValidationResult result = SettingsValidator.validateFileValRes(file);
            Assert.False(result.IsValid);
            Assert.True(result.LineNumber > 0);
        }

        [Fact]
        public void OnlyTheTwoRolesOrBothCanBeAskedForASetting()
        {
            string file = CreateSystemSettingsFile();
            // A role of -1 asks for both roles and returns one value per role, two in all.
            // RESERVED_PlayerRecorder is neither of the two roles and throws ExInternalError.
            Assert.Equal(2, SettingsXMLHelper.GetSettingValue(file, SettingIDs.Enterprise_LicenseServerName.ID, (enWorklistUserRoleEnum)(-1)).Count);
            Assert.Throws<ExInternalError>(() => SettingsXMLHelper.GetSettingValue(file, SettingIDs.Enterprise_LicenseServerName.ID, enWorklistUserRoleEnum.RESERVED_PlayerRecorder));
        }
    }
}
