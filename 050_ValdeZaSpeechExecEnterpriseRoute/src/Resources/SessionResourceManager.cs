/*
 * Looks up router strings in the language of the calling remoting session, falling back to a
 * default language code read once from the registry. The static constructor builds the single
 * instance. CultureInfo objects are cached per language ID under a lock, and an ID that cannot
 * become a culture gives English instead.
 */
using System.Collections.Generic;
using System.Text;
using ValdeZa.SpeechExec.Enterprise.Router.Common.Resources;
using System.Globalization;
using ValdeZa.SpeechExec.Core.Communication.Remoting;
using Microsoft.Win32;

namespace ValdeZa.SpeechExec.Enterprise.Router.Resources
{
    internal sealed class SessionResourceManager
    {
        private static SessionResourceManager m_instance = null;
        /// <summary>
        /// Starts as "en" and is replaced by the registry's Language value when the product key
        /// exists.
        /// </summary>
        public string _defaultLanguageCode = "en";

        private Dictionary<string, CultureInfo> m_htCultureInfos;
        private static object m_cultureInfoLock = new object();

        internal SessionResourceManager()
        {
            m_htCultureInfos = new Dictionary<string, CultureInfo>();
            Initialize();
        }

        static SessionResourceManager()
        {
            m_instance = new SessionResourceManager();
        }

        private void Initialize()
        {
            // Any failure while opening or reading the key is swallowed, so the default stays
            // "en".
            try
            {
               RegistryKey productKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Zentevik Speech\SpeechExec\WorkflowManager", false);
               if (productKey != null)
                {
                    _defaultLanguageCode = productKey.GetValue(@"Language", "en") as string; 
                }

            }
            catch { }
        }

        internal string GetString(RouterCommonStringId resourceId)
        {
            return ValdeZa.SpeechExec.Enterprise.Router.Common.Resources.ResourceManager.I.GetString(resourceId.ResourceId, GetCultureInfo(GetCurrentClientLanguage()));
        }

        internal string GetString(RouterCommonStringId resourceId, string languageId)
        {
            // Used where the caller names the language itself, as AppSettings does with "en" for
            // its English message.
            return ValdeZa.SpeechExec.Enterprise.Router.Common.Resources.ResourceManager.I.GetString(resourceId.ResourceId, GetCultureInfo(languageId));
        }

        private string GetCurrentClientLanguage()
        {
            // When the current call has no session data, the registry default is used.
            RemotingContextData contextData = RemotingContextData.GetSessionData();
            if(contextData != null)
                return contextData.LangId;
            return _defaultLanguageCode;
        }

        /// <summary>
        /// Caches one CultureInfo per language id. Every lookup and addition is made under the
        /// lock, so no thread reads the cache while another adds to it.
        /// </summary>
        private CultureInfo GetCultureInfo(string languageId)
        {
            #region caching!!
            lock (m_cultureInfoLock)
            if (m_htCultureInfos.ContainsKey(languageId))
            {
                return m_htCultureInfos[languageId];
            }
            else
            {
                lock (m_cultureInfoLock)
                {
                    if (!m_htCultureInfos.ContainsKey(languageId))
                    {
                        try
                        {
                            m_htCultureInfos.Add(languageId, new CultureInfo(languageId));
                            return m_htCultureInfos[languageId];
                        }
                        catch
                        {
                            // A language ID that is not a valid culture is not cached, so every
                            // later call with it tries again and also gets English.
                            return new CultureInfo("en");
                        }
                    }
                    else
                    {
                        return m_htCultureInfos[languageId];
                    }
                }
            }
            #endregion
        }

        internal static SessionResourceManager I
        {
            get { return m_instance; }
        }
    }
}
