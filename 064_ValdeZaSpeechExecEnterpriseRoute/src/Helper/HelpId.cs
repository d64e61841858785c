using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper
{
	/// <summary>
	/// Help Id used to uniquely identify a Help topic
	/// </summary>
	internal enum HelpId
	{
		/// <summary>
		/// The configuration screen
		/// </summary>
		Configuration = 1,
		/// <summary>
		/// The taks editor screen
		/// </summary>
		TaskEditor = 2,
		/// <summary>
		/// The action tab of the task editor screen.
		/// </summary>
		TaskEditorAction = 3,
		/// <summary>
		/// The criteria editor screen
		/// </summary>
		CriteriaEditor = 4,
		/// <summary>
		/// The misc. properties tab of the task editor screen
		/// </summary>
		TaskEditorMiscProps = 5,
		/// <summary>
		/// The schedule editor screen.
		/// </summary>
		ScheduleEditor = 6,
		/// <summary>
		/// The source folders tab of the task editor screen.
		/// </summary>
		TaskEditorSourceFolders = 7,
		/// <summary>
		/// Log configuration dialog
		/// </summary>
		LogConfiguration = 8,
		/// <summary>
		/// The task list tab of the main screen
		/// </summary>
		Tasklist = 9,
		/// <summary>
		/// The welcome screen.
		/// </summary>
		Welcome = 10,
		/// <summary>
		/// The date and time editor.
		/// </summary>
		DateTimeEditor = 11,
		/// <summary>
		/// The import / export dialog
		/// </summary>
		ImportExport = 12,
		/// <summary>
		/// The SmtpServer editor dialog.
		/// </summary>
		SmtpSettings = 13,
		/// <summary>
		/// The default date time and formatting dialog.
		/// </summary>
		DefaultDateTimeFormatting = 14
	}
}
