using System;
using System.IO;
using System.Net;

namespace ValdeZa.SpeechExec.Updater
{
	/// <summary>
	/// Loads files from the update server over HTTP(S), through the given proxy ("host:port", empty = none).
	/// </summary>
	internal class WebFileLoader
	{
		/// <summary>
		/// Progress of a download; setting bCancelDownload stops it.
		/// </summary>
		public delegate void DownloadProgressEventHandler(string strFilename, int progressPercent, ref bool bCancelDownload);

		/// <summary>
		/// Downloads url to localFile, replacing it.
		/// </summary>
		public static void UpdateFileSync(string url, string localFile, string proxy)
		{
			using (WebClient oClient = new WebClient())
			{
				if (!string.IsNullOrEmpty(proxy))
					oClient.Proxy = new WebProxy(proxy);
				string sTemp = localFile + ".part";
				oClient.DownloadFile(url, sTemp);
				if (File.Exists(localFile))
					File.Delete(localFile);
				File.Move(sTemp, localFile);
			}
		}

		/// <summary>
		/// The server's last-modified time of url.
		/// </summary>
		public static DateTime GetLastModTime(string url)
		{
			HttpWebRequest oRequest = (HttpWebRequest)WebRequest.Create(url);
			oRequest.Method = "HEAD";
			using (HttpWebResponse oResponse = (HttpWebResponse)oRequest.GetResponse())
			{
				return oResponse.LastModified;
			}
		}
	}
}
