/*
 * A full dictation session that combines audio control, jump-point navigation and audio setup with
 * document work. That work covers creating text in an RTF editor, saving and recovering it,
 * inserting autotexts, scratch-that with undo, accuracy training, clipboard export and export for
 * adaptation.
 */
using System;

namespace SpeechExec.Recognition.Common.Interfaces.SpeechMagic
{
	public interface IRecorderSession : ISpeechMagicSession, IAreaNavigator, IDisposable, IAudioSession, IAudioWizard
	{
		string UserName { get; }

		string ContextName { get; }

		int SignalLevel { get; }

		bool IsVocalCommandOrderChanged { get; }

		bool IsAutotextOrderChanged { get; }

		void CreateTextDocumentInUIThread(IRtfEditor editorControl);

		void SaveDocument(string rtfFilePath);

		void SaveDictationForRecovery();

		void InsertAutotext(string autotextName);

		void ScratchThat();

		void UndoScratchThat();

		bool ShowSpeechAccuracyTrainer(IntPtr parentHandle);

		void ExportAllTextToClipboard(IRtfEditor tempEditorControl);

		string ExportAndRegisterSessionForAdaptation();

		void ExportSessionClean(string tempAudioFilePathForAdaptation, string audioFilePath);
	}
}
