/*
 * Pushes dictation audio settings onto an ISmAudio instance, one property per public method.
 * SetAll reads every value from the ExecAudioSettings given at construction and calls the setters
 * in a fixed sequence, while callers may also call a single setter to change one property. Each
 * setter wraps its assignment in a try/catch that only logs through LogError, so a failing
 * property neither stops SetAll nor reaches the caller. Some setters convert units or set
 * device-event handling rather than assigning a value directly.
 */
using ValdeZa.SpeechMagic.SmXAudioLib;

namespace ValdeZa.SpeechExec.Dictation.Helper
{
    public class AudioCtrlProperties
    {
        private readonly ISmAudio _smAudio;
        private readonly ExecAudioSettings _audioSettings;

        /// <summary>
        /// Both references are stored without null checks; a null _smAudio makes every setter throw
        /// NullReferenceException inside its try, where it is caught and logged.
        /// </summary>
        public AudioCtrlProperties(ISmAudio smAudio, ExecAudioSettings audioSettings)
        {
            _smAudio = smAudio;
            _audioSettings = audioSettings;
        }

        #region [Private Methods]

        /// <summary>
        /// Prefixes the class and method name so each log entry identifies which setter failed; it
        /// writes only to the trace and gives the caller nothing back.
        /// </summary>
        private void LogError(string method, string error)
        {
            Trace.LogError($"AudioCtrlProperties.{method}: {error}");
        }

        #endregion [Private Methods]

        public void SetAll()
        {
            // A null settings object turns SetAll into a logged no-op, while the individual
            // setters still work with explicit values.
            if (_audioSettings == null)
            {
                LogError(nameof(SetAll), "_audioSettings == null");
                return;
            }
            
            AudioFeedback(_audioSettings.AudioFeedback);
            // AutoBackspaceInterval must run before AutoBackspace, because AutoBackspace(false)
            // forces the interval to 0 and the reverse order would let the configured interval
            // overwrite that. Example: interval 3 with AutoBackspace false writes 3000, then 0.
            AutoBackspaceInterval(_audioSettings.AutoBackspaceInterval);
            AutoBackspace(_audioSettings.AutoBackspace);
            VALevel(_audioSettings.VALevel);
            WindingSpeed(_audioSettings.WindingSpeed);
            EnableCMDForSpokenInstruction(_audioSettings.EnableCMDForSpokenInstruction);
            EOLDoubleClick(_audioSettings.EOLDoubleClick);
            HandsFreeMode(_audioSettings.HandsFreeMode);
            AcousticRecordStandbyIndication(_audioSettings.AcousticRecordStandbyIndication);
            // The settings' recording and playback device ids feed the wave-in and wave-out
            // preferences respectively.
            PreferredWaveInDeviceId(_audioSettings.PreferredRecordingDeviceId);
            PreferredWaveOutDeviceId(_audioSettings.PreferredPlaybackDeviceId);
            Volume(_audioSettings.Volume);
            Balance(_audioSettings.Balance);
            PlaybackSpeed(_audioSettings.Speed);
            Tone(_audioSettings.Tone);
            RecordingVolume(_audioSettings.RecordingVolume);
            ChannelMode(_audioSettings.ChannelMode);
        }

        public void AudioFeedback(bool value)
        {
            try
            {
                _smAudio.AudioFeedback = value;
            }
            catch (System.Exception ex)
            {
                LogError(nameof(AudioFeedback), ex.Message);
            }
        }

        /// <summary>
        /// Only the false case acts, by zeroing the interval; true leaves whatever interval was
        /// last set, so enabling does not restore an interval that was zeroed earlier.
        /// </summary>
        public void AutoBackspace(bool value)
        {
            try
            {
                if (!value)
                {
                    _smAudio.AutoBackspaceInterval = 0;
                }
            }
            catch (System.Exception ex)
            {
                LogError(nameof(AutoBackspace), ex.Message);
            }
        }

        /// <summary>
        /// The setting is multiplied by 1000 before it is stored, e.g. 3 becomes 3000.
        /// </summary>
        public void AutoBackspaceInterval(int value)
        {
            try
            {
                _smAudio.AutoBackspaceInterval = value * 1000;
            }
            catch (System.Exception ex)
            {
                LogError(nameof(AutoBackspaceInterval), ex.Message);
            }
        }

        /// <summary>
        /// Takes a fractional value and truncates after scaling, e.g. 1.5 gives 1500 and 0.0015
        /// gives 1; errors here are logged under the AutoBackspaceInterval name.
        /// </summary>
        public void AutoBackspaceIntervalForSEPlayer(double value)
        {
            try
            {
                _smAudio.AutoBackspaceInterval = (int)(value * 1000.0);
            }
            catch (System.Exception ex)
            {
                LogError(nameof(AutoBackspaceInterval), ex.Message);
            }
        }

        /// <summary>
        /// The VALevel setting is written to the VORLevel property.
        /// </summary>
        public void VALevel(int value)
        {
            try
            {
                _smAudio.VORLevel = value;
            }
            catch (System.Exception ex)
            {
                LogError(nameof(VALevel), ex.Message);
            }
        }

        public void WindingSpeed(int value)
        {
            try
            {
                _smAudio.WindingSpeed = value;
            }
            catch (System.Exception ex)
            {
                LogError(nameof(WindingSpeed), ex.Message);
            }
        }

        /// <summary>
        /// Toggles the default handling of the SwitchIC event for the foot control instead of
        /// assigning a property.
        /// </summary>
        public void EnableCMDForSpokenInstruction(bool value)
        {
            try
            {
                _smAudio.set_DefaultControlDeviceHandling(SmXAudioControlDeviceEvent.smACDE_SwitchIC, SmXAudioControlDevice.smACD_Footcontrol, value);
            }
            catch (System.Exception ex)
            {
                LogError(nameof(EnableCMDForSpokenInstruction), ex.Message);
            }
        }

        /// <summary>
        /// Uses the same mechanism as above, for the foot control's double-click switch event.
        /// </summary>
        public void EOLDoubleClick(bool value)
        {
            try
            {
                _smAudio.set_DefaultControlDeviceHandling(SmXAudioControlDeviceEvent.smACDE_SwitchDoubleClick, SmXAudioControlDevice.smACD_Footcontrol, value);
            }
            catch (System.Exception ex)
            {
                LogError(nameof(EOLDoubleClick), ex.Message);
            }
        }

        public void HandsFreeMode(bool value)
        {
            try
            {
                _smAudio.HandsFreeMode = value;
            }
            catch (System.Exception ex)
            {
                LogError(nameof(HandsFreeMode), ex.Message);
            }
        }

        public void AcousticRecordStandbyIndication(bool value)
        {
            try
            {
                _smAudio.AcousticRecordStandbyIndication = value;
            }
            catch (System.Exception ex)
            {
                LogError(nameof(AcousticRecordStandbyIndication), ex.Message);
            }
        }

        public void PreferredWaveInDeviceId(int value)
        {
            try
            {
                _smAudio.PreferredWaveInDeviceId = value;
            }
            catch (System.Exception ex)
            {
                LogError(nameof(PreferredWaveInDeviceId), ex.Message);
            }
        }

        public void PreferredWaveOutDeviceId(int value)
        {
            try
            {
                _smAudio.PreferredWaveOutDeviceId = value;
            }
            catch (System.Exception ex)
            {
                LogError(nameof(PreferredWaveOutDeviceId), ex.Message);
            }
        }

        /// <summary>
        /// Volume, Balance, PlaybackSpeed, Tone and RecordingVolume write the Global* properties
        /// and pass values through unchanged, with no range check on this side.
        /// </summary>
        public void Volume(int value)
        {
            try
            {
                _smAudio.GlobalWaveVolume = value;
            }
            catch (System.Exception ex)
            {
                LogError(nameof(Volume), ex.Message);
            }
        }

        public void Balance(int value)
        {
            try
            {
                _smAudio.GlobalWaveBalance = value;
            }
            catch (System.Exception ex)
            {
                LogError(nameof(Balance), ex.Message);
            }
        }

        public void PlaybackSpeed(int value)
        {
            try
            {
                _smAudio.GlobalPlaybackSpeed = value;
            }
            catch (System.Exception ex)
            {
                LogError(nameof(PlaybackSpeed), ex.Message);
            }
        }

        public void Tone(int value)
        {
            try
            {
                _smAudio.GlobalTone = value;
            }
            catch (System.Exception ex)
            {
                LogError(nameof(Tone), ex.Message);
            }
        }

        public void RecordingVolume(int value)
        {
            try
            {
                _smAudio.GlobalWaveInVolume = value;
            }
            catch (System.Exception ex)
            {
                LogError(nameof(RecordingVolume), ex.Message);
            }
        }

        /// <summary>
        /// The cast relies on enAudioChannelMode sharing numeric values with
        /// SmXChannelConfiguration; a value with no counterpart is passed on as a raw number.
        /// </summary>
        public void ChannelMode(enAudioChannelMode value)
        {
            try
            {
                _smAudio.ChannelConfiguration = (SmXChannelConfiguration)value;
            }
            catch (System.Exception ex)
            {
                LogError(nameof(ChannelMode), ex.Message);
            }
        }
    }
}
