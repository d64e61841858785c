using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using GALNENIA.Common.Logger;
using Trace = GALNENIA.Common.Logger.Trace;
using GALNENIA.DeviceControlCenter.Common;
using GALNENIA.DeviceControlCenter.Common.EngineOperation;
using GALNENIA.DeviceControlCenter.Configuration;
using GALNENIA.DeviceControlCenter.Engine.FirmwareDownload;

namespace GALNENIA.DeviceControlCenter.Engine
{
    /// <summary>
    /// The engine of the Device Control Center: it keeps the application control configuration (a file in the user's
    /// application data, or the setting ApplicationControlConfigurationFile), puts a test configuration in force while
    /// the configuration window tests one, opens that window and ends the application.
    /// </summary>
    public class Engine : IEngineOperation
    {
        public static Engine I { get; } = new Engine();

        private readonly object _Sync = new object();
        private ApplicationControlConfiguration _CurrentConfiguration = new ApplicationControlConfiguration();
        private ApplicationControlConfiguration _TestConfiguration;
        private ConfigurationMainWindow _MainWindow;

        /// <summary>Raised when the engine has stopped (ShutDown): the application ends then.</summary>
        public event EventHandler Stopped;

        public static string ConfigurationFile
        {
            get
            {
                string file = Config.GetValue<string>("ApplicationControlConfigurationFile", null);
                return string.IsNullOrEmpty(file)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zentevik Speech", "Device Control Center", "ApplicationControl.xml")
                    : file;
            }
        }

        /// <summary>Reads the stored configuration; without one (or with a broken one) the configuration is empty.</summary>
        public void Init()
        {
            Trace.LogEnter("Engine", "Init");
            var configuration = new ApplicationControlConfiguration();
            if (File.Exists(ConfigurationFile))
            {
                try
                {
                    configuration.Load(ConfigurationFile);
                }
                catch (InvalidOperationException ex)
                {
                    Trace.LogException(ex, "Engine.Init: the stored application control configuration can't be read");
                }
            }
            lock (_Sync)
                _CurrentConfiguration = configuration;
        }

        public ApplicationControlConfiguration CurrentApplicationControlConfiguration
        {
            get { lock (_Sync) return _CurrentConfiguration; }
            set
            {
                Trace.LogEnter("Engine", "set_CurrentApplicationControlConfiguration");
                Directory.CreateDirectory(Path.GetDirectoryName(ConfigurationFile));
                value.Save(ConfigurationFile);
                lock (_Sync)
                    _CurrentConfiguration = value;
            }
        }

        /// <summary>The configuration in force: the one under test, else the current one.</summary>
        public ApplicationControlConfiguration ActiveConfiguration
        {
            get { lock (_Sync) return _TestConfiguration ?? _CurrentConfiguration; }
        }

        /// <summary>Whether application control has anything to do: an active profile with operations.</summary>
        public bool IsActive
        {
            get { return ActiveConfiguration.ApplicationProfileList.Any(p => p.Active && p.OperationList.Count > 0); }
        }

        public void StartTest(ApplicationControlConfiguration testConfiguration)
        {
            Trace.LogEnter("Engine", "StartTest");
            lock (_Sync)
                _TestConfiguration = testConfiguration;
        }

        public void StopTest()
        {
            Trace.LogEnter("Engine", "StopTest");
            lock (_Sync)
                _TestConfiguration = null;
        }

        /// <summary>The Device Control Center itself can't be a target application.</summary>
        public IEnumerable<string> GetInvalidApplicationNames()
        {
            return new[] { Process.GetCurrentProcess().ProcessName, "GALNENIA.DeviceControlCenter.Executable" }.Distinct();
        }

        /// <summary>Shows the configuration window, a new one when it was closed.</summary>
        public void ShowMainWindow()
        {
            Trace.LogEnter("Engine", "ShowMainWindow");
            if (_MainWindow == null || _MainWindow.IsClosed)
            {
                _MainWindow = new ConfigurationMainWindow(this);
                if (Application.Current != null && Application.Current.MainWindow == null)
                    Application.Current.MainWindow = _MainWindow;
            }
            _MainWindow.Show();
            if (_MainWindow.WindowState == WindowState.Minimized)
                _MainWindow.WindowState = WindowState.Normal;
            _MainWindow.Activate();
        }

        public void ShutDown()
        {
            Trace.LogEnter("Engine", "ShutDown");
            if (_MainWindow != null && !_MainWindow.IsClosed)
                _MainWindow.Close();
            Stopped?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Checks in the background, when UpdateCheckEnabled allows it, whether the firmware manifest (setting
        /// FirmwareManifestUrl) names newer firmware for the connected devices; such firmware goes to the firmware folder.
        /// </summary>
        public void StartFirmwareDownloadCheck()
        {
            string manifestUrl = Config.GetValue<string>("FirmwareManifestUrl", null, false);
            if (Config.GetValue<int>("UpdateCheckEnabled", 1, false) == 0 || string.IsNullOrEmpty(manifestUrl))
            {
                Trace.LogInfo("firmware download check is off");
                return;
            }
            var devices = SpeechMike.DeviceList.Where(d => d.IsFirmwareUpgradeSupported).ToList();
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    FirmwareDownloadChecker.DownloadNewerFirmware(manifestUrl, devices);
                }
                catch (Exception ex)
                {
                    Trace.LogException(ex, "Engine.StartFirmwareDownloadCheck");
                }
            });
        }
    }
}
