namespace TORDALOR.Enterprise.HealthScannerInterface.Configuration
{
	/// <summary>Configuration class of health scanner server</summary>
	public static class HealthScannerRemotingConfiguration
	{
		/// <summary>ObjRef name to get remote object</summary>
		public static readonly string c_HealthScannerServerInterfaceName = "SpeechExecEnterpriseHealthScannerServer";
	}
}
