/*
 * Profile name, address prefix and password, held as public string fields.
 */
namespace ValdeZa.SpeechExec.Delivery.PlugIns
{
	 public struct MAPISettings
	{
		public string sMAPIProfile;
		public string sAddressPrefix;
		public string sPassword;
	}
}
