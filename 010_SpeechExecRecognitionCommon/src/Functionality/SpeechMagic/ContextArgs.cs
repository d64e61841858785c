using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using ValdeZa.SpeechExec.Core.Interfaces;

namespace SpeechExec.Recognition.Common.Functionality.SpeechMagic
{
	/// <summary>
	/// Synchronizes all ConTexts (step progress) or the one named (plain progress) from the
	/// servers to the local cache.
	/// </summary>
	public class SynchronizeContextsArgs : SpeechMagicArgs
	{
		public SynchronizeContextsArgs(IStepProgressCallback stepProgressCallback)
		{
			this.StepProgressCallback = stepProgressCallback;
			this.CancelableCallback = stepProgressCallback;
		}

		public SynchronizeContextsArgs(string contextNameToSynchronize, IProgressCallback progressCallback)
		{
			this.ContextNameToSynchronize = contextNameToSynchronize;
			this.ProgressCallback = progressCallback;
			this.CancelableCallback = progressCallback;
		}

		public string ContextNameToSynchronize { get; private set; }

		/// <summary>
		/// The language of ContextNameToSynchronize, as the servers give it.
		/// </summary>
		public LanguageId ContextLanguage { get; set; }

		public IStepProgressCallback StepProgressCallback { get; private set; }

		public IProgressCallback ProgressCallback { get; private set; }

		public ICancelableCallback CancelableCallback { get; private set; }

		public Context[] AvailableContexts { get; set; }
	}

	/// <summary>
	/// Asks for the ConTexts held in the local cache.
	/// </summary>
	public class GetAvailableContextsArgs : SpeechMagicArgs
	{
		public Context[] AvailableContexts { get; set; }
	}

	/// <summary>
	/// Opens a session for editing autotexts.
	/// </summary>
	public class CreateAutotextSessionArgs : SpeechMagicArgs
	{
		public IAutotextEditorSession Session { get; set; }
	}

	/// <summary>
	/// Checks the remote API servers and, when ConTexts are available, the synchronization
	/// servers; each server is one step of the progress.
	/// </summary>
	public class GetServersStatusArgs : SpeechMagicArgs
	{
		public GetServersStatusArgs(string[] remoteSMAPIServers, string[] dataSynchronizationServers, IStepProgressCallback progressCallback)
		{
			this.RemoteSMAPIServers = remoteSMAPIServers;
			this.DataSynchronizationServers = dataSynchronizationServers;
			this.ProgressCallback = progressCallback;
		}

		public string[] RemoteSMAPIServers { get; private set; }

		public string[] DataSynchronizationServers { get; private set; }

		public IStepProgressCallback ProgressCallback { get; private set; }

		public Context[] AvailableContexts { get; set; }
	}
}
