/*
 * Enumerations for plug-in kind, logged operation and failure category; DeliveryFailInfoType
 * starts at 1, so its default value 0 matches no member.
 */
namespace ValdeZa.SpeechExec.Delivery
{
	#region Enumerations
	public enum enDeliveryPlugInType
	{
		All,
		Other,
		EMail,
		FTP
	}

	/// <summary>
	/// delivery reason for log file
	/// </summary>
	public enum enDeliveryOperation
	{
		Other,
		Send,
		Receive
	}

	public enum DeliveryFailInfoType
	{
		Email       = 1,
		FTP	        = 2,
		InvalidDeliverySettings = 3,
	}//DeliveryFailInfoType

	#endregion //end of enumerations
}
