/*
 * Outcome of initial training: Success is 0, and every failure is nonzero.
 */
namespace SpeechExec.Recognition.Common.Enums.SpeechMagic
{
	public enum InitialTrainingResult
	{
		Success = 0,
		Canceled = 1,
		UserSynchronizationFailed = 2,
		AudioWizardFailed = 3,
		NoAudioDevice = 4,
	}
}
