namespace SpExec.Common.Profiles.Delivery
{
	/// <summary>
	/// A profile that uploads dictations to an FTP server (the FTP delivery plug-in's settings).
	/// </summary>
	public class FTPProfile : DeliveryProfileBase
	{
		public FTPProfile()
		{
		}

		public FTPProfile(string name) : base(name)
		{
		}
	}
}
