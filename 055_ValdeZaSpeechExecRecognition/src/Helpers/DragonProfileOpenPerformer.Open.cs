using System;
using System.IO;
using System.Windows.Forms;
using DNSTools;
using ValdeZa.SpeechExec.Recognition.Dragon;

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    /// <summary>
    /// Opens the user profile that the Dragon wrapper is to use, on the hidden form's thread; the form closes when
    /// the engine reports the speaker change, or at once when the profile is open already or opening fails.
    /// </summary>
    internal sealed partial class DragonProfileOpenPerformer
    {
        private void DragonProfileOpeningForm_Load(object sender, EventArgs e)
        {
            Trace.LogEnter("DragonProfileOpenHelper", "DragonProfileOpeningForm_Load");
            _dragonProfileOpeningForm.FormClosed += DragonProfileOpeningForm_FormClosed;
            try
            {
                DragonProfile profile = SingletonManager.DragonWrapper.UsedDragonProfile;
                if (profile == null)
                {
                    throw new InvalidOperationException("No Dragon profile is selected to open.");
                }

                _dragonProfileOpeningEngine = new DgnEngineControlClass();
                string userPath = string.IsNullOrEmpty(profile.RoamingFolderPath)
                    ? GetDefaultSpeakerDirectory(_dragonProfileOpeningEngine)
                    : profile.RoamingFolderPath;
                string speakerPath = Path.Combine(userPath, profile.UserName);

                if (string.Equals(Path.Combine(_dragonProfileOpeningEngine.SpeakerDirectory, _dragonProfileOpeningEngine.Speaker), speakerPath, StringComparison.OrdinalIgnoreCase)
                    && _dragonProfileOpeningEngine.Topic == profile.Topic
                    && (int)_dragonProfileOpeningEngine.DictationSource == profile.DictationSource)
                {
                    _dragonSpeaker = _dragonProfileOpeningEngine.Speaker;
                    CloseDragonProfileOpeningForm();
                    return;
                }

                _dragonProfileOpeningEngine.SpeakerChanged += DragonProfileOpeningEngine_SpeakerChanged;
                try
                {
                    _dragonProfileOpeningEngine.SpeakerTopicDictationSourceSelect(speakerPath, profile.Topic, (DgnDictationSourceConstants)profile.DictationSource);
                }
                catch (ArgumentException) when (!string.IsNullOrEmpty(profile.RoamingFolderPath))
                {
                    // A roaming profile that can't be opened from the network opens from its local cache.
                    _dragonProfileOpeningEngine.SpeakerTopicDictationSourceSelect(Path.Combine(GetLocalRoamingCachePath(profile.RoamingFolderPath), profile.UserName),
                                                                                  profile.Topic, (DgnDictationSourceConstants)profile.DictationSource);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                ProfileOpeningCrashed = true;
                ExceptionDuringProfileOpening = new DragonUserOpenException("The Dragon profile could not be opened.",
                    Resources.RecognitionErrorStrings.DRAGON_CAN_NOT_OPEN_USER, ex);
                CloseDragonProfileOpeningForm();
            }
        }

        private void CloseDragonProfileOpeningForm()
        {
            Trace.LogEnter("DragonProfileOpenHelper", "CloseDragonProfileOpeningForm");
            if (_dragonProfileOpeningEngine != null)
            {
                _dragonProfileOpeningEngine.SpeakerChanged -= DragonProfileOpeningEngine_SpeakerChanged;
            }
            // Queued on the form's thread, so the form also closes when this runs inside its Load handler.
            _dragonProfileOpeningForm.BeginInvoke(new MethodInvoker(_dragonProfileOpeningForm.Close));
        }
    }
}
