using System;
using System.Diagnostics;

namespace GALNENIA.RemoteDeviceManagement.Common.Device
{
	/// <summary>
	/// Holds a device model code (LFH) and its family. The constructor does not check that
	/// deviceType matches what GetDeviceType returns for the LFH.
	/// </summary>
	public class DeviceInfo
	{
		private int _LFH;
		private DeviceType _DeviceType;

		public DeviceInfo(int LFH, DeviceType deviceType)
		{
			GALNENIA.Common.Logger.Trace.LogEnter(
				"DeviceInfo", "ctor",
				null,
				LFH, deviceType);

			_LFH = LFH;
			_DeviceType = deviceType;
		}

		/// <summary> LFH of the device </summary>
		public int LFH { get { return _LFH; } }

		/// <summary> Type of the device </summary>
		public DeviceType DeviceType { get { return _DeviceType; } }

		/// <summary>
		/// returns the device type by LFH
		/// </summary>
		public static DeviceType GetDeviceType(int LFH)
		{
			// Unknown codes log a warning and return Unknown rather than throwing. A code added
			// here must also be added to GetDeviceTypeName, which throws for any code it does not
			// list, and to the nested Premium switch in GetDeviceTypeNameWithLFH.
			switch (LFH)
			{
				case 9500:
				case 9520:
				case 9600:
				case 9620:
					return DeviceType.DPM3;

				case 8000:
				case 8200:
				case 8500: //RDM-7//1713
					return DeviceType.DPM4;

				case 5262: // SpeechMike II (Cable Variant, USA)
				case 5272: // SpeechMike II (Cable Variant, EU/UK)
				case 5274: // SpeechMike II (Cable Variant, Sweden)
				case 5276: // SpeechMike II (Cable Variant, UK uk_09)

				case 5260: // SpeechMike II (Wireless Variant, USA)
				case 5270: // SpeechMike II (Wireless Variant, EU/UK)
				case 5280: // SpeechMike II (Wireless Variant, Sweden)
				case 5282: // SpeechMike II (Wireless Variant, UK uk_09)
				case 5284: // SpeechMike II (Wireless Variant, UK uk_06)
					return DeviceType.SpeechMikeII;

				case 3000:	// SpeechMike Air (USB Variant, UK uk_02)
				case 3010:	// SpeechMike Air (USB Variant, Sweden)
				case 3020:	// SpeechMike Air (USB Variant, Denmark)
					return DeviceType.SpeechMikeAir;

				case 3200:	// SpeechMike 3 (USB Variant, USA us_07C)
				case 3210:	// SpeechMike 3 (USB Variant, EU uk_06C)
				case 3220:	// SpeechMike 3 (USB Variant, UK uk_09C)
				case 3300:	// SpeechMike 3 (Wireless Variant, USA us_08W)
				case 3310:	// SpeechMike 3 (Wireless Variant, EU uk_07W)
					return DeviceType.SpeechMike3;

				case 3500:  // SpeechMike Premium (Cable Variant, USA)
				case 3510:  // SpeechMike Premium (Cable Variant, EU/UK)
				case 3520:  // SpeechMike Premium (Cable Variant, UK uk_09)

				case 3600:	// SpeechMike Premium (Cable Variant with Barcode Scanner, USA)
				case 3610:  // SpeechMike Premium (Cable Variant with Barcode Scanner, EU/UK)

				case 3700:  // SpeechMike Premium II (Cable Variant, USA)
				case 3710:  // SpeechMike Premium II (Cable Variant, EU/UK)
				case 3720:  // SpeechMike Premium II (Cable Variant, UK uk_09)

				case 3800:	// SpeechMike Premium II (Cable Variant with Barcode Scanner, USA)
				case 3810:  // SpeechMike Premium II (Cable Variant with Barcode Scanner, EU/UK)
				case 3820:  // Speech Mike USB Anthracite UK_09
					return DeviceType.SpeechMikePremium;

				case 4000:	// SpeechMike Premium Air (USB Variant, EU/UK)
				case 4010:	// SpeechMike Premium Air (USB Variant, US)
					return DeviceType.SpeechMikePremiumAir;

				case 6000:  //SpeechOne
					return DeviceType.SpeechOne;

				// All foot control codes share one family. Only the name methods tell them apart:
				// 2330 is the four-pedal model and the rest are three-pedal.
				case 210:
				case 2310:	// Footcontrol (USB Variant, USA)
				case 2330:	// Footcontrol (USB Variant, EU)
				case 6212:  // LFH for Trust device (Speech In II Device USB footpedal)
				case 6220:  // LFH for Speech In Mobile Device
					return DeviceType.FootControl;

				case 2100:	// Speech Air (USB Variant)
				case 1100:	// Speech Air (BT Variant)
					return DeviceType.SpeechAir;

				case 7457:
					return DeviceType.PDRAndroid;

				case 7430:
					return DeviceType.PDRiOS;

				default:
					GALNENIA.Common.Logger.Trace.LogWarn("unknown LFH in GetDeviceType: " + LFH.ToString());
					break;
			}

			return DeviceType.Unknown;
		}

		/// <summary>
		/// returns the device type by LFH. If the LFH was not found and exceptionOnUnknown
		/// is true the RemoteDeviceManagementException is thrown.
		/// </summary>
		public static DeviceType GetDeviceType(int LFH, bool exceptionOnUnknown)
		{
			// The warning from the one-argument overload is logged even when this overload then
			// throws.
			DeviceType dt = GetDeviceType(LFH);

			if (exceptionOnUnknown && dt == DeviceType.Unknown)
				throw new RemoteDeviceManagementInternalException("unknown LFH in GetDeviceType: " + LFH.ToString());

			return dt;
		}

		/// <summary>
		/// converts the LFH to the name of the device type.
		/// </summary>
		public static string GetDeviceTypeName(int LFH)
		{
			// This switch repeats the family mapping instead of calling GetDeviceType, so both
			// lists must be kept equal. All SpeechMikePremium variants, including Premium II and
			// the barcode models, share one name here.
			switch (LFH)
			{
				case 9500:
				case 9520:
				case 9600:
				case 9620:
					return Res.DeviceType_DPM3;

				case 8000:
				case 8200:
				case 8500:
					return Res.DeviceType_DPM4;

				case 5262: // SpeechMike II (Cable Variant, USA)
				case 5272: // SpeechMike II (Cable Variant, EU/UK)
				case 5274: // SpeechMike II (Cable Variant, Sweden)
				case 5276: // SpeechMike II (Cable Variant, UK uk_09)

				case 5260: // SpeechMike II (Wireless Variant, USA)
				case 5270: // SpeechMike II (Wireless Variant, EU/UK)
				case 5280: // SpeechMike II (Wireless Variant, Sweden)
				case 5282: // SpeechMike II (Wireless Variant, UK uk_09)
				case 5284: // SpeechMike II (Wireless Variant, UK uk_06)
					return Res.DeviceType_SpeechMikeII;

				case 3000:	// SpeechMike Air (USB Variant, UK uk_02)
				case 3010:	// SpeechMike Air (USB Variant, Sweden)
				case 3020:	// SpeechMike Air (USB Variant, Denmark)
					return Res.DeviceType_SpeechMikeAir;

				case 3200:	// SpeechMike 3 (USB Variant, USA us_07C)
				case 3210:	// SpeechMike 3 (USB Variant, EU uk_06C)
				case 3220:	// SpeechMike 3 (USB Variant, UK uk_09C)
				case 3300:	// SpeechMike 3 (Wireless Variant, USA us_08W)
				case 3310:	// SpeechMike 3 (Wireless Variant, EU uk_07W)
					return Res.DeviceType_Name_SpeechMike3;

				case 210:
				case 2310:	// Footcontrol (USB Variant, USA)
				case 6212:
				case 6220:
					return Res.DeviceType_FootControl_3Pedal;
				// 2330 is the only code that gets the four-pedal name.
				case 2330:	// Footcontrol (USB Variant, EU)
					return Res.DeviceType_FootControl_4Pedal;

				case 3500:  // SpeechMike Premium (Cable Variant, USA)
				case 3510:  // SpeechMike Premium (Cable Variant, EU/UK)
				case 3520:  // SpeechMike Premium (Cable Variant, UK uk_09)

				case 3600:	// SpeechMike Premium (Cable Variant with Barcode Scanner, USA)
				case 3610:  // SpeechMike Premium (Cable Variant with Barcode Scanner, EU/UK)

				case 3700:  // SpeechMike Premium II (Cable Variant, USA)
				case 3710:  // SpeechMike Premium II (Cable Variant, EU/UK)
				case 3720:  // SpeechMike Premium II (Cable Variant, UK uk_09)

				case 3800:	// SpeechMike Premium II (Cable Variant with Barcode Scanner, USA)
				case 3810:  // SpeechMike Premium II (Cable Variant with Barcode Scanner, EU/UK)
				case 3820:  // Speech Mike USB Anthracite UK_09
					return Res.DeviceType_Name_SpeechMikePremium;

				case 4000:	// SpeechMike Premium Air (USB Variant, EU/UK)
				case 4010:	// SpeechMike Premium Air (USB Variant, US)
					return Res.DeviceType_Name_SpeechMikePremiumAir;

				case 6000:  //SpeechOne
					return Res.DeviceType_Name_SpeechOne;

				case 2100:	// Speech Air (USB Variant)
				case 1100:	// Speech Air (BT Variant)
					return Res.DeviceType_Name_SpeechAir;

				case 7457:
					return Res.DeviceType_Name_PDRAndroid;

				case 7430:
					return Res.DeviceType_Name_PDRiOS;

				default:
					throw new RemoteDeviceManagementInternalException("unknown LFH in GetDeviceTypeName: " + LFH.ToString());
			}
		}


		/// <summary>
		/// converts the LFH to the name of the device type and append the LFH
		/// </summary>
		public static string GetDeviceTypeNameWithLFH(int lfh)
		{
			// Unknown codes return only the number, for example 1234 gives "1234", because
			// GetDeviceType does not throw. For example, 3610 gives the Premium barcode name
			// followed by " 3610".
			switch (GetDeviceType(lfh))
			{
				case DeviceType.DPM3: return Res.DeviceType_Name_DPM3 + " " + lfh.ToString();
				case DeviceType.DPM4: return Res.DeviceType_Name_DPM4 + " " + lfh.ToString();
				case DeviceType.SpeechMikeII: return Res.DeviceType_Name_SpeechMikeII + " " + lfh.ToString();
				case DeviceType.SpeechMikeAir: return Res.DeviceType_Name_SpeechMikeAir + " " + lfh.ToString();
				case DeviceType.SpeechMike3: return Res.DeviceType_Name_SpeechMike3 + " " + lfh.ToString();
				case DeviceType.SpeechMikePremium:
					// This must list every code that GetDeviceType maps to SpeechMikePremium. A
					// code missing here throws InvalidOperationException.
					switch (lfh)
					{
						case 3500:
						case 3510:
						case 3520:
							return Res.DeviceType_Name_SpeechMikePremium + " " + lfh.ToString();
						case 3600:
						case 3610:
							return Res.DeviceType_Name_SpeechMikePremiumBarcode + " " + lfh.ToString();
						case 3700:
						case 3710:
						case 3720:
							return Res.DeviceType_Name_SpeechMikePremiumII + " " + lfh.ToString();
						case 3800:
						case 3810:
						case 3820:
							return Res.DeviceType_Name_SpeechMikePremiumIIBarcode + " " + lfh.ToString();
						default:
							throw new InvalidOperationException("Internal error: invalid SpeechMikePremium LFH");
					}
				case DeviceType.SpeechMikePremiumAir: return "" + Res.DeviceType_Name_SpeechMikePremiumAir + " " + lfh.ToString();
				case DeviceType.SpeechOne: return "" + Res.DeviceType_Name_SpeechOne + " " + lfh.ToString();
				// Foot controls and the PDR apps return a name without the LFH appended.
				case DeviceType.FootControl:
					if (lfh == 2330)
						return Res.ManagementConsole_ConfigurationPage_4Pedal_FootControl;
					else
						return Res.ManagementConsole_ConfigurationPage_3Pedal_FootControl;
				case DeviceType.SpeechAir:
					return Res.DeviceType_Name_SpeechAir + " " + lfh.ToString();
				case DeviceType.PDRAndroid:
					return Res.DeviceType_Name_PDRAndroid;
				case DeviceType.PDRiOS:
					return Res.DeviceType_Name_PDRiOS;
				case DeviceType.Unknown:
					return lfh.ToString();
				default:
					throw new InvalidOperationException("Internal error: invalid DeviceType enum value");
			}
		}

		/// <summary>
		/// True for exactly the Premium II and Premium II barcode codes, including 3820. This must
		/// match the 37xx/38xx cases in the switches above.
		/// </summary>
		public static bool IsSpeechMikePremiumII(int LFH)
		{
			switch (LFH)
			{
				case 3700:
				case 3710:
				case 3720:
				case 3800:
				case 3810:
				case 3820:
					return true;
			}
			return false;
		}
	}
}
