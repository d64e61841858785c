/*
 * Starts the license server as a child process for tests and stops it again. The constructor
 * writes an optional XML settings file under a new home folder and stores the port in the
 * registry. It then starts the process with HOME pointing at that folder and its output captured,
 * and waits until the output reports that the server started. Stop sends an empty line to its
 * console. Dispose kills the process if that does not end it, then removes the port value and the
 * home folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace GALNENIA.SpeechExec.Enterprise.LicenseServer.Tests
{
    /// <summary>
    /// Runs the license server as the README starts it, "mono GALNENIA.SpeechExec.Enterprise.LicenseServer.exe console",
    /// with its port in the registry value an installer writes, and a home folder of its own for its settings file.
    /// </summary>
    public sealed class LicenseServerProcess : IDisposable
    {
        private const string ConfigKey = @"SOFTWARE\Zentevik Speech\SpeechExec\EnterpriseLicenseServer";
        private readonly Process _process;
        private readonly StringBuilder _output = new StringBuilder();

        /// <param name="folder">The server's build folder, if not beside the tests.</param>
        public LicenseServerProcess(int port, IDictionary<string, string> settings = null, string folder = null)
        {
            Port = port;
            // The port and a new GUID in the folder name keep the servers of different runs apart.
            Home = Path.Combine(Path.GetTempPath(), "elstest-" + port + "-" + Guid.NewGuid().ToString("N"));
            string settingsFolder = Path.Combine(Path.Combine(Home, ".config"), "Zentevik Speech\\SpeechExec\\EnterpriseLicenseServer");
            Directory.CreateDirectory(settingsFolder);
            if (settings != null)
            {
                var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><Settings>");
                foreach (var setting in settings)
                {
                    // Each setting becomes one element named by its key, inside a Settings root.
                    xml.Append("<" + setting.Key + ">" + setting.Value + "</" + setting.Key + ">");
                }
                File.WriteAllText(Path.Combine(settingsFolder, "EnterpriseLicenseServer.settings"), xml.Append("</Settings>").ToString());
            }

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ConfigKey))
            {
                key.SetValue("port", port);
            }

            var start = new ProcessStartInfo("mono", "GALNENIA.SpeechExec.Enterprise.LicenseServer.exe console")
            {
                WorkingDirectory = folder ?? AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables["HOME"] = Home;
            // With XDG_CONFIG_HOME removed, Mono's config folder follows HOME, so the server finds
            // the settings written above.
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            // MONO_IOMAP=all lets Mono resolve paths written with backslashes or in a different
            // case.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            _process = Process.Start(start);
            // Output and error lines arrive on other threads, so both append under the same lock
            // that Output reads under.
            _process.OutputDataReceived += (s, e) => { lock (_output) _output.AppendLine(e.Data); };
            _process.ErrorDataReceived += (s, e) => { lock (_output) _output.AppendLine(e.Data); };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();

            DateTime end = DateTime.Now.AddSeconds(60);
            // Waits at most 60 seconds and stops early if the process exits; " started" in the
            // output means the server is up.
            while (!Output.Contains(" started") && !_process.HasExited && DateTime.Now < end)
            {
                Thread.Sleep(100);
            }
            if (!Output.Contains(" started"))
            {
                // Dispose runs here because a constructor that throws leaves no object for the
                // caller to dispose.
                Dispose();
                throw new InvalidOperationException("The license server did not start:" + Environment.NewLine + Output);
            }
        }

        public int Port { get; }
        public string Home { get; }
        public string Output { get { lock (_output) return _output.ToString(); } }
        public int ExitCode => _process.ExitCode;

        /// <summary>Presses ENTER at the console, as the server asks, and waits for it to end.</summary>
        public bool Stop()
        {
            if (!_process.HasExited)
            {
                _process.StandardInput.WriteLine();
            }
            // Returns false when the server has not ended within 60 seconds, which makes Dispose
            // kill it.
            return _process.WaitForExit(60000);
        }

        public void Dispose()
        {
            if (!Stop())
            {
                _process.Kill();
            }
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ConfigKey, true))
            {
                // The key? check and the false argument let Dispose run even when the key or the
                // value is already gone.
                key?.DeleteValue("port", false);
            }
            try
            {
                // A home folder that cannot be deleted is left behind rather than failing the
                // test.
                Directory.Delete(Home, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
