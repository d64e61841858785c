namespace ValdeZa.SpeechExec.Common.Constants
{
	/// <summary>
	/// The suffix that marks the login name of a user of another site: the site code after the name.
	/// </summary>
	public static class SiteCode_Suffix
	{
		public const string Value = "@site";

		public static string Get()
		{
			return Value;
		}
	}
}
