/*
 * Wraps a proxy settings object for updater configuration handlers; only code in the same assembly
 * can create it, and it is read-only afterwards.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
  public class SWUpdaterConfigurationEventArgs
  {
    private SWUpdaterProxyInfo m_ProxyInfo;

    internal SWUpdaterConfigurationEventArgs( SWUpdaterProxyInfo proxyInfo )
    {
      m_ProxyInfo = proxyInfo;
    }

    public SWUpdaterProxyInfo ProxyInfo
    {
      get
      {
        return m_ProxyInfo;
      }
    }
  }
}
