namespace ValdeZa.SpeechExec.Shared
{
	/*!
		Master data enumeration

		Corresponds with enumeration in SRCOMMON_TYPE.h
	*/	

	public enum MasterDataTypes
	{
		/// <summary>
		/// The values must stay aligned with the enumeration they correspond to, so do not renumber
		/// them.
		/// </summary>
		Unassigned      = 0,    //< Unassigned

		ID              = 1,    //< Identifier (must be unique)

		Label01         = 2,    //< Level 0-Label (uppermost node)
		Label02         = 3,    //<   "
		Label03         = 4,    //<   "

		Label04         = 5,    //< Level 1-Label 
		Label05         = 6,    //<   "

		Label06         = 7,    //< Level 2-Label (headnode, leaf)
		Label07         = 8,    //<   "
		Label08         = 9,    //<   "
		Label09         = 10,   //<   "

		Int01           = 11,   //< Integer value
		Int02           = 12,   //< Integer value
		Int03           = 13,   //< Integer value
		Int04           = 14,   //< Integer value
		Int05           = 15,   //< Integer value

		/// <summary>
		/// A value of 3600 means one hour after midnight on 1.1.2000, local time.
		/// </summary>
		Datetime01      = 16,   //< Seconds since 1.1.2000 (based local time)
		Datetime02      = 17,   //< Seconds since 1.1.2000 (based local time)
		Datetime03      = 18,   //< Seconds since 1.1.2000 (based local time)
		Datetime04      = 19,   //< Seconds since 1.1.2000 (based local time)
		Datetime05      = 20,   //< Seconds since 1.1.2000 (based local time)
	} // enMasterDataTypes
}
