/*
 * A single shared instance answers subfolder queries, choosing per call whether the folder's
 * volume may use the cache. NTFS volumes that are fixed, or remote with IsWindowsServerPath true,
 * go through DirNameCache; all others are listed directly with Directory.GetDirectories. Any
 * exception while inspecting the volume or reading the cache also falls back to the direct
 * listing.
 */
namespace ValdeZa.SpeechExec.Common.DirNameCaching
{
	using System;
	using System.IO;
	using System.Runtime.InteropServices;
	using ValdeZa.SpeechExec.Common.Interfaces;
	using ValdeZa.SpeechExec.Common.Resources;
	using ValdeZa.SpeechExec.Common.Utility;

	#region Documentation Header
	/// <summary>
	/// Provides subfolder names, cached for local NTFS volumes and Windows server shares
	/// </summary>
	#endregion

	[ComVisibleAttribute(false)]
	public sealed class DirNameCacheManager : IDirNameCollector
	{
		/// <summary>
		/// Created when the type is initialized; the private constructor keeps it the only
		/// instance.
		/// </summary>
		private static DirNameCacheManager m_I = new DirNameCacheManager();
		private DirNameCacheManager()
		{ }

		public static DirNameCacheManager I
		{
			get { return m_I; }
		}


		/// <summary>
		/// One cache, shared by every caller of I.
		/// </summary>
		private DirNameCache m_dirNameCache = new DirNameCache();

		#region IDirNameCollector Members

		public string[] getDirectories(string sParentDirectory)
		{
			return getDirectories(sParentDirectory, null);
		}

		public string[] getDirectories(string sParentDirectory, ValdeZa.SpeechExec.Common.Utility.VolumeInfo volumeInfo)
		{
			Trace.LogEnter("DirNameCacheManager", "getDirectories", "{0}", sParentDirectory);
			try
			{
				// Built from the path when the caller passes none, as the one-argument overload
				// always does.
				if (volumeInfo == null)
					volumeInfo = new VolumeInfo(sParentDirectory);

				if (IsVolumeValidForCaching(volumeInfo))
				{
					// A null from the cache (missing or unreadable folder) is returned as is and
					// does not reach the direct listing below.
					return m_dirNameCache.getDirectories(sParentDirectory);
				}
			}
			catch
			{
				// just in case
			}
			// Reached for volumes that don't qualify or after an exception; exceptions thrown here
			// reach the caller.
			return System.IO.Directory.GetDirectories(sParentDirectory);
		}

		private bool IsVolumeValidForCaching(VolumeInfo volumeInfo)
		{
			VolumeTypes volumeType = volumeInfo.VolumeType;

			// Prefix match on the file system name, followed by the volume type test.
			bool bReturn = volumeInfo.FileSystemType.StartsWith(@"NTFS") == true
							&& 
							(
								volumeType == VolumeTypes.Fixed
								||
								(
									volumeType == VolumeTypes.Remote
									&& volumeInfo.IsWindowsServerPath()
								)
							);
			return bReturn;
		}

		#endregion
	}
}
