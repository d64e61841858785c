/*
 * Decides whether the audio wizard must run and stores the recording and playback devices it picks
 * in the per-user settings. The configurator only reads and writes those settings and asks the SDK
 * core session it was given to run the wizard.
 */
using System;
using ValdeZa.SpeechExec;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Properties;

namespace SpeechExec.Recognition.SpeechMagic.Session.AudioDeviceSettings
{
    /// <summary>
    /// The user's recording and playback devices for SpeechMagic sessions, kept in the per-user
    /// settings; the SDK's audio wizard chooses them when none are set.
    /// </summary>
    internal class SessionAudioDeviceSettingsConfigurator
    {
        private readonly global::SpeechMagic.Interop.SmIaCore.Session _session;

        public SessionAudioDeviceSettingsConfigurator(global::SpeechMagic.Interop.SmIaCore.Session session)
        {
            Trace.LogEnter(nameof(SessionAudioDeviceSettingsConfigurator), nameof(SessionAudioDeviceSettingsConfigurator));
            _session = session;
        }

        public virtual bool IsAudioWizardNeeded
        {
            // Only the recording device setting is checked; an empty playback setting alone does
            // not call for the wizard.
            get { return string.IsNullOrEmpty(Settings.Default.RecordingDeviceSettings); }
        }

        public virtual AudioWizardResult StartAudioWizard(IntPtr parentHandle)
        {
            Trace.LogEnter(nameof(SessionAudioDeviceSettingsConfigurator), nameof(StartAudioWizard));

            string recordingDevice, playbackDevice;
            if (!_session.RunAudioWizard(parentHandle, out recordingDevice, out playbackDevice))
            {
                // On cancel the stored device settings stay untouched.
                return AudioWizardResult.Canceled;
            }

            Settings.Default.RecordingDeviceSettings = recordingDevice;
            Settings.Default.PlaybackDeviceSettings = playbackDevice;
            // Saving persists both devices, so IsAudioWizardNeeded stays false in later sessions.
            Settings.Default.Save();
            return AudioWizardResult.Success;
        }
    }
}
