/*
 * A session for editing one autotext in an RTF editor control. It covers jump-point navigation and
 * insertion, saving, and phonetic transcriptions generated for a text, optionally within a named
 * context.
 */
using System;
using SpeechExec.Recognition.Common.Data.SpeechMagic;

namespace SpeechExec.Recognition.Common.Interfaces.SpeechMagic
{
	public interface IAutotextEditorSession : ISpeechMagicSession, IAreaNavigator, IDisposable
	{
		string[] AvailableContexts { get; }

		void OpenAutotextInUIThread(IRtfEditor editorControl, Autotext autotext);

		void Save();

		void InsertJumppoint(JumpPoint jumppoint);

		GeneratedPhoneticTranscriptions GeneratePhoneticTranscriptions(string text);

		GeneratedPhoneticTranscriptions GeneratePhoneticTranscriptions(string context, string text);

		bool HasAnyNamedJumppoint();
	}
}
