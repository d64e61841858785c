namespace SpeechExec.Recognition.Common.Enums
{
	/// <summary>
	/// When the Dragon recognizer is reset automatically.
	/// </summary>
	public enum AutoResetDragonOption
	{
		Never = 0,
		BeforeLoadingANewDragonProfile = 1,
		OnceADay = 2,

		/// <summary>Names the background recognizer uses: reset when a profile is loaded for a recognition, and once a day.</summary>
		ResetAfterEveryRecognition = BeforeLoadingANewDragonProfile,
		ResetDaily = OnceADay,
	}
}
