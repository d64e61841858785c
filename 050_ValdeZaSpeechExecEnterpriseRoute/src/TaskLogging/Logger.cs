using System;
using System.IO;

namespace ValdeZa.SpeechExec.Enterprise.Router.TaskLogging
{
    /// <summary>
    /// The log of one task in its own file: each entry is a line with its time, appended to the file.
    /// (It stands beside LogManager: a Logger in Internal.SELogging would clash with Internal.Logging.Logger
    /// in the Trace classes that import both namespaces.)
    /// </summary>
    public sealed class Logger
    {
        private readonly object m_lock = new object();
        private StreamWriter m_writer;

        public Logger(string filePath)
        {
            m_writer = new StreamWriter(new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) { AutoFlush = true };
        }

        public void LogUsage(string message)
        {
            lock (m_lock)
            {
                if (m_writer != null)
                    m_writer.WriteLine("{0:yyyy-MM-dd HH:mm:ss,fff} USAGE {1}", DateTime.Now, message);
            }
        }

        /// <summary>Closes the file; later entries are dropped.</summary>
        public void DeInitLogger()
        {
            lock (m_lock)
            {
                if (m_writer != null)
                    m_writer.Dispose();
                m_writer = null;
            }
        }
    }
}
