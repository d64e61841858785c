/*
 * Wraps the remote API's data sync client: every query opens a fresh client on the configured
 * servers with the local cache, runs one delegate and closes it. Results and failures go back
 * through the args objects; most methods catch exceptions and put the message into ErrorMessage
 * instead of throwing. Initialize must run before any query so the server list is set, and
 * CheckServerStatus replaces that list with the first reachable server.
 */
using System;
using System.IO;
using System.Linq;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Interfaces;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.LocalCache;
using SpeechExec.Recognition.SpeechMagic.Properties;
using SdkClient = SpeechMagic.InterActive.DataSync.IClient;
using SdkClientClass = SpeechMagic.InterActive.DataSync.Client;

namespace SpeechExec.Recognition.SpeechMagic.Remote
{
    /// <summary>
    /// Queries the remote SpeechMagic (API) servers: users with their ConTexts and input channels,
    /// initial training state, ConTexts and their languages. Failures go to the args' ErrorMessage.
    /// </summary>
    internal class DataQueryClient : IDataQueryClient
    {
        private string[] _servers;

        /// <summary>
        /// A null list becomes an empty array, so _servers is never null after this call; the trace
        /// joins the servers with semicolons.
        /// </summary>
        public virtual void Initialize(string[] servers)
        {
            Trace.LogEnter(nameof(DataQueryClient), nameof(Initialize), "{0}", string.Join(";", servers ?? new string[0]));
            _servers = servers ?? new string[0];
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// One client per call: it is opened on the current server list and cache, handed to the
        /// delegate, and closed in finally even when the delegate throws, so no client outlives a
        /// query.
        /// </summary>
        private T Query<T>(Func<SdkClient, T> query)
        {
            SdkClient client = ObjectFactory.GetInstance<SdkClient, SdkClientClass>();
            client.OpenForCache(_servers, LocalCacheManager.LocalCacheDir, LocalCacheManager.LocalCacheConnectionString);
            try
            {
                return query(client);
            }
            finally
            {
                client.Close();
            }
        }

        /// <summary>
        /// Asks the client for the context's language text and parses it case-insensitively into
        /// LanguageId; an unknown name makes Enum.Parse throw.
        /// </summary>
        private static Context ToContext(SdkClient client, string name)
        {
            return new Context(name, (LanguageId)Enum.Parse(typeof(LanguageId), client.GetContextLanguage(name, false), true));
        }

        public void GetAvailableUserInformations(GetAllUserInformationsArgsBase args)
        {
            Trace.LogEnter(nameof(DataQueryClient), nameof(GetAvailableUserInformations));
            try
            {
                Query(client =>
                {
                    // A null or empty filter returns all users; otherwise only names equal to the
                    // filter, compared case-sensitively, so "smith" does not match "Smith". All
                    // lookups below run on the same open client.
                    string[] users = string.IsNullOrEmpty(args.UserNameFilter)
                        ? client.GetUserNames()
                        : client.GetUserNames().Where(x => x == args.UserNameFilter).ToArray();
                    args.UserInformation = users.Select(user => new UserInfo(
                        user,
                        client.GetUserContexts(user).Select(x => ToContext(client, x)).ToArray(),
                        client.GetUserInputChannels(user).Select(x => new InputChannel(x)).ToArray())).ToArray();
                    args.AvailableContexts = client.GetContexts(false).Select(x => ToContext(client, x)).ToArray();
                    return true;
                });
            }
            catch (Exception ex)
            {
                Trace.LogError("SpeechMagic user informations could not be read.", ex);
                // Values already stored in args before the failure stay there; for example
                // UserInformation is kept when only the context list fails.
                args.ErrorMessage = ex.Message;
            }
        }

        public void GetInitialTrainingState(GetIfInitialTrainingNeededArgs args)
        {
            Trace.LogEnter(nameof(DataQueryClient), nameof(GetInitialTrainingState), "{0}", args.UserName);
            try
            {
                // The client reports whether the user is trained for this channel's setting text;
                // the result is negated, so a trained user gives false.
                args.IsInitialTrainingNeeded = !Query(client => client.IsUserTrained(args.UserName, args.InputChannel.SettingStringValue));
            }
            catch (Exception ex)
            {
                Trace.LogError("SpeechMagic initial training state could not be read.", ex);
                // Null marks the state as unknown rather than as needing or not needing training.
                args.IsInitialTrainingNeeded = null;
                args.ErrorMessage = ex.Message;
            }
        }

        public void GetAvailableContexts(SynchronizeContextsArgs args)
        {
            Trace.LogEnter(nameof(DataQueryClient), nameof(GetAvailableContexts));
            // Nothing is caught here, so a failing query reaches the caller as an exception and
            // ErrorMessage stays unset.
            args.AvailableContexts = Query(client => client.GetContexts(false).Select(x => ToContext(client, x)).ToArray());
        }

        public void GetContextLanguage(SynchronizeContextsArgs args)
        {
            Trace.LogEnter(nameof(DataQueryClient), nameof(GetContextLanguage), "{0}", args.ContextNameToSynchronize);
            try
            {
                args.ContextLanguage = Query(client => ToContext(client, args.ContextNameToSynchronize).Language);
            }
            catch (FileNotFoundException)
            {
                args.ErrorMessage = Resources.ErrorContextNotFound;
            }
            catch (Exception ex)
            {
                args.ErrorMessage = ex.Message;
            }
        }

        /// <summary>
        /// One step per remote API server; the ConTexts of the first reachable one are kept in the args.
        /// </summary>
        public void CheckServerStatus(GetServersStatusArgs args)
        {
            Trace.LogEnter(nameof(DataQueryClient), nameof(CheckServerStatus));
            // If no server answers, or the list is null or empty, AvailableContexts is left as it
            // was.
            string reachable = CheckServers(args.RemoteSMAPIServers, args.ProgressCallback, Resources.RemoteSpeechMagicAPIServer);
            if (reachable != null)
            {
                // Replaces the configured servers with the reachable one alone, so every later
                // query of this client goes to that server; the contexts are then read over a new
                // connection, outside any catch.
                Initialize(new[] { reachable });
                args.AvailableContexts = Query(client => client.GetContexts(false).Select(x => ToContext(client, x)).ToArray());
            }
        }

        /// <summary>
        /// Checks each server in a step of its own; gives the first reachable server, or null.
        /// </summary>
        internal static string CheckServers(string[] servers, IStepProgressCallback progressCallback, string serverKind)
        {
            string firstReachable = null;
            foreach (string server in servers ?? new string[0])
            {
                // Cancellation is checked before each server, so the one being checked finishes;
                // later servers get no step at all.
                if (progressCallback.IsCancellationRequested)
                {
                    break;
                }

                using (IStepProgress step = progressCallback.AddNewStep(string.Format("{0} {1}", serverKind, server)))
                {
                    SdkClient client = ObjectFactory.GetInstance<SdkClient, SdkClientClass>();
                    try
                    {
                        client.OpenForCache(new[] { server }, LocalCacheManager.LocalCacheDir, LocalCacheManager.LocalCacheConnectionString);
                        // Reading the contexts is the reachability test: the step counts as a
                        // success only if this call returns without throwing.
                        client.GetContexts(false);
                        step.SetState(StepState.Success);
                        // Keeps the first success but goes on checking the rest, so every server
                        // gets a state: with A failing and B and C answering, A gets an error, B
                        // and C success, and B is returned.
                        firstReachable = firstReachable ?? server;
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError("SpeechMagic server not reachable: " + server, ex);
                        step.SetError(Resources.ErrorConnectionFailed);
                    }
                    finally
                    {
                        client.Close();
                    }
                }
            }
            return firstReachable;
        }
    }
}
