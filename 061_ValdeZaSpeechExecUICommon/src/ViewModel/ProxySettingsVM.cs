/*
 * Holds the proxy enabled flag, host and port for binding, and raises SettingChanged whenever any
 * of the three actually changes value. UseDefaultProxySettings loads all three from the proxy
 * returned by the web helper, which is resolved once at construction. Because it goes through the
 * property setters, loading defaults fires PropertyChanged and SettingChanged for each value that
 * differs.
 */
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using System;
using System.Net;

namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
    public class ProxySettingsVM : ViewModelBase, ISettingModifier
    {
        #region Reserved Code

        private readonly WebHelper _webHelper;

        #endregion

        #region Constructors

        public ProxySettingsVM()
        {
            Trace.LogEnter("ProxySettingsVM", "ProxySettingsVM");

            _webHelper = ObjectFactory.GetInstance<WebHelper>();
        }

        #endregion

        #region Private Fields

        private bool _isProxySettingsEnabled;
        private string _proxyServer;
        private int _proxyServerPort;

        #endregion

        #region Mehthods

        public void UseDefaultProxySettings()
        {
            Trace.LogEnter("ProxySettingsVM", "UseDefaultProxySettings");
    
            // Gets the proxy configured by the user in the proxy settings like internet explorer / ms word
            WebProxy clientProxySettings = _webHelper.GetDefaultProxy();

            // The proxy counts as enabled only when the returned proxy has an address.
            IsProxySettingsEnabled = clientProxySettings.Address != null;
            if (IsProxySettingsEnabled)
            {
                Uri proxyUri = clientProxySettings.Address;

                // For example, an address with host proxy and port 8080 gives ProxyServer "proxy"
                // and ProxyServerPort 8080. With no explicit port, Uri.Port gives the scheme's
                // default, such as 80 for http.
                ProxyServer = proxyUri.Host;
                ProxyServerPort = proxyUri.Port;
            }
            else
            {
                // Without a proxy address, the host is cleared and the port is reset to 1.
                ProxyServer = "";
                ProxyServerPort = 1;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Defines the event that is raised when a setting is modified.
        /// </summary>
        public event EventHandler SettingChanged;

        #endregion

        #region Event Raisers

        private void OnUISettingChanged()
        {
            Trace.LogEnter("ProxySettingsVM", "OnUISettingChanged");
    
            // The null check covers the case where nothing has subscribed.
            if (SettingChanged != null)
            {
                SettingChanged(this, new EventArgs());
            }
        }

        #endregion

        #region Public Properties

        public bool IsProxySettingsEnabled
        {
            get
            {
                return _isProxySettingsEnabled;
            }
            set
            {
                // Assigning the current value raises neither PropertyChanged nor SettingChanged.
                // The same guard is used for ProxyServer and ProxyServerPort.
                if (_isProxySettingsEnabled != value)
                {
                    _isProxySettingsEnabled = value;

                    // The view is notified before SettingChanged subscribers run.
                    OnPropertyChanged("IsProxySettingsEnabled");

                    OnUISettingChanged();
                }
            }
        }

        public string ProxyServer
        {
            get
            {
                return _proxyServer;
            }
            set
            {
                if (_proxyServer != value)
                {
                    _proxyServer = value;

                    OnPropertyChanged("ProxyServer");

                    OnUISettingChanged();
                }
            }
        }

        public int ProxyServerPort
        {
            get
            {
                return _proxyServerPort;
            }
            set
            {
                if (_proxyServerPort != value)
                {
                    _proxyServerPort = value;

                    OnPropertyChanged("ProxyServerPort");

                    OnUISettingChanged();
                }
            }
        }

        #endregion
    }
}
