/*
 * Wraps a lazily opened data-sync client and relays its progress events to two listeners: a
 * general progress callback with an optional formatted label, and the step currently being run.
 * GetClient opens the client against ServersWithPort and the local cache on first use and
 * subscribes to its progress event. Close unsubscribes and releases the client, so the next
 * GetClient opens a new one. The Execute methods set the current step or label text before running
 * an action on the client, and DataSyncProgress reads these when progress arrives.
 */
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Interfaces;
using SpeechExec.Recognition.SpeechMagic.LocalCache;
using SpeechMagic.InterActive.DataSync;
using System;

namespace SpeechExec.Recognition.SpeechMagic.Remote
{
    internal class DataSynchronizationClient
    {
        private IClient _dataSyncClient;

        private IProgressCallback _progressCallback;

        internal virtual string[] ServersWithPort { get; set; }

        internal virtual string CurrentProgressText { get; set; }

        internal virtual IStepProgress CurrentStepProgress { get; set; }

        /// <summary>
        /// Each teardown call is wrapped separately, so a failure while unsubscribing or closing
        /// still lets the other call run and the field be cleared.
        /// </summary>
        internal virtual void Close()
        {
            Trace.LogEnter("DataSynchronizationClient", "Close");
            if (_dataSyncClient != null)
            {
                try
                {
                    _dataSyncClient.OnProgress -= DataSyncProgress;
                }
                catch
                {
                }
                try
                {
                    _dataSyncClient.Close();
                }
                catch
                {
                }
                _dataSyncClient = null;
            }
        }

        internal virtual IClient GetClient()
        {
            Trace.LogEnter("DataSynchronizationClient", "GetClient");
            if (_dataSyncClient == null)
            {
                _dataSyncClient = ObjectFactory.GetInstance<IClient, Client>();
                // ServersWithPort must be set before the first call, because it is read only when
                // the client is opened.
                _dataSyncClient.OpenForCache(ServersWithPort, LocalCacheManager.LocalCacheDir, LocalCacheManager.LocalCacheConnectionString);
                _dataSyncClient.OnProgress += DataSyncProgress;
            }
            return _dataSyncClient;
        }

        internal virtual void AttachProgressCallback(IProgressCallback progressCallback)
        {
            Trace.LogEnter("DataSynchronizationClient", "AttachProgressCallback");
            _progressCallback = progressCallback;
        }

        internal virtual void ExecuteStepWithProgress(Action<IClient> action, IStepProgressCallback progressCallback, string displayText)
        {
            Trace.LogEnter("DataSynchronizationClient", "ExecuteStepWithProgress");
            // The new step is stored in CurrentStepProgress so DataSyncProgress can forward
            // progress to it, and the step is disposed when the action ends.
            using (IStepProgress stepProgress = CurrentStepProgress = progressCallback.AddNewStep(displayText))
            {
                try
                {
                    action(GetClient());
                    CurrentStepProgress.SetState(StepState.Success);
                }
                catch (Exception ex)
                {
                    // A failing action marks only its own step as errored and does not rethrow, so
                    // the caller carries on.
                    CurrentStepProgress.SetError(ex.Message);
                }
            }
        }

        internal virtual void ExecuteActionWithProgress(Action<IClient> action, string progressText)
        {
            Trace.LogEnter("DataSynchronizationClient", "ExecuteActionWithProgress");
            try
            {
                CurrentProgressText = progressText;
                action(GetClient());
            }
            finally
            {
                CurrentProgressText = null;
            }
        }

        internal void DataSyncProgress(int progress)
        {
            Trace.LogEnter("DataSynchronizationClient", "DataSyncProgress", "progress = {0}", new object[]
            {
                progress
            });
            if (_progressCallback != null)
            {
                _progressCallback.StepTo(progress);
                if (!string.IsNullOrEmpty(CurrentProgressText))
                {
                    // CurrentProgressText is a format string: with "Loading {0}%" and progress 30,
                    // the label becomes "Loading 30%".
                    _progressCallback.SetProgressLabel(string.Format(CurrentProgressText, progress));
                }
            }
            if (CurrentStepProgress != null && !CurrentStepProgress.IsFinished)
            {
                CurrentStepProgress.SetProgress(progress);
            }
        }
    }
}
