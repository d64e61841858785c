/*
 * Opens a settings XML file with FileShare.None, so no other process can open it while this object
 * holds the stream, and loads its content into a DSSYSSETT data set. The constructor tries up to
 * ten times to open and parse the file, waiting 100 ms between tries, and throws if every try
 * fails. The stream stays open after loading. writeFile rewrites the whole file from the data set
 * through that same stream. closeStream flushes the stream, closes it and clears both fields.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Core;

namespace ValdeZa.SpeechExec.Common.SystemSettings
{
	/// <summary>
	/// this class opens a .xml file as s FileStream object,
	/// it exclusively lock the file from being accessed by other processes,
	/// the DS containing the file content is exported from the class
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SettingDSFileWrapper
	{
		// BUSINESS RULE:
		//		the file is opened exclusively - nobody can read it!
		
		private FileStream m_fs;
		private DSSYSSETT m_DS;
		
		public SettingDSFileWrapper(string sFileName, bool bAcquireWriteLock)
		{
			Trace.LogEnter("SettingDSFileWrapper", "SettingDSFileWrapper", "{0}, {1}",
				new object[] { sFileName, bAcquireWriteLock });

			Exception ex = null;
			FileStream fs = null;
			// This makes ten tries in all. The wait happens only between tries, so the worst case
			// is nine waits of 100 ms, about 0.9 s, plus the time spent opening the file.
			for (int i = 0; i < 10; ++i)
			{
				try
				{
					ex = null;
					// In read-only mode FileMode.Open is used, so a missing file throws and goes
					// through the same retries as a locked file.
					fs = new FileStream(sFileName,
						bAcquireWriteLock ? FileMode.OpenOrCreate : FileMode.Open,
						bAcquireWriteLock ? FileAccess.ReadWrite : FileAccess.Read,
						FileShare.None);

					// The file is loaded into a fresh data set, so the fields never hold half-read
					// content when parsing throws.
					DSSYSSETT newDS = new DSSYSSETT();
					newDS.BeginInit();
					newDS.Clear();
					newDS.ReadXml(fs);
					// AcceptChanges marks the loaded rows as unchanged, so later edits show up as
					// changes against the file content.
					newDS.AcceptChanges();
					newDS.EndInit();

					// accept the new settings
					m_DS = newDS;
					m_fs = fs;
					break;
				}
				catch (Exception e)
				{
					ex = e;
					// The stream is closed on failure so that its exclusive lock is released
					// before the next try.
					if (fs != null)
					{
						try { fs.Close(); }
						catch { }
					}
					m_fs = null;
					m_DS = null;

					// wait and retry
					if (i < 9)
					{
						System.Threading.Thread.Sleep(100);
						continue;
					}
				}
				// This line is reached only when the last try has failed. The success path leaves
				// the loop earlier.
				break;
			}

			// m_DS is null exactly when all ten tries failed. ex then holds the exception from the
			// last try.
			if (m_DS == null)
			{
				throw new ExSettingsDSFileOpenFailed(
					"An error occured when trying to exclusively open settings file: "
					+ sFileName + "!" + (ex == null ? "" : ex.Message),
					ex);
			}
		}

		public virtual DSSYSSETT DS
		{
			get { return m_DS; }
		}

		public virtual FileStream DSFileStream
		{
			get { return m_fs; }
		}

		public virtual void closeStream()
		{
			Trace.LogEnter("SettingDSFileWrapper", "closeStream");

			try
			{
				// A second call finds m_fs null and only clears the fields again.
				if (m_fs != null)
				{
					// Instances opened without the write lock have a read-only stream, so Flush is
					// skipped for them.
					if (m_fs.CanWrite)
					{
						try { m_fs.Flush(); }
						catch { }
					}

					try { m_fs.Close(); }
					catch { }
				}
			}
			catch { }

			m_fs = null;
			m_DS = null;
		}

		public virtual void writeFile()
		{
			Trace.LogEnter("SettingDSFileWrapper", "writeFile");

			if (m_DS != null)
			{
				// The file is truncated before writing so that shorter XML leaves no tail of the
				// old content. SetLength(0) also moves the stream position back to the start. On a
				// read-only stream this call throws NotSupportedException. After closeStream, m_DS
				// is null and nothing is written.
				m_fs.SetLength(0);
				m_DS.WriteXml(m_fs);
				m_fs.Flush();
			}
		}

        private class ExSettingsDSFileOpenFailed : System.ApplicationException
        {
            public ExSettingsDSFileOpenFailed(string message, Exception innerException)
                : base(message, innerException)
            {
                Trace.LogEnter("SettingDSFileWrapper", "ExSettingsDSFileOpenFailed", "{0}", new object[] { message });
            }
        }
	}
}
