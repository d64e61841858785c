namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls
{
	/// <summary>
	/// Style for the group
	/// </summary>
	public enum CheckGroupStyle
	{
		/// <summary>
		/// Expandable.
		/// </summary>
		Expandable,
		/// <summary>
		/// Expandable, form remains visible when group will collapsed.
		/// </summary>
		ExpandableWithForm,
		/// <summary>
		/// Non expandable.
		/// </summary>
		NonExpandable
	}
}
