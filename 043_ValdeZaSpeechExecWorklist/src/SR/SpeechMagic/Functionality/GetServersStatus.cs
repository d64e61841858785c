/*
 * Checks the SpeechMagic server connections in two stages, first the query servers named in args
 * and then the data synchronization servers. Both checks write their results into the same args
 * object. A cancellation seen after the first stage skips the second.
 */
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Remote;
using ValdeZa.SpeechExec.Core;

namespace ValdeZa.SpeechExec.Worklist.SR.SpeechMagic.Functionality
{
    /// <summary>
    /// This functionality gets the status of all client/server connections.
    /// </summary>
    internal class GetServersStatus : SpeechMagicFunctionalityBase<GetServersStatusArgs>
    {
        #region Methods

        /// <summary>
        /// Executes the get client/server status.
        /// </summary>
        /// <param name="args">The arguments <see cref="GetServersStatusArgs"/> containing addresses to be checked.</param>
        public override void Execute(GetServersStatusArgs args)
        {
            Trace.LogEnter(nameof(GetServersStatus), nameof(Execute), "{0}", args);

            var factory = ObjectFactory.GetInstance<IClientFactory, ClientFactory>();
            using (var dataQueryClient = factory.CreateDisposableDataQueryClient(args.RemoteSMAPIServers))
            {
                dataQueryClient.CheckServerStatus(args);
            }

            // Cancellation is checked only between the two stages, so a request made during the
            // second check is not seen here.
            if (args.ProgressCallback.IsCancellationRequested)
            {
                return;
            }

            // With a null or empty context list there is nothing to distribute, so the
            // synchronization servers are not checked.
            if (args.AvailableContexts != null && args.AvailableContexts.Length > 0)
            {
                // The first client has already been disposed before this one is created.
                using (var dataDistributionClient = factory.CreateDisposableDataSynchronizationClient(args.DataSynchronizationServers))
                {
                    dataDistributionClient.CheckServerStatus(args);
                }
            }
        }

        #endregion
    }
}
