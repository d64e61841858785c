namespace ValdeZa.SpeechExec.Core.Constants
{

	/// <summary>
	/// Holds shared audio numbers that have no real format id of their own.
	/// </summary>
	public class AudioConstants
	{
        /// <summary>
        /// Fake audioformatid to represent Olympus Longplay audioformat
        /// </summary>
        public const int FAKE_OLYMPUS_LONGPLAY_AUDIOFORMAT_ID = -4;
	}

    /// <summary>
    /// Sealed class container of all the public constants for audio extensions.
    /// </summary>
    public sealed class AudioExtensionConstants
    {
        /// <summary>
        /// Conatainer constant for DRA Audio Extension.
        /// </summary>
        public const string DRA_Extension = ".dra";

        /// <summary>
        /// Conatainer constant for DS2 Audio Extension.
        /// </summary>
        public const string DS2_Extension = ".ds2";

        /// <summary>
        /// Conatainer constant for DSS Audio Extension.
        /// </summary>
        public const string DSS_Extension = ".dss";

        /// <summary>
        /// Conatainer constant for WAV Audio Extension.
        /// </summary>
        public const string WAV_Extension = ".wav";

        /// <summary>
        /// Conatainer constant for SFD Audio Extension.
        /// </summary>
        public const string SFD_Extension = ".sfd";

        /// <summary>
        /// Conatainer constant for MP3 Audio Extension.
        /// </summary>
        public const string MP3_Extension = ".mp3";

        /// <summary>
        /// Conatainer constant for WMA Audio Extension.
        /// </summary>
        public const string WMA_Extension = ".wma";
    }


    /// <summary>
    /// Sealed class container of all the public constants for document extensions.
    /// </summary>
    public sealed class DocumentExtensionConstants
    {
        /// <summary>
        /// Conatainer constant for TXT Document Extension.
        /// </summary>
        public const string TXT_Extension = ".txt";

        /// <summary>
        /// Conatainer constant for RTF Document Extension.
        /// </summary>
        public const string RTF_Extension = ".rtf";

        /// <summary>
        /// Conatainer constant for DOC Document Extension.
        /// </summary>
        public const string DOC_Extension = ".doc";
    }

    /// <summary>
    /// Sealed class container for the file extensions other than Audio/Voice Notes and Documents.
    /// </summary>
    public sealed class OtherExtensionContants
    {
        /// <summary>
        /// Conatainer constant for SELINK Extension.
        /// </summary>
        public const string SELINK = ".selink";
    }
}
