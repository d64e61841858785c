namespace SpExec.Common.Profiles.Delivery
{
	/// <summary>
	/// An e-mail profile that sends through Lotus Notes.
	/// </summary>
	public class LotusNotesProfile : EMailProfileBase
	{
		public LotusNotesProfile()
		{
		}

		public LotusNotesProfile(string name) : base(name)
		{
		}
	}
}
