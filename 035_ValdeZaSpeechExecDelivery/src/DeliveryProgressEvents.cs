namespace ValdeZa.SpeechExec.Delivery
{
	/// <summary>
	/// Delegate for reporting the progress of a delivery.
	/// </summary>
	public delegate void DeliveryProgressDelegate(DeliveryProgressEventArgs e);
}
