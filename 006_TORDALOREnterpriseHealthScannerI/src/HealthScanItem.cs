namespace TORDALOR.Enterprise.HealthScannerInterface
{
	/// <summary>
	///		Defines a Health Scan Configuration item
	/// </summary>
	public class HealthScanItem
	{
		/// <summary>Type of the Service.</summary>
		public HealthScannerServiceType ServiceType { get; set; }

		/// <summary>URL of the Server which is associated with a service</summary>
		public string ServerURL { get; set; }

		/// <summary>Service's port</summary>
		public string ServerPort { get; set; }

		/// <summary>Protocol type of the service</summary>
		public HealthScannerProtocolType ProtocolType { get; set; }
	}
}
