using System;
using System.IO;

namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// Replaces a file by another and keeps a backup of the replaced one. Where File.Replace cannot
	/// do it (other volume, file system without replace), the same result is reached by copying.
	/// </summary>
	public class FileReplaceManager : IDisposable
	{
		private string m_tempFile;

		/// <summary>
		/// Afterwards destination holds the content of source, source is gone, and backup (if
		/// given) holds the former destination.
		/// </summary>
		public void ReplaceFileWithFallback(string source, string destination, string backup)
		{
			Trace.LogEnter("FileReplaceManager", "ReplaceFileWithFallback", "{0}, {1}, {2}", source, destination, backup);
			if (!File.Exists(destination))
			{
				File.Move(source, destination);
				return;
			}
			try
			{
				File.Replace(source, destination, string.IsNullOrEmpty(backup) ? null : backup, true);
				return;
			}
			catch (Exception ex)
			{
				if (!File.Exists(source) || !File.Exists(destination))
					throw;
				Trace.LogWarning("File.Replace failed, replacing by copy: " + ex.Message);
			}

			// The new content goes next to the destination first, so the destination is never
			// left half written.
			m_tempFile = destination + "." + Guid.NewGuid().ToString("N") + ".tmp";
			File.Copy(source, m_tempFile, true);
			if (!string.IsNullOrEmpty(backup))
				File.Copy(destination, backup, true);
			File.Copy(m_tempFile, destination, true);
			File.Delete(source);
		}

		/// <summary>
		/// Removes the temporary copy that a fallback replace leaves.
		/// </summary>
		public void Dispose()
		{
			if (m_tempFile != null && File.Exists(m_tempFile))
			{
				try { File.Delete(m_tempFile); }
				catch (Exception ex) { Trace.LogError(ex); }
			}
			m_tempFile = null;
		}
	}
}
