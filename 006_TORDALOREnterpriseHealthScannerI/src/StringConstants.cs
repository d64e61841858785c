namespace TORDALOR.Enterprise.HealthScannerInterface
{
	/// <summary>
	/// Contains Strring Constants used for Health Scan
	/// </summary>
	public class StringConstants
	{
		#region Services
		/// <summary>
		///  Mobile Server service name.
		/// </summary>
		public const string HEALTHSCAN_SERVICE_NAME_MOBILE_SERVER = "legacy MobileServer";

		/// <summary>
		///  Mobile Service name.
		/// </summary>
		public const string HEALTHSCAN_SERVICE_NAME_MOBILE_SERVICE = "Mobile service";
		#endregion



		#region Protocol types
		/// <summary>
		///  TCP protocol type.
		/// </summary>
		public const string HEALTHSCAN_PROTOCOLTYPE_TCP = "TCP";

		/// <summary>
		///  HTTP protocol type.
		/// </summary>
		public const string HEALTHSCAN_PROTOCOLTYPE_HTTP = "HTTP";
		#endregion

		#region Service Interface Default Port
		/// <summary>
		///  TCP port number.
		/// </summary>
		public const string HEALTHSCAN_DEFAULT_TCP_PORT = "49256";

		/// <summary>
		///  HTTP port number.
		/// </summary>
		public const string HEALTHSCAN_DEFAULT_HTTP_PORT = "80";
		#endregion

		#region Column names
		/// <summary>
		///  Column name for Service ID
		/// </summary>
		public const string HEALTHSCAN_COL_ID = "ID";

		/// <summary>
		///  Column name for Enabled State
		/// </summary>
		public const string HEALTHSCAN_COL_ENABLED = "Enabled";

		/// <summary>
		///  Column name for friendly name
		/// </summary>
		public const string HEALTHSCAN_COL_FRIENDLY_NAME = "FriendlyName";

		/// <summary>
		///  Column name for server URL and port concatenated.
		/// </summary>
		public const string HEALTHSCAN_COL_SERVER_URL_AND_PORT = "ServerURLAndPort";

		/// <summary>
		///  Column name for test service
		/// </summary>
		public const string HEALTHSCAN_COL_TEST = "Test";
		#endregion
	}
}
