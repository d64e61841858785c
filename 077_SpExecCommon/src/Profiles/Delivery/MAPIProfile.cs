namespace SpExec.Common.Profiles.Delivery
{
	/// <summary>
	/// An e-mail profile that sends through MAPI: Extended MAPI (the MAPI plug-in) or Simple MAPI.
	/// </summary>
	public class MAPIProfile : EMailProfileBase
	{
		public MAPIProfile()
		{
		}

		public MAPIProfile(string name, EMailProtocolTypeEnum protocolType) : base(name)
		{
			EMailProtocolType = protocolType;
		}

		public EMailProtocolTypeEnum EMailProtocolType { get; set; }
	}
}
