using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Common.UserSettings
{
    /// <summary>
    /// Proxy settings extensions class.
    /// </summary>
    public static class ProxySettingsExtensions
    {
        /// <summary>
        /// Determines whether proxy server is used.
        /// </summary>
        /// <param name="proxySettings"></param>
        /// <returns></returns>
        public static bool IsProxyServerUsed(this ProxySettings proxySettings)
        {
            // Always returns true, whatever the settings hold.
            return true;
        }
    }
}
