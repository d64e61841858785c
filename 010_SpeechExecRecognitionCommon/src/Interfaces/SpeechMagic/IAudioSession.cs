/*
 * Audio control for a session: transport commands, state and command events, and the autotexts and
 * voice commands currently available.
 */
using System;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;

namespace SpeechExec.Recognition.Common.Interfaces.SpeechMagic
{
	public interface IAudioSession : IAudioWizard
	{
		event Action<AudioState> StateChanged;

		event Action CommandsChanged;

		event Action<VocalCommandId> CommandRecognized;

		/// <summary>
		/// When several handlers are attached to a Func event, only the last handler's return value
		/// comes back.
		/// </summary>
		event Func<int> GetPlaybackVolumeRequested;

		event Action<int> SetPlaybackVolumeRequested;

		AudioState State { get; }

		int PlaybackVolume { get; set; }

		AutotextWithoutContext[] AvailableAutotexts { get; }

		VocalCommand[] AvailableCommands { get; }

		void Record();

		void Stop();

		void Play();

		void FastRewind();

		void FastForward();

		void SwitchToCommandMode();
	}
}
