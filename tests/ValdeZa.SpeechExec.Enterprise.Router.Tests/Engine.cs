using System;
using System.IO;
using System.Text;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Enterprise.Router.TaskManagement;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Frequency;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Interval;
using Task = ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Task;

// The engine's parts are process-wide singletons.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ValdeZa.SpeechExec.Enterprise.Router.Tests
{
    /// <summary>
    /// The Workflow Manager engine of this test process, started as the service starts it (RouterManager.I), with its
    /// settings and task list in a temporary home and the default dictation property configuration. No licence is
    /// installed: the tests call the task code that the remote operations call once the licence check has passed.
    /// </summary>
    internal static class Engine
    {
        internal static readonly string Home = Path.Combine(Path.GetTempPath(), "wfm_engine_" + Guid.NewGuid().ToString("N"));
        internal static readonly string ConfigFile = Path.Combine(Home, "DictationPropConfiguration.xml");
        internal static readonly RouterManager Manager;
        private static readonly DictationPropertyControl s_control = new DictationPropertyControl();

        static Engine()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, "data"));
            if (Environment.GetEnvironmentVariable("TEMP") == null) Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
            Directory.CreateDirectory(Home);
            new DictationPropertyConfigUpdater().CreateDefaultPropConfigFile("en", ConfigFile);
            s_control.Initialize(ConfigFile);
            Properties.Settings.Default.DictPropConfigXmlPath = ConfigFile;
            Properties.Settings.Default.Save();
            Manager = RouterManager.I;
        }

        /// <summary>An empty task list, as an import of no tasks leaves it.</summary>
        internal static void ClearTaskList()
        {
            TasklistManager.I.LoadTasks(new Task[0]);
        }

        internal static string NewFolder(string name)
        {
            string folder = Path.Combine(Home, name + "_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>A WAV dictation (16-bit mono PCM) with its author written by the dictation controller.</summary>
        internal static string Dictation(string folder, string name, string author, int milliseconds = 1000)
        {
            int dataLength = 8000 * 2 * milliseconds / 1000;
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + dataLength);
            w.Write(Encoding.ASCII.GetBytes("WAVEfmt ")); w.Write(16);
            w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
            w.Write(Encoding.ASCII.GetBytes("data")); w.Write(dataLength); w.Write(new byte[dataLength]);
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, ms.ToArray());
            IDictationProperty property = s_control.GetDictationProperty(path);
            property.Author = author;
            property.SaveDictationProperties();
            return path;
        }

        internal static string AuthorOf(string path)
        {
            return s_control.GetDictationProperty(path).Author;
        }

        /// <summary>An enabled task over one source folder, for the dictations of one author, run daily at a fixed time.</summary>
        internal static Task NewTask(RouterInterface.Tasking.Operation.Action action, string sourceFolder, string author)
        {
            var task = new Task();
            task.Rule.AddSourceFolder(new SourceFolder(sourceFolder, false));
            task.Rule.AddCondition(new Condition("Author", ConditionOperator.EQUALS, author));
            task.Action = action;
            task.Schedule.ScheduleInterval = new DailySchedule();
            task.Schedule.DailyFrequency = new FixedTimeDailyFrequency(new TimeSpan(3, 0, 0));
            task.Enabled = true;
            return task;
        }

        /// <summary>A schedule that runs all day, every hour, so the task is due a second after it is scheduled.</summary>
        internal static void RunsAllDay(Task task)
        {
            task.Schedule.DailyFrequency = new TimeRangeDailyFrequency
            {
                RangeStartTime = TimeSpan.Zero,
                RangeEndTime = new TimeSpan(23, 59, 59),
                Frequency = 1,
                FrequencyType = TimeRangeFrequencyType.Hour
            };
        }
    }
}
