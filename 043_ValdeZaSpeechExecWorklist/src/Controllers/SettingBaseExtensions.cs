/*
 * Fills in default enterprise license and backend server ports for one worklist user role, but
 * only where a port is missing or stored as "0".
 */
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
  using ValdeZa.SpeechExec.Common.Constants;
  using ValdeZa.SpeechExec.Common.SystemSettings;

  internal static class SettingBaseExtensions
  {
    /// <summary>
    /// Runs both checks in turn, license port first. Each reads and writes the setting slot keyed
    /// by the role's integer value.
    /// </summary>
    internal static void UpdateEnterpriseServerPortsIfNeeded(this SettingsBase settObj, enWorklistUserRoleEnum role)
    {
      UpdateEnterpriseLicenseServerPortsIfNeeded(settObj, role);
      UpdateEnterpriseBackendServerPortsIfNeeded(settObj, role);
    }
    private static void UpdateEnterpriseLicenseServerPortsIfNeeded(SettingsBase settObj, enWorklistUserRoleEnum role)
    {
      var settingValue = settObj.getItem(SettingIDs.Enterprise_LicenseServerPort, (int)role);
      // A missing item or the text "0" counts as unset. For example, a stored "0" becomes "13667",
      // while "8080" is kept.
      if (settingValue == null || (settingValue != null && settingValue.Value == "0"))
      {
        settObj.setItem(SettingIDs.Enterprise_LicenseServerPort, "13667", (int)role);
      }
    }

    private static void UpdateEnterpriseBackendServerPortsIfNeeded(SettingsBase settObj, enWorklistUserRoleEnum role)
    {
      var settingValue = settObj.getItem(SettingIDs.Enterprise_BackendServerPort, (int)role);
      if (settingValue == null || (settingValue != null && settingValue.Value == "0"))
      {
        // The default is stored as text, in the same form as the license port value.
        settObj.setItem(SettingIDs.Enterprise_BackendServerPort, 49255.ToString(), (int)role);
      }
    }
  }
}
