using System.IO;
using System.Linq;
using DNSTools;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using Xunit;

namespace ValdeZa.SpeechExec.Recognition.Tests
{
    /// <summary>
    /// Dragon user profiles: list them with their topics and dictation sources, add a dictation source, open and close.
    /// </summary>
    public class DragonProfileTests : DragonStandIn
    {
        [Fact]
        public void ListCreateOpenAndCloseAProfile()
        {
            DragonProfileManager manager = SingletonManager.DragonProfileManager;
            DragonWrapper wrapper = SingletonManager.DragonWrapper;

            // Single fails the test if the generated user is missing or listed twice.
            DragonUser user = manager.GetUsers("").Single(x => x.Name == UserName);
            Assert.Equal(new[] { "General" }, manager.GetTopicsByUser("", UserName).Select(x => x.Name));
            // The base constructor creates the speaker with just the microphone source, so that is
            // the only one listed.
            Assert.Equal(new[] { (int)DgnDictationSourceConstants.DGNDICTSRCMICROPHONE }, manager.GetSourcesByUser("", UserName).Select(x => x.DictationSourceId));

            // The "wave files" source the program creates for recognizing recorded dictations.
            wrapper.CreateWaveFilesDictationSource(UserPath);
            Assert.Contains((int)DgnDictationSourceConstants.dgndsrcWaveFile, wrapper.GetSourcesByUser("", UserName).Select(x => x.DictationSourceId));

            // OpenProfile returns the same singleton wrapper after opening the base class's
            // Profile.
            wrapper = OpenProfile();
            Assert.True(wrapper.IsProfileOpen);
            // Right after opening, the selected profile and the open one agree, so no change is
            // reported.
            Assert.False(wrapper.IsUsedDragonProfileChanged);
            Assert.Equal(UserName, wrapper.ActualDragonProfile.UserName);
            Assert.Equal("General", wrapper.ActualDragonProfile.Topic);

            // After closing with true, the profile folder's speaker.ini holds version=1 and the
            // wrapper no longer has a selected profile.
            wrapper.CloseUser(true);
            Assert.False(wrapper.IsProfileOpen);
            Assert.Null(wrapper.UsedDragonProfile);
            Assert.Contains("version=1", File.ReadAllText(Path.Combine(UserPath, "speaker.ini")));
        }

        [Fact]
        public void AProfileThatDoesNotExistCannotBeOpened()
        {
            DragonWrapper wrapper = SingletonManager.DragonWrapper;
            wrapper.UsedDragonProfile = new DragonProfile("nobody", "General", (int)DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, 0, "");

            // The check tries to open the selected user. For an unknown user it throws and leaves
            // nothing open.
            Assert.Throws<DragonUserOpenException>(() => wrapper.CheckDragonProfileChanged());
            Assert.False(wrapper.IsProfileOpen);
        }

        [Fact]
        public void AProfileIsOnlyReopenedWhenTheSelectionChanged()
        {
            DragonWrapper wrapper = OpenProfile();
            // Adds the microphone source again to the already existing General topic, then checks
            // that DoesProfileExist tells the existing topic apart from a Medical topic that was
            // never created.
            SingletonManager.DragonProfileManager.AddUserTopicSource("", UserName, "General", (int)DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, (int)DgnDictationSourceConstants.DGNDICTSRCMICROPHONE);

            Assert.True(SingletonManager.DragonProfileManager.DoesProfileExist(UserName, "General", (int)DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, ""));
            Assert.False(SingletonManager.DragonProfileManager.DoesProfileExist(UserName, "Medical", (int)DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, ""));

            wrapper.UsedDragonProfile = new DragonProfile(UserName, "Medical", (int)DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, 0, "");
            // Only the topic differs from the open profile, and that alone counts as a change. No
            // reopen happens here.
            Assert.True(wrapper.IsUsedDragonProfileChanged);
        }
    }
}
