using System;
using System.IO;
using NLog;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.XML;

namespace GALNENIA.SpeechAir.Common.Device
{
    /// <summary>
    /// A SpeechAir plugged in as a USB drive. The OS reports its settings in SpeechAir\config.out and takes changes
    /// from SpeechAir\config.in (files to install beside it); the Dictation Recorder app, when installed, does the same
    /// with DictationRecorder\config.out.xml and config.in.xml. A config.in that is still there is a change the device
    /// has not applied yet: the configuration is then not accessible.
    /// </summary>
    internal class SpeechAirDevice : ISpeechAirDevice
    {
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        internal const string OSFolderName = "SpeechAir";
        internal const string RecorderFolderName = "DictationRecorder";

        private readonly ISDKContext _Context;
        private readonly string _RootPath;
        private SpeechAirOSConfiguration _OSConfiguration;
        private ZentevikDictationRecorderConfiguration _RecorderConfiguration;

        public SpeechAirDevice(ISDKContext context, string rootPath, ushort LFHNumber)
        {
            SDKLog.Enter(logger, "SpeechAirDevice", null, rootPath, LFHNumber);
            _Context = context;
            _RootPath = rootPath;
            this.LFHNumber = LFHNumber;
            IsConnected = true;
        }

        private string OSFolder => Path.Combine(_RootPath, OSFolderName);
        private string RecorderFolder => Path.Combine(_RootPath, RecorderFolderName);
        private string OSOutPath => Path.Combine(OSFolder, "config.out");
        private string OSInPath => Path.Combine(OSFolder, "config.in");
        private string RecorderOutPath => Path.Combine(RecorderFolder, "config.out.xml");
        private string RecorderInPath => Path.Combine(RecorderFolder, "config.in.xml");

        public bool IsConnected { get; internal set; }

        public int LFHNumber { get; private set; }

        public string SerialNumber { get; private set; }

        public bool IsZentevikDictationRecorderInstalled => File.Exists(RecorderOutPath);

        public string ZentevikDictationRecorderDictationPath => Path.Combine(RecorderFolder, "Dictations");

        public bool IsConfigurationAccessible { get; private set; }

        public ISpeechAirOSConfiguration SpeechAirOSConfiguration
        {
            get
            {
                SDKLog.Enter(logger, "SpeechAirOSConfiguration");
                if (!IsConfigurationAccessible)
                    throw new ConfigurationAccessNotAllowedException();
                return _OSConfiguration;
            }
        }

        public IZentevikDictationRecorderConfiguration ZentevikDictationRecorderConfiguration
        {
            get
            {
                SDKLog.Enter(logger, "ZentevikDictationRecorderConfiguration");
                if (!IsConfigurationAccessible)
                    throw new ConfigurationAccessNotAllowedException();
                if (_RecorderConfiguration == null)
                    throw new ZentevikDictationRecorderNotInstalledException();
                return _RecorderConfiguration;
            }
        }

        /// <summary>
        /// Reads the configurations from the device. False when the device holds no SpeechAir configuration; a
        /// pending change leaves the device valid but its configuration not accessible.
        /// </summary>
        internal bool ParseConfigurations()
        {
            SDKLog.Enter(logger, "ParseConfigurations");
            if (!File.Exists(OSOutPath))
            {
                logger.Error("no SpeechAir configuration found in " + _RootPath);
                return false;
            }

            var os = new SpeechAirOSConfiguration(_Context);
            using (var stream = File.OpenRead(OSOutPath))
            {
                new SpeechAirOSConfigurationProcessor().Process(os, stream);
            }
            _OSConfiguration = os;
            SerialNumber = os.Id;

            if (IsZentevikDictationRecorderInstalled)
            {
                var recorder = new ZentevikDictationRecorderConfiguration(_Context);
                using (var stream = File.OpenRead(RecorderOutPath))
                {
                    new ZentevikDictationRecorderConfigurationProcessor().Process(recorder, stream);
                }
                _RecorderConfiguration = recorder;
            }

            IsConfigurationAccessible = !File.Exists(OSInPath) && !File.Exists(RecorderInPath);
            return true;
        }

        /// <summary>
        /// Writes the changed settings as config.in next to each config.out the device reported; files to install
        /// (apps, wallpaper, firmware) are copied beside it. Nothing is written for a configuration without changes.
        /// </summary>
        public void WriteConfigurationToDevice()
        {
            try
            {
                SDKLog.Enter(logger, "WriteConfigurationToDevice");
                if (!IsConnected)
                    throw new InvalidOperationException("The device is not connected.");
                if (!IsConfigurationAccessible)
                    throw new ConfigurationAccessNotAllowedException();

                WriteInConfiguration(OSOutPath, OSInPath,
                    (source, destination) => new SpeechAirOSConfigurationProcessor(destination, OSFolder).Process(_OSConfiguration, source));
                if (_RecorderConfiguration != null)
                {
                    WriteInConfiguration(RecorderOutPath, RecorderInPath,
                        (source, destination) => new ZentevikDictationRecorderConfigurationProcessor(destination).Process(_RecorderConfiguration, source));
                }
                _Context.TrackCallCount("WriteConfigurationToDevice");
            }
            catch (Exception ex)
            {
                SDKLog.Exception(logger, ex);
                throw;
            }
        }

        private static void WriteInConfiguration(string outPath, string inPath, Func<Stream, Stream, bool> process)
        {
            using (var buffer = new MemoryStream())
            {
                bool changed;
                using (var source = File.OpenRead(outPath))
                {
                    changed = process(source, buffer);
                }
                if (changed)
                {
                    File.WriteAllBytes(inPath, buffer.ToArray());
                }
            }
        }
    }
}
