/*
 * Reads the user information of the speakers registered on the remote SpeechMagic servers through
 * a disposable data query client, and keeps the last result in an instance field. A cached request
 * reuses that array and queries only when nothing is cached yet; any other request always queries
 * the servers.
 */
using ValdeZa.SpeechExec.Core;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Remote;

namespace ValdeZa.SpeechExec.Worklist.SR.SpeechMagic.Functionality
{
    /// <summary>
    /// This functionality gets all speakers who are registered on the SpeechMagic server.
    /// </summary>
    internal class GetAllUserInformations : SpeechMagicFunctionalityBase<GetAllUserInformationsForAdminArgs>
    {
        #region Members

        /// <summary>
        /// Holds the array from the latest query. It is null until the first query, and a null
        /// result keeps it null, so the next cached request queries again.
        /// </summary>
        private UserInfo[] _cachedUserInformations;

        #endregion

        #region Methods

        /// <summary>
        /// Gets all remote SpeechMagic user information names.
        /// </summary>
        /// <param name="args">The parameter <see cref="GetAllUserInformationsForAdminArgs"/> to handle.</param>
        public override void Execute(GetAllUserInformationsForAdminArgs args)
        {
            Trace.LogEnter(nameof(GetAllUserInformations), nameof(Execute), "{0}", args);

            if (args.IsCachedInfoRequested)
            {
                if (_cachedUserInformations == null)
                {
                    GetAllRemoteUserInformations(args);
                }

                args.UserInformation = _cachedUserInformations;
            }
            else
            {
                // An uncached request also refreshes the cache for later cached requests.
                GetAllRemoteUserInformations(args);
            }
        }

        private void GetAllRemoteUserInformations(GetAllUserInformationsArgsBase args)
        {
            Trace.LogEnter("GetUserInformations", nameof(GetAllRemoteUserInformations));

            var factory = ObjectFactory.GetInstance<IClientFactory, ClientFactory>();
            // The client is disposed when the block ends, even if the query throws; exceptions are
            // not caught here and reach the caller.
            using (var systemClient = factory.CreateDisposableDataQueryClient(GetRemoteSMAPIServers()))
            {
                systemClient.GetAvailableUserInformations(args);
                // The client writes its result into args, so the cache is read back from there.
                _cachedUserInformations = args.UserInformation;
            }
        }

        #endregion
    }
}
