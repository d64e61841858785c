namespace ValdeZa.SpeechExec.Shared
{
	/*!
	  Codings of simple datatypes
      0 ( false) or 1 ( true)
      number of seconds since 1.1.2000
      only date, no time ( DD.MM.YYYY)
      only directory/path for data item
      order number in a value list
      only file name for data item
      floating point number
      integer number
      order number in a sublist, sum of several values at the same time ( e.g. bitmask)
      string
      integer number
    */
	public enum enBasicTypes
	{
		/// <summary>
		/// UNKNOWN is -1, so BOOL takes 0 and each later member counts up by one; inserting a
		/// member shifts every value after it.
		/// </summary>
		UNKNOWN = - 1 ,
		BOOL ,
		DATETIME ,
		DATE ,
		DIRECTORY ,
		ENUM ,
		FILE ,
		FLOAT ,
		INTEGER ,
		MULTIENUM ,
		STRING ,
		DOCUMENT
	} // enBasicTypes

	/// <summary>
	/// Simple is 0, EditableList is 1 and ReadOnlyList is 2.
	/// </summary>
	public enum enStringEditTypes
	{
		Simple = 0 , EditableList , ReadOnlyList
	} // enStringEditTypes
}
