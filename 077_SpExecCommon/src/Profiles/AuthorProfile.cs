namespace SpExec.Common.Profiles
{
	/// <summary>
	/// Settings profile of one author, found by the author's name: where the author's dictations go,
	/// the password that decrypts them, the properties a new dictation starts with and how its file is named.
	/// </summary>
	public class AuthorProfile : ProfileBase
	{
		public AuthorProfile()
		{
		}

		/// <summary>A profile found by, and named after, the author.</summary>
		public AuthorProfile(string authorName)
		{
			CollectionKey = authorName;
			AuthorName = authorName;
		}

		public string AuthorName { get; set; }

		public string Password { get; set; } = "";

		public string DestinationFolder { get; set; } = "";

		public bool UseDestinationFolder { get; set; }

		public string DefaultDictationProperties { get; set; } = "";

		public string FileNamePrefix { get; set; } = "";

		public int FileCounterWidth { get; set; } = 4;

		/// <summary>The ID of the folder the author's dictations go to (its destination folder in the folder list).</summary>
		public string AuthorFolderId { get; set; } = "";
	}
}
