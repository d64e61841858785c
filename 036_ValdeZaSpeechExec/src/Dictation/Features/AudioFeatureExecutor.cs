/*
 * Adapts one SpeechExecDictation instance to the recorder's IAudioFeatures interface.
 * Audio-control setup and the two flags are read from it on every call, while DecryptString goes
 * to the static FrmPwdDlg encryption object. No state is kept beyond the dictation reference.
 */
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.Dictation.Features
{
	internal class AudioFeatureExecutor : SpExec.Recorder.Types.Audio.IAudioFeatures
	{
		/// <summary>
		/// Set once by the constructor; the setter is private.
		/// </summary>
		public SpeechExecDictation _dictation { get; private set; }

		public AudioFeatureExecutor(SpeechExecDictation speechExecDictation)
		{
			Trace.LogEnter( nameof(AudioFeatureExecutor), nameof(AudioFeatureExecutor) );
			_dictation = speechExecDictation;
		}

		public void InitAudioControl()
		{
			Trace.LogEnter( nameof(AudioFeatureExecutor), nameof(InitAudioControl) );

			_dictation.InitializeAudioControl();
		}

		public string DecryptString(string password)
		{
			Trace.LogEnter( nameof(AudioFeatureExecutor), nameof(DecryptString) );

			return FrmPwdDlg.EncryptionObject.DecryptString(password);
		}

		public bool IsSequencedRecording
		{
			get { return _dictation.SequencedRecording; }
		}
		public bool IsCancelVisible
		{
			get { return _dictation.IsCancelVisible; }
		}
	}
}
