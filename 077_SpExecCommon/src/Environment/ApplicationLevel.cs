namespace SpExec.Common.Environment
{
	/// <summary>
	/// Product level of the running program; Worklist is the default.
	/// </summary>
	public enum ApplicationLevel
	{
		Worklist,
		Dictation,
		SpeechBackup,
		Workstation,
		Mobile,
		Ambulatory,
		Enterprise,
		/// <summary>The SpeechMike edition (the splash screen of the worklist).</summary>
		eSpeechMike,
		/// <summary>The basic edition (the licence services tell it from the professional one).</summary>
		Basic
	}
}
