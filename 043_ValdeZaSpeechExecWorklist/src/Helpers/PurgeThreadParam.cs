/*
 * Parameter object for a purge run. It holds a list of folders, each tagged as archive or backup
 * with a path, a day count and a keep-docs flag, plus started and finished flags.
 */
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
	class PurgeThreadParam : ProgressOpThreadParamBase
	{
		internal List<PurgeFolderData> Folders = new List<PurgeFolderData>();

		internal bool PurgeStarted;
		internal bool PurgeFinished;

		public PurgeThreadParam()
		{
		}

		internal enum FolderType
		{
			Archive,
			Backup
		}

		internal class PurgeFolderData
		{
			public FolderType FolderType { get;  set; }
			public string FolderPath { get;  set; }
			public int Days { get;  set; }
			public bool KeepDocs { get;  set; }

			public PurgeFolderData()
			{
			}
		}
	}
}
