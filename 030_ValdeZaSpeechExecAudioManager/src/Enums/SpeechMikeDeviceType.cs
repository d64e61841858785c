using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.AudioManager.Enums
{
	/// <summary>
	/// Enumeration list of Speech Mike devices.
	/// </summary>
	[ComVisible(false)]
	public enum SpeechMikeDeviceType
	{
		/// <summary>
		/// Used to enumerate all devices.
		/// </summary>
		All = 0,
		/// <summary>
		/// SpeechMike DPM.
		/// </summary>
		Dpm = 1,
		/// <summary>
		/// SpeechMike 2.
		/// </summary>
		SpeechMike2 = 2,
		/// <summary>
		/// FootControl.
		/// </summary>
		FootControl = 3,
		/// <summary>
		/// SpeechMike Air.
		/// </summary>
		SpeechMikeAir = 4,
		/// <summary>
		/// SpeechMike 3.
		/// </summary>
		SpeechMike3 = 5,
		/// <summary>
		/// SpeechMike Premium.
		/// </summary>
		SpeechMikePremium = 6,
		/// <summary>
		/// SpeechMike Premium II.
		/// </summary>
		SpeechMikePremiumII = 8,
		/// <summary>
		/// SpeechMike Premium Air.
		/// </summary>
		SpeechMikePremiumAir = 9,
		/// <summary>
		/// SpeechOne.
		/// </summary>
		SpeechOne = 10,

		/// <summary>
		/// Used to enumerate all SpeechMike devices.
		/// </summary>
		AllSpeechMike = -1,
		/// <summary>
		/// Used to enumerate all SpeechMike devices except SpeechOne.
		/// </summary>
		AllSpeechMikeExceptSpeechOne = -2
	}
}
