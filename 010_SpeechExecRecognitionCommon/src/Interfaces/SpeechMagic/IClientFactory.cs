/*
 * Creates query and synchronization clients for a list of servers. The caller owns each returned
 * client and disposes it.
 */
using ValdeZa.SpeechExec.Core.Interfaces;

namespace SpeechExec.Recognition.Common.Interfaces.SpeechMagic
{
	public interface IClientFactory
	{
		IDataQueryClient CreateDisposableDataQueryClient(string[] servers);

		IDataSyncClient CreateDisposableDataSynchronizationClient(string[] servers, IProgressCallback progressCallback = null);
	}
}
