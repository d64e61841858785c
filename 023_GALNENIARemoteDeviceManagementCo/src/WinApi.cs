using System;
using System.Text;
using System.Runtime.InteropServices;

namespace GALNENIA.RemoteDeviceManagement.Common
{
	/// <summary>
	/// Im Module WinApi sind die benutzten Windows API aufgeführt
	/// </summary>
	public static class WinApi
	{
		#region htmlhelp.h
		// HH.EXE
		public const Int32 HH_DISPLAY_TOC = 0x0001;  // Display TOC
		/// <summary>
		/// With this command, dwData carries the numeric help context id.
		/// </summary>
		public const Int32 HH_HELP_CONTEXT = 0x000F;  // Display mapped numeric value in dwData
		#endregion


		#region #define GWL_* / WS_* (Style)
		/// <summary>
		/// <para>The zero-based offset to the value to be retrieved. 
		/// For example, specify 0 to retrieve the value of the first Int32 value in the window's extra window memory.</para>
		/// <para>If you specify an offset greater than or equal to the number of bytes that are available in the window's extra window memory, 
		/// the function fails.</para>
		/// </summary>
		public const Int32 GWL_STYLE = -16;

		/// <summary>
		/// Creates a window that has a minimize button.
		/// </summary>
		public const Int32 WS_MINIMIZEBOX = 0x00020000;

		/// <summary>
		/// Creates a window that has a maximize button.
		/// </summary>
		public const Int32 WS_MAXIMIZEBOX = 0x00010000;

		/// <summary>
		/// Creates a window that has a window menu on its title bar.
		/// </summary>
		public const Int32 WS_SYSMENU = 0x00080000;
		#endregion


		[DllImport("hhctrl.ocx", EntryPoint = "HtmlHelp")]
		public static extern bool HtmlHelp(Int32 hWndMain, String lpszHelp, Int32 uCommand, Int32 dwData);

		/// <summary>
		/// SetLastError lets Marshal.GetLastWin32Error report failures. A return of 0 can also be a
		/// valid previous value, so check the last error. To change a window style, read it with
		/// GWL_STYLE, change only the WS_* bits, and write back the result. Writing without reading
		/// first clears every other style bit.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		public static extern Int32 SetWindowLong(IntPtr hWnd, Int32 nIndex, Int32 dwNewLong);

		[DllImport("user32.dll", SetLastError = true)]
		public static extern Int32 GetWindowLong(IntPtr hWnd, Int32 nIndex);


		#region VersionHelpers.h
		/// <summary>
		/// VER_NT_WORKSTATION
		/// </summary>
		public const Int32 VER_NT_WORKSTATION = 0x00000001;
		/// <summary>
		/// Pass this bit to both VerSetConditionMask and VerifyVersionInfo. VER_EQUAL with
		/// VER_NT_WORKSTATION tests for a client edition of Windows.
		/// </summary>
		public const Int32 VER_PRODUCT_TYPE = 0x0000080;
		public const Int32 VER_EQUAL = 1;
		#endregion

		/// <summary>
		/// Field order and types must match the native structure. Set dwOSVersionInfoSize to
		/// Marshal.SizeOf of this struct before the call. CharSet.Auto selects the Unicode layout,
		/// so szCSDVersion takes 128 characters.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct OSVERSIONINFOEX
		{
			public Int32 dwOSVersionInfoSize;
			public Int32 dwMajorVersion;
			public Int32 dwMinorVersion;
			public Int32 dwBuildNumber;
			public Int32 dwPlatformId;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public String szCSDVersion;
			public UInt16 wServicePackMajor;
			public UInt16 wServicePackMinor;
			public UInt16 wSuiteMask;
			public Byte wProductType;
			public Byte wReserved;
		}

		/// <summary>
		/// Retrieves a value that indicates which compatibility checks on the specified version information will succeed.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern UInt64 VerSetConditionMask(UInt64 dwlConditionMask, UInt32 dwTypeBitMask, byte dwConditionMask);

		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		public static extern bool VerifyVersionInfo([In] ref OSVERSIONINFOEX lpVersionInfo, UInt32 dwTypeMask, UInt64 dwlConditionMask);


		/// <summary>
		/// The buffer size arguments count characters and must not exceed the StringBuilder
		/// capacities. RootPathName needs a trailing backslash, as in "C:\\".
		/// </summary>
		[DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool GetVolumeInformation(string RootPathName, StringBuilder VolumeNameBuffer, int VolumeNameSize, out uint VolumeSerialNumber, out uint MaximumComponentLength, out FileSystemFeature FileSystemFlags, StringBuilder FileSystemNameBuffer, int nFileSystemNameSize);

		/// <summary>
		/// Bit flags. A volume reports a combination, so test each bit with a mask rather than
		/// comparing for equality.
		/// </summary>
		[Flags]
		public enum FileSystemFeature : uint
		{
			CaseSensitiveSearch = 1,
			CasePreservedNames = 2,
			UnicodeOnDisk = 4,
			PersistentACLS = 8,
			FileCompression = 0x10,
			VolumeQuotas = 0x20,
			SupportsSparseFiles = 0x40,
			SupportsReparsePoints = 0x80,
			VolumeIsCompressed = 0x8000,
			SupportsObjectIDs = 0x10000,
			SupportsEncryption = 0x20000,
			NamedStreams = 0x40000,
			ReadOnlyVolume = 0x80000,
			SequentialWriteOnce = 0x00100000,
			SupportsTransactions = 0x00200000,
		}
	}
}
