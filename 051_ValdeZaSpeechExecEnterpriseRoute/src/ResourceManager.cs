/*
 * Supplies localized strings for the router's common code through one shared ResourceManager
 * instance that forwards lookups to RouterCommonStrings. A static constructor creates that
 * instance and sets the resource culture to the current thread's UI culture, and callers reach it
 * through I. GetString looks a key up in either the shared culture or a culture the caller gives,
 * and turns an absent key or a failed lookup into a marked placeholder instead of null or an
 * exception. RouterCommonStringId wraps a key string, and RouterCommonStringIDs holds one static
 * instance per known key.
 */
using System;
using System.Resources;
using System.Globalization;
using System.Threading;

namespace ValdeZa.SpeechExec.Enterprise.Router.Common.Resources
{
	public sealed class ResourceManager
	{
		#region Private Members

		static ResourceManager m_instance;

		#endregion

		#region Construction

		/// <summary>
		/// Constructor
		/// </summary>
		ResourceManager()
		{
		}

		/// <summary>
		/// Runs once, on first use of the type, so the culture it applies is the UI culture of
		/// whichever thread touches the class first, not that of each later caller.
		/// </summary>
		static ResourceManager()
		{
			m_instance = new ResourceManager();
      m_instance.SetLanguage(Thread.CurrentThread.CurrentUICulture);
		}

    public void SetLanguage(CultureInfo ci)
		{
      // RouterCommonStrings.Culture is static, so this changes the culture for every later
      // one-argument GetString call on any thread, not only for the caller.
      RouterCommonStrings.Culture = ci;
		}

		#endregion

		#region Get function for resource strings

    public string GetString(string resourceId)
		{
      string s = null;
      // Any exception from the lookup is swallowed, so a failing lookup ends exactly like an
      // absent key and falls through to the placeholder below.
      try
			{
        s = RouterCommonStrings.ResourceManager.GetString(resourceId, RouterCommonStrings.Culture);
      }
      catch (Exception)
      {
      }

			// For key "TEXT_DAY" with no entry the caller gets "!TEXT_DAY!MISSING!"; a null key
			// makes the lookup throw, which is caught, and the concatenation then yields
			// "!!MISSING!".
			if (s == null)
			{
				//Since this is a fallback into an error situation, we need to be extra careful
				return "!" + resourceId + "!MISSING!";
			}
			else
			{
				return s;
			}
		}

    /// <summary>
    /// Same lookup and placeholder as the one-argument overload, but with an explicit culture that
    /// leaves the shared RouterCommonStrings.Culture untouched.
    /// </summary>
    public string GetString(string resourceId, CultureInfo ci)
		{
      string s = null;
      try
			{
        s = RouterCommonStrings.ResourceManager.GetString(resourceId, ci);
      }
      catch (Exception)
      {
      }

      if (s == null)
			{
				//Since this is a fallback into an error situation, we need to be extra careful
				return "!" + resourceId + "!MISSING!";
			}
			else
			{
				return s;
			}
		}

		#endregion

		#region Public Static Members

		/// <summary>
		/// Never null, because the static constructor assigns m_instance before this getter can
		/// run.
		/// </summary>
		public static ResourceManager I
		{
			get
			{
				return m_instance;
			}
		}

		#endregion
	}

	/// <summary>
	/// Carries one resource key; the internal constructor limits creation to this assembly, so the
	/// set of ids outside it is what RouterCommonStringIDs exposes.
	/// </summary>
	public sealed class RouterCommonStringId
	{
		string m_resourceId;

		//Internal means that a RouterCommonStringId can only be constructed within this dll.
		internal RouterCommonStringId(string resourceId)
		{
			m_resourceId = resourceId;
		}

		public string ResourceId
		{
			get
			{
				return m_resourceId;
			}
		}
	}

	/// <summary>
	/// All useful members are static, so creating an instance gives access to nothing extra.
	/// </summary>
	public sealed class RouterCommonStringIDs
	{
		#region Construction

		/// <summary>
		/// Constructor
		/// </summary>
		public RouterCommonStringIDs()
		{
		}

		#endregion

		#region Public Members

    /// <summary>
    /// Each key string equals its field name and must match an entry in RouterCommonStrings; a key
    /// with no entry comes back from GetString as the "!key!MISSING!" marker rather than failing.
    /// </summary>
    public readonly static RouterCommonStringId ERROR_SOME_ERROR_DURING_READING_DICTPROP_XML = new RouterCommonStringId("ERROR_SOME_ERROR_DURING_READING_DICTPROP_XML");
		public readonly static RouterCommonStringId ERROR_NEW_DICTPROP_XML_NOT_VALID_SWITCHING_BACK = new RouterCommonStringId("ERROR_NEW_DICTPROP_XML_NOT_VALID_SWITCHING_BACK");
		public readonly static RouterCommonStringId ERROR_NEW_DICTPROP_XML_NOT_VALID = new RouterCommonStringId("ERROR_NEW_DICTPROP_XML_NOT_VALID");
		public readonly static RouterCommonStringId ERROR_DICTPROP_XML_CANNOT_BE_SENT_WHILE_SERVER_IS_RUNNING = new RouterCommonStringId("ERROR_DICTPROP_XML_CANNOT_BE_SENT_WHILE_SERVER_IS_RUNNING");
    public readonly static RouterCommonStringId ERROR_NO_PRIVILEGES_ACCESSING_THE_WORKFLOWMANAGER_DIRECTORY = new RouterCommonStringId("ERROR_NO_PRIVILEGES_ACCESSING_THE_WORKFLOWMANAGER_DIRECTORY");
    
    public readonly static RouterCommonStringId ERROR_TASK_NOT_FOUND_IT_MAY_BE_DELETED = new RouterCommonStringId("ERROR_TASK_NOT_FOUND_IT_MAY_BE_DELETED");
    public readonly static RouterCommonStringId ERROR_TASK_EXISTS_WITH_THE_SPECIFIED_ORDER_NUMBER = new RouterCommonStringId("ERROR_TASK_EXISTS_WITH_THE_SPECIFIED_ORDER_NUMBER");
    public readonly static RouterCommonStringId ERROR_TASK_EXISTS_WITH_THE_SPECIFIED_ID = new RouterCommonStringId("ERROR_TASK_EXISTS_WITH_THE_SPECIFIED_ID");
    public readonly static RouterCommonStringId ERROR_TASK_COULD_NOT_BE_DESERIALIZED = new RouterCommonStringId("ERROR_TASK_COULD_NOT_BE_DESERIALIZED");
    public readonly static RouterCommonStringId ERROR_TASK_VALIDATION_NO_ACTION_ASSIGNED_TO_TASK = new RouterCommonStringId("ERROR_TASK_VALIDATION_NO_ACTION_ASSIGNED_TO_TASK");
    public readonly static RouterCommonStringId ERROR_TASK_VALIDATION_NO_RULE_ASSIGNED_TO_TASK = new RouterCommonStringId("ERROR_TASK_VALIDATION_NO_RULE_ASSIGNED_TO_TASK");
    public readonly static RouterCommonStringId ERROR_TASK_VALIDATION_RULE_INVALID = new RouterCommonStringId("ERROR_TASK_VALIDATION_RULE_INVALID");
    public readonly static RouterCommonStringId ERROR_TASK_VALIDATION_NO_SCHEDULE_ASSIGNED_TO_TASK = new RouterCommonStringId("ERROR_TASK_VALIDATION_NO_SCHEDULE_ASSIGNED_TO_TASK");
    public readonly static RouterCommonStringId ERROR_TASK_VALIDATION_NO_SCHEDULE_INVALID = new RouterCommonStringId("ERROR_TASK_VALIDATION_NO_SCHEDULE_INVALID");
    public readonly static RouterCommonStringId ERROR_TASK_LIST_CANNOT_BE_BACKED_UP_WHILE_SERVER_IS_RUNNING = new RouterCommonStringId("ERROR_TASK_LIST_CANNOT_BE_BACKED_UP_WHILE_SERVER_IS_RUNNING");
    public readonly static RouterCommonStringId ERROR_TASK_LIST_CANNOT_BE_RESTORED_WHILE_SERVER_IS_RUNNING = new RouterCommonStringId("ERROR_TASK_LIST_CANNOT_BE_RESTORED_WHILE_SERVER_IS_RUNNING");
    public readonly static RouterCommonStringId ERROR_DICTPROPCONFIGXML_IS_CORRUPT_OR_MISSING = new RouterCommonStringId("ERROR_DICTPROPCONFIGXML_IS_CORRUPT_OR_MISSING");
    public readonly static RouterCommonStringId EMAIL_CONTENT_CONDITION = new RouterCommonStringId("EMAIL_CONTENT_CONDITION"); 
    public readonly static RouterCommonStringId EMAIL_CONTENT_EXECUTION_TIME = new RouterCommonStringId("EMAIL_CONTENT_EXECUTION_TIME");
    public readonly static RouterCommonStringId EMAIL_CONTENT_FOLDERS = new RouterCommonStringId("EMAIL_CONTENT_FOLDERS");
    public readonly static RouterCommonStringId EMAIL_CONTENT_FOLDERS_AND_FILES = new RouterCommonStringId("EMAIL_CONTENT_FOLDERS_AND_FILES");
    public readonly static RouterCommonStringId EXECUTION_TIME_FORMAT = new RouterCommonStringId("EXECUTION_TIME_FORMAT");
    public readonly static RouterCommonStringId ERROR_WFM_DOES_NOT_HAVE_VALID_LICENSE = new RouterCommonStringId("ERROR_WFM_DOES_NOT_HAVE_VALID_LICENSE");
    /// <summary>
    /// TEXT_DAY through TEXT_YEAR follow the same rule: each key must exist in the resources, or
    /// lookups return the missing marker.
    /// </summary>
    public readonly static RouterCommonStringId TEXT_DAY = new RouterCommonStringId("TEXT_DAY");
    public readonly static RouterCommonStringId TEXT_HOUR = new RouterCommonStringId("TEXT_HOUR");
    public readonly static RouterCommonStringId TEXT_MONTH = new RouterCommonStringId("TEXT_MONTH");
    public readonly static RouterCommonStringId TEXT_YEAR = new RouterCommonStringId("TEXT_YEAR");

    // Reading DictProp.XML
    public readonly static RouterCommonStringId ErrorNoDictPropConfigFile = new RouterCommonStringId("ErrorNoDictPropConfigFile");
    #endregion
	}
}
