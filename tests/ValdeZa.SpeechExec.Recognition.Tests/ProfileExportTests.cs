using System.IO;
using ValdeZa.SpeechExec.Recognition.Dragon.Exceptions.Roaming.Export;
using ValdeZa.SpeechExec.Recognition.Helpers;
using Xunit;

namespace ValdeZa.SpeechExec.Recognition.Tests
{
    /// <summary>
    /// Exporting a local profile to the roaming folder through its Incoming folder and lock file.
    /// </summary>
    public class ProfileExportTests : DragonStandIn
    {
        [Fact]
        public void ExportAProfileToTheRoamingFolder()
        {
            string roaming = Path.Combine(Root, "Roaming");
            Directory.CreateDirectory(roaming);
            DragonProfileExportManager export = SingletonManager.DragonProfileExportManager;
            export.RoamingPath = roaming;
            export.SelectedLocalUser = UserName;

            export.Export();

            Assert.True(File.Exists(Path.Combine(roaming, UserName, "speaker.ini")));
            // The Incoming staging folder with its lock file is gone after the move.
            Assert.False(Directory.Exists(Path.Combine(roaming, "Incoming", UserName)));
            Assert.False(export.IncomingLockState);
            Assert.Contains(UserName, export.RoamingUsers);

            // A second export under the same name needs a rename.
            var collision = Assert.Throws<RenameRequiredException>(() => export.Export());
            Assert.Equal(RenameRequirementReason.TargetProfileWithSameNameExists, collision.RenameRequirementReason);
        }
    }
}
