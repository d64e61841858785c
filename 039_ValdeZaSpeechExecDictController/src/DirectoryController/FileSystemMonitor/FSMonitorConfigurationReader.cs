/*
 * Exposes file-system monitor settings from the "SpeechExec" configuration section. The reader
 * loads that section once into a static field when the type is first used. FsMonitorConfiguration
 * carries the values, with built-in defaults for any not set.
 */
using System.Collections.Specialized;
using System.Configuration;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.DictController.DirectoryController.FileSystemMonitor
{
    class FsMonitorConfigurationReader
    {
        public static readonly string SectionName = "SpeechExec";
        public void Initialize()
        {
            FsMonitorConfiguration FsMonitorConfigConfiguration = (FsMonitorConfiguration)ConfigurationManager.GetSection(SectionName);
        }
        /// <summary>
        /// GetSection returns null when the section is absent, so Configuration is then null; a
        /// section of another type makes the cast throw during type initialization.
        /// </summary>
        private static FsMonitorConfiguration Config = (FsMonitorConfiguration)ConfigurationManager.GetSection(SectionName);
        public static FsMonitorConfiguration Configuration { get { return Config; } }
    }

    class FsMonitorConfiguration
    {
        /// <summary>
        /// Without an initializer, WorkMode starts as the enum's zero value.
        /// </summary>
        private enWorkMode m_enworkMode;
        /// <summary>
        /// These defaults hold until a setter replaces them: polling every 5000 ms and a 3000 ms
        /// delay.
        /// </summary>
        private long m_lPollingIntervalMs = 5000;   //   default 5 Sec
        private long m_lDelayTimerIntervalMs = 3000;    //   default 3 Sec
        private bool m_bMonitorEnabled = true;  //   Monitor is enabled by default - regular state
        private bool m_bConnectionCheckEnabled = true;

        public FsMonitorConfiguration()
        {


        }

        public long PollingIntervalMs
        {
            get { return m_lPollingIntervalMs; }
            set { m_lPollingIntervalMs = value; }
        }

        public long DelayTimerIntervalMs
        {
            get { return m_lDelayTimerIntervalMs; }
            set { m_lDelayTimerIntervalMs = value; }
        }

        public enWorkMode WorkMode
        {
            get { return m_enworkMode; }
            set { m_enworkMode = value; }
        }

        public bool MonitorEnabled
        {
            get { return m_bMonitorEnabled; }
            set { m_bMonitorEnabled = value; }
        }

        public bool ConnectionCheckEnabled
        {
            get { return m_bConnectionCheckEnabled; }
            set { m_bConnectionCheckEnabled = value; }
        }
    }
}
