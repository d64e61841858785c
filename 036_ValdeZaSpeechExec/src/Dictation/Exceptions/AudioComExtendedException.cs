/*
 * Audio COM exception that also records which AudioFunctionality failed; message decoration and
 * the error code come from the ExAudioComException base, and the tag is fixed at construction.
 */
using System;
using ValdeZa.SpeechExec.Dictation.Enums;

namespace ValdeZa.SpeechExec.Dictation.Exceptions
{
	internal sealed class AudioComExtendedException : ExAudioComException
	{
		private readonly AudioFunctionality m_functionality;

		internal AudioComExtendedException(string message, int hresult, AudioFunctionality functionality)
			: base(message, hresult )
		{
			m_functionality = functionality;
		}

		internal AudioComExtendedException(string message, int hresult, AudioFunctionality functionality, Exception innerException)
			:base(message, hresult, innerException)
		{
			m_functionality = functionality;
		}

		/// <summary>
		/// Read-only; set once by either constructor.
		/// </summary>
		internal AudioFunctionality Functionality{ get{ return m_functionality; } }
	}
}
