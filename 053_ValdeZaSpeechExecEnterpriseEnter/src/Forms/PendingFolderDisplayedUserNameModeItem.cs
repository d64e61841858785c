/*
 * Pairs a PendingFolderDisplayedUserNameMode value with a display name string; only the
 * constructor sets either value.
 */
using ValdeZa.SpeechExec.Common.Enums;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
	internal class PendingFolderDisplayedUserNameModeItem
	{
		/// <summary>
		/// Stores both arguments as given, without checking them for null.
		/// </summary>
		public PendingFolderDisplayedUserNameModeItem(PendingFolderDisplayedUserNameMode mode, string displayName)
		{
			DisplayMode = mode;
			DisplayName = displayName;
		}

		public PendingFolderDisplayedUserNameMode DisplayMode { get; private set; }
		public string DisplayName { get; private set; }
	}
}
