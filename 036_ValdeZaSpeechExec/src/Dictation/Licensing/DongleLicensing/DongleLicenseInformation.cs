namespace ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing
{
	/// <summary>
	/// An immutable snapshot of the last license request. A new instance replaces the old one on
	/// each request.
	/// </summary>
	public class DongleLicenseInformation
	{
		private DongleLicenseId m_licenseId;
		private DongleLicenseState m_dongleLicState;
		private string m_serialNumber;
		private float m_remainingTime;

		internal DongleLicenseInformation( DongleLicenseId licenseId, 
			DongleLicenseState dongleLicState,
			string serialNumber,
			float remainingTime )
		{
			Trace.LogEnter( nameof(DongleLicenseInformation), nameof(DongleLicenseInformation), "{0}, {1}", serialNumber, remainingTime );

			m_licenseId = licenseId;
			m_dongleLicState = dongleLicState;
			m_serialNumber = serialNumber;
			m_remainingTime = remainingTime;
		}

		/// <summary>
		/// Retrieve the current license/product id
		/// </summary>
		public DongleLicenseId LicenseId
		{
			get { return m_licenseId; }
		}

		/// <summary>
		/// Retrieve the current license state
		/// </summary>
		public DongleLicenseState AcquiredLicenseState
		{
			get { return m_dongleLicState; }
		}

		/// <summary>
		/// Retrieve the SerialNumber of the connectd USB Smart Key
		/// </summary>
		public string SerialNumber
		{
			get { return m_serialNumber; }
		}

		/// <summary>
		/// Retrieve the remaining time (31-day trial version only)
		/// </summary>
		public float RemainingTime
		{
			// This value is only checked for expiry when the state is Downloaded30day.
			get { return m_remainingTime; }
		}
	}
}
