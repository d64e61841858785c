namespace ValdeZa.SpeechExec.Shared.Exceptions
{
	//-------------------------------------------------------------------------
	/// <summary>
	/// Failure within XML validation of settings file against schema
	/// </summary>
	public class ExSettingsXmlValidation : ExecBaseException
	{
		/// <summary>
		/// Only ExecBaseException sets the error code here, because this class has no Init call.
		/// </summary>
		public ExSettingsXmlValidation(string message)
			: base(message)
        {}
    }
}
