using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.AudioManager.Enums
{
	/// <summary>
	/// Enumeration list of SpeechMike Controller error codes.
	/// </summary>
	[ComVisible(false)]
	public enum SpeechMikeErrorCode
	{

		/// <summary>
		/// The operation completed successfully.
		/// </summary>
		OK = 0,			// No error

		/// <summary>
		/// Invalid pointer.
		/// </summary>
		Pointer = -2147467261,		// Invalid pointer
		/// <summary>
		/// The operation is not implemented.
		/// </summary>
		NotImplemented = -2147467263,	// Not implemented
		/// <summary>
		/// Invalid argument
		/// </summary>
		InvalidArgument = -2147024809,	// Invalid argument
		/// <summary>
		/// An error occurred while executing the operation.
		/// </summary>
		Fail = -2147467259,		// Operation failed
		/// <summary>
		/// Out of memory.
		/// </summary>
		OutOfMemory = -2147024882,	// Out of memory

		/// <summary>
		/// Unknown error.
		/// </summary>
		Unkown = -2147221493,		// Unkown error
		/// <summary>
		/// Not supported.
		/// </summary>
		NotSupported = -2147221492,	// Not supported
		/// <summary>
		/// The SpeechMike Interface is not initialized.
		/// </summary>
		NotInitialized = -2147221491,	// Not initialized
		/// <summary>
		/// Error initializing a device.
		/// </summary>
		InitDevice = -2147221490,	// Error in initializing a device
		/// <summary>
		/// Error initializing devices.
		/// </summary>
		InitAllDevices = -2147221489,	// Error in initializing devices
		/// <summary>
		/// Invalid device ID.
		/// </summary>
		InvalidDeviceID = -2147221488,	// Invalid device id
		/// <summary>
		/// Error reading from device.
		/// </summary>
		ReadFromDevice = -2147221487,	// Error in reading from device
		/// <summary>
		/// Error writing to device.
		/// </summary>
		WriteToDevice = -2147221486,	// Error in writing to device
		/// <summary>
		/// Maximum device limit reached.
		/// </summary>
		MaxDeviceLimitReached = -2147221485,	// Max device limit reached
		/// <summary>
		/// Device error.
		/// </summary>
		Device = -2147221484,		// Device error
		/// <summary>
		/// All device error.
		/// </summary>
		AllDevices = -2147221483,	// All device errors
		/// <summary>
		/// Invalid parameter.
		/// </summary>
		InvalidParameter = -2147221482,	// Invalid parameter
		/// <summary>
		/// Load configuration error.
		/// </summary>
		LoadConfiguration = -2147221481,	// Load configuration error
		/// <summary>
		/// Save configuration error.
		/// </summary>
		SaveConfiguration = -2147221480,	// Save configuration error
		/// <summary>
		/// No Speech Mike connected.
		/// </summary>
		NoDeviceConnected = -2147221474,	// No device connected		
		/// <summary>
		/// USB error.
		/// </summary>
		USBError = -2147221473,			// USB error

		/// <summary>
		/// The SpeechMike Interface could not reactivate itself (start, stop) after the console returned from Standby
		/// </summary>
		Reinitialize = -2147221404,		// Reinitialization error


		/// <summary>
		/// Internal error.
		/// </summary>
		InternalError = -2147221403,		// Internal error
		/// <summary>
		/// MCI error 
		/// </summary>
		MCIError = -2147221402,	// MCI Interface error
		/// <summary>
		/// Error setting driver database.
		/// </summary>
		MCISetDriverData = -2147221401,	// Error in setting driver database
		/// <summary>
		/// Error retrieving driver database.
		/// </summary>
		MCIGetDriverData = -2147221400,	// Error in getting driver database
		/// <summary>
		/// No driver available.
		/// </summary>
		MCINoDriver = -2147221399,	// No drivers found
		/// <summary>
		/// Error opening.
		/// </summary>
		MCIOpen = -2147221398,	// Error in opening
		/// <summary>
		/// Error closing.
		/// </summary>
		MCIClose = -2147221397,	// Error in closing
		/// <summary>
		/// Activation error.
		/// </summary>
		MCIActivate = -2147221396,	// Error in activating
		/// <summary>
		/// Deactivation error.
		/// </summary>
		MCIDeactivate = -2147221395,	// Error in deactivating
		/// <summary>
		/// Configuration error.
		/// </summary>
		MCIConfigure = -2147221394,	// Error in configuration
		/// <summary>
		/// Error displaying.
		/// </summary>
		MCIDisplay = -2147221393,	// Error in display
		/// <summary>
		/// Device already connected.
		/// </summary>
		MCIDevConnected = -2147221392,	// Device connected already
		/// <summary>
		/// Not installed.
		/// </summary>	
		MCINotInstalled = -2147221391,	// Not installed
		/// <summary>
		/// Error setting serial port.
		/// </summary>
		MCISetSerialPortNr = -2147221390,	// Error in setting serial port
		/// <summary>
		/// Error getting serial port.
		/// </summary>
		MCIGetSerialPortNr = -2147221389,	// Error in getting serial port
		/// <summary>
		/// Error setting direct mode.
		/// </summary>
		MCISetDirectMode = -2147221388,	// Error in setting direct mode
		/// <summary>
		/// Error getting direct mode.
		/// </summary>
		MCIGetDirectMode = -2147221387	// Error in getting direct mode
	}
}
