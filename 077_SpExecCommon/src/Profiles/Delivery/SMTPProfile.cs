namespace SpExec.Common.Profiles.Delivery
{
	/// <summary>
	/// An e-mail profile that sends straight to an SMTP server (the POP/SMTP delivery plug-in's settings).
	/// </summary>
	public class SMTPProfile : EMailProfileBase
	{
		public SMTPProfile()
		{
		}

		public SMTPProfile(string name) : base(name)
		{
		}
	}
}
