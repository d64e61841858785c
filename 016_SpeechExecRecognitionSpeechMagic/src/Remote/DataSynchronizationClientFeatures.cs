/*
 * Keeps the local recognition cache and the servers in step: user profiles and ConTexts are pulled
 * down, while initial training and registered dictations are pushed up. Initialize stores the
 * server list and progress callback that later calls rely on. Each operation then either calls the
 * client from GetClient directly or passes a lambda over the SDK client to
 * ExecuteActionWithProgress or ExecuteStepWithProgress with a progress text. Failures in initial
 * training and single-ConText synchronization are caught and written into the args object. Version
 * checks, bulk ConText synchronization and adaptation uploads let exceptions reach the caller.
 */
using System;
using System.Linq;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core.Interfaces;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Properties;
using SdkClient = SpeechMagic.InterActive.DataSync.IClient;

namespace SpeechExec.Recognition.SpeechMagic.Remote
{
    /// <summary>
    /// The data synchronization with the SpeechMagic servers: user profiles and ConTexts into the
    /// local cache, initial training and dictations for adaptation up to the servers.
    /// </summary>
    internal class DataSynchronizationClientFeatures : DataSynchronizationClient, IDataSyncClient
    {
        /// <summary>
        /// Replaces any previous server list and attaches the callback that the progress-reporting
        /// helpers below use.
        /// </summary>
        public virtual void Initialize(string[] servers, IProgressCallback progressCallback)
        {
            Trace.LogEnter(nameof(DataSynchronizationClientFeatures), nameof(Initialize), "{0}", string.Join(";", servers ?? new string[0]));
            // A null list is stored as an empty array, so the trace line above and later readers
            // of ServersWithPort never see null.
            ServersWithPort = servers ?? new string[0];
            AttachProgressCallback(progressCallback);
        }

        public virtual void Dispose()
        {
            Close();
        }

        /// <summary>
        /// True when the local cache holds the user at the server's version (or, with no server
        /// reachable, holds the user at all).
        /// </summary>
        public virtual bool IsUserReadyForRecognition(UserProfile user)
        {
            Trace.LogEnter(nameof(DataSynchronizationClientFeatures), nameof(IsUserReadyForRecognition), "{0}", user);
            SdkClient client = GetClient();
            // Reads the version with the second argument true first, outside the try, so a failure
            // there reaches the caller; a negative value means the cache does not hold the user.
            int cached = client.GetUserVersion(user.UserName, true);
            try
            {
                // Ready only when cached and not older than the other version: cached 4 with 4
                // gives true, cached 3 with 4 gives false, and cached -1 is always false.
                return cached >= 0 && cached >= client.GetUserVersion(user.UserName, false);
            }
            catch (System.IO.IOException)
            {
                // When the version lookup fails with an IOException, having the user in the cache
                // at all is enough.
                return cached >= 0;
            }
        }

        /// <summary>
        /// Copies the user's profile and ConTexts from the server into the local cache; a profile
        /// already in the cache is only copied again when synchronizeLocallyAvailableProfile is set
        /// or the server has a newer version.
        /// </summary>
        public virtual void SynchronizeUserProfileFromServer(UserProfile user, bool synchronizeLocallyAvailableProfile)
        {
            Trace.LogEnter(nameof(DataSynchronizationClientFeatures), nameof(SynchronizeUserProfileFromServer), "{0}", user);

            // Unless a fresh copy is forced, this check contacts the server and skips the download
            // when the cache is already current.
            if (!synchronizeLocallyAvailableProfile && IsUserReadyForRecognition(user))
            {
                return;
            }

            // The progress text ends in a {0}% placeholder, which is left for the progress helper
            // to fill.
            ExecuteActionWithProgress(client => client.SynchronizeUser(user.UserName), Resources.SynchronizingSpeechMagicUserProfile + " {0}%");
        }

        public void PerformInitialTraining(StartInitialTrainingArgs args)
        {
            Trace.LogEnter(nameof(DataSynchronizationClientFeatures), nameof(PerformInitialTraining), "{0}", args.UserName);
            try
            {
                // The input channel is sent as its SettingStringValue; an exception here skips the
                // next two lines, so the channel is only recorded as trained after the upload
                // succeeds.
                ExecuteActionWithProgress(client => client.UploadInitialTraining(args.UserName, args.InputChannel.SettingStringValue), Resources.UploadInitialTrainingToServer + " {0}%");
                Settings.Default.AddTrainedUserInputChannel(args.UserName, args.InputChannel);
                args.Result = InitialTrainingResult.Success;
            }
            catch (Exception ex)
            {
                // Every failure, including a failed upload, is reported as
                // UserSynchronizationFailed with the exception message, and nothing is rethrown.
                Trace.LogError("SpeechMagic initial training failed.", ex);
                args.ErrorMessage = ex.Message;
                args.Result = InitialTrainingResult.UserSynchronizationFailed;
            }
        }

        public void RegisterDictationForAdaptation(string jobId, string audioFilePath)
        {
            Trace.LogEnter(nameof(DataSynchronizationClientFeatures), nameof(RegisterDictationForAdaptation), "{0}", jobId);
            // Only registers the job and its audio file with the client; nothing is sent until
            // UploadAdaptationData runs.
            GetClient().RegisterDictation(jobId, audioFilePath);
        }

        public void UploadAdaptationData()
        {
            Trace.LogEnter(nameof(DataSynchronizationClientFeatures), nameof(UploadAdaptationData));
            // No progress text is passed for this upload.
            ExecuteActionWithProgress(client => client.UploadRegisteredDictations(), null);
        }

        public void SynchronizeContexts(Context[] contexts, IStepProgressCallback progressCallback)
        {
            Trace.LogEnter(nameof(DataSynchronizationClientFeatures), nameof(SynchronizeContexts));
            // Each ConText gets its own progress step, in array order; nothing is caught here, so
            // one failure stops the loop and leaves the later ConTexts unsynchronized.
            foreach (Context context in contexts)
            {
                ExecuteStepWithProgress(client => client.SynchronizeContext(context.Name), progressCallback, Resources.SynchronizingContext + " " + context.Name);
            }
        }

        public void SynchronizeContext(SynchronizeContextsArgs args)
        {
            Trace.LogEnter(nameof(DataSynchronizationClientFeatures), nameof(SynchronizeContext), "{0}", args.ContextNameToSynchronize);
            try
            {
                ExecuteActionWithProgress(client => client.SynchronizeContext(args.ContextNameToSynchronize), Resources.SynchronizingContext + " {0}%");
            }
            catch (Exception ex)
            {
                // Only ErrorMessage is set on failure; the args carry no result value for this
                // operation.
                Trace.LogError("SpeechMagic ConText synchronization failed.", ex);
                args.ErrorMessage = ex.Message;
            }
        }

        /// <summary>
        /// One step per data synchronization server: reachable or "Connection failed".
        /// </summary>
        public void CheckServerStatus(GetServersStatusArgs args)
        {
            Trace.LogEnter(nameof(DataSynchronizationClientFeatures), nameof(CheckServerStatus));
            // The check itself is shared with the other server kinds; only the list of servers and
            // the label differ.
            DataQueryClient.CheckServers(args.DataSynchronizationServers, args.ProgressCallback, Resources.DataSynchronizationServer);
        }
    }
}
