/*
 * Runs the SR server's life cycle around one SRQueueManager. Start checks preconditions, then
 * wires the queue to the dictation property control, the converter, the result managers, mail,
 * license-error handling and folder watching. It initializes every component before starting the
 * queue, and finally starts a background thread that periodically asks the DragonProfileCloser to
 * check the profile. Stop takes these down in roughly the opposite order. It shares the stop
 * signal with the worker and the cancellation token with the converter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SEESRServerCommon.Server;
using SEEDNSSrServerImpl.Conversion;
using SEEDNSSrServerImpl.FolderWatcher;
using SEEDNSSrServerImpl.Settings;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Offline.Backup;
using SEEDNSSrServerImpl.Dragon;
using SEEDNSSrServerImpl.Exceptions;
using SEEDNSSrServerImpl.Helpers;
using SEEDNSSrServerImpl.Licensing;
using SEEDNSSrServerImpl.Logging;
using SEEDNSSrServerImpl.Mail;
using SEEDNSSrServerImpl.Threading;
using ValdeZa.SpeechExec;

namespace SEEDNSSrServerImpl
{
    /// <summary>
    /// The Dragon engine's SR server. Start runs the blocking start-up checks (the license among them) and throws
    /// PreconditionFailedException when one fails, then the non-blocking ones, which only warn; then it sets up the
    /// recognition queue and the components around it, and a worker that looks after the idle Dragon profile every
    /// interval until Stop.
    /// </summary>
    public class SRSServerMain : ISRServiceFunctionality
    {
        /// <summary>
        /// Wait between profile checks, cast to int for WaitOne; for example, 60000 gives one check
        /// per minute.
        /// </summary>
        private readonly uint _checkIntervalInMilliseconds;
        private readonly SEESRServerCommon.Server.Signals.Signals _signals = new SEESRServerCommon.Server.Signals.Signals();
        /// <summary>
        /// Start adds these in creation order and initializes them in that order; Stop
        /// deinitializes them in reverse. The profile closer and the result managers are handled
        /// outside this list.
        /// </summary>
        private readonly List<IDeinitializableComponent> _components = new List<IDeinitializableComponent>();
        private SRServiceLicenseManager _licenseManager;
        private SRQueueManager _queueManager;
        private DragonProfileCloser _dragonProfileCloser;
        private RecognitionResultManagerFactoryCreateAndInitResult _recognitionResultManagers;
        private Thread _worker;
        /// <summary>
        /// Its token goes to the converter manager, and Stop cancels it alongside setting the stop
        /// signal.
        /// </summary>
        private readonly CancellationTokenSource _cancellation = new CancellationTokenSource();

        public SRSServerMain(uint checkIntervalInMilliseconds)
        {
            _checkIntervalInMilliseconds = checkIntervalInMilliseconds;
        }

        public void Start()
        {
            Trace.LogEnter(nameof(SRSServerMain), "Start");
            _licenseManager = new SRServiceLicenseManager();
            var preconditionsHelper = new PreconditionsHelper(_licenseManager);
            // A failed blocking check throws before anything else is created, so a later Stop only
            // finds the license manager to free.
            if (!preconditionsHelper.CheckBlockingPreconditions(new EventLogger()))
            {
                throw new PreconditionFailedException();
            }

            preconditionsHelper.CheckNonBlockingPreconditions();

            var dictationPropertyControl = new DictationPropertyControl();
            dictationPropertyControl.Initialize(GroupSettingsManager.I.DictPropConfigFile);
            // Sets _queueManager, which every step below relies on.
            CreateQueueManager(dictationPropertyControl);
            _recognitionResultManagers = RecognitionResultManagerFactory.CreateAndInitRecognitionResultMangers(_queueManager);
            var mailManager = new MailManager();
            _queueManager.MailManager = mailManager;
            _components.Add(mailManager);
            _components.Add(new LicenseErrorHandler(mailManager, _licenseManager, _queueManager));
            _components.Add(new FolderWatcherManager(UserSettingsController.I.GetStringItem(SettingIDs.SR_QueueForEnterpriseFolder).Value,
                UserSettingsController.I.GetBoolItem(SettingIDs.SR_QueueForEnterpriseWatchFirstLevelSubfolders).BoolValue,
                dictationPropertyControl, _queueManager, _queueManager));
            _dragonProfileCloser = new DragonProfileCloser(_queueManager);
            _dragonProfileCloser.Initialize();
            // Components are initialized only after all of them exist and before the queue is
            // started.
            foreach (var component in _components)
            {
                component.Initialize();
            }

            _queueManager.Start();
            // A background thread does not keep the process alive on its own.
            _worker = new Thread(Work) { IsBackground = true, Name = "SRServer main" };
            _worker.Start();
        }

        /// <summary>
        /// The recognition queue and the converter it hands its conversions to. The queue's thread has no message loop,
        /// so the Dragon pinger that the offline recognizer takes runs on a threading timer.
        /// </summary>
        public SRQueueManager CreateQueueManager(DictationPropertyControl dictationPropertyControl)
        {
            ObjectFactory.RegisterInstance(new DragonPinger(true));
            IDictationFileManager dictationFileManager = null;
            // The file manager comes back through the ref argument and is passed only to the
            // converter manager.
            dictationPropertyControl.GetDictationFileManager(ref dictationFileManager);
            _queueManager = new SRQueueManager(dictationPropertyControl);
            // A rejection is only written to the usage trace here.
            _queueManager.DictationRejected += (path, reason) => Trace.LogUsage("Recognition rejected for " + path + ": " + reason.Message);
            // No field keeps the converter manager; Stop reaches it only through the token it
            // cancels.
            new ConverterManager(_queueManager, dictationFileManager, _cancellation.Token).Start();
            return _queueManager;
        }

        public void Stop()
        {
            Trace.LogEnter(nameof(SRSServerMain), "Stop");
            // Setting the signal ends the worker's wait at once instead of after a full interval.
            _signals.StopRequested.Set();
            _cancellation.Cancel();
            // Joining first means no profile check is still running while the queue below is
            // stopped.
            _worker?.Join();
            // The queue ends its job in work first, so that a mail about it still goes out.
            _queueManager?.Stop();
            _recognitionResultManagers?.BackupManager.Deinitialize();
            _recognitionResultManagers?.CleanupManager.Deinitialize();
            // Reverse order stops the folder watcher before the license error handler and the mail
            // manager created ahead of it. A failure is logged and the remaining components are
            // still deinitialized.
            foreach (var component in Enumerable.Reverse(_components))
            {
                try
                {
                    component.Deinitialize();
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }
            }

            try
            {
                // The license is freed last, after all work has stopped.
                _licenseManager?.FreeLicense();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        private void Work()
        {
            // WaitOne returns false on timeout, which runs another check, and true once Stop sets
            // the signal, which ends the loop.
            while (!_signals.StopRequested.WaitOne((int)_checkIntervalInMilliseconds))
            {
                _dragonProfileCloser.CheckAndCloseProfileIfNeeded();
            }
        }
    }
}
