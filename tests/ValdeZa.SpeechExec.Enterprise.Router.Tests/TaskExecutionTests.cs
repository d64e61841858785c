/*
 * Runs copy, move, delete and e-mail warning tasks over dictations made by Engine in temporary
 * folders, then checks the files left behind. Most tests go the way the timer does: the task is
 * scheduled to run now, added to the list, and run by TasklistManager's pass. The others call
 * TaskExecutor directly to test repeat runs and error flags.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using SpeechExec.Tests.Shared;
using ValdeZa.SpeechExec.Enterprise.Router.Delivery;
using ValdeZa.SpeechExec.Enterprise.Router.TaskExecution;
using ValdeZa.SpeechExec.Enterprise.Router.TaskLogging;
using ValdeZa.SpeechExec.Enterprise.Router.TaskManagement;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Delivery;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasklogging;
using Xunit;
using Task = ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Task;

namespace ValdeZa.SpeechExec.Enterprise.Router.Tests
{
    /// <summary>
    /// Task execution as the executor's timer runs it (TasklistManager.ExecuteTask, TaskExecutor.ExecuteTask): copy, move,
    /// delete and e-mail warning tasks over the dictations that match their rule.
    /// </summary>
    public class TaskExecutionTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test starts with an empty task list.
        /// </summary>
        public TaskExecutionTests()
        {
            Engine.ClearTaskList();
        }

        /// <summary>Schedules the task to run now and lets the executor's pass run it.</summary>
        private static void RunThroughTheSchedule(Task task)
        {
            Engine.RunsAllDay(task);
            TasklistManager.I.AddTask(task);
            Thread.Sleep(1200);
            TasklistManager.I.ExecuteTask();
            // The wait lets the next run time the task got when added pass before the pass runs. A
            // set last run shows the pass chose and ran the task, not just that files changed.
            Assert.NotEqual(DateTime.MinValue, TasklistManager.I.GetCopyOfTask(task.TaskId).Schedule.LastExecutionDateTime);
        }

        [Fact]
        public void Copy_task_copies_the_matching_dictations_into_the_resolved_destination_path()
        {
            string source = Engine.NewFolder("in");
            string target = Engine.NewFolder("out");
            Engine.Dictation(source, "smith1.wav", "SMITH");
            Engine.Dictation(source, "jones1.wav", "JONES");

            // %Author% in the destination is filled in for each dictation, so the matching file
            // lands in a folder named after its author, and the source keeps its copy.
            RunThroughTheSchedule(Engine.NewTask(new CopyAction(Path.Combine(target, "%Author%"), false), source, "SMITH"));

            Assert.True(File.Exists(Path.Combine(target, "SMITH", "smith1.wav")));
            Assert.Equal("SMITH", Engine.AuthorOf(Path.Combine(target, "SMITH", "smith1.wav")));
            Assert.False(Directory.Exists(Path.Combine(target, "JONES")));
            Assert.True(File.Exists(Path.Combine(source, "smith1.wav")));
        }

        [Fact]
        public void Copy_skips_an_identical_copy_and_numbers_a_different_file_of_the_same_name()
        {
            string source = Engine.NewFolder("in");
            string target = Engine.NewFolder("out");
            Engine.Dictation(source, "d.wav", "SMITH");
            Task task = Engine.NewTask(new CopyAction(target, false), source, "SMITH");
            TasklistManager.I.AddTask(task);

            TaskExecutor.I.ExecuteTask(task);
            // The second run finds an identical file at the destination and copies nothing more.
            TaskExecutor.I.ExecuteTask(task);
            Assert.Equal(new[] { "d.wav" }, Directory.GetFiles(target, "*.wav").Select(Path.GetFileName));

            // A different dictation now has the destination name, so the next copy is written
            // under a numbered name instead of replacing it.
            Engine.Dictation(target, "d.wav", "SMITH", 2000);
            TaskExecutor.I.ExecuteTask(task);

            Assert.Equal(new[] { "d.wav", "d_002.wav" }, Directory.GetFiles(target, "*.wav").Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void Move_task_moves_the_matching_dictations_and_leaves_the_others()
        {
            string source = Engine.NewFolder("in");
            string target = Engine.NewFolder("out");
            Engine.Dictation(source, "smith2.wav", "SMITH");
            Engine.Dictation(source, "jones2.wav", "JONES");

            RunThroughTheSchedule(Engine.NewTask(new MoveAction(target, false, null), source, "SMITH"));

            Assert.True(File.Exists(Path.Combine(target, "smith2.wav")));
            Assert.False(File.Exists(Path.Combine(source, "smith2.wav")));
            Assert.True(File.Exists(Path.Combine(source, "jones2.wav")));
        }

        [Fact]
        public void Delete_task_deletes_the_matching_dictations()
        {
            string source = Engine.NewFolder("in");
            Engine.Dictation(source, "smith3.wav", "SMITH");
            Engine.Dictation(source, "jones3.wav", "JONES");

            RunThroughTheSchedule(Engine.NewTask(new DeleteAction(false), source, "JONES"));

            Assert.False(File.Exists(Path.Combine(source, "jones3.wav")));
            Assert.True(File.Exists(Path.Combine(source, "smith3.wav")));
        }

        [Fact]
        public void After_an_interrupted_task_the_next_task_runs_to_its_end()
        {
            string first = Engine.NewFolder("in");
            string second = Engine.NewFolder("in");
            foreach (string folder in new[] { first, second })
            {
                Engine.Dictation(folder, "jones5.wav", "JONES");
                Engine.Dictation(folder, "jones6.wav", "JONES");
            }

            // The interrupt is requested before any task runs: the first task stops after deleting
            // one of its two files, and the second deletes both, so the interrupt does not carry
            // over to the next task.
            TasklistManager.I.InterruptExecution();
            RunThroughTheSchedule(Engine.NewTask(new DeleteAction(false), first, "JONES"));
            RunThroughTheSchedule(Engine.NewTask(new DeleteAction(false), second, "JONES"));

            Assert.Single(Directory.GetFiles(first, "*.wav"));
            Assert.Empty(Directory.GetFiles(second, "*.wav"));
        }

        [Fact]
        public void Email_warning_task_mails_the_matching_dictations_to_its_recipients()
        {
            string source = Engine.NewFolder("in");
            Engine.Dictation(source, "smith4.wav", "SMITH");
            Engine.Dictation(source, "jones4.wav", "JONES");
            using (var smtp = new SmtpListener(21920))
            {
                var delivery = new DeliverySettings();
                delivery.Add(new SmtpProfile("mail") { Server = "127.0.0.1", PortNumber = 21920, SenderAddress = "wfm@example.test" });
                DeliveryManager.I.ApplyDeliverySettings(delivery);
                // Without this application setting the task would send no mail.
                Properties.Settings.Default.EmailSendingEnabled = true;
                // Only dictations the task's rule matches are listed in the mail; the other file
                // in the folder must not appear.
                var action = new EmailWarningAction(new[] { "typist@example.test" }, new string[0], new string[0], "Dictations waiting", "Please type them.", "Author = SMITH");

                RunThroughTheSchedule(Engine.NewTask(action, source, "SMITH"));

                // Sending can finish after the pass, so up to ten seconds are given for the one
                // mail.
                string mail = Assert.Single(smtp.WaitForMails(1, TimeSpan.FromSeconds(10)));
                Assert.Contains("Subject: Dictations waiting", mail);
                Assert.Contains("smith4.wav", mail);
                Assert.DoesNotContain("jones4.wav", mail);
                Assert.Contains("RCPT TO:<typist@example.test>", smtp.Commands);
            }
        }

        [Fact]
        public void A_dictation_that_cannot_be_read_in_a_subfolder_marks_the_delete_task_as_failed()
        {
            string source = Engine.NewFolder("in");
            string sub = Directory.CreateDirectory(Path.Combine(source, "sub")).FullName;
            // A .wav that holds plain text cannot be read as a dictation; it lies in a subfolder,
            // so it is reached only because IncludeSubfolders is set.
            File.WriteAllText(Path.Combine(sub, "broken.wav"), "no sound");
            Task task = Engine.NewTask(new DeleteAction(false), source, "JONES");
            task.Rule.SourceFolders[0].IncludeSubfolders = true;
            TasklistManager.I.AddTask(task);

            TaskExecutor.I.ExecuteTask(task);

            // The task is flagged failed, though nothing is deleted.
            Assert.True(task.ErrorOccured);
        }

        [Fact]
        public void A_missing_source_folder_marks_the_task_as_failed_in_its_log_file()
        {
            string logs = Engine.NewFolder("logs");
            LogManager.I.ApplyLogSettings(new LogSettings { FileLoggingEnabled = true, FileLogDirectoryPath = logs });
            // The source folder is a path inside the log folder that was never made.
            Task task = Engine.NewTask(new CopyAction(Engine.NewFolder("out"), false), Path.Combine(logs, "missing"), "SMITH");
            TasklistManager.I.AddTask(task);

            TaskExecutor.I.ExecuteTask(task);

            Assert.True(task.ErrorOccured);
            // Each task logs to a file named after its id in the log folder.
            Assert.Contains("doesn't exist", File.ReadAllText(Path.Combine(logs, task.TaskId + ".log")));
            // Default log settings are put back so later tests do not log here.
            LogManager.I.ApplyLogSettings(new LogSettings());
        }
    }
}
