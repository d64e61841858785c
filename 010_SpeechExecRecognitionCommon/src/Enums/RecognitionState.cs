/*
 * States that recognition reports, covering transport (recording, playback, winding), open dialogs
 * and profile steps. The values do not follow declaration order: 3 and 4 appear after 10.
 */
namespace SpeechExec.Recognition.Common.Enums
{
	public enum RecognitionState
	{
		None = 0,
		Recording = 1,
		Stop = 2,
		Playback = 5,
		FastForward = 6,
		FastRewind = 7,
		WaitingForRecognition = 10,
		AddWordDialog = 3,
		TrainWordDialog = 4,
		MobileTraining = 8,
		AudioSetup = 9,
		RecordStandby = 11,
		CreateDragonProfile = 12,
		OpenDragonProfile = 13,
		Transcribe = 14,
		VocabularyEditorDialog = 15,
		CommandMode = 16,
		AddNewDragonCommandDialog = 17,
		DragonCommandBrowserDialog = 18,
		Initializing = 19,
		Paused = 20,
		ShowingSpellDlg = 21,
		ShowingCorrectionDlg = 22,
		SelectSpeakerDialogClosed = 23,
		DictationDlgClosed = 24,
		CorrectionDlgClosed = 25,
		/// <summary>Recording from a handheld device (the SpeechKit recorder's volume meter shows it).</summary>
		HandheldRecording = 26,
		/// <summary>
		/// These aliases share values with earlier members, so the value 2 may print as either Stop
		/// or Stopped.
		/// </summary>
		Stopped = Stop,
		Playing = Playback,
		FastForwarding = FastForward,
		FastRewinding = FastRewind,
		ShowingAddNewWord = AddWordDialog,
		TrainingWord = TrainWordDialog,
		ShowingVocabularyEditor = VocabularyEditorDialog,
		ShowingAddNewDragonCommand = AddNewDragonCommandDialog,
		ShowingDragonCommandBrowser = DragonCommandBrowserDialog,
	}
}
