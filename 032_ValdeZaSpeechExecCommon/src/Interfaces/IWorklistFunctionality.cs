/*
 * Contract for worklist operations on dictation files: playback with a list of candidate
 * passwords, password checking or prompting, conversion to a WAVE format with cancellable
 * progress, decryption with a password, closing the open file, and a directory cache.
 */
using System;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Shared;
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.Common.Interfaces
{
	public interface IWorklistFunctionality
	{
		//playing a file
		void StartPlaying( string dictationPath, List<string> possiblePasswords );
		void StopPlaying();
		bool IsPlaying { get; }
		event EventHandler<PasswordEventArgs> PasswordAccepted;

		//checking/asking for password
		string CheckPassword( string dictationPath, List<string> possiblePasswords );
		string GetPasswordFromUser( string dictationPath );

		//convert Dss files to Wav
		event EventHandler<ProgressCancelEventArgs> ConversionProgress;
		void Convert( string sourceFile, WAVEFORMATEX destinationFormat, bool isDeletingOriginalFile );

		//decrypt files
		void Decrypt( string sourceFile, string password );

		void CloseDictationFile();
		/// <summary>
		/// The cache can be refreshed for one directory, cleared as a whole, or saved, and
		/// IsAllFolderLoaded reports its loading state.
		/// </summary>
		void RefreshCacheForDirectory( string directory );
		void ClearCache();
		void SaveCache();

		bool IsAllFolderLoaded { get; }
	}
}
