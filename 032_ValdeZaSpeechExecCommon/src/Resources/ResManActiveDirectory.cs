using System.Resources;
using System;
using System.Globalization;
using System.Reflection;

namespace ValdeZa.SpeechExec.Common.Resources
{
	/// <summary>
	/// Summary description for ResMan.
	/// </summary>
	public sealed class ResManActiveDirectory
	{
        public const string ERROR_ACTIVE_DIRECTORY_ERROR            = "ERROR_ACTIVE_DIRECTORY_ERROR";
        public const string ERROR_DOMAIN_DOES_NOT_EXIST             = "ERROR_DOMAIN_DOES_NOT_EXIST";
        public const string ERROR_DIRECTORY_SERVICE_UNAVAILABLE     = "ERROR_DIRECTORY_SERVICE_UNAVAILABLE";
        public const string ERROR_SERVER_NOT_OPERATIONAL            = "ERROR_SERVER_NOT_OPERATIONAL";

        static ResManActiveDirectory m_instance;
        static ResourceManager m_resMan;
		
        static CultureInfo m_defCulture;
	    static ResManActiveDirectory()
        {
            Trace.LogEnter("ResManActiveDirectory", "ResManActiveDirectory");
            m_instance = new ResManActiveDirectory();		
            I.SetResource(Assembly.GetAssembly(typeof(ResManActiveDirectory)), "ValdeZa.SpeechExec.Common.Resources.CommonErrorStrings");
            I.DefaultCulture = Core.Exceptions.SpeechExecLocalizedException.LogCultureInfo;
        }
		
		private ResManActiveDirectory()
		{
		}

		///<remarks>Sets the default culture info used by the resource manager.</remarks>
		public CultureInfo DefaultCulture
		{
			get {return m_defCulture;}
			set {m_defCulture=value;}
		}

		///<remarks>Singleton instance of the resource manager.</remarks>
		public static ResManActiveDirectory I
		{
			get {return m_instance;}
		}

		///<remarks>Creates the ResourceManager for the specified resource root name
		///in the given assembly.</remarks>		
		private void SetResource(Assembly ass, string resourceRootName)
        {
            Trace.LogEnter("ResManActiveDirectory", "SetResource");
            m_resMan = new ResourceManager(resourceRootName, ass);
		}
		
		///<remarks>Returns the localized string for the specifed identifier, using the default culture.</remarks>		
		public string GetString(string id)
		{
			return GetString(id,m_defCulture);
		}

        ///<remarks>Returns the localized string for the specifed identifier, using the culture specified by the culture identifier.</remarks>		
        public string GetString(string id, string culture)
        {
            return GetString(id, CultureInfo.GetCultureInfo(culture));
        }

        ///<remarks>Returns the localized string for the specifed identifier, using the culture specified by the culture identifier.</remarks>		
        public string GetString(string id, int culture)
        {
            return GetString(id, CultureInfo.GetCultureInfo(culture));
        }

		///<remarks>
		///Returns the localized string for the specifed identifier, using the given culture. If no string
		///can be found the default culture is used, and if no string is found there the message of the first error is returned.
		///</remarks>
		public string GetString(string id, CultureInfo culture)
		{
			// culture must not be null; TwoLetterISOLanguageName is read before any lookup.
			Trace.LogEnter("ResManActiveDirectory", "GetString", "{0}, {1}", id, culture.TwoLetterISOLanguageName);
			Exception firstEx = null;
			try
			{
				// ResourceManager.GetString returns null, not an exception, for a missing key, so
				// null can be returned here; only load failures reach the fallback.
				return m_resMan.GetString(id,culture);
			}
			catch(Exception e)
			{
                firstEx = e;
				Trace.LogError(e);
			}
			try
			{
				// test if we already used default culture
				if( culture.Name != m_defCulture.Name)
					return GetString(id,m_defCulture);
			}
			catch(Exception ex)
			{
				Trace.LogError(ex);
			}
			// With no string in either culture the message of the first exception is returned, and
			// an empty string only when nothing was caught.
			if( firstEx != null)
				return firstEx.Message;
			return "";
		}
	}
}
