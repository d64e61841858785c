using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using SpeechExec.StatisticsServer;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Manager;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;
using Xunit;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Tests
{
    public class StatisticsWindowTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "emstat-" + Guid.NewGuid().ToString("N"));
        private readonly IChannel _server;
        private readonly int _port;

        public StatisticsWindowTests()
        {
            Directory.CreateDirectory(_dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _dir);
            DateTime day = DateTime.Today.AddDays(-2);
            DictationRecord.Write(Path.Combine(_dir, "records.txt"), new[]
            {
                Record("1", "jdoe", day.AddHours(9), 120, 300, "Letter"),
                Record("2", "jdoe", day.AddHours(10), 60, 100, "Report"),
                Record("3", "asmith", day.AddDays(1).AddHours(9), 36, 60, "Letter"),
                Record("4", "jdoe", DateTime.Today.AddMonths(-3), 45, 90, "Letter"),
            });
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            _port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _server = global::SpeechExec.StatisticsServer.Program.Start(Path.Combine(_dir, "records.txt"), _port);
        }

        public void Dispose()
        {
            ChannelServices.UnregisterChannel(_server);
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
            MenuStrip strip = All(form).OfType<MenuStrip>().First(m => Items(m.Items).Any(i => i.Name == groupKey));
            var group = (ToolStripMenuItem)Items(strip.Items).First(i => i.Name == groupKey);
            group.ShowDropDown();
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
            Assert.True(grid.Visible);
            return grid.Rows.Cast<UltraGridRow>().ToDictionary(r => r.Cells[Constants.COLUMN_USER_NAME].Text, r => r.Cells[column].Text);
        }

        [Fact]
        public void TheWindowOpensWithItsDefaultStatisticAndRunsStatisticsWithTimeColumns()
        {
            // As the Enterprise Manager does at its start; no statistic was used before.
            ConfigurationManager.Create();
            ValdeZa.SpeechExec.UICommon.UserSettings.LocalPreferencesManager.create();
            ConfigurationManager.Instance.BackEndServerName = "127.0.0.1";
            ConfigurationManager.Instance.BackEndServerPort = _port.ToString();
            ConfigurationManager.Instance.SelStatText = "";
            string opened = null;
            Dictionary<string, string> counts = null, summary = null, hours = null, changedHours = null;
            Exception failure = null;
            Timer timer = null;
            EventHandler tick = (s, e) =>
            {
                Form form = Application.OpenForms.OfType<StatisticsFrm>().FirstOrDefault(f => f.Visible);
                if (form == null || Application.OpenForms.OfType<ProgressWindowFrm>().Any(f => f.Visible))
                    return;
                timer.Stop();
                try
                {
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
                    List<DictationRecord> records = DictationRecord.Read(Path.Combine(_dir, "records.txt"));
                    records[2].DictationLength = 3600;
                    DictationRecord.Write(Path.Combine(_dir, "records.txt"), records);
                    Refresh(form);
                    changedHours = Shown(form, Constants.COLUMN_DICTATIONHOURS);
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
            // On a thread of its own, as a program's UI thread: the form's background workers report back to it.
            var ui = new System.Threading.Thread(() =>
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                timer = new Timer { Interval = 200 };
                timer.Tick += tick;
                timer.Start();
                StatisticsConfigManager.Start(null, "admin");
                timer.Dispose();
            });
            ui.SetApartmentState(System.Threading.ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            // An error message box would keep the window open.
            Assert.True(ui.Join(TimeSpan.FromMinutes(1)), "The statistics window did not close.");

            Assert.Null(failure);
            Assert.Equal("Total amount of dictations", opened);
            // The dictations of each author in the period (the last month): jdoe's fourth one is older.
            Assert.Equal(new Dictionary<string, string> { { "asmith", "1" }, { "jdoe", "2" } }, counts);
            Assert.Equal(new Dictionary<string, string> { { "asmith", "00:00:36" }, { "jdoe", "00:03:00" }, { "", "00:03:36" } }, summary);
            Assert.Equal(new Dictionary<string, string> { { "asmith", "00:00:36" }, { "jdoe", "00:03:00" } }, hours);
            Assert.Equal(new Dictionary<string, string> { { "asmith", "01:00:00" }, { "jdoe", "00:03:00" } }, changedHours);
        }
    }
}
