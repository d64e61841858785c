using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;
using SpeechExec.StatisticsServer;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Manager;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;
using Xunit;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Tests
{
    public class AuthorStatisticsTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "emstat-" + Guid.NewGuid().ToString("N"));
        private readonly IChannel _server;
        private readonly int _port;

        public AuthorStatisticsTests()
        {
            Directory.CreateDirectory(_dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _dir);
            DateTime day = DateTime.Today.AddDays(-2);
            DictationRecord.Write(Path.Combine(_dir, "records.txt"), new[]
            {
                Record("1", "jdoe", day.AddHours(9), 120, 300, "Letter"),
                Record("2", "jdoe", day.AddHours(10), 60, 100, "Report"),
                Record("3", "asmith", day.AddDays(1).AddHours(9), 30, 60, "Letter"),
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

        [Fact]
        public void AnAuthorStatisticShowsTheDictationsOfEachAuthorInThePeriod()
        {
            // As the Enterprise Manager does at its start.
            ConfigurationManager.Create();
            ValdeZa.SpeechExec.UICommon.UserSettings.LocalPreferencesManager.create();
            ConfigurationManager.Instance.BackEndServerName = "127.0.0.1";
            ConfigurationManager.Instance.BackEndServerPort = _port.ToString();
            // The statistic of the last use, which the form selects when it opens.
            ConfigurationManager.Instance.SelStatText = "Author summary";
            DataTable shown = null;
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
                    MenuItem(form, "miAuthor", "Total amount of dictations").PerformClick();
                    All(form).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripButton>()).First(i => i.Name == "miRefresh").PerformClick();
                    var grid = (Infragistics.Win.UltraWinGrid.UltraGrid)All(form).First(c => c.Name == "griStatResult");
                    shown = ((DataTable)grid.DataSource).Copy();
                    Assert.Equal(2, grid.Rows.Count);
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
            ui.Start();
            ui.Join();

            Assert.Null(failure);
            Assert.NotNull(shown);
            var counts = shown.Rows.Cast<DataRow>().ToDictionary(r => (string)r[Constants.COLUMN_USER_NAME], r => Convert.ToInt32(r[1]));
            Assert.Equal(new Dictionary<string, int> { { "asmith", 1 }, { "jdoe", 2 } }, counts);
        }
    }
}
