/*
 * Fetches an update image and its readme from the URLs held in a ServerManifest into a download
 * folder under the temp path, and reports the outcome through events. Start picks the image URL by
 * client manifest kind and runs Download on the caller's thread or on a background thread.
 * DownloadWithProgress copies the response in 64 KB chunks and raises OnDownloadProgress after
 * each chunk. The volatile m_bStop flag is shared by Stop, the progress handler and the copy loop.
 * Download always ends by raising OnUpdateComplete, whether the file was kept, rejected, aborted
 * or failed.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using ValdeZa.SpeechExec.Updater.Resources;

namespace ValdeZa.SpeechExec.Updater
{
	/// <summary>
	/// Downloads what the server manifest offers into the download folder: the application image of the update row
	/// found for the client version, or the DPM firmware image, and the readme. Reports progress, can be stopped,
	/// and raises OnUpdateComplete with the downloaded binaries.
	/// </summary>
	internal class AppDownloader
	{
		public delegate void UpdateCompleteEventHandler(object sender, UpdateCompleteEventArgs e);

		public event UpdateCompleteEventHandler OnUpdateComplete;
		public event WebFileLoader.DownloadProgressEventHandler OnDownloadProgress;

		private readonly SoftwareUpdater m_Updater;
		private readonly ServerManifest m_ServerManifest = new ServerManifest();
		/// <summary>
		/// Written by Stop or by a cancelling progress handler, possibly from another thread, and
		/// read between chunks; volatile makes the copy loop see the newest value.
		/// </summary>
		private volatile bool m_bStop;

		internal AppDownloader(SoftwareUpdater updater)
		{
			m_Updater = updater;
			// Downloads go under the temp root unless a caller sets DownloadDirectory later; a
			// replacement must end with a separator, because file names are appended by plain
			// concatenation.
			DownloadDirectory = DownloadRoot;
		}

		/// <summary>
		/// Downloaded assemblies must carry the public key of this assembly.
		/// </summary>
		public bool ValidateAssemblies { get; set; }

		public string DownloadRoot
		{
			// The trailing separator lets DownloadReadme and Download build the target path as
			// DownloadDirectory plus the file name.
			get { return Path.Combine(Path.GetTempPath(), "SpeechExecUpdate") + Path.DirectorySeparatorChar; }
		}

		public string DownloadDirectory { get; set; }

		public string Proxy
		{
			get { return m_ServerManifest.Proxy; }
			set { m_ServerManifest.Proxy = value; }
		}

		public ServerManifest CurServerManifest
		{
			get { return m_ServerManifest; }
		}

		/// <summary>
		/// Deletes the files that match pattern. A missing folder does nothing, and a file that
		/// cannot be deleted is skipped so the remaining files are still tried.
		/// </summary>
		public void CleanDownloadDirectory(string pattern)
		{
			if (!Directory.Exists(DownloadDirectory))
				return;
			foreach (string file in Directory.GetFiles(DownloadDirectory, pattern))
			{
				try
				{
					File.Delete(file);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Downloads the readme of the update row (application) or of the firmware image (DPM).
		/// </summary>
		public bool DownloadReadme()
		{
			DSUPDSERVERCFG.UpdaterRow ur = m_ServerManifest.ActualUpdateRow;
			// Without an update row (the DPM case) the readme URL comes from the manifest itself;
			// an empty URL returns false without touching the disk.
			string url = ur != null ? ur.ReadmeURL : m_ServerManifest.ReadmeUrl;
			if (string.IsNullOrEmpty(url))
				return false;
			try
			{
				// The local name is the last segment of the URL path, so a URL ending in
				// /docs/readme.txt is saved as DownloadDirectory plus readme.txt.
				string localFile = DownloadDirectory + Path.GetFileName(new Uri(url).LocalPath);
				Directory.CreateDirectory(DownloadDirectory);
				WebFileLoader.UpdateFileSync(url, localFile, Proxy);
				m_ServerManifest.ReadmeLocalFilename = localFile;
				return true;
			}
			catch (Exception e)
			{
				// Failures are logged and reported as false, and ReadmeLocalFilename keeps its
				// previous value.
				m_Updater.Logger.Log("Readme download failed: " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Downloads the image of the loaded manifest, on a thread of its own when bAsync is set.
		/// </summary>
		public void Start(ClientManifest clientManifest, bool bAsync)
		{
			// Cleared first so that a Stop from an earlier run does not abort this one.
			m_bStop = false;
			string url;
			if (clientManifest.IsDpmManifest)
			{
				url = m_ServerManifest.BuildImageUrl;
			}
			else
			{
				// With no update row the URL is empty; the Uri constructor in Download then
				// throws, and the failure is reported as a failed download.
				url = m_ServerManifest.ActualUpdateRow != null ? m_ServerManifest.ActualUpdateRow.ImageURL : "";
			}

			if (bAsync)
			{
				// The URL is fixed before the thread starts. In async mode both events fire on
				// this background thread, which does not keep the process alive.
				Thread thread = new Thread(() => Download(url, clientManifest.IsDpmManifest));
				thread.IsBackground = true;
				thread.Start();
			}
			else
			{
				Download(url, clientManifest.IsDpmManifest);
			}
		}

		public void Stop()
		{
			m_bStop = true;
		}

		private void Download(string url, bool bDpm)
		{
			UpdateCompleteEventArgs args = new UpdateCompleteEventArgs();
			try
			{
				string localFile = DownloadDirectory + Path.GetFileName(new Uri(url).LocalPath);
				Directory.CreateDirectory(DownloadDirectory);
				DownloadWithProgress(url, localFile);

				// A stop during the copy leaves a partial file, so the file is deleted and the
				// result is flagged as aborted by the user.
				if (m_bStop)
				{
					args.AbortedByUser = true;
					args.ErrorMessage = "Download aborted";
					File.Delete(localFile);
				}
				else if (ValidateAssemblies && IsAssembly(localFile) &&
						 !new KeyValidator().Validate(localFile, new byte[][] { typeof(AppDownloader).Assembly.GetName().GetPublicKey() }, new string[0]))
				{
					// Reached only for .exe or .dll files when ValidateAssemblies is set and
					// KeyValidator.Validate rejects the file against this assembly's public key;
					// the file is then deleted.
					args.ErrorMessage = string.Format(UpdaterResource.GetString(UpdaterResource.enStrings.ERRMSG_INVALID_ASSEMBLY), localFile);
					File.Delete(localFile);
				}
				else
				{
					// Only the DPM path records the local file and build version in the manifest;
					// the application path returns the file only through Binaries.
					if (bDpm)
					{
						m_ServerManifest.BuildLocalFilename = localFile;
						args.NewVersion = m_ServerManifest.BuildVersion;
					}
					args.Binaries.Add(localFile);
					args.UpdateSucceeded = true;
				}
			}
			catch (Exception e)
			{
				// Any exception, such as a bad URL or an I/O error, becomes a failed result that
				// carries the exception and names the URL in the message.
				args.FailureException = e;
				args.ErrorMessage = string.Format(UpdaterResource.GetString(UpdaterResource.enStrings.ERRMSG_DOWNLOAD_FAILED), url) + " " + e.Message;
			}

			// Raised at the end of every Download, on success and on each failure path alike.
			if (OnUpdateComplete != null)
			{
				OnUpdateComplete(this, args);
			}
		}

		private void DownloadWithProgress(string url, string localFile)
		{
			WebRequest request = WebRequest.Create(url);
			if (!string.IsNullOrEmpty(Proxy))
				request.Proxy = new WebProxy(Proxy);

			using (WebResponse response = request.GetResponse())
			using (Stream input = response.GetResponseStream())
			using (FileStream output = new FileStream(localFile, FileMode.Create, FileAccess.Write))
			{
				// ContentLength is -1 when the server sends no length, so a percentage is computed
				// only for a positive total.
				long total = response.ContentLength;
				long done = 0;
				byte[] buffer = new byte[64 * 1024];
				int read;
				// m_bStop is checked before each read, so a stop takes effect once the chunk in
				// hand has been written.
				while (!m_bStop && (read = input.Read(buffer, 0, buffer.Length)) > 0)
				{
					output.Write(buffer, 0, read);
					done += read;
					if (OnDownloadProgress != null)
					{
						bool bCancel = false;
						// The percentage uses long arithmetic, e.g. 32768 of 131072 bytes gives
						// 25. A handler that sets bCancel requests the same stop as Stop.
						OnDownloadProgress(localFile, total > 0 ? (int)(done * 100 / total) : 0, ref bCancel);
						if (bCancel)
							m_bStop = true;
					}
				}
			}
		}

		private static bool IsAssembly(string file)
		{
			// The check ignores case, so Setup.EXE yields .exe and is treated as an assembly for
			// validation.
			string ext = Path.GetExtension(file).ToLowerInvariant();
			return ext == ".exe" || ext == ".dll";
		}
	}
}
