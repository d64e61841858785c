using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using System.Windows.Forms;
using SpeechExec.Analytics;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Manager
{
    public class StatisticsConfigManager
    {
        /// <param name="owner">The owner window</param>
        public static void Start(IWin32Window owner, string adminName)
        {
            Trace.LogEnter("StatisticsConfigManager", "Start");
            try
            { 
                // The form is disposed when the using block ends, whether the dialog was shown,
                // configuration was cancelled, or an exception occurred.
                using (StatisticsFrm frmStatistics = new StatisticsFrm(adminName))
                {
                     // before we call the ShowDialog we also need to validate the server 

                     if( ( ConfigurationManager.Instance.BackEndServerName.Trim() == ""  ) ||
                         ( ConfigurationManager.Instance.BackEndServerPort.Trim() == ""  )
                       )
                     {
                         // No backend name or port known, so we let the user configure them

                         if( false == frmStatistics.ShowConfig(owner ) )
                         {
                             // Configuration Cancelled. So let's not open frmStatistics
                             return;
                         }

                     }
                     // Reached only when server name and port are set or the configuration dialog
                     // was confirmed.
                     frmStatistics.ShowDialog(owner);
                }
            }
            finally
            {
                // Waits at most 10 seconds for pending telemetry so closing the window cannot
                // hang; this runs on every exit path, including the cancelled-configuration
                // return.
                SEETelemetry.TelemetryFlushingTask?.Wait(System.TimeSpan.FromSeconds(10));
            }
        }
    }
}
