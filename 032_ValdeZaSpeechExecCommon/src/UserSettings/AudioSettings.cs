using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.UserSettings
{
	/// <summary>
	/// The settings of the player/recorder itself (SettingsType.AUDIO), kept under the dictation's own
	/// role (USERROLE_SETTING_DICTATION) rather than a worklist user's; the preferences show only their
	/// player and recorder pages for them.
	/// </summary>
	public class AudioSettings : UserSettingsBase
	{
		public AudioSettings() : base(enWorklistUserRoleEnum.USERROLE_SETTING_DICTATION, SettingsType.AUDIO)
		{
		}
	}
}
