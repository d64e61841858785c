using System.Collections.Generic;

namespace GALNENIA.RemoteDeviceManagement.Common.Device
{
	/// <summary>
	/// List of supported device types
	/// </summary>
	public enum DeviceType
	{
		/// <summary>
		/// These numbers differ from FirmwareFileDeviceType for the same device, for example DPM3
		/// is 0 here and 1 there. Casting between the two enums gives the wrong member.
		/// </summary>
		DPM3 = 0,
		SpeechMikeII = 1,
		FootControl = 2,
		Unknown = 3,
		SpeechMikeAir = 4,
		SpeechMike3 = 5,
		SpeechMikePremium = 6,
		DPM4 = 7,
		SpeechAir = 8,
		PDRAndroid = 9,
		PDRiOS = 10,
		SpeechMikePremiumAir = 11,
		SpeechOne = 12,
		// The updater client's (027) names for the same devices, and its models that have no number above.
		Analog = DPM3,
		SMA = SpeechMikeAir,
		SM3 = SpeechMike3,
		SMIcon = SpeechMikePremiumAir,
		SMIconXL = SpeechOne,
		PSA = SpeechAir,
		FootControlPedal = FootControl,
		SpeechOnePro = SpeechOne,
		SM3MIC = 13,
		RecordingControl = 14,
		FootControlPedalAir = 15,
		SpeechOneRemote = 16,
		// The management console's (024) names for the same devices.
		DPM = DPM3, Dpm3 = DPM3, DPM300 = DPM3,
		Dpm4 = DPM4, DPM_4 = DPM4, DPM400 = DPM4,
		Footcontrol = FootControl,
		SMIII = SpeechMike3, SMPII = SpeechMikePremium, ACC = SpeechMikeAir, SMPAIR = SpeechMikePremiumAir,
		SMIII_CID = SpeechMikeII, SMPII_CID = SpeechOne,
		SpeechMike2 = SpeechMikeII, MiniSpeechMike2_1MFH = SpeechMike3, ExMiniSpeechMike2_1MFH = SpeechMikePremium,
		SpeechMikePremiumWW_A02 = SpeechMikeII, SpeechMikeClassic = SpeechMike3, SpeechMikePremiumWW = SpeechMikePremium,
		SpeechMikeZentevikClassic = SpeechMikeAir,
		DPMWithAdvancedKeywords = SpeechMikePremiumAir, DPM4Audio = SpeechOne, SpeechMikePremiumBarcode = SpeechOne,
		PDR_SpeechAir = SpeechAir, SpeechAirOS = SpeechAir, SpeechAirClassic = SpeechAir,
		PDR_Android = PDRAndroid, AndroidPDR = PDRAndroid, SpeechAirAndroid = PDRAndroid, SpeechAirPushbuttonWireless = PDRAndroid,
		PDR_iOS = PDRiOS, iOSPDR = PDRiOS, SpeechAirIOS = PDRiOS, SpeechAirRangeWireless = PDRiOS
	}

	/// <summary>
	/// List of supported device types for firmware file upload
	/// </summary>
	/// <remarks>Don't change the numbers of enumeration items, because 
	/// values are stored in the database</remarks>
	public enum FirmwareFileDeviceType
	{
		DPM3 = 1,
		DPM4 = 100,
		SpeechMikeAir = 4,
		SpeechMike3 = 5,
		SpeechMikePremium = 6,
		/// <summary>
		/// Evaluates to 8.
		/// </summary>
		SpeechMikePremiumII = SpeechMikePremium + 2, //RDM-2
		SpeechAir = 200,  //RDM-71
		SpeechMikePremiumAir = 9, //RDM-111
		SpeechOne = 10,
		CombinedWireless = 11,
		CombineSpeechMike3SpeechMikePremium = 12,
		// The management console's (024) names for the same firmware types.
		DPM = DPM3, Dpm = DPM3, Dpm4 = DPM4, SpeechAirPDR = SpeechAir, Dictate = SpeechMike3, DictateHD = SpeechMikePremium,
		SpeechMike = SpeechMike3, SpeechMike1 = SpeechMike3, SpeechMike2 = SpeechMikePremium,
		SpeechMiPro = CombineSpeechMike3SpeechMikePremium, SpeechMikePremiumWirelessWW = SpeechMikePremium,
		SpeechMikePremiumWW = SpeechMikeAir, SpeechMikePremiumBarcode = SpeechOne,
		WirelessDevice = SpeechMikePremiumAir, WirelessReceiver = SpeechOne, WirelessCombined = CombinedWireless
	}

	/// <summary>
	/// Status indicator for the device updater
	/// </summary>
	public enum UpdateStatus
	{
		Successful = 1,
		Failed = 2,
		UpdateInProgress = 3
	}
}
