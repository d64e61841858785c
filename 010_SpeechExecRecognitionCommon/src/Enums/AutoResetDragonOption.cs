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
	}
}
