using System;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Common.SystemSettings
{
	/// <summary>
	/// An Exec exception thrown by the ExSettingsXMLHelperTest class.
	/// </summary>
	public class ExSettingsXMLHelperTest: ExecBaseException
	{
		/// <summary>
		/// Wraps a failure from the settings XML helper together with its cause; the message is
		/// also traced on creation.
		/// </summary>
		public ExSettingsXMLHelperTest (string message, System.Exception inner)
			: base(message,  inner)
		{
			Trace.LogEnter("ExSettingsXMLHelperTest", "ExSettingsXMLHelperTest", "{0}", message);
		}
	}
}
