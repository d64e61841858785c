using System;
using System.IO;

namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// Type and file system of the volume that holds a path; a UNC path is a remote volume.
	/// </summary>
	public class VolumeInfo
	{
		private readonly string m_path;

		public VolumeInfo(string path)
		{
			Trace.LogEnter("VolumeInfo", "VolumeInfo", "{0}", path);
			m_path = path ?? "";
			if (IsUncPath(m_path))
			{
				VolumeType = VolumeTypes.Remote;
				FileSystemType = "";
				return;
			}

			DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(m_path)));
			// DriveType and VolumeTypes share their numbers (NoRootDirectory is Invalid, Network is Remote).
			VolumeType = (VolumeTypes)(int)drive.DriveType;
			FileSystemType = drive.IsReady ? drive.DriveFormat : "";
		}

		public VolumeTypes VolumeType { get; private set; }

		/// <summary>
		/// True for a CD-ROM or a path that can't be written (a write-protected recorder).
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return VolumeType == VolumeTypes.CDROM || (Directory.Exists(m_path) && (File.GetAttributes(m_path) & FileAttributes.ReadOnly) != 0);
			}
		}

		/// <summary>
		/// Name of the file system, for example "NTFS"; empty when it cannot be read.
		/// </summary>
		public string FileSystemType { get; private set; }

		/// <summary>
		/// True for a path on a server share (\\server\share\...).
		/// </summary>
		public bool IsWindowsServerPath()
		{
			return IsUncPath(m_path);
		}

		private static bool IsUncPath(string path)
		{
			return path.StartsWith(@"\\") || path.StartsWith("//");
		}
	}
}
