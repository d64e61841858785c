/*
 * DeliveryFolder subclass whose constructor only logs before the base setup.
 */
namespace ValdeZa.SpeechExec.Delivery.Folders
{
	/// <summary>
	/// Summary description for Outbox.
	/// </summary>
	public class Outbox : DeliveryFolder
	{
		public Outbox() : base()
		{
			Trace.LogEnter("Outbox", "Outbox");
		}
	}
}
