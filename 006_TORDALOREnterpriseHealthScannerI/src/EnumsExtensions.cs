/*
 * Maps a service type to the name used for it. WORKFLOWMANAGER keeps its enum name, MOBILESERVER
 * becomes "HTTPSERVER", and any other value throws NotSupportedException.
 */
using System;

namespace TORDALOR.Enterprise.HealthScannerInterface
{
	public static class EnumsExtensions
	{
		public static string GetServiceTypeFriendlyName(this HealthScannerServiceType serviceType)
		{
			var friendlyName = String.Empty;
			switch (serviceType)
			{
				case HealthScannerServiceType.WORKFLOWMANAGER:
					friendlyName = HealthScannerServiceType.WORKFLOWMANAGER.ToString();
					break;
				case HealthScannerServiceType.MOBILESERVER:
					friendlyName = "HTTPSERVER";
					break;
				default:
					throw new NotSupportedException();
			}
			return friendlyName;
		}
	}
}
