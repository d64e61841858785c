namespace SpExec.Common.Profiles.Delivery
{
	/// <summary>
	/// An e-mail profile that sends through GroupWise.
	/// </summary>
	public class GroupWiseProfile : EMailProfileBase
	{
		public GroupWiseProfile()
		{
		}

		public GroupWiseProfile(string name) : base(name)
		{
		}
	}
}
