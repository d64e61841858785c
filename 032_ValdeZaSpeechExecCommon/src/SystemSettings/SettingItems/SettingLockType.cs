namespace ValdeZa.SpeechExec.Common.SystemSettings.SettingItems
{
	/// <summary>
	/// None is 0, so an unset lock type leaves the value modifiable by the user.
	/// </summary>
	public enum SettingLockType
	{
		/// <summary>
		/// the sys admin is not locked the value, so user could modify it
		/// </summary>
		None,
		/// <summary>
		/// the sys admin is overriding the user's setting
		/// </summary>
		SysOverride,
		/// <summary>
		/// the sys admin is locked the value, so user could only the view the value
		/// </summary>
		UserLocked,
	}
}
