using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Enterprise.RouterInterface;

namespace ValdeZa.SpeechExec.Enterprise.WorkflowServer.Tests
{
    /// <summary>
    /// The Workflow Manager service started as the README starts it (/console /tcpport /httpport), in a home of its
    /// own with the default dictation property configuration, and its remoting interfaces as the client reaches them.
    /// </summary>
    internal sealed class WorkflowService : IDisposable
    {
        private Process m_process;

        internal WorkflowService(int tcpPort, int httpPort)
        {
            TcpPort = tcpPort;
            HttpPort = httpPort;
            Home = Path.Combine(Path.GetTempPath(), "wfm_service_" + Guid.NewGuid().ToString("N"));
            SettingsFolder = Path.Combine(Home, "config", "Zentevik Speech", "SpeechExec", "WorkflowManager");
            Directory.CreateDirectory(SettingsFolder);
            ConfigFile = Path.Combine(Home, "DictationPropConfiguration.xml");
            if (Environment.GetEnvironmentVariable("TEMP") == null) Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
            new DictationPropertyConfigUpdater().CreateDefaultPropConfigFile("en", ConfigFile);
            File.WriteAllText(Path.Combine(SettingsFolder, "WorkflowManager.settings"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><Settings><DictPropConfigXmlPath>" + ConfigFile + "</DictPropConfigXmlPath><Updated>True</Updated></Settings>");
        }

        internal string Home { get; }
        internal string SettingsFolder { get; }
        internal string ConfigFile { get; }
        internal int TcpPort { get; }
        internal int HttpPort { get; }
        internal string Output { get; private set; } = "";

        /// <summary>Starts the service and waits until it says it has started.</summary>
        internal void Start()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "SpeechExec.slnx"))) root = Path.GetDirectoryName(root.TrimEnd('/', '\\'));
            string exe = Path.Combine(root, "063_ValdeZaSpeechExecEnterpriseWorkf", "bin", "Debug", "net48", "ValdeZa.SpeechExec.Enterprise.WorkflowServer.exe");
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" /console /tcpport " + TcpPort + " /httpport " + HttpPort)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetDirectoryName(exe)
            };
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(Home, "config");
            start.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(Home, "data");
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            m_process = Process.Start(start);
            DateTime until = DateTime.Now.AddSeconds(60);
            string line;
            while ((line = m_process.StandardOutput.ReadLine()) != null)
            {
                Output += line + "\n";
                if (line.StartsWith("Started server")) return;
                if (DateTime.Now > until) break;
            }
            throw new InvalidOperationException("The service did not start:\n" + Output);
        }

        /// <summary>Presses ENTER in the service's console and waits until it has stopped.</summary>
        internal void Stop()
        {
            if (m_process == null) return;
            m_process.StandardInput.WriteLine();
            Output += m_process.StandardOutput.ReadToEnd();
            if (!m_process.WaitForExit(30000)) m_process.Kill();
            m_process = null;
        }

        public void Dispose()
        {
            Stop();
            try { Directory.Delete(Home, true); } catch (IOException) { }
        }

        /// <summary>
        /// The client's channels, as the Workflow Manager client registers them (binary: Mono's SOAP formatter cannot
        /// read back an exception that a remote call throws), once these proxies are first asked for: the client's
        /// tests leave them to the client's connect dialog.
        /// </summary>
        private static void RegisterClientChannels()
        {
            if (ChannelServices.GetChannel("SpExecWorfklowManagerClientTcp") != null) return;
            var props = new Hashtable { ["includeVersions"] = false };
            ChannelServices.RegisterChannel(new TcpChannel(new Hashtable { ["name"] = "SpExecWorfklowManagerClientTcp" }, new BinaryClientFormatterSinkProvider(props, null), null), false);
            ChannelServices.RegisterChannel(new HttpChannel(new Hashtable { ["name"] = "SpExecWorfklowManagerClientHttp" }, new BinaryClientFormatterSinkProvider(), null), false);
        }

        private T Get<T>(bool http, string uri)
        {
            RegisterClientChannels();
            string url = http ? "http://127.0.0.1:" + HttpPort + "/" + uri : "tcp://127.0.0.1:" + TcpPort + "/" + uri;
            return (T)Activator.GetObject(typeof(T), url);
        }

        /// <summary>
        /// Closes the client's HTTP connections: Mono's HTTP channel leaves each response open, so after two calls to a
        /// server its connections are taken (the client's connect dialog reads and closes each response instead).
        /// </summary>
        internal void CloseHttpConnections()
        {
            System.Net.ServicePointManager.FindServicePoint(new Uri("http://127.0.0.1:" + HttpPort + "/")).CloseConnectionGroup(null);
        }

        internal IRouterManager Router(bool http = false) => Get<IRouterManager>(http, "SpeechExecWorkflowManagerRouterInterface.rem");
        internal ISettingsManager Settings(bool http = false) => Get<ISettingsManager>(http, "SpeechExecWorkflowManagerSettingsInterface.rem");
        internal IWorkflowLicensing Licensing(bool http = false) => Get<IWorkflowLicensing>(http, "SpeechExecWorkflowManagerLicensingInterface.rem");
    }
}
