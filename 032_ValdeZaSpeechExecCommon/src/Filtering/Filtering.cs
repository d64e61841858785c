namespace ValdeZa.SpeechExec.Common.Filtering
{
	/// <summary>
	/// Members are ordered from least to most restrictive. Each level locks everything the previous
	/// one does, plus more.
	/// </summary>
	public enum FilterLockType
	{
		Unlocked = 0, // filter operations available to user
		LockFilterList = 1, // user not allowed to modify the filter list, but he could choose the default filter or modify the current filter
		LockFilterListAndDefaultFilter = 2, // user not allowed to modify the filter list and he could modify only the current filter operations
		LockAllFilterOperations = 3 // user not allowed to modify at all the filter operations
	}

	public enum FilterGroupType
	{
		SystemWideFilter = 0, // created by administrator
		UserFilter = 1
	}

	/// <summary>
	/// Values are implicit (0 to 11), so inserting a member shifts the numbers of all later ones.
	/// </summary>
	public enum FilterOperatorEnum
	{
		LESS,
		LESS_OR_EQUALS,
		EQUALS,
		GREATER_OR_EQUALS,
		GREATER,
		NOT_EQUALS,
		LIKE,
		NOT_LIKE,
		CONTAINS,
		STARTS_WITH,
		NOT_CONTAINS,
		NOT_STARTS_WITH,
		// The filter designer's operators for value lists and patterns
		ONE_OF,
		ALL_OF,
		MATCH_REGEX,
		// The Workflow Manager's condition operators of these names (15 to 17), and no operator (18)
		ENDS_WITH,
		SPECIAL,
		EQUALS_IGNORE_CASE,
		UNKNOWN,
		// The worklist filter panel's "is empty" (no value in the column)
		NULL
	}

	public enum FilterLogicalOperatorEnum
	{
		AND,
		OR
	}
}
