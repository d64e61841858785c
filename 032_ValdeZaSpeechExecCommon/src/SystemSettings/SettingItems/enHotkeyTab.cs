using System;


namespace ValdeZa.SpeechExec.Common.SystemSettings.SettingItems
{
	/// <summary>
	/// Bit values 1, 2, 4, 8 combine, e.g. 5 means tabRecorderPlayer and tabWorklist.
	/// </summary>
	[Flags]
	public enum enHotkeyTab
	{
		tabRecorderPlayer = 1,
		tabRecognition = 2,
		tabWorklist = 4,
		tabCorrection =8,
		/// <summary>The template editor's workflow toolbar takes the hotkeys of this tab.</summary>
		enorHotkeysForWorkflows = 16,
	}
}
