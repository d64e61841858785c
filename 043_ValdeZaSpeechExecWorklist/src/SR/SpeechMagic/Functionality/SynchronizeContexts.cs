/*
 * Synchronizes SpeechMagic contexts by first calling a data query client on the remote API
 * servers, then a data synchronization client on the data sync servers. Execute takes the
 * single-context path when a context name is given and the all-contexts path otherwise. Both paths
 * share one args object, and the sync step reads fields of it, such as ErrorMessage or
 * AvailableContexts, after the query call, so the query must run first. Each client comes from the
 * factory and is disposed right after its one call.
 */
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;
using ValdeZa.SpeechExec.Common;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.Core;
using IClientFactory = SpeechExec.Recognition.Common.Interfaces.SpeechMagic.IClientFactory;
using ClientFactory = SpeechExec.Recognition.SpeechMagic.Remote.ClientFactory;

namespace ValdeZa.SpeechExec.Worklist.SR.SpeechMagic.Functionality
{
    /// <summary>
    /// SpeechMagic functionality to synchronize SpeechMagic context
    /// </summary>
    internal class SynchronizeContexts : SpeechMagicFunctionalityBase<SynchronizeContextsArgs>
    {
        /// <summary>
        /// Executes the synchronization for the requested context or for all available contexts
        /// </summary>
        /// <param name="args">The arguments</param>
        public override void Execute(SynchronizeContextsArgs args)
        {
            Trace.LogEnter("SynchronizeContexts", "Execute", "{0}", args);

            // A null or empty name means every available context is synchronized.
            if (string.IsNullOrEmpty(args.ContextNameToSynchronize))
            {
                this.SynchronizeAllContexts(args);
            }
            else
            {
                this.SynchronizeContext(args);
            }
        }

        /// <summary>
        /// Synchronizes the SpeechMagic context.
        /// </summary>
        /// <param name="contextsArgs">The contexts args.</param>
        private void SynchronizeContext(SynchronizeContextsArgs contextsArgs)
        {
            Trace.LogEnter("SynchronizeContexts", "SynchronizeContext");

            // The query client is disposed before any sync client is created, so the two are never
            // open together.
            using (IDataQueryClient dataQueryClient =
                ObjectFactory.GetInstance<IClientFactory, ClientFactory>().CreateDisposableDataQueryClient(this.GetRemoteSMAPIServers()))
            {
                dataQueryClient.GetContextLanguage(contextsArgs);
            }

            // Synchronization runs only when the args carry no error message after the language
            // lookup.
            if (string.IsNullOrEmpty(contextsArgs.ErrorMessage))
            {
                // This path hands the args' ProgressCallback to the client, while the all-contexts
                // path passes null and reports progress per step instead.
                using (IDataSyncClient dataSyncClient =
                    ObjectFactory.GetInstance<IClientFactory, ClientFactory>().CreateDisposableDataSynchronizationClient(this.GetDataSyncServers(), contextsArgs.ProgressCallback))
                {
                    dataSyncClient.SynchronizeContext(contextsArgs);
                }
            }
        }

        /// <summary>
        /// Synchronizes all the available SpeechMagic context.
        /// </summary>
        /// <param name="contextsArgs">The contexts args.</param>
        private void SynchronizeAllContexts(SynchronizeContextsArgs contextsArgs)
        {
            Trace.LogEnter("SynchronizeContexts", "SynchronizeAllContexts");

            using (IDataQueryClient dataQueryClient =
                ObjectFactory.GetInstance<IClientFactory, ClientFactory>().CreateDisposableDataQueryClient(this.GetRemoteSMAPIServers()))
            {
                dataQueryClient.GetAvailableContexts(contextsArgs);
            }

            // Nothing is synchronized if cancellation was requested or the available contexts
            // array is empty.
            if (!contextsArgs.CancelableCallback.IsCancellationRequested && contextsArgs.AvailableContexts.Length > 0)
            {
                using (IDataSyncClient dataSyncClient =
                    ObjectFactory.GetInstance<IClientFactory, ClientFactory>().CreateDisposableDataSynchronizationClient(this.GetDataSyncServers(), (IProgressCallback)null))
                {
                    // All contexts go in one call, with StepProgressCallback reporting progress
                    // for each step.
                    dataSyncClient.SynchronizeContexts(contextsArgs.AvailableContexts, contextsArgs.StepProgressCallback);
                }
            }
        }
    }
}
