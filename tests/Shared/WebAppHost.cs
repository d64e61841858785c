using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;

namespace SpeechExec.Tests.Shared
{
    /// <summary>
    /// A web application folder of the repository served by the IIS stand-in (stubs/IISHost) on
    /// 127.0.0.1: a copy of its Global.asax, .svc files and web.config (with the given appSettings)
    /// in a temporary folder, its bin/ linked.
    /// </summary>
    public sealed class WebAppHost : IDisposable
    {
        /// <summary>
        /// Root is taken to be five directory levels above the test binaries' folder.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
        public readonly string Address;
        public readonly string AppFolder = Path.Combine(Path.GetTempPath(), "webapp-" + Guid.NewGuid().ToString("N"));
        private readonly Process _Host;

        public WebAppHost(string part, int port, IDictionary<string, string> appSettings, IDictionary<string, string> environment = null)
        {
            Address = $"http://127.0.0.1:{port}/";
            string source = Path.Combine(Root, part);
            Directory.CreateDirectory(AppFolder);
            // Only top-level files ending in .asax or .svc are copied; subfolders other than bin
            // are not brought over.
            foreach (string file in Directory.GetFiles(source).Where(f => f.EndsWith(".asax") || f.EndsWith(".svc")))
                File.Copy(file, Path.Combine(AppFolder, Path.GetFileName(file)));
            XDocument config = XDocument.Load(Path.Combine(source, "web.config"));
            foreach (var setting in appSettings)
                config.Root.Element("appSettings").Elements("add").Single(x => (string)x.Attribute("key") == setting.Key).SetAttributeValue("value", setting.Value);
            config.Save(Path.Combine(AppFolder, "web.config"));
            // bin is a symbolic link, so the host loads the repository's built assemblies
            // directly.
            Process.Start("ln", $"-s \"{Path.Combine(source, "bin")}\" \"{Path.Combine(AppFolder, "bin")}\"").WaitForExit();

            string host = Path.Combine(Root, "stubs/IISHost/bin/Debug/net48/IISHost.exe");
            var start = new ProcessStartInfo("mono", $"\"{host}\" \"{AppFolder}\" {Address}") { UseShellExecute = false };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Caller variables are applied after MONO_IOMAP, so a caller can override it.
            foreach (var variable in environment ?? new Dictionary<string, string>())
                start.EnvironmentVariables[variable.Key] = variable.Value;
            _Host = Process.Start(start);
            // The host is polled for up to 100 attempts 200 ms apart, about 20 seconds, and the
            // constructor returns on the first successful connection.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(200);
                }
            }
            throw new TimeoutException("the web application did not start");
        }

        public void Dispose()
        {
            // After the kill, the code waits up to 10 seconds for the host to exit before deleting
            // the folder.
            _Host.Kill();
            _Host.WaitForExit(10000);
            // rm does not follow the bin/ link into the repository.
            Process.Start("rm", $"-rf \"{AppFolder}\"").WaitForExit();
        }
    }
}
