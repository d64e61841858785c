/*
 * DeliveryFolder subclass that adds only a construction trace entry.
 */
namespace ValdeZa.SpeechExec.Delivery.Folders
{
	/// <summary>
	/// Represents an inbox.
	/// </summary>
	public class Inbox : DeliveryFolder
	{
		public Inbox() : base()
		{
			Trace.LogEnter("Inbox", "Inbox");
		}
	}
}
