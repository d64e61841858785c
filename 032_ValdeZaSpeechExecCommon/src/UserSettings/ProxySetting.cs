/*
 * Names the proxy fields that ProxySettings.Validate can report as invalid in its result list.
 */
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.UserSettings
{
    /// <summary>
    /// Indicates proxy settings.
    /// </summary>
    public enum ProxySetting
    {
        ProxyServerAddress,
        ProxyServerPort,
        ProxyServerAuthCustomUserName
    }
}
