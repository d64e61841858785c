using System.IO;
using ValdeZa.SpeechMagic.SmXAudioLib;

namespace ValdeZa.SpeechExec
{
	/// <summary>
	/// The special instruction's own audio control: its format and its events.
	/// </summary>
	internal partial class ExecSpecialInstruction
	{
		/// <summary>
		/// A special instruction is recorded in the format its file name asks for: a .wav file as PCM;
		/// for any other file the control keeps its own format.
		/// </summary>
		private void SetAudioFormat(string sFileName)
		{
			Trace.LogEnter("ExecSpecialInstruction", "SetAudioFormat", "{0}", sFileName);
			if (string.Equals(Path.GetExtension(sFileName), ".wav", System.StringComparison.OrdinalIgnoreCase))
			{
				m_audioCtrl.NewFileFormat = SmXAudioFormat.smxfPCM;
			}
		}

		private void SetAudioControlEvents()
		{
			Trace.LogEnter("ExecSpecialInstruction", "SetAudioControlEvents");
			m_audioCtrl.StateChanged += m_audioCtrl_State;
			m_audioCtrl.LevelChanged += (left, right) => m_audioCtrl_Volume((left + right) / 2);
			m_audioCtrl.Error += m_audioCtrl_Error;
		}
	}
}
