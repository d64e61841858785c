/*
 * A disposable recording session bound to a SpeechKitUserProfile and a temporary audio file path.
 * It saves RTF text to a file, keeps a recovery copy and inserts autotexts by name.
 */
using System;
using SpeechExec.Recognition.Common.Data.SpeechKit;

namespace SpeechExec.Recognition.Common.Interfaces.SpeechKit
{
	public interface ISpeechKitRecorderSession : IDisposable
	{
		string UserName { get; }

		string Language { get; }

		string Topic { get; }

		string TempAudioFilePath { get; set; }

		string TempRtfFilePath { get; }

		void Initialize(SpeechKitUserProfile currentProfile, string tempAudioFilePath);

		void SaveDocument(string rtfFilePath, string rtfContent);

		void SaveDictationForRecovery(string rtfContent);

		void InsertAutotext(string autotextName);

		void Close();
	}
}
