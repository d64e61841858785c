/*
 * Runs the license server as a Windows service: the constructor sets the service flags and the
 * name, and the control callbacks start the shared ServerGlobals.Server on start and stop it on
 * both stop and machine shutdown.
 */
using System.ServiceProcess;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using ValdeZa.SpeechExec.Enterprise.LicenseServer;
namespace ValdeZa.SpeechExec.Enterprise.LicenseServer
{
	public class EnterpriseLicenseWindowsService : ServiceBase
	{
		public EnterpriseLicenseWindowsService()
		{
			Trace.LogEnter("EnterpriseLicenseWindowsService", "EnterpriseLicenseWindowsService");
			base.AutoLog = true;
			base.CanHandlePowerEvent = false;
			base.CanPauseAndContinue = false;
			// Must be true, or the service control manager never calls OnShutdown.
			base.CanShutdown = true;
			base.CanStop = true;
			base.ServiceName = LicensingGlobals.GetString("SERVICE_NAME");
		}
		protected override void OnStart(string[] args)
		{
			Trace.LogEnter("EnterpriseLicenseWindowsService", "OnStart");
			ServerGlobals.Server.Start();
		}
		protected override void OnStop()
		{
			Trace.LogEnter("EnterpriseLicenseWindowsService", "OnStop");
			ServerGlobals.Server.Stop();
		}
		protected override void OnShutdown()
		{
			Trace.LogEnter("EnterpriseLicenseWindowsService", "OnShutdown");
			ServerGlobals.Server.Stop();
		}
	}
}
