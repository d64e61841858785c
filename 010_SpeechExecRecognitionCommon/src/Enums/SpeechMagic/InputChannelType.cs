/*
 * Audio input kinds numbered 1 to 5; 0 has no name.
 */
namespace SpeechExec.Recognition.Common.Enums.SpeechMagic
{
	public enum InputChannelType
	{
		Microphone = 1,
		Telephone = 2,
		MobileInput = 3,
		WirelessDECT = 4,
		WirelessBluetooth = 5,
	}
}
