/*
 * DeliveryFolder subclass with no own behaviour beyond logging its construction.
 */
namespace ValdeZa.SpeechExec.Delivery.Folders
{
	/// <summary>
	/// Summary description for ReceivingFolder.
	/// </summary>
	public class ReceivingFolder : DeliveryFolder
	{
		public ReceivingFolder() : base()
		{
			Trace.LogEnter("ReceivingFolder", "ReceivingFolder");
		}
	}
}
