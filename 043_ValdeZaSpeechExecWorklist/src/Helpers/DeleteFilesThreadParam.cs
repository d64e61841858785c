/*
 * Parameter object for a progress-reporting delete, carrying a files-by-folder collection and a
 * recycle-bin flag.
 */
namespace ValdeZa.SpeechExec.Worklist.Helpers
{
	class DeleteFilesThreadParam : ProgressOpThreadParamBase
	{
		internal FolderManagement.FilesByFolderCollection DeletedFiles;
		internal bool DeleteToRecycleBin;

		public DeleteFilesThreadParam()
		{
		}
	}
}
