/*
 * Turns an OS configuration XML payload into a configuration object through the SDK processor,
 * then writes the package name and display name of each installed app it lists as an uninstallable
 * app row.
 */
using System.Data.SqlClient;
using System.IO;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters;
using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.XML;
using GALNENIA.SpeechAir.SDK;


namespace GALNENIA.RemoteDeviceManagement.Server
{
    internal static class AndroidAppManager
    {
        public static void AddUninstallableApps(SqlConnection cn, SqlTransaction tran, byte[] outOSXMLContent, SpeechAirControlAccessMode SDKMode)
        {
            Trace.LogEnter("AndroidAppManager", "AddUninstallableApps");
            var context = new SpeechAirSDKServerContext(SDKMode);
            var osConfiguration = new SpeechAirOSConfiguration(context);
            using (var ms = new MemoryStream(outOSXMLContent))
            {                
                var processor = new SpeechAirOSConfigurationProcessor(null, null);

                processor.Process(osConfiguration, ms);
            }


            var adapter = new AndroidAppTableAdapter();
            // Binding the adapter to the caller's connection and transaction makes these inserts
            // commit or roll back with the caller's other work, so the caller owns both and must
            // commit.
            adapter.SetConnection(cn, tran);
            foreach (var installedApp in osConfiguration.InstalledApps)
            {
                adapter.AddUninstallable(installedApp.PackageName, installedApp.DisplayName);
            }
        }
    }

}
