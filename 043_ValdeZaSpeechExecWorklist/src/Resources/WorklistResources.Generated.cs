/*
 * Builds two window-title strings once from the application type, registry settings, role and
 * command-line flags, and looks up images in the worklist resource manager, where small and large
 * variants are found by lowercasing the key and adding a suffix.
 */
using ValdeZa.SpeechExec.Worklist.Controllers;
using System;
using System.Drawing;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;

namespace ValdeZa.SpeechExec.Worklist.Resources
{
	internal sealed class WLResourcesHelper
	{
		/// <summary>
		/// Checked in order: dictate, transcribe, then "EnterpriseManager" when registry settings
		/// exist, then author role versus the rest.
		/// </summary>
		static internal readonly String FORM_TITLE_APP_ROLE_SPECIFIC = 
			(WorklistMainClass.AppType == WorklistAppType.DPM_DICTATE) ? WLStrings.FORM_TITLE_DICTATE :
				((WorklistMainClass.AppType == WorklistAppType.TRANSCRIBE) ? WLStrings.FORM_TITLE_TRANSCRIBE :
				((CommonRegistrySettings.CommonInstance != null) && CommonRegistrySettings.CommonInstance.APPTYPE_NAME == "EnterpriseManager" ? WLStrings.FORM_TITLE_ENTERPRISE_MANAGER :											  RoleInfo.IsAuthor ? WLStrings.FORM_TITLE_PRO_DICTATE : WLStrings.FORM_TITLE_PRO_TRANSCRIBE));
		/// <summary>
		/// Empty when no command-line info was given.
		/// </summary>
		static internal readonly String FORM_TITLE_ADMIN_TYPE_SPECIFIC =
			(WorklistMainClass.CommandLineInfo == null) ? "" :
				(WorklistMainClass.CommandLineInfo.UserAdmin ? WLStrings.FORM_TITLE_USER_ADMIN : WLStrings.FORM_TITLE_SYSTEM_ADMIN);

		static internal Image GetImage(String resID)
		{
			// An object that is not an Image yields null.
			return WLResources.ResourceManager.GetObject(resID) as Image;
		}

		static internal Image GetSmallImage(String resID)
		{
			// For example, "Open" becomes "open_s"; the invariant culture makes the lowercasing
			// the same in every locale.
			return GetImage(resID.ToLower(System.Globalization.CultureInfo.InvariantCulture) + "_s");
		}

		static internal Image GetLargeImage(String resID)
		{
			return GetImage(resID.ToLower(System.Globalization.CultureInfo.InvariantCulture) + "_l");
		}

	}
}
