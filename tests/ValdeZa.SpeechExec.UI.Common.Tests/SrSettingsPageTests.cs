/*
 * Tests a recognition settings page hosted on a panel that joins it as SettingsPanel joins its
 * pages. PagePanel binds each control the page describes to its setting ID, gives the page the
 * panel's helper, and runs the page's transfers after the panel's own. The test creates a system
 * settings file and a user file with system defaults in a temp folder, loads the user settings,
 * and checks that both boxes start checked. It then unchecks one box, transfers back, saves, and
 * reloads the file to check both values.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR;
using Xunit;
using CommonUserSettings = ValdeZa.SpeechExec.Common.UserSettings.UserSettings;

namespace ValdeZa.SpeechExec.UI.Common.Tests
{
    /// <summary>
    /// A recognition page of the general settings dialog. SettingsPanel (a WPF host) can't be made under Mono; the
    /// page sits here on the panel base, joined as SettingsPanel joins its pages: each described control tied to its
    /// setting, the page's own transfers after the panel's.
    /// </summary>
    public class SrSettingsPageTests : IDisposable
    {
        /// <summary>
        /// getItem takes the role as an int, so the Author role is kept as a number.
        /// </summary>
        private const int Author = (int)enWorklistUserRoleEnum.Author;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "srpage-" + Guid.NewGuid().ToString("N"));

        public SrSettingsPageTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private sealed class PagePanel : TreeSettingsPanelBase
        {
            internal readonly SettingsPanelPageBase Page;

            public PagePanel(SettingsPanelPageBase page)
            {
                Page = page;
                page.Dock = DockStyle.Fill;
                // The page fills the client area of the base panel's panAll.
                panAll.ClientArea.Controls.Add(page);
            }

            protected override void setSettIDsToControls()
            {
                // The base bindings come first, then the page's own pairs through setSettIDToCtl.
                base.setSettIDsToControls();
                foreach (SettingControlDescription description in Page.GetSettingControlDescriptionList())
                {
                    setSettIDToCtl(description.SettingID, description.Control);
                }
                // The panel's own helper is passed, so the page's check relations go through the
                // same helper as the bound controls.
                Page.WatchCheckRelatedControls(_controlAccessHelper);
            }

            public override void transferSettingsToControls()
            {
                base.transferSettingsToControls();
                // The page's transfer runs after the base one, so the page's values are written
                // last.
                Page.TransferSettingsToControls();
            }

            public override void transferSettingsFromControls()
            {
                base.transferSettingsFromControls();
                Page.TransferSettingsFromControls();
            }
        }

        [Fact]
        public void TheSpeechMagicRecordingPageShowsTheUsersChoiceAndWritesTheChangedOneToTheUserFile()
        {
            string userFile = Path.Combine(_folder, "user.xml");
            // System settings are reinitialized from a file inside the temp folder, which Dispose
            // removes.
            SysSettingsController.Reinitialize(Path.Combine(_folder, "sys.xml"), false);
            // The user file starts with system defaults, and both boxes show checked for them
            // below.
            CommonUserSettings.createNewWithSystemDefaults(userFile, false, false, true);
            var settings = new CommonUserSettings(SysSettingsController.GetSystemSettings(true), enWorklistUserRoleEnum.Author);
            settings.initFromFile(userFile);

            using (var form = new Form())
            using (var panel = new PagePanel(new SrSpeechMagicRecordingSettingsPage(null)) { Dock = DockStyle.Fill })
            {
                form.Controls.Add(panel);
                form.Show();
                // The role and the settings object are set before transferSettingsToControls,
                // which reads from them.
                panel.UserRole = enWorklistUserRoleEnum.Author;
                panel.SettingsObject = settings;
                panel.transferSettingsToControls();
                var confirmFinish = (CheckBox)panel.Page.Controls.Find("chkConfirmDictationFinish", true).Single();
                var keepSoundFile = (CheckBox)panel.Page.Controls.Find("chkKeepSoundFileAndDocument", true).Single();
                Assert.True(confirmFinish.Checked);
                Assert.True(keepSoundFile.Checked);

                confirmFinish.Checked = false;
                // Only confirmFinish was changed; keepSoundFile goes back unchanged.
                panel.transferSettingsFromControls();
                settings.saveToFile(userFile);
            }

            var reloaded = new CommonUserSettings(SysSettingsController.GetSystemSettings(true), enWorklistUserRoleEnum.Author);
            reloaded.initFromFile(userFile);
            // Settings are stored as the lowercase strings "false" and "true".
            Assert.Equal("false", reloaded.getItem(SettingIDs.SR_SpeechMagic_AskForConfirmationAtFinish, Author).Value);
            Assert.Equal("true", reloaded.getItem(SettingIDs.SR_SpeechMagic_KeepSoundFileAndDocument, Author).Value);
        }
    }
}
