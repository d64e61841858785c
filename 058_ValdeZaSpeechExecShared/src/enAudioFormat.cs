namespace ValdeZa.SpeechExec.Shared
{
    using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Audio formats of dictation files
	/// </summary>
	[Guid("F1EA2006-9C21-42d7-8D30-C61C964976A2")]
	public enum enAudioFormat
	{
		/// <summary>
		/// The numbers are explicit and have gaps, so keep existing values unchanged when adding
		/// formats.
		/// </summary>
		Unspecified = 0 ,
		CustomAudioFormat = 3 ,
		/// <summary>
		/// Both CELP and CELP8kHzMono exist, with different values.
		/// </summary>
		CELP = 101 ,               // SR Speech Format 3.3.0 - now used in StdAudioControl\AudioFormat.xml for CELP8kHzMono
		LPCBB = 102 ,              // SR Speech format 4.0.15 with 6kb Header information
		PCM16Bit16kHzMono = 103 ,  // PCM
		PCM16Bit11025HzMono = 104, // PCM
		PCM16Bit8kHzMono = 105 ,   // PCM
		PCM16Bit22050HzMono = 106, // PCM
		CELP8kHzMono = 107 ,       // CLP Code Book, ohne Header
		STANDARDPLAY = 108 ,       // SR Speech Format 6.0.1
        LONGPLAYmobile = 109,      // SR Speech Format 3.0.14 mobile
        GSM610_11025HzMono = 110,
        GSM610_8kHzMono = 111,
        IMAADPCM4Bit8kHzMono = 112,
        CCITTALaw8Bit8kHzMono = 113,
        CCITTuLaw8Bit8kHzMono = 114,
        QUALITYPLAY = 115,         // SR Speech Format 3.8.0
        ZentevikSpeexHQ = 116,      // modified Speex codec
        ZentevikSpeexLQ = 117,     // modified Speex codec
        // The audio engine's formats, as AudioManager maps them (030 ExtensionMethods)
        SHARED_enAudioFormatNone = 200,
        SHARED_enAudioPCM = 201,
        SHARED_enAudioPCM_11kHz = 202,
        SHARED_enAudioDVI_ADPCM = 203,
        SHARED_enAudioMS_ADPCM = 204,
        SHARED_enAudioFormatGSM610 = 205,
        SHARED_enAudioFormatRapi = 206,
        SHARED_enAudioFormatSpm = 207,
        SHARED_enAudioFormatSpx = 208,
        SHARED_enAudioFormatZentevikG726 = 209,
        SHARED_enAudioFormatZentevikG726Ext = 210,
        SHARED_enAudioFormatDs2 = 211,
        SHARED_enAudioFormatAcelpNet = 212,
        SHARED_enAudioFormatTrueSpeech = 213,
        SHARED_enAudioFormatG72324 = 214,
        SHARED_enAudioFormatG72324Plus = 215,
        SHARED_enAudioFormatG72340 = 216,
        SHARED_enAudioFormatG72340Plus = 217,
        SHARED_enAudioFormatG729 = 218
    } // enAudioFormat
}
