namespace TORDALOR.Enterprise.HealthScannerInterface
{
	/// <summary>
	///     Contains result collection of the health scan operation.
	/// </summary>
	public class HealthScanResult
	{
		/// <summary>
		///     Contains result of the health scan operation.
		/// </summary>
		public ScanResult[] ScanResults;
	}

	/// <summary>
	///     Contains details of a result.
	/// </summary>
	public class ScanResult
	{
		/// <summary>
		///     Which step cause the result.
		/// </summary>
		public HealthScanStep ScanStep;

		/// <summary>
		///     Result of the operation.
		/// </summary>
		public HealthScanResultCode ResultCode;

		/// <summary>
		///     Additional information about the result.
		/// </summary>
		public ResultDetail ResultDetails;
	}

	/// <summary>
	///     Contains non-localized message and exception.
	/// </summary>
	public class ResultDetail
	{
		/// <summary>
		///     Non-localized message.
		/// </summary>
		public string MessageNonLocalized;

		/// <summary>
		///     Exception of the failed call.
		/// </summary>
		public string Exception;
	}
}
