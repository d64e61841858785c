using System;

namespace TORDALOR.Enterprise.HealthScannerInterface
{
	/// <summary>
	///		Defines a Health Scan item
	/// </summary>
	public class HealthScanConfigurationItem : HealthScanItem
	{
		/// <summary>
		/// ID of a service. In case of Workflow Manager this comes from dispatcher-machine-name. In case of Mobile Server this can be any valid Guid type.
		/// Setting this value for MobileServer can make it cumbersome, therefore this can be set from the HealthScannerClient side by creating a Guid.
		/// </summary>
		public Guid ID { get; set; }

		/// <summary>
		/// Version of the Workflow Manager or Mobile Server
		/// </summary>
		public string Version { get; set; }

		/// <summary>
		/// True if the service is enabled. False if the service is disabled.
		/// </summary>
		public bool IsEnabled { get; set; }

		/// <summary>
		/// In case of Workflow Manager this is empty. In case of Mobile Server this contains a user given name
		/// </summary>
		public string FriendlyName { get; set; }
	}
}
