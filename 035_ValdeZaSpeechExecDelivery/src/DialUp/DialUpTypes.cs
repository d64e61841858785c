/*
 * Declares the unmanaged layouts for a RAS entry name and a GUID. Their strings and bytes are held
 * in fixed inline buffers. The RAS field size limits that set those buffer sizes are declared here
 * too.
 */
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.Delivery.DialUp
{
	#region structs
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)] 
	public struct RasEntryName
	{
		public int		dwSize; 
		/// <summary>
		/// Inline buffer of RAS_MaxEntryName + 1 characters, 257, leaving room for the terminating
		/// null within the marshalled size.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=(int)RasFieldSizeConstants.RAS_MaxEntryName + 1)]
		public string	szEntryName;
		public int		dwFlags;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260 + 1)]
		public string szPhonebookPath;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct GUID
	{
		public uint Data1;
		public ushort Data2;
		public ushort Data3;
		[MarshalAs (UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Data4;
	}
	#endregion //end of structs

	#region enums
	internal enum RasFieldSizeConstants
	{
		RAS_MaxDeviceType		= 16,
		RAS_MaxPhoneNumber		= 128,
		RAS_MaxIpAddress		= 15,
		RAS_MaxIpxAddress		= 21,

		RAS_MaxEntryName		= 256,
		RAS_MaxDeviceName		= 128,
		/// <summary>
		/// Callback numbers share the phone number limit of 128.
		/// </summary>
		RAS_MaxCallbackNumber	= RAS_MaxPhoneNumber,

		RAS_MaxAreaCode			= 10,
		RAS_MaxPadType			= 32,
		RAS_MaxX25Address		= 200,
		RAS_MaxFacilities		= 200,
		RAS_MaxUserData			= 200,

		RAS_MaxReplyMessage		= 1024,
		RAS_MaxDnsSuffix		= 256,

		UNLEN					= 256,		// Max UserName length
		PWLEN					= 256,		// Max Password length
		DNLEN					= 15		// Max Domain Name length
	}
	#endregion //end of enums
}
