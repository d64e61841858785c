/*
 * Declares the LUID layout and RASCONN, a connection record whose entry, device type and device
 * names are inline character buffers sized from RasFieldSizeConstants plus one.
 */
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.Delivery.DialUp
{
	#region structs
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	internal struct LUID
	{
		int LowPart;
		int HighPart;
	}

	internal struct RASCONN
	{
		public int dwSize;
		public IntPtr hrasconn;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=(int)RasFieldSizeConstants.RAS_MaxEntryName + 1)]
		public string szEntryName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=(int)RasFieldSizeConstants.RAS_MaxDeviceType + 1)]
		public string szDeviceType;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=(int)RasFieldSizeConstants.RAS_MaxDeviceName + 1)]
		public string szDeviceName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
		public string szPhonebook;

		public int dwSubEntry;

		/// <summary>
		/// Embeds the GUID struct, so its Data4 is marshalled inline as exactly 8 bytes.
		/// </summary>
		public GUID guidEntry;
	}
	#endregion //end of structs
}
