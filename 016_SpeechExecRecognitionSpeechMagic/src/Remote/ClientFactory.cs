/*
 * Builds the two remote clients that callers use against a set of servers. Each method gets a new
 * instance from ObjectFactory and passes it the server list through Initialize, along with an
 * optional progress callback for synchronization. It then returns the instance as its interface.
 */
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Remote;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Interfaces;

namespace SpeechExec.Recognition.SpeechMagic.Remote
{
    public sealed class ClientFactory : IClientFactory
    {
        public IDataQueryClient CreateDisposableDataQueryClient(string[] servers)
        {
            Trace.LogEnter("ClientFactory", "CreateDisposableDataQueryClient");
            DataQueryClient dataQueryClient = ObjectFactory.GetInstance<DataQueryClient>();
            dataQueryClient.Initialize(servers);
            return dataQueryClient;
        }

        /// <summary>
        /// The progress callback defaults to null, so callers that need no progress reporting may
        /// leave it out.
        /// </summary>
        public IDataSyncClient CreateDisposableDataSynchronizationClient(string[] servers, IProgressCallback progressCallback = null)
        {
            Trace.LogEnter("ClientFactory", "CreateDisposableDataSynchronizationClient");
            DataSynchronizationClientFeatures dataSynchronizationClientFeatures = ObjectFactory.GetInstance<DataSynchronizationClientFeatures>();
            dataSynchronizationClientFeatures.Initialize(servers, progressCallback);
            return dataSynchronizationClientFeatures;
        }
    }
}
