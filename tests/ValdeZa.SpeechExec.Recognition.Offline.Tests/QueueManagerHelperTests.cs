using System.IO;
using DNSTools;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition;
using Xunit;

namespace ValdeZa.SpeechExec.Recognition.Offline.Tests
{
    /// <summary>
    /// The Dragon profile an author's dictation is recognized with: the author's first dictation source, unless the
    /// wave files source the program creates for DPM dictations has been added (039's RecordingSource.GALNENIA).
    /// </summary>
    public class QueueManagerHelperTests : DragonStandIn
    {
        [Fact]
        public void TheWaveFilesSourceCreatedForDictationsIsPreferred()
        {
            var helper = new QueueManagerHelper();
            DragonProfile profile = helper.GetDragonProfileForOfflineRecognition(UserName, null, "", RecordingSource.portable, false);
            Assert.Equal((int)DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, profile.DictationSource);

            SingletonManager.DragonWrapper.CreateWaveFilesDictationSource(Path.Combine(DragonStandInState.Current.DefaultSpeakerDirectory, UserName));
            SingletonManager.ResetManagers();
            profile = helper.GetDragonProfileForOfflineRecognition(UserName, null, "", RecordingSource.portable, false);

            Assert.Equal(DragonWrapper.SPEAKER_TYPE_WAV, profile.DictationSource);
            Assert.Equal(DragonWrapper.SPEAKER_TYPE_WAV, profile.OfflineDictationSource);
            Assert.Equal("General", profile.Topic);
        }
    }
}
