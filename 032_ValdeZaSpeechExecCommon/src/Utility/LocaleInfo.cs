namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// Country code (Control Panel\International\iCountry) and locale name of the user.
	/// </summary>
	public class LocaleInfo
	{
		public LocaleInfo(string countryNumber, string localeName)
		{
			CountryNumber = countryNumber;
			LocaleName = localeName;
		}

		public string CountryNumber { get; private set; }
		public string LocaleName { get; private set; }
	}
}
