/*
 * File-operation parameter base that adds a collection of successfully queued files, created empty
 * for each instance.
 */
using System.Collections.Specialized;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
	class SuccessfullyQueuedThreadParamBase : FileOpThreadParam
	{
		internal StringCollection SuccessfullyQueuedFiles = new StringCollection();

		public SuccessfullyQueuedThreadParamBase()
		{
		}
	}
}
