using System.Net;

namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// Web access helpers, got through ObjectFactory (061's ProxySettingsVM).
	/// </summary>
	public class WebHelper
	{
		/// <summary>
		/// The proxy that the user's system settings give (the browser's proxy settings); its
		/// Address is null when none is set.
		/// </summary>
		public virtual WebProxy GetDefaultProxy()
		{
			return WebProxy.GetDefaultProxy();
		}
	}
}
