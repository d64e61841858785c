/*
 * Small enumerations for counts, relationship participants and folders, and sort direction.
 */
namespace ValdeZa.SpeechExec.Common.GroupSettings.Datasets
{
	public enum Cardinality
	{
		ZERO,
		ONE,
		SEVERAL
	}

	public enum RelationshipParticipantType
	{
		USER,
		GROUP
	}

	public enum RelationshipFolderType
	{
		AUTHOR_FINISHED,
		AUTHOR_CONFIDENTIAL,
		AUTHOR_MY_TRANSCRIPTIONIST
	}

	public enum SortMode
	{
		/// <summary>
		/// NO_SORT is pinned to 0, which makes ASC 1 and DESC 2.
		/// </summary>
		NO_SORT = 0,
		ASC,
		DESC
	}
}
