/*
 * Keeps the culture the application uses for its UI, looked up by exact name in a table of every
 * culture the runtime knows. The static constructor builds the table and selects the registry
 * language. changeCulture later replaces the selection and falls back to the invariant culture for
 * unknown names.
 */
using System.Runtime.InteropServices;
using System.Globalization;
using System.Collections;
using System.Threading;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager.SystemSettings
{
	[ComVisibleAttribute(false)]
	internal sealed class CultureInfoManager
	{
		private static Hashtable m_hshCultureInfos;
		private static CultureInfo m_CurrentSpeechExecCultureInfo;

		static CultureInfoManager()
		{
			CultureInfo[] aAllCultureInfos = CultureInfo.GetCultures(CultureTypes.AllCultures);
            m_hshCultureInfos = new Hashtable(aAllCultureInfos.Length);
			for (int intIndex = 0; intIndex < aAllCultureInfos.Length; intIndex++)
			{
				m_hshCultureInfos.Add(aAllCultureInfos[intIndex].Name, aAllCultureInfos[intIndex]);
			}

			if (CommonRegistrySettings.CommonInstance != null)
			{
				changeCulture(CommonRegistrySettings.CommonInstance.UILanguage);
			}
			else
			{
				changeCulture(LanguageCodeOfCurrentCulture);
			}
		}

		
		public static string LanguageCodeOfCurrentCulture { get { return Thread.CurrentThread.CurrentCulture.Name.Substring(0,2); } } 

		private static CultureInfo getCultureInfo(string sCultureName)
		{
            Trace.LogEnter("CultureInfoManager", "getCultureInfo", "{0}" , sCultureName);
			return ((m_hshCultureInfos.ContainsKey(sCultureName)
				? m_hshCultureInfos[sCultureName] : CultureInfo.InvariantCulture) as CultureInfo);
		}


		public static CultureInfo CurrentSpeechExecCultureInfo
		{
			get
			{
				return m_CurrentSpeechExecCultureInfo;
			}
		}

		public static bool changeCulture(string sCultureName)
		{
            Trace.LogEnter("CultureInfoManager", "changeCulture", "{0}", sCultureName);
            // Asking for the culture that is already selected changes nothing and returns false.
            if (m_CurrentSpeechExecCultureInfo != null && sCultureName == m_CurrentSpeechExecCultureInfo.Name)
			{
				return false;
			}

			m_CurrentSpeechExecCultureInfo = getCultureInfo(sCultureName);

			// True only when the name was not found and the invariant culture was used. "de"
			// resolves to "de" and returns false, while "xx" resolves to the invariant culture,
			// whose name is empty, and returns true.
			return (sCultureName != m_CurrentSpeechExecCultureInfo.Name);
		}
	}
}
