/*
 * Windows environment enums and version checks. SystemInfo reads Environment.OSVersion on each
 * access, and IsWindowsNT gates both public checks, so on any non-NT platform they return false
 * before the version is read. IsWindowsVistaOrHigher accepts any NT major version of 6 or above,
 * while IsWindowsServer2003 needs exactly 5.2. The enums describe OS kinds, volume flags and
 * types, RTF editing hotkeys and root directory elements.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using System.ComponentModel;


namespace ValdeZa.SpeechExec.Common.Utility
{
	public enum enOSType
	{
		Windows98,
		WindowsME,
		WindowsNT4,
		Windows2000,
		WindowsServer2003,
		WindowsXP,
		WindowsVistaOrHigher
	}

	/// <summary>
	/// Bit flags that combine with OR; Unknown means that no bit is set.
	/// </summary>
	[Flags]
	public enum VolumeFlags
	{
		Unknown = 0,
		CaseSensitive = 0x00000001,
		PreservesCase = 0x00000002,
		Compressed = 0x00008000,
		PersistentACLS = 0x00000008,
		ReadOnly = 0x00080000,
		SupportsEncryption = 0x00020000,
		SupportsFileCompression = 0x00000010,
		SupportsNamedStreams = 0x00040000,
		SupportsObjectIDs = 0x00010000,
		SupportsReparsePoints = 0x00000080,
		SupportsSparseFiles = 0x00000040,
		SupportsUnicodeOnVolume = 0x00000004,
		SupportsQuotas = 0x00000020
	}

	/// <summary>
	/// Values 0 to 6 are set explicitly, so the stored numbers stay the same if members are
	/// reordered.
	/// </summary>
	public enum VolumeTypes
	{
		Unknown = 0,
		Invalid = 1,
		Removable = 2,
		Fixed = 3,
		Remote = 4,
		CDROM = 5,
		RAMDisk = 6
	}

	public enum RtfHotkeys
	{
		Nothing = 0,
		Bold = 1,
		Italic = 2,
		Underline = 3,
		LeftAlign = 4,
		CenterAlign = 5,
		RigthAlign = 6,
		Undo = 7,
		Redo = 8,
		Copy = 9,
		Paste = 10,
		Cut = 11,
		Bullets = 12,
		Numbering = 13,
	}

	public enum SEERootDirElementEnum
	{
		SEE_ROOT_DIRECTORY,
		SYSTEM_CONFIGURATION_ROOT_FOLDER,
		DICTATION_PROPERTIES_ROOT_FOLDER,
		USER_CONFIGURATION_ROOT_FOLDER,
		GROUP_DEFINITION_FILE,
		SYSTEM_DEFAULT_SETTINGS_FILE,
		SUPPORTED_AUDIO_FORMATS_FILE,
		DICTATION_PROPERTY_CONFIGURATION_FILE
	}
	/// <summary>
	/// Facts about the running Windows version; false on any other system.
	/// </summary>
	public static class SystemInfo
	{
		/// <summary>
		/// Win32NT is the platform ID of every NT-based Windows; Windows 98 and ME report a
		/// different one.
		/// </summary>
		private static bool IsWindowsNT
		{
			get { return System.Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		public static bool IsWindowsVistaOrHigher
		{
			// For example, version 6.1 passes because 6 >= 6, while 5.1 fails.
			get { return IsWindowsNT && System.Environment.OSVersion.Version.Major >= 6; }
		}

		/// <summary>
		/// Windows NT 5.2, the kernel of Windows Server 2003.
		/// </summary>
		public static bool IsWindowsServer2003
		{
			get { return IsWindowsNT && System.Environment.OSVersion.Version.Major == 5 && System.Environment.OSVersion.Version.Minor == 2; }
		}
	}
}
