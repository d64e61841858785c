using System;
using System.IO;

namespace ValdeZa.SpeechExec.Updater
{
	/// <summary>
	/// The updater's log: one time-stamped line a message, in SoftwareUpdater.log of the download folder.
	/// A message that cannot be written is dropped.
	/// </summary>
	internal class UpdateLog
	{
		private readonly string m_Directory;

		internal UpdateLog(string directory)
		{
			m_Directory = directory;
		}

		internal void Log(string message)
		{
			try
			{
				Directory.CreateDirectory(m_Directory);
				File.AppendAllText(Path.Combine(m_Directory, "SoftwareUpdater.log"),
					DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
			}
			catch (Exception)
			{
			}
		}
	}
}
