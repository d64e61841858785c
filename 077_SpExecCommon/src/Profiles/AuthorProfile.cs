namespace SpExec.Common.Profiles
{
	/// <summary>
	/// Settings profile of one author, found by the author's name.
	/// </summary>
	public class AuthorProfile : ProfileBase
	{
		public string AuthorName { get; set; }
	}
}
