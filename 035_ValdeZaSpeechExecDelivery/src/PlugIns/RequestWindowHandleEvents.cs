using System;

namespace ValdeZa.SpeechExec.Delivery.PlugIns
{
	/// <summary>
	/// Delegate for processing the event.
	/// </summary>
	public delegate void RequestWindowHandleEventHandler(RequestWindowHandleEventArgs e);
}
