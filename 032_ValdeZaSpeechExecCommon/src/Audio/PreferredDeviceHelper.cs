using System;
using System.Runtime.InteropServices;
using System.Collections.Specialized;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Common.Audio
{
	#region Helper class for Preferred Devices
	/// <summary>
	/// Provides utility functions for working with preferred devices.
	/// </summary>
	/// <remarks>
	/// It is assumed that because the returned MMSYSTEM devices aren't reliable in Vista, they should
	/// be mapped to the names returned by the DirectX methods. The method of mapping is simply to check
	/// for the DirectX name starting with the MMSYSTEM name;
	/// if true, then the DirectX name should be put into the list, otherwise the MMSYSTEM name should be used.
	/// </remarks>
	[CLSCompliant(false)]
	public class PreferredDeviceHelper
	{
		#region Constructor
		/// <summary>
		/// Default constructor.
		/// </summary>
		public PreferredDeviceHelper()
		{
			// Nothing to do here...
		}
		#endregion
		#region Members
		/// <summary>
		/// Collection of all the EnumValues (IDs and names) for all playback devices.
		/// </summary>
		private static EnumValueCollection m_collPlaybackDevices;

		/// <summary>
		/// Collection of all the EnumValues (IDs and names) for all recording devices.
		/// </summary>
		private static EnumValueCollection m_collRecordingDevices;

		/// <summary>
		/// Used to map the MMSYSTEM names to the DirectX names.
		/// </summary>
		private static StringCollection m_collDeviceNameMappings;
		#endregion

		#region Windows API's and structures
		public const int MMSYSERR_NOERROR = 0;
		public const int MAXPNAMELEN = 32;

		#region WaveIn Functions
		[DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = false, ExactSpelling = false)]
		private static extern uint waveInGetNumDevs();

		[DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = false, ExactSpelling = false)]
		private static extern int waveInGetDevCaps(uint uDeviceID, out WAVEINCAPS pwic, int cbwic);
		#endregion // WaveIn Functions

		#region WaveOut Functions
		[DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = false, ExactSpelling = false)]
		private static extern uint waveOutGetNumDevs();

		[DllImport("winmm.dll", CharSet = CharSet.Ansi, SetLastError = false, ExactSpelling = false)]
		private static extern int waveOutGetDevCaps(uint uDeviceID, out WAVEOUTCAPS pwoc, int cbwoc);
		#endregion // WaveOut Functions

		#region DirectSound Functions
		/// <summary>
		/// Callback delegate.
		/// </summary>
		private delegate bool LPDSENUMCALLBACK(IntPtr guid, string sDesc, string sDevName, ref int dwFlag);
		[DllImport("Dsound.dll")]
		private static extern int DirectSoundEnumerate(LPDSENUMCALLBACK pDSEnumCallBack, ref int dwFlag);
		[DllImport("Dsound.dll")]
		private static extern int DirectSoundCaptureEnumerate(LPDSENUMCALLBACK pDSEnumCallBack, ref int dwFlag);
		#endregion // DirectSound Functions

		#region WaveIn Structs
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct WAVEINCAPS
		{
			public short wMid; // manufacturer ID 
			public short wPid; // product ID 
			public uint vDriverVersion; // version of the driver 
			/// <summary>
			/// The name field is a fixed MAXPNAMELEN-character buffer, so longer device names come
			/// back cut short; the DirectSound name matching below relies on this.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAXPNAMELEN)]
			public string szPname; // product name (NULL terminated string) 
			public int dwFormats; // formats supported 
			public short wChannels; // number of sources supported 
			public short wReserved1; // packing 
		}
		#endregion // WaveIn Structs 

		#region WaveOut Structs
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct WAVEOUTCAPS
		{
			public short wMid; // manufacturer ID 
			public short wPid; // product ID 
			public uint vDriverVersion; // version of the driver 
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAXPNAMELEN)]
			public string szPname; // product name (NULL terminated string) 
			public int dwFormats; // formats supported 
			public short wChannels; // number of sources supported 
			public short wReserved1; // packing 
			/// <summary>
			/// WAVEOUTCAPS has this extra field that WAVEINCAPS lacks, so each struct must be
			/// passed with its own size.
			/// </summary>
			public int dwSupport; // functionality supported by driver 
		}
		#endregion // WaveOut Structs
		#endregion // APIs & Structs
		#region Properties
		/// <summary>
		/// Retrieve the collection of all playback devices (name/ID) on the system.
		/// </summary>
		public static EnumValueCollection PlaybackDevicesCollection
		{
			get
			{
				// The collection is rebuilt on every read, so devices plugged in or removed show
				// up, but each access re-queries the system.
				getAllPreferredDevices(true);

				return m_collPlaybackDevices;

			} // get
		} // property PlaybackDevicesCollection

		/// <summary>
		/// Retrieve the collection of all recording devices (name/ID) on the system.
		/// </summary>
		public static EnumValueCollection RecordingDevicesCollection
		{
			get
			{
				getAllPreferredDevices(false);

				return m_collRecordingDevices;

			} // get
		} // property RecordingDevicesCollection
		#endregion // Properties
		#region Private Methods
		/// <summary>
		/// Method which the DirectSound APIs call. Looks for a non-NULL device name and sdds it to the m_collDeviceNameMappings collection.
		/// </summary>
		/// <param name="guid">GUID structure object.</param>
		/// <param name="sDesc">Device description.</param>
		/// <param name="sDevName">Device name.</param>
		/// <param name="dwFlag">Extra information.</param>
		/// <returns>True to continue the enumeration.</returns>
		private static bool DSoundEnumCallback(IntPtr guid, string sDesc, string sDevName, ref int dwFlag)
		{
			Trace.LogEnter("PreferredDeviceHelper", "DSoundEnumCallback", "{0}, {1}, {2}", new object[] { sDesc, sDevName, dwFlag });
			// Don't want to add the default device.
			if (guid == IntPtr.Zero)
				return true;
			// Add it to our list.
			m_collDeviceNameMappings.Add(sDesc);
			// Finished.
			return true;
		}
		/// <summary>
		/// Method to get all the device names.
		/// </summary>
		/// <param name="bForPlayback">Is it for playback or recording?</param>
		private static void getAllPreferredDevices(bool bForPlayback)
		{
			Trace.LogEnter("PreferredDeviceHelper", "getAllPreferredDevices", "{0}", new object[] { bForPlayback });
			if (bForPlayback)
			{
				// The collection is replaced rather than cleared, so a caller still holding the
				// previous collection keeps its old contents.
				m_collPlaybackDevices = new EnumValueCollection();
				// Create the EnumValue for the '<Default>' device name (which is really ""). If the Title is left empty,
				// an MS XML library error occurs each time the Property's ValueText (a reflection call) is accessed. 
				EnumValue ev = new EnumValue(-1, CommonStrings.PR_DEFAULT_PLAYBACK_DEVICE);
				// The default entry always comes first with ID -1, so lookups never confuse it
				// with device 0.
				ev.ValueText = StringConstants.DEFAULT_PLAYBACK_DEVICE;
				m_collPlaybackDevices.Add(ev);
			}
			else
			{
				m_collRecordingDevices = new EnumValueCollection();
				// Create the EnumValue for the '<Default>' device name (which is really ""). If the Title is left empty,
				// an MS XML library error occurs each time the Property's ValueText (a reflection call) is accessed. 
				EnumValue ev = new EnumValue(-1, CommonStrings.PR_DEFAULT_RECORDING_DEVICE);
				ev.ValueText = StringConstants.DEFAULT_RECORDING_DEVICE;
				m_collRecordingDevices.Add(ev);
			}
			// DirectSound names are collected only on Vista or later; older systems keep the short
			// MMSYSTEM names.
			if (SystemInfo.IsWindowsVistaOrHigher)
			{
				// Create the name mapping collection for vista's limited available information.
				m_collDeviceNameMappings = new StringCollection();
				int iArg = 0;
				// Call the DirectSound APIs. Our function will populate the name mappings collection.
				if(bForPlayback)
					DirectSoundEnumerate(new LPDSENUMCALLBACK(DSoundEnumCallback), ref iArg);
				else
					DirectSoundCaptureEnumerate(new LPDSENUMCALLBACK(DSoundEnumCallback), ref iArg);
			}
			// Create instances of the MMSYSTEM structures.
			WAVEOUTCAPS woc = new WAVEOUTCAPS();
			// Both structs are created so either can be passed as the out argument; only the one
			// matching the direction is filled.
			WAVEINCAPS wic = new WAVEINCAPS();
			// Get the number of playback/recording devices on the system.
			uint iDeviceCount = bForPlayback ? waveOutGetNumDevs() : waveInGetNumDevs();
			// No devices, so can't do anything.
			if (iDeviceCount == 0)
				return;
			// Iterate over the devices on the system.
			for (uint i = 0; i < iDeviceCount; i++)
			{
				// Get the internal device name and it's ID (position).
				int iRetCode;
				// Devices whose capabilities can't be read are skipped, so IDs in the collection
				// may have gaps but always equal the MMSYSTEM device index.
				if (bForPlayback)
					iRetCode = waveOutGetDevCaps(i, out woc, Marshal.SizeOf(woc));
				else
					iRetCode = waveInGetDevCaps(i, out wic, Marshal.SizeOf(wic));
				// Have to have no errors for these APIs to work (should always be 0).
				if (iRetCode == MMSYSERR_NOERROR)
				{
					// MMSYSTEM device names are limited in length, so replace them by the
					// matching DirectX name if one starts with the MMSYSTEM name.
					string strName = bForPlayback ? woc.szPname : wic.szPname;
					if (SystemInfo.IsWindowsVistaOrHigher)
					{
						// The first DirectSound name starting with the shortened name wins, so two
						// devices sharing a prefix may both receive the same full name.
						foreach (string Name in m_collDeviceNameMappings)
						{
							if (Name.StartsWith(strName))
							{
								strName = Name;
								break;
							}
						}
					}
					// Create the EnumValue instance based on the ID (position) and the device name.
					if (bForPlayback)
						m_collPlaybackDevices.Add(new EnumValue((int)i, strName));
					else
						m_collRecordingDevices.Add(new EnumValue((int)i, strName));
				} // if	
			} // for
		} // getAllPreferredDevices()
		#endregion

		#region Public methods

		/// <summary>
		/// Find the ID which corresponds to a particular mplayback/recording device name.
		/// </summary>
		/// <param name="forPlayback">Search the playback or recording device collections?</param>
		/// <param name="audioDeviceName">Audio device name text</param>
		/// <returns>The ID or DirectX value of the device, or -1 if one is not found that corresponds to the audioDeviceName passed in.</returns>
		public static int FindPreferredAudioDeviceID(bool forPlayback, string audioDeviceName)
		{
			Trace.LogEnter("PreferredDeviceHelper", "FindPreferredAudioDeviceID", "{0}, {1}", new object[] { forPlayback, audioDeviceName });
			// A clone is walked because reading the property rebuilds the shared collection; the
			// first entry whose name starts with the given text wins, default entry included.
			foreach (EnumValue ev in forPlayback ? PlaybackDevicesCollection.Clone() : RecordingDevicesCollection.Clone())
			{
				if (ev.ValueText.StartsWith(audioDeviceName))
					return ev.Value.Id;
			}
			return -1;
		}

		/// <summary>
		/// Find the name which corresponds to a particular Id of playback/recording device
		/// </summary>
		/// <param name="forPlayback">Search the playback or recording device collections?</param>
		/// <param name="audioDeviceID">Audio device Id</param>
		/// <returns>The device name of the device, or default calue if one is not found that corresponds to the audioDeviceName passed in.</returns>
		public static string FindPreferredAudioDeviceName(bool forPlayback, int audioDeviceID)
		{
			Trace.LogEnter("PreferredDeviceHelper", "FindPreferredAudioDeviceName", "{0}, {1}", new object[] { forPlayback, audioDeviceID});
			foreach (EnumValue ev in forPlayback ? PlaybackDevicesCollection.Clone() : RecordingDevicesCollection.Clone())
			{
				// An unknown ID, including one for a device since removed, falls back to the
				// default device name.
				if (ev.Value.Id==audioDeviceID)
					return ev.ValueText;
			}
			// Return the Empty device name if not found
			return forPlayback ? StringConstants.DEFAULT_PLAYBACK_DEVICE : StringConstants.DEFAULT_RECORDING_DEVICE;
		}
		#endregion
	} // PreferredDeviceHelper 
	#endregion
} // ValdeZa.SpeechExec.Common.Audio namespace
