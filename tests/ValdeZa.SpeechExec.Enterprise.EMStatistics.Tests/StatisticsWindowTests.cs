/*
 * Opens the statistics window on a UI thread of its own and checks the results it gets from a
 * statistics server that reads dictation records from a text file. One StatisticsServerFixture
 * starts that server for the whole class on a free loopback port. Each test rewrites the records
 * file and then calls InTheWindow, which starts the window through StatisticsConfigManager and
 * runs the test's job on the form from a timer once the form is shown. Jobs pick statistics from
 * the menus, press Refresh and read the result grid row by row.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using SpeechExec.StatisticsServer;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Manager;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;
using ValdeZa.SpeechExec.UICommon.Forms;
using Xunit;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Tests
{
    /// <summary>The statistics server stand-in, one for the test class: remoting serves its object URI once a process.</summary>
    public sealed class StatisticsServerFixture : IDisposable
    {
        public readonly string Records = Path.Combine(Path.GetTempPath(), "emstat-" + Guid.NewGuid().ToString("N") + ".txt");
        public readonly int Port;
        private readonly IChannel _server;

        public StatisticsServerFixture()
        {
            // Binding to port 0 lets the system pick a free port, which is read and then released
            // so the server can listen on it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The returned channel is kept so that Dispose can unregister it.
            _server = global::SpeechExec.StatisticsServer.Program.Start(Records, Port);
        }

        public void Dispose()
        {
            ChannelServices.UnregisterChannel(_server);
            File.Delete(Records);
        }
    }

    public class StatisticsWindowTests : IClassFixture<StatisticsServerFixture>, IDisposable
    {
        /// <summary>
        /// The windows' UI thread, one for all the tests, as a program has one (the form's background workers report
        /// back to it; under Mono a second UI thread gets no reports).
        /// </summary>
        private static readonly BlockingCollection<Action> UiThread = StartUiThread();

        private static BlockingCollection<Action> StartUiThread()
        {
            var jobs = new BlockingCollection<Action>();
            // The thread sets a Windows Forms synchronization context and then runs queued jobs in
            // order. Nothing here completes the queue, so the thread waits for jobs for the life
            // of the process.
            var ui = new System.Threading.Thread(() =>
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action job in jobs.GetConsumingEnumerable())
                    job();
            });
            // Windows Forms needs a single-threaded apartment. As a background thread, it doesn't
            // keep the test process alive.
            ui.SetApartmentState(System.Threading.ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            return jobs;
        }

        private readonly string _dir = Path.Combine(Path.GetTempPath(), "emstat-" + Guid.NewGuid().ToString("N"));
        private readonly string _records;
        private readonly int _port;

        public StatisticsWindowTests(StatisticsServerFixture server)
        {
            Directory.CreateDirectory(_dir);
            // XDG_CONFIG_HOME points the per-user configuration folder at this test's temporary
            // folder, so per-user configuration used during the test stays there.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _dir);
            _records = server.Records;
            _port = server.Port;
            // The records are placed relative to two days ago. The first author has two records
            // that day, the second author has one the next day, and the first author has one three
            // months back, outside the default period.
            DateTime day = DateTime.Today.AddDays(-2);
            // The class shares the fixture's file, so each test writes it afresh before opening
            // the window.
            DictationRecord.Write(_records, new[]
            {
                Record("1", "jdoe", day.AddHours(9), 120, 300, "Letter"),
                Record("2", "jdoe", day.AddHours(10), 60, 100, "Report"),
                Record("3", "asmith", day.AddDays(1).AddHours(9), 36, 60, "Letter"),
                Record("4", "jdoe", DateTime.Today.AddMonths(-3), 45, 90, "Letter"),
            });
        }

        public void Dispose()
        {
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        private static DictationRecord Record(string id, string author, DateTime created, double length, double online, string workType)
        {
            return new DictationRecord
            {
                DictationId = id, Author = author, Transcriptionist = "tmiller", Department = "Legal", Computer = "PC1",
                TranscriptionComputer = "PC2", WorkType = workType, DictationMethod = "Recorder", Creation = created,
                DictationLength = length, AuthorOnlineTime = online,
            };
        }

        private static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                // Walks depth first, returning each control before its children.
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                if (item is ToolStripDropDownItem dropDown)
                    foreach (ToolStripItem sub in Items(dropDown.DropDownItems)) yield return sub;
            }
        }

        /// <summary>The menu item of the statistics (opened from its group menu, as a user does).</summary>
        private static ToolStripItem MenuItem(Form form, string groupKey, string statistic)
        {
            // The menu strip is found by the group item it holds. The group is then opened and
            // closed around the search, as a user would open it.
            MenuStrip strip = All(form).OfType<MenuStrip>().First(m => Items(m.Items).Any(i => i.Name == groupKey));
            var group = (ToolStripMenuItem)Items(strip.Items).First(i => i.Name == groupKey);
            group.ShowDropDown();
            // Only the end of the item text, after a space, has to match, so whatever comes before
            // it doesn't matter.
            ToolStripItem item = Items(group.DropDownItems).First(i => i.Text.EndsWith(" " + statistic));
            group.HideDropDown();
            return item;
        }

        private static void Refresh(Form form)
        {
            All(form).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripButton>()).First(i => i.Name == "miRefresh").PerformClick();
        }

        /// <summary>The user name and a value of the result grid's rows as they are shown.</summary>
        private static Dictionary<string, string> Shown(Form form, string column)
        {
            var grid = (UltraGrid)All(form).First(c => c.Name == "griStatResult");
            // The grid must be visible. ToDictionary throws on a repeated user name, so each user
            // must have a single row.
            Assert.True(grid.Visible);
            return grid.Rows.Cast<UltraGridRow>().ToDictionary(r => r.Cells[Constants.COLUMN_USER_NAME].Text, r => r.Cells[column].Text);
        }

        /// <summary>
        /// Opens the statistics window as the Enterprise Manager does at its start (no statistic used before), runs the
        /// job in it once it is shown, and closes it.
        /// </summary>
        private void InTheWindow(Action<Form> job)
        {
            // The configuration singletons are set up before the window starts and point it at the
            // fixture's server on loopback. An empty SelStatText makes the window open its default
            // statistic.
            ConfigurationManager.Create();
            ValdeZa.SpeechExec.UICommon.UserSettings.LocalPreferencesManager.create();
            ConfigurationManager.Instance.BackEndServerName = "127.0.0.1";
            ConfigurationManager.Instance.BackEndServerPort = _port.ToString();
            ConfigurationManager.Instance.SelStatText = "";
            Exception failure = null;
            Timer timer = null;
            // The tick runs on the UI thread while the window's loop pumps. It waits for a visible
            // statistics form with no progress window showing, then stops the timer so the job
            // runs once. It keeps any exception and always closes the form.
            EventHandler tick = (s, e) =>
            {
                Form form = Application.OpenForms.OfType<StatisticsFrm>().FirstOrDefault(f => f.Visible);
                if (form == null || Application.OpenForms.OfType<ProgressWindowFrm>().Any(f => f.Visible))
                    return;
                timer.Stop();
                try
                {
                    job(form);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    form.Close();
                }
            };
            var closed = new System.Threading.ManualResetEventSlim();
            UiThread.Add(() =>
            {
                // timer.Dispose and closed.Set follow the Start call, so the test thread wakes
                // only after Start has returned.
                timer = new Timer { Interval = 200 };
                timer.Tick += tick;
                timer.Start();
                StatisticsConfigManager.Start(null, "admin");
                timer.Dispose();
                closed.Set();
            });
            // An error message box would keep the window open.
            Assert.True(closed.Wait(TimeSpan.FromMinutes(1)), "The statistics window did not close.");
            // The job ran on the UI thread, so its exception is checked here, back on the test
            // thread.
            Assert.Null(failure);
        }

        [Fact]
        public void TheWindowOpensWithItsDefaultStatisticAndRunsStatisticsWithTimeColumns()
        {
            string opened = null;
            Dictionary<string, string> counts = null, summary = null, hours = null, changedHours = null;
            InTheWindow(form =>
            {
                // Read before any Refresh, the name box shows the statistic the window opened
                // with.
                opened = All(form).First(c => c.Name == "txtStatName").Text;
                Refresh(form);
                counts = Shown(form, "NUMBEROFDICTATIONS");
                // Statistics with time columns, one after another in the same grid.
                MenuItem(form, "miAuthor", "Author summary").PerformClick();
                Refresh(form);
                summary = Shown(form, Constants.COLUMN_SUMMARY_AUTHOR_THE_TOTAL_AMOUNT_OF_DICTATION_HOURS);
                MenuItem(form, "miAuthor", "Total dictation hours").PerformClick();
                Refresh(form);
                hours = Shown(form, Constants.COLUMN_DICTATIONHOURS);
                // A record changed on the server changes the result.
                List<DictationRecord> records = DictationRecord.Read(_records);
                // The third record belongs to the second author and goes from 36 to 3600 seconds.
                // That author's hours change from 00:00:36 to 01:00:00, while the first author's
                // stay the same.
                records[2].DictationLength = 3600;
                DictationRecord.Write(_records, records);
                Refresh(form);
                changedHours = Shown(form, Constants.COLUMN_DICTATIONHOURS);
            });

            Assert.Equal("Total amount of dictations", opened);
            // The dictations of each author in the period (the last month): jdoe's fourth one is older.
            Assert.Equal(new Dictionary<string, string> { { "asmith", "1" }, { "jdoe", "2" } }, counts);
            // The first author's 120 and 60 seconds make 00:03:00, and the second author's 36
            // seconds make 00:00:36. The summary adds a total row with an empty user name: 216
            // seconds, or 00:03:36.
            Assert.Equal(new Dictionary<string, string> { { "asmith", "00:00:36" }, { "jdoe", "00:03:00" }, { "", "00:03:36" } }, summary);
            Assert.Equal(new Dictionary<string, string> { { "asmith", "00:00:36" }, { "jdoe", "00:03:00" } }, hours);
            Assert.Equal(new Dictionary<string, string> { { "asmith", "01:00:00" }, { "jdoe", "00:03:00" } }, changedHours);
        }

        [Fact]
        public void TheUserNameFilterOffersEveryUserAndFiltersTheResultToTheCheckedOnes()
        {
            List<DictationRecord> records = DictationRecord.Read(_records);
            // A fifth record from yesterday adds a third author for the filter to offer.
            records.Add(Record("5", "bwhite", DateTime.Today.AddDays(-1), 30, 60, "Letter"));
            DictationRecord.Write(_records, records);
            object[] offered = null;
            Dictionary<string, string> counts = null;
            InTheWindow(form =>
            {
                // The filter button is the one whose tag is a parameter for the user name column.
                var filter = All(form).OfType<UltraButton>().First(b => b.Tag is ParamItem p && p.PlaceHolderName == Constants.COLUMN_USER_NAME);
                // The dialog is modal: a second timer checks two names in it and presses OK, as a user does.
                var inDialog = new Timer { Interval = 200 };
                inDialog.Tick += (s, e) =>
                {
                    FrmCheckBoxList dialog = Application.OpenForms.OfType<FrmCheckBoxList>().FirstOrDefault(f => f.Visible);
                    if (dialog == null)
                        return;
                    inDialog.Stop();
                    offered = dialog.Items;
                    dialog.SetItemChecked(Array.FindIndex(offered, o => o.ToString() == "jdoe"), true);
                    dialog.SetItemChecked(Array.FindIndex(offered, o => o.ToString() == "bwhite"), true);
                    ((UltraButton)All(dialog).First(c => c.Name == "btnOK")).PerformClick();
                };
                inDialog.Start();
                // The click returns once the dialog is closed, and inDialog's ticks run while the
                // dialog is open.
                filter.PerformClick();
                inDialog.Dispose();
                Refresh(form);
                counts = Shown(form, "NUMBEROFDICTATIONS");
            });

            // The authors and the transcriptionist of the records.
            Assert.Equal(new[] { "asmith", "bwhite", "jdoe", "tmiller" }, offered.Select(o => o.ToString()).OrderBy(n => n));
            Assert.Equal(new Dictionary<string, string> { { "bwhite", "1" }, { "jdoe", "2" } }, counts);
        }
    }
}
