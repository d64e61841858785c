using System;

namespace ValdeZa.SpeechExec.Delivery.PlugIns
{
	/// <summary>
	/// Arguments of the request for a window handle: the host sets Handle to the window that
	/// shall own a dialog shown by the plug-in (0 = none).
	/// </summary>
	public class RequestWindowHandleEventArgs : EventArgs
	{
		/// <summary>
		/// A new instance with no handle set.
		/// </summary>
		public static RequestWindowHandleEventArgs EmptyNew
		{
			get { return new RequestWindowHandleEventArgs(); }
		}

		/// <summary>
		/// The owner window's handle.
		/// </summary>
		public int Handle { get; set; }
	}
}
