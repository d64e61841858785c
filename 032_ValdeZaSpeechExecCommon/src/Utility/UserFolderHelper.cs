/*
 * Builds the default paths of the user's SpeechExec folders by joining a root with the folder
 * names kept in DirectoryHelper. The flag passed to the constructor is fixed for the object's
 * life. It chooses whether a path starts with a literal root or with an unexpanded
 * %SE_LOCAL_DICT_ROOT% or %SE_LOCAL_TEMP% variable; nothing here expands the variable.
 */
using System.IO;

namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// Default paths of the user's folders under My Documents\SpeechExec (temp folders under the
	/// temp folder). With variables, as admins and enterprise installs keep them, the paths start
	/// with %SE_LOCAL_DICT_ROOT% or %SE_LOCAL_TEMP% instead.
	/// </summary>
	public class UserFolderHelper
	{
		private readonly bool m_useVariables;

		public UserFolderHelper(bool useVariables)
		{
			m_useVariables = useVariables;
		}

		private string Root
		{
			// The pieces are joined with + rather than Path.Combine, so separators come only from
			// the pieces themselves.
			get { return m_useVariables ? "%SE_LOCAL_DICT_ROOT%" : DirectoryHelper.USER_MYDICTATIONS_ROOT_FOLDER; }
		}

		public string AUTH_FINISH_FOLDER { get { return Root + DirectoryHelper.AUTH_FINISH_DIR; } }
		public string AUTH_SUSPENDED_FOLDER { get { return Root + DirectoryHelper.AUTH_SUSPENDED_DIR; } }
		public string AUTH_ARCHIVE_FOLDER { get { return Root + DirectoryHelper.AUTH_ARCHIVE_DIR; } }
		public string AUTH_CONFIDENTIAL_FOLDER { get { return Root + DirectoryHelper.AUTH_CONFIDENTIAL_DIR; } }
		public string AUTH_MYTRANS_FOLDER { get { return Root + DirectoryHelper.AUTH_MYTRANS_DIR; } }
		public string TRAN_SUSPENDED_FOLDER { get { return Root + DirectoryHelper.TRAN_SUSPENDED_DIR; } }
		public string TRAN_ARCHIVE_FOLDER { get { return Root + DirectoryHelper.TRAN_ARCHIVE_DIR; } }
		public string TRANSCRIBE_FINISHED_FOLDER { get { return Root + DirectoryHelper.TRANSCRIBE_FINISHED_DIR; } }
		public string BACKUP_FOLDER { get { return Root + DirectoryHelper.BACKUP_DIR; } }
		public string ADAPTATION_FOLDER { get { return Root + DirectoryHelper.ADAPTATION_DIR; } }

		/// <summary>
		/// rolePrefix is inserted as given between the root and the folder name. An empty prefix,
		/// or a null one, which concatenation treats as empty, gives the path with no role part.
		/// </summary>
		public string INBOX_FOLDER(string rolePrefix) { return Root + rolePrefix + DirectoryHelper.INBOX_DIR; }
		public string OUTBOX_FOLDER(string rolePrefix) { return Root + rolePrefix + DirectoryHelper.OUTBOX_DIR; }
		public string SENTITEMS_FOLDER(string rolePrefix) { return Root + rolePrefix + DirectoryHelper.SENTITEMS_DIR; }
		public string LOCAL_WORK_FOLDER(string rolePrefix) { return Root + rolePrefix + DirectoryHelper.LOCAL_WORK_DIR; }

		public string TEMP_FOLDER(string rolePrefix)
		{
			// Without variables, the root is the system temp path with a trailing backslash
			// ensured. A SpeechExec segment, the role prefix and the temp folder name follow; for
			// example, a temp path ending in Temp and prefix P give a path starting
			// Temp\SpeechExec\P.
			string tempRoot = m_useVariables ? "%SE_LOCAL_TEMP%" : DirectoryHelper.addMissingBackslash(Path.GetTempPath());
			return tempRoot + DirectoryHelper.addMissingBackslash("SpeechExec") + rolePrefix + DirectoryHelper.TEMP_DIR;
		}
	}
}
