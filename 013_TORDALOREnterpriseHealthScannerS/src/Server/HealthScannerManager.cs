/*
 * Runs periodic health scans of the configured services on a long-running background task and
 * keeps the newest and the previous result for each service. Each cycle reloads the interval, the
 * timeout and the JSON service list from the settings store, clamps them, and waits for the
 * interval. It then builds one cold task per enabled service, starts them together and waits up to
 * the timeout. Finished, failed and timed-out tasks are folded into _PerformedHealthScanResults,
 * and a fire-and-forget mail task receives that list and the last daily-mail time. Start must run
 * before Stop, and one CancellationTokenSource ends the wait, the scan tasks and the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TORDALOR.Enterprise.HealthScannerInterface;
using TORDALOR.Enterprise.HealthScannerInterface.Configuration;
using TORDALOR.Enterprise.HealthScannerInterface.Validation;
using Newtonsoft.Json;
using TORDALOR.Enterprise.HealthScannerServer.HealthScannerPerformer;
using TORDALOR.Enterprise.HealthScannerServer.Helpers;
using TORDALOR.Enterprise.HealthScannerServer.Logging;
using TORDALOR.Enterprise.HealthScannerServer.Emailing;

namespace TORDALOR.Enterprise.HealthScannerServer.Server
{
    public class HealthScannerManager
    {
        /// <summary>
        /// One source drives all shutdown: its token goes to the loop task, to every scan task and
        /// to Task.WaitAll, so a single Cancel in Stop reaches all of them.
        /// </summary>
        private readonly CancellationTokenSource
            _PeriodicHealthScanner_CancellationTokenSource = new CancellationTokenSource();

        private CancellationToken _PeriodicHealthScanner_Stop_CancellationToken;
        private Task _PeriodicHealthScanner;
        /// <summary>
        /// Replaced at the start of each cycle and read by later steps of that cycle, including the
        /// description lookups and the mail task.
        /// </summary>
        private HealthScannerSettings _HealthScannerSettings;
        /// <summary>
        /// Holds one entry per service identifier with its current and previous result; entries are
        /// added or updated in place and never removed here.
        /// </summary>
        private List<ServiceHealthScanResult> _PerformedHealthScanResults;
        private ILicenseServerSettings _LicenseServerSettingsStore;
        /// <summary>
        /// Starts at construction time and moves only when the mail sender reports that a daily
        /// mail went out; it is passed to each mail sender and written back from its result.
        /// </summary>
        private DateTime _DailyHealthMailSentAt;

        public HealthScannerManager(ILicenseServerSettings LicenseServerSettings)
        {
            _PeriodicHealthScanner_Stop_CancellationToken =
                _PeriodicHealthScanner_CancellationTokenSource.Token;

            _PerformedHealthScanResults = new List<ServiceHealthScanResult>();
            _DailyHealthMailSentAt = DateTime.Now;
            _LicenseServerSettingsStore = LicenseServerSettings;
        }

        public void Start()
        {
            using (var Logger = new HealthScannerLogger())
            {
                Logger.LogEnter(GetType().ToString(), nameof(Start));

                // The task is created cold with the stop token and LongRunning, which hints the
                // scheduler toward a dedicated thread for a loop that mostly blocks.
                _PeriodicHealthScanner = new Task(() =>
                {
                    //---start method---
                    Logger.LogInfo("PeriodicHealthScannerTask started");
                    // The stop flag is tested only here, before the wait, so a Stop that lands
                    // during the wait still lets one scan pass run; the token checks further down
                    // keep that pass from recording results.
                    while (_PeriodicHealthScanner_Stop_CancellationToken.IsCancellationRequested == false)
                    {
                        //---wait before next check---
                        try
                        {
                            // Settings are reloaded every cycle, so values saved to the store take
                            // effect on the next pass without a restart. If this block throws, the
                            // wait is skipped and the scan below uses the previous cycle's
                            // settings, which are null on the first pass.
                            _HealthScannerSettings = GetHealthScanSettingsFromSettingsFile();
                            // The wait below blocks on the token's wait handle, so it returns as
                            // soon as Stop cancels instead of sitting out the full interval (30
                            // seconds by default).
                            Logger.LogInfo("Next HealthScan starts in: " +
                                           _HealthScannerSettings.HealthScanIntervalInSeconds + " seconds");
                            //---wait------
                            _PeriodicHealthScanner_Stop_CancellationToken.WaitHandle.WaitOne(
                                TimeSpan.FromSeconds(_HealthScannerSettings.HealthScanIntervalInSeconds));
                        }
                        catch (Exception e)
                        {
                            Logger.LogError(e);
                        }

                        //---start checking---
                        try
                        {
                            Logger.LogInfo("PeriodicHealthScan started");
                            // Nothing is scanned when the settings are null or list no services,
                            // but the pass still logs as finished.
                            if (IsHealthScanSettingsOK(_HealthScannerSettings))
                            {
                                // Filtering writes back into the shared settings object, so later
                                // description lookups in this pass see the filtered list.
                                _HealthScannerSettings.ServiceSettings =
                                    FilteredServiceSettings(_HealthScannerSettings.ServiceSettings);
                                // Blocks this loop until every scan task ends, the timeout passes
                                // or Stop is called.
                                RunAndWait(_HealthScannerSettings);
                            }

                            Logger.LogInfo("PeriodicHealthScan finished.");
                        }
                        //---Log error and proceed---
                        catch (Exception e)
                        {
                            Logger.LogError(e);
                        }
                    }
                    //---end method---
                },
                    _PeriodicHealthScanner_Stop_CancellationToken, TaskCreationOptions.LongRunning);
                _PeriodicHealthScanner.Start();
            }
        }

        /// <summary>
        /// Returns true only for non-null settings with at least one service item. Disabled items
        /// still count here, because enablement is checked later in RunAndWait.
        /// </summary>
        private bool IsHealthScanSettingsOK(HealthScannerSettings HSSettings)
        {
            using (var Logger = new HealthScannerLogger())
            {
                Logger.LogEnter(GetType().ToString(), nameof(IsHealthScanSettingsOK));

                try
                {
                    if (HSSettings != null)
                    {
                        if (HSSettings.ServiceSettings != null &&
                            HSSettings.ServiceSettings.Length != 0)
                        {
                            Logger.LogInfo("HealthScannerSettings: OK");
                            return true;
                        }

                        return false;
                    }

                    return false;
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                    return false;
                }
            }
        }

        /// <summary>
        /// Builds one task per enabled service, keyed by its ID and type, and starts them together.
        /// It waits for all of them up to HealthScanTimeoutInSeconds, then passes every task,
        /// finished or not, to HandleTaskResults.
        /// </summary>
        private void RunAndWait(HealthScannerSettings HSSettings)
        {
            using (var Logger = new HealthScannerLogger())
            {
                Logger.LogEnter(GetType().ToString(), nameof(RunAndWait));

                Dictionary<HealthScannerServiceIdentifier, Task<PeriodicHealthScanResult>> taskDictionary =
                    new Dictionary<HealthScannerServiceIdentifier, Task<PeriodicHealthScanResult>>();
                try
                {
                    foreach (HealthScanConfigurationItem settings in HSSettings.ServiceSettings)
                    {
                        if (settings.IsEnabled)
                        {
                            Task<PeriodicHealthScanResult> task = CreateHealthScanTask(settings);
                            // CreateHealthScanTask returns null when its setup throws, and such a
                            // service is left out of this pass rather than reported.
                            if (task != null)
                            {
                                taskDictionary.Add(
                                    new HealthScannerServiceIdentifier(settings.ID, settings.ServiceType), task);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                    // Any exception while building, such as a null service list or a failing Add,
                    // discards every task built so far, so this pass starts none of them.
                    taskDictionary = new Dictionary<HealthScannerServiceIdentifier, Task<PeriodicHealthScanResult>>();
                }

                try
                {
                    if (taskDictionary.Count > 0)
                    {
                        foreach (var kvp in taskDictionary)
                        {
                            Logger.LogInfo("Starting HealthScannerTask: " +
                                           kvp.Key.ServiceType.GetServiceTypeFriendlyName());
                            // A task built with an already cancelled token is already in the
                            // Canceled state, and calling Start on it would throw
                            // InvalidOperationException, so completed tasks are skipped.
                            if (kvp.Value.IsCompleted == false)
                            {
                                kvp.Value.Start();
                            }
                        }

                        //---wait for tasks to finish---
                        try
                        {
                            Logger.LogInfo("Waiting for tasks to finish...");
                            Task[] t = taskDictionary.Values.ToArray();
                            // WaitAll returns false on timeout without throwing and leaves slow
                            // tasks running, while a cancel throws OperationCanceledException
                            // instead. With the default timeout of 3 seconds the limit passed is
                            // 3000 milliseconds.
                            Task.WaitAll(t,
                                (int)TimeSpan.FromSeconds(HSSettings.HealthScanTimeoutInSeconds).TotalMilliseconds,
                                _PeriodicHealthScanner_Stop_CancellationToken);
                        }
                        catch (OperationCanceledException)
                        {
                            Logger.LogInfo("Waiting operation cancelled (server stop called)");
                        }
                        catch (Exception e)
                        {
                            Logger.LogError(e);
                        }

                        // Runs after a timeout or a cancel too, so unfinished tasks are still
                        // reported.
                        HandleTaskResults(taskDictionary);
                    }
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                }
            }
        }

        /// <summary>
        /// Cancels the shared token, which wakes the loop's wait and any WaitAll in progress, then
        /// blocks until the loop task ends. Start must have run first; otherwise Wait is called on
        /// a null task, and that exception is logged and rethrown like any other.
        /// </summary>
        public void Stop()
        {
            using (var Logger = new HealthScannerLogger())
            {
                Logger.LogEnter(GetType().ToString(), nameof(Stop));

                try
                {
                    _PeriodicHealthScanner_CancellationTokenSource.Cancel();
                    _PeriodicHealthScanner.Wait();

                    Logger.LogInfo("HealthScannerServer stopped.");
                }
                catch (Exception e)
                {
                    Logger.LogError("Error occured whlie stopping HealthScannerServer:", e);
                    throw; //---pass up the exception---
                }
            }
        }

        /// <summary>
        /// The list is rebuilt only when it holds more than one Workflow Manager item; otherwise
        /// the array is returned as is. Example: [WorkflowManager A, MobileServer B,
        /// WorkflowManager C] becomes [A, B]. A null return makes the service loop in RunAndWait
        /// throw, and its catch turns that into a pass with no tasks.
        /// </summary>
        private HealthScanConfigurationItem[] FilteredServiceSettings(HealthScanConfigurationItem[] existingSettings)
        {
            using (var Logger = new HealthScannerLogger())
            {
                Logger.LogEnter(GetType().ToString(), nameof(FilteredServiceSettings));

                try
                {
                    //---Workflow manager Config can only appears one time---
                    if (existingSettings.Where(x => x.ServiceType == HealthScannerServiceType.WORKFLOWMANAGER).Count() >
                        1)
                    {
                        Logger.LogError(
                            $"The EnterpriseHealthScannerService only supports 1 Workflow Manager service." +
                            $"{Environment.NewLine} Your EnterpriseLicenseServer.settings contains more than 1 supported configuration." +
                            $"{Environment.NewLine} The HealthScanner will default back to the first one.");
                        List<HealthScanConfigurationItem> settings = new List<HealthScanConfigurationItem>();
                        bool firstWorkflowManagerAdded = false;
                        try
                        {
                            foreach (HealthScanConfigurationItem item in existingSettings)
                            {
                                if (item.ServiceType == HealthScannerServiceType.WORKFLOWMANAGER)
                                {
                                    if (firstWorkflowManagerAdded == false)
                                    {
                                        settings.Add(item);
                                        firstWorkflowManagerAdded = true;
                                    }
                                }

                                // The rebuilt list keeps only the first Workflow Manager item
                                // plus every Mobile Server item; items of any other type are dropped from
                                // this pass.
                                if (item.ServiceType == HealthScannerServiceType.MOBILESERVER)
                                {
                                    settings.Add(item);
                                }
                            }

                            return settings.ToArray();
                        }
                        catch (Exception e)
                        {
                            Logger.LogError(e);
                            return null;
                        }
                    }

                    return existingSettings;
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                    return null;
                }
            }
        }

        /// <summary>
        /// Looks the identifier up in the current cycle's service list, so it relies on
        /// _HealthScannerSettings having been loaded.
        /// </summary>
        private string GetServiceDescriptionStringBasedOnIdentifier(HealthScannerServiceIdentifier serviceIdentifier)
        {
            return new HealthScannerHelper()
                .GetServiceDescriptionStringBasedOnIdentifier(serviceIdentifier, _HealthScannerSettings.ServiceSettings);
        }

        /// <summary>
        /// Returns a cold task that RunAndWait starts, or null when setup throws. The task builds a
        /// performer from the captured item, runs one scan and reduces it to a single result. That
        /// result is PROBLEM/FAILURE with the message of the first FAILED step, or OK otherwise.
        /// </summary>
        private Task<PeriodicHealthScanResult> CreateHealthScanTask(HealthScanConfigurationItem settings)
        {
            using (var Logger = new HealthScannerLogger())
            {
                Logger.LogEnter(GetType().ToString(), nameof(CreateHealthScanTask));

                try
                {
                    HealthScannerServiceIdentifier serviceIdentifier =
                        new HealthScannerServiceIdentifier(settings.ID, settings.ServiceType);
                    Logger.LogInfo("Creating HealthScannerTask for " +
                                   GetServiceDescriptionStringBasedOnIdentifier(serviceIdentifier));
                    // Because the stop token is passed to this constructor, a task whose token is
                    // cancelled before it starts never runs its body.
                    Task<PeriodicHealthScanResult> healthScannerTask = new Task<PeriodicHealthScanResult>(() =>
                    {
                        HealthScannerPerformerFactory performerFactory = new HealthScannerPerformerFactory();
                        HealthScannerPerformerBase healthScannerPerformer =
                            performerFactory.Create(settings);
                        // If Stop was called before the body ran, no scan is made and the OK
                        // result is marked cancelled, so HandleTaskResults records nothing for it.
                        if (!_PeriodicHealthScanner_Stop_CancellationToken.IsCancellationRequested)
                        {
                            foreach (ScanResult item in healthScannerPerformer.PerformHealthScan()
                                         .ScanResults)
                            {
                                // Scan steps are checked in order and the first FAILED one decides
                                // the result; later steps are not looked at. Example: steps OK,
                                // FAILED("x"), FAILED("y") give PROBLEM with details "x".
                                if (item.ResultCode == HealthScanResultCode.FAILED)
                                {
                                    return new PeriodicHealthScanResult(serviceIdentifier,
                                        PeriodicHealthScanResultCode.PROBLEM,
                                        PeriodicHealthScanProblem.FAILURE,
                                        item.ResultDetails.MessageNonLocalized,
                                        _PeriodicHealthScanner_Stop_CancellationToken.IsCancellationRequested);
                                }
                            }
                        }

                        return new PeriodicHealthScanResult(serviceIdentifier, PeriodicHealthScanResultCode.OK,
                            PeriodicHealthScanProblem.NOPROBLEM, "OK",
                            _PeriodicHealthScanner_Stop_CancellationToken.IsCancellationRequested);
                    },
                        _PeriodicHealthScanner_Stop_CancellationToken);

                    Logger.LogInfo("HealthScannerTask created");
                    return healthScannerTask;
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                    return null;
                }
            }
        }

        /// <summary>
        /// Turns each task's state into a stored result and then schedules the mail check. Example:
        /// with the stop token not cancelled, a task that finished with PROBLEM is stored as
        /// PROBLEM/FAILURE with its message. A task still running after the timeout is stored as
        /// PROBLEM/TIMEOUT. Once the token is cancelled, nothing is stored.
        /// </summary>
        private void HandleTaskResults(
            Dictionary<HealthScannerServiceIdentifier, Task<PeriodicHealthScanResult>> taskDictionary)
        {
            using (var Logger = new HealthScannerLogger())
            {
                Logger.LogEnter(GetType().ToString(), nameof(HandleTaskResults));

                try
                {
                    foreach (var kvp in taskDictionary)
                    {
                        string serviceString = GetServiceDescriptionStringBasedOnIdentifier(kvp.Key);

                        if (kvp.Value.Status == TaskStatus.RanToCompletion &&
                            _PeriodicHealthScanner_Stop_CancellationToken.IsCancellationRequested == false)
                        {
                            // A task that faulted does not reach here; it is handled below like
                            // one that did not complete.
                            Logger.LogInfo(serviceString + ") HealthScannerTask" + " completed, Result: " +
                                           kvp.Value.Result.ResultCode.ToString() + ", Cancelled: " +
                                           kvp.Value.Result.IsCancelled.ToString());

                            // Results marked cancelled are logged but not stored, so a scan cut
                            // short by shutdown does not replace the last real result.
                            if (kvp.Value.Result.IsCancelled == false)
                            {
                                UpdateHealthScanResults(kvp.Value.Result);
                                if (kvp.Value.Result.ResultCode == PeriodicHealthScanResultCode.PROBLEM)
                                {
                                    Logger.LogInfo("Problem during " + serviceString + ") HealthScan: " +
                                                   kvp.Value.Result.Problem.ToString());
                                }
                            }
                        }
                        else
                            //---Task did not complete fast enough---
                        {
                            //---If shutdown was requested during tasks---
                            if (!_PeriodicHealthScanner_Stop_CancellationToken.IsCancellationRequested)
                            {
                                Logger.LogInfo("HealthScan for " + serviceString + " timed out");
                                // The timeout result is built from the dictionary key, because an
                                // unfinished task has no Result to read.
                                UpdateHealthScanResults(new PeriodicHealthScanResult(kvp.Key,
                                    PeriodicHealthScanResultCode.PROBLEM,
                                    PeriodicHealthScanProblem.TIMEOUT,
                                    "HealthScan timeout reached",
                                    _PeriodicHealthScanner_Stop_CancellationToken.IsCancellationRequested));
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                }

                //---send email if necessary---
                SendEmailIfNecessary();
            }
        }

        /// <summary>
        /// Matches on both ID and service type, so equal IDs of different types stay separate
        /// entries. Returns null when no entry exists or the lookup throws.
        /// </summary>
        private ServiceHealthScanResult GetExistingHealthResultForUpdateBasedOnIdentifier(
            HealthScannerServiceIdentifier serviceIdentifier)
        {
            using (var Logger = new HealthScannerLogger())
            {
                Logger.LogEnter(GetType().ToString(), nameof(GetExistingHealthResultForUpdateBasedOnIdentifier));

                try
                {
                    return _PerformedHealthScanResults
                        .Where(x => x.ServiceIdentifier.ID == serviceIdentifier.ID &&
                                    x.ServiceIdentifier.ServiceType == serviceIdentifier.ServiceType)
                        .FirstOrDefault();
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                    return null;
                }
            }
        }

        /// <summary>
        /// The old current result moves to LastHealthResult and a copy of the new one becomes
        /// current. Stored copies always have IsCancelled false. Example: OK followed by TIMEOUT
        /// leaves Last = OK and Current = TIMEOUT.
        /// </summary>
        private void UpdateHealthScanResults(PeriodicHealthScanResult result)
        {
            using (var Logger = new HealthScannerLogger())
            {
                Logger.LogEnter(GetType().ToString(), nameof(UpdateHealthScanResults));

                try
                {
                    ServiceHealthScanResult resultToUpdate =
                        GetExistingHealthResultForUpdateBasedOnIdentifier(result.ServiceIdentifier);
                    string serviceString = GetServiceDescriptionStringBasedOnIdentifier(result.ServiceIdentifier);
                    if (resultToUpdate != null)
                    {
                        Logger.LogInfo("Updating " + serviceString + " HealthScanResults...");
                        resultToUpdate.LastHealthResult = resultToUpdate.CurrentHealthResult;
                        resultToUpdate.CurrentHealthResult = new PeriodicHealthScanResult(result.ServiceIdentifier,
                            result.ResultCode, result.Problem, result.Details, false);
                        Logger.LogInfo("Update: done.");
                    }
                    else
                    {
                        Logger.LogInfo("Adding new " + serviceString + " HealthResults...");
                        // A newly seen service gets UNCHECKED as its previous result, so the
                        // mail sender can tell a first result from a change.
                        _PerformedHealthScanResults.Add(new ServiceHealthScanResult(result.ServiceIdentifier,
                            new PeriodicHealthScanResult(result.ServiceIdentifier, result.ResultCode, result.Problem,
                                result.Details, false),
                            new PeriodicHealthScanResult(result.ServiceIdentifier, PeriodicHealthScanResultCode.UNCHECKED,
                                PeriodicHealthScanProblem.NOPROBLEM, "", false)));
                        Logger.LogInfo("Adding: done.");
                    }
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                }
            }
        }

        /// <summary>
        /// Starts the mail check on a separate task and returns without waiting, so a slow send
        /// does not delay the next scan cycle. The task reads the shared results, the settings and
        /// the last daily-mail time when it runs. It writes that time back only when the sender
        /// reports a daily mail was sent, and its errors are only logged.
        /// </summary>
        private void SendEmailIfNecessary()
        {
            using (var Logger = new HealthScannerLogger())
            {
                Logger.LogEnter(GetType().ToString(), nameof(SendEmailIfNecessary));

                try
                {
                    Task emailSenderTask = new Task(() =>
                    {
                        try
                        {
                            HealthScannerMailSender mSender = new HealthScannerMailSender(
                                _LicenseServerSettingsStore.DeliveryInfo, _LicenseServerSettingsStore.LicenseNotificationRecipients,
                                _HealthScannerSettings, _PerformedHealthScanResults,
                                _DailyHealthMailSentAt);
                            SendMailResult res = mSender.SendMailIfNecessary();
                            if (res.DailyMailSent)
                                _DailyHealthMailSentAt = res.DailyMailSentAt;
                        }
                        catch (Exception e)
                        {
                            Logger.LogError(e);
                        }
                    });
                    emailSenderTask.Start();
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                }
            }
        }

        /// <summary>
        /// Builds settings from the store and clamps interval and timeout against the defaults:
        /// each is first raised to its minimum, and if the timeout is then not below the interval,
        /// both are reset to the defaults. Example: interval 10 and timeout 5 become 30 and 5,
        /// while interval 60 and timeout 60 become 30 and 3. Any exception outside the JSON step
        /// returns the defaults with no service list.
        /// </summary>
        private HealthScannerSettings GetHealthScanSettingsFromSettingsFile()
        {
            using (var Logger = new HealthScannerLogger())
            {
                Logger.LogEnter(GetType().ToString(), nameof(GetHealthScanSettingsFromSettingsFile));

                HealthScannerSettings settings = new HealthScannerSettings();
                try
                {
                    HealthScannerSettings defaultSettings = GetDeafultHealthScannerSettings();
                    settings.HealthScanIntervalInSeconds = _LicenseServerSettingsStore.HealthScanIntervalInSeconds;
                    settings.HealthScanTimeoutInSeconds = _LicenseServerSettingsStore.HealthScanTimeoutInSeconds;

                    if (settings.HealthScanIntervalInSeconds < defaultSettings.HealthScanIntervalInSeconds)
                    {
                        settings.HealthScanIntervalInSeconds = defaultSettings.HealthScanIntervalInSeconds;
                        Logger.LogError("HealthScanIntervalInSeconds cannot be less than (" +
                                        defaultSettings.HealthScanIntervalInSeconds +
                                        ") seconds. Using DEFAULT values.");
                    }

                    if (settings.HealthScanTimeoutInSeconds < defaultSettings.HealthScanTimeoutInSeconds)
                    {
                        settings.HealthScanTimeoutInSeconds = defaultSettings.HealthScanTimeoutInSeconds;
                        Logger.LogError("HealthScanTimeoutInSeconds cannot be less than (" +
                                        defaultSettings.HealthScanTimeoutInSeconds +
                                        ") seconds. Using DEFAULT values.");
                    }

                    // Because the object is replaced here, the service list read below is attached
                    // to the default object.
                    if (settings.HealthScanTimeoutInSeconds >= settings.HealthScanIntervalInSeconds)
                    {
                        settings = GetDeafultHealthScannerSettings();

                        Logger.LogError(
                            "HealthScanTimeoutInSecond cannot be greater or equal to HealthScanIntervalInSeconds.");
                        Logger.LogError("Using minimum value: HealthScanTimeoutInSecond = " +
                                        settings.HealthScanTimeoutInSeconds);
                        Logger.LogError("Using minimum value: HealthScanIntervalInSeconds = " +
                                        settings.HealthScanIntervalInSeconds);
                    }

                    //---Service settings---
                    string jsonSettings;
                    // An empty or whitespace JSON value leaves ServiceSettings null, which
                    // IsHealthScanSettingsOK rejects, so the cycle scans nothing.
                    if (String.IsNullOrWhiteSpace(
                            jsonSettings = _LicenseServerSettingsStore.HealthScannerSettings))
                    {
                        settings.ServiceSettings = null;
                        Logger.LogInfo(
                            "No HealthScannerSettings found when reading Settings file");
                    }
                    else
                    {
                        try
                        {
                            // If deserialization throws, ServiceSettings stays null on the new
                            // object, so this cycle scans nothing but keeps the clamped interval
                            // and timeout.
                            settings.ServiceSettings =
                                JsonConvert.DeserializeObject<HealthScanConfigurationItem[]>(jsonSettings);
                        }
                        catch (Exception e)
                        {
                            Logger.LogError("Error occured during jsonSettings deserialization:", e);
                            _HealthScannerSettings = null;
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                    return GetDeafultHealthScannerSettings();
                }

                return settings;
            }
        }

        /// <summary>
        /// Returns a new object on each call, so callers may change it freely. Its 30-second
        /// interval and 3-second timeout serve both as the minimums and as the fallback.
        /// </summary>
        private HealthScannerSettings GetDeafultHealthScannerSettings()
        {
            using (var Logger = new HealthScannerLogger())
            {
                Logger.LogEnter(GetType().ToString(), nameof(GetDeafultHealthScannerSettings));

                return new HealthScannerSettings()
                {
                    ServiceSettings = null,
                    HealthScanTimeoutInSeconds = 3,
                    HealthScanIntervalInSeconds = 30
                };
            }
        }
    }

    /// <summary>
    /// Outcome of one scan task for one service. Details is never null, because a null argument
    /// becomes an empty string.
    /// </summary>
    public class PeriodicHealthScanResult
    {
        public HealthScannerServiceIdentifier ServiceIdentifier;
        public PeriodicHealthScanResultCode ResultCode;
        public PeriodicHealthScanProblem Problem;
        public string Details = "";
        public bool IsCancelled;

        public PeriodicHealthScanResult(HealthScannerServiceIdentifier serviceIdentifier,
            PeriodicHealthScanResultCode resultCode,
            PeriodicHealthScanProblem problem = PeriodicHealthScanProblem.NOPROBLEM,
            string details = "", bool cancelled = false)
        {
            ServiceIdentifier = serviceIdentifier;
            ResultCode = resultCode;
            Problem = problem;
            Details = details ?? "";
            IsCancelled = cancelled;
        }
    }

    /// <summary>
    /// Pairs a service's newest result with the one before it. UpdateHealthScanResults always
    /// supplies LastHealthResult, starting with an UNCHECKED placeholder.
    /// </summary>
    public class ServiceHealthScanResult
    {
        public HealthScannerServiceIdentifier ServiceIdentifier { get; private set; }
        public PeriodicHealthScanResult LastHealthResult;
        public PeriodicHealthScanResult CurrentHealthResult;

        public ServiceHealthScanResult(HealthScannerServiceIdentifier serviceIdentifier,
            PeriodicHealthScanResult currentHealthResult,
            PeriodicHealthScanResult lastHealthResult = null)
        {
            ServiceIdentifier = serviceIdentifier;
            LastHealthResult = lastHealthResult;
            CurrentHealthResult = currentHealthResult;
        }
    }

    public class HealthScanTaskResult
    {
        public HealthScannerServiceType ServiceType;
        public bool HealthScanOK;
        public bool IsCancelled;

        public HealthScanTaskResult(HealthScannerServiceType serviceType, bool healthScanOK, bool cancelled = false)
        {
            ServiceType = serviceType;
            HealthScanOK = healthScanOK;
            IsCancelled = cancelled;
        }
    }

    /// <summary>
    /// Settings for one scan cycle: the service list plus the interval and timeout in seconds,
    /// which GetHealthScanSettingsFromSettingsFile keeps with the timeout below the interval.
    /// </summary>
    public class HealthScannerSettings
    {
        public HealthScanConfigurationItem[] ServiceSettings;
        public int HealthScanIntervalInSeconds;
        public int HealthScanTimeoutInSeconds;
    }
}
