using System;


namespace ValdeZa.SpeechExec.Common.IDs
{
	/// <summary>
	/// Implicit values, so Path is 0 and therefore the default.
	/// </summary>
	public enum VariableType
	{
		Path,
		String,
		/// <summary>A file path (the system variable editor's file rows).</summary>
		File
	}

}
