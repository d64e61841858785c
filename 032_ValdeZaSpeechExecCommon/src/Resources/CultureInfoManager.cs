/*
 * Keeps a process-wide table of every culture the runtime knows, keyed by lowercase name, and one
 * current culture for the application. The static constructor fills the table, then picks the
 * current culture from the UI language of the common registry settings when that instance exists,
 * and otherwise from the two-letter code of the thread's culture. Names that are not in the table
 * resolve to the invariant culture.
 */
using System.Globalization;
using System.Collections;
using System.Runtime.InteropServices;
using System;


namespace ValdeZa.SpeechExec.Common.Resources
{
    /// <summary>
    /// Summary description for CultureInfoManager.
    /// </summary>
    [ComVisibleAttribute(false)]
    public sealed class CultureInfoManager
    {
        #region static methods
        static private Hashtable m_hshCultureInfos;
        static private CultureInfo m_CurrentSpeechExecCultureInfo;
        static CultureInfoManager()
        {
            CultureInfo[] allCultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
            m_hshCultureInfos = new Hashtable(allCultures.Length);
            for(int i = 0;i < allCultures.Length;i++)
                m_hshCultureInfos.Add(allCultures[i].Name.ToLower(),allCultures[i]);
            // Runs once, before first use of the class.
            if(Common.SystemSettings.CommonRegistrySettings.CommonInstance != null)
                changeCulture(Common.SystemSettings.CommonRegistrySettings.CommonInstance.UILanguage);
            else
                changeCulture(LanguageCodeOfCurrentCulture);
        }
        static internal string LanguageCodeOfCurrentCulture
        {
            get
            {
                // Takes the first two characters of the culture name; "de-DE" gives "de".
                return System.Threading.Thread.CurrentThread.CurrentCulture.Name.Substring(0,2);
            }
        }

        static internal string LanguageCodeOfCurrentUICulture
        {
            get
            {
                return System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Substring(0,2);
            }
        }
        static public CultureInfo getCultureInfo(string sCultureName)
        {
            // Lowercasing matches the table keys, so "DE-de" finds the same entry as "de-DE".
            sCultureName = sCultureName.ToLower();
            return (m_hshCultureInfos.ContainsKey(sCultureName)?m_hshCultureInfos[sCultureName]:CultureInfo.InvariantCulture) as CultureInfo;
        }
        static public CultureInfo CurrentSpeechExecCultureInfo
        {
            get
            {
                return m_CurrentSpeechExecCultureInfo;
            }
        }

        static public bool changeCulture(string sCultureName)
        {
            // The first call, made from the static constructor, skips this test because no culture
            // is set yet; the comparison is case-sensitive.
            if(m_CurrentSpeechExecCultureInfo != null && sCultureName.Equals(m_CurrentSpeechExecCultureInfo.Name))
                return false;
            m_CurrentSpeechExecCultureInfo = CultureInfoManager.getCultureInfo(sCultureName);
            // Returns true when the resolved culture's name differs from the requested text:
            // "de-de" resolves to "de-DE" and returns true, while "de-DE" returns false.
            return !sCultureName.Equals(m_CurrentSpeechExecCultureInfo.Name);
        }
        static public CultureInfo getSpecificCultureInfo()
        {
            // English maps to en-US because "en-EN" would not be a valid specific culture; other
            // languages take their default specific culture, e.g. "de" gives "de-DE".
            if(LanguageCodeOfCurrentUICulture.ToLower() == "en")
                return new CultureInfo("en-US");
            return CultureInfo.CreateSpecificCulture(LanguageCodeOfCurrentUICulture.ToLower());
        }
        #endregion


    }
}
