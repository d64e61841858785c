using System;

namespace ValdeZa.SpeechExec.Updater
{
	/// <summary>
	/// The updater's local config file could not be loaded.
	/// </summary>
	public class ConfigFileMissingException : Exception
	{
		public ConfigFileMissingException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
