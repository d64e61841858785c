using System.Drawing;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Enums;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Models;
using ValdeZa.SpeechExec.Worklist.Helpers;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// View model of the online (Dragon) recognition window, over 055's OnlineRecognizerModel: the Dragon profile,
    /// the e-mail choice, the document's recording colour and autosave, and the extraction of a recognized dictation.
    /// </summary>
    public class OnlineViewModel
    {
        /// <summary>The Dragon profile the recognition opens.</summary>
        public DragonProfile CurrentProfile { get; set; }

        /// <summary>How the recognized document is e-mailed.</summary>
        public EmailDocumentOption EmailOption { get; set; } = EmailDocumentOption.AlwaysAsk;

        /// <summary>Background of the document while recording.</summary>
        public Color RtfRecordingBackColor { get; set; }

        public bool IsAutoSaveEnabled { get; set; }

        /// <summary>
        /// Makes the current profile the one the Dragon engine opens; offline, with the profile's offline dictation
        /// source.
        /// </summary>
        public void OpenUser(RecognitionHelper.InitializingFor initializingFor)
        {
            Trace.LogEnter("OnlineViewModel", "OpenUser", "{0}", initializingFor);

            DragonProfile profile = CurrentProfile;
            if (initializingFor == RecognitionHelper.InitializingFor.Offline)
            {
                profile = new DragonProfile(profile.UserName, profile.Topic, profile.OfflineDictationSource, profile.OfflineDictationSource, profile.RoamingFolderPath);
            }
            SingletonManager.DragonWrapper.UsedDragonProfile = profile;
        }

        /// <summary>Writes the audio and the document of the opened recognized dictation to the two files.</summary>
        public void ExtractDictation(string audioFilePath, string documentFilePath)
        {
            Trace.LogEnter("OnlineViewModel", "ExtractDictation", "{0}, {1}", audioFilePath, documentFilePath);

            OnlineRecognizerModel.I.ExtractDictation(audioFilePath, null, documentFilePath);
        }
    }
}
