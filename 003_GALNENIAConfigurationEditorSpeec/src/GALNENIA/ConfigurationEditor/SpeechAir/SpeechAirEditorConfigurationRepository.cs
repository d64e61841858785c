using NLog;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.SDK;
using System.Linq;
using InstalledApp = GALNENIA.ConfigurationEditor.Configuration.InstalledApp;

namespace GALNENIA.ConfigurationEditor.SpeechAir
{
  /// <summary>
  /// Application specific ConfigurationRepository
  /// This class specializes the SDKConfigurationRepositoryBase for the ConfigurationEditor app.
  /// For this it converts the results of the OS Configuration into the result which can be used with the configuration editor.
  /// The configuration editor needs string representations of installed apps / wlans.
  /// GALNENIA.SpeechAir.SDK already provides such a representation realized with the ICompositeSetting interface. 
  /// </summary>
  internal abstract class SpeechAirEditorConfigurationRepository : SDKConfigurationRepositoryBase
  {
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();


    /// <summary>
    /// Hides the base LoadValue with "new", so it applies only where callers resolve to this class;
    /// base code calling LoadValue still gets the default reading.
    /// </summary>
    protected static new DATATYPE LoadValue<DATATYPE>( SpeechAirOSConfiguration OSSettings, ZentevikDictationRecorderConfiguration PDRSettings, string propertyName )
    {
      SDKLog.Enter(logger, "LoadValue", null, typeof(DATATYPE), propertyName);

      if (propertyName == "WLANs")
      {
        // Only the SSID is copied from each stored network. The double cast through object
        // compiles for any DATATYPE but throws InvalidCastException at runtime unless DATATYPE is
        // InstalledWLANList.
        return (DATATYPE)(object)new InstalledWLANList(OSSettings.WLANs.Select(wlan => { return new InstalledWLAN() { SSID = wlan.Value.SSID }; }));
      }
      else if (propertyName == "InstallApps" || propertyName == "UninstallApps")
      {
        return (DATATYPE)(object)new InstalledAppList(OSSettings.InstalledApps.Select(app => { return new InstalledApp() { PackageName = app.PackageName, DisplayName = app.DisplayName, VersionCode = app.VersionCode, VersionName = app.VersionName }; }));
      }

      // Every other property is read in the shared default way.
      return SDKConfigurationRepositoryBase.LoadValue<DATATYPE>(OSSettings, PDRSettings, propertyName);
    }
  }
}
