/*
 * A disposable server client whose shared operation checks server status.
 */
using System;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;

namespace SpeechExec.Recognition.Common.Interfaces.SpeechMagic
{
	public interface IClient : IDisposable
	{
		void CheckServerStatus(GetServersStatusArgs args);
	}
}
