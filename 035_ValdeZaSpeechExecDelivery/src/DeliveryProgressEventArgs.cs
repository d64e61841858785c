using System;

namespace ValdeZa.SpeechExec.Delivery
{
	/// <summary>
	/// Arguments of <see cref="DeliveryProgressDelegate"/>.
	/// </summary>
	public class DeliveryProgressEventArgs : EventArgs
	{
	}
}
