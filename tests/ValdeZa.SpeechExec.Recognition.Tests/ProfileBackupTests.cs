/*
 * Checks the backup that DragonProfileManager makes of the open profile before an adaptation. The
 * backup carries a placeholder file. While that file exists, a restore is needed and
 * RestoreCurrentProfile copies the backed-up profile back. Once the placeholder is deleted,
 * marking the adaptation as finished, a restore leaves the adapted files alone. A vocabulary file
 * in the General topic folder serves as the profile content the tests change and compare.
 */
using System.IO;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Dragon.Exceptions.Roaming.Export;
using ValdeZa.SpeechExec.Recognition.Helpers;
using Xunit;

namespace ValdeZa.SpeechExec.Recognition.Tests
{
    /// <summary>
    /// Backing up the used profile before an adaptation and restoring it when the adaptation did not finish.
    /// </summary>
    public class ProfileBackupTests : DragonStandIn
    {
        private string Vocabulary { get { return Path.Combine(UserPath, "General", "vocabulary.txt"); } }

        /// <summary>
        /// The backup folder is removed on its own before base.Dispose closes the user and deletes
        /// Root.
        /// </summary>
        public override void Dispose()
        {
            string backup = new ProfileBackupRestoreHelper().GetProfileBackupPath(UserName);
            if (Directory.Exists(backup))
            {
                Directory.Delete(backup, true);
            }
            base.Dispose();
        }

        [Fact]
        public void BackUpAndRestoreAProfile()
        {
            File.WriteAllText(Vocabulary, "fracture\n");
            OpenProfile();
            DragonProfileManager manager = SingletonManager.DragonProfileManager;

            manager.BackupCurrentProfile();
            var helper = new ProfileBackupRestoreHelper();
            // The placeholder written by the backup is what makes IsProfileRestoreNeeded true.
            Assert.True(helper.DoesAdaptationPlaceholderFileExistInBackupFolder(UserName));
            Assert.True(helper.IsProfileRestoreNeeded(UserName));

            // The adaptation broke the profile and did not finish: the backup comes back.
            File.WriteAllText(Vocabulary, "garbage\n");
            manager.RestoreCurrentProfile();

            // The restore brings back the content saved at backup time and clears the need for a
            // restore. The used profile stays the same user.
            Assert.Equal("fracture\n", File.ReadAllText(Vocabulary));
            Assert.False(helper.IsProfileRestoreNeeded(UserName));
            Assert.Equal(UserName, SingletonManager.DragonWrapper.UsedDragonProfile.UserName);
        }

        [Fact]
        public void AFinishedAdaptationNeedsNoRestore()
        {
            OpenProfile();
            DragonProfileManager manager = SingletonManager.DragonProfileManager;
            manager.BackupCurrentProfile();
            File.WriteAllText(Vocabulary, "adapted\n");

            // With the placeholder gone, the restore that follows must not overwrite the adapted
            // vocabulary.
            manager.DeleteAdaptationPlaceholderFileFromCurrentProfileBackup();
            manager.RestoreCurrentProfile();

            Assert.Equal("adapted\n", File.ReadAllText(Vocabulary));
        }
    }
}
