using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Linq;

using System.Text;
using System.Threading;

using ValdeZa.SpeechExec.Core;

using ValdeZa.SpeechExec.DictController;


using ValdeZa.SpeechExec.Common.Utility;

using ValdeZa.SpeechExec.Enterprise.RouterInterface;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Licensing;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Serializing;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions.Runtime;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;

using ValdeZa.SpeechExec.Enterprise.Router.Storage;
using ValdeZa.SpeechExec.Enterprise.Router.Settings;
using ValdeZa.SpeechExec.Enterprise.Router.Common;
using ValdeZa.SpeechExec.Enterprise.Router.TaskManagement;

using ValdeZa.SpeechExec.Enterprise.Router.Exceptions.Settings;
using ValdeZa.SpeechExec.Enterprise.Router.Resources;
using ValdeZa.SpeechExec.Enterprise.Router.Common.Resources;

using InvalidOperationException = ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions.Runtime.InvalidOperationException;

namespace ValdeZa.SpeechExec.Enterprise.Router
{
	/// <summary>
	/// This Singleton represents the SpeechExec Workflow Engine itself.
	/// It inherits from <see cref="MarshalByRefObject"/>, so that it can
	/// be used by the .NET Remoting Framework.
	/// </summary>
	public sealed class RouterManager : MarshalByRefObject, IRouterManager, IDisposable
	{
        /// <summary>Published by the Workflow Manager service for its whole life: no lease (Mono expires a zero-time one).</summary>
        public override object InitializeLifetimeService() => null;

        #region singleton

        private static RouterManager m_instance;

        /// <summary>
        /// Subscribes to TasklistManager before Initialize so task changes during the first load
        /// already raise version increments. Any failure in Initialize is swallowed here so the
        /// singleton is always constructed; an invalid dictation property XML is only recorded in
        /// SettingsManager.
        /// </summary>
        internal RouterManager()
        {
            Trace.LogEnter("RouterManager", "RouterManager");

            m_helper = ObjectFactory.GetInstance<RouterManagerHelper>();
            m_timer = m_helper.CreateTimer(TimerTick);
            TasklistManager.I.TaskChange += OnTaskUpdated;
            TasklistManager.I.TaskDelete += OnTaskDeleted;

            m_helper.CheckSettingsDirectoryStatus();

            try
            {
                this.Initialize();
            }
            catch (InvalidDictPropXmlException ex)
            {
                // Keeps the error so it can be reported later instead of failing construction.
                SettingsManager.I.SetDictPropErrorMessage(ex);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the instance of this singleton class.
        /// </summary>
        public static RouterManager I
        {
            get
            {
                // The check and the assignment are not locked, so two threads reaching this first
                // at the same time can each build an instance and each subscribe to the
                // TasklistManager events.
                if (m_instance == null)
                {
                    m_instance = new RouterManager();
                }
                return m_instance;
            }
            set
            {
                m_instance = value;
            }
        }

        #endregion

        /// <summary>
        /// This method initializes this instance.
        /// </summary>
        /// <exception cref="InvalidDictPropXmlException">
        /// Thrown if the dictation property configuration XML file to be used is not valid.
        /// </exception>
        private void Initialize()
        {
            // Called from the constructor, from StartExecutor and from
            // UpdateDictationPropertiesConfiguration, so every step must tolerate running more
            // than once. Every failure is rethrown as InvalidDictPropXmlException, including
            // license failures from the first call.
            Trace.LogEnter("RouterManager", "Initialize");

            Trace.Log("RouterManager.Initialize");

            try
            {
                // Check if the currently configured license is valid. It will also be loaded if required.
                // However, update (request) not possible as the TCP server is not running at this point.
                WorkflowLicenseManager.I.CheckLicensing(false);

                // On a repeated call the old control is deinitialized and removed from
                // ObjectFactory first, so the lookup below builds a fresh one from the current XML
                // instead of reusing the stale instance.
                if (m_dictPropControl != null)
                {
                    m_dictPropControl.DeInitialize();
                    ObjectFactory.UnregisterInstance(typeof(DictationPropertyControl));
                }

                // An instance already registered in ObjectFactory is used as it is, and the XML
                // update and cache setup below are skipped for it.
                if (ObjectFactory.ContainsInstance<DictationPropertyControl>())
                {
                    m_dictPropControl = ObjectFactory.GetInstance<DictationPropertyControl>();
                }
                else
                {
                    this.initializeDictPropConfigSubSystem();
                }

                // ConditionHelper and TaskExecutor must receive the control before TasklistManager
                // initializes, since tasks are evaluated against it.
                RouterInterface.DictationInformation.ConditionHelper.I.Initialize(m_dictPropControl);
                TaskExecution.TaskExecutor.I.Initialize(m_dictPropControl);
                TasklistManager.I.Initialize();

                // Loads tasks only on the first call, because LoadTasks is guarded by
                // m_tasksLoaded; later calls only raise DictPropXmlSettingsChanged.
                this.OnDictPropXmlSettingsChanged();
            }
            catch (RouterException routerEx)
            {
                // The localized message keeps the RouterException text in parentheses, for example
                // "<corrupt message> (<router message>)".
                throw new InvalidDictPropXmlException(
                    "The specified dictation property configuration XML file is corrupt or missing!",
                    String.Format("{0} ({1})", SessionResourceManager.I.GetString(Common.Resources.RouterCommonStringIDs.ERROR_DICTPROPCONFIGXML_IS_CORRUPT_OR_MISSING),
                    routerEx.LocalizedMessage),
                    routerEx);
            }
            catch (Exception ex)
            {
                throw new InvalidDictPropXmlException(
                    "The specified dictation property configuration XML file is corrupt or missing!",
                    SessionResourceManager.I.GetString(Common.Resources.RouterCommonStringIDs.ERROR_DICTPROPCONFIGXML_IS_CORRUPT_OR_MISSING),
                     ex);
            }
        }

        /// <summary>
        /// this class is written to initialized the dictionary property config subsystem this is required by SERouter and UTs
        /// </summary>
        private void initializeDictPropConfigSubSystem()
        {
            m_dictPropControl = ObjectFactory.GetInstance<DictationPropertyControl>(true);
            var dictPropertyConfigUpdater = new DictationPropertyConfigUpdater();
            string dictPropConfigXmlPath = AppSettings.I.DictPropConfigXmlPath;
            // The XML file is updated with the "en" language before the control reads it, and
            // update errors are not thrown from here.
            dictPropertyConfigUpdater.UpdateWithoutException(dictPropConfigXmlPath, "en");

            m_dictPropControl.InitializeWithMasterDataPropertiesInjected(AppSettings.I.DictPropConfigXmlPath);

            // The cache file is CacheConfig.xml in the WorkflowManager folder under the user root
            // folder.
            m_dictPropControl.InitalizeCache(Path.Combine(Path.Combine(SpeechExec.Common.Utility.DirectoryHelper.USER_ROOT_FOLDER, "WorkflowManager"), "CacheConfig.xml"));
        }

        /// <summary>
        /// Starts the timer.
        /// </summary>
        private void StartTimer()
        {
            Trace.LogEnter("RouterManager", "StartTimer");

            // First tick after TimeElapsingInterval, then every TimeElapsingInterval.
            m_timer.Change(TimeElapsingInterval, TimeElapsingInterval);
        }

        /// <summary>
        /// Stops the timer.
        /// </summary>
        private void StopTimer()
        {
            Trace.LogEnter("RouterManager", "StopTimer");

            // -1 is Timeout.Infinite, which disables both the due time and the period.
            m_timer.Change(-1, -1);
        }

        /// <summary>
        /// Performs the stop routines.
        /// </summary>
        private void PerformExecutorStopActions()
        {
            // Runs only from TimerTick inside lock(this) after the current execution pass, so
            // tasks are saved only while nothing is executing.
            Trace.LogEnter("RouterManager", "PerformExecutorStopActions");

            // Both flags are cleared first so that StopExecutor and StartExecutor see a consistent
            // state once the lock is released.
            m_stopExecutorRequested = false;
            m_executorRunning = false;

            this.StopTimer();

            TasklistManager.I.SaveTasks();
            TasklistManager.I.DeInitialize();

            // Runs after the tasks are saved, so a failure to send the mail or write the event log
            // cannot lose task changes.
            this.SendEmailNotificationAndCreateEventLog();

            this.OnExecutorStopped();
        }

        private void SendEmailNotificationAndCreateEventLog()
        {
            Trace.LogEnter("RouterManager", "SendEmailNotificationAndCreateEventLog");

            // Any exception is swallowed, for example a missing event source or an SMTP failure,
            // so that stopping still completes and ExecutorStopped is raised.
            try
            {
                string emailSubject = String.Format(EnglishStrings.TaskExecutionStoppedNotificationSubject, Environment.MachineName);
                string emailDescription = String.Format(EnglishStrings.TaskExecutionStoppedNotification, Environment.MachineName, Environment.UserName, DateTime.Now);
                SettingsManager.I.SendEmailNotificationIfEnabled(emailSubject, emailDescription);
                // The event log entry uses event ID 2 with the Warning type. The mail and the
                // event log carry the same text.
                EventLog.WriteEntry("SpeechExec Workflow Manager", emailDescription, EventLogEntryType.Warning, 2);

                 
            }
            catch
            {
                //No Exception
            }
        }

         /// <summary>
         /// This method exits the SpeechExec Workflow Engine application.
         /// </summary>
        public void Exit()
        {
            // Licensing is deinitialized before stopping, so a timer tick still running may see a
            // failed license check and request a stop itself.
            Trace.LogEnter("RouterManager", "Exit");
            //Serverand Company Objects Release
            WorkflowLicenseManager.I.DeInitialize();
            //Stop Executor
            int triesBeforeExit = 0;
            // Polls up to 5 times, 500 ms apart (about 2.5 s); after that, tasks are saved even if
            // the executor is still running.
            while (m_executorRunning && triesBeforeExit < 5)
            {
                ((IRouterManager)this).StopExecutor();
                triesBeforeExit++;
                Thread.Sleep(500);
            }

            TasklistManager.I.SaveTasks();
            TasklistManager.I.DeInitialize();

            // Throws if m_dictPropControl was never set, for example when Initialize failed in the
            // constructor.
            m_dictPropControl.DeInitialize();
         }

        /// <summary>
        /// Executes the timer chores. 
        /// </summary>
        /// <param name="state">Not used. This parameter is part of the <see cref="System.Threading.TimerCallback"/> delegate type.</param>
        private void TimerTick(Object state)
        {
            // Runs on a thread-pool thread. The m_taskRunning flag is the only guard against
            // overlapping ticks and is not synchronized.
            Trace.LogEnter("RouterManager", "TimerTick");

            // Sets the name on a pooled thread; that thread can be reused later with this name.
            Thread.CurrentThread.Name = "Router engine timer thread";

            if (!m_taskRunning)
            {
                // The timer is stopped below while tasks execute. It is restarted only when no
                // stop was requested, so one pass is never overlapped by the next tick.
                try
                {
                    m_taskRunning = true;

                    // No executions of the execute task method as long as the execution takes. 
                    this.StopTimer();

                    // Execute all tasks
                    TasklistManager.I.ExecuteTask();
                    //this is required to clear the conditionhelper when the task is completed 
                    m_dictPropControl.ClearCache();
                    //when the license is valid polling for License shall be the first task done by SE RoutManager.
                    if (!WorkflowLicenseManager.I.CheckLicensing(throwException: false))
                    {
                        ((IRouterManager)this).StopExecutor();
                    }



                    // Same lock as StopExecutor, so a stop request is either seen here and
                    // performed, or made after the timer has already been restarted.
                    lock (this)
                    {
                        // If the exit of the RouterManager was requested in the mean while
                        if (m_stopExecutorRequested)
                        {
                            this.PerformExecutorStopActions();
                        }
                        // If no exit of the RouterManager was requested
                        else
                        {
                            // Restart the timer
                            this.StartTimer();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogDebug("RouterManager.TimerTick() - task execution failed.");
                    Trace.LogDebug(ex);

                    // Keep ticking while the executor is marked running, so a pending stop is
                    // still performed on the next tick.
                    lock (this)
                    {
                        if (m_executorRunning)
                        {
                            this.StartTimer();
                        }
                    }
                }
                finally
                {
                 // Cleared even when execution throws. In that case the timer is restarted only
                 // while the executor is still marked running.
                 m_taskRunning = false;
                }
            }
        }

        /// <summary>
        /// Increments the task list version by 1.
        /// </summary>
        private void IncrementTaskListVersion()
        {
            Trace.LogEnter("RouterManager", "IncrementTaskListVersion");

            // Interlocked because the version is raised from timer, remoting and event threads.
            // Clients compare it to detect list changes.
            Interlocked.Increment(ref m_taskListVersion);
        }

        private void OnTaskUpdated(Task task)
        {
            Trace.LogEnter("RouterManager", "OnTaskUpdated");

            this.IncrementTaskListVersion();

            if (this.TaskUpdated != null)
            {
                TaskEventArgs args = new TaskEventArgs(task);
                // BeginInvoke runs the handlers asynchronously, so a slow or disconnected remote
                // client does not block the task list. Invoking this way requires exactly one
                // subscriber.
                this.TaskUpdated.BeginInvoke(args, null, null);
            }
        }

        private void OnTaskDeleted(Task task)
        {
            Trace.LogEnter("RouterManager", "OnTaskDeleted");

            this.IncrementTaskListVersion();

            if (this.TaskDeleted != null)
            {
                TaskEventArgs args = new TaskEventArgs(task);
                this.TaskDeleted.BeginInvoke(args, null, null);
            }
        }

        private void LoadTasks()
        {
            Trace.LogEnter("RouterManager", "LoadTasks");

            // The flag is set before loading, so a failed load is not retried; the error is only
            // traced.
            if (!m_tasksLoaded)
            {
                try
                {
                    m_tasksLoaded = true;

                    //Restore Task list in memory. On Error create a new SE_Store.dat
                    m_helper.LoadTasks();

                    //Increment Task version
                    this.IncrementTaskListVersion();
                }
                catch (Exception ex)
                {
                    Trace.LogDebug("RouterManager.LoadTasks() - couldn't load Tasks.");
                    Trace.LogDebug(ex);
                }
            }
        }

        private void OnDictPropXmlSettingsChanged()
        {
            Trace.LogEnter("RouterManager", "OnDictPropXmlSettingsChanged");

            this.LoadTasks();
            if (this.DictPropXmlSettingsChanged != null)
            {
                // Raised asynchronously with null sender and args, like the other state events.
                this.DictPropXmlSettingsChanged.BeginInvoke(null, null, null, null);
            }
        }

        private void OnTasksLoaded()
        {
            Trace.LogEnter("RouterManager", "OnTasksLoaded");

            this.IncrementTaskListVersion();
            if (this.TasksLoaded != null)
            {
                this.TasksLoaded.BeginInvoke(null, null, null, null);
            }
        }

        private void OnExecutorStarted()
        {
            Trace.LogEnter("RouterManager", "OnExecutorStarted");

            this.IncrementTaskListVersion();
            if (this.ExecutorStarted != null)
            {
                this.ExecutorStarted.BeginInvoke(null, null, null, null);
            }
        }

        private void OnExecutorStopped()
        {
            Trace.LogEnter("RouterManager", "OnExecutorStopped");

            this.IncrementTaskListVersion();
            if (this.ExecutorStopped != null)
            {
                this.ExecutorStopped.BeginInvoke(null, null, null, null);
            }
        }


        #region IRouterManager implementation

        #region public

        #region Properties

        //------------------------- Tasks ----------------------------------------
        byte[] IRouterManager.Tasks
        {
            // Returns a serialized copy so remoting clients never hold live Task objects.
            get
            {
                // Get copy of task list
                ITask[] taskArray = TasklistManager.I.Tasks;

                // Serialize task
                byte[] bytes = TaskSerializer.SerializeTasks(taskArray);

                return bytes;
            }
        }
        
        //---------------------- IsExecutorRunning -------------------------------
        bool IRouterManager.IsExecutorRunning 
        {
            get 
            {
                return m_executorRunning; 
            }
        }

        //------------------ TaskListVersion -------------------------------------
        long IRouterManager.TaskListVersion 
        {
            get 
            { 
                // A 64-bit read; it is not done through Interlocked.
                return m_taskListVersion; 
            }
        }

        /// <summary>
        /// This version number is no security or validity measure. It is only used
        /// to check which clients use a matching SpeechExec Workflow Manager.
        /// </summary>
        /// <remarks>
        /// Backwards-compatibility MUST NOT be broken in this method
        /// </remarks>
        Version IRouterManager.Version 
        {
            get 
            {
                // The assembly version serves only as a compatibility token for clients.
                return Assembly.GetAssembly(typeof(RouterManager)).GetName().Version;
            }
        }

        #endregion

        #region Task list management methods

        ////////////////////////////////////////////////////////////////////////
        // Add new Task
        ////////////////////////////////////////////////////////////////////////
        void IRouterManager.AddNewTask(byte[] taskInBytes)
        {
            // The same order is used in all mutating calls: deserialize, check the license and
            // request one if needed, check the settings directory, then change the list.
            Trace.LogEnter("RouterManager", "AddNewTask");

            // Deserialize the Task
            ITask task = TaskStoreManager.I.DeSerializeTask(taskInBytes);
            
            // check license of workflow client
            WorkflowLicenseManager.I.CheckLicensing(true);

            m_helper.CheckSettingsDirectoryStatus();

            //Add Task to the Tasklist
            TasklistManager.I.AddTask(task as Task);

            //Save Tasklist
            TasklistManager.I.SaveTasks();
        }


        ////////////////////////////////////////////////////////////////////////
        // Delete Task.
        ////////////////////////////////////////////////////////////////////////
        void IRouterManager.DeleteTask(byte[] taskInBytes, bool cancelIfRunning)
        {
            Trace.LogEnter("RouterManager", "DeleteTask");

            // Deserialize the Task
            ITask task = TaskStoreManager.I.DeSerializeTask(taskInBytes);
            
            // check license of workflow client
            WorkflowLicenseManager.I.CheckLicensing(true);

            m_helper.CheckSettingsDirectoryStatus();

            //Delete Task
            TasklistManager.I.DeleteTask(task as Task, cancelIfRunning);
        }


        ////////////////////////////////////////////////////////////////////////
        // Get a copy of the task with task id
        ////////////////////////////////////////////////////////////////////////
        byte[] IRouterManager.GetCopyOfTask(long taskId)
        {
            Trace.LogEnter("RouterManager", "GetCopyOfTask");

            // check license of workflow client
            WorkflowLicenseManager.I.CheckLicensing(true);

            m_helper.CheckSettingsDirectoryStatus();

            // Get a copy of task
            Task task = TasklistManager.I.GetCopyOfTask(taskId);

            // Some values have to be changed after loading a task with "Load"
            task.TaskId = 0;
            // A copy goes back disabled and without an id, so the client saves it as a new, idle
            // task that has never run.
            task.Enabled = false;
            task.ErrorOccured = false;
            task.State = TaskState.Stopped;
            ((Schedule)(object)task.Schedule).LastExecutionDateTime = DateTime.MinValue;

            return TaskSerializer.SerializeTask(task);
        }


        ////////////////////////////////////////////////////////////////////////
        // Move a Task one up
        ////////////////////////////////////////////////////////////////////////
        void IRouterManager.MoveTaskToHigherPriority(byte[] taskInBytes)
        {
            Trace.LogEnter("RouterManager", "MoveTaskToHigherPriority");

            // Deserialize the Task
            ITask task = TaskStoreManager.I.DeSerializeTask(taskInBytes);
            
            // check license of workflow client
            WorkflowLicenseManager.I.CheckLicensing(true);

            m_helper.CheckSettingsDirectoryStatus();

            //Move task
            TasklistManager.I.MoveTaskToHigherPriority(task as Task);
        }


        ////////////////////////////////////////////////////////////////////////
        // Move a Task one down
        ////////////////////////////////////////////////////////////////////////
        void IRouterManager.MoveTaskToLowerPriority(byte[] taskInBytes)
        {
            Trace.LogEnter("RouterManager", "MoveTaskToLowerPriority");

            // Deserialize the Task
            ITask task = TaskStoreManager.I.DeSerializeTask(taskInBytes);
            
            // check license of workflow client
            WorkflowLicenseManager.I.CheckLicensing(true);

            m_helper.CheckSettingsDirectoryStatus();

            //Move task
            TasklistManager.I.MoveTaskToLowerPriority(task as Task);
        }


        ////////////////////////////////////////////////////////////////////////
        // Get an empty task
        ////////////////////////////////////////////////////////////////////////
        byte[] IRouterManager.GetEmptyTask()
        {
            Trace.LogEnter("RouterManager", "GetEmptyTask");

            // check license of Workflow client
            WorkflowLicenseManager.I.CheckLicensing(true);

            m_helper.CheckSettingsDirectoryStatus();
            return TaskSerializer.SerializeTask(TasklistManager.I.GetEmptyTask());
        }

        #region Obsoletion

        /////////////////////////////////////////////////////////////////////////
        // Update Task
        /////////////////////////////////////////////////////////////////////////
        [ObsoleteAttribute("Clients should use the newer UpdateTaskExtended method.", false)]
        void IRouterManager.UpdateTask(byte[] taskInBytes)
        {
            Trace.LogEnter("RouterManager", "UpdateTask");

            // Deserialize the Task
            ITask task = TaskStoreManager.I.DeSerializeTask(taskInBytes);
           
            // check license of workflow client
            WorkflowLicenseManager.I.CheckLicensing(true);

            m_helper.CheckSettingsDirectoryStatus();

            // Server values are kept for every field that myClone does not overwrite.
            Task srvObj = TasklistManager.I.GetCopyOfTask(task.TaskId);

            srvObj = myClone(srvObj, task);

            TasklistManager.I.UpdateTask(srvObj);

        }

        /// <summary>
        /// Overwrites only rule, schedule, action, comment, enabled and order from the client copy;
        /// a null client task returns the server copy unchanged.
        /// </summary>
        private Task myClone(Task serverSideTaskCopy, ITask taskFromClient)
        {
            Task cloned = serverSideTaskCopy;
            if (taskFromClient != null)
            {
                var sched = taskFromClient.Schedule as Schedule;
                cloned = cloned.CopyWithRule(taskFromClient.Rule).CopyWithSchedule(sched);
                // Throws if the client task has no Action.
                cloned.Action = taskFromClient.Action.Clone();
                cloned.Comment = taskFromClient.Comment;
                cloned.Enabled = taskFromClient.Enabled;
                cloned.Order = taskFromClient.Order;
            }
            return cloned;
        }

        #endregion

        /////////////////////////////////////////////////////////////////////////
        // Update Task
        /////////////////////////////////////////////////////////////////////////
        void IRouterManager.UpdateTaskExtended(byte[] taskInBytes)
        {
            Trace.LogEnter("RouterManager", "UpdateTaskExtended");

            // Deserialize the Task
            ITask task = TaskStoreManager.I.DeSerializeTask(taskInBytes);
           
            // check license of workflow client
            WorkflowLicenseManager.I.CheckLicensing(true);

            m_helper.CheckSettingsDirectoryStatus();

            TasklistManager.I.UpdateTask(task as Task);

            
        }

        ////////////////////////////////////////////////////////////////////////
        // Update dictation property configuration.
        ////////////////////////////////////////////////////////////////////////
        
        internal void UpdateDictationPropertiesConfiguration()
        {
            Trace.LogEnter("RouterManager", "UpdateDictationPropertiesConfiguration");

            // Locked so that an executor start cannot happen between the running check and the
            // reinitialization.
            lock (this)
            {
                WorkflowLicenseManager.I.CheckLicensing(true);

                if (!m_executorRunning)
                {
                    this.Initialize();
                }
                else
                { 
                    // The first message is English; the second is localized for the session.
                    throw new InvalidOperationException(
                        Resources.SessionResourceManager.I.GetString(RouterCommonStringIDs.ERROR_DICTPROP_XML_CANNOT_BE_SENT_WHILE_SERVER_IS_RUNNING, "en"),
                        Resources.SessionResourceManager.I.GetString(RouterCommonStringIDs.ERROR_DICTPROP_XML_CANNOT_BE_SENT_WHILE_SERVER_IS_RUNNING));
                }
            }
        }

        ////////////////////////////////////////////////////////////////////////
        // Start Executor.
        ////////////////////////////////////////////////////////////////////////
        void IRouterManager.StartExecutor()
        {
            Trace.LogEnter("RouterManager", "StartExecutor");
             
            // The lock is held through up to 40 license retries of 500 ms each, about 20 s,
            // blocking StopExecutor and the timer's stop handling.
            lock (this)
            {
                if (!m_executorRunning)
                {
                    this.ValidateLicenseSettings();
                    // Throws the last license exception after all attempts fail; in that case the
                    // executor stays stopped.
                    this.CheckLicensingWithRetry();

                    // Check the location and rights on the workflow settings directory. 
                    m_helper.CheckSettingsDirectoryStatus();

                    // Initialize runs before the timer starts, so the first tick sees the current
                    // dictation property control.
                    this.Initialize();
                    this.StartTimer();

                    // Set only after every step succeeds, so a failure leaves the executor marked
                    // as stopped.
                    m_executorRunning = true;
                    this.OnExecutorStarted();
                }
            }
        }

        /// <summary>
        /// Validates the configured license settings.
        /// </summary>
        /// <exception cref="LicenseSettingsNotValidException">
        /// Thrown if the currently configured license settings are not valid.
        /// </exception>
        private void ValidateLicenseSettings()
        {
            Trace.LogEnter("RouterManager", "ValidateLicenseSettings");

            // only check saved license settings on server platform.
            // with pro editions license settings are read from app.config; not from license settings file.
            bool isCurrentEditionEnterpriseEdition = true;
            
            LicenseSettings settings = WorkflowLicenseManager.I.LicenseSettings;
   
            bool validSettings = true;
            
            // Null settings count as valid; only an existing settings object with an empty
            // ServerAddress is rejected.
            if (settings != null)
            {
                validSettings = !(String.IsNullOrEmpty(settings.ServerAddress));
            }

            if (!validSettings && isCurrentEditionEnterpriseEdition)
            {
                throw new LicenseSettingsNotValidException();
            }
        }

        /// <summary>
        /// Checks licensing with retry.
        /// </summary>
        /// <exception cref="System.Exception">May throw a <see cref="System.Exception"/> if the license couldn't be checked.</exception>
        private void CheckLicensingWithRetry()
        {
            Trace.LogEnter("RouterManager", "CheckLicensingWithRetry");

            Exception exception = null;

            // re-try to check licensing; users frequently ignore error message or report a license error on short timeout with calls mixed with network issues.
            for (int i = 0; i < 40; i++)
            {
                // The sleep also comes before the first attempt, so even a successful start waits
                // 500 ms.
                Thread.Sleep(500);
                exception = null;

                try
                {
                    WorkflowLicenseManager.I.CheckLicensing(true);
                }
                catch (Exception ex)
                {
                    Trace.LogDebug("RouterManager.CheckLicensingWithRetry {0}. attempt to request license.", i);
                    exception = ex;
                    continue;
                }

                // The first success ends the loop with exception left null.
                break;
            }

            if (exception != null)
            {
                throw exception;
            }
        }

        /////////////////////////////////////////////////////////////////////////
        // Stop Executor
        /////////////////////////////////////////////////////////////////////////
        void IRouterManager.StopExecutor()
        {
            Trace.LogEnter("RouterManager", "StopExecutor");

            lock (this)
            {
                // Only flags the stop; the timer thread performs it after the current pass.
                // Repeated calls while a stop is pending do nothing.
                if (!m_stopExecutorRequested && m_executorRunning)
                {
                    //before locking tasklist we must stop the currently running task.
                    m_stopExecutorRequested = true;

                    // make sure only the task list is stopped from direct control chrono
                    TasklistManager.I.InterruptExecution();
                }
            }
        }

        ////////////////////////////////////////////////////////////////////////
        // Get list of all tasks
        ////////////////////////////////////////////////////////////////////////
        byte[] IRouterManager.GetSerializedTaskList() //ExportTask
        {
            // Backup is refused while running, so the list is not serialized during changes made
            // by execution.
            lock (this)
            {
                // check license of Workflow client
                WorkflowLicenseManager.I.CheckLicensing(true);

                if (!m_executorRunning)
                {
                    return TaskStoreManager.I.SerializeTasks(TasklistManager.I.Tasks);
                }
                else
                {
                    throw new InvalidOperationException(
                        SessionResourceManager.I.GetString(RouterCommonStringIDs.ERROR_TASK_LIST_CANNOT_BE_BACKED_UP_WHILE_SERVER_IS_RUNNING, "en"),
                        SessionResourceManager.I.GetString(RouterCommonStringIDs.ERROR_TASK_LIST_CANNOT_BE_BACKED_UP_WHILE_SERVER_IS_RUNNING));
                }
            }
        }

        ////////////////////////////////////////////////////////////////////////
        // Set task list
        ////////////////////////////////////////////////////////////////////////
        void IRouterManager.SetSerializedTaskList(byte[] bytes) //ImportTask
        {
            lock (this)
            {
                // check license of Workflow client
                WorkflowLicenseManager.I.CheckLicensing(true);

                if (!m_executorRunning)
                {
                    try
                    {
                        // Deserialize the tasks
                        Task[] tasks = TaskStoreManager.I.DeSerializeTasks(bytes);

                        // Raised after the list is replaced, so clients refresh through the
                        // version and the TasksLoaded event.
                        TasklistManager.I.LoadTasks(tasks);

                        this.OnTasksLoaded();
                    }
                    catch (Exception ex)
                    {
                        // "throw ex" resets the stack trace of the original exception.
                        throw ex;
                    }
                }
                else
                {
                    throw new InvalidOperationException(
                        SessionResourceManager.I.GetString(RouterCommonStringIDs.ERROR_TASK_LIST_CANNOT_BE_RESTORED_WHILE_SERVER_IS_RUNNING, "en"),
                        SessionResourceManager.I.GetString(RouterCommonStringIDs.ERROR_TASK_LIST_CANNOT_BE_RESTORED_WHILE_SERVER_IS_RUNNING));
                }
            }
        }

        #endregion

        #endregion

        #region IDisposable Members
        /// <summary>
        /// Avoid memory leaks by implement the IDispose.Call Dispose at last to release the unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Trace.LogEnter("RouterManager", "Dispose");

            // Only licensing is released; the timer and the dictation property control are not
            // disposed here.
            WorkflowLicenseManager.I.Dispose();
        }

        #endregion

        #endregion

        #region Members

        #region Instance members

        private long m_taskListVersion;

        private bool m_executorRunning = false;

        private const int TimeElapsingInterval = 5000;
        private Timer m_timer;
        private bool m_taskRunning = false;
        private bool m_stopExecutorRequested = false;
        private DictationPropertyControl m_dictPropControl = null;
        private bool m_tasksLoaded = false;
        private RouterManagerHelper m_helper;

        #region events

        private event EventHandler ExecutorStarted;
        private event EventHandler ExecutorStopped;
        private event TaskEventHandler TaskUpdated;
        private event TaskEventHandler TaskDeleted;
        private event EventHandler TasksLoaded;
        private event EventHandler DictPropXmlSettingsChanged;

        #endregion

        #endregion

        #endregion
        
    }
}
