namespace SpExec.Common.Environment
{
	/// <summary>
	/// Role of the user of the running program; the numbers are those of enWorklistUserRoleEnum.
	/// </summary>
	public enum Role
	{
		Author = 0,
		Transcriptionist = 1,
		/// <summary>A research user (the SR settings refuse a roaming profile to it with a DMPE4 EU Dragon).</summary>
		Researcher = 2
	}
}
