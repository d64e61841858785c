using System.Xml.Serialization;
using System.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography;


namespace ValdeZa.SpeechExec.Common.Utility
{
    /// <summary>
	/// delegate for notification of percent complete of encryption (decryption)
	/// </summary>
	[ComVisible( false )]
	public delegate void EncryptionProgressDelegate( int iPercentCompleted );
}
