/*
 * Reports whether audio setup is needed and runs that setup under a given parent window.
 */
using System;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;

namespace SpeechExec.Recognition.Common.Interfaces.SpeechMagic
{
	public interface IAudioWizard
	{
		bool IsAudioWizardNeeded { get; }

		AudioWizardResult StartAudioWizard(IntPtr parentHandle);
	}
}
