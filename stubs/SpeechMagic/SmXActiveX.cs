// Stand-in for the SpeechMagic ActiveX interops SMXACTNLib (the job queue of the SpeechMagic server),
// SMXAUTHLib/AxSMXAUTHLib (the user and ConText selection control): jobs are written to the server folder
// (StandInStore, first server) as Jobs/<name>.job; the selection control lists the users of that server.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SpeechMagic
{
    internal static class FirstServer
    {
        /// <summary>The folder of the first server of the stand-in root.</summary>
        public static string Folder
        {
            get
            {
                string servers = Path.Combine(StandInStore.Root, "Servers");
                string first = Directory.Exists(servers) ? Directory.GetDirectories(servers).OrderBy(x => x).FirstOrDefault() : null;
                if (first == null)
                {
                    throw new COMException("No SpeechMagic server reachable.");
                }
                return first;
            }
        }
    }
}

namespace SMXACTNLib
{
    public enum SmXJobStatus { smxjsNone = 0, smxjsRecognize = 1, smxjsTranscribe = 2 }

    public enum SmXInputChannel { smxicDefault = 0, smxicTelephone = 100, smxicMobile = 200 }

    public class SmActionClass
    {
        public const int JobExistsErrorCode = unchecked((int)0x80042806);

        private bool _initialized;

        public SmXJobStatus JobStatus { get; set; }
        public bool UseForCtxtAdapt { get; set; }
        public bool UseForAtr { get; set; }
        public string Author { get; set; } = "";
        public string ConText { get; set; } = "";
        public SmXInputChannel InputChannel { get; set; }
        public string SpeechFile { get; set; }

        public void Initialize() { _initialized = true; }

        public void Deinitialize() { _initialized = false; }

        /// <summary>Queues the speech file for the author and ConText as a job of that name.</summary>
        public void QueueJob(string jobName)
        {
            if (!_initialized)
            {
                throw new COMException("The action object is not initialized.");
            }
            if (!File.Exists(SpeechFile))
            {
                throw new COMException("Speech file not found: " + SpeechFile);
            }
            string jobs = Path.Combine(SpeechMagic.FirstServer.Folder, "Jobs");
            string job = Path.Combine(jobs, jobName + ".job");
            if (File.Exists(job))
            {
                throw new COMException("The job is queued already: " + jobName, JobExistsErrorCode);
            }
            Directory.CreateDirectory(jobs);
            File.WriteAllLines(job, new[]
            {
                "author=" + Author, "context=" + ConText, "channel=" + (int)InputChannel, "status=" + (int)JobStatus,
                "ctxadapt=" + UseForCtxtAdapt, "atr=" + UseForAtr, "file=" + SpeechFile,
            });
        }
    }
}

namespace SMXAUTHLib
{
    public enum SmXAuthUIMode { smxauiDefault = 0, smxauiUserAndConText = 5 }

    public enum SmXInputChannel { smxicDefault = 0, smxicTelephone = 100, smxicMobile = 200 }
}

namespace AxSMXAUTHLib
{
    /// <summary>The user and ConText selection: two lists over the users of the server and their ConTexts.</summary>
    public class AxSmAuthentication : UserControl, ISupportInitialize
    {
        private readonly ComboBox _users = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly ComboBox _contexts = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private string _folder;
        private SMXAUTHLib.SmXInputChannel _selectedInputChannel;

        public AxSmAuthentication()
        {
            Controls.Add(_contexts);
            Controls.Add(_users);
            _users.SelectedIndexChanged += (s, e) => FillContexts();
        }

        /// <summary>
        /// The state set here is only kept and never read, unlike AxHost, whose OcxState setter
        /// loads the persisted state into the ActiveX control.
        /// </summary>
        public AxHost.State OcxState { get; set; }

        /// <summary>As on an ActiveX host: right-to-left as a flag.</summary>
        public new bool RightToLeft
        {
            get { return base.RightToLeft == System.Windows.Forms.RightToLeft.Yes; }
            set { base.RightToLeft = value ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No; }
        }

        public SMXAUTHLib.SmXAuthUIMode UIMode { get; set; }

        public void BeginInit() { }

        public void EndInit() { }

        public void Initialize()
        {
            _folder = SpeechMagic.FirstServer.Folder;
            string users = Path.Combine(_folder, "Users");
            _users.Items.Clear();
            if (Directory.Exists(users))
            {
                _users.Items.AddRange(Directory.GetDirectories(users).Select(Path.GetFileName).OrderBy(x => x).ToArray<object>());
            }
        }

        public void Deinitialize()
        {
            _folder = null;
        }

        private Dictionary<string, string> UserValues(string user)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string file = Path.Combine(_folder ?? "", "Users", user ?? "", "user.ini");
            if (_folder != null && File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file).Where(x => x.Contains("=")))
                {
                    values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
            }
            return values;
        }

        private void FillContexts()
        {
            string contexts;
            _contexts.Items.Clear();
            if (UserValues(SelectedUser).TryGetValue("contexts", out contexts))
            {
                _contexts.Items.AddRange(contexts.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToArray<object>());
            }
            if (_contexts.Items.Count > 0)
            {
                _contexts.SelectedIndex = 0;
            }
        }

        public string SelectedUser
        {
            get { return _users.SelectedItem as string ?? ""; }
            set
            {
                int index = _users.Items.IndexOf(value);
                if (index < 0)
                {
                    throw new COMException("Unknown SpeechMagic user: " + value);
                }
                _users.SelectedIndex = index;
            }
        }

        public string SelectedConText
        {
            get { return _contexts.SelectedItem as string ?? ""; }
        }

        /// <summary>Selecting a channel the user has no model for fails.</summary>
        public SMXAUTHLib.SmXInputChannel SelectedInputChannel
        {
            get { return _selectedInputChannel; }
            set
            {
                string channels;
                UserValues(SelectedUser).TryGetValue("channels", out channels);
                bool has = value == SMXAUTHLib.SmXInputChannel.smxicDefault
                    || (channels ?? "").IndexOf(value == SMXAUTHLib.SmXInputChannel.smxicMobile ? "MobileInput" : "Telephone", StringComparison.OrdinalIgnoreCase) >= 0;
                if (!has)
                {
                    throw new COMException("The user has no " + value + " channel.");
                }
                _selectedInputChannel = value;
            }
        }
    }
}
