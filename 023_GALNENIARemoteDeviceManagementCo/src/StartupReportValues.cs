/*
 * Carries startup report figures: two arrays of integer pairs, for device and template
 * configurations, plus several counts. Three of the counts are nullable.
 */
using System;
using GALNENIA.Common.Logger;

namespace GALNENIA.RemoteDeviceManagement.Common
{
  public class StartupReportValues
  {
    public ValueTuple<int, int>[] DeviceConfigurations { get; set; }
    public ValueTuple<int, int>[] TemplateConfigurations { get; set; }
    public Int32 OrganizationalUnitCount { get; set; }
    public Int32? WLANCount { get; set; }
    public Int32 ApplicationCount { get; set; }
    public Int32? SpeechAirWallpaperCount { get; set; }
    public Int32? DPM4WelcomeScreenCount { get; set; }
  }
}
