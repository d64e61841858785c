/*
 * Drives the real main window against a workflow service started for each test: Run shows it and
 * pumps messages while a 200 ms timer asks a step function whether the test is done. Modal dialogs
 * run their own message loops, so every click that opens one is posted with Later and acted on in
 * a later tick. Private controls and fields are reached by reflection, and tasks are written to
 * the service's storage file with BinaryFormatter before it starts. Exceptions from posted calls
 * are kept in thrown, and Run fails the test with them.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms.Datasets;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Frequency;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Interval;
using GALNENIA.SpeechExec.Enterprise.LicenseServer.Tests;
using ValdeZa.SpeechExec.Enterprise.WorkflowServer.Tests;
using Xunit;
using Task = ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Task;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Tests
{
    /// <summary>
    /// The Workflow Manager client's main window, built as RouterAdmin.CreateTaskManagerClient builds it (its WPF
    /// splash and converter preload aside: Mono has no WPF), against a running Workflow Manager service.
    /// </summary>
    public class WorkflowClientTests
    {
        /// <summary>
        /// Holds the first exception from a posted action; Run clears it at start, and xUnit runs
        /// the tests of one class one after another, so the tests do not share it.
        /// </summary>
        private static Exception thrown;

        static WorkflowClientTests()
        {
            // As CreateTaskManagerClient sets up the client before its main window.
            CommonRegistrySettings.initialize(false, WorklistAppType.AMAWF, Shared.enWorklistUserRoleEnum.Undefined, true, ManagerAppType.WORKFLOW_MANAGER);
            AppType.I.SetAppTypeAndRoleForCommon(WorklistAppType.AMAWF, false, true, true, ManagerAppType.WORKFLOW_MANAGER);
            UICommon.UserSettings.LocalPreferencesManager.create();
        }

        [Fact]
        public void The_client_connects_to_the_service_and_lists_its_tasks_with_their_criteria_text()
        {
            using (var service = new WorkflowService(FreePort(), FreePort()))
            {
                // The storage file is written before Start, so it is there when the service
                // starts.
                StoreTasks(service, CopyTask("to the archive"));
                service.Start();
                FrmTaskManMain client = NewClient();
                DSROUTING tasks = Field<DSROUTING>(client, "m_dsTasks");

                // True only once the window has a manager and its first answer has listed a task.
                Run(client, () => ConnectWhenAsked(client, service.TcpPort) && tasks.TSK.Rows.Count > 0);

                DSROUTING.TSKRow row = (DSROUTING.TSKRow)tasks.TSK.Rows[0];
                Assert.Equal("to the archive", row.TSK_COMMENTS);
                // The criteria text is built from the task's condition: the file name property and
                // the CONTAINS operator with its value.
                Assert.Contains("file name", row.TSK_CRITERIA_TEXT);
                Assert.Contains("contains '*memo*'", row.TSK_CRITERIA_TEXT);
                Assert.Contains("127.0.0.1", Field<Control>(client, "lblConnectedTo").Text);
            }
        }

        [Fact]
        public void With_a_refusing_License_Server_set_on_the_service_the_client_lists_the_tasks_shows_the_refusal_and_stays_connected()
        {
            // The License Server is run from its build output, found by walking up to the solution
            // folder.
            using (var licenseServer = new LicenseServerProcess(FreePort(), folder: BuildFolder("049_ValdeZaSpeechExecEnterpriseLicen")))
            using (var service = new WorkflowService(FreePort(), FreePort()))
            {
                StoreTasks(service, CopyTask("to the archive"));
                service.Start();
                FrmTaskManMain client = NewClient();
                DSROUTING tasks = Field<DSROUTING>(client, "m_dsTasks");
                var apply = Field<Infragistics.Win.Misc.UltraButton>(client, "btnApplyLicenseConfig");
                var errors = Field<ErrorProvider>(client, "errProvider");
                bool applied = false;
                DateTime? refused = null;

                Run(client, () =>
                {
                    // A message (the connection lost) fails the test; closing the message box, Run ends the window.
                    string message = CloseMessageBox(close: false);
                    Assert.True(message == null, message);
                    if (!ConnectWhenAsked(client, service.TcpPort) || tasks.TSK.Rows.Count == 0)
                        return false;
                    if (!applied)
                    {
                        // As a user sets the License Server in the configuration group; the service then asks it for
                        // licence 102, which it refuses (no licence is installed).
                        applied = true;
                        Field<Control>(client, "txtLicenseServerName").Text = "127.0.0.1";
                        Field<Control>(client, "txtLicenseServerPort").Text = licenseServer.Port.ToString();
                        Click(client, "btnApplyLicenseConfig");
                    }
                    // The time the refusal first shows is kept, then five more seconds pass so
                    // that several polls run while the window stays connected.
                    if (refused == null && errors.GetError(apply).Contains("not available"))
                        refused = DateTime.Now;
                    // The window polls the service every second: some polls more, each answer carrying the refusal.
                    return refused != null && DateTime.Now > refused.Value.AddSeconds(5);
                });

                // The exact refusal text must still be shown after those polls, with the manager,
                // the connection label and the task list unchanged.
                Assert.Equal("This licence type is not available on the Enterprise License server.", errors.GetError(apply));
                Assert.NotNull(Field<object>(client, "m_manager"));
                Assert.Contains("127.0.0.1", Field<Control>(client, "lblConnectedTo").Text);
                Assert.Equal("to the archive", ((DSROUTING.TSKRow)tasks.TSK.Rows[0]).TSK_COMMENTS);
            }
        }

        [Fact]
        public void Over_http_the_connect_dialog_connects_and_the_client_lists_the_services_tasks()
        {
            using (var service = new WorkflowService(FreePort(), FreePort()))
            {
                StoreTasks(service, CopyTask("over http"));
                service.Start();
                FrmTaskManMain client = NewClient();
                DSROUTING tasks = Field<DSROUTING>(client, "m_dsTasks");
                DateTime? listed = null;

                Run(client, () =>
                {
                    if (!ConnectWhenAsked(client, service.HttpPort, http: true) || tasks.TSK.Rows.Count == 0)
                        return false;
                    // listed keeps the time of the first listing; later ticks leave it as it is.
                    listed = listed ?? DateTime.Now;
                    // Some polls more over the same connections (each asks three versions).
                    return DateTime.Now > listed.Value.AddSeconds(5);
                });

                Assert.Equal("over http", ((DSROUTING.TSKRow)tasks.TSK.Rows[0]).TSK_COMMENTS);
                Assert.NotNull(Field<object>(client, "m_manager"));
                Assert.Contains("127.0.0.1", Field<Control>(client, "lblConnectedTo").Text);
            }
        }

        [Fact]
        public void A_copy_task_made_in_the_editor_is_refused_by_the_service_without_a_licence_and_the_client_shows_the_refusal()
        {
            using (var service = new WorkflowService(FreePort(), FreePort()))
            {
                string source = Directory.CreateDirectory(Path.Combine(service.Home, "in")).FullName;
                string target = Directory.CreateDirectory(Path.Combine(service.Home, "out")).FullName;
                service.Start();
                FrmTaskManMain client = NewClient();
                FrmTaskEditor editor = null;
                string refusal = null;
                // step walks the editor flow: each tick does at most one step, and a step waiting
                // for a window breaks out, returning false, until it is open or closed.
                int step = 0;

                Run(client, () =>
                {
                    if (!ConnectWhenAsked(client, service.TcpPort))
                        return false;
                    switch (step)
                    {
                        case 0:
                            // Once the window has the service's settings (and so its local copy of the dictation property
                            // configuration), as when a user clicks New. The service refuses GetEmptyTask too without a
                            // licence: the editor gets the task it would hand out.
                            if (Field<Control>(client, "txtDictPropConfigFile").Text.Length == 0) break;
                            step++;
                            // AddNewTask opens the editor modally, so it is posted; Invoke matches
                            // the Task argument to the method's ITask parameter.
                            Later(client, () => Invoke(client, "AddNewTask", new Task()));
                            break;
                        case 1:
                            editor = Open<FrmTaskEditor>();
                            if (editor == null) break;
                            Field<Infragistics.Win.Misc.UltraButton>(editor, "btnAddSourceFolder").PerformClick();
                            var folders = Field<Infragistics.Win.UltraWinGrid.UltraGrid>(editor, "griSourceFolders");
                            folders.ActiveRow.Cells["FLD_PATH"].Value = source;
                            folders.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
                            var actions = Field<Infragistics.Win.UltraWinEditors.UltraComboEditor>(editor, "cmbActionType");
                            // The combo item whose ExecId has the CopyDictation id is selected;
                            // with no such item FindIndex gives -1.
                            actions.SelectedIndex = actions.Items.Cast<Infragistics.Win.ValueListItem>().ToList()
                                .FindIndex(i => ((Common.IDs.ExecId)i.DataValue).Id == (int)ActionType.CopyDictation);
                            Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(editor, "txtDestinationFolder").Text = target;
                            step++;
                            // step moves on before the click, since the criteria editor it opens
                            // runs its own loop in later ticks.
                            Click(editor, "btnEditCriteria");
                            break;
                        case 2:
                            var criteria = Open<FrmCriteriaEditor>();
                            if (criteria == null) break;
                            // The new task has no condition yet: Remove is not offered, so a click removes nothing.
                            var remove = Field<Infragistics.Win.Misc.UltraButton>(criteria, "btnRemoveCondition");
                            remove.PerformClick();
                            Field<Infragistics.Win.Misc.UltraButton>(criteria, "btnAddNewCondition").PerformClick();
                            Assert.True(remove.Enabled);
                            var row = Field<Infragistics.Win.UltraWinGrid.UltraGrid>(criteria, "gri").Rows[0];
                            row.Cells["CRI_OPERATOR_NAME"].Value = UICommon.FilteringHelper.getOperatorStringLocalized("CONTAINS");
                            row.Cells["CRI_VALUE"].Value = "memo";
                            // Update commits the cell edits to the row before OK reads them.
                            row.Update();
                            step++;
                            Click(criteria, "btnOK");
                            break;
                        case 3:
                            // Step 3 waits for the criteria editor to close before the schedule
                            // editor is opened.
                            if (Open<FrmCriteriaEditor>() != null) break;
                            step++;
                            Click(editor, "btnEditSchedule");
                            break;
                        case 4:
                            var schedule = Open<FrmScheduleEditor>();
                            if (schedule == null) break;
                            Field<RadioButton>(schedule, "radTypeDaily").Checked = true;
                            Field<RadioButton>(schedule, "radDailyOnce").Checked = true;
                            // Only the time of day, 03:30, is taken into the daily schedule.
                            Field<DateTimePicker>(schedule, "datOneTimeDailyOccurenceTime").Value = DateTime.Today.AddHours(3).AddMinutes(30);
                            step++;
                            Click(schedule, "btnOK");
                            break;
                        case 5:
                            if (Open<FrmScheduleEditor>() != null) break;
                            step++;
                            Click(editor, "btnOK");
                            break;
                        case 6:
                            // The service's refusal comes as a message box; its text is kept, and
                            // returning true ends Run.
                            refusal = CloseMessageBox();
                            return refusal != null;
                    }
                    return false;
                });

                Assert.Contains("Licences", refusal);
                // The editor still holds what was entered, so the task is checked after the
                // refusal.
                ITask task = editor.Task;
                // The stored folder path may end in a backslash, so that is trimmed before
                // comparing.
                Assert.Equal(source, task.Rule.SourceFolders.Single().FolderPath.TrimEnd('\\'));
                Assert.Equal(target, ((CopyAction)task.Action).DestFolderPath);
                Condition condition = task.Rule.Conditions.Single();
                Assert.Equal(("Router_DictationFileName", ConditionOperator.CONTAINS, "memo"), (condition.DictationPropertyId, condition.Operator, (string)condition.Value));
                Assert.IsType<DailySchedule>(task.Schedule.ScheduleInterval);
                Assert.Equal(new TimeSpan(3, 30, 0), ((FixedTimeDailyFrequency)task.Schedule.DailyFrequency).FixedRunTime);
            }
        }

        [Fact]
        public void Connecting_to_a_port_where_nothing_listens_shows_the_connection_error_and_the_dialog_stays_open()
        {
            FrmTaskManMain client = NewClient();
            var connect = Field<FrmConnectServer>(client, "m_connectServer");
            string error = null;

            Run(client, () =>
            {
                // The free port has nothing listening, as FreePort stopped its listener.
                ConnectWhenAsked(client, FreePort());
                // Once the error is taken, later ticks return false; Run ends when the client
                // closes after the cancel.
                if (error != null)
                    return false;
                error = CloseMessageBox();
                // The dialog stays open; cancelling it then closes the client, which has no server.
                if (error != null && connect.Visible)
                    connect.DialogResult = DialogResult.Cancel;
                return false;
            });

            Assert.Contains("connection", error);
            // The failed connection leaves the client with no manager.
            Assert.Null(Field<object>(client, "m_manager"));
        }

        // *** the client as the program builds and drives it ***

        private static FrmTaskManMain NewClient()
        {
            var client = new FrmTaskManMain();
            // InitializeLayout is private and is called by reflection before the window is shown.
            typeof(FrmTaskManMain).GetMethod("InitializeLayout", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(client, null);
            return client;
        }

        /// <summary>Fills and confirms the connect dialog while the main window shows it; true once connected.</summary>
        private static bool ConnectWhenAsked(FrmTaskManMain client, int port, bool http = false)
        {
            var connect = Field<FrmConnectServer>(client, "m_connectServer");
            // Tag marks a dialog already filled, so each dialog is filled and confirmed only once;
            // afterwards only the connection is checked, and a dialog left open after an error is
            // not sent again.
            if (!connect.Visible || connect.Tag != null)
                return Field<object>(client, "m_manager") != null;
            connect.Tag = port;
            Field<RadioButton>(connect, http ? "radHttp" : "radTcp").Checked = true;
            Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(connect, "txtServerAddress").Text = "127.0.0.1";
            Field<Infragistics.Win.UltraWinEditors.UltraNumericEditor>(connect, "nudServerPort").Text = port.ToString();
            // The click is posted, since connecting may show a modal message box.
            Click(connect, "btnOk");
            return false;
        }

        /// <summary>
        /// Shows the window and runs the messages until done() holds (checked every 200 ms), at most 60 s; then closes the
        /// dialogs still open, one a tick from the top (each ends its own loop), and the window. (Mono's Application.Run
        /// does not always end with the window after dialogs of it have run.)
        /// </summary>
        private static void Run(Form window, Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(60);
            string failure = null;
            bool finished = false;
            thrown = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                try
                {
                    if (!finished && DateTime.Now > until)
                        failure = "the client did not get there within 60 s; open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)) + "; message: " + CloseMessageBox();
                    // An exception from a posted action fails the run.
                    failure = failure ?? thrown?.ToString();
                    // The || order means done() is not called again once a failure is set or the
                    // window is hidden.
                    finished = finished || failure != null || !window.Visible || done();
                }
                catch (Exception ex)
                {
                    failure = ex.ToString();
                    finished = true;
                }
                if (finished)
                    (Application.OpenForms.Cast<Form>().LastOrDefault(f => f != window) ?? window).Close();
            };
            timer.Start();
            window.Show();
            // Messages are pumped until the tick has finished the run and the window is closed.
            while (!finished || window.Visible)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            timer.Dispose();
            Assert.True(failure == null, failure);
        }

        /// <summary>The open window of that type, if one is shown.</summary>
        private static T Open<T>() where T : Form
        {
            // Only a visible form counts; null when none of that type is shown.
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        /// <summary>Clicks the form's button after this tick: the dialog it opens runs its own loop.</summary>
        private static void Click(Form form, string button)
        {
            Later(form, () => Field<Infragistics.Win.Misc.UltraButton>(form, button).PerformClick());
        }

        /// <summary>Runs the action after this tick; what it throws fails the test (a posted call's exception is not raised).</summary>
        private static void Later(Control control, System.Action action)
        {
            // BeginInvoke queues the call on the control's UI thread, so the control needs a
            // window handle.
            control.BeginInvoke((System.Action)(() =>
            {
                try { action(); }
                catch (Exception ex) { thrown = thrown ?? ex; }
            }));
        }

        /// <summary>The text of the message box that is shown, which is then closed; null when none is shown.</summary>
        private static string CloseMessageBox(bool close = true)
        {
            // The box is found by its type name and its text read from a private field.
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
            if (box == null)
                return null;
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            // With close false the box stays open, so a caller can only look at it.
            if (close) box.Close();
            return text;
        }

        private static void Invoke(object target, string method, params object[] args)
        {
            // Parameter types come from the arguments, with any argument that implements ITask
            // matched as ITask; a null argument throws at GetType.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, args.Select(a => a.GetType().GetInterfaces().Contains(typeof(ITask)) ? typeof(ITask) : a.GetType()).ToArray(), null)
                .Invoke(target, args);
        }

        // *** the service's side ***

        private static Task CopyTask(string comment)
        {
            // A daily 03:00 copy task with one file name condition; its comment is what the client
            // tests look for in the list.
            var task = new Task { Comment = comment, Enabled = true, Action = new CopyAction("/tmp/out", false) };
            task.Rule.AddSourceFolder(new SourceFolder("/tmp/in", false));
            task.Rule.AddCondition(new Condition("Router_DictationFileName", ConditionOperator.CONTAINS, "memo"));
            task.Schedule.ScheduleInterval = new DailySchedule();
            task.Schedule.DailyFrequency = new FixedTimeDailyFrequency(new TimeSpan(3, 0, 0));
            return task;
        }

        /// <summary>Writes the tasks where the service keeps them (tasks.storage), as its task store saves them.</summary>
        private static void StoreTasks(WorkflowService service, params Task[] tasks)
        {
            // Ids 1 to n are given in array order, replacing any ids the tasks had.
            for (int i = 0; i < tasks.Length; i++) tasks[i].TaskId = i + 1;
            using (var storage = File.Create(Path.Combine(service.SettingsFolder, "tasks.storage")))
            {
                // The whole array of tasks is written as one serialized object.
                new BinaryFormatter().Serialize(storage, tasks);
            }
        }

        private static string BuildFolder(string part)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "SpeechExec.slnx"))) root = Path.GetDirectoryName(root.TrimEnd('/', '\\'));
            return Path.Combine(root, part, "bin", "Debug", "net48");
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port, read back from the local endpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The listener is stopped so the service or client can bind that port.
            listener.Stop();
            return port;
        }

        private static T Field<T>(object target, string name)
        {
            // Reads a private instance field of the target's own type; a wrong name makes GetField
            // return null and the call throw.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }
    }
}
