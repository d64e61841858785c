/*
 * Voice command identifiers, grouped by hundreds: 1xx formatting, 2xx scratch, autotext and merge,
 * 3xx microphone, 4xx field navigation, 5xx correction. SupportedSessionType attributes name the
 * session types in which each command applies.
 */
namespace SpeechExec.Recognition.Common.Enums.SpeechMagic
{
	public enum VocalCommandId
	{
		[SupportedSessionType(SessionType.Recorder)]
		Regular = 101,

		[SupportedSessionType(SessionType.Recorder)]
		Bold = 102,

		[SupportedSessionType(SessionType.Recorder)]
		Italic = 103,

		[SupportedSessionType(SessionType.Recorder)]
		Underline = 104,

		[SupportedSessionType(SessionType.Recorder)]
		ScratchThat = 200,

		[SupportedSessionType(SessionType.Recorder)]
		UndoScratchThat = 201,

		[SupportedSessionType(SessionType.Recorder)]
		InsertAutotext = 202,

		[SupportedSessionType(SessionType.Recorder)]
		MergeWords = 203,

		[SupportedSessionType(SessionType.Recorder)]
		MicrophoneOff = 300,

		[SupportedSessionType(SessionType.Recorder)]
		NextField = 400,

		[SupportedSessionType(SessionType.Recorder)]
		PreviousField = 401,

		[SupportedSessionType(SessionType.Recorder)]
		GoToField = 402,

		[SupportedSessionType(SessionType.Recorder)]
		FieldBeginning = 403,

		[SupportedSessionType(SessionType.Recorder)]
		FieldEnd = 404,

		[SupportedSessionType(SessionType.Recorder)]
		AutotextEnd = 405,

		/// <summary>
		/// These aliases have no attribute of their own. Reflection on an alias field finds no
		/// SupportedSessionType, and the value 400 may print as either name. An attribute lookup
		/// through ToString() can therefore land on the alias and find nothing.
		/// </summary>
		GotoNextJumppoint = NextField,
		GotoPreviousJumppoint = PreviousField,
		GotoJumppoint = GoToField,
		GotoBeginningOfJumppoint = FieldBeginning,
		GotoEndOfJumppoint = FieldEnd,
		GotoEndOfAutotext = AutotextEnd,

		/// <summary>
		/// Members 500 to 504 apply in both Recorder and AutotextEditor sessions.
		/// OpenCorrectionWindow (505) applies to Recorder only.
		/// </summary>
		[SupportedSessionType(SessionType.Recorder)]
		[SupportedSessionType(SessionType.AutotextEditor)]
		ShowCorrectionWindow = 500,

		[SupportedSessionType(SessionType.Recorder)]
		[SupportedSessionType(SessionType.AutotextEditor)]
		AlwaysShowCorrectionWindow = 501,

		[SupportedSessionType(SessionType.Recorder)]
		[SupportedSessionType(SessionType.AutotextEditor)]
		CorrectSelection = 502,

		[SupportedSessionType(SessionType.Recorder)]
		[SupportedSessionType(SessionType.AutotextEditor)]
		SelectRecognitionAlternatives = 503,

		[SupportedSessionType(SessionType.Recorder)]
		[SupportedSessionType(SessionType.AutotextEditor)]
		ShowCommandLists = 504,

		[SupportedSessionType(SessionType.Recorder)]
		OpenCorrectionWindow = 505,
	}
}
