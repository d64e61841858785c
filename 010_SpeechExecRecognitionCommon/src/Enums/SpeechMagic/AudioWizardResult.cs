namespace SpeechExec.Recognition.Common.Enums.SpeechMagic
{
	/// <summary>
	/// Outcome of the audio wizard.
	/// </summary>
	public enum AudioWizardResult
	{
		Success = 0,
		Canceled = 1,
		Failed = 2,
		/// <summary>No recording or playback device was there to set up.</summary>
		NoDevicesAvailable = 3,
	}
}
