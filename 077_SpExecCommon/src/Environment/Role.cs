namespace SpExec.Common.Environment
{
	/// <summary>
	/// Role of the user of the running program; the numbers are those of enWorklistUserRoleEnum.
	/// </summary>
	public enum Role
	{
		Author = 0,
		Transcriptionist = 1
	}
}
