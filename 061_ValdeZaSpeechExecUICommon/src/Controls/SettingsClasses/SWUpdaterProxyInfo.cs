/*
 * Holds a fixed set of proxy settings: whether a proxy is used, its address and its port, all set
 * once by the constructor and exposed only through getters.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
  public class SWUpdaterProxyInfo
  {
    private bool m_bUseProxy;
    private int m_iProxyPort;

    private string m_sProxyAddress = "";

    public SWUpdaterProxyInfo( bool bUseProxy, string sProxyAddress, int iProxyPort )
    {
      m_bUseProxy = bUseProxy;
      m_sProxyAddress = sProxyAddress;
      m_iProxyPort = iProxyPort;
    }

    public bool UPD_UseProxy
    {
      get
      {
        return m_bUseProxy;
      }
    }

    public string UPD_ProxyAddress
    {
      get
      {
        return m_sProxyAddress;
      }
    }

    public int UPD_ProxyPort
    {
      get
      {
        return m_iProxyPort;
      }
    }
  }
}
