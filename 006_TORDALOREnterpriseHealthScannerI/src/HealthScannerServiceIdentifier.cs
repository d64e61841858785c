using System;

namespace TORDALOR.Enterprise.HealthScannerInterface
{
	/// <summary>
	/// Uniquely identifies the service from within the Scanner configuration item list, when it has been determined 
	/// that that the service we are trying to update already exists in the list. 
	/// </summary>
	public class HealthScannerServiceIdentifier
	{
		/// <summary>
		/// A service is identified by its ID and its type together, so the same ID under two
		/// service types names two different entries.
		/// </summary>
		public HealthScannerServiceIdentifier(Guid id, HealthScannerServiceType serviceType)
		{
			ID = id;
			ServiceType = serviceType;
		}

		/// <summary>ID of the HealthScanConfigurationItem.</summary>
		public Guid ID { get; set; }

		/// <summary>ServiceType of the HealthScanConfigurationItem.</summary>
		public HealthScannerServiceType ServiceType { get; set; }
	}
}
