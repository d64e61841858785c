/*
 * DeliveryFolder subclass that only adds a trace call when constructed.
 */
namespace ValdeZa.SpeechExec.Delivery.Folders
{
	/// <summary>
	/// Represents the sent items' folder.
	/// </summary>
	public class SentItems : DeliveryFolder
	{
		public SentItems() : base()
		{
			Trace.LogEnter("SentItems", "SentItems");

		}
	}
}
