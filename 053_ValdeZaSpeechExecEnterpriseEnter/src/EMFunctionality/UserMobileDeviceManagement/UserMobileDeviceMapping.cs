/*
 * Holds one stored user entry: login name, e-mail address, device IDs and the user's raw XML
 * fragment.
 */
namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserMobileDeviceManagement
{
	public class UserMobileDeviceMapping
	{
		public string UserName { get; set; }
		public string EmailAddress { get; set; }
		public string[] MobileDeviceIDs { get; set; }
		public string UserXmlContent { get; set; }
	}
}
