/*
 * Drives the workflow service through its remoting managers, calling the router, settings and
 * licensing managers through the plain accessors or through the http: true ones. Each test starts
 * a WorkflowService on its own pair of ports, so services in different tests never share ports.
 * CopyTask builds a scheduled copy task that serves both as an operation argument and as stored
 * data. The licence test also runs a separate license server process and waits for the service to
 * report a new licence status before it checks that the licensed operations throw. The restart
 * test writes the tasks storage file before the first start and then starts and stops the service
 * twice.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using ValdeZa.SpeechExec.Enterprise.RouterInterface;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Delivery;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.PropertyVariables;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Settings;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Frequency;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Interval;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasklogging;
using GALNENIA.SpeechExec.Enterprise.LicenseServer.Tests;
using ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;
using Xunit;
using Task = ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Task;
using Action = System.Action;

namespace ValdeZa.SpeechExec.Enterprise.WorkflowServer.Tests
{
    /// <summary>
    /// The Workflow Manager service from its start, reached over .NET Remoting on 127.0.0.1 as its client reaches it.
    /// </summary>
    public class WorkflowServiceTests
    {
        /// <summary>
        /// Builds an enabled task that copies from one folder to another for dictations matching a
        /// fixed Author condition, scheduled daily at 03:00. Callers set TaskId where it matters.
        /// </summary>
        private static Task CopyTask(string comment)
        {
            var task = new Task { Comment = comment, Enabled = true, Action = new CopyAction("/tmp/out", false) };
            task.Rule.AddSourceFolder(new SourceFolder("/tmp/in", false));
            task.Rule.AddCondition(new Condition("Author", ConditionOperator.EQUALS, "SMITH"));
            task.Schedule.ScheduleInterval = new DailySchedule();
            task.Schedule.DailyFrequency = new FixedTimeDailyFrequency(new TimeSpan(3, 0, 0));
            return task;
        }

        [Fact]
        public void Service_starts_and_answers_on_its_tcp_and_http_ports()
        {
            using (var service = new WorkflowService(21930, 21931))
            {
                service.Start();

                Assert.NotNull(service.Router().Version);
                // A freshly started service is expected to have no executor running and, through
                // the licensing manager below, to hold no licence.
                Assert.False(service.Router().IsExecutorRunning);
                Assert.True(service.Settings(http: true).SettingsVersion >= 0);
                Assert.False(service.Licensing(http: true).IsLicenseAcquired);
            }
        }

        [Fact]
        public void Its_interfaces_still_answer_after_the_lease_managers_first_poll()
        {
            using (var service = new WorkflowService(21938, 21939))
            {
                service.Start();
                // The test waits 15 seconds with no calls before asking again, so the interfaces
                // must still answer after that idle period and not only right after Start.
                Thread.Sleep(15000);

                Assert.NotNull(service.Router().Version);
                Assert.True(service.Settings(http: true).SettingsVersion >= 0);
                Assert.False(service.Licensing(http: true).IsLicenseAcquired);
            }
        }

        [Fact]
        public void Without_a_licence_from_the_license_server_the_licensed_operations_are_refused()
        {
            using (var licenseServer = new LicenseServerProcess(21950))
            using (var service = new WorkflowService(21932, 21933))
            {
                service.Start();
                IWorkflowLicensing licensing = service.Licensing();
                // The status version is read before the service is pointed at the license server,
                // so any later change shows that the service has processed the server's answer.
                long version = licensing.LicenseStatusVersion;

                // The License Server has no licence installed, so it refuses licence 102.
                licensing.SetLicenseServer("127.0.0.1", licenseServer.Port);
                // The loop polls every 300 ms for at most 100 tries, about 30 seconds, until the
                // status version moves; the assertion after the loop fails if it never did.
                for (int i = 0; i < 100 && licensing.LicenseStatusVersion == version; i++) Thread.Sleep(300);

                Assert.NotEqual(version, licensing.LicenseStatusVersion);
                Assert.False(licensing.IsLicenseAcquired);
                Assert.Equal("127.0.0.1", licensing.LicenseSettings.ServerAddress);
                // The refusal is kept as an exception inside the licence settings rather than
                // thrown, and here it is read through the http accessor.
                Assert.IsType<EnterpriseLicenseTypeNotAvailableException>(service.Licensing(http: true).LicenseSettings.ErrorException);
                IRouterManager router = service.Router(http: true);
                ISettingsManager settings = service.Settings(http: true);
                // Every operation in this list must throw a LicenseException whose localized
                // message contains "Licences".
                var refused = new Action[]
                {
                    () => router.AddNewTask(TaskSerializer.SerializeTask(CopyTask("new"))),
                    () => router.GetEmptyTask(),
                    () => router.GetSerializedTaskList(),
                    () => router.SetSerializedTaskList(TaskSerializer.SerializeTasks(new ITask[0])),
                    () => settings.SetLogSettings(new LogSettings()),
                    () => settings.SetDeliverySettings(new DeliverySettings()),
                    () => settings.TestDeliveryProfile(new SmtpProfile("mail") { Server = "127.0.0.1", PortNumber = 21997 })
                };
                foreach (Action operation in refused)
                {
                    LicenseException refusal = Assert.Throws<LicenseException>(operation);
                    Assert.Contains("Licences", refusal.LocalizedMessage);
                    service.CloseHttpConnections();
                }
                // This one reports the refusal in the dictation property settings instead of throwing.
                service.Settings().SetDictationPropertiesConfigurationPath(service.ConfigFile);
                Assert.Contains("Licences", service.Settings().DictationPropertyConfigurationSettings.ErrorMessage);
            }
        }

        [Fact]
        public void Settings_that_need_no_licence_are_set_and_read_back()
        {
            using (var service = new WorkflowService(21934, 21935))
            {
                service.Start();
                ISettingsManager settings = service.Settings();
                // The version is read before the two writes so the test can count how many writes
                // were recorded.
                long version = settings.SettingsVersion;

                settings.SetDateTimeFormatSettings(new DateTimeFormatSettings("dd.MM.yyyy", "HH-mm", "_"));
                settings.SetNotificationRecipientList("admin@example.test;second@example.test");

                Assert.Equal("dd.MM.yyyy", settings.GetDateTimeFormatSettings().DateFormat);
                Assert.Equal("admin@example.test;second@example.test", settings.GetNotificationRecipientList());
                // Each of the two successful set calls raises the version by one, so a starting
                // version of 5 becomes 7.
                Assert.Equal(version + 2, settings.SettingsVersion);
                // Destination path variables come back serialized and are deserialized here so
                // they can be looked up by name.
                DestinationPathVariableCollection variables = DestinationPathVariableCollectionSerializer.DeserializeDestinationPathVariableCollection(settings.GetDestinationPathVariables());
                Assert.NotNull(variables.GetByVariableName("%Author%"));
                // The creation date-time format joins the date format, the separator and the time
                // format set above: "dd.MM.yyyy" + "_" + "HH-mm".
                Assert.Equal("dd.MM.yyyy_HH-mm", variables.GetByVariableName("%CreationDateTime%").Format);
                Assert.Equal("yyyy", variables.GetByVariableName("%CreationDateTime_Year%").Format);
                Assert.Equal(service.ConfigFile, settings.DictationPropertyConfigurationSettings.DictationPropertyConfigurationFilePath);
                // The service must return the bytes of the configuration file unchanged.
                Assert.Equal(File.ReadAllBytes(service.ConfigFile), settings.GetDictationPropertiesConfiguration());
            }
        }

        [Fact]
        public void The_task_list_in_tasks_storage_survives_a_restart()
        {
            using (var service = new WorkflowService(21936, 21937))
            {
                Task first = CopyTask("first");
                first.TaskId = 1;
                Task second = CopyTask("second");
                second.TaskId = 2;
                // The storage file is written in the settings folder before the service first
                // starts, as a BinaryFormatter array of two tasks, so the first run loads the
                // tasks from disk.
                using (var storage = File.Create(Path.Combine(service.SettingsFolder, "tasks.storage")))
                {
                    new BinaryFormatter().Serialize(storage, new[] { first, second });
                }

                // The first run reads the file written above, and the second reads what the
                // service left after the first Stop, so the list must survive a stop and a start.
                for (int run = 0; run < 2; run++)
                {
                    service.Start();
                    Task[] tasks = TaskSerializer.DeserializeTasks(service.Router().Tasks).Cast<Task>().ToArray();
                    service.Stop();

                    // Tasks are compared by their Order property rather than by their position in
                    // the returned list.
                    Assert.Equal(new[] { "first", "second" }, tasks.OrderBy(t => t.Order).Select(t => t.Comment));
                    // The first returned task is expected to be Queued after each load.
                    Assert.Equal(TaskState.Queued, tasks[0].State);
                }
            }
        }
    }
}
