/*
 * Parameter object for a delivery run, with e-mail and FTP flags, a flag to always show the e-mail
 * dialog, and e-mail plugin and preconfigured-content strings that start empty.
 */
namespace ValdeZa.SpeechExec.Worklist.Helpers
{
	class DeliveryThreadParam : SuccessfullyQueuedThreadParamBase
	{
		// parameters
		internal bool DoEMail;
		internal bool DoFTP;
		internal bool AlwaysDispEmailDialog;
		internal string EmailPluginID = "";
		internal string PreConfEmailContents = "";

		public DeliveryThreadParam()
		{
		}
	}
}
